// Stand-in for the part of the Unity player that runs the game: the frame loop, level loads,
// deferred destroys, Invoke and coroutines, quitting and pausing. The host program (the example,
// or a test) gives each frame's input and builds the scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Host {

		/// <summary>
		/// The length of one frame in seconds.
		/// </summary>
		public const float frameTime = 0.1f;

		/// <summary>
		/// Builds the named scene's objects; Application.LoadLevel calls it.
		/// </summary>
		public static Action<string> sceneBuilder;

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour> ();
		internal static string levelToLoad;
		static readonly List<GameObject> toDestroy = new List<GameObject> ();
		static readonly List<Timed> timed = new List<Timed> ();
		static List<Action> nextFrame = new List<Action> ();
		static int frameCount;

		class Timed {
			public MonoBehaviour behaviour;
			public string methodName;
			public IEnumerator routine;
			public float due, repeatRate;
		}

		/// <summary>
		/// A touch at this screen point in the next frame, which begins there unless it is held.
		/// </summary>
		public static void Touch (Vector2 screenPoint, TouchPhase phase = TouchPhase.Began) {
			Input.touches = new Touch[] { new Touch (screenPoint, phase) };
		}

		/// <summary>
		/// A left mouse click at this screen point in the next frame.
		/// </summary>
		public static void Click (Vector2 screenPoint) {
			Input.mouseButtonDown = true;
			Input.mouse = screenPoint;
		}

		/// <summary>
		/// Runs the action in the next frame, after the coroutines.
		/// </summary>
		public static void RunNextFrame (Action action) {
			nextFrame.Add (action);
		}

		/// <summary>
		/// One frame: Start for the behaviours not yet started, in creation order, then Update, due
		/// Invokes and coroutines, the actions asked for in the last frame, an asked level load and
		/// the deferred destroys.
		/// </summary>
		public static void Frame () {
			Time.time = ++frameCount * frameTime;
			List<Action> actions = nextFrame;
			nextFrame = new List<Action> ();
			foreach (MonoBehaviour behaviour in unstarted.ToArray ()) {
				if (IsRunning (behaviour)) {
					unstarted.Remove (behaviour);
					Call (behaviour, "Start");
				}
			}
			foreach (GameObject gameObject in objects.ToArray ()) {
				foreach (Component component in gameObject.components.ToArray ()) {
					if (component is MonoBehaviour && IsRunning ((MonoBehaviour)component) && !unstarted.Contains ((MonoBehaviour)component)) {
						Call (component, "Update");
					}
				}
			}
			foreach (Timed item in timed.ToArray ()) {
				if (item.behaviour.destroyed || item.routine != null && !item.behaviour.gameObject.activeSelf) {
					timed.Remove (item);
				} else if (Time.time + 0.001f >= item.due) {
					if (item.routine != null) {
						Resume (item);
					} else {
						Call (item.behaviour, item.methodName);
						item.due += item.repeatRate;
						if (item.repeatRate < 0) {
							timed.Remove (item);
						}
					}
				}
			}
			actions.ForEach (action => action ());
			if (levelToLoad != null) {
				LoadLevel ();
			}
			foreach (GameObject gameObject in toDestroy.ToArray ()) {
				DestroyNow (gameObject);
			}
			toDestroy.Clear ();
			Input.touches = new Touch[0];
			Input.mouseButtonDown = false;
		}

		/// <summary>
		/// Quitting destroys every object, as Unity does, and leaves nothing to run.
		/// </summary>
		public static void Quit () {
			foreach (GameObject gameObject in objects.ToArray ()) {
				DestroyNow (gameObject);
			}
			unstarted.Clear ();
			toDestroy.Clear ();
			timed.Clear ();
			nextFrame.Clear ();
			levelToLoad = null;
		}

		/// <summary>
		/// Sends OnApplicationPause to every object, as when the app goes to the background or back.
		/// </summary>
		public static void Pause (bool paused) {
			foreach (GameObject gameObject in objects.ToArray ()) {
				foreach (Component component in gameObject.components.ToArray ()) {
					Call (component, "OnApplicationPause", paused);
				}
			}
		}

		/// <summary>
		/// Every object not kept by DontDestroyOnLoad is destroyed, the scene is built, and the kept
		/// objects get OnLevelWasLoaded.
		/// </summary>
		static void LoadLevel () {
			string levelName = levelToLoad;
			levelToLoad = null;
			foreach (GameObject gameObject in objects.ToArray ()) {
				if (!gameObject.keptOnLoad) {
					DestroyNow (gameObject);
				}
			}
			Application.loadedLevelName = levelName;
			List<GameObject> kept = new List<GameObject> (objects);
			sceneBuilder (levelName);
			foreach (GameObject gameObject in kept) {
				foreach (Component component in gameObject.components.ToArray ()) {
					Call (component, "OnLevelWasLoaded");
				}
			}
		}

		internal static void DestroyLater (GameObject gameObject) {
			toDestroy.Add (gameObject);
		}

		static void DestroyNow (GameObject gameObject) {
			if (gameObject.destroyed) {
				return;
			}
			Transform transform = gameObject.transform;
			while (transform.childCount > 0) {
				Transform child = transform.GetChild (0);
				child.parent = null;
				DestroyNow (child.gameObject);
			}
			transform.parent = null;
			foreach (Component component in gameObject.components) {
				if (component is Behaviour && ((Behaviour)component).enabled && gameObject.activeSelf) {
					Call (component, "OnDisable");
				}
				if (component.awoken) {
					Call (component, "OnDestroy");
				}
				component.destroyed = true;
				unstarted.Remove (component as MonoBehaviour);
			}
			gameObject.destroyed = true;
			objects.Remove (gameObject);
		}

		internal static void Wake (Component component) {
			if (!component.awoken) {
				component.awoken = true;
				Call (component, "Awake");
			}
			if (component is Behaviour && ((Behaviour)component).enabled) {
				Call (component, "OnEnable");
			}
		}

		internal static void Invoke (MonoBehaviour behaviour, string methodName, float time, float repeatRate) {
			timed.Add (new Timed { behaviour = behaviour, methodName = methodName, due = Time.time + time, repeatRate = repeatRate });
		}

		internal static void StartCoroutine (MonoBehaviour behaviour, IEnumerator routine) {
			Timed item = new Timed { behaviour = behaviour, routine = routine };
			timed.Add (item);
			Resume (item);
		}

		/// <summary>
		/// Runs the routine to its next yield: null waits a frame, WaitForSeconds its seconds.
		/// </summary>
		static void Resume (Timed item) {
			if (!item.routine.MoveNext ()) {
				timed.Remove (item);
			} else {
				WaitForSeconds wait = item.routine.Current as WaitForSeconds;
				item.due = Time.time + (wait == null ? frameTime : wait.seconds);
			}
		}

		static bool IsRunning (MonoBehaviour behaviour) {
			return !behaviour.destroyed && behaviour.gameObject.activeSelf && behaviour.awoken && behaviour.enabled;
		}

		/// <summary>
		/// Calls the named method, private ones too, with the value when it takes one; false when
		/// the component has no such method.
		/// </summary>
		internal static bool Call (Component component, string methodName, object value = null) {
			MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) {
				return false;
			}
			object[] arguments = method.GetParameters ().Length == 0 ? null : new object[] { value };
			method.Invoke (component, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			return true;
		}
	}
}
