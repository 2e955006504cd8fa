/*
 * Spins both menu wheels 120 degrees about x every frame, unscaled by time, until the static
 * rotate flag is cleared.
 */
using UnityEngine;

public class rotatemenuWheel : MonoBehaviour {
	public static bool rotate = true;
	public Transform wheelF;
	public Transform wheelR;

	// Update is called once per frame
	void Update () {
		if(rotate){
			wheelF.Rotate(-120, 0, 0);
			wheelR.Rotate(-120, 0, 0);
		}
	}
}
