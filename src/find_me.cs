/*
 * Two serializable values. On is 0, so it is the default of an unset field.
 */
using System;

[System.Serializable]
public enum	find_me{	
	On,
	f0_off
}
