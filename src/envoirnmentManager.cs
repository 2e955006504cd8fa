/*
 * Keeps the road going by leapfrogging two track pieces ahead of the player. Awake uses the saved
 * "tracks" choice to take and activate a pair from totalTracks, set the spacing and offsets, and
 * destroy the other entries. Start puts the TimeFinishLine marker 500 units past endPoint. When
 * the player gets a unit past that marker, or this object enters a collider whose name contains
 * "envTrigger", moveTrack moves the next piece forward and then ignores calls for two seconds.
 */
using UnityEngine;

public class envoirnmentManager : MonoBehaviour {
	Vector3 position = new Vector3(0,0,0);
	public float endPoint = 2000.0f;
	public float other = 2000.0f;
	public Transform player;
	public GameObject TimeFinishLine;
	public GameObject[] Track = new GameObject[2];
	public GameObject[] totalTracks;
	float distance;
	bool tunnel;
	bool instantiate;
	bool triggered;
	GameObject trackfinale;
	Vector2 triggerPos;
	public Transform timerCheckPoint;
	void Awake()
	{	

		if(PlayerPrefs.GetInt("tracks")==0)
		{
			Track[0] = totalTracks[0];
			Track[1] = totalTracks[1];
			totalTracks[1].SetActive(true);
			totalTracks[0].SetActive(true);
			// Clearing the chosen slots keeps those two pieces out of the Destroy loop below; any
			// "tracks" value other than 0, 1 or 2 picks nothing and destroys every entry.
			totalTracks[1]=null;	totalTracks[0]=null;
			endPoint = other = 878.5f;
			position = new Vector3(5.4f,-5.63f,0);
			triggerPos = new Vector2(0,-0.49f);
			
		}
		else if(PlayerPrefs.GetInt("tracks")==1)
		{
			Track[0] = totalTracks[2];
			Track[1] = totalTracks[3];
			totalTracks[2].SetActive(true);
			totalTracks[3].SetActive(true);
			totalTracks[2]=null;	totalTracks[3]=null;
			endPoint = 1210.4f;
			other = 1010.4f;
			position = new Vector3(-65.3f,-0.12f,0);
			triggerPos=new Vector2(0.45f,-0.45f);
		}
		else if(PlayerPrefs.GetInt("tracks")==2)
		{
			Track[0] = totalTracks[4];
			Track[1] = totalTracks[5];
			totalTracks[4].SetActive(true);
			totalTracks[5].SetActive(true);
			totalTracks[4]=null;	totalTracks[5]=null;
			endPoint = 1168.82f;
			other = 1168.82f;
			position = new Vector3(5.4f,0,0);
			triggerPos = new Vector2(0.0f,-0.51f);
		}
		int i;
		for(i=0;i<totalTracks.Length;i++)
		{Destroy(totalTracks[i]);}

		timerCheckPoint.position = new Vector3(triggerPos.x,triggerPos.y,timerCheckPoint.position.z);

	}
	void Start () {
		triggered = false;
		instantiate = true;
		tunnel = true;
		TimeFinishLine.transform.position = new Vector3(triggerPos.x,triggerPos.y,(endPoint+500));
	}
	void Update () {
		distance = TimeFinishLine.transform.position.z - player.position.z;
		if (distance <= -1.0f && !triggered)
		    moveTrack();
	}
	void OnTriggerEnter (Collider col)
	{
			if(col.name.Contains("envTrigger"))
			moveTrack();
	}
	void moveTrack()
	{
		triggered = true;
			if(instantiate)
		{
			// Each move adds one spacing. For example, with "tracks" 1, endPoint goes from 1210.4
			// to 2220.8, the piece lands at z 2220.8 and the marker at z 2720.8.
			endPoint+=other;
			if(tunnel)
				trackfinale = Track[0];
			else if(!tunnel)
				trackfinale = Track[1];
			
			tunnel = !tunnel;
			trackfinale.transform.position = new Vector3(position.x,position.y,endPoint);
			TimeFinishLine.transform.position = new Vector3(triggerPos.x,triggerPos.y,(endPoint+500));
			instantiate = false;
			Invoke("setting",2.0f);
		}
		
	}
	void setting()
	{
		instantiate = true;
		triggered = false;
	}
}
