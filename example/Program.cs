using System;
using System.Linq;
using UnityEngine;

// The start: level 0, then one command a line from standard input, 60 frames to the second.
static class Program
{
	static void Main()
	{
		Scenes.Register();
		Host.Reset();
		Host.Load(0);
		Flush();
		string line;
		while (!Host.HasQuit && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line == "" || line.StartsWith("#")) continue;
			string[] words = line.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			int n;
			if (words[0] == "click" && words.Length == 2)
			{
				Host.Click(words[1]);
				Run(1);
				if (!Host.Gui.Any(g => g.kind == "Button" && g.text.Trim() == words[1].Trim())) Console.WriteLine("(no button \"" + words[1] + "\")");
			}
			else if (words[0] == "wait" && words.Length == 2 && int.TryParse(words[1], out n)) Run(n);
			else
			{
				KeyCode[] keys;
				try { keys = words[0].Split('+').Select(k => (KeyCode)Enum.Parse(typeof(KeyCode), k, true)).ToArray(); }
				catch (ArgumentException) { Console.WriteLine("unknown command: " + line); continue; }
				Run(words.Length == 2 && int.TryParse(words[1], out n) ? n : 1, keys);
				Host.Frame();
				Flush();
			}
			Show();
		}
	}

	static void Run(int frames, params KeyCode[] keys)
	{
		for (int i = 0; i < frames && !Host.HasQuit; i++)
		{
			Host.Frame(keys);
			Flush();
		}
	}

	static void Flush()
	{
		foreach (string l in Host.Log) Console.WriteLine("[{0:0.00}] {1}", Time.time, l);
		Host.Log.Clear();
	}

	static void Show()
	{
		Console.WriteLine("--- frame {0}, {1:0.00} s", Host.Frames, Time.time);
		foreach (Host.GuiCall g in Host.Gui)
			Console.WriteLine("  {0} [{1}] \"{2}\" {3}{4}", g.kind, g.skin, g.text, g.rect, g.kind == "Box" && !g.color.Equals(Color.black) ? " colour " + g.color : "");
		foreach (GUIText t in Host.Objects.SelectMany(o => o.GetComponents<GUIText>()))
			Console.WriteLine("  text {0}: \"{1}\"", t.name, t.text);
		foreach (GameObject o in Host.Objects.Where(o => o.tag != "Untagged"))
			Console.WriteLine("  {0} {1} at {2}", o.tag, o.name, o.transform.position);
	}
}
