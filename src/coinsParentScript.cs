/*
 * Moves a row of coins forward once the race starts, and recycles it 400 units ahead once the
 * player is 50 units past it.
 */
using UnityEngine;

public class coinsParentScript : MonoBehaviour {

public bool resetChild;
public Transform player;
public float[] Ranges;
float xValue=0;


void Update () {
	if(playerBikeControls.startRace){
		transform.position+=new Vector3(0,0,8.5f*Time.deltaTime);
		}
	if(transform.position.z +50 < player.position.z){
		resetChild=true;
		// Integer Random.Range(0,5) yields 0 to 4, so only the first five Ranges are used as the
		// new x.
		xValue=Ranges[Random.Range(0,5)];
			transform.position+=new Vector3(0,0,400);
			transform.position=new Vector3(xValue,transform.position.y,transform.position.z);
		Invoke("resetOff",1);
	}
}

void resetOff(){

	resetChild=false;
}
}
