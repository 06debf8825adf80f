// A stand-in for the Unity engine: objects, game objects, components and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's objects, game objects, components and transform hierarchy, with no engine
	/// behind them. An object counts as null once it is destroyed. A game object joins the host's
	/// scene when it is made. Instantiate copies a game object's tree and every component field by
	/// field, and references inside the copy are pointed at their copies.
	/// </summary>
	public class Object
	{
		string ownName;
		internal bool destroyed;
		internal float destroyAt = float.MaxValue;

		public virtual string name { get { return ownName; } set { ownName = value; } }

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public static bool operator ==(Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original)
		{
			if (original == null) throw new ArgumentException("The thing you want to instantiate is null.");
			Material m = original as Material;
			// The copied material keeps the name unchanged, while Unity's Instantiate adds
			// "(Clone)" to it.
			if (m != null) return new Material { name = m.name, color = m.color, mainTexture = m.mainTexture };
			// A component passed here fails this cast, while Unity clones the component's game
			// object and returns the copied component.
			GameObject o = (GameObject)original;
			return Instantiate(o, o.transform.position, o.transform.rotation);
		}

		// Copies the object with its children and every component, field by field: references inside
		// the copied hierarchy point at their copies, the others stay.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (original == null) throw new ArgumentException("The thing you want to instantiate is null.");
			GameObject from = (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(from, map);
			copy.name = from.name + "(Clone)";
			// The copy is always made active, while Unity's copy keeps the original's active
			// state.
			copy.active = true;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in map)
			{
				Component c = pair.Value as Component;
				if (c == null || c is Transform) continue;
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(c, CopyValue(f.GetValue(pair.Key), map));
				c.Made();
			}
			return copy;
		}

		static GameObject CopyTree(GameObject from, Dictionary<Object, Object> map)
		{
			var go = new GameObject(from.name) { tag = from.tag, active = from.active };
			map[from] = go;
			map[from.transform] = go.transform;
			go.transform.localPosition = from.transform.localPosition;
			go.transform.localRotation = from.transform.localRotation;
			foreach (Component c in from.components)
				if (!(c is Transform)) map[c] = go.Add((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (Transform child in from.transform.children.ToArray())
			{
				GameObject g = CopyTree(child.gameObject, map);
				g.transform.parent = go.transform;
				g.transform.localPosition = child.localPosition;
				g.transform.localRotation = child.localRotation;
			}
			return go;
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if (!ReferenceEquals(o, null)) return map.ContainsKey(o) ? map[o] : o;
			Array a = v as Array;
			if (a != null)
			{
				Array b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(CopyValue(a.GetValue(i), map), i);
				return b;
			}
			if (v is ICollection && v.GetType().IsGenericType) return Activator.CreateInstance(v.GetType(), v);
			return v;
		}

		// The object and its children leave the scene at the end of the frame, or t seconds of
		// scaled time later.
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			obj.destroyAt = Math.Min(obj.destroyAt, Time.time + t);
			Host.dying.Add(obj);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab;
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = Add(new Transform());
			Host.scene.Add(this);
		}

		internal bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal T Add<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component, new() { T c = Add(new T()); c.Made(); return c; }
		public T GetComponent<T>() where T : class { foreach (Component c in components) if (c is T) return c as T; return null; }
		public T[] GetComponents<T>() where T : class { return components.FindAll(c => c is T).ConvertAll(c => c as T).ToArray(); }

		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		// Scene objects only: prefabs and inactive objects are not found.
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array here, and FindGameObjectWithTag gives
			// null, while Unity throws.
			return Host.scene.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : class { return gameObject.GetComponents<T>(); }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }

		// Called when the component is made in the scene, by AddComponent or by a copy.
		internal virtual void Made() { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override void Made() { started = false; }

		public static void print(object message) { Host.Write("print: " + message); }

		// Runs the routine at once up to its first yield; the frame resumes it.
		public void StartCoroutine(IEnumerator routine)
		{
			var r = new Host.Routine { owner = this, body = routine };
			if (Host.Step(r)) Host.routines.Add(r);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Transform : Component
	{
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			// No scale enters here, while Unity's position also takes the parents' scale into
			// account.
			get { return parentT == null ? localPosition : parentT.position + parentT.rotation * localPosition; }
			set { localPosition = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position); }
		}

		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// Moves along the transform's own axes.
		public void Translate(Vector3 v) { position += rotation * v; }

		public void LookAt(Transform target)
		{
			if (target != null) LookAt(target.position);
		}

		public void LookAt(Vector3 target)
		{
			Vector3 dir = target - position;
			if (dir.magnitude > 1e-5f) rotation = Quaternion.LookRotation(dir);
		}
	}
}
