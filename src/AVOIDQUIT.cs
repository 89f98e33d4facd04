/*
 * Persists across scene loads, turns fullscreen back on each frame, and cancels quit requests made
 * while any scene other than index 0 is loaded.
 */
using UnityEngine;

[System.Serializable]
public class AVOIDQUIT : MonoBehaviour
{
	public virtual void Awake()
	{
		DontDestroyOnLoad(this);
		Screen.fullScreen = true;
	}
	
	public virtual void OnApplicationQuit()
	{
		if (Application.loadedLevel != 0)
		{
			Application.CancelQuit();
		}
	}
	
	public virtual void Update()
	{
		if (!Screen.fullScreen)
		{
			Screen.fullScreen = true;
		}
	}
	
	public virtual void Main()
	{
	}
}
