using System;

[System.Serializable]
public enum difficulty{
	d2_Adagio,
	d3_Energico,
	d4_Furioso
}

[System.Serializable]
public class Difficulty
{
	/// <summary>
	/// Choice 1, 2 or 3 of the difficulty menu, stored as the pref the levels read.
	/// </summary>
	public static int difficulty {
		set { UnityEngine.PlayerPrefs.SetString("Difficulty", new string[] {"Lento", "Forte", "Furioso"}[value - 1]); }
	}
}
