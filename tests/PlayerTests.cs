/*
 * Drives a match frame by frame through the Play and Host helpers and checks the player's
 * controls: walking and turning, the double jump, the Space swap between guns and katana, gun
 * shots, the grenade, and the katana's slash, charge and air twirl. Each test starts with
 * Play.Match, then advances fixed frame counts with keys held, and reads static PlayerController
 * and AnimationScript1 fields, scene objects by name or tag, and the Host log of played sounds.
 * Frame counts read as 60 frames a second.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 4 to 7: movement, the stance, the black and the white attacks.
public class PlayerTests
{
	/// <summary>
	/// Reads the player's current position; callers take it before and after a run of frames to
	/// measure the distance moved.
	/// </summary>
	static Vector3 At() { return Play.Player.transform.position; }

	[Fact]
	public void DAndAMoveAndTurnWithAFootstepPuffEveryQuarterSecond()
	{
		Play.Match();
		float x = At().x;
		// Thirty frames is half a second, so a puff every quarter second gives two.
		Assert.Equal(2, Play.Made("stepParticles(Clone)", 30, KeyCode.D));
		// About ten units in half a second means a move speed near 20 a second; the half-unit
		// margin absorbs frame timing.
		Assert.InRange(At().x - x, 9.5f, 10.5f);
		Assert.True(Play.Player.transform.forward.x > 0.99f);
		// Walking left for the same 30 frames uses the second puff effect and should bring x back
		// to within half a unit of the start.
		Assert.Equal(2, Play.Made("stepParticles2(Clone)", 30, KeyCode.A));
		Assert.InRange(At().x - x, -0.5f, 0.5f);
		Assert.True(Play.Player.transform.forward.x < -0.99f);
	}

	[Fact]
	public void WJumpsTwiceAtMostAndLandingAllowsJumpingAgain()
	{
		Play.Match();
		// A direct upward force rather than the W key, so the grounded flag is checked without
		// using any of the jump count.
		Play.Player.rigidbody.AddForce(0, 500, 0);
		Play.Frames(3);
		Assert.False(AnimationScript1.grounded);
		// Sixty more frames give time to fall back onto the floor before the key presses.
		Play.Frames(60);
		Assert.True(AnimationScript1.grounded);
		Play.Frames(1, KeyCode.W);
		Play.Frames(5);
		// Two presses five frames apart use both jumps, which curJumps counts.
		Play.Frames(1, KeyCode.W);
		Assert.Equal(2, PlayerController.curJumps);
		Play.Frames(5);
		float vy = Play.Player.rigidbody.velocity.y;
		Play.Frames(1, KeyCode.W);
		// A third press must add no lift: with the count at two, gravity keeps lowering the
		// velocity, so it ends below the reading taken just before.
		Assert.True(Play.Player.rigidbody.velocity.y < vy);
		Play.Frames(400);
		Assert.False(PlayerController.isAirborn);
		Assert.InRange(At().y, 0.99f, 1.01f);
		Play.Frames(1, KeyCode.W);
		// After landing the count restarts, so a new press is a first jump again and lifts at more
		// than 12 units a second.
		Assert.Equal(1, PlayerController.curJumps);
		Assert.True(Play.Player.rigidbody.velocity.y > 12);
	}

	[Fact]
	public void SpaceSwapsGunsForTheKatanaWithTheHudAndBack()
	{
		Play.Match();
		// Counted before the swap so the check is against effects already present.
		int effects = Play.Count("transParticles(Clone)");
		Play.Frames(1, KeyCode.Space);
		Play.Frames(1);
		Assert.True(PlayerController.isWhite);
		Assert.Single(GameObject.FindGameObjectsWithTag("Katana"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Gun"));
		Assert.Equal("White", Play.Player.renderer.material.mainTexture.name);
		Assert.True(Play.Logged("plays WhiteClip"));
		Assert.Equal(effects + 1, Play.Count("transParticles(Clone)"));
		Assert.True(Play.Shows("Label", "Stamina :100/100"));
		// In the white stance the grenade meter skin is missing from the GUI calls; the swap back
		// brings it back.
		Assert.DoesNotContain(Host.Gui, g => g.skin == "grenadeMSkin");
		Play.Frames(1, KeyCode.Space);
		Play.Frames(1);
		Assert.True(PlayerController.isBlack);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Gun").Length);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Katana"));
		Assert.Equal("Black", Play.Player.renderer.material.mainTexture.name);
		Assert.Contains(Host.Gui, g => g.skin == "grenadeMSkin");
		Assert.True(Play.Shows("Label", "Byako"));
	}

	[Fact]
	public void TheRightGunFiresThenTheLeftWithSparksAndSound()
	{
		Play.Match();
		Play.Frames(60);
		// Cleared after a second of play so only this shot's sounds are counted.
		Host.Log.Clear();
		Play.Frames(1, KeyCode.Mouse0);
		Assert.Equal(1, Play.Count("playerBullet(Clone)"));
		Assert.Equal(1, Play.Count("gunSpark(Clone)"));
		Assert.Single(Host.Log, l => l.Contains("ShotClip"));
		// Eleven more frames bring the second shot, from the left gun, giving two ShotClip lines.
		Play.Frames(11);
		Assert.Equal(2, Host.Log.Count(l => l.Contains("ShotClip")));
		GameObject[] bullets = GameObject.FindGameObjectsWithTag("playerBullet");
		// The first bullet found is taken as the earlier one, fired 11 frames sooner and so more
		// than 5 units further right.
		Assert.True(bullets[0].transform.position.x > bullets[1].transform.position.x + 5);
		Play.Frames(20);
		// Twenty frames later both are gone, in line with the 0.25 s bullet lifetime the
		// presentation tests check.
		Assert.Empty(GameObject.FindGameObjectsWithTag("playerBullet"));
	}

	[Fact]
	public void BulletsHitKnockBackAndKillAnEnemy()
	{
		Play.Match();
		// By 150 frames the first wave has spawned; WorldTests see two enemies at 123.
		Play.Frames(150);
		GameObject enemy = Play.Obj("WhiteAir(Clone)");
		Host.Log.Clear();
		Play.Frames(18, KeyCode.Mouse0);
		Assert.True(Play.Logged("damaged"));
		Assert.True(Play.Logged("ContactAudio plays contact"));
		Assert.True(enemy.rigidbody.velocity.x > 0);
		// The red hit flash, the same colour the presentation tests check.
		Assert.Equal(new Color(1, 0.05f, 0.02f), enemy.GetComponent<AirFlashScript>().theMaterial.renderer.material.color);
		Assert.Equal(1, Play.Made("death(Clone)", 60, KeyCode.Mouse0));
		Assert.True(enemy == null);
		Assert.Equal(101, PlayerController.currentScore);
	}

	[Fact]
	public void AFullMeterThrowsAGrenadeThatBurstsAndKillsWhiteEnemies()
	{
		Play.Match();
		Play.Frames(150);
		// Twelve steps right before the throw; the meter drops to near zero once the grenade is
		// thrown.
		Play.Frames(12, KeyCode.D);
		Play.Frames(1, KeyCode.Mouse1);
		Assert.InRange(Play.Controller.remainingGMeter, 0f, 1f);
		Assert.Equal(1, Play.Count("grenade(Clone)"));
		// A second press straight after finds the meter empty, so there is still one grenade.
		Play.Frames(1, KeyCode.Mouse1);
		Assert.Equal(1, Play.Count("grenade(Clone)"));
		Assert.Equal(1, Play.Made("blast(Clone)", 60));
		Assert.True(PlayerController.currentScore >= 101);
		// About 31 units have refilled in the 61 frames since the throw.
		Assert.InRange(Play.Controller.remainingGMeter, 30f, 32f);
	}

	[Fact]
	public void TheKatanaSlashesOnACooldown()
	{
		Play.Match();
		Play.Frames(1, KeyCode.Space);
		// Holding the button for 60 frames gives four slashes, one per cooldown of about a quarter
		// second.
		Assert.Equal(4, Play.Made("slash(Clone)", 60, KeyCode.Mouse0));
		Assert.True(Play.Logged("SwordAudio plays slashClip"));
	}

	[Fact]
	public void ChargeRootsDrainsStaminaAndLunges()
	{
		Play.Match();
		Play.Frames(1, KeyCode.Space);
		Play.Frames(1, KeyCode.Mouse1, KeyCode.D);
		float x = At().x;
		// Holding Mouse1 with D for 30 frames roots the player: x stays put although D is held.
		Play.Frames(29, KeyCode.Mouse1, KeyCode.D);
		Assert.False(PlayerController.canMove);
		Assert.Equal(x, At().x);
		// It drains at 100 a second against a refill of 20, then the release spends 40 more.
		Assert.InRange(PlayerController.remainingStamina, 58f, 62f);
		Play.Frames(1);
		// Releasing on the next frame takes 60 less 40, about 20, and restores movement.
		Assert.InRange(PlayerController.remainingStamina, 18f, 22f);
		Assert.True(PlayerController.canMove);
		// chargeCounter 1 marks one finished charge; the lunge shows as speed over 5 on the next
		// frame.
		Assert.Equal(1, PlayerController.chargeCounter);
		Play.Frames(1);
		Assert.True(Play.Player.rigidbody.velocity.x > 5);
		// A second hold straight after, with stamina near 20, leaves the player free to move.
		Play.Frames(30, KeyCode.Mouse1);
		Assert.True(PlayerController.canMove);
	}

	[Fact]
	public void TheAirTwirlCostsSeventyFiveStaminaAndGoesOnAHit()
	{
		Play.Match();
		Play.Frames(1, KeyCode.Space);
		Play.Frames(1, KeyCode.W);
		Play.Frames(10);
		// Jumping, then pressing Mouse1 ten frames into the air, makes a twirl that takes stamina
		// from full to about 25.
		Play.Frames(1, KeyCode.Mouse1);
		Assert.Equal(1, Play.Count("twirl(Clone)"));
		Assert.InRange(PlayerController.remainingStamina, 20f, 26f);
		Play.Frames(1, KeyCode.W);
		Play.Frames(1, KeyCode.Mouse1);
		// A second jump and press during the same airtime adds no twirl.
		Assert.Equal(1, Play.Count("twirl(Clone)"));
		// Putting the White enemy one unit to the player's right makes the twirl hit it, and two
		// frames later the twirl is gone.
		Play.Obj("White").transform.position = Play.Player.transform.position + new Vector3(1, 0, 0);
		Play.Frames(2);
		Assert.Equal(0, Play.Count("twirl(Clone)"));
	}
}
