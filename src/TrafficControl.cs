/*
 * A traffic obstacle. It adds one to the score the first frame the player's z passes its own, and
 * only once, because updateScore is cleared. On a hit, it records itself in its parent's
 * resetTraffic list and plays the side or front hit clip. reset restores the local position and
 * angles captured in Start.
 */
using UnityEngine;

public class TrafficControl : MonoBehaviour {

	public bool sideCollision;
	public bool updateScore = true;
	public AnimationClip hitAnim, sideHitAnim;
	Transform player;
	Vector3 startPosition, startAngles;

	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		startPosition = transform.localPosition;
		startAngles = transform.localEulerAngles;
	}

	void Update () {
		if (updateScore && player.position.z > transform.position.z) {
			playerBikeControls.score++;
			updateScore = false;
		}
	}

	public void collisionEffect () {
		resetTraffic trafficBlock = transform.parent.GetComponent<resetTraffic> ();
		// The check keeps the parent's list free of duplicates when one car is hit several times.
		if (!trafficBlock.collidedChild.Contains (transform)) {
			trafficBlock.collidedChild.Add (transform);
		}
		if (sideCollision) {
			transform.animation.Play (sideHitAnim.name, PlayMode.StopAll);
		} else {
			transform.animation.Play (hitAnim.name, PlayMode.StopAll);
		}
	}

	public void reset () {
		transform.localPosition = startPosition;
		transform.localEulerAngles = startAngles;
		sideCollision = false;
	}
}
