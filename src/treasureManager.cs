/*
 * Runs a ticket-paid treasure chest. Each spin costs one stored ticket and sets the shared
 * mainMenuManager.isSpinning flag. A chain of timed invokes then shakes the chest, opens the lid,
 * disables the lens collider, rolls a random reward into PlayerPrefs, and plays effects with a
 * typed message. The chain ends by closing the chest and clearing the flag. Separately, a
 * once-per-second coroutine compares the static next-bonus time with the clock and grants one free
 * ticket when that time is reached.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class treasureManager : MonoBehaviour {
	public AudioClip spinBtnSound;
	public mainMenuManager menuScript;
	public Collider Lenscollider;
	public Transform topCover;
	public AnimationClip openChest;
	public AnimationClip closeChest;
	public AnimationClip shakeTreasure;
	string rewardName;
	int rewardAmount;
	string bonusWonText;
	public Text rewardText;
	public GameObject firework;
	public AudioClip rewardSound;
	public Transform[] reward;
	Vector3 startingPos;
	public Text ticketAmount;
	public String textAdded;	
	
	double hour;
	
	double minute;
	
	double second;
	static DateTime       currentTime;
	
	static DateTime       lastPlayedTime;
	
	static DateTime       nextDay;
	
	static string         lastPlayedstring;
	 
	static string         nextDaystring;
	
	static  TimeSpan      timeDifference;
	// Use this for initialization
	void Start () 
	{
		check();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		ticketAmount.text = PlayerPrefs.GetInt("ticket").ToString();
	}
	
	public void spinFtn()
	{
		// The shared flag blocks a second spin while one is running. Only resetBonusbool, at the
		// end of the chain, clears it.
		if (mainMenuManager.isSpinning == false) {
			if (PlayerPrefs.GetInt("ticket") > 0) 
			{
				 menuScript.transform.audio.PlayOneShot(spinBtnSound);
				 PlayerPrefs.SetInt("ticket", PlayerPrefs.GetInt("ticket") - 1); PlayerPrefs.Save();
				mainMenuManager.isSpinning = true;
				transform.animation.Play(shakeTreasure.name, PlayMode.StopAll);
				// Each step is scheduled by the previous clip's length, so the lid opens only
				// after the shake has finished.
				Invoke("openChestFtn", shakeTreasure.length);
			}else{
				menuScript.openFtn("insufficient");
			}
		}
	}
	
	void openChestFtn()
	{
		topCover.animation.Play(openChest.name, PlayMode.StopAll);
		Invoke("hidecollider", openChest.length);
	}
	
	void hidecollider()
	{
		Lenscollider.enabled = false;
		Invoke("giveReward", 0.75f);
	}
	
	void giveReward()
	{
		 // Range(0, 9) yields 0 to 8, so coin, gem and ticket each come up for three of the nine
		 // values.
		 int randrew = UnityEngine.Random.Range(0, 9);
		
		if (randrew % 3 == 0) {
			rewardName = "coin";
		    // rewardCode runs from 0 to 14. Remainders 0, 1 and 2 each occur four times and
		    // remainder 3 only three times, so 500 coins has odds of 3/15 and each other amount
		    // 4/15.
		    int rewardCode = UnityEngine.Random.Range(0, 15);
	 	 if (rewardCode % 4 == 0) {
					rewardAmount = 100;
		        } else if (rewardCode % 4 == 1) {
				    rewardAmount = 250;
			 } else if (rewardCode % 4 == 2) {
				rewardAmount = 300;
			 } else if (rewardCode % 4 == 3) {
				rewardAmount = 500;
			 }
		    PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + rewardAmount);
		    PlayerPrefs.Save();
		}
		else if(randrew % 3 == 1)
			{
				rewardName = "gem";
				int rewardCode = UnityEngine.Random.Range(0, 15);
				 // Gems come out as 1 on remainders 0 and 2 (8 of 15) and as 2 otherwise (7 of
				 // 15). They are added to the Life key.
				 if (rewardCode % 4 == 0) {
					rewardAmount = 1;
				} else if (rewardCode % 4 == 1) {
					rewardAmount = 2;
				} else if (rewardCode % 4 == 2) {
					rewardAmount = 1;
				} else if (rewardCode % 4 == 3) {
					rewardAmount = 2;
				}
				PlayerPrefs.SetInt("Life", PlayerPrefs.GetInt("Life") + rewardAmount);
				PlayerPrefs.Save();
			}else if(randrew % 3 == 2)
			{
				rewardName = "ticket";
				int rewardCode = UnityEngine.Random.Range(0, 15);
				if (rewardCode % 4 == 0) {
					rewardAmount = 1;
				} else if (rewardCode % 4 == 1) {
					rewardAmount = 2;
				} else if (rewardCode % 4 == 2) {
					rewardAmount = 1;
				} else if (rewardCode % 4 == 3) {
					rewardAmount = 2;
				}
				 PlayerPrefs.SetInt("ticket", PlayerPrefs.GetInt("ticket") + rewardAmount);
				 PlayerPrefs.Save();
			}
		
		
		 rewardEffects(rewardName);
	}
	
	IEnumerator TypeText() 
	{
        // Each letter is appended first and shown only after the 0.05 s wait, so the display
        // trails the appended text by one step.
        foreach (char letter in bonusWonText.ToCharArray()) {
            textAdded += letter;
            yield return new WaitForSeconds(0.05f);
			rewardText.text = textAdded;
        }
	}
	
	void rewardEffects(string rewardName)
	{
		if(rewardName.Contains("coin"))
		{
			// startingPos records the reward object's position before its animation so that
			// resetFtn can put it back. This relies on rewardName staying unchanged until then.
			startingPos = reward[0].position;
			reward[0].animation.Play();
		}else if(rewardName.Contains("gem"))
		{
			startingPos = reward[1].position;
			reward[1].animation.Play();
		}else if(rewardName.Contains("ticket"))
		{
			startingPos = reward[2].position;
			reward[2].animation.Play();
		}
		
		firework.SetActive(true);
		menuScript.transform.audio.PlayOneShot(rewardSound);
		
		bonusWonText = null;
		textAdded = null;
		
		if (rewardName.Contains("gem") || rewardName.Contains("ticket")) {
				
		      bonusWonText = "You have won " + rewardAmount + " Packs of " + rewardName + "!!!";
		}else if(rewardName.Contains("coin"))
		{
			  bonusWonText = "You have won $" + rewardAmount + " " + rewardName + "!!!";
		}
		
		rewardText.text = string.Empty;
		StartCoroutine(TypeText ());
		
		// After four seconds of effects, resetFtn closes the lid and re-enables the collider, and
		// 0.5 s later another spin is allowed.
		Invoke("resetFtn", 4f);
	}
	
	void resetFtn()
	{
		if(rewardName.Contains("coin"))
		{
			reward[0].position = startingPos;
		}else if(rewardName.Contains("gem"))
		{
			reward[1].position = startingPos;
		}else if(rewardName.Contains("ticket"))
		{
			reward[2].position = startingPos;
		}
		topCover.animation.Play(closeChest.name, PlayMode.StopAll);
		Lenscollider.enabled = true;
		StopCoroutine(TypeText ());
		rewardText.text = string.Empty;
		firework.SetActive(false);
		Invoke("resetBonusbool", 0.5f);
	}
	
	void resetBonusbool()
	{
		mainMenuManager.isSpinning = false;
	}
	
	IEnumerator timer() 
	{
		while (true) 
		{
			currentTime = System.DateTime.Now;
			
			lastPlayedstring = PlayerPrefs.GetString("lastPlayed");
			
			lastPlayedTime = System.Convert.ToDateTime(lastPlayedstring);
			
			nextDaystring = PlayerPrefs.GetString( "nextDate" );
			
			timeDifference = nextDay.Subtract (currentTime);
			
			// Only the hours, minutes and seconds components are compared. For example, one second
			// past nextDay gives -1 s, every component is zero or negative, and a ticket is
			// granted.
			if (timeDifference.Hours <= 0 && timeDifference.Minutes <= 0 && timeDifference.Seconds <= 0) {
				
				giveBonus ();

			}
			
			yield return new WaitForSeconds (1f);
		}
	}
	
	void giveBonus()
	{
		currentTime = System.DateTime.Now;
		
		// Moving nextDay a day ahead stores the next due time and also stops the timer from
		// granting again on the next tick.
		nextDay = currentTime.AddDays(1);
		
		PlayerPrefs.SetString("nextDate",nextDay.ToString());
		
		PlayerPrefs.SetString("lastPlayed",currentTime.ToString());
		
		PlayerPrefs.SetInt("ticket", PlayerPrefs.GetInt("ticket")+1);
	}
	
	void check() 
	{
		currentTime = System.DateTime.Now;

		// On first run the bonus is set to fall due one day from now. Otherwise the stored text is
		// parsed back into nextDay, which the timer coroutine then checks.
		if(!PlayerPrefs.HasKey("nextDate"))
		{
			nextDay = currentTime.AddDays(1);
		
		    PlayerPrefs.SetString("nextDate",nextDay.ToString());
			
		}
		else{
			
			nextDaystring = PlayerPrefs.GetString("nextDate");
			
		    nextDay = System.Convert.ToDateTime(nextDaystring);
		}
		
		if(!PlayerPrefs.HasKey("lastPlayed"))
		{
			 PlayerPrefs.SetString("lastPlayed",currentTime.ToString());
			
			PlayerPrefs.Save();
		
		}
		else
		{
	        lastPlayedstring = PlayerPrefs.GetString("lastPlayed");
		    lastPlayedTime = System.Convert.ToDateTime(lastPlayedstring);
		    timeDifference = currentTime - lastPlayedTime;
		}
		
		StartCoroutine("timer", 1f);
	}
}
