// The race's rules, branches and error paths, played through the example's race scene.
using UnityEngine;
using Xunit;

public class RaceRulesTests
{
	/// <summary>
	/// Play.Start leaves shopManager.bikeType alone, so it is set here; fewer than four vehicles
	/// loads gamePlay 1, so Race(3, 5) loads gamePlay 1 with vehicles 3 and Level 5, then the extra
	/// pairs.
	/// </summary>
	static string Race(int vehicles, int level, int bikeType = 1, params object[] prefs)
	{
		shopManager.bikeType = bikeType;
		object[] all = new object[prefs.Length + 4];
		all[0] = "vehicles"; all[1] = vehicles; all[2] = "Level"; all[3] = level;
		prefs.CopyTo(all, 4);
		return Play.Start(vehicles < 4 ? "gamePlay 1" : "gamePlay", all);
	}
	static bool Active(string name) { return Play.Find(name).activeSelf; }
	/// <summary>
	/// The coins taken in the running race, as opposed to the saved cash.
	/// </summary>
	static int Coins() { return playerBikeControls.coins; }

	[Fact]
	public void CoinsAreBankedOnceARaceAndLevelsUnlockUpToFive()
	{
		Race(4, 1, 1, "cash", 100);
		// Two coins on 100 saved cash bank to 102 at game over; clearing the level afterwards must
		// not bank them again.
		Play.Do("wait 1.5", "enter coin Player", "enter coin2 Player", "GUIManager gameOverFtn");
		Assert.Equal(102, PlayerPrefs.GetInt("cash"));
		Assert.True(Active("gameOverPanel") && Active("statsPanel"));
		Play.Do("enter Player CheckPoint", "enter Player LevelReward", "wait 3");
		Assert.True(Active("levelClearPanel"));
		Assert.Equal("true", PlayerPrefs.GetString("level2Unlocked"));
		Assert.Equal(102, PlayerPrefs.GetInt("cash"));

		// Level 5 unlocks nothing further, and its one coin banks once (7 to 8) however often
		// gameOverFtn runs after the clear.
		Race(4, 5, 1, "cash", 7);
		Play.Do("wait 1.5", "enter coin Player", "GUIManager levelClearFtn");
		Assert.Equal(8, PlayerPrefs.GetInt("cash"));
		Assert.False(PlayerPrefs.HasKey("level6Unlocked"));
		Play.Do("GUIManager gameOverFtn", "GUIManager gameOverFtn");
		Assert.Equal(8, PlayerPrefs.GetInt("cash"));

		Assert.Contains("scene: shop", Play.Do("GUIManager backToShopFtn"));
		// screenCounter 3 opens the shop at its level selection (and the shop steps it back to 2).
		Assert.True(shopManager.backFromLevel);
		Assert.True(Play.Find("levelSelectionPanel").activeInHierarchy);
		Assert.Equal(2, shopManager.screenCounter);
	}

	[Fact]
	public void TrafficCarIsListedOnceAndPutBackByItsBlock()
	{
		Race(4, 1);
		// A side hit marks the car; the direct hit that follows must not list it with its block a
		// second time.
		Play.Do("wait 1.5", "hit Player car/sides/carLeftSide");
		TrafficControl car = Play.Part<TrafficControl>("traffic/car");
		resetTraffic block = Play.Part<resetTraffic>("traffic");
		Assert.True(car.sideCollision);
		Play.Do("hit Player traffic/car");
		Assert.Equal(new[] { car.transform }, block.collidedChild.ToArray());

		// The reset trigger moves the block ahead to z 1540 and puts the moved car back at its
		// local origin with its marks cleared.
		Play.Do("move traffic/car 2 0.5 170", "enter traffic/resetTrigger Player");
		Assert.Equal(Vector3.zero, car.transform.localPosition);
		Assert.False(car.sideCollision);
		Assert.Empty(block.collidedChild);
		Assert.Equal(1540f, block.transform.position.z, 1);
	}

	[Fact]
	public void CoinCountsOnceShowsAgainOnRowResetAndMagnetPullsNearCoins()
	{
		Race(4, 1);
		Play.Do("wait 1.5", "enter coin Player", "enter coin Player");
		Assert.Equal(1, Coins());
		Renderer look = Play.Part<Renderer>("coin");
		Collider body = Play.Part<Collider>("coin");
		Assert.False(look.enabled || body.enabled);

		Transform row = Play.Find("coins").transform;
		// Running 60 past the row resets it: the hidden coin shows again and the moved one returns
		// to its local origin, with the count unchanged.
		Play.Do("move coin 3 2 140", "move Player 0 0 " + (row.position.z + 60), "wait 0.1");
		Assert.True(look.enabled && body.enabled);
		Assert.Equal(Vector3.zero, look.transform.localPosition);
		Assert.Equal(1, Coins());

		// Near coins are not counted without the magnet; with it, those within 20 units are.
		Play.Do("wait 1.1");
		Play.Do("move Player " + row.position.x + " 1 " + (row.position.z - 12), "wait 0.1");
		Assert.Equal(1, Coins());
		Play.Do("enter magnet Player", "move Player " + row.position.x + " 1 " + (row.position.z - 12), "wait 0.1");
		Assert.True(magnetScript.magnetOn);
		// From 1 to 3: the magnet pulls in two near coins, while coin3 stays shown and uncounted.
		Assert.Equal(3, Coins());
		Assert.True(Play.Part<Renderer>("coin3").enabled);
	}

	[Fact]
	public void ReviveCountsDownToGameOverAndWithoutGemsOffersVideoThenInApp()
	{
		Race(4, 1);
		// The level-1 time has run out by 30.5 s; the revive countdown then gives game over after
		// 40 s and by 41 s.
		Play.Do("wait 30.5");
		Assert.Equal("Revive", playerBikeControls.gameMode);
		Assert.True(Active("revivePanel"));
		Play.Do("wait 9.5");
		Assert.False(Active("gameOverPanel"));
		Play.Do("wait 1");
		Assert.True(Active("gameOverPanel"));
		Assert.Equal("GameOver", playerBikeControls.gameMode);

		Race(4, 1);
		Play.Do("wait 30.5");
		// Play.Start set reviveCounter to 0, so with no gems the presses count 1, 2, 3: the first
		// two offer a video, the third an in-app purchase.
		for (int i = 1; i <= 3; i++) {
			Play.Do("revivalScript reviveFtn");
			Assert.Equal(i, revivalScript.reviveCounter);
			Assert.True(Active("bundlePanel"));
			Assert.Equal(i < 3, Active("videoPanel"));
			Assert.Equal(i == 3, Active("inappPanel"));
		}
		Assert.Equal(0, PlayerPrefs.GetInt("Life"));
	}

	[Fact]
	public void LanesStopAtTheOuterLanes()
	{
		Race(4, 1);
		// A long hold stops at an outer lane (-6.5 or 6.0); a short tap then moves one lane in, to
		// -3.5 or 3.25.
		Play.Do("wait 1.5", "laneChangeManager leftLaneFtn", "wait 1.5", "laneChangeManager leftLaneEndFtn", "wait 3");
		Assert.Equal(-6.5f, Play.Find("Player").transform.position.x, 2);
		Play.Do("laneChangeManager rightLaneFtn", "wait 0.1", "laneChangeManager rightLaneEndFtn", "wait 3");
		Assert.Equal(-3.5f, Play.Find("Player").transform.position.x, 2);
		Play.Do("laneChangeManager rightLaneFtn", "wait 2", "laneChangeManager rightLaneEndFtn", "wait 3");
		Assert.Equal(6.0f, Play.Find("Player").transform.position.x, 2);
		Play.Do("laneChangeManager leftLaneFtn", "wait 0.1", "laneChangeManager leftLaneEndFtn", "wait 3");
		Assert.Equal(3.25f, Play.Find("Player").transform.position.x, 2);
	}

	[Fact]
	public void TimerStartsAtEachLevelsTime()
	{
		string[] shown = { "00 : 29", "00 : 39", "00 : 49", "00 : 59", "01 : 19" };
		for (int level = 1; level <= 5; level++) {
			Race(4, level);
			Play.Do("wait 0.5");
			Assert.Equal(shown[level - 1], Play.Part<UnityEngine.UI.Text>("timerUI").text);
		}
	}

	[Fact]
	public void LevelFiveRewardDependsOnTheVehicle()
	{
		string[] pickups = { "rewardBicycle", "rewardSkate", "rewardQuadbike", "rewardCar" };
		// Each case gives vehicles, bikeType, level, the one pickup expected (null for none) and
		// extra prefs; owning all three skates removes the skate reward.
		var cases = new (int vehicles, int bikeType, int level, string shown, object[] prefs)[] {
			(2, 1, 5, "rewardQuadbike", new object[0]), (3, 1, 5, "rewardSkate", new object[0]),
			(4, 1, 5, "rewardBicycle", new object[0]), (4, 3, 5, "rewardCar", new object[0]),
			(5, 1, 5, null, new object[0]), (4, 1, 4, null, new object[0]),
			(3, 1, 5, null, new object[] { "blueSkatePurchased", "true", "yellowSkatePurchased", "true", "greySkatePurchased", "true" }),
		};
		foreach (var c in cases) {
			Race(c.vehicles, c.level, c.bikeType, c.prefs);
			Play.Do("wait 0.1");
			foreach (string p in pickups) Assert.True(Active(p) == (p == c.shown), c.vehicles + "/" + c.bikeType + ": " + p);
			Assert.Equal(c.shown != null, Active("rewardVehicle"));
			Assert.Equal(c.shown != null, rewardManagement.showRewardEffect);
		}
	}

	[Fact]
	public void HurdlesSlowOnlySkateAndBicycleAndTheShieldTakesOneCarHit()
	{
		// On a hurdle, races with 2 or 3 vehicles drop to 10 while 4 stays at 40.
		foreach (int v in new[] { 2, 3, 4 }) {
			Race(v, 1);
			Play.Do("wait 1.5", "hit Player hurdle");
			Assert.Equal(v < 4 ? 10 : 40, playerBikeControls.currentPower);
		}
		// Runs on in the loop's last race: the shield takes the first car hit at no cost and is
		// spent; three seconds on, a car hit halves power to 20.
		Play.Do("enter shield Player", "hit Player traffic/car");
		Assert.Equal(40, playerBikeControls.currentPower);
		Assert.False(playerBikeControls.shieldOn);
		Play.Do("wait 3", "hit Player traffic/car");
		Assert.Equal(20, playerBikeControls.currentPower);
	}

	[Fact]
	public void CostumeColourGroupsPickTheTextures()
	{
		// Each colour prefix picks texture index 0, 1 or 2; an empty vehicleName leaves both
		// textures unset.
		var names = new (string name, int index)[] { ("redBike", 0), ("greySkate", 0), ("yellowBike", 1),
			("greenBicycle", 1), ("rustCar", 1), ("blueSkate", 2), ("orangeQuadbike", 2), ("", -1) };
		foreach (var n in names) {
			Race(4, 1, 1, "vehicleName", n.name);
			costumeManager costume = Play.Part<costumeManager>("childPlayer");
			Texture rider = costume.character.renderer.material.mainTexture, vehicle = costume.vehicle.renderer.material.mainTexture;
			Assert.Equal(n.index < 0 ? null : "characterCostume" + n.index, rider == null ? null : rider.name);
			Assert.Equal(n.index < 0 ? null : "vehiclecolor" + n.index, vehicle == null ? null : vehicle.name);
		}
	}
}
