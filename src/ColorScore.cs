using UnityEngine;

[System.Serializable]
public class ColorScore : MonoBehaviour
{
	/// <summary>
	/// Set by each pickup.
	/// </summary>
	static public bool bonus;
	static public int Color1;
}
