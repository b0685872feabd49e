/*
 * Converts the 0–255 RGB triples in RGBColor into Unity Colors in unityColor at Start, e.g. (255,
 * 128, 0) becomes about (1, 0.502, 0) with alpha 1; an empty array leaves unityColor as it was.
 */
using UnityEngine;

[System.Serializable]
public class _MyColor
{
    public int r;
    public int g;
    public int b;
}

public class GetColorRGB : MonoBehaviour
{
    public _MyColor[] RGBColor = null;
    public Color[] unityColor = null;

    void Start()
    {
        if (RGBColor.Length == 0)
            return;

        int count = RGBColor.Length;
        unityColor = new Color[count];

        for (int i = 0; i < count; i++)
        {
            unityColor[i] = new Color(RGBColor[i].r / 255.0f, RGBColor[i].g / 255.0f, RGBColor[i].b / 255.0f);
        }
    }
}
