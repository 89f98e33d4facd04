/// <summary>
/// Declares an Update with an empty body, so this component does nothing per frame.
/// </summary>
[System.Serializable]
public class QuitToMenu : UnityEngine.MonoBehaviour
{
    public virtual void Update()
    {
    }
}
