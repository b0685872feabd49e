/*
 * Raises the fixed height of each listed UIRoot when the screen is narrower than
 * widthRate:hightRate, so the target width still fits, then removes this component.
 */
using UnityEngine;

public class NGUIResolutionFit : MonoBehaviour
{
    public UIRoot[] uiRoot = null;

    public int widthRate = 16;
    public int hightRate = 9;

    // Use this for initialization
	void Start ()
    {
        if (uiRoot.Length == 0)
            return;
        
        float width = Screen.width;
        float hight = Screen.height;

        float screenRate = width / hight;
        float outputRate = (float)widthRate / hightRate;
        if (screenRate < outputRate)
        {
            foreach (UIRoot r in uiRoot)
            {
                // Example: a 4:3 screen against 16:9 scales by 1.778 / 1.333 = 1.333, so 720
                // becomes 960; manual, minimum and maximum height all take it, and roots are
                // activated only in this branch.
                r.manualHeight = r.minimumHeight = r.maximumHeight = Mathf.RoundToInt (r.manualHeight * (outputRate / screenRate));
                r.gameObject.SetActive (true);
            }
        }
        Destroy (this);
	}

}
