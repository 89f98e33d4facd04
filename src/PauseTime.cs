/// <summary>
/// Controls game speed and pausing. Start sets Time.timeScale from the Difficulty preference; each
/// frame Update runs Pause1, which toggles pause on the Pause button by zeroing timeScale and
/// muting the Volume preference, keeping the old volume in storedvolume. Exit leaves for the menu
/// scene after undoing a pause, and OnGUI draws pause instructions and login status while time is
/// stopped.
/// </summary>
[System.Serializable]
public class PauseTime : UnityEngine.MonoBehaviour
{
    public static bool paused;
    /// <summary>
    /// Difficulty time scale: 1 by default and for Forte, 0.8 for Lento, 1.2 for Furioso; any other
    /// or missing string keeps 1.
    /// </summary>
    private float diffTime = 1f;
    public UnityEngine.GUISkin mySkin;
    public float storedvolume;
    
    public virtual void Start()
    {
        // The static flag survives scene loads, so it is cleared here.
        PauseTime.paused = false;
        if (UnityEngine.PlayerPrefs.GetString("Difficulty") == "Forte")
        {
            this.diffTime = 1f;
        }
        if (UnityEngine.PlayerPrefs.GetString("Difficulty") == "Lento")
        {
            this.diffTime = 0.8f;
        }
        if (UnityEngine.PlayerPrefs.GetString("Difficulty") == "Furioso")
        {
            this.diffTime = 1.2f;
        }
        UnityEngine.Time.timeScale = this.diffTime;
    }
    
    public virtual void Update()
    {
        // Pause1 runs synchronously up to its first yield, so its checks see this frame's input.
        this.StartCoroutine_Auto(this.Pause1());
        if (UnityEngine.Input.GetButton("Exit"))
        {
            // timeScale and the Volume preference outlive the scene load, so a pause is undone
            // before leaving.
            if (PauseTime.paused)
            {
                UnityEngine.Time.timeScale = this.diffTime;
                UnityEngine.PlayerPrefs.SetFloat("Volume", this.storedvolume);
            }
            UnityEngine.Application.LoadLevel("MENU NEW");
        }
    }
    
    public virtual System.Collections.IEnumerator Pause1()
    {
        if (UnityEngine.Input.GetButtonDown("Pause"))
        {
            if (!PauseTime.paused)
            {
                // Deferring the pause past the press frame means the unpause check below, reached
                // after the wait, no longer sees the same press and cannot cancel it at once.
                yield return new UnityEngine.WaitForSeconds(0.01f);
                PauseTime.paused = true;
                this.storedvolume = UnityEngine.PlayerPrefs.GetFloat("Volume");
                UnityEngine.PlayerPrefs.SetFloat("Volume", 0f);
                UnityEngine.Time.timeScale = 0f;
            }
        }
        if (UnityEngine.Input.GetButtonDown("Pause"))
        {
            if (PauseTime.paused)
            {
                PauseTime.paused = false;
                UnityEngine.Time.timeScale = this.diffTime;
                UnityEngine.PlayerPrefs.SetFloat("Volume", this.storedvolume);
            }
        }
        // With no press and no pause, timeScale is reasserted to the difficulty value every frame.
        if (!UnityEngine.Input.GetButtonDown("Pause"))
        {
            if (!PauseTime.paused)
            {
                UnityEngine.Time.timeScale = this.diffTime;
            }
        }
    }
    
    public virtual void OnGUI()
    {
        // Example at 1200 by 800: buttonWidth 200, rightColumn 720, top 266, left 280, and each
        // box is 650 minus the button margin wide.
        int buttonWidth = UnityEngine.Screen.width / 6;
        float rightColumn = UnityEngine.Screen.width - UnityEngine.Screen.width / 2.5f;
        float top = UnityEngine.Screen.height / 3;
        float left = UnityEngine.Screen.width - rightColumn - buttonWidth;
        float extraWidth = rightColumn - left - UnityEngine.GUI.skin.button.margin.top;
        UnityEngine.GUI.skin = this.mySkin;
        if (UnityEngine.Time.timeScale == 0f)
        {
            // Holding any key hides the overlay, as the second message says.
            if (!UnityEngine.Input.anyKey)
            {
                UnityEngine.GUI.Button(new UnityEngine.Rect(left, top, buttonWidth + extraWidth + UnityEngine.Screen.height / 80, UnityEngine.Screen.height / 20), "Press P to exit Pause", "menutitle");
                UnityEngine.GUI.Button(new UnityEngine.Rect(left, top + UnityEngine.Screen.height / 20 + UnityEngine.Screen.height / 80, buttonWidth + extraWidth + UnityEngine.Screen.height / 80, UnityEngine.Screen.height / 20), "Hold any button to clear the screen", "menutitle");
                UnityEngine.GUI.Button(new UnityEngine.Rect(left, top + 2f * (UnityEngine.Screen.height / 20) + 2 * (UnityEngine.Screen.height / 80), buttonWidth + extraWidth + UnityEngine.Screen.height / 80, UnityEngine.Screen.height / 20), "Press ESC to ga back to Menu", "menutitle");
                // Shows the stored name with ONLINE unless login_script.user_id_volatile equals 1,
                // in which case the offline notice appears.
                if (login_script.user_id_volatile != 1)
                {
                    UnityEngine.GUI.Label(new UnityEngine.Rect(left, top - UnityEngine.Screen.height / 20 - UnityEngine.Screen.height / 80, buttonWidth + extraWidth + UnityEngine.Screen.height / 80, UnityEngine.Screen.height / 20), UnityEngine.PlayerPrefs.GetString("name") + " - ONLINE", "menutitle");
                }
                else
                {
                    UnityEngine.GUI.Label(new UnityEngine.Rect(left, top - UnityEngine.Screen.height / 20 - UnityEngine.Screen.height / 80, buttonWidth + extraWidth + UnityEngine.Screen.height / 80, UnityEngine.Screen.height / 20), "YOU ARE CURRENTLY OFFLINE", "menutitle");
                }
            }
        }
    }
}
