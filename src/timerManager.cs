/*
 * Runs the race countdown. Start sets a per-level starting time, and Update counts it down while
 * the race is live, driving the fill bar, text colour, pulse animation and the mm : ss text. When
 * the count reaches zero it raises the shared time-over flag on playerBikeControls and schedules
 * the time-over message. revive adds time and clears that state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class timerManager : MonoBehaviour {
	public GameObject checkPointGameObject;
	public AudioClip timeOverSound;
	string timeLeft;
	float timerValue;
	public playerBikeControls playerBikeScript;
	public Image timerFG;
	public Text timerUI;
	public GameObject timOverText;
	float addedTime;
	float distanceAdded;
	public AnimationClip timerAnim;
	public Color green;
	public Color red;
	public GameObject timerObject;
	public GameObject timerImage;
	int secs;
    int mins;
	bool timeOverOnce;
	float updatedValue;
	float startedValue;
	public AudioSource timerSound;
	float distance;
	// Use this for initialization
	void Start () 
	{
		timeOverOnce = false;
		enabled = true;
		timerObject.SetActive(true);
		timerUI.gameObject.SetActive(true);
		checkPointGameObject.SetActive(true);
		// The 30 s default covers level 1 and any stored level outside 1 to 5. Levels 2 to 5 give
		// 40, 50, 60 and 80 s.
		startedValue = timerValue = 30f;
		
		
		if(PlayerPrefs.GetInt("Level") == 1)
		{
			startedValue = timerValue = 30f;
		}
		
		if(PlayerPrefs.GetInt("Level") == 2)
		{
			startedValue = timerValue = 40f;
		}
		
		if(PlayerPrefs.GetInt("Level") == 3)
		{
			startedValue = timerValue = 50f;
		}
		if(PlayerPrefs.GetInt("Level") == 4)
		{
			startedValue = timerValue = 60f;
		}
		if(PlayerPrefs.GetInt("Level") == 5)
		{
			startedValue = timerValue = 80f;
		}
		updatedValue = 0;
		addedTime = 25f;
		
		distanceAdded = 450f;
	}
	
	IEnumerator reduceTimer()
	{
		while (true) 
		{
			distanceAdded += 50f;
			
			if (addedTime > 20f) {
				
			  addedTime -= 4f;
			}
			
			yield return new WaitForSeconds(10f);
		}
	}
	
	
	
	public void revive()
	{
		timeOverOnce = false;
		// startedValue is reset to the new total so the bar refills: 2 s left becomes 27 s with a
		// full bar. Cancelling the pending invoke stops the time-over message from appearing
		// later.
		timerValue += 25f;
		startedValue = timerValue;
		timerFG.fillAmount = 1f;
		playerBikeControls.timeOver = false;
		
		CancelInvoke("showTimeOver");
		
		timOverText.SetActive(false);
		
	}
	
	void checkTimerAnimation()
	{
		// Below 7 s the text turns red, and the pulse clip is started only if it isn't already
		// playing. Otherwise the clip is stopped and the scale is restored to 1.
		if (timerValue < 7) {
			timerUI.color = red;
			if (timerImage.animation.IsPlaying(timerAnim.name) == false) {
				timerImage.animation.Play(timerAnim.name, PlayMode.StopAll);
			}
		}else{
			timerImage.animation.Stop();
			timerImage.transform.localScale =new Vector3(1f, 1f, 1f);
			timerUI.color = green;
		}
	}
	
	void showTimeOver()
	{
		timOverText.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (playerBikeControls.startRace == true && playerBikeControls.gameMode != "Revive"
		    && playerBikeControls.levelClear == false && playerBikeControls.timeOver == false) 
		{	
		    if (timerValue < 10) {
				timerSound.gameObject.SetActive(true);
			}else{
				timerSound.gameObject.SetActive(false);
			}
		    if (timerValue > 0) 
		    {
				timerValue -= Time.deltaTime;
				// The fill is the remaining fraction: with a 40 s start and 10 s left it is 0.25.
				updatedValue =  (1f / startedValue) * timerValue;
			   
			    timerFG.fillAmount = updatedValue;
				checkTimerAnimation();
			}else if(timerValue <= 0 && timeOverOnce == false)
			{
				
				audio.PlayOneShot(timeOverSound);
				// The timeOverOnce guard keeps the sound and the 6 s invoke from repeating on
				// every frame after zero.
				timeOverOnce = true;
				
				timerValue = 0;
				
				playerBikeControls.timeOver = true;
				timerSound.gameObject.SetActive(false);
				Invoke("showTimeOver", 6f);
				
			}
		
		    // Only whole seconds count: 75.4 s gives mins 1, secs 15 and the text "01 : 15".
		    secs = (int)timerValue % 60;
            mins = (int)timerValue / 60;
		
		    timeLeft = string.Format ("{0:00} : {1:00}", mins, secs);

            timerUI.text = timeLeft ;
			
		}else{
			timerSound.gameObject.SetActive(false);
		}
	}
}
