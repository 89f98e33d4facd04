using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class SetControls : MonoBehaviour
{

    string[] buttonNames = new string[7];

    public IEnumerator SetButtonByInput(int i)
    {
        // Checks once per frame. inputString holds only characters typed this frame.
        while (!Input.anyKey)
            yield return null;

        buttonNames[i] = Input.inputString;
    }

}
