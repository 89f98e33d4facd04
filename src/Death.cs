using UnityEngine;

[System.Serializable]
public class Death : MonoBehaviour
{
	/// <summary>
	/// Ends the run when set.
	/// </summary>
	static public bool dead;
}
