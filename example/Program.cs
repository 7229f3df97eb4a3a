// Example host: does Unity's part for the plug-in and no more. It creates the MelveLor component
// with the game's fields set, calls Awake, then runs frames (Update, then OnGUI) on a 720x1280
// canvas at 1/30 s a frame, driven by commands on standard input:
//   click X Y | drag X1 Y1 X2 Y2 | type TEXT | back | frames N
// After each command it prints the labels that the last frame drew, with their places.
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

static class Program
{
    const int Width = 720, Height = 1280;
    static MelveLor.MelveLor game;

    static void Main()
    {
        Screen.width = Width;
        Screen.height = Height;
        Time.deltaTime = 1f / 30f;
        game = new MelveLor.MelveLor { TYPE_DEVICE = 0, App_ID = "com.example.game", App_Name = "Example Game", VersionIOS = "1.0", VersionAndroid = "1.0" };
        game.Awake();
        Frame();
        PrintLabels();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ');
            string rest = line.Trim().Length > words[0].Length ? line.Trim().Substring(words[0].Length + 1) : "";
            switch (words[0])
            {
                case "click":
                    Pointer(int.Parse(words[1]), int.Parse(words[2]), true);
                    Pointer(int.Parse(words[1]), int.Parse(words[2]), false);
                    break;
                case "drag":
                    int x1 = int.Parse(words[1]), y1 = int.Parse(words[2]), x2 = int.Parse(words[3]), y2 = int.Parse(words[4]);
                    for (int i = 0; i <= 10; i++)
                        Pointer(x1 + (x2 - x1) * i / 10, y1 + (y2 - y1) * i / 10, true);
                    Pointer(x2, y2, false);
                    break;
                case "type":
                    Keys(rest);
                    break;
                case "back":
                    Keys("\b");
                    break;
                case "frames":
                    for (int i = int.Parse(words[1]); i > 0; i--)
                        Frame();
                    break;
                default:
                    Console.WriteLine("commands: click X Y | drag X1 Y1 X2 Y2 | type TEXT | back | frames N");
                    continue;
            }
            PrintLabels();
        }
    }

    /// <summary>Unity's mouse position counts from the bottom-left corner.</summary>
    static void Pointer(int x, int y, bool held)
    {
        Input.mousePosition = new Vector3(x, Height - y, 0);
        Input.mouseButton0 = held;
        Frame();
    }

    static void Keys(string text)
    {
        Input.inputString = text;
        Frame();
        Input.inputString = "";
    }

    /// <summary>One frame of 1/30 s, in real time as well, so that replies arrive as they would.</summary>
    static void Frame()
    {
        Thread.Sleep(33);
        game.Update();
        GUI.labels.Clear();
        GUI.textures.Clear();
        game.OnGUI();
    }

    static void PrintLabels()
    {
        Console.WriteLine("-- screen --");
        foreach (KeyValuePair<Rect, string> label in GUI.labels)
            Console.WriteLine("  (" + label.Key.x + ", " + label.Key.y + ") " + label.Value);
        Console.WriteLine("  device address: " + MelveLor.Location.address);
    }
}
