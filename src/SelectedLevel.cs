using UnityEngine;

[System.Serializable]
public class SelectedLevel : MonoBehaviour
{
	/// <summary>
	/// Scene name picked on the level menu, loaded once a difficulty is chosen.
	/// </summary>
	static public string Level;
}
