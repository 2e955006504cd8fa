// The race, scene gamePlay (vehicles 4 and 5) and gamePlay 1 (vehicles 2 and 3): the player with its
// riders and vehicles, the camera, the police car, the road's ramp, traffic, hurdles, coins, pickups
// and tracks, the checkpoint with the finish and the level-5 reward, and the HUD with its panels.
// The saved vehicle, model and level switch riders, vehicles, rewards and cars on in the scripts'
// own Awake and Start; the builder only gives each its scene-file state.
using UnityEngine;

public static partial class Scenes
{
	static void Race()
	{
		// The player: its box collider, the riders' parent (children in the order the scripts count
		// them: tallguy, fatguy, skate rider, bicycle rider) and the quadbike and car.
		GameObject player = Obj("Player");
		player.tag = "Player";
		BoxCollider box = player.AddComponent<BoxCollider>();
		playerBikeControls bike = player.AddComponent<playerBikeControls>();
		playerCollisionManager hits = player.AddComponent<playerCollisionManager>();
		levelManager level = player.AddComponent<levelManager>();
		laneChangeManager lanes = player.AddComponent<laneChangeManager>();
		swipeControls swipe = player.AddComponent<swipeControls>();
		envoirnmentManager env = player.AddComponent<envoirnmentManager>();
		GameObject riders = Obj("childPlayer", player);
		costumeManager costume = riders.AddComponent<costumeManager>();
		costume.vehiclecolor = new Texture[3];
		costume.characterCostume = new Texture[3];
		GameObject tallguy = Obj("tallguy", riders), fatguy = Obj("fatguy", riders);
		skateControls skate = Obj("skater", riders).AddComponent<skateControls>();
		skate.child = Obj("skaterModel", skate.gameObject).transform;
		skate.boxCol = box;
		skate.ragdoll = Obj("ragdoll", null, false).transform;
		Obj("ragdollBody", skate.ragdoll.gameObject);
		bicycleControl cycle = Obj("cyclist", riders).AddComponent<bicycleControl>();
		cycle.child = Obj("cyclistModel", cycle.gameObject).transform;
		GameObject quad = Obj("quadBike", riders, false);
		Obj("quadModel", quad);
		quad.AddComponent<buggiWheels>();
		GameObject car = Obj("playerCar", riders, false);
		car.AddComponent<buggiWheels>();
		carColorManager carColor = car.AddComponent<carColorManager>();
		carColor.vehicle = car.transform;
		carColor.vehiclecolor = new Material[3];
		bike.parent = player;
		bike.tallguy = tallguy;
		bike.fatguy = fatguy;
		bike.bike = tallguy;
		bike.quadBike = quad;
		bike.car = car;
		hits.tallguy = tallguy.transform;
		hits.fatguy = fatguy.transform;
		hits.skateGuy = skate.transform;
		hits.childPlayer = lanes.childPlayer = swipe.childPlayer = riders.transform;
		lanes.player = player.transform;

		// Effects start off; the shield and magnet effects are one each, shared.
		bike.rampObj = Obj("rampObj", null, false);
		bike.boostEffects = Obj("boostEffects", null, false);
		bike.boostEffects1 = Obj("boostEffects1", null, false);
		bike.boostWaves = Obj("boostWaves", null, false);
		bike.boostEffectBuggi = Obj("boostEffectBuggi", null, false);
		bike.boostColor = Obj("boostColor", null, false);
		bike.shockwaveEffect = Obj("shockwaveEffect", null, false);
		bike.shieldEffect = hits.shieldEffect = Obj("shieldEffect", null, false);
		bike.magnetEffect = Obj("magnetEffect", null, false);
		bike.magnetEffect.AddComponent<shieldPosition>().bike = player.transform;
		bike.shieldEffect.AddComponent<shieldPosition>().bike = player.transform;
		hits.frictionEffect = Obj("frictionEffect", null, false);
		hits.LeftFrictionEffect = Obj("LeftFrictionEffect", null, false);
		hits.rightFrictionEffect = Obj("rightFrictionEffect", null, false);
		level.pickedEffect = Obj("pickedEffect", null, false);
		level.rewardEffect = Obj("rewardEffect", null, false);
		level.fireworks = Obj("fireworks", null, false);

		// The camera rig follows the player; the camera shakes, plays the opening and the views.
		GameObject police = Obj("policeCar", null, 0, 0, -10);
		police.AddComponent<policeControl>().player = player.transform;
		GameObject rig = Obj("camRig", null, 0, 4, -8);
		rig.AddComponent<camFollow>().target = player.transform;
		GameObject cam = Obj("Main Camera", rig, 0, 0, 0);
		cam.tag = "MainCamera";
		cameraShake shake = cam.AddComponent<cameraShake>();
		shake.camTransform = cam.transform;
		shake.enabled = false;
		rig.AddComponent<videoCamScript>().childCam = cam.transform;
		startManager start = rig.AddComponent<startManager>();
		start.child = level.mainCamera = cam.transform;
		start.mainCam = cam.AddComponent<Camera>();
		start.startingAnim = new AnimationClip[2];
		start.policeCar = police;

		// The checkpoint (moved to the level's distance), the finish, the reward pickup and the
		// level-5 reward vehicles under one parent.
		GameObject check = Obj("CheckPoint");
		check.tag = "CheckPoint";
		level.checkPointGameObject = env.timerCheckPoint = check.transform;
		level.target = Obj("finish", check, 0, 0, 100).transform;
		Obj("LevelReward", check, 0, 0, 60).tag = "LevelReward";
		GameObject rewardVehicle = Obj("rewardVehicle", check);
		level.bicycle = rewardVehicle.transform;

		// A ramp with its targets, triggers and side walls.
		GameObject ramp = Obj("ramp", null, 0, 0, 200);
		ramp.AddComponent<rampScript>();
		Transform target = Obj("target", ramp, 0, 2, 20).transform, target2 = Obj("target2", ramp, 0, 5, 60).transform;
		Obj("rampenter", ramp, 0, 0, 0);
		Obj("rampexit", ramp, 0, 5, 60);
		Obj("leftSide", ramp, -9, 0, 30);
		Obj("rightSide", ramp, 9, 0, 30);
		bike.ramps1 = bike.ramps3 = new[] { ramp.transform };
		bike.rampTarget = bike.target1 = target;
		bike.target2 = target2;

		// A traffic block: a car with side colliders two levels down, a doser, a car from level 3,
		// and last the trigger that recycles the block.
		GameObject traffic = Obj("traffic", null, 0, 0, 150);
		resetTraffic block = traffic.AddComponent<resetTraffic>();
		GameObject trafficCar = Obj("car", traffic, 0, 0, 0);
		GameObject sides = Obj("sides", trafficCar, 0, 0, 0);
		Obj("carLeftSide", sides, -1, 0, 0).tag = "Cars";
		Obj("carRightSide", sides, 1, 0, 0).tag = "Cars";
		GameObject doser = Obj("doser", traffic, 3.25f, 0, 60);
		for (int i = 0; i < 3; i++) Obj("doser" + i, doser).AddComponent<BoxCollider>();
		GameObject car2 = Obj("car2", traffic, -3.5f, 0, 100);
		car2.SetActive(false);
		foreach (GameObject c in new[] { trafficCar, doser, car2 }) {
			c.tag = "Cars";
			c.AddComponent<TrafficControl>();
		}
		Obj("resetTrigger", traffic, 0, 0, -20).AddComponent<resetTrigger>();
		block.dosers = new[] { doser.transform };
		level.cars = new[] { car2 };

		// A row of hurdles with its reset trigger.
		GameObject hurdles = Obj("hurdleRow", null, 0, 0, 250);
		GameObject hurdle = Obj("hurdle", hurdles, 0, 0, 0);
		hurdle.tag = "hurdles";
		BoxCollider hurdleBox = hurdle.AddComponent<BoxCollider>();
		hurdle.AddComponent<hurdleflew>();
		Obj("shadow", hurdle, 0, 0, 0);
		Obj("crate", hurdle, 0, 0, 0).AddComponent<brokenCrate>();
		hurdlesReset hurdleReset = Obj("hurdleReset", hurdles, 0, 0, -20).AddComponent<hurdlesReset>();
		hurdleReset.siblings = new[] { hurdleBox };
		hurdleReset.player = player.transform;

		// A row of coins, recycled across the five lanes.
		GameObject row = Obj("coins", null, 0, 1, 100);
		coinsParentScript coins = row.AddComponent<coinsParentScript>();
		coins.player = player.transform;
		coins.Ranges = new[] { -6.5f, -3.5f, 0, 3.25f, 6 };
		for (int i = 0; i < 3; i++) {
			GameObject coin = Obj(i == 0 ? "coin" : "coin" + (i + 1), row, 0, 0, 5 * i);
			coin.AddComponent<coinScript>();
			coin.AddComponent<coinsRotate>();
		}

		// The tracks (two pieces for each of forest, city and desert) and the track trigger.
		env.player = player.transform;
		env.totalTracks = new GameObject[6];
		string[] tracks = { "forest1", "forest2", "city1", "city2", "desert1", "desert2" };
		for (int i = 0; i < 6; i++) env.totalTracks[i] = Obj(tracks[i], null, false);
		Obj("envTrigger", null, 0, 0, 800);

		// The HUD: the canvas holds revivalScript (off until a revive), the GUIManager and the
		// race's panels, one object each, shared by every script that shows them.
		GameObject canvas = Obj("Canvas");
		revivalScript revive = canvas.AddComponent<revivalScript>();
		revive.enabled = false;
		canvas.AddComponent<rewardedVideo>();
		timerManager timer = canvas.AddComponent<timerManager>();
		timer.checkPointGameObject = check;
		timer.green = new Color(0, 1, 0);
		timer.red = new Color(1, 0, 0);
		rewardManagement reward = canvas.AddComponent<rewardManagement>();
		reward.pickup = new[] { Obj("rewardBicycle", rewardVehicle, false), Obj("rewardSkate", rewardVehicle, false),
			Obj("rewardQuadbike", rewardVehicle, false), Obj("rewardCar", rewardVehicle, false) };
		reward.rewards = new Sprite[4];
		GUIManager gui = Obj("GUIManager", canvas).AddComponent<GUIManager>();
		GameObject gameplay = Obj("gameplayPanel", canvas, false);
		GameObject stats = Obj("statsPanel", canvas, false);
		GameObject bundle = Obj("bundlePanel", canvas, false);
		gui.gameplayPanel = revive.gameplayPanel = level.gamePlayPanel = start.gamePlayPanel = gameplay;
		gui.statsPanel = revive.statsPanel = stats;
		gui.revivePanel = revive.revivePanel = Obj("revivePanel", canvas, false);
		revive.bundlePanel = bundle;
		revive.videoPanel = Obj("videoPanel", bundle, false);
		revive.inappPanel = Obj("inappPanel", bundle, false);
		gui.gameOverPanel = Obj("gameOverPanel", canvas, false);
		gui.levelClearPanel = Obj("levelClearPanel", canvas, false);
		gui.coinsText = Obj("statsCoins", stats).AddComponent<UnityEngine.UI.Text>();
		gui.distanceText = Obj("statsDistance", stats).AddComponent<UnityEngine.UI.Text>();
		gui.scoreText = Obj("statsScore", stats).AddComponent<UnityEngine.UI.Text>();
		bike.coinAmount = Obj("coinAmount", gameplay).AddComponent<UnityEngine.UI.Text>();
		level.distanceText = Obj("distanceText", gameplay).AddComponent<UnityEngine.UI.Text>();
		timer.timerUI = Obj("timerUI", gameplay).AddComponent<UnityEngine.UI.Text>();
		timer.timOverText = Obj("timOverText", gameplay, false);
		bike.boostUIEffect = Obj("boostUIEffect", gameplay, false);

		// The boost bar's three marks, each with its fill, and the icon that flies to them.
		GameObject pickUI = Obj("pickUI", canvas, false);
		moveTowardUI toward = pickUI.AddComponent<moveTowardUI>();
		toward.boostUI = new Transform[3];
		for (int i = 0; i < 3; i++) {
			toward.boostUI[i] = Obj("boostUI" + (i + 1), gameplay).transform;
			Obj("boostFG" + (i + 1), toward.boostUI[i].gameObject, false);
		}

		// The boost, magnet and shield pickups.
		string[] kinds = { "boost", "magnet", "shield" };
		for (int i = 0; i < 3; i++) {
			magnetScript pickup = Obj(kinds[i], null, 3.25f * (i - 1), 1, 60 + 20 * i).AddComponent<magnetScript>();
			pickup.boostPickup = i == 0;
			pickup.magnetPickup = i == 1;
			pickup.shieldPickup = i == 2;
			pickup.player = player.transform;
			pickup.magnetEffect = pickup.shieldPickup ? bike.shieldEffect : bike.magnetEffect;
			pickup.pickEffect = Obj(kinds[i] + "PickEffect", null, false);
			pickup.pickUI = pickUI;
			pickup.distance = 400;
		}

		Wire();
	}
}
