/// <summary>
/// Drives a runner's animation from a CharacterController's forward speed. Update scales the Corsa
/// clip's playback with speed, stops it in the air or at a standstill, and starts the guardando and
/// correndo coroutines. These switch to the Fermo clip after five idle seconds and back to Corsa
/// two seconds after moving again.
/// </summary>
[System.Serializable]
public class RunningAnimation : UnityEngine.MonoBehaviour
{
    public UnityEngine.CharacterController giocatore;
    public UnityEngine.AnimationClip Corsa;
    public UnityEngine.AnimationClip Fermo;
    public float velocita;
    public int massimo;
    private int sonofermo;
    private string animazione;
    private int stoguardando;
    
    public RunningAnimation()
    {
        this.velocita = 1f;
        this.massimo = 200;
        this.animazione = "string";
    }
    
    public virtual void Start()
    {
        this.animazione = this.Corsa.name;
        UnityEngine.Quaternion rotation = this.transform.rotation;
        // These are raw quaternion components, not angles, zeroed one at a time.
        rotation.y = 0f;
        this.transform.rotation = rotation;
        rotation = this.transform.rotation;
        rotation.z = 0f;
        this.transform.rotation = rotation;
    }
    
    public virtual void Update()
    {
        // Playback speed steps with speed: with massimo 200 it is 1 below 200 and 2 from 200 to
        // under 400, a speed of -250 gives 0, and at 400 or more the last value is kept.
        if (this.giocatore.velocity.z < 2 * this.massimo)
        {
            this.velocita = (1 + (int)(this.giocatore.velocity.z / this.massimo));
        }
        if (this.giocatore.isGrounded)
        {
            this.animation["Corsa"].speed = this.velocita;
        }
        if (!this.giocatore.isGrounded)
        {
            this.animation.Stop(this.Corsa.name);
        }
        if (this.giocatore.velocity.z == 0)
        {
            this.animation.Stop(this.Corsa.name);
            this.StartCoroutine_Auto(this.guardando());
        }
        if (this.giocatore.velocity.z > 10)
        {
            // Reopens the idle gate so the next full stop waits five seconds again.
            this.stoguardando = 0;
            this.StartCoroutine_Auto(this.correndo());
        }
    }
    
    public virtual System.Collections.IEnumerator guardando()
    {
        // The gate lets only the first of the per-frame starts wait and play Fermo.
        if (this.stoguardando == 0)
        {
            this.stoguardando = 1;
            yield return new UnityEngine.WaitForSeconds(5f);
            this.animation.Play(this.Fermo.name);
        }
    }
    
    public virtual System.Collections.IEnumerator correndo()
    {
        this.animation[this.Fermo.name].normalizedTime = UnityEngine.Mathf.Lerp(this.animation[this.Fermo.name].normalizedTime, 0f, 0.1f);
        yield return new UnityEngine.WaitForSeconds(2f);
        this.animation.Stop(this.Fermo.name);
        this.animation.Play(this.Corsa.name);
    }
}
