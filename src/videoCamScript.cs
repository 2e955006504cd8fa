/*
 * Steps a child camera through five animation clips, one per button press, wrapping back to the
 * first view after the last.
 */
using UnityEngine;

public class videoCamScript : MonoBehaviour {

	int counter;
	public AnimationClip animation3;
	public AnimationClip animation4;
	public AnimationClip animation5;
	public AnimationClip animation6;
	public AnimationClip animation7;
	public Transform childCam; //for animation
	int totalViews;

	// Use this for initialization
	void Start () {
		counter = 0;
		totalViews = 5;
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Each call plays the clip for counter by name, stopping any others, then advances. For
	/// example, the fifth press plays animation7, counter reaches 5, which equals totalViews, and
	/// returns to 0, so the sixth press plays animation3.
	/// </summary>
	public void changeCamViews()
    { //button trigger
        if (counter == 0)
        {
            childCam.GetComponent<Animation>().Play(animation3.name, PlayMode.StopAll);
        }
        else if (counter == 1)
        {
            childCam.GetComponent<Animation>().Play(animation4.name, PlayMode.StopAll);
        }
        else if (counter == 2)
        {
            childCam.GetComponent<Animation>().Play(animation5.name, PlayMode.StopAll);
        }
        else if (counter == 3)
        {
            childCam.GetComponent<Animation>().Play(animation6.name, PlayMode.StopAll);
        }
        else if (counter == 4)
        {
            childCam.GetComponent<Animation>().Play(animation7.name, PlayMode.StopAll);
        }
		counter++;
		if (counter >= totalViews) {
			counter = 0;
        }
    }
}
