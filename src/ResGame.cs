namespace MelveLor
{
    /// <summary>
    /// The colours and images the screens share, and the user name rule.
    /// </summary>
    public class ResGame
    {
        public const int Black = 0x000000;
        public const int White = 0xFFFFFF;
        public const int Brarolin = 0xF5A623;
        public const int LineColorGT = 0xACADB5;
        public const int YellowFocus = 0xFFD200;

        public static MyImage logo, imgButton, imgButtonArrow, closeImg, imgWhiteBoder;
        /// <summary>
        /// The OK button: [0] normal, [1] pressed.
        /// </summary>
        public static MyImage[] buttonG;

        public static void Load()
        {
            logo = new MyImage("logo");
            imgButton = new MyImage("imgButton");
            imgButtonArrow = new MyImage("imgButtonArrow");
            closeImg = new MyImage("closeImg");
            imgWhiteBoder = new MyImage("imgWhiteBoder");
            buttonG = new MyImage[] { new MyImage("buttonG0"), new MyImage("buttonG1") };
        }

        /// <summary>
        /// A popup's box: a black fill framed in the line colour.
        /// </summary>
        public static void paintBackGroundRoom(MyGraphics g, int x, int y, int w, int h)
        {
            g.setColor(Black);
            g.fillRect(x, y, w, h);
            g.setColor(LineColorGT);
            g.drawRect(x, y, w, h);
        }

        /// <summary>
        /// A user name holds ASCII letters and digits only.
        /// </summary>
        public static bool CheckNameUser(string name)
        {
            foreach (char c in name)
            {
                if (!(c >= 'a' && c <= 'z' || c >= 'A' && c <= 'Z' || c >= '0' && c <= '9'))
                    return false;
            }
            return true;
        }
    }
}
