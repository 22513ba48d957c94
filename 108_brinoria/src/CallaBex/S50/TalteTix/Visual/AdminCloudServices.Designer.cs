namespace CallaBex.S50.TalteTix.Visual
{
    partial class AdminCloudServices
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelContenedor = new brinoria.objetos.ewpanel();
            this.btnCambio = new brinoria.objetos.ewbutton();
            this.btInfoAdmin = new brinoria.botones.UserControls.btInfo();
            this.lblAdmin = new RoundedLabel();
            this.lblTipo = new brinoria.objetos.ewlabel();
            this.panelContenedor.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContenedor
            // 
            this.panelContenedor.Controls.Add(this.btnCambio);
            this.panelContenedor.Controls.Add(this.btInfoAdmin);
            this.panelContenedor.Controls.Add(this.lblAdmin);
            this.panelContenedor.Controls.Add(this.lblTipo);
            this.panelContenedor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContenedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelContenedor.Location = new System.Drawing.Point(0, 0);
            this.panelContenedor.Name = "panelContenedor";
            this.panelContenedor.Size = new System.Drawing.Size(644, 49);
            this.panelContenedor.TabIndex = 8;
            // 
            // btnCambio
            // 
            this.btnCambio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btnCambio._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnCambio._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnCambio._Tooltip = "";
            this.btnCambio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnCambio.Location = new System.Drawing.Point(390, 3);
            this.btnCambio.Name = "btnCambio";
            this.btnCambio.Size = new System.Drawing.Size(210, 37);
            this.btnCambio.TabIndex = 11;
            this.btnCambio.Text = "Cambiar usuario administrador";
            this.btnCambio.UseVisualStyleBackColor = true;
            // 
            // btInfoAdmin
            // 
            this.btInfoAdmin._NavegadorExterno = false;
            this.btInfoAdmin._UrlMasInformacion = null;
            this.btInfoAdmin._UrlWeb = null;
            this.btInfoAdmin.Location = new System.Drawing.Point(357, 9);
            this.btInfoAdmin.Margin = new System.Windows.Forms.Padding(0);
            this.btInfoAdmin.Name = "btInfoAdmin";
            this.btInfoAdmin.Size = new System.Drawing.Size(27, 27);
            this.btInfoAdmin.TabIndex = 10;
            // 
            // lblAdmin
            // 
            this.lblAdmin.AutoSize = true;
            this.lblAdmin.Location = new System.Drawing.Point(109, 12);
            this.lblAdmin.Name = "lblAdmin";
            this.lblAdmin.Size = new System.Drawing.Size(243, 17);
            this.lblAdmin.TabIndex = 9;
            this.lblAdmin.Text = "El usuario es administrador de la cuenta";
            // 
            // lblTipo
            // 
            this.lblTipo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTipo.AutoSize = true;
            this.lblTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTipo.Location = new System.Drawing.Point(4, 12);
            this.lblTipo.Name = "lblTipo";
            this.lblTipo.Size = new System.Drawing.Size(103, 17);
            this.lblTipo.TabIndex = 8;
            this.lblTipo.Text = "Tipo de usuario:";
            // 
            // AdminCloudServices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelContenedor);
            this.Name = "AdminCloudServices";
            this.Size = new System.Drawing.Size(644, 49);
            this.panelContenedor.ResumeLayout(false);
            this.panelContenedor.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        private brinoria.objetos.ewpanel panelContenedor;
        private brinoria.objetos.ewbutton btnCambio;
        private brinoria.botones.UserControls.btInfo btInfoAdmin;
        private RoundedLabel lblAdmin;
        private brinoria.objetos.ewlabel lblTipo;
    }
}
