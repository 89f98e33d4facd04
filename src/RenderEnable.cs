/// <summary>
/// Turns this object's renderer on when the component starts.
/// </summary>
[System.Serializable]
public class RenderEnable : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        this.renderer.enabled = true;
    }
}
