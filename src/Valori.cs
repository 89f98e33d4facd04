using UnityEngine;
// this script collect the base values
// is called EVERY FRAME non go to overload it

public class Valori : MonoBehaviour {

	public CharacterController giocatore;
	public Transform camera1;
	public TextMesh testo1;
	public TextMesh testo2;
	public TextMesh testo3;
	public TextMesh testo4;
	
	public static float velocita;
	public TextMesh realspeed;
	private string testovelocita="0";
	
	public static int distanza;
	private int partenza;
	
	public static int punteggio;
	public static int puntiBonus;
	
	public static float tempo;
	
	public static int misura=20;
	public void Start () {
			// Start z is stored as an int, so distance is measured from a whole unit.
			partenza = (int)camera1.position.z;
			
			}
			
	// Update is called once per frame
	// EVERY FRAME DO NOT OVERLOAD
	public void Update () {
		
		// bonus per valore
		puntiBonus=(int)(10*NewScore.bonusPoints*NewScore.bonusPoints);
		
		// Displayed speed is velocity.z over 10: 600 shows as 60.0 m/s.
		velocita = giocatore.velocity.z/10; // prendi il valore e suddividi
		// Writes the preference on every frame that beats the stored best.
		if ( velocita > PlayerPrefs.GetFloat("topSpeed") ) PlayerPrefs.SetFloat("topSpeed", velocita);
		// we use "..." to print so we turn it string
		testovelocita=velocita.ToString("0.0");
		// we finally print it
		testo1.text= testovelocita + "m/s";
		// turn the numbers to two numbers after the dot
		// next we take the z axis velocity (faster the z is the faster the user running/GO player!)
		realspeed.text = giocatore.velocity.z.ToString(".00");
		
		
		
		// DISTANZA
		distanza=(int)(3 * Vector3.Distance(new Vector3(0,0,partenza), new Vector3(0,0,camera1.position.z)) / misura) ;

		
		// distanza is 3 × camera z travelled / misura: 200 units at 20 give 30 m.
		testo2.text= distanza.ToString(string.Empty) + "m";
		
		
		
		// TEMPO
		tempo = Time.timeSinceLevelLoad;
		testo3.text= tempo.ToString("0.0") + "secs";
		
		// bisogna metterlo alla fine, i punteggi sommano per ultimi!
		punteggio=(int)(velocita + puntiBonus + SonicBoom.gold + distanza);
		// Sum of speed, 10 × bonus pickups squared, gold and distance. Three pickups add 90.
		// Negative totals, such as from backward speed, show 0.
		if (punteggio<1) punteggio=0;
		testo4.text= punteggio.ToString(string.Empty) + "pts";
		
		}
	
	public void Awake () {
		// cambia questa riga per forzare i FPS, in caso di stressSystem minori
		// o per aumentarli nel caso dei processori ad alto numero di cicli per sec.
		Application.targetFrameRate=120;
		}
	
	public void Main () {}
}
