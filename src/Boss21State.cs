/*
 * Four state values, with the same names and order as Boss1State.
 */
using UnityEngine;
using System;

[System.Serializable]
public enum Boss21State {
	WALKING,
	CHARGING,
	CHARGE,
	THROWING,
}
