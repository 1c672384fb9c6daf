using UnityEngine;

/// <summary>
/// Empty component whose class name differs from its file name.
/// </summary>
public class OffsetScroller : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
