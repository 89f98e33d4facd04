/*
 * While the y key is held, the up and down arrows change the attached audio source's volume, and a
 * corner label shows the value to two decimals.
 */
using UnityEngine;

[System.Serializable]
public class MusicVolume : MonoBehaviour
{
	public GUISkin mySkin;

	void OnGUI()
	{
		GUI.skin = mySkin;
		
		if(Input.GetKey("y")) GUI.Label (new Rect (0, 0, 70, 20), audio.volume.ToString("0.00"), "button2");
	
	}
	void Update()
	{		
		if(Input.GetKey("y")) {
		
		// Scaled by frame time, so holding up for two seconds adds about 0.1.
		if (Input.GetKey("up")) audio.volume += 0.05f * Time.deltaTime;
		if (Input.GetKey("down"))audio.volume -= 0.05f * Time.deltaTime;
	
		}
	}
}
