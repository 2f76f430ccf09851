using Xunit;

public class LaunchTests
{
	[Fact]
	public void MainMenuShowsWithIconsForTheSavedSettings()
	{
		var screen = Game.Play("show");
		Assert.Contains("MainMenu(Clone) MainMenu()\n  FirstMenu MainMenuBtnClick()", screen);
		Assert.Contains("SoundIcon RawImage soundOff", screen);
		Assert.Contains("ControlIcon RawImage controlTilt", screen);
		Assert.Contains("listener on", screen);

		screen = Game.PlayOn(Game.Device(("MusicOn", "False"), ("ControlStatus", "tilt")), "show");
		Assert.Contains("SoundIcon RawImage soundOn", screen);
		Assert.Contains("ControlIcon RawImage controlSteering", screen);
		Assert.Contains("listener paused", screen);
	}
}
