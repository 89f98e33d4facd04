/*
 * Recycles a fixed ring of nSlug ground segments to build an endless track ahead of the player.
 * Awake clones the first object tagged "units" nSlug times along z. Each Update, a segment whose z
 * plus half slugSize falls behind the player moves one slugSize past lastSlug. The curves, sampled
 * by timeStep or by forward speed, may shift that segment's height or insert a gap. timeStep and
 * platform_size persist between moves.
 */
using UnityEngine;

[System.Serializable]
public class slug : MonoBehaviour {
	public int nSlug;
	public Transform player1;
	public CharacterController player1Controller; 
	public int slugSize;
	public AnimationCurve hole_size;
	public AnimationCurve hole_chance;
	public AnimationCurve height_trend;
	public AnimationCurve hole_max;
	public AnimationCurve hole_min;
	public AnimationCurve platform_min;
	public float timeStep;
	private int lastSlug;
	private UnityScript.Lang.Array slugArray;
	private object levelHeight;
	private Vector3 slugAllocation;
	private int platform_size;
	public slug () {
		this.nSlug = 3;
		this.slugSize = 40;
		this.slugArray = new UnityScript.Lang.Array();
	}
	public  virtual  void Awake (){
		UnityEngine.GameObject[] slugBegin = UnityEngine.GameObject.FindGameObjectsWithTag("units");
		for (int count = 0; count < nSlug; count++) {
			// Spacing uses a literal 40, equal to the constructor's default slugSize.
			this.slugArray.Push(Object.Instantiate(slugBegin[0],new Vector3(0,0,(count*40)),Quaternion.identity));
		}
		this.lastSlug = nSlug-1;
	}
	private void  updateSlug (){
		float gap_type = 0;
		float platform_height = 0;
		float random = 0;
		float platform_scale = 0;
		for (int i = 0; i < nSlug; i++) {
			if ((slugArray[i] as UnityEngine.GameObject).transform.position.z+(slugSize/2) < player1.position.z) {
				this.slugAllocation.y = (slugArray[this.lastSlug] as UnityEngine.GameObject).transform.position.y;
				this.slugAllocation.z = (slugArray[this.lastSlug] as UnityEngine.GameObject).transform.position.z+this.slugSize;
				// Adds a 0–1 roll to hole_chance, and the shape is varied only when the sum
				// reaches 1, so a chance of 0.3 varies it about 30% of the time.
				random = UnityEngine.Random.value + hole_chance.Evaluate(this.timeStep);
				if (random >= 1) {
					platform_height = UnityEngine.Mathf.Ceil(height_trend.Evaluate(this.timeStep));
					if (platform_height > 2)
						platform_height = 2;
					gap_type = UnityEngine.Mathf.Ceil(hole_size.Evaluate(this.timeStep));
					platform_scale = UnityEngine.Mathf.Ceil(hole_max.Evaluate(player1Controller.velocity.z));
					// A height step is allowed only once the current run exceeds platform_min
					// segments, and it lowers the gap cap by 4 per level, e.g. a height of 2
					// lowers it by 8.
					if (this.platform_size > UnityEngine.Mathf.Ceil(platform_min.Evaluate(player1Controller.velocity.z))) {
						this.slugAllocation.y = this.slugAllocation.y+(platform_height*this.slugSize);
						platform_scale = platform_scale-(4*platform_height);
					}
					if (gap_type > platform_scale)
						gap_type = platform_scale;
					if (gap_type == 0) {
						this.platform_size = this.platform_size+1;
					}
					else {
						// Same test as above, written negated: a nonzero gap is placed only after
						// a long enough run, is raised to at least hole_min segments, and restarts
						// the run count at 0.
						if (this.platform_size <= UnityEngine.Mathf.Ceil(platform_min.Evaluate(player1Controller.velocity.z)) == false) {
							platform_scale = UnityEngine.Mathf.Ceil(hole_min.Evaluate(player1Controller.velocity.z));
							if (gap_type < platform_scale)
								gap_type = platform_scale;
							this.slugAllocation.z = this.slugAllocation.z+(gap_type*this.slugSize);
							this.platform_size = 0;
						}
						else {
							this.platform_size = this.platform_size+1;
						}
					}
					if (this.slugAllocation.y < -560)
						this.slugAllocation.y = -560;
				}
				(slugArray[i] as UnityEngine.GameObject).transform.position = this.slugAllocation;
				this.timeStep += 1;
				this.lastSlug = i;
			}
		}
	}
	public  virtual  void OnDrawGizmos (){
		Gizmos.color = Color.red;
		Gizmos.DrawSphere(this.transform.position,1);
	}
	public  virtual  void Update (){
		updateSlug();
	}
	public virtual void Main (){
	}
}
