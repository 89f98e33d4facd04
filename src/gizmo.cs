/*
 * Draws a red sphere of radius 30 at this object in the editor.
 */
using UnityEngine;

public class gizmo : MonoBehaviour {
public void OnDrawGizmos () {
	Gizmos.color=Color.red;
	Gizmos.DrawSphere(transform.position, 30);

	}

public void  Main () {}
}
