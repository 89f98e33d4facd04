/*
 * In the editor, draws a red box while hold is true and a blue one otherwise. On trigger entry, it
 * gives the TUTORIAL object's material that same emission color.
 */
using UnityEngine;

public class TutorialHoldRelease : MonoBehaviour {

public bool hold=true;
GameObject circle;
GameObject testo;

public void Start () {
	circle=GameObject.Find("TUTORIAL");
	testo=GameObject.Find("txtHOLD/RELEASE");
	}

public void OnDrawGizmos () {
	if ( hold==true ) Gizmos.color= Color.red;
	if ( !hold ) Gizmos.color= Color.blue;
	// Box depth follows z scale: a scale of 3 gives a depth of 30.
	Gizmos.DrawCube(transform.position,new Vector3(10,60,10*transform.localScale.z));
	}

public void OnTriggerEnter () {
	if ( hold==true ) circle.renderer.material.SetColor("_Emission",Color.red);
	if ( !hold ) circle.renderer.material.SetColor("_Emission",Color.blue);
	}
	
public void Main () {}
}
