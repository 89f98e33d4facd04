/// <summary>
/// Survives scene loads through DontDestroyOnLoad, so screenshotCount keeps rising; each N press
/// saves the screen as Screenshot-1.png, Screenshot-2.png and so on.
/// </summary>
[System.Serializable]
public class MouseScreenshot : UnityEngine.MonoBehaviour
{
    public int screenshotCount;
    
    public virtual void Awake()
    {
        UnityEngine.MonoBehaviour.DontDestroyOnLoad(this.transform.gameObject);
    }
    
    public virtual void Update()
    {
        if (UnityEngine.Input.GetKeyDown("n"))
        {
            this.screenshotCount++;
            UnityEngine.Application.CaptureScreenshot("Screenshot-" + this.screenshotCount.ToString() + ".png");
        }
    }
}
