/*
 * Widens the camera's view once when the screen is narrower than widthRate:hightRate, for example
 * by 1.33 for a 4:3 screen against 16:9.
 */
using UnityEngine;

public class FlashInit : MonoBehaviour
{
	public Camera cam;
	public int widthRate = 16;
	public int hightRate = 9;

	void Start ()
	{
		float targetAspect = (float)widthRate / hightRate;
		float width = Screen.width;
		float height = Screen.height;
		float screenAspect = width / height;
		if (targetAspect > screenAspect)
			cam.orthographicSize *= targetAspect / screenAspect;

		Destroy(this);
	}
}
