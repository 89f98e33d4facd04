using UnityEngine;

[System.Serializable]
public class GUIscript : MonoBehaviour
{
	/// <summary>
	/// The menu page shown and the content area that the pages of the menu are laid out in.
	/// </summary>
	public int currentmenu;
	public float contentleft;
	public float contentwidth;
	public float menuheight;
}
