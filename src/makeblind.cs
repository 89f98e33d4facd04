/*
 * Each frame, keeps this object 417 units ahead of Player1 on z while Player1's z stays below
 * 34000.
 */
using UnityEngine;

[System.Serializable]
public class makeblind : MonoBehaviour {
	public Transform Player1;
	public makeblind () {
	}
	public  virtual  void Update (){
		if (Player1.position.z < 34000) {
			Vector3 wallPosition = this.transform.position;
			wallPosition.z = Player1.position.z+417;
			this.transform.position = wallPosition;
		}
	}
	public virtual void Main (){
	}
}
