/*
 * Runs the race's end screens and moves the race's coins into saved cash. Revive, game over and
 * level clear each switch panels and then fill the stats texts from the static counters in
 * playerBikeControls and levelManager. Game over and level clear both add coins to "cash", but
 * cashOnce, set in Start, lets that happen only once per instance. So a level clear followed by a
 * game over pays once. backToShopFtn sets shopManager's statics and then loads the shop.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIManager : MonoBehaviour {

	public GameObject revivePanel, statsPanel, gameplayPanel, gameOverPanel, levelClearPanel;
	public Text coinsText, distanceText, scoreText;
	bool cashOnce;

	// Use this for initialization
	void Start () {
		cashOnce = true;
	}

	public void reviveFtn ()
	{
		playerBikeControls.gameMode = "Revive";
		gameplayPanel.SetActive (false);
		revivePanel.SetActive (true);
		statsPanel.SetActive (true);
		showStats ();
	}

	public void gameOverFtn ()
	{
		revivePanel.SetActive (false);
		gameOverPanel.SetActive (true);
		statsPanel.SetActive (true);
		addCashFtn ();
		showStats ();
	}

	public void levelClearFtn ()
	{
		levelClearPanel.SetActive (true);
		statsPanel.SetActive (true);
		int Level = PlayerPrefs.GetInt ("Level");
		if (Level < 5) {
			// Only levels below 5 unlock the next one, as the string "true" under a built key. For
			// example, Level 3 writes "level4Unlocked". Level 5 unlocks nothing.
			PlayerPrefs.SetString ("level" + (Level + 1) + "Unlocked", "true");
		}
		addCashFtn ();
		showStats ();
	}

	public void backToShopFtn ()
	{
		shopManager.backFromLevel = true;
		shopManager.screenCounter = 3;
		Application.LoadLevel ("shop");
	}

	void addCashFtn ()
	{
		if (cashOnce) {
			cashOnce = false;
			// The save is written at once, so the new cash is kept even if the game closes before
			// the shop loads.
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + playerBikeControls.coins);
			PlayerPrefs.Save ();
		}
	}

	void showStats ()
	{
		coinsText.text = playerBikeControls.coins.ToString ();
		distanceText.text = levelManager.distanceCovered.ToString ();
		scoreText.text = playerBikeControls.score.ToString ();
	}
}
