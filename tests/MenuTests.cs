/*
 * Drives the game's menu scenes through the static Game helpers: each test loads a scene, advances
 * simulated time with Wait, calls scene methods by name with Call, and then checks UI objects, the
 * plain PlayerPrefs store and the separate store read by Secure. Logged side effects, such as ad
 * plugin calls, store links and opened URLs, are captured with Log and matched as text. Most
 * purchase and reward checks count from the 3000 score that the first start grants. One test runs
 * the assembly as a separate dotnet process and scripts it through standard input, because that
 * exit ends the process.
 */
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MenuTests
{
	[Fact]
	public void SplashLoadsTheMainMenuAfterItsWait() {
		Load("Splash");
		// The two waits bracket the splash delay: at 2.9 s the scene must still be Splash, and by
		// 3.1 s it must have switched.
		Wait(2.9f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Wait(0.2f);
		Assert.Equal("MainMen", Application.loadedLevelName);
	}

	[Fact]
	public void FirstStartGrantsDefaultsAndShowsTheMenuAfterStartTime() {
		Load("MainMen");
		// Stopping at 2.9 s shows the defaults are already written while the menu is still hidden;
		// the later 0.2 s step proves the menu appears only after the start time.
		Wait(2.9f);
		Assert.False(Obj("Menu").activeSelf);
		Assert.Equal("3000", Get<Text>("Score").text);
		Assert.Equal(3, PlayerPrefs.GetInt("Awarded"));
		foreach (var key in new[] { "Car13", "Runded", "Level0", "Car0", "Automatic" })
			Assert.Equal(3, Secure(key));
		// Resolution defaults to option 2, which the settings test later shows labelled as 720P
		// HD.
		Assert.Equal(2, Secure("Resolution"));
		Assert.Equal((1280, 720, true), (Screen.width, Screen.height, Screen.fullScreen));
		Assert.Equal(16f / 9f, Get<Camera>("Camera").aspect);
		Wait(0.2f);
		Assert.True(Obj("Menu").activeSelf);
	}

	[Fact]
	public void ARisenScoreIsZeroedAndNoAddKeepsAdsOff() {
		Load("MainMen");
		PlayerPrefs.SetInt("Awarded", 3);
		SetSecure("Runded", 3);
		// AllScore of 79000 is above the AllScoreTemp of 5000, and the test expects this to bring
		// up HackedMenu and reset the score to 0.
		SetSecure("AllScore", 79000);
		SetSecure("AllScoreTemp", 5000);
		SetSecure("NoAdd", 3);
		// NoAdd is set to 3 before the first frame, so the ad plugin must be told
		// setDisabled(true) during startup.
		var log = Log(() => Wait(0.1f));
		Assert.True(Obj("HackedMenu").activeSelf);
		Assert.Equal(0, Secure("AllScore"));
		Assert.Equal("0", Get<Text>("Score").text);
		Assert.Contains("ir.adad.AdadUnityPlugin.setDisabled(true)", log);
	}

	[Fact]
	public void FirstExitAsksForARatingAndQuits() {
		Load("MainMen");
		Wait(0.1f);
		// Liked starts unset, so this exit counts as the first one: it stores Liked as 3, logs the
		// rating request and still quits.
		var log = Log(() => Call("MainMen", "Exut"));
		Assert.Equal(3, PlayerPrefs.GetInt("Liked"));
		Assert.Contains("Rate com.iran.fenlaza", log);
		Assert.True(Application.quitting);
	}

	[Fact]
	public void DirectExitEndsTheHostProcess() {
		// The test assembly runs in its own dotnet process, so a real process exit ends only that
		// host and leaves the test runner running.
		var start = new ProcessStartInfo("dotnet", typeof(Scenes).Assembly.Location) { RedirectStandardInput = true, RedirectStandardOutput = true };
		var host = Process.Start(start);
		// The script waits 4 s so that the menu is shown, calls DirectExit and then asks for a
		// show; the missing Score: line shows the process ended before reading that command.
		host.StandardInput.Write("wait 4\ncall MainMen DirectExit\nshow\n");
		host.StandardInput.Close();
		var output = host.StandardOutput.ReadToEnd();
		// The 30 s limit turns a host that never exits into a failure rather than a hang.
		Assert.True(host.WaitForExit(30000));
		Assert.NotEqual(0, host.ExitCode);
		Assert.Contains("Quit", output);
		Assert.DoesNotContain("Score:", output);
	}

	[Fact]
	public void OnlyTheCheatCodeGrantsScoreCarsAndNoAds() {
		Load("MainMen");
		Wait(0.1f);
		var cheat = Get<InputField>("Cheat");
		// The lowercase code changes nothing, so the score stays at 3000.
		cheat.text = "salavat5";
		Call("MainMen", "EnterCheat", cheat);
		Assert.Equal(3000, Secure("AllScore"));
		cheat.text = "Salavat5";
		var log = Log(() => Call("MainMen", "EnterCheat", cheat));
		// Only the exact-case code adds 3000000: 3000 + 3000000 = 3003000. It also unlocks Car54
		// and disables ads.
		Assert.Equal(3003000, Secure("AllScore"));
		Assert.Equal(3, Secure("Car54"));
		Assert.Equal(3, Secure("NoAdd"));
		Assert.Contains("setDisabled(true)", log);
	}

	[Fact]
	public void KeyHWipesBothPrefsStores() {
		Load("MainMen");
		Wait(0.1f);
		// Engine.Press sends the key straight to the running scene; one extra frame is then needed
		// before both stores read as cleared.
		Engine.Press("H");
		Wait(0.1f);
		Assert.Equal(0, Secure("AllScore"));
		Assert.Equal(0, PlayerPrefs.GetInt("Awarded"));
	}

	[Fact]
	public void MenuHelpersOpenShowHideLoadAndMove() {
		Load("MainMen");
		Wait(0.1f);
		Assert.Contains("OpenURL: market://details", Log(() => Call("MainMen", "OpenU", "market://details")));
		Call("MainMen", "SetTrue", Obj("Shop"));
		Assert.True(Obj("Shop").activeSelf);
		Call("MainMen", "SetFalse", Obj("Shop"));
		Assert.False(Obj("Shop").activeSelf);
		Call("MainMen", "SetTransform", Obj("Panel"));
		Call("MainMen", "SetTransform", Obj("Panel"));
		// Two SetTransform calls leave the panel at x = -800, and SetTransformMain then puts it at
		// -400.
		Assert.Equal(-800, Obj("Panel").transform.position.x);
		Call("MainMen", "SetTransformMain", Obj("Panel"));
		Assert.Equal(-400, Obj("Panel").transform.position.x);
		Call("MainMen", "LoadLevel", "Day");
		Wait(0.1f);
		Assert.Equal("Day", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsTogglesShowAndSaveTheirPrefs() {
		var toggles = new[] { "Vibrate", "Effect", "Grass3D", "Fog", "Snow" };
		Load("MainMen");
		foreach (var name in toggles)
			PlayerPrefs.SetInt(name, 3);
		Open("Settings");
		foreach (var name in toggles) {
			Assert.True(Get<Toggle>(name).isOn);
			Get<Toggle>(name).isOn = false;
			// Each Set method copies the toggle's state into its pref: off stores 0 and on stores
			// 3.
			Call("Settings", "Set" + name);
			Assert.Equal(0, PlayerPrefs.GetInt(name));
			Get<Toggle>(name).isOn = true;
			Call("Settings", "Set" + name);
			Assert.Equal(3, PlayerPrefs.GetInt(name));
		}
	}

	[Fact]
	public void GraphicsLevelIsSetThenTheGameQuits() {
		Load("MainMen");
		Open("Settings");
		Call("Settings", "SetGraphicGFX", 2);
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		// Choosing a quality level also quits the application.
		Assert.True(Application.quitting);
	}

	[Fact]
	public void ResolutionIsSavedLabelledAndShownAtStart() {
		Load("MainMen");
		Open("Settings");
		Assert.Equal("720P HD", Get<Text>("Resolution").text);
		Call("Settings", "SetResulation", 1);
		Assert.Equal(1, Secure("Resolution"));
		// Option 1 is stored as 1 in the secure store and labelled 500.
		Assert.Equal("500", Get<Text>("Resolution").text);
	}

	[Fact]
	public void LevelSelectShowsBoughtLevelsTogglesAndTheArrowOnce() {
		Load("MainMen");
		PlayerPrefs.SetInt("Night", 3);
		PlayerPrefs.SetInt("Offroad", 3);
		Open("LevelSelect");
		Assert.Equal("3000", Get<Text>("LevelScore").text);
		Assert.False(Obj("Lock0").activeSelf);
		Assert.True(Obj("Lock1").activeSelf);
		Assert.True(Get<Toggle>("Night").isOn);
		Assert.True(Get<Toggle>("Offroad").isOn);
		Assert.False(Obj("SnowLevels").activeSelf);
		Assert.True(Obj("Arrow").activeSelf);
		// The arrow shows on the first visit and hides after 7 s, and First___Arrow is then saved
		// as 3 so that it is not shown again.
		Wait(7);
		Assert.False(Obj("Arrow").activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("First___Arrow"));
	}

	[Fact]
	public void OffroadHidesTheSnowLevels() {
		Load("MainMen");
		Open("LevelSelect");
		Get<Toggle>("Offroad").isOn = true;
		Call("LevelSelect", "SetOffroad");
		Assert.False(Obj("SnowLevels").activeSelf);
		Get<Toggle>("Offroad").isOn = false;
		Call("LevelSelect", "SetOffroad");
		Assert.True(Obj("SnowLevels").activeSelf);
	}

	[Fact]
	public void ALockedLevelIsBoughtWhenTheScoreCoversItElseTheShopOpens() {
		Load("MainMen");
		Open("LevelSelect");
		Call("LevelSelect", "SetCarVal", 5000);
		// A price of 5000 is above the 3000 score, so the shop opens and Level1 stays locked.
		Call("LevelSelect", "SelectLevel", 1);
		Assert.True(Obj("Shop").activeSelf);
		Assert.Equal(0, Secure("Level1"));
		Call("LevelSelect", "SetCarVal", 3000);
		// With the price at 3000 the purchase takes the whole score, which leaves 0. The level
		// unlocks, but the upgrade screen does not open in the same step.
		Call("LevelSelect", "SelectLevel", 1);
		Assert.Equal(0, Secure("AllScore"));
		Assert.Equal(3, Secure("Level1"));
		Assert.False(Obj("Lock1").activeSelf);
		Assert.Equal("0", Get<Text>("LevelScore").text);
		Assert.False(Obj("UpgradeSelect").activeSelf);
	}

	[Fact]
	public void AnOpenLevelSavesTheChoicesAndOpensTheUpgradeScreen() {
		Load("MainMen");
		SetSecure("Level2", 3);
		PlayerPrefs.SetInt("Offroad", 3);
		Open("LevelSelect");
		Get<Toggle>("Night").isOn = true;
		Get<Toggle>("Offroad").isOn = false;
		// Opening a level saves the current Night and Offroad toggles to prefs, stores LevelID and
		// switches from LevelSelect to UpgradeSelect.
		Call("LevelSelect", "SelectLevel", 2);
		Assert.Equal(2, Secure("LevelID"));
		Assert.Equal(3, PlayerPrefs.GetInt("Night"));
		Assert.Equal(0, PlayerPrefs.GetInt("Offroad"));
		Assert.True(Obj("UpgradeSelect").activeSelf);
		Assert.Equal("0", Get<Text>("Engine").text);
		Assert.False(Obj("LevelSelect").activeSelf);
	}

	[Fact]
	public void BuyButtonOpensTheShopForALockedLevelAndTheUpgradeScreenForAnOpenOne() {
		Load("MainMen");
		SetSecure("Level2", 3);
		Open("LevelSelect");
		Call("LevelSelect", "SelectLevelBay", 1);
		Assert.True(Obj("Shop").activeSelf);
		// The buy button on a locked level only opens the shop and spends nothing.
		Assert.Equal(3000, Secure("AllScore"));
		Call("LevelSelect", "SelectLevelBay", 2);
		Assert.Equal(2, Secure("LevelID"));
		Assert.True(Obj("UpgradeSelect").activeSelf);
		Assert.False(Obj("LevelSelect").activeSelf);
	}

	[Fact]
	public void ARaceLevelOpensOnlyWhenBought() {
		Load("MainMen");
		PlayerPrefs.SetInt("Night", 3);
		SetSecure("LevelRaceID", 9);
		Open("LevelSelectRace");
		Assert.False(Obj("RaceLock0").activeSelf);
		Assert.True(Get<Toggle>("RaceNight").isOn);
		// Level 1 is locked here, so LevelRaceID keeps its earlier 9 and nothing opens. Level 0
		// has no lock, so it is accepted.
		Call("LevelSelectRace", "SelectLevel", 1);
		Assert.Equal(9, Secure("LevelRaceID"));
		Assert.False(Obj("UpgradeSelect").activeSelf);
		Get<Toggle>("RaceNight").isOn = false;
		Call("LevelSelectRace", "SelectLevel", 0);
		Assert.Equal(0, Secure("LevelRaceID"));
		Assert.Equal(0, PlayerPrefs.GetInt("Night"));
		Assert.True(Obj("UpgradeSelect").activeSelf);
		Assert.False(Obj("LevelSelectRace").activeSelf);
	}

	[Fact]
	public void LapCountFollowsTheButton() {
		Load("MainMen");
		Open("LevelSelectRace");
		for (int id = 1; id <= 7; id++) {
			Call("LevelSelectRace", "SelectLevelState", id);
			// Buttons 1 to 6 give id + 2 laps, for example id 4 gives 6. Button 7 gives 3.
			Assert.Equal(id == 7 ? 3 : id + 2, Secure("Lap"));
		}
	}

	[Fact]
	public void WheelsAreSelectedWhenOwnedBoughtWhenAffordableElseTheShopOpens() {
		Load("MainMen");
		Open("SWSelect");
		Assert.Equal(3, Secure("SWheel0"));
		Assert.False(Obj("SWLock0").activeSelf);
		Assert.True(Obj("SWIcon0").activeSelf);
		Assert.False(Obj("SWIcon1").activeSelf);
		Call("SWSelect", "SelectSWheel", 1);
		// Wheel 0 is owned from the start. Buying wheel 1 takes the score from 3000 to 1000, so it
		// costs 2000.
		Assert.Equal(1000, Secure("AllScore"));
		Assert.Equal("1000", Get<Text>("SWScore").text);
		Assert.False(Obj("SWLock1").activeSelf);
		// With 1000 left, wheel 2 cannot be bought and the shop opens.
		Call("SWSelect", "SelectSWheel", 2);
		Assert.True(Obj("Shop").activeSelf);
		// Wheel 1 is now owned, so choosing it again selects it and moves on to SteerSelect
		// without charging.
		Call("SWSelect", "SelectSWheel", 1);
		Assert.Equal(1, Secure("SWheelID"));
		Assert.True(Obj("SteerSelect").activeSelf);
		Assert.False(Obj("SWSelect").activeSelf);
		// ReStart redraws the icons, so only the newly selected wheel 1 shows its icon.
		Call("SWSelect", "ReStart");
		Assert.False(Obj("SWIcon0").activeSelf);
		Assert.True(Obj("SWIcon1").activeSelf);
	}

	[Fact]
	public void SteerChoiceLoadsTheDayLevelAndKeepsTheScore() {
		Load("MainMen");
		Open("SteerSelect");
		Call("SteerSelect", "SelectSteer", 3);
		Assert.Equal(3, Secure("Steer"));
		Assert.True(Obj("Loading").activeSelf);
		// Choosing a steer copies the current score into AllScoreTemp before the level loads.
		Assert.Equal(3000, Secure("AllScoreTemp"));
		Wait(0.1f);
		Assert.Equal("Day", Application.loadedLevelName);
	}

	[Fact]
	public void OffroadWinsOverNight() {
		// With Night set, Offroad at 0 loads Night, while Offroad at 3 loads Offroad, so Offroad
		// takes priority.
		foreach (var (offroad, level) in new[] { (0, "Night"), (3, "Offroad") }) {
			Load("MainMen");
			PlayerPrefs.SetInt("Night", 3);
			PlayerPrefs.SetInt("Offroad", offroad);
			Open("SteerSelect");
			Call("SteerSelect", "SelectSteer", 1);
			Wait(0.1f);
			Assert.Equal(level, Application.loadedLevelName);
		}
	}

	[Fact]
	public void UpgradeScreenShowsTheSelectedCarsLevels() {
		Load("MainMen");
		SetSecure("CarID", 2);
		SetSecure("Engine2", 4);
		SetSecure("Speed2", 5);
		SetSecure("Fual2", 6);
		// The upgrade labels come from Engine, Speed and Fual keys with the CarID value appended,
		// here Engine2, Speed2 and Fual2.
		Call("UpgradeSelect", "LoadUpgrade");
		Assert.Equal(("4", "5", "6"), (Get<Text>("Engine").text, Get<Text>("Speed").text, Get<Text>("Fual").text));
	}
}
