// Written from its callers: SageNetworkEmpresaBU.MostrarFormularioSincronizacion and the
// company's network page (after connecting) open it on the company's network business object to
// choose how often the data is synchronised and from which date the documents are sent; on
// accept the choice goes to the business object and is saved (GuardarSincronizacionDatos). It
// uses the frequency and date controls of the company page (cmbSincronizacion,
// fechaSincronizacion). Declared in CallaBex.S50.SageNetwork.Visual, where both callers look.
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.objetos;
using CallaBex.S50.SageNetwork.Negocio;
using CallaBex.S50.SageNetwork.Visual.UserControls;

namespace CallaBex.S50.SageNetwork.Visual
{
    public class frmSincronizacionDatos : FormDialog
    {
        private readonly SageNetworkEmpresaBU _oNegocio;
        private readonly brinoria.empresa.Empresa _oEmpresa;

        private ewlabel ewlblFrecuencia;
        private cmbSincronizacion cmbSincronizacionDatos;
        private ewlabel ewlblFechaEnvio;
        private fechaSincronizacion fechaSincronizacionDatos;

        public frmSincronizacionDatos(SageNetworkEmpresaBU toNegocio, brinoria.empresa.Empresa toEmpresa)
        {
            _oNegocio = toNegocio;
            _oEmpresa = toEmpresa;
            InitializeComponent();

            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;
            _MostrarGestionAccesos = false;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (_oNegocio != null)
            {
                cmbSincronizacionDatos._TimerSincronizacion = _oNegocio._TimerSincronizacion;
                fechaSincronizacionDatos._FechaEnvio = _oNegocio._FechaEnvio;
            }
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            _oNegocio._TimerSincronizacion = cmbSincronizacionDatos._TimerSincronizacion;
            _oNegocio._FechaEnvio = fechaSincronizacionDatos._FechaEnvio;
            _oNegocio.GuardarSincronizacionDatos();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.ewlblFrecuencia = new ewlabel();
            this.cmbSincronizacionDatos = new cmbSincronizacion();
            this.ewlblFechaEnvio = new ewlabel();
            this.fechaSincronizacionDatos = new fechaSincronizacion();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new Point(186, 100);
            this.btDocAceptar1.TabIndex = 2;
            this.btDocAceptar1.Click += new EventHandler(this.btDocAceptar1_Click);
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new Point(311, 100);
            this.btDocCancelar1.TabIndex = 3;
            // 
            // ewlblFrecuencia
            // 
            this.ewlblFrecuencia.AutoSize = true;
            this.ewlblFrecuencia.Location = new Point(20, 24);
            this.ewlblFrecuencia.Name = "ewlblFrecuencia";
            this.ewlblFrecuencia.Text = "Sincronizar datos cada:";
            // 
            // cmbSincronizacionDatos
            // 
            this.cmbSincronizacionDatos.Location = new Point(200, 16);
            this.cmbSincronizacionDatos.Name = "cmbSincronizacionDatos";
            this.cmbSincronizacionDatos.Size = new Size(184, 31);
            this.cmbSincronizacionDatos.TabIndex = 0;
            // 
            // ewlblFechaEnvio
            // 
            this.ewlblFechaEnvio.AutoSize = true;
            this.ewlblFechaEnvio.Location = new Point(20, 62);
            this.ewlblFechaEnvio.Name = "ewlblFechaEnvio";
            this.ewlblFechaEnvio.Text = "Enviar documentos desde:";
            // 
            // fechaSincronizacionDatos
            // 
            this.fechaSincronizacionDatos.Location = new Point(200, 54);
            this.fechaSincronizacionDatos.Name = "fechaSincronizacionDatos";
            this.fechaSincronizacionDatos.Size = new Size(140, 35);
            this.fechaSincronizacionDatos.TabIndex = 1;
            // 
            // frmSincronizacionDatos
            // 
            this.ClientSize = new Size(441, 152);
            this.Controls.Add(this.ewlblFrecuencia);
            this.Controls.Add(this.cmbSincronizacionDatos);
            this.Controls.Add(this.ewlblFechaEnvio);
            this.Controls.Add(this.fechaSincronizacionDatos);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "frmSincronizacionDatos";
            this.Text = "Sincronización de datos";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
