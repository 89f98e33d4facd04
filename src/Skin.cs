/*
 * Each frame, sets culling layers from saved Skin: "pure" shows 18, hides 24; otherwise shows 24,
 * hides 18; layer 0 always shows.
 */
using UnityEngine;

 [System.Serializable]
public class Skin : MonoBehaviour 
{
	 

	void Update () 
	{
		if (PlayerPrefs.GetString ("Skin") == "pure") {
			GetComponent<Camera> ().cullingMask &= ~ (1 << 24); 
			GetComponent<Camera> ().cullingMask |= 1 << 0;
			GetComponent<Camera> ().cullingMask |= 1 << 18;
		} else {
			
			GetComponent<Camera> ().cullingMask |= 1 << 24; 
			GetComponent<Camera> ().cullingMask |= 1 << 0; 
			GetComponent<Camera> ().cullingMask &= ~ (1 << 18); 
		}
	}
}
