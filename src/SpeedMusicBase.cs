/*
 * Sets music pitch from z velocity: z/600 below boost (300 gives 0.5), 0.8 from boost up to gold,
 * and 1 from gold up.
 */
using UnityEngine;

public class SpeedMusicBase : MonoBehaviour {
	public CharacterController player1;
	public int boost=400;
	public int gold=600;
	// Update is called once per frame
	public void Update () {
		if ( player1.velocity.z<boost ) {
			audio.pitch=player1.velocity.z/600;
			audio.volume=0.5f;
			}
			
		if (player1.velocity.z >= boost ){
			if ( player1.velocity.z >= gold ) audio.pitch=1;
			if ( player1.velocity.z <  gold ) audio.pitch=0.8f;
			}
		}
	
	public void Main () {}
}
