/*
 * Keeps static score and partitone, surviving scene loads via DontDestroyOnLoad.
 */
using UnityEngine;

public class TotalScore : MonoBehaviour {
	
	public static int score;
	public static int partitone;
	
	public void Awake () {
		DontDestroyOnLoad(transform.gameObject);
		}
	
	public void Main () {}
}
