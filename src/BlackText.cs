/*
 * Sets this object's material colour to black on every frame.
 */
using UnityEngine;

[System.Serializable]
public class BlackText : MonoBehaviour
{
    public void Update()
    {
	 renderer.material.color = Color.black;
	}
}
