// Written from its callers (the listing results' colour pickers): image helpers of the image
// library.
using System.Drawing;

namespace brinoria.images.Clases
{
    public static class ExtensionesImages
    {
        /// <summary>A copy of the image with every pixel of colour toFrom painted toTo.</summary>
        public static Bitmap __ChangePixelColor(this Bitmap toImagen, Color toFrom, Color toTo)
        {
            Bitmap loCopia = new Bitmap(toImagen);
            for (int x = 0; x < loCopia.Width; x++)
                for (int y = 0; y < loCopia.Height; y++)
                    if (loCopia.GetPixel(x, y).ToArgb() == toFrom.ToArgb())
                        loCopia.SetPixel(x, y, toTo);
            return loCopia;
        }
    }
}
