/*
 * Exercises the canvas through Host's frames: clicks, drags and typed text go in as pointer and
 * key input, and what was drawn is read back from GUI.labels and GUI.textures. The popups and
 * screens are shared instances from gI(), so a test that relies on a popup's stored choice resets
 * it first.
 */
using System.Collections.Generic;
using System.Linq;
using MelveLor;
using UnityEngine;
using Xunit;

/// <summary>The popups, scrolling, the loading and empty screens and the forms' rules, driven through the canvas' frame.</summary>
public class CanvasTests
{
    /// <summary>
    /// Counts how often a popup runs its action, so a test can tell "never", "once" and "again".
    /// </summary>
    class Counter : IAction
    {
        public int count;

        public void perform()
        {
            count++;
        }
    }

    [Fact]
    public void LanguageBox_ListsTheCodes_ARowSwitchesTheLabels_OutsideCloses()
    {
        Host.Start();
        Host.Click(630, 30);
        Assert.Same(SelectLanguagesPopup.gI(), CanvasBraroLin.currentPopup);
        Assert.Contains("VI", Host.Labels());
        // A click far below the box closes it without changing the language.
        Host.Click(300, 900);
        Assert.Null(CanvasBraroLin.currentPopup);
        Assert.Equal("en", MyLanguage.currentLang.code);

        Host.Click(630, 30);
        // The row just under the button picks "vi", and the labels are redrawn in Vietnamese.
        Host.Click(630, 75);
        Assert.Null(CanvasBraroLin.currentPopup);
        Assert.Equal("vi", MyLanguage.currentLang.code);
        Assert.Contains("Đăng nhập", Host.Labels());
        Assert.Contains("Tên đăng nhập", Host.Labels());
    }

    [Fact]
    public void Drag_FollowsTheFinger_AndSnapsBackIntoRange()
    {
        Host.Start();
        // A 400-high canvas makes the login form taller than the view, so it can scroll.
        CanvasBraroLin.h = 400;
        LoginBrarolinScr form = LoginBrarolinScr.gI();
        form.Show();
        // With zero settle frames, the position is read just after release, still moved by the
        // 100-pixel drag.
        Host.Drag(360, 350, 250, 0);
        Assert.True(form.cmY > 0);
        // After a further 300-pixel drag up and 30 settle frames, the form springs back to 100,
        // its lowest point at this height.
        Host.Drag(360, 350, 50);
        Assert.Equal(100, form.cmY);
        Host.Drag(360, 50, 390);
        Assert.Equal(0, form.cmY);
        CanvasBraroLin.h = 1280;

        List<CountryBraroLin> countries = Enumerable.Range(0, 17).Select(i => new CountryBraroLin("C" + i, "Country " + i)).ToList();
        SelectCountryPopup.StartSelect(null, countries);
        SelectCountryPopup list = SelectCountryPopup.gI();
        // The 17-row list springs back to 120 after this 130-pixel drag, and to 400, its bottom
        // limit, after the next one.
        Host.Drag(360, 700, 570);
        Assert.Equal(120, list.cmY);
        Host.Drag(360, 760, 500);
        Assert.Equal(400, list.cmY);
        Host.Drag(360, 500, 760);
        // One 260-pixel drag down from 400 would leave 140; the second one goes past the top and
        // snaps back to 0.
        Host.Drag(360, 500, 760);
        Assert.Equal(0, list.cmY);
        list.Done();
    }

    [Fact]
    public void Loading_ShowsOneToFourSquares_OneMoreEachSecond()
    {
        Host.Start();
        LoadingScr.gI().Show();
        List<int> counts = new List<int>();
        // 200 frames at 1/30 s each is about 6.7 seconds, enough for several full cycles.
        for (int i = 0; i < 200; i++)
        {
            Host.Frame();
            counts.Add(GUI.textures.Count(r => r.y == 360 && r.width == 20));
        }
        Assert.Equal(new[] { 1, 2, 3, 4 }, counts.Distinct().OrderBy(c => c));
        // Each change adds a square, or wraps from four to one, about a second (30 frames) apart.
        List<int> runs = new List<int> { 1 };
        for (int i = 1; i < counts.Count; i++)
        {
            if (counts[i] == counts[i - 1])
                runs[runs.Count - 1]++;
            else
            {
                // A change must add one square or wrap around: after 4 comes 4 % 4 + 1 = 1, and
                // after 2 comes 3.
                Assert.Equal(counts[i - 1] % 4 + 1, counts[i]);
                runs.Add(1);
            }
        }
        // The first and last runs are cut short by the start and end of the loop. The others may
        // be 30 to 32 frames, allowing for float sums of deltaTime.
        Assert.All(runs.Skip(1).Take(runs.Count - 2), run => Assert.InRange(run, 30, 32));
    }

    [Fact]
    public void InfoPopup_WrapsInsideTheBox_OkRunsTheActionOnlyOnReleaseOverIt()
    {
        Host.Start();
        GameScr.gI().Show();
        Counter action = new Counter();
        InfoPopup.ShowInfo("The quick brown fox jumps over the lazy dog again and again until the box is full", action);
        Host.Frame();
        List<KeyValuePair<Rect, string>> lines = GUI.labels.Where(l => l.Value != "OK").ToList();
        Assert.True(lines.Count > 2);
        // Each wrapped line must lie between x = 200 and 520 minus its own width, that is, inside
        // the box.
        Assert.All(lines, l => Assert.InRange(l.Key.x, 200, 520 - l.Key.width));
        Assert.Contains("OK", Host.Labels());

        // Pressing on OK, sliding away to y = 1000 and releasing there neither closes the box nor
        // runs the action.
        Host.Pointer(360, 810, true);
        Host.Pointer(360, 1000, true);
        Host.Pointer(360, 1000, false);
        Assert.Same(InfoPopup.gI(), CanvasBraroLin.currentPopup);
        Assert.Equal(0, action.count);

        Host.Click(360, 810);
        Assert.Null(CanvasBraroLin.currentPopup);
        Assert.Equal(1, action.count);
    }

    [Fact]
    public void CountryPopup_ARowPicksAndCloses_OutsideClosesOnlyOncePicked()
    {
        Host.Start();
        Counter action = new Counter();
        List<CountryBraroLin> countries = new List<CountryBraroLin> { new CountryBraroLin("SG", "Singapore"), new CountryBraroLin("VN", "Vietnam"), new CountryBraroLin("JP", "日本 (Japan)") };
        // The shared popup keeps its choice, so -1 makes it start with nothing picked; an outside
        // click then leaves it open.
        SelectCountryPopup.gI().indexSelect = -1;
        SelectCountryPopup.StartSelect(action, countries);
        Host.Click(360, 100);
        Assert.Same(SelectCountryPopup.gI(), CanvasBraroLin.currentPopup);

        // The row at y = 590 is the third country, index 2.
        Host.Click(360, 590);
        Assert.Null(CanvasBraroLin.currentPopup);
        Assert.Equal(2, SelectCountryPopup.gI().indexSelect);
        Assert.Equal(1, action.count);

        SelectCountryPopup.StartSelect(action, countries);
        Host.Frame();
        Assert.Contains("日本 (Japan)", Host.Labels());
        // After a pick, an outside click closes the list without running the action again.
        Host.Click(360, 100);
        Assert.Null(CanvasBraroLin.currentPopup);
        Assert.Equal(1, action.count);
    }

    [Fact]
    public void EmptyScreens_BecomeCurrent_AndPaintNothing()
    {
        Host.Start();
        GameScr.gI().Show();
        Host.Frame();
        Assert.Same(GameScr.gI(), CanvasBraroLin.currentScreen);
        Assert.Empty(GUI.labels);
        RegisterPopup.gI().Show();
        Host.Frame();
        Assert.Same(RegisterPopup.gI(), CanvasBraroLin.currentScreen);
        Assert.Empty(GUI.labels);
        Assert.Empty(GUI.textures);
    }

    [Theory]
    [InlineData("ab", "secret", "secret", "Username: 3-20 letters or digits")]
    [InlineData("bo!b", "secret", "secret", "Username: 3-20 letters or digits")]
    [InlineData("bobby", "pw", "pw", "Password: 3-20 characters")]
    [InlineData("bobby", "secret", "secreT", "The passwords do not match")]
    public void Forms_RefuseBadInput_WithoutSending(string name, string pass, string confirm, string message)
    {
        Host.Start();
        // Matching passwords drive the login form (fields at 315 and 365, button at 495).
        // Otherwise the click at 570 opens the form with a confirm field (315, 395, 475, button at
        // 590).
        if (pass == confirm)
        {
            Host.Fill(80, 315, name);
            Host.Fill(80, 365, pass);
            Host.Click(360, 495);
        }
        else
        {
            Host.Click(360, 570);
            Host.Fill(80, 315, name);
            Host.Fill(80, 395, pass);
            Host.Fill(80, 475, confirm);
            Host.Click(360, 590);
        }
        // Thirty frames with real sleeps give a sent request time to come back before the checks.
        Host.Until(() => false, 30);
        Assert.Contains(message, Host.Labels());
        Assert.False(MelveLor.MelveLor.Instance.Session.HasLoggedIn);
    }
}
