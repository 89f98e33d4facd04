/*
 * Drives the over-speed effects from the player's forward (z) velocity. A boom sound plays once
 * near boomSpeed. Above boomSpeed the volume is halved, reverb turns on, wind is muted, the glow
 * turns orange and Cannon.effect pulses briefly, and all of this is undone when speed drops.
 * FixedUpdate counts physics steps above boomSpeed into the static gold.
 */
using UnityEngine;

public class SonicBoom : MonoBehaviour {
	public CharacterController player1;
	public int boomSpeed=600;
	public float blur = 0.12f, soglia = 0.1f;
	private bool blurring;
	private bool boomPlayed;
// camera effects
	public bool noGlow=true;
	public static int gold;
	
	public AudioSource boomSound;
	
	public AudioReverbFilter reverb1;
	public AudioSource vento;
	
	public GlowEffect glow;
	public string nomecamera="CAMERACOLORI";
	
	public static int speed1;
	
	
	
	// Use this for initialization
	public void Start () {
		// mi serve per il riciclo
		speed1=boomSpeed;
		
		
		gold=0;
		// take just the Glow effect
        glow = GameObject.Find(nomecamera).GetComponent (typeof(GlowEffect)) as GlowEffect;
	}
	
	// Update is called once per frame
	public void Update () {
		
		// Fires once per crossing: boomPlayed rearms only when z falls below boomSpeed-5, which is
		// 595 by default.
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
			if (noGlow==true) {glow.glowTint.r = 1.0f; glow.glowTint.g = 0.7f; glow.glowTint.b = 0.0f; noGlow=false;}
			// Pulse trace from 0: effect goes 0.06, 0.09, 0.105. Passing soglia sets blurring, and
			// the same frame starts the 10% decay, giving 0.0945.
			if ( blurring==false ) Cannon.effect=Mathf.Lerp(Cannon.effect,blur,0.5f);
					if (Cannon.effect > soglia ) blurring=true;
					
			if (blurring==true ) Cannon.effect=Mathf.Lerp(Cannon.effect,0,0.1f);
			}
		else 
			{
			// volume
			AudioListener.volume=PlayerPrefs.GetFloat("Volume");
			if (noGlow==false) {glow.glowTint=Color.black; noGlow=true;}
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
