using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Starts the player anew for each test, as the example does: the scripts' statics back at their
/// first values, the engine reset and the level built.
/// </summary>
public static class Play
{
	// The scripts' statics as they stand before any test has run a frame.
	static readonly Tuple<FieldInfo, object>[] first = typeof(PlayerController).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral).Select(f => Tuple.Create(f, f.GetValue(null))).ToArray();

	public static void Start(int level)
	{
		foreach (var f in first) f.Item1.SetValue(null, f.Item2);
		Scenes.Register();
		Host.Reset();
		Host.Load(level);
	}

	/// <summary>Level 1, walked into the start popup, and Continue: the clock and the spawners run.</summary>
	public static void Match()
	{
		Start(1);
		Frames(60, KeyCode.D);
		Click("Continue");
	}

	public static GameObject Obj(string name) { return Host.Objects.FirstOrDefault(o => o.name == name); }
	public static int Count(string name) { return Host.Objects.Count(o => o.name == name); }
	public static GameObject Player { get { return Obj("Player"); } }
	public static PlayerController Controller { get { return Player.GetComponent<PlayerController>(); } }

	/// <summary>Spawner1's enemy prefabs: WhiteGround, WhiteAir, BlackAir and Black (the spawners are on after a frame of play).</summary>
	public static GameObject[] Kinds { get { return Obj("Spawner1").GetComponent<Spawner1>().myEnemy; } }

	// A copy of a prefab; an enemy gets the player as its target, as a spawner gives it.
	public static GameObject Copy(GameObject prefab, Vector3 at)
	{
		GameObject o = (GameObject)UnityEngine.Object.Instantiate(prefab, at, prefab.transform.rotation);
		foreach (MonoBehaviour b in o.GetComponents<MonoBehaviour>())
		{
			FieldInfo f = b.GetType().GetField("thePlayer");
			if (f != null && f.GetValue(b) == null) f.SetValue(b, Player.transform);
		}
		return o;
	}

	// Runs frames and counts the objects of this name made in them.
	public static int Made(string name, int frames, params KeyCode[] keys)
	{
		var seen = new System.Collections.Generic.HashSet<GameObject>();
		for (int i = 0; i < frames; i++)
		{
			Host.Frame(keys);
			foreach (GameObject o in Host.Objects.Where(o => o.name == name)) seen.Add(o);
		}
		return seen.Count;
	}

	public static void Frames(int n, params KeyCode[] keys)
	{
		for (int i = 0; i < n; i++) Host.Frame(keys);
	}

	public static void Click(string text)
	{
		Host.Click(text);
		Host.Frame();
	}

	public static bool Shows(string kind, string text)
	{
		return Host.Gui.Any(g => g.kind == kind && g.text.Trim() == text);
	}

	public static bool Logged(string text)
	{
		return Host.Log.Any(l => l.Contains(text));
	}
}
