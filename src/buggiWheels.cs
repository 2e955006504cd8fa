/*
 * Spins all four wheels backward about X, but only during Play mode while the race is neither over
 * nor lost.
 */
using UnityEngine;

public class buggiWheels : MonoBehaviour {

public Transform Wheel_FL,wheel_FR,wheel_RR,wheel_RL;

void rotateFtn(){
    // When the saved vehicles value is 5, the wheels turn at 1000 degrees per second; otherwise
    // they turn at 400.
    if(PlayerPrefs.GetInt("vehicles")==5){
    Wheel_FL.Rotate(Time.deltaTime*-1000,0,0);
    wheel_FR.Rotate(Time.deltaTime*-1000,0,0);
    wheel_RL.Rotate(Time.deltaTime*-1000,0,0);
    wheel_RR.Rotate(Time.deltaTime*-1000,0,0);

		}else{
	Wheel_FL.Rotate(Time.deltaTime*-400,0,0);
    wheel_FR.Rotate(Time.deltaTime*-400,0,0);
    wheel_RL.Rotate(Time.deltaTime*-400,0,0);
    wheel_RR.Rotate(Time.deltaTime*-400,0,0);
		}



}




void Update(){

if(!playerBikeControls.timeOver && !playerBikeControls.isdead){
if(playerBikeControls.gameMode.Equals("Play")){
rotateFtn();
	}
}

}
}
