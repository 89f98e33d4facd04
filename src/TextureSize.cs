/*
 * On every GUI pass, pins x to 0.25 and sizes the GUITexture inset to a square one quarter of the
 * screen width on each side; a 1024-wide screen gives 256 by 256.
 */
using UnityEngine;

[System.Serializable]
public class TextureSize : MonoBehaviour
{
	

	void OnGUI () {
		
		Vector3 tempPosition = transform.position;
		tempPosition.x = 0.25f;
		transform.position = tempPosition; 
	
		
		int quarterWidth = Screen.width/4;
		Rect r2 = guiTexture.pixelInset;
		r2.width = quarterWidth;
		guiTexture.pixelInset = r2;	

		
		Rect r3 = guiTexture.pixelInset;
		r3.height = quarterWidth;
		guiTexture.pixelInset = r3;	
		
			
		}
	}
