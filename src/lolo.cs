/*
 * Sets the stored Volume preference to 1, then after five seconds stores COSENZ as the current
 * level and loads the LOADING scene.
 */
using System;
using System.Collections;

[Serializable]
public class lolo : UnityEngine.MonoBehaviour
{
	public virtual void Start()
	{
		UnityEngine.PlayerPrefs.SetFloat("Volume", 1);
		this.StartCoroutine(loading());
	}
	
	public virtual IEnumerator loading()
	{
		yield return new UnityEngine.WaitForSeconds(5);
		UnityEngine.PlayerPrefs.SetString("CurrentLevel", "COSENZ");
		UnityEngine.Application.LoadLevel("LOADING");
	}
	
	public virtual void Main()
	{
	}
}
