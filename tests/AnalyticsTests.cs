/*
 * Checks that BraroLinAnalytics picks its route from the device type given to Host.Start. With 0
 * the calls go through the Java bridge, which writes them to the console, and Host.Log captures
 * that. With 1 they reach the native plugin, and lastCall reads them back. Any other value only
 * logs a line.
 */
using System;
using System.Runtime.InteropServices;
using MelveLor;
using Xunit;

/// <summary>Tracking events, routed by the component's TYPE_DEVICE.</summary>
public class AnalyticsTests
{
    /// <summary>
    /// Host points the game's own "__Internal" imports at the same libhookplugin.so, so this reads
    /// the call the game made last.
    /// </summary>
    [DllImport("hookplugin")]
    static extern IntPtr lastCall();

    static string LastNativeCall()
    {
        return Marshal.PtrToStringUTF8(lastCall());
    }

    [Fact]
    public void Android_InitializesWithTheComponentsFields_ThenTracksTheLogin()
    {
        Host.Start(0);
        string log = Host.Log(() =>
        {
            BraroLinAnalytics.StartFenroRiaTracker("USD");
            BraroLinAnalytics.loginTracking("bob");
        });
        // Both the index check and the later comparison matter: the login must be logged after the
        // initialize call, not just somewhere in the log.
        int init = log.IndexOf("com.brarolin.playground.Playground.initialize(com.unity3d.player.UnityPlayer.currentActivity, example-game, example-android-app, app, Game, USD, 2.2)");
        Assert.True(init >= 0, log);
        Assert.True(log.IndexOf(".trackLogin(bob)") > init, log);
    }

    [Fact]
    public void IOS_PurchaseReachesTheNativeCall_WithSegregationBeforeTheValue()
    {
        Host.Start(1);
        Exchange ex = new Exchange { TransactionId = new Guid("3f2504e0-4f89-11d3-9a0c-0305e82c3301"), ExchangeType = ExchangeOptionTypes.Package, ExchangeOptionIdentifier = "gems_10", FenroRiaTokenValue = 9.5m, Quantity = 2, IsFree = true, Segregation = "shop" };
        BraroLinAnalytics.purchaseTracking(ex);
        // The decimal 9.5m arrives as "9.5" and the bool as lowercase "true".
        Assert.Equal("purchaseTracking(3f2504e0-4f89-11d3-9a0c-0305e82c3301, Package, gems_10, shop, 9.5, 2, true)", LastNativeCall());
        BraroLinAnalytics.StartFenroRiaTracker("EUR");
        // The iOS path takes the iOS app id and VersionIOS "1.1", where the Android path took
        // "2.2".
        Assert.Equal("initGoPayHooBridge(example-game, example-ios-app, app, Game, EUR, true, 1.1)", LastNativeCall());
    }

    [Fact]
    public void OtherDevice_OnlyLogs()
    {
        Host.Start(1);
        BraroLinAnalytics.trackEnterScreen("before");
        Host.Start(2);
        string log = Host.Log(() => BraroLinAnalytics.loginTracking("eve"));
        Assert.Equal("loginTracking: eve", log.Trim());
        // Device 1 set the native last call, so the call still being "trackEnterScreen(before)"
        // shows that device 2 reached no native code.
        Assert.Equal("trackEnterScreen(before)", LastNativeCall());
    }
}
