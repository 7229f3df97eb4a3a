/*
 * These xUnit tests drive the game component only through Host helpers and check the result
 * through the static screen singletons and the returned game's Session. Each test starts the
 * component with Host.Start, types into fields and clicks at fixed canvas coordinates, then polls
 * with Host.Until for a screen or label to appear. A test that needs a second scenario calls
 * Host.Start again and uses the new game it returns. The location test swaps Input.location and
 * puts a null service back at the end.
 */
using System;
using MelveLor;
using UnityEngine;
using Xunit;

/// <summary>The component, its sign-in screens against the server stand-in, and the device address.</summary>
public class StartTests
{
    // Places on the 720x1280 canvas.
    const int Field = 80, LoginUser = 315, LoginPass = 365, LoginButton = 495, SignUpLink = 570;
    /// <summary>
    /// Registration form rows; like the login form, fields are typed at x Field and buttons are
    /// clicked at x 360.
    /// </summary>
    const int RegUser = 315, RegPass = 395, RegConfirm = 475, RegButton = 590;

    /// <summary>
    /// Gives "u" plus the first 12 of the GUID's 32 hex digits, 13 characters in all, so repeated
    /// runs are unlikely to hit a name already on the server.
    /// </summary>
    static string NewName()
    {
        return "u" + Guid.NewGuid().ToString("N").Substring(0, 12);
    }

    /// <summary>
    /// The release on Sign up runs through the canvas alone, so the request is sent but its reply
    /// is polled no sooner than the next frame, however fast the server answers.
    /// </summary>
    static void SignUp(string name, string pass, string confirm)
    {
        Host.Click(360, SignUpLink);
        Host.Fill(Field, RegUser, name);
        Host.Fill(Field, RegPass, pass);
        Host.Fill(Field, RegConfirm, confirm);
        // Host sends the press, but the release comes from clearing the mouse flag and running one
        // canvas Update, so LoadingScr is still showing when this returns.
        Host.Pointer(360, RegButton, true);
        Input.mouseButton0 = false;
        CanvasBraroLin.Update();
    }

    [Fact]
    public void Awake_PaintsTheLoginScreen()
    {
        Host.Start();
        Assert.Same(LoginBrarolinScr.gI(), CanvasBraroLin.currentScreen);
        Assert.Equal(new[] { "EN", "Login", "Don't have an account?", "Sign up", "Username", "Password" }, Host.Labels());
    }

    [Fact]
    public void Login_WrongPasswordShowsTheServersMessage_RightOneOpensTheGame()
    {
        MelveLor.MelveLor game = Host.Start();
        string name = NewName();
        // The account is registered straight through the component, with the other profile fields
        // blank, and the wait for GameScr confirms it exists before the component is started
        // again.
        game.Register(name, "secret", "", "", "", "", Gender.Other, "");
        Assert.True(Host.Until(() => CanvasBraroLin.currentScreen == GameScr.gI()));
        game = Host.Start();

        Host.Fill(Field, LoginUser, name);
        Host.Fill(Field, LoginPass, "wrong");
        Host.Click(360, LoginButton);
        Assert.True(Host.Until(() => Host.Labels().Contains("Wrong username or password.")));
        Assert.Same(LoginBrarolinScr.gI(), CanvasBraroLin.currentScreen);
        Assert.False(game.Session.HasLoggedIn);

        Host.Fill(Field, LoginPass, "secret");
        Host.Click(360, LoginButton);
        Assert.True(Host.Until(() => CanvasBraroLin.currentScreen == GameScr.gI()));
        Assert.True(game.Session.HasLoggedIn);
        Assert.Equal(name, game.Session.CurrentUser.Username);
    }

    [Fact]
    public void SignUp_OpensTheGame_TakenNameKeepsTheText_CloseGoesBack()
    {
        MelveLor.MelveLor game = Host.Start();
        string name = NewName();
        SignUp(name, "secret", "secret");
        // The check comes straight after SignUp because the reply has not yet been polled.
        Assert.Same(LoadingScr.gI(), CanvasBraroLin.currentScreen);
        Assert.True(Host.Until(() => CanvasBraroLin.currentScreen == GameScr.gI()));
        Assert.True(game.Session.HasLoggedIn);
        Assert.Equal(Gender.Other, game.Session.CurrentUser.Gender);

        game = Host.Start();
        // Signing up again with the same name should fail yet leave the typed username in the
        // field.
        SignUp(name, "other", "other");
        Assert.True(Host.Until(() => Host.Labels().Contains("The username " + name + " is taken.")));
        Assert.Same(RegisterBrarolinScr.gI(), CanvasBraroLin.currentScreen);
        Assert.Equal(name, RegisterBrarolinScr.gI().tfUser.getText());
        Assert.False(game.Session.HasLoggedIn);

        Host.Click(50, 50);
        Assert.Same(LoginBrarolinScr.gI(), CanvasBraroLin.currentScreen);
    }

    [Fact]
    public void Location_GeocodesARunningFixOnce_AndLogsEachInterface()
    {
        // The address is reset to "0" so the wait below can tell when geocoding has written a
        // result.
        Input.location = new LocationService("10.5,106.7");
        Location.address = "0";
        string log = Host.Log(() =>
        {
            Host.Start();
            // The wait runs inside Host.CommaDecimals, yet the query checked below must still hold
            // latlng=10.5,106.7 with dots.
            Host.CommaDecimals(() => Assert.True(Host.Until(() => Location.address != "0")));
        });
        Assert.Equal("Point 10.5000 N, 106.7000 E", Location.address);
        Assert.Single(log.Split('\n'), line => line.StartsWith("getAddress ") && line.Contains("latlng=10.5,106.7"));
        Assert.Contains("nif 0: ", log);
        // Putting back a service with no fix keeps later tests from geocoding.
        Input.location = new LocationService(null);
    }
}
