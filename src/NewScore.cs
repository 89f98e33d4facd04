/// <summary>
/// Resets the shared static bonusPoints to 0.1 whenever this component starts in a scene.
/// </summary>
[System.Serializable]
public class NewScore : UnityEngine.MonoBehaviour
{
    public static float bonusPoints = 0.1f;
    
    public virtual void Start()
    {
        NewScore.bonusPoints = 0.1f;
    }
}
