/*
 * Four state values, with the same names and order as Boss21State.
 */
using UnityEngine;

[System.Serializable]
public enum Boss1State{
	WALKING,
	CHARGING,
	CHARGE,
	THROWING,
}
