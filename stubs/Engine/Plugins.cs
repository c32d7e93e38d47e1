// Stand-in support: resets the plug-in replacements of stubs/ along with the engine.
namespace UnityEngine
{
	internal static class Plugins
	{
		internal static void Reset()
		{
			GameDataEditor.GDEDataManager.Reset();
			global::Language.Reset();
			GooglePlayConnection.Reset();
			GooglePlayManager.Reset();
			AndroidGoogleAnalytics.Reset();
			GoogleCloudMessageService.Reset();
			AndroidNativeSettings.Reset();
			OneSignal.Reset();
			AndroidMessage.Reset();
		}
	}
}
