/*
 * Picks the vehicle's material from the saved vehicleName: red gives [0], rust gives [1] and blue
 * gives [2], checked in that order.
 */
using UnityEngine;

public class carColorManager : MonoBehaviour
{
public Transform vehicle;
public Material[] vehiclecolor;
	void Awake()
	{
		if(PlayerPrefs.GetString("vehicleName").Contains("red")){
			vehicle.renderer.material=vehiclecolor[0];
		}else 	if(PlayerPrefs.GetString("vehicleName").Contains("rust")){
			vehicle.renderer.material=vehiclecolor[1];
		}
		else if(PlayerPrefs.GetString("vehicleName").Contains("blue")){
		vehicle.renderer.material=vehiclecolor[2];
		}
	}
}
