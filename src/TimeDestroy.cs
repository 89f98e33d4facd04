/*
 * Start enables the camera; Main schedules destruction after 8 seconds.
 */
using UnityEngine;

public class TimeDestroy : MonoBehaviour {
	public void Start () {
		camera.enabled=true;
		}
	
	public void Main () {
		Destroy(gameObject,8);
		}
}
