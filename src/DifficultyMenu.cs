/*
 * Runs a timed difficulty picker while the shared menu index equals thismenu. Update starts the
 * switching coroutine every frame. Each time, it checks for an Action release and, if no cycle is
 * running, starts one that steps the selection from 1 to 4, one per second. The selection chooses
 * a target height for nero, and FixedUpdate eases nero toward it only while Action is held.
 * Releasing Action commits the choice: options 1–3 store a difficulty and load the selected level,
 * and option 4 loads scene 0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DifficultyMenu : MonoBehaviour
{
	void Start()
	{
	// Zero matches no case, so nothing is committed until a cycle has set a selection from 1 to 4.
	CurrentSelection = 0;
	}
	
	public Transform nero;
	public float position1 = 10.0f;
	public float position2 = -10.0f;
	public float position3 = -10.0f;
	public float position4 = -10.0f;
	public int durata = 1;
	
	/// <summary>
	/// Target y for nero, copied from position1–4 in Update according to the current selection.
	/// </summary>
	float newposition = 10.0f;
	public int thismenu = 5;
	public static int CurrentSelection;
	
	/// <summary>
	/// Guards the cycle: the coroutine is started every frame, but only one 1→4 sequence runs at a
	/// time.
	/// </summary>
	public bool switchingnow = false;
	
	void FixedUpdate () {
		
	if(thismenu == CurrentMenu.ed) {
	if(Input.GetButton("Action")) 
		{
		float newposition1 = Mathf.Lerp(
			nero.position.y, this.newposition, 0.1f);
		Vector3 temp = nero.position;
		temp.y = newposition1;
		nero.position = temp; 	
		}
	}
	}	
	
	void Update () {
	if(thismenu == CurrentMenu.ed) {
	// The coroutine runs synchronously up to its first yield, so the Action-release check happens
	// on this same frame.
	StartCoroutine(switching());
	if(CurrentSelection == 1) newposition = position1;
	if(CurrentSelection == 2) newposition = position2;
	if(CurrentSelection == 3) newposition = position3;
	if(CurrentSelection == 4) newposition = position4;
	}
	}
	
	
	IEnumerator switching()
	{	
	if(Input.GetButtonUp("Action") && CurrentSelection == 1) 
		{
		Difficulty.difficulty = 1;
		Application.LoadLevel(SelectedLevel.Level);
		}
	if(Input.GetButtonUp("Action") && CurrentSelection == 2) 
		{
		Difficulty.difficulty = 2;
		Application.LoadLevel(SelectedLevel.Level);
		}
	if(Input.GetButtonUp("Action") && CurrentSelection == 3) 
		{
		Difficulty.difficulty = 3;
		Application.LoadLevel(SelectedLevel.Level);
		}
	if(Input.GetButtonUp("Action") && CurrentSelection == 4) 
		{
		// The fourth option stores no difficulty and loads the scene at build index 0.
		Application.LoadLevel(0);
		}
		
			if (!switchingnow)
			 {
			switchingnow = true;
			// Each step sets the selection and then waits one second, so the options advance 1, 2,
			// 3, 4 and restart after about four seconds.
			yield return StartCoroutine("button1");
			yield return StartCoroutine("button2");
			yield return StartCoroutine("button3");
			yield return StartCoroutine("button4");
			switchingnow = false;
			}
		}
	
	
	IEnumerator button1()
	{
	   CurrentSelection = 1;
		yield return new WaitForSeconds (1.0f);	
	}
	IEnumerator button2()
	{
	   CurrentSelection = 2;
		yield return new WaitForSeconds (1.0f);	
	}
	IEnumerator button3()
	{
	   CurrentSelection = 3;
		yield return new WaitForSeconds (1.0f);	
	}
	IEnumerator button4()
	{
	   CurrentSelection = 4;
		yield return new WaitForSeconds (1.0f);	
	}
		
}
