namespace brinoria.usuario.UserControls
{
    partial class AsistenteUnificacionUsuariosMenu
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.talnoVanMenu = new brinoria.objetos.WebView();
            this.linkLabelAyuda = new System.Windows.Forms.LinkLabel();
            this.gridUnificacionUsuarios = new brinoria.usuario.UserControls.GridUnificacionUsuarios();
            this.SuspendLayout();
            // 
            // talnoVanMenu
            // 
            this.talnoVanMenu._UserDataFolder = "librerias\\WebView2";
            this.talnoVanMenu.Location = new System.Drawing.Point(15, 3);
            this.talnoVanMenu.Name = "talnoVanMenu";
            this.talnoVanMenu.Size = new System.Drawing.Size(740, 334);
            this.talnoVanMenu.TabIndex = 18;
            // 
            // linkLabelAyuda
            // 
            this.linkLabelAyuda.AutoSize = true;
            this.linkLabelAyuda.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelAyuda.Location = new System.Drawing.Point(26, 591);
            this.linkLabelAyuda.Name = "linkLabelAyuda";
            this.linkLabelAyuda.Size = new System.Drawing.Size(343, 13);
            this.linkLabelAyuda.TabIndex = 19;
            this.linkLabelAyuda.TabStop = true;
            this.linkLabelAyuda.Text = "¿Tienes dudas? Por qué y cómo se hace la unificación de usuarios";
            this.linkLabelAyuda.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelAyuda_LinkClicked);
            // 
            // gridUnificacionUsuarios
            // 
            this.gridUnificacionUsuarios.Location = new System.Drawing.Point(28, 338);
            this.gridUnificacionUsuarios.Name = "gridUnificacionUsuarios";
            this.gridUnificacionUsuarios.Size = new System.Drawing.Size(704, 252);
            this.gridUnificacionUsuarios.TabIndex = 10;
            // 
            // AsistenteUnificacionUsuariosMenu
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.linkLabelAyuda);
            this.Controls.Add(this.talnoVanMenu);
            this.Controls.Add(this.gridUnificacionUsuarios);
            this.Name = "AsistenteUnificacionUsuariosMenu";
            this.Size = new System.Drawing.Size(773, 605);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GridUnificacionUsuarios gridUnificacionUsuarios;
        private brinoria.objetos.WebView talnoVanMenu;
        private System.Windows.Forms.LinkLabel linkLabelAyuda;
    }
}
