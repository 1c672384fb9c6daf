using UnityEngine;

/// <summary>
/// Bike body tagged "bikebody": keys and on-screen buttons turn an action on with do… and off
/// with stop…, and every physics step applies the actions that are on to the Rigidbody2D.
/// </summary>
public class BikeController : MonoBehaviour {

	private float accelerateForce = 20f;
	private float brakeForce = 2f;
	private float leanTorque = 200f;
	[HideInInspector]
	public bool startBgScroll = false;

	bool accelerate;
	bool brake;
	bool leanBack;
	bool leanForward;
	Rigidbody2D body;

	void Awake () {
		body = GetComponent<Rigidbody2D> ();
	}

	void FixedUpdate () {
		if (accelerate) {
			body.AddForce (new Vector2 (accelerateForce, 0));
		}
		// Brakes against the motion, so the bike slows down but never backs up.
		if (brake) {
			body.AddForce (body.velocity * -brakeForce);
		}
		// Turning left is nose up for a bike riding to the right.
		if (leanBack) {
			body.AddTorque (leanTorque);
		}
		if (leanForward) {
			body.AddTorque (-leanTorque);
		}
	}

	public void doAccelerate () {
		accelerate = true;
		// The backgrounds start scrolling once the bike first rides.
		startBgScroll = true;
	}

	public void stopAccelerate () {
		accelerate = false;
	}

	public void doBrake () {
		brake = true;
	}

	public void stopBrake () {
		brake = false;
	}

	public void doLeanBack () {
		leanBack = true;
	}

	public void stopLeanBack () {
		leanBack = false;
	}

	public void doLeanForward () {
		leanForward = true;
	}

	public void stopLeanForward () {
		leanForward = false;
	}
}
