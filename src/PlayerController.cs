using UnityEngine;

/// <summary>
/// Empty component whose class name differs from its file name.
/// </summary>
public class PlayerController : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	}
}
