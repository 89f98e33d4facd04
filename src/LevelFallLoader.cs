/*
 * Each frame, checks whether player1 has fallen below a height of -600. When it has, it stores a
 * level name under the "CurrentLevel" pref, chosen by the current scene's build index, and then
 * loads the "LOADING" scene.
 */
using UnityEngine;
using System;

[Serializable]
public class LevelFallLoader : MonoBehaviour {
	public Transform player1;

	public virtual void Update ()
	{
		if (player1.position.y < (-600))
		{
			// Build indices 1 to 6 each map to one name. Index 0 or any index above 6 stores
			// nothing and loads nothing, so falling has no effect there.
			if (Application.loadedLevel==1)
				{
					PlayerPrefs.SetString("CurrentLevel","CAVOUR");
					Application.LoadLevel("LOADING"); 
				}
			if (Application.loadedLevel==2)
				{
					PlayerPrefs.SetString("CurrentLevel","CAIROLI");
					Application.LoadLevel("LOADING"); 
				}
			if (Application.loadedLevel==3)
				{
					PlayerPrefs.SetString("CurrentLevel","CADORNA");
					Application.LoadLevel("LOADING"); 
				}
			if (Application.loadedLevel==4)
				{
					PlayerPrefs.SetString("CurrentLevel","ENDLESS");
					Application.LoadLevel("LOADING"); 
				}
			if (Application.loadedLevel==5)
				{
					PlayerPrefs.SetString("CurrentLevel","BONUS");
					Application.LoadLevel("LOADING"); 
				}
			if (Application.loadedLevel==6)
				{
					PlayerPrefs.SetString("CurrentLevel","COSENZ");
					Application.LoadLevel("LOADING"); 
				}
		}
	}

	public virtual void Main ()
	{
	}
}
