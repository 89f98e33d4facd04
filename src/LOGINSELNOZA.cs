/*
 * When the object wakes, writes fixed name and password strings into PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class LOGINSELNOZA : MonoBehaviour
{
   void Awake()
	{
	PlayerPrefs.SetString("name", "FESTIVALGUEST");
	PlayerPrefs.SetString("password", "YOUR_PASSWORD");
	}
}
