using UnityEngine;

/// <summary>
/// Empty component; it adds no behaviour when attached.
/// </summary>
public class AnchorTool : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        
	}

	// Update is called once per frame
	void Update () 
    {
    }
}
