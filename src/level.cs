/*
 * Six serializable values numbered 0 to 5, making l2_Cosenz the default.
 */
using System;

[System.Serializable]
public enum level{
	l2_Cosenz,	
	l3_Cavour,
	l4_Cairoli,
	l5_Cadorna,
	l6_Endless,
	l7_Bonus
}
