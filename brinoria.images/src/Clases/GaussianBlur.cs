// Written from its caller (the main window's loading screen, which blurs its picture step by
// step): a Gaussian blur of an image.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace brinoria.images.Clases
{
    public class GaussianBlur
    {
        private readonly int _nAncho;
        private readonly int _nAlto;
        private readonly int[] _aPixeles;

        public GaussianBlur(Bitmap toImagen)
        {
            _nAncho = toImagen.Width;
            _nAlto = toImagen.Height;
            _aPixeles = Leer(toImagen);
        }

        /// <summary>The image blurred with the given radius (0 gives it unchanged).</summary>
        public Bitmap Process(int tnRadio)
        {
            int[] laResultado = (int[])_aPixeles.Clone();
            if (tnRadio > 0)
            {
                double[] laPesos = Pesos(tnRadio);
                int[] laTemporal = new int[laResultado.Length];
                Pasada(laResultado, laTemporal, laPesos, tnRadio, true);
                Pasada(laTemporal, laResultado, laPesos, tnRadio, false);
            }
            Bitmap loImagen = new Bitmap(_nAncho, _nAlto, PixelFormat.Format32bppArgb);
            BitmapData loDatos = loImagen.LockBits(new Rectangle(0, 0, _nAncho, _nAlto), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            Marshal.Copy(laResultado, 0, loDatos.Scan0, laResultado.Length);
            loImagen.UnlockBits(loDatos);
            return loImagen;
        }

        private static int[] Leer(Bitmap toImagen)
        {
            using (Bitmap loCopia = new Bitmap(toImagen.Width, toImagen.Height, PixelFormat.Format32bppArgb))
            {
                using (Graphics loGraficos = Graphics.FromImage(loCopia))
                    loGraficos.DrawImage(toImagen, 0, 0, toImagen.Width, toImagen.Height);
                BitmapData loDatos = loCopia.LockBits(new Rectangle(0, 0, loCopia.Width, loCopia.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                int[] laPixeles = new int[loCopia.Width * loCopia.Height];
                Marshal.Copy(loDatos.Scan0, laPixeles, 0, laPixeles.Length);
                loCopia.UnlockBits(loDatos);
                return laPixeles;
            }
        }

        private static double[] Pesos(int tnRadio)
        {
            double lnSigma = Math.Max(tnRadio / 2.0, 0.5);
            double[] laPesos = new double[tnRadio * 2 + 1];
            double lnSuma = 0;
            for (int i = -tnRadio; i <= tnRadio; i++)
                lnSuma += laPesos[i + tnRadio] = Math.Exp(-(i * i) / (2 * lnSigma * lnSigma));
            for (int i = 0; i < laPesos.Length; i++)
                laPesos[i] /= lnSuma;
            return laPesos;
        }

        /// <summary>One pass of the blur along the rows (or the columns), edges repeated.</summary>
        private void Pasada(int[] taOrigen, int[] taDestino, double[] taPesos, int tnRadio, bool tlHorizontal)
        {
            for (int y = 0; y < _nAlto; y++)
                for (int x = 0; x < _nAncho; x++)
                {
                    double a = 0, r = 0, g = 0, b = 0;
                    for (int k = -tnRadio; k <= tnRadio; k++)
                    {
                        int px = tlHorizontal ? Math.Min(Math.Max(x + k, 0), _nAncho - 1) : x;
                        int py = tlHorizontal ? y : Math.Min(Math.Max(y + k, 0), _nAlto - 1);
                        int c = taOrigen[py * _nAncho + px];
                        double w = taPesos[k + tnRadio];
                        a += ((c >> 24) & 0xFF) * w; r += ((c >> 16) & 0xFF) * w; g += ((c >> 8) & 0xFF) * w; b += (c & 0xFF) * w;
                    }
                    taDestino[y * _nAncho + x] = ((int)Math.Round(a) << 24) | ((int)Math.Round(r) << 16) | ((int)Math.Round(g) << 8) | (int)Math.Round(b);
                }
        }
    }
}
