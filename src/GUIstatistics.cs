/*
 * Draws three statistics screens with immediate-mode GUI, chosen by GUIscript.currentmenu together
 * with currentSubmenu: 8 with scores, 6 with statistics, and 7 with medals. Every pass rereads
 * PlayerPrefs, so values saved elsewhere show up at once. Medal and trophy icons are chosen from
 * score and completion thresholds, and column geometry is derived from GUIscript's content area
 * and the screen height.
 */
using UnityEngine;

[System.Serializable]
public class GUIstatistics : MonoBehaviour
{
    public GUISkin mySkin;
    public GUIscript GUIscript;
    public int levels = 0;
    public string[] lentoscore = new string[] {"CADORNA", "CAD.PURE", "CAIROLI", "CAI. PURE", "ENDLESS"};
    public string[] fortescore = new string[] {"CADORNA", "CAD.PURE", "CAIROLI", "CAI. PURE", "ENDLESS"};
    public string[] furiososcore = new string[] {"CADORNA", "CAD.PURE", "CAIROLI", "CAI. PURE", "ENDLESS"}; 

    public string lentoname = "LENTO";
    public string fortename = "FORTE";
    public string furiosoname = "FURIOSO";
	public string difficultyname = "VOID";
    
    public Texture TEXTvoid;
    public Texture TEXTcomplete;
    public Texture TEXTbest;
    /// <summary>
    /// Needs at least ten entries: indices 0–4 feed the left trophy column and 5–9 the right.
    /// </summary>
    public Texture[] TEXTtrophy;
    
    public int medals = 0;
    /// <summary>
    /// Must hold at least 15 slots, because every scores pass overwrites slots 0–14.
    /// </summary>
    public Texture[] allmedals;
    /// <summary>
    /// Slots are only ever replaced with a TEXTtrophy texture when unlocked and never cleared, so a
    /// locked slot shows whatever the inspector put there.
    /// </summary>
    public Texture[] trophymedals;
    public Texture[] trophymedals2;
    
    public int visnames = 0;
    
    public string currentSubmenu = "statistics";

    void OnGUI()
    {
        GUI.skin = mySkin;
        // Rescaled from the screen height on every pass; at 800 px high the top margin is 10 and
        // the font size 16.
        GUI.skin.customStyles[13].margin.top = Screen.height/80;
        GUI.skin.customStyles[17].margin.top = Screen.height/80;
        GUI.skin.customStyles[17].fontSize = Screen.height/50;

//SCORES
        if(GUIscript.currentmenu == 8 && currentSubmenu == "scores")    
        {
            // score, names and complete line up by index. Entries 0–11 pair keys ending -1, -2 and
            // -3 with Adagio, Energico and Furioso, and 12–14 are Endless. A missing key reads as
            // 0, so an unplayed entry shows 0 and counts as incomplete.
            string[] score = new string[] {PlayerPrefs.GetInt("score1-1-1").ToString("0"), PlayerPrefs.GetInt("score1-2-1").ToString("0"), PlayerPrefs.GetInt("score2-1-1").ToString("0"), PlayerPrefs.GetInt("score2-2-1").ToString("0"), PlayerPrefs.GetInt("score1-1-2").ToString("0"), PlayerPrefs.GetInt("score1-2-2").ToString("0"), PlayerPrefs.GetInt("score2-1-2").ToString("0"), PlayerPrefs.GetInt("score2-2-2").ToString("0"), PlayerPrefs.GetInt("score1-1-3").ToString("0"), PlayerPrefs.GetInt("score1-2-3").ToString("0"), PlayerPrefs.GetInt("score2-1-3").ToString("0"), PlayerPrefs.GetInt("score2-2-3").ToString("0"), PlayerPrefs.GetInt("random-1").ToString("0"), PlayerPrefs.GetInt("random-2").ToString("0"), PlayerPrefs.GetInt("random-3").ToString("0")};
            string[] names = new string[] {"Cairoli Complex Adagio","Cairoli Pure Adagio","Cadorna Complex Adagio","Cadorna Pure Adagio","Cairoli Complex Energico","Cairoli Pure Energico","Cadorna Complex Energico","Cadorna Pure Energico","Cairoli Complex Furioso","Cairoli Pure Furioso","Cadorna Complex Furioso","Cadorna Pure Furioso", "Endless Adagio", "Endless Energico", "Endless Furioso"};
            int[] complete = new int[] {PlayerPrefs.GetInt("complete1-1-1"),PlayerPrefs.GetInt("complete1-2-1"),PlayerPrefs.GetInt("complete2-1-1"),PlayerPrefs.GetInt("complete2-2-1"),PlayerPrefs.GetInt("complete1-1-2"),PlayerPrefs.GetInt("complete1-2-2"),PlayerPrefs.GetInt("complete2-1-2"),PlayerPrefs.GetInt("complete2-2-2"),PlayerPrefs.GetInt("complete1-1-3"),PlayerPrefs.GetInt("complete1-2-3"),PlayerPrefs.GetInt("complete2-1-3"),PlayerPrefs.GetInt("complete2-2-3"),PlayerPrefs.GetInt("completeRandom-1"),PlayerPrefs.GetInt("completeRandom-2"),PlayerPrefs.GetInt("completeRandom-3")};
            
            // A completed level earns the best medal from 10000 points and an Endless run from
            // 20000. For example, 9999 gives TEXTcomplete, 10000 gives TEXTbest, and an incomplete
            // entry is void whatever its score.
            for(var i = 0; i < 12; i++)
            {
                if(complete[i] !=1) allmedals[i] = TEXTvoid;
                else if(int.Parse(score[i]) < 10000) allmedals[i] = TEXTcomplete;
                else allmedals[i] = TEXTbest;
            }
            for(var p = 12; p < 15; p++)
            {
                if(complete[p] !=1) allmedals[p] = TEXTvoid;
                else if(int.Parse(score[p]) < 20000) allmedals[p] = TEXTcomplete;
                else allmedals[p] = TEXTbest;
            }
            
            // Three columns start at Screen.height/48. Names take two thirds of contentwidth, and
            // the medals sit flush right in a column Screen.height/20 wide. The scores take the
            // rest, minus two gaps of Screen.height/80, so at 800 px high the score column is
            // contentwidth/3 - 60 wide. Each grid's returned row is stored so the highlight
            // persists.
            visnames = GUI.SelectionGrid (new Rect (GUIscript.contentleft, Screen.height/48, 2*GUIscript.contentwidth/3, Screen.height), visnames, names, 1, "stats");
            
            levels = GUI.SelectionGrid (new Rect (GUIscript.contentleft + 2*GUIscript.contentwidth/3 + 1*Screen.height/80, Screen.height/48, (GUIscript.contentwidth/3 - Screen.height/20 - 2*Screen.height/80), Screen.height), levels, score, 1, "stats");

            medals = GUI.SelectionGrid (new Rect (GUIscript.contentleft + GUIscript.contentwidth - Screen.height/20, Screen.height/48, Screen.height/20, Screen.height), medals, allmedals, 1, "medals");

            
        }
 
// STATISTICS
        if(GUIscript.currentmenu == 6 && currentSubmenu == "statistics")    
        {
            // Fixed formats zero-pad the values: a distance of 1234 shows as 0001234 and a top
            // speed of 7.5 as 007.5.
            string[] others = new string[] {"TOTAL DISTANCE: " + PlayerPrefs.GetInt("totalDistance").ToString("0000000") + " METERS", "MAX SPEED: " + PlayerPrefs.GetFloat("topSpeed").ToString("000.0") + " METERS PER SECOND", "FALLEN: " + PlayerPrefs.GetInt("fallen").ToString("0") + " TIMES", "TOTAL DOTS: " + PlayerPrefs.GetInt("totalDots").ToString("0000") + " COLLECTED", "MAX GOLD: " + PlayerPrefs.GetInt("bestGold").ToString("0000") + " FOILS", "TOTAL GOLD: " + PlayerPrefs.GetInt("totalGold").ToString("0000") + " FOILS"};

            // levels only sets the highlighted row here; the return value is discarded, so clicks
            // change nothing.
            GUI.SelectionGrid (new Rect (GUIscript.contentleft, GUIscript.menuheight, GUIscript.contentwidth, Screen.height), levels, others, 1, "stats");
            }
 
// TROPHIES
        string[] medalnames;
        if(GUIscript.currentmenu == 7 && currentSubmenu == "medals")    
            {
            // medaldes labels the left icon column and medalnames the right one, each string at
            // the same index as its trophy slot.
            string[] medaldes = new string[] {"UNSPOKEN RUNNER\n\nRun more than 1.000.000 m", "THE GOLDEN GUN\n\nStay in gold for more than 60 \nseconds in one level", "LIGHTSPEED\n\nRun with a speed over 100 m/s", "KILLER RUN\n\nGet over 10.000 pts on any level, \ndifficulty energico", "LAST STATION\n\nComplete all levels on all difficulties"};
            medalnames = new string[] {"SILENT SAGE\n\nGet over 10.000 pts on all levels, \ndifficulty energico", "GOLDEN SAGE\n\nGet over 10.000 pts on all levels, \ndifficulty furioso", "THE FARMER\n\nListen to the sounds of nature", "RANDOM MIND\n\nGet over 25.000 pts in Endless mode", "LOVEPILLS\n\nCollect more than 999 total dots"};
            

            // Left-column unlocks, in order: distance, best gold, top speed, any one -2 score of
            // 10000 or more, and all twelve complete flags across 1–4 by 1–3.
            if(PlayerPrefs.GetInt("totalDistance") >= 1000000) trophymedals[0] = TEXTtrophy[0];
            if(PlayerPrefs.GetInt("bestGold") >= 3000) trophymedals[1] = TEXTtrophy[1];
            if(PlayerPrefs.GetFloat("topSpeed") >= 100) trophymedals[2] = TEXTtrophy[2];
            if(PlayerPrefs.GetInt("score1-2") >= 10000 || PlayerPrefs.GetInt("score2-2") >= 10000 || PlayerPrefs.GetInt("score3-2") >= 10000 || PlayerPrefs.GetInt("score4-2") >= 10000) trophymedals[3] = TEXTtrophy[3];
            if(PlayerPrefs.GetInt("complete1-1") == 1 && PlayerPrefs.GetInt("complete2-1") == 1 && PlayerPrefs.GetInt("complete3-1") == 1 && PlayerPrefs.GetInt("complete4-1") == 1 && PlayerPrefs.GetInt("complete1-2") == 1 && PlayerPrefs.GetInt("complete2-2") == 1 && PlayerPrefs.GetInt("complete3-2") == 1 && PlayerPrefs.GetInt("complete4-2") == 1 && PlayerPrefs.GetInt("complete1-3") == 1 && PlayerPrefs.GetInt("complete2-3") == 1 && PlayerPrefs.GetInt("complete3-3") == 1 && PlayerPrefs.GetInt("complete4-3") == 1) trophymedals[4] = TEXTtrophy[4];
            
            // These need all four scores of a tier at 10000 or more, whereas trophymedals[3] above
            // needs only one.
            if(PlayerPrefs.GetInt("score1-2") >= 10000 && PlayerPrefs.GetInt("score2-2") >= 10000 && PlayerPrefs.GetInt("score3-2") >= 10000 && PlayerPrefs.GetInt("score4-2") >= 10000)trophymedals2[0] = TEXTtrophy[5];      
            if(PlayerPrefs.GetInt("score1-3") >= 10000 && PlayerPrefs.GetInt("score2-3") >= 10000 && PlayerPrefs.GetInt("score3-3") >= 10000 && PlayerPrefs.GetInt("score4-3") >= 10000)trophymedals2[1] = TEXTtrophy[6];
            
            if(PlayerPrefs.GetInt("nature") == 1) trophymedals2[2] = TEXTtrophy[7];
            if(PlayerPrefs.GetInt("random-1") >= 25000 || PlayerPrefs.GetInt("random-2") >= 25000 || PlayerPrefs.GetInt("random-3") >= 25000) trophymedals2[3] = TEXTtrophy[8];
            if(PlayerPrefs.GetInt("totalDots") >= 999) trophymedals2[4] = TEXTtrophy[9];

            // Uses a unit u = Screen.height/10 + Screen.height/80, with text columns five units
            // wide, mirrored about the centre. At 800 px high u = 90. Left text then spans w/2-555
            // to w/2-105, left icons w/2-95 to w/2-5, right text w/2+5 to w/2+455, and right icons
            // start at w/2+465, all 50 px above menuheight.
            GUI.SelectionGrid (new Rect (Screen.width/2-6*(Screen.height/10+Screen.height/80) - Screen.height/80 - Screen.height/160, GUIscript.menuheight - Screen.height/20 - Screen.height/80, 5*(Screen.height/10 + Screen.height/80), Screen.height), levels, medaldes, 1, "trophynames");
            medals = GUI.SelectionGrid (new Rect (Screen.width/2-1*(Screen.height/10+Screen.height/80) - Screen.height/160, GUIscript.menuheight - Screen.height/20 - Screen.height/80, Screen.height/10 + Screen.height/80, Screen.height), medals, trophymedals, 1, "trophy");
            
            GUI.SelectionGrid (new Rect (Screen.width/2 + Screen.height/160, GUIscript.menuheight - Screen.height/20 - Screen.height/80, 5*(Screen.height/10 + Screen.height/80), Screen.height), levels, medalnames, 1, "trophynames");
            GUI.SelectionGrid (new Rect (Screen.width/2 + 5*(Screen.height/10+Screen.height/80) + Screen.height/80 + Screen.height/160, GUIscript.menuheight - Screen.height/20 - Screen.height/80, Screen.height/10 + Screen.height/80, Screen.height), medals, trophymedals2, 1, "trophy");
            }
    }
}
