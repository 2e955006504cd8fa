/*
 * Spins the object about its Y axis at 500 degrees per second.
 */
using UnityEngine;

public class coinsRotate : MonoBehaviour {
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(0,500*Time.deltaTime,0);
	}
}
