// Stand-in for UnityEngine's Texture, Texture2D and RenderTexture (pixel buffers only, nothing is drawn; Unity is not here).
using System;

namespace UnityEngine
{
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Default = 7 }

    public class Texture : Object
    {
        protected int m_Width, m_Height;
        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
    }

    public class Texture2D : Texture
    {
        Color[] m_Pixels;
        public TextureFormat format { get; private set; }
        public bool mipmap { get; private set; }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            m_Width = width; m_Height = height; format = textureFormat; mipmap = mipChain;
            m_Pixels = new Color[Math.Max(0, width * height)];
        }
        internal Texture2D() : this(2, 2) { }

        Color[] Pixels => m_Pixels ?? (m_Pixels = new Color[Math.Max(0, m_Width * m_Height)]);

        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < m_Width && y < m_Height) Pixels[y * m_Width + x] = c; }
        public Color[] GetPixels() => (Color[])Pixels.Clone();
        // a mip level: each side halved per level, box-filtered
        public Color[] GetPixels(int miplevel)
        {
            if (miplevel <= 0) return GetPixels();
            int f = 1 << miplevel, w = Math.Max(1, m_Width / f), h = Math.Max(1, m_Height / f);
            var r = new Color[w * h];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    Color sum = Color.clear; int n = 0;
                    for (int dy = 0; dy < f && y * f + dy < m_Height; dy++)
                        for (int dx = 0; dx < f && x * f + dx < m_Width; dx++) { sum += Pixels[(y * f + dy) * m_Width + x * f + dx]; n++; }
                    r[y * w + x] = n > 0 ? sum / n : Color.clear;
                }
            return r;
        }
        public void SetPixels(Color[] colors)
        {
            if (colors == null || colors.Length != m_Width * m_Height) throw new ArgumentException("Array size must be at least width*height");
            Array.Copy(colors, Pixels, colors.Length);
        }
        public void ReadPixels(Rect source, int destX, int destY) => ReadPixels(source, destX, destY, true);
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            var rt = RenderTexture.active;
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                    SetPixel(destX + x, destY + y, rt != null ? rt.Read((int)source.x + x, (int)source.y + y) : Color.black);
        }
        /// <summary>
        /// The Apply overloads do nothing, since pixels stay in this buffer; Unity uploads them to
        /// the GPU.
        /// </summary>
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            m_Width = width; m_Height = height; this.depth = depth; this.format = format;
        }
        internal Color Read(int x, int y) => Color.black;   // nothing is rendered
        /// <summary>
        /// Returns true without allocating anything, unlike Unity, which creates the GPU resource.
        /// </summary>
        public bool Create() => true;
    }
}
