/*
 * Decides when the scene loads whether this run shows a reward pickup. It checks the vehicle only
 * when the stored Level is 5. If any of three colour flags for the matching item is not stored as
 * "true", it sets rewardImage to the sprite and activates the pickup at the same index, and sets
 * the static showRewardEffect. When all three are owned, or on vehicle 5, it hides the image and
 * the pickups' shared parent. On other levels only the image is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class rewardManagement : MonoBehaviour {
	public Image rewardImage;
	public GameObject[] pickup;
	public Sprite[] rewards;
	public static bool showRewardEffect;

	// Use this for initialization
	void Start () {
		showRewardEffect = false;
		if(PlayerPrefs.GetInt("Level") == 5){
			if(PlayerPrefs.GetInt("vehicles") == 2){
				// Vehicle 2 checks the three quadbike flags and uses index 2; vehicle 3 checks the
				// skate flags and index 1. One missing flag is enough: red owned but orange not
				// still shows the reward.
				if(!PlayerPrefs.GetString("redQuadbikePurchased").Equals("true") || !PlayerPrefs.GetString("orangeQuadbikePurchased").Equals("true") || !PlayerPrefs.GetString("greenQuadbikePurchased").Equals("true")){
					rewardImage.sprite = rewards[2];
					pickup[2].SetActive(true);
					showRewardEffect = true;
				}else{
					rewardImage.gameObject.SetActive(false);
					pickup[0].transform.parent.gameObject.SetActive(false);
					showRewardEffect = false;
				}
			}else if(PlayerPrefs.GetInt("vehicles") == 3){
				if(!PlayerPrefs.GetString("blueSkatePurchased").Equals("true") || !PlayerPrefs.GetString("yellowSkatePurchased").Equals("true") || !PlayerPrefs.GetString("greySkatePurchased").Equals("true")){
					rewardImage.sprite = rewards[1];
					pickup[1].SetActive(true);
					showRewardEffect = true;
				}else{
					rewardImage.gameObject.SetActive(false);
					pickup[0].transform.parent.gameObject.SetActive(false);
					showRewardEffect = false;
				}
			}else if(PlayerPrefs.GetInt("vehicles") == 4){
				// On vehicle 4, shopManager.bikeType 3 checks the car flags with index 3; any
				// other type checks the bicycle flags with index 0.
				if(shopManager.bikeType == 3){
					if(!PlayerPrefs.GetString("redCarPurchased").Equals("true") || !PlayerPrefs.GetString("blueCarPurchased").Equals("true") || !PlayerPrefs.GetString("rustCarPurchased").Equals("true")){
						rewardImage.sprite = rewards[3];
						pickup[3].SetActive(true);
						showRewardEffect = true;
					}else{
						rewardImage.gameObject.SetActive(false);
						pickup[0].transform.parent.gameObject.SetActive(false);
						showRewardEffect = false;
					}
				}else{
					if(!PlayerPrefs.GetString("redBicyclePurchased").Equals("true") || !PlayerPrefs.GetString("blueBicyclePurchased").Equals("true") || !PlayerPrefs.GetString("greenBicyclePurchased").Equals("true")){
						rewardImage.sprite = rewards[0];
						pickup[0].SetActive(true);
						showRewardEffect = true;
					}else{
						rewardImage.gameObject.SetActive(false);
						pickup[0].transform.parent.gameObject.SetActive(false);
						showRewardEffect = false;
					}
				}
			}else if(PlayerPrefs.GetInt("vehicles") == 5){
				rewardImage.gameObject.SetActive(false);
				pickup[0].transform.parent.gameObject.SetActive(false);
				showRewardEffect = false;
			}
		}else{
			// The pickups keep whatever active state they already have.
			rewardImage.gameObject.SetActive(false);
		}
	}
}
