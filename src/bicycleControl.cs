/*
 * The bicycle rider. It stays active only when the saved "vehicles" value is 3, because Awake
 * deactivates it otherwise. It plays ride, boost and ramp clips on its child model. When a ramp or
 * boost ends, it returns to the boost or ride clip by playerBikeControls.boostbool, unless the
 * level is clear. deathFtn acts once per life: it sets isdead, freezes the root rigidbody and
 * hides the model. revive shows the model again and rearms deathFtn.
 */
using UnityEngine;

public class bicycleControl : MonoBehaviour {

	public AnimationClip rideAnim, boostAnim, rampAnim;
	public Transform child;
	bool deathOnce;

	void Awake ()
	{
		if (PlayerPrefs.GetInt ("vehicles") != 3) {
			gameObject.SetActive (false);
		}
	}

	// Use this for initialization
	void Start () {
		// The ride clip loops, so the rider keeps pedalling between other clips.
		child.animation [rideAnim.name].wrapMode = WrapMode.Loop;
		deathOnce = true;
	}

	public void rampStartFtn ()
	{
		child.transform.animation.Play (rampAnim.name, PlayMode.StopAll);
	}

	public void rampEndFtn ()
	{
		rideFtn ();
	}

	public void boostFtn ()
	{
		child.transform.animation.Play (boostAnim.name, PlayMode.StopAll);
	}

	public void boostEndFtn ()
	{
		rideFtn ();
	}

	void rideFtn ()
	{
		if (!playerBikeControls.levelClear) {
			if (playerBikeControls.boostbool) {
				child.transform.animation.Play (boostAnim.name, PlayMode.StopAll);
			} else {
				child.transform.animation.Play (rideAnim.name, PlayMode.StopAll);
			}
		}
	}

	public void deathFtn ()
	{
		if (deathOnce) {
			deathOnce = false;
			playerBikeControls.isdead = true;
			transform.root.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			transform.root.rigidbody.velocity = Vector3.zero;
			child.gameObject.SetActive (false);
		}
	}

	public void revive ()
	{
		child.gameObject.SetActive (true);
		deathOnce = true;
		child.transform.animation.Play (rideAnim.name, PlayMode.StopAll);
	}
}
