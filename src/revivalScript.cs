/*
 * Runs the revive countdown and the choice between reviving and giving up. While gameMode is
 * "Revive", fillBar drains fillBarFG from 1 to 0 over about ten real seconds and ends the game
 * when it reaches 0. reviveFtn spends a Life through reStartPlayer when one is left; otherwise it
 * mutes audio, freezes the countdown and opens the bundle panel. reStartPlayer returns every
 * system to play and disables this component, so Update and the countdown stop until it is enabled
 * again.
 */
using UnityEngine;
using UnityEngine.UI;

public class revivalScript : MonoBehaviour {

	public GameObject inappPanel, videoPanel;
	public AnimationClip endAnim;
	public static bool stopTimer;
	public GameObject revivePanel, bundlePanel, gameplayPanel, statsPanel;
	public playerBikeControls playerCarScript;
	public timerManager timerScript;
	private bool reset;
	public static float deltaTime;
	/// <summary>
	/// Static, so the count carries over between runs in the same session.
	/// </summary>
	public static int reviveCounter=0;
	/// <summary>
	/// Real-time stamp, so the countdown keeps running when Time.timeScale is 0.
	/// </summary>
	private static float _lastframetime;
	public Image fillBarFG;
	private float adder = 1;
	private bool isBundleOpened;
	public skateControls sakteCOntrolsScript;
	public bicycleControl bicycleScript;
	public Text gemCount;

	void Awake() {

		// Shows the stored Life count, for example "3x"; Update refreshes it every frame.
		gemCount.text = PlayerPrefs.GetInt ("Life")+"x";
	}

	// Use this for initialization
	void Start () {
		stopTimer = false;
		_lastframetime = Time.realtimeSinceStartup;
	}

	void hidePanels(){
		bundlePanel.SetActive (false);
		revivePanel.SetActive (false);
		statsPanel.SetActive (false);
	}

	public void closeBundleFtn(){
		AudioListener.volume = 1;
		bundlePanel.SetActive (false);
		revivePanel.SetActive (false);
		statsPanel.SetActive (true);
		playerBikeControls.gameMode = "GameOver";
		// Giving up from the bundle panel restores audio and goes straight to game over.
		playerCarScript.gameOverFtn ();
		isBundleOpened = false;
	}

	public void reviveFtn(){
		if (PlayerPrefs.GetInt ("Life") > 0) {
			reStartPlayer();
		}else{
			stopTimer = true;
			AudioListener.volume = 0;
			revivePanel.SetActive (false);
			reviveCounter++;
			// The first two times with no Lives show the video panel; from the third time on, the
			// in-app panel is shown instead.
			if(reviveCounter>2) {
				videoPanel.SetActive(false);
				inappPanel.SetActive(true);
			} else {
				videoPanel.SetActive(true);
				inappPanel.SetActive(false);
			}
			bundlePanel.SetActive (true);
			isBundleOpened = true;
		}
	}

	public void  reStartPlayer(){
		AudioListener.volume = 1;
		// Spends one Life; rewardedVideo adds one before calling this, so a watched video leaves
		// the count unchanged.
		PlayerPrefs.SetInt("Life", PlayerPrefs.GetInt("Life")-1);
		revivePanel.animation.Play (endAnim.name, PlayMode.StopAll);
		statsPanel.animation.Play (endAnim.name, PlayMode.StopAll);
		gameplayPanel.SetActive (true);
		timerScript.revive ();
		playerCarScript.revivalStart ();
		if (PlayerPrefs.GetInt("vehicles") == 2){
			sakteCOntrolsScript.revive();
		}else if(PlayerPrefs.GetInt("vehicles") == 3){
			bicycleScript.revive();
		}
		playerBikeControls.gameMode = "Play";
		fillBarFG.fillAmount = 1;
		revivalStart ();
		AudioListener.volume = 1;
		// Restores normal time scale and the 0.02 s physics step before play resumes.
		Time.timeScale = 1;
		Time.fixedDeltaTime	= 0.02f;
		bundlePanel.SetActive (false);
		revivePanel.SetActive (false);
		stopTimer = false;	
		this.enabled = false;
	}

	// Update is called once per frame
	void Update () {
		gemCount.text = PlayerPrefs.GetInt ("Life")+"x";
		fillBar ();
		// Escape gives up the revive.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			closeBundleFtn();
			print("revive escape");
			this.enabled = false;
		}
	}

	void revivalStart(){
		reset = true;
	}

	void fillBar () {
		if (playerBikeControls.gameMode.Equals ("Revive")) {
			// revivalStart sets reset, so each revive starts with a full bar and a fresh clock
			// stamp.
			if (reset) {
				_lastframetime = Time.realtimeSinceStartup;
				fillBarFG.fillAmount = 1;
				adder = 1;
				reset = false;
			}
			// Dividing by 10 makes each real second drain 0.1 of the bar. The stamp still advances
			// while stopTimer is set, so paused time is not taken from the bar.
			deltaTime = (Time.realtimeSinceStartup - _lastframetime) / 10;
			_lastframetime = Time.realtimeSinceStartup;
			if (!stopTimer) {
				if (adder >= 0) {
					adder -= deltaTime;
					// Clamped at 0 so the bar never shows negative fill; game over then fires on
					// the same frame.
					if (adder < 0) {
						adder = 0;
					}
					refill ();
				}

				if (adder <= 0) {
					playerBikeControls.gameMode = "GameOver";
					playerCarScript.gameOverFtn ();
				}
			}
		}
	}
	void refill(){
		if (playerBikeControls.gameMode.Equals ("Revive")) {
			fillBarFG.fillAmount = adder;
		}
	}
}
