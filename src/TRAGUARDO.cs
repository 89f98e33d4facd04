/// <summary>
/// Referees a two-player race in OnGUI. It shows HOLD prompts until each player's button is
/// pressed, then decides the winner: a player wins by passing z finale or when the rival falls
/// below altezzamorte. The first decision is latched in p1wins or p2wins and bumps a static win
/// counter. The result and scores stay on screen, and Reload goes to the LOADING scene after six
/// seconds.
/// </summary>
[System.Serializable]
public class TRAGUARDO : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform player1Transform;
    public UnityEngine.Transform player2Transform;
    public int finale;
    public UnityEngine.TrailRenderer player1Trail;
    public UnityEngine.TrailRenderer player2Trail;
    public int altezzamorte;
    public bool p1wins;
    public bool p2wins;
    public UnityEngine.GUISkin mySkin;
    /// <summary>
    /// Static, so the tallies persist across scene loads for the rest of the run.
    /// </summary>
    public static int p1nwins;
    public static int p2nwins;
    public bool player1Ready;
    public bool player2Ready;
    
    public TRAGUARDO()
    {
        this.finale = 1000;
        this.altezzamorte = -600;
    }
    
    public virtual void OnGUI()
    {
        UnityEngine.GUI.skin = this.mySkin;
        int buttonWidth = UnityEngine.Screen.width / 6;
        float top = UnityEngine.Screen.height / 3;
        // Sizes follow screen height; at 900 pixels, fixedHeight is 45, font size 30 and top
        // padding 6.
        UnityEngine.GUI.skin.customStyles[19].fixedHeight = UnityEngine.Screen.height / 20;
        UnityEngine.GUI.skin.customStyles[19].fontSize = UnityEngine.Screen.height / 30;
        UnityEngine.GUI.skin.customStyles[8].fontSize = UnityEngine.Screen.height / 30;
        UnityEngine.GUI.skin.customStyles[8].padding.top = UnityEngine.Screen.height / 140;
        UnityEngine.GUI.skin.customStyles[19].padding.top = UnityEngine.Screen.height / 140;
        // In this component the ready flags only decide whether the prompts are drawn.
        if (UnityEngine.Input.GetButtonDown("Player1"))
        {
            this.player1Ready = true;
        }
        if (UnityEngine.Input.GetButtonDown("Player2"))
        {
            this.player2Ready = true;
        }
        if (!this.player1Ready)
        {
            // Columns centre on a quarter and three quarters of the width; at 1200 wide the boxes
            // start at x 200 and 800.
            UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4 - buttonWidth / 2, top, buttonWidth, UnityEngine.Screen.height / 20), "HOLD A", "menutitle");
        }
        if (!this.player2Ready)
        {
            UnityEngine.GUI.Button(new UnityEngine.Rect(3 * (UnityEngine.Screen.width / 4) - buttonWidth / 2, top, buttonWidth, UnityEngine.Screen.height / 20), "HOLD L", "newscore");
        }
        if (this.player1Transform.position.z > this.finale || this.player2Transform.position.y < this.altezzamorte)
        {
            // p2wins blocks this branch once player 2 has won, and the inner check lets the
            // counter rise only on the first pass of the win.
            if (!this.p2wins)
            {
                if (!this.p1wins)
                {
                    TRAGUARDO.p1nwins++;
                }
                this.p1wins = true;
                UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4 - buttonWidth / 2, top, buttonWidth, UnityEngine.Screen.height / 20), "P1 WINS!", "menutitle");
                UnityEngine.GUI.Button(new UnityEngine.Rect(3 * (UnityEngine.Screen.width / 4) - buttonWidth / 2, top, buttonWidth, UnityEngine.Screen.height / 20), "P2 LOSES", "newscore");
                UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4 - buttonWidth / 2, top + UnityEngine.Screen.height / 20 + UnityEngine.Screen.height / 80, buttonWidth, UnityEngine.Screen.height / 20), "SCORE: [" + TRAGUARDO.p1nwins + "]", "menutitle");
                UnityEngine.GUI.Button(new UnityEngine.Rect(3 * (UnityEngine.Screen.width / 4) - buttonWidth / 2, top + UnityEngine.Screen.height / 20 + UnityEngine.Screen.height / 80, buttonWidth, UnityEngine.Screen.height / 20), "SCORE: [" + TRAGUARDO.p2nwins + "]", "newscore");
                this.StartCoroutine_Auto(this.Reload());
            }
        }
        if (this.player2Transform.position.z > this.finale || this.player1Transform.position.y < this.altezzamorte)
        {
            // Checked after the player 1 block, so when both conditions hold in the same pass
            // player 1 keeps the win.
            if (!this.p1wins)
            {
                if (!this.p2wins)
                {
                    TRAGUARDO.p2nwins++;
                }
                this.p2wins = true;
                UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4 - buttonWidth / 2, top, buttonWidth, UnityEngine.Screen.height / 20), "P1 LOSES", "menutitle");
                UnityEngine.GUI.Button(new UnityEngine.Rect(3 * (UnityEngine.Screen.width / 4) - buttonWidth / 2, top, buttonWidth, UnityEngine.Screen.height / 20), "P2 WINS!", "newscore");
                UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 4 - buttonWidth / 2, top + UnityEngine.Screen.height / 20 + UnityEngine.Screen.height / 80, buttonWidth, UnityEngine.Screen.height / 20), "SCORE: [" + TRAGUARDO.p1nwins + "]", "menutitle");
                UnityEngine.GUI.Button(new UnityEngine.Rect(3 * (UnityEngine.Screen.width / 4) - buttonWidth / 2, top + UnityEngine.Screen.height / 20 + UnityEngine.Screen.height / 80, buttonWidth, UnityEngine.Screen.height / 20), "SCORE: [" + TRAGUARDO.p2nwins + "]", "newscore");
                // OnGUI runs repeatedly while the result shows and starts another Reload each
                // time; the earliest one loads LOADING six seconds after the win.
                this.StartCoroutine_Auto(this.Reload());
            }
        }
    }
    
    public virtual System.Collections.IEnumerator Reload()
    {
        yield return new UnityEngine.WaitForSeconds(6f);
        UnityEngine.Application.LoadLevel("LOADING");
    }
}
