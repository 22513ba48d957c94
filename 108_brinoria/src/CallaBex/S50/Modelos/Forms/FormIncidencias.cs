// Written from its callers: ModeloFiscal._ShowIncidencias opens it on the model when the run
// found errors (_Errores) and goes on only when it closes with OK. The first commit's
// UserIncidencias lists them by entry (_ErroresAgrupados) with each entry's detail
// (_DetalleError); "Ver asiento" opens the chosen entry (_NavegarAsiento).
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.Forms;

namespace CallaBex.S50.Modelos.Forms
{
    public class FormIncidencias : FormDialog
    {
        private readonly ModeloFiscal _oModelo;
        private CallaBex.S50.Modelos.UserControls.UserIncidencias userIncidencias;
        private brinoria.objetos.ewbutton ewbuttonVerAsiento;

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
                userIncidencias._Modelo = _oModelo;
            }
        }

        private void ewbuttonVerAsiento_Click(object sender, EventArgs e)
        {
            userIncidencias._NavegarAsiento();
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
            this.userIncidencias = new CallaBex.S50.Modelos.UserControls.UserIncidencias();
            this.ewbuttonVerAsiento = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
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
            // userIncidencias
            // 
            this.userIncidencias.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.userIncidencias.Location = new Point(12, 12);
            this.userIncidencias.Name = "userIncidencias";
            this.userIncidencias.Size = new Size(800, 375);
            this.userIncidencias.TabIndex = 0;
            // 
            // ewbuttonVerAsiento
            // 
            this.ewbuttonVerAsiento.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ewbuttonVerAsiento.Location = new Point(12, 400);
            this.ewbuttonVerAsiento.Name = "ewbuttonVerAsiento";
            this.ewbuttonVerAsiento.Size = new Size(90, 44);
            this.ewbuttonVerAsiento.TabIndex = 3;
            this.ewbuttonVerAsiento.Text = "Ver asiento";
            this.ewbuttonVerAsiento.Click += new EventHandler(this.ewbuttonVerAsiento_Click);
            // 
            // FormIncidencias
            // 
            this.ClientSize = new Size(824, 452);
            this.Controls.Add(this.userIncidencias);
            this.Controls.Add(this.ewbuttonVerAsiento);
            this.Name = "FormIncidencias";
            this.Text = "Incidencias";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
