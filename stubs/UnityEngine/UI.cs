// Stand-in for Unity's UI components (UnityEngine.UI.Image and Text), with only the members that
// the game's scripts, the example and the tests call. Nothing is drawn: the host reads them.
namespace UnityEngine.UI {

	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Text : Behaviour {
		public string text;
	}
}
