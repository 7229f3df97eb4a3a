/*
 * Shows a modal message box with wrapped text and a single confirm button, as one shared instance.
 * ShowInfo stores the text and callback in static fields, then Start sizes and centres a 400x340
 * box, wraps the text and shows it. UpdateKey follows a press on the button through any drag to
 * the release, and on release closes the popup and runs the callback. Paint draws the wrapped
 * lines centred vertically and the button image that matches its pressed state.
 */
using System;
using UnityEngine;

namespace MelveLor
{
    public class InfoPopup : Popup
    {
        public static InfoPopup me = null;
        static IAction act;
        static String info;
        static string[] splitInfo;
        /// <summary>
        /// Serves both as the pressed flag and as the index into ResGame.buttonG: 0 is the normal
        /// image and 1 the pressed one.
        /// </summary>
        int indexOk = 0;
        bool isTrans = false;

        public static InfoPopup gI()
        {
            if (me == null)
            {
                me = new InfoPopup();

            }
            return me;
        }

        public static void ShowInfo(String s, IAction action)
        {
            info = s;
            act = action;
            gI().Start();
        }

        public void Start()
        {
            w = 400;
            h = 340;
            x = (CanvasBraroLin.w - w) / 2;
            y = (CanvasBraroLin.h - h) / 2;
            // Wraps the static info text, so info must already be set (ShowInfo does this) before
            // Start runs.
            splitInfo = CanvasBraroLin.text25.splitFontBStrInLine(info, w - 80);
            Show();
        }

        public override void UpdateKey()
        {
            base.UpdateKey();
            if (CanvasBraroLin.isPointerClick)
            {
                // The button's hit box is centred horizontally and straddles the bottom edge, with
                // half its height above y + h.
                if (CanvasBraroLin.IsPoint(x + w / 2 - ResGame.buttonG[0].w / 2, y + h - ResGame.buttonG[0].h / 2, ResGame.buttonG[0].w, ResGame.buttonG[0].h))
                {
                    isTrans = true;
                    CanvasBraroLin.isPointerClick = false;
                    indexOk = 1;
                }

            }
            if (isTrans)
            {
                if (CanvasBraroLin.isPointerDown)
                {
                    // Dragging off the button drops the pressed state. Only a fresh click sets it
                    // again, so moving back over the button does not re-arm it.
                    if (!CanvasBraroLin.IsPoint(x + w / 2 - ResGame.buttonG[0].w / 2, y + h - ResGame.buttonG[0].h / 2, ResGame.buttonG[0].w, ResGame.buttonG[0].h))
                    {
                        indexOk = 0;

                    }
                }
                if (CanvasBraroLin.isPointerRelease)
                {
                    isTrans = false;
                    CanvasBraroLin.isPointerRelease = false;
                    if (indexOk == 1)
                    {
                        indexOk = 0;
                        // The popup is closed before the callback runs, so the callback can open
                        // another popup.
                        Done();
                        if (act != null)
                            act.perform();
                    }
                }
            }

        }

        public override void Update()
        {
            base.Update();
        }

        public override void Paint(MyGraphics g)
        {
            base.Paint(g);
            ResGame.paintBackGroundRoom(g, x, y, w, h);
            // Centres the block of lines at 25 px spacing. With 3 lines the offset is i*25 - 37 -
            // 13, so the first line sits at y + h/2 - 50.
            for (int i = 0; i < splitInfo.Length; i++)
                CanvasBraroLin.text25.DrawString(g, splitInfo[i], x + w / 2, y + h / 2 + i * 25 - splitInfo.Length * 25 / 2 - 13, 2, ResGame.White, ResGame.White, 1);
            g.drawImage(ResGame.buttonG[indexOk], x + w / 2 - ResGame.buttonG[0].w / 2, y + h - ResGame.buttonG[0].h / 2, 0);
            CanvasBraroLin.text32.DrawString(g, MyLanguage.dongy, x + w / 2, y + h - 20, 2, 3030528, 3030528, 1);
        }
    }
}
