using UnityEngine;

[System.Serializable]
public enum StatusEffect { //match AttributeType
	Slow, // For ice
	Burn, // Fire
	Stun, // Lightning
	None
}
