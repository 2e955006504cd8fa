// The shop's jobs (a video's track, track choice, showroom, buying, level choice) and the rules
// they rest on, played through the shop scene.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Drives the shop scene through the Play helper: each test starts the scene with chosen saved
/// preferences, sends method calls and waits as command strings, then checks active objects,
/// colours, texts, PlayerPrefs and the returned output log. The small static helpers read one named
/// object's state each, and OpenShowroom bundles the usual opening into the vehicle showroom.
/// Several tests read or set shopManager's screenCounter, bikeType and backFromLevel by type name
/// before sending commands. Command order and waits matter, because a slide locks clicks for a
/// second and panels animate before their contents change.
/// </summary>
public class ShopTests
{
	static bool Active(string name) { return Play.Find(name).activeSelf; }
	static Color PlayColor() { return Play.Part<Image>("playBtn").color; }
	static string Price() { return Play.Part<Text>("price").text; }
	static float[] Bars() { return new[] { Bar("spec1"), Bar("spec2"), Bar("spec3") }; }
	/// <summary>
	/// Rounds fillAmount to three places so exact array checks hold despite float error; for
	/// example, a fill of 0.19999 becomes 0.2 and matches 0.2f.
	/// </summary>
	static float Bar(string name) { return (float)System.Math.Round(Play.Part<Image>(name).fillAmount, 3); }

	// The track chosen (city), the showroom open and its first slide's click lock over.
	static void OpenShowroom(params object[] prefs)
	{
		// Preferences go in as name/value pairs, such as ("cash", 7000).
		Play.Start("shop", prefs);
		// The one-second wait is needed: the click-lock test shows showNext is ignored at 0 and
		// 0.9 seconds after the showroom opens.
		Play.Do("shopManager playBtnFtn", "wait 1");
	}

	[Fact]
	public void VideoUnlocksTrack_SelectedAndLockGone()
	{
		Play.Start("shop");
		Assert.True(Active("desertLock"));
		string output = Play.Do("rewardedVideo rewardedVideoFtn desert");
		Assert.Contains("ads: rewarded video", output);
		Assert.Equal("true", PlayerPrefs.GetString("desertUnlocked"));
		// The tracks pref holds the chosen track's index: forest 0, city 1 and desert 2, going by
		// these tests.
		Assert.Equal(2, PlayerPrefs.GetInt("tracks"));
		Assert.True(Active("desertGlow"));
		Assert.False(Active("cityGlow"));
		Assert.False(Active("desertLock"));
		Assert.False(Active("watchVideoBtn"));
		// Play turns white once the chosen track is unlocked; while the track is locked it stays
		// gray.
		Assert.Equal(Color.white, PlayColor());
	}

	[Fact]
	public void TrackChoice_LockedStaysUnlockedMovesOn()
	{
		Play.Start("shop");
		// Choosing a locked track and pressing play does not advance, so the track panel stays
		// open.
		Play.Do("shopManager selectTrack desert", "shopManager playBtnFtn");
		Assert.True(Active("desertGlow"));
		Assert.True(Active("desertLock"));
		Assert.True(Active("watchVideoBtn"));
		Assert.Equal(Color.gray, PlayColor());
		Assert.True(Active("trackSelectionPanel"));
		Assert.False(Active("bikeSelectionPanel"));

		// City needs no video on a fresh start, so play saves tracks 1 and moves to the bike
		// screen, screenCounter 1.
		Play.Do("shopManager selectTrack city", "shopManager playBtnFtn");
		Assert.Equal(1, PlayerPrefs.GetInt("tracks"));
		Assert.True(Active("cityGlow"));
		Assert.False(Active("desertGlow"));
		Assert.False(Active("trackSelectionPanel"));
		Assert.True(Active("bikeSelectionPanel"));
		Assert.True(Active("vehiclePanel"));
		Assert.Equal(1, shopManager.screenCounter);
	}

	[Fact]
	public void Showroom_NextModelAndOtherType()
	{
		OpenShowroom();
		Assert.Equal("4000", Price());
		// A two-second wait covers both the slide animation and the click lock.
		Play.Do("bikeManager showNext", "wait 2");
		Assert.Equal("6000", Price());
		// The selection is the model's pref key. Red is not owned here, so buy shows and play
		// hides.
		Assert.Equal("redBikePurchased", Play.Get("vehicleManager.selectedVehicle"));
		Assert.True(Active("buyBtn"));
		Assert.False(Active("playBtn"));

		Play.Do("vehicleManager changeVehicle skate");
		// Changing type first plays the spec hide animation; the title, price and bars only change
		// after the wait.
		Assert.Equal("specs hide", Play.Part<Animation>("specPanel").playing);
		Play.Do("wait 2");
		Assert.True(Active("skate"));
		Assert.False(Active("bike"));
		Assert.Equal("SKATEBOARD", Play.Part<Text>("title").text);
		Assert.Equal("1000", Price());
		Assert.Equal(new[] { 0.2f, 0.3f, 0.6f }, Bars());
		Assert.Equal("blueSkatePurchased", Play.Get("vehicleManager.selectedVehicle"));
		// The chosen type's button turns orange and the other buttons go back to white.
		Assert.Equal(new Color(1, 0.5f, 0), Play.Part<Image>("skateBtn").color);
		Assert.Equal(Color.white, Play.Part<Image>("bikeBtn").color);
	}

	[Fact]
	public void Buying_EnoughCashBuysTheShownModel()
	{
		// 7000 cash against the red bike's 6000 leaves 1000 after buying.
		OpenShowroom("cash", 7000);
		Play.Do("bikeManager showNext", "wait 2");
		string output = Play.Do("vehicleManager buyFtn");
		Assert.Contains("buy: redBikePurchased", output);
		Assert.Equal(1000, PlayerPrefs.GetInt("cash"));
		// A purchase is stored as the string "true" under the model's key.
		Assert.Equal("true", PlayerPrefs.GetString("redBikePurchased"));
		Assert.True(Active("playBtn"));
		Assert.False(Active("buyBtn"));
		Assert.False(Active("insufficientPanel"));
	}

	[Fact]
	public void LevelChoice_LockedStaysUnlockedLoadsRace()
	{
		// A returning player who last rode the skate (vehicles 2) picks the blue bike.
		OpenShowroom("firstTime", "true", "level1Unlocked", "true", "vehicles", 2);
		// Starts bikeType at 0, so the later check for 2 proves that bikeSelectFtn set it.
		shopManager.bikeType = 0;
		Play.Do("vehicleManager setPreferenceFtn", "vehicleManager vehicleSelectFtn 4", "vehicleManager bikeSelectFtn 2",
			"shopManager playBtnFtn");
		Assert.Equal("blueBikePurchased", PlayerPrefs.GetString("vehicleName"));
		Assert.Equal(4, PlayerPrefs.GetInt("vehicles"));
		Assert.Equal(2, shopManager.bikeType);
		Assert.True(Active("levelSelectionPanel"));

		// Level 2 is locked, so play greys out and no scene loads, although Level is still saved
		// as 2.
		string output = Play.Do("select level2", "shopManager levelSelectionFtn", "shopManager playBtnFtn", "wait 2");
		Assert.DoesNotContain("scene:", output);
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Assert.True(Active("level2Glow"));
		Assert.Equal(Color.gray, PlayColor());
		Assert.False(Active("loadingBarPanel"));

		// Level 1 is unlocked by its pref, so play shows the loading bar.
		Play.Do("select level1", "shopManager levelSelectionFtn", "shopManager playBtnFtn");
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.True(Active("level1Glow"));
		Assert.False(Active("level2Glow"));
		Assert.True(Active("loadingBarPanel"));
		output = Play.Do("wait 2");
		Assert.Contains("scene: gamePlay", output);
		// vehicles is 4 here, so the scene is gamePlay and not gamePlay 1; vehicle 3 in the later
		// test loads gamePlay 1.
		Assert.DoesNotContain("scene: gamePlay 1", output);
	}

	[Fact]
	public void Showroom_PricesAndBarsPerModel()
	{
		// A saved car name opens the car type at its first model, where prev is hidden.
		OpenShowroom("vehicleName", "carPurchased");
		Assert.Equal("8000", Price());
		Assert.Equal(new[] { 0.7f, 0.6f, 0.3f }, Bars());
		Assert.Equal("redCarPurchased", Play.Get("vehicleManager.selectedVehicle"));
		Assert.False(Active("prevBtn"));

		Play.Do("bikeManager showNext", "wait 1");
		Assert.Equal("10000", Price());
		Assert.Equal(new[] { 0.75f, 0.7f, 0.35f }, Bars());
		Assert.Equal("blueCarPurchased", Play.Get("vehicleManager.selectedVehicle"));

		Play.Do("bikeManager showNext", "wait 1");
		Assert.Equal("12000", Price());
		Assert.Equal(new[] { 0.9f, 0.8f, 0.4f }, Bars());
		Assert.Equal("rustCarPurchased", Play.Get("vehicleManager.selectedVehicle"));
		// At the last model, next hides; one step back shows it again.
		Assert.False(Active("nextBtn"));
		Assert.True(Active("prevBtn"));

		Play.Do("bikeManager showPrevious", "wait 1");
		Assert.Equal("10000", Price());
		Assert.Equal("blueCarPurchased", Play.Get("vehicleManager.selectedVehicle"));
		Assert.True(Active("nextBtn"));
	}

	[Fact]
	public void Showroom_ClicksLockedForOneSecondAfterASlide()
	{
		Play.Start("shop");
		Play.Do("shopManager playBtnFtn", "bikeManager showNext", "wait 0.9", "bikeManager showNext");
		Assert.Equal("blueBikePurchased", Play.Get("vehicleManager.selectedVehicle"));
		Play.Do("wait 0.1", "bikeManager showNext", "wait 0.5", "bikeManager showNext");
		Assert.Equal("redBikePurchased", Play.Get("vehicleManager.selectedVehicle"));
		Play.Do("wait 0.5", "bikeManager showNext");
		Assert.Equal("yellowBikePurchased", Play.Get("vehicleManager.selectedVehicle"));
	}

	[Fact]
	public void BackFromLevel_OpensLevelChoiceWithThePreviousVehicle()
	{
		// Each case pairs a saved vehicle name with the type object that should be shown, and the
		// scene restarts for each one.
		foreach (var c in new[] { new { name = "yellowSkatePurchased", type = "skate" }, new { name = "blueCarPurchased", type = "car" } }) {
			Play.Start("shop", "vehicleName", c.name);
			// These settings act like a return from a race, and reloading the shop reads them.
			shopManager.backFromLevel = true;
			shopManager.screenCounter = 3;
			Application.LoadLevel("shop");
			Assert.Contains("scene: shop", Play.Do("wait 0.1"));
			Assert.Equal(c.name, Play.Get("vehicleManager.selectedVehicle"));
			Assert.True(Active(c.type));
			Assert.True(Active("levelSelectionPanel"));
			Assert.True(Active("level1Glow"));
			Assert.False(Active("trackSelectionPanel"));
			Assert.False(Active("bikeSelectionPanel"));
			// On such a return, the level screen opens with screenCounter 2.
			Assert.Equal(2, shopManager.screenCounter);
		}
	}

	[Fact]
	public void BackButton_StepsBackScreenByScreenToMainMenu()
	{
		OpenShowroom();
		// The first play from the showroom opens level choice, counter 2; back returns to counter
		// 1.
		Play.Do("shopManager playBtnFtn", "shopManager backBtnFtn");
		Assert.True(Active("bikeSelectionPanel"));
		Assert.False(Active("levelSelectionPanel"));
		Assert.Equal(1, shopManager.screenCounter);

		Play.Do("shopManager backBtnFtn");
		Assert.True(Active("trackSelectionPanel"));
		Assert.False(Active("bikeSelectionPanel"));
		Assert.False(Active("vehiclePanel"));
		Assert.Equal(0, shopManager.screenCounter);

		// At screen 0, Escape leaves the shop for MainMenu.
		Assert.Contains("scene: MainMenu", Play.Do("key Escape"));
	}

	[Fact]
	public void LockedSavedLevel_GreysPlayAndDoesNotLoad()
	{
		// Level 3 is saved but only level 1 is unlocked.
		Play.Start("shop", "firstTime", "true", "Level", 3, "level1Unlocked", "true");
		// Two presses go from track choice through the showroom to level choice; no wait is needed
		// because play is not under the slide lock.
		Play.Do("shopManager playBtnFtn", "shopManager playBtnFtn");
		Assert.True(Active("level3Glow"));
		Assert.Equal(Color.gray, PlayColor());
		string output = Play.Do("shopManager playBtnFtn", "wait 2");
		Assert.DoesNotContain("scene:", output);
		Assert.False(Active("loadingBarPanel"));
		Assert.True(Active("levelSelectionPanel"));
	}

	[Fact]
	public void Play_VehicleThreeOrLessLoadsGamePlay1()
	{
		OpenShowroom();
		Play.Do("vehicleManager vehicleSelectFtn 3", "shopManager playBtnFtn", "shopManager playBtnFtn");
		Assert.Contains("scene: gamePlay 1", Play.Do("wait 2"));
	}

	[Fact]
	public void Buying_TooLittleCash_OpensInsufficientThenCashStore()
	{
		// 5999 is one short of the red bike's 6000, so the buy fails and cash is unchanged.
		OpenShowroom("cash", 5999);
		Play.Do("bikeManager showNext", "wait 2", "vehicleManager buyFtn");
		Assert.True(Active("insufficientPanel"));
		Assert.Equal(5999, PlayerPrefs.GetInt("cash"));
		Assert.Equal("", PlayerPrefs.GetString("redBikePurchased"));
		Assert.True(Active("buyBtn"));

		// The cash store opens after the panel animation, and back closes it and returns to the
		// bike screen.
		Play.Do("shopManager openCashStoreFtn", "wait 1");
		Assert.False(Active("insufficientPanel"));
		Assert.True(Active("coinBundle"));
		Play.Do("shopManager backBtnFtn", "wait 1");
		Assert.False(Active("coinBundle"));
		Assert.True(Active("bikeSelectionPanel"));
	}

	[Fact]
	public void TrackPages_SavedForestOpensItsPageAndButtonsSwap()
	{
		// A saved forest track opens its page, where forest is locked, so watch video shows and
		// play is gray.
		Play.Start("shop", "tracks", 0);
		Assert.True(Active("forestGlow"));
		Assert.True(Active("prevEnvBtn"));
		Assert.False(Active("nextEnvBtn"));
		Assert.True(Active("watchVideoBtn"));
		Assert.Equal(Color.gray, PlayColor());

		// Each page change plays its animation and swaps which arrow button is shown.
		Play.Do("shopManager prevEnvFtn");
		Assert.Equal("prevEnv", Play.Part<Animation>("envPanel").playing);
		Assert.True(Active("nextEnvBtn"));
		Assert.False(Active("prevEnvBtn"));
		Play.Do("shopManager nextEnvFtn");
		Assert.Equal("nextEnv", Play.Part<Animation>("envPanel").playing);
		Assert.True(Active("prevEnvBtn"));
	}
}
