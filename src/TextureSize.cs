using UnityEngine;

[System.Serializable]
public class TextureSize : MonoBehaviour
{
	

	/// <summary>
	/// Runs on every GUI event, pinning x at 0.25 and sizing the texture to a square a quarter of
	/// the screen width.
	/// </summary>
	void OnGUI () {
		
		float distX2 = 0.25f;
		Vector3 tempPosition = transform.position;
		tempPosition.x =  distX2;
		transform.position = tempPosition; 
	
		
		int sizeV = Screen.width/4;
		Rect r2 = guiTexture.pixelInset;
		r2.width = sizeV;
		guiTexture.pixelInset = r2;	

		
		int sizeV2 = Screen.width/4;
		Rect r3 = guiTexture.pixelInset;
		r3.height = sizeV2;
		guiTexture.pixelInset = r3;	
		
			
		}
	}
