/*
 * Eases this object's height toward a target picked by the shared static menu index
 * CurrentMenu.ed, so the view glides between stacked menu screens. On each physics step it closes
 * a fixed fraction of the remaining gap. Other scripts switch screens by changing that index, and
 * an index with no matching case leaves the object where it is.
 */
using UnityEngine;

[System.Serializable]
public class CameraMenu : MonoBehaviour
{
	/// <summary>
	/// Fraction of the remaining gap closed per physics step; with 0.1, moving from y=1 toward -45
	/// gives 1 + (-46 * 0.1) = -3.6 on the first step.
	/// </summary>
	public float velocita = 0.1f;
	public float startmenu = 1.0f;
	public float mainmenu = -45.0f;
	public float levelmenu = 1.0f;
    public float controlsmenu = -45.0f;
	public float difficultymenu = 1.0f;
    public float credits = -45.0f;

	void FixedUpdate () {

        // Index 1 targets startmenu, 2 mainmenu, 3 credits, 4 levelmenu and 5 difficultymenu; x
        // and z are copied back unchanged.
        if(CurrentMenu.ed == 1){
            float newposition = Mathf.Lerp(
				transform.position.y, startmenu, velocita);
			Vector3 temp = transform.position;
			temp.y = newposition;
			transform.position = temp; 
		}
	
		if(CurrentMenu.ed == 2){
			float newposition = Mathf.Lerp(
				transform.position.y, mainmenu, velocita);
			Vector3 temp = transform.position;
			temp.y = newposition;
			transform.position = temp; 
		}
        
        if(CurrentMenu.ed == 3){
			float newposition = Mathf.Lerp(
				transform.position.y , credits, velocita);
			Vector3 temp = transform.position;
			temp.y = newposition;
			transform.position = temp; 
		}

		if(CurrentMenu.ed == 4){
			float newposition = Mathf.Lerp(
				transform.position.y, levelmenu, velocita);
			Vector3 temp = transform.position;
			temp.y = newposition;
			transform.position = temp; 
		}
		
		
		if(CurrentMenu.ed == 5){
			float newposition = Mathf.Lerp(
				transform.position.y, difficultymenu, velocita);
			Vector3 temp = transform.position;
			temp.y = newposition;
			transform.position = temp; 
		}
	}
}
