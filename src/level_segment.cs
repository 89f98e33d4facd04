/*
 * Looks up a named pair of animation curves and samples one of them at a time step.
 * platform_height and platform_land both resolve the name through solveCurve's linear search over
 * curveList. They then turn timeStep into its string form, parse that as a float, and evaluate the
 * matching curve at that value.
 */
using UnityEngine;

[System.Serializable]
public class myCurve {
	public string platform_name = "platform_name";
	public AnimationCurve platform_height;
	public AnimationCurve platform_land;
}
[System.Serializable]
public class level_segment : MonoBehaviour {
	public myCurve[] curveList = new myCurve[0];
	public object current_curve_name;
	private int current_curve;
	public int timeStep;
	private int solveCurve ( object curveName  ){
		for (int curve = 0; curve < curveList.Length; curve++) {
			// Uses the Boo runtime equality operator because curveName is typed object; with
			// duplicate names the first match is returned.
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(curveList[curve].platform_name, curveName)) {
				return curve;
			}
		}
		UnityEngine.Debug.Log("[ERROR] <curve name does not exist>");
		return -1;
	}
	public  virtual  float platform_height ( object curveName , object timeStep  ){
		return curveList[solveCurve(curveName)].platform_height.Evaluate(UnityScript.Lang.UnityBuiltins.parseFloat(timeStep.ToString()));
	}
	public  virtual  float platform_land ( object curveName , object timeStep  ){
		return curveList[solveCurve(curveName)].platform_land.Evaluate(UnityScript.Lang.UnityBuiltins.parseFloat(timeStep.ToString()));
	}
	public virtual void Start (){
	}
	public  virtual  void Update (){
	}
	public virtual void Main (){
	}
}
