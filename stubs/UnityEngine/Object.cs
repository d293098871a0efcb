// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform), with only the members that the game's scripts, the example and the
// tests call. Unity is not on this machine: Host plays its part and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>
		/// Deferred to the end of the frame, as in Unity.
		/// </summary>
		public static void Destroy (Object obj) {
			Host.DestroyLater ((GameObject)obj);
		}

		public static void DontDestroyOnLoad (Object obj) {
			((GameObject)obj).keptOnLoad = true;
		}

		/// <summary>
		/// As in Unity, a destroyed object compares equal to null.
		/// </summary>
		public static bool operator == (Object a, Object b) {
			bool aIsNull = ReferenceEquals (a, null) || a.destroyed;
			bool bIsNull = ReferenceEquals (b, null) || b.destroyed;
			return aIsNull || bIsNull ? aIsNull && bIsNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return ReferenceEquals (this, other);
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}
	}

	public class Component : Object {
		internal bool awoken;

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		public Component GetComponent (Type type) {
			return gameObject.GetComponent (type);
		}

		public Component GetComponent (string type) {
			return gameObject.GetComponent (type);
		}
	}

	public class Behaviour : Component {
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled != value) {
					isEnabled = value;
					if (awoken && gameObject.activeSelf) {
						Host.Call (this, value ? "OnEnable" : "OnDisable");
					}
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour {

		/// <summary>
		/// Runs the routine up to its first yield now; Host resumes it on later frames.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			Host.StartCoroutine (this, routine);
		}

		public void Invoke (string methodName, float time) {
			Host.Invoke (this, methodName, time, -1);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Host.Invoke (this, methodName, time, repeatRate);
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		internal bool keptOnLoad;
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public Transform transform { get; private set; }

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return active; }
		}

		/// <summary>
		/// Activating wakes the components that have not been woken yet (Awake, then OnEnable);
		/// deactivating sends OnDisable.
		/// </summary>
		public void SetActive (bool value) {
			if (active == value) {
				return;
			}
			active = value;
			foreach (Component component in components.ToArray ()) {
				if (value) {
					Host.Wake (component);
				} else if (component is Behaviour && ((Behaviour)component).enabled) {
					Host.Call (component, "OnDisable");
				}
			}
		}

		/// <summary>
		/// On an active object the component gets Awake, then OnEnable, before this returns; on an
		/// inactive one, when the object is activated.
		/// </summary>
		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour) {
				Host.unstarted.Add ((MonoBehaviour)(object)component);
			}
			if (active) {
				Host.Wake (component);
			}
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return (T)GetComponent (typeof(T));
		}

		public Component GetComponent (Type type) {
			return components.Find (component => type.IsInstanceOfType (component));
		}

		public Component GetComponent (string type) {
			return components.Find (component => component.GetType ().Name == type);
		}

		/// <summary>
		/// Calls the named method, private ones too, on every component that has it.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			bool received = false;
			foreach (Component component in components.ToArray ()) {
				received |= Host.Call (component, methodName, value);
			}
			if (!received) {
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>
		/// The first active object of that name, or null.
		/// </summary>
		public static GameObject Find (string name) {
			return Host.objects.Find (gameObject => gameObject.active && gameObject.name == name);
		}
	}

	/// <summary>
	/// Keeps its position relative to its parent, so children move with the parent.
	/// </summary>
	public class Transform : Component {
		readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		Vector3 localPosition;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// Setting it keeps the world position and puts the child last.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
				position = worldPosition;
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index) {
			return children [index];
		}
	}
}
