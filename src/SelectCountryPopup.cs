/*
 * Shows a scrolling list of country names in a shared popup and reports the tapped row through a
 * stored callback. StartSelect stores the callback, and Start keeps the list, centres a 400x340
 * box and derives a clip area inset by 30 px along with the scroll limit. UpdateKey turns a press
 * inside the list into a drag that moves the target offset cmtoY and builds up velocity. On
 * release it either accepts the pressed row or leaves a scroll to settle. Every frame, Update
 * calls moveCamera, which on release adds momentum, snaps to a row, clamps the result, then eases
 * the drawn offset cmY toward the target. Paint draws the names clipped and shifted by -cmY.
 */
using System;
using System.Collections.Generic;

namespace MelveLor
{
    public class SelectCountryPopup : Popup
    {
        /// <summary>
        /// indexSelect is the accepted row. indexNewSelect is the row under the current press, and
        /// -1 means none.
        /// </summary>
        public int indexSelect = -1;
        public int indexNewSelect = -1;
        int wCell, hRow;
        /// <summary>
        /// cmY is the offset drawn now and cmtoY the offset it eases toward. cmdY carries the
        /// easing remainder in sixteenths of a pixel.
        /// </summary>
        public float cmY, cmtoY, cmdY, cmvY;
        public float cmYLim;
        public float vY;
        public float dyTran;
        public float yCamLast;
        public float pb = 0;
        int xClip, yClip, wClip, hClip;
        public static SelectCountryPopup me = null;
        static IAction act;
        bool onOffScroll = false;
        int offSetY;
        int newCmY;
        int scrollDirect = 0;

        List<CountryBraroLin> listCountry;
        int indexOk = 0;
        bool isTrans = false;

        public static SelectCountryPopup gI()
        {
            if (me == null)
            {
                me = new SelectCountryPopup();      
            }
            return me;
        }

        public static void StartSelect(IAction action, List<CountryBraroLin> listCountry)
        {
            act = action;
            gI().Start(listCountry);
        }

        public void Start(List<CountryBraroLin> listCountry)
        {
            this.listCountry = listCountry;
            w = 400;
            h = 340;
            x = (CanvasBraroLin.w - w) / 2;
            y = (CanvasBraroLin.h - h) / 2;
            setInfo(x + 30, y + 30, w - 60, h - 60, listCountry);
            Show();
        }
        void setInfo(int x, int y, int w, int h, List<CountryBraroLin> list)
        {
            xClip = x;
            yClip = y;
            wClip = w;
            hClip = h;
            wCell = 100;
            hRow = 40;
            // Maximum scroll offset. With 10 rows and hClip 280 it is 400 - 280 = 120. A list
            // shorter than the clip gives a negative value, and moveCamera's final clamp to 0 then
            // wins.
            cmYLim = list.Count * hRow - hClip;
        }

        public override void Update()
        {
            base.Update();
            moveCamera();
            // Recomputed every frame, so the clip area and limit follow any change to x, y or the
            // list length.
            setInfo(x + 30, y + 30, w - 60, h - 60, listCountry);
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
                    pb = cmY;
                    yCamLast = cmY;
                    isTrans = true;
                    vY = 0;
                    // Works out the row from the press height plus the target offset. For example,
                    // py = yClip + 85 with cmtoY = 40 gives 125 / 40 = row 3.
                    indexNewSelect = (CanvasBraroLin.py - yClip + (int)cmtoY) / hRow;

                }

                else if (!CanvasBraroLin.IsPoint(xClip, yClip, wClip, hClip))
                {
                    CanvasBraroLin.isPointerClick = false;
                    // A tap outside the list closes the popup only when a valid row has already
                    // been accepted, and it does not run the callback.
                    if (indexSelect >= 0 && indexSelect < listCountry.Count)
                    {
                        Done();
                    }
                }
            }
            if (isTrans)
            {
                // Moving the finger up gives a positive dy, which raises the offset and scrolls
                // the content up.
                int dy = CanvasBraroLin.pyL - CanvasBraroLin.py;
                CanvasBraroLin.pyL = CanvasBraroLin.py;
                vY += dy;
                // Velocity decays by a sixth on each frame of the drag, so it mostly reflects
                // recent motion.
                vY -= vY / 6;
                cmtoY += dy;
                // Overscroll is allowed up to a quarter of the clip height past each end. With
                // hClip 280 the range is -70 to cmYLim + 70.
                if (cmtoY < -hClip / 4) cmtoY = -hClip / 4;
                if (cmtoY > cmYLim + hClip / 4) cmtoY = cmYLim + hClip / 4;
                if (CanvasBraroLin.isPointerDown)
                {
                    // Once the drawn offset has moved more than 10 px from where the drag began,
                    // the press is a scroll and no longer a selection.
                    if (pb < cmY - 10 || pb > cmY + 10)
                    {
                        indexNewSelect = -1;
                    }
                }
                if (CanvasBraroLin.isPointerRelease)
                {
                    onOffScroll = true;
                    // Records whether the drag ended past its start, which chooses the rounding
                    // branch in moveCamera.
                    if (pb < cmtoY) scrollDirect = 1;
                    else scrollDirect = -1;
                    isTrans = false;
                    CanvasBraroLin.isPointerRelease = false;

                    if (indexNewSelect >= 0 && indexNewSelect < listCountry.Count)
                    {
                        indexSelect = indexNewSelect;
                        indexNewSelect = -1;
                        Done();
                        if (act != null)
                            act.perform();
                    }
                }

            }
        }

        void moveCamera()
        {
            if (onOffScroll)
            {
                onOffScroll = false;
                offSetY = 0;
                // Velocity is capped at ±500 only when the view is already beyond either end.
                if ((cmY < 0) || (cmY > (cmYLim)))
                {
                    if (vY > 500)
                    {
                        vY = 500;
                    }
                    else if (vY < -500)
                    {
                        vY = -500;
                    }
                }
                // Adds the momentum to the target: each step adds vY/15 and then removes 5% of vY.
                // The loop stops once |vY/10| is 10 or less. For example, vY = 200 adds 13, then
                // 12, then 12, and so on.
                while (vY != 0)
                {
                    offSetY += (int)vY / 15;
                    vY -= vY / 20;
                    if (abs((int)(vY / 10)) <= 10)
                    {
                        vY = 0;
                    }
                }
                newCmY = offSetY + (int)cmtoY;
                // Both branches round to the nearest row boundary, for example 95 becomes 80 and
                // 105 becomes 120. With a negative value, C#'s % gives a negative remainder, so
                // the result is cut toward zero.
                if (scrollDirect > 0)
                {
                    if (newCmY % hRow >= (hRow / 2))
                    {
                        newCmY = (((newCmY / hRow)) * hRow) + hRow;
                    }
                    else if (newCmY % hRow < (hRow / 2))
                    {
                        newCmY = ((newCmY / hRow)) * hRow;
                    }
                }
                else if (scrollDirect < 0)
                {
                    if (newCmY % hRow < (hRow / 2))
                        newCmY = (((newCmY / hRow)) * hRow);
                    else
                        newCmY = (((newCmY / hRow)) * hRow) + hRow;
                }
                scrollDirect = 0;
                // The lower clamp comes last, so 0 wins when cmYLim is negative.
                if (newCmY > cmYLim)
                    newCmY = (int)cmYLim;
                if (newCmY < 0)
                    newCmY = 0;
                cmtoY = newCmY;
            }
            if (cmY != cmtoY)
            {

                // A fixed-point ease that moves cmY about a quarter of the remaining distance per
                // frame. For a gap of 80: cmvY = 320, cmY += 20, and cmdY keeps the low 4 bits (0
                // here).
                cmvY = (int)(cmtoY - cmY) << 2;
                cmdY += cmvY;
                cmY += (int)cmdY >> 4;
                cmdY = (int)cmdY & 15;

            }
        }

        public override void Paint(MyGraphics g)
        {
            base.Paint(g);
            g.drawScaleHigherImg(ResGame.imgWhiteBoder, x, y, w, h, 0);
            // Clears any earlier transform before this popup's clip and offset are applied.
            CanvasBraroLin.ResetTrans(g);
            g.setColor(ResGame.LineColorGT);
            g.setClip(xClip, yClip, wClip, hClip);
            // Row i lands on screen at y + 46 + i*40 - cmY.
            g.translate(0, -cmY);
            for (int i = 0; i < listCountry.Count; i++)
            {
                // The pressed row and the accepted row both get the larger font and the highlight
                // colour.
                if (indexNewSelect == i || indexSelect == i)
                {
                    CanvasBraroLin.fontBook17.DrawString(g, listCountry[i].countryName, x + w / 2, y + 46 + i * hRow - CanvasBraroLin.fontBook17.getHeight() / 2, 2, ResGame.Brarolin, ResGame.Brarolin, 1);
        
                }
                else CanvasBraroLin.fontBook16.DrawString(g, listCountry[i].countryName, x + w / 2, y + 46 + i * hRow - CanvasBraroLin.fontBook16.getHeight() / 2, 2, ResGame.White, ResGame.White, 0);
            }
           }


        public static int abs(int a)
        {
            // Absolute value of an int, used in the momentum loop's stop test.
            return a >= 0 ? a : -a;
        }
    }
}
