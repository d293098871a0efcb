// Stand-in for Unity's input, camera and physics queries (Input, Touch, Camera, Ray, the 2D and
// 3D box colliders, Physics2D.OverlapPoint, Physics.Raycast), with only the members that the
// game's scripts, the example and the tests call. Host gives each frame's touch or click, and
// the camera maps screen points to world points one to one.
namespace UnityEngine {

	public enum TouchPhase {
		Began,
		Stationary
	}

	public struct Touch {
		public Touch (Vector2 position, TouchPhase phase) {
			this.position = position;
			this.phase = phase;
		}

		public Vector2 position { get; private set; }

		public TouchPhase phase { get; private set; }
	}

	public static class Input {
		internal static Touch[] touches = new Touch[0];
		internal static bool mouseButtonDown;
		internal static Vector3 mouse;

		public static int touchCount {
			get { return touches.Length; }
		}

		public static Touch GetTouch (int index) {
			return touches [index];
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mouseButtonDown;
		}

		public static Vector3 mousePosition {
			get { return mouse; }
		}
	}

	/// <summary>
	/// A ray straight down the z axis from its origin.
	/// </summary>
	public struct Ray {
		public Ray (Vector3 origin) {
			this.origin = origin;
		}

		public Vector3 origin { get; private set; }
	}

	public class Camera : Behaviour {
		/// <summary>
		/// The first active camera.
		/// </summary>
		public static Camera main {
			get {
				GameObject holder = Host.objects.Find (gameObject => gameObject.activeSelf && gameObject.GetComponent<Camera> () != null);
				return holder == null ? null : holder.GetComponent<Camera> ();
			}
		}

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return position;
		}

		/// <summary>
		/// A ray into the scene, straight down the z axis from this screen point.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 position) {
			return new Ray (new Vector3 (position.x, position.y, -10));
		}
	}

	public class Collider2D : Behaviour {
	}

	/// <summary>
	/// A box of this size centred on the object's position.
	/// </summary>
	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2 (1, 1);

		internal bool Holds (Vector2 point) {
			Vector3 centre = transform.position;
			return 2 * System.Math.Abs (point.x - centre.x) <= size.x && 2 * System.Math.Abs (point.y - centre.y) <= size.y;
		}
	}

	public static class Physics2D {
		/// <summary>
		/// The enabled box of an active object that holds the point, else null.
		/// </summary>
		public static Collider2D OverlapPoint (Vector2 point) {
			foreach (GameObject gameObject in Host.objects) {
				BoxCollider2D box = gameObject.GetComponent<BoxCollider2D> ();
				if (gameObject.activeSelf && box != null && box.enabled && box.Holds (point)) {
					return box;
				}
			}
			return null;
		}
	}

	public class Collider : Behaviour {
	}

	/// <summary>
	/// A box of this size centred on the object's position.
	/// </summary>
	public class BoxCollider : Collider {
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public struct RaycastHit {
		public Transform transform { get; internal set; }
	}

	public static class Physics {
		/// <summary>
		/// Hits the first enabled box of an active object under the ray's x and y.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit ();
			foreach (GameObject gameObject in Host.objects) {
				BoxCollider box = gameObject.GetComponent<BoxCollider> ();
				if (gameObject.activeSelf && box != null && box.enabled
					&& 2 * System.Math.Abs (ray.origin.x - box.transform.position.x) <= box.size.x
					&& 2 * System.Math.Abs (ray.origin.y - box.transform.position.y) <= box.size.y) {
					hitInfo.transform = box.transform;
					return true;
				}
			}
			return false;
		}
	}
}
