/*
 * Grants the prize for a rewarded video. rewardedVideoFtn stores the chosen item name in
 * PlayerPrefs and asks AdsManager to show a video. Update polls the GetReward flag every frame
 * and, when it reads "true", applies the prize named in currentlyPurchasedItem. Matching is by
 * substring, so a name that contains several keys grants each of them.
 */
using UnityEngine;
using UnityEngine.UI;

public class rewardedVideo : MonoBehaviour {
	private string currentItemName;
	private int noOfItemPurchased;
	private bool watched;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetString("GetReward").Equals("true")){
			// The flag is cleared and saved before granting, so one reward flag yields one grant.
			PlayerPrefs.SetString("GetReward", "false");
			PlayerPrefs.Save ();

			// Every prize except coins adds this single unit.
			noOfItemPurchased = 1;
			print(PlayerPrefs.GetString ("currentlyPurchasedItem"));
			if(PlayerPrefs.GetString ("currentlyPurchasedItem").Contains("gem")){
				
				print("before helmets purchased: " + PlayerPrefs.GetInt ("Life"));
				PlayerPrefs.SetInt("Life", PlayerPrefs.GetInt ("Life") + noOfItemPurchased);
				PlayerPrefs.Save ();
				print("before helmets purchased: " + PlayerPrefs.GetInt ("Life"));
									
				// In the gameplay scene, reStartPlayer spends the new Life at once to revive the
				// player.
				if(Application.loadedLevelName.Contains("gamePlay")){
					GameObject.Find ("GUIManager").transform.root.GetComponent<revivalScript> ().reStartPlayer ();
				}
			}

			if(PlayerPrefs.GetString ("currentlyPurchasedItem").Contains("ticket")){
				
				print("before ticket: " + PlayerPrefs.GetInt ("ticket"));
				PlayerPrefs.SetInt("ticket", PlayerPrefs.GetInt ("ticket") + noOfItemPurchased);
				PlayerPrefs.Save ();
				print("After ticket: " + PlayerPrefs.GetInt ("ticket"));
			}
			
			// Track unlocks store a "true" flag; in the shop scene they also select the track and
			// refresh the track view.
			if(PlayerPrefs.GetString ("currentlyPurchasedItem").Contains("desert")){
				print("before ticket: " + PlayerPrefs.GetInt ("ticket"));
				PlayerPrefs.SetString("desertUnlocked", "true");
				PlayerPrefs.Save ();
				print("After ticket: " + PlayerPrefs.GetInt ("ticket"));
				if(Application.loadedLevelName.Contains("shop")){
					GameObject.Find ("GUIManager").transform.GetComponent<shopManager>().selectTrack("desert");
					GameObject.Find ("GUIManager").transform.GetComponent<shopManager>().resetTrackAfterVideo();
				}
			}
			
			if(PlayerPrefs.GetString ("currentlyPurchasedItem").Contains("city")){
				PlayerPrefs.SetString("cityUnlocked", "true");
				PlayerPrefs.Save ();
				if(Application.loadedLevelName.Contains("shop")){
					GameObject.Find ("GUIManager").transform.GetComponent<shopManager>().selectTrack("city");
					GameObject.Find ("GUIManager").transform.GetComponent<shopManager >().resetTrackAfterVideo();
				}
			}
			
			if(PlayerPrefs.GetString ("currentlyPurchasedItem").Contains("forest")){
				
				PlayerPrefs.SetString("forestUnlocked", "true");
				PlayerPrefs.Save ();
				if(Application.loadedLevelName.Contains("shop")){
					GameObject.Find ("GUIManager").transform.GetComponent<shopManager>().selectTrack("forest");
					GameObject.Find ("GUIManager").transform.GetComponent<shopManager>().resetTrackAfterVideo();
				}
			}

			if(PlayerPrefs.GetString("currentlyPurchasedItem").Contains("coin")){


				// Coins grant a fixed 3000 cash.
				PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 3000);
				PlayerPrefs.Save();
			}
		}
	}
	
	public void rewardedVideoFtn(string itemName){		
		currentItemName = itemName;
		Debug.Log(currentItemName);
		// Update reads the prize from this PlayerPrefs key, not from currentItemName.
		PlayerPrefs.SetString("currentlyPurchasedItem", currentItemName);

		AdsManager.Instance.showRewardedUnityApplovin ();
		print("watched" + watched);
	}
}
