namespace brinoria.usuario.UserControls
{
    partial class AsistenteNuevoUsuarioConfiguracionNuevoUC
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
            this.ewtabcontrolNoBorder1 = new brinoria.objetos.ewtabcontrolNoBorder();
            this.tpDatosPersonales = new System.Windows.Forms.TabPage();
            this.tpAccesosUsuario = new System.Windows.Forms.TabPage();
            this.ewPanelContent.SuspendLayout();
            this.ewtabcontrolNoBorder1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelContent
            // 
            this.ewPanelContent.Controls.Add(this.ewtabcontrolNoBorder1);
            this.ewPanelContent.Size = new System.Drawing.Size(730, 595);
            // 
            // ewtabcontrolNoBorder1
            // 
            this.ewtabcontrolNoBorder1._NavegacionTeclasEspeciales = false;
            this.ewtabcontrolNoBorder1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrolNoBorder1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabcontrolNoBorder1.Controls.Add(this.tpDatosPersonales);
            this.ewtabcontrolNoBorder1.Controls.Add(this.tpAccesosUsuario);
            this.ewtabcontrolNoBorder1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabcontrolNoBorder1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabcontrolNoBorder1.Location = new System.Drawing.Point(0, 0);
            this.ewtabcontrolNoBorder1.Multiline = true;
            this.ewtabcontrolNoBorder1.Name = "ewtabcontrolNoBorder1";
            this.ewtabcontrolNoBorder1.SelectedIndex = 0;
            this.ewtabcontrolNoBorder1.Size = new System.Drawing.Size(730, 595);
            this.ewtabcontrolNoBorder1.TabIndex = 0;
            // 
            // tpDatosPersonales
            // 
            this.tpDatosPersonales.BackColor = System.Drawing.SystemColors.Control;
            this.tpDatosPersonales.Location = new System.Drawing.Point(4, 25);
            this.tpDatosPersonales.Name = "tpDatosPersonales";
            this.tpDatosPersonales.Padding = new System.Windows.Forms.Padding(3);
            this.tpDatosPersonales.Size = new System.Drawing.Size(722, 566);
            this.tpDatosPersonales.TabIndex = 1;
            this.tpDatosPersonales.Text = "tabPage2";
            // 
            // tpAccesosUsuario
            // 
            this.tpAccesosUsuario.BackColor = System.Drawing.SystemColors.Control;
            this.tpAccesosUsuario.Location = new System.Drawing.Point(4, 25);
            this.tpAccesosUsuario.Name = "tpAccesosUsuario";
            this.tpAccesosUsuario.Size = new System.Drawing.Size(722, 566);
            this.tpAccesosUsuario.TabIndex = 2;
            this.tpAccesosUsuario.Text = "tabPage3";
            // 
            // AsistenteNuevoUsuarioConfiguracionNuevoUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "AsistenteNuevoUsuarioConfiguracionNuevoUC";
            this.Size = new System.Drawing.Size(730, 635);
            this.ewPanelContent.ResumeLayout(false);
            this.ewtabcontrolNoBorder1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        public AsistenteNuevoUsuarioConfiguracionNuevoPaso1UC ConfiguracionGeneral;
        public AsistenteNuevoUsuarioConfiguracionNuevoPaso2UC DatosPersonales;
        public AsistenteNuevoUsuarioConfiguracionNuevoPaso3UC AccesosUsuario;

        private brinoria.objetos.ewtabcontrolNoBorder ewtabcontrolNoBorder1;
        private System.Windows.Forms.TabPage tpDatosPersonales;
        private System.Windows.Forms.TabPage tpAccesosUsuario;
    }
}
