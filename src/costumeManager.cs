/*
 * Gives the rider and the vehicle matching textures chosen from the saved vehicleName. Colour
 * words are grouped so that red or grey gives index 0, yellow, green or rust gives 1, and blue or
 * orange gives 2. The groups are tested in that order, so a name containing both red and blue
 * takes index 0.
 */
using UnityEngine;

public class costumeManager : MonoBehaviour {

public Transform character;

public Transform vehicle;
public Texture[] vehiclecolor;
public Texture[] characterCostume;
// Use this for initialization
void Awake () {
	print(PlayerPrefs.GetString("vehicleName"));
		if(PlayerPrefs.GetString("vehicleName").Contains("red") || PlayerPrefs.GetString("vehicleName").Contains("grey")){
			character.renderer.material.mainTexture=characterCostume[0];
				vehicle.renderer.material.mainTexture=vehiclecolor[0];
		}else if(PlayerPrefs.GetString("vehicleName").Contains("yellow") || PlayerPrefs.GetString("vehicleName").Contains("green") || PlayerPrefs.GetString("vehicleName").Contains("rust")){
			character.renderer.material.mainTexture=characterCostume[1];
				vehicle.renderer.material.mainTexture=vehiclecolor[1];
		}else if(PlayerPrefs.GetString("vehicleName").Contains("blue") || PlayerPrefs.GetString("vehicleName").Contains("orange")) {
			character.renderer.material.mainTexture=characterCostume[2];
				vehicle.renderer.material.mainTexture=vehiclecolor[2];
		}
}
}
