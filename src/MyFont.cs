using System.Collections.Generic;

namespace MelveLor
{
    /// <summary>
    /// A font of one pixel size. No font files ship with the plug-in, so each character advances
    /// a fixed share of the size: half of it, or six tenths for bold.
    /// </summary>
    public class MyFont
    {
        int size;
        bool bold;

        public MyFont(int size, bool bold)
        {
            this.size = size;
            this.bold = bold;
        }

        public int getHeight()
        {
            return size + size / 4;
        }

        public int getWidth(string text)
        {
            return text.Length * size * (bold ? 6 : 5) / 10;
        }

        /// <summary>
        /// align 0 starts the text at x, 1 ends it there, 2 centres it on x. The second colour and
        /// the style (0 plain, 1 emphasised) have no look of their own here.
        /// </summary>
        public void DrawString(MyGraphics g, string text, int x, int y, int align, int color, int color2, int style)
        {
            if (string.IsNullOrEmpty(text))
                return;
            int width = getWidth(text);
            if (align == 2)
                x -= width / 2;
            else if (align == 1)
                x -= width;
            g.setColor(color);
            g.drawString(text, x, y, width, getHeight());
        }

        /// <summary>
        /// Wraps text at spaces into lines no wider than width; a word wider than that is cut.
        /// </summary>
        public string[] splitFontBStrInLine(string text, int width)
        {
            List<string> lines = new List<string>();
            string line = "";
            foreach (string word in text.Split(' '))
            {
                string next = line.Length == 0 ? word : line + " " + word;
                if (getWidth(next) <= width)
                {
                    line = next;
                    continue;
                }
                if (line.Length > 0)
                    lines.Add(line);
                line = word;
                while (line.Length > 1 && getWidth(line) > width)
                {
                    int fit = 1;
                    while (getWidth(line.Substring(0, fit + 1)) <= width)
                        fit++;
                    lines.Add(line.Substring(0, fit));
                    line = line.Substring(fit);
                }
            }
            lines.Add(line);
            return lines.ToArray();
        }
    }
}
