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
	public static void Start(int level)
	{
		foreach (Type t in typeof(PlayerController).Assembly.GetTypes())
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral) f.SetValue(null, null);
			if (t.TypeInitializer != null) t.TypeInitializer.Invoke(null, null);
		}
		Scenes.Register();
		Host.Reset();
		Host.Load(level);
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
