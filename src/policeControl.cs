/*
 * Keeps a police car trailing the player: it copies the player's x each LateUpdate and moves
 * forward along its own z. While matching, it speeds up to one unit above the player's speed
 * whenever it falls more than 5 units behind. startReducing stops the matching for good and every
 * 2 s sets its speed one unit below the player's, so it drops back.
 */
using UnityEngine;
using System.Collections;

public class policeControl : MonoBehaviour {
	public Transform player;
	private float speed;
	private bool matchSpeed;

	// Use this for initialization
	void Start () {
		matchSpeed = true;
	}

	void startReducing(){
		StartCoroutine ("reduceSpeed");
	}

	void FixedUpdate () {
		if(matchSpeed){
			manageSpeed ();
		}
		transform.Translate (Vector3.forward * speed * Time.deltaTime);

	}

	void LateUpdate(){
		transform.position = new Vector3 (player.position.x, transform.position.y, transform.position.z);
	}

	IEnumerator reduceSpeed(){		
		while (true) {
			matchSpeed = false;
			speed = player.rigidbody.velocity.magnitude - 1;
			yield return new WaitForSeconds(2f);
		}
	}

	void manageSpeed(){
		if (transform.position.z < player.position.z - 5) {
			speed = player.rigidbody.velocity.magnitude + 1;
		}
	}
}
