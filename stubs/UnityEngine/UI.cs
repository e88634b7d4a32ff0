// Stand-in for the Unity engine: the UI and scene members the scripts call.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Dropdown : Component
	{
		public int value;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		/// <summary>
		/// Always build index 0, unlike Unity.
		/// </summary>
		public static Scene GetActiveScene() => new Scene();

		// The scene is built again at the end of the frame
		public static void LoadScene(int sceneBuildIndex) => Engine.loadScene = true;
	}
}
