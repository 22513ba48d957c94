// Written from its callers: FormModeloLibros.ResumenEnvio opens it on the books model after a
// sending (when any result belongs to a book) as a summary of the sending: the first commit's
// UserEnvio lists each invoice result of the XML generator (_GeneradorXML._Resultado) with its
// book, state, incidence and answer.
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
        private CallaBex.S50.Modelos.UserControls.UserEnvio userEnvio;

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

            // It lists only the results that belong to a book, as the caller counts them.
            userEnvio._ModeloFiscalLibros = _oModeloFiscalLibros;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.userEnvio = new CallaBex.S50.Modelos.UserControls.UserEnvio();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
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
            // userEnvio
            // 
            this.userEnvio.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.userEnvio.Location = new Point(12, 12);
            this.userEnvio.Name = "userEnvio";
            this.userEnvio.Size = new Size(800, 375);
            this.userEnvio.TabIndex = 0;
            // 
            // FormEnvio
            // 
            this.ClientSize = new Size(824, 452);
            this.Controls.Add(this.userEnvio);
            this.Name = "FormEnvio";
            this.Text = "Resumen del envío";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
