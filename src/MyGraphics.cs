using UnityEngine;

namespace MelveLor
{
    /// <summary>
    /// Draws through Unity's GUI with a colour, a translation and a clip rectangle. Anything that
    /// falls wholly outside the clip is not drawn.
    /// </summary>
    public class MyGraphics
    {
        public float translateX, translateY;
        float clipX, clipY, clipW, clipH;
        Color color;

        public void setColor(int rgb)
        {
            color = new Color((rgb >> 16 & 0xFF) / 255f, (rgb >> 8 & 0xFF) / 255f, (rgb & 0xFF) / 255f, 1f);
        }

        public void translate(float x, float y)
        {
            translateX += x;
            translateY += y;
        }

        /// <summary>
        /// The clip is given in the current translation.
        /// </summary>
        public void setClip(float x, float y, float w, float h)
        {
            clipX = x + translateX;
            clipY = y + translateY;
            clipW = w;
            clipH = h;
        }

        public void fillRect(float x, float y, float w, float h)
        {
            Draw(Texture2D.whiteTexture, x, y, w, h, color);
        }

        public void drawRect(float x, float y, float w, float h)
        {
            fillRect(x, y, w, 1);
            fillRect(x, y + h - 1, w, 1);
            fillRect(x, y, 1, h);
            fillRect(x + w - 1, y, 1, h);
        }

        /// <summary>
        /// anchor 0 puts the image's top-left corner at (x, y), 3 its centre.
        /// </summary>
        public void drawImage(MyImage img, float x, float y, int anchor)
        {
            drawScaleHigherImg(img, x, y, img.w, img.h, anchor);
        }

        public void drawScaleHigherImg(MyImage img, float x, float y, float w, float h, int anchor)
        {
            if (anchor == 3)
            {
                x -= w / 2;
                y -= h / 2;
            }
            Draw(img.texture, x, y, w, h, new Color(1f, 1f, 1f, 1f));
        }

        /// <summary>
        /// Draws one line of text in the current colour; the fonts call it.
        /// </summary>
        public void drawString(string text, float x, float y, float w, float h)
        {
            if (Visible(x, y, w, h))
            {
                GUI.color = color;
                GUI.Label(new Rect(x + translateX, y + translateY, w, h), text);
            }
        }

        void Draw(Texture2D texture, float x, float y, float w, float h, Color tint)
        {
            if (texture != null && Visible(x, y, w, h))
            {
                GUI.color = tint;
                GUI.DrawTexture(new Rect(x + translateX, y + translateY, w, h), texture);
            }
        }

        bool Visible(float x, float y, float w, float h)
        {
            x += translateX;
            y += translateY;
            return x < clipX + clipW && x + w > clipX && y < clipY + clipH && y + h > clipY;
        }
    }
}
