// Written from its caller (DocPedIntLinea._Show): the receptions (regularisation delivery notes)
// of an internal order line, with the serials or lots of the chosen one. Opened automatically on
// confirming the reception (_Automatico), it goes straight to the serials or lots of the last one.
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.Forms;

namespace brinoria.docsven.Forms
{
    public class frmDocPedIntLinAlb : FormSatelite
    {
        private DataGridView gridAlbaranes;
        private Button btSeries;
        private Button btLotes;

        public DocPedIntLinea _DocPedIntLinea { get; set; }

        public bool _Automatico { get; set; }

        public frmDocPedIntLinAlb()
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                _Pantalla = "PEDINT_LINALB";
                _MostrarCrearAccesoDirecto = false;
                _MostrarAccesoFavoritos = false;
            }
            this.Shown += frmDocPedIntLinAlb_Shown;
            btSeries.Click += (s, e) => _Seleccionada()?._Show_Series();
            btLotes.Click += (s, e) => _Seleccionada()?._Show_Lotes();
        }

        private DocPedIntLinAlbReg _Seleccionada()
        {
            return gridAlbaranes.CurrentRow?.DataBoundItem as DocPedIntLinAlbReg;
        }

        private void frmDocPedIntLinAlb_Shown(object sender, EventArgs e)
        {
            if (_DocPedIntLinea == null)
            {
                return;
            }
            gridAlbaranes.DataSource = _DocPedIntLinea._DocPedIntLinAlbReg;
            btSeries.Enabled = _DocPedIntLinea._oArticulo._UsaSeries;
            btLotes.Enabled = _DocPedIntLinea._oArticulo._Con_Lotes(new DateTime?(_DocPedIntLinea._DocPedInt._Fecha));
            if (_Automatico && _DocPedIntLinea._DocPedIntLinAlbReg.Count > 0)
            {
                gridAlbaranes.CurrentCell = gridAlbaranes.Rows[gridAlbaranes.Rows.Count - 1].Cells[0];
                if (btSeries.Enabled)
                    btSeries.PerformClick();
                else if (btLotes.Enabled)
                    btLotes.PerformClick();
            }
        }

        private void InitializeComponent()
        {
            this.gridAlbaranes = new DataGridView();
            this.btSeries = new Button();
            this.btLotes = new Button();
            this.SuspendLayout();
            this.gridAlbaranes.AutoGenerateColumns = false;
            this.gridAlbaranes.AllowUserToAddRows = false;
            this.gridAlbaranes.AllowUserToDeleteRows = false;
            this.gridAlbaranes.ReadOnly = true;
            this.gridAlbaranes.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "_Linea", HeaderText = "Línea" });
            this.gridAlbaranes.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "_Fecha", HeaderText = "Fecha" });
            this.gridAlbaranes.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "_AlbaranRegularizacion", HeaderText = "Albarán" });
            this.gridAlbaranes.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "_Almacen", HeaderText = "Almacén" });
            this.gridAlbaranes.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "_Unidades", HeaderText = "Unidades" });
            this.gridAlbaranes.Location = new Point(7, 7);
            this.gridAlbaranes.Name = "gridAlbaranes";
            this.gridAlbaranes.Size = new Size(560, 320);
            this.btSeries.Location = new Point(7, 335);
            this.btSeries.Size = new Size(120, 30);
            this.btSeries.Text = "Series";
            this.btLotes.Location = new Point(135, 335);
            this.btLotes.Size = new Size(120, 30);
            this.btLotes.Text = "Lotes";
            this.ClientSize = new Size(580, 430);
            this.Controls.Add(this.gridAlbaranes);
            this.Controls.Add(this.btSeries);
            this.Controls.Add(this.btLotes);
            this.Name = "frmDocPedIntLinAlb";
            this.Text = "Recepciones de la línea";
            this.ResumeLayout(false);
        }
    }
}
