/*
 * Handles one pickup, acting as magnet, boost or shield by its flags, and recycles it down the
 * road. On the player's touch it plays a sound and turns on its power. 0.6 seconds later it moves
 * itself distance units ahead into a random one of five lanes, and it is also recycled once the
 * player is 50 units past. A recycled pickup beyond the checkpoint and over 120 units ahead of the
 * player is deactivated.
 */
using UnityEngine;

public class magnetScript : MonoBehaviour {

	public playerBikeControls playerBikeScript;
	public GameObject magnetEffect;
	public static bool magnetOn;
	public Transform player;
	public AudioClip audioSound;
	public GameObject pickEffect;
	public GameObject pickUI;
	bool once;
	public bool boostPickup;
	public bool magnetPickup;
	public bool shieldPickup;
	/// <summary>
	/// Shared by every pickup instance, so boosts from different objects add up toward the third.
	/// </summary>
	public static int boostCounter;
	Transform checkPoint;
	public float distance;
	float[] xAxisLanes = new float[5];
	void Start () {
		checkPoint = GameObject.FindGameObjectWithTag("CheckPoint").transform;
		
		xAxisLanes[0] = -6.09f;
		xAxisLanes[1] = -3.25f;
		xAxisLanes[2] = 0.16f;
		xAxisLanes[3] = 3.13f;
		xAxisLanes[4] = 6.02f;

		once = true;
		magnetOn = false;
		boostCounter = 0;
	}
	void Update () {
		if(transform.position.z - player.position.z<= -50.0f)
		{
			effectOff();
		}
		
	}
	void reset() {
		once = true;
	}
	void turnOffPlayerEffects() {
		magnetEffect.SetActive(false);
	}
	void magnetOff() {
		magnetOn = false;
	}
	void effectOff() {	
		pickEffect.SetActive(false);
 		
		// Random.Range with int bounds excludes 5, so the index stays within xAxisLanes.
		int laneRandom = Random.Range(0,5);
			transform.position = new Vector3(xAxisLanes[laneRandom],transform.position.y,transform.position.z+distance);
			if(transform.position.z > checkPoint.position.z)
			{
				if(transform.position.z > player.transform.position.z + 120.0f)
				{
					gameObject.SetActive(false);
				}
		}
	}
	public void magnetOnFtn()
	{
		magnetOn = true;
		magnetEffect.SetActive(true);
		Invoke("turnOffPlayerEffects",15.0f);
		Invoke("reset",15.0f);
		Invoke("magnetOff",15.0f);
	}
	public void shieldOnFtn()
	{
		magnetEffect.SetActive(true);
		playerBikeControls.shieldOn = true;
		Invoke("turnOffPlayerEffects",15.0f);
		Invoke("shieldOff",15.0f);
	}
	void OnTriggerEnter(Collider col)
	{
		
		if(col.gameObject.tag.Equals("Player") && once)
		{
		
			player.audio.PlayOneShot(audioSound);
			once = false;
			
			Invoke("effectOff",0.6f);
			Invoke("reset",3.0f);
			if(magnetPickup){
				pickEffect.SetActive(true);
				magnetOnFtn();}
			else if(boostPickup){
				// Example: a boost at z 500 moves to z 900 after 0.6 seconds. The third boost sets
				// 1600 instead, moving it to z 2100, and fires boostFtn.
				distance = 400;
				pickUI.transform.position =  Camera.main.WorldToScreenPoint(transform.position);
				pickUI.SetActive(true);
				moveTowardUI.moveToward = true;
				Invoke("pickUpOff",1.5f);
				boostCounter++;
				pickEffect.SetActive(true);
				if(boostCounter >=3 ){
				distance = 1600;
				playerBikeScript.boostFtn();
				}
				}
				else if(shieldPickup)
				{
				pickEffect.SetActive(true);
				shieldOnFtn();
				}
		}
	}
	void shieldOff()
	{
		playerBikeControls.shieldOn = false;
	}
	void pickUpOff()
	{
		pickUI.SetActive(false);
		moveTowardUI.moveToward =false;
		moveTowardUI.target.GetChild(0).gameObject.SetActive(true);
		if(boostCounter >=3 )
			boostCounter=0;
	}
	
}
