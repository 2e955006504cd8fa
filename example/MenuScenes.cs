// The menu scenes, splash, MainMenu and shop, built as their scene files would be: the scripts on
// their objects, the objects the scripts share or look up by name, the panels that open on a tap
// inactive, then Wire() for the rest.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
	// The splash: its loading bar and car; splashManager loads the main menu.
	static void Splash()
	{
		Obj("SplashManager").AddComponent<splashManager>();
		Wire();
	}

	static void MainMenu()
	{
		GameObject ads = Obj("Ads");
		ads.AddComponent<fetchAds>();
		ads.AddComponent<rewardedVideo>();

		mainMenuManager menu = Obj("MenuManager").AddComponent<mainMenuManager>();
		soundsManager sounds = Obj("SoundsManager").AddComponent<soundsManager>();
		sounds.soundObjects = new[] { Obj("engineSound", sounds.gameObject).transform, Obj("hornSound", sounds.gameObject).transform };

		menu.menuPanel = Obj("menuPanel");
		spinAnimation spin = Obj("spinBtn", menu.menuPanel).AddComponent<spinAnimation>();
		spin.sprites = new Sprite[8];
		// Panels that open on a tap.
		menu.settingPanel = Obj("settingPanel", null, false);
		menu.socialmediaPanel = Obj("socialmediaPanel", null, false);
		menu.bundlePanel = Obj("bundlePanel", null, false);
		menu.coinBundle = Obj("coinBundle", null, false);
		menu.gemBundle = Obj("gemBundle", null, false);
		menu.ticketPanel = Obj("ticketPanel", null, false);
		menu.insufficientPanel = Obj("insufficientPanel", null, false);
		menu.quitPanel = Obj("quitPanel", null, false);
		menu.loadingPanel = Obj("loadingPanel", null, false);
		menu.spinPanel = Obj("spinPanel", null, false);

		// The treasure chest, shown with the spin panel, and its fireworks.
		GameObject chest = Obj("spinGameObject", null, false);
		menu.spinGameObject = chest;
		treasureManager treasure = chest.AddComponent<treasureManager>();
		treasure.topCover = Obj("topCover", chest).transform;
		treasure.reward = new[] { Obj("coinReward", chest).transform, Obj("gemReward", chest).transform, Obj("ticketReward", chest).transform };
		treasure.firework = Obj("firework", chest, false);
		treasure.firework.AddComponent<fireworkInstantaite>();
		treasure.firework.AddComponent<manageFireWorks>().fireworks =
			Enumerable.Range(0, 5).Select(i => Obj("firework" + i, treasure.firework, i == 0)).ToArray();
		Wire();
		// The settings toggles' On Value Changed.
		menu.soundToggle.onValueChanged.AddListener(on => menu.soundToggleFtn());
		menu.musicToggle.onValueChanged.AddListener(on => menu.musicToggleFtn());
	}

	static void Shop()
	{
		EventSystem events = Obj("EventSystem").AddComponent<EventSystem>();

		// The track pages first: envPreference saves the city as unlocked before shopManager reads it.
		GameObject trackPanel = Obj("trackSelectionPanel");
		GameObject envPanel = Obj("envPanel", trackPanel);
		string[] tracks = { "city", "desert", "forest" };
		GameObject[] glowEnv = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			GameObject track = Obj(tracks[i], envPanel);
			track.AddComponent<envPreference>().lockImage = Obj(tracks[i] + "Lock", track);
			glowEnv[i] = Obj(tracks[i] + "Glow", track, false);
		}

		GameObject gui = Obj("GUIManager");
		shopManager shop = gui.AddComponent<shopManager>();
		gui.AddComponent<rewardedVideo>();
		typeof(shopManager).GetField("currentBtn", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(shop, events);
		shop.trackSelectionPanel = trackPanel;
		shop.envPanel = envPanel.transform;
		shop.glowEnv = glowEnv;
		shop.nextEnvBtn = Obj("nextEnvBtn", trackPanel);
		shop.prevEnvBtn = Obj("prevEnvBtn", trackPanel, false);
		shop.watchVideoBtn = Obj("watchVideoBtn", trackPanel, false);

		// The vehicle choice: the type buttons and arrows, the showroom (vehiclePanel), and the specs
		// and play panels shared by shopManager, vehicleManager and every bikeManager.
		shop.bikeSelectionPanel = Obj("bikeSelectionPanel", null, false);
		shop.vehiclePanel = Obj("vehiclePanel", null, false);
		GameObject nextBtn = Obj("nextBtn", shop.bikeSelectionPanel), prevBtn = Obj("prevBtn", shop.bikeSelectionPanel, false);
		GameObject specPanel = Obj("specPanel"), playPanel = Obj("playPanel");
		Text title = Obj("title", specPanel).GetComponent<Text>();
		Image[] specs = Enumerable.Range(1, 3).Select(i => Obj("spec" + i, specPanel).GetComponent<Image>()).ToArray();
		Text price = Obj("price", playPanel).GetComponent<Text>();
		shop.specPanel = specPanel.transform;
		shop.playPanel = playPanel.transform;
		shop.playBtn = Obj("playBtn", playPanel);
		shop.buyBtn = Obj("buyBtn", playPanel, false);

		// The level choice: buttons level1..level5, each with its glow, and the mission panel.
		shop.levelSelectionPanel = Obj("levelSelectionPanel", null, false);
		shop.glowLevel = Enumerable.Range(1, 5).Select(i => Obj("level" + i + "Glow", Obj("level" + i, shop.levelSelectionPanel), false)).ToArray();
		shop.missionPanel = Obj("missionPanel", shop.levelSelectionPanel, false);
		shop.missionSprite = new Sprite[5];

		shop.gemBundle = Obj("gemBundle", null, false);
		shop.coinBundle = Obj("coinBundle", null, false);
		shop.insufficientPanel = Obj("insufficientPanel", null, false);
		shop.loadingBarPanel = Obj("loadingBarPanel", null, false);

		// The showroom: vehicleManager switches on the saved type among the five bikeManagers of
		// vehiclePanel, which wake when that panel opens; each shows its models bike[1], bike[2],
		// bike[0] in turn (bike[1] is vehicleManager's default for its type).
		vehicleManager vm = Obj("VehicleManager").AddComponent<vehicleManager>();
		vm.priceText = price;
		vm.playBtn = shop.playBtn;
		vm.buyBtn = shop.buyBtn;
		vm.orangecolor = new Color(1, 0.5f, 0);
		string[] types = { "skate", "bicycle", "bike", "quadbike", "car" };
		string[] titles = { "SKATEBOARD", "BICYCLE", "BIKE", "QUAD BIKE", "CAR" };
		string[][] models = {
			new[] { "greySkate", "blueSkate", "yellowSkate" },
			new[] { "greenBicycle", "blueBicycle", "redBicycle" },
			new[] { "yellowBike", "blueBike", "redBike" },
			new[] { "greenQuadbike", "redQuadbike", "orangeQuadbike" },
			new[] { "rustCar", "redCar", "blueCar" } };
		int[] prices = { 1000, 2000, 4000, 6000, 8000 };
		float[][] specsValues = {
			new[] { 0.2f, 0.3f, 0.6f }, new[] { 0.3f, 0.4f, 0.5f }, new[] { 0.5f, 0.5f, 0.4f },
			new[] { 0.6f, 0.5f, 0.3f }, new[] { 0.7f, 0.6f, 0.3f } };
		vm.vehicles = new Transform[5];
		vm.imgColor = new Image[5];
		for (int t = 0; t < 5; t++) {
			vm.imgColor[t] = Obj(types[t] + "Btn", shop.bikeSelectionPanel).GetComponent<Image>();
			GameObject type = Obj(types[t], shop.vehiclePanel, false);
			vm.vehicles[t] = type.transform;
			bikeManager bm = type.AddComponent<bikeManager>();
			bm.isSkate = t == 0;
			bm.isBicycle = t == 1;
			bm.isbike = t == 2;
			bm.isQuadbike = t == 3;
			bm.isCar = t == 4;
			bm.bike = models[t].Select(name => Model(name, type)).ToArray();
			bm.positions = new[] { Vector3.zero, Vector3.zero };
			bm.previousPositions = new[] { new Vector3(-15, 0, 0), new Vector3(15, 0, 0) };
			bm.nextPositions = new[] { new Vector3(-15, 0, 0), new Vector3(15, 0, 0) };
			bm.speed = 30;
			bm.titleString = titles[t];
			bm.priceValue = prices[t];
			bm.specsValues = specsValues[t];
			bm.specs = specs;
			bm.title = title;
			bm.price = price;
			bm.specsPanel = specPanel.transform;
			bm.playPanel = playPanel.transform;
			bm.nextBtn = nextBtn;
			bm.prevBtn = prevBtn;
			bm.buyBtn = shop.buyBtn;
			bm.playBtn = shop.playBtn;
		}
		Wire();
	}

	// A showroom model, its wheels spinning while it slides.
	static Transform Model(string name, GameObject parent)
	{
		GameObject model = Obj(name, parent);
		rotatemenuWheel wheels = model.AddComponent<rotatemenuWheel>();
		wheels.wheelF = Obj("wheelF", model).transform;
		wheels.wheelR = Obj("wheelR", model).transform;
		return model.transform;
	}
}
