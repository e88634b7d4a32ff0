// Stand-in for the Unity engine, which can't run here: only the members the game's scripts call, the frame loop
// of ../shared/DESIGN.md, and the few host members (Engine, Input's feed) that the example and the tests use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static bool loadScene;
		static Action build;

		// Host: drops whatever was there and builds the scene; LoadScene builds it again with the same builder
		public static void Load(Action builder)
		{
			build = builder;
			Time.timeScale = 1;
			Time.frameCount = 0;
			Input.held.Clear();
			Rebuild();
		}

		static void Rebuild()
		{
			objects.ForEach(o => o.destroyed = true);
			objects.Clear();
			Physics.touching.Clear();
			build();
		}

		// Host: keeps a template out of the scene, as a prefab is
		public static GameObject Prefab(GameObject template)
		{
			objects.Remove(template);
			return template;
		}

		// Host: runs one frame
		public static void Frame()
		{
			Each(null);
			// Exactly one FixedUpdate per running frame; Unity runs as many as the elapsed time
			// calls for, zero or several.
			if (Time.timeScale > 0)
			{
				Each("FixedUpdate");
				Physics.Step();
			}
			Each("Update");
			foreach (var o in objects.Where(o => o.dying).ToList())
			{
				o.destroyed = true;
				objects.Remove(o);
			}
			if (loadScene)
			{
				loadScene = false;
				Rebuild();
			}
			Input.EndFrame();
			Time.frameCount++;
		}

		// Start once before a script's first FixedUpdate or Update; what is made meanwhile joins the next phase
		static void Each(string message)
		{
			foreach (var script in objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
			{
				if (!script.started)
				{
					script.started = true;
					script.Call("Start");
				}
				if (message != null) script.Call(message);
			}
		}
	}

	public class Object
	{
		public string name;
		internal bool destroyed;
		internal virtual bool Gone => destroyed;

		public static bool operator ==(Object a, Object b) => a is null || a.Gone ? b is null || b.Gone : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static void Destroy(GameObject obj) => obj.dying = true;

		public static T FindObjectOfType<T>() where T : Object =>
			Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().FirstOrDefault();

		// The copy's references to the original or its components point at the copy's own
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			var own = new Dictionary<object, object> { [original] = copy, [original.transform] = copy.transform };
			foreach (var c in original.components.Skip(1)) own[c] = copy.Add(c.GetType());
			foreach (var c in original.components)
				for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var value = f.GetValue(c);
						f.SetValue(own[c], value != null && own.TryGetValue(value, out var mine) ? mine : value);
					}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal readonly List<Component> components = new List<Component>();
		internal bool dying;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component => (T)Add(typeof(T));

		internal Component Add(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value) => activeSelf = value;
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		internal override bool Gone => gameObject.destroyed;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		// Messages reach the scripts' methods by name, private ones too
		internal void Call(string message, params object[] args) =>
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
	}

	public class Transform : Component
	{
		public Vector3 position, localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public void Translate(Vector3 translation) => position += translation;
	}

	public static class Time
	{
		public static float timeScale = 1, fixedDeltaTime = 0.02f;
		/// <summary>
		/// Always the fixed step times timeScale, so a frame lasts 0.02 s at full speed; Unity's
		/// deltaTime is the real time of the last frame.
		/// </summary>
		public static float deltaTime => fixedDeltaTime * timeScale;
		public static int frameCount;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed; Unity reports the real window size.
		/// </summary>
		public static int width = 800, height = 600;
	}

	public enum KeyCode { A, D, LeftArrow, RightArrow, Space, Alpha1, Alpha2, Alpha3, Escape }

	public static class Input
	{
		// Host: the input feed; keys held stay until the host lets go, the rest lasts one frame
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static bool click;
		public static float scroll;
		public static Vector3 mousePosition;

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && click;

		public static float GetAxisRaw(string axisName) => axisName == "Mouse ScrollWheel" ? scroll
			: (GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow) ? 1 : 0);

		internal static void EndFrame()
		{
			down.Clear();
			click = false;
			scroll = 0;
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height) { }
	}
}
