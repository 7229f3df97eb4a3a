using UnityEngine;

namespace MelveLor
{
    /// <summary>
    /// The input types of a field, and whether the device's on-screen keyboard is open.
    /// </summary>
    public class ipKeyboard
    {
        public const int TEXT = 0;
        public const int PASS = 2;

        public static bool isOpen()
        {
            return TouchScreenKeyboard.visible;
        }
    }
}
