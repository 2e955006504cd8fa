/*
 * Hides the lock image when this level's name plus Unlocked is saved as true. The city level is
 * always marked unlocked.
 */
using UnityEngine;

public class envPreference : MonoBehaviour {
	public GameObject lockImage;

	void Awake () {

		resetTexture();
	}

	public void resetTexture(){

		PlayerPrefs.SetString("cityUnlocked","true");
		if(PlayerPrefs.GetString(transform.name+"Unlocked").Equals("true")){
			lockImage.SetActive(false);
		}else{
		lockImage.SetActive(true);
		}
	}
}
