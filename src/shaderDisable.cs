/*
 * Switches to a cheaper look when the saved "quality" preference is "low". Start sets linear black
 * fog ending at 1300, sets ambient light to color3, disables five image effects on the two cameras
 * and enables this object's light. Update then eases the light and ambient toward color1 and
 * color4 while the player's forward speed exceeds 600, and otherwise resets them to color2 and
 * color3.
 */
using UnityEngine;

[System.Serializable]
public class shaderDisable : MonoBehaviour {
	public Camera camera1;
	public Camera camera2;
	public Color color1;
	public Color color2;
	public Color color3;
	public Color color4;
	public CharacterController player1;
	public shaderDisable () {
	}
	public  virtual  void Start (){
		if (PlayerPrefs.GetString("quality") == "low") {
			RenderSettings.fogColor = Color.black;
			RenderSettings.fogStartDistance = 0;
			RenderSettings.fogEndDistance = 1300;
			RenderSettings.ambientLight = color3;
			RenderSettings.fog = true;
			RenderSettings.fogMode = FogMode.Linear;
			var edgeD = camera1.GetComponent("EdgeDetectEffectNormals") as EdgeDetectEffectNormals;
			var grayS = camera1.GetComponent("GrayscaleEffect") as GrayscaleEffect;
			var vigne = camera1.GetComponent("Vignetting") as Vignetting;
			var glowEf = camera2.GetComponent("GlowEffect") as GlowEffect;
			var fishEye = camera2.GetComponent("Fisheye") as Fisheye;
			edgeD.enabled = false;
			grayS.enabled = false;
			vigne.enabled = false;
			glowEf.enabled = false;
			fishEye.enabled = false;
			this.light.enabled = true;
		}
	}
	public  virtual  void Update (){
		if (PlayerPrefs.GetString("quality") == "low") {
			if (player1.velocity.z > 600) {
				// With deltaTime as the factor, each frame closes about that fraction of the
				// remaining gap, e.g. roughly 1/60 at 60 fps.
				this.light.color = Color.Lerp(this.light.color,color1,1*Time.deltaTime);
				RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight,color4,1*Time.deltaTime);
			}
			else {
				this.light.color = color2;
				RenderSettings.ambientLight = color3;
			}
		}
	}
	public virtual void Main (){
	}
}
