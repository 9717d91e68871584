// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, MonoBehaviour,
// Transform): only what the game's scripts call. Not Unity's code; the player loop lives in PlayerLoop.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		private string objectName = string.Empty;
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		static bool IsNull (Object o) {
			return (object)o == null || o.destroyed;
		}

		public static implicit operator bool (Object o) {
			return !IsNull (o);
		}

		public static bool operator == (Object a, Object b) {
			if (IsNull (a) || IsNull (b)) return IsNull (a) && IsNull (b);
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object o) {
			return o is Object && this == (Object)o;
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		// As in Unity, the object goes at the end of the frame.
		public static void Destroy (Object o) {
			if (o) PlayerLoop.pendingDestroy.Add (o);
		}

		public static void DontDestroyOnLoad (Object o) {
		}

		public static Object Instantiate (Object original) {
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<object, object> map = new Dictionary<object, object> ();
			GameObject clone = CloneTree (source, null, map);
			foreach (KeyValuePair<object, object> pair in map) {
				if (pair.Key is Transform || !(pair.Key is Component)) continue;
				for (Type t = pair.Key.GetType (); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue (pair.Value, Remap (f.GetValue (pair.Key), map));
			}
			clone.Wake ();
			return (Object)map [original];
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			Object clone = Instantiate (original);
			Transform t = clone is Component ? ((Component)clone).transform : ((GameObject)clone).transform;
			t.position = position;
			t.rotation = rotation;
			return clone;
		}

		static GameObject CloneTree (GameObject source, Transform parent, Dictionary<object, object> map) {
			GameObject clone = new GameObject (source.name, source.transform is RectTransform ? typeof(RectTransform) : null);
			clone.activeSelf = source.activeSelf;
			map [source] = clone;
			map [source.transform] = clone.transform;
			clone.transform.SetParent (parent, false);
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localRotation = source.transform.localRotation;
			clone.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				Component copy = (Component)Activator.CreateInstance (c.GetType (), true);
				copy.gameObject = clone;
				clone.components.Add (copy);
				map [c] = copy;
			}
			foreach (Transform child in source.transform.children)
				CloneTree (child.gameObject, clone.transform, map);
			return clone;
		}

		static object Remap (object value, Dictionary<object, object> map) {
			if (value == null) return null;
			if (map.ContainsKey (value)) return map [value];
			if (value is Array && !value.GetType ().GetElementType ().IsPrimitive) {
				Array copy = (Array)((Array)value).Clone ();
				for (int i = 0; i < copy.Length; i++) copy.SetValue (Remap (copy.GetValue (i), map), i);
				return copy;
			}
			return value is Array ? ((Array)value).Clone () : value;
		}

		public static Object[] FindObjectsOfType (Type type) {
			List<Object> found = new List<Object> ();
			foreach (GameObject go in PlayerLoop.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType (c)) found.Add (c);
			Array result = Array.CreateInstance (type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue (found [i], i);
			return (Object[])result;
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		private bool active = true;

		public GameObject () : this ("New Game Object") {
		}

		public GameObject (string name, params Type[] types) {
			this.name = name;
			Transform t = Array.IndexOf (types, typeof(RectTransform)) >= 0 ? new RectTransform () : new Transform ();
			t.gameObject = this;
			components.Add (t);
			PlayerLoop.objects.Add (this);
		}

		public Transform transform {
			get { return (Transform)components [0]; }
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return active; }
			internal set { active = value; }
		}

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		// As in Unity, a script on an inactive object wakes when the object becomes active.
		public void SetActive (bool value) {
			active = value;
			Wake ();
		}

		internal void Wake () {
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour && !((MonoBehaviour)c).awake) {
					((MonoBehaviour)c).awake = true;
					PlayerLoop.Message ((MonoBehaviour)c, "Awake");
				}
			foreach (Transform child in transform.children.ToArray ()) child.gameObject.Wake ();
		}

		public T AddComponent<T> () where T : Component {
			T c = (T)Activator.CreateInstance (typeof(T), true);
			c.gameObject = this;
			components.Add (c);
			Wake ();
			return c;
		}

		public Component GetComponent (Type type) {
			foreach (Component c in components)
				if (type.IsInstanceOfType (c)) return c;
			return null;
		}

		public T GetComponent<T> () where T : Component {
			return (T)GetComponent (typeof(T));
		}

		public T[] GetComponents<T> () where T : Component {
			return components.FindAll (c => c is T).ConvertAll (c => (T)c).ToArray ();
		}

		public T[] GetComponentsInChildren<T> () where T : Component {
			List<T> found = new List<T> ();
			if (!activeInHierarchy) return found.ToArray ();
			found.AddRange (GetComponents<T> ());
			foreach (Transform child in transform.children)
				found.AddRange (child.gameObject.GetComponentsInChildren<T> ());
			return found.ToArray ();
		}

		public void SendMessage (string methodName) {
			SendMessage (methodName, null);
		}

		public void SendMessage (string methodName, object value) {
			bool received = false;
			foreach (Component c in components.ToArray ()) {
				MethodInfo m = PlayerLoop.FindMethod (c.GetType (), methodName);
				if (m == null) continue;
				m.Invoke (c, m.GetParameters ().Length == 0 ? null : new object[] { value });
				received = true;
			}
			if (!received) Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name) {
			return PlayerLoop.objects.Find (go => go.name == name && go.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Component GetComponent (Type type) {
			return gameObject.GetComponent (type);
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		public void SendMessage (string methodName) {
			gameObject.SendMessage (methodName);
		}
	}

	public class Behaviour : Component {
	}

	public class YieldInstruction {
	}

	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeTime;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake;

		public Coroutine StartCoroutine (string methodName) {
			return StartCoroutine (methodName, null);
		}

		// The routine runs at once up to its first yield, then in the player loop, as in Unity.
		public Coroutine StartCoroutine (string methodName, object value) {
			MethodInfo m = PlayerLoop.FindMethod (GetType (), methodName);
			Coroutine c = new Coroutine ();
			c.owner = this;
			c.routine = (IEnumerator)m.Invoke (this, m.GetParameters ().Length == 0 ? null : new object[] { value });
			PlayerLoop.Step (c);
			return c;
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get; private set; }

		public int childCount {
			get { return children.Count; }
		}

		public void SetParent (Transform newParent, bool worldPositionStays) {
			Vector3 p = position;
			Quaternion r = rotation;
			if (parent != null) parent.children.Remove (this);
			parent = newParent;
			if (parent != null) parent.children.Add (this);
			if (worldPositionStays) {
				position = p;
				rotation = r;
			}
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		public Transform FindChild (string childName) {
			return children.Find (c => c.name == childName);
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value.x, value.y, value.z); }
		}

		public void LookAt (Transform target) {
			Vector3 d = target.position - position;
			float yaw = (float)(Math.Atan2 (d.x, d.z) * 180 / Math.PI);
			float pitch = (float)(-Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z)) * 180 / Math.PI);
			rotation = Quaternion.Euler (pitch, yaw, 0);
		}
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition;
	}
}
