/*
 * Keeps this object at its Start offset from the target, moving it in LateUpdate after the target
 * has moved.
 */
using UnityEngine;

public class camFollow : MonoBehaviour {

	public Transform target;
	Vector3 offset;

	void Start () {
		offset = transform.position - target.position;
	}

	void LateUpdate () {
		transform.position = target.position + offset;
	}
}
