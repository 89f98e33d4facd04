/// <summary>
/// Toggles the Volume preference between 0 and 1 on the Mute button, except while time is stopped;
/// any value other than exactly 1 becomes 1.
/// </summary>
[System.Serializable]
public class Mute : UnityEngine.MonoBehaviour
{
    public virtual void Update()
    {
        if (UnityEngine.Input.GetButtonDown("Mute") && UnityEngine.Time.timeScale != 0f)
        {
            if (UnityEngine.PlayerPrefs.GetFloat("Volume") == 1f)
            {
                UnityEngine.PlayerPrefs.SetFloat("Volume", 0f);
            }
            else
            {
                UnityEngine.PlayerPrefs.SetFloat("Volume", 1f);
            }
        }
    }
}
