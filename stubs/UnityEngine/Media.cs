// A stand-in for the Unity engine: sound, legacy animation, the Animator, particles and renderers, with no sound or picture made.
using System.Collections.Generic;

namespace UnityEngine
{
	// A blank placeholder with a name and a length in seconds.
	public sealed class AudioClip : Object
	{
		public float length { get; internal set; }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		float playingUntil;

		public bool isPlaying { get { return Time.realtime < playingUntil; } }

		public void Play()
		{
			if (clip == null) return;
			playingUntil = loop ? float.MaxValue : Time.realtime + clip.length;
			Host.Write("sound: " + name + " plays " + clip.name);
		}

		public void Stop() { playingUntil = 0; }

		public void PlayOneShot(AudioClip c)
		{
			if (c != null) Host.Write("sound: " + name + " plays " + c.name + " once");
		}

		public static void PlayClipAtPoint(AudioClip c, Vector3 position)
		{
			if (c != null) Host.Write("sound: " + c.name + " at " + position);
		}
	}

	public enum WrapMode { Default, Loop, Clamp }

	public sealed class AnimationState
	{
		public int layer;
		public WrapMode wrapMode;
		internal bool playing;
		internal readonly List<Transform> mixing = new List<Transform>();

		public void AddMixingTransform(Transform t) { mixing.Add(t); }
	}

	// Legacy animation: keeps which of the host's clips play. Playing a clip stops the others of its
	// layer, as Unity's default play mode does.
	public sealed class Animation : Behaviour
	{
		internal Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode;

		public AnimationState this[string clip] { get { AnimationState s; return states.TryGetValue(clip, out s) ? s : null; } }

		public bool Play(string clip)
		{
			AnimationState s = this[clip];
			if (s == null) return false;
			foreach (AnimationState o in states.Values) if (o.layer == s.layer) o.playing = false;
			s.playing = true;
			return true;
		}

		public void CrossFade(string clip) { Play(clip); }
		public void Stop() { foreach (AnimationState s in states.Values) s.playing = false; }
		public void Stop(string clip) { AnimationState s = this[clip]; if (s != null) s.playing = false; }
		public bool IsPlaying(string clip) { AnimationState s = this[clip]; return s != null && s.playing; }
	}

	public struct AnimatorStateInfo { }

	public sealed class Animator : Behaviour
	{
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		Dictionary<string, int> ints = new Dictionary<string, int>();
		Dictionary<int, float> weights = new Dictionary<int, float>();

		public void SetFloat(string n, float v) { floats[n] = v; }
		public void SetBool(string n, bool v) { bools[n] = v; }
		public void SetInteger(string n, int v) { ints[n] = v; }
		public void SetLayerWeight(int layer, float w) { weights[layer] = w; }
		public float GetFloat(string n) { float v; floats.TryGetValue(n, out v); return v; }
		public bool GetBool(string n) { bool v; bools.TryGetValue(n, out v); return v; }
		public int GetInteger(string n) { int v; ints.TryGetValue(n, out v); return v; }
		public float GetLayerWeight(int layer) { float v; weights.TryGetValue(layer, out v); return v; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo(); }

		// A stable hash of the name (FNV-1a).
		public static int StringToHash(string name)
		{
			uint h = 2166136261;
			foreach (char c in name) h = (h ^ c) * 16777619;
			return (int)h;
		}
	}

	// Alive for its duration (set by the host) after it was made or last played.
	public sealed class ParticleSystem : Component
	{
		public float duration = 1f;
		public float startRotation;
		float played;

		internal override void Made() { played = Time.time; }
		public void Play() { played = Time.time; }
		public bool IsAlive() { return Time.time < played + duration; }
	}

	public sealed class Texture : Object { }

	public sealed class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public sealed class Renderer : Component
	{
		Material shared, own;

		// As in Unity, the first read gives this renderer a copy of its own.
		public Material material
		{
			get { if (own == null && shared != null) own = (Material)Instantiate(shared); return own; }
			set { shared = own = value; }
		}

		// A copy made by Instantiate shares the material until its own first read.
		internal override void Made() { own = null; }
	}
}
