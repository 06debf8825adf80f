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

	// Levels 1 and 2: the game scene.
	static void Game()
	{
	}
}
