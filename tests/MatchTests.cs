/*
 * Checks the match flow of level 1: the start popup and its pause, the clock and its colour, game
 * over by time or by health, and the Escape pause. The host's GUI calls and the game's statics are
 * read after a set number of frames. One test runs the program's own entry point with console
 * input scripted and checks its printed output.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 2 and 3: the match, its clock and game over; the pause.
public class MatchTests
{
	/// <summary>
	/// The clock is the GUI call drawn with skin mySkin2 whose text holds a colon.
	/// </summary>
	static Host.GuiCall Clock() { return Host.Gui.First(g => g.skin == "mySkin2" && g.text.Contains(":")); }

	[Fact]
	public void StartPopupFreezesPlayAndContinueStartsTheClockAndSpawners()
	{
		Play.Start(1);
		Play.Frames(60, KeyCode.D);
		float x = Play.Player.transform.position.x;
		// Until Continue is clicked, timeScale is 0, so holding D no longer moves the player.
		Assert.Equal(0f, Time.timeScale);
		Play.Frames(10, KeyCode.D);
		Assert.Equal(x, Play.Player.transform.position.x);
		Play.Click("Continue");
		Assert.Equal("1:01", Clock().text);
		Play.Frames(60);
		Assert.Equal("1:00", Clock().text);
		Assert.True(Play.Obj("Spawner1").active);
		Play.Frames(120);
		Assert.Contains(Host.Objects, o => o.name.EndsWith("(Clone)") && o.tag.EndsWith("Enemy"));
	}

	[Fact]
	public void TheClockIsRedOnlyUnderSixAndOverOneSecond()
	{
		Play.Match();
		CGameController.Timer = 6.5f;
		Play.Frames(2);
		Assert.Equal(Color.black, Clock().color);
		CGameController.Timer = 5.5f;
		Play.Frames(2);
		Assert.Equal(Color.red, Clock().color);
		CGameController.Timer = 1f;
		Play.Frames(2);
		Assert.Equal(Color.black, Clock().color);
	}

	[Fact]
	public void TheExamplePrintsTheClockRedUnderSixSeconds()
	{
		Play.Start(0);
		var output = new StringWriter();
		TextWriter console = System.Console.Out;
		// The script clicks through the menu into the match and then waits 3330 frames, 55.5 s at
		// 60 frames a second, which brings the clock under six seconds.
		System.Console.SetIn(new StringReader("click Start Game\nclick Continue\nclick Continue\nclick Continue\nD 60\nclick Continue\nwait 3330\n"));
		System.Console.SetOut(output);
		// Standard output is restored in finally, so later tests print normally even if Main
		// throws.
		try { typeof(Scenes).Assembly.EntryPoint.Invoke(null, null); }
		finally { System.Console.SetOut(console); }
		Assert.Contains("Box [mySkin2] \"0:05\" (853.33, 108, 213, 54) colour RGBA(1, 0, 0, 1)", output.ToString());
	}

	[Fact]
	public void TimeOutShowsTheScoreAndRestartLoadsTheGameWithSixtySeconds()
	{
		Play.Match();
		PlayerController.currentScore = 250;
		// A timer just above zero runs out within the next two frames.
		CGameController.Timer = 0.01f;
		Play.Frames(2);
		Assert.True(Play.Shows("Box", "New Score  : 250"));
		Assert.Equal(0f, Time.timeScale);
		Play.Click("Restart Game");
		// Restart reloads level 1 with the timer back at 60 and the clock running again.
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(60f, CGameController.Timer);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void NoHealthEndsTheGameAndMainMenuLoadsTheMenu()
	{
		Play.Match();
		PlayerController.remainingHealth = 0;
		Play.Frames(2);
		Assert.Null(Play.Player);
		Assert.True(Play.Shows("Button", "Restart Game"));
		Play.Click("Main Menu");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void EscapePausesAndResumeGoesOn()
	{
		Play.Match();
		Play.Frames(1, KeyCode.Escape);
		Play.Frames(1);
		Assert.Equal(0f, Time.timeScale);
		float x = Play.Player.transform.position.x;
		Play.Frames(10, KeyCode.D);
		Assert.Equal(x, Play.Player.transform.position.x);
		Play.Click("Resume");
		Play.Frames(10, KeyCode.D);
		// Ten frames of D after Resume must move the player more than 3 units.
		Assert.True(Play.Player.transform.position.x > x + 3);
		Play.Frames(1, KeyCode.Escape);
		Play.Frames(1);
		Play.Click("Main Menu");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(60f, CGameController.Timer);
	}
}
