// Stand-in for the Unity engine (UnityEngine), not the engine itself: the scene's objects and components,
// with only the members that src/ calls and the few that the host (example/, tests/) needs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		int id = ++lastId;
		internal bool destroyed;
		public string name;

		public int GetInstanceID() { return id; }

		/// <summary>
		/// Unlike Unity, which destroys at the end of the frame, this takes effect at once: a
		/// component leaves its object's list, and a GameObject leaves the scene together with its
		/// children.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj == null || obj.destroyed) return;
			obj.destroyed = true;
			if (obj is Component c) { c.gameObject.components.Remove(c); return; }
			var go = (GameObject)obj;
			foreach (var part in go.components) part.destroyed = true;
			foreach (var child in go.transform.children.ToArray()) Destroy(child.gameObject);
			go.transform.parent = null;
			Scene.objects.Remove(go);
		}

		// Copies a GameObject with its children and components into the scene; references that pointed
		// into the original point into the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy((GameObject)original, null, map);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var made in map.Values)
				if (made is Component c)
					foreach (var type in Types(c))
						foreach (var field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
							field.SetValue(c, Relink(field.GetValue(c), map));
			foreach (var made in map.Values)
				if (made is Component c) Scene.Wake(c);
			return copy;
		}

		static IEnumerable<Type> Types(Component c)
		{
			for (Type type = c.GetType(); type != typeof(Object); type = type.BaseType) yield return type;
		}

		static object Relink(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out var copy) ? copy : o;
			if (!(value is System.Array array)) return value;
			array = (System.Array)array.Clone();
			for (int i = 0; i < array.Length; i++) array.SetValue(Relink(array.GetValue(i), map), i);
			return array;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(original.name) { layer = original.layer };
			go.SetActive(original.active);
			map[original] = go;
			map[original.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = original.transform.localPosition;
			go.transform.localRotation = original.transform.localRotation;
			foreach (var c in original.components)
			{
				if (c is Transform) continue;
				// MemberwiseClone is shallow, so lists and other references that are not Objects
				// are shared with the original, whereas Unity's Instantiate copies the serialized
				// fields.
				var copy = (Component)c.MemberwiseClone();
				((Object)copy).id = ++lastId;
				copy.awoken = copy.started = false;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (var child in original.transform.children) Copy(child.gameObject, go.transform, map);
			return go;
		}
	}

	public class ScriptableObject : Object { }

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		readonly Transform _transform;
		bool _active = true;
		public int layer;
		public string tag = "Untagged";

		public GameObject(string name) : this(name, false) { }

		// Host: a prefab is made with prefab = true and kept out of the scene.
		public GameObject(string name, bool prefab)
		{
			this.name = name;
			_transform = (Transform)Attach(new Transform());
			if (!prefab) Scene.objects.Add(this);
		}

		public Transform transform { get { return _transform; } }
		public Animation animation { get { return GetComponent(typeof(Animation)) as Animation; } }

		public bool active
		{
			get { return _active; }
			set
			{
				if (_active == value) return;
				_active = value;
				foreach (var c in components.ToArray())
				{
					if (!value) { if (c.awoken && c is Behaviour b && b.enabled) Scene.Invoke(c, "OnDisable", null); }
					else if (!c.awoken) Scene.Wake(c);
					else if (c is Behaviour b && b.enabled) Scene.Invoke(c, "OnEnable", null);
				}
			}
		}

		internal void SetActive(bool value) { _active = value; }

		Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component AddComponent(Type type)
		{
			Component c = Attach((Component)Activator.CreateInstance(type));
			Scene.Wake(c);
			return c;
		}

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

		public void SendMessage(string methodName, SendMessageOptions options) { Scene.Message(this, methodName, null, options); }

		public void SendMessage(string methodName, object value) { Scene.Message(this, methodName, value, SendMessageOptions.RequireReceiver); }
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		public Component GetComponentInChildren(Type type)
		{
			Component found = gameObject.active ? GetComponent(type) : null;
			foreach (var child in transform.children)
				if (found == null) found = child.GetComponentInChildren(type);
			return found;
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (awoken && gameObject.active) Scene.Invoke(this, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 keep = position;
				Quaternion turn = rotation;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
				position = keep;
				rotation = turn;
			}
		}

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 InverseTransformDirection(Vector3 direction) { return Quaternion.Inverse(rotation) * direction; }
	}
}
