// Stand-in for Unity's UI module: the two elements the game's scripts set. Nothing is drawn.
namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}
}
