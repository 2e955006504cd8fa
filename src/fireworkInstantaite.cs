/*
 * Spawns a fireworks copy at one fixed point every 0.75 seconds from each enable, in a loop with
 * no exit condition.
 */
using UnityEngine;
using System.Collections;

public class fireworkInstantaite : MonoBehaviour {

	public GameObject fireworks;

	Vector3 position;

	void OnEnable()
	{
		position = new Vector3(5.75f,-0.11f,1.59f);
			StartCoroutine("startFireworks");
	}
	IEnumerator startFireworks()
	{
		while(true)
		{
			Instantiate(fireworks,position,Quaternion.identity);
			yield return new WaitForSeconds(0.75f);
			
		}
		
	}

}
