/*
 * Draws the numeric columns of a DataTable as chart series inside a user control, with a
 * right-click menu to switch chart style, show values and print. Ejecutar_Grafico drives a full
 * rebuild: it clears GraficoNet, creates one area named "Area", a title and a legend, loads the
 * series, adds optional axis titles and then builds the menu. The field tcTipoCharArea holds the
 * current style. Definir_Columna_dentro_ChartArea reads it for each series, and menu clicks change
 * it through Opcion_Galeria_Grafico, which restyles every series and re-highlights the menu entry.
 * toDic can supply legend texts per column name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace brinoria.graficas.Objetos
{
    public partial class cntGraficas : UserControl
    {
        public DataTable toDades;
        public clases.Graficas_Funcs toGraficFuncs = new clases.Graficas_Funcs();

        /// <summary>
        /// Optional legend texts keyed by series name, which is the column name; a column not found
        /// here gets its name in upper case as legend text.
        /// </summary>
        public Dictionary<string, string> toDic = new Dictionary<string, string>();

        /// <summary>
        /// Ejecutar_Grafico and Cargar_ChartArea_Datatable take a parameter of the same name, which
        /// hides this field inside those methods.
        /// </summary>
        public Chart toChart;
        /// <summary>
        /// Current chart style, matched against Point, Line, Bar, Area, Column, Cylinder and Pie in
        /// Definir_Columna_dentro_ChartArea; any other value leaves each series' chart type as it
        /// was.
        /// </summary>
        public string tcTipoCharArea = "Cylinder";


        public cntGraficas()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Steps run in a fixed order: clear, area, title, legend, series, the optional Y then X
        /// titles, and finally the menu. Areas, titles and the legend go on GraficoNet, and series
        /// go on the toChart passed in, linked to the area by the name "Area".
        /// </summary>
        public void Ejecutar_Grafico(Chart toChart, DataTable toDades, string tcCampoX, string tcTitulo, string tcTituloX, string tcTituloY)
        {
            // A null title becomes an empty string, so a main title entry is always added, even
            // when it is blank.
            if (string.IsNullOrEmpty(tcTitulo))
            {
                tcTitulo = "";
            }

            // Clearing first makes repeated calls replace the previous chart instead of stacking
            // areas, series, legends, titles and menu items; menu items are cleared only when
            // GraficoNet has a menu attached.
            this.Clear_Objectos_Graficas();

            this.Definir_ChartArea("Area");
            this.Definir_Titulo_Grafica(tcTitulo, "Area");
            this.Definir_Leyenda("leyenda");           
            this.Cargar_ChartArea_Datatable(toChart, toDades, tcCampoX, "Area");
         
            // The Y title is added before the X title, so when both are given the X title is the
            // last entry in Titles.
            if (!string.IsNullOrEmpty(tcTituloY))
            {
                this.Definir_TituloY(tcTituloY, "Area");
            }

            if (!string.IsNullOrEmpty(tcTituloX))
            {
                this.Definir_TituloX(tcTituloX, "Area");
            }

            this.Definir_SubmenuGraficas(toChart);
        }

        private void Clear_Objectos_Graficas()
        {
            if (GraficoNet.ChartAreas.Count > 0)
            {
                GraficoNet.ChartAreas.Clear();
            }
            
            if (GraficoNet.Series.Count > 0)
            {
                GraficoNet.Series.Clear();
            }
            
            if (GraficoNet.Legends.Count > 0)
            {
                GraficoNet.Legends.Clear();
            }
            
            if (GraficoNet.Titles.Count > 0)
            {
                GraficoNet.Titles.Clear();
            }
            
            if (GraficoNet.ContextMenuStrip != null && GraficoNet.ContextMenuStrip.Items.Count > 0)
            {
                GraficoNet.ContextMenuStrip.Items.Clear();
            }
        }

        /// <summary>
        /// Works in two passes. The first pass creates one series per numeric column, styled by
        /// tcTipoCharArea. The second pass adds one point per row to each of those series, with X
        /// taken from column tcCampoX. That column is read through Field&lt;string&gt;, so it has
        /// to be a string column with no nulls. Example: columns Mes (string), Ventas (Int32), Nota
        /// (string) and Coste (Decimal), row ("Ene", 10, "x", DBNull) and tcCampoX "Mes" give
        /// series Ventas and Coste, with points ("Ene", 10) and ("Ene", 0).
        /// </summary>
        private void Cargar_ChartArea_Datatable(Chart toChart, DataTable toDades, string tcCampoX, string tcAreaGrafico)
        {
            Decimal dCantidad;

            dCantidad = 0;

            // Starting at 1 means the first column never becomes a series, even when it is
            // numeric.
            for (int x = 1; x < toDades.Columns.Count; x++)
            {
                var tcColumnName = toDades.Columns[x].ColumnName;
                string cType = toDades.Columns[x].DataType.Name.ToString();

                // DataType.Name is the short type name, so other numeric types such as Int64 or
                // Single are not plotted.
                if (cType == "Int32" || cType == "Double" || cType == "Decimal")
                {
                    toChart.Series.Add(tcColumnName);
                    // Styling runs here before any points exist, so the Pie case's point-specific
                    // setting cannot apply during this first pass.
                    Definir_Columna_dentro_ChartArea(tcColumnName, toChart);
                }
            }

            foreach (DataRow toRow in toDades.Rows)
            {
                var campo = toRow[0].ToString();

                for (int 
                    x = 1; x < toDades.Columns.Count; x++)
                {
                    var tcColumnName = toDades.Columns[x].ColumnName;
                    string cType = toDades.Columns[x].DataType.Name.ToString();

                    if (cType == "Int32" || cType == "Double" || cType == "Decimal")
                    {
                        dCantidad = 0;

                        // Null or DBNull cells are plotted as 0 rather than skipped.
                        if (toRow[tcColumnName] != null && toRow[tcColumnName] != System.DBNull.Value)
                        {
                            dCantidad = Convert.ToDecimal(toRow[tcColumnName]);
                        }

                        toChart.Series[tcColumnName].Points.AddXY(toRow.Field<string>(tcCampoX).ToString(), dCantidad);
                        // Links the series to the named area; with an empty name the series keeps
                        // the chart's default area assignment.
                        if (!string.IsNullOrEmpty(tcAreaGrafico) && tcAreaGrafico.Length > 0)
                        {
                            toChart.Series[tcColumnName].ChartArea = tcAreaGrafico;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the style named by tcTipoCharArea to one existing series. The lines after the
        /// switch then run for every style: they turn value labels and markers off, set the marker
        /// colour to blue and set the legend text. Because of that, the labels and magenta circle
        /// markers set in the Area case do not remain.
        /// </summary>
        public void Definir_Columna_dentro_ChartArea(string tccolumnName, Chart toChart)
        {
            string tcLegendText = "";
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
                // Bar is the horizontal bar type.
                case "Bar":
                    toChart.Series[tccolumnName].ChartType = SeriesChartType.Bar;
                    toChart.Series[tccolumnName]["DrawingStyle"] = "Cylinder";
                    toChart.Series[tccolumnName].BorderWidth = 10;
                    toChart.Series[tccolumnName].MarkerSize = 7;
                    break;
                case "Area":
                    toChart.Series[tccolumnName].ChartType = SeriesChartType.SplineArea;
                    toChart.Series[tccolumnName]["LineTension"] = "0.6";
                    toChart.Series[tccolumnName].IsValueShownAsLabel = true;
                    toChart.Series[tccolumnName].MarkerStyle = MarkerStyle.Circle;
                    toChart.Series[tccolumnName].MarkerColor = Color.Magenta;
                    break;
                // "Column" also gives horizontal bars (the Bar type) with an embossed style;
                // vertical columns come from the "Cylinder" case.
                case "Column":
                    toChart.Series[tccolumnName].ChartType = SeriesChartType.Bar;
                    toChart.Series[tccolumnName]["DrawingStyle"] = "Emboss";
                    toChart.Series[tccolumnName]["PointWidth"] = "0.6";
                    break;
                case "Cylinder":
                    // BorderWidth is set twice in this case, and 3 is the value that stays.
                    toChart.Series[tccolumnName].ChartType = SeriesChartType.Column;
                    toChart.Series[tccolumnName]["DrawingStyle"] = "Cylinder";
                    toChart.Series[tccolumnName].BorderWidth = 10;
                    toChart.Series[tccolumnName].MarkerSize = 7;
                    toChart.Series[tccolumnName].BorderWidth = 3;
                    break;
                case "Pie":
                    toChart.Series[tccolumnName].ChartType = SeriesChartType.Doughnut;
                    toChart.Series[tccolumnName]["PieLabelStyle"] = "Outside";
                    toChart.Series[tccolumnName]["DoughnutRadius"] = "30";
                    // Only the fifth point (index 4) is exploded, and only when the series already
                    // has more than four points. That means it takes effect when restyling loaded
                    // data through Redefinir_Columna_dentro_ChartArea.
                    if (toChart.Series[tccolumnName].Points.Count > 4) toChart.Series[tccolumnName].Points[4]["Exploded"] = "true";
                    toChart.Series[tccolumnName]["PieDrawingStyle"] = "SoftEdge";
                    break;
                default:
                    break;
            }

            // A legend text from toDic wins; for example, column "ventas" with no entry shows
            // "VENTAS".
            if (toDic.ContainsKey(tccolumnName))
            {
                tcLegendText = toDic[tccolumnName];
            }
            else
            {
                tcLegendText = tccolumnName.ToUpper();
            }

            toChart.Series[tccolumnName].IsValueShownAsLabel = false;
            toChart.Series[tccolumnName].MarkerStyle = MarkerStyle.None;
            toChart.Series[tccolumnName].MarkerColor = Color.Blue;
            toChart.Series[tccolumnName].LegendText = tcLegendText;
        }

        /// <summary>
        /// The new title is always the last one in Titles, so Count - 1 addresses it whatever
        /// titles already exist. The main title is not docked to an area.
        /// </summary>
        private void Definir_Titulo_Grafica(string tcTitulo, string tcAreaGrafico)
        {
            int liTitulo = 0;

            this.GraficoNet.Titles.Add(tcTitulo);
            liTitulo = this.GraficoNet.Titles.Count - 1;
            this.GraficoNet.Titles[liTitulo].Font = new System.Drawing.Font("arial", 16);

            return;
        }

        /// <summary>
        /// Adds one default legend named "leyenda", which series use for their legend entries.
        /// </summary>
        private void Definir_Leyenda(string tcTitulo)
        {
            this.GraficoNet.Legends.Add("leyenda");
        }

        /// <summary>
        /// Adds a small Arial 7 title for the Y axis. When an area name is given, the title is
        /// docked inside that area and rotated to read bottom to top. Position values are
        /// percentages of the chart, so X 2 and Y 40 place it near the left edge, 40% of the way
        /// down.
        /// </summary>
        private void Definir_TituloY(string tcTituloY, string tcAreaGrafico)
        {
            int liTitulo = 0;

            this.GraficoNet.Titles.Add(tcTituloY);
            liTitulo = this.GraficoNet.Titles.Count - 1;
            this.GraficoNet.Titles[liTitulo].Font = new System.Drawing.Font("arial", 7);

            if (!string.IsNullOrEmpty(tcAreaGrafico) && tcAreaGrafico.Length > 0)
            {
                this.GraficoNet.Titles[liTitulo].IsDockedInsideChartArea = true;
                this.GraficoNet.Titles[liTitulo].DockedToChartArea = tcAreaGrafico;
                this.GraficoNet.Titles[liTitulo].TextOrientation = TextOrientation.Rotated270;
                this.GraficoNet.Titles[liTitulo].Position.X = 2;
                this.GraficoNet.Titles[liTitulo].Position.Y = 40;
                this.GraficoNet.Titles[liTitulo].Alignment = ContentAlignment.TopCenter;
            }

        }

        /// <summary>
        /// Adds the X-axis title to match the Y one, but horizontal. With an area name it is
        /// centred at 50% across and 98% down, which puts it along the bottom edge.
        /// </summary>
        private void Definir_TituloX(string tcTituloX, string tcAreaGrafico)
        {
            int liTitulo = 0;

            this.GraficoNet.Titles.Add(tcTituloX);
            liTitulo = this.GraficoNet.Titles.Count - 1;
            this.GraficoNet.Titles[liTitulo].Font = new System.Drawing.Font("arial", 7);
            
            if (!string.IsNullOrEmpty(tcAreaGrafico) && tcAreaGrafico.Length > 0)
            {
                this.GraficoNet.Titles[liTitulo].IsDockedInsideChartArea = true;
                this.GraficoNet.Titles[liTitulo].DockedToChartArea = tcAreaGrafico;
                this.GraficoNet.Titles[liTitulo].TextOrientation = TextOrientation.Horizontal;
                this.GraficoNet.Titles[liTitulo].Position.X = 50;
                this.GraficoNet.Titles[liTitulo].Position.Y = 98;
                this.GraficoNet.Titles[liTitulo].Alignment = ContentAlignment.BottomCenter;
            }

        }

        /// <summary>
        /// Adds a series to GraficoNet with the given chart type and colour; tcTipo is written as
        /// the series' DrawingStyle custom property, and the series goes into the named area when
        /// one is given.
        /// </summary>
        private void Definir_Serie_Grafica(string tcSerie, string tcTipo, Color toColor, SeriesChartType toTipoBarra, string tcAreaGrafico)
        {
            GraficoNet.Series.Add(tcSerie);
            GraficoNet.Series[tcSerie].ChartType = toTipoBarra;
            GraficoNet.Series[tcSerie].Color = toColor;

            // Propiedad propia de la columna del chart 
            GraficoNet.Series[tcSerie]["DrawingStyle"] = tcTipo;

            if (!string.IsNullOrEmpty(tcAreaGrafico) && tcAreaGrafico.Length > 0)
            {
                this.GraficoNet.Series[tcSerie].ChartArea = tcAreaGrafico;
            }
        }

        /// <summary>
        /// AxisX.Interval 1 draws a label for every category. Enable3D is switched on and then off
        /// at the end, so the area is drawn in 2D, and PointDepth only matters if 3D is turned back
        /// on. The gradient runs from white to white, so the background looks plain.
        /// </summary>
        private void Definir_ChartArea(string tcArea)
        {
            GraficoNet.ChartAreas.Add(tcArea);
            GraficoNet.ChartAreas[tcArea].BackColor = Color.White;
            GraficoNet.ChartAreas[tcArea].AxisX.Interval = 1;
            GraficoNet.ChartAreas[tcArea].Area3DStyle.Enable3D = true;
            GraficoNet.ChartAreas[tcArea].Area3DStyle.PointDepth = 30;

            GraficoNet.ChartAreas[tcArea].BackSecondaryColor = Color.White;
            GraficoNet.ChartAreas[tcArea].BackGradientStyle = GradientStyle.DiagonalLeft;

            GraficoNet.ChartAreas[tcArea].BorderColor = Color.Blue;
            GraficoNet.ChartAreas[tcArea].BorderDashStyle = ChartDashStyle.Solid;
            GraficoNet.ChartAreas[tcArea].BorderWidth = 1;
            GraficoNet.ChartAreas[tcArea].ShadowOffset = 5;

            GraficoNet.ChartAreas[tcArea].AxisX.MajorGrid.LineColor = Color.LightGray;
            GraficoNet.ChartAreas[tcArea].AxisY.MajorGrid.LineColor = Color.LightGray;

            GraficoNet.ChartAreas[tcArea].Area3DStyle.Enable3D = false;
        }

        /// <summary>
        /// Always prints in landscape. With tlPreview the print preview dialog opens; otherwise
        /// Print(true) shows the printer dialog before printing.
        /// </summary>
        public void Imprimir_Grafica(Boolean tlPreview = false)
        {
            GraficoNet.Printing.PrintDocument.DefaultPageSettings.Landscape = true;
            if (tlPreview)
            {
                GraficoNet.Printing.PrintPreview();
            }
            else
            {
                GraficoNet.Printing.Print(true);
            }
        }

        /// <summary>
        /// Each series is flipped on its own, so if some series show labels and others do not, each
        /// one inverts rather than all of them matching.
        /// </summary>
        public void Ver_Valores_Grafica()
        {
            for (int x = 0; x < GraficoNet.Series.Count; x++)
            {
                if (!GraficoNet.Series[x].IsValueShownAsLabel)
                {
                    GraficoNet.Series[x].IsValueShownAsLabel = true;
                }
                else
                {
                    GraficoNet.Series[x].IsValueShownAsLabel = false;
                }
            }
        }

        /// <summary>
        /// Reapplies the current style to every series on GraficoNet. This also resets legend texts
        /// and switches value labels off, so values turned on through the menu are hidden again.
        /// </summary>
        public void Redefinir_Columna_dentro_ChartArea()
        {
            string tcColumnName = "";

            if (GraficoNet.Series.Count > 0)
            {
                for (int x = 0; x < GraficoNet.Series.Count; x++)
                {
                    tcColumnName = GraficoNet.Series[x].Name.ToString();
                    Definir_Columna_dentro_ChartArea(tcColumnName, GraficoNet);
                }
            }
        }

        /// <summary>
        /// Needs the menu item named "Galeria" that Definir_SubmenuGraficas creates; without it the
        /// cast gives null and the loop throws. Every entry is reset to regular text, then the one
        /// whose Tag equals tcTipoCharArea is set to bold and highlighted.
        /// </summary>
        public void Marcar_Submenu_Galerias()
        {
            foreach (ToolStripMenuItem item in (MenuGraficas.Items["Galeria"] as ToolStripMenuItem).DropDownItems)
            {
                string tcTag = Convert.ToString(item.Tag);

                item.Font = new Font("Arial", item.Font.Size);
                item.ForeColor = SystemColors.MenuText;

                if (tcTag == this.tcTipoCharArea)
                {
                    item.Font = new Font("Arial", item.Font.Size, FontStyle.Bold);
                    item.ForeColor = SystemColors.MenuHighlight;
                }
            }

        }

        /// <summary>
        /// Builds the context menu. The index counter assumes the menu starts empty, giving Galeria
        /// at 0, Ver valores at 1, the separator at 2 and Imprimir at 3. Each gallery entry's Tag
        /// equals the string its click passes to Opcion_Galeria_Grafico, and
        /// Marcar_Submenu_Galerias compares Tags against tcTipoCharArea to highlight the active
        /// one.
        /// </summary>
        private void Definir_SubmenuGraficas(Chart toChart)
        {
            var index = 0;
            ToolStripMenuItem toItemSubmenuGraficor = new ToolStripMenuItem
            {
                Name = "Galeria_Puntos",
                Text = @"Puntos",
                Tag = "Point",
                Image = Properties.Resources.graph_point_16
            };
            toItemSubmenuGraficor.Click += (sender, e) =>
            {
                Opcion_Galeria_Grafico("Point");
            };

            ToolStripMenuItem toItemSubmenuGraficol = new ToolStripMenuItem
            {
                Name = "Galeria_Lineas",
                Text = @"Lineas",
                Tag = "Line",
                Image = Properties.Resources.graph_line_16
            };
            toItemSubmenuGraficol.Click += (sender, e) =>
            {
                Opcion_Galeria_Grafico("Line");
            };

            ToolStripMenuItem toItemSubmenuGraficob = new ToolStripMenuItem
            {
                Name = "Galeria_Barras",
                Text = @"Barras",
                Tag = "Bar",
                Image = Properties.Resources.graph_bar_16
            };
            toItemSubmenuGraficob.Click += (sender, e) =>
            {
                Opcion_Galeria_Grafico("Bar");
            };

            ToolStripMenuItem toItemSubmenuGraficoc = new ToolStripMenuItem
            {
                Name = "Galeria_Columna",
                Text = @"Columnas",
                Tag = "Cylinder",
                Image = Properties.Resources.graph_cylinder_16
            };
            toItemSubmenuGraficoc.Click += (sender, e) =>
            {
                Opcion_Galeria_Grafico("Cylinder");
            };

            ToolStripMenuItem toItemSubmenuGraficoa = new ToolStripMenuItem
            {
                Name = "Galeria_Area",
                Text = @"Areas",
                Tag = "Area",
                Image = Properties.Resources.graph_area_16
            };
            toItemSubmenuGraficoa.Click += (sender, e) =>
            {
                Opcion_Galeria_Grafico("Area");
            };

            ToolStripMenuItem toItemSubmenuGraficod = new ToolStripMenuItem
            {
                Name = "Galeria_Circular",
                Text = @"Circular",
                Tag = "Pie",
                Image = Properties.Resources.graph_circle_16
            };
            toItemSubmenuGraficod.Click += (sender, e) =>
            {
                Opcion_Galeria_Grafico("Pie");
            };

            this.MenuGraficas.Items.Add("Galeria de graficas");
            this.MenuGraficas.Items[index].Name = "Galeria";
            this.MenuGraficas.Items[index].Image = Properties.Resources.graph_type_16;
            (this.MenuGraficas.Items["Galeria"] as ToolStripMenuItem).DropDownItems
                .AddRange(new ToolStripItem[]{
                        toItemSubmenuGraficor,
                        toItemSubmenuGraficol,
                        toItemSubmenuGraficob,
                        toItemSubmenuGraficoc,
                        toItemSubmenuGraficoa});

            index++;
            this.MenuGraficas.Items.Add("Ver valores");
            this.MenuGraficas.Items[index].Name = "VerPuntosDatos";
            this.MenuGraficas.Items[index].Image = Properties.Resources.graph_data_16;
            this.MenuGraficas.Items["VerPuntosDatos"].Click += PuntosGrafica_Click;

            index++;
            this.MenuGraficas.Items.Add(new ToolStripSeparator());

            index++;
            this.MenuGraficas.Items.Add("Imprimir");
            this.MenuGraficas.Items[index].Name = "ImprimirGraficas";
            this.MenuGraficas.Items[index].Image = Properties.Resources.doc_print_16;
            this.MenuGraficas.Items["ImprimirGraficas"].Click += Imprimir_Grafica_Click;

            // Right-clicking the chart passed in now shows this menu, and Clear_Objectos_Graficas
            // empties it through GraficoNet on the next rebuild.
            toChart.ContextMenuStrip = MenuGraficas;

            this.Marcar_Submenu_Galerias();

            return;
        }

        /// <summary>
        /// The new style is stored before Redefinir_Columna_dentro_ChartArea runs because that
        /// method reads the field. Choosing the style already active does nothing.
        /// </summary>
        private void Opcion_Galeria_Grafico(string tcOpcion)
        {
            string tctipo = this.tcTipoCharArea;

            this.tcTipoCharArea = tcOpcion;

            if (tctipo != tcOpcion)
            {
                Redefinir_Columna_dentro_ChartArea();
                this.Marcar_Submenu_Galerias();
            }
        }

        private void PuntosGrafica_Click(object sender, EventArgs e)
        {
            this.Ver_Valores_Grafica();
        }

        /// <summary>
        /// Printing is skipped when no series exist.
        /// </summary>
        private void Imprimir_Grafica_Click(object sender, EventArgs e)
        {
            if (this.GraficoNet.Series.Count > 0)
            {
                this.Imprimir_Grafica();
            }
        }
    }
}
