// Written from its caller (DocPedIntLinAlbReg._Show_Series): the serial numbers received in one
// reception of an internal order line, edited in place in the reception's list.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul.Forms;

namespace brinoria.docsven.Forms
{
    public class frmDocPedIntSeries : FormSatelite
    {
        private DataGridView gridSeries;

        public DocPedIntLinAlbReg _DocPedLinReg { get; set; }

        public frmDocPedIntSeries()
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                _Pantalla = "PEDINT_SERIES";
                _MostrarCrearAccesoDirecto = false;
                _MostrarAccesoFavoritos = false;
            }
            this.Shown += (s, e) =>
            {
                if (_DocPedLinReg == null) return;
                // A row added in the grid is a new entry of this reception, numbered after its last one.
                _DocPedLinReg._DocPedIntLinSeries.AddingNew += (o, a) => a.NewObject = new Clases.DocPedIntLineaSeries(_DocPedLinReg) { _Linea = _DocPedLinReg._DocPedIntLinSeries.Select(l => l._Linea).DefaultIfEmpty().Max() + 1 };
                gridSeries.DataSource = _DocPedLinReg._DocPedIntLinSeries;
            };
        }

        private void InitializeComponent()
        {
            this.gridSeries = new DataGridView();
            this.SuspendLayout();
            this.gridSeries.AutoGenerateColumns = false;
            this.gridSeries.AllowUserToAddRows = true;
            this.gridSeries.AllowUserToDeleteRows = false;
            this.gridSeries.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "_Linea", HeaderText = "Línea", ReadOnly = true });
            this.gridSeries.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "_Serie", HeaderText = "Nº de serie", Width = 200 });
            this.gridSeries.Location = new Point(7, 7);
            this.gridSeries.Name = "gridSeries";
            this.gridSeries.Size = new Size(385, 360);
            this.ClientSize = new Size(400, 430);
            this.Controls.Add(this.gridSeries);
            this.Name = "frmDocPedIntSeries";
            this.Text = "Números de serie recibidos";
            this.ResumeLayout(false);
        }
    }
}
