// Written from its caller (sage/_50/Forms/frmConsolaAdmin.cs, Ctrl + Shift + D on the licence tab
// with wl_sagebankfeeds on): asks for a new signing key of the installation's bank-feed
// organization (brinoria.functions.SageBankFeeds.ManualSigningKeyRefresh).
using System;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.functions;

namespace sage._50.Forms
{
    /// <summary>
    /// Renovación manual del código de acceso (signing key) de la organización de la comunicación
    /// bancaria de la instalación.
    /// </summary>
    public class frmSigningBanking : FormDialog
    {
        private brinoria.objetos.ewlabel lblTexto;
        private brinoria.objetos.ewlabel lblOrganizacion;
        private readonly SageBankFeeds _oSageBankFeeds = new SageBankFeeds();

        public frmSigningBanking()
        {
            InitializeComponent();
            string lcOrganizacion = _oSageBankFeeds.OrganizationID;
            lblOrganizacion.Text = "Organización: " + (string.IsNullOrWhiteSpace(lcOrganizacion) ? "(no declarada)" : lcOrganizacion);
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (FUNCTIONS._MessageBox("Se solicitará un nuevo código de acceso para la organización de " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN +
                    ". ¿Desea continuar?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                DialogResult = DialogResult.None;
                return;
            }

            if (_oSageBankFeeds.ManualSigningKeyRefresh())
            {
                FUNCTIONS._MessageBox("Se ha obtenido un nuevo código de acceso.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
            else
            {
                FUNCTIONS._MessageBox("No se ha podido obtener un nuevo código de acceso." + Environment.NewLine + _oSageBankFeeds.Error_Message,
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.None;
            }
        }

        private void InitializeComponent()
        {
            this.lblTexto = new brinoria.objetos.ewlabel();
            this.lblOrganizacion = new brinoria.objetos.ewlabel();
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
            // lblTexto
            // 
            this.lblTexto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTexto.Location = new System.Drawing.Point(15, 13);
            this.lblTexto.Name = "lblTexto";
            this.lblTexto.Size = new System.Drawing.Size(655, 30);
            this.lblTexto.Text = "Renovación del código de acceso (signing key) de la comunicación bancaria.";
            // 
            // lblOrganizacion
            // 
            this.lblOrganizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblOrganizacion.Location = new System.Drawing.Point(15, 50);
            this.lblOrganizacion.Name = "lblOrganizacion";
            this.lblOrganizacion.Size = new System.Drawing.Size(655, 24);
            // 
            // frmSigningBanking
            // 
            this.ClientSize = new System.Drawing.Size(690, 140);
            this.Controls.Add(this.lblTexto);
            this.Controls.Add(this.lblOrganizacion);
            this.Name = "frmSigningBanking";
            this.Text = "Código de acceso de la comunicación bancaria";
            this.ResumeLayout(false);
        }
    }
}
