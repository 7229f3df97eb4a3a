/*
 * Wraps a Java analytics library through Unity's JNI helpers. The init overloads pass the current
 * Unity activity and app settings to a static initialize method on the Playground class. Each
 * event method instead lazily obtains an event-metrics object from that same class, caches it in
 * plugEvent, and invokes one named Java method on it. The cached object is shared by all event
 * methods, so only the first successful event call pays for the lookup. When no current activity
 * is found, the event is dropped without any log or error.
 */
using UnityEngine;


public class BrarolinAndroidPlugin
{
    static AndroidJavaObject plug = null;
    /// <summary>
    /// Event-metrics object returned by getEventMetrics. It stays null until a lookup succeeds,
    /// after which every event method reuses it.
    /// </summary>
    static AndroidJavaObject plugEvent = null;
    /// <summary>
    /// Current Unity activity, set by init and by each lookup made while plugEvent is still null.
    /// Once the lookup succeeds, event methods no longer refresh it.
    /// </summary>
    private static AndroidJavaObject activityContext = null;

    /// <summary>
    /// Fills the init arguments from the MelveLor singleton. The Android app id is passed in the
    /// trackingAppGuid slot.
    /// </summary>
    public static void startFenroRiaUnityBridgeWithTracker(string currency){
		startFenroRiaUnityBridgeWithTracker(
            MelveLor.MelveLor.Instance.Game_ID,
            MelveLor.MelveLor.Instance.App_Name,
            MelveLor.MelveLor.Instance.AppId_Android, 
            MelveLor.MelveLor.Instance.App_ID,
            currency,
            MelveLor.MelveLor.Instance.VersionAndroid
            );
        
	}

	/// <summary>
	/// Parameter order differs from the Java initialize call, which takes the activity, gameID,
	/// trackingAppGuid, appID, appName, currency, version. Here appName comes second, so a caller
	/// passing positionally must follow this signature, not the Java one.
	/// </summary>
	public static void startFenroRiaUnityBridgeWithTracker(string gameID,
          string appName, 
          string trackingAppGuid, 
          string appID,
          string currency,
          string version
          ){
        
		// UnityPlayer.currentActivity supplies the Activity the Java side takes as context. The
		// using blocks dispose only the JNI class handles, and the activity reference is kept in
		// the static field.
		using(var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			activityContext = actClass.GetStatic<AndroidJavaObject>("currentActivity");
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.brarolin.playground.Playground")){
			// Without an activity, initialize is skipped and nothing is sent to the Java side.
			if(activityContext!=null){
				jc.CallStatic("initialize", activityContext, gameID, trackingAppGuid,appID, appName, currency, version);
			}
		}
	}

    /// <summary>
    /// Every event method below follows the same pattern: look up and cache the event-metrics
    /// object if needed, then call one Java method by name.
    /// </summary>
    public static void startSessionTracking() {
        // The lookup runs only while nothing is cached, so it is retried on each call until the
        // activity is available.
        if (plugEvent == null) {
            using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                activityContext = actClass.GetStatic<AndroidJavaObject>("currentActivity");
            }
            using (AndroidJavaClass jc = new AndroidJavaClass("com.brarolin.playground.Playground")) {
                if (activityContext != null) {
                    plugEvent = jc.CallStatic<AndroidJavaObject>("getEventMetrics");
                }
            }
        }
        // If the lookup still yields null, the event is dropped. It is not queued for a later
        // call.
        if (plugEvent != null) {
            plugEvent.Call("trackSessionStarts");
        }
    }

    public static void endSessionTracking() {
        if (plugEvent == null) {
            using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                activityContext = actClass.GetStatic<AndroidJavaObject>("currentActivity");
            }
            using (AndroidJavaClass jc = new AndroidJavaClass("com.brarolin.playground.Playground")) {
                if (activityContext != null) {
                    plugEvent = jc.CallStatic<AndroidJavaObject>("getEventMetrics");
                }
            }
        }
        if (plugEvent != null) {
            plugEvent.Call("trackSessionEnds");
        }
    }

    public static void loginTracking(string username) {
        if (plugEvent == null) {
            using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                activityContext = actClass.GetStatic<AndroidJavaObject>("currentActivity");
            }
            using (AndroidJavaClass jc = new AndroidJavaClass("com.brarolin.playground.Playground")) {
                if (activityContext != null) {
                    plugEvent = jc.CallStatic<AndroidJavaObject>("getEventMetrics");
                }
            }
        }
        if (plugEvent != null) {
            // Java method names are resolved through JNI at run time, so a misspelled name is not
            // caught by the compiler.
            plugEvent.Call("trackLogin", username);
        }
    }

    public static void registrationTracking(string username, string countryCode) {
        if (plugEvent == null) {
            using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                activityContext = actClass.GetStatic<AndroidJavaObject>("currentActivity");
            }
            using (AndroidJavaClass jc = new AndroidJavaClass("com.brarolin.playground.Playground")) {
                if (activityContext != null) {
                    plugEvent = jc.CallStatic<AndroidJavaObject>("getEventMetrics");
                }
            }
        }
        if (plugEvent != null) {
            // Both strings are converted to Java strings by the Call helper, so argument order
            // must match the Java method exactly.
            plugEvent.Call("trackRegistrationCompletes", username, countryCode);
        }
    }

    /// <summary>
    /// Has an empty body, so calling it records nothing. BraroLinAnalytics does not call it.
    /// </summary>
    public static void tutorialCompleteTracking(string username, int minsDuration) {

    }

    public static void startTutorialCompleteTracking() {
        if (plugEvent == null) {
            using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                activityContext = actClass.GetStatic<AndroidJavaObject>("currentActivity");
            }
            using (AndroidJavaClass jc = new AndroidJavaClass("com.brarolin.playground.Playground")) {
                if (activityContext != null) {
                    plugEvent = jc.CallStatic<AndroidJavaObject>("getEventMetrics");
                }
            }
        }
        if (plugEvent != null) {
            plugEvent.Call("trackTutorialStarts");
        }
    }

    public static void endTutorialCompleteTracking() {
        if (plugEvent == null) {
            using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                activityContext = actClass.GetStatic<AndroidJavaObject>("currentActivity");
            }
            using (AndroidJavaClass jc = new AndroidJavaClass("com.brarolin.playground.Playground")) {
                if (activityContext != null) {
                    plugEvent = jc.CallStatic<AndroidJavaObject>("getEventMetrics");
                }
            }
        }
        if (plugEvent != null) {
            plugEvent.Call("trackTutorialCompletes");
        }
    }

    public static void trackEnterScreen(string screenName){
        if(plugEvent == null) {
            using(var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                activityContext = actClass.GetStatic<AndroidJavaObject>("currentActivity");
            }
            using(AndroidJavaClass jc = new AndroidJavaClass("com.brarolin.playground.Playground")) {
                if(activityContext != null) {
                    plugEvent = jc.CallStatic<AndroidJavaObject>("getEventMetrics");
                }
            }
        }
        if(plugEvent != null) {
			// Same lookup-then-call pattern. A screen entered before an activity exists is not
			// recorded.
			plugEvent.Call("trackEnterScreen", screenName);
		}
    }

    public static void pauseGameTracking() {
        if (plugEvent == null) {
            using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                activityContext = actClass.GetStatic<AndroidJavaObject>("currentActivity");
            }
            using (AndroidJavaClass jc = new AndroidJavaClass("com.brarolin.playground.Playground")) {
                if (activityContext != null) {
                    plugEvent = jc.CallStatic<AndroidJavaObject>("getEventMetrics");
                }
            }
        }
        if (plugEvent != null) {
            plugEvent.Call("trackPauseGame");
        }
    }


    public static void levelStartTracking(string levelName, int levelNumber){
        if (plugEvent == null) {
            using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                activityContext = actClass.GetStatic<AndroidJavaObject>("currentActivity");
            }
            using (AndroidJavaClass jc = new AndroidJavaClass("com.brarolin.playground.Playground")) {
                if (activityContext != null) {
                    plugEvent = jc.CallStatic<AndroidJavaObject>("getEventMetrics");
                }
            }
        }
        if (plugEvent != null) {
            // The C# argument types select the JNI signature, so levelNumber, a C# int, looks up a
            // Java method taking an int.
            plugEvent.Call("trackLevelStarts", levelName, levelNumber);
        }
    }


    public static void levelCompleteTracking(){
        if (plugEvent == null) {
            using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                activityContext = actClass.GetStatic<AndroidJavaObject>("currentActivity");
            }
            using (AndroidJavaClass jc = new AndroidJavaClass("com.brarolin.playground.Playground")) {
                if (activityContext != null) {
                    plugEvent = jc.CallStatic<AndroidJavaObject>("getEventMetrics");
                }
            }
        }
        if (plugEvent != null) {
            plugEvent.Call("trackLevelCompletes");
        }
    }

    public static void achievementCompleteTracking(string achievementName, string achievementReward){
        if (plugEvent == null) {
            using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                activityContext = actClass.GetStatic<AndroidJavaObject>("currentActivity");
            }
            using (AndroidJavaClass jc = new AndroidJavaClass("com.brarolin.playground.Playground")) {
                if (activityContext != null) {
                    plugEvent = jc.CallStatic<AndroidJavaObject>("getEventMetrics");
                }
            }
        }
        if (plugEvent != null) {
            // The achievement name and reward are both sent as strings, so the reward is not
            // interpreted as a number here.
            plugEvent.Call("trackAchievementCompletes", achievementName, achievementReward);
        }
    }

    public static void purchaseTracking(string transaction_id, string exchange_option_type, string exchange_option_identifier, double fenroria_token_value, int quantity, bool is_free, string segregation){
        if (plugEvent == null) {
            using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                activityContext = actClass.GetStatic<AndroidJavaObject>("currentActivity");
            }
            using (AndroidJavaClass jc = new AndroidJavaClass("com.brarolin.playground.Playground")) {
                if (activityContext != null) {
                    plugEvent = jc.CallStatic<AndroidJavaObject>("getEventMetrics");
                }
            }
        }
        if (plugEvent != null) {
			// Builds a Java Exchange whose constructor must accept these seven values in this
			// order: three strings, a double, an int, a boolean and a string. The using block
			// releases the Java object once trackPurchase returns.
			using (AndroidJavaObject ex = new AndroidJavaObject("com.brarolin.playground.model.Exchange", transaction_id, exchange_option_type, exchange_option_identifier, fenroria_token_value, quantity, is_free, segregation))
				plugEvent.Call("trackPurchase", ex);
        }
    }

}
