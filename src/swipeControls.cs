/*
 * Moves the rider across five lanes, numbered 1 to 5 and starting in lane 3, by playing a clip
 * chosen by the destination lane. The move flag blocks any new swipe until resetBool runs 0.4 s
 * after the last accepted one. Two helper methods ease the rider's roll and yaw toward a lean or
 * back upright by a fraction of the way per call, so they are meant to be called every frame.
 */
using UnityEngine;

public class swipeControls : MonoBehaviour {
	int counter;
	public  AnimationClip rightToward4;
	public   AnimationClip rightToward5;
	public   AnimationClip rightToward3;
	public   AnimationClip rightToward2;
	public   AnimationClip leftToward1;
	public   AnimationClip leftToward2;
	public   AnimationClip leftToward3;
	public   AnimationClip leftToward4;
	public Transform childPlayer;
	bool move;
	// Use this for initialization
	void Start () 
	{
		counter = 3;
		move = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	/// <summary>
	/// Clips are keyed by the lane reached: a right swipe from lane 3 plays rightToward4. In lane 5
	/// the call is ignored.
	/// </summary>
	public void moveRightFtn()
	{
		if(counter != 5 &&  move == true )
		{
			move = false;
			Invoke("resetBool", 0.4f);
			if(counter < 5)
			{
			  counter++;
			}
			if(counter == 2)
			{
				childPlayer.animation.Play(rightToward2.name, PlayMode.StopAll);
			}
			else if(counter == 3)
			{
				childPlayer.animation.Play(rightToward3.name, PlayMode.StopAll);
			}
			else if(counter == 4)
			{
				childPlayer.animation.Play(rightToward4.name, PlayMode.StopAll);
			}
			else if(counter == 5)
			{
				childPlayer.animation.Play(rightToward5.name, PlayMode.StopAll);
			}
		}
		
	}
	
	/// <summary>
	/// Mirrors moveRightFtn: a left swipe from lane 2 reaches lane 1 and plays leftToward1. In lane
	/// 1 the call is ignored.
	/// </summary>
	public void moveLeftFtn()
	{
		if(counter != 1  && move==true)
		{
			move = false;
			Invoke("resetBool", 0.4f);
			if(counter >= 2 )
			{
			  counter--;
			}
			if(counter == 1)
			{
				childPlayer.animation.Play(leftToward1.name, PlayMode.StopAll);
			}
			else if(counter == 2)
			{
				childPlayer.animation.Play(leftToward2.name, PlayMode.StopAll);
			}
			else if(counter == 3)
			{
				childPlayer.animation.Play(leftToward3.name, PlayMode.StopAll);
			}
			else if(counter == 4)
			{
				childPlayer.animation.Play(leftToward4.name, PlayMode.StopAll);
			}
		}
	}
	
	
	
	void resetBool()
	{
		move = true;
	}
	
	public void laneChangeFtn()
	{
		// Each call moves the roll a fraction 8*deltaTime of the way toward -15 degrees. The yaw
		// starts from this component's own transform and eases toward 15 degrees.
		childPlayer.localEulerAngles=new Vector3(childPlayer.localEulerAngles.x,childPlayer.localEulerAngles.y,  Mathf.LerpAngle(childPlayer.localEulerAngles.z, -15,8*Time.deltaTime) );
		childPlayer.transform.localEulerAngles =  new Vector3(childPlayer.localEulerAngles.x, Mathf.LerpAngle(transform.localEulerAngles.y, 15, 5*Time.deltaTime), childPlayer.localEulerAngles.z);	
	}
	
	public void laneChangeEndFtn()
	{
		childPlayer.localEulerAngles=new Vector3(childPlayer.localEulerAngles.x,childPlayer.localEulerAngles.y,  Mathf.LerpAngle(childPlayer.localEulerAngles.z, 0,8*Time.deltaTime) );
		childPlayer.transform.localEulerAngles =  new Vector3(childPlayer.localEulerAngles.x, Mathf.LerpAngle(transform.localEulerAngles.y, 0, 5*Time.deltaTime), childPlayer.localEulerAngles.z);	
	}
}
