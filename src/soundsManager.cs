/*
 * Applies the saved sound setting to this object's audio source and to every listed sound object,
 * restarting any that are stopped, and can also silence them all.
 */
using UnityEngine;

public class soundsManager : MonoBehaviour {
	public Transform[] soundObjects;
	
	// Use this for initialization
	void Awake() 
	{	
		manageSound();
	}
	
	public void manageSound()
	{
		// The stored setting is on a 0–10 scale, so 7 gives volume 0.7. A missing key reads as 0,
		// which starts everything silent.
		float getSound = PlayerPrefs.GetFloat("SoundValue") / 10;
		
		transform.audio.volume = getSound;
		
		foreach (Transform sound in soundObjects) 
		{
			sound.audio.volume = getSound;
			if (sound.audio.isPlaying == false) {
				sound.audio.Play();
			}
		}
	}
	
	public void muteSound()
	{
		transform.audio.volume = 0f;
		foreach (Transform sound in soundObjects) 
		{
			sound.audio.volume = 0f;
		}
	}
}
