// Written from its callers: ModeloFiscal._ShowIncidencias opens it on the model when the run
// found errors (_Errores) and goes on only when it closes with OK. It lists the errors as
// ModeloFiscal._DatatablePrintErrores groups them.
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.Forms;

namespace CallaBex.S50.Modelos.Forms
{
    public class FormIncidencias : FormDialog
    {
        private readonly ModeloFiscal _oModelo;
        private DataGridView ewgridIncidencias;

        public FormIncidencias(ModeloFiscal toModelo)
        {
            _oModelo = toModelo;
            InitializeComponent();

            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;
            _MostrarGestionAccesos = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!this.DesignMode && _oModelo != null)
            {
                ewgridIncidencias.DataSource = _oModelo._DatatablePrintErrores();
            }
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.ewgridIncidencias = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridIncidencias)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btDocAceptar1.Location = new Point(566, 400);
            this.btDocAceptar1.TabIndex = 1;
            this.btDocAceptar1.Click += new EventHandler(this.btDocAceptar1_Click);
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btDocCancelar1.Location = new Point(691, 400);
            this.btDocCancelar1.TabIndex = 2;
            this.btDocCancelar1.Click += new EventHandler(this.btDocCancelar1_Click);
            // 
            // ewgridIncidencias
            // 
            this.ewgridIncidencias.AllowUserToAddRows = false;
            this.ewgridIncidencias.AllowUserToDeleteRows = false;
            this.ewgridIncidencias.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ewgridIncidencias.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.ewgridIncidencias.Location = new Point(12, 12);
            this.ewgridIncidencias.Name = "ewgridIncidencias";
            this.ewgridIncidencias.ReadOnly = true;
            this.ewgridIncidencias.Size = new Size(800, 375);
            this.ewgridIncidencias.TabIndex = 0;
            // 
            // FormIncidencias
            // 
            this.ClientSize = new Size(824, 452);
            this.Controls.Add(this.ewgridIncidencias);
            this.Name = "FormIncidencias";
            this.Text = "Incidencias";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridIncidencias)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
