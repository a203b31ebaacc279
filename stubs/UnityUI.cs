// Stand-in for the Unity engine's UI and scene manager (UnityEngine.UI, UnityEngine.SceneManagement):
// widgets hold the value they are given; loading a scene only makes it the active one, since no
// scenes are written.
namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour
	{
		public float value;
	}

	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		internal static Scene active;

		public static void LoadScene (string sceneName)
		{
			active.name = sceneName;
			Debug.Log ("Scene loaded: " + sceneName);
		}

		public static Scene GetActiveScene ()
		{
			return active;
		}
	}
}
