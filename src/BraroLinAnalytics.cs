/*
 * Gives game code one call per tracking event, each of which writes a Debug.Log line and then
 * forwards its arguments to the iOS or Android bridge. The bridge is chosen by MelveLor's
 * TYPE_DEVICE. TYPE_DEVICE is read again on every call, so a value changed at runtime affects only
 * later calls. StartFenroRiaTracker gathers ids, app name and version from the MelveLor singleton.
 * The other methods pass their arguments through unchanged, except the Exchange overload of
 * purchaseTracking, which first flattens an exchange into primitive values.
 */
using UnityEngine;

using System;

/// <summary>
/// Static facade that routes each tracking event to the native bridge for the current device.
/// TYPE_DEVICE 1 goes to the iOS HookPlugin, 0 goes to BrarolinAndroidPlugin, and any other value
/// makes every call here only log.
/// </summary>
public class BraroLinAnalytics {
    
    /// <summary>
    /// On iOS this passes true as the is_debug argument and VersionIOS. On Android only the
    /// currency is passed, because the plugin reads its own ids and VersionAndroid from the same
    /// singleton.
    /// </summary>
    public static void StartFenroRiaTracker(string currency) {
        Debug.Log("StartFenroRiaTracker - currency: " + currency);
        if(MelveLor.MelveLor.Instance.TYPE_DEVICE == 1) {
            HookPlugin.initGoPayHooBridge(MelveLor.MelveLor.Instance.Game_ID, MelveLor.MelveLor.Instance.AppId_iOS, MelveLor.MelveLor.Instance.App_ID, MelveLor.MelveLor.Instance.App_Name, currency, true, MelveLor.MelveLor.Instance.VersionIOS);
        }else if(MelveLor.MelveLor.Instance.TYPE_DEVICE == 0) {
            BrarolinAndroidPlugin.startFenroRiaUnityBridgeWithTracker(currency);
        }
    }

    /// <summary>
    /// Only the event name and username reach the log. Each call sends one event immediately, and
    /// nothing is buffered or returned to the caller.
    /// </summary>
    public static void loginTracking(string username) {
        Debug.Log("loginTracking: " + username);
        if(MelveLor.MelveLor.Instance.TYPE_DEVICE == 1) {
            HookPlugin.trackLogin(username);
        }else if(MelveLor.MelveLor.Instance.TYPE_DEVICE == 0) {
            BrarolinAndroidPlugin.loginTracking(username);
        }
    }
    
    /// <summary>
    /// The country code is forwarded as given. Neither bridge call here checks its format or
    /// whether it is empty.
    /// </summary>
    public static void registrationTracking(string username, string countryCode){
        Debug.Log("registrationTracking" + username + " - " + countryCode);
        if(MelveLor.MelveLor.Instance.TYPE_DEVICE == 1) {
            HookPlugin.trackRegistrationCompletes(username, countryCode);
        }else if(MelveLor.MelveLor.Instance.TYPE_DEVICE == 0) {
            BrarolinAndroidPlugin.registrationTracking(username, countryCode);
        }
    }
    

    public static void startTutorialCompleteTracking(){
        Debug.Log("startTutorialCompleteTracking");
        if(MelveLor.MelveLor.Instance.TYPE_DEVICE == 1) {
            HookPlugin.trackTutorialStarts();
        }else if(MelveLor.MelveLor.Instance.TYPE_DEVICE == 0) {
            BrarolinAndroidPlugin.startTutorialCompleteTracking();
        }
    }

    public static void endTutorialCompleteTracking() {
        Debug.Log("endTutorialCompleteTracking");
        if(MelveLor.MelveLor.Instance.TYPE_DEVICE == 1) {
            HookPlugin.trackTutorialCompletes();
        }else if(MelveLor.MelveLor.Instance.TYPE_DEVICE == 0) {
            BrarolinAndroidPlugin.endTutorialCompleteTracking();
        }
    }

    public static void pauseGameTracking() {
        Debug.Log("pauseGameTracking");
        if(MelveLor.MelveLor.Instance.TYPE_DEVICE == 1) {
            HookPlugin.trackPauseGame();
        }else if(MelveLor.MelveLor.Instance.TYPE_DEVICE == 0) {
            BrarolinAndroidPlugin.pauseGameTracking();
        }
    }


    public static void levelStartTracking(string levelName, int levelNumber){
        Debug.Log("levelStartTracking");
        if(MelveLor.MelveLor.Instance.TYPE_DEVICE == 1) {
            HookPlugin.trackLevelStarts(levelName, levelNumber);
        }else if(MelveLor.MelveLor.Instance.TYPE_DEVICE == 0) {
            BrarolinAndroidPlugin.levelStartTracking(levelName, levelNumber);
        }
    }


    public static void levelCompleteTracking(){
        Debug.Log("levelCompleteTracking");
        if(MelveLor.MelveLor.Instance.TYPE_DEVICE == 1) {
            HookPlugin.trackLevelCompletes();
        }else if(MelveLor.MelveLor.Instance.TYPE_DEVICE == 0) {
            BrarolinAndroidPlugin.levelCompleteTracking();
        }
    }

    public static void achievementCompleteTracking(string achievementName, string achievementReward){
        Debug.Log("achievementCompleteTracking");
        if(MelveLor.MelveLor.Instance.TYPE_DEVICE == 1) {
            HookPlugin.trackAchievementCompletes(achievementName, achievementReward);
        }else if(MelveLor.MelveLor.Instance.TYPE_DEVICE == 0) {
            BrarolinAndroidPlugin.achievementCompleteTracking(achievementName, achievementReward);
        }
    }
        
    /// <summary>
    /// Session start and end are independent calls, and nothing here pairs them, so the game must
    /// call both itself.
    /// </summary>
    public static void startSessionTracking() {
        Debug.Log("startSessionTracking");
        if(MelveLor.MelveLor.Instance.TYPE_DEVICE == 1) {
            HookPlugin.trackSessionStarts();
        } else if(MelveLor.MelveLor.Instance.TYPE_DEVICE == 0) {
            BrarolinAndroidPlugin.startSessionTracking();
        }
    }


    public static void endSessionTracking(){
        Debug.Log("endSessionTracking");
        if(MelveLor.MelveLor.Instance.TYPE_DEVICE == 1) {
            HookPlugin.trackSessionEnds();
        }else if(MelveLor.MelveLor.Instance.TYPE_DEVICE == 0) {
            BrarolinAndroidPlugin.endSessionTracking();
        }
    }

        
    public static void purchaseTracking(MelveLor.Exchange ex) {
       purchaseTracking(ex.TransactionId.ToString(), ex.ExchangeType.ToString(), ex.ExchangeOptionIdentifier.ToString(), System.Convert.ToDouble(ex.FenroRiaTokenValue), ex.Quantity, ex.IsFree, ex.Segregation);
    }

    /// <summary>
    /// Both bridges get the same values in a different order. The iOS import takes segregation
    /// before the token value, while the Android call keeps this method's parameter order.
    /// </summary>
    public static void purchaseTracking(string transaction_id, string exchange_option_type, string exchange_option_identifier, double fenroria_token_value, int quantity, bool is_free, string segregation){
        Debug.Log("purchaseTracking");
        if(MelveLor.MelveLor.Instance.TYPE_DEVICE == 1) {
            HookPlugin.purchaseTracking(transaction_id, exchange_option_type, exchange_option_identifier, segregation, fenroria_token_value, quantity, is_free);
        }else if(MelveLor.MelveLor.Instance.TYPE_DEVICE == 0) {
            BrarolinAndroidPlugin.purchaseTracking(transaction_id, exchange_option_type, exchange_option_identifier, fenroria_token_value, quantity, is_free, segregation);
        }
    }

    /// <summary>
    /// Screen names are passed unchanged, so the same screen must always use the same string to be
    /// counted together.
    /// </summary>
    public static void trackEnterScreen(string screenName){
        Debug.Log("trackEnterScreen");
        if(MelveLor.MelveLor.Instance.TYPE_DEVICE == 1) {
            HookPlugin.trackEnterScreen(screenName);
        }else if(MelveLor.MelveLor.Instance.TYPE_DEVICE == 0) {
            BrarolinAndroidPlugin.trackEnterScreen(screenName);
        }
    }

}
