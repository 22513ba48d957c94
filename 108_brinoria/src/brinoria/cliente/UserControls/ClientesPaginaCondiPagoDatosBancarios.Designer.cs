namespace brinoria.cliente.UserControls
{
    partial class ClientesPaginaCondiPagoDatosBancarios
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanelDatosBancarios;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDatosBancarios;
        private brinoria.objetos.ewpanel ewpaneDatosBancarios;
        private brinoria.objetos.UserControls.Mantegrid mtgBancos;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewFlowLayoutPanelDatosBancarios = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloDatosBancarios = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpaneDatosBancarios = new brinoria.objetos.ewpanel();
            this.mtgBancos = new brinoria.objetos.UserControls.Mantegrid();
            this.ewFlowLayoutPanelDatosBancarios.SuspendLayout();
            this.ewPanelTituloDatosBancarios.SuspendLayout();
            this.ewpaneDatosBancarios.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowLayoutPanelDatosBancarios
            // 
            this.ewFlowLayoutPanelDatosBancarios.AutoSize = true;
            this.ewFlowLayoutPanelDatosBancarios.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanelDatosBancarios.Controls.Add(this.ewPanelTituloDatosBancarios);
            this.ewFlowLayoutPanelDatosBancarios.Controls.Add(this.ewpaneDatosBancarios);
            this.ewFlowLayoutPanelDatosBancarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanelDatosBancarios.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanelDatosBancarios.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanelDatosBancarios.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanelDatosBancarios.Name = "ewFlowLayoutPanelDatosBancarios";
            this.ewFlowLayoutPanelDatosBancarios.Padding = new System.Windows.Forms.Padding(3);
            this.ewFlowLayoutPanelDatosBancarios.Size = new System.Drawing.Size(895, 589);
            this.ewFlowLayoutPanelDatosBancarios.TabIndex = 2;
            // 
            // ewPanelTituloDatosBancarios
            // 
            this.ewPanelTituloDatosBancarios._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosBancarios._Panel.Name = "_Panel";
            this.ewPanelTituloDatosBancarios._Panel.Size = new System.Drawing.Size(892, 27);
            this.ewPanelTituloDatosBancarios._Panel.TabIndex = 1;
            this.ewPanelTituloDatosBancarios._Titulo = "Datos bancarios";
            this.ewPanelTituloDatosBancarios.AllowDrop = true;
            this.ewPanelTituloDatosBancarios.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosBancarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDatosBancarios.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosBancarios.Location = new System.Drawing.Point(3, 8);
            this.ewPanelTituloDatosBancarios.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloDatosBancarios.Name = "ewPanelTituloDatosBancarios";
            this.ewPanelTituloDatosBancarios.Size = new System.Drawing.Size(892, 25);
            this.ewPanelTituloDatosBancarios.TabIndex = 0;
            this.ewPanelTituloDatosBancarios.TabStop = false;
            // 
            // ewpaneDatosBancarios
            // 
            this.ewpaneDatosBancarios.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpaneDatosBancarios.Controls.Add(this.mtgBancos);
            this.ewpaneDatosBancarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpaneDatosBancarios.Location = new System.Drawing.Point(3, 38);
            this.ewpaneDatosBancarios.Margin = new System.Windows.Forms.Padding(0);
            this.ewpaneDatosBancarios.Name = "ewpaneDatosBancarios";
            this.ewpaneDatosBancarios.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.ewpaneDatosBancarios.Size = new System.Drawing.Size(892, 438);
            this.ewpaneDatosBancarios.TabIndex = 1;
            // 
            // mtgBancos
            // 
            this.mtgBancos._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgBancos._Anadir_Text = "&Añadir";
            this.mtgBancos._Anadir_Tooltip = "";
            this.mtgBancos._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgBancos._Borrar_Text = "&Borrar";
            this.mtgBancos._Borrar_Tooltip = "";
            this.mtgBancos._CurrentCel = null;
            this.mtgBancos._Insertar_Text = "Insertar";
            this.mtgBancos._Insertar_Tooltip = "";
            this.mtgBancos._InsertarConIntro = true;
            this.mtgBancos._ManteTRel = null;
            this.mtgBancos._MostrarBrowMante = false;
            this.mtgBancos._ReadOnly = false;
            this.mtgBancos._RecuadroVisible = true;
            this.mtgBancos._Tactil = false;
            this.mtgBancos._Texto_Borrar_Registro = "¿ Desea borrar el registro del banco ?";
            this.mtgBancos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mtgBancos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtgBancos.Location = new System.Drawing.Point(10, 0);
            this.mtgBancos.Name = "mtgBancos";
            this.mtgBancos.Size = new System.Drawing.Size(872, 438);
            this.mtgBancos.TabIndex = 0;
            // 
            // ClientesPaginaCondiPagoDatosBancarios
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowLayoutPanelDatosBancarios);
            this.Name = "ClientesPaginaCondiPagoDatosBancarios";
            this.Size = new System.Drawing.Size(895, 589);
            this.ewFlowLayoutPanelDatosBancarios.ResumeLayout(false);
            this.ewPanelTituloDatosBancarios.ResumeLayout(false);
            this.ewpaneDatosBancarios.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
