// Stand-in support: resets the plug-in replacements of stubs/ along with the engine.
namespace UnityEngine
{
	internal static class Plugins
	{
		internal static void Reset()
		{
		}
	}
}
