/*
 * Draws a data table as a chart in a window that starts off-screen and minimized, and lets the
 * user restyle, label and print it through a context menu. Cargar_Grafico reads an XML file
 * through Graficas_Funcs into toDades, the X column name, three titles and the toDic legend map,
 * then hands them to Ejecutar_Grafico. That method clears GraficoNet, adds the chart area named
 * Area with its titles and legend, adds one series per numeric column and finally rebuilds the
 * context menu. The current style lives in tcTipoCharArea; a gallery click changes it, restyles
 * every series and re-marks the matching menu entry.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;






namespace brinoria.graficas.Forms
{
    /// <summary>
    /// Form para mostrar las graficas
    /// </summary>
    public class VerGraficas : Form
    {
        /// <summary>
        /// Handle recorded by CargarPropiedades; it stays 0 until a positive value is passed.
        /// </summary>
        long pnHwndZallavia = 0;
        /// <summary>
        /// Filled by Cargar_Grafico. Numeric columns from index 1 on become series, and the
        /// tcCampoX column gives each point its X label.
        /// </summary>
        public DataTable toDades = default;
        public System.Windows.Forms.DataVisualization.Charting.Chart toChart;
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.DataVisualization.Charting.Chart GraficoNet;
        private ContextMenuStrip MenuGraficas;
        private ColorDialog PanelColores;
        public Button button1;
        public Button button2;
        public clases.Graficas_Funcs toGraficFuncs = new clases.Graficas_Funcs();
		/// <summary>
		/// Maps a series (column) name to its legend text, and Cargar_Grafico replaces it with the
		/// map read from the XML. Names not found are shown upper-cased, so ventas becomes VENTAS.
		/// </summary>
		public Dictionary<string, string> toDic = new Dictionary<string, string>();
        
        // Bibliotecas de graficas
        public String tcTipoCharArea = "Cylinder";     // "Point", "Line", "Bar", "Area", "Column", "Pie";

        /// <summary>
        /// Constructor vacio para hacer pruebas
        /// </summary>
        public VerGraficas()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor del Form para mostrar las graficas
        /// </summary>
        /// <param name="tnHwndZallavia"></param>
        /// <param name="tcFileXML"></param>
        public VerGraficas(long tnHwndZallavia,String tcFileXML)
        {
            InitializeComponent();
            // Loads and draws as soon as the controls exist; the empty constructor leaves the
            // chart blank.
            Cargar_Grafico(tnHwndZallavia, tcFileXML);


        }
        private void VerGraficas_Load(object sender, System.EventArgs e)
        {

        }

        public virtual void Cargar_Grafico(long tnHwndZallavia, String tcFileXML)
        {
            String tcCampoX = "";
            String tcTitulo = "";
            String tcTituloX = "";
            String tcTituloY = "";

            // Leer_xml_graficas returns the table, the X column name, the three titles and the
            // description map as out parameters, and all of them go straight to Ejecutar_Grafico
            // with GraficoNet as the chart.
            toGraficFuncs.Leer_xml_graficas(tcFileXML, out toDades, out tcCampoX, out tcTitulo, out tcTituloX, out tcTituloY, out toDic);
            Ejecutar_Grafico(GraficoNet, toDades, tcCampoX, tcTitulo, tcTituloX, tcTituloY);
        }

        /// <summary>
        /// Cargamos propiedades pasadas por parametro
        /// </summary>
        /// <param name="tnHwndZallavia"></param>
        public virtual void CargarPropiedades(long tnHwndZallavia)
        {
            // Only positive handles are stored; zero or a negative value leaves pnHwndZallavia and
            // the window title unchanged. Otherwise the title shows the number, e.g. 2821098.
            if (tnHwndZallavia > 0)
            {
                // Cargamos la propiedad
                this.pnHwndZallavia = tnHwndZallavia;
                this.Text = tnHwndZallavia.ToString();
                
            }
        }


        /// <summary>
        /// The order of steps matters: the area named Area must exist before series are bound to it
        /// and before the axis titles are docked to it. Clearing, area, titles and legend act on
        /// GraficoNet, while series and the context menu go to toChart; Cargar_Grafico passes
        /// GraficoNet for both.
        /// </summary>
        public void Ejecutar_Grafico(System.Windows.Forms.DataVisualization.Charting.Chart toChart, System.Data.DataTable toDades, string tcCampoX, string tcTitulo, string tcTituloX, string tcTituloY)
        {
            // Turns a null title into an empty one before it is added as the chart title.
            if (string.IsNullOrEmpty(tcTitulo)) tcTitulo = "";

            // 1. Clear contents
            Clear_Objectos_Graficas();

            // 2. Properties Graficas
            Definir_ChartArea("Area");
            Definir_Titulo_Grafica(tcTitulo, "Area");
            Definir_Leyenda("leyenda");

            // 3. Add datas
            Cargar_ChartArea_Datatable(toChart, toDades, tcCampoX, "Area");

            // 4. Title Y 
            if (!string.IsNullOrEmpty(tcTituloY))
            {
                Definir_TituloY(tcTituloY, "Area");
            }

            // 5. Title X 
            if (!string.IsNullOrEmpty(tcTituloX))
            {
                Definir_TituloX(tcTituloX, "Area");
            }

            // Adds the menu items anew on every call. When toChart is GraficoNet, step 1 has
            // already emptied this same menu, which keeps the fixed item indices 0 to 3 valid.
            Definir_SubmenuGraficas(toChart);

        }

        //====================== Properties Grafica ==========================
        private void Clear_Objectos_Graficas()
        {
            // Resets the chart so that a second load starts from nothing instead of adding the
            // area Area or a series under a name already in use.
            if (GraficoNet.ChartAreas.Count > 0) GraficoNet.ChartAreas.Clear();
            if (GraficoNet.Series.Count > 0) GraficoNet.Series.Clear();
            if (GraficoNet.Legends.Count > 0) GraficoNet.Legends.Clear();
            if (GraficoNet.Titles.Count > 0) GraficoNet.Titles.Clear();
            if (GraficoNet.ContextMenuStrip != null)
            {
                // Empties the menu assigned by Definir_SubmenuGraficas so it can be rebuilt
                // without duplicate entries.
                if (GraficoNet.ContextMenuStrip.Items.Count > 0) GraficoNet.ContextMenuStrip.Items.Clear();
            }
        }

        /// <summary>
        /// Works in two passes: first it adds one series per numeric column, named after the
        /// column, then it adds one point per row to each such series.
        /// </summary>
        private void Cargar_ChartArea_Datatable(System.Windows.Forms.DataVisualization.Charting.Chart toChart, System.Data.DataTable toDades, string tcCampoX, string tcAreaGrafico)
        {
            decimal ldValor = 0;
            string tcPrimeraColumna = "";

            // Cargamos las columnas de 2..n
            for (int i = 1; i < toDades.Columns.Count; i++)
            {
                string tcNombreColumna = toDades.Columns[i].ColumnName;
                string tcTipo = toDades.Columns[i].DataType.Name.ToString();
                // Only Int32, Double and Decimal columns are charted, matched by type name; an
                // Int64 or string column is skipped in both passes.
                if (tcTipo == "Int32" || tcTipo == "Double" || tcTipo == "Decimal")
                {
                    toChart.Series.Add(tcNombreColumna);
                    // Styles the series while it is still empty, so at this point the Pie case
                    // finds no points to explode.
                    Definir_Columna_dentro_ChartArea(tcNombreColumna, toChart);
                }
            }

            // Cargamos las lineas
            foreach (DataRow row in toDades.Rows)
            {
                tcPrimeraColumna = row[0].ToString();
                for (int i = 1; i < toDades.Columns.Count; i++)
                {
                    string tcNombreColumna = toDades.Columns[i].ColumnName;
                    string tcTipo = toDades.Columns[i].DataType.Name.ToString();
                    if (tcTipo == "Int32" || tcTipo == "Double" || tcTipo == "Decimal")
                    {
                        ldValor = 0;
                        // A missing value is drawn as 0: a DBNull cell in a numeric column gives a
                        // point at height 0 instead of leaving the point out.
                        if (row[tcNombreColumna] != null && row[tcNombreColumna] != System.DBNull.Value)
                        {
                            ldValor = System.Convert.ToDecimal(row[tcNombreColumna]);
                        }
                        // The X label is the tcCampoX cell read as a string, so all series share
                        // the same labels, one per row in table order.
                        toChart.Series[tcNombreColumna].Points.AddXY(row.Field<String>(tcCampoX).ToString(), ldValor);

                        // Damos valor a donde esta añadido
                        if (!string.IsNullOrEmpty(tcAreaGrafico) && tcAreaGrafico.Length > 0)
                        {
                            // Binds the series to the area created in step 2 of Ejecutar_Grafico;
                            // the same name is set again on every row.
                            toChart.Series[tcNombreColumna].ChartArea = tcAreaGrafico;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Definimos los estilos
        /// </summary>
        /// <param name="tccolumnName"></param>
        public void Definir_Columna_dentro_ChartArea(string tccolumnName, System.Windows.Forms.DataVisualization.Charting.Chart toChart)
        {
            String tcDescrip = "";
            // Sets the chart type and style of one series from tcTipoCharArea, and an unknown key
            // leaves the type as it was. Column maps to a horizontal Bar with Emboss, Cylinder to
            // vertical columns and Pie to a doughnut.
            switch (tcTipoCharArea)
            {
                case "Point":
                    toChart.Series[tccolumnName].ChartType = SeriesChartType.Point;
                    toChart.Series[tccolumnName].BorderWidth = 1;
                    break;

                case "Line":
                    toChart.Series[tccolumnName].ChartType = SeriesChartType.Line;
                    toChart.Series[tccolumnName]["DrawingStyle"] = "Line";
                    toChart.Series[tccolumnName].BorderWidth = 2;
                    break;

                case "Bar":
                    toChart.Series[tccolumnName].ChartType = SeriesChartType.Bar;
                    toChart.Series[tccolumnName]["DrawingStyle"] = "Cylinder";
                    toChart.Series[tccolumnName].BorderWidth = 10;
                    toChart.Series[tccolumnName].MarkerSize = 7;
                    break;

                case "Area":
                    toChart.Series[tccolumnName].ChartType = SeriesChartType.SplineArea;
                    toChart.Series[tccolumnName]["LineTension"] = "0.6";
                    toChart.Series[tccolumnName].IsValueShownAsLabel = true;    // que muestre el valor
                    toChart.Series[tccolumnName].MarkerStyle = MarkerStyle.Circle;        // que ponga un punto medio
                    toChart.Series[tccolumnName].MarkerColor = Color.Magenta;
                    break;

                case "Column":
                    toChart.Series[tccolumnName].ChartType = SeriesChartType.Bar;
                    toChart.Series[tccolumnName]["DrawingStyle"] = "Emboss";
                    toChart.Series[tccolumnName]["PointWidth"] = "0.6";          // Aumenta el ancho de la columna 
                    break;

                case "Cylinder":
                    toChart.Series[tccolumnName].ChartType = SeriesChartType.Column;
                    toChart.Series[tccolumnName]["DrawingStyle"] = "Cylinder";
                    toChart.Series[tccolumnName].BorderWidth = 10;
                    toChart.Series[tccolumnName].MarkerSize = 7;
                    // Replaces the 10 set two lines above, so the border ends up 3.
                    toChart.Series[tccolumnName].BorderWidth = 3;
                    break;

                case "Pie":
                    toChart.Series[tccolumnName].ChartType = SeriesChartType.Doughnut;
                    toChart.Series[tccolumnName]["PieLabelStyle"] = "Outside";
                    toChart.Series[tccolumnName]["DoughnutRadius"] = "30";
                    // Explodes the fifth point only when the series already has more than four
                    // points. On first load it has none, but a restyle through
                    // Redefinir_Columna_dentro_ChartArea acts on a filled series.
                    if (toChart.Series[tccolumnName].Points.Count > 4) toChart.Series[tccolumnName].Points[4]["Exploded"] = "true";
                    toChart.Series[tccolumnName]["PieDrawingStyle"] = "SoftEdge";
                    break;

                default:
                    break;
            }

            // Asignamos la descripcion 
            if (toDic.ContainsKey(tccolumnName))
            {
                tcDescrip = toDic[tccolumnName];
            }
            else
            {
                tcDescrip = tccolumnName.ToUpper();
            }
            // These lines run after every case, so the value labels and magenta markers set by the
            // Area case are replaced by no labels and no markers.
            toChart.Series[tccolumnName].IsValueShownAsLabel = false;
            toChart.Series[tccolumnName].MarkerStyle = MarkerStyle.None;
            toChart.Series[tccolumnName].MarkerColor = Color.Blue;
            toChart.Series[tccolumnName].LegendText = tcDescrip;
        }

        private void Definir_Titulo_Grafica(string tcTitulo, string tcAreaGrafico)
        {
            // Para cargar los titulos
            int lnIndexTitulo = 0;
            // Titulo de la grafica
            GraficoNet.Titles.Add(tcTitulo);
            // Count - 1 picks the title just added, since Add appends it at the end.
            lnIndexTitulo = GraficoNet.Titles.Count - 1;
            GraficoNet.Titles[lnIndexTitulo].Font = new Font("arial", 16);
        }

        private void Definir_Leyenda(string tcTitulo)
        {
            // The legend is named leyenda whatever text is passed in.
            GraficoNet.Legends.Add("leyenda");
        }

        private void Definir_TituloY(string tcTituloY, string tcAreaGrafico)
        {
            // Para cargar los titulos
            int lnIndexTitulo = 0;

            // Titulo a la vertical
            GraficoNet.Titles.Add(tcTituloY);
            lnIndexTitulo = GraficoNet.Titles.Count - 1;
            GraficoNet.Titles[lnIndexTitulo].Font = new Font("arial", 7);
            // With an area name, the title is docked inside that area and rotated 270 degrees so
            // it reads bottom to top near the left edge. With no area it keeps the default top
            // docking.
            if (!string.IsNullOrEmpty(tcAreaGrafico))
            {
                if (tcAreaGrafico.Length > 0)
                {
                    GraficoNet.Titles[lnIndexTitulo].IsDockedInsideChartArea = true;
                    GraficoNet.Titles[lnIndexTitulo].DockedToChartArea = tcAreaGrafico;
                    GraficoNet.Titles[lnIndexTitulo].TextOrientation = TextOrientation.Rotated270;
                    // Setting Position replaces automatic layout with fixed percent-of-chart
                    // values: x 2 keeps it at the left and y 40 puts it near mid-height.
                    GraficoNet.Titles[lnIndexTitulo].Position.X = 2;
                    GraficoNet.Titles[lnIndexTitulo].Position.Y = 40;
                    GraficoNet.Titles[lnIndexTitulo].Alignment = ContentAlignment.TopCenter;
                }
            }
        }

        private void Definir_TituloX(string tcTituloX, string tcAreaGrafico)
        {
            // Para cargar los titulos
            int lnIndexTitulo = 0;

            // Titulo en la horizontal
            GraficoNet.Titles.Add(tcTituloX);
            lnIndexTitulo = GraficoNet.Titles.Count - 1;
            GraficoNet.Titles[lnIndexTitulo].Font = new Font("arial", 7);
            if (!string.IsNullOrEmpty(tcAreaGrafico))
            {
                if (tcAreaGrafico.Length > 0)
                {
                    GraficoNet.Titles[lnIndexTitulo].IsDockedInsideChartArea = true;
                    GraficoNet.Titles[lnIndexTitulo].DockedToChartArea = tcAreaGrafico;
                    GraficoNet.Titles[lnIndexTitulo].TextOrientation = TextOrientation.Horizontal;
                    // In percent of the chart, x 50 centres the title and y 98 puts it at the
                    // bottom.
                    GraficoNet.Titles[lnIndexTitulo].Position.X = 50;
                    GraficoNet.Titles[lnIndexTitulo].Position.Y = 98;
                    GraficoNet.Titles[lnIndexTitulo].Alignment = ContentAlignment.BottomCenter;
                }
            }
        }
        private void Definir_Serie_Grafica(string tcSerie, string tcTipo, Color toColor, System.Windows.Forms.DataVisualization.Charting.SeriesChartType toTipoBarra, string tcAreaGrafico)
        {
            // Adds a series with a given type, color and drawing style, and binds it to an area
            // only when an area name is given.
            GraficoNet.Series.Add(tcSerie);
            GraficoNet.Series[tcSerie].ChartType = toTipoBarra;
            GraficoNet.Series[tcSerie].Color = toColor;
            GraficoNet.Series[tcSerie]["DrawingStyle"] = tcTipo;

            // Damos valor a donde esta añadido
            if (!string.IsNullOrEmpty(tcAreaGrafico) && tcAreaGrafico.Length > 0)
            {
                GraficoNet.Series[tcSerie].ChartArea = tcAreaGrafico;
            }
        }

        // Definir el area del grafica y sus parametros
        private void Definir_ChartArea(string tcArea)
        {
            // Creates the named area that series and docked titles refer to; Ejecutar_Grafico
            // passes Area.
            GraficoNet.ChartAreas.Add(tcArea);

            GraficoNet.ChartAreas[tcArea].BackColor = Color.White;
            // An interval of 1 shows an axis label for every X point, so each row's label appears.
            GraficoNet.ChartAreas[tcArea].AxisX.Interval = 1;
            GraficoNet.ChartAreas[tcArea].Area3DStyle.Enable3D = true;
            GraficoNet.ChartAreas[tcArea].Area3DStyle.PointDepth = 30;
            GraficoNet.ChartAreas[tcArea].BackSecondaryColor = Color.White;
            GraficoNet.ChartAreas[tcArea].BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.DiagonalLeft;
            GraficoNet.ChartAreas[tcArea].BorderColor = Color.Blue;
            GraficoNet.ChartAreas[tcArea].BorderDashStyle = ChartDashStyle.Solid;
            GraficoNet.ChartAreas[tcArea].BorderWidth = 1;
            GraficoNet.ChartAreas[tcArea].ShadowOffset = 5;
			GraficoNet.ChartAreas[tcArea].AxisX.MajorGrid.LineColor = Color.LightGray;
			GraficoNet.ChartAreas[tcArea].AxisY.MajorGrid.LineColor = Color.LightGray;


			// This later assignment wins, so the area is drawn flat; PointDepth only takes effect
			// if 3D is turned on again.
			GraficoNet.ChartAreas[tcArea].Area3DStyle.Enable3D = false;
		}

        // Imprimir la grafica actual
        public void Imprimir_Grafica(bool tlPreview = false)
        {
            // Forzar landscape (horizontal)
            GraficoNet.Printing.PrintDocument.DefaultPageSettings.Landscape = true;
            // With tlPreview true a preview window opens; otherwise Print(true) shows the print
            // dialog before printing.
            if (tlPreview)
            {
                GraficoNet.Printing.PrintPreview();
            }
            else
            {
                GraficoNet.Printing.Print(true);

            }
        }


        // Ver Valores o quitarlos de las graficas
        public void Ver_Valores_Grafica()
        {
            // Toggles each series on its own. After a load or a restyle every series has labels
            // off, so one call shows every value and the next call hides them again.
            for (int i = 0; i < GraficoNet.Series.Count; i++)
            {
                if (GraficoNet.Series[i].IsValueShownAsLabel == false)
                {
                    GraficoNet.Series[i].IsValueShownAsLabel = true;
                }
                else
                {
                    GraficoNet.Series[i].IsValueShownAsLabel = false;
                }
            }
        }


        // redefinir las columnas del gráfico 
        public void Redefinir_Columna_dentro_ChartArea()
        {
            String tcColumna = "";

            // Applies the current tcTipoCharArea again to every series by name, keeping its points
            // and setting its legend text again from toDic.
            if (GraficoNet.Series.Count > 0)
            {
                // Cambiamos los gráficos por defecto 
                for (int i = 0; i < GraficoNet.Series.Count; i++)
                {
                    tcColumna = GraficoNet.Series[i].Name.ToString();
                    Definir_Columna_dentro_ChartArea(tcColumna, GraficoNet);
                }
            }
        }



        // Marcar el gráfico que se esta mostrando
        public void Marcar_Submenu_Galerias()
        {
            Font toFuente;
            Color lcColor;

            // Needs the Galeria item built by Definir_SubmenuGraficas. The Tag of each entry is
            // compared with tcTipoCharArea: the match turns bold in the highlight color and the
            // rest turn regular in the menu text color, so with Cylinder current only Columnas is
            // bold.
            foreach (System.Windows.Forms.ToolStripMenuItem toSubmenu in (MenuGraficas.Items["Galeria"] as System.Windows.Forms.ToolStripMenuItem).DropDownItems)
            {
                var tcTipo = Convert.ToString(toSubmenu.Tag);
                toFuente = new Font("Arial", toSubmenu.Font.Size);
                lcColor = SystemColors.MenuText;
                if (tcTipo == tcTipoCharArea)
                {
                    toFuente = new Font("Arial", toSubmenu.Font.Size, FontStyle.Bold);
                    lcColor = SystemColors.MenuHighlight;
                }
                toSubmenu.Font = toFuente;
                toSubmenu.ForeColor = lcColor;
            }
        }




        /// <summary>
        /// Builds five gallery entries whose Tag holds the style key each one applies. It then
        /// fills MenuGraficas with Galeria, Ver valores, a separator and Imprimir at indices 0 to
        /// 3, and attaches the menu to the chart.
        /// </summary>
        private void Definir_SubmenuGraficas(System.Windows.Forms.DataVisualization.Charting.Chart toChart)
        {
            // Menú para la galería de gráficos
            int idx = 0;

            // Opciones para la galeria de tipos de graficas
            System.Windows.Forms.ToolStripMenuItem submenu_Puntos = new System.Windows.Forms.ToolStripMenuItem();
            submenu_Puntos.Name = "Galeria_Puntos";
            submenu_Puntos.Text = "Puntos";
            submenu_Puntos.Tag = "Point";
            submenu_Puntos.Image = Properties.Resources.graph_point_16;
            // Each entry passes its own key, so choosing Puntos sets Point.
            submenu_Puntos.Click += (o, e) => Opcion_Galeria_Grafico("Point");

            System.Windows.Forms.ToolStripMenuItem submenu_Lineas = new System.Windows.Forms.ToolStripMenuItem();
            submenu_Lineas.Name = "Galeria_Lineas";
            submenu_Lineas.Text = "Lineas";
            submenu_Lineas.Tag = "Line";
            submenu_Lineas.Image = Properties.Resources.graph_line_16;
            submenu_Lineas.Click += (o, e) => Opcion_Galeria_Grafico("Line");

            System.Windows.Forms.ToolStripMenuItem submenu_Barras = new System.Windows.Forms.ToolStripMenuItem();
            submenu_Barras.Name = "Galeria_Barras";
            submenu_Barras.Text = "Barras";
            submenu_Barras.Tag = "Bar";
            submenu_Barras.Image = Properties.Resources.graph_bar_16;
            submenu_Barras.Click += (o, e) => Opcion_Galeria_Grafico("Bar");

            System.Windows.Forms.ToolStripMenuItem submenu_Columnas = new System.Windows.Forms.ToolStripMenuItem();
            submenu_Columnas.Name = "Galeria_Columna";
            submenu_Columnas.Text = "Columnas";
            submenu_Columnas.Tag = "Cylinder";
            submenu_Columnas.Image = Properties.Resources.graph_cylinder_16;
            submenu_Columnas.Click += (o, e) => Opcion_Galeria_Grafico("Cylinder");

            System.Windows.Forms.ToolStripMenuItem submenu_Areas = new System.Windows.Forms.ToolStripMenuItem();
            submenu_Areas.Name = "Galeria_Area";
            submenu_Areas.Text = "Areas";
            submenu_Areas.Tag = "Area";
            submenu_Areas.Image = Properties.Resources.graph_area_16;
            submenu_Areas.Click += (o, e) => Opcion_Galeria_Grafico("Area");

            // Submenus del contextmenustrip
            MenuGraficas.Items.Add("Galeria de graficas");
            // idx follows the order of Items.Add, which is why the menu must be empty when this
            // runs.
            MenuGraficas.Items[idx].Name = "Galeria";
            MenuGraficas.Items[idx].Image = Properties.Resources.graph_type_16;
            // Clicking the Galeria item itself opens frmGaleriaGraficas, while its dropdown
            // entries restyle this chart.
            this.MenuGraficas.Items["Galeria"].Click += new System.EventHandler(this.GaleriaGrafica_Click);
            (MenuGraficas.Items["Galeria"] as System.Windows.Forms.ToolStripMenuItem).DropDownItems.AddRange(new ToolStripItem[] { submenu_Puntos, submenu_Lineas, submenu_Barras, submenu_Columnas, submenu_Areas });
            idx = idx + 1;
            MenuGraficas.Items.Add("Ver valores");
            MenuGraficas.Items[idx].Name = "VerPuntosDatos";
            MenuGraficas.Items[idx].Image = Properties.Resources.graph_data_16;
            this.MenuGraficas.Items["VerPuntosDatos"].Click += new System.EventHandler(this.PuntosGrafica_Click);

            idx = idx + 1;
            // The separator takes index 2, so Imprimir lands at index 3.
            MenuGraficas.Items.Add(new System.Windows.Forms.ToolStripSeparator());
            idx = idx + 1;
            MenuGraficas.Items.Add("Imprimir");
            MenuGraficas.Items[idx].Name = "ImprimirGraficas";
            MenuGraficas.Items[idx].Image = Properties.Resources.doc_print_16;
            this.MenuGraficas.Items["ImprimirGraficas"].Click += new System.EventHandler(this.Imprimir_Grafica_Click);


            // asignamos el submenú creado al chart
            toChart.ContextMenuStrip = MenuGraficas;

            // Marcamos el gráfico que se esta mostrando
            Marcar_Submenu_Galerias();
        }

        // Damos valor a la opción de galería seleccionada
        private void Opcion_Galeria_Grafico(string tcOpcion)
        {
            // Asignanos valor solo si ha cambiado
            var lcTipoAnterior = tcTipoCharArea;
            // The new key is stored even when it is unchanged, but restyling and re-marking only
            // happen when it differs: Cylinder to Line restyles every series, Line to Line does
            // nothing more.
            tcTipoCharArea = tcOpcion;
            if (lcTipoAnterior != tcOpcion)
            {
                Redefinir_Columna_dentro_ChartArea();

                // Marcamos el gráfico que se esta mostrando
                Marcar_Submenu_Galerias();
            }
        }

        private void GaleriaGrafica_Click(object sender, System.EventArgs e)
        {
            // Each click shows a new gallery form, with no owner set, and does not wait for it to
            // close.
            frmGaleriaGraficas formGalerias = new frmGaleriaGraficas();

            formGalerias.Show();
        }

        private void PuntosGrafica_Click(object sender, System.EventArgs e)
        {
            Ver_Valores_Grafica();
        }

        private void Imprimir_Grafica_Click(object sender, System.EventArgs e)
        {
            // Prints only when there is at least one series, so an empty chart does nothing.
            if (GraficoNet.Series.Count > 0)
            {
                Imprimir_Grafica();
            }
        }

        /// <summary>
        /// Hidden test button that reloads the chart from fixed values.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            // Properties
            int tnHwnd = 2821098;
            String tcFileXML = "C:\\pruebas_XML_GraficasNet\\cambiocuenta4300002.xml";

            // Cargamos las grafica chart el gráfico
            Cargar_Grafico(tnHwnd, tcFileXML);
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
            // Same guard as the menu print: nothing happens when there are no series.
            if (GraficoNet.Series.Count > 0)
            {
                Imprimir_Grafica();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Places the form at -1000,-1000, minimized and without a border, so it starts out of
        /// sight, and hides the two test buttons. The context menu is created with components, so
        /// it is disposed together with the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.GraficoNet = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.MenuGraficas = new ContextMenuStrip(this.components);
            this.PanelColores = new ColorDialog();
            this.button1 = new Button();
            this.button2 = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.GraficoNet)).BeginInit();
            this.SuspendLayout();
            // 
            // GraficoNet
            this.GraficoNet.AllowDrop = true;
            this.GraficoNet.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.GraficoNet.Location = new System.Drawing.Point(3, 0);
            this.GraficoNet.Name = "GraficoNet";
            this.GraficoNet.Size = new System.Drawing.Size(785, 388);
            this.GraficoNet.TabIndex = 0;
            this.GraficoNet.Text = "Mychart";
            // 
            // 
            // MenuGraficas
            this.MenuGraficas.Name = "contextMenuStrip1";
            this.MenuGraficas.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.MenuGraficas.Size = new System.Drawing.Size(153, 26);
            this.button1.Location = new System.Drawing.Point(654, 359);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(107, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Cambiar Graficas";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);

            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(562, 359);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "Imprimir Graficas";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // VerGraficas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(788, 386);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.GraficoNet);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(-1000, -1000);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VerGraficas";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Form1";
            this.WindowState = FormWindowState.Minimized;
            ((System.ComponentModel.ISupportInitialize)(this.GraficoNet)).EndInit();
            this.ResumeLayout(false);
            this.Load += new System.EventHandler(this.VerGraficas_Load);

        }

        #endregion

    }
}
