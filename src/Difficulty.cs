using System;

[System.Serializable]
public enum difficulty{
	d2_Adagio,
	d3_Energico,
	d4_Furioso
}
