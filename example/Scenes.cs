// The scenes the scripts load, laid out in code as the engine's scene files would: the objects,
// tags and inspector values the scripts look up. Art, sounds and materials are blank placeholders.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Obj writes every new object here, so a later object of the same name replaces its entry. The map
/// is never cleared between loads, so a destroyed object stays until a rebuild reuses its name.
/// GameObject.Find sees only active objects, so Program.Argument and Game.Obj fall back to this map
/// to reach inactive panels and templates.
/// </summary>
public static class Scenes
{
	/// <summary>Every object a builder made, active or not, by name.</summary>
	public static Dictionary<string, GameObject> Named = new Dictionary<string, GameObject>();

	/// <summary>
	/// Maps each scene name that Engine.Load may receive to its builder. Day, Night and Offroad
	/// share Level, and the menu is registered as MainMen, the name PauseMenue.LevelName gets in
	/// Level.
	/// </summary>
	public static void Register() {
		Engine.Scenes["Splash"] = () => Obj("Splash").AddComponent<Splash>().t = 3;
		Engine.Scenes["MainMen"] = MainMenu;
		Engine.Scenes["Day"] = Engine.Scenes["Night"] = Engine.Scenes["Offroad"] = Level;
	}

	/// <summary>
	/// Tag and parent are set before SetActive. An active child of an inactive parent is not
	/// activeInHierarchy, so until the parent is shown it gets no Awake, Start or Update, and
	/// GameObject.Find misses it.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged") {
		var g = new GameObject(name) { tag = tag };
		if (parent)
			g.transform.parent = parent.transform;
		g.SetActive(active);
		return Named[name] = g;
	}

	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() {
		return Obj(name, parent, active).AddComponent<T>();
	}

	/// <summary>
	/// Names each object by appending its index, so Objs("Lock", 3, levels) gives Lock0, Lock1 and
	/// Lock2, all active under the parent.
	/// </summary>
	static GameObject[] Objs(string name, int count, GameObject parent) {
		var all = new GameObject[count];
		for (int i = 0; i < count; i++)
			all[i] = Obj(name + i, parent);
		return all;
	}

	/// <summary>
	/// Only the menu object, Score, Camera, Panel and Cheat start active. Every panel is built
	/// inactive, so its behaviour wakes only once something shows it, as Game.Open does through
	/// SetTrue on MainMen.
	/// </summary>
	static void MainMenu() {
		var main = Obj("MainMen").AddComponent<MainMen>();
		main.gameObject.AddComponent<CafeIntent>();
		main.AllScore = Add<Text>("Score");
		main.cam = Add<Camera>("Camera");
		main.MainMenueeee = Obj("Menu", null, false);
		main.MainMenueeee.AddComponent<Text>().text = "Main menu";
		main.HackedMenuE = Obj("HackedMenu", null, false);
		main.rect = new Vector3(-400, 0, 0);
		main.MainRect = new Vector3(400, 0, 0);
		Obj("Panel").AddComponent<RectTransform>();
		Add<InputField>("Cheat");

		var settings = Obj("Settings", null, false).AddComponent<Settings>();
		settings.Vibrate = Add<Toggle>("Vibrate", settings.gameObject);
		settings.Effect = Add<Toggle>("Effect", settings.gameObject);
		settings.Grass3D = Add<Toggle>("Grass3D", settings.gameObject);
		settings.Fog = Add<Toggle>("Fog", settings.gameObject);
		settings.Snow = Add<Toggle>("Snow", settings.gameObject);
		settings.ResuState = Add<Text>("Resolution", settings.gameObject);

		// One Shop panel is shared by the level, race and wheel panels, and one UpgradeSelect by
		// the level and race panels.
		var shop = Obj("Shop", null, false);
		var upgrade = Obj("UpgradeSelect", null, false).AddComponent<Upgradeee>();
		upgrade.Engine = Add<Text>("Engine", upgrade.gameObject);
		upgrade.Speed = Add<Text>("Speed", upgrade.gameObject);
		upgrade.Fual = Add<Text>("Fual", upgrade.gameObject);

		var levels = Obj("LevelSelect", null, false).AddComponent<LevelSelect>();
		levels.AllScore = Add<Text>("LevelScore", levels.gameObject);
		levels.Locks = Objs("Lock", 3, levels.gameObject);
		levels.Shop = shop;
		levels.UpgradeSelect = upgrade.gameObject;
		levels.upgrade = upgrade;
		levels.SnowLevelS = Obj("SnowLevels", levels.gameObject);
		levels.Arrow = Obj("Arrow", levels.gameObject);
		levels.night = Add<Toggle>("Night", levels.gameObject);
		levels.offroad = Add<Toggle>("Offroad", levels.gameObject);

		var race = Obj("LevelSelectRace", null, false).AddComponent<LevelSelectRace>();
		race.AllScore = Add<Text>("RaceScore", race.gameObject);
		race.Locks = Objs("RaceLock", 3, race.gameObject);
		race.Shop = shop;
		race.UpgradeSelect = upgrade.gameObject;
		race.upgrade = upgrade;
		race.night = Add<Toggle>("RaceNight", race.gameObject);

		var steer = Obj("SteerSelect", null, false).AddComponent<SteerSelect>();
		steer.Loading = Obj("Loading", null, false);
		steer.LevelNameDay = "Day";
		steer.LevelNameNight = "Night";
		steer.LevelNameOffroad = "Offroad";

		var wheels = Obj("SWSelect", null, false).AddComponent<SWSelect>();
		wheels.locks = Objs("SWLock", 3, wheels.gameObject);
		wheels.sSelectIcons = Objs("SWIcon", 3, wheels.gameObject);
		// Three values, one per lock and icon, so the three arrays line up by index.
		wheels.values = new[] { 0, 2000, 5000 };
		wheels.menuTarget = wheels.gameObject;
		wheels.menuTargetNext = steer.gameObject;
		wheels.Shop = shop;
		wheels.AllScoreTXT = Add<Text>("SWScore", wheels.gameObject);
	}

	/// <summary>
	/// Engine.Tick wakes and starts behaviours in GameObject.all order, which is the order Obj
	/// creates them, so the layout order here is the order of Awake and Start.
	/// </summary>
	static void Level() {
		// Manager is laid out first so that its Start runs before UpgradeLoader's, which sets its fuel time.
		var man = Obj("Manager", null, true, "Manager").AddComponent<Manager>();
		man.Invent = man.gameObject.AddComponent<Inventory>();
		man.AllScore = Add<Text>("Score");
		man.FuelTXT = Add<Text>("Fuel");
		man.FuleSlider = Add<Slider>("FuelSlider");
		man.totalFuel = man.FuleSlider.value = 100;
		// Seven times, 0.2 apart from 1 to 2.2. LevelTests expects secure Fuel 2 to give
		// Manager.timeVal 1.4, the value of t2.
		man.t0 = 1;
		man.t1 = 1.2f;
		man.t2 = 1.4f;
		man.t3 = 1.6f;
		man.t4 = 1.8f;
		man.t5 = 2;
		man.t6 = 2.2f;
		man.failedMenu = Obj("FailedMenu", null, false);
		man.FinishSound = Add<AudioSource>("FinishSound");
		man.anim = Add<Animator>("BillBoard");
		man.Farmer = Obj("Farmer", null, false);
		man.Nafti = Obj("Nafti", null, false);
		man.Gasaab = Obj("Gasaab", null, false);

		var car = Obj("Car", null, true, "Player");
		car.AddComponent<Collider>();
		car.AddComponent<RCCCarControllerV2>();
		car.AddComponent<UpgradeLoader>();
		// The wheel textures are named by index, and LevelTests expects secure SWheelID 2 to put
		// Wheel2 on the car.
		car.AddComponent<SWLoader>().SWTextures = new[] { new Texture2D { name = "Wheel0" }, new Texture2D { name = "Wheel1" }, new Texture2D { name = "Wheel2" } };
		// The template order Bales, Cans, Sheep follows the ID_Alaf 0, ID_Naft 1 and ID_Sheep 2
		// that Zone gives every zone.
		car.AddComponent<ItemInitialize>().Itemmm = new[] { Cargo("Bales", car), Cargo("Cans", car), Cargo("Sheep", car) };
		// Each plate has its own Material, so a texture set on one is not shared through a common
		// material.
		var plate = Obj("Plate", car);
		plate.AddComponent<MeshRenderer>().material = new Material();
		var rear = Obj("RearPlate", car);
		rear.AddComponent<MeshRenderer>().material = new Material();
		var plak = plate.AddComponent<LoadPlak>();
		plak.tex = plate;
		plak.texNew = rear;

		// One Loading, SuccessMenu and FailMenu serve every zone, delivery and the fuel station.
		// FailMenu is a different object from Manager's FailedMenu.
		var loading = Obj("Loading", null, false);
		var success = Obj("SuccessMenu", null, false);
		var failed = Obj("FailMenu", null, false);
		// Each delivery script is paired with the zone of the same BarType and takes that zone's
		// man and Loading.
		Delivery<MainItemTrigger_Alaf>("HayDelivery", Zone("HayZone", BarType.Alaf, man, loading), success, failed);
		Delivery<MainItemTrigger_Naft>("FuelDelivery", Zone("FuelZone", BarType.Naft, man, loading), success, failed);
		Delivery<MainItemTrigger_Sheep>("SheepDelivery", Zone("SheepZone", BarType.Sheep, man, loading), success, failed);

		var station = Obj("FuelStation").AddComponent<NaftChangeer>();
		station.MenuS = success;
		station.MenuF = failed;
		station.man = man;
		station.As = station.gameObject.AddComponent<AudioSource>();
		station.State = true;

		var cam = Add<Camera>("LevelCamera").gameObject;
		cam.AddComponent<AmplifyColorEffect>();
		cam.AddComponent<CameraSettingLoader>();
		var night = Obj("Sky").AddComponent<Nightloadeee>();
		night.Sun = Add<Light>("Sun");
		night.SkyBoxDay = new Material { name = "SkyDay" };
		night.SkyBoxNight = new Material { name = "SkyNight" };
		night.RoadDay = new Material { name = "RoadDay" };
		night.RoadNight = new Material { name = "RoadNight" };
		night.AmbiantColor = 0.3f;
		night.Cload = Obj("Clouds", null, false);
		night.Road = Obj("Road");
		night.Road.AddComponent<MeshRenderer>();
		// ShowDebug drives a renderer on a separate DebugRenderer object, not one on DebugMesh.
		Obj("DebugMesh").AddComponent<ShowDebug>().mr = Add<MeshRenderer>("DebugRenderer");

		var phil = Obj("Phil").AddComponent<PhilCollision>();
		phil.gameObject.AddComponent<Collider>();
		phil.target = Obj("BrokenPhil");
		phil.As = Add<AudioSource>("PhilSound");
		var sounds = Obj("PhilSounds").AddComponent<PhilSounds>();
		sounds.gameObject.AddComponent<AudioSource>();
		sounds.c1 = new AudioClip { name = "Trumpet" };
		sounds.c2 = new AudioClip { name = "Stomp" };
		sounds.x1 = sounds.y1 = 2;
		sounds.x2 = sounds.y2 = 5;

		var pause = Obj("Pause").AddComponent<PauseMenue>();
		pause.PauseMenu = Obj("PauseMenu", null, false);
		pause.Loadinnn = loading;
		// This must match the MainMen key set in Register, or Engine.Load only logs that no scene
		// is registered.
		pause.LevelName = "MainMen";
	}

	/// <summary>A cargo template: inactive, tagged Items, with two Items.</summary>
	static GameObject Cargo(string name, GameObject car) {
		var cargo = Obj(name, car, false, "Items");
		foreach (var item in Objs(name, 2, cargo)) {
			item.tag = "Item";
			item.AddComponent<Collider>();
			item.AddComponent<Item>().ItemScore = 100;
		}
		return cargo;
	}

	/// <summary>A delivery point for the zone's cargo: the three delivery scripts share their fields.</summary>
	static void Delivery<T>(string name, BarGiri zone, GameObject success, GameObject failed) where T : MonoBehaviour, new() {
		var point = Obj(name).AddComponent<T>();
		dynamic fields = point;
		fields.MenuS = success;
		fields.MenuF = failed;
		fields.Loading = zone.Loading;
		fields.man = zone.man;
		fields.As = point.gameObject.AddComponent<AudioSource>();
		fields.barG = zone;
	}

	/// <summary>
	/// Every zone gets the same three IDs, matching the order of ItemInitialize.Itemmm, and an
	/// AudioSource of its own.
	/// </summary>
	static BarGiri Zone(string name, BarType type, Manager man, GameObject loading) {
		var zone = Obj(name).AddComponent<BarGiri>();
		zone.gameObject.AddComponent<AudioSource>();
		zone.type = type;
		zone.man = man;
		zone.Loading = loading;
		zone.ID_Alaf = 0;
		zone.ID_Naft = 1;
		zone.ID_Sheep = 2;
		return zone;
	}
}
