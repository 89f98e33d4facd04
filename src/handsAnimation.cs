/*
 * Reads a Hands preference once at start to keep or hide the hand model. While shown, each frame
 * picks the idle, run or jump clip from the player controller's state.
 */
using UnityEngine;

[System.Serializable]
public class handsAnimation : MonoBehaviour
{
	public CharacterController player1;
	public bool hands = true;
	
	void Start()
	{
		// A stored 0, which is also what a missing key reads, keeps the hands; any other value
		// deactivates this object and its children.
		if(PlayerPrefs.GetInt("Hands") == 0) hands = true;
		else
		{
		hands = false;
		gameObject.SetActiveRecursively(false);
		}
	}

	// Update is called once per frame
	void Update () 
	{
	if (hands == true)
		{
            // Run speed is the forward velocity divided by 200 and truncated: 450 gives 2, and
            // anything below 200 leaves the speed unchanged.
            if ((int)(player1.velocity.z/200) > 0) animation["run hands"].speed = (int)(player1.velocity.z/200);
			
			// Grounded with zero forward velocity plays idle, grounded and moving plays run, and
			// airborne plays jump.
			if(player1.isGrounded) 
				if(player1.velocity.z == 0) animation.Play("idle hands");
				else animation.Play("run hands");
			else animation.Play("jump hands");
		} 
	}
} 
