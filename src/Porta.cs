/// <summary>
/// Plays the object's default animation once, on the first physics step the player comes within
/// attiva units (100 by default); played keeps it from restarting.
/// </summary>
[System.Serializable]
public class Porta : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform player1;
    private float distanza;
    public int attiva;
    private bool played;
    
    public Porta()
    {
        this.attiva = 100;
    }
    
    public virtual void FixedUpdate()
    {
        this.distanza = UnityEngine.Vector3.Distance(this.player1.position, this.transform.position);
        if (this.distanza < this.attiva)
        {
            if (!this.played)
            {
                this.animation.Play();
                this.played = true;
            }
        }
    }
}
