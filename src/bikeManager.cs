/*
 * Runs a showroom of three models for one vehicle type. As counter goes 1, 2, 3, the models
 * bike[1], bike[2] and bike[0] are shown in turn: each slides in from previousPositions, stops at
 * positions and leaves towards nextPositions. showNext and showPrevious only set flags and
 * starting places, and Update moves the models one step per frame. When a model arrives, the
 * arrival code plays its brake clip, fills the spec bars and price, and shows the panels.
 * Ownership comes from PlayerPrefs keys made of the model name plus Purchased holding "true"; it
 * picks the buy or play button and is passed to vm.selectedVehicle.
 */
using UnityEngine;
using UnityEngine.UI;

public class bikeManager : MonoBehaviour {

public Transform playPanel;
public Transform[] vehicles;
public bool isbike,isCar,isQuadbike,isBicycle,isSkate;
public Transform specsPanel;
public GameObject nextBtn,prevBtn;
public Transform[] bike;
public Vector3[] positions;
public Vector3[] nextPositions,previousPositions;
public float  speed;
public Image[] specs;
public Text title,price;
/// <summary>
/// Index of the shown model, kept in 1..3, where 1 is bike[1], 2 is bike[2] and 3 is bike[0].
/// </summary>
private int counter;
/// <summary>
/// Input gate for showNext and showPrevious. Each accepted click clears it and resetBool sets it
/// again one second later, so clicks made during a slide are ignored.
/// </summary>
private bool getClick;
/// <summary>
/// Slide requests: moveTowardCurrent and previousMoveCurrent move the incoming model, while
/// moveTowardNext and previousMoveNext move the outgoing one.
/// </summary>
private bool moveTowardCurrent=false,moveTowardNext=false,previousMoveCurrent,previousMoveNext;
public string titleString;
public int priceValue;
public float[] specsValues;
private bool startBike=false;
private Transform currentVehicle;
private bool changeVehicleType;
public vehicleManager vm;
/// <summary>
/// Set when an arrival shows the panels, so changeVehicle hides them only when they are up.
/// </summary>
bool playHide;

public GameObject buyBtn,playBtn;
string currentName;

void Awake(){
	// The blue bike's purchased key is written as true on every load, so that model always counts
	// as owned.
	PlayerPrefs.SetString("blueBikePurchased","true");
	PlayerPrefs.Save();
}

void OnEnable(){

	startFtn();
}


public void startFtn(){
	rotatemenuWheel.rotate = true;
	prevBtn.SetActive(false);
	nextBtn.SetActive(true);

	currentName=bike[1].name+"Purchased";
	vm.selectedVehicle=currentName;
	if(PlayerPrefs.GetString(currentName).Equals("true")){
		buyBtn.SetActive(false);
		playBtn.SetActive(true);
	}else{
		buyBtn.SetActive(true);
		playBtn.SetActive(false);
	}
	    		// All three models start parked at previousPositions[0], and startBikeFtn then
	    		// slides bike[1] in from there.
	    		bike[1].position=previousPositions[0];
			bike[0].position=previousPositions[0];
			bike[2].position=previousPositions[0];
			currentVehicle=bike[1].transform;
			moveTowardCurrent=moveTowardNext=previousMoveCurrent=previousMoveNext=false;
			changeVehicleType=false;
		if(isBicycle || isSkate){
			// A speed of -1 with time set to the clip length makes brake play backwards from its
			// end, for bicycles and skates only.
			bike[0].animation["brake"].speed=-1;
			bike[0].animation["brake"].time=bike[0].animation["brake"].length;

			bike[1].animation["brake"].speed=-1;
			bike[1].animation["brake"].time= bike[1].animation["brake"].length;

			bike[2].animation["brake"].speed=-1;
			bike[2].animation["brake"].time=bike[2].animation["brake"].length;

		}
		if(isSkate){
		bike[0].animation["skate"].wrapMode=WrapMode.Loop;
		bike[1].animation["skate"].wrapMode=WrapMode.Loop;
		bike[2].animation["skate"].wrapMode=WrapMode.Loop;
		bike[0].animation["skate"].speed=1.5f;
		bike[1].animation["skate"].speed=1.5f;
		bike[2].animation["skate"].speed=1.5f;



		}


			// This call takes only one frame's step, and Update finishes the slide. Clicks stay
			// locked until resetBool fires one second later.
			counter=1;
			getClick=true;
			startBike=true;
			startBikeFtn();
			getClick=false;
			Invoke("resetBool",1);
		
}


/// <summary>
/// Starts the exit of the shown model. nextBtnClicked, run from Update, then slides currentVehicle
/// out and hands over to vm.showNext. Nothing happens while this object is inactive.
/// </summary>
public void changeVehicle(){
	if(gameObject.activeSelf){
		changeVehicleType=true;
		if(playHide){
		specsPanel.animation.Play("specs hide",PlayMode.StopAll);
		playPanel.animation.Play("play hide",PlayMode.StopAll);
		playHide=false;
		}
			rotatemenuWheel.rotate = true;


			if(isSkate){
				currentVehicle.animation.Play("skate",PlayMode.StopAll);
			}else{
				currentVehicle.animation.Play("race",PlayMode.StopAll);
			}
	}
}


void nextBtnClicked(){
	if(changeVehicleType){
	if(gameObject.activeSelf){
		rotatemenuWheel.rotate = true;
			// Moves at a fixed 500 units per second, independent of the speed field.
			currentVehicle.position=Vector3.MoveTowards(currentVehicle.position,nextPositions[0],500*Time.deltaTime);
			if(currentVehicle.position == nextPositions[0]){
			changeVehicleType=false;
				vm.showNext();

			}
	}
}
}
	
void startBikeFtn(){

		title.text=titleString;
		if(startBike){

			bike[1].position=Vector3.MoveTowards(bike[1].position,positions[1],speed*Time.deltaTime);
			// MoveTowards returns the target exactly once the remaining distance fits in one step,
			// so this equality test does fire.
			if(bike[1].position == positions[1]){
				rotatemenuWheel.rotate = false;
				startBike=false;
				bike[1].animation.Play("brake",PlayMode.StopAll);


				price.text=priceValue.ToString();
				specs[0].fillAmount=specsValues[0];
				specs[1].fillAmount=specsValues[1];
				specs[2].fillAmount=specsValues[2];
				// On arrival the panels appear only if the saved vehicleName contains this
				// object's name, ignoring case, and playHide records that they did.
				if(PlayerPrefs.GetString("vehicleName").ToLower().Contains(this.transform.name.ToLower())){
					specsPanel.animation.Play("specs show",PlayMode.StopAll);
					playPanel.animation.Play("play show",PlayMode.StopAll);
					playHide=true;
				}
				currentVehicle=bike[1].transform;
		}
	}

}

void resetBool(){
			getClick=true;
}


public void showNext(){
	if(getClick){
		if (gameObject.activeSelf) {
		// counter is capped at 3, and at 3 the next button hides because bike[0] is the last
		// model.
		if(counter<3){
							counter++;
			}
		if(counter>=3){

			nextBtn.SetActive(false);
		}
		prevBtn.SetActive(true);

			if(counter==2){
			// At counter 2, bike[2] enters from previousPositions[0]; at counter 3, bike[0] enters
			// from previousPositions[1].
			bike[2].position=previousPositions[0];
			currentName=bike[2].name+"Purchased";
			}else 	if(counter==3){
			bike[0].position=previousPositions[1];
			currentName=bike[0].name+"Purchased";

			}
		if(isSkate){
			bike[0].animation.Play("skate",PlayMode.StopAll);
			bike[1].animation.Play("skate",PlayMode.StopAll);
			bike[2].animation.Play("skate",PlayMode.StopAll);
		}else{
		bike[0].animation.Play("race",PlayMode.StopAll);
		bike[1].animation.Play("race",PlayMode.StopAll);
		bike[2].animation.Play("race",PlayMode.StopAll);
		}
		vm.selectedVehicle=currentName;
		if(PlayerPrefs.GetString(currentName).Equals("true")){
		buyBtn.SetActive(false);
		playBtn.SetActive(true);
		}else{
		buyBtn.SetActive(true);
		playBtn.SetActive(false);
		}

		moveTowardCurrent=true;
		moveTowardNext=true;
		getClick=false;
			// Cancelling first leaves at most one pending resetBool, so the one-second lock always
			// counts from the latest click.
			CancelInvoke("resetBool");
		Invoke("resetBool",1);
		rotatemenuWheel.rotate = true;
		specsPanel.animation.Play("specs hide",PlayMode.StopAll);
		playPanel.animation.Play("play hide",PlayMode.StopAll);
		}
	}
}
public void showPrevious(){

	if(getClick){

	if (gameObject.activeSelf) {
		// counter stops at 1, and at 1 the previous button hides.
		if(counter >1){
			counter--;
		}

		if(counter <=1){
			prevBtn.SetActive(false);
		}
		nextBtn.SetActive(true);
 		if(counter==1){
 		// Going back, the returning model re-enters from previousPositions[1].
 		bike[1].position=previousPositions[1];
		currentName=bike[1].name+"Purchased";

 		}else if(counter==2){
 		bike[2].position=previousPositions[1];
		currentName=bike[2].name+"Purchased";

 		}
		vm.selectedVehicle=currentName;
		print("simpleName: "+ currentName + "  "+vm.selectedVehicle );
		if(PlayerPrefs.GetString(currentName).Equals("true")){
		buyBtn.SetActive(false);
		playBtn.SetActive(true);
		}else{
		buyBtn.SetActive(true);
		playBtn.SetActive(false);
		}

		if(isSkate){
			bike[0].animation.Play("skate",PlayMode.StopAll);
			bike[1].animation.Play("skate",PlayMode.StopAll);
			bike[2].animation.Play("skate",PlayMode.StopAll);
		}else{
		bike[0].animation.Play("race",PlayMode.StopAll);
		bike[1].animation.Play("race",PlayMode.StopAll);
		bike[2].animation.Play("race",PlayMode.StopAll);
		}


				previousMoveCurrent=true;
				previousMoveNext=true;
				getClick=false;
			CancelInvoke("resetBool");
			Invoke("resetBool",1);
			rotatemenuWheel.rotate = true;
					specsPanel.animation.Play("specs hide",PlayMode.StopAll);
					playPanel.animation.Play("play hide",PlayMode.StopAll);

		}
}
}
/// <summary>
/// All four movers run every frame, and each does nothing unless its flags are set and counter
/// matches.
/// </summary>
void Update(){
	startBikeFtn();
	setBikePositions();
	previoussetBikePositions();
	nextBtnClicked();

}

/// <summary>
/// Backward slides: at counter 1, bike[1] returns to positions[1] while bike[2] leaves for
/// nextPositions[0]. At counter 2, bike[2] returns to positions[0] while bike[0] leaves.
/// </summary>
void previoussetBikePositions(){
	if(counter ==1){
		if(previousMoveCurrent){

				bike[1].position=Vector3.MoveTowards(bike[1].position,positions[1],speed*Time.deltaTime);
				if(bike[1].position == positions[1]){
				rotatemenuWheel.rotate = false;
				previousMoveCurrent=false;
				bike[1].animation.Play("brake",PlayMode.StopAll);

				specs[0].fillAmount=specsValues[0];
				specs[1].fillAmount=specsValues[1];
				specs[2].fillAmount=specsValues[2];
				price.text=priceValue.ToString();
				// These arrivals show the panels without the vehicleName test that startBikeFtn
				// applies.
				specsPanel.animation.Play("specs show",PlayMode.StopAll);
				playPanel.animation.Play("play show",PlayMode.StopAll);
				playHide=true;
				currentVehicle=bike[1].transform;
				}
		}
				if(previousMoveNext){
				bike[2].position=Vector3.MoveTowards(bike[2].position,nextPositions[0],speed*Time.deltaTime);
				if(bike[2].position == nextPositions[0]){
				previousMoveNext=false;
				}
				}

	}else if(counter ==2){
		if(previousMoveCurrent){
			bike[2].position=Vector3.MoveTowards(bike[2].position,positions[0],speed*Time.deltaTime);
			if(bike[2].position == positions[0]){
				rotatemenuWheel.rotate = false;
				previousMoveCurrent=false;
				bike[2].animation.Play("brake",PlayMode.StopAll);

				// The second model's bars are the base values plus 0.05, 0.1 and 0.05, and its
				// price is priceValue + 2000, so a base of 5000 shows 7000.
				specs[0].fillAmount=specsValues[0]+0.05f;
				specs[1].fillAmount=specsValues[1]+0.1f;
				specs[2].fillAmount=specsValues[2]+0.05f;
				price.text=(priceValue+2000).ToString();
				specsPanel.animation.Play("specs show",PlayMode.StopAll);
				playPanel.animation.Play("play show",PlayMode.StopAll);
				playHide=true;
				currentVehicle=bike[2].transform;
				}
		}
				if(previousMoveNext){
			bike[0].position=Vector3.MoveTowards(bike[0].position,nextPositions[0],speed*Time.deltaTime);
			if(bike[0].position == nextPositions[0]){
				previousMoveNext=false;
				}
			}

	}
}

/// <summary>
/// Forward slides: at counter 2, bike[2] comes in to positions[0] while bike[1] leaves for
/// nextPositions[1]. At counter 3, bike[0] comes in while bike[2] leaves.
/// </summary>
void setBikePositions(){
		if(counter == 2){

			if(moveTowardCurrent){

			// bike[0] is held at previousPositions[0] on every frame of this slide, which keeps
			// the third model off stage.
			bike[0].position=previousPositions[0];

			bike[2].position=Vector3.MoveTowards(bike[2].position,positions[0],speed*Time.deltaTime);
			if(bike[2].position == positions[0]){
				rotatemenuWheel.rotate = false;
				moveTowardCurrent=false;
				bike[2].animation.Play("brake",PlayMode.StopAll);

				specs[0].fillAmount=specsValues[0]+0.05f;
				specs[1].fillAmount=specsValues[1]+0.1f;
				specs[2].fillAmount=specsValues[2]+0.05f;
				price.text=(priceValue+2000).ToString();
				specsPanel.animation.Play("specs show",PlayMode.StopAll);
				playPanel.animation.Play("play show",PlayMode.StopAll);
				playHide=true;
				currentVehicle=bike[2].transform;
				}
			}
			if(moveTowardNext){
			bike[1].position=Vector3.MoveTowards(bike[1].position,nextPositions[1],speed*Time.deltaTime);
			if(bike[1].position == nextPositions[1]){
				moveTowardNext=false;
				}
			}
		}else if(counter ==3){
			if(moveTowardCurrent){
			// bike[1] is parked at previousPositions[1], the place showPrevious brings it back in
			// from.
			bike[1].position=previousPositions[1];
			bike[0].position=Vector3.MoveTowards(bike[0].position,positions[0],speed*Time.deltaTime);
			if(bike[0].position == positions[0]){
				rotatemenuWheel.rotate = false;
				moveTowardCurrent=false;
				bike[0].animation.Play("brake",PlayMode.StopAll);

				// The third model's bars are the base values plus 0.2, 0.2 and 0.1, and its price
				// is priceValue + 4000.
				specs[0].fillAmount=specsValues[0]+0.2f;
				specs[1].fillAmount=specsValues[1]+0.2f;
				specs[2].fillAmount=specsValues[2]+0.1f;
				price.text=(priceValue+4000).ToString();
				specsPanel.animation.Play("specs show",PlayMode.StopAll);
				playPanel.animation.Play("play show",PlayMode.StopAll);
				playHide=true;
				currentVehicle=bike[0].transform;
				}
			}

			if(moveTowardNext){
			bike[2].position=Vector3.MoveTowards(bike[2].position,nextPositions[1],speed*Time.deltaTime);
			if(bike[2].position == nextPositions[1]){
				moveTowardNext=false;
				}
			}
		}

}
}
