/// <summary>
/// Shows this object's renderer only when the object named RAYCASTER, found once at Start, is
/// within 1000 units and no collider lies on the line between them; otherwise it hides the
/// renderer. A green debug line is drawn while visible.
/// </summary>
[System.Serializable]
public class RaycastCheck : UnityEngine.MonoBehaviour
{
    private UnityEngine.GameObject raycaster;
    
    public virtual void Start()
    {
        this.raycaster = UnityEngine.GameObject.Find("RAYCASTER");
    }
    
    public virtual void Update()
    {
        if (UnityEngine.Vector3.Distance(this.transform.position, this.raycaster.transform.position) < 1000f)
        {
            if (!UnityEngine.Physics.Linecast(this.transform.position, this.raycaster.transform.position))
            {
                this.renderer.enabled = true;
                UnityEngine.Debug.DrawLine(this.transform.position, this.raycaster.transform.position, UnityEngine.Color.green);
            }
            else
            {
                this.renderer.enabled = false;
            }
        }
        else
        {
            this.renderer.enabled = false;
        }
    }
}
