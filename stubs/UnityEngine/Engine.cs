// Stand-in of the Unity engine (UnityEngine): only the members the project calls, plus the few
// static setters a host needs to feed it. It draws nothing and has no real device behind it.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>Base of a component; the host creates it and calls its messages itself.</summary>
    public class MonoBehaviour
    {
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>Set by the host before each frame.</summary>
    public static class Time
    {
        public static float deltaTime;
    }

    /// <summary>Set by the host.</summary>
    public static class Screen
    {
        public static int width;
        public static int height;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    /// <summary>
    /// Records each label drawn (place and text) and the place of each texture, for the host to
    /// read; the host clears both before each OnGUI. Nothing is drawn.
    /// </summary>
    public static class GUI
    {
        public static Color color;
        public static readonly List<KeyValuePair<Rect, string>> labels = new List<KeyValuePair<Rect, string>>();
        public static readonly List<Rect> textures = new List<Rect>();

        public static void Label(Rect position, string text)
        {
            labels.Add(new KeyValuePair<Rect, string>(position, text));
        }

        public static void DrawTexture(Rect position, Texture2D image)
        {
            textures.Add(position);
        }
    }

    public class TextAsset
    {
        public string text;
    }

    public class Texture2D
    {
        public int width;
        public int height;
        public static readonly Texture2D whiteTexture = new Texture2D { width = 4, height = 4 };
    }

    /// <summary>The on-screen keyboard; this stand-in has none.</summary>
    public static class TouchScreenKeyboard
    {
        public static bool visible;
    }

    /// <summary>Reads Resources/NAME.* in the program's folder.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : class
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, path + ".*") : new string[0];
            if (files.Length == 0)
                return null;
            if (typeof(T) == typeof(TextAsset))
                return new TextAsset { text = File.ReadAllText(files[0]) } as T;
            if (typeof(T) == typeof(Texture2D))
            {
                // A PNG holds its width and height big-endian at bytes 16 to 23.
                byte[] png = File.ReadAllBytes(files[0]);
                return new Texture2D
                {
                    width = png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19],
                    height = png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23]
                } as T;
            }
            return null;
        }
    }
}
