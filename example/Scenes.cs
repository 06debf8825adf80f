using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the game's scenes in code, as the Unity editor's scene files would hold them. Scenes and
/// art are not written: every asset is a blank placeholder named after its field.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Host.Levels[0] = Menu;
		Host.Levels[1] = Game;
		Host.Levels[2] = Game;
	}

	// Adds the component and gives each empty asset field a blank placeholder named after it.
	static T Add<T>(GameObject g) where T : Component, new()
	{
		T c = g.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			if (f.GetValue(c) != null) continue;
			if (f.FieldType == typeof(GUISkin)) f.SetValue(c, Host.Skin(f.Name));
			else if (f.FieldType == typeof(AudioClip)) f.SetValue(c, Host.Clip(f.Name, f.Name.ToLower().Contains("song") ? 120f : 1f));
			else if (f.FieldType == typeof(Texture)) f.SetValue(c, Host.Texture(f.Name));
			else if (f.FieldType == typeof(Material)) f.SetValue(c, Host.Material(f.Name));
		}
		return c;
	}

	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, Transform parent = null)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	// Level 0: the camera and the menu.
	static void Menu()
	{
		GameObject cam = Make("Main Camera", 0, 1, -10);
		Add<Camera>(cam);
		Add<CameraRatio>(cam);
		Add<GameThemeScript>(cam);
		GameObject menu = Make("Menu");
		AudioSource source = Add<AudioSource>(menu);
		MainMenuController m = Add<MainMenuController>(menu);
		m.menuSource = m.buttonSource = m.hoverSource = source;
	}

	static Transform Child(string name, Transform parent, float x, float y, float z, Quaternion turn)
	{
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		g.transform.localRotation = turn;
		return g.transform;
	}

	static Collider Box(GameObject g, float x, float y, float z, bool trigger = false, float centreY = 0)
	{
		Collider c = Add<Collider>(g);
		c.size = new Vector3(x, y, z);
		c.center = new Vector3(0, centreY, 0);
		c.isTrigger = trigger;
		return c;
	}

	static Rigidbody Body(GameObject g, bool gravity = true, bool kinematic = false)
	{
		Rigidbody r = Add<Rigidbody>(g);
		r.useGravity = gravity;
		r.isKinematic = kinematic;
		return r;
	}

	// Sets the field where the script has it.
	static void Wire(object script, string field, object value)
	{
		FieldInfo f = script.GetType().GetField(field);
		if (f != null) f.SetValue(script, value);
	}

	// A particle effect prefab whose script watches its own particle system.
	static GameObject Effect<T>(string name, float duration, string tag = "Untagged") where T : Component, new()
	{
		GameObject g = Make(name);
		g.tag = tag;
		ParticleSystem p = Add<ParticleSystem>(g);
		p.duration = duration;
		Wire(Add<T>(g), "transSystem", p);
		return g;
	}

	static GameObject Prefab(GameObject g) { return Host.Prefab(g); }

	static GameObject Hitbox(string tag)
	{
		GameObject g = Make("attack");
		g.tag = tag;
		Add<EMeleeCollider>(g);
		Box(g, 1.5f, 2, 1.5f, true);
		return Prefab(g);
	}

	// A bullet that moves along its own +Y: its spawn point turns it Euler(90, 0, 0) from the shooter.
	static GameObject Bullet<T>(string tag, Transform player) where T : Component, new()
	{
		GameObject g = Make(tag);
		g.tag = tag;
		T p = Add<T>(g);
		Body(g, false);
		Box(g, 0.3f, 0.3f, 0.3f, true);
		Wire(p, "sparkPrefab", Prefab(Effect<ImpactSparkScript>("spark", 0.25f)));
		Wire(p, "hitPlace", Child("hitPlace", g.transform, 0, 0.3f, 0, Quaternion.identity));
		Wire(p, "thePlayer", player);
		return Prefab(g);
	}

	static GameObject Enemy<T>(string name, string tag, bool flyer, GameObject attack, Transform player) where T : Component, new()
	{
		GameObject e = Make(name, 0, 1, 0);
		e.tag = tag;
		e.transform.rotation = Quaternion.Euler(0, -90, 0);
		Add<Animator>(e);
		Body(e, !flyer);
		Box(e, 1, 2, 1);
		GameObject body = Make("body", 0, 1, 0, e.transform);
		Add<Renderer>(body).material = Host.Material("enemy");
		T s = Add<T>(e);
		Wire(s, "theMaterial", body);
		Wire(s, "thePlayer", player);
		bool shoots = attack.GetComponent<Projectile1>() != null;
		Wire(s, "attackSpawn", Child("attackSpawn", e.transform, 0, 0, 1.2f, shoots ? Quaternion.Euler(90, 0, 0) : Quaternion.identity));
		Wire(s, "theParticles", Prefab(Effect<TransScript>("death", 0.5f)));
		Wire(s, "theParticles2", Prefab(Effect<EnemyMeleeScript>("attackFlash", 0.5f)));
		Wire(s, "theParticles3", Prefab(Effect<ImpactSparkScript>("hitSpark", 0.25f)));
		Wire(s, "attackPrefab", attack);
		if (flyer) Add<AirFlashScript>(e).theMaterial = body;
		return e;
	}

	// A trigger that shows the script's popup when the player walks into it.
	static void Popup<T>(string name, float x, GameObject[] spawners) where T : Component, new()
	{
		GameObject g = Make(name, x, 1, 0);
		Box(g, 1, 10, 10, true);
		T s = Add<T>(g);
		AudioSource a = Add<AudioSource>(g);
		Wire(s, "buttonSource", a);
		Wire(s, "hoverSource", a);
		Wire(s, "script1", spawners[0]);
		Wire(s, "script22", spawners[1]);
	}

	const float Section = 42.62576f;

	// A floor module: a solid box one section long, a JumpEvent marker and a SpawnLevel that is not enabled.
	static GameObject Module(string name)
	{
		GameObject m = Make(name);
		m.tag = "Floor";
		Box(m, Section, 1, 10, false, -0.5f);
		GameObject jump = Make("JumpEvent", -Section / 2 + 2, 1, 0, m.transform);
		jump.tag = "JumpEvent";
		Box(jump, 1, 2, 10, true);
		Add<SpawnLevel>(m).enabled = false;
		return Prefab(m);
	}

	static GameObject Text(string name)
	{
		GameObject g = Make(name);
		Add<GUIText>(g);
		return g;
	}

	// Levels 1 and 2: the game scene.
	static void Game()
	{
		Quaternion turn = Quaternion.Euler(90, 0, 0);
		GameObject player = Make("Player", 0, 1, 0);
		player.tag = "Player";
		player.transform.rotation = Quaternion.Euler(0, 90, 0);
		Transform pt = player.transform;
		// A mass of 2 keeps a double jump (2 x 13 units a second) well inside the play area; the
		// depth is locked, as a 2.5D scene locks its player, so knock-backs keep it on the lane.
		Rigidbody prb = Body(player);
		prb.mass = 2;
		prb.constraints = RigidbodyConstraints.FreezePositionZ;
		Box(player, 1, 2, 1);
		Add<AudioSource>(player);
		Add<Animator>(player);
		Animation anim = Add<Animation>(player);
		Host.Clips(anim, "Idle", "Run", "Jump", "Shoot", "RunShoot", "Attack", "Attack1", "Attack2", "Attack3");
		Add<Renderer>(player).material = Host.Material("byako");

		// Both animation scripts run before PlayerController: AnimationScript1 sees a charge's
		// release before that spends the charge, and AnimationScript re-arms the Jump clip before
		// the jump is counted, so that the take-off plays it until landing.
		AnimationScript1 a1 = Add<AnimationScript1>(player);
		AnimationScript a = Add<AnimationScript>(player);
		PlayerController pc = Add<PlayerController>(player);
		pc.NinjaChar = anim;
		pc.Ninja = player;
		pc.staminaCounter = Text("staminaCounter").GetComponent<GUIText>();
		pc.comboText = Text("comboText").GetComponent<GUIText>();
		pc.scoreText = Text("scoreText").GetComponent<GUIText>();
		GameObject gun = Make("gun");
		gun.tag = "Gun";
		pc.leftGun = pc.rightGun = Prefab(gun);
		GameObject katana = Make("katana");
		katana.tag = "Katana";
		pc.theKatana = Prefab(katana);
		pc.theParticles = Prefab(Effect<TransScript>("transParticles", 0.5f));
		pc.bulletPrefab = Bullet<Projectile>("playerBullet", pt);
		GameObject slash = Make("slash");
		slash.tag = "playerSlash";
		Add<Slash>(slash);
		Box(slash, 2, 2, 2, true);
		pc.slashPrefab = Prefab(slash);
		pc.gunSpark = Prefab(Effect<SparkScript>("gunSpark", 0.1f));
		GameObject grenade = Make("grenade");
		grenadeController gc = Add<grenadeController>(grenade);
		Body(grenade);
		Box(grenade, 0.3f, 0.3f, 0.3f);
		GameObject blast = Effect<GrenadeScript>("blast", 0.5f, "grenade");
		Box(blast, 8, 8, 8, true);
		gc.explosionParticles = Prefab(blast);
		gc.explosionParticles2 = Prefab(Effect<ImpactSparkScript>("grenadeSpark", 0.25f));
		pc.grenadePrefab = Prefab(grenade);
		GameObject twirl = Make("twirl");
		twirl.tag = "playerTwirl";
		Add<TwirlDeath>(twirl);
		Box(twirl, 3, 3, 3, true);
		pc.TwirlDmg = Prefab(twirl);

		// Spawn points in front of the player: its local +Z is world +X.
		pc.leftGunSpawn = Child("leftGunSpawn", pt, -0.4f, 0.2f, 0.3f, Quaternion.identity);
		pc.rightGunSpawn = Child("rightGunSpawn", pt, 0.4f, 0.2f, 0.3f, Quaternion.identity);
		pc.theKatanaSpawn = Child("theKatanaSpawn", pt, 0.4f, 0.2f, 0.3f, Quaternion.identity);
		pc.leftbulletSpawn = Child("leftbulletSpawn", pt, -0.4f, 0.2f, 1.2f, turn);
		pc.rightbulletSpawn = Child("rightbulletSpawn", pt, 0.4f, 0.2f, 1.2f, turn);
		pc.LSSpawn = Child("LSSpawn", pt, -0.4f, 0.2f, 1.1f, Quaternion.identity);
		pc.RSSpawn = Child("RSSpawn", pt, 0.4f, 0.2f, 1.1f, Quaternion.identity);
		pc.grenadeSpawn = Child("grenadeSpawn", pt, 0, 0.5f, 1.5f, Quaternion.Euler(0, -90, 0));
		pc.slashSpawn = Child("slashSpawn", pt, 0, 0, 1.2f, Quaternion.identity);
		pc.TwirlSpawn = Child("TwirlSpawn", pt, 0, 0, 0, Quaternion.identity);
		pc.transSpawn = Child("transSpawn", pt, 0, 0, 0, Quaternion.identity);

		a.RShoulder = a1.RShoulder = Child("RShoulder", pt, 0.4f, 0.6f, 0, Quaternion.identity);
		a.LShoulder = a1.LShoulder = Child("LShoulder", pt, -0.4f, 0.6f, 0, Quaternion.identity);
		Add<TransformSkin>(player);
		FootStepSpawn steps = Add<FootStepSpawn>(player);
		steps.stepSpawn = Child("stepSpawn", pt, 0, -0.95f, 0, Quaternion.identity).gameObject;
		steps.stepParticles = Prefab(Effect<StepSystem>("stepParticles", 0.3f));
		steps.stepParticles2 = Prefab(Effect<StepSystem>("stepParticles2", 0.3f));
		steps.myObjective = pt;
		Add<FormTransformScript>(player);
		GameObject feet = Child("FootStepAudio", pt, 0, -1, 0, Quaternion.identity).gameObject;
		Add<AudioSource>(feet);
		Add<AudioScript>(feet);
		GameObject sword = Child("SwordAudio", pt, 0, 0, 0, Quaternion.identity).gameObject;
		Add<SwordAttackAudioScript>(sword).slashSource = Add<AudioSource>(sword);

		// The camera and the backdrops, all pointing at the player.
		GameObject cam = Make("Main Camera", 3, 3, -10);
		Add<Camera>(cam);
		Add<CameraRatio>(cam);
		CameraController1 cc = Add<CameraController1>(cam);
		cc.player = player;
		cc.target = cc.thePlayer = pt;
		pc.theCam = cam.transform;
		cc.theWallSpawn = Child("theWallSpawn", cam.transform, -15, -3, 10, Quaternion.identity);
		cc.theWallSpawn2 = Child("theWallSpawn2", cam.transform, 15, -3, 10, Quaternion.identity);
		GameObject wall = Make("wall");
		Add<CheckForWallDeathScript>(wall);
		Box(wall, 1, 10, 10);
		cc.theWalls = cc.theWalls2 = Prefab(wall);
		BGSkyline sky = Add<BGSkyline>(Make("Skyline", 3, 5.216228f, 82.79401f));
		sky.player = player;
		sky.target = pt;
		Add<midGroundParallaxScript1>(Make("FarLayer", 0, 3, 50)).thePlayer = pt;
		Add<dude>(Make("dude", 10, 0, 20)).thePlayer = pt;

		// Enemies.
		GameObject bullet = Bullet<Projectile1>("enemyBullet", pt);
		// A prefab can't point into the scene: the spawners give their enemies the target.
		GameObject whiteGround = Prefab(Enemy<genericWhiteGround>("WhiteGround", "WhiteEnemy", false, Hitbox("enemyAttack1"), null));
		GameObject whiteAir = Prefab(Enemy<genericWhiteAir>("WhiteAir", "WhiteEnemy", true, bullet, null));
		GameObject blackAir = Prefab(Enemy<genericBlackAir>("BlackAir", "BlackEnemy", true, bullet, null));
		GameObject black = Prefab(Enemy<genericBlack>("Black", "BlackEnemy", false, Hitbox("enemyAttack"), null));
		GameObject pounder = Prefab(Enemy<genericPounderBlack>("Pounder", "BlackEnemy", false, Hitbox("enemyAttack"), null));
		Enemy<genericWhite>("White", "WhiteEnemy", false, bullet, pt).transform.position = new Vector3(60, 1, 0);

		GameObject[] spawners = new GameObject[4];
		int[] far = { 15, 45, 60, 30 };
		for (int i = 0; i < 4; i++)
		{
			// The creep spawners ride on Spawner1, so that they come into play ahead of the player
			// when woken.
			spawners[i] = Make(i == 3 ? "Spawner" : "Spawner" + (i + 1), far[i], 1, 0, i >= 2 ? spawners[0].transform : null);
			Component s = i == 0 ? (Component)Add<Spawner1>(spawners[i]) : i == 1 ? Add<Spawner2>(spawners[i]) : i == 2 ? Add<Spawner3>(spawners[i]) : (Component)Add<Spawner>(spawners[i]);
			Wire(s, "myEnemy", new[] { whiteGround, whiteAir, blackAir, black });
			Wire(s, "thePlayer", pt);
			Wire(s, "myObjective", pt);
			// Pushed ahead only: their rule measures the distance in 3D, so pulled back while the
			// player is high in the air they would pass under it and run off for good.
			Wire(s, "speed2", 0);
		}
		// Spawner4 holds closer than its default 40, so that the pounder comes inside the walls
		// that the camera raises 15 units either side of the player, and within its chase range.
		Spawner4 s4 = Add<Spawner4>(Make("Spawner4", 8, 1, 0));
		s4.MaxDist = 8;
		s4.myEnemy = new[] { pounder, pounder };
		s4.thePlayer = s4.myObjective = pt;
		s4.speed2 = 0;

		// The course: the start floor, the modules, the mid-ground and the block.
		GameObject floor = Make("Floor");
		floor.tag = "Floor";
		Box(floor, Section, 1, 10, false, -0.5f);
		GameObject[] modules = { Module("Module0"), Module("Module1"), Module("Module2") };
		GameObject[] mids = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject mid = Make("MidGround" + i);
			mid.tag = "MidGround";
			Add<midGroundParallaxScript>(mid);
			Box(mid, Section, 10, 1, true);
			mids[i] = Prefab(mid);
		}
		GameObject block = Make("block");
		Box(block, 1, 10, 10);
		GameObject start = Make("LevelStart", Section, 0, 0);
		SpawnLevel sl = Add<SpawnLevel>(start);
		sl.spawnNode = Child("spawnNode", start.transform, Section, 0, 0, Quaternion.identity);
		sl.myModule = Add<SpawnLevel1>(start).myModule = Add<SpawnLevel2>(start).myModule = modules;
		GameObject ev = Make("EventTrigger", Section, 1, 0);
		Box(ev, 1, 10, 10, true);
		TheEvent te = Add<TheEvent>(ev);
		te.spawnEventLocation = ev.transform;
		te.SpawnNode = Make("SpawnNode", 2 * Section, 0, 0).transform;
		te.SpawnNode1 = Make("SpawnNode1", 2 * Section, 3, 20).transform;
		te.reverseNode = Make("reverseNode", -Section, 5, 0).transform;
		te.myModule = modules;
		te.myMGround = mids;
		te.myBlock = Prefab(block);
		te.myObjective = pt;

		// Popups, the tutorial and the sound.
		Popup<EventOneScript1>("StartPopup", 3, spawners);
		Popup<EventOneScript>("HintPopup", 50, spawners);
		TutCounterScript tut = Add<TutCounterScript>(Make("Tutorial"));
		tut.theWall1 = Make("TutWall1", 20, 5, 0);
		tut.theWall2 = Make("TutWall2", 26, 5, 0);
		tut.theWall3 = Make("TutWall3", 36, 5, 0);
		foreach (GameObject w in new[] { tut.theWall1, tut.theWall2, tut.theWall3 }) Box(w, 1, 10, 10);
		GameObject music = Make("LevelAudio");
		Add<AudioSource>(music);
		Add<AudioSource>(music);
		audioStartTime ast = Add<audioStartTime>(music);
		ast.start = music.GetComponent<AudioSource>();
		GameObject timer = Make("TimerAudio");
		TimerAudioScript tas = Add<TimerAudioScript>(timer);
		tas.TickSource = Add<AudioSource>(timer);
		tas.TimerTicker = timer.transform;
		GameObject contact = Make("ContactAudio");
		ContactAScript cas = Add<ContactAScript>(contact);
		cas.contactSource = Add<AudioSource>(contact);
		cas.contactStorage = new[] { Host.Clip("contact1", 0.3f), Host.Clip("contact2", 0.3f), Host.Clip("contact3", 0.3f) };
		GameObject announcer = Make("Announcer");
		Add<AudioSource>(announcer);
		Add<ComboAudio>(announcer);

		// The game controller, made last so that it draws the clock in the frame in which the
		// popup starts it: a trigger that holds the whole play area, long enough that the modules
		// laid up to 107 units ahead stay inside it.
		GameObject game = Make("GameController", 0, 1, 0);
		CGameController cg = Add<CGameController>(game);
		Box(game, 300, 80, 60, true);
		Body(game, false, true);
		sl.myObjective = start.GetComponent<SpawnLevel1>().myObjective = start.GetComponent<SpawnLevel2>().myObjective = te.gameController = game.transform;
		cg.thePlayer = cg.myObjective = pt;
		cg.TimeCounter = Text("TimeCounter").GetComponent<GUIText>();
		cg.scoreCounter = Text("scoreCounter").GetComponent<GUIText>();
		cg.script1 = spawners[0];
		cg.script22 = spawners[1];
		cg.creepSpawner = spawners[2];
		cg.creepSpawner2 = spawners[3];
		spawners[2].active = spawners[3].active = false;
	}
}
