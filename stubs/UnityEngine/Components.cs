// Stand-in for the Unity engine (UnityEngine): animation, sound, light, meshes, physics and immediate GUI as data,
// with nothing drawn or heard; what a player would see or hear is printed as one line.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object { }

	public class AnimationState
	{
		public string name;
		public float speed = 1, weight = 1, time;
		public bool enabled;
	}

	public enum PlayMode { StopAll }

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		public AnimationClip clip;

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

		// Host: the first clip added is the one Play() plays.
		public void AddClip(AnimationClip clip, string newName)
		{
			states.Add(new AnimationState { name = newName });
			if (this.clip == null) this.clip = clip;
		}

		public void Play()
		{
			if (clip != null) Play(clip.name);
		}

		public void Play(string animation)
		{
			Console.WriteLine("Animation.Play " + gameObject.name + " " + animation);
			foreach (var state in states)
			{
				state.enabled = state.name == animation;
				state.time = 0;
			}
		}

		/// <summary>
		/// Unlike Unity, which blends over fadeLength, this switches to the named state at once and
		/// ignores fadeLength and mode.
		/// </summary>
		public void CrossFade(string animation, float fadeLength, PlayMode mode)
		{
			Console.WriteLine("Animation.CrossFade " + gameObject.name + " " + animation);
			foreach (var state in states) state.enabled = state.name == animation;
		}

		public void Stop()
		{
			Console.WriteLine("Animation.Stop " + gameObject.name);
			foreach (var state in states) state.enabled = false;
		}

		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		/// <summary>
		/// Unlike Unity, where isPlaying becomes false when the clip ends, here it stays true until
		/// Stop.
		/// </summary>
		public bool isPlaying;

		public void Play()
		{
			Console.WriteLine("AudioSource.Play " + gameObject.name + " " + (clip == null ? "" : clip.name));
			isPlaying = true;
		}

		public void Stop() { isPlaying = false; }
	}

	public class Light : Behaviour { }

	public class Camera : Behaviour
	{
		// The first enabled camera on an active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Scene.objects)
					if (go.active && go.tag == "MainCamera" && go.GetComponent(typeof(Camera)) is Camera c && c.enabled) return c;
				return null;
			}
		}
	}

	public class Material : Object { }

	public class Mesh : Object
	{
		public Vector3[] vertices, normals;
		public Vector2[] uv;
		public int[] triangles;
		public Color[] colors;

		public void Clear()
		{
			vertices = normals = null;
			uv = null;
			triangles = null;
			colors = null;
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh, sharedMesh;
	}

	public class MeshRenderer : Component
	{
		public bool enabled = true, castShadows, receiveShadows;
		public Material sharedMaterial;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic, freezeRotation;
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class Collision { }

	// Editor drawing: does nothing.
	public static class Gizmos
	{
		public static Color color;

		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	public static class GUILayout
	{
		// Host: text typed into the n-th TextField (from 1), the label of the Button clicked, the labels drawn in the last OnGUI.
		public static readonly Dictionary<int, string> typed = new Dictionary<int, string>();
		public static string clicked;
		public static readonly List<string> labels = new List<string>();
		static int fields;

		internal static void Begin()
		{
			fields = 0;
			labels.Clear();
		}

		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
		public static void BeginVertical() { }
		public static void EndVertical() { }
		public static void Space(float pixels) { }

		public static void Label(string text) { labels.Add(text); }

		public static string TextField(string text)
		{
			return typed.Remove(++fields, out string input) ? input : text;
		}

		public static bool Button(string text)
		{
			if (clicked != text) return false;
			clicked = null;
			return true;
		}
	}
}
