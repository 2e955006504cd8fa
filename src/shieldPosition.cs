/*
 * Keeps an effect attached to the bike in LateUpdate, after Update has run. On vehicle 5 it sits
 * 1.2 units ahead on z; otherwise it matches the bike's position. With isCoins false, it copies x,
 * y and z.
 */
using UnityEngine;

public class shieldPosition : MonoBehaviour {

	public Transform bike;
	private bool isCoins;
	private float distance;

	void Start () {
		distance = 0;
		if(PlayerPrefs.GetInt("vehicles") == 5){
			distance = 1.2f;
		}		
		isCoins = false;
		if(transform.name.Equals("coin collect Effect")){
		}
	}
	
	void LateUpdate () {
		if(isCoins){
			transform.position = new Vector3(transform.position.x, bike.position.y, bike.position.z + distance);
		}else{
			transform.position = new Vector3(bike.position.x, bike.position.y, bike.position.z + distance);
		}
	}
}
