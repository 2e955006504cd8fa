/*
 * Throws a hurdle clear when the player or a car hits it, and puts it back on demand. The first
 * such hit adds an unconstrained Rigidbody launched up by yForce and forward at the player's z
 * speed plus 20. It also hides the "shadow" child, hides the hurdle after three seconds and
 * re-enables its collider after waitTime. reset, which hurdlesReset calls, restores the pose
 * recorded in Start, removes the Rigidbody and re-arms the throw.
 */
using UnityEngine;

public class hurdleflew : MonoBehaviour {
	
	bool forceonce;
	public float yForce,zForce;
	public float waitTime;
	Vector3 startingPos,startingAngles;
	Transform player;
	void Start () {
		forceonce = true;
		startingPos = transform.localPosition;
		startingAngles = transform.localEulerAngles;
		player = GameObject.FindGameObjectWithTag("Player").transform;

	}
	
	public void reset()
	{
			forceonce = true;
			gameObject.SetActive(true);
			transform.localPosition = startingPos;
			transform.localEulerAngles = startingAngles;
			Destroy(rigidbody);
	}
	void OnCollisionEnter(Collision col)
	{
		if (col.transform.tag.Equals("Player") || col.transform.tag.Equals("Cars") ) {
			
			if (forceonce) {
				Rigidbody r = gameObject.AddComponent<Rigidbody>();
				r.constraints = RigidbodyConstraints.None;
				
				r.velocity = new Vector3(0,yForce,player.rigidbody.velocity.z+20);
				r.AddForce(new Vector3(0,yForce,player.rigidbody.velocity.z+20));
				
				
				transform.FindChild("shadow").gameObject.SetActive(false);
				forceonce = false;
				Invoke("disable",3.0f);
				Invoke("enableCollider",waitTime);
			}
		}
	}
	void enableCollider()
	{
		transform.collider.enabled = true;
	}
	void disable()
	{
		transform.gameObject.SetActive(false);
	}
}
