using System;
using System.IO;
using System.Text;
using System.Threading;
using MelveLor;
using UnityEngine;
using Xunit;

/// <summary>Server replies read from file:// URLs, and the helpers they rest on.</summary>
public class ReplyTests
{
    static T Parse<T>(string reply) where T : Result, new()
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, reply);
        return Parse<T>(new WWW(new Uri(path).AbsoluteUri));
    }

    static T Parse<T>(WWW www) where T : Result, new()
    {
        // The fetch runs on a task, so the parser must wait until isDone before it reads text and
        // error.
        while (!www.isDone)
            Thread.Sleep(5);
        return WWWParser.Parse<T>(www);
    }

    /// <summary>
    /// is_free arrives as the string "true", while the token value is a JSON number.
    /// </summary>
    const string ExchangeJson = "{\"transaction_id\":\"3f2504e0-4f89-11d3-9a0c-0305e82c3301\",\"exchange_option_type\":\"Package\",\"exchange_option_identifier\":\"gems_10\",\"fenroria_token_value\":9.5,\"quantity\":2,\"is_free\":\"true\",\"game_segregation_category\":\"shop\"}";

    [Fact]
    public void LoginReply_FillsTheSessionAndProfile()
    {
        LoginResult result = Parse<LoginResult>("{\"success\":true,\"message\":\"ok\",\"session\":\"s-1\",\"username\":\"ann\",\"email\":\"a@b.c\",\"nick_name\":\"Annie\",\"gender\":\"Female\",\"vip\":\"gold\",\"country_code\":\"VN\"}");
        Assert.True(result.Succeeded);
        Assert.Equal("s-1", result.Session);
        Assert.Equal(Error.None, result.ErrorCode);
        UserProfile p = result.Profile;
        Assert.Equal(new object[] { "ann", "a@b.c", "Annie", "VN", Gender.Female, Vip.Gold }, new object[] { p.Username, p.Email, p.NickName, p.CountryCode, p.Gender, p.Vip });
    }

    [Fact]
    public void FailedReplies_GiveSucceededFalseWithAMessage()
    {
        // The error_code "username_taken" maps to Error.UsernameTaken, and the server's message is
        // kept.
        RegisterResult refused = Parse<RegisterResult>("{\"success\":false,\"message\":\"Taken\",\"error_code\":\"username_taken\"}");
        Assert.False(refused.Succeeded);
        Assert.Equal("Taken", refused.Message);
        Assert.Equal(Error.UsernameTaken, refused.ErrorCode);

        // A GUID-named file in the temp folder does not exist, so the read fails and gives
        // NetworkError with a message.
        LoginResult unreachable = Parse<LoginResult>(new WWW(new Uri(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).AbsoluteUri));
        Assert.False(unreachable.Succeeded);
        Assert.Equal(Error.NetworkError, unreachable.ErrorCode);
        Assert.False(string.IsNullOrEmpty(unreachable.Message));

        // Text that is not JSON gives InvalidResponse rather than a network error.
        SaveProgressResult garbled = Parse<SaveProgressResult>("<html>gateway</html>");
        Assert.False(garbled.Succeeded);
        Assert.Equal(Error.InvalidResponse, garbled.ErrorCode);
    }

    [Fact]
    public void OtherReplies_FillTheirOwnFields()
    {
        GetProgressResult progress = Parse<GetProgressResult>("{\"success\":true,\"data\":\"{}\",\"file\":\"save.dat\",\"meta\":\"m\",\"saved_at\":1700000000}");
        Assert.Equal(new object[] { "{}", "save.dat", "m", 1700000000L }, new object[] { progress.Data, progress.File, progress.Meta, progress.SavedAt });
        Assert.Equal(42L, Parse<SaveProgressResult>("{\"success\":true,\"saved_at\":42}").SavedAt);

        // The second exchange says "CreditType", which maps to Credit, and has no segregation key,
        // which gives "" rather than null.
        Exchanges list = Parse<GetUnFullFilledExchangesResult>("{\"success\":true,\"exchanges\":[" + ExchangeJson + "," + ExchangeJson.Replace("Package", "CreditType").Replace(",\"game_segregation_category\":\"shop\"", "") + "]}").Exchanges;
        Assert.Equal(new[] { ExchangeOptionTypes.Package, ExchangeOptionTypes.Credit }, new[] { list[0].ExchangeType, list[1].ExchangeType });
        Assert.Equal("", list[1].Segregation);

        // Read as on a device whose culture writes decimals with a comma.
        Exchange ex = null;
        // Under de-DE the 9.5 must still read as 9.5m, so reading numbers does not follow the
        // current culture.
        Host.CommaDecimals(() => ex = Parse<FullFillExchangeResult>("{\"success\":true,\"exchange\":" + ExchangeJson + "}").Exchange);
        Assert.Equal(new object[] { new Guid("3f2504e0-4f89-11d3-9a0c-0305e82c3301"), ExchangeOptionTypes.Package, "gems_10", 9.5m, 2, true, "shop" },
            new object[] { ex.TransactionId, ex.ExchangeType, ex.ExchangeOptionIdentifier, ex.FenroRiaTokenValue, ex.Quantity, ex.IsFree, ex.Segregation });
    }

    [Fact]
    public void GameStats_PrintCompactJson()
    {
        GameStats stats = new GameStats { new GameStat { Title = "score", Value = "10", Public = true }, new GameStat { Title = "ville", Value = "Hà Nội", Public = false } };
        Assert.Equal("[{\"title\":\"score\",\"value\":\"10\",\"public\":true},{\"title\":\"ville\",\"value\":\"Hà Nội\",\"public\":false}]", stats.ToJson());
    }

    [Fact]
    public void EnumFromDescription_IgnoresCase_AndGivesNullOnNoMatch()
    {
        // "GOLD" still finds Vip.Gold, but "Male " with its trailing space matches nothing and
        // gives null.
        Assert.Equal(Vip.Gold, Converter.EnumFromDescription<Vip>("GOLD"));
        Assert.Null(Converter.EnumFromDescription<Gender>("Male "));
    }

    [Fact]
    public void UrlsAndForms_UseTheTestBase_AndLeaveOutEmptyValues()
    {
        Assert.Equal("https://test-api.example/api/1/user/login", "user/login".ToURL());
        // With no argument ToURL uses the test base; passing true switches to the live base.
        Assert.Equal("https://live-api.example/api/1/user/login", "user/login".ToURL(true));
        WWWForm form = new WWWForm();
        form.AddFieldIfValid("a", "");
        form.AddFieldIfValid("b", null);
        form.AddFieldIfValid("c", "Mixed Case", true);
        form.AddFieldIfValid("d", "Kept");
        form.AddFieldLowerCase("e", "LOW");
        // Empty and null values are left out, the flag true lowercases "Mixed Case", and the space
        // becomes %20.
        Assert.Equal("c=mixed%20case&d=Kept&e=low", Encoding.UTF8.GetString(form.data));
        // A null value is not skipped here: the call throws NullReferenceException.
        Assert.Throws<NullReferenceException>(() => form.AddFieldLowerCase("f", null));
    }

    [Fact]
    public void Session_ReadsTheSettingsFile_AndHasLoggedInFollowsTheId()
    {
        Session session = new Session();
        Assert.Equal(new[] { "example-game", "example-ios-app", "example-android-app" }, new[] { session.GameId, session.iOS_AppID, session.android_AppID });
        Assert.False(session.HasLoggedIn);
        // HasLoggedIn follows SessionId: "s" gives true, and "" gives false again.
        session.SessionId = "s";
        Assert.True(session.HasLoggedIn);
        session.SessionId = "";
        Assert.False(session.HasLoggedIn);
    }
}
