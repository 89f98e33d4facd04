/// <summary>
/// Starts two independent timers at Start: the logo movie begins after wait seconds and scene index
/// 1 loads after LoadInSeconds, both counted from Start, so with defaults the movie plays two
/// seconds before the load.
/// </summary>
[System.Serializable]
public class PlayLogoAndLoad : UnityEngine.MonoBehaviour
{
    public float wait;
    public float LoadInSeconds;
    public UnityEngine.MovieTexture movTexture;
    
    public PlayLogoAndLoad()
    {
        this.wait = 1f;
        this.LoadInSeconds = 3f;
    }
    
    public virtual void Start()
    {
        this.StartCoroutine_Auto(this.play());
        this.StartCoroutine_Auto(this.load());
    }
    
    public virtual System.Collections.IEnumerator play()
    {
        yield return new UnityEngine.WaitForSeconds(this.wait);
        this.movTexture.Play();
    }
    
    public virtual System.Collections.IEnumerator load()
    {
        yield return new UnityEngine.WaitForSeconds(this.LoadInSeconds);
        UnityEngine.Application.LoadLevel(1);
    }
}
