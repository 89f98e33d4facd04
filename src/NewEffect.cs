/// <summary>
/// Switches a grayscale camera effect off while the player moves forward faster than bnspeed and
/// back on once speed falls to bnspeed or below. Start finds the effect on the object named by
/// nomecamera, and bnchanged records the last switch so enabled is written only on crossings.
/// </summary>
[System.Serializable]
public class NewEffect : UnityEngine.MonoBehaviour
{
    public UnityEngine.CharacterController player1;
    public GrayscaleEffect grayscaleEffect;
    public string nomecamera;
    public bool bnchanged;
    public static int bnspeed = 700;
    
    public NewEffect()
    {
        this.nomecamera = "CAMERABN";
    }
    
    public virtual void Start()
    {
        this.grayscaleEffect = UnityEngine.GameObject.Find(this.nomecamera).GetComponent(typeof(GrayscaleEffect)) as GrayscaleEffect;
    }
    
    public virtual void Update()
    {
        if (this.player1.velocity.z > NewEffect.bnspeed)
        {
            if (!this.bnchanged)
            {
                this.bnchanged = true;
                this.grayscaleEffect.enabled = false;
            }
        }
        else
        {
            if (this.bnchanged)
            {
                this.bnchanged = false;
                this.grayscaleEffect.enabled = true;
            }
        }
    }
}
