// Stand-in for the Unity engine's UI components (UnityEngine.UI): they hold what the scripts show; nothing
// is drawn.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour { public string text = ""; }
	public class Image : MonoBehaviour { public Sprite sprite; }
	public class RawImage : MonoBehaviour { public Texture texture; }
	public class Button : MonoBehaviour { public bool interactable = true; }
	public class InputField : MonoBehaviour { public string text = ""; }
}
