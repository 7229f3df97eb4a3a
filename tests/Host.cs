using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using MelveLor;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Does Unity's part for the tests: wakes the component on a 720x1280 canvas with the server
/// stand-in on a free loopback port, runs frames and feeds the mouse and keys.
/// </summary>
static class Host
{
    static ApiServer.Server server;

    public static MelveLor.MelveLor Start(int typeDevice = 0)
    {
        if (server == null)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = new ApiServer.Server(port);
            server.Start();
            Environment.SetEnvironmentVariable("WWW_ORIGIN", "http://127.0.0.1:" + port);
            NativeLibrary.SetDllImportResolver(typeof(MelveLor.MelveLor).Assembly, (name, assembly, path) =>
                name == "__Internal" ? NativeLibrary.Load(Path.Combine(AppContext.BaseDirectory, "libhookplugin.so")) : IntPtr.Zero);
        }
        Screen.width = 720;
        Screen.height = 1280;
        Time.deltaTime = 1f / 30f;
        Input.mouseButton0 = false;
        CanvasBraroLin.isPointerDown = false;
        CanvasBraroLin.currentPopup = null;
        MelveLor.MelveLor game = new MelveLor.MelveLor { TYPE_DEVICE = typeDevice, App_ID = "app", App_Name = "Game", VersionIOS = "1.1", VersionAndroid = "2.2" };
        game.Awake();
        Frame();
        return game;
    }

    public static void Frame()
    {
        MelveLor.MelveLor.Instance.Update();
        GUI.labels.Clear();
        GUI.textures.Clear();
        MelveLor.MelveLor.Instance.OnGUI();
    }

    /// <summary>Pointer at (x, y) from the canvas' top-left, held or not, for one frame.</summary>
    public static void Pointer(int x, int y, bool held)
    {
        Input.mousePosition = new Vector3(x, CanvasBraroLin.h - y, 0);
        Input.mouseButton0 = held;
        Frame();
    }

    public static void Click(int x, int y)
    {
        Pointer(x, y, true);
        Pointer(x, y, false);
    }

    public static void Drag(int x, int y1, int y2, int frames = 30)
    {
        for (int i = 0; i <= 10; i++)
            Pointer(x, y1 + (y2 - y1) * i / 10, true);
        Pointer(x, y2, false);
        for (int i = 0; i < frames; i++)
            Frame();
    }

    public static void Type(string text)
    {
        Input.inputString = text;
        Frame();
        Input.inputString = "";
    }

    /// <summary>Clicks a field, clears it and types text into it.</summary>
    public static void Fill(int x, int y, string text)
    {
        Click(x, y);
        Type(new string('\b', 50) + text);
    }

    public static List<string> Labels()
    {
        return GUI.labels.Select(l => l.Value).ToList();
    }

    /// <summary>Runs frames in real time until done, for at most about three seconds.</summary>
    public static bool Until(Func<bool> done, int frames = 300)
    {
        for (int i = 0; i < frames && !done(); i++)
        {
            Thread.Sleep(10);
            Frame();
        }
        return done();
    }

    public static string Log(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    /// <summary>Runs the action as on a device whose culture writes 9.5 as "9,5".</summary>
    public static void CommaDecimals(Action action)
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            action();
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }
}
