/*
 * Implements a press-and-hold prompt while the shared menu index is 1. Holding Action eases this
 * object toward position2, and once y drops below position3 a latch is set. Releasing before the
 * latch eases it toward position4. Releasing after eases it toward position1 and, one second
 * later, sets the index to 2. Under any other index it eases toward position1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Hold : MonoBehaviour
{
	public float position1 = 10.0f;
	public float position2 = 10.0f;
	public float position3 = 10.0f;
	public float position4 = 10.0f;
	public float velocita = 0.1f;
	public bool held = false;

	void FixedUpdate () {

		if(CurrentMenu.ed == 1){
			
		if(Input.GetButton("Action")) 
		{
		float newposition = Mathf.Lerp(
			transform.position.y, position2, velocita);
		Vector3 temp = transform.position;
		temp.y = newposition;
		transform.position = temp; 
		// Never reset in this class, so once latched, any later release counts as a completed
		// hold.
		if (transform.position.y < position3) held = true;
		}
			
		if(!Input.GetButton("Action")) 
		{
		
		if (held == false)
		{
		float newposition = Mathf.Lerp(
			transform.position.y, position4, velocita);
		Vector3 temp = transform.position;
		temp.y = newposition;
		transform.position = temp; 
		}
		
		if(held == true)
		{
		float newposition = Mathf.Lerp(
			transform.position.y, position1, velocita);
		Vector3 temp = transform.position;
		temp.y = newposition;
		transform.position = temp;
		// Started on every physics step while released and latched, so several delayed switches
		// may be pending; each one sets the same index 2.
		StartCoroutine(nextmenu()); 
		}
		
		}
		}
			else
			{
			float newposition = Mathf.Lerp(
			transform.position.y, position1, velocita);
			Vector3 temp = transform.position;
			temp.y = newposition;
			transform.position = temp;			
			}
		}
		
	IEnumerator nextmenu()
	{	
	yield return new WaitForSeconds (1.0f);
	CurrentMenu.ed = 2;
	}
}
