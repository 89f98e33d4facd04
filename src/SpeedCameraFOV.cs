/*
 * Widens the field of view from 70 to 100 as z velocity goes from 0 to fattore.
 */
using UnityEngine;

public class SpeedCameraFOV : MonoBehaviour {
	public CharacterController giocatore;
	public float fattore;
	// Update is called once per frame
	public void Update () {
		camera.fieldOfView =  Mathf.Lerp(70, 100, giocatore.velocity.z/fattore);
		if (camera.fieldOfView>129) camera.fieldOfView=129;
	}
	
	public void Main () {}
}
