using UnityEngine;

[System.Serializable]
public class Cannon : MonoBehaviour
{
	/// <summary>
	/// Blur amount eased by the speed effects.
	/// </summary>
	static public float effect;
}
