/*
 * Keeps this object alive when a new scene loads.
 */
using UnityEngine;

[System.Serializable]
public class MenuCheck : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(this);
    }
}
