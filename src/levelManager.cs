/*
 * Drives the player's level run from start to clear. Start places the checkpoint 3000 to 7000
 * units ahead by the saved Level, turns on cars from level 3, and shows the bicycle reward on
 * level 5. Update shows distance and progress each frame. Reaching the checkpoint locks controls
 * and walks the player toward target at 40 units per second until the LevelReward trigger. That
 * trigger plays stunts and the camera and bicycle animations, then fireworks, then
 * playerBikeControls.levelClearFtn.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelManager : MonoBehaviour {

public GameObject gamePlayPanel;
public Transform  checkPointGameObject;
float distance;
bool triggered;
public Transform  target;
bool rewardCollected;
public Transform  bicycle;
public GameObject  pickedEffect;
public GameObject  rewardEffect;
public Transform  mainCamera;
public AnimationClip  levelClearAnim;
public skateControls  skaterScript;
public GameObject  fireworks;
public GameObject  fireworks1;
public GameObject  rewardCycleUI;
public GameObject [] cars;
public Image  positionIndicatorIcon,positionIndicatorBar;
float  totalDistance;
float  playerDistance;
float  carUpdatedPosition;
float  imageTotalDistance;
public static int  distanceCovered;
public Text  distanceText;
public playerBikeControls  playerScript;
public AudioClip  rewardSound;
void Start () {
	distanceCovered = 0;
	
	imageTotalDistance = 271.3f;
	rewardCollected = false;
	 bicycle.gameObject.SetActive(false);
	rewardEffect.SetActive(false);
	if(PlayerPrefs.GetInt("Level") == 1){
		checkPointGameObject.position = new Vector3(checkPointGameObject.position.x,checkPointGameObject.position.y,transform.position.z+3000) ;
		totalDistance = 3000;}
	if(PlayerPrefs.GetInt("Level") == 2)	{
		checkPointGameObject.position = new Vector3(checkPointGameObject.position.x,checkPointGameObject.position.y,transform.position.z+4000) ;
		totalDistance = 4000;}
	if(PlayerPrefs.GetInt("Level") == 3)	{
		checkPointGameObject.position = new Vector3(checkPointGameObject.position.x,checkPointGameObject.position.y,transform.position.z+5000) ;
		totalDistance = 5000;}
	if(PlayerPrefs.GetInt("Level")  == 4)	{
		checkPointGameObject.position = new Vector3(checkPointGameObject.position.x,checkPointGameObject.position.y,transform.position.z+6000) ;
		totalDistance = 6000;}
	if(PlayerPrefs.GetInt("Level")  == 5)	{
		checkPointGameObject.position = new Vector3(checkPointGameObject.position.x,checkPointGameObject.position.y,transform.position.z+7000) ;
		totalDistance = 7000;
		 bicycle.gameObject.SetActive(true);
		rewardEffect.SetActive(true);}
	
	
	
	if(PlayerPrefs.GetInt("Level") >=3)
	{
		foreach(GameObject car in  cars)
		car.SetActive(true);
	}
	
	
	 // Removing 75 shortens the bar's full length. A Level outside 1 to 5 leaves the checkpoint
	 // where it is and totalDistance at -75.
	 totalDistance-= 75;
}

void Update () {
	
	distance = (checkPointGameObject.transform.position.z)-transform.position.z;
	
	
	playerDistance = -150 + transform.position.z;
	distanceCovered = (int)(-100 + transform.position.z);
	distanceText.text = distanceCovered.ToString();
	// Example for level 1 (totalDistance 2925): at z 1612.5, playerDistance is 1462.5, so the bar
	// fills to 0.5 and the icon sits at x 1462.5 × 271.3 / 2925 − 134 = 1.65.
	positionIndicatorBar.fillAmount = playerDistance/totalDistance;
	carUpdatedPosition = playerDistance * imageTotalDistance / totalDistance;
	positionIndicatorIcon.transform.localPosition = new Vector3(carUpdatedPosition-134,positionIndicatorIcon.transform.localPosition.y,positionIndicatorIcon.transform.localPosition.z);
	// Passing the checkpoint by a unit starts the walk to target just as its trigger does. The
	// second test keeps the walk going every frame until the reward is collected.
	if(distance <= -1.0f && !triggered)
	{
		 playerBikeControls.disableControls = true;
		triggered = true;
		transform.position = Vector3.MoveTowards(transform.position,target.position,40*Time.deltaTime);
	}
	if( triggered && ! rewardCollected )
		transform.position = Vector3.MoveTowards(transform.position,target.position,40*Time.deltaTime);	
}
void OnTriggerEnter(Collider col)
{
	if(col.tag.Equals("CheckPoint")  )
	{
		 playerBikeControls.disableControls = true;
		playerScript.turnAllEffectsOff();
		triggered = true;
		transform.position = Vector3.MoveTowards(transform.position,target.position,40*Time.deltaTime);
		// Vehicle 2 hands the finish to the skater script and vehicle 4 to a stunt on the player's
		// own controls; other vehicles get neither.
		if(PlayerPrefs.GetInt("vehicles") == 2)
		{
		skaterScript.levelClearFtn();
		}
		else if(PlayerPrefs.GetInt("vehicles") == 4)
		{
		    transform.GetComponent<playerBikeControls>().performStunt();
		}
	 	gamePlayPanel.SetActive(false);
	}
	if(col.tag.Equals("LevelReward") )
	{
		
		rewardEffect.SetActive(false);
		rewardCollected = true;
		// The pick effect and sound play only on level 5 when rewardManagement allows it; the rest
		// of the clear sequence runs on every level.
		if(PlayerPrefs.GetInt("Level") == 5 && rewardManagement.showRewardEffect)
		{
		pickedEffect.SetActive(true);
		audio.PlayOneShot(rewardSound);
		}
		 playerBikeControls.levelClear = true;
		if(PlayerPrefs.GetInt("vehicles") == 2)
		{
		skaterScript.performStunt();
		}
		else if(PlayerPrefs.GetInt("vehicles") == 4)
		{
		    transform.GetComponent<playerBikeControls>().performStunt1();
		}
		mainCamera.animation.Play(levelClearAnim.name,PlayMode.StopAtEnd);
		bicycle.animation.Play("bicycle reward collection",PlayMode.StopAtEnd);
		// Fireworks start halfway through the camera clip, and levelClearFtn follows two seconds
		// after that.
		Invoke("showFireworks",levelClearAnim.length * 0.5f);
	}
}	
void showFireworks(){

	fireworks.SetActive(true);
	Invoke("levelClearFtn",2.0f);
}
void levelClearFtn(){
	transform.GetComponent<playerBikeControls>().levelClearFtn();
}
}
