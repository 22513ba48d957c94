namespace brinoria.docscompra.UserControls
{
    partial class ProveedorPaginaGeneralOtrosDatos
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ewFlowLayoutOtrosDatos = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloDirEnvio = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDirEnvio = new brinoria.objetos.ewpanel();
            this.mtgDirecciones = new brinoria.objetos.UserControls.Mantegrid();
            this.ewFlowLayoutOtrosDatos.SuspendLayout();
            this.ewPanelTituloDirEnvio.SuspendLayout();
            this.ewpanelDirEnvio.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowLayoutOtrosDatos
            // 
            this.ewFlowLayoutOtrosDatos.AutoSize = true;
            this.ewFlowLayoutOtrosDatos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutOtrosDatos.Controls.Add(this.ewPanelTituloDirEnvio);
            this.ewFlowLayoutOtrosDatos.Controls.Add(this.ewpanelDirEnvio);
            this.ewFlowLayoutOtrosDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutOtrosDatos.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutOtrosDatos.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutOtrosDatos.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutOtrosDatos.Name = "ewFlowLayoutOtrosDatos";
            this.ewFlowLayoutOtrosDatos.Padding = new System.Windows.Forms.Padding(3);
            this.ewFlowLayoutOtrosDatos.Size = new System.Drawing.Size(973, 479);
            this.ewFlowLayoutOtrosDatos.TabIndex = 1;
            // 
            // ewPanelTituloDirEnvio
            // 
            this.ewPanelTituloDirEnvio._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDirEnvio._Panel.Name = "_Panel";
            this.ewPanelTituloDirEnvio._Panel.Size = new System.Drawing.Size(200, 250);
            this.ewPanelTituloDirEnvio._Panel.TabIndex = 1;
            this.ewPanelTituloDirEnvio._Titulo = "Direcciones de envío";
            this.ewPanelTituloDirEnvio.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDirEnvio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDirEnvio.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDirEnvio.Location = new System.Drawing.Point(3, 8);
            this.ewPanelTituloDirEnvio.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloDirEnvio.Name = "ewPanelTituloDirEnvio";
            this.ewPanelTituloDirEnvio.Size = new System.Drawing.Size(964, 25);
            this.ewPanelTituloDirEnvio.TabIndex = 0;
            this.ewPanelTituloDirEnvio.TabStop = false;
            // 
            // ewpanelDirEnvio
            // 
            this.ewpanelDirEnvio.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelDirEnvio.Controls.Add(this.mtgDirecciones);
            this.ewpanelDirEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDirEnvio.Location = new System.Drawing.Point(3, 38);
            this.ewpanelDirEnvio.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelDirEnvio.Name = "ewpanelDirEnvio";
            this.ewpanelDirEnvio.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.ewpanelDirEnvio.Size = new System.Drawing.Size(964, 411);
            this.ewpanelDirEnvio.TabIndex = 1;
            // 
            // mtgDirecciones
            // 
            this.mtgDirecciones._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgDirecciones._Anadir_Text = "&Añadir";
            this.mtgDirecciones._Anadir_Tooltip = "";
            this.mtgDirecciones._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgDirecciones._Borrar_Text = "&Borrar";
            this.mtgDirecciones._Borrar_Tooltip = "";
            this.mtgDirecciones._CurrentCel = null;
            this.mtgDirecciones._Insertar_Text = "Insertar";
            this.mtgDirecciones._Insertar_Tooltip = "";
            this.mtgDirecciones._InsertarConIntro = true;
            this.mtgDirecciones._ManteTRel = null;
            this.mtgDirecciones._MostrarBrowMante = false;
            this.mtgDirecciones._PrintTitle = null;
            this.mtgDirecciones._ReadOnly = false;
            this.mtgDirecciones._RecuadroVisible = true;
            this.mtgDirecciones._Tactil = false;
            this.mtgDirecciones._Texto_Borrar_Registro = "¿ Desea borrar el registro de dirección ?";
            this.mtgDirecciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mtgDirecciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtgDirecciones.Location = new System.Drawing.Point(10, 0);
            this.mtgDirecciones.Name = "mtgDirecciones";
            this.mtgDirecciones.Size = new System.Drawing.Size(944, 411);
            this.mtgDirecciones.TabIndex = 0;
            // 
            // ProveedorPaginaGeneralOtrosDatos
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowLayoutOtrosDatos);
            this.Name = "ProveedorPaginaGeneralOtrosDatos";
            this.Size = new System.Drawing.Size(973, 479);
            this.ewFlowLayoutOtrosDatos.ResumeLayout(false);
            this.ewPanelTituloDirEnvio.ResumeLayout(false);
            this.ewpanelDirEnvio.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutOtrosDatos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDirEnvio;
        private brinoria.objetos.ewpanel ewpanelDirEnvio;
        private brinoria.objetos.UserControls.Mantegrid mtgDirecciones;
    }
}
