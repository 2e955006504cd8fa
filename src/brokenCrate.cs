/*
 * Whenever the piece is enabled, it returns to the local position stored in Awake and is flung
 * with random velocity and force.
 */
using UnityEngine;

public class brokenCrate : MonoBehaviour {
	Vector3 position;

void Awake(){
	position=transform.localPosition;

}

void explode(){
	// Integer Random.Range excludes its maximum, so each axis gets 7, 8 or 9.
	transform.rigidbody.velocity = new Vector3(Random.Range(7, 10), Random.Range(7, 10), Random.Range(7, 10));
	transform.rigidbody.AddForce(new Vector3(Random.Range(7, 10), Random.Range(7, 10), Random.Range(7, 10)), ForceMode.Force);
}
void OnEnable(){
			transform.localPosition=position;
	explode();
}
}
