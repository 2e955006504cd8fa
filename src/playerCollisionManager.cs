/*
 * Handles the player's physical hits and trigger crossings. Collisions with objects tagged Cars go
 * to carHitFtn, which either uses up an active shield or drops playerBikeControls.currentPower to
 * 20. Hurdle hits on vehicles 2 and 3 use reducePlayerSpeed, which drops it to 10. Both save the
 * power to return to in originalValue and schedule resetPower, cancelling any pending call first
 * so only the latest hit's timer restores speed. Named ramp walls and triggers are passed to
 * laneChangeManager and playerBikeControls, and short Invoke timers switch the friction effects
 * and rider animations back.
 */
using UnityEngine;

public class playerCollisionManager : MonoBehaviour {

	public AudioClip bikeHitSound;
	public AudioClip quadBikeHitSound;
	public AudioClip carHitSound;
	public AudioClip hurdleHitSound;
	public AudioClip skateHitSound;
	public AudioClip bicycleHitSound;
	public playerBikeControls playerBikeScript;
	public laneChangeManager laneControls;
	public Transform tallguy;
	public Transform fatguy;
	public Transform skateGuy;
	public skateControls skateControlScript;
	public bicycleControl bicycleScript;
	public Transform childPlayer;
	public cameraShake camShakeScript;
	public GameObject frictionEffect;
	public GameObject shieldEffect;
	public GameObject LeftFrictionEffect, rightFrictionEffect;
	/// <summary>
	/// Power that resetPower restores, saved by each hit that slows the player.
	/// </summary>
	private int originalValue;
	private Transform carCollider;

	void Start () {
		// Doubles the jump clip speed on both riders; carHitFtn switches them back to race or
		// boost 0.584 s after starting the jump.
		tallguy.animation ["bikejump"].speed = 2;
		fatguy.animation ["bikejump"].speed = 2;
	}

	void skaterDeath(){
		// Freezes the rigidbody and zeroes velocity before handing off to the vehicle's own death
		// routine; only vehicles 2 and 3 have an extra control script to notify.
		transform.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		transform.rigidbody.velocity = Vector3.zero;
		if(PlayerPrefs.GetInt("vehicles") == 2){
			skateControlScript.deathFtn();
		}else if(PlayerPrefs.GetInt("vehicles") == 3){
			bicycleScript.deathFtn();
		}
		playerBikeScript.collisionFtn ();
		playerBikeScript.camShakeFtn (0.1f, 0.25f, 1f);
	}

	void reducePlayerSpeed(){
		// Saves at least 35 to return to. Example: power 50 saves 50, drops to 10 and returns to
		// 50 after 1.5 s; power 30 saves 35. A second hurdle within 1.5 s sees power 10 and so
		// saves 35.
		if(playerBikeControls.currentPower > 35){
			originalValue = playerBikeControls.currentPower;
		}else{
			originalValue = 35;
		}
		playerBikeControls.currentPower = 10;
		CancelInvoke ("resetPower");
		Invoke ("resetPower", 1.5f);
		print("reduce player speed: " + playerBikeControls.currentPower);
	}

	void OnCollisionEnter(Collision col) {
		if (col.transform.tag.Equals ("Cars")) {
			// The sound is chosen by the stored vehicle value; on value 4, shopManager.bikeType 1
			// or 2 plays the bike clip and 3 the quad clip, and other types play nothing.
			if (PlayerPrefs.GetInt("vehicles") == 2) {
				transform.audio.PlayOneShot (skateHitSound);
			} else if (PlayerPrefs.GetInt("vehicles") == 3) {
				transform.audio.PlayOneShot (bicycleHitSound);
			}
			if (PlayerPrefs.GetInt("vehicles") == 4) {
				if (shopManager.bikeType == 2 || shopManager.bikeType == 1)
					transform.audio.PlayOneShot (bikeHitSound);
				else if (shopManager.bikeType == 3)
					transform.audio.PlayOneShot (quadBikeHitSound);
			}
				
			if (PlayerPrefs.GetInt("vehicles") == 5) {
				transform.audio.PlayOneShot (carHitSound);
			}
			// Both shield branches call carHitFtn, which handles the shield itself; the unshielded
			// path adds one shake. Vehicles above 3 get a stronger 0.15 shake.
			if (PlayerPrefs.GetInt("vehicles") == 2 || PlayerPrefs.GetInt("vehicles") == 3) {
				if (playerBikeControls.shieldOn) {
						carHitFtn(col.transform);
				} else {
					carHitFtn(col.transform);
					playerBikeScript.camShakeFtn (0.1f, 0.25f, 1f);
				}

			} else if (PlayerPrefs.GetInt("vehicles") > 3) {
					carHitFtn(col.transform);
					playerBikeScript.camShakeFtn (0.15f, 0.25f, 1f);
			}
			
		}
		if (col.transform.tag.Equals ("hurdles")) {
			// Hurdles only affect vehicles 2 and 3. A shield absorbs one hurdle and is switched
			// off; without a shield the player is slowed.
			if(PlayerPrefs.GetInt("vehicles") == 2 || PlayerPrefs.GetInt("vehicles") == 3){
				transform.audio.PlayOneShot (hurdleHitSound);
				if(playerBikeControls.shieldOn){

					playerBikeControls.shieldOn = false;
					shieldEffect.SetActive(false);
					playerBikeScript.camShakeFtn (0.12f, 0.25f, 1f);
				}else{
					playerBikeScript.camShakeFtn (0.12f, 0.25f, 1f);
					reducePlayerSpeed ();
				}

			}
		}
		// Hitting leftSide lights rightFrictionEffect and hitting rightSide lights
		// LeftFrictionEffect; sidefrictionOff clears both together after 0.5 s.
		if(col.transform.name.Equals("leftSide")){
			laneControls.laneChangeOnRampCollision();
			playerBikeScript.camShakeFtn(0.15f, 0.25f, 1f);
			rightFrictionEffect.SetActive(true);
			Invoke("sidefrictionOff", 0.5f);
		}
		if(col.transform.name.Equals("rightSide")){
			laneControls.laneChangeOnRampCollision();
			playerBikeScript.camShakeFtn(0.15f, 0.25f, 1f);
			LeftFrictionEffect.SetActive(true);
			Invoke("sidefrictionOff", 0.5f);
		}
	}

	/// <summary>
	/// Entering a rampenter trigger starts the ramp; leaving rampexit marks the start of air time.
	/// </summary>
	void OnTriggerEnter(Collider col){		
		if(col.transform.name.Equals("rampenter")){
			playerBikeScript.RampStarted();
		}
	}

	void sidefrictionOff(){
		LeftFrictionEffect.SetActive(false);
		rightFrictionEffect.SetActive(false);
	}
	
	void OnTriggerExit(Collider col){		
		if(col.transform.name.Equals("rampexit")){
			playerBikeScript.AirTimeStarted = true;
		}
	}

	void carHitFtn(Transform hit){
		// Side colliders sit two levels below the car, so the grandparent is taken as the object
		// holding TrafficControl; any other collider is treated as the car itself.
		if(hit.transform.name.Contains("Side")){
			carCollider = hit.transform.parent.parent;
			carCollider.GetComponent<TrafficControl>().sideCollision = true;
		}else{
			carCollider = hit.transform;
		}
		// A shield absorbs the hit without losing speed and flags the car for a side collision.
		// Otherwise power drops to 20: power 40 saves 40, and power 15 saves max_power.
		if(playerBikeControls.shieldOn){			
			playerBikeControls.shieldOn = false;
			shieldEffect.SetActive(false);
			carCollider.GetComponent<TrafficControl>().sideCollision = true;
		}else{
			if(playerBikeControls.currentPower > 20){
				originalValue = playerBikeControls.currentPower;
			}else{
				originalValue = playerBikeScript.max_power;
			}
			playerBikeControls.currentPower = 20;
			// Restarts a 2.5 s restore; a shield hit leaves power and any pending restore as they are.
			CancelInvoke ("resetPower");
			Invoke ("resetPower", 2.5f);
		}
		tallguy.animation.Play ("bikejump", PlayMode.StopAll);
		fatguy.animation.Play ("bikejump", PlayMode.StopAll);
		Invoke ("resetAnim", 0.584f);
		playerBikeScript.camShakeFtn (0.1f, 0.25f, 0.25f);
		frictionEffect.SetActive(true);
		// Moves the spark effect to the rider's x and keeps its own y and z; disableFriction hides
		// it after 0.25 s.
		frictionEffect.transform.position = new Vector3(childPlayer.transform.position.x, frictionEffect.transform.position.y, frictionEffect.transform.position.z);
		carCollider.GetComponent<TrafficControl>().collisionEffect();
		Invoke("disableFriction", 0.25f);
	}

	void resetBool(){
		
	}

	void resetPower(){
		// Values under 20 fall back to max_power.
		if(originalValue >= 20){
			playerBikeControls.currentPower = originalValue;
		}else{
			playerBikeControls.currentPower = playerBikeScript.max_power;
		}
	}

	void resetAnim(){
		// Riders return to the boost clip if boost is still on, otherwise to race.
		if(!playerBikeControls.boostbool){
			tallguy.animation.Play ("race", PlayMode.StopAll);
			fatguy.animation.Play ("race", PlayMode.StopAll);
		}else{
			tallguy.animation.Play ("boost", PlayMode.StopAll);
			fatguy.animation.Play ("boost", PlayMode.StopAll);
		}
	}

	void disableFriction(){
		frictionEffect.SetActive(false);
	}
}
