using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class spinAnimation : MonoBehaviour {
	public Image spin;
	public Sprite[] sprites;
	
	int index;
	// Use this for initialization
	void OnEnable () 
	{
		index = 0;
		StartCoroutine("startSpin");
	}
	
	IEnumerator startSpin()
	{
		while (true) 
		{
			index++;
			
			if (index >= sprites.Length) 
			{
				index = 0;
			}
			spin.sprite = sprites[index];
			
			yield return new WaitForSeconds(0.05f);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
