/*
 * Plays one randomly chosen intro clip on the rider, then waits exactly that clip's length before
 * enabling controls through the shared playerBikeControls flag, shortening the camera's far clip
 * to 225, hiding the police car and showing the gameplay panel.
 */
using UnityEngine;

public class startManager : MonoBehaviour {
	public AnimationClip [] startingAnim;
	public Transform child;
	public GameObject gamePlayPanel;
	int animationIndex;
	public Camera mainCam;
	public GameObject policeCar;
	// Use this for initialization
	void Start () 
	{
		animationIndex = UnityEngine.Random.Range(0, startingAnim.Length);
		child.animation.Play(startingAnim[animationIndex].name, PlayMode.StopAll);
		
		Invoke("startGame", startingAnim[animationIndex].length);
	}
	
	void startGame()
	{
		playerBikeControls.disableControls = false;
		mainCam.farClipPlane = 225f;
		policeCar.SetActive(false);
		gamePlayPanel.SetActive(true);
	}
}
