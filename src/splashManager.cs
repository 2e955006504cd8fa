/*
 * Starts loading the main menu scene asynchronously from Start, then each frame moves a fill bar
 * and a car image along with the load progress.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class splashManager : MonoBehaviour {
	public Image loadingBarFG;
	public Image carImage;
	AsyncOperation async;
	bool loadingBar;
	float xPosition;
	// Use this for initialization
	void Start () 
	{
		xPosition = carImage.rectTransform.anchoredPosition.x;
		startMainMenu();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (loadingBar == true) {
			if (async.progress < 0.89f) {
				loadingBarFG.fillAmount = async.progress;
				// The car slides 650 units across the full progress range, measured from the x
				// position recorded in Start. At progress 0.5 it sits 325 units right of that
				// start.
				carImage.rectTransform.anchoredPosition = new Vector3(xPosition + (async.progress * 650f), carImage.rectTransform.anchoredPosition.y, 0f);
			}else{
				// From progress 0.89 onward the bar snaps to full and the car jumps to a fixed end
				// offset of 637.
				loadingBarFG.fillAmount = 1;
				carImage.rectTransform.anchoredPosition = new Vector3(xPosition + 637f, carImage.rectTransform.anchoredPosition.y, 0f);
			}
			
			LoadALevel("MainMenu");
		}
	}
	
	void startMainMenu()
	{
		async = Application.LoadLevelAsync("MainMenu");
		loadingBar = true;
	}
	
	IEnumerator LoadALevel(string levelName)
	{
		async = Application.LoadLevelAsync(levelName);
		yield return async;
	}
}
