// Written from its caller (VerGraficas' gallery option): the window that shows the kinds of chart
// the chart window offers in its gallery menu (points, lines, bars, cylinders, areas), each drawn
// with the same sample values.
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace brinoria.graficas.Forms
{
    public class frmGaleriaGraficas : Form
    {
        public frmGaleriaGraficas()
        {
            Text = "Galería de gráficas";
            Width = 900;
            Height = 260;
            FlowLayoutPanel loPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            foreach (SeriesChartType loTipo in new[] { SeriesChartType.Point, SeriesChartType.Line, SeriesChartType.Column, SeriesChartType.Bar, SeriesChartType.Area })
            {
                Chart loChart = new Chart { Width = 160, Height = 180 };
                loChart.ChartAreas.Add(new ChartArea());
                loChart.Titles.Add(loTipo.ToString());
                Series loSerie = new Series { ChartType = loTipo };
                loSerie.Points.AddY(3); loSerie.Points.AddY(5); loSerie.Points.AddY(2); loSerie.Points.AddY(6);
                loChart.Series.Add(loSerie);
                loPanel.Controls.Add(loChart);
            }
            Controls.Add(loPanel);
        }
    }
}
