/// <summary>
/// Rides 900 units ahead of the player along z and, while the player is not moving backward faster
/// than 1 unit per second and the Skin preference is complex, scatters short-lived random cubes
/// around that point every frame.
/// </summary>
[System.Serializable]
public class RANDOMIZER : UnityEngine.MonoBehaviour
{
    public UnityEngine.CharacterController player1;
    private int distanceAhead;
    public float size1;
    public float starttime;
    
    public RANDOMIZER()
    {
        this.distanceAhead = 900;
        this.size1 = 500f;
    }
    
    public virtual void Start()
    {
        this.starttime = UnityEngine.Time.realtimeSinceStartup;
    }
    
    public virtual void Update()
    {
        this.transform.position = new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y, this.player1.transform.position.z + this.distanceAhead);
        if (this.player1.velocity.z > -1f)
        {
            if (UnityEngine.PlayerPrefs.GetString("Skin") == "complex")
            {
                // The bound is redrawn on every check, so the loop continues while a fresh draw (0
                // to 4, 5 only when Random.value is exactly 1) exceeds the count made so far.
                for (int i = 0; i < (int)(UnityEngine.Random.value * 5f); i++)
                {
                    UnityEngine.GameObject g = UnityEngine.GameObject.CreatePrimitive(UnityEngine.PrimitiveType.Cube);
                    UnityEngine.Object.Destroy(g.collider);
                    // Each axis offset is the difference of two draws: x within 100, y within 500
                    // and z within 5000 units either side.
                    g.transform.position = this.transform.position + new UnityEngine.Vector3(UnityEngine.Random.value * 100f, UnityEngine.Random.value * 500f, UnityEngine.Random.value * 5000f) - new UnityEngine.Vector3(UnityEngine.Random.value * 100f, UnityEngine.Random.value * 500f, UnityEngine.Random.value * 5000f);
                    // Scale is likewise a difference, so each axis lies between minus and plus
                    // size1 and may be negative.
                    g.transform.localScale = new UnityEngine.Vector3(UnityEngine.Random.value * this.size1, UnityEngine.Random.value * this.size1, UnityEngine.Random.value * this.size1) - new UnityEngine.Vector3(UnityEngine.Random.value * this.size1, UnityEngine.Random.value * this.size1, UnityEngine.Random.value * this.size1);
                    g.transform.rotation = UnityEngine.Random.rotation;
                    // With the collider removed above and destruction after two seconds, these
                    // cubes are visual only.
                    UnityEngine.Object.Destroy(g, 2f);
                }
            }
        }
    }
}
