using UnityEngine;

[System.Serializable]
public class login_script : MonoBehaviour
{
	/// <summary>
	/// Id of the signed-in user; 1 means offline, and nothing in the game signs in.
	/// </summary>
	static public int user_id_volatile = 1;
}
