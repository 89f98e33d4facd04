/// <summary>
/// Quits the application while Escape is held; checked every frame.
/// </summary>
[System.Serializable]
public class Quit : UnityEngine.MonoBehaviour
{
    public virtual void Update()
    {
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape))
        {
            UnityEngine.Application.Quit();
        }
    }
}
