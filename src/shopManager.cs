/*
 * Runs the pre-game menu flow, moving from track choice to vehicle choice to level choice and then
 * loading the gameplay scene behind a loading bar. Progress is held in the trackSelected,
 * bikeSelected and levelSelected flags and the static screenCounter. playBtnFtn advances one step
 * per press, and backBtnFtn first closes the topmost popup and otherwise undoes one step. Unlocks,
 * the chosen track ("tracks"), the chosen level ("Level"), currency and volume settings all live
 * in PlayerPrefs, with unlocks stored as the string "true". The gem, coin, insufficient-funds and
 * mission popups are tracked by bool flags, which closeIEnum clears once the close animation has
 * played.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;


public class shopManager : MonoBehaviour
{

	public AudioClip purchaseSound;

	/// <summary>
	/// Level highlight objects, where index 0–4 is level 1–5. levelSelectionFtn and checkLevels
	/// index it directly, so it needs at least five entries.
	/// </summary>
	public GameObject[] glowLevel;
	public AnimationClip nextEnv, prevEnv;
	public Transform envPanel;
	public Transform bgMusic;
	bool playOnce;

	public Transform specPanel, playPanel;
	public static int bikeType = 0;
	public GameObject bikeSelectionPanel;
	public GameObject trackSelectionPanel;
	public GameObject levelSelectionPanel;
	bool gemBundleOpen, coinBundleOpen, insufficientOpen;
	public GameObject gemBundle, coinBundle, vehiclePanel, insufficientPanel, loadingBarPanel, playBtn, buyBtn;
	bool bikeSelected, trackSelected, levelSelected;
	public AudioClip clickSound;
	public AnimationClip endAnim;
	public Text gemText, coinText;
	[SerializeField]
	EventSystem currentBtn;
	public GameObject prevEnvBtn;
	public GameObject nextEnvBtn;
	/// <summary>
	/// Static, so it keeps its value across scene loads. A value of 3 when this object wakes makes
	/// checkScreenCounterValue jump straight to level selection.
	/// </summary>
	public static int screenCounter = 0;
	bool loadingBar;
	/// <summary>
	/// Set once loading begins. From then on click sounds, purchase sounds, popups and level picks
	/// are suppressed.
	/// </summary>
	bool playBtnClicked = false;
	public Image loadingBarFG;
	/// <summary>
	/// Starting x of the car icon, used as the origin of its travel along the loading bar.
	/// </summary>
	float xPosition;

	public Image carImage;

	/// <summary>
	/// The scene load started by playBtnFtn, polled every frame by Update while loadingBar is set.
	/// </summary>
	AsyncOperation async;


	void Awake ()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		missionOpen = false;
		xPosition = carImage.rectTransform.anchoredPosition.x;

		// A missing "tracks" key defaults to 1, which checkEnvs maps to the city track.
		if (!PlayerPrefs.HasKey ("tracks")) {
			PlayerPrefs.SetInt ("tracks", 1);
		}
		// First-run defaults: vehicles 4 (so playBtnFtn later picks the "gamePlay" scene, since 4
		// > 3), level 1 selected and level 1 unlocked.
		if (!PlayerPrefs.GetString ("firstTime").Equals ("true")) {
			PlayerPrefs.SetString ("firstTime", "true");
			PlayerPrefs.SetInt ("vehicles", 4);
			print (PlayerPrefs.GetInt ("vehicles"));
			bikeType = 2;
			PlayerPrefs.SetInt ("Level", 1);
			PlayerPrefs.SetString ("level1Unlocked", "true");
		}
			
		checkEnvs (); 
			
		currentBtn = EventSystem.current;

		// Volumes are stored on a 0–10 scale, so a stored 7 becomes 0.7. A missing key reads as 0
		// and mutes the source.
		audio.volume = PlayerPrefs.GetFloat ("SoundValue") / 10;
		bgMusic.audio.volume = PlayerPrefs.GetFloat ("MusicValue") / 10;

		// Runs after checkEnvs, so when the counter is 3 the level screen replaces the track
		// screen that checkEnvs just prepared.
		checkScreenCounterValue ();
		if (!PlayerPrefs.GetString ("bundlePurchase").Equals ("true")) {
        }
	}
    private void Start()
    {

        playBtnClicked = false;
        // Resetting timeScale matters because WaitForSeconds in closeIEnum uses scaled time and
        // would never finish at 0.
        Time.timeScale = 1;
        AudioListener.volume = 1;
        insufficientOpen = false;
        playOnce = true;
    }
	private void checkScreenCounterValue ()
	{
		// A counter of 3 means track and vehicle are both treated as chosen. Setting it to 2 makes
		// the first back press step it down to 1 together with bikeSelected.
		if (screenCounter == 3) {
			trackSelected = true;
			trackSelectionPanel.SetActive (false);
			watchVideoBtn.SetActive (false);
			bikeSelected = true;
			bikeSelectionPanel.SetActive (false);
			vehiclePanel.SetActive (false);
			levelSelectionPanel.SetActive (true);
			checkLevels ();
			screenCounter = 2;

		}
	}

	public void nextEnvFtn ()
	{
		// Only one arrow is visible at a time: the next arrow shows on the first page and the prev
		// arrow on the second.
		envPanel.animation.Play (nextEnv.name, PlayMode.StopAll);
		prevEnvBtn.SetActive (true);
		nextEnvBtn.SetActive (false);
	}

	public void prevEnvFtn ()
	{
		envPanel.animation.Play (prevEnv.name, PlayMode.StopAll);

		prevEnvBtn.SetActive (false);
		nextEnvBtn.SetActive (true);
	}


	public void openCashStoreFtn ()
	{
		BtnSoundFtn ();
		// closeFtn hides the insufficient panel only after its animation, while openFtn sets
		// coinBundleOpen at once. closeIEnum relies on this order to keep coinBundleOpen set.
		closeFtn (insufficientPanel);
		openFtn ("coin");
	}



	public void homeFtn ()
	{
		Application.LoadLevel ("MainMenu");
	}  

	public void BtnSoundFtn ()
	{
		// Silent once Play has started loading.
		if (!playBtnClicked) {
			audio.PlayOneShot (clickSound);
		}
	}

	public void PurchaseSoundFtn ()
	{
		if (!playBtnClicked) {
			audio.PlayOneShot (purchaseSound);
		}
	}



	public void openFtn (string currentname)
	{
		if (!playBtnClicked) {
			BtnSoundFtn ();
			// An unrecognised name opens nothing and only plays the click sound.
			switch (currentname) {
			case "gem":
				gemBundle.SetActive (true);
				gemBundleOpen = true;
				break;

			case "coin":
				coinBundle.SetActive (true);
				coinBundleOpen = true;
				break;

			case "insufficient":
				insufficientPanel.SetActive (true);
				insufficientOpen = true;
				break;
			}
		}
	}

	public void closeFtn (GameObject openedPanel)
	{
		BtnSoundFtn ();
		// Deactivation is delayed by endAnim.length inside closeIEnum, so the panel stays visible
		// while it animates out.
		StartCoroutine (closeIEnum (openedPanel));
		
	}

	IEnumerator closeIEnum (GameObject openedPanel)
	{
		openedPanel.transform.animation.Play (endAnim.name, PlayMode.StopAll);
		yield return new WaitForSeconds (endAnim.length);
		openedPanel.SetActive (false); 

		// Closing anything while no bundle flag is set also clears missionOpen, so the mission
		// panel no longer counts as the top popup for backBtnFtn.
		if (!coinBundleOpen && !gemBundleOpen) {
			missionOpen = false;
		}

		gemBundleOpen = false;
		// Trace: the insufficient panel is open, then openCashStoreFtn opens the coin bundle. When
		// this coroutine finishes, insufficientOpen is still true, so coinBundleOpen survives and
		// the coin bundle stays closable by back.
		if (!insufficientOpen) {
			coinBundleOpen = false;
		}
		insufficientOpen = false;
	}

	public void backBtnFtn ()
	{
		BtnSoundFtn ();
		// Popups close in a fixed priority: insufficient, then gem, then coin, then mission. Only
		// when none is open does back step the selection screens.
		if (insufficientOpen) {
			closeFtn (insufficientPanel);
		} else if (gemBundleOpen) {
			closeFtn (gemBundle);
		} else if (coinBundleOpen) {
			closeFtn (coinBundle);
		} else if (missionOpen) {
			closeFtn (missionPanel);
		} else if (bikeSelected) {
			screenCounter--;
			bikeSelected = false;
			specPanel.animation.Play ("specs hide", PlayMode.StopAll); 
			playPanel.animation.Play ("play hide", PlayMode.StopAll);
			bikeSelectionPanel.SetActive (true);
			vehiclePanel.SetActive (true);
			levelSelectionPanel.SetActive (false);
			// Going back from the level screen to the vehicle screen re-whitens Play, because
			// vehicle confirmation has no lock.
			playBtn.GetComponent<Image> ().color = Color.white;

		} else if (trackSelected) {
			screenCounter--;
			trackSelected = false;
			// Re-checks the saved track so the Play tint and the watch-video button match its lock
			// state again.
			checkEnvs ();
			trackSelectionPanel.SetActive (true);
			buyBtn.SetActive (false);
			playBtn.SetActive (true);
			specPanel.animation.Play ("specs show", PlayMode.StopAll);
			playPanel.animation.Play ("play show", PlayMode.StopAll);
			bikeSelectionPanel.SetActive (false);
			vehiclePanel.SetActive (false);

		} else {
			screenCounter = 0;
			Application.LoadLevel ("MainMenu");
		}
	}

	void Update ()
	{

		// Gems display the "Life" pref and coins display "cash", refreshed every frame so
		// purchases show immediately.
		gemText.text = PlayerPrefs.GetInt ("Life").ToString ();
		coinText.text = PlayerPrefs.GetInt ("cash").ToString ();
		if (Input.GetKeyDown (KeyCode.Escape)) {
			backBtnFtn ();
		}

		if (loadingBar) {
			// Below 0.89 progress the fill follows progress and the car moves 650 units per unit
			// of progress; for example, 0.5 gives fill 0.5 and x = xPosition + 325. At 0.89 or
			// above the bar fills and the car parks at xPosition + 637.
			if (async.progress < 0.89f) {
				loadingBarFG.fillAmount = async.progress;
				carImage.rectTransform.anchoredPosition = new Vector3 (xPosition + async.progress * 650, carImage.rectTransform.anchoredPosition.y, 0);
			} else {
				loadingBarFG.fillAmount = 1;
				carImage.rectTransform.anchoredPosition = new Vector3 (xPosition + 637, carImage.rectTransform.anchoredPosition.y, 0);
			}
			LoadALevel (levelName);
		}
	}

	IEnumerator LoadALevel (string levelName)
	{
		async = Application.LoadLevelAsync (levelName);
		yield return async;
	}



	public GameObject missionPanel;
	/// <summary>
	/// Levels 1–3 show their sprite in missionImage, while levels 4 and 5 show theirs in
	/// level4Image.
	/// </summary>
	public Sprite[] missionSprite;
	public Image missionImage, level4Image;
	bool missionOpen;
	public GameObject watchVideoBtn;
	/// <summary>
	/// Static. When set and no bundle purchase exists, the next play shows one interstitial ad and
	/// then clears the flag.
	/// </summary>
	public static bool backFromLevel = false;
	/// <summary>
	/// Identifies the level from the name of the UI object currently selected in the EventSystem
	/// ("level1" to "level5"). For that level it stores "Level", lights the glow, greys Play if the
	/// level is locked, and places the mission panel at a position fixed for that level. Level 1
	/// never checks a lock.
	/// </summary>
	public void levelSelectionFtn ()
	{
		if (!playBtnClicked) {
			BtnSoundFtn ();
			foreach (GameObject x in glowLevel) {
				x.SetActive (false);
			} 
			missionOpen = true;
			// Switching the panel off and on makes it go through enable again even when it was
			// already active.
			missionPanel.SetActive (false);
			missionPanel.SetActive (true);
			if (currentBtn.currentSelectedGameObject.name.Equals ("level1")) {
				PlayerPrefs.SetInt ("Level", 1);
				playBtn.GetComponent<Image> ().color = Color.white;
				glowLevel [0].SetActive (true);
				missionImage.sprite = missionSprite [0];
				level4Image.gameObject.SetActive (false);
				missionImage.gameObject.SetActive (true);
				missionPanel.GetComponent<Image> ().rectTransform.anchoredPosition = new Vector3 (-1058, -30);
			}
			if (currentBtn.currentSelectedGameObject.name.Equals ("level2")) {
				glowLevel [1].SetActive (true);
				PlayerPrefs.SetInt ("Level", 2);
				if (PlayerPrefs.GetString ("level2Unlocked").Equals ("true")) {
					playBtn.GetComponent<Image> ().color = Color.white;

				} else {
					playBtn.GetComponent<Image> ().color = Color.gray;
				}
					
				missionImage.sprite = missionSprite [1];
				level4Image.gameObject.SetActive (false);
				missionImage.gameObject.SetActive (true);
				missionPanel.GetComponent<Image> ().rectTransform.anchoredPosition = new Vector3 (-795, 131);

			}
			if (currentBtn.currentSelectedGameObject.name.Equals ("level3")) {
				glowLevel [2].SetActive (true);
				PlayerPrefs.SetInt ("Level", 3);
				if (PlayerPrefs.GetString ("level3Unlocked").Equals ("true")) {
					playBtn.GetComponent<Image> ().color = Color.white;

				} else {
					playBtn.GetComponent<Image> ().color = Color.gray;
				}
				missionImage.sprite = missionSprite [2];
				level4Image.gameObject.SetActive (false);
				missionImage.gameObject.SetActive (true);
				missionPanel.GetComponent<Image> ().rectTransform.anchoredPosition = new Vector3 (-546, -69);

			}
			if (currentBtn.currentSelectedGameObject.name.Equals ("level4")) {
				glowLevel [3].SetActive (true);
				PlayerPrefs.SetInt ("Level", 4);
				if (PlayerPrefs.GetString ("level4Unlocked").Equals ("true")) {
					playBtn.GetComponent<Image> ().color = Color.white;

				} else {
					playBtn.GetComponent<Image> ().color = Color.gray;
				}
				level4Image.sprite = missionSprite [3];
				level4Image.gameObject.SetActive (true);
				missionImage.gameObject.SetActive (false);
				missionPanel.GetComponent<Image> ().rectTransform.anchoredPosition = new Vector3 (-429, 99);
			}

			if (currentBtn.currentSelectedGameObject.name.Equals ("level5")) {
				glowLevel [4].SetActive (true);
				PlayerPrefs.SetInt ("Level", 5);
				if (PlayerPrefs.GetString ("level5Unlocked").Equals ("true")) {
					playBtn.GetComponent<Image> ().color = Color.white;

				} else {
					playBtn.GetComponent<Image> ().color = Color.gray;
				}
				level4Image.sprite = missionSprite [4];
				level4Image.gameObject.SetActive (true);
				missionImage.gameObject.SetActive (false);
				missionPanel.GetComponent<Image> ().rectTransform.anchoredPosition = new Vector3 (-196, -92);
					
			}
		}
	}

	void checkLevels ()
	{
		// Builds the unlock key from the stored level; for example, Level 3 gives
		// "level3Unlocked". A missing or non-"true" value greys Play.
		if (PlayerPrefs.GetString ("level" + PlayerPrefs.GetInt ("Level") + "Unlocked").Equals ("true")) {
			playBtn.GetComponent<Image> ().color = Color.white;

		} else {
			playBtn.GetComponent<Image> ().color = Color.gray;
		}

		missionPanel.SetActive (false);
		missionPanel.SetActive (true);
		foreach (GameObject x in glowLevel) {
			x.SetActive (false);
		} 

		// Same layout as levelSelectionFtn but driven by the saved "Level" pref. Values outside
		// 1–5 leave every glow off.
		if (PlayerPrefs.GetInt ("Level") == 1) {
			glowLevel [0].SetActive (true);
			missionImage.sprite = missionSprite [0];
			level4Image.gameObject.SetActive (false);
			missionImage.gameObject.SetActive (true);
			missionPanel.GetComponent<Image> ().rectTransform.anchoredPosition = new Vector3 (-1058, -30);
		} else if (PlayerPrefs.GetInt ("Level") == 2) {
			glowLevel [1].SetActive (true);
			missionImage.sprite = missionSprite [1];
			level4Image.gameObject.SetActive (false);
			missionImage.gameObject.SetActive (true);
			missionPanel.GetComponent<Image> ().rectTransform.anchoredPosition = new Vector3 (-795, 131);
		} else if (PlayerPrefs.GetInt ("Level") == 3) {
			glowLevel [2].SetActive (true);
			missionImage.sprite = missionSprite [2];
			level4Image.gameObject.SetActive (false);
			missionImage.gameObject.SetActive (true);
			missionPanel.GetComponent<Image> ().rectTransform.anchoredPosition = new Vector3 (-546, -69);
		} else if (PlayerPrefs.GetInt ("Level") == 4) {
			glowLevel [3].SetActive (true);
			level4Image.sprite = missionSprite [3];
			level4Image.gameObject.SetActive (true);
			missionImage.gameObject.SetActive (false);
			missionPanel.GetComponent<Image> ().rectTransform.anchoredPosition = new Vector3 (-429, 99);
		} else if (PlayerPrefs.GetInt ("Level") == 5) {
			glowLevel [4].SetActive (true);
			level4Image.sprite = missionSprite [4];
			level4Image.gameObject.SetActive (true);
			missionImage.gameObject.SetActive (false);
			missionPanel.GetComponent<Image> ().rectTransform.anchoredPosition = new Vector3 (-196, -92);
		}
	}

	string EnvName;
	public GameObject[] glowEnv;
	string levelName;

	void checkEnvs ()
	{
		foreach (GameObject x in glowEnv) {
			x.SetActive (false);
		}
		// Maps "tracks" 2 to desert (glow 1), 1 to city (glow 0) and 0 to forest (glow 2). Forest
		// sits on the second page, so the panel slides there and the prev arrow shows.
		if (PlayerPrefs.GetInt ("tracks") == 2) {
			EnvName = "desert";
			glowEnv [1].SetActive (true);
		} else if (PlayerPrefs.GetInt ("tracks") == 1) {
			EnvName = "city";
			glowEnv [0].SetActive (true);
		} else if (PlayerPrefs.GetInt ("tracks") == 0) {
			EnvName = "forest";
			glowEnv [2].SetActive (true);
			prevEnvBtn.SetActive (true);
			nextEnvBtn.SetActive (false);
			envPanel.animation.Play (nextEnv.name, PlayMode.StopAll);
		}

		// A locked track greys Play and offers the watch-video button instead.
		if (PlayerPrefs.GetString (EnvName + "Unlocked").Equals ("true")) {
			playBtn.GetComponent<Image> ().color = Color.white;
			watchVideoBtn.SetActive (false);
		} else {
			playBtn.GetComponent<Image> ().color = Color.gray;
			watchVideoBtn.SetActive (true);
		}
	}

	public void playBtnFtn ()
	{
		BtnSoundFtn ();
		// Step one passes only for an unlocked track; otherwise the press just clicks.
		if (!trackSelected) {
			if (PlayerPrefs.GetString (EnvName + "Unlocked").Equals ("true")) {
				screenCounter++;
				trackSelected = true;
				trackSelectionPanel.SetActive (false);
				watchVideoBtn.SetActive (false);
				bikeSelectionPanel.SetActive (true);
				vehiclePanel.SetActive (true);
				specPanel.animation.Play ("specs hide", PlayMode.StopAll); 
				playPanel.animation.Play ("play hide", PlayMode.StopAll);
			}
			
		} else if (!bikeSelected) {
			screenCounter++;
			bikeSelected = true;
			bikeSelectionPanel.SetActive (false);
			vehiclePanel.SetActive (false);
			levelSelectionPanel.SetActive (true);
			checkLevels ();
		} else if (!levelSelected && PlayerPrefs.GetString ("level" + PlayerPrefs.GetInt ("Level") + "Unlocked").Equals ("true")) {
			levelSelected = true;
			if (playOnce) {
				playBtnClicked = true;
				// Vehicle counts of 3 or fewer load "gamePlay 1", and above 3 load "gamePlay".
				if (PlayerPrefs.GetInt ("vehicles") <= 3) {
					async = Application.LoadLevelAsync ("gamePlay 1");
					levelName = "gamePlay 1";
					loadingBar = true;
				} else if (PlayerPrefs.GetInt ("vehicles") > 3) {
					async = Application.LoadLevelAsync ("gamePlay");
					loadingBar = true;
					levelName = "gamePlay";
				}
				loadingBarPanel.SetActive (true);
				playOnce = false;
				// Ad calls are skipped entirely when "bundlePurchase" is "true".
				if (!PlayerPrefs.GetString ("bundlePurchase").Equals ("true")) {
					AdsManager.Instance.HideBanner ();
					if (backFromLevel) {
						AdsManager.Instance.ShowInterstitial ();
						backFromLevel = false;
					}
				}

			}
		}

	}

	public void resetTrackAfterVideo ()
	{
		foreach (GameObject obj in glowEnv) {
			// Every glowEnv entry's parent needs an envPreference component, whose resetTexture is
			// called once per entry.
			obj.transform.parent.GetComponent<envPreference> ().resetTexture ();

		}
	}

	public void selectTrack (string name)
	{
		BtnSoundFtn ();
		// The full name becomes EnvName, so the unlock key is name + "Unlocked". Matching below
		// uses Contains, so any name containing "desert" counts as the desert track.
		EnvName = name;
		if (PlayerPrefs.GetString (name + "Unlocked").Equals ("true")) {
			playBtn.GetComponent<Image> ().color = Color.white;
			watchVideoBtn.SetActive (false);
		} else {
			playBtn.GetComponent<Image> ().color = Color.gray;
			watchVideoBtn.SetActive (true);
		}
		foreach (GameObject x in glowEnv) {
			x.SetActive (false);
		}
		// A name matching none of the three leaves every glow off and "tracks" unchanged.
		if (name.Contains ("desert")) {
			PlayerPrefs.SetInt ("tracks", 2);
			glowEnv [1].SetActive (true);
		} else if (name.Contains ("city")) {
			PlayerPrefs.SetInt ("tracks", 1);
			glowEnv [0].SetActive (true);
		} else if (name.Contains ("forest")) {
			PlayerPrefs.SetInt ("tracks", 0);
			glowEnv [2].SetActive (true);
		}
	}

}
