/*
 * Ten seconds after start, runs LS.finelivello as a coroutine owned by LS.
 */
using UnityEngine;
using System.Collections;

public class TutorialPush : MonoBehaviour {

public LoadAndScore_mysql LS;

public void Start () {
	 StartCoroutine(go());
	}
	
	public IEnumerator go () {
		      yield return new WaitForSeconds (10);
			  LS.StartCoroutine(LS.finelivello());
		}
public void Main () {}
}
