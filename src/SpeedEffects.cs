/*
 * Drives audio and screen effects from the player's z velocity measured against boomSpeed, and
 * counts physics steps spent above it in gold. Start copies boomSpeed to the static speed1, resets
 * gold and finds the glow and grayscale effects on two cameras by name. Update chooses one of four
 * speed bands; boomPlayed, noGlow and blurring persist across frames so the boom and orange tint
 * fire once per crossing.
 */
using UnityEngine;

[System.Serializable]
public class SpeedEffects : MonoBehaviour
{

    public CharacterController player1;
 
    public int boomSpeed = 600;
    public float blur = 0.12f;
    public float soglia = 0.1f;
    bool blurring;
    bool boomPlayed;
    public bool noGlow = true;

    public static int gold;

    public AudioSource boomSound;

    public AudioReverbFilter reverb1;

	public AudioSource vento;

    public GlowEffect glow;
    public GrayscaleEffect BlackWhiteEffect;

    string nomecamera = "CAMERACOLORI";
    string nomecamera2 = "CAMERABN";


    public  static  int speed1;



    void Start()
    {
        speed1 = boomSpeed;
        gold = 0;
        glow = GameObject.Find(nomecamera).GetComponent(typeof(GlowEffect)) as GlowEffect;
        BlackWhiteEffect = GameObject.Find(nomecamera2).GetComponent(typeof(GrayscaleEffect)) as GrayscaleEffect;
    }

    void Update()
    {
        // Boom fires once on rising above boomSpeed - 5 (595 by default) and rearms only below
        // 595; exactly 595 changes nothing.
        if (player1.velocity.z > (boomSpeed - 5))
        {
            if (boomPlayed == false)
            {
                boomSound.Play();
                boomPlayed = true;
            }
        }
        if (player1.velocity.z < (boomSpeed - 5))
        {
            if (boomPlayed == true)
                boomPlayed = false;
        }
                
        if (player1.velocity.z > boomSpeed)
        {
            if (player1.velocity.z < (boomSpeed + 25))
            {
                AudioListener.volume = (PlayerPrefs.GetFloat("Volume")) * 0.5f;

                reverb1.enabled = true;
				vento.volume = 0;

                if (noGlow == true)
                {
                    glow.glowTint.r = 1f;
                    glow.glowTint.g = 0.7f;
                    glow.glowTint.b = 0f;

                    noGlow = false;
                }
                // Blur pulse: effect eases halfway toward blur until it passes soglia, then decays
                // toward 0. From 0 with the defaults: 0.06, 0.09, then 0.105 latches blurring,
                // which stays set until speed falls to boomSpeed or below.
                if (!blurring)
                    Cannon.effect = Mathf.Lerp(Cannon.effect, blur, 0.5f);

                if (Cannon.effect > soglia)
                {
                    blurring = true;
                }

                if (blurring == true)
                    Cannon.effect = Mathf.Lerp(Cannon.effect, 0, 0.1f);
            }

            else
            {

                // From boomSpeed + 25 up to + 100 (625–700 by default), sound is muted and each
                // tint channel drifts by Random.value - Random.value, within -1 to 1, every frame.
                if (player1.velocity.z < (boomSpeed + 100))
                {
                    AudioListener.volume = (PlayerPrefs.GetFloat("Volume")) * 0;
					vento.volume = 0;

                    glow.glowTint.r = glow.glowTint.r + Random.value - Random.value;
                    glow.glowTint.g = glow.glowTint.g + Random.value - Random.value;
                    glow.glowTint.b = glow.glowTint.b + Random.value - Random.value;
                }
                else
                {

                    AudioListener.volume = (PlayerPrefs.GetFloat("Volume")) * 1;
                    glow.glowTint = Color.black;
                    reverb1.enabled = true;
					vento.volume = 1;
					vento.pitch = Random.value;
                    BlackWhiteEffect.enabled = false;
                }
            }

        }

        else
        {
            AudioListener.volume = (PlayerPrefs.GetFloat("Volume"));

            if (noGlow == false)
            {
                glow.glowTint = Color.black;
                noGlow = true;
            }

            // Eases out only while above soglia, so a residue at or below soglia remains.
            if (Cannon.effect > soglia)
                Cannon.effect = Mathf.Lerp(Cannon.effect, 0, 0.1f);

            blurring = false;

            reverb1.enabled = false;
            vento.volume = 0.5813954f;
        }
    }

    void FixedUpdate()
    {
        // Counts fixed timesteps, so gold tracks time above boomSpeed at the physics rate.
        if (player1.velocity.z > boomSpeed)
            gold += 1;
    }

}
