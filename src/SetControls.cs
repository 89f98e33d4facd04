using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class SetControls : MonoBehaviour
{

    string[] buttonNames = new string[7];

    public IEnumerator SetButtonByInput(int i)
    {
        // Waits for the key or click that started it to be let go, then checks once per frame
        // for a typed character. inputString holds only characters typed this frame.
        while (Input.anyKey)
            yield return null;
        while (Input.inputString == "")
            yield return null;

        buttonNames[i] = Input.inputString;
    }

}
