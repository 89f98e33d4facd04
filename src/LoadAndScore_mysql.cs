/*
 * Ends a run and reports its results. Update watches for the player dropping below altezzamorte or
 * for the Death.dead flag, then starts finelivello. finelivello runs its body once, guarded by
 * livellofinito. It fills the side display from static values owned by other classes, adds the run
 * to running totals in PlayerPrefs, and sends a session record through SessionPusher using the
 * start time captured in Start. It then updates per-difficulty best scores, waits five seconds and
 * loads the LOADING scene. OnGUI draws a centred results column once livellofinito becomes 1.
 */
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Class <c>LoadAndScore_mysql</c> gestisce la parte finale del gioco: il conteggio del punteggio, la pausa dopo il termine del livello ed il caricamento del prossimo livello.
/// </summary>
public class LoadAndScore_mysql : MonoBehaviour {
	
	/// <summary>
	/// Assigned to GUI.skin on every OnGUI call; the skin needs at least 26 custom styles, because
	/// indices 19, 8 and 25 are resized.
	/// </summary>
	public GUISkin mySkin;
	
	public int livello;
	/// <summary> coordinata Y limite oltre la quale entra in azione la sequenza di caricamento nuovo livello visto che il supporto è scomparso </summary>
	public int altezzamorte;
	/// <summary> posizione del giocatore </summary>
	public Transform giocatore;
	/// <summary> riferimento alla scorecamera </summary>
	public Camera scorecamera;
	/// <summary> componenti del display a lato che mostra punteggio, velocità ecc </summary>
	public TextMesh testovelocita, testodistanza, testobonus, testogold, testopunti;
	/// <summary> colore della gold e delle palline quando si ottengono 20 gold ovvero 50 palline </summary>
	public Color colorgold, colorbonus;
	/// <summary> trigger per eseguire questo script una volta soltanto</summary>
	public int livellofinito=0;
	/// <summary> score e bonus mostrati a video e inseriti nel database</summary>
	public static int punteggio;
	/// <summary>
	/// Static like punteggio, so the value survives scene loads; finelivello overwrites both at the
	/// end of each run.
	/// </summary>
	public static int bonus;
  /// <summary>
  /// Only its impatto field is read here: zero gives isLevelComplete 0, any other value gives 1.
  /// </summary>
  public FadeAndLoad FadeAndLoad;
  /// <summary>
  /// The upload coroutine is started on this component rather than on this script, so this
  /// component's lifetime governs it.
  /// </summary>
  public SessionPusher PushSession;
  /// <summary>
  /// Holds a boxed DateTime once Start has run; it is passed to the session push as is.
  /// </summary>
  private object session_start_local = null;
  private object session_end_local = null;
  public int isLevelComplete = 0;

  // Use this for initialization
  public void Start () {
		scorecamera.enabled=false;
    // Start time of the session; with session_end_local it brackets the run from scene start to
    // the end of the run.
    session_start_local = DateTime.Now;
  }

  // Update is called once per frame
  public void Update () {
    // Works at any moment that PauseTime.paused is false, including during the five-second results
    // pause.
    if (Input.GetButton("Restart") && !PauseTime.paused) Application.LoadLevel("LOADING");
    // Runs every frame while the condition holds, so a new coroutine starts each frame; all but
    // the first exit at once because livellofinito is already 1.
    if (giocatore.position.y < altezzamorte || Death.dead) StartCoroutine(finelivello());
  }

  public IEnumerator finelivello () {
	    if (livellofinito==0) {	//facendo così riesce a eseguire la routine 1 sola volta

			// The cast result is what the display, the totals and the session record all use.
			bonus = (int)(NewScore.bonusPoints);
			punteggio = Valori.punteggio;
			/* La videata "prima" del caricamento dei dati è così composta: punteggio formato da 4 elementi, il best score
						 ed i bonus, distanza, gold e velocità (che non sono parte del punteggio)*/
			livellofinito=1;
			// "0.0" keeps one decimal, for example 12.34 becomes "12.3".
			testovelocita.text=((Valori.velocita).ToString("0.0"));
			testodistanza.text=((Valori.distanza).ToString("0.0"));
			testobonus.text=(bonus.ToString("0")+ " = " + Valori.puntiBonus);
			testogold.text=((SonicBoom.gold).ToString());
			testopunti.text=(punteggio).ToString();
			// GetInt returns 0 for a missing key, so the first run starts each total from zero.
			PlayerPrefs.SetInt("totalDistance", (PlayerPrefs.GetInt("totalDistance") + Valori.distanza));
			PlayerPrefs.SetInt("totalGold", PlayerPrefs.GetInt("totalGold") + SonicBoom.gold );
			PlayerPrefs.SetInt("totalDots",(PlayerPrefs.GetInt("totalDots") + bonus));	//palline totali

			// Replaced only when strictly greater; a tie keeps the stored value.
			if (SonicBoom.gold>PlayerPrefs.GetInt("bestGold")) PlayerPrefs.SetInt("bestGold", SonicBoom.gold);	

      session_end_local = System.DateTime.Now;

      // Flags are boxed ints 0 or 1; any quality other than "low", including an unset key (empty
      // string), counts as high.
      object isHighQuality = null;
      if (PlayerPrefs.GetString("quality") == "low") isHighQuality = 0; else isHighQuality = 1;
      object isHandsOn = null;
      // Inverted: a stored Hands value of 0 reports hands as on (1).
      if (PlayerPrefs.GetInt("Hands") == 0) isHandsOn = 1; else isHandsOn = 0;
      object isPure = null;
      if (PlayerPrefs.GetString("Skin") == "pure") isPure = 1; else isPure = 0;
      int control_id = 1;
      // "Normal" maps to 2 and every other value to 3; the initial 1 is never kept.
      if (PlayerPrefs.GetString("Controls") == "Normal") control_id = 2; else control_id = 3;
      int level_id = 1;
      // Scenes 1 to 8 map to their index plus one (scene 3 gives 4); scene 0 or any higher index
      // gives 1.
      switch (Application.loadedLevel) {
        case 1:
          level_id = 2;
          break;
        case 2:
          level_id = 3;
          break;
        case 3:
          level_id = 4;
          break;
        case 4:
          level_id = 5;
          break;
        case 5:
          level_id = 6;
          break;
        case 6:
          level_id = 7;
          break;
        case 7:
          level_id = 8;
          break;
        case 8:
          level_id = 9; //test level
          break;
        default:
          level_id = 1; //random
          break;
      }
      int difficulty_id = 1;
      // Lento 2, Forte 3, Furioso 4; an unset or unknown difficulty gives 1.
      switch (PlayerPrefs.GetString("Difficulty")) {
        case "Lento":
          difficulty_id = 2;
          break;
        case "Forte":
          difficulty_id = 3;
          break;
        case "Furioso":
          difficulty_id = 4;
          break;
        default:
          difficulty_id = 1;
          break;
      }
      if (FadeAndLoad.impatto == 0) this.isLevelComplete = 0; else this.isLevelComplete = 1;
      // Arguments are positional and must match PushSession's parameter order; the pushed score is
      // the one shown on the display, with no "best" text added.
      PushSession.StartCoroutine(PushSession.PushSession(session_start_local, SystemInfo.graphicsDeviceName, SystemInfo.graphicsShaderLevel, isHighQuality, isPure, login_script.user_id_volatile, control_id, level_id, difficulty_id, isHandsOn, this.isLevelComplete, punteggio, Valori.velocita, Valori.distanza, SonicBoom.gold, bonus, session_end_local));

      // Best-score keys end in -1, -2 or -3 for Lento, Forte and Furioso. Scenes 1 to 4 use
      // scoreN, scene 5 uses random and scene 6 uses bonus. Only a strictly higher score is saved,
      // and it adds "\n best!" to the display. Other difficulties and scenes store no best.
      if (PlayerPrefs.GetString("Difficulty") == "Lento") {
				if (Application.loadedLevel==1 && punteggio>PlayerPrefs.GetInt("score1-1") ) {
					PlayerPrefs.SetInt("score1-1", punteggio);
					testopunti.text=((punteggio).ToString() + "\n best!");
				}
				if (Application.loadedLevel==2 && punteggio>PlayerPrefs.GetInt("score2-1")) {
					PlayerPrefs.SetInt("score2-1", punteggio);
					testopunti.text=(punteggio).ToString() + "\n best!";
				}
				if (Application.loadedLevel==3 && punteggio>PlayerPrefs.GetInt("score3-1")) {
					PlayerPrefs.SetInt("score3-1", punteggio);
					testopunti.text=(punteggio).ToString() + "\n best!";
				}
				if (Application.loadedLevel==4 && punteggio>PlayerPrefs.GetInt("score4-1")) {
					PlayerPrefs.SetInt("score4-1", punteggio);
					testopunti.text=(punteggio).ToString() + "\n best!";
				}
				if (Application.loadedLevel==5) {
					if (punteggio>PlayerPrefs.GetInt("random-1")) {
						PlayerPrefs.SetInt("random-1", punteggio);
						testopunti.text=(punteggio).ToString() + "\n best!";
					}
					// Set whenever a scene-5 score exceeds 10000, whether or not it is a new best.
					if (punteggio>10000) {
						PlayerPrefs.SetInt("completeRandom-1", 1);	
					}
				}
				if (Application.loadedLevel==6 && punteggio>PlayerPrefs.GetInt("bonus-1")) {
					PlayerPrefs.SetInt("bonus-1", punteggio);
					testopunti.text=(punteggio).ToString() + "\n best!";
				}
			}
			
			if (PlayerPrefs.GetString("Difficulty") == "Forte") {
				if (Application.loadedLevel==1 && punteggio>PlayerPrefs.GetInt("score1-2")) {
					PlayerPrefs.SetInt("score1-2", punteggio);
					testopunti.text=(punteggio).ToString() + "\n best!";
				}
				if (Application.loadedLevel==2 && punteggio>PlayerPrefs.GetInt("score2-2")) {
					PlayerPrefs.SetInt("score2-2", punteggio);
					testopunti.text=(punteggio).ToString() + "\n best!";
				}
				if (Application.loadedLevel==3 && punteggio>PlayerPrefs.GetInt("score3-2")) {
					PlayerPrefs.SetInt("score3-2", punteggio);
					testopunti.text=(punteggio).ToString() + "\n best!";
				}
				if (Application.loadedLevel==4 && punteggio>PlayerPrefs.GetInt("score4-2")) {
					PlayerPrefs.SetInt("score4-2", punteggio);
					testopunti.text=(punteggio).ToString() + "\n best!";
				}
				if (Application.loadedLevel==5) {
					if (punteggio>PlayerPrefs.GetInt("random-2")) {
						PlayerPrefs.SetInt("random-2", punteggio);
						testopunti.text=(punteggio).ToString() + "\n best!";
					}
					if (punteggio>10000) {
						PlayerPrefs.SetInt("completeRandom-2", 1);	
					}
				}
				if (Application.loadedLevel==6 && punteggio>PlayerPrefs.GetInt("bonus-2")) {
					PlayerPrefs.SetInt("bonus-2", punteggio);
					testopunti.text=(punteggio).ToString() + "\n best!";
				}
			}
			
			if (PlayerPrefs.GetString("Difficulty") == "Furioso") {
				if (Application.loadedLevel==1 && punteggio>PlayerPrefs.GetInt("score1-3")) {
					PlayerPrefs.SetInt("score1-3", punteggio);
					testopunti.text=(punteggio).ToString() + "\n best!";
				}
				if (Application.loadedLevel==2 && punteggio>PlayerPrefs.GetInt("score2-3")) {
					PlayerPrefs.SetInt("score2-3", punteggio);
					testopunti.text=(punteggio).ToString() + "\n best!";
				}
				if (Application.loadedLevel==3 && punteggio>PlayerPrefs.GetInt("score3-3")) {
					PlayerPrefs.SetInt("score3-3", punteggio);
					testopunti.text=(punteggio).ToString() + "\n best!";
				}
				if (Application.loadedLevel==4 && punteggio>PlayerPrefs.GetInt("score4-3")) {
					PlayerPrefs.SetInt("score4-3", punteggio);
					testopunti.text=(punteggio).ToString() + "\n best!";
				}
				if (Application.loadedLevel==5) {
					if (punteggio>PlayerPrefs.GetInt("random-3")) {
						PlayerPrefs.SetInt("random-3", punteggio);
						testopunti.text=(punteggio).ToString() + "\n best!";
					}
					if (punteggio>10000) {
						PlayerPrefs.SetInt("completeRandom-3", 1);	
					}
				}
				if (Application.loadedLevel==6 && punteggio>PlayerPrefs.GetInt("bonus-3")) {
					PlayerPrefs.SetInt("bonus-3", punteggio);
					testopunti.text=(punteggio).ToString() + "\n best!";
				}
			}
			// Recolouring happens after all text is final and before the pause.
			testogold.renderer.material.color=colorgold;
			testobonus.renderer.material.color=colorbonus;
			// WaitForSeconds uses scaled time, so the pause stretches if Time.timeScale is
			// lowered.
			yield return new WaitForSeconds(5);
			

			// Scene 8 never leaves here and never counts a fall; in other scenes "fallen" is
			// incremented before the scene change.
			if (Application.loadedLevel!=8) { //Il livello di test non ha la pagina di finegioco
				PlayerPrefs.SetInt("fallen", PlayerPrefs.GetInt("fallen") + 1);
				Application.LoadLevel("LOADING");
			}
	}
	}

  public void OnGUI()
  {

    GUI.skin = mySkin;

    // Integer division: at 1920 px wide this is 320, so each button is 480 wide and starts at 960
    // - 240 = 720.
    int centerfirstButton = (Screen.width / 6);
    // Integer division happens before the conversion, so 1080 gives 360 exactly, and 1000 gives
    // 333.
    float startPoint = Screen.height / 3;

    // Sizes follow the screen height: at 1080 px the height is 54, the font 36 and the top padding
    // 7 (1080/140 truncated).
    GUI.skin.customStyles[19].fixedHeight = Screen.height / 20;
    GUI.skin.customStyles[19].fontSize = Screen.height / 30;
    GUI.skin.customStyles[19].padding.top = Screen.height / 140;

    GUI.skin.customStyles[8].fontSize = Screen.height / 30;
    GUI.skin.customStyles[8].padding.top = Screen.height / 140;

    GUI.skin.customStyles[25].fontSize =Screen.height / 50; 


    // Rows are spaced height/20 plus height/80 apart, which is 54 + 13 = 67 px at 1080.
    if (livellofinito==1 && Application.loadedLevel!=8) {
		GUI.Button (new Rect ((Screen.width/2)-(int)(1.5*centerfirstButton/2), startPoint, 1.5f*centerfirstButton, (Screen.height/20)), (Valori.velocita).ToString ("0.0") + " m/s", "newscore");
		GUI.Button (new Rect ((Screen.width/2)-(int)(1.5f*centerfirstButton/2), startPoint+(Screen.height/20)+(Screen.height/80), 1.5f*centerfirstButton, Screen.height/20), (Valori.distanza).ToString ("0.0") + " m", "newscore");
		GUI.Button (new Rect ((Screen.width/2)-(int)(1.5*centerfirstButton/2), startPoint+2*(Screen.height/20)+2*(Screen.height/80), 1.5f*centerfirstButton, Screen.height/20), bonus.ToString("0") + " dots", "newscore");
		GUI.Button (new Rect ((Screen.width/2)-(int)(1.5*centerfirstButton/2), startPoint+3*(Screen.height/20)+3*(Screen.height/80), 1.5f*centerfirstButton, Screen.height/20), (SonicBoom.gold).ToString() + " gold", "newscore");
		GUI.Button (new Rect ((Screen.width/2)-(int)(1.5*centerfirstButton/2), startPoint+4*(Screen.height/20)+4*(Screen.height/80), 1.5f*centerfirstButton, Screen.height/20), punteggio.ToString() + " pts", "menutitle");
		// All six calls are used as labels: their return values are ignored, so clicks have no
		// effect.
		GUI.Button (new Rect ((Screen.width/2)-(int)(1.5*centerfirstButton/2), startPoint+5*(Screen.height/20)+5*(Screen.height/80), 1.5f*centerfirstButton, Screen.height/20), "Press R to retry", "button3");
			
		}
	}
} //fine classe
