using UnityEngine;

namespace MelveLor
{
    /// <summary>
    /// The canvas the screens draw on: its size, the current screen and the open popup, the
    /// pointer state of this frame and the fonts. Update runs one frame of input; Paint draws it.
    /// </summary>
    public class CanvasBraroLin
    {
        public static int w, h;
        public static MyScreen currentScreen;
        public static Popup currentPopup;
        public static int px, py, pxL, pyL;
        public static bool isPointerClick, isPointerDown, isPointerRelease;
        public static MyFont fontBold16 = new MyFont(16, true);
        public static MyFont fontBold17 = new MyFont(17, true);
        public static MyFont fontBook16 = new MyFont(16, false);
        public static MyFont fontBook17 = new MyFont(17, false);
        public static MyFont text25 = new MyFont(25, true);
        public static MyFont text32 = new MyFont(32, true);

        public static bool IsPoint(float x, float y, float w, float h)
        {
            return px >= x && px <= x + w && py >= y && py <= y + h;
        }

        /// <summary>
        /// Drops the translation and clips to the whole canvas again.
        /// </summary>
        public static void ResetTrans(MyGraphics g)
        {
            g.translate(-g.translateX, -g.translateY);
            g.setClip(0, 0, w, h);
        }

        /// <summary>
        /// One frame: the pointer from mouse button 0, with Unity's bottom-left origin flipped to
        /// the canvas' top-left, and the typed keys go to the open popup, or else to the current
        /// screen, which runs Update then UpdateKey. Click and release last one frame.
        /// </summary>
        public static void Update()
        {
            bool down = Input.GetMouseButton(0);
            px = (int)Input.mousePosition.x;
            py = h - (int)Input.mousePosition.y;
            isPointerClick = down && !isPointerDown;
            isPointerRelease = !down && isPointerDown;
            isPointerDown = down;
            MyScreen target = currentPopup != null ? currentPopup : currentScreen;
            if (target != null)
            {
                foreach (char c in Input.inputString)
                    target.KeyPressed(c);
                target.Update();
                target.UpdateKey();
            }
            isPointerClick = false;
            isPointerRelease = false;
        }

        /// <summary>
        /// Paints the current screen, then the open popup over it.
        /// </summary>
        public static void Paint(MyGraphics g)
        {
            ResetTrans(g);
            if (currentScreen != null)
                currentScreen.Paint(g);
            ResetTrans(g);
            if (currentPopup != null)
                currentPopup.Paint(g);
        }
    }
}
