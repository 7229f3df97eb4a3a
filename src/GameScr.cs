/*
 * Gives lazily created shared access to a single GameScr through gI; the screen adds nothing to
 * MyScreen.
 */
using UnityEngine;

namespace MelveLor
{
    public class GameScr : MyScreen
    {
        public static GameScr me;
        public static GameScr gI()
        {
            if (me != null)
                return me;
            return me = new GameScr();
        }
        public GameScr()
        {

        }
    }
}
