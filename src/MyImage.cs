using UnityEngine;

namespace MelveLor
{
    /// <summary>
    /// An image loaded from Resources, with its size in pixels.
    /// </summary>
    public class MyImage
    {
        public Texture2D texture;
        public int w, h;

        public MyImage(string name)
        {
            texture = Resources.Load<Texture2D>(name);
            if (texture != null)
            {
                w = texture.width;
                h = texture.height;
            }
        }
    }
}
