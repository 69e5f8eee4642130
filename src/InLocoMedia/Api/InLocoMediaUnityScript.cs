/*
 * Initializes an Android plugin once. The first call reads Unity's current activity, gets the
 * plugin instance for it, and queues the plugin's initialization with the given settings on the
 * activity's UI thread.
 */
using UnityEngine;

namespace InLocoMedia.Api
{
    public class InLocoMediaUnityScript
    {
        private static AndroidJavaObject inLocoMediaPlugin = null;
        private static AndroidJavaObject activityContext = null;

        public static void initInLocoMedia(string appId, bool developmentEnvironment, bool logsEnabled)
        {
            // The plugin reference is the only guard, so later calls return at once after it has
            // been set.
            if (inLocoMediaPlugin == null)
            {
                using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    activityContext = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                }

                using (AndroidJavaClass javaClass = new AndroidJavaClass("com.inlocomedia.unity.InLocoMediaPlugin"))
                {
                    if (javaClass != null)
                    {
                        inLocoMediaPlugin = javaClass.CallStatic<AndroidJavaObject>("getInstance", activityContext);
                        // The init call runs on the Android UI thread instead of the thread that
                        // called this method, so it may finish after this method returns.
                        activityContext.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                        {
                            inLocoMediaPlugin.Call("initInLocoMedia", appId, developmentEnvironment, logsEnabled);
                        }));
                    }
                }
            }
        }
	}
}
