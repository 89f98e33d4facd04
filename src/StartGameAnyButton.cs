/*
 * Any key starts a 0.5 second wait before scene index 1 loads. Meanwhile, every frame blends
 * colore toward colore2 by fade and applies it as _TintColor.
 */
using UnityEngine;
using System.Collections;

public class StartGameAnyButton : MonoBehaviour {
	
	public Renderer pianofade;
	
	public Color colore=Color.white;
	public Color colore2=Color.white;
	
	public float fade=0.1f;
	
	public int carica;
	
	
	public void Update () {
		if (Input.anyKeyDown){
			
			 StartCoroutine(caricamento());
			 carica=1;
			
			}
		
		
		if ( carica==1 ) {
			colore=Color.Lerp(colore, colore2, fade);
			pianofade.material.SetColor("_TintColor",colore);		
			}
		
		}
	
	
	
	public IEnumerator caricamento () {
		      yield return new WaitForSeconds (0.5f);
			  Application.LoadLevel(1);
		}
	
	public void Main () {}
	}
