/*
 * Creates the payment manager from its prefab, but only when no PayManager instance exists yet.
 */
using UnityEngine;

public class PayManagerBuilder : MonoBehaviour {

	[SerializeField]
	private GameObject payManagerPrefab;

	// Use this for initialization
	void Awake () {
		if (PayManager.Instance == null) {
			GameObject payManagerGO = Object.Instantiate (payManagerPrefab);
			payManagerGO.name = "PayManager";
		}
	}
}
