/*
 * Turns the player's z velocity into sound and camera effects. A boom sound plays once as speed
 * nears boomSpeed. While speed stays above it, master volume is halved, reverb is on, wind is off,
 * the glow is orange and Cannon.effect spikes briefly; falling back restores them. The static gold
 * counts FixedUpdate steps spent above boomSpeed and is reset in Start.
 */
using UnityEngine;

public class SonicBoom_legacy : MonoBehaviour {
	public CharacterController player1;
	public AudioSource boomSound;
	public int boomSpeed=600;
	private bool blurring;
	private bool boomPlayed;
	public float blur=0.12f;
	public float soglia=0.1f;
	public AudioReverbFilter reverb1;
	public AudioSource vento;
	// camera effects
	public GlowEffect glow;
	public bool noGlow=true;
	public string nomecamera="CAMERACOLORI";
	public static int gold;
	public static int speed1;
	
	public void Start () {
		// mi serve per il riciclo
		speed1=boomSpeed;
		
		
		gold=0;
		// take just the Glow effect
		glow = GameObject.Find(nomecamera).GetComponent (typeof(GlowEffect)) as GlowEffect;
	}
	
	public void Update () {
		
		if (player1.velocity.z > boomSpeed-5 && boomPlayed==false ) {
			boomSound.Play();
			boomPlayed=true;
			}
		if (player1.velocity.z < boomSpeed-5 && boomPlayed==true ) boomPlayed=false;
		
		if ( player1.velocity.z > boomSpeed ){
			// volume
			AudioListener.volume=PlayerPrefs.GetFloat("Volume")*0.5f;
			reverb1.enabled=true;
			vento.volume=0;
			// noGlow makes the tint change happen once per entry into the fast state rather than
			// every frame.
			if (noGlow==true) {glow.glowTint.r = 1.0f; glow.glowTint.g = 0.7f; glow.glowTint.b = 0.0f; noGlow=false;}
			if ( blurring==false ) Cannon.effect=Mathf.Lerp(Cannon.effect,blur,0.5f);
					if (Cannon.effect > soglia ) blurring=true;
					
			if (blurring==true ) Cannon.effect=Mathf.Lerp(Cannon.effect,0,0.1f);
			}
		else 
			{
			// volume
			AudioListener.volume=PlayerPrefs.GetFloat("Volume");
			if (noGlow==false) {glow.glowTint=Color.black; noGlow=true;}
			// At or below soglia, the leftover effect is left as it is.
			if ( Cannon.effect > soglia ) Cannon.effect=Mathf.Lerp(Cannon.effect,0,0.1f);
			blurring=false;
			reverb1.enabled=false;
			vento.volume=0.15f/0.258f;
			}
		
		}
	public void FixedUpdate () {
		if ( player1.velocity.z > boomSpeed ) gold++;
		}
	public void Main () {
		}
}
