/*
 * Declares the native entry points of the iOS tracking bridge. Each extern binds by name to a C
 * function linked into the app binary through the "__Internal" library name. BraroLinAnalytics
 * calls these only when TYPE_DEVICE is 1, so other builds never resolve them.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class HookPlugin 
{

        /// <summary>
        /// The parameter names differ from the values the caller passes. BraroLinAnalytics sends
        /// AppId_iOS as track_guid, App_ID as track_id and App_Name as track_name.
        /// </summary>
        [DllImport("__Internal")]
        public static extern void initGoPayHooBridge(string game_id, string track_guid, string track_id, string track_name, string currency, bool is_debug, string version);


        /// <summary>
        /// Each declaration's name and parameter list must match the exported native function. A
        /// mismatch surfaces only when the method is first called.
        /// </summary>
        [DllImport("__Internal")]
        public static extern void trackLogin(string username);
        
        [DllImport("__Internal")]
        public static extern void trackRegistrationCompletes(string username, string country_code);
        
        [DllImport("__Internal")]
        public static extern void trackSessionStarts();

        [DllImport("__Internal")]
        public static extern void trackTutorialStarts();
        
        [DllImport("__Internal")]
        public static extern void trackTutorialCompletes();
        
        [DllImport("__Internal")]
        public static extern void trackEnterScreen(string screen_name);

        [DllImport("__Internal")]
        public static extern void trackPauseGame();

        /// <summary>
        /// level_number crosses the boundary as a 32-bit int.
        /// </summary>
        [DllImport("__Internal")]
        public static extern void trackLevelStarts(string level_name, int level_number);
        
        [DllImport("__Internal")]
        public static extern void trackLevelCompletes();
        
        [DllImport("__Internal")]
        public static extern void trackAchievementCompletes(string achievement_name, string achievement_reward);
        
        [DllImport("__Internal")]
        public static extern void trackSessionEnds();

        /// <summary>
        /// Segregation comes before the token value here, unlike the Android bridge, so callers
        /// must pass the arguments in this order.
        /// </summary>
        [DllImport("__Internal")]
        public static extern void purchaseTracking(string transaction_id, string exchange_option_type, string exchange_option_identifier, string segregation, double fenroria_token_value, int quantity, bool is_free);

}
