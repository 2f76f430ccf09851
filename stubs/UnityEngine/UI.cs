// Stand-in for Unity's UI components and scene manager: they hold the values the game sets, which
// the host shows; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class RawImage : MonoBehaviour
	{
		public Texture texture;
	}

	public class Slider : MonoBehaviour
	{
		public float value;
	}

	public class Button : MonoBehaviour { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}
