/*
 * On the first trigger entry only, sets the bonus flags, emits particles, plays a sound and adds
 * one bonus point.
 */
using UnityEngine;

public class TriggerExplode : MonoBehaviour {

private bool distrutto;

	public void OnTriggerEnter () {
		Animazione();
		}
	
	public void Animazione (){
		if ( !distrutto ){
			ColorScore.bonus=false;
			ColorScore.bonus=true;
			ColorScore.Color1=0;
			particleEmitter.emit=true;
			audio.Play();
			NewScore.bonusPoints++;
			audio.pitch=NewScore.bonusPoints/100+0.1f;
			distrutto=true;
			}
		}
	
	public void Main () {}
	}
