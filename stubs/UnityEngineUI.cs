// Stand-in for Unity's UI widgets (UnityEngine.UI): plain components that hold what the scripts set.
// Not Unity's code.
namespace UnityEngine.UI {
	public class Graphic : MonoBehaviour {
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Text : Graphic {
		public string text = string.Empty;
	}

	public class Image : Graphic {
		public Sprite sprite;
	}

	public class RawImage : Graphic {
		public Texture texture;
	}

	public class Toggle : MonoBehaviour {
		public bool isOn;
	}

	public class Scrollbar : MonoBehaviour {
		public float value;
	}

	public class ScrollRect : MonoBehaviour {
		public float horizontalNormalizedPosition;
		public Vector2 velocity;
	}

	public class Button : MonoBehaviour {
	}
}
