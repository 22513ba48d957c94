// Written from the callers of OpcionesImpresionMasivaAcciones: its controls.
namespace brinoria.formul.UserControls
{
    partial class OpcionesImpresionMasivaAcciones
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ewrbImprimir = new brinoria.objetos.ewradiobutton();
            this.ewrbEmail = new brinoria.objetos.ewradiobutton();
            this.ewrbExportar = new brinoria.objetos.ewradiobutton();
            this.ewchkAutomatico = new brinoria.objetos.ewcheckbox();
            this.ewchkUnMailCliente = new brinoria.objetos.ewcheckbox();
            this.ewcmbTipoExportacion = new System.Windows.Forms.ComboBox();
            this.ewtxtRuta = new brinoria.objetos.ewtextbox();
            this.ewbtRuta = new System.Windows.Forms.Button();
            this.ewchkMarcarImpreso = new brinoria.objetos.ewcheckbox();
            this.SuspendLayout();
            // 
            // ewrbImprimir
            // 
            this.ewrbImprimir.AutoSize = true;
            this.ewrbImprimir.Checked = true;
            this.ewrbImprimir.Location = new System.Drawing.Point(3, 3);
            this.ewrbImprimir.Name = "ewrbImprimir";
            this.ewrbImprimir.Text = "Imprimir";
            this.ewrbImprimir.CheckedChanged += new System.EventHandler(this.ewrbAccion_CheckedChanged);
            // 
            // ewrbEmail
            // 
            this.ewrbEmail.AutoSize = true;
            this.ewrbEmail.Location = new System.Drawing.Point(3, 28);
            this.ewrbEmail.Name = "ewrbEmail";
            this.ewrbEmail.Text = "Enviar por e-mail";
            this.ewrbEmail.CheckedChanged += new System.EventHandler(this.ewrbAccion_CheckedChanged);
            // 
            // ewchkAutomatico
            // 
            this.ewchkAutomatico.AutoSize = true;
            this.ewchkAutomatico.Location = new System.Drawing.Point(150, 28);
            this.ewchkAutomatico.Name = "ewchkAutomatico";
            this.ewchkAutomatico.Text = "Automático";
            // 
            // ewchkUnMailCliente
            // 
            this.ewchkUnMailCliente.AutoSize = true;
            this.ewchkUnMailCliente.Location = new System.Drawing.Point(260, 28);
            this.ewchkUnMailCliente.Name = "ewchkUnMailCliente";
            this.ewchkUnMailCliente.Text = "Un e-mail por cliente";
            // 
            // ewrbExportar
            // 
            this.ewrbExportar.AutoSize = true;
            this.ewrbExportar.Location = new System.Drawing.Point(3, 53);
            this.ewrbExportar.Name = "ewrbExportar";
            this.ewrbExportar.Text = "Exportar";
            this.ewrbExportar.CheckedChanged += new System.EventHandler(this.ewrbAccion_CheckedChanged);
            // 
            // ewcmbTipoExportacion
            // 
            this.ewcmbTipoExportacion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbTipoExportacion.Location = new System.Drawing.Point(150, 52);
            this.ewcmbTipoExportacion.Name = "ewcmbTipoExportacion";
            this.ewcmbTipoExportacion.Size = new System.Drawing.Size(100, 23);
            // 
            // ewtxtRuta
            // 
            this.ewtxtRuta.Location = new System.Drawing.Point(150, 80);
            this.ewtxtRuta.Name = "ewtxtRuta";
            this.ewtxtRuta.Size = new System.Drawing.Size(260, 23);
            // 
            // ewbtRuta
            // 
            this.ewbtRuta.Location = new System.Drawing.Point(414, 79);
            this.ewbtRuta.Name = "ewbtRuta";
            this.ewbtRuta.Size = new System.Drawing.Size(28, 24);
            this.ewbtRuta.Text = "...";
            this.ewbtRuta.Click += new System.EventHandler(this.ewbtRuta_Click);
            // 
            // ewchkMarcarImpreso
            // 
            this.ewchkMarcarImpreso.AutoSize = true;
            this.ewchkMarcarImpreso.Location = new System.Drawing.Point(3, 108);
            this.ewchkMarcarImpreso.Name = "ewchkMarcarImpreso";
            this.ewchkMarcarImpreso.Text = "Marcar como impreso";
            // 
            // OpcionesImpresionMasivaAcciones
            // 
            this.Controls.Add(this.ewrbImprimir);
            this.Controls.Add(this.ewrbEmail);
            this.Controls.Add(this.ewchkAutomatico);
            this.Controls.Add(this.ewchkUnMailCliente);
            this.Controls.Add(this.ewrbExportar);
            this.Controls.Add(this.ewcmbTipoExportacion);
            this.Controls.Add(this.ewtxtRuta);
            this.Controls.Add(this.ewbtRuta);
            this.Controls.Add(this.ewchkMarcarImpreso);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "OpcionesImpresionMasivaAcciones";
            this.Size = new System.Drawing.Size(450, 134);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.ewradiobutton ewrbImprimir;
        private brinoria.objetos.ewradiobutton ewrbEmail;
        private brinoria.objetos.ewradiobutton ewrbExportar;
        private brinoria.objetos.ewcheckbox ewchkAutomatico;
        private brinoria.objetos.ewcheckbox ewchkUnMailCliente;
        private System.Windows.Forms.ComboBox ewcmbTipoExportacion;
        private brinoria.objetos.ewtextbox ewtxtRuta;
        private System.Windows.Forms.Button ewbtRuta;
        private brinoria.objetos.ewcheckbox ewchkMarcarImpreso;
    }
}
