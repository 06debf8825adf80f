/*
 * Checks the enemies and the score by playing level 1 through Play and then reading the game's
 * statics, the host's sound log and what it draws. Each test starts with Play.Match, so the
 * statics, the scene and the clock are fresh and no state carries from one test to the next.
 * Enemies are placed by copying Spawner1's prefabs at a distance ahead of the player. The tests
 * then run a fixed number of frames, at 60 a second, and compare the results with ranges.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 8 and 9: the enemies, and the score.
public class EnemyTests
{
	// A copy of one of Spawner1's enemy prefabs (WhiteGround, WhiteAir, BlackAir, Black), this far ahead of the player.
	static GameObject Enemy(int kind, float ahead)
	{
		Play.Frames(1);
		return Play.Copy(Play.Kinds[kind], Play.Player.transform.position + new Vector3(ahead, 0, 0));
	}

	[Fact]
	public void AnAirEnemyShootsThePlayerAndAtNoHealthThePlayerIsGone()
	{
		Play.Match();
		Play.Frames(150);
		Play.Frames(38, KeyCode.D);
		Play.Frames(300);
		// Health must have fallen from 25, the value the other tests compare against, but must not
		// have reached zero.
		Assert.InRange(PlayerController.remainingHealth, 1, 24);
		Assert.True(Play.Logged("enemyAttacking"));
		// Setting health to 1 leaves a single hit before game over.
		PlayerController.remainingHealth = 1;
		Play.Frames(300);
		Assert.Null(Play.Player);
		Assert.True(CGameController.isGameOver);
		Assert.True(Play.Shows("Button", "Main Menu"));
	}

	[Fact]
	public void GroundEnemiesWaitBeyondMaxDistThenChaseAndStrike()
	{
		Play.Match();
		GameObject e = Enemy(0, 12);
		Play.Frames(30);
		float x = e.transform.position.x;
		Play.Frames(30);
		// The enemy is out of reach, so its x must stay the same to 2 decimal places.
		Assert.Equal(x, e.transform.position.x, 2);
		// This puts the enemy 9 units ahead instead of 12.
		Play.Player.transform.position += new Vector3(3, 0, 0);
		Play.Frames(30);
		Assert.True(e.transform.position.x < x - 1);
		Assert.True(Play.Made("chargeAttack", 120) > 0);
		Assert.True(PlayerController.remainingHealth < 25);
	}

	// Frames of the charge of an enemy kept just ahead of the player, as the player's body would hold it.
	static int ChargeFrames(GameObject e, System.Func<bool> charging)
	{
		int frames = 0;
		// The loop stops after 600 frames, or once a charge has begun and ended. Only frames spent
		// charging are counted.
		for (int i = 0; i < 600 && (frames == 0 || charging()); i++)
		{
			e.transform.position = Play.Player.transform.position + new Vector3(1.5f, 0, 0);
			Play.Frames(1);
			if (charging()) frames++;
		}
		return frames;
	}

	[Fact]
	public void AChargeEndsAfterItsTimeWhileTheEnemyStaysClose()
	{
		Play.Match();
		genericWhiteGround white = Enemy(0, 1.5f).GetComponent<genericWhiteGround>();
		// At 60 frames a second this is about 1.1 s for the white enemy's charge and about 4 s for
		// the black one's.
		Assert.InRange(ChargeFrames(white.gameObject, () => white.isCooldown), 66, 70);
		Object.Destroy(white.gameObject);
		genericBlack black = Enemy(3, 1.5f).GetComponent<genericBlack>();
		Assert.InRange(ChargeFrames(black.gameObject, () => black.isCooldown), 238, 242);
	}

	[Fact]
	public void ABlacksBlowCostsHealthAndThePlayerStaysOnTheLane()
	{
		Play.Match();
		Enemy(3, 3);
		Play.Frames(200);
		Assert.Equal(24f, PlayerController.remainingHealth);
		Assert.Equal(0f, Play.Player.transform.position.z, 3);
		Assert.InRange(Play.Player.transform.position.y, 0.99f, 1.01f);
	}

	[Fact]
	public void BlackEnemiesOnlyTakeDamageFromTheKatana()
	{
		Play.Match();
		GameObject e = Enemy(3, 2);
		Play.Frames(30, KeyCode.Mouse0);
		Assert.True(e != null);
		Play.Frames(1, KeyCode.Space);
		for (int i = 0; i < 3; i++)
		{
			e.transform.position = Play.Player.transform.position + new Vector3(2, 0, 0);
			// The enemy is moved back to 2 units ahead before each of the three 16-frame swings.
			Play.Frames(16, KeyCode.Mouse0);
		}
		Assert.True(e == null);
		Assert.True(PlayerController.currentScore > 100);
	}

	[Fact]
	public void AKillScoresAHundredPlusTheComboWhichEndsFiveSecondsLater()
	{
		Play.Match();
		Play.Obj("White").transform.position = Play.Player.transform.position + new Vector3(6, 0, 0);
		PlayerController.currentCombo = 3;
		Play.Frames(15, KeyCode.Mouse0);
		// A kill scores 100, plus the combo, which rises from 3 to 4: 100 + 4 = 104.
		Assert.Equal(104, PlayerController.currentScore);
		Assert.Equal(" Combo X 4", Play.Obj("comboText").GetComponent<GUIText>().text);
		Assert.Equal(new Color(1, 0, 0, 1), Play.Obj("comboText").GetComponent<GUIText>().color);
		// After 290 more frames the combo still holds. Ten frames later, about five seconds after
		// the kill, it is back to 0.
		Play.Frames(290);
		Assert.Equal(4, PlayerController.currentCombo);
		Play.Frames(10);
		Assert.Equal(0, PlayerController.currentCombo);
	}

	[Fact]
	public void TheAnnouncerSpeaksOnceAtCombosTenAndTwentyFive()
	{
		Play.Match();
		PlayerController.currentCombo = 10;
		Play.Frames(30);
		// The combo stays at 10 for 30 frames, yet the clip must have played only once.
		Assert.Single(Host.Log, l => l.Contains("Announcer plays KILLINGSPREEE"));
		PlayerController.currentCombo = 25;
		Play.Frames(30);
		Assert.Single(Host.Log, l => l.Contains("Announcer plays GODDLIKE"));
	}
}
