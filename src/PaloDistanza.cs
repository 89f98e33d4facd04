/// <summary>
/// Labels a marker with its z distance ahead of the player, divided by Valori.misura and truncated
/// toward zero, computed once at Start.
/// </summary>
[System.Serializable]
public class PaloDistanza : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform giocatore;
    public UnityEngine.TextMesh testo;
    private int distanza;
    
    public virtual void Start()
    {
        this.distanza = (int)((this.transform.position.z - this.giocatore.position.z) / Valori.misura);
        this.testo.text = this.distanza.ToString();
    }
}
