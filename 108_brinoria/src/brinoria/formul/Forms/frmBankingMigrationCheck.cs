// Written from its caller (sage/_50/Forms/frmConsolaAdmin.cs, Ctrl + Shift + F on the licence tab)
// and its siblings frmBankingMigration and frmBankingMigrationInProgres: shows whether the
// installation's bank communication still has to move from the banking service to the auth service
// (SageBankFeeds._CheckMigrationFromBankingSrvToAuthServNeeded) and, on Aceptar, runs that
// migration the way the program does (SageBankFeeds._MigrationBankinServiceToAuthServiceControl).
using System;
using System.Windows.Forms;
using brinoria.functions;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// Comprobación de la migración del servicio de comunicación bancaria.
    /// </summary>
    public class frmBankingMigrationCheck : FormDialog
    {
        private brinoria.objetos.ewlabel lblEstado;
        private readonly SageBankFeeds _oSageBankFeeds = new SageBankFeeds();

        public frmBankingMigrationCheck()
        {
            InitializeComponent();
            if (DesignMode) return;

            bool llNecesaria, llEnEjecucion;
            string lcError;
            if (!_oSageBankFeeds._CheckMigrationFromBankingSrvToAuthServNeeded(out llNecesaria, out llEnEjecucion, out lcError))
                lblEstado.Text = "No se pudo verificar la necesidad de actualización del servicio de comunicación bancaria." + Environment.NewLine + lcError;
            else if (llEnEjecucion)
                lblEstado.Text = "Ya se está realizando la actualización del servicio de comunicación bancaria en otro terminal.";
            else if (llNecesaria)
                lblEstado.Text = "El servicio de comunicación bancaria está pendiente de actualizar. Pulse Aceptar para actualizarlo.";
            else
                lblEstado.Text = "El servicio de comunicación bancaria ya está actualizado.";
            btDocAceptar1.Enabled = llNecesaria && !llEnEjecucion;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (!_oSageBankFeeds._MigrationBankinServiceToAuthServiceControl())
            {
                DialogResult = DialogResult.None;
                return;
            }
            FUNCTIONS._MessageBox("Se ha actualizado el servicio de comunicación bancaria.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }

        private void InitializeComponent()
        {
            this.lblEstado = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(426, 89);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(551, 89);
            // 
            // lblEstado
            // 
            this.lblEstado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblEstado.Location = new System.Drawing.Point(15, 13);
            this.lblEstado.Name = "lblEstado";
            this.lblEstado.Size = new System.Drawing.Size(655, 60);
            // 
            // frmBankingMigrationCheck
            // 
            this.ClientSize = new System.Drawing.Size(690, 140);
            this.Controls.Add(this.lblEstado);
            this.Name = "frmBankingMigrationCheck";
            this.Text = "Actualización del servicio de comunicación bancaria";
            this.ResumeLayout(false);
        }
    }
}
