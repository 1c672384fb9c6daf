using UnityEngine;

/// <summary>
/// Pushes every collider tagged "box" within radius away from this object once, on Start; nothing
/// happens after that.
/// </summary>
public class TNTScript : MonoBehaviour {

	public float radius=1000.0F;
	public float power=100000.0F;

	// Use this for initialization
	void  Start () {
	
		Vector2 pos = transform.position; 
		Debug.Log(pos);
		Collider2D[] colliders =  Physics2D.OverlapCircleAll(pos , radius );
		foreach(Collider2D hit in colliders) {

			if(hit.tag == "box") {
				Debug.Log("boom");

				//applying force to colliders near  
				Vector2 hit_pos = hit.transform.position;
				Vector2 vecFrom = hit_pos - pos;
				// Falloff is linear: 1 at the centre, 0.5 at half the radius, 0 at the edge, so
				// force scales from power down to nothing.
				float dist = 1 - vecFrom.magnitude/radius;
				hit.GetComponent<Rigidbody2D>().AddForce(vecFrom.normalized * power * dist);
			
			}
		} 
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
