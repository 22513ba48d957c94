/*
 * Provides a chart toolbar control that turns button clicks into events for the hosting code. Each
 * chart-type button first raises its own event and then the shared style-change event carrying a
 * TipoGrafica value, while the 3D and values buttons raise only their own events. The constructor
 * fills the colours drop-down with one item per chart palette, each showing a six-stripe swatch
 * that Grafico_Generar_Gradiente builds from the RGB tables in Grafico_Paleta_GetColors. The
 * columns drop-down stays empty until _SetColumns is called, and its items report clicks through
 * _ShowHide_Columna without changing their own state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using brinoria.listados.Clases;
using System.Windows.Forms.DataVisualization.Charting;
using System.Linq;
using Controles = brinoria.objetos;

namespace brinoria.objetos.UserControls
{
    // Arqumentos del Evento Cambio_Estilo_Visual
    public class EventArgsGrafica : EventArgs
    {
        /// <summary>
        /// Chart type chosen by the button that raised the event, filled in by the constructor from
        /// the fixed value each click handler passes.
        /// </summary>
        public brinoria.listados.Clases.Listados.TipoGrafica eTipoGrafica { get; set; }

        public EventArgsGrafica(brinoria.listados.Clases.Listados.TipoGrafica teTipoGrafica)
        {
            eTipoGrafica = teTipoGrafica;
        }
    }

    public partial class btToolStripTiposGrafica : Controles.ewtoolstrip
    {
        #region Eventos

        // Evento (por si alguien pretende suscribirse al Cambio de Estilo Visual).
        // Los argumentos del evento vienen en la clase EventArgsGrafica de este mismo objeto
        public event _Cambio_Estilo_Visual_Handler _Evento_Cambio_Estilo;

        // Aparte de disponer del evento anterior, también puedo proceder de las siguientes maneras, eliges una de ellas y usas el evento que creas pertinente
        // No siempre el segundo argumento será equivalente, pero si el primero (object sender, EventArgs e)

        // Evento de escucha Puntos
        public event _Aspecto_Puntos_Handler _Tipo_Grafica_Puntos;
        // Evento de escucha Líneas
        public event _Aspecto_Lineas_Handler _Tipo_Grafica_Lineas;
        // Evento de escucha Barras
        public event _Aspecto_Barras_Handler _Tipo_Grafica_Barras;
        // Evento de escucha Cilindros
        public event _Aspecto_Cilindros_Handler _Tipo_Grafica_Cilindros;
        // Evento de escucha Area
        public event _Aspecto_Area_Handler _Tipo_Grafica_Area;
        // Evento de escucha Circular
        public event _Aspecto_Circular_Handler _Tipo_Grafica_Circular;
        // Evento de escucha 3D
        public event _Event_3D_Mode_Handler _Tipo_Grafica_3D;
        // Evento de escucha Valores
        public event _Event_ShowHide_Values_Handler _Tipo_Grafica_Valores;
        // Evento de escucha Columnas
        public event _Event_ShowHide_Columns_Handler _ShowHide_Columna;
        // Evento de escucha Color
        public event _btToolStripTiposGrafica_Color_Handler _Color_Seleccionado;
        
        /// <summary>
        /// Signature of the shared style-change event; unlike the per-button delegates below, its
        /// second argument carries the chosen chart type.
        /// </summary>
        public delegate void _Cambio_Estilo_Visual_Handler(object sender, EventArgsGrafica e);

        /// <summary>
        /// Per-button delegates: each receives the clicked item as sender and the click's own
        /// EventArgs unchanged, so subscribers know which option fired only from the event they
        /// handled or from the sender.
        /// </summary>
        public delegate void _Aspecto_Puntos_Handler(object sender, System.EventArgs e);
        public delegate void _Aspecto_Lineas_Handler(object sender, System.EventArgs e);
        public delegate void _Aspecto_Barras_Handler(object sender, System.EventArgs e);
        public delegate void _Aspecto_Cilindros_Handler(object sender, System.EventArgs e);
        public delegate void _Aspecto_Area_Handler(object sender, System.EventArgs e);
        public delegate void _Aspecto_Circular_Handler(object sender, System.EventArgs e);
        public delegate void _Event_3D_Mode_Handler(object sender, System.EventArgs e);
        public delegate void _Event_ShowHide_Values_Handler(object sender, System.EventArgs e);
        public delegate void _Event_ShowHide_Columns_Handler(object sender, System.EventArgs e);
        public delegate void _btToolStripTiposGrafica_Color_Handler(object sender, System.EventArgs e);

        #endregion

        #region Constructor

        public btToolStripTiposGrafica()
            : base()
        {
            // Designer setup must run first, because the image assignments below replace the
            // pictures it loads from resources and the loop adds items to the drop-down it
            // creates.
            this.InitializeComponent();

            this.tsbPuntos.Image = brinoria.images.Properties.Resources.graph_point_16;
            this.tsbLineas.Image = brinoria.images.Properties.Resources.graph_line_16;
            this.tsbBarras.Image = brinoria.images.Properties.Resources.graph_bar_16;
            this.tsbCilindros.Image = brinoria.images.Properties.Resources.graph_cylinder_16;
            this.tsbArea.Image = brinoria.images.Properties.Resources.graph_area_16;
            this.tsbCircular.Image = brinoria.images.Properties.Resources.graph_circle_16;
            this.tsb3D.Image = brinoria.images.Properties.Resources.graph_3D_16;
            this.tsbValores.Image = brinoria.images.Properties.Resources.graph_data_16;
           
            this.tsddColumnas.Image = brinoria.images.Properties.Resources.graph_type_16;
            // Swatch for the default palette on the drop-down button itself; the loop below builds
            // one per palette for the menu items.
            this.tsddColores.Image = Grafico_Generar_Gradiente(ChartColorPalette.BrightPastel);
            
            // Each palette becomes a menu item whose Name and Tag hold the enum name, which is how
            // a colour subscriber can tell which palette was picked, for example by parsing the
            // sender's Name back with Enum.TryParse.
            foreach (ChartColorPalette toPaleta in Enum.GetValues(typeof(ChartColorPalette)).Cast<ChartColorPalette>().ToArray())
            {
                // Skips the zero value of the enumeration, which has no colours to draw.
                if (toPaleta == 0) continue;
                ToolStripMenuItem oMenuItem = new ToolStripMenuItem();
                oMenuItem.Name = toPaleta.ToString();
                oMenuItem.Text = toPaleta.ToString();
                oMenuItem.Tag = toPaleta.ToString();
                oMenuItem.Image = Grafico_Generar_Gradiente(toPaleta);
                oMenuItem.Click += new System.EventHandler(Evento_NovaPaleta_Click);
                this.tsddColores.DropDownItems.Add(oMenuItem);
            }

        }

        #endregion

        #region Métodos

        /// <summary>
        /// Añade al control la colección estática de columnas visibles para poder mostrar el selector de la tabla
        /// </summary>
        /// <param name="tdColumnasVisibles"></param>
        public void _SetColumns(Dictionary<string, bool> tdColumnasVisibles, Dictionary<string,string> tdCaptionsColumnas = null)
        {
            // Clearing first makes repeated calls replace the list rather than append to it, so
            // calling the method again refreshes the shown state. Items appear in the dictionary's
            // enumeration order.
            this.tsddColumnas.DropDownItems.Clear();
            string strMensaje = string.Empty;
            foreach (KeyValuePair<string, bool> oKeyValuePair in tdColumnasVisibles)
            {
                ToolStripMenuItem oMenuItem = new ToolStripMenuItem();
                oMenuItem.Name = oKeyValuePair.Key.ToString();
                strMensaje = oKeyValuePair.Key.ToString();
                // The caption dictionary is optional and may lack some keys; a column without a
                // caption entry shows its key as text.
                if ((tdCaptionsColumnas != null) && tdCaptionsColumnas.ContainsKey(oKeyValuePair.Key))
                {
                    strMensaje = tdCaptionsColumnas[oKeyValuePair.Key].ToString();
                }

                oMenuItem.Text = strMensaje;
                // Tag keeps the raw key even when Text shows a caption, so handlers identify the
                // column by Tag or Name rather than by the displayed text.
                oMenuItem.Tag = oKeyValuePair.Key.ToString();
                oMenuItem.Click += new System.EventHandler(Evento_Tipo_Grafica_Columna);
                this.tsddColumnas.DropDownItems.Add(oMenuItem);
                // The icon is the only visible marker of the column's state: the accept icon for
                // true, the delete icon for false.
                if (oKeyValuePair.Value)
                {
                    oMenuItem.Image = images.Properties.Resources.mant_accept_16;
                }
                else
                {
                    oMenuItem.Image = images.Properties.Resources.mant_delete_16;
                }
            }
        }

        /// <summary>
        /// Forwards the menu item as sender without touching its icon or any dictionary; the shown
        /// state changes only when _SetColumns is called again with updated values.
        /// </summary>
        private void Evento_Tipo_Grafica_Columna(object sender, EventArgs e)
        {
            if (_ShowHide_Columna != null)
                _ShowHide_Columna(sender, e);
        }        


        /// <summary>
        /// Raises _Color_Seleccionado with the clicked menu item as sender; subscribers recover the
        /// palette from the sender's Name or Tag, which hold the enum name.
        /// </summary>
        private void Evento_NovaPaleta_Click(object sender, EventArgs e)
        {
            Enum.TryParse(((ToolStripMenuItem)sender).Name, out ChartColorPalette toPaleta);
            if (_Color_Seleccionado != null)
            {
                _Color_Seleccionado(sender, e);
            }

        }
     
        /// <summary>
        /// Builds a 20x14 swatch: a black one-pixel border and six 3-pixel-wide vertical stripes
        /// filling the 18-pixel interior at x = 1, 4, 7, 10, 13 and 16, each 12 pixels tall (14
        /// minus the two border rows).
        /// </summary>
        private System.Drawing.Image Grafico_Generar_Gradiente(ChartColorPalette toPaleta)
        {
            // The zero palette gets a blank bitmap of the same size, so callers receive an image
            // in every case.
            if (toPaleta == 0) return new System.Drawing.Bitmap(20, 14);
            System.Drawing.Color[] aryColores = Grafico_Paleta_GetColors(toPaleta);

            // Picks six colours to draw: tables with 12 or more entries take every second one
            // (indices 0, 2, 4, 6, 8, 10), shorter tables take the first six. A 16-entry table
            // thus yields the even indices up to 10, while an 11-entry table yields indices 0 to
            // 5. A table needs at least six entries or the indexing throws.
            if (aryColores.Length >= 12)
                aryColores = new System.Drawing.Color[] { aryColores[0], aryColores[2], aryColores[4], aryColores[6], aryColores[8], aryColores[10] };
            else
                aryColores = new System.Drawing.Color[] { aryColores[0], aryColores[1], aryColores[2], aryColores[3], aryColores[4], aryColores[5] };

            Bitmap ep = new Bitmap(20, 14);
            using (Graphics g = Graphics.FromImage(ep))
            {
                using (SolidBrush br1 = new SolidBrush(aryColores[0]))
                using (SolidBrush br2 = new SolidBrush(aryColores[1]))
                using (SolidBrush br3 = new SolidBrush(aryColores[2]))
                using (SolidBrush br4 = new SolidBrush(aryColores[3]))
                using (SolidBrush br5 = new SolidBrush(aryColores[4]))
                using (SolidBrush br6 = new SolidBrush(aryColores[5]))
                {
                    int nl_Height = ep.Height - 2;

                    // DrawRectangle covers one pixel more than the given width and height, hence
                    // the minus one so the border sits on the outer edge, x 0 to 19 and y 0 to 13.
                    g.DrawRectangle(new Pen(System.Drawing.Color.Black), 0, 0, ep.Width - 1, ep.Height - 1);
                    g.FillRectangle(br1, new System.Drawing.Rectangle(1, 1, 3, nl_Height));
                    g.FillRectangle(br2, new System.Drawing.Rectangle(4, 1, 3, nl_Height));
                    g.FillRectangle(br3, new System.Drawing.Rectangle(7, 1, 3, nl_Height));
                    g.FillRectangle(br4, new System.Drawing.Rectangle(10, 1, 3, nl_Height));
                    g.FillRectangle(br5, new System.Drawing.Rectangle(13, 1, 3, nl_Height));
                    g.FillRectangle(br6, new System.Drawing.Rectangle(16, 1, 3, nl_Height));
                }
            }
            return ep;
        }
        /// <summary>
        /// Maps a palette to its colour table as packed RGB integers; the tables differ in length,
        /// which is why the swatch code checks the length before picking six. Any value not listed,
        /// including None, gets six black entries.
        /// </summary>
        private System.Drawing.Color[] Grafico_Paleta_GetColors(ChartColorPalette toPaleta)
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
        /// Color.FromArgb(int) reads the top byte as alpha, which is zero for these RGB values;
        /// wrapping the result in FromArgb(255, ...) forces full opacity so the stripes are not
        /// drawn transparent.
        /// </summary>
        private static System.Drawing.Color[] Grafico_Paleta_GetColors(params int[] tnArrayValores)
        {
            return tnArrayValores.Select(value => System.Drawing.Color.FromArgb(255, Color.FromArgb(value))).ToArray();
        }
        #endregion
        
        #region Raiseevents

        /// <summary>
        /// The argument object is built only when someone is subscribed; the sender passed through
        /// is the clicked button, not this toolbar.
        /// </summary>
        private void Raise_Evento_Cambio_Estilo(object sender, brinoria.listados.Clases.Listados.TipoGrafica teTipoGrafica)
        {
            if (this._Evento_Cambio_Estilo != null)
            {
                EventArgsGrafica oArgsGrafica = new EventArgsGrafica(teTipoGrafica);
                _Evento_Cambio_Estilo(sender, oArgsGrafica);
            }
        }

        #endregion

        #region Event

        /// <summary>
        /// Subscribers to both events see the specific event first, then the shared style-change
        /// event with Point.
        /// </summary>
        private void tsbPuntos_Click(object sender, EventArgs e)
        {
            if (this._Tipo_Grafica_Puntos != null)
                _Tipo_Grafica_Puntos(sender, e);

			Raise_Evento_Cambio_Estilo(sender, brinoria.listados.Clases.Listados.TipoGrafica.Point);

        }

        private void tsbLineas_Click(object sender, EventArgs e)
        {
            if (this._Tipo_Grafica_Lineas != null)
                _Tipo_Grafica_Lineas(sender, e);

			Raise_Evento_Cambio_Estilo(sender, brinoria.listados.Clases.Listados.TipoGrafica.Line);
		}

        private void tsbBarras_Click(object sender, EventArgs e)
        {
            if (this._Tipo_Grafica_Barras != null)
                _Tipo_Grafica_Barras(sender, e);

			Raise_Evento_Cambio_Estilo(sender, brinoria.listados.Clases.Listados.TipoGrafica.Bar);
		}

        private void tsbCilindros_Click(object sender, EventArgs e)
        {
            if (this._Tipo_Grafica_Cilindros != null)
                _Tipo_Grafica_Cilindros(sender, e);

			Raise_Evento_Cambio_Estilo(sender, brinoria.listados.Clases.Listados.TipoGrafica.Cylinder);
		}

        private void tsbArea_Click(object sender, EventArgs e)
        {
            if (this._Tipo_Grafica_Area != null)
                _Tipo_Grafica_Area(sender, e);

			Raise_Evento_Cambio_Estilo(sender, brinoria.listados.Clases.Listados.TipoGrafica.Area);
		}

        private void tsbCircular_Click(object sender, EventArgs e)
        {
            if (this._Tipo_Grafica_Circular != null)
                _Tipo_Grafica_Circular(sender, e);

			// The Circular button maps to Pie in the shared event.
			Raise_Evento_Cambio_Estilo(sender, brinoria.listados.Clases.Listados.TipoGrafica.Pie);
		}

        /// <summary>
        /// The 3D and values buttons raise only their own events, never _Evento_Cambio_Estilo, and
        /// keep no on/off state of their own, so any toggling is up to the subscriber.
        /// </summary>
        private void tsb3D_Click(object sender, EventArgs e)
        {
            if (this._Tipo_Grafica_3D != null)
                _Tipo_Grafica_3D(sender, e);
        }

        private void tsbValores_Click(object sender, EventArgs e)
        {
            if (this._Tipo_Grafica_Valores != null)
                _Tipo_Grafica_Valores(sender, e);
        }
        #endregion

    }
}
