/*
 * Stores a slug component reference; its Update and Main are empty.
 */
using UnityEngine;

[System.Serializable]
public class CURRENT : MonoBehaviour {
	public slug script;
	public CURRENT () {
	}
	public  virtual  void Update (){
	}
	public virtual void Main (){
	}
}
