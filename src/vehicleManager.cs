/*
 * Picks which of five vehicle models is shown and active in the shop, and keeps the choice and
 * purchases in PlayerPrefs. Awake runs resetVehicles, which hides every model and rebuilds the
 * selection from the stored "vehicleName" string. changeVehicle records a new type and moves the
 * button highlight, and showNext then activates that model, so the two are meant to be called in
 * that order. The vehicles and imgColor arrays share indices, and nextVehicle, currentVehicle and
 * currentScript together track the one active entry. buyFtn spends stored cash and marks
 * selectedVehicle as owned, while setPreferenceFtn maps selectedVehicle to shopManager.bikeType.
 */
using UnityEngine;
using UnityEngine.UI;

public class vehicleManager : MonoBehaviour {

    public shopManager shopScript;
    /// <summary>
    /// Color-plus-type key such as "blueBikePurchased"; buyFtn uses it as the PlayerPrefs key that
    /// marks the vehicle as bought, and setPreferenceFtn stores it as "vehicleName".
    /// </summary>
    public string selectedVehicle;
    public Transform[] vehicles; //0 skate, 1 bicycle, 2 bike, 3 quadbike, 4 car
    /// <summary>
    /// Type key, one of "skate", "bicycle", "bike", "quadbike" or "car", each matching the vehicles
    /// index in that same order; changeVehicle and showNext compare against it.
    /// </summary>
    string nextVehicle;
    /// <summary>
    /// The bikeManager on currentVehicle; resetVehicles and showNext enable only this one after
    /// disabling the rest.
    /// </summary>
    bikeManager currentScript;
    Transform currentVehicle;//keep track of vehicles
    public Text priceText; //buy screen
    /// <summary>
    /// Set from priceText on each buyFtn call.
    /// </summary>
    int price;
    public GameObject playBtn, buyBtn;
    public Color orangecolor;
    /// <summary>
    /// Button images with the same indices as vehicles; the chosen one is tinted orangecolor and
    /// the rest white.
    /// </summary>
    public Image[] imgColor;


    void Awake() {

        resetVehicles();
    }

    void resetVehicles() {

        // Clears every highlight and disables every model first, so that only the chosen one is
        // turned back on below.
        foreach (Image img in imgColor)
        {
            img.color = Color.white;
        }
        foreach (Transform vehicle in vehicles)
        {
            vehicle.GetComponent<bikeManager>().enabled = false;
            vehicle.gameObject.SetActive(false);
        }

        // With nothing stored, it falls back to the blue bike at index 2; this branch enables its
        // script itself, and the shared step at the end of the method enables it again.
        if (!PlayerPrefs.HasKey("vehicleName"))
        {
            selectedVehicle = "blueBikePurchased";

            currentVehicle = vehicles[2].transform;
            vehicles[2].gameObject.SetActive(true);
            imgColor[2].color = orangecolor;

            currentScript = currentVehicle.GetComponent<bikeManager>();
            currentScript.enabled = true;
            nextVehicle = "bike";
        }
        else if (shopManager.backFromLevel)
        {
            // Substring order matters: "quadbike" also contains "bike", so the "quad" test must
            // come before the "bike" test. For example, "redQuadbikePurchased" lowercases to
            // "redquadbikepurchased" and lands in the index 3 branch. Names written by
            // changeVehicle, such as "quadbikePurchased", hold no color, so no color test matches
            // and selectedVehicle keeps its current value.
            if (PlayerPrefs.GetString("vehicleName").ToLower().Contains("skate"))
            {
                if (PlayerPrefs.GetString("vehicleName").ToLower().Contains("blue"))
                {
                    selectedVehicle = "blueSkatePurchased";
                }
                else if (PlayerPrefs.GetString("vehicleName").ToLower().Contains("yellow"))
                {
                    selectedVehicle = "yellowSkatePurchased";
                }
                else if (PlayerPrefs.GetString("vehicleName").ToLower().Contains("grey"))
                {
                    selectedVehicle = "greySkatePurchased";
                }

                currentVehicle = vehicles[0].transform;
                vehicles[0].gameObject.SetActive(true);
                imgColor[0].color = orangecolor;

                nextVehicle = "skate";
            }
            else if (PlayerPrefs.GetString("vehicleName").ToLower().Contains("bicycle"))
            {
                if (PlayerPrefs.GetString("vehicleName").ToLower().Contains("red"))
                {
                    selectedVehicle = "redBicyclePurchased";
                }
                else if (PlayerPrefs.GetString("vehicleName").ToLower().Contains("blue"))
                {
                    selectedVehicle = "blueBicyclePurchased";
                }
                else if (PlayerPrefs.GetString("vehicleName").ToLower().Contains("green"))
                {
                    selectedVehicle = "greenBicyclePurchased";
                }

                currentVehicle = vehicles[1].transform;
                vehicles[1].gameObject.SetActive(true);
                imgColor[1].color = orangecolor;
                nextVehicle = "bicycle";
            }
            else if (PlayerPrefs.GetString("vehicleName").ToLower().Contains("quad"))
            {
                if (PlayerPrefs.GetString("vehicleName").ToLower().Contains("red"))
                {
                    selectedVehicle = "redQuadbikePurchased";
                }
                else if (PlayerPrefs.GetString("vehicleName").ToLower().Contains("orange"))
                {
                    selectedVehicle = "orangeQuadbikePurchased";
                }
                else if (PlayerPrefs.GetString("vehicleName").ToLower().Contains("green"))
                {
                    selectedVehicle = "greenQuadbikePurchased";
                }

                currentVehicle = vehicles[3].transform;
                vehicles[3].gameObject.SetActive(true);
                imgColor[3].color = orangecolor;
                nextVehicle = "quadbike";
            }
            else if (PlayerPrefs.GetString("vehicleName").ToLower().Contains("bike"))
            {
                if (PlayerPrefs.GetString("vehicleName").ToLower().Contains("blue"))
                {
                    selectedVehicle = "blueBikePurchased";
                }
                else if (PlayerPrefs.GetString("vehicleName").ToLower().Contains("red"))
                {
                    selectedVehicle = "redBikePurchased";
                }
                else if (PlayerPrefs.GetString("vehicleName").ToLower().Contains("yellow"))
                {
                    selectedVehicle = "yellowBikePurchased";
                }

                currentVehicle = vehicles[2].transform;
                imgColor[2].color = orangecolor;
                vehicles[2].gameObject.SetActive(true);

                nextVehicle = "bike";
            }
            else if (PlayerPrefs.GetString("vehicleName").ToLower().Contains("car"))
            {
                if (PlayerPrefs.GetString("vehicleName").ToLower().Contains("blue"))
                {
                    selectedVehicle = "blueCarPurchased";
                }
                else if (PlayerPrefs.GetString("vehicleName").ToLower().Contains("red"))
                {
                    selectedVehicle = "redCarPurchased";
                }
                else if (PlayerPrefs.GetString("vehicleName").ToLower().Contains("rust"))
                {
                    selectedVehicle = "rustCarPurchased";
                }

                currentVehicle = vehicles[4].transform;
                imgColor[4].color = orangecolor;
                vehicles[4].gameObject.SetActive(true);

                nextVehicle = "car";
            }
        }
        else
        {
            // Outside the backFromLevel case, only the type is read from the stored name, and each
            // type gets a fixed default color; for example, any car becomes "redCarPurchased".
            if (PlayerPrefs.GetString("vehicleName").ToLower().Contains("skate"))
            {
                selectedVehicle = "blueSkatePurchased";
                currentVehicle = vehicles[0].transform;
                vehicles[0].gameObject.SetActive(true);
                imgColor[0].color = orangecolor;
                nextVehicle = "skate";
            }
            else if (PlayerPrefs.GetString("vehicleName").ToLower().Contains("bicycle"))
            {
                selectedVehicle = "blueBicyclePurchased";
                currentVehicle = vehicles[1].transform;
                vehicles[1].gameObject.SetActive(true);
                imgColor[1].color = orangecolor;
                nextVehicle = "bicycle";
            }
            else if (PlayerPrefs.GetString("vehicleName").ToLower().Contains("quad"))
            {
                selectedVehicle = "redQuadbikePurchased";
                currentVehicle = vehicles[3].transform;
                vehicles[3].gameObject.SetActive(true);
                imgColor[3].color = orangecolor;
                nextVehicle = "quadbike";
            }
            else if (PlayerPrefs.GetString("vehicleName").ToLower().Contains("bike"))
            {
                selectedVehicle = "blueBikePurchased";
                currentVehicle = vehicles[2].transform;
                imgColor[2].color = orangecolor;
                vehicles[2].gameObject.SetActive(true);
                nextVehicle = "bike";
            }
            else if (PlayerPrefs.GetString("vehicleName").ToLower().Contains("car"))
            {
                selectedVehicle = "redCarPurchased";
                currentVehicle = vehicles[4].transform;
                imgColor[4].color = orangecolor;
                vehicles[4].gameObject.SetActive(true);
                nextVehicle = "car";
            }
        }

        // Shared final step for every branch: whichever model was activated above gets its
        // bikeManager enabled.
        currentScript = currentVehicle.GetComponent<bikeManager>();
        print("selected vehicle: " + selectedVehicle);
        currentScript.enabled = true;
    }

    /// <summary>
    /// Takes a raw type number; unlike setPreferenceFtn, it does no mapping from the vehicle name.
    /// </summary>
    public void bikeSelectFtn(int type) { //set bike type for game
        shopManager.bikeType = type;
    }
    /// <summary>
    /// Saved at once under "vehicles"; nothing in this class reads it back.
    /// </summary>
    public void vehicleSelectFtn(int vehicle) { //store selected vehicle index
        PlayerPrefs.SetInt("vehicles", vehicle);
        PlayerPrefs.Save();
    }


    /// <summary>
    /// Stores selectedVehicle as "vehicleName" without calling PlayerPrefs.Save, then maps it to a
    /// bikeType: the blue bike gives 2, the red or yellow bike gives 1, and any quadbike gives 3.
    /// Other names, such as skates, bicycles and cars, leave bikeType as it was.
    /// </summary>
    public void setPreferenceFtn() {
        
        PlayerPrefs.SetString("vehicleName", selectedVehicle);
        if (selectedVehicle.Equals("blueBikePurchased")) {
            shopManager.bikeType = 2;
        }
        else if (selectedVehicle.Equals("redBikePurchased") || selectedVehicle.Equals("yellowBikePurchased")) {
            shopManager.bikeType = 1;
        }
        else if (selectedVehicle.ToLower().Contains("quadbike"))
        {
            shopManager.bikeType = 3;
        }
    }


    public void buyFtn()
    {

        // The displayed price text is parsed as the cost, so the label must hold only an integer;
        // int.Parse throws on anything else.
        price = int.Parse(priceText.text);
        // Example: with 500 cash and a price of 300, cash becomes 200, the key named by
        // selectedVehicle is set to "true", and the buy button is swapped for the play button.
        if (PlayerPrefs.GetInt("cash") >= price)
        {
            PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - price);
            shopScript.PurchaseSoundFtn();
            print("buy: " + selectedVehicle);
            PlayerPrefs.SetString(selectedVehicle, "true");
            PlayerPrefs.Save();
            playBtn.SetActive(true);
            buyBtn.SetActive(false);
        }
        else
        {
            // Not enough cash leaves all stored values untouched and asks the shop to open its
            // "insufficient" screen.
            shopScript.openFtn("insufficient");
        }
    }


    /// <summary>
    /// Only records the new type and moves the highlight; the visible model is swapped later by
    /// showNext, which reads nextVehicle. Picking the type already held in nextVehicle does
    /// nothing, not even the button sound.
    /// </summary>
    public void changeVehicle(string nextname) 
    {
        if (!nextVehicle.Equals(nextname)) //the current vehicle and new one are different
        {
            shopScript.BtnSoundFtn();

            nextVehicle = nextname;
            // Called on the outgoing vehicle's script, since currentScript is not replaced until
            // showNext runs.
            currentScript.changeVehicle();
            PlayerPrefs.SetString("vehicleName", selectedVehicle);//reset from previous values

            // The stored name becomes the type plus "Purchased"; for example, "car" gives
            // "carPurchased", which resetVehicles can later match by type but not by color.
            PlayerPrefs.SetString("vehicleName", nextVehicle + "Purchased");
            print("Name: "+PlayerPrefs.GetString("vehicleName") + "  " + nextVehicle);

            //set image color
            foreach (Image img in imgColor)
            {
                img.color = Color.white;
            }
            if (nextVehicle.Equals("skate"))
            {
                imgColor[0].color = orangecolor;
            }
            else if (nextVehicle.Equals("bicycle"))
            {
                imgColor[1].color = orangecolor;
            }
            else if (nextVehicle.Equals("bike"))
            {
                imgColor[2].color = orangecolor;
            }
            else if (nextVehicle.Equals("quadbike"))
            {
                imgColor[3].color = orangecolor;
            }
            else if (nextVehicle.Equals("car"))
            {
                imgColor[4].color = orangecolor;
            }
        }
	}


    /// <summary>
    /// Hides and disables every model, then shows the one named by nextVehicle and makes it
    /// current. It leaves the button colors as they are, relying on changeVehicle or resetVehicles
    /// to have already whitened all but the chosen one.
    /// </summary>
    public void showNext()
    {
        foreach (Transform vehicle in vehicles)
        {
            vehicle.GetComponent<bikeManager>().enabled = false;
            vehicle.gameObject.SetActive(false);
        }


        if (nextVehicle.Equals("skate"))
        {
            vehicles[0].gameObject.SetActive(true);
            imgColor[0].color = orangecolor;
            currentVehicle = vehicles[0].transform;
            currentScript = currentVehicle.GetComponent<bikeManager>();
            currentScript.enabled = true;
        }
        else if (nextVehicle.Equals("bicycle"))
        {
            vehicles[1].gameObject.SetActive(true);
            imgColor[1].color = orangecolor;
            currentVehicle = vehicles[1].transform;
            currentScript = currentVehicle.GetComponent<bikeManager>();
            currentScript.enabled = true;
        }
        else if (nextVehicle.Equals("bike"))
        {
            vehicles[2].gameObject.SetActive(true);
            imgColor[2].color = orangecolor;
            currentVehicle = vehicles[2].transform;
            currentScript = currentVehicle.GetComponent<bikeManager>();
            currentScript.enabled = true;
        }
        else if (nextVehicle.Equals("quadbike"))
        {
            vehicles[3].gameObject.SetActive(true);
            imgColor[3].color = orangecolor;
            currentVehicle = vehicles[3].transform;
            currentScript = currentVehicle.GetComponent<bikeManager>();
            currentScript.enabled = true;
        }
        else if (nextVehicle.Equals("car"))
        {
            vehicles[4].gameObject.SetActive(true);
            imgColor[4].color = orangecolor;
            currentVehicle = vehicles[4].transform;
            currentScript = currentVehicle.GetComponent<bikeManager>();
            currentScript.enabled = true;
        }
    }

}
