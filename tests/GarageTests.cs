/*
 * Checks the garage by playing the built game in its own process: each test seeds a device folder
 * through Game.Device, types menu commands, and reads the text each "show" printed through
 * Game.Screens. Screen indexes follow the order of the "show" commands, so adding or removing one
 * shifts every later index. Runs given the same folder see what earlier runs saved there, which
 * the "is saved" and "remembered" tests depend on.
 */
using Xunit;

public class GarageTests
{
	/// <summary>
	/// Opens the garage from the first menu; every test here starts with it.
	/// </summary>
	const string Garage = "FirstMenu BtnClicked btnPlay";

	[Fact]
	public void GarageLoadsTheSavedCarsAndShowsThePickedOne()
	{
		// On an empty device the garage opens on the M24, unlocked; picking the AK47 shows it
		// locked along with its stats.
		var screens = Game.Screens(Game.Play(Garage, "show", "BtnAK47 btnClick", "show"));
		Assert.Contains("CarImage RawImage carM24", screens[0]);
		Assert.DoesNotContain("Lock", screens[0]);
		Assert.Contains("CarImage RawImage carAK47", screens[1]);
		Assert.Contains("Lock", screens[1]);
		// The stats must match exactly, including the trailing space after "m/h" and the six-space
		// indent after each newline of the printed tree.
		Assert.Contains("Speed Text \"1 m/s\"\n      Acceleration Text \"50 m/h \"\n      Power Text \"0.5BHP\"\n      Strength Text \"40HP\"", screens[1]);

		// With these saved values the garage opens on the MV9 and shows its saved fire rate of
		// 0.75 as its speed, unlocked, while the Sniper still shows Lock.
		screens = Game.Screens(Game.PlayOn(Game.Device(("unlockLevel", "3"), ("selectedGunIndex", "2"), ("listGunFireRateMV9", "0.75")),
			Garage, "show", "BtnSniper btnClick", "show"));
		Assert.Contains("CarImage RawImage carMV9", screens[0]);
		Assert.Contains("Speed Text \"0.75 m/s\"", screens[0]);
		Assert.DoesNotContain("Lock", screens[0]);
		Assert.Contains("Lock", screens[1]);
	}

	[Fact]
	public void BuyingACarTakesItsPriceWhenTheCoinsReachItAndIsSaved()
	{
		// 1000 coins buy the AK47 and leave 0, so the purchase costs exactly what the device held.
		var device = Game.Device(("totalCoins", "1000"));
		var screen = Game.PlayOn(device, Garage, "BtnAK47 btnClick", "GunMenu btnGunPurchaseclick", "show");
		Assert.Contains("Coins Text \"0\"", screen);
		Assert.DoesNotContain("Lock", screen);
		Assert.DoesNotContain("PurchasePanel", screen);
		Assert.Contains("GunMenu Animator(SlectedGun=True, upgarde=True)", screen);

		// A second run on the same folder finds the AK47 still owned, cannot buy the MV9 with the
		// 0 coins left, and its back button closes the dialog.
		var screens = Game.Screens(Game.PlayOn(device, Garage, "BtnAK47 btnClick", "show",
			"BtnMV9 btnClick", "GunMenu btnGunPurchaseclick", "show", "DialogBox dailogBoxbtn btnBack", "show"));
		Assert.DoesNotContain("Lock", screens[0]);
		// The doubled backslash makes the expected text a literal backslash-n, as the printed
		// screen writes the newline inside the dialog text.
		Assert.Contains("DialogText Text \"You have not enough money to\\nPurcahsethis Gun!\"", screens[1]);
		Assert.Contains("Lock", screens[1]);
		Assert.DoesNotContain("DialogBox", screens[2]);
	}

	[Fact]
	public void EachStatIsOfferedForAnOwnedCarOnlyBeforeItsLimit()
	{
		// The same commands open all four offers in turn and are reused for a second device.
		string[] offers = { Garage, "WeaponMenu ShowPricePanel FIRE_RATE", "show", "WeaponMenu ShowPricePanel RELOAD_TIME", "show",
			"WeaponMenu ShowPricePanel ZOOM", "show", "WeaponMenu ShowPricePanel BULLET_DAMAGE_RATIO", "show" };
		// Each M24 stat is seeded one step before its limit, so the steps can be read from the
		// screens: fire rate 0.75 goes down by 0.25 for 2 coins, reload 0.375 by 0.125 for 5, zoom
		// 20 by 10 for 30, and damage 80 up by 20 for 100.
		var screens = Game.Screens(Game.PlayOn(Game.Device(("listGunFireRateM24", "0.75"), ("listGunReloadTimeM24", "0.375"), ("listGunZoomM24", "20"), ("listBulletDamageRatioM24", "80")), offers));
		Assert.Contains("SpeedUpdate Text \"0.25\"", screens[0]);
		Assert.Contains("Price Text \"2\"", screens[0]);
		Assert.Contains("PowerUpdate Text \"0.125\"", screens[1]);
		Assert.Contains("Price Text \"5\"", screens[1]);
		Assert.Contains("AccelerationUpdate Text \"10\"", screens[2]);
		Assert.Contains("Price Text \"30\"", screens[2]);
		Assert.Contains("StrengthUpdate Text \"20\"", screens[3]);
		Assert.Contains("Price Text \"100\"", screens[3]);
		Assert.All(screens, screen => Assert.DoesNotContain("DialogBox", screen));

		// Here each stat sits at the value one step reaches from the first device (0.5, 0.25, 10,
		// 100), and every offer gives the limit dialog instead of a price.
		screens = Game.Screens(Game.PlayOn(Game.Device(("listGunFireRateM24", "0.5"), ("listGunReloadTimeM24", "0.25"), ("listGunZoomM24", "10"), ("listBulletDamageRatioM24", "100")), offers));
		Assert.All(screens, screen => Assert.Contains("DialogText Text \"Updation Limit excced\"", screen));
		Assert.All(screens, screen => Assert.DoesNotContain("PricePanel", screen));

		// The AK47 is not owned on an empty device, so its upgrade is refused before any price is
		// shown.
		var screen = Game.Screens(Game.Play(Garage, "BtnAK47 btnClick", "WeaponMenu ShowPricePanel FIRE_RATE", "show"))[0];
		Assert.Contains("DialogText Text \"Purchase this Gun First\"", screen);
		Assert.DoesNotContain("PricePanel", screen);
	}

	[Fact]
	public void BuyingAnUpgradeChangesTheStatAndIsSaved()
	{
		// Zoom costs 30, taking the coins from 40 to 10; damage then costs 100, more than the 10
		// left, so only the dialog appears and the coins stay at 10.
		var device = Game.Device(("totalCoins", "40"));
		var screens = Game.Screens(Game.PlayOn(device, Garage, "WeaponMenu ShowPricePanel ZOOM", "GunMenu btnUpgarde", "show",
			"WeaponMenu ShowPricePanel BULLET_DAMAGE_RATIO", "GunMenu btnUpgarde", "show"));
		Assert.Contains("Coins Text \"10\"", screens[0]);
		Assert.Contains("Acceleration Text \"60 mm \"", screens[0]);
		Assert.Contains("AccelerationSlider Slider 0.6", screens[0]);
		Assert.DoesNotContain("PricePanel", screens[0]);
		Assert.Contains("DialogText Text \"You have not enough money to\\nupdate this feature!\"", screens[1]);
		Assert.Contains("Coins Text \"10\"", screens[1]);

		// A second launch on the same folder cannot pay for zoom again and reads "40 m/h ", not
		// the "60 mm " label the first run showed right after buying.
		var screen = Game.Screens(Game.PlayOn(device, Garage, "WeaponMenu ShowPricePanel ZOOM", "GunMenu btnUpgarde", "show"))[0];
		Assert.Contains("Acceleration Text \"40 m/h \"", screen);
		Assert.Contains("You have not enough money to\\nupdate this feature!", screen);
	}

	[Fact]
	public void StartingARaceGoesThroughTheRewardScreenToTheStageWithTheChosenCar()
	{
		// The loading screen still shows at 1.9 seconds and is gone by 2.1, when the AK47 stands
		// at (100, 0, 0) turned 30; unlockLevel 2 is seeded on this device.
		var screens = Game.Screens(Game.PlayOn(Game.Device(("unlockLevel", "2")), Garage, "BtnAK47 btnClick", "WeaponMenu ShowPricePanel FIRE_RATE",
			"GunMenu btnPlay", "show", "DialogBox btnCountinue", "show", "MissionReward btnStartGameclick", "wait 1.9", "show", "wait 0.2", "show"));
		Assert.Contains("DialogText Text \"Update feature which selected\"\n      ContinueButton", screens[0]);
		Assert.Contains("MissionReward", screens[1]);
		Assert.DoesNotContain("GunMenu", screens[1]);
		Assert.Contains("MainMenu(Clone)", screens[2]);
		Assert.DoesNotContain("AK47(Clone)", screens[2]);
		Assert.DoesNotContain("MainMenu(Clone)", screens[3]);
		Assert.Contains("AK47(Clone) at (100, 0, 0) turned 30", screens[3]);
	}

	[Fact]
	public void ALockedCarIsRememberedButDoesNotStart()
	{
		var device = Game.Device();
		// Starting with the locked AK47 opens a dialog and leaves the level handler disabled with
		// no car placed, yet the next launch still shows the AK47 as picked.
		var screen = Game.PlayOn(device, Garage, "BtnAK47 btnClick", "GunMenu btnStartGameclick", "wait 3", "show");
		Assert.Contains("DialogBox", screen);
		Assert.Contains("MainMenu(Clone)", screen);
		Assert.Contains("levelHandler (disabled)", screen);
		Assert.DoesNotContain("(Clone) at", screen);
		Assert.Contains("CarImage RawImage carAK47", Game.PlayOn(device, Garage, "show"));
	}
}
