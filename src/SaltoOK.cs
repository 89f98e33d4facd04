/*
 * Each frame, plays saltoAudio when the player is grounded and the NewCon flag matching the saved
 * Controls setting is set.
 */
using UnityEngine;

[System.Serializable]
public class SaltoOK : MonoBehaviour
{

    public CharacterController player1;

    public AudioSource saltoAudio;

    public NewCon NewCon;

	void LateUpdate ()
	{
		if (PlayerPrefs.GetString ("Controls") == "Normal" && NewCon.actionup && player1.isGrounded) {
			saltoAudio.Play ();
		}

		 
		if (PlayerPrefs.GetString ("Controls") == "Atomic" && NewCon.actiondown && player1.isGrounded) {
			saltoAudio.Play ();
		}		
	}
}
