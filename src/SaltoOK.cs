using UnityEngine;

[System.Serializable]
public class SaltoOK : MonoBehaviour
{

    public CharacterController player1;

    public AudioSource saltoAudio;

    public NewCon NewCon;

	void LateUpdate ()
	{
		bool b = true;
		 
		// Only "Normal" and "Atomic" play the jump, and only while grounded.
		if (PlayerPrefs.GetString ("Controls") == "Normal" && NewCon.actionup == b && player1.isGrounded) {
			saltoAudio.Play ();
		}

		 
		if (PlayerPrefs.GetString ("Controls") == "Atomic" && NewCon.actiondown == b && player1.isGrounded) {
			saltoAudio.Play ();
		}		
	}
}
