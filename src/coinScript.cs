/*
 * A coin that is collected on touching the player, or within 20 units while the magnet is on.
 * Collecting it adds a coin and hides it. While the parent's resetChild is set, Update restores it
 * to its start position and shows it again.
 */
using UnityEngine;

public class coinScript : MonoBehaviour {

	Transform player;
	coinsParentScript coinsParent;
	Vector3 startPosition;

	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		coinsParent = transform.parent.GetComponent<coinsParentScript> ();
		startPosition = transform.localPosition;
	}

	void Update () {
		// The renderer check stops a hidden coin from being counted again on every magnet frame.
		if (magnetScript.magnetOn && renderer.enabled) {
			if (Vector3.Distance (transform.position, player.position) < 20) {
				coinCollectedFtn ();
			}
		}
		if (coinsParent.resetChild) {
			transform.localPosition = startPosition;
			collider.enabled = true;
			renderer.enabled = true;
		}
	}

	void OnTriggerEnter (Collider col) {
		if (col.tag.Equals ("Player")) {
			coinCollectedFtn ();
		}
	}

	void coinCollectedFtn () {
		playerBikeControls.coins++;
		collider.enabled = false;
		renderer.enabled = false;
	}
}
