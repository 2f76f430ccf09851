/*
 * Drives the race scene through Game.Race with a scripted list of commands on a device whose saved
 * preferences are given as key/value pairs, then checks the text screens the run captured.
 * Game.Screens returns one screen per "show" command, in order, so each index into its result
 * follows the order of those commands. The tests cover stage setup, random and empty stages, the
 * countdown, the finish line, laps and the gear button.
 */
using System.Text.RegularExpressions;
using Xunit;

public class RaceTests
{
	/// <summary>
	/// Reads the number after targetTime= with the invariant culture, so a decimal point parses the
	/// same under any machine locale; a screen with no timer leaves the group empty and the parse
	/// throws.
	/// </summary>
	static float TimeLeft(string screen) => float.Parse(Regex.Match(screen, @"targetTime=([\d.]+)").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);

	[Fact]
	public void StageSetUpPlacesTheChosenCarAndSetsUpTheSavedStage()
	{
		// These saved preferences choose stage 4, the car at index 3, tilt control and music off;
		// the empty Device further down checks what the race uses when nothing is saved.
		var output = Game.Race(Game.Device(("selectedLevel", "4"), ("unlockLevel", "4"), ("selectedGunIndex", "3"), ("ControlStatus", "tilt"), ("MusicOn", "False")), "show");
		var screen = Game.Screens(output)[0];
		Assert.Contains("Sniper(Clone) at (400, 0, 0) turned 90 Timer", screen);
		Assert.InRange(TimeLeft(screen), 54.9f, 55.1f);
		Assert.Contains("\nLapCounter GameSucess", screen);
		Assert.Contains("\nRivalCar", screen);
		Assert.DoesNotContain("FinishLine", screen);
		// With tilt control the canvas starts at the gas pedal, while default control puts a
		// steering wheel first.
		Assert.Contains("Canvas\n  GasPedal\n  BrakePedal\n  HealthBar\n  GameOn(Clone)", screen);
		Assert.Contains("listener paused", screen);
		// The banner must be shown exactly once per race.
		Assert.Single(Regex.Matches(output, "banner shown"));

		screen = Game.Screens(Game.Race(Game.Device(), "show"))[0];
		Assert.Contains("M24(Clone) at (100, 0, 0) turned 30 Timer", screen);
		Assert.InRange(TimeLeft(screen), 218.9f, 219.1f);
		Assert.Contains("Canvas\n  SteeringWheel\n  GasPedal", screen);
		Assert.Contains("listener on", screen);
	}

	[Fact]
	public void AStagePast20PlaysARandomStageAndStage0SpawnsNoCar()
	{
		var screen = Game.Screens(Game.Race(Game.Device(("selectedLevel", "21")), "show"))[0];
		// Stage 21 plays a random stage, so only a range is checked for the car's x position.
		Assert.InRange(int.Parse(Regex.Match(screen, @"M24\(Clone\) at \((\d+),").Groups[1].Value), 200, 1900);

		screen = Game.Screens(Game.Race(Game.Device(("selectedLevel", "0")), "show"))[0];
		Assert.DoesNotContain("(Clone) at", screen);
		Assert.Contains("GameOn(Clone)", screen);
	}

	[Fact]
	public void TheTimeLimitCountsDownOnlyInPlayAndEndsTheGameAtZero()
	{
		// Escape pauses and resumes. The first wait runs while paused and must leave the time
		// unchanged, the wait of 30 takes it from about 39 to about 9, and the last wait of 10
		// runs it out.
		var screens = Game.Screens(Game.Race(Game.Device(("selectedLevel", "5")), "show", "key Escape", "wait 10", "show", "key Escape", "wait 30", "show", "wait 10", "show"));
		Assert.InRange(TimeLeft(screens[0]), 38.9f, 39.1f);
		Assert.InRange(TimeLeft(screens[0]) - TimeLeft(screens[1]), 0, 0.1f);
		Assert.InRange(TimeLeft(screens[2]), 8.8f, 9.1f);
		Assert.DoesNotContain("GameOver(Clone)", screens[2]);
		Assert.Contains("Timer(targetTime=0)", screens[3]);
		Assert.Contains("GameOver(Clone)", screens[3]);
	}

	[Fact]
	public void ThePlayerAtTheFinishWinsAndTheRivalThereFirstEndsTheGame()
	{
		var screen = Game.Screens(Game.Race(Game.Device(), "touch FinishLine M24(Clone)", "show"))[0];
		Assert.Contains("GameSucces(Clone)", screen);
		Assert.Contains("\nFinishFlag", screen);
		Assert.DoesNotContain("RouteArrows", screen);

		// The rival reaching the finish first means game over, even though the player touches it
		// afterwards.
		screen = Game.Screens(Game.Race(Game.Device(), "touch FinishLine RivalCar", "touch FinishLine M24(Clone)", "show"))[0];
		Assert.Contains("GameOver(Clone)", screen);
		Assert.DoesNotContain("GameSucces(Clone)", screen);
		Assert.Contains("\nFinishFlag", screen);

		// Once the player has won there, the rival's later pass ends nothing.
		var output = Game.Race(Game.Device(), "touch FinishLine M24(Clone)", "touch FinishLine RivalCar");
		// The whole output is checked here, since no show follows the rival's pass.
		Assert.DoesNotContain("\nsucess\n", output);
	}

	[Fact]
	public void TheLapCounterWinsAtTheTargetLap()
	{
		// At stage 2, two player passes and a rival pass neither win nor end the game, and a third
		// player pass wins.
		var screens = Game.Screens(Game.Race(Game.Device(("selectedLevel", "2")), "touch LapCounter M24(Clone)", "touch LapCounter M24(Clone)", "touch LapCounter RivalCar", "show", "touch LapCounter M24(Clone)", "show"));
		Assert.DoesNotContain("GameSucces(Clone)", screens[0]);
		Assert.DoesNotContain("GameOver(Clone)", screens[0]);
		Assert.Contains("GameSucces(Clone)", screens[1]);
	}

	[Fact]
	public void TheGearButtonSwitchesBetweenForwardAndReverse()
	{
		// A tap at 850,200 hits the gear button, while a tap at 100,100 leaves the gear as it was.
		var screens = Game.Screens(Game.Race(Game.Device(), "tap 850 200", "show", "tap 100 100", "show", "tap 850 200", "show"));
		Assert.Contains("jCar(geri=True)\n  Vites vites(vitesstyle=gearReverse)", screens[0]);
		Assert.Contains("jCar(geri=True)\n  Vites vites(vitesstyle=gearReverse)", screens[1]);
		Assert.Contains("jCar(geri=False)\n  Vites vites(vitesstyle=gearForward)", screens[2]);
	}
}
