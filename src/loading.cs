using UnityEngine;
using System.Collections;

public class loading : MonoBehaviour {
	
	public AsyncOperation async;

	// Use this for initialization
	public IEnumerator Start () {
		// The scene name comes from CurrentLevel, which the loading scene sets.
		async=Application.LoadLevelAsync(PlayerPrefs.GetString("CurrentLevel"));
		
		// Start waits here until the load finishes; the new scene then replaces this one.
		yield return async;

	}
	
	// Update is called once per frame
	public void Update () {
		float status=async.progress;
	}
	
	public void Main () {}
}
