namespace brinoria.usuario.UserControls
{
    partial class AsistenteUnificacionUsuariosCentro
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
            this.ewLabelConf2 = new brinoria.objetos.ewlabel();
            this.ewlbl1 = new brinoria.objetos.ewlabel();
            this.talnoVanCentro = new brinoria.objetos.WebView();
            this.gridUnificacionUsuarios = new brinoria.usuario.UserControls.GridUnificacionUsuarios();
            this.linkLabelAyuda = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // ewLabelConf2
            // 
            this.ewLabelConf2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelConf2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelConf2.Location = new System.Drawing.Point(25, 71);
            this.ewLabelConf2.Name = "ewLabelConf2";
            this.ewLabelConf2.Size = new System.Drawing.Size(730, 58);
            this.ewLabelConf2.TabIndex = 7;
            // 
            // ewlbl1
            // 
            this.ewlbl1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlbl1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlbl1.Location = new System.Drawing.Point(25, 147);
            this.ewlbl1.Name = "ewlbl1";
            this.ewlbl1.Size = new System.Drawing.Size(721, 39);
            this.ewlbl1.TabIndex = 14;
            // 
            // talnoVanCentro
            // 
            this.talnoVanCentro._UserDataFolder = "librerias\\WebView2";
            this.talnoVanCentro.Location = new System.Drawing.Point(15, 3);
            this.talnoVanCentro.Name = "talnoVanCentro";
            this.talnoVanCentro.Size = new System.Drawing.Size(740, 334);
            this.talnoVanCentro.TabIndex = 17;
            // 
            // gridUnificacionUsuarios
            // 
            this.gridUnificacionUsuarios.Location = new System.Drawing.Point(28, 338);
            this.gridUnificacionUsuarios.Name = "gridUnificacionUsuarios";
            this.gridUnificacionUsuarios.Size = new System.Drawing.Size(704, 252);
            this.gridUnificacionUsuarios.TabIndex = 16;
            // 
            // linkLabelAyuda
            // 
            this.linkLabelAyuda.AutoSize = true;
            this.linkLabelAyuda.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelAyuda.Location = new System.Drawing.Point(26, 591);
            this.linkLabelAyuda.Name = "linkLabelAyuda";
            this.linkLabelAyuda.Size = new System.Drawing.Size(343, 13);
            this.linkLabelAyuda.TabIndex = 20;
            this.linkLabelAyuda.TabStop = true;
            this.linkLabelAyuda.Text = "¿Tienes dudas? Por qué y cómo se hace la unificación de usuarios";
            this.linkLabelAyuda.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelAyuda_LinkClicked);
            // 
            // AsistenteUnificacionUsuariosCentro
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.linkLabelAyuda);
            this.Controls.Add(this.talnoVanCentro);
            this.Controls.Add(this.gridUnificacionUsuarios);
            this.Controls.Add(this.ewlbl1);
            this.Controls.Add(this.ewLabelConf2);
            this.Name = "AsistenteUnificacionUsuariosCentro";
            this.Size = new System.Drawing.Size(773, 605);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewlabel ewLabelConf2;
        private brinoria.objetos.ewlabel ewlbl1;
        private GridUnificacionUsuarios gridUnificacionUsuarios;
        private brinoria.objetos.WebView talnoVanCentro;
        private System.Windows.Forms.LinkLabel linkLabelAyuda;
    }
}
