/*
 * Persists across scene loads and asks the page's Kongregate support script to initialise its API,
 * naming OnKongregateAPILoaded as the callback. The callback receives a pipe-separated user string
 * and stores the id, name and auth token. username is static, so other scripts can read it without
 * a reference.
 */
using UnityEngine;

[System.Serializable]
public class KongregateAPI : MonoBehaviour
{
	public GUISkin mySkin;

    static public string username = "Guest";
    public bool isKongregate = false;
    public int userId = 0;
    public string gameAuthToken = string.Empty;
    
    void OnGUI()
    {
        GUI.skin = mySkin;
    }
	
    void OnKongregateAPILoaded(object userInfoString) {
        isKongregate = true;
		Debug.Log("ON KONG");
        // Expects at least three fields: "42|name|token" gives userId 42, and a non-numeric first
        // field makes int.Parse throw.
        string[] loginData = ((string)userInfoString).Split("|"[0]);
        userId = int.Parse(loginData[0]);
        username = loginData[1];
        gameAuthToken = loginData[2];
    }
    
    void Awake()
    {
        DontDestroyOnLoad(this);
        
        // Send a message to JS to tell Kongregate to load its API and call OnKongregateAPILoaded when its done
        Application.ExternalEval(
            "if(typeof(kongregateUnitySupport) != 'undefined'){" +
                " kongregateUnitySupport.initAPI('KongregateAPI', 'OnKongregateAPILoaded');" +
            "}"
        );    
    } 
}
