// Written from its caller (DocPedIntLinAlbReg._Show_Lotes): the lots received in one reception of
// an internal order line, edited in place in the reception's list.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul.Forms;

namespace brinoria.docsven.Forms
{
    public class frmDocPedIntLotes : FormSatelite
    {
        private DataGridView gridLotes;

        public DocPedIntLinAlbReg _DocPedLinReg { get; set; }

        public frmDocPedIntLotes()
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                _Pantalla = "PEDINT_LOTES";
                _MostrarCrearAccesoDirecto = false;
                _MostrarAccesoFavoritos = false;
            }
            this.Shown += (s, e) =>
            {
                if (_DocPedLinReg == null) return;
                // A row added in the grid is a new entry of this reception, numbered after its last one.
                _DocPedLinReg._DocPedIntLinLotes.AddingNew += (o, a) => a.NewObject = new Clases.DocPedIntLineaLotes(_DocPedLinReg) { _Linea = _DocPedLinReg._DocPedIntLinLotes.Select(l => l._Linea).DefaultIfEmpty().Max() + 1 };
                gridLotes.DataSource = _DocPedLinReg._DocPedIntLinLotes;
            };
        }

        private void InitializeComponent()
        {
            this.gridLotes = new DataGridView();
            this.SuspendLayout();
            this.gridLotes.AutoGenerateColumns = false;
            this.gridLotes.AllowUserToAddRows = true;
            this.gridLotes.AllowUserToDeleteRows = false;
            this.gridLotes.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "_Linea", HeaderText = "Línea", ReadOnly = true });
            this.gridLotes.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "_Lote", HeaderText = "Lote" });
            this.gridLotes.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "_Caducidad", HeaderText = "Caducidad" });
            this.gridLotes.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "_Unidades", HeaderText = "Unidades" });
            this.gridLotes.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "_Peso", HeaderText = "Peso" });
            this.gridLotes.Location = new Point(7, 7);
            this.gridLotes.Name = "gridLotes";
            this.gridLotes.Size = new Size(520, 360);
            this.ClientSize = new Size(540, 430);
            this.Controls.Add(this.gridLotes);
            this.Name = "frmDocPedIntLotes";
            this.Text = "Lotes recibidos";
            this.ResumeLayout(false);
        }
    }
}
