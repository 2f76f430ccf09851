/*
 * Checks the main menu by playing the built game with Game.Play or Game.PlayOn: saved sound and
 * control settings, panel switching by buttons and animation events, store links, the quit dialog
 * and ad pacing. Screens are read in the order of the "show" commands, so inserting one shifts
 * every later index.
 */
using Xunit;

public class MainMenuTests
{
	[Fact]
	public void LaunchShowsTheMainMenuWithIconsForTheSavedSettings()
	{
		// An empty device shows soundOff and controlTilt with the listener on; each icon names the
		// setting a tap would switch to, not the current one.
		var screen = Game.Play("show");
		Assert.Contains("MainMenu(Clone) MainMenu()\n  FirstMenu MainMenuBtnClick()", screen);
		Assert.Contains("SoundIcon RawImage soundOff", screen);
		Assert.Contains("ControlIcon RawImage controlTilt", screen);
		Assert.Contains("listener on", screen);

		// Saving music off and tilt control flips both icons and pauses the listener at launch.
		screen = Game.PlayOn(Game.Device(("MusicOn", "False"), ("ControlStatus", "tilt")), "show");
		Assert.Contains("SoundIcon RawImage soundOn", screen);
		Assert.Contains("ControlIcon RawImage controlSteering", screen);
		Assert.Contains("listener paused", screen);
	}

	[Fact]
	public void ButtonsAndAnimationEventsSwitchThePanels()
	{
		// Panels are switched by button names and by animation events sent as commands; each
		// screen is checked for the panel that appears and the one that is gone.
		var screens = Game.Screens(Game.Play(
			"FirstMenu BtnClicked btnPlay", "show",
			"GunMenu BtnClicked btnGoToMainMenu", "MainMenu(Clone) ButtonClicked btnGoToMainMenu", "show",
			"FirstMenu BtnClicked btnSettings", "show",
			"SettingsMenu BtnClicked Cridet", "show",
			"CreditsMenu BtnClicked BackSetting", "show",
			"SettingsMenu AnimEvent animCloseSetting", "SettingsMenu AnimEvent animDeactivSettingMenu", "show",
			"FirstMenu BtnClicked BtnHelp", "show",
			"HelpPanel BtnClicked BtnHelpBack", "FirstMenu BtnClicked btnPlay",
			"WeaponMenu AnimEvent Upgardebtn", "WeaponMenu AnimEvent StopSelectedGunAnim", "show",
			"WeaponMenu AnimEvent StopUpgardeanim", "show",
			"FirstMenu BtnClicked btnSettings"));
		Assert.Contains("WeaponMenu MenuWeaponControlar", screens[0]);
		Assert.DoesNotContain("FirstMenu", screens[0]);
		Assert.Contains("FirstMenu", screens[1]);
		Assert.DoesNotContain("WeaponMenu", screens[1]);
		Assert.Contains("SettingsMenu", screens[2]);
		Assert.DoesNotContain("FirstMenu", screens[2]);
		Assert.Contains("CreditsMenu", screens[3]);
		Assert.DoesNotContain("SettingsMenu", screens[3]);
		// Back from the credits reopens the settings with the Setting animator flag still true.
		Assert.Contains("SettingsMenu MainMenuBtnClick() MainMenuAnimController() Animator(Setting=True)", screens[4]);
		Assert.DoesNotContain("CreditsMenu", screens[4]);
		Assert.Contains("FirstMenu", screens[5]);
		Assert.DoesNotContain("SettingsMenu", screens[5]);
		Assert.Contains("HelpPanel", screens[6]);
		Assert.DoesNotContain("FirstMenu", screens[6]);
		// Upgardebtn raises upgarde and StopSelectedGunAnim leaves SlectedGun false;
		// StopUpgardeanim then clears upgarde.
		Assert.Contains("GunMenu Animator(SlectedGun=False, upgarde=True)", screens[7]);
		Assert.Contains("GunMenu Animator(SlectedGun=False, upgarde=False)", screens[8]);
	}

	[Fact]
	public void SoundSettingTogglesIsSavedAndDrivesTheListener()
	{
		// The toggle alternates the sound, btnSoundOf and btnSoundOn set it outright, and the
		// value left by the last command is what the next launch on this folder reads.
		var device = Game.Device();
		var screens = Game.Screens(Game.PlayOn(device,
			"FirstMenu BtnClicked btnToggleSound", "show",
			"FirstMenu BtnClicked btnBackToMenu", "show",
			"FirstMenu BtnClicked btnToggleSound", "show",
			"FirstMenu BtnClicked btnSoundOf", "show",
			"FirstMenu BtnClicked btnSoundOn", "show",
			"FirstMenu BtnClicked btnSoundOf"));
		Assert.Contains("SoundIcon RawImage soundOn", screens[0]);
		Assert.Contains("listener paused", screens[0]);
		// btnBackToMenu leaves the sound setting as the toggle set it.
		Assert.Contains("SoundIcon RawImage soundOn", screens[1]);
		Assert.Contains("listener paused", screens[1]);
		Assert.Contains("SoundIcon RawImage soundOff", screens[2]);
		Assert.Contains("listener on", screens[2]);
		Assert.Contains("listener paused", screens[3]);
		Assert.Contains("listener on", screens[4]);
		Assert.Contains("listener paused", Game.PlayOn(device, "show"));
	}

	[Fact]
	public void ControlSettingTogglesBetweenWheelAndTiltAndIsSaved()
	{
		var device = Game.Device();
		// Three toggles leave tilt control, shown as the steering icon, and a new launch on the
		// same folder shows the same.
		var screens = Game.Screens(Game.PlayOn(device, "FirstMenu BtnClicked btnToggleControl", "show", "FirstMenu BtnClicked btnToggleControl", "show", "FirstMenu BtnClicked btnToggleControl"));
		Assert.Contains("ControlIcon RawImage controlSteering", screens[0]);
		Assert.Contains("ControlIcon RawImage controlTilt", screens[1]);
		Assert.Contains("ControlIcon RawImage controlSteering", Game.PlayOn(device, "show"));
	}

	[Fact]
	public void LinksOpenTheStorePages()
	{
		var output = Game.Play("FirstMenu BtnClicked rateUs", "FirstMenu BtnClicked btnMoreGame", "FirstMenu BtnClicked deer_link", "FirstMenu BtnClicked btnQuit", "QuitMenu BtnClicked btnMoreQuite");
		// Each link logs its MainMenuBtnClick event directly before the OpenURL line, and the
		// assertions match both lines together across the newline.
		Assert.Contains("> FirstMenu BtnClicked rateUs\nFB event fb_mobile_activate_app: MainMenuBtnClick_rateUs\nOpenURL " + Global.MarkeetLink, output);
		Assert.Contains("MainMenuBtnClick_btnMoreGame\nOpenURL " + Global.MoreappsLink, output);
		Assert.Contains("MainMenuBtnClick_deer_link\nOpenURL https://play.google.com/store/apps/details?id=action.games.deer.hunting.sniper.shooter.adventure", output);
		Assert.Contains("MainMenuBtnClick_btnMoreQuite\nOpenURL " + Global.MoreappsLink, output);
	}

	[Fact]
	public void QuitDialogOpensClosesAndQuits()
	{
		// Escape opens and closes the quit dialog, No closes it, and Yes quits.
		var output = Game.Play("key Escape", "show", "key Escape", "show", "FirstMenu BtnClicked btnQuit", "QuitMenu BtnClicked btnNoQuite", "show",
			"FirstMenu BtnClicked btnQuit", "QuitMenu BtnClicked btnYesQuite", "show");
		var screens = Game.Screens(output);
		// Four "show" commands were typed but only three screens print, because the process quits
		// before the last one.
		Assert.Equal(3, screens.Length);
		Assert.Contains("QuitMenu", screens[0]);
		Assert.DoesNotContain("FirstMenu", screens[0]);
		Assert.Contains("FirstMenu", screens[1]);
		Assert.DoesNotContain("QuitMenu", screens[1]);
		Assert.Contains("FirstMenu", screens[2]);
		Assert.DoesNotContain("QuitMenu", screens[2]);
		// The output must end with Application.Quit, so nothing runs after Yes.
		Assert.EndsWith("> QuitMenu BtnClicked btnYesQuite\nFB event fb_mobile_activate_app: MainMenuBtnClick_btnYesQuite\nApplication.Quit\n", output);
	}

	[Fact]
	public void MenuAdsArePacedByTheirCountersAndFallBackWhenTheFirstNetworkHasNone()
	{
		// On play: an odd first counter shows nothing; even turns try Google first while the
		// second counter is even, StartApp first while it is odd, and fall back in order.
		var plays = Game.Play(
			"FirstMenu BtnClicked btnPlay", "show", "MainMenu(Clone) ButtonClicked btnGoToMainMenu",
			"FirstMenu BtnClicked btnPlay", "MainMenu(Clone) ButtonClicked btnGoToMainMenu",
			"FirstMenu BtnClicked btnPlay", "MainMenu(Clone) ButtonClicked btnGoToMainMenu",
			"FirstMenu BtnClicked btnPlay", "MainMenu(Clone) ButtonClicked btnGoToMainMenu",
			"FirstMenu BtnClicked btnPlay", "MainMenu(Clone) ButtonClicked btnGoToMainMenu",
			"FirstMenu BtnClicked btnPlay");
		// Only the text before the first "show" is checked here, where the first play must not
		// show an ad.
		Assert.DoesNotContain("shown", plays.Split("> show")[0]);
		// Six plays yield three interstitials, in this order.
		Assert.Equal(new[] { "Google interstitial", "StartApp interstitial", "Chartboost interstitial" }, Game.Ads(plays));

		// On the quit dialog: an ad every time while one is loaded, the counter picking the order.
		var quits = Game.Play("key Escape", "key Escape", "key Escape", "key Escape", "key Escape", "key Escape", "key Escape");
		// Seven Escapes open the dialog on the first, third, fifth and seventh, so four ads are
		// expected.
		Assert.Equal(new[] { "Google interstitial", "StartApp interstitial", "Chartboost interstitial", "Chartboost interstitial" }, Game.Ads(quits));
	}

}
