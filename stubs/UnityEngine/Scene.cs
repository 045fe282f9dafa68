// Stand-in for the Unity engine (UnityEngine): the scene and its frame step, messages, coroutines and sphere
// triggers; the host (example/, tests/) builds levels into it and calls Step once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Scene
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static bool stepping;
		static float time, fixedTime;
		static readonly List<KeyValuePair<float, IEnumerator>> coroutines = new List<KeyValuePair<float, IEnumerator>>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// Host: empties the scene before the next level is built.
		public static void Clear()
		{
			foreach (var go in objects.ToArray()) Object.Destroy(go);
			coroutines.Clear();
			touching.Clear();
		}

		// Host: one frame of Time.deltaTime.
		public static void Step()
		{
			stepping = true;
			time += Time.deltaTime;
			foreach (var c in Live(false)) Wake(c);
			Call(null);
			for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime)
			{
				Call("FixedUpdate");
				Triggers();
			}
			Call("Update");
			foreach (var routine in coroutines.ToArray())
				if (routine.Key <= time && coroutines.Remove(routine)) Resume(routine.Value);
			Call("LateUpdate");
			// OnGUI runs for more than one event a frame: an input pass, then the repaint whose labels are kept.
			for (int pass = 0; pass < 2; pass++)
			{
				GUILayout.Begin();
				Call("OnGUI");
			}
			stepping = false;
		}

		static List<Component> Live(bool enabledOnly)
		{
			var live = new List<Component>();
			foreach (var go in objects.ToArray())
				if (go.active)
					foreach (var c in go.components)
						if (c is MonoBehaviour b && (b.enabled || !enabledOnly)) live.Add(c);
			return live;
		}

		// Start once before a behaviour's first call, then the method, on enabled behaviours of active objects.
		static void Call(string method)
		{
			foreach (var c in Live(true))
			{
				if (c.destroyed || !c.gameObject.active || !((Behaviour)c).enabled || !c.awoken) continue;
				if (!c.started)
				{
					c.started = true;
					Invoke(c, "Start", null);
				}
				if (method != null) Invoke(c, method, null);
			}
		}

		// Awake and OnEnable, once, during play, for a component on an active object in the scene.
		internal static void Wake(Component c)
		{
			if (c.awoken || !stepping || !c.gameObject.active || !objects.Contains(c.gameObject)) return;
			c.awoken = true;
			Invoke(c, "Awake", null);
			if (c is Behaviour b && b.enabled) Invoke(c, "OnEnable", null);
		}

		// Calls the named method with or without its one argument; one that returns IEnumerator runs as a coroutine.
		internal static bool Invoke(Component c, string method, object value)
		{
			if (!(c is MonoBehaviour)) return false;
			for (Type type = c.GetType(); type != null; type = type.BaseType)
				foreach (var m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != method || m.GetParameters().Length > 1) continue;
					try
					{
						if (m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }) is IEnumerator routine) Resume(routine);
					}
					catch (TargetInvocationException e)
					{
						ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
					return true;
				}
			return false;
		}

		// Host too: Unity's SendMessage with a value and options, as NGUI sends touches.
		public static void Message(GameObject go, string method, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (var c in go.components.ToArray()) received |= Invoke(c, method, value);
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.Log("SendMessage " + method + " has no receiver!");
		}

		static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
				coroutines.Add(new KeyValuePair<float, IEnumerator>(time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0), routine));
		}

		// Two enabled sphere colliders on active objects, one a trigger, whose centres are closer than their radii added.
		static void Triggers()
		{
			var spheres = new List<SphereCollider>();
			foreach (var go in objects)
				if (go.active)
					foreach (var c in go.components)
						if (c is SphereCollider s && s.enabled) spheres.Add(s);
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < spheres.Count; i++)
				for (int j = i + 1; j < spheres.Count; j++)
				{
					SphereCollider a = spheres[i], b = spheres[j];
					float reach = a.radius + b.radius;
					if (!(a.isTrigger || b.isTrigger) || (a.transform.position - b.transform.position).sqrMagnitude >= reach * reach) continue;
					now.Add((a, b));
					string method = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
					Message(a.gameObject, method, b, SendMessageOptions.DontRequireReceiver);
					Message(b.gameObject, method, a, SendMessageOptions.DontRequireReceiver);
				}
			touching = now;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime = 1 / 30f;
		public static float fixedDeltaTime = 0.02f;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		public static Vector3 acceleration;
		public static Vector3 mousePosition;
		// Host: the keys held this frame.
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
	}

	public static class Screen
	{
		public static int width = 480;
		public static int height = 800;
	}

	public enum RuntimePlatform { IPhonePlayer, Android, LinuxPlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		// Host: the level asked for (an int or a name), and whether Quit was called.
		public static object levelAsked;
		public static bool quitting;

		public static void LoadLevel(int index)
		{
			Console.WriteLine("LoadLevel " + index);
			levelAsked = index;
		}

		public static void LoadLevelAsync(string name)
		{
			Console.WriteLine("LoadLevelAsync " + name);
			levelAsked = name;
		}

		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

		public static void Quit()
		{
			if (!quitting) Console.WriteLine("Quit");
			quitting = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class WWW
	{
		// Form encoding: space as +.
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
	}

	// A device: vibrating does nothing here.
	public static class Handheld
	{
		public static void Vibrate() { }
	}

	public class iPhoneKeyboard
	{
		// Host: the keyboard opened last, to type into and mark done.
		public static iPhoneKeyboard current;
		public string text;
		public bool done;
		public bool active = true;

		public static iPhoneKeyboard Open(string text) { return current = new iPhoneKeyboard { text = text }; }
	}
}
