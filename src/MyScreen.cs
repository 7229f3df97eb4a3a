/*
 * Gives screens a position and size, and makes showing or closing one a matter of setting or
 * clearing CanvasBraroLin.currentScreen, so only one screen is current at a time.
 */
namespace MelveLor
{
    public class MyScreen : BaseScr, IChatable
    {
        public int x;
        public int y;
        public int w;
        public int h;

        /// <summary>
        /// A screen becomes current by assigning itself to CanvasBraroLin.currentScreen.
        /// </summary>
        public virtual void Show()
        {
            CanvasBraroLin.currentScreen = this;
        }
        public override void UpdateKey()
        {

        }
        public override void Update()
        {
        }

        public override void Paint(MyGraphics g)
        {
        }

        /// <summary>
        /// Clears the current screen whichever screen calls it.
        /// </summary>
        public virtual void Close()
        {
            CanvasBraroLin.currentScreen = null;
        }
    }
}
