using UnityEngine;

[System.Serializable]
public class FadeAndLoad : MonoBehaviour
{
	/// <summary>
	/// Non-zero once the level has been completed.
	/// </summary>
	public int impatto;
}
