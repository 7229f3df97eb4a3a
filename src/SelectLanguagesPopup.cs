/*
 * Shows a scrollable dropdown of language codes at the top right of the canvas, one 40-pixel row
 * for each entry of MyLanguage.sLang. StartSelect stores the callback and opens the popup. A press
 * inside starts a drag and marks the row under the pointer; the mark is dropped once the eased
 * offset moves more than 10 pixels, and a release that still holds a mark selects that row, closes
 * the popup and runs the callback. A tap outside closes the popup and runs the callback with
 * indexSelect unchanged. After a drag, moveCamera projects the flick, snaps to a row boundary and
 * eases there.
 */
using System;

namespace MelveLor
{
    public class SelectLanguagesPopup : Popup
    {
        /// <summary>
        /// indexSelect is the confirmed row and survives between openings; indexNewSelect is the
        /// row under a press in progress, or -1 when there is none.
        /// </summary>
        public int indexSelect = -1;
        public int indexNewSelect = -1;
        int wCell, hRow;
        /// <summary>
        /// Holds cmY from the start of a press, so a tap can be told apart from a scroll.
        /// </summary>
        public float pb = 0;
        public float cmY, cmtoY, cmdY, cmvY, cmYLim, vY, dyTran, yCamLast;
        int xClip, yClip, wClip, hClip;
        bool onOffScroll;
        int offSetY, newCmY,  scrollDirect;
        public static SelectLanguagesPopup me;
        /// <summary>
        /// Callback shared by every opening and replaced on each StartSelect.
        /// </summary>
        static IAction act;
        int indexOk;
        bool isTrans = false;
        public static SelectLanguagesPopup gI()
        {
            if (me != null)
                return me;
            return me = new SelectLanguagesPopup();
        }
        public static void StartSelect(IAction action)
        {
            // Without a language list the popup never opens and the callback is not stored.
            if (MyLanguage.sLang == null) return;
            act = action;
            gI().Start();
        }
        public void Start()
        {
            w = 140;
            h = 200;
            // Lies over the login screen's language box, with the same x, y and 140-pixel width,
            // but 200 pixels tall.
            x = CanvasBraroLin.w - 20 - 140;
            y = 10;
            setInfo(x, y, w, h, MyLanguage.sLang.Length);
            Show();
        }
        void setInfo(int x, int y, int w, int h,int length)
        {
            xClip = x;
            yClip = y;
            wClip = w;
            hClip = h;
            wCell = 140;
            hRow = 40;
            // The limit is the total row height minus the view height; for example, 8 languages
            // give 320 - 200 = 120. With 5 or fewer it is zero or negative, and the final clamp in
            // moveCamera keeps the list at 0.
            cmYLim = length * hRow - hClip;
        }
        public override void Update()
        {
            base.Update();
            moveCamera();

        }
        public override void UpdateKey()
        {
            base.UpdateKey();
            if (CanvasBraroLin.isPointerClick)
            {
                if (CanvasBraroLin.IsPoint(xClip, yClip, wClip, hClip))
                {
                    isTrans = true;
                    CanvasBraroLin.isPointerClick = false;
                    CanvasBraroLin.pxL = CanvasBraroLin.px;
                    CanvasBraroLin.pyL = CanvasBraroLin.py;
                    // Drag state starts fresh: the velocity is zeroed, and pb and yCamLast hold
                    // the scroll offset at the moment of the press.
                    pb = cmY;
                    yCamLast = cmY;
                    isTrans = true;
                    vY = 0;
                    if (CanvasBraroLin.IsPoint(xClip, yClip, wClip, hClip))
                        indexNewSelect = (CanvasBraroLin.py - yClip + (int)cmtoY) / hRow;
                }
                else if (!CanvasBraroLin.IsPoint(xClip,yClip,wClip,hClip))
                {
                    CanvasBraroLin.isPointerClick = false;
                    Done();
                    if (act != null) act.perform();

                }
            }
            if (isTrans)
            {

                int t = CanvasBraroLin.pyL - CanvasBraroLin.py;
                CanvasBraroLin.pyL = CanvasBraroLin.py;
                vY += t;
                vY -= vY / 6f;
                // The target follows the pointer on every frame of the drag, with an overshoot of
                // up to 50 pixels (a quarter of hClip) at either end.
                cmtoY += t;
                if (cmtoY < -hClip / 4) cmtoY = -hClip / 4;
                if (cmtoY > cmYLim + hClip / 4)
                    cmtoY = cmYLim + hClip / 4;
                if(CanvasBraroLin.isPointerDown) {
                    // Once the eased offset moves more than 10 pixels from where the press began,
                    // the press counts as a scroll and the row mark is dropped.
                    if (pb < cmY - 10 || pb > cmY + 10)
                    {
                        indexNewSelect = -1;
                    }
                }
                if (CanvasBraroLin.isPointerRelease)
                {
                    onOffScroll = true;
                    // +1 when the target ended past the offset at the press, otherwise -1; this
                    // sets the snap direction.
                    if (pb < cmtoY) scrollDirect = 1; else scrollDirect = -1;
                    isTrans = false;
                    CanvasBraroLin.isPointerRelease = false;
                    // A release that still holds a valid row selects it; the popup closes before
                    // the callback runs.
                    if (indexNewSelect >= 0 && indexNewSelect < MyLanguage.sLang.Length)
                    {
                        indexSelect = indexNewSelect;
                        indexNewSelect = -1;
                        Done();
                        if (act != null) act.perform();

                    }
                }
            }


        }
        private void moveCamera()
        {
            if (onOffScroll)
            {
                onOffScroll = false;
                offSetY = 0;
                if (cmY < 0 || cmY > cmYLim)
                {
                    // Outside the scroll range, the flick velocity is capped at ±500.
                    if (vY > 500) vY = 500;
                    else if (vY < -500) vY = -500;
                }
                // Projects the flick: each step adds vY/15 to offSetY and removes a twentieth of
                // vY, until |vY/10| truncates to 10 or less, that is |vY| below 110, at which
                // point vY becomes 0.
                while (vY!=0)
                {
                    offSetY += (int)vY / 15;
                    vY -= vY / 20;                    
                    if (abs((int)(vY / 10)) <= 10)
                    {
                        vY = 0;
                    }                    
                }               
                newCmY = offSetY + (int)cmtoY;
                // Both directions round to the nearest row multiple, with halves going up; for
                // example, 75 % 40 = 35 is at least 20, giving 80, while 55 leaves 15, giving 40.
                if (scrollDirect > 0)
                {
                    
                    if ((newCmY) % hRow >= hRow / 2 ) {
                        newCmY = newCmY / hRow * hRow + hRow;
                    }
                    else if ((newCmY) % hRow < hRow / 2 ) {
                        newCmY = (newCmY) / hRow * hRow;
                    }
                    
                }
                else if (scrollDirect < 0)
                {
                    if ((newCmY) % hRow < hRow / 2 ) newCmY =(newCmY) / hRow * hRow;
                    else newCmY = newCmY / hRow * hRow + hRow;
                }
                scrollDirect = 0;
                // The upper clamp runs first, so a negative cmYLim still ends at 0.
                if (newCmY > cmYLim) newCmY = (int)cmYLim;
                if (newCmY < 0) newCmY = 0;
                cmtoY = newCmY;

            }
            if (cmY != cmtoY)
            {
                // Same fixed-point easing as the login screen: about a quarter of the gap each
                // frame, with the remainder kept in cmdY.
                cmvY = (int)(cmtoY - cmY) << 2;
                cmdY += cmvY;
                cmY += (int)cmdY >> 4;
                cmdY = (int)cmdY & 15;
            }
        }
        public override void Paint(MyGraphics g)
        {
            base.Paint(g);
            CanvasBraroLin.ResetTrans(g);
            g.setColor(ResGame.LineColorGT);
            g.drawRect(x, y, w, h);
            g.setClip(xClip, yClip, wClip, hClip);
            g.translate(0, -cmY);
            // Rows are drawn in content coordinates under the -cmY shift and the clip; the
            // confirmed and pressed rows get a filled background and black text in the 17-pixel
            // font.
            for (int i = 0; i < MyLanguage.sLang.Length; i++)
            {
                if (indexNewSelect == i || indexSelect == i)
                {
                    g.setColor(ResGame.LineColorGT);
                    g.fillRect(x , y + i * hRow, w, hRow);
                    CanvasBraroLin.fontBook17.DrawString(g,MyLanguage.sLang[i].code.ToUpper() , x + w / 2,
                        y + 16 + i * hRow - CanvasBraroLin.fontBook17.getHeight() / 2, 2,ResGame.Black,ResGame.Black,1);
                }
                else
                    CanvasBraroLin.fontBook16.DrawString(g, MyLanguage.sLang[i].code.ToUpper(), x + w / 2,
                        y + 16 + i * hRow - CanvasBraroLin.fontBook16.getHeight() / 2, 2, ResGame.LineColorGT,ResGame.LineColorGT,0);

            }
        }

        /// <summary>
        /// Integer absolute value, used to end the flick loop.
        /// </summary>
        public static int abs(int a)
        {
            return (a >= 0) ? a : -a;
        }

    }
}
