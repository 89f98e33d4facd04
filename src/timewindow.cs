/*
 * Four serializable values. t1_Today is 0 and the default, and t0_Total is 3.
 */
using System;

[System.Serializable]
public enum timewindow{	
	t1_Today,
	t2_Weekly,
	t3_Monthly,
	t0_Total
}
