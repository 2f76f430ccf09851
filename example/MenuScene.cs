// The Menu scene, built in code as the Unity scene held it: the objects, names, tags and inspector
// values the scripts look up. Art and sounds are named blank placeholders.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static MenuWeaponControlar;

public static class MenuScene
{
	public static void Build()
	{
		// Each placeholder is made once, and the same object goes to both the main menu (through
		// BuildMainMenu) and GamePlay further down. The two therefore refer to one shared set of
		// icons and click sounds, not to copies.
		var click = new AudioClip("click");
		var playSound = new AudioClip("play");
		var soundOn = new Texture2D("soundOn");
		var soundOff = new Texture2D("soundOff");
		var steering = new Texture2D("controlSteering");
		var tilt = new Texture2D("controlTilt");

		var manager = Obj("ManuManger").AddComponent<ManuManger>();
		var level = Obj("LevelHandler").AddComponent<levelHandler>();
		// The level handler starts disabled. Its object is active, so the engine still runs its
		// Awake, but it gets no OnEnable, Start or Update until enabled is set to true.
		level.enabled = false;
		var gamePlay = Obj("GamePlay").AddComponent<GamePlay>();
		gamePlay.gameObject.AddComponent<AudioSource>();
		var canvas = Obj("Canvas");
		// The driving controls start inactive under the canvas. GameObject.Find skips inactive
		// objects, so these cannot be found by name until something activates them.
		var wheel = Obj("SteeringWheel", canvas, false);
		var gas = Obj("GasPedal", canvas, false);
		var brake = Obj("BrakePedal", canvas, false);
		var health = Obj("HealthBar", canvas, false);
		var ads = Obj("StartAppAds").AddComponent<StartAppAds>();

		// What the stages show: the rival car, and a finish line on odd stages or a lap counter on
		// even ones. The finish line shows its flag and hides the route arrows when passed.
		var rival = Obj("RivalCar", null, false, "AI");
		// The Collider is what lets the rival be the second name in a touch command, which looks
		// the object up by name and needs a Collider on it. While RivalCar is inactive, that
		// lookup finds nothing.
		rival.AddComponent<Collider>();
		var flag = Obj("FinishFlag", null, false);
		var arrows = Obj("RouteArrows");
		// Both stage goals, this finish line and the lap counter below, start inactive and are
		// listed in the ObjectsShowInLevel arrays filled in the loop.
		var finish = Obj("FinishLine", null, false).AddComponent<GameSucess>();
		finish.isSucess = true;
		finish.lap = 3;
		finish.colliderControl = true;
		finish.ObjectsShow = new[] { flag };
		finish.ObjectsHide = new[] { arrows };
		var laps = Obj("LapCounter", null, false).AddComponent<GameSucess>();
		laps.isCounter = true;
		laps.lap = 3;
		// The counter gets empty arrays rather than null, so it shows and hides nothing.
		laps.ObjectsShow = new GameObject[0];
		laps.ObjectsHide = new GameObject[0];
		// Start points are markers only read for their place, kept out of sight.
		var starts = Obj("StartPoints", null, false);
		for (var stage = 1; stage <= 20; stage++)
		{
			var start = Obj("StartPoint" + stage, starts);
			start.transform.position = new Vector3(stage * 100, 0, 0);
			// Field names are built from the stage number, so levelHandler must have public fields
			// PlyerGenPos (for stage 1) and PlayerPosition2 to PlayerPosition20. GetField returns
			// null for a missing or non-public name, and SetValue then throws. For example, stage
			// 7 puts StartPoint7, at x = 700, into PlayerPosition7.
			typeof(levelHandler).GetField(stage == 1 ? "PlyerGenPos" : "PlayerPosition" + stage).SetValue(level, start.transform);
			// Odd stages get the finish line and even ones the lap counter, each together with the
			// rival. Stage 7 lists FinishLine and RivalCar; stage 8 lists LapCounter and RivalCar.
			// All twenty arrays share these same three objects.
			typeof(levelHandler).GetField("ObjectsShowInLevel" + stage).SetValue(level, new[] { stage % 2 == 1 ? finish.gameObject : laps.gameObject, rival });
		}
		// Stage 21 is given an empty list, so it shows nothing.
		level.ObjectsShowInLevel21 = new GameObject[0];

		// Prefabs stay under an inactive holder, so nothing in them runs or is found.
		var prefabs = Obj("Prefabs", null, false);
		// The main menu is built under the same inactive holder, and the returned root is later
		// handed to the manager.
		var mainMenu = BuildMainMenu(prefabs, ads, click, playSound, soundOn, soundOff, steering, tilt);

		var gameOn = Obj("GameOn", prefabs);
		gameOn.AddComponent<GamePlayMenuBtnClick>();
		var pause = Obj("PauseMenu", prefabs);
		pause.AddComponent<GamePlayMenuBtnClick>();
		Obj("SoundStatusIcon", pause).AddComponent<RawImage>();
		Obj("carControlStatusIcon", pause).AddComponent<RawImage>();
		var gameOver = Obj("GameOver", prefabs);
		gameOver.AddComponent<GamePlayMenuBtnClick>();
		foreach (var name in new[] { "Reward", "Objective", "Share" })
			Obj(name, gameOver).AddComponent<Animator>();
		// This is the only menu object with a tag of its own; its Text starts as "Game Over".
		Obj("GameOverText", gameOver, true, "gameOverText").AddComponent<Text>().text = "Game Over";
		var success = Obj("GameSucces", prefabs);
		success.AddComponent<GamePlayMenuBtnClick>();
		// The rate-us dialog carries its own click handler, separate from the one on the success
		// menu.
		Obj("SuccessRateUsDIalog", success).AddComponent<GamePlayMenuBtnClick>();

		var forward = new Texture2D("gearForward");
		var reverse = new Texture2D("gearReverse");
		// Car index i is stored in objectToGenrate[i], and the default player further down is
		// index 0, the car named M24.
		var cars = new[] { "M24", "AK47", "MV9", "Sniper" };
		level.objectToGenrate = new GameObject[cars.Length];
		for (var i = 0; i < cars.Length; i++)
		{
			// Each car is tagged Player and, like everything under the holder, is inactive in the
			// hierarchy.
			var car = Obj(cars[i], prefabs, true, "Player");
			var timer = car.AddComponent<Timer>();
			timer.audioSource = car.AddComponent<AudioSource>();
			timer.audioSource.clip = new AudioClip("clock");
			// The gear display is a child object named Vites. Its vites component points at the
			// jCar on the parent car and at the two gear textures, which all four cars share.
			var gear = Obj("Vites", car).AddComponent<vites>();
			gear.car = car.AddComponent<jCar>();
			gear.ileri = forward;
			gear.geri = reverse;
			gear.vitesstyle = new GUIStyle();
			// The Collider lets a car be the second name in a touch command, as with the rival.
			car.AddComponent<Collider>();
			level.objectToGenrate[i] = car;
		}

		manager.MainMenu = mainMenu;
		manager.gamePlayManeger = level.gameObject;
		manager.levelhandlers = level;
		manager.gamePlay = gamePlay.gameObject;
		// genmenu is set to the manager's own transform.
		manager.genmenu = manager.transform;

		// The first car, M24, is the default player car.
		level.Player = level.objectToGenrate[0];
		level.AnimControllerList = new RuntimeAnimatorController[0];
		level.GameOn = gameOn;
		level.parentObject = canvas.transform;
		level.healtbar = health;
		level.dirWheel = wheel;
		level.speedPadal = gas;
		level.breakPadal = brake;
		level.startAppAds = ads;

		gamePlay.gamepause = pause;
		gamePlay.gameOver = gameOver;
		gamePlay.gameSucess = success;
		gamePlay.gameOn = gameOn;
		gamePlay.parentObject = canvas.transform;
		gamePlay.btnClickSound = new[] { click };
		gamePlay.dirWheel = wheel;
		gamePlay.speedPadal = gas;
		gamePlay.breakPadal = brake;
		gamePlay.startAppAds = ads;
		gamePlay.texTutorial = new Texture2D("tutorial");
		gamePlay.soundOnImg = soundOn;
		gamePlay.soundOffImg = soundOff;
		gamePlay.carControlSteeringImg = steering;
		gamePlay.carControlTiltImg = tilt;
	}

	static GameObject BuildMainMenu(GameObject prefabs, StartAppAds ads, AudioClip click, AudioClip playSound, Texture soundOn, Texture soundOff, Texture steering, Texture tilt)
	{
		var root = Obj("MainMenu", prefabs);
		var menu = root.AddComponent<MainMenu>();
		root.AddComponent<AudioSource>();
		menu.btnClickSound = new[] { click, playSound };
		menu.startAppAds = ads;
		menu.soundOnImg = soundOn;
		menu.soundOffImg = soundOff;
		menu.carControlSteeringImg = steering;
		menu.carControlTiltImg = tilt;

		// Of the menus built with Panel, only FirstMenu starts active; the others stay inactive
		// until something activates them.
		menu.firstMenu = Panel("FirstMenu", root, true);
		menu.leaderboard = Obj("Leaderboard", menu.firstMenu).AddComponent<Text>();
		menu.settingsMenu = Panel("SettingsMenu", root, false);
		menu.settingsMenu.AddComponent<MainMenuAnimController>();
		// The settings panel has one Animator, held by both settingsAnim and SettingAnim.
		menu.settingsAnim = menu.SettingAnim = menu.settingsMenu.AddComponent<Animator>();
		menu.soundStatusIcon = Obj("SoundIcon", menu.firstMenu).AddComponent<RawImage>();
		menu.carControllIcon = Obj("ControlIcon", menu.firstMenu).AddComponent<RawImage>();
		menu.cridetMenu = Panel("CreditsMenu", root, false);
		menu.helpPanel = Panel("HelpPanel", root, false);
		menu.quiteMenu = Panel("QuitMenu", root, false);

		// The garage.
		var weaponMenu = Obj("WeaponMenu", root, false);
		menu.weaponMenu = weaponMenu;
		var garage = weaponMenu.AddComponent<MenuWeaponControlar>();
		garage.mainMenuAnimController = weaponMenu.AddComponent<MainMenuAnimController>();
		garage.audioClip = new[] { click, playSound };
		garage.gunMenu = Obj("GunMenu", weaponMenu);
		// The gun menu's single Animator is shared under several names: GunSelection, Gunselected
		// and weaponDetailAnim here, plus the three animator fields of every relay that Clicker
		// builds.
		menu.GunSelection = garage.Gunselected = garage.gunMenu.AddComponent<Animator>();
		menu.weaponDetailAnim = menu.GunSelection;
		// Clicker copies the garage's animation controller, Animator and sound list at the moment
		// it is called, so it must run after those fields are set above. Called earlier, every
		// relay would hold nulls. This call gives the gun menu itself a relay for M24.
		Clicker(garage.gunMenu, garage, GunItems.M24);
		garage.Coins = Obj("Coins", garage.gunMenu).AddComponent<Text>();
		garage.gunImage = Obj("CarImage", garage.gunMenu).AddComponent<RawImage>();
		garage.lockimage = Obj("Lock", garage.gunMenu);
		// The on-screen names pair with the fields as follows: Speed with fire rate, Acceleration
		// with zoom, Power with reload time, and Strength with bullet damage.
		garage.currentFireRate = Obj("Speed", garage.gunMenu).AddComponent<Text>();
		garage.currentzoom = Obj("Acceleration", garage.gunMenu).AddComponent<Text>();
		garage.currentReloadTime = Obj("Power", garage.gunMenu).AddComponent<Text>();
		garage.currentBulletDamge = Obj("Strength", garage.gunMenu).AddComponent<Text>();
		garage.fireRateSlider = Obj("SpeedSlider", garage.gunMenu).AddComponent<Slider>();
		garage.zoomSlider = Obj("AccelerationSlider", garage.gunMenu).AddComponent<Slider>();
		garage.reloadSlider = Obj("PowerSlider", garage.gunMenu).AddComponent<Slider>();
		garage.damgeSlider = Obj("StrengthSlider", garage.gunMenu).AddComponent<Slider>();
		garage.fireRate = Obj("SpeedButton", garage.gunMenu).AddComponent<Button>();
		garage.zoom = Obj("AccelerationButton", garage.gunMenu).AddComponent<Button>();
		garage.reloadtime = Obj("PowerButton", garage.gunMenu).AddComponent<Button>();
		garage.damgeRatio = Obj("StrengthButton", garage.gunMenu).AddComponent<Button>();
		garage.gunPurchasePanel = Obj("PurchasePanel", garage.gunMenu);
		menu.gunPurchasePanel = garage.gunPurchasePanel.AddComponent<Animator>();
		garage.gunPurchseText = Obj("PurchaseText", garage.gunPurchasePanel).AddComponent<Text>();
		garage.pricePanel = Obj("PricePanel", garage.gunMenu, false);
		// The price panel's single Animator is held by three fields. garage.pricePanel is the
		// GameObject, while garage.pricePannel is its Animator.
		menu.PricePanel = menu.weaponPriceAnim = garage.pricePannel = garage.pricePanel.AddComponent<Animator>();
		garage.updateFireRate = Obj("SpeedUpdate", garage.pricePanel).AddComponent<Text>();
		garage.updatezoom = Obj("AccelerationUpdate", garage.pricePanel).AddComponent<Text>();
		garage.updateReloadTime = Obj("PowerUpdate", garage.pricePanel).AddComponent<Text>();
		garage.updateBulletDamge = Obj("StrengthUpdate", garage.pricePanel).AddComponent<Text>();
		garage.updationPrice = Obj("Price", garage.pricePanel).AddComponent<Text>();
		// The dialog box and the mission reward panel start inactive and carry M24 relays, like
		// the gun menu.
		garage.DaligBox = Obj("DialogBox", weaponMenu, false);
		Clicker(garage.DaligBox, garage, GunItems.M24);
		garage.textDailog = Obj("DialogText", garage.DaligBox).AddComponent<Text>();
		garage.DaliogContinuBtn = Obj("ContinueButton", garage.DaligBox, false);
		garage.MissionRewardPannel = Obj("MissionReward", weaponMenu, false);
		Clicker(garage.MissionRewardPannel, garage, GunItems.M24);

		garage.guns = new List<GunDetail>();
		// The loop makes one gun per price, four in all. Index i becomes both gunIndex and the
		// enum value (GunItems)i, and that value's name also names the button, as "Btn" plus the
		// name.
		var prices = new[] { 0, 1000, 2000, 3000 };
		for (var i = 0; i < prices.Length; i++)
		{
			var item = (GunItems)i;
			Clicker(Obj("Btn" + item, garage.gunMenu), garage, item);
			// For every stat, the distance from the starting value to the maximum is a whole
			// number of steps. Fire rate goes 1 to 0.5 in two steps of 0.25, reload time 0.5 to
			// 0.25 in two of 0.125, zoom 50 to 10 in four of 10, and damage 40 to 100 in three of
			// 20. Only the price differs between guns.
			garage.guns.Add(new GunDetail
			{
				gunIndex = i, name = item, gunImage = new Texture2D("car" + item),
				gunFireRate = 1, updateGunFireRate = 0.25f, maximumFireRate = 0.5f,
				gunReloadTime = 0.5f, updateGunReloadTime = 0.125f, maximumGunReloadTime = 0.25f,
				gunZoom = 50, updateGunZoom = 10, maximumGunZoom = 10,
				bulletDamageRatio = 40, updateBulletDamageRatio = 20, maximumBulletDamageRatio = 100,
				gunPurchasingPrice = prices[i],
			});
		}
		return root;
	}

	/// <summary>
	/// Sets the parent first and the object's own active flag last. An active flag alone does not
	/// make an object active in the hierarchy: under an inactive parent, such as the Prefabs
	/// holder, it still counts as inactive for Find and for the engine.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.SetParent(parent.transform);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Every panel made here gets a MainMenuBtnClick.
	/// </summary>
	static GameObject Panel(string name, GameObject menu, bool active)
	{
		var panel = Obj(name, menu, active);
		panel.AddComponent<MainMenuBtnClick>();
		return panel;
	}

	/// <summary>
	/// Attaches a MenuWeaponClick relay for the given item, copying the garage's references as they
	/// stand at the time of the call.
	/// </summary>
	static void Clicker(GameObject go, MenuWeaponControlar garage, GunItems item)
	{
		var relay = go.AddComponent<MenuWeaponClick>();
		relay.gunItem = item;
		relay.menuWeaponControlar = garage;
		relay.mainMenuAnimController = garage.mainMenuAnimController;
		relay.animatorRight = relay.animatorLeft = relay.GunSelection = garage.Gunselected;
		relay.audioClip = garage.audioClip;
	}
}
