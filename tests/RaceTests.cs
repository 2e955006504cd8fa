// The race's jobs (and a gem video's revive), played through the example's race scene
// as a player would: saved progress, then the host's actions, then what the game shows and saves.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests
{
	// A level-1 race on the blue bike (vehicles 4, bikeType 1), with extra saved prefs.
	static string Race(params object[] prefs)
	{
		// Play.Start leaves bikeType alone, so it is set here; an extra pair repeating a base key
		// replaces it, since Start sets the pairs in order.
		shopManager.bikeType = 1;
		object[] all = new object[6 + prefs.Length];
		new object[] { "vehicles", 4, "vehicleName", "blueBikePurchased", "Level", 1 }.CopyTo(all, 0);
		prefs.CopyTo(all, 6);
		return Play.Start("gamePlay", all);
	}
	static string Do(params string[] actions) { return Play.Do(actions); }
	/// <summary>
	/// Unlike activeSelf, this is also false when a parent is inactive.
	/// </summary>
	static bool On(string name) { return Play.Find(name).activeInHierarchy; }
	static Vector3 Pos(string name) { return Play.Find(name).transform.position; }
	static string Text(string name) { return Play.Part<Text>(name).text; }
	static object Get(string path) { return Play.Get(path); }
	static int Power { get { return playerBikeControls.currentPower; } }
	static string Clip(string name) { return Play.Part<Animation>(name).playing; }

	[Fact]
	public void RaceStartChoosesRiderAndPowerThenOpensControls()
	{
		Assert.Contains("blueBikePurchased", Race());
		// Half a second in, the rider and power 44 are set but controls stay off behind the police
		// car; by 1.1 s they are on.
		Do("wait 0.5");
		Assert.True(On("tallguy"));
		Assert.False(On("fatguy"));
		Assert.Equal(44, Power);
		Assert.True(playerBikeControls.disableControls);
		Assert.True(On("policeCar"));
		Assert.False(On("gameplayPanel"));
		Do("wait 0.6");
		Assert.False(playerBikeControls.disableControls);
		Assert.False(On("policeCar"));
		Assert.True(On("gameplayPanel"));

		Play.Start("gamePlay", "vehicles", 5, "vehicleName", "redCarPurchased", "Level", 1);
		Do("wait 0.1");
		Assert.True(On("playerCar"));
		Assert.False(On("tallguy"));
		Assert.Equal(48, Power);

		shopManager.bikeType = 3;
		Play.Start("gamePlay", "vehicles", 4, "vehicleName", "orangeQuadbikePurchased", "Level", 1);
		Do("wait 0.1");
		Assert.True(On("quadBike"));
		Assert.Equal(45, Power);
		Assert.Equal(1, playerBikeControls.bikeStatus);
		// Tests that call Play.Start directly keep whatever bikeType was last set, so it is put
		// back.
		shopManager.bikeType = 1;
	}

	[Fact]
	public void SteeringChangesLaneSkateJumpsAndSlidesCameraCycles()
	{
		Play.Start("gamePlay 1", "vehicles", 2, "vehicleName", "blueSkatePurchased", "Level", 1);
		Do("wait 1.1", "laneChangeManager leftLaneFtn", "wait 0.1", "laneChangeManager leftLaneEndFtn", "wait 2");
		Assert.Equal(-3.5f, Pos("Player").x, 2);
		BoxCollider box = Play.Part<BoxCollider>("Player");
		// A swipe up raises the collider centre to 2 and lifts the skater; after key X the centre
		// is 0.66.
		Do("swipe up", "wait 0.5");
		Assert.Equal(2f, box.center.y, 2);
		Assert.True(Play.Find("skater").transform.localPosition.y > 0.5f);
		Do("wait 2", "key X");
		Assert.Equal(0.66f, box.center.y, 2);
		Do("videoCamScript changeCamViews");
		Assert.Equal("animation3", Clip("Main Camera"));
		Do("videoCamScript changeCamViews");
		Assert.Equal("animation4", Clip("Main Camera"));
	}

	[Fact]
	public void PickupsBoostMagnetShieldAndCoins()
	{
		Race();
		Do("wait 1.1", "enter coin Player");
		Assert.Equal("1", Text("coinAmount"));
		// With the magnet, standing at the coin row's z takes the count from 1 to 3.
		Do("enter magnet Player", $"move Player 0 0 {Pos("coins").z}", "wait 0.1");
		Assert.True(magnetScript.magnetOn);
		Assert.True(On("magnetEffect"));
		Assert.Equal("3", Text("coinAmount"));
		// After two boosts three seconds apart the boost is still off; a third turns it on with
		// both effects.
		Do("enter boost Player", "wait 3", "enter boost Player", "wait 3");
		Assert.False(playerBikeControls.boostbool);
		Do("enter boost Player");
		Assert.True(playerBikeControls.boostbool);
		Assert.True(On("boostEffects") && On("boostUIEffect"));
		// A boost taken while the last one drains refills the bar, which drains at the same pace.
		Do("wait 3", "playerBikeControls boostFtn", "wait 5");
		Assert.True(playerBikeControls.boostbool);
		Do("wait 3");
		Assert.False(playerBikeControls.boostbool);
		Assert.False(On("boostEffects"));
		Do("enter shield Player");
		Assert.True(playerBikeControls.shieldOn);
		Do("wait 15.1");
		Assert.False(magnetScript.magnetOn || playerBikeControls.shieldOn);
	}

	[Fact]
	public void HitsCutPowerShieldTakesOneHurdlesSlowSkateWallsPushBack()
	{
		Race();
		Do("wait 1.1", "move Player -1 0 0", "hit Player ramp/leftSide");
		Assert.True(On("rightFrictionEffect"));
		// A car hit puts the player back at x 0, cuts power from 44 to 20, lists the car with its
		// block and plays hitAnim; 2.6 s later power is 44 again.
		Do("wait 1", "hit Player car");
		Assert.Equal(0f, Pos("Player").x, 1);
		Assert.Equal(20, Power);
		Assert.Contains(Play.Find("car").transform, Play.Part<resetTraffic>("traffic").collidedChild);
		Assert.Equal("hitAnim", Clip("car"));
		Do("wait 2.6");
		Assert.Equal(44, Power);
		Do("enter shield Player", "hit Player car/sides/carLeftSide");
		Assert.Equal(44, Power);
		Assert.False(playerBikeControls.shieldOn);
		Assert.Equal("sideHitAnim", Clip("car"));

		Play.Start("gamePlay 1", "vehicles", 2, "vehicleName", "blueSkatePurchased", "Level", 1);
		// A hurdle cuts the skate's power from 40 to 10 and hides its shadow; 3.1 s on, power is
		// back and the hurdle is hidden.
		Do("wait 1.1", "hit Player hurdle");
		Assert.Equal(10, Power);
		Assert.False(On("hurdle/shadow"));
		Do("wait 3.1");
		Assert.Equal(40, Power);
		Assert.False(On("hurdle"));

		// A car hit the shield takes first keeps the quadbike's power.
		shopManager.bikeType = 3;
		Play.Start("gamePlay", "vehicles", 4, "vehicleName", "orangeQuadbikePurchased", "Level", 1);
		Do("wait 1.1", "enter shield Player", "hit Player car", "wait 3");
		Assert.Equal(45, Power);
		shopManager.bikeType = 1;
	}

	[Fact]
	public void RampTakesPlayerUpThenLandingShakesAndGivesControlsBack()
	{
		Race();
		// Entering the ramp takes controls away and carries the player past z 10; the two landing
		// targets hand them back, shake the camera and show a shockwave for under a second.
		Do("wait 1.1", "enter Player rampenter", "wait 0.1");
		Assert.True(playerBikeControls.rampStarted && playerBikeControls.disableControls);
		Assert.True(On("rampObj"));
		Assert.True(Pos("Player").z > 10);
		Do("enter Player target", "enter Player target2");
		Assert.False(playerBikeControls.rampStarted || playerBikeControls.disableControls);
		Assert.True(On("shockwaveEffect"));
		Assert.False(On("rampObj"));
		Assert.True(Play.Part<cameraShake>("Main Camera").enabled);
		Do("wait 1");
		Assert.False(On("shockwaveEffect"));
	}

	[Fact]
	public void EndlessRoadMovesPassedPiecesAhead()
	{
		Race();
		// Each trigger moves its passed piece ahead: traffic and hurdles to z 1540, boost to 460,
		// forest1 to 1757, and coins past 500 with resetChild set.
		Do("wait 1", "move Player 0 0 220", "enter Player traffic/resetTrigger", "enter Player hurdleReset",
			"enter Player envTrigger", "wait 0.1");
		Assert.Equal(1540f, Pos("traffic").z, 1);
		Assert.Equal(1540f, Pos("hurdleRow").z, 1);
		Assert.True(Pos("coins").z > 500);
		Assert.True((bool)Get("coinsParentScript.resetChild"));
		Assert.Equal(460f, Pos("boost").z, 1);
		Assert.Equal(1757f, Pos("forest1").z, 1);
	}

	[Fact]
	public void TimerRunsRedToTimeOverAndDistanceFollowsPlayer()
	{
		Race();
		Do("wait 25");
		Assert.Equal("00 : 04", Text("timerUI"));
		Assert.Equal(new Color(1, 0, 0), Play.Part<Text>("timerUI").color);
		Assert.True(On("timerSound"));
		// z 600 reads as 500 and fills the position bar to 450/2925, about 0.154.
		Do("move Player 0 0 600");
		Assert.Equal("500", Text("distanceText"));
		Assert.Equal(450f / 2925, (float)Get("levelManager.positionIndicatorBar.fillAmount"), 3);
		Do("wait 5.1");
		Assert.True(playerBikeControls.timeOver);
		Assert.Equal("brake", Clip("tallguy"));
	}

	[Fact]
	public void ReviveSpendsGemThenGivingUpIsGameOverWithCoinsBanked()
	{
		// One gem buys the first revive; at the second, with none left, the bundle and video
		// panels open, and the coin banks only when Escape gives up, 100 to 101.
		Race("Life", 1, "cash", 100);
		Do("wait 1", "enter coin Player", "wait 31");
		Assert.True(On("revivePanel"));
		Assert.Equal("Revive", playerBikeControls.gameMode);
		Do("revivalScript reviveFtn");
		Assert.Equal(0, PlayerPrefs.GetInt("Life"));
		Assert.False(On("revivePanel"));
		Assert.True(On("gameplayPanel"));
		Assert.Equal("Play", playerBikeControls.gameMode);
		Do("wait 26");
		Assert.True(On("revivePanel"));
		Do("revivalScript reviveFtn");
		Assert.True(On("bundlePanel") && On("videoPanel"));
		Assert.Equal(100, PlayerPrefs.GetInt("cash"));
		Do("key Escape");
		Assert.True(On("gameOverPanel"));
		Assert.Equal(101, PlayerPrefs.GetInt("cash"));
	}

	[Fact]
	public void GemVideoInRaceRevivesAtOnce()
	{
		Race();
		// A gem video resumes play at once with timeOver cleared, and Life stays 0.
		Do("wait 32");
		Assert.True(On("revivePanel"));
		Assert.Contains("ads: rewarded video", Do("rewardedVideo rewardedVideoFtn gem", "wait 0.1"));
		Assert.False(On("revivePanel"));
		Assert.True(On("gameplayPanel"));
		Assert.Equal("Play", playerBikeControls.gameMode);
		Assert.False(playerBikeControls.timeOver);
		Assert.Equal(0, PlayerPrefs.GetInt("Life"));
	}

	[Fact]
	public void LevelClearUnlocksNextLevelBanksCoinsAndReturnsToLevelChoice()
	{
		Race("cash", 10);
		Do("wait 1.1", "enter coin Player", "move Player 0 0 3001", "enter Player CheckPoint");
		Assert.False(On("gameplayPanel"));
		Assert.True(Pos("Player").z > 3001);
		Assert.Equal("stunt", Clip("tallguy"));
		// The level-clear flag and fireworks come within 0.6 s and the panel two seconds later,
		// with level 2 unlocked and 10 + 1 = 11 cash saved.
		Do("enter Player LevelReward", "wait 0.6");
		Assert.True(playerBikeControls.levelClear);
		Assert.True(On("fireworks"));
		Assert.False(On("levelClearPanel"));
		Do("wait 2");
		Assert.True(On("levelClearPanel"));
		Assert.Equal("true", PlayerPrefs.GetString("level2Unlocked"));
		Assert.Equal(11, PlayerPrefs.GetInt("cash"));
		Assert.Equal("1", Text("statsCoins"));
		Assert.Contains("scene: shop", Do("GUIManager backToShopFtn"));
		Assert.True(On("levelSelectionPanel"));
		Assert.True(shopManager.backFromLevel);
	}
}
