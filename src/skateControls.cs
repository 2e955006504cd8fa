/*
 * Controls the skateboard rider. The object disables itself unless the "vehicles" pref is exactly
 * 2; otherwise it turns W/X keys and vertical swipes into jumps and slides. Each move swaps the
 * rider's animation and moves the BoxCollider center up to clear obstacles or down to pass under
 * them. Timed steps use Invoke: a jump ends after 1 s and a slide after 0.75 s, and each end
 * schedules skateFtn after its end animation. Static state on playerBikeControls (isdead,
 * levelClear, boostbool) decides whether stunts run and which loop skateFtn returns to.
 */
using UnityEngine;
using System;

public class skateControls : MonoBehaviour {

	public AudioClip jumpSound;
	public AnimationClip jumpStartAnim, jumpEndAnim, slideStartAnim, slideEndAnim, boostAnim,skateAnim, stunt, stunt2, levelClearAnimation;
	bool isJumping, isSliding;

	public BoxCollider boxCol;
	public Transform ragdoll;
	public camFollow camFollowScript;
	public Transform child;
	bool deathOnce;
	Transform ragdoll_rigid;
	void Awake ()
	{
		if (PlayerPrefs.GetInt ("vehicles") != 2) {
			gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Lets RampStarted play the slide-start animation once per ramp, until rampEnded re-arms it.
	/// </summary>
	bool onRampOnce;
	// Use this for initialization
	void Start () {
		// The skate loop repeats until something else plays. The jump and slide start animations
		// run at double speed.
		child.animation [skateAnim.name].wrapMode = WrapMode.Loop;
		onRampOnce = true;
		isJumping = isSliding = false;  
		child.transform.animation [jumpStartAnim.name].speed = 2;
		child.transform.animation [slideStartAnim.name].speed = 2;
		deathOnce = true;
		// Tries a stunt 1.5 s after start and then every 20 s.
		InvokeRepeating ("performStunt",1.5f, 20);
	}

	public void performStunt ()
	{
		if (!playerBikeControls.isdead && !isSliding && !isJumping) {
			// Integer Range gives 0–9. Even values pick stunt2 and odd values pick stunt; for
			// example, 4 becomes 1 and plays stunt2.
			int k = UnityEngine.Random.Range (0, 10);
			if (k % 2 == 0) {
				k = 1;
			} else {
				k = 0;
			}
			if (k == 0) {			
				child.transform.animation.Play (stunt.name, PlayMode.StopAll);
				
				Invoke ("skateFtn", stunt.length);
			} else if (k == 1) {				
				child.transform.animation.Play (stunt2.name, PlayMode.StopAll);
				
				Invoke ("skateFtn", stunt2.length);
			}
			audio.PlayOneShot (jumpSound);
		}
	}

	public void levelClearFtn ()
	{
		CancelInvoke ("performStunt");
		child.transform.animation.Play (boostAnim.name, PlayMode.StopAll);


	}

	public void revive ()
	{
		child.gameObject.SetActive (true);
		// Restores the default collider height of 1.21 and ground height 0, and re-arms deathOnce
		// so the next death spawns a ragdoll again.
		boxCol.center = new Vector3 (boxCol.center.x, 1.21f, boxCol.center.z);
		transform.localPosition = new Vector3 (transform.localPosition.x, 0, transform.localPosition.z);
		deathOnce = true;
		isJumping = false;
		
		isSliding = false;

		skateFtn ();
	}

	public void boostFtn ()
	{
		child.transform.animation.Play (boostAnim.name, PlayMode.StopAll);
	}

	public void boostEndFtn ()
	{
		skateFtn ();
	}

	public void RampStarted ()
	{
		if (onRampOnce) {
			onRampOnce = false;
			child.transform.animation.Play (slideStartAnim.name, PlayMode.StopAll);
		}
	}

	public void rampEnded ()
	{
		// Shares slide-end handling, which returns to skating after slideEndAnim.
		slideEnd (); 
		onRampOnce = true;
	}
	// Update is called once per frame
	void Update () {


		swipeControl ();

		if (Input.GetKeyDown (KeyCode.W)) {
			jumpFtn ();
		}
		if (Input.GetKeyDown (KeyCode.X)) {
			slideFtn ();
		}
		if (isJumping) {									// lerps the jump correctly to its heights and down as well
			// At 60 fps the factor is 0.05, so each frame closes 5% of the gap toward height 1
			// while jumping and toward 0 otherwise.
			transform.localPosition = new Vector3 (transform.localPosition.x, Mathf.Lerp (transform.localPosition.y, 1, 3 * Time.deltaTime), transform.localPosition.z);

		} else {
			
			transform.localPosition = new Vector3 (transform.localPosition.x, Mathf.Lerp (transform.localPosition.y, 0, 3 * Time.deltaTime), transform.localPosition.z);
		}

	}


	void jumpFtn ()
	{
		if (!isJumping && !isSliding) {
			// Cancels any queued return to skating so it cannot cut the jump animation short.
			CancelInvoke ("skateFtn");										// jump start function
			audio.PlayOneShot (jumpSound);
			child.transform.animation.Play (jumpStartAnim.name, PlayMode.StopAll);
			boxCol.center = new Vector3 (boxCol.center.x, 2f, boxCol.center.z);		// box colliders center increased so that the bike box collider doesnt interfere with the obstacles
			Invoke ("jumpEnd", 1);															// jump end after the bike has reached its jump height
			isJumping = true;
		}

	}

	void jumpEnd ()
	{														// jump end function
		isJumping = false;
		child.transform.animation.Play (jumpEndAnim.name, PlayMode.StopAll);
		boxCol.center = new Vector3 (boxCol.center.x, 1.21f, boxCol.center.z);		// box colliders center changed to default
		// Returns to skating only after the landing animation has played.
		Invoke ("skateFtn", jumpEndAnim.length);
	}

	void slideFtn ()
	{
		if (!isSliding && !isJumping) {										// slide start function
			CancelInvoke ("skateFtn");
			isSliding = true;
			child.transform.animation.Play (slideStartAnim.name, PlayMode.StopAll);
			boxCol.center = new Vector3 (boxCol.center.x, .66f, boxCol.center.z);	// box collider center changed to make the bike come under the obstacles
			Invoke ("slideEnd", .75f);													// slide end
		}
	}

	void slideEnd ()
	{
		isSliding = false;													// slide end functions
		child.transform.animation.Play (slideEndAnim.name, PlayMode.StopAll);
		Invoke ("skateFtn", slideEndAnim.length);
		boxCol.center = new Vector3 (boxCol.center.x, 1.21f, boxCol.center.z);
	}

	void skateFtn ()
	{																//skate function
		// Once the level is cleared nothing plays here, so the boost animation from levelClearFtn
		// is not replaced.
		if (!playerBikeControls.levelClear) {
			if (playerBikeControls.boostbool) {
				child.transform.animation.Play (boostAnim.name, PlayMode.StopAll);
			} else {
				child.transform.animation.Play (skateAnim.name, PlayMode.StopAll);
			}
		}
	}

	public void deathFtn ()
	{
		// deathOnce allows one ragdoll per life. The ragdoll spawns 0.5 above the root, is moved
		// 0.5 forward, and its first child gets velocity 20 along z plus an extra velocity change
		// of 20, while the rider's root body is frozen and the model hidden.
		if (deathOnce) {
			deathOnce = false;
			playerBikeControls.isdead = true;

			ragdoll_rigid = (Transform)(Instantiate (ragdoll, transform.root.position + new Vector3 (0, 0.5f, 0), Quaternion.identity));
			ragdoll_rigid.gameObject.SetActive(true);
			ragdoll_rigid.position = new Vector3 (transform.root.position.x, transform.root.position.y + 0.5f, transform.root.position.z + 0.5f);
			ragdoll_rigid.GetChild (0).rigidbody.velocity = new Vector3 (0, 0, 20);
			ragdoll_rigid.GetChild (0).rigidbody.AddForce (new Vector3 (0, 0, 20), ForceMode.VelocityChange);
			transform.GetChild (0).root.rigidbody.velocity = Vector3.zero;
			transform.root.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			child.gameObject.SetActive (false);
		}

	}

	/// <summary>
	/// Start and latest touch positions in screen pixels, kept across frames until the touch ends.
	/// </summary>
	Vector3 fp;

	Vector3 lp;
	public void swipeControl ()
	{

		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began) {							//swipe controls

				fp = touch.position;
				lp = touch.position;
			}

			if (touch.phase == TouchPhase.Moved) {
				lp = touch.position;
			}

			if (touch.phase == TouchPhase.Ended) {
				// fp.y - lp.y below -80 means the finger ended more than 80 pixels above where it
				// began, which jumps; more than 80 pixels below slides. Smaller movements do
				// nothing.
				if (fp.y - lp.y < -80) {
					jumpFtn ();
				} else if (fp.y - lp.y > 80) {
					slideFtn ();
				} 
			}
		}




	}
}
