// The menu scenes (splash, MainMenu): one test a job of the menus, then the rules and
// error paths they rest on. Played through the example's scenes and actions (see Play.cs).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Goes through the stub's GetInt, which gives 0 both for a missing key and for one stored as a
	/// float or string, so it only suits keys held as ints, such as cash, Life and ticket.
	/// </summary>
	static int Int(string key) { return PlayerPrefs.GetInt(key); }
	static bool Active(string name) { return Play.Find(name).activeSelf; }
	static float Volume(string name) { return Play.Part<AudioSource>(name).volume; }

	[Fact]
	public void SplashShowsLoadingBarThenLoadsMainMenu()
	{
		Assert.Contains("scene: splash", Play.Start("splash"));
		Image bar = (Image)Play.Get("splashManager.loadingBarFG");
		Image car = (Image)Play.Get("splashManager.carImage");
		// After 0.04 s the bar must be only partly filled and the car only partly moved, so both
		// advance over time rather than jumping to the end.
		Play.Do("wait 0.04");
		Assert.InRange(bar.fillAmount, 0.1f, 0.8f);
		Assert.InRange(car.rectTransform.anchoredPosition.x, 1f, 600f);
		// Within two more seconds the splash hands over to MainMenu, with the bar full and the car
		// at its end position of 637.
		Assert.Contains("scene: MainMenu", Play.Do("wait 2"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1f, bar.fillAmount);
		Assert.Equal(637f, car.rectTransform.anchoredPosition.x);
	}

	[Fact]
	public void SettingsStepMusicAndMuteSound()
	{
		Play.Start("MainMenu");
		// One minus step on a fresh save leaves MusicValue at 9, which shows as 90% and sets
		// bgMusic's volume to 0.9, a tenth of the value.
		Play.Do("mainMenuManager openFtn settings", "mainMenuManager manageminusBtn MusicValue");
		Assert.True(Active("settingPanel"));
		Assert.Contains("text \"90%\"", Play.Do("show musicPercent"));
		Assert.Equal(0.9, Volume("bgMusic"), 3);
		// A Toggle starts on in the stub, so one toggle turns sound off: SoundValue drops to 0 and
		// every sound source checked here goes silent, while the music keeps its 9.
		string output = Play.Do("toggle soundToggle", "show soundPercent", "prefs");
		Assert.Contains("text \"0%\"", output);
		Assert.Contains("MusicValue = 9", output);
		Assert.Contains("SoundValue = 0", output);
		Assert.Equal(0f, Volume("MenuManager"));
		Assert.Equal(0f, Volume("engineSound"));
		Assert.Equal(0f, Volume("hornSound"));
	}

	[Fact]
	public void PanelsOpenAndCloseEscapeQuits()
	{
		Play.Start("MainMenu");
		// Each pair is the argument openFtn takes and the panel it shows; closeFtn is then given
		// the panel's own name.
		string[][] panels = { new[] { "gem", "gemBundle" }, new[] { "coin", "coinBundle" }, new[] { "bundle", "bundlePanel" },
			new[] { "ticket", "ticketPanel" }, new[] { "settings", "settingPanel" } };
		foreach (string[] p in panels) {
			Play.Do("mainMenuManager openFtn " + p[0]);
			Assert.True(Active(p[1]), p[1]);
			Play.Do("mainMenuManager closeFtn " + p[1]);
			// Closing first plays endAnim and leaves the panel up; the panel is hidden only after
			// the one-second wait.
			Assert.Equal("endAnim", Play.Part<Animation>(p[1]).playing);
			Play.Do("wait 1");
			Assert.False(Active(p[1]), p[1]);
		}
		Play.Do("mainMenuManager openFtn insufficient");
		Assert.True(Active("insufficientPanel"));
		// Escape with a panel open closes that panel and must not open the quit panel as well.
		Play.Do("key Escape");
		Assert.False(Active("insufficientPanel"));
		Assert.False(Active("quitPanel"));

		// With nothing open, Escape brings up the quit panel; by half a second the banner is
		// hidden, the exit ad shown, and sound and time are both stopped.
		string quit = Play.Do("key Escape", "wait 0.5");
		Assert.True(Active("quitPanel"));
		Assert.Contains("ads: hide banner", quit);
		Assert.Contains("ads: exit ad", quit);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(0f, Time.timeScale);
		// Answering no restores time and volume and, within 1.1 s, puts the banner back at the
		// top.
		Assert.Contains("ads: banner top", Play.Do("mainMenuManager noQuit", "wait 1.1"));
		Assert.False(Active("quitPanel"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, AudioListener.volume);
		// No within the quarter second before time stops still resumes the menu.
		Play.Do("key Escape", "mainMenuManager noQuit", "wait 1.1");
		Assert.False(Active("quitPanel"));
		Assert.Equal(1f, Time.timeScale);

		Play.Do("mainMenuManager openSocialMediaFtn");
		Assert.True(Active("socialmediaPanel"));
		// The stub's Application.Quit prints quit and sets Host.quit; Play.Start clears that flag,
		// so each test begins with it false.
		Assert.Contains("quit", Play.Do("mainMenuManager yesQuit"));
		Assert.True(Host.quit);
	}

	[Fact]
	public void LinksAndShareOpenTheirAddresses()
	{
		Play.Start("MainMenu");
		string output = Play.Do("mainMenuManager openSocialMediaFtn", "mainMenuManager socialSitesFtn youtube",
			"mainMenuManager MoreAppsFtn", "mainMenuManager gamePromotion", "mainMenuManager shareAppsFtn", "wait 1");
		Assert.Contains("url: https://video.example/channel/examplestudio", output);
		Assert.Contains("url: https://play.example/store/apps/dev?id=", output);
		Assert.Contains("url: https://play.example/store/apps/details?id=com.example.police.pursuit", output);
		Assert.Contains("share: Police Pursuit Highway https://play.example/store/apps/details?id=com.example.traffic.rush", output);
		Assert.False(Active("socialmediaPanel"));
	}

	[Fact]
	public void AdsSetUpOnceBannerInMenuInterstitialOnPlay()
	{
		// Play.Start sets fetchAds.initializeOnce back to true, so the first load in each test
		// prints both inits, and the later return to MainMenu must print neither.
		string menu = Play.Start("MainMenu");
		Assert.Contains("ads: init admob", menu);
		Assert.Contains("ads: init applovin", menu);
		Assert.Contains("ads: banner top", menu);
		Assert.Contains("ads: interstitial", Play.Do("mainMenuManager playFtn", "wait 6"));
		string again = Play.Do("shopManager homeFtn");
		Assert.Contains("scene: MainMenu", again);
		Assert.Contains("ads: banner top", again);
		Assert.DoesNotContain("ads: init", again);
	}

	[Fact]
	public void PlayShowsLoadingAdThenLoadsShop()
	{
		Play.Start("MainMenu");
		Image bar = (Image)Play.Get("mainMenuManager.loadingBarFG");
		// The loading panel stays up with no interstitial through 2.9 s, and the ad shows by 3.1
		// s.
		string early = Play.Do("mainMenuManager playFtn", "wait 2.9");
		Assert.True(Active("loadingPanel"));
		Assert.DoesNotContain("ads: interstitial", early);
		Assert.Contains("ads: interstitial", Play.Do("wait 0.2"));
		string output = "";
		List<float> fills = new List<float>();
		// Polls in 0.02 s steps until the shop loads, at most 150 times (3 s), keeping each fill
		// so the bar can be shown to pass between empty and full.
		while (!output.Contains("scene: shop") && fills.Count < 150) {
			output += Play.Do("wait 0.02");
			fills.Add(bar.fillAmount);
		}
		Assert.Contains("scene: shop", output);
		Assert.Contains(fills, f => f > 0 && f < 1);
		Assert.Equal(1f, bar.fillAmount);
		Assert.Equal("shop", Application.loadedLevelName);
	}

	[Fact]
	public void ChestSpendsTicketTypesPrizeWithFireworksAndResets()
	{
		Play.Start("MainMenu");
		// Opening the chest panel silences engineSound; closing the panel later brings it back to
		// 1.
		Play.Do("mainMenuManager openSpinPanel");
		Assert.True(Active("spinPanel"));
		Assert.True(Active("spinGameObject"));
		Assert.Equal(0f, Volume("engineSound"));
		int before = Int("cash") + Int("Life");
		Text text = (Text)Play.Get("treasureManager.rewardText");

		Play.Do("treasureManager spinFtn");
		Assert.Equal(0, Int("ticket"));
		Assert.True(mainMenuManager.isSpinning);
		Play.Do("wait 3");
		Assert.Equal("openChest", Play.Part<Animation>("topCover").playing);
		// Taken two seconds before the text is complete, so it must be a non-empty start of the
		// final message: the reward is written out bit by bit.
		string partial = text.text;
		Play.Do("wait 2");
		Assert.StartsWith("You have won ", text.text);
		Assert.EndsWith("!!!", text.text);
		Assert.True(partial.Length > 0 && partial.Length < text.text.Length && text.text.StartsWith(partial), partial);
		Assert.True(Active("firework"));
		Assert.True(Active("firework4"));
		// Ticket is 0 after the spend and before counts only cash and Life, so a ticket prize also
		// makes this sum larger.
		Assert.True(Int("cash") + Int("Life") + Int("ticket") > before);

		Play.Do("wait 2.5");
		Assert.Equal("", text.text);
		Assert.False(Active("firework"));
		Assert.Equal("closeChest", Play.Part<Animation>("topCover").playing);
		Assert.False(mainMenuManager.isSpinning);
	}

	[Fact]
	public void WatchedVideoGivesTicket()
	{
		Play.Start("MainMenu");
		string output = Play.Do("rewardedVideo rewardedVideoFtn ticket", "prefs");
		Assert.Contains("ads: rewarded video", output);
		Assert.Contains("ticket = 2", output);
		Assert.Equal(2, Int("ticket"));
		Assert.Equal("false", PlayerPrefs.GetString("GetReward"));
	}

	[Fact]
	public void ChestPrizesAreAllowedKindsAndAmountsAndEscapeWaitsForTheSpin()
	{
		Play.Start("MainMenu", "ticket", 12);
		Play.Do("mainMenuManager openSpinPanel");
		Text text = (Text)Play.Get("treasureManager.rewardText");
		for (int i = 0; i < 10; i++) {
			Play.Do("treasureManager spinFtn");
			// Read after spinFtn has spent its ticket, so dt below is the prize alone.
			int cash = Int("cash"), life = Int("Life"), ticket = Int("ticket");
			Play.Do("key Escape", "wait 5");
			Assert.True(Active("spinPanel"));
			int dc = Int("cash") - cash, dl = Int("Life") - life, dt = Int("ticket") - ticket;
			if (dc != 0) {
				// Coins come only in these four sizes, and gem or ticket prizes in one or two
				// packs; the text must name the same amount, so a gain of 250 cash reads You have
				// won $250 coin!!!.
				Assert.Contains(dc, new[] { 100, 250, 300, 500 });
				Assert.Equal("You have won $" + dc + " coin!!!", text.text);
			} else if (dl != 0) {
				Assert.InRange(dl, 1, 2);
				Assert.Equal("You have won " + dl + " Packs of gem!!!", text.text);
			} else {
				Assert.InRange(dt, 1, 2);
				Assert.Equal("You have won " + dt + " Packs of ticket!!!", text.text);
			}
			Assert.Equal(1, (dc != 0 ? 1 : 0) + (dl != 0 ? 1 : 0) + (dt != 0 ? 1 : 0));
			// Gives the chest time to close and isSpinning to clear before the next spin, as the
			// first chest test shows 2.5 s does.
			Play.Do("wait 2.5");
		}
		Play.Do("key Escape");
		Assert.False(Active("spinPanel"));
		Assert.Equal(1f, Volume("engineSound"));
	}

	[Fact]
	public void ChestWithoutTicketOpensInsufficientPanelAndAFreeTicketComesDaily()
	{
		Play.Start("MainMenu", "ticket", 0);
		// With ticket 0 the spin is refused: the insufficient panel opens, nothing spins and
		// ticket stays 0.
		Play.Do("mainMenuManager openSpinPanel", "treasureManager spinFtn");
		Assert.True(Active("insufficientPanel"));
		Assert.False(mainMenuManager.isSpinning);
		Assert.Equal(0, Int("ticket"));

		// A second Start clears the prefs again; nextDate is saved in the current culture's date
		// format, which Convert.ToDateTime below reads with the same culture.
		Play.Start("MainMenu", "ticket", 0, "nextDate", DateTime.Now.AddDays(-1).ToString());
		Play.Do("mainMenuManager openSpinPanel", "wait 2");
		Assert.Equal(1, Int("ticket"));
		Assert.True(Convert.ToDateTime(PlayerPrefs.GetString("nextDate")) > DateTime.Now.AddHours(23));
		Play.Do("treasureManager spinFtn");
		Assert.True(mainMenuManager.isSpinning);
		Assert.False(Active("insufficientPanel"));
	}

	[Fact]
	public void SettingsStayWithin0And10AndTheToggleUnmutes()
	{
		// Saved as floats, since the settings are read with GetFloat; SoundValue 0 makes the sound
		// toggle start off.
		Play.Start("MainMenu", "MusicValue", 10f, "SoundValue", 0f);
		Assert.False(((Toggle)Play.Get("mainMenuManager.soundToggle")).isOn);
		// Both presses push past an end of the range, so the values must stay at 10 and 0.
		Play.Do("mainMenuManager manageplusBtn MusicValue", "mainMenuManager manageminusBtn SoundValue");
		Assert.Equal(10f, PlayerPrefs.GetFloat("MusicValue"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("SoundValue"));
		Assert.Contains("text \"100%\"", Play.Do("show musicPercent"));
		Assert.Contains("text \"0%\"", Play.Do("show soundPercent"));

		// Switching sound on from 0 sets SoundValue to 1, shown as 10%, and each sound source to
		// volume 0.1.
		Play.Do("toggle soundToggle");
		Assert.Equal(1f, PlayerPrefs.GetFloat("SoundValue"));
		Assert.Contains("text \"10%\"", Play.Do("show soundPercent"));
		Assert.Equal(0.1, Volume("hornSound"), 3);
		Assert.Equal(0.1, Volume("MenuManager"), 3);

		// Plus from 0 % turns the toggle on, and its handler gives 10 %.
		Play.Do("toggle musicToggle", "mainMenuManager manageplusBtn MusicValue");
		Assert.Equal(1f, PlayerPrefs.GetFloat("MusicValue"));
		Assert.Contains("text \"10%\"", Play.Do("show musicPercent"));
		Assert.Contains("toggle on", Play.Do("show musicToggle"));
	}

	[Fact]
	public void EscapeClosesTopPanelFirstThenTogglesQuitPanel()
	{
		Play.Start("MainMenu");
		// Settings is opened beneath the insufficient panel; one Escape closes only the topmost.
		Play.Do("mainMenuManager openFtn settings", "mainMenuManager openFtn insufficient", "key Escape");
		Assert.False(Active("insufficientPanel"));
		Assert.True(Active("settingPanel"));
		Play.Do("key Escape", "wait 1.1");
		Assert.False(Active("settingPanel"));
		Play.Do("mainMenuManager openSocialMediaFtn", "key Escape", "wait 0.6");
		Assert.False(Active("socialmediaPanel"));
		Assert.False(Active("quitPanel"));

		Play.Do("key Escape", "wait 0.5");
		Assert.True(Active("quitPanel"));
		Assert.Equal(0f, Time.timeScale);
		// With the quit panel up, Escape acts as no: time and volume return to 1.
		Play.Do("key Escape", "wait 1.1");
		Assert.False(Active("quitPanel"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void SavedRewardFlagGrantsOnce()
	{
		// A saved coin purchase with GetReward true is granted on load, 50 plus 3000 making 3050,
		// and the flag is set to false.
		Play.Start("MainMenu", "GetReward", "true", "currentlyPurchasedItem", "coin", "cash", 50);
		Play.Do("wait 1");
		Assert.Equal(3050, Int("cash"));
		Assert.Equal("false", PlayerPrefs.GetString("GetReward"));
	}

	[Fact]
	public void BundlePurchaseSkipsBannerExitAdAndInterstitial()
	{
		// Output is gathered across the load and every action, so an ad line printed at any point
		// fails the checks below.
		string output = Play.Start("MainMenu", "bundlePurchase", "true");
		output += Play.Do("key Escape", "wait 0.5");
		Assert.True(Active("quitPanel"));
		output += Play.Do("mainMenuManager noQuit", "mainMenuManager playFtn", "wait 6");
		Assert.Contains("scene: shop", output);
		Assert.DoesNotContain("ads: banner", output);
		Assert.DoesNotContain("ads: hide banner", output);
		Assert.DoesNotContain("ads: exit ad", output);
		Assert.DoesNotContain("ads: interstitial", output);
	}
}
