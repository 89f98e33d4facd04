/*
 * Prints every saved PlayerPrefs value to the console at start, each after a label line, and
 * offers an on-screen reset. Keys never written print the PlayerPrefs defaults: 0 for numbers and
 * an empty string for text. So a logged 0 may mean unset as well as a stored zero. Each key is
 * read with the getter for the type it is labelled with.
 */
using UnityEngine;

public class allPrefs : MonoBehaviour {
	private bool sure;
	
	public void Start () {
		Debug.Log("Global Url");
		Debug.Log(PlayerPrefs.GetString("GlobalUrl"));
		Debug.Log("b4");
		Debug.Log(PlayerPrefs.GetInt("b4"));
		Debug.Log("First Time you play?");
		Debug.Log(PlayerPrefs.GetInt("played"));
		Debug.Log("Username");
		Debug.Log(PlayerPrefs.GetString("name"));
		Debug.Log("password");
		// Only a mask is printed, or an empty line when no password is stored.
		Debug.Log(string.IsNullOrEmpty(PlayerPrefs.GetString("password")) ? string.Empty : "********");
		Debug.Log("email");
		Debug.Log(PlayerPrefs.GetString("email"));
		Debug.Log("Quality HIGH/LOW");
		Debug.Log(PlayerPrefs.GetString("quality"));
		Debug.Log("Hands 0/1");
		Debug.Log(PlayerPrefs.GetInt("Hands"));
		Debug.Log("Skin Selezionata");
		Debug.Log(PlayerPrefs.GetString("Skin"));
		Debug.Log("VOLUME 1 ON 0 OFF");
		Debug.Log(PlayerPrefs.GetFloat("Volume"));
		Debug.Log("DIFFICULTY Lento = ADAGIO, Forte = ENERGICO, Furioso = FURIOSO");
		Debug.Log(PlayerPrefs.GetString("Difficulty"));
		Debug.Log("CONTROLS Normal / Atomic");
		Debug.Log(PlayerPrefs.GetString("Controls"));
		Debug.Log("The Level Set in the 'LOADING' scene");
		Debug.Log(PlayerPrefs.GetString("CurrentLevel"));
		Debug.Log("INCREMENTAL: adds the distance at the end of every level");
		Debug.Log(PlayerPrefs.GetInt("totalDistance"));
		Debug.Log("MAX: The best GOLD at the end of a level");
		Debug.Log(PlayerPrefs.GetInt("bestGold"));
		Debug.Log("MAX: Best speed achieved (every frame)");
		Debug.Log(PlayerPrefs.GetFloat("topSpeed"));
		Debug.Log("Turns to 1 when the player stays IDLE for a given time");
		Debug.Log(PlayerPrefs.GetInt("nature"));
		Debug.Log("INCREMENTAL: adds the dots at the end of every level");
		Debug.Log(PlayerPrefs.GetInt("totalDots"));
		Debug.Log("INCREMENTAL: adds 1 fall every time the player dies");
		Debug.Log(PlayerPrefs.GetInt("fallen"));
		Debug.Log("INCREMENTAL: adds the GOLD at the end of every level");
		Debug.Log(PlayerPrefs.GetInt("totalGold"));
		Debug.Log("SCORES FOR LEVELS IN ADAGIO");
		// Keys follow scoreN-D: N is the level from 1 to 4, and D is the difficulty, 1, 2 or 3 in
		// the order of the headings.
		Debug.Log(PlayerPrefs.GetInt("score1-1"));
		Debug.Log(PlayerPrefs.GetInt("score2-1"));
		Debug.Log(PlayerPrefs.GetInt("score3-1"));
		Debug.Log(PlayerPrefs.GetInt("score4-1"));
		Debug.Log(PlayerPrefs.GetInt("bonus-1"));
		Debug.Log("SCORES FOR ENDLESS IN ADAGIO");
		Debug.Log(PlayerPrefs.GetInt("random-1")); // endless
		Debug.Log("SCORES FOR LEVELS IN ENERGICO");
		Debug.Log(PlayerPrefs.GetInt("score1-2"));
		Debug.Log(PlayerPrefs.GetInt("score2-2"));
		Debug.Log(PlayerPrefs.GetInt("score3-2"));
		Debug.Log(PlayerPrefs.GetInt("score4-2"));
		Debug.Log(PlayerPrefs.GetInt("bonus-2"));
		Debug.Log("SCORES FOR ENDLESS IN ENERGICO");
		Debug.Log(PlayerPrefs.GetInt("random-2")); // endless
		Debug.Log("SCORES FOR LEVELS IN FURIOSO");
		Debug.Log(PlayerPrefs.GetInt("score1-3"));
		Debug.Log(PlayerPrefs.GetInt("score2-3"));
		Debug.Log(PlayerPrefs.GetInt("score3-3"));
		Debug.Log(PlayerPrefs.GetInt("score4-3"));
		Debug.Log(PlayerPrefs.GetInt("bonus-3"));
		Debug.Log("SCORES FOR LEVELS IN FURIOSO");
		Debug.Log(PlayerPrefs.GetInt("random-3")); // endless
		Debug.Log("LEVEL COMPLETITION CHECK, 1= COMPLETE");
		//adagio
		Debug.Log(PlayerPrefs.GetInt("complete1-1"));
		Debug.Log(PlayerPrefs.GetInt("complete2-1"));
		Debug.Log(PlayerPrefs.GetInt("complete3-1"));
		Debug.Log(PlayerPrefs.GetInt("complete4-1"));
		Debug.Log(PlayerPrefs.GetInt("completeBonus-1"));
		Debug.Log(PlayerPrefs.GetInt("completeRandom-1"));
		//energico
		Debug.Log(PlayerPrefs.GetInt("complete1-2"));
		Debug.Log(PlayerPrefs.GetInt("complete2-2"));
		Debug.Log(PlayerPrefs.GetInt("complete3-2"));
		Debug.Log(PlayerPrefs.GetInt("complete4-2"));
		Debug.Log(PlayerPrefs.GetInt("completeBonus-2"));
		Debug.Log(PlayerPrefs.GetInt("completeRandom-2"));
		//furioso
		Debug.Log(PlayerPrefs.GetInt("complete1-3"));
		Debug.Log(PlayerPrefs.GetInt("complete2-3"));
		Debug.Log(PlayerPrefs.GetInt("complete3-3"));
		Debug.Log(PlayerPrefs.GetInt("complete4-3"));
		Debug.Log(PlayerPrefs.GetInt("completeBonus-3"));
		Debug.Log(PlayerPrefs.GetInt("completeRandom-3"));

		}
	 
/// <summary>
/// Two-step reset: the first button only sets sure, which swaps in CANCEL and CONFIRM at the same
/// spot; only CONFIRM erases data.
/// </summary>
public void OnGUI () {
	if (sure==false) {
		if (GUI.Button(new Rect(0,0,100,50),"RESET STATS")) sure=true;
		}
	if ( sure==true ) {
		if (GUI.Button(new Rect(0,0,100,50),"CANCEL")) sure=false;
		// DeleteAll removes every PlayerPrefs key, not just the ones logged above, and sure stays
		// true afterwards.
		if (GUI.Button(new Rect(0,60,100,50),"CONFIRM")) PlayerPrefs.DeleteAll();
		}
	}

public void  Main () {}
}
