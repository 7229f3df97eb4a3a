namespace MelveLor
{
    /// <summary>
    /// A screen opened over the current one, which still paints beneath it. While it is open it
    /// takes the input.
    /// </summary>
    public class Popup : MyScreen
    {
        public override void Show()
        {
            CanvasBraroLin.currentPopup = this;
        }

        public void Done()
        {
            if (CanvasBraroLin.currentPopup == this)
                CanvasBraroLin.currentPopup = null;
        }
    }
}
