/*
 * Eleven state values, from CHARGING to DESCEND, numbered in declaration order.
 */
using UnityEngine;
using System;

[System.Serializable]
public enum BarneyState {
	CHARGING,
	CHARGE,
    FIREBALL,
    RECOVERING,
	WAKEUP,
	ASCEND,
    DIVE,
    FIREWALL,
    CHILLING,
	BOMBARD,
	DESCEND,
}
