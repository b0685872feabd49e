/*
 * Reloads the current scene when Escape, which is also the Android back key, is pressed.
 */
using UnityEngine;

public class ReLoadLevel : MonoBehaviour
{

	void Update () 
    {
        if (Input.GetKeyDown("escape"))
            Application.LoadLevel(Application.loadedLevelName);
    }
}
