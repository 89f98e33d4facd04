/*
 * At scene start, copies an inspector value into the static menu index that the other menu scripts
 * read.
 */
using UnityEngine;

[System.Serializable]
public class CurrentMenu : MonoBehaviour
{
	static public int ed = 1;
    public int SelectCurrent = 1;

    void Start()
    {
	ed = SelectCurrent;
    }
}
