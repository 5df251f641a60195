/*
 * Drives the level scenes end to end through Game's helpers. Each case starts from Game.Load,
 * which rebuilds a scene with both prefs stores emptied. Prefs or fields are written before the
 * first frame, so the scripts' Awake and Start read them. The case then runs game time and checks
 * objects, score, fuel and menus. Timings rest on Engine's 1/64 s frames, with Wait rounding up to
 * whole frames, and on Time.timeScale scaling the clock that coroutines wait on.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class LevelTests
{
	/// <summary>
	/// The Manager is looked up on each use, because every Load builds a new one and leaves the old
	/// one destroyed.
	/// </summary>
	static Manager Man {
		get { return Get<Manager>("Manager"); }
	}

	/// <summary>Waits for the next job offer and takes its cargo at the zone.</summary>
	static void PickUp(string zone) {
		// This waits up to 30.1 s for an offer. The 7 s after arrival cover the loading delay,
		// which CargoIsPlaced pins between 6.9 and 7 s.
		Assert.True(Until(() => Man.Have_Activity, 30.1f));
		Call(zone, "OnTriggerEnter", Get<Collider>("Car"));
		Wait(7);
	}

	[Fact]
	public void UpgradesSetSteeringTorqueSpeedAndFuelTime() {
		// Steer 1 should turn on wheel control, 3 the accelerometer and 2 neither. Each case
		// reloads, so one case's prefs don't leak into the next.
		foreach (var (steer, wheel, accelerometer) in new[] { (1, true, false), (2, false, false), (3, false, true) }) {
			Load("Day");
			SetSecure("CarID", 1);
			SetSecure("Steer", steer);
			SetSecure("Engine1", 4);
			SetSecure("Speed1", 7);
			SetSecure("Fual1", 1);
			// The keys are written after Load but before any frame. Wait(0.1f) runs ceil(6.4) = 7
			// frames, and the first of them runs the Start that reads them.
			Wait(0.1f);
			var car = Get<RCCCarControllerV2>("Car");
			Assert.Equal((wheel, accelerometer), (car.steeringWheelControl, car.useAccelerometerForSteer));
			Assert.Equal((3400f, 190f), (car.engineTorque, car.maxspeed));
			Assert.Equal(0.17f, Man.timeVal);
		}
	}

	[Fact]
	public void ChosenWheelTextureIsOnTheCar() {
		Load("Day");
		SetSecure("SWheelID", 2);
		Wait(0.1f);
		Assert.Equal("Wheel2", Get<RCCCarControllerV2>("Car").steeringWheelTexture.name);
	}

	[Fact]
	public void PlayerCarsPlateComesFromThePlateFolderAndAICarsSkipIt() {
		// This is an absolute folder on the host's disk. The finally block deletes only the file
		// if /mnt/sdcard already existed, and otherwise the whole tree it made.
		const string folder = "/mnt/sdcard/Iran/Pelak/";
		bool had = Directory.Exists("/mnt/sdcard");
		Directory.CreateDirectory(folder);
		File.WriteAllBytes(folder + "test-plate.png", new byte[] { 1 });
		try {
			Load("Day");
			// This is set before the first frame, so the car's scripts see an AI car when they
			// start.
			Get<RCCCarControllerV2>("Car").isAI = true;
			Wait(0.1f);
			Assert.Null(Get<Renderer>("Plate").material.mainTexture);
			Load("Day");
			Wait(0.1f);
			Assert.Equal("test-plate.png", Get<Renderer>("Plate").material.mainTexture.name);
			Assert.Equal("test-plate.png", Get<Renderer>("RearPlate").material.mainTexture.name);
		} finally {
			if (had)
				File.Delete(folder + "test-plate.png");
			else
				Directory.Delete("/mnt/sdcard", true);
		}
	}

	[Fact]
	public void EffectSwitchedInSettingsTurnsColourGradingOnInALevel() {
		foreach (var on in new[] { true, false }) {
			Load("MainMen");
			Open("Settings");
			Get<Toggle>("Effect").isOn = on;
			Call("Settings", "SetEffect");
			// This uses Engine.Load, since Game.Load would empty both prefs stores and lose what
			// Settings saved. Enabled is set the wrong way first, so only the level's code can
			// pass the check.
			Engine.Load("Day");
			Get<AmplifyColorEffect>("LevelCamera").enabled = !on;
			Wait(0.1f);
			Assert.Equal(on, Get<AmplifyColorEffect>("LevelCamera").enabled);
		}
	}

	[Fact]
	public void NightAndDaySetSunCloudsAmbientSkyRoadAndFog() {
		Load("Night");
		PlayerPrefs.SetInt("Night", 3);
		PlayerPrefs.SetInt("Fog", 3);
		Wait(0.1f);
		Assert.False(Get<Light>("Sun").enabled);
		Assert.True(Obj("Clouds").activeSelf);
		Assert.Equal((0.3f, "SkyNight", true), (RenderSettings.ambientIntensity, RenderSettings.skybox.name, RenderSettings.fog));
		Assert.Equal("RoadNight", Get<Renderer>("Road").material.name);
		Load("Day");
		// Sun and Clouds are set against their expected values, and RenderSettings is static, so
		// each check proves that Day rewrote what Night left.
		Get<Light>("Sun").enabled = false;
		Obj("Clouds").SetActive(true);
		Wait(0.1f);
		Assert.True(Get<Light>("Sun").enabled);
		Assert.False(Obj("Clouds").activeSelf);
		Assert.Equal((1f, "SkyDay", false), (RenderSettings.ambientIntensity, RenderSettings.skybox.name, RenderSettings.fog));
		Assert.Equal("RoadDay", Get<Renderer>("Road").material.name);
	}

	[Fact]
	public void DebugMeshShowsOnlyWhenAskedFor() {
		foreach (var shown in new[] { true, false }) {
			Load("Day");
			PlayerPrefs.SetInt("ShowDebug", shown ? 3 : 0);
			Get<MeshRenderer>("DebugRenderer").enabled = !shown;
			Wait(0.1f);
			Assert.Equal(shown, Get<MeshRenderer>("DebugRenderer").enabled);
		}
	}

	[Fact]
	public void FuelDrainsEveryTimeValSeconds() {
		Load("Day");
		SetSecure("Fuel", 2);
		Wait(0.1f);
		Assert.Equal(1.4f, Man.timeVal);
		// After 7 + ceil(76.8) = 84 frames, or 1.3125 s, no fuel is gone. Thirteen more frames
		// reach about 1.52 s, and by then one drain must have happened.
		Wait(1.2f);
		Assert.Equal(100f, Man.totalFuel);
		Wait(0.2f);
		Assert.Equal("99", Get<Text>("Fuel").text);
		Assert.Equal(99.7f, Get<Slider>("FuelSlider").value, 3);
	}

	[Fact]
	public void EmptyFuelOpensTheFailedMenuAndTakesControlAway() {
		Load("Day");
		// This is set before the first frame. After 71 frames (about 1.11 s) the failed menu is
		// still shut, and 64 more (about 2.11 s in all) must open it.
		Man.totalFuel = 0.4f;
		Wait(1.1f);
		Assert.False(Obj("FailedMenu").activeSelf);
		Wait(1);
		Assert.True(Obj("FailedMenu").activeSelf);
		Assert.False(Get<RCCCarControllerV2>("Car").canControl);
	}

	[Fact]
	public void ScoreIsSavedEveryThreeSecondsUntilFinished() {
		Load("Day");
		SetSecure("AllScore", 500);
		Wait(0.1f);
		// The 500 saved plus 100 shows 600 at once. The save lands within 3 s, and after Finished
		// the extra 100 is never saved.
		Man.AddScore(100);
		Assert.Equal("600", Get<Text>("Score").text);
		Wait(3);
		Assert.Equal(600, Secure("AllScore"));
		Man.Finished = true;
		Man.AddScore(100);
		Wait(3);
		Assert.Equal(600, Secure("AllScore"));
	}

	[Fact]
	public void AJobIsOfferedOnlyWhileNoneIsRunning() {
		Load("Day");
		Assert.True(Until(() => Man.Have_Activity, 30.1f));
		// The first offer is expected to be the sheep job, and 31 more seconds bring no new one
		// while it stays open.
		Assert.True(Obj("Gasaab").activeSelf);
		Assert.False(Obj("Farmer").activeSelf || Obj("Nafti").activeSelf);
		Assert.True(Man.Invent.Sheep && Man.Invent.Can_Taken_Bar_Sheep);
		Assert.False(Man.Invent.Can_Taken_Bar_Naft || Man.Invent.Can_Taken_Bar_Alaf);
		Assert.Equal("Activity", Get<Animator>("BillBoard").state);
		Wait(31);
		Assert.True(Man.Invent.Sheep);
	}

	[Fact]
	public void CargoIsPlacedSevenSecondsAfterArrivalOnlyForTheOfferedJob() {
		Load("Day");
		// Hay is not the offered job, so arriving there neither takes cargo nor shows Loading.
		PickUp("HayZone");
		Assert.Null(GameObject.Find("Bales(Clone)"));
		Assert.False(Get<BarGiri>("HayZone").Taken || Obj("Loading").activeSelf);
		Call("SheepZone", "OnTriggerEnter", Get<Collider>("Car"));
		Assert.True(Obj("Loading").activeSelf);
		Assert.True(Get<AudioSource>("SheepZone").isPlaying);
		Wait(6.9f);
		Assert.Null(GameObject.Find("Sheep(Clone)"));
		Wait(0.1f);
		Assert.NotNull(GameObject.Find("Sheep(Clone)"));
		Assert.True(Man.Invent.Is_Taken_Bar_Sheep);
		Assert.False(Man.Invent.Can_Taken_Bar_Sheep);
		Assert.False(Obj("Loading").activeSelf);
	}

	[Fact]
	public void EachDeliveryScoresItsItemsOnceAndPaysItsBonus() {
		Load("Day");
		var jobs = new[] { ("SheepZone", "Sheep", "SheepDelivery", 1400), ("FuelZone", "Cans", "FuelDelivery", 2100), ("HayZone", "Bales", "HayDelivery", 1000) };
		foreach (var (zone, cargo, delivery, bonus) in jobs) {
			PickUp(zone);
			Assert.NotNull(GameObject.Find(cargo + "(Clone)"));
			Assert.False(Obj("Loading").activeSelf);
			int score = Man.totalScore;
			// Sheep0 twice and Sheep1 once score 200, not 300. Item.DoAgain clears haved only 7 s
			// later, and no frame runs between these calls.
			foreach (var item in new[] { "0", "0", "1" })
				Call(delivery, "OnTriggerEnter", Get<Collider>(cargo + item));
			Assert.Equal(score + 200, Man.totalScore);
			Assert.False(Man.Invent.Sheep || Man.Invent.Naft || Man.Invent.Alaf);
			// The car arriving twice still pays the bonus once.
			Call(delivery, "OnTriggerEnter", Get<Collider>("Car"));
			Call(delivery, "OnTriggerEnter", Get<Collider>("Car"));
			Assert.True(Obj("Loading").activeSelf);
			Wait(7);
			Assert.Equal(score + 200 + bonus, Man.totalScore);
			Assert.True(Obj("SuccessMenu").activeSelf);
			Assert.False(Obj("FailMenu").activeSelf);
			Assert.True(Get<AudioSource>("FinishSound").isPlaying);
			Assert.Null(GameObject.Find(cargo + "(Clone)"));
			Wait(7);
			Assert.False(Obj("SuccessMenu").activeSelf);
			Assert.False(Get<AudioSource>("FinishSound").isPlaying);
			Assert.False(Man.Have_Activity);
			Assert.False(Get<BarGiri>(zone).Taken);
		}
		// The next round delivers nothing: the earlier count pays no bonus.
		foreach (var (zone, _, delivery, _) in jobs) {
			PickUp(zone);
			int score = Man.totalScore;
			Call(delivery, "OnTriggerEnter", Get<Collider>("Car"));
			Wait(7);
			Assert.Equal(score, Man.totalScore);
			Assert.True(Obj("FailMenu").activeSelf);
			Wait(7);
		}
	}

	[Fact]
	public void ADeliveryWithOneItemFails() {
		Load("Day");
		PickUp("SheepZone");
		Call("SheepDelivery", "OnTriggerEnter", Get<Collider>("Sheep0"));
		Call("SheepDelivery", "OnTriggerEnter", Get<Collider>("Car"));
		Wait(7);
		Assert.True(Obj("FailMenu").activeSelf);
		Assert.False(Obj("SuccessMenu").activeSelf);
	}

	[Fact]
	public void FuelStationRefillsOnAnItemAndJudgesTheArrival() {
		Load("Day");
		// A second of frames runs first, so the scene's start-up does not overwrite the fuel and
		// job forced here.
		Wait(1.1f);
		Man.totalFuel = 40;
		Man.Have_Activity = Man.Invent.Naft = true;
		int score = Man.totalScore;
		Call("FuelStation", "OnTriggerEnter", Get<Collider>("Cans0"));
		Assert.Equal((100f, 100f, score + 100), (Man.totalFuel, Get<Slider>("FuelSlider").value, Man.totalScore));
		Assert.False(Man.Have_Activity || Man.Invent.Naft);
		Call("FuelStation", "OnTriggerEnter", Get<Collider>("Car"));
		Wait(3);
		Assert.True(Obj("FailMenu").activeSelf);
		Call("FuelStation", "OnTriggerEnter", Get<Collider>("Cans1"));
		Call("FuelStation", "OnTriggerEnter", Get<Collider>("Car"));
		Wait(3);
		Assert.True(Obj("SuccessMenu").activeSelf);
	}

	[Fact]
	public void APlayerHitSwapsPhilForItsTargetWithItsSound() {
		Load("Day");
		// A hit from Road is ignored, and only the car's transform swaps Phil for a copy of
		// BrokenPhil.
		Call("Phil", "OnCollisionEnter", new Collision { transform = Obj("Road").transform });
		Assert.NotNull(GameObject.Find("Phil"));
		Call("Phil", "OnCollisionEnter", new Collision { transform = Obj("Car").transform });
		Assert.Null(GameObject.Find("Phil"));
		Assert.NotNull(GameObject.Find("BrokenPhil(Clone)"));
		Assert.True(Get<AudioSource>("PhilSound").isPlaying);
	}

	[Fact]
	public void PhilSoundsAlternateTheirClips() {
		Load("Day");
		var source = Get<AudioSource>("PhilSounds");
		Assert.True(Until(() => source.clip?.name == "Trumpet", 5.1f));
		Assert.True(source.isPlaying);
		Assert.True(Until(() => source.clip.name == "Stomp", 5.1f));
		Assert.True(source.isPlaying);
		Assert.True(Until(() => source.clip.name == "Trumpet", 5.1f));
	}

	[Fact]
	public void PauseFreezesTimeUntilContinued() {
		Load("Day");
		Wait(0.1f);
		// A press lasts one frame, since Tick clears it. With timeScale 0 the clock stands still,
		// so timed routines stall and the fuel stays full through 5 s.
		Engine.Press("Escape");
		Wait(0.1f);
		Assert.True(Obj("PauseMenu").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Wait(5);
		Assert.Equal(100f, Man.totalFuel);
		Call("Pause", "Con");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Obj("PauseMenu").activeSelf);
		Engine.Press("Pause");
		Wait(0.1f);
		Assert.True(Obj("PauseMenu").activeSelf);
	}

	[Fact]
	public void PauseMenuRetriesExitsAndAddsScore() {
		Load("Night");
		SetSecure("AllScore", 500);
		Wait(0.1f);
		// The saved 500 becomes 10500.
		Call("Pause", "AddScore");
		Assert.Equal(10500, Secure("AllScore"));
		// The old Manager is kept so the reload can be seen: once the next frame loads Night
		// again, the destroyed object compares equal to null.
		var manager = Man;
		Engine.Press("Escape");
		Wait(0.1f);
		Call("Pause", "Retry");
		Assert.Equal(1, Time.timeScale);
		Wait(0.1f);
		Assert.Equal("Night", Application.loadedLevelName);
		Assert.True(manager == null);
		// Exit shows Loading at once, and the main menu loads on the next frame.
		Call("Pause", "Exit");
		Assert.True(Obj("Loading").activeSelf);
		Wait(0.1f);
		Assert.Equal("MainMen", Application.loadedLevelName);
	}
}
