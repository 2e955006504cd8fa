/*
 * Runs the player's vehicle in a race. Start and Awake reset the static race state that other
 * scripts share, choose the rider model and set a top power from saved prefs. FixedUpdate picks a
 * torque target from boost or normal power, and Update steps the rear wheel's torque toward it one
 * unit per frame. On ramps, rampCheck caches the nearest ramp's two targets, and an outside call
 * to RampStarted starts rampUpdate steering through them; checkForGround calls rampEnded once both
 * wheels land. Boosting fills a bar that a coroutine drains until boostOff restores normal power.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class playerBikeControls : MonoBehaviour {
	
	public AudioSource heavybikeSound;
	public AudioSource harleybikeSound;
	/// <summary>
	/// Latches for the current ramp's first and second target. The second latches only after the
	/// first, and rampEnded clears both.
	/// </summary>
	bool ramp1triggered,ramp2triggered;

	
	/// <summary>
	/// Stage of a ramp run: 1 before the first target, 2 after it, and 0 after landing until
	/// RampStarted sets it back to 1.
	/// </summary>
	int rampCounter = 1;
	
	
	
	public GameObject rampObj;
	[SerializeField] public Transform[] ramps1;
	[SerializeField] public Transform[] ramps3;
	
	/// <summary>
	/// Set in Start from ramps1 or ramps3 by the saved level, then scanned by rampCheck.
	/// </summary>
	Transform[] ramps;
	public Transform rampTarget;
	public static int bikeStatus;	//tells if the bike is Harley or Quadbike
	public static string gameMode;
	public static int score;
	public static bool levelClear;
	public static bool isdead;
	public static bool shieldOn;
	public static bool startRace;
	public static float speed_now;
	public static bool boostbool;
	public static int coins; 							//coins collected in race
	public static int coinCash; 						//total cash accumulated
	public static bool timeOver;
	public static bool rampStarted;
	public GameObject parent;
	
	public GameObject heavyBike_shadow;
	public GameObject harleyBike_shadow;
	public GameObject quadBike_Shadow;
	
	public WheelCollider wheel_F;
	public WheelCollider wheel_r;
	public Transform COM; 
	
	public GameObject tallguy;
	public GameObject fatguy;
	public GameObject car;
	
	/// <summary>
	/// Torque target that Update steps wheel_r.motorTorque toward. FixedUpdate sets it to
	/// boost_power or currentPower while racing, and to zero once time is over.
	/// </summary>
	static int motor_power;
	/// <summary>
	/// Normal non-boost target. activateQuadBike sets 45, flash sets 40, and ramp landing or
	/// revival sets max_power.
	/// </summary>
	public static int currentPower;
	static public bool disableControls;
	/// <summary>
	/// Set to max_power + 7, so a top power of 48 boosts to 55.
	/// </summary>
	int boost_power;
	public Transform wheel_front;
	public Transform wheel_rear;
	
	//BOOST EFFECTS
	public GameObject boostEffects;
	public GameObject boostEffects1;

	public GameObject bike;
	public GameObject quadBike;

	public GameObject boostEffectBuggi;
	
	//REF-SCRIPT
	public cameraShake camShakeScript;
	public GameObject boostColor;
	public GameObject shockwaveEffect;
	public GameObject boostWaves;
	public GUIManager guiControl;
	public revivalScript reviveScript;
	/// <summary>
	/// Lets RampStarted run only once per ramp; rampEnded sets it again.
	/// </summary>
	bool Ramponce;
	bool timeoverOnce;
	public GameObject magnetEffect;
	public GameObject shieldEffect;
	public int max_power;
	int vehicleID;
	skateControls skaterScript;
	bicycleControl bicycleScript;
	public Image boostBarFG;
	public Text coinAmount;
	public GameObject boostUIEffect;
	bool isBike;
	bool animOnce;
	bool gameOverOnce;
	/// <summary>
	/// Becomes true when the second target is reached, which switches rampUpdate from steering to a
	/// straight forward push.
	/// </summary>
	bool endit;
	
	public Transform target2,target1;
	public ParticleEmitter pc;
	
	/// <summary>
	/// Used only as the out argument of the ground checks; its contents are never read.
	/// </summary>
	WheelHit groundHit;
	/// <summary>
	/// Set at launch; checkForGround ends the ramp only while it is true.
	/// </summary>
	public bool AirTimeStarted;
	public AudioClip boostStartSound;

	// Use this for initialization
	void Start () {
		rampCounter = 1;
		coins = 0;
		ramp1triggered=ramp2triggered =false;
		coinCash = 0;
		Time.timeScale = 1;
		AudioListener.volume = 1;
		levelClear = false;
		timeOver = false;
		Ramponce = true;
		score =0;
		// Awake runs before Start, so for bikeType 3 the bikeStatus and currentPower that
		// activateQuadBike set there are kept.
		if(shopManager.bikeType != 3)
			bikeStatus = 0;
		isdead = false;
		boostbool=false;
		rampStarted = false;
		startRace = true;
		gameMode = "Play";
		disableControls = true;
		// Moves the rigidbody's centre of mass to the COM marker's local position.
		rigidbody.centerOfMass = new Vector3 (COM.localPosition.x, COM.localPosition.y, COM.localPosition.z);
		
		// Default top power for any vehicleID not handled below and for names that match none of
		// the colours.
		max_power = 40;
		isBike = false;
		
		// PlayerPrefs gives 0 when the key is missing, and 0 falls through to the default power.
		vehicleID = PlayerPrefs.GetInt("vehicles");
		if(vehicleID == 2){				//skating board
			// The skateboard controller is the third child of tallguy's parent.
			skaterScript = tallguy.transform.parent.GetChild(2).GetComponent<skateControls>();
			// Every colour branch sets the same value, so power depends only on vehicleID: 2 gives
			// 40, 3 gives 42, 4 gives 44 and 5 gives 48.
			if(PlayerPrefs.GetString("vehicleName").Contains("blue"))
				max_power = 40;
			else if(PlayerPrefs.GetString("vehicleName").Contains("grey"))
				max_power = 40;
			else if(PlayerPrefs.GetString("vehicleName").Contains("yellow"))
				max_power = 40;
		}
		else if(vehicleID == 3){			//skyyke
			bicycleScript = tallguy.transform.parent.GetChild(3).GetComponent<bicycleControl>();
			if(PlayerPrefs.GetString("vehicleName").Contains("red"))
				max_power = 42;
			else if(PlayerPrefs.GetString("vehicleName").Contains("green"))
				max_power = 42;
			else if(PlayerPrefs.GetString("vehicleName").Contains("blue"))
				max_power = 42;
		}
		else if(vehicleID == 4){			//heavy ATv
			isBike = true;
			if(PlayerPrefs.GetString("vehicleName").Contains("red"))
				max_power = 44;
			else if(PlayerPrefs.GetString("vehicleName").Contains("blue"))
				max_power = 44;
			else if(PlayerPrefs.GetString("vehicleName").Contains("yellow"))
				max_power = 44;
		}	else if(vehicleID == 5){			//4WD
			if(PlayerPrefs.GetString("vehicleName").Contains("red"))
				max_power = 48;
			else if(PlayerPrefs.GetString("vehicleName").Contains("blue"))
				max_power = 48;
			else if(PlayerPrefs.GetString("vehicleName").Contains("rust"))
				max_power = 48;
		}
		// Torque and speed start at 30, so Update climbs one unit per frame to the target; for
		// vehicle 5 that is 30 to 48 in 18 frames.
		wheel_r.motorTorque = 30;
		speed_now = 30;
		motor_power = max_power;
		if(shopManager.bikeType != 3)
			currentPower =  motor_power;
		boost_power = max_power + 7;
		// A missing Level reads as 0 and selects ramps1.
		if(PlayerPrefs.GetInt("Level") < 3){
			ramps = ramps1;
		}
		if(PlayerPrefs.GetInt("Level") >= 3){
			ramps = ramps3;
		}
	}
	//TURN OFF ALL THE EFFCETS
	public void turnAllEffectsOff(){
		// Hides the shield and every boost visual, but not the magnet or shockwave effects.
		shieldEffect.SetActive(false);
		boostEffects.SetActive(false);
		boostEffects1.SetActive(false);
		boostWaves.SetActive(false);
		boostEffectBuggi.SetActive(false);
		boostColor.SetActive(false);
	}
	//LEVEL CLEAR
	public void levelClearFtn(){
		shieldEffect.SetActive(false);
		boostEffects.SetActive(false);
		boostEffects1.SetActive(false);
		boostWaves.SetActive(false);
		boostEffectBuggi.SetActive(false);
		boostColor.SetActive(false);
		guiControl.levelClearFtn();
	}
	
	public void performStunt1(){
		// Plays stunt2 at double speed and switches back to the race animation 1.4 s later.
		bike.animation["stunt2"].speed = 2.0f;
		bike.animation.Play("stunt2", PlayMode.StopAll);
		Invoke("playRaceAnimation",1.4f);
		shieldEffect.SetActive(false);
		boostEffects.SetActive(false);
		boostEffects1.SetActive(false);
		boostWaves.SetActive(false);
		boostEffectBuggi.SetActive(false);
		boostColor.SetActive(false);
		
	}
	void playRaceAnimation(){
		bike.animation.Play("race", PlayMode.StopAll);
	}
	
	public void performStunt(){
		// Unlike performStunt1, schedules no return to the race animation.
		bike.animation["stunt"].speed = 3.0f;
		bike.animation.Play("stunt",PlayMode.StopAll);
		shieldEffect.SetActive(false);
		boostEffects.SetActive(false);
		boostEffects1.SetActive(false);
		boostWaves.SetActive(false);
		boostEffectBuggi.SetActive(false);
		boostColor.SetActive(false);
	}

	
	//when player hit from cop
	public void revivalStart(){
		isdead = false;
		boostbool = false;
		bike.animation.Play("race", PlayMode.StopAll);
		// Every constraint bit except FreezePositionZ is set, so X and Y position and all rotation
		// are frozen and only forward Z motion stays free.
		rigidbody.constraints = ~RigidbodyConstraints.FreezePositionZ;
		startRace = true;
		transform.eulerAngles = new Vector3(0,0,0);
		// Sets the vehicle upright and moves it 4.5 units forward along world Z.
		transform.position += new Vector3(0,0,4.5f);
		// Sets power, torque and speed straight to max_power so there is no ramp-up after revival,
		// and re-arms the one-shot guards so a later time-out or crash can act again.
		motor_power = max_power;
		currentPower = motor_power;
		wheel_r.motorTorque = max_power;
		speed_now = max_power;
		timeoverOnce =true;
		animOnce = true;
		gameOverOnce = true;
		timeOver = false;
	}
	
	void Awake(){
		// bikeType picks the rider model, and bike then points at it for animation calls. For type
		// 3 both riders are hidden and activateQuadBike shows the quad instead.
		if(shopManager.bikeType == 2){
			fatguy.SetActive(true);
			tallguy.SetActive(false);
			bike = fatguy;
		}
		else if(shopManager.bikeType == 1){
			tallguy.SetActive(true);
			fatguy.SetActive(false);
			bike = tallguy;
		}
		else if(shopManager.bikeType == 3){
			tallguy.SetActive(false);
			fatguy.SetActive(false);
			bike = tallguy;
			activateQuadBike();
		}
		// Vehicle 5 shows the car and hides both riders, whatever bikeType chose above.
		if(PlayerPrefs.GetInt("vehicles") == 5){
			tallguy.SetActive(false);
			fatguy.SetActive(false);
			car.SetActive(true);
			bike = tallguy;
		}
		timeoverOnce =true;
		animOnce = true;
		gameOverOnce = true;
	}
	
	void FixedUpdate () { 
		// While racing, boost overrides the normal power.
		if(startRace && !isdead && !timeOver && !levelClear){
		coinAmount.text = coins.ToString();
		
		if(boostbool){
			motor_power = boost_power;
		}
		else{
			motor_power = currentPower;
		}
	}
		else if(timeOver){
			// Update still runs while startRace is true, so torque steps down toward this zero
			// target.
			motor_power = 0;
			// Plays the brake animation once, below 3 units/s.
			if(rigidbody.velocity.magnitude<3 && animOnce){
				animOnce = false;
				bike.animation.Play("brake",PlayMode.StopAll);
			}
			// Opens the revive prompt once the vehicle is nearly still, unless the level is
			// cleared.
			if(rigidbody.velocity.magnitude <1 && !levelClear && gameOverOnce){
				reviveFtn();
				gameOverOnce = false;
			}
			if(timeoverOnce){
				timeoverOnce = false;
				// On the first time-out step only, applies one backward velocity change of 300 ×
				// deltaTime. At a 0.02 s step that is 6 units/s.
				transform.rigidbody.AddForce(-Vector3.forward*300*Time.deltaTime,ForceMode.VelocityChange);
			}
		}
	}
	public void collisionFtn(){
			// gameOverOnce makes this act once, until revivalStart re-arms it; the revive prompt
			// follows 3 s later.
			if(gameOverOnce && !levelClear){
			Invoke("reviveFtn",3.0f);
			gameOverOnce = false;
			magnetScript.magnetOn = false;
			magnetEffect.SetActive(false);
			shieldEffect.SetActive(false);
		}
	}
	void reviveFtn(){
		if(!levelClear){
			camShakeScript.enabled = false;
			reviveScript.enabled = true;
			guiControl.reviveFtn();
		}
	}
	//called fromm streetCollisionControl
	public void gameOverFtn(){
		guiControl.gameOverFtn();	
	}
	void OnTriggerEnter(Collider col){
			// Disables the trigger's collider so this ramp's first target fires once. On stage 1
			// it levels the vehicle, faces it toward target2 and moves to stage 2.
			if(col.transform.name.Equals("target")){
				col.enabled = false;
				if(ramp1triggered==false){
					if(rampCounter == 1){
					transform.eulerAngles = Vector3.zero;
					rampTarget = target2;
					transform.Translate(Vector3.forward*40*Time.deltaTime);
					Vector3 lookPos = rampTarget.position - transform.position;
					Quaternion rotation = Quaternion.LookRotation(lookPos);
					transform.rotation = rotation;
					rampCounter = 2;
					}
					ramp1triggered = true;
				}
			}
		// The launch point counts only after the first target. It frees Y so the vehicle can fly,
		// while X and rotation stay frozen.
		if(col.transform.name.Equals("target2")){
			if(ramp1triggered==true && ramp2triggered==false){
				ramp2triggered =true;
				if(rampCounter == 2){
				endit = true;
				AirTimeStarted = true;
				disableControls = false;
				transform.Translate(Vector3.forward*50*Time.deltaTime);
				currentPower = max_power;
				rigidbody.AddForce(Vector3.forward*200*Time.deltaTime,ForceMode.VelocityChange);
				transform.eulerAngles = Vector3.zero;
				rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotation;
				}
			}
		}
	}
	
	
	/// <summary>
	/// Position-based twin of OnTriggerEnter. It fires when Z is within ±0.5 of target1 or ±1.0 of
	/// target2, and shares the same latches, so whichever detects a target first acts and the other
	/// does nothing.
	/// </summary>
	void CheckForTarget(){
		if(rampStarted){
		if(transform.position.z >= target1.position.z-0.5f)
			{
				if(transform.position.z <= target1.position.z+0.5f)
				{
					if(ramp1triggered==false){
						ramp1triggered = true;
						if(rampCounter == 1){
						transform.eulerAngles = Vector3.zero;
						
						rampTarget = target2;
						transform.Translate(Vector3.forward*100*Time.deltaTime);
						
						Vector3 lookPos = rampTarget.position - transform.position;
						Quaternion rotation = Quaternion.LookRotation(lookPos);
						transform.rotation = rotation;
						
						
						rampCounter = 2;
						}
					}
				}
		}
		
			
		if(transform.position.z >= target2.position.z-1.0f)
			{
				if(transform.position.z <= target2.position.z+1.0f && ramp1triggered)
				{
				if(ramp2triggered==false){
					ramp2triggered =true;
					if(rampCounter == 2){
						transform.eulerAngles = Vector3.zero;
						endit = true;
						AirTimeStarted = true;
						disableControls = false;
						transform.Translate(Vector3.forward*70*Time.deltaTime);
						rigidbody.AddForce(Vector3.forward*200*Time.deltaTime,ForceMode.VelocityChange);
						
						currentPower = max_power;
						
						rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotation;
					}
				}
				}
			}
		}
	}
	void rampUpdate(){
		CheckForTarget();
		// Before launch, moves 100 units/s along its facing and re-aims at rampTarget every frame:
		// first the target, then target2.
		if(rampStarted && !endit){
			transform.Translate(Vector3.forward*100.0f*Time.deltaTime);
			Vector3 lookPos = rampTarget.position - transform.position;
			Quaternion rotation = Quaternion.LookRotation(lookPos);
			transform.rotation = rotation;
		}
		// After launch, only pushes forward at 80 units/s; rampEnded sets rampCounter to 0, which
		// stops this.
		if(rampStarted && rampCounter == 2 && endit){
				transform.Translate(Vector3.forward*80.0f*Time.deltaTime);
		}
	}
	void bikeSoundFtn(){
		// Pitch bands by torque: below 20 gives 0.85, below 30 gives 1, below 35 gives 1.15, below
		// 40 gives 1.25, otherwise 1.5. Torque 42 gives 1.5 on both sources.
		if(wheel_r.motorTorque < 20){
			heavybikeSound.pitch = 0.85f;
			harleybikeSound.pitch = 0.85f;
		}
		else if( wheel_r.motorTorque < 30){
			heavybikeSound.pitch = 1;
			harleybikeSound.pitch = 1;
		}
		else if( wheel_r.motorTorque < 35){
			heavybikeSound.pitch = 1.15f;
			harleybikeSound.pitch = 1.15f;
		}
		else if( wheel_r.motorTorque < 40){
			heavybikeSound.pitch = 1.25f;
			harleybikeSound.pitch = 1.25f;
		}
		else{
			heavybikeSound.pitch = 1.5f;
			harleybikeSound.pitch = 1.5f;
		}
	}
	void Update(){	
		// Runs every frame, even when not racing.
		rampUpdate();
		if(startRace && !isdead){
			rampCheck();
			bikeSoundFtn();
			// Between heights 0.01 and 0.5 the vehicle snaps to y = 0.01, levels out and freezes
			// Y. At y = 0.3 it snaps; at exactly 0.01 it is left alone.
			if(transform.position.y <= 0.5f){
				if(transform.position.y > 0.01f){
				rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
				transform.eulerAngles = Vector3.zero;
				transform.position = new Vector3(transform.position.x,0.01f,transform.position.z);
				}
			}
			speed_now = parent.rigidbody.velocity.magnitude;
			wheel_r.brakeTorque = 0;
			// Moves one torque unit per frame toward motor_power and stops once equal.
			if(wheel_r.motorTorque < motor_power){
				wheel_r.motorTorque++;
			}
			else if (wheel_r.motorTorque > motor_power){
				if(wheel_r.motorTorque >=0){
					wheel_r.motorTorque --;
				}
			}
			checkForGround();
		}
		else{
			// When not racing or dead, brakes with the current torque plus 150.
			wheel_r.brakeTorque = wheel_r.motorTorque + 150;
		}
	}
	void rampCheck(){
		// Finds the nearest ramp by squared distance among only those ahead in Z; a closer ramp
		// behind the vehicle is skipped.
		Transform bestTarget = null;
		float closestDistanceSqr  = Mathf.Infinity;
		Vector3 currentPos = transform.position;
		foreach(Transform potentialTarget in ramps)
		{
			Vector3 directionToTarget = potentialTarget.position - currentPos;
			float dSqrToTarget = directionToTarget.sqrMagnitude;
			if(dSqrToTarget < closestDistanceSqr)
			{
				if(potentialTarget.position.z>transform.position.z){	
					bestTarget = potentialTarget;
					closestDistanceSqr = dSqrToTarget;
				}
			}
		}
		if(bestTarget != null){
			if(bestTarget.position.z - transform.position.z >0){
			// Caches the ramp's target and target2 children once it is less than 50 units ahead
			// and no ramp is running.
			if(bestTarget.position.z - transform.position.z < 50){
					if(!rampStarted){
						rampTarget = bestTarget.FindChild("target").transform;
						target1 = bestTarget.FindChild("target").transform;
						target2 = bestTarget.FindChild("target2").transform;
					}
				}
			}
		}
	}
	public void RampStarted(){
		// Runs once per ramp. It shows the ramp object, hides the shadows, resets the stage and
		// passes the start to the skateboard or bicycle controller.
		if(Ramponce){
		rampStarted = true;
		disableControls = true;
		
		motor_power = currentPower; 
		rampObj.SetActive(true);
		heavyBike_shadow.SetActive(false);
		harleyBike_shadow.SetActive(false);
		quadBike_Shadow.SetActive(false);
		rampCounter = 1;
		endit = false;
		Ramponce = false;
		if(vehicleID == 2)
			skaterScript.RampStarted();
		else if(vehicleID == 3)
			bicycleScript.rampStartFtn();
		increaseTimeScale();
		
		}
	}
	public void increaseTimeScale(){
	}
	
	/// <summary>
	/// Scheduled 0.65 s after landing to restore normal time and a 0.02 s physics step.
	/// </summary>
	void resetTimeScale(){
		Time.timeScale = 1.0f;
		Time.fixedDeltaTime = 0.02f;
	}
	void rampEnded(){
		// The skateboard gets a lighter shake than the other vehicles.
		if(vehicleID==2)
			StartCoroutine(cameraShake(0.25f,0.25f,1.0f));
		else
			StartCoroutine(cameraShake(0.4f,0.5f,1.0f));
		shockwaveEffect.SetActive(true);
		rampObj.SetActive(false);
		disableControls = false;
		// Clears the latches, freezes Y again and sets the vehicle at ground height so the next
		// ramp can trigger.
		ramp1triggered = ramp2triggered = false;
		rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
		transform.eulerAngles = Vector3.zero;
		transform.position = new Vector3(transform.position.x,0.01f,transform.position.z);
		
		
		Invoke("shockWaveOff",0.65f);
		print(wheel_r.motorTorque);
		
		currentPower = max_power;
		
		// Re-opens RampStarted, and clearing rampStarted lets rampCheck cache the next ramp's
		// targets.
		Ramponce = true;
		rampStarted = false;
		heavyBike_shadow.SetActive(true);
		harleyBike_shadow.SetActive(true);
		quadBike_Shadow.SetActive(true);
		if(vehicleID == 2)
			skaterScript.rampEnded();
		else if(vehicleID == 3)
			bicycleScript.rampEndFtn();
		Invoke("resetTimeScale",0.65f);
		// Stage 0 stops the post-launch push in rampUpdate.
		rampCounter = 0;
	}
	void shockWaveOff(){
		shockwaveEffect.SetActive(false);
	}
	void checkForGround(){
		// Both wheels must touch ground during air time. Clearing AirTimeStarted makes this fire
		// once per flight.
		if(wheel_F.GetGroundHit(out groundHit) && wheel_r.GetGroundHit(out groundHit) && AirTimeStarted){
			rampEnded();
			AirTimeStarted = false;
		}
	}
	
	void fillBarFtn(){
		// Restarts the drain so repeated boosts never run two drains; a bar at or below 0.01 ends
		// the boost at once.
		if(boostBarFG.fillAmount>0.01f){
			StopCoroutine("manageFillbar");
			StartCoroutine("manageFillbar");
		}
		else{
			boostOff();
		}
	}
	//boost-fillbar
	IEnumerator manageFillbar(){
		while(true){
			// Drains 0.01 every 0.075 s. From full, the 99th step drops it below 0.02 after about
			// 7.4 s, and the UI marker moves 0.74 left each step.
			boostBarFG.fillAmount -= 0.01f;	
			boostUIEffect.transform.localPosition -= new Vector3(0.74f,0,0);
			if(boostBarFG.fillAmount<0.02f){
				boostOff();
				StopCoroutine("manageFillbar");
			}
			yield return new WaitForSeconds(0.075f);
		}
	}
	//boost
	public void boostFtn(){
		audio.PlayOneShot(boostStartSound);
		boostBarFG.fillAmount = 1f;
		// Puts the UI marker back at its start point before draining.
		boostUIEffect.transform.localPosition = new Vector3(255,-59.76389f,-247);
		boostUIEffect.SetActive(true);
		fillBarFtn();
		bike.animation.Play("boost", PlayMode.StopAll);
		if(vehicleID == 2){
			skaterScript.boostFtn();
		}else if(vehicleID == 3){
			bicycleScript.boostFtn();
		}
		// FixedUpdate now uses boost_power as the torque target.
		boostbool= true;
		boostWaves.SetActive(true);
		boostColor.SetActive(true);
		boostEffects.SetActive(true);
		boostEffects1.SetActive(true);
		boostEffectBuggi.SetActive(true);
	}
	void boostOff(){
		bike.animation.Play("race", PlayMode.StopAll);
		boostUIEffect.SetActive(false);
		
		// Boost counter 0 hides all three bar pieces, 1 hides pieces 1 and 2, and 2 hides piece 2;
		// other values hide none.
		if(magnetScript.boostCounter == 0){
			moveTowardUI.boostFG[0].gameObject.SetActive(false); 
			moveTowardUI.boostFG[1].gameObject.SetActive(false); 
			moveTowardUI.boostFG[2].gameObject.SetActive(false); 
		}
		else if(magnetScript.boostCounter == 1){
			moveTowardUI.boostFG[1].gameObject.SetActive(false); 
			moveTowardUI.boostFG[2].gameObject.SetActive(false); 
		}
		else if(magnetScript.boostCounter == 2){
			moveTowardUI.boostFG[2].gameObject.SetActive(false); 
		}
		boostbool = false;
		boostEffects.SetActive(false);
		boostEffects1.SetActive(false);
		boostWaves.SetActive(false);
		boostEffectBuggi.SetActive(false);
		boostColor.SetActive(false);
		if(vehicleID == 2){
			skaterScript.boostEndFtn();
		}else if(vehicleID == 3){
			bicycleScript.boostEndFtn();
		}
	}
	//appear BUGGI
	public void activateQuadBike(){
		// Swaps the rider for the quad and keeps its boost effect if a boost is running. It sets
		// power to 45 and status to 1, then gives a short shake.
		bike.SetActive(false);
		quadBike.SetActive(true);
		if(boostbool){
			boostEffectBuggi.SetActive(true);
		}
		currentPower = 45;
		bikeStatus = 1;
		StartCoroutine(cameraShake(0.15f,0.25f,1));
	}
	//QUAD BIKE IS DESTROYED
	void QuadBikeOff(){
		StartCoroutine("flash");
	}
	//called from otherScripts eg. boostScript
	public void camShakeFtn(float amount, float duration, float disableTime){
		StartCoroutine(cameraShake(amount, duration, disableTime));
	}
	IEnumerator cameraShake(float shakeAmount,float shakeDuration,float disableTime){
		// Starts the shake and ends it through the Invoke after disableTime; the coroutine's wait
		// has no effect on it.
		camShakeScript.shakeAmount = shakeAmount;
		camShakeScript.shakeDuration = shakeDuration;
		camShakeScript.enabled = true;
		Invoke("disablecamShake",disableTime);
		yield return new WaitForSeconds(0.1f);
	}
	void disablecamShake(){
		camShakeScript.enabled = false;
	}
	IEnumerator flash(){
		// Blinks the quad's first child off and on three times at 0.1 s steps, then brings back
		// the rider with status 0 and power 40.
		quadBike.transform.GetChild(0).gameObject.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		quadBike.transform.GetChild(0).gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		quadBike.transform.GetChild(0).gameObject.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		quadBike.transform.GetChild(0).gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		quadBike.transform.GetChild(0).gameObject.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		quadBike.transform.GetChild(0).gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		bikeStatus = 0;
		bike.SetActive(true);
		quadBike.SetActive(false);
		currentPower = 40;
		boostEffectBuggi.SetActive(false);
		yield return new WaitForSeconds(0.1f);
	}
}
