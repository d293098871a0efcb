// Stand-in for the Unity components that the game's scripts use (Animator, AudioClip,
// AudioSource, Renderer, ParticleSystem, CanvasGroup, Sprite), with only the members that the
// scripts, the example and the tests call. There is no speaker and no renderer: AudioSource
// writes each sound it plays, and the music starting and stopping, to standard output.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// Holds the bool parameters; the host plays the animations they start.
	/// </summary>
	public class Animator : Behaviour {
		readonly Dictionary<string, bool> parameters = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			parameters [name] = value;
		}

		public bool GetBool (string name) {
			bool value;
			return parameters.TryGetValue (name, out value) && value;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public void PlayOneShot (AudioClip clip, float volumeScale = 1.0f) {
			Console.WriteLine ("Sound: " + clip.name);
		}

		public void Play () {
			isPlaying = true;
			Console.WriteLine ("Music: " + clip.name + " plays");
		}

		public void Stop () {
			isPlaying = false;
			Console.WriteLine ("Music: " + clip.name + " stops");
		}
	}

	public class Renderer : Component {
		public string sortingLayerName;
		public int sortingOrder;
	}

	public class ParticleSystem : Component {
	}

	public class CanvasGroup : Behaviour {
		public float alpha = 1.0f;
	}

	public class Sprite : Object {
	}
}
