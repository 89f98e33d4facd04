/*
 * Below boost, pitch follows z/600. From boost up, pitch is 1. Volume eases 1% per frame toward 1
 * at or above gold, or below boost, and toward 0 in between.
 */
using UnityEngine;

public class SpeedMusicGold : MonoBehaviour {
	public CharacterController player1;
	public int boost=400;
	public int gold=600;
	// Update is called once per frame
	public void Update () {
		if ( player1.velocity.z<boost ) {
			audio.pitch=player1.velocity.z/600;
			audio.volume=Mathf.Lerp(audio.volume,1,0.01f);
			}
			
		if (player1.velocity.z >= boost ){
			audio.pitch=1;
			if ( player1.velocity.z >= gold ) audio.volume=Mathf.Lerp(audio.volume,1,0.01f);
			if ( player1.velocity.z <  gold ) audio.volume=Mathf.Lerp(audio.volume,0,0.01f);
			}
		}
	
	public void Main () {}
}
