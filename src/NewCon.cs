/// <summary>
/// Turns raw input into three per-frame flags: actiondown on the press frame, action while held,
/// and actionup on the single frame after release. In singleplayer mode any key drives them;
/// otherwise an instance with player1 set listens to A and one without it listens to L. While
/// Restart, Pause, Exit or Mute is held, the flags are not updated and keep their last values.
/// </summary>
[System.Serializable]
public class NewCon : UnityEngine.MonoBehaviour
{
    public bool actionup;
    public bool actiondown;
    public bool action;
    /// <summary>
    /// Remembers that the key was held last frame, so the first frame without it can raise actionup
    /// and the following frame can clear it.
    /// </summary>
    public bool checkdown;
    public bool singleplayer;
    public bool player1;
    public bool menu;
    
    /// <summary>
    /// Constructor defaults; serialized inspector values replace them when the component is loaded.
    /// </summary>
    public NewCon()
    {
        this.singleplayer = true;
        this.player1 = true;
    }
    
    public virtual void Update()
    {
        if (this.singleplayer)
        {
            // Holding any of these four buttons skips the whole update, so actiondown, action and
            // actionup keep whatever they held the previous frame.
            if (!UnityEngine.Input.GetButton("Restart"))
            {
                if (!UnityEngine.Input.GetButton("Pause"))
                {
                    if (!UnityEngine.Input.GetButton("Exit"))
                    {
                        if (!UnityEngine.Input.GetButton("Mute"))
                        {
                            // anyKeyDown also counts mouse buttons and is true only on the frame a
                            // key goes down.
                            if (UnityEngine.Input.anyKeyDown)
                            {
                                this.actiondown = true;
                            }
                            else
                            {
                                this.actiondown = false;
                            }
                            if (UnityEngine.Input.anyKey)
                            {
                                this.action = true;
                                this.checkdown = true;
                            }
                            else
                            {
                                // Trace: a press on frame 1 sets actiondown and action; holding on
                                // frame 2 leaves only action; release on frame 3 sets actionup and
                                // clears checkdown; frame 4 sets actionup false again.
                                this.action = false;
                                if (this.checkdown)
                                {
                                    this.actionup = true;
                                    this.checkdown = false;
                                }
                                else
                                {
                                    this.actionup = false;
                                }
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // Two-player mode: the player1 flag picks which single key this instance reads, A here
            // or L below, so two instances can drive two players.
            if (this.player1)
            {
                if (!UnityEngine.Input.GetButton("Restart"))
                {
                    if (!UnityEngine.Input.GetButton("Pause"))
                    {
                        if (!UnityEngine.Input.GetButton("Exit"))
                        {
                            if (!UnityEngine.Input.GetButton("Mute"))
                            {
                                if (UnityEngine.Input.GetKeyDown("a"))
                                {
                                    this.actiondown = true;
                                }
                                else
                                {
                                    this.actiondown = false;
                                }
                                if (UnityEngine.Input.GetKey("a"))
                                {
                                    this.action = true;
                                    this.checkdown = true;
                                }
                                else
                                {
                                    this.action = false;
                                    if (this.checkdown)
                                    {
                                        this.actionup = true;
                                        this.checkdown = false;
                                    }
                                    else
                                    {
                                        this.actionup = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // A separate if rather than else; player1 does not change in between, so exactly one
            // of the two blocks runs per frame.
            if (!this.player1)
            {
                if (!UnityEngine.Input.GetButton("Restart"))
                {
                    if (!UnityEngine.Input.GetButton("Pause"))
                    {
                        if (!UnityEngine.Input.GetButton("Exit"))
                        {
                            if (!UnityEngine.Input.GetButton("Mute"))
                            {
                                if (UnityEngine.Input.GetKeyDown("l"))
                                {
                                    this.actiondown = true;
                                }
                                else
                                {
                                    this.actiondown = false;
                                }
                                if (UnityEngine.Input.GetKey("l"))
                                {
                                    this.action = true;
                                    this.checkdown = true;
                                }
                                else
                                {
                                    this.action = false;
                                    if (this.checkdown)
                                    {
                                        this.actionup = true;
                                        this.checkdown = false;
                                    }
                                    else
                                    {
                                        this.actionup = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
