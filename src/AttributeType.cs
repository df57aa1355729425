/*
 * Three elemental attributes, numbered 0 to 2 in declaration order.
 */
using UnityEngine;

[System.Serializable]
public enum AttributeType {
	Fire, //0
	Ice, //1
	Lightning //2
}
