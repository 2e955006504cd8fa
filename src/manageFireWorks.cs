/*
 * Switches on the fireworks objects one by one every 0.35 seconds, starting at the second element
 * because index is incremented before use.
 */
using UnityEngine;
using System.Collections;

public class manageFireWorks : MonoBehaviour 
{
	public GameObject[] fireworks;
	int index;
	// Use this for initialization
	void Start ()
	{
		index = 0;
		StartCoroutine ("startFireworks");
	}
	
	IEnumerator startFireworks ()
	{
		while (true)
		{
			if(index < fireworks.Length - 1)
			{				
				index++;
				fireworks [index].SetActive (true);
			}
			yield return new WaitForSeconds (0.35f);
		}
	 
	}
}
