/*
 * Drives the main menu scene. Overlay panels are opened by string keys and tracked by per-panel
 * flags, and the back key walks those flags in a fixed priority. Music and sound levels are kept
 * in PlayerPrefs as steps from 0 to 10. Awake resets state, writes default preferences and shows a
 * banner unless a bundle purchase is recorded. Pressing play locks the menu, waits for an ad, then
 * loads the shop scene asynchronously while Update drives a loading bar and a car image. Closing a
 * panel plays an end animation before the panel is deactivated and the open flags are cleared.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class mainMenuManager : MonoBehaviour
{
	public soundsManager soundScript;
	/// <summary>
	/// Public static, so other scripts share it. Here it is reset in Awake, and while it is true
	/// the coin panel won't open and the back key won't leave the spin panel.
	/// </summary>
	public static bool isSpinning;
	public AudioClip clickSound;	
	public Text soundPercent,musicPercent;
	public Transform bgMusic;
	bool loadingBar;
	/// <summary>
	/// Flags for which overlay is open; backBtnFtn reads them to choose what the back key closes.
	/// Once playBtnClicked is set, clicks go silent and openFtn, the social toggle and the back key
	/// stop working.
	/// </summary>
	bool settingPanelOpen, socialMediaOpen, bundleOpen, coinBundleOpen, gemBundleOpen, playBtnClicked,isQuit,spinOpen,insufficientOpen,ticketOpen;
	public GameObject settingPanel, socialmediaPanel, bundlePanel, coinBundle, menuPanel, gemBundle, quitPanel, spinPanel, loadingPanel, title,spinGameObject,barPanel,insufficientPanel,ticketPanel;
	public AnimationClip endAnim;
	public Text coinText,gemText;
	AdsManager manager;
	public Image loadingBarFG;
	public Text loadingPercent;
	/// <summary>
	/// Stays null until startScene runs, so Update leaves the loading bar alone before then.
	/// </summary>
	AsyncOperation async;
	public Toggle soundToggle,musicToggle;
	/// <summary>
	/// xPosition is the car image's starting x, captured in Awake as the base for the loading-bar
	/// offset.
	/// </summary>
	float xPosition,progressPercentText;
	public Image carImage;
	
	void initializeStartApp()
	{
		StartApp.StartAppWrapper.init ();
		StartApp.StartAppWrapper.loadAd ();
	}
	void Awake()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		loadingBar = false;
		manager = AdsManager.Instance;
		// Time scale is global and survives scene loads, and the quit dialog can leave it at 0, so
		// it is restored here.
		Time.timeScale = 1;
		// Static values survive scene reloads, so the flag is cleared explicitly.
		isSpinning = false;
		settingPanelOpen = false;
		gemBundleOpen = false;
		spinOpen = false;
		socialMediaOpen = false;
		coinBundleOpen = false;
		playBtnClicked = false;
		isQuit = false;
		// Defaults must exist before the toggles, percent texts and volumes are read from them.
		setPreferences ();
		initializeStartApp ();
		xPosition = carImage.rectTransform.anchoredPosition.x;
		// Ads appear unless bundlePurchase is stored as exactly "true"; the same check guards
		// every ad call below.
		if (!PlayerPrefs.GetString ("bundlePurchase").Equals ("true")) 
		{
			manager.ShowBannerAtTop();
		}
	}
	public void missilegamePromoFtn()
	{
		Application.OpenURL ("https://play.example/store/apps/details?id=com.example.warfare.strike");
	}
	void showStartApp()
	{
		StartApp.StartAppWrapper.showAd ();
		StartApp.StartAppWrapper.loadAd ();
	}
	void Start ()
	{	
	}
	/// <summary>
	/// The insufficient flag is cleared first so the back key targets the newly opened ticket
	/// panel, not the hidden one.
	/// </summary>
	public void openBundleThruInsufficientPanel()
	{
		insufficientPanel.SetActive (false);
		insufficientOpen = false;
		openFtn("ticket");
	}
	void BtnSoundFtn ()
	{
		// Click sounds stop once play has been pressed and the scene is loading.
		if (!playBtnClicked) 
		{
			GetComponent<AudioSource> ().PlayOneShot (clickSound);
		}
	}
	public void playFtn ()
	{
		// The click must play before playBtnClicked is set, or BtnSoundFtn would skip it.
		BtnSoundFtn ();
		playBtnClicked = true;
		// Loading starts about four seconds later: a 3 s wait in the coroutine plus a 1 s Invoke.
		StartCoroutine ("showAdCoroutine");
		loadingPanel.SetActive (true);
		loadingBar = true;
		shopManager.backFromLevel = false;
	}
	public void MoreAppsFtn ()
	{
		BtnSoundFtn ();	
		if(socialMediaOpen)
		{
			closeSocialMediaFtn();
		}
		Application.OpenURL ("https://play.example/store/apps/dev?id=0000000000000000000");
	}
	public void shareAppsFtn ()
	{
		BtnSoundFtn ();	
		if(socialMediaOpen)
		{
			closeSocialMediaFtn();
		}
		SocialNetworks.ShareURL ("Police Pursuit Highway", "https://play.example/store/apps/details?id=com.example.traffic.rush");
	}
	public void socialSitesFtn (string siteName)
	{
		BtnSoundFtn ();	
		if (siteName.Contains ("fb")) 
		{
			Application.OpenURL ("https://social.example/examplestudio");		
		}
		else if (siteName.Contains ("youtube")) 
		{
			Application.OpenURL ("https://video.example/channel/examplestudio");		
		}
		else if (siteName.Contains ("g+")) 
		{
			Application.OpenURL ("https://plus.example/examplestudio");		
		}
		else if (siteName.Contains ("twitter")) 
		{
			Application.OpenURL ("https://microblog.example/examplestudio");		
		}
	}
	public void gamePromotion ()
	{
		BtnSoundFtn ();	
		Application.OpenURL ("https://play.example/store/apps/details?id=com.example.police.pursuit");
	}
	/// <summary>
	/// Acts as a toggle: a second call while the dialog is open goes to noQuit.
	/// </summary>
	void quitFtn()
	{
		isQuit = !isQuit;
	
		if (isQuit)
		{
			if (!PlayerPrefs.GetString ("bundlePurchase").Equals ("true")) 
			{
				manager.HideBanner();
				AdsManager.Instance.showApplovinStartapp();
			}
			quitPanel.SetActive (true);
			// Time stops only after 0.25 s, so scaled-time animation still runs during that gap.
			Invoke("setTimeScale",1/4f);
			AudioListener.volume = 0;
		}
		else
		{
			noQuit();
		}	
	}
	public void noQuit()
	{
		BtnSoundFtn ();	
		isQuit = false;
		// Cancelling the pending setTimeScale stops a quick cancel from pausing the game after it
		// resumes. Time must be back at 1 before closeIEnum starts, because its WaitForSeconds
		// uses scaled time and would never finish at 0.
		CancelInvoke("setTimeScale");
		Time.timeScale = 1;
		AudioListener.volume = 1;
		StartCoroutine (closeIEnum (quitPanel));
		if (!PlayerPrefs.GetString ("bundlePurchase").Equals ("true")) 
		{	
			manager.ShowBannerAtTop();
		}
	}
	void setTimeScale()
	{
		Time.timeScale = 0;
	}
	public void yesQuit()
	{
		BtnSoundFtn();
		Application.Quit();
	}
	/// <summary>
	/// Valid keys are "gem", "coin", "settings", "bundle", "insufficient" and "ticket". Any other
	/// key only plays the click and closes social media. Nothing happens once play was pressed.
	/// </summary>
	public void openFtn (string currentname)
	{		
		if (!playBtnClicked) 
		{
			BtnSoundFtn ();	
			if(socialMediaOpen)
			{
				closeSocialMediaFtn();
			}
			if (currentname.Equals ("gem")) 
			{
				gemBundle.SetActive (true);
				gemBundleOpen = true;
			}
			if (currentname.Equals ("coin")) 
			{
				// The coin panel stays shut while the wheel is spinning.
				if(!isSpinning)
				{
					coinBundle.SetActive (true);
					coinBundleOpen = true;
				}
			}		
			if (currentname.Equals ("settings")) {
				settingPanel.SetActive (true);
				settingPanelOpen = true;
			}
			if (currentname.Equals ("bundle")) 
			{
				bundlePanel.SetActive (true);
				bundleOpen = true;
			}
			if (currentname.Equals ("insufficient")) 
			{
				insufficientPanel.SetActive (true);
				insufficientOpen = true;
			}
			if (currentname.Equals ("ticket")) 
			{
				ticketPanel.SetActive (true);
				ticketOpen = true;
			}
		}
	}

	public void closeFtn (GameObject openedPanel)
	{
		BtnSoundFtn ();	
		StartCoroutine (closeIEnum (openedPanel));
	}

	/// <summary>
	/// Waits the length of endAnim before hiding the panel. All bundle, settings and ticket flags
	/// are cleared no matter which panel closed. insufficientOpen and socialMediaOpen are left
	/// unchanged.
	/// </summary>
	IEnumerator closeIEnum (GameObject openedPanel)
	{
		openedPanel.transform.animation.Play (endAnim.name, PlayMode.StopAll);
		yield return new WaitForSeconds (endAnim.length);
		openedPanel.SetActive (false);
		gemBundleOpen = false;
		coinBundleOpen = false;
		bundleOpen = false;
		settingPanelOpen = false;
		ticketOpen = false;
	}
	
	public void openSocialMediaFtn ()
	{
		if(!playBtnClicked)
		{
			BtnSoundFtn ();	
			// The same button opens and closes the panel. On close, closeSocialMedia clears the
			// flag again after its animation.
			socialMediaOpen = !socialMediaOpen;
			if (socialMediaOpen) 
			{		
				socialmediaPanel.SetActive (true);			
			}
			else 
			{
				closeSocialMediaFtn();
			}
		}
	}
	public void closeSocialMediaFtn()
	{
		BtnSoundFtn ();	
		StartCoroutine ("closeSocialMedia");
	}
	/// <summary>
	/// Waits a fixed 0.58 s instead of reading the clip length, so that number must match the
	/// "social media end" animation.
	/// </summary>
	IEnumerator closeSocialMedia()
	{
		socialmediaPanel.animation.Play ("social media end", PlayMode.StopAll);
		yield return new WaitForSeconds (0.58f);
		socialmediaPanel.SetActive (false);	
		socialMediaOpen = false;
	}
	/// <summary>
	/// The spin view replaces the title and bars and mutes sound through soundScript; backBtnFtn
	/// restores all of these.
	/// </summary>
	public void openSpinPanel ()
	{
		BtnSoundFtn ();	
		if (socialMediaOpen) 
		{
			StartCoroutine ("closeSocialMedia");
		}
		spinPanel.SetActive (true);
		title.SetActive (false);
		barPanel.SetActive (false);
		soundScript.muteSound ();
		spinGameObject.SetActive (true);	
		spinOpen = true;
	}
	/// <summary>
	/// Closes the first open overlay in this order: insufficient, ticket, coin, spin, gem, bundle,
	/// settings, social media. The quit dialog opens only when none is open. While spinning, the
	/// spin branch still matches but does nothing, so the back key is ignored.
	/// </summary>
	public void backBtnFtn ()
	{
		if (insufficientOpen) 
		{
			insufficientOpen = false;
			insufficientPanel.SetActive(false);
		} 
		else if (ticketOpen) 
		{
			closeFtn (ticketPanel);
		} 
		else if (coinBundleOpen) 
		{
			closeFtn (coinBundle);			
		} 
		else if (spinOpen) 
		{
			if (!isSpinning) 
			{
				spinPanel.SetActive (false);
				title.SetActive (true);
				soundScript.manageSound ();
				barPanel.SetActive (true);
				spinGameObject.SetActive (false);
				spinOpen = false;
			}
		} 
		else if (gemBundleOpen) 
		{
			closeFtn (gemBundle);
		} else if (coinBundleOpen) 
		{
			closeFtn (coinBundle);			
		} else if (bundleOpen) 
		{
			closeFtn (bundlePanel);
		} else if (settingPanelOpen) 
		{
			closeFtn (settingPanel);
		} else if (socialMediaOpen) 
		{
			closeSocialMediaFtn ();
		} else 
		{	
			quitFtn();
		}
	}
	
	/// <summary>
	/// Coin and gem texts are refreshed from PlayerPrefs every frame.
	/// </summary>
	void Update ()
	{
		//for android back btn	
		coinText.text = ""+PlayerPrefs.GetInt ("cash");
		gemText.text = ""+PlayerPrefs.GetInt ("Life");
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			if (!playBtnClicked)
				backBtnFtn ();
		}
		if (loadingBar && async != null) 
		{		
			// Below 0.89 the bar follows progress: at 0.5 the fill is 0.5 and the car sits at
			// xPosition + 325. From 0.89 on, the bar is full and the car snaps to xPosition + 637.
			if(async.progress < 0.89f)
			{
				loadingBarFG.fillAmount = async.progress;
				carImage.rectTransform.anchoredPosition = new Vector3(xPosition + (650F*async.progress),carImage.rectTransform.anchoredPosition.y,0);
			}
			else
			{
				loadingBarFG.fillAmount = 1;
				carImage.rectTransform.anchoredPosition = new Vector3(xPosition + 637F,carImage.rectTransform.anchoredPosition.y,0);
			}
			LoadALevel ();
		}
		
	}
	
	/// <summary>
	/// The 3 s wait uses scaled time, and the scene load is scheduled 1 s after the interstitial.
	/// </summary>
	public IEnumerator showAdCoroutine ()
	{
		yield return new WaitForSeconds (3f);
		print ("inside");
		if (!PlayerPrefs.GetString ("bundlePurchase").Equals ("true")) 
		{
			manager.ShowInterstitial ();
		}
		Invoke("startScene",1f);
	}
	void startScene()
	{
		async =	Application.LoadLevelAsync ("shop");
	}

	IEnumerator LoadALevel ()
	{
		async = Application.LoadLevelAsync ("shop");		
		yield return async;
	}
	/// <summary>
	/// First-run defaults are music and sound at 10 of 10, and Life and ticket at 1;
	/// blueBikePurchased is written on every run. Levels show as value × 10 percent and apply as
	/// value / 10 volume, so 7 gives "70%" and 0.7.
	/// </summary>
	void setPreferences()
	{
		if (!PlayerPrefs.HasKey ("MusicValue")) 
		{
			PlayerPrefs.SetFloat ("MusicValue", 10);
		}
		if (!PlayerPrefs.HasKey ("SoundValue")) 
		{
			PlayerPrefs.SetFloat ("SoundValue", 10);
		}
		if(!PlayerPrefs.HasKey("Life"))
		{
			PlayerPrefs.SetInt("Life",1);
		}	
		if(!PlayerPrefs.HasKey("ticket"))
		{
			PlayerPrefs.SetInt("ticket",1);
		}
		PlayerPrefs.SetString ("blueBikePurchased", "true");
		PlayerPrefs.Save ();	
		musicPercent.text = "" + (PlayerPrefs.GetFloat ("MusicValue")*10) + "%";
		soundPercent.text = "" + (PlayerPrefs.GetFloat("SoundValue") * 10) + "%";
		
		bgMusic.audio.volume = PlayerPrefs.GetFloat ("MusicValue") / 10;
		bgMusic.audio.Play ();

		transform.audio.volume = PlayerPrefs.GetFloat ("SoundValue") / 10;

		// A zero level shows as a switched-off toggle.
		if (PlayerPrefs.GetFloat ("SoundValue") == 0) {
			soundToggle.isOn=false;
		}
		if (PlayerPrefs.GetFloat ("MusicValue") == 0) {
			musicToggle.isOn=false;
		}
		
	}
	/// <summary>
	/// Switching on adds one to the current level, so 0 becomes 1 (10%, volume 0.1); switching off
	/// stores 0.
	/// </summary>
	public void soundToggleFtn()
	{
		if (soundToggle.isOn) {
			PlayerPrefs.SetFloat ("SoundValue", PlayerPrefs.GetFloat ("SoundValue") + 1);
		}
		else
		{
			PlayerPrefs.SetFloat ("SoundValue", 0);
		}
		soundPercent.text = "" + (PlayerPrefs.GetFloat("SoundValue") * 10) + "%";
		transform.audio.volume = PlayerPrefs.GetFloat ("SoundValue") / 10;
		soundScript.manageSound ();
	}
	public void musicToggleFtn()
	{
		if (musicToggle.isOn) {
			PlayerPrefs.SetFloat ("MusicValue", PlayerPrefs.GetFloat ("MusicValue") + 1);
		}
		else
		{
			PlayerPrefs.SetFloat ("MusicValue", 0);
		}
		musicPercent.text = "" + (PlayerPrefs.GetFloat ("MusicValue") * 10) + "%";
		bgMusic.audio.volume = PlayerPrefs.GetFloat ("MusicValue") / 10;
	}
	/// <summary>
	/// A level from 1 to 9 rises by one and stops at 10. At 0 the value stays 0, but the toggle is
	/// still switched on.
	/// </summary>
	public  void manageplusBtn (string prefName)
	{
		BtnSoundFtn ();	
		if (prefName.Equals ("MusicValue")) {
			if (PlayerPrefs.GetFloat ("MusicValue") < 10 && PlayerPrefs.GetFloat ("MusicValue") > 0) {
				PlayerPrefs.SetFloat ("MusicValue", PlayerPrefs.GetFloat ("MusicValue") + 1);
			}

			musicToggle.isOn=true;				
			musicPercent.text = "" + (PlayerPrefs.GetFloat ("MusicValue") * 10) + "%";	
			bgMusic.audio.volume = PlayerPrefs.GetFloat ("MusicValue") / 10;
		}
		if (prefName.Equals ("SoundValue")) 
		{
			if (PlayerPrefs.GetFloat ("SoundValue") < 10 && PlayerPrefs.GetFloat ("SoundValue") > 0) {
				PlayerPrefs.SetFloat ("SoundValue", PlayerPrefs.GetFloat ("SoundValue") + 1);
			}

			soundToggle.isOn=true;
			soundPercent.text = "" + (PlayerPrefs.GetFloat ("SoundValue") * 10) + "%";
			transform.audio.volume = PlayerPrefs.GetFloat ("SoundValue") / 10;
			soundScript.manageSound();
		}		
	}
	/// <summary>
	/// A level drops by one down to 0, and reaching 0 switches the matching toggle off. Sound
	/// changes also go through soundScript.manageSound.
	/// </summary>
	public void manageminusBtn (string prefName)
	{
		BtnSoundFtn ();	
		if (prefName.Equals ("MusicValue"))
		{
			if (PlayerPrefs.GetFloat ("MusicValue") > 0) 
			{
				PlayerPrefs.SetFloat ("MusicValue", PlayerPrefs.GetFloat ("MusicValue") - 1);
			}
			if(PlayerPrefs.GetFloat ("MusicValue")==0)
			{
				musicToggle.isOn=false;
			}
			musicPercent.text = "" + (PlayerPrefs.GetFloat ("MusicValue") * 10) + "%";
			bgMusic.audio.volume = PlayerPrefs.GetFloat ("MusicValue") / 10;
		}
		if (prefName.Equals ("SoundValue")) 
		{
			if (PlayerPrefs.GetFloat ("SoundValue") > 0) 
			{
				PlayerPrefs.SetFloat ("SoundValue", PlayerPrefs.GetFloat ("SoundValue") - 1);
			}
			if(PlayerPrefs.GetFloat ("SoundValue")==0)
			{
				soundToggle.isOn=false;
			}
			soundPercent.text = "" + (PlayerPrefs.GetFloat ("SoundValue") * 10) + "%";
			transform.audio.volume = PlayerPrefs.GetFloat ("SoundValue") /10;
			soundScript.manageSound();
		}	
	}
}
