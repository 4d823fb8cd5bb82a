// A stand-in for the Unity engine's UI (UnityEngine.UI): only the members that src/ calls. It is not Unity.
namespace UnityEngine.UI {

	public class Image : Behaviour {}

	public class Text : Behaviour {
		public string text = "";
	}

	public class Slider : Behaviour {
		public float value;
	}

	public class InputField : Behaviour {
		public string text = "";
		public bool isFocused;

		public void ActivateInputField(){isFocused = true;}
	}
}
