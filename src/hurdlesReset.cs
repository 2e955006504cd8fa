/*
 * When the player enters this trigger, moves the whole root group 1290 units forward and hides it
 * if that puts it past the CheckPoint. It then enables each collider in siblings, resets its
 * hurdle, and ignores player entries for three seconds.
 */
using UnityEngine;

public class hurdlesReset : MonoBehaviour {
	bool resetOnce;
	public BoxCollider [] siblings;
	Transform checkPoint;
	public Transform player;
	void Start () {
		resetOnce = true;
		checkPoint = GameObject.FindGameObjectWithTag("CheckPoint").transform;
	}
	
	void changeBool() {
	
		resetOnce = true;
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.transform.tag.Equals("Player")) {
			
			if (resetOnce) {
				transform.root.position +=new Vector3 (0, 0, 1290f);
				if(transform.position.z > checkPoint.position.z)
				{
						transform.root.gameObject.SetActive(false);
				}
				resetOnce = false;
				
				
				
				int i;
				for (i = 0; i < siblings.Length; i++) {
					
					siblings[i].enabled = true;	
					siblings[i].transform.GetComponent<hurdleflew>().reset();
				}
				
		Invoke("changeBool",3.0f);
			}
		}

	}

	
	

}
