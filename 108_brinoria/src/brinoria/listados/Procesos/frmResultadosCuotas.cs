// Written from its caller (FacturacionCuotas.PresentacionCuotasNoGeneradas): the dialog that lists
// the errors a fee invoicing run collected, one row each, with the table's own column captions.
using System.Data;
using System.Windows.Forms;

using brinoria.formul.Forms;

namespace brinoria.listados.Procesos
{
    public partial class frmResultadosCuotas : FormDialog
    {
        private DataTable _dtDatos;
        public DataTable _DataTable
        {
            get
            {
                return this._dtDatos;
            }
            set
            {
                this._dtDatos = value;
                this.dgvResultados.DataSource = value;
            }
        }

        public frmResultadosCuotas()
        {
            InitializeComponent();
            this.dgvResultados.DataBindingComplete += dgvResultados_DataBindingComplete;
        }

        private void dgvResultados_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // The headers show the captions the caller gave the table's columns.
            foreach (DataGridViewColumn loColumna in this.dgvResultados.Columns)
            {
                if (this._dtDatos != null && this._dtDatos.Columns.Contains(loColumna.DataPropertyName))
                    loColumna.HeaderText = this._dtDatos.Columns[loColumna.DataPropertyName].Caption;
            }
        }
    }
}
