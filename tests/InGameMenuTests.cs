/*
 * Plays races through Game.Race, which opens the saved stage by the garage path and waits 3
 * seconds before the given commands, then checks pause, game-over and success panels, their saved
 * effects and the in-game ads. "touch A B" reports B touching A, so the finish line touched by
 * RivalCar is a loss and by the player's car a win.
 */
using Xunit;

public class InGameMenuTests
{
	[Fact]
	public void PauseStopsTimeAndHidesTheControlsUntilPlayResumes()
	{
		// Escape pauses and later resumes; the pause button followed by the ClosePause animation
		// event resumes as well.
		var screens = Game.Screens(Game.Race(Game.Device(), "key Escape", "show",
			"PauseMenu(Clone) BtnClicked btnToggleControl", "PauseMenu(Clone) BtnClicked btnToggleSound", "show",
			"PauseMenu(Clone) BtnClicked btnResume", "show",
			"GameOn(Clone) BtnClicked btnPause", "PauseMenu(Clone) AnEvent ClosePause", "show",
			"key Escape", "show", "key Escape", "show"));
		// As in the main menu, the sound icon shows the state a tap switches to: soundOff while
		// the listener is on, soundOn once sound is toggled and the listener is paused.
		Assert.Contains("Canvas\n  HealthBar\n  PauseMenu(Clone) GamePlayMenuBtnClick()\n    SoundStatusIcon RawImage soundOff\n    carControlStatusIcon RawImage controlTilt", screens[0]);
		Assert.Contains("time 0x", screens[0]);
		Assert.Contains("SoundStatusIcon RawImage soundOn\n    carControlStatusIcon RawImage controlSteering", screens[1]);
		Assert.Contains("Canvas\n  GasPedal\n  BrakePedal\n  HealthBar\n  GameOn(Clone)", screens[2]);
		Assert.Contains("time 1x, listener paused", screens[2]);
		Assert.Contains("Canvas\n  GasPedal\n  BrakePedal\n  HealthBar\n  GameOn(Clone)", screens[3]);
		Assert.Contains("time 1x", screens[3]);
		Assert.Contains("PauseMenu(Clone)", screens[4]);
		Assert.Contains("time 0x", screens[4]);
		Assert.Contains("GameOn(Clone)", screens[5]);
		Assert.Contains("time 1x", screens[5]);
	}

	[Fact]
	public void EscapeDoesNotPauseInTheMenuOrOnceTheStageIsWonOrLost()
	{
		// In the menu Escape opens the quit dialog instead, and after a win or a loss it does
		// nothing.
		Assert.DoesNotContain("PauseMenu(Clone)", Game.Play("key Escape", "show"));
		Assert.DoesNotContain("PauseMenu(Clone)", Game.Race(Game.Device(), "touch FinishLine M24(Clone)", "key Escape", "show"));
		Assert.DoesNotContain("PauseMenu(Clone)", Game.Race(Game.Device(), "touch FinishLine RivalCar", "key Escape", "show"));
	}

	[Fact]
	public void GameOverReloadsToTheMenuAndTheSecondOneOffersSharing()
	{
		const string Lose = "touch FinishLine RivalCar";
		// Three losses in one process: the first restarts into the menu, the second offers sharing
		// and sends the share intent, and the third closes into the menu; the last screen checks
		// the coin total after one fire-rate upgrade.
		var output = Game.Race(Game.Device(), [Lose, "show", "GameOver(Clone) BtnClicked btnGamOverRestart", "wait 0.1", "show",
			.. Game.ToStage, Lose, "GameOver(Clone) AnEvent GameOverClose", "show",
			"GameOver(Clone) BtnClicked btnShare", "show", "GameOver(Clone) BtnClicked btnNotNowShare", "GameOver(Clone) BtnClicked btnContinue", "wait 0.1", "show",
			.. Game.ToStage, Lose, "GameOver(Clone) AnEvent GameOverClose", "wait 0.1", "show",
			"FirstMenu BtnClicked btnPlay", "WeaponMenu ShowPricePanel FIRE_RATE", "GunMenu btnUpgarde", "show"]);
		var screens = Game.Screens(output);
		Assert.Contains("Canvas\n  HealthBar\n  GameOver(Clone) GamePlayMenuBtnClick()", screens[0]);
		// The game-over count goes into the event name, here 1 for the first loss.
		Assert.Contains("FB event fb_mobile_activate_app: GameOver_1", output);
		Assert.Contains("MainMenu(Clone)", screens[1]);
		Assert.Contains("Share Animator(Rateus=True)", screens[2]);
		Assert.Contains("startActivity ACTION_SEND text/plain EXTRA_SUBJECT=" + Global.shareSubj + " EXTRA_TEXT=" + Global.shareText, output);
		Assert.Contains("Share Animator(Rateus=False)", screens[3]);
		Assert.Contains("MainMenu(Clone)", screens[4]);
		Assert.Contains("MainMenu(Clone)", screens[5]);
		Assert.Contains("Coins Text \"498\"", screens[6]);
	}

	[Fact]
	public void WinningUnlocksTheNextStageAndCarAndNextOrRestartGoStraightIntoIt()
	{
		// A win unlocks stage 2 with the AK47, and btnNext places it at (200, 0, 0) turned 180
		// after 0.4 seconds; three lap touches win again and bring the rate dialog, and restart
		// then goes into stage 3 with the MV9 at (300, 0, 0) turned 270.
		var output = Game.Race(Game.Device(), "touch FinishLine M24(Clone)", "show", "GameSucces(Clone) BtnClicked btnNext", "wait 0.4", "show",
			"touch LapCounter AK47(Clone)", "touch LapCounter AK47(Clone)", "touch LapCounter AK47(Clone)", "show",
			"SuccessRateUsDIalog BtnClicked btnNotNowRate", "show", "GameSucces(Clone) BtnClicked btnRestart", "wait 0.4", "show");
		var screens = Game.Screens(output);
		Assert.Contains("FB event fb_mobile_activate_app: GameSuccess_1", output);
		Assert.Contains("Canvas\n  HealthBar\n  GameSucces(Clone) GamePlayMenuBtnClick()\nStartAppAds", screens[0]);
		Assert.Contains("AK47(Clone) at (200, 0, 0) turned 180", screens[1]);
		Assert.DoesNotContain("MainMenu(Clone)", screens[1]);
		Assert.Contains("GameSucces(Clone) GamePlayMenuBtnClick()\n    SuccessRateUsDIalog", screens[2]);
		Assert.DoesNotContain("SuccessRateUsDIalog", screens[3]);
		Assert.Contains("MV9(Clone) at (300, 0, 0) turned 270", screens[4]);
	}

	[Fact]
	public void ReplayingAnEarlierStageUnlocksNothingAndRatingStopsThePrompt()
	{
		// Stage 2 is played while 3 is already unlocked; after rating opens the store link the
		// prompt stays away for the following win too, and the car stays the M24.
		var device = Game.Device(("selectedLevel", "2"), ("unlockLevel", "3"));
		var output = Game.Race(device, "touch LapCounter M24(Clone)", "touch LapCounter M24(Clone)", "touch LapCounter M24(Clone)",
			"SuccessRateUsDIalog BtnClicked btnRateus", "show", "GameSucces(Clone) BtnClicked btnRestart", "wait 0.4", "show",
			"touch FinishLine M24(Clone)", "show", "GameSucces(Clone) BtnClicked btnbcMenu", "show");
		var screens = Game.Screens(output);
		Assert.Contains("OpenURL " + Global.MarkeetLink, output);
		Assert.DoesNotContain("SuccessRateUsDIalog", screens[0]);
		Assert.Contains("M24(Clone) at (300, 0, 0)", screens[1]);
		Assert.DoesNotContain("SuccessRateUsDIalog", screens[2]);
		Assert.Contains("MainMenu(Clone)", screens[3]);
		// A new launch on the same folder opens the garage on the Sniper car.
		Assert.Contains("CarImage RawImage carSniper", Game.Screens(Game.PlayOn(device, "FirstMenu BtnClicked btnPlay", "show"))[0]);
	}

	[Fact]
	public void SuccessCloseReturnsToTheMenu()
	{
		// The close event returns to the menu both for stage 9 and for stage 3.
		foreach (var stage in new[] { "9", "3" })
		{
			var screen = Game.Screens(Game.Race(Game.Device(("selectedLevel", stage), ("unlockLevel", stage)), "touch FinishLine M24(Clone)", "GameSucces(Clone) AnEvent GameSuccessClose", "wait 0.1", "show"))[0];
			Assert.Contains("MainMenu(Clone)", screen);
			Assert.DoesNotContain("GameSucces(Clone)", screen);
		}
	}

	[Fact]
	public void GamePlayActiveStartsTheStage()
	{
		// Sending gamePlayActive from the menu starts the stage directly, without the garage path.
		var screen = Game.Play("ManuManger gamePlayActive", "show");
		Assert.Contains("LevelHandler levelHandler()", screen);
		Assert.Contains("M24(Clone) at (100, 0, 0) turned 30", screen);
		Assert.Contains("GameOn(Clone)", screen);
	}

	[Fact]
	public void InGameAdsShowOnTheFirstTurnAndEveryThirdWithTheOrderByParity()
	{
		// Ten Escapes pause and resume five times before the loss, and the expected list holds
		// three interstitials with StartApp and Chartboost alternating first.
		var output = Game.Race(Game.Device(), "key Escape", "key Escape", "key Escape", "key Escape", "key Escape", "key Escape",
			"key Escape", "key Escape", "key Escape", "key Escape", "touch FinishLine RivalCar");
		Assert.Equal(new[] { "StartApp interstitial", "Chartboost interstitial", "StartApp interstitial" }, Game.Ads(output));
	}
}
