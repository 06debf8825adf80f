/*
 * Exercises the level systems: spawners that keep set distances from the player and cap live
 * enemies per wave, the event trigger that lays the next floor section, adds time and removes
 * floor left behind, the pounder that comes between walls on a later section, and the tutorial
 * walls and hint popup. Tests move the player with WalkTo and set static counters directly to jump
 * to later states. Section is the x spacing between trigger positions, and placements are checked
 * at multiples of it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 10 to 13: the waves, the endless level, the pounder and the tutorial.
public class WorldTests
{
	/// <summary>
	/// Width of one level section: after the first trigger the trigger sits at 2 × Section, and new
	/// floor appears at 3 × Section.
	/// </summary>
	const float Section = 42.62576f;

	/// <summary>
	/// Counts spawned enemies: clones whose tag ends in Enemy, so objects not named as clones are
	/// left out.
	/// </summary>
	static int Enemies() { return Host.Objects.Count(o => o.name.EndsWith("(Clone)") && o.tag.EndsWith("Enemy")); }

	static void PounderBetweenWalls()
	{
		// Sorted so walls[0] is the left wall; exactly two must exist, with the pounder's x
		// between them.
		float[] walls = Host.Objects.Where(o => o.name == "wall(Clone)").Select(o => o.transform.position.x).OrderBy(x => x).ToArray();
		Assert.Equal(2, walls.Length);
		Assert.InRange(Play.Obj("Pounder(Clone)").transform.position.x, walls[0], walls[1]);
	}

	// Walks right until the player has passed x.
	static void WalkTo(float x)
	{
		while (Play.Player.transform.position.x < x)
		{
			Play.Frames(1, KeyCode.D);
			// Continue is clicked whenever it shows, since the popup sets timeScale to 0 and would
			// stall the walk.
			if (Play.Shows("Button", "Continue")) Play.Click("Continue");
		}
	}

	[Fact]
	public void SpawnersHoldTheirDistanceAndFillAWaveOfFiveEveryTwoSeconds()
	{
		Play.Match();
		Play.Frames(120);
		Assert.Equal(0, Enemies());
		Play.Frames(3);
		// Nothing spawns in the first 120 frames; by 123 two enemies exist, and by 723 the wave
		// holds five.
		Assert.Equal(2, Enemies());
		Play.Frames(600);
		Assert.Equal(5, Enemies());
		Assert.Equal(5, Spawner1.spawnCreepWave);
		Vector3 p = Play.Player.transform.position;
		// Spawner1 keeps 15 units from the player and Spawner2 keeps 45, checked to whole units.
		Assert.Equal(15f, Vector3.Distance(Play.Obj("Spawner1").transform.position, p), 0);
		Assert.Equal(45f, Vector3.Distance(Play.Obj("Spawner2").transform.position, p), 0);
	}

	[Fact]
	public void TheSecondTierAllowsEightEnemies()
	{
		Play.Match();
		// spawnAmountCounter at 2 is the second tier; 900 frames fill it to eight.
		CGameController.spawnAmountCounter = 2;
		Play.Frames(900);
		Assert.Equal(8, Enemies());
	}

	[Fact]
	public void AnEnemyLeavingThePlayAreaFreesItsSlot()
	{
		Play.Match();
		Play.Frames(125);
		GameObject e = Host.Objects.First(o => o.name == "WhiteAir(Clone)");
		// Pushed 40 units along z, the enemy is destroyed within two frames and spawnCreepWave
		// drops from 2 to 1.
		e.transform.position += new Vector3(0, 0, 40);
		Play.Frames(2);
		Assert.True(e == null);
		Assert.Equal(1, Spawner1.spawnCreepWave);
	}

	[Fact]
	public void TheEventTriggerPlacesTheNextSectionAndAddsFiveSeconds()
	{
		Play.Match();
		// Stops 1.5 units short of the first trigger at x Section.
		WalkTo(Section - 1.5f);
		float timer = CGameController.Timer;
		// The contact shows in the physics step of the frame after the step that reaches the trigger.
		Play.Frames(2, KeyCode.D);
		Assert.Equal(1, TheEvent.levelCounter);
		// The clock gains 5 s less the 2/60 s that ran down during the two frames.
		Assert.Equal(timer + 5 - 2 / 60f, CGameController.Timer, 2);
		// The trigger moves one Section ahead, while the new floor and mid-ground are placed at 3
		// × Section.
		Assert.Equal(2 * Section, Play.Obj("EventTrigger").transform.position.x, 2);
		Assert.Contains(Host.Objects, o => o.tag == "Floor" && Mathf.Abs(o.transform.position.x - 3 * Section) < 0.01f);
		Assert.Contains(Host.Objects, o => o.tag == "MidGround" && Mathf.Abs(o.transform.position.x - 3 * Section) < 0.5f);
		Assert.Equal(1, Play.Count("block(Clone)"));
		Assert.Equal(0f, Play.Obj("reverseNode").transform.position.x, 2);
		Play.Frames(1, KeyCode.D);
		// A further frame on the trigger does not raise levelCounter again.
		Assert.Equal(1, TheEvent.levelCounter);
	}

	[Fact]
	public void FloorAheadStaysAfterAStepBackAndFloorLeftBehindIsRemoved()
	{
		Play.Match();
		GameObject start = Play.Obj("Floor");
		WalkTo(44);
		Play.Frames(60, KeyCode.A);
		WalkTo(165);
		// Walking past 44, back for a second, then on to 165 shows the floor ahead was kept: the
		// player still stands at height 1.
		Assert.InRange(Play.Player.transform.position.y, 0.99f, 1.01f);
		Assert.True(start != null);
		WalkTo(200);
		// By x 200 the starting floor has been removed, after four triggers.
		Assert.True(start == null);
		Assert.Equal(4, TheEvent.levelCounter);
	}

	[Fact]
	public void GroundEnemiesJumpAtAJumpEventMarker()
	{
		Play.Match();
		Play.Frames(1);
		GameObject e = Play.Copy(Play.Kinds[0], new Vector3(Section / 2 + 4, 1, 0));
		Play.Frames(2);
		// Four units right of Section/2 the ground enemy has no vertical speed; moved to two units
		// right, it jumps at over 10 units a second with isGrounded false.
		Assert.Equal(0f, e.rigidbody.velocity.y, 1);
		e.transform.position = new Vector3(Section / 2 + 2, 1, 0);
		Play.Frames(1);
		Assert.True(e.rigidbody.velocity.y > 10);
		Assert.False(e.GetComponent<Animator>().GetBool("isGrounded"));
	}

	[Fact]
	public void EveryTenSectionsThePounderComesBehindWallsAndItsDeathOpensThem()
	{
		Play.Match();
		Play.Frames(1);
		GameObject pounder = Play.Obj("Spawner4").GetComponent<Spawner4>().myEnemy[0];
		// Setting the prefab's health to 1 lets the spawned pounder die to the later slashes.
		pounder.GetComponent<genericPounderBlack>().health = 1;
		// Starting levelCounter at 8 makes the trigger at 2 × Section bring the pounder.
		TheEvent.levelCounter = 8;
		WalkTo(2 * Section);
		Play.Frames(2);
		Assert.Equal(1, Play.Count("Pounder(Clone)"));
		// The pounder comes between the walls, and the creep spawner wakes ahead of the player.
		PounderBetweenWalls();
		Assert.True(Play.Obj("Spawner3").active);
		Assert.InRange(Play.Obj("Spawner3").transform.position.x - Play.Player.transform.position.x, 55f, 61f);
		// Standing by it, it strikes once every 3 s.
		Assert.Equal(2, Play.Made("attack(Clone)", 420));
		float camera = Play.Obj("Main Camera").transform.position.x;
		Play.Frames(30, KeyCode.A);
		// While the pounder lives, walking left does not move the camera.
		Assert.Equal(camera, Play.Obj("Main Camera").transform.position.x);

		Play.Frames(1, KeyCode.Space);
		// With combo 2 at the kill, the pounder gives 503 points and 20 s on the clock.
		PlayerController.currentCombo = 2;
		float timer = CGameController.Timer;
		int score = PlayerController.currentScore;
		// Placed 2 units left of the player so the slashes reach it.
		Host.Objects.First(o => o.name == "Pounder(Clone)").transform.position = Play.Player.transform.position + new Vector3(-2, 0, 0);
		Play.Frames(3, KeyCode.Mouse0);
		Assert.Equal(0, Play.Count("Pounder(Clone)"));
		Assert.Equal(score + 503, PlayerController.currentScore);
		Assert.Equal(timer + 20, CGameController.Timer, 0);
		Play.Frames(2);
		// Two frames after the kill the walls are gone, and the camera follows again.
		Assert.Equal(0, Play.Count("wall(Clone)"));
		Play.Frames(30);
		Assert.NotEqual(camera, Play.Obj("Main Camera").transform.position.x);

		// The spawners stay ahead of the player, and the next pounder comes between the walls again.
		Assert.True(Play.Obj("Spawner1").transform.position.x > Play.Player.transform.position.x);
		Assert.True(Play.Obj("Spawner4").transform.position.x > Play.Player.transform.position.x);
		// levelCounter 9 and a walk to 3 × Section bring the next pounder, wake Spawner and leave
		// spawnAmountCounter at 2.
		TheEvent.levelCounter = 9;
		WalkTo(3 * Section);
		Play.Frames(2);
		Assert.True(Play.Obj("Spawner").active);
		Assert.Equal(2, CGameController.spawnAmountCounter);
		PounderBetweenWalls();
	}

	[Fact]
	public void TutorialWallsDropAfterTwoTwoAndFourKillsWithAFlashingArrow()
	{
		Play.Match();
		TutCounterScript.enemyTutKills = 1;
		Play.Frames(2);
		Assert.NotNull(Play.Obj("TutWall1"));
		// Kill counts are set directly: 1 leaves TutWall1 standing, 2 drops it and resets the
		// count to 0.
		TutCounterScript.enemyTutKills = 2;
		Play.Frames(2);
		Assert.Null(Play.Obj("TutWall1"));
		Assert.Equal(0, TutCounterScript.enemyTutKills);
		// The flashing arrow is a mySkin GUI call past x 1500; it hides after 31 frames and shows
		// again after 31 more, about half a second each way.
		Assert.Contains(Host.Gui, g => g.skin == "mySkin" && g.rect.x > 1500);
		Play.Frames(31);
		Assert.DoesNotContain(Host.Gui, g => g.skin == "mySkin" && g.rect.x > 1500);
		Play.Frames(31);
		Assert.Contains(Host.Gui, g => g.skin == "mySkin" && g.rect.x > 1500);
		TutCounterScript.enemyTutKills = 2;
		Play.Frames(2);
		Assert.Null(Play.Obj("TutWall2"));
		TutCounterScript.enemyTutKills = 2;
		Play.Frames(2);
		// Two kills drop TutWall2, but the third wall needs four.
		Assert.NotNull(Play.Obj("TutWall3"));
		TutCounterScript.enemyTutKills = 4;
		Play.Frames(2);
		Assert.Null(Play.Obj("TutWall3"));
	}

	[Fact]
	public void TheHintPopupFreezesPlayUntilContinue()
	{
		Play.Match();
		Play.Frames(1);
		while (!Play.Shows("Button", "Continue")) Play.Frames(1, KeyCode.D);
		// The popup sets timeScale to 0 and blocks movement; Continue restores 1 at once, and 16
		// frames later the popup is gone.
		Assert.Equal(0f, Time.timeScale);
		Assert.False(PlayerController.canMove);
		Play.Click("Continue");
		Assert.Equal(1f, Time.timeScale);
		Play.Frames(16);
		Assert.Null(Play.Obj("HintPopup"));
		Assert.False(Play.Shows("Button", "Continue"));
	}
}
