/*
 * Recycles a block of traffic by jumping it forward when resetTrigger reports the player, at most
 * once every 3 s.
 */
using UnityEngine;
using System.Collections.Generic;

public class resetTraffic : MonoBehaviour {

	private bool resetOnce;
	private int totalChilds;
	public Transform[] dosers;
	public List<Transform> collidedChild= new List<Transform>();
	// Use this for initialization
	void Start () {
		resetOnce = true;
		// Leaves the last child out of the score loop below, so every child before it must carry
		// TrafficControl.
		totalChilds = transform.childCount - 1;
	}

	public void resetChild(){
		if(resetOnce){
			resetOnce = false;
			Invoke("changeBool", 3f);

			// Vehicle values below 3 jump 1700 units forward; all others jump 1390.
			if(PlayerPrefs.GetInt("vehicles") < 3){
				transform.position += new Vector3(0, 0, 1700);
			}else{
				transform.position += new Vector3(0, 0, 1390);
			}				
			for(int i = 0; i < collidedChild.Count; i++){
				collidedChild[i].GetComponent<TrafficControl>().reset();
			}

			
			for(int i = 0; i < dosers.Length; i++){
				// Re-enables the box colliders on children 1 and 2 of each doser; collidedChild is
				// emptied after its cars are reset.
				dosers[i].GetChild(1).GetComponent<BoxCollider>().enabled = true;
				dosers[i].GetChild(2).GetComponent<BoxCollider>().enabled = true;
			}
			collidedChild.Clear();

		}

		// Runs on every call, even while the 3 s lock is active.
		for(int i = 0; i < totalChilds; i++){
			transform.GetChild(i).GetComponent<TrafficControl>().updateScore = true;
		}

	}

	void changeBool(){
		resetOnce = true;
	}
}
