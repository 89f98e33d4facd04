/*
 * While the shared menu index is 3, releasing Action reloads the scene named MENU NEW.
 */
using UnityEngine;

[System.Serializable]
public class Credits : MonoBehaviour
{
	void Update()
	{		
	if(CurrentMenu.ed == 3 && Input.GetButtonUp("Action")) 
		{
		Application.LoadLevel("MENU NEW");
		}
	}
}
