/*
 * While the static moveToward flag is set, eases this object toward one of three boost UI slots
 * chosen by magnetScript.boostCounter (1 to 3).
 */
using UnityEngine;

public class moveTowardUI : MonoBehaviour 
{

	public static Transform target;
	public static bool moveToward;
	public Transform[] boostUI;
	/// <summary>
	/// Start fills this with each slot's first child, and it holds only three entries.
	/// </summary>
	public static Transform[] boostFG = new Transform[3];
	// Use this for initialization
	void Start () 
	{
		for (int i = 0; i < boostUI.Length; i++) {
			boostFG[i] = boostUI[i].GetChild(0).transform;
		}
		target = boostUI [0];
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(magnetScript.boostCounter == 1)
		{
			target = boostUI[0];

		}
		else if(magnetScript.boostCounter == 2)
		{
			target = boostUI[1];
				
		}
		else if(magnetScript.boostCounter == 3)
		{
			target = boostUI[2];
		
		}
		if (moveToward) 
		{
			// With a factor of 5 × deltaTime, each frame at 60 fps covers about 8% of the
			// remaining distance.
			transform.localPosition = Vector3.Lerp (transform.localPosition, target.localPosition, 5 * Time.deltaTime);
		}
	}
}
