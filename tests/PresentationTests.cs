/*
 * Checks what the player sees and hears: the camera, skyline and parallax layers tracking the
 * player, the 16:9 letterbox, level music and clock ticks, sound sources starting and stopping,
 * how long effects and projectiles last, the red hit flash, and the Animator and legacy Animation
 * state that follow input. Tests make prefab copies with Play.Copy, advance fixed frame counts,
 * and look objects up by name. A destroyed object compares equal to null through Unity's
 * overloaded equality, which is how the lifetime checks see removal.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 14 to 17: the camera and backdrops, the sound, the effects and the animation.
public class PresentationTests
{
	/// <summary>
	/// X position of a named scene object, used to compare the camera and skyline with the player.
	/// </summary>
	static float X(string name) { return Play.Obj(name).transform.position.x; }

	[Fact]
	public void TheCameraAndSkylineFollowAndTheMidGroundScrollsAgainstTheSteps()
	{
		Play.Match();
		// A mid-ground copy placed at x 10 so the parallax shift can be read on a known object.
		GameObject mid = Play.Copy(Play.Obj("EventTrigger").GetComponent<TheEvent>().myMGround[0], new Vector3(10, 3, 20));
		Play.Frames(60, KeyCode.D);
		// After 60 frames walking right it has moved 1.9 to the left, against the walk; 60 frames
		// walking left bring it back to 10.
		Assert.Equal(10 - 1.9f, mid.transform.position.x, 2);
		Play.Frames(60, KeyCode.A);
		Assert.Equal(10f, mid.transform.position.x, 2);
		Play.Frames(120);
		float px = X("Player");
		// After 120 idle frames the camera and skyline both sit 3 units right of the player.
		Assert.Equal(px + 3, X("Main Camera"), 1);
		Assert.Equal(px + 3, X("Skyline"), 1);
		Vector3 toPlayer = (Play.Player.transform.position - Play.Obj("dude").transform.position).normalized;
		// The dude object faces the player, its forward within 0.01 of the normalised direction.
		Assert.True(Vector3.Distance(Play.Obj("dude").transform.forward, toPlayer) < 0.01f);
	}

	[Fact]
	public void TheFarLayerComesBackWithinRange()
	{
		Play.Match();
		Play.Obj("FarLayer").transform.position = new Vector3(-400, 3, 50);
		Play.Frames(3);
		// Placed 400 units left, the far layer is pulled to -250 within three frames, then kept
		// 250 to 300 units from the player.
		Assert.Equal(-250f, X("FarLayer"), 1);
		Play.Frames(10);
		Assert.InRange(Vector3.Distance(Play.Obj("FarLayer").transform.position, Play.Player.transform.position), 250f, 300f);
		// From the player's right side too.
		Play.Obj("FarLayer").transform.position = new Vector3(400, 3, 50);
		// Thirteen frames cover both steps seen from the left side.
		Play.Frames(13);
		Assert.InRange(Vector3.Distance(Play.Obj("FarLayer").transform.position, Play.Player.transform.position), 250f, 300f);
	}

	[Fact]
	public void TheCameraLetterboxesToSixteenByNine()
	{
		Play.Start(1);
		// Play.Start(1) without Play.Match; the screen is set to 1024 by 768, a 4:3 shape.
		Host.ScreenSize(1024, 768);
		Host.Frame();
		Rect r = Play.Obj("Main Camera").GetComponent<Camera>().rect;
		// A 16:9 image at full width is 1024 × 9/16 = 576 high, which is 576/768 = 0.75 of the
		// screen, leaving 0.125 bars above and below.
		Assert.Equal(0.125f, r.y, 3);
		Assert.Equal(0.75f, r.height, 3);
		Assert.Equal(1f, r.width);
	}

	[Fact]
	public void TheLevelPlaysItsStartThemeAndGameOverSounds()
	{
		Play.Start(1);
		Host.Frame();
		// levelStart plays on the first frame.
		Assert.True(Play.Logged("LevelAudio plays levelStart once"));
		Play.Frames(60, KeyCode.D);
		Play.Click("Continue");
		// The theme's timer starts in the Update after the click.
		Play.Frames(89);
		// With the timer starting after the click, 89 frames is just short of 1.5 s and three more
		// pass it.
		Assert.False(Play.Logged("themeSong"));
		Play.Frames(3);
		Assert.True(Play.Logged("LevelAudio plays themeSong"));
		Assert.True(Play.Obj("LevelAudio").audio.loop);
		// Setting the match clock to zero ends the game; GameOverClip must be logged once across
		// the two frames.
		CGameController.Timer = 0;
		Play.Frames(2);
		Assert.Single(Host.Log, l => l.Contains("GameOverClip"));
	}

	[Fact]
	public void TheClockTicksEachSecondFromSixDown()
	{
		Play.Match();
		CGameController.Timer = 6.5f;
		Host.Log.Clear();
		Play.Frames(29);
		// From 6.5 s, 29 frames (about 0.48 s) leave the clock above 6, so there is no tick yet;
		// the next 400 frames pass 6, 5, 4, 3, 2 and 1 for six ticks.
		Assert.False(Play.Logged("TimerClip"));
		Play.Frames(400);
		Assert.Equal(6, Host.Log.Count(l => l.Contains("TimerClip")));
	}

	[Fact]
	public void StepsSwordAndStanceChangeSound()
	{
		Play.Match();
		Play.Frames(5, KeyCode.D);
		AudioSource feet = Play.Obj("FootStepAudio").audio;
		// Footsteps sound while D is held and stop on the first frame without it.
		Assert.True(feet.isPlaying);
		Play.Frames(1);
		Assert.False(feet.isPlaying);
		Play.Frames(1, KeyCode.Space);
		Assert.True(Play.Logged("Player plays WhiteClip once"));
		Play.Frames(5, KeyCode.Mouse0);
		// Holding Mouse0 for five frames keeps the sword sound going; it stops when the button is
		// released.
		Assert.True(Play.Obj("SwordAudio").audio.isPlaying);
		Play.Frames(1);
		Assert.False(Play.Obj("SwordAudio").audio.isPlaying);
		// A click of one frame is not replayed once the button is up.
		Play.Frames(1, KeyCode.Mouse0);
		Play.Frames(30);
		Assert.False(Play.Obj("SwordAudio").audio.isPlaying);
		Play.Frames(1, KeyCode.Space);
		Assert.True(Play.Logged("Player plays BlackClip once"));
	}

	[Fact]
	public void EffectsEndWithTheirParticlesOrLifetime()
	{
		Play.Match();
		Play.Frames(1, KeyCode.Space);
		Play.Frames(30);
		Play.Frames(1, KeyCode.Mouse0);
		GameObject slash = Play.Obj("slash(Clone)");
		// It starts in the next frame, and goes 0.125 s later.
		Play.Frames(7);
		// Seven frames is short of the starting frame plus 0.125 s (7.5 frames); nine pass it.
		Assert.True(slash != null);
		Play.Frames(2);
		Assert.True(slash == null);

		PlayerController pc = Play.Controller;
		// Four copies made at y 30, above the play area.
		GameObject bullet = Play.Copy(pc.bulletPrefab, new Vector3(0, 30, 0));
		GameObject enemyBullet = Play.Copy(Play.Obj("White").GetComponent<genericWhite>().attackPrefab, new Vector3(0, 30, 0));
		GameObject hitbox = Play.Copy(Play.Kinds[3].GetComponent<genericBlack>().attackPrefab, new Vector3(0, 30, 0));
		GameObject effect = Play.Copy(pc.theParticles, new Vector3(0, 30, 0));
		// Each starts in the next frame: the bullet goes 0.25 s later, the hitbox 0.5 s, the enemy
		// bullet 0.75 s, and the effect when its particles end, 0.5 s after it was made.
		Play.Frames(17);
		// At 17 frames the bullet's 1 + 15 frames have passed; the enemy bullet needs 1 + 45.
		Assert.True(bullet == null);
		Assert.True(enemyBullet != null);
		Play.Frames(16);
		// By frame 33 the hitbox and effect, each needing about 31 frames, are gone; the enemy
		// bullet's 46 are reached by frame 48.
		Assert.True(hitbox == null && effect == null);
		Play.Frames(15);
		Assert.True(enemyBullet == null);
	}

	[Fact]
	public void EnemyMeleeHitboxesGoOnTouchingThePlayer()
	{
		Play.Match();
		Play.Frames(1);
		GameObject prefab = Play.Kinds[0].GetComponent<genericWhiteGround>().attackPrefab;
		// Two at once: the player takes one and destroys it, the other goes by itself.
		GameObject first = Play.Copy(prefab, Play.Player.transform.position);
		GameObject second = Play.Copy(prefab, Play.Player.transform.position);
		Play.Frames(2);
		Assert.True(first == null && second == null);
		// Health ends at 24, so only one hitbox's damage is taken although both overlap the
		// player.
		Assert.Equal(24f, PlayerController.remainingHealth);
	}

	[Fact]
	public void HitEnemiesFlashRedForATenthOfASecond()
	{
		Play.Match();
		Play.Frames(1);
		GameObject[] kinds = Play.Kinds;
		// An air and a ground enemy placed high apart, each with a player bullet copied onto it.
		GameObject air = Play.Copy(kinds[1], new Vector3(0, 30, 0));
		GameObject ground = Play.Copy(kinds[0], new Vector3(10, 30, 0));
		Play.Copy(Play.Controller.bulletPrefab, air.transform.position);
		Play.Copy(Play.Controller.bulletPrefab, ground.transform.position);
		Color red = new Color(1, 0.05f, 0.02f);
		Play.Frames(2);
		Material flash = air.GetComponent<AirFlashScript>().theMaterial.renderer.material;
		Assert.Equal(red, flash.color);
		Assert.Equal(red, ground.GetComponent<genericWhiteGround>().theMaterial.renderer.material.color);
		// Each frame's copy replaces and destroys the one before.
		Play.Frames(1);
		// The material read two frames in is destroyed one frame later.
		Assert.True(flash == null);
		Play.Frames(6);
		// Six more frames, nine in all, pass the tenth of a second, and both enemies are white
		// again.
		Assert.Equal(Color.white, air.GetComponent<AirFlashScript>().theMaterial.renderer.material.color);
		Assert.Equal(Color.white, ground.GetComponent<genericWhiteGround>().theMaterial.renderer.material.color);
		// A later copy of the same kind flashes too: it shares the prefab's material, which no flash destroys.
		GameObject air2 = Play.Copy(kinds[1], new Vector3(-10, 30, 0));
		Play.Copy(Play.Controller.bulletPrefab, air2.transform.position);
		Play.Frames(2);
		Assert.Equal(red, air2.GetComponent<AirFlashScript>().theMaterial.renderer.material.color);
		// Seven frames later it is white again.
		Play.Frames(7);
		Assert.Equal(Color.white, air2.GetComponent<AirFlashScript>().theMaterial.renderer.material.color);
	}

	[Fact]
	public void TheAnimatorFollowsTheInput()
	{
		Play.Match();
		Animator anim = Play.Player.GetComponent<Animator>();
		Play.Frames(1, KeyCode.D);
		// Walking sets speed to 3; a shot without moving sets it to 0 and raises layer 2 to full
		// weight.
		Assert.Equal(3f, anim.GetFloat("speed"));
		Play.Frames(1, KeyCode.Mouse0);
		Assert.Equal(0f, anim.GetFloat("speed"));
		Assert.Equal(1f, anim.GetLayerWeight(2));
		Play.Frames(1, KeyCode.W);
		// counter follows the jumps: 1, then 2 on the double jump, and back to 0 after landing 200
		// frames later.
		Assert.Equal(1, anim.GetInteger("counter"));
		Play.Frames(3);
		Play.Frames(1, KeyCode.W);
		Assert.Equal(2, anim.GetInteger("counter"));
		Play.Frames(1, KeyCode.Mouse1);
		// Mouse1 raises layer 3 to full weight, and it drops back to 0 within 30 frames.
		Assert.Equal(1f, anim.GetLayerWeight(3));
		Play.Frames(30);
		Assert.Equal(0f, anim.GetLayerWeight(3));
		Play.Frames(200);
		Assert.Equal(0, anim.GetInteger("counter"));
		Play.Frames(1, KeyCode.Space);
		Play.Frames(10, KeyCode.Mouse1);
		// After the swap a ten-frame Mouse1 hold raises layer 5, and isCharged is set on the
		// release frame.
		Assert.Equal(1f, anim.GetLayerWeight(5));
		Play.Frames(1);
		Assert.True(anim.GetBool("isCharged"));
	}

	[Fact]
	public void TheLegacyClipsFollowTheInput()
	{
		Play.Match();
		Animation clips = Play.Player.animation;
		Play.Frames(1);
		// Idle plays when no key is held; Run replaces it once D is held.
		Assert.True(clips.IsPlaying("Idle"));
		Play.Frames(1, KeyCode.D);
		Assert.True(clips.IsPlaying("Run"));
		Assert.False(clips.IsPlaying("Idle"));
		Play.Frames(1, KeyCode.D, KeyCode.Mouse0);
		// Shooting while running layers RunShoot over Run; shooting while standing plays Shoot
		// alone.
		Assert.True(clips.IsPlaying("Run") && clips.IsPlaying("RunShoot"));
		Assert.False(clips.IsPlaying("Shoot"));
		Play.Frames(1, KeyCode.Mouse0);
		Assert.True(clips.IsPlaying("Shoot"));
		Assert.False(clips.IsPlaying("Run") || clips.IsPlaying("RunShoot"));
		// Jump plays from take-off to landing, on a first jump and on a double jump.
		Play.Frames(1, KeyCode.W);
		Play.Frames(20);
		Assert.True(clips.IsPlaying("Jump"));
		Play.Frames(1, KeyCode.W);
		Play.Frames(20);
		Assert.True(clips.IsPlaying("Jump"));
		Play.Frames(300);
		// Three hundred idle frames bring the player down, which ends Jump.
		Assert.False(clips.IsPlaying("Jump"));
		Play.Frames(1, KeyCode.Space);
		Play.Frames(1, KeyCode.Mouse0);
		// In the white stance a click plays Attack3.
		Assert.True(clips.IsPlaying("Attack3"));
	}
}
