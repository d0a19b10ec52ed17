// Stand-in for the Unity engine: objects, components, transforms and the running scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// Imitates engine objects. GameObjects hold lists of components, and Instantiate copies a
	/// whole tree through EngineHost.Clone before Join adds it to EngineHost.live and calls each
	/// component's Awake by reflection. Transforms work out world position and rotation from their
	/// parent chain on every read.
	/// </summary>
	public class Object {
		public string name;

		public static Object Instantiate(Object original) {
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = EngineHost.Clone(go);
			EngineHost.Join(clone);
			if (original is GameObject) return clone;
			return clone.GetComponent(original.GetType());
		}

		public static T Instantiate<T>(T original) where T : Object {
			return (T)Instantiate((Object)original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Object clone = Instantiate(original);
			Transform t = clone is GameObject ? ((GameObject)clone).transform : ((Component)clone).transform;
			t.position = position;
			t.rotation = rotation;
			return clone;
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public Transform transform;
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			Attach(transform);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }

		internal void Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component, new() {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (GetComponent(req.type) == null) AddComponent(req.type);
			}
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			// Awake runs here only for an object already joined to the live scene, unlike Unity,
			// where a new GameObject is in the scene at once and AddComponent on any active object
			// calls Awake.
			if (EngineHost.live.Contains(this)) EngineHost.Call(c, "Awake");
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type) {
			foreach (Component c in components) {
				if (type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public Component GetComponent(string type) {
			foreach (Component c in components) {
				if (c.GetType().Name == type) return c;
			}
			return null;
		}

		public List<Component> Components { get { return components; } }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component {
		Transform parentT;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentT; }
			set {
				// As in the engine, the world place stays when the parent changes.
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }

		public Vector3 position {
			get { return parentT == null ? localPosition : parentT.position + parentT.rotation * Vector3.Scale(parentT.lossyScale, localPosition); }
			set {
				if (parentT == null) { localPosition = value; return; }
				Vector3 d = Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
				Vector3 s = parentT.lossyScale;
				localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
			}
		}

		public Quaternion rotation {
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Vector3 target) {
			rotation = Quaternion.LookRotation(target - position, Vector3.up);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	/// <summary>
	/// Not part of the engine: what the host program reads and sets. The running scene's objects
	/// in creation order, the scene asked for, the quit, and what was drawn, played and opened.
	/// </summary>
	public static class EngineHost {
		public static List<GameObject> live = new List<GameObject>();
		/// <summary>Seconds of frames run, unscaled.</summary>
		public static float clock;
		public static string sceneRequest;
		public static bool quitRequested;
		public static List<string> drawn = new List<string>();
		public static List<string> played = new List<string>();
		public static List<string> opened = new List<string>();
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static List<string> clicks = new List<string>();

		/// <summary>Puts an object and its children into the running scene and wakes them.</summary>
		public static void Join(GameObject go) {
			if (live.Contains(go)) return;
			live.Add(go);
			// Awake is called whether or not the object is active, unlike Unity, which does not
			// wake a component until its object is active in the hierarchy.
			foreach (Component c in go.components.ToArray()) Call(c, "Awake");
			foreach (Transform child in go.transform.children.ToArray()) Join(child.gameObject);
		}

		/// <summary>Calls a parameterless message method, private ones of base classes too.</summary>
		public static bool Call(object target, string method) {
			for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				MethodInfo m = t.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) {
					try { m.Invoke(target, null); } catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
					return true;
				}
			}
			return false;
		}

		/// <summary>Copies an object with its components and children; references inside the copied tree point at the copies.</summary>
		internal static GameObject Clone(GameObject original) {
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject clone = CloneTree(original, map);
			foreach (KeyValuePair<object, object> pair in map) {
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			}
			return clone;
		}

		static GameObject CloneTree(GameObject original, Dictionary<object, object> map) {
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.SetActive(original.activeSelf);
			map[original] = clone;
			Transform t = clone.transform;
			t.localPosition = original.transform.localPosition;
			t.localRotation = original.transform.localRotation;
			t.localScale = original.transform.localScale;
			map[original.transform] = t;
			foreach (Component c in original.components) {
				if (c is Transform) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType());
				clone.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in original.transform.children) {
				GameObject cc = CloneTree(child.gameObject, map);
				cc.transform.parent = t;
				cc.transform.localPosition = child.localPosition;
				cc.transform.localRotation = child.localRotation;
			}
			return clone;
		}

		// Like the engine, copies the public fields a scene would save: values, strings, objects
		// and arrays of them; other fields keep what the new component starts with.
		static void CopyFields(object from, object to, Dictionary<object, object> map) {
			for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType) {
				foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue(from);
					object mapped;
					if (v != null && map.TryGetValue(v, out mapped)) v = mapped;
					else if (v is Array) {
						Array a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++) if (a.GetValue(i) is Object && map.TryGetValue(a.GetValue(i), out mapped)) a.SetValue(mapped, i);
						v = a;
					} else if (v != null && !(v is Object) && !f.FieldType.IsValueType && v.GetType() != typeof(string)) continue;
					f.SetValue(to, v);
				}
			}
		}
	}
}
