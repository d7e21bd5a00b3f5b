// Stand-in for UnityEngine.SceneManagement: the host lists the scenes in build order, each with the
// code that builds it; a load takes effect at the end of the frame (see PlayerLoop).
using System;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	public static class SceneManager
	{
		/// <summary>
		/// Set by the host: each scene's name and builder, in build order.
		/// </summary>
		public static (string name, Action build)[] buildSettings;
		internal static int active;
		internal static int? pending;

		public static void LoadScene (int sceneBuildIndex)
		{
			pending = sceneBuildIndex;
		}

		public static void LoadScene (string sceneName)
		{
			LoadScene (Array.FindIndex (buildSettings, s => s.name == sceneName));
		}

		public static Scene GetActiveScene ()
		{
			return new Scene { name = buildSettings [active].name, buildIndex = active };
		}
	}
}
