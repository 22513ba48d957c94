/*
 * Keeps the default chart settings that the designer shows, and draws small palette previews for
 * property editing. GraficaDefaultConfig stores nothing itself except a dispose flag: its four
 * browsable properties read and write an inner clsChart, converting between this program's enums
 * and the charting library's types on each access. JSON save and load go straight to that same
 * chart, so values loaded from JSON show up in the properties right away. ChartColorPaletteEditor
 * turns a ChartColorPalette into a 20x14 bitmap of six colour strips, which the property grid
 * paints next to the value.
 */
using brinoria.listados.Clases;
using static brinoria.listados.Clases.Listados;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO.Compression;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms.DataVisualization.Charting;

namespace brinoria.objetos
{
    /// <summary>
    /// Esta clase mantiene la configuracion del grafico por defecto, no la instancia del grafico del listado en sí.
    /// Se utilizará, por ejemplo, para mostrar en el diseñador (con colores y demás configuraciones aplicadas).
    /// </summary>
    public class GraficaDefaultConfig : IDisposable
    {
        /// <summary>
        /// Created in the constructor and shared by every property, the JSON methods and
        /// _GetObjetoChart, so all of them act on one chart instance.
        /// </summary>
        private clsChart _oChart;

        #region Atributos
        [Category("Personalizado")]
        [DisplayName("Estilo")]
        [Description("Indica el estilo de representación (barras, líneas, círculo, etc.)")]
        [DefaultValue(eGaleriaGraficas.Barras)]
        [Browsable(true)]
        public eGaleriaGraficas _TipoGrafica
        {
            get
            {
                // Only Area, Bar, Line, Pie and Point have their own cases, so Column and any
                // other chart type read back as Columnas.
                return this._TipoGrafica_To_Galeria(_oChart._Tipo_Grafica);
            }

            set
            {
                // Columnas and any gallery value without a case become Column, so Columnas maps to
                // Column and back to Columnas.
                _oChart._Tipo_Grafica = _GaleriaGraficas_To_TipoGrafica(value);
            }
        }

        [Category("Personalizado")]
        [DisplayName("Paleta")]
        [Description("Indica la paleta de colores que se utilizará en el estilo")]
        [DefaultValue(ePaletaGraficos.BrightPastel)]
        [Browsable(true)]
        public ePaletaGraficos _Paleta
        {
            get
            {
                // Converts by numeric value, so the result is right only where both enums give the
                // same number to the same palette.
                return toPaletaGraficos(this._oChart._Paleta);
            }

            set
            {
                // Uses the overload that takes ePaletaGraficos and passes the integer value
                // unchanged into ChartColorPalette.
                this._oChart._Paleta = toPaletaGraficos(value);
            }
        }

        [Category("Personalizado")]
        [DisplayName("Leyenda")]
        [Description("Indica si se debe mostrar la leyenda")]
        [DefaultValue(true)]
        [Browsable(true)]
        public bool _Leyenda
        {
            get
            {
                return _oChart._Leyenda;
            }

            set
            {
                _oChart._Leyenda = value;
            }
        }

        [Category("Personalizado")]
        [DisplayName("Usar 3D")]
        [Description("Indica si se debe mostrar representacion 3D")]
        [DefaultValue(true)]
        [Browsable(true)]
        public bool _3DEnabled
        {
            get
            {
                return _oChart._3DEnabled;
            }

            set
            {
                _oChart._3DEnabled = value;
            }
        }
        #endregion
        public GraficaDefaultConfig()
        {
            _oChart = new clsChart();
        }

        /// <summary>
        /// The chart serializes itself, so the string holds whatever clsChart writes, not just the
        /// four properties shown here.
        /// </summary>
        public string _GetJSONConfigString()
        {
            return _oChart._ToJson();
        }

        /// <summary>
        /// Loads into the existing chart instead of making a new one, so references handed out by
        /// _GetObjetoChart see the loaded settings.
        /// </summary>
        public void _SetJSONConfigString(string tcConfigString)
        {
            _oChart._FromJson(tcConfigString);
        }

        /// <summary>
        /// Returns the inner instance itself, so a caller's changes also change this configuration,
        /// and disposing this object disposes that chart.
        /// </summary>
        public clsChart _GetObjetoChart()
        {
            return _oChart;
        }

        /// <summary>
        /// Turns a library chart type into a gallery value; the switch in
        /// _GaleriaGraficas_To_TipoGrafica goes the other way.
        /// </summary>
        private eGaleriaGraficas _TipoGrafica_To_Galeria(TipoGrafica teTipo)
        {
            switch (teTipo)
            {
                case TipoGrafica.Area:
                    return eGaleriaGraficas.Area;
                case TipoGrafica.Bar:
                    return eGaleriaGraficas.Barras;
                case TipoGrafica.Line:
                    return eGaleriaGraficas.Lineas;
                case TipoGrafica.Pie:
                    return eGaleriaGraficas.Circular;
                case TipoGrafica.Point:
                    return eGaleriaGraficas.Puntos;
                default:
                    return eGaleriaGraficas.Columnas;
            }
        }

        private TipoGrafica _GaleriaGraficas_To_TipoGrafica(eGaleriaGraficas teTipo)
        {
            switch (teTipo)
            {
                case eGaleriaGraficas.Puntos:
                    return TipoGrafica.Point;
                case eGaleriaGraficas.Lineas:
                    return TipoGrafica.Line;
                case eGaleriaGraficas.Barras:
                    return TipoGrafica.Bar;
                case eGaleriaGraficas.Area:
                    return TipoGrafica.Area;
                case eGaleriaGraficas.Circular:
                    return TipoGrafica.Pie;
                default:
                    return TipoGrafica.Column;
            }
        }

        /// <summary>
        /// Two overloads with the same name, chosen by argument type; each casts through int and
        /// Enum.ToObject without checking whether the value is defined.
        /// </summary>
        private ePaletaGraficos toPaletaGraficos(ChartColorPalette tePaleta)
        {
            return (ePaletaGraficos)Enum.ToObject(typeof(ePaletaGraficos), (int)tePaleta);
        }
        private ChartColorPalette toPaletaGraficos(ePaletaGraficos tePaleta)
        {
            return (ChartColorPalette)Enum.ToObject(typeof(ChartColorPalette), (int)tePaleta);
        }

        /// <summary>
        /// Suppresses finalization once the managed chart has been released, so the finalizer does
        /// not call Dispose(false) as well.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag turns repeated calls into no-ops; the chart is released only when
        /// disposing is true, never from the finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                // Por si contiene recursos IDisposable.
                _oChart?.Dispose();
            }
            disposed = true;
        }

        /// <summary>
        /// The finalizer passes false, so it sets the flag without touching the managed chart.
        /// </summary>
        ~GraficaDefaultConfig()
        {
            Dispose(false);
        }

        #region Atributos privados
        private bool disposed;
        #endregion
    }

    /// <summary>
    /// Editor auxiliar que muestra la paleta de colores de los gráficos
    /// </summary>
    internal class ChartColorPaletteEditor : UITypeEditor
    {
        /// <summary>
        /// Returning true makes the property grid call PaintValue to draw the small preview box
        /// next to the value.
        /// </summary>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            e.Value.ToString();
            // Casts e.Value to ChartColorPalette, so a value of any other type throws
            // InvalidCastException here.
            Image img = Grafico_Generar_Gradiente((ChartColorPalette)e.Value) as Bitmap;
            if (img != null)
            {
                e.Graphics.DrawImage(img, e.Bounds);
                // A new bitmap is built on every paint, so it is disposed as soon as it has been
                // drawn.
                img.Dispose();
            }
        }

        /// <summary>
        /// The caller owns the returned bitmap. None returns an empty 20x14 bitmap before any
        /// colours are looked up.
        /// </summary>
        public static Image Grafico_Generar_Gradiente(ChartColorPalette toPaleta)
        {
            const int width = 20, height = 14;
            if (toPaleta == ChartColorPalette.None)
            {
                return new Bitmap(width, height);
            }
            // Every array returned by the switch has at least six colours (the shortest has 10,
            // the default has 6), so indexes 0 to 5 are always valid.
            Color[] arrayColores = Grafico_Paleta_GetColors(toPaleta);

            // Si hay 12 o más, se cogen los pares
            if (arrayColores.Length >= 12)
            {
                // Filtramos para que solo salgan los pares... así mostramos todos los colores
                arrayColores = new Color[6] { arrayColores[0], arrayColores[2], arrayColores[4], arrayColores[6], arrayColores[8], arrayColores[10]};
            }
            else
            {
                // En caso contrario, nos quedamos con los 6 primeros
                arrayColores = new Color[6] { arrayColores[0], arrayColores[1], arrayColores[2], arrayColores[3], arrayColores[4], arrayColores[5] };
            }

            // Layout for a 20x14 bitmap: a one-pixel border, then six strips 3 px wide starting at
            // x = 1, 4, 7, 10, 13, 16. Together they fill x = 1..18, just inside the border.
            Bitmap grad = new Bitmap(width, height);
            using (Graphics grfx = Graphics.FromImage(grad))
            using (SolidBrush brushColor_0 = new SolidBrush(arrayColores[0]))
            using (SolidBrush brushColor_1 = new SolidBrush(arrayColores[1]))
            using (SolidBrush brushColor_2 = new SolidBrush(arrayColores[2]))
            using (SolidBrush brushColor_3 = new SolidBrush(arrayColores[3]))
            using (SolidBrush brushColor_4 = new SolidBrush(arrayColores[4]))
            using (SolidBrush brushColor_5 = new SolidBrush(arrayColores[5]))
            {
                // 14 - 2 = 12, so each strip fills rows 1..12 and leaves the top and bottom border
                // rows visible.
                int alto_rectangulo = grad.Height - 2;
                // Width - 1 and Height - 1 place the outline's right and bottom edges at x = 19
                // and y = 13, the last pixels of the bitmap.
                grfx.DrawRectangle(Pens.Black, 0, 0, grad.Width - 1, grad.Height - 1);
                grfx.FillRectangle(brushColor_0, new Rectangle(1, 1, 3, alto_rectangulo));
                grfx.FillRectangle(brushColor_1, new Rectangle(4, 1, 3, alto_rectangulo));
                grfx.FillRectangle(brushColor_2, new Rectangle(7, 1, 3, alto_rectangulo));
                grfx.FillRectangle(brushColor_3, new Rectangle(10, 1, 3, alto_rectangulo));
                grfx.FillRectangle(brushColor_4, new Rectangle(13, 1, 3, alto_rectangulo));
                grfx.FillRectangle(brushColor_5, new Rectangle(16, 1, 3, alto_rectangulo));
            }
            return grad;
        }

        /// <summary>
        /// Palettes without a case, including None, get six zero values, which become opaque black
        /// because Grafico_Paleta_GetColors forces alpha to 255.
        /// </summary>
        private static Color[] Grafico_Paleta_GetColors(ChartColorPalette toPaleta)
        {
            switch (toPaleta)
            {
                case ChartColorPalette.Berry:
                    return Grafico_Paleta_GetColors(9055202, 12211667, 4286945, 13047173, 255, 9055202, 14315734, 8087790, 12583104, 205, 8388736);
                case ChartColorPalette.Bright:
                    return Grafico_Paleta_GetColors(32768, 255, 8388736, 65280, 16711935, 32896, 16776960, 8421504, 65535, 128, 8388608, 16711680, 8421376, 12632256, 16737095, 16770229);
                case ChartColorPalette.BrightPastel:
                    return Grafico_Paleta_GetColors(4295920, 16561217, 14696458, 353426, 12566463, 1719145, 16769922, 1219805, 13265739, 23771, 15979144, 5268353, 15841704, 14713610, 7902142);
                case ChartColorPalette.Chocolate:
                    return Grafico_Paleta_GetColors(10506797, 13789470, 9109504, 13468991, 10824234, 16032864, 9127187, 12599296, 11674146, 11951162);
                case ChartColorPalette.EarthTones:
                    return Grafico_Paleta_GetColors(16744448, 12092939, 12599296, 7048739, 13468991, 12632064, 2263842, 13789470, 8421376, 2142890, 16032864, 49152, 9419915, 11674146, 9127187, 12582912);
                case ChartColorPalette.Excel:
                    return Grafico_Paleta_GetColors(10066431, 10040166, 16777164, 13434879, 6684774, 16744576, 26316, 13421823, 128, 16711935, 16776960, 65535, 8388736, 8388608, 32896, 255);
                case ChartColorPalette.Fire:
                    return Grafico_Paleta_GetColors(16766720, 16711680, 16716947, 14423100, 16747520, 16711935, 16776960, 16729344, 13047173, 14541345);
                case ChartColorPalette.Grayscale:
                    return Grafico_Paleta_GetColors(13158600, 12434877, 11711154, 10987431, 10263708, 9539985, 8816262, 8092539, 7368816, 6645093, 5921370, 5197647, 4473924, 3750201, 3026478, 2302755);
                case ChartColorPalette.Light:
                    return Grafico_Paleta_GetColors(15132410, 16773365, 16767673, 16775885, 16770273, 15794160, 15792383, 16119285, 16444375, 14745599);
                case ChartColorPalette.Pastel:
                    return Grafico_Paleta_GetColors(8900331, 3329330, 12211667, 15761536, 4620980, 10145074, 4251856, 16738740, 15787660, 13808780, 9419915, 6591981, 14524637, 6266528, 16767673, 16752762);
                case ChartColorPalette.SeaGreen:
                    return Grafico_Paleta_GetColors(3050327, 6737322, 4620980, 35723, 6266528, 3978097, 4772300, 11584734, 16777215, 8900331);
                case ChartColorPalette.SemiTransparent:
                    return Grafico_Paleta_GetColors(16738665, 6946665, 6908415, 16777065, 6946815, 16738815, 13480053, 16756655, 11534255, 11513855, 16777135, 11534335, 16756735, 14996917, 10793094, 8494785);
                case ChartColorPalette.None:
                default:
                    return Grafico_Paleta_GetColors(0, 0, 0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Builds the colour array from a params list, so each palette case above can pass its
        /// values inline.
        /// </summary>
        private static Color[] Grafico_Paleta_GetColors(params int[] tnArrayValores)
        {
            // Color.FromArgb(int) reads the low 24 bits as red, green and blue, and none of the
            // values above set the top byte, so they would be fully transparent.
            // Color.FromArgb(255, …) keeps the RGB and makes each colour opaque.
            return tnArrayValores.Select(value => Color.FromArgb(255, Color.FromArgb(value))).ToArray();
        }
    }
}
