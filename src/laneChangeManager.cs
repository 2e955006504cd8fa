/*
 * Moves the player between five lanes from held left and right buttons. A press starts a coroutine
 * that steps counter one lane every 0.15 seconds and sets the target x in xPosition. Each frame
 * that controls are allowed, Update eases the player toward that x and tilts childPlayer with
 * angles chosen by bikeStatus. The end functions stop the coroutine and play the button animation
 * backwards. laneChangeOnRampCollision pushes the player back one lane, against its last step.
 */
using UnityEngine;
using System.Collections;

public class laneChangeManager : MonoBehaviour {

	public Transform childPlayer; 
	bool changingLeftLane;
	bool changingRightLane;
	public Transform player;
	/// <summary>
	/// Current lane, 1 to 5, mapping to x -6.5, -3.5, 0, 3.25 and 6.0; it starts at 3, the centre.
	/// </summary>
	int counter;
	float xPosition;
	public Transform leftButton;
	public Transform rightButton;
	public AnimationClip resizeBtn;
	bool collided;
	/// <summary>
	/// Lane before the last step; lower than counter means the last step went right. It equals
	/// counter at start, so a ramp hit before any step pushes right.
	/// </summary>
	int previousLane;
	void Start () {
		counter = 3;
		previousLane = 3;
		collided = false;
	}
	
	void Update () {
		if(!playerBikeControls.disableControls &&!playerBikeControls.timeOver && !playerBikeControls.isdead)
		{
			if(playerBikeControls.bikeStatus==0)
			checkForLaneChange(-15.0f,10.0f,15.0f,-10.0f);
			else if(playerBikeControls.bikeStatus==1)
			checkForLaneChange(-15.0f,1.0f,15.0f,-1.0f);
			
		}
		else{
			rightLaneEndFtn();
			leftLaneEndFtn();
		}
	}
	/// <summary>
	/// While a change runs, x is lerped at rate 5 toward xPosition with the child tilted. Once x is
	/// at or past the target, it is snapped there and the tilt eases to zero. With no change
	/// running, x drifts toward xPosition at the slower rate of 3.
	/// </summary>
	void checkForLaneChange(float leftYangle,float leftZangle,float rightYangle,float rightZangle)
	{
		if(changingLeftLane)
		{
			
			if( transform.position .x > xPosition)
			{
				childPlayer.localEulerAngles = new Vector3(0,Mathf.LerpAngle(childPlayer.localEulerAngles.y, leftYangle,5.0f * Time.deltaTime),Mathf.LerpAngle(childPlayer.localEulerAngles.z, leftZangle,2.0f * Time.deltaTime));
				transform.position = new Vector3(Mathf.Lerp(transform.position.x,xPosition,5.0f*Time.deltaTime) ,transform.position.y,transform.position.z);
			}
			else
			{
			   childPlayer.localEulerAngles = new Vector3(0,Mathf.LerpAngle(childPlayer.localEulerAngles.y, 0,8.0f * Time.deltaTime),Mathf.LerpAngle(childPlayer.localEulerAngles.z, 0,8.0f * Time.deltaTime));
				transform.position = new Vector3(xPosition ,transform.position.y,transform.position.z);
			}

		}
		else if(changingRightLane)
		{
			if( transform.position .x < xPosition)
			{
				
				childPlayer.localEulerAngles = new Vector3(0,Mathf.LerpAngle(childPlayer.localEulerAngles.y, rightYangle,5.0f * Time.deltaTime),Mathf.LerpAngle(childPlayer.localEulerAngles.z, rightZangle,2.0f * Time.deltaTime));
				transform.position = new Vector3(Mathf.Lerp(transform.position.x,xPosition,5.0f*Time.deltaTime) ,transform.position.y,transform.position.z);
			}
			else
			{
				childPlayer.localEulerAngles = new Vector3(0,Mathf.LerpAngle(childPlayer.localEulerAngles.y, 0,8.0f * Time.deltaTime),Mathf.LerpAngle(childPlayer.localEulerAngles.z, 0,8.0f * Time.deltaTime));
				transform.position = new Vector3(xPosition ,transform.position.y,transform.position.z);
				
			}
		}
		else
		{
			transform.position = new Vector3(Mathf.Lerp(transform.position.x,xPosition,3.0f*Time.deltaTime) ,transform.position.y,transform.position.z);
			if(childPlayer.localPosition.x > xPosition - 0.05f|| childPlayer.localPosition.x <  xPosition  +0.05f)
			{
			childPlayer.localEulerAngles = new Vector3(0,Mathf.LerpAngle(childPlayer.localEulerAngles.y, 0,8.0f * Time.deltaTime),Mathf.LerpAngle(childPlayer.localEulerAngles.z, 0,8.0f * Time.deltaTime));
			}
			
		}
	}
	/// <summary>
	/// Picks the lane boundary on the side opposite the last step and starts a 0.4-second change
	/// toward it. Example: after a right step (previousLane 3, counter 4), x at 1.2 gives xPosition
	/// 0 and counter 3, moving left; after a left step, the same x gives 3.25 and counter 4. Beyond
	/// the outer lane (x at or below -6.5 when pushing left, at or above 6.0 when pushing right),
	/// xPosition stays the current x.
	/// </summary>
	public void laneChangeOnRampCollision()
	{
		
		collided = true;
		rightLaneEndFtn();
		leftLaneEndFtn();
		xPosition = transform.position.x;
		if(previousLane<counter)
		{
			if(transform.position.x>3.25f)
			{
				xPosition = 3.25f;
				counter = 4;
			}
			else if(transform.position.x>0.0f)
			{
					 xPosition = 0.0f;
					 counter = 3;
			}
			else if(transform.position.x>-3.5f)
			{
				xPosition = -3.5f;
			    counter = 2;
			}
			else if(transform.position.x> -6.5f)
			{
				xPosition = -6.5f;
				counter =1;
			}
				
			rightLaneEndFtn();
	         collided = false;  
	    	changingLeftLane =true;
			CancelInvoke("leftLaneEndFtn");
			Invoke("leftLaneEndFtn",0.4f);


		}
		else{
		if(transform.position.x<-6.5f)
			{
				counter=1;
				xPosition = -6.5f;
			}
		else if(transform.position.x < -3.5f)
			{
				counter=2;
				xPosition = -3.5f;
			}
		else if(transform.position.x<0.0f)
			{
				counter=3;
				xPosition = 0.0f;
			}
		else if(transform.position.x < 3.25f)
			{
				counter = 4;
				xPosition = 3.25f;	
			}
		else if(transform.position.x<6.0f)
			{
				counter=5;
				xPosition = 6.0f ;
			}
			leftLaneEndFtn();
				collided = false;
			changingRightLane = true;
			CancelInvoke("rightLaneEndFtn");
			Invoke("rightLaneEndFtn",0.4f);
			}
			
			collided = false;
	}
	/// <summary>
	/// Refused while a right change runs, after a ramp hit, or in lane 1, so only one direction
	/// runs at a time.
	/// </summary>
	public void leftLaneFtn()
	{
		if(!playerBikeControls.disableControls && !collided && !changingRightLane && counter !=1)
		{
			leftButton.animation[resizeBtn.name].speed = 1.0f;
			leftButton.animation.Play(resizeBtn.name,PlayMode.StopAtEnd);
			StartCoroutine("changeLeftLane");
			
			changingLeftLane =true;
		}
		
		
	}
	/// <summary>
	/// The first step runs as soon as the coroutine starts, so a tap moves one lane. Holding adds a
	/// lane every 0.15 seconds until leftLaneEndFtn stops it, and lane 1 ends the stepping.
	/// </summary>
	IEnumerator changeLeftLane()
	{
		while(true)
		{
				
				if(!collided)
				{
					if(counter !=1)
					{
						previousLane = counter;
    					counter--;
						if(counter == 4)
							{
							xPosition = 3.25f;
							}
						else if(counter == 3)
							{
							xPosition = 0.0f;
							}
						else if(counter==2)
							{
							xPosition = -3.5f;
							}
						else if(counter == 1)
						{
							xPosition = -6.5f;
						}
					
					}
				}
			
			
			yield return new WaitForSeconds(0.15f);	
		}		
	}
	public void leftLaneEndFtn()
	{
		StopCoroutine("changeLeftLane");
		leftButton.animation[resizeBtn.name].speed = -1.0f;
		leftButton.animation.Play(resizeBtn.name,PlayMode.StopAtEnd);
		changingLeftLane =false;
	}
	public void rightLaneFtn()
	{
		if(!playerBikeControls.disableControls && !collided &&!changingLeftLane && counter !=5)
		{
			rightButton.animation[resizeBtn.name].speed = 1.0f;
			rightButton.animation.Play(resizeBtn.name,PlayMode.StopAtEnd);
			StartCoroutine("changeRightLane");
			
			
			changingRightLane = true;
		}
		
	}
	IEnumerator changeRightLane()
	{
		while(true)
		{
			if(!collided)
				{
					if(counter !=5)
					{
						previousLane = counter;
							counter++;
							if(counter == 5)
							{
								xPosition = 6.0f;
							}
							else if(counter == 4)
							{
								xPosition = 3.25f;
							}
							else if(counter == 3)
							{
								xPosition = 0.0f;
							}
							else if(counter==2)
							{
								xPosition = -3.5f;
							}
							else if(counter == 1)
							{
								xPosition = -6.5f;
							}
					}
				}
			
			
			
			yield return new WaitForSeconds(0.15f);	
		}	
	}
	public void rightLaneEndFtn()
	{
		StopCoroutine("changeRightLane");
		rightButton.animation[resizeBtn.name].speed = -1.0f;
		rightButton.animation.Play(resizeBtn.name,PlayMode.StopAtEnd);
		changingRightLane = false;	
	}		
}
