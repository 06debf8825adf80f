/*
 * Checks the main menu in level 0: the three pages shown after Start Game, the X button, Versus,
 * Quit Game and the delayed menu song. Pages are told apart by the skin of the last Box drawn.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Job 1: the menu, through level 0 as the example builds it.
public class MenuTests
{
	static string Page() { return Host.Gui.Last(g => g.kind == "Box").skin; }

	[Fact]
	public void StartGameShowsThreePagesThenLoadsTheGame()
	{
		Play.Start(0);
		// One frame has to run so that the start screen is drawn before its buttons are checked.
		Host.Frame();
		Assert.True(Play.Shows("Button", "Start Game"));
		Play.Click("Start Game");
		Assert.Equal("mySkin4", Page());
		Play.Click("Continue");
		Assert.Equal("mySkin5", Page());
		Play.Click("Continue");
		Assert.Equal("mySkin6", Page());
		Play.Click("Continue");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void XReturnsToTheStartScreenFromAnyPage()
	{
		Play.Start(0);
		Host.Frame();
		Play.Click("Start Game");
		Play.Click("Continue");
		Play.Click("X");
		Host.Frame();
		Assert.True(Play.Shows("Button", "Start Game"));
		Assert.False(Play.Shows("Button", "Continue"));
	}

	[Fact]
	public void VersusLoadsLevelTwoAndQuitGameQuits()
	{
		Play.Start(0);
		Host.Frame();
		Play.Click("Versus");
		Assert.Equal(2, Application.loadedLevel);
		// Versus left the menu, so level 0 is started again before Quit Game is clicked.
		Play.Start(0);
		Host.Frame();
		Play.Click("Quit Game");
		Assert.True(Host.HasQuit);
	}

	[Fact]
	public void TheMenuSongStartsAfterOneAndAnEighthSeconds()
	{
		Play.Start(0);
		// Started in the first frame, at 1/60 s: the song is due at 1.1417 s, in frame 69.
		Play.Frames(68);
		Assert.False(Play.Logged("menuSong"));
		Play.Frames(1);
		Assert.True(Play.Logged("sound: Menu plays menuSong"));
		Assert.True(Host.Objects.First(o => o.name == "Menu").audio.loop);
	}
}
