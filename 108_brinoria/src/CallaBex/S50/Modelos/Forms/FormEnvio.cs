// Written from its callers: FormModeloLibros.ResumenEnvio opens it on the books model after a
// sending (when any result belongs to a book) as a summary of the sending: one row for each
// invoice result of the XML generator (_GeneradorXML._Resultado), with its book, state and
// incidence.
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul.Forms;
using CallaBex.S50.Modelos.Interficies;

namespace CallaBex.S50.Modelos.Forms
{
    public class FormEnvio : FormDialog
    {
        private readonly IModeloFiscalLibros _oModeloFiscalLibros;
        private DataGridView ewgridResultado;

        public FormEnvio(IModeloFiscalLibros toModeloFiscalLibros)
        {
            _oModeloFiscalLibros = toModeloFiscalLibros;
            InitializeComponent();

            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;
            _MostrarGestionAccesos = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (this.DesignMode || _oModeloFiscalLibros == null)
            {
                return;
            }

            DataTable ldtResumen = new DataTable();
            ldtResumen.Columns.Add("Libro");
            ldtResumen.Columns.Add("Factura");
            ldtResumen.Columns.Add("Cuenta");
            ldtResumen.Columns.Add("Estado");
            ldtResumen.Columns.Add("Incidencia");

            // Only the results that belong to a book, as the caller counts them.
            foreach (IRespuestaFactura loRespuesta in _oModeloFiscalLibros._GeneradorXML._Resultado.Where(res => res._Libro != null))
            {
                ldtResumen.Rows.Add(loRespuesta._Libro._Titulo, loRespuesta._Factura, loRespuesta._Cuenta, loRespuesta._DescripcionEstado, loRespuesta._DescripcionIncidencia);
            }

            ewgridResultado.DataSource = ldtResumen;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.ewgridResultado = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridResultado)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btDocAceptar1.Location = new Point(691, 400);
            this.btDocAceptar1.TabIndex = 1;
            this.btDocAceptar1.Click += new EventHandler(this.btDocAceptar1_Click);
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Visible = false;
            // 
            // ewgridResultado
            // 
            this.ewgridResultado.AllowUserToAddRows = false;
            this.ewgridResultado.AllowUserToDeleteRows = false;
            this.ewgridResultado.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ewgridResultado.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.ewgridResultado.Location = new Point(12, 12);
            this.ewgridResultado.Name = "ewgridResultado";
            this.ewgridResultado.ReadOnly = true;
            this.ewgridResultado.Size = new Size(800, 375);
            this.ewgridResultado.TabIndex = 0;
            // 
            // FormEnvio
            // 
            this.ClientSize = new Size(824, 452);
            this.Controls.Add(this.ewgridResultado);
            this.Name = "FormEnvio";
            this.Text = "Resumen del envío";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridResultado)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
