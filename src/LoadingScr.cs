/*
 * Draws a full-screen loading view: a black backdrop, a centred logo and a row of squares whose
 * count cycles over time. Update adds a character to sLoading about once per second of frame time,
 * and Paint draws one square per character, so sLoading is the only link between them.
 */
using UnityEngine;

namespace MelveLor
{
    public class LoadingScr : MyScreen
    {
        public static LoadingScr me;
        int wlogo;
        int hlogo;
        public static LoadingScr gI()
        {
            if (me != null)
                return me;
            return me = new LoadingScr();
        }
        string sLoading = ".";
        /// <summary>
        /// Negative so that the first Update adds a dot at once and starts the one-second
        /// countdown.
        /// </summary>
        float timeDot = -1;
        public LoadingScr()
        {
            x = 0;
            y = 0;
            w = CanvasBraroLin.w;
            h = CanvasBraroLin.h;
            wlogo = 200;
            hlogo = 200;                                    
        }
        public override void Show()
        {
            // Restarts the animation at one square each time the screen is shown.
            sLoading = ".";            
            base.Show();
        }
        public override void Paint(MyGraphics g)
        {
            base.Paint(g);                        
            CanvasBraroLin.ResetTrans(g);
            g.setColor(ResGame.Black);
            g.fillRect(x - 20,y - 20,w + 40, h + 40);
            g.drawScaleHigherImg(ResGame.logo,x + w/2 - wlogo/2,y + 50,wlogo,hlogo,0);
            g.setColor(ResGame.Brarolin);
            for (int i = 0; i < sLoading.Length; i++)
            {
                // At most four squares appear, because Update resets the string on reaching five
                // characters; each square is 35 pixels right of the one before.
                g.fillRect(x + w / 2 - 75 + i* 35, y + 360, 20, 20);
            }
          
        }
        public override void Update()
        {            
            if (timeDot < 0)
            {
                timeDot = 1;
                sLoading += ".";
                // Length cycles 1, 2, 3, 4, then back to 1, since reaching 5 resets it to a single
                // dot.
                if(sLoading.Length == 5)
                {
                    sLoading = ".";
                }
            }
            else
            {
                timeDot -= Time.deltaTime;
            }
        }
    }
}
