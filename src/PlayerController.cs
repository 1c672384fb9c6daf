using UnityEngine;

/// <summary>
/// Empty component.
/// </summary>
public class PlayerController : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	}
}
