/*
 * Passes log messages to Unity's Debug.Log.
 */
using UnityEngine;

namespace MelveLor
{
    public class Out
    {
        public static void Log(string message)
        {
            Debug.Log(message);
        }
    }
}
