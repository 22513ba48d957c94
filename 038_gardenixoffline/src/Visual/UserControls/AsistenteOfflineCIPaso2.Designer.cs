namespace gardenix.offline.Visual.UserControls
{
    partial class AsistenteOfflineCIPaso2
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
            this.ewtabcontrolNoBorder1 = new brinoria.objetos.ewtabcontrolNoBorder();
            this.tpDatosEnviar = new System.Windows.Forms.TabPage();
            this.asistenteOfflineCIPaso211 = new AsistenteOfflineCIPaso21();
            this.tpPrioridades = new System.Windows.Forms.TabPage();
            this.asistenteOfflineCIPaso221 = new AsistenteOfflineCIPaso22();
            this.ewPanelContent.SuspendLayout();
            this.ewtabcontrolNoBorder1.SuspendLayout();
            this.tpDatosEnviar.SuspendLayout();
            this.tpPrioridades.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewLabelConf2
            // 
            this.ewLabelConf2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf2.Location = new System.Drawing.Point(18, 71);
            this.ewLabelConf2.Name = "ewLabelConf2";
            this.ewLabelConf2.Size = new System.Drawing.Size(746, 24);
            this.ewLabelConf2.TabIndex = 6;
            this.ewLabelConf2.Text = "Seleccione los datos que desea enviar a las sucursales como carga inicial:";
            this.ewLabelConf2._Localizacion = brinoria.interficies.LocalizacionOpcion.Area;

            // 
            // ewPanelContent
            // 
            this.ewPanelContent.Controls.Add(this.ewtabcontrolNoBorder1);
            this.ewPanelContent.Size = new System.Drawing.Size(927, 580);
            // 
            // ewtabcontrolNoBorder1
            // 
            this.ewtabcontrolNoBorder1._NavegacionTeclasEspeciales = false;
            this.ewtabcontrolNoBorder1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrolNoBorder1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabcontrolNoBorder1.Controls.Add(this.tpDatosEnviar);
            this.ewtabcontrolNoBorder1.Controls.Add(this.tpPrioridades);
            this.ewtabcontrolNoBorder1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabcontrolNoBorder1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabcontrolNoBorder1.Location = new System.Drawing.Point(0, 0);
            this.ewtabcontrolNoBorder1.Multiline = true;
            this.ewtabcontrolNoBorder1.Name = "ewtabcontrolNoBorder1";
            this.ewtabcontrolNoBorder1.SelectedIndex = 0;
            this.ewtabcontrolNoBorder1.Size = new System.Drawing.Size(927, 580);
            this.ewtabcontrolNoBorder1.TabIndex = 0;
            // 
            // tpDatosEnviar
            // 
            this.tpDatosEnviar.BackColor = System.Drawing.SystemColors.Control;
            this.tpDatosEnviar.Controls.Add(this.asistenteOfflineCIPaso211);
            this.tpDatosEnviar.Location = new System.Drawing.Point(4, 25);
            this.tpDatosEnviar.Name = "tpDatosEnviar";
            this.tpDatosEnviar.Padding = new System.Windows.Forms.Padding(3);
            this.tpDatosEnviar.Size = new System.Drawing.Size(919, 551);
            this.tpDatosEnviar.TabIndex = 0;
            this.tpDatosEnviar.Text = "Datos a enviar";
            // 
            // tpPrioridades
            // 
            this.tpPrioridades.BackColor = System.Drawing.SystemColors.Control;
            this.tpPrioridades.Controls.Add(this.asistenteOfflineCIPaso221);
            this.tpPrioridades.Location = new System.Drawing.Point(4, 46);
            this.tpPrioridades.Name = "tpPrioridades";
            this.tpPrioridades.Padding = new System.Windows.Forms.Padding(3);
            this.tpPrioridades.Size = new System.Drawing.Size(142, 60);
            this.tpPrioridades.TabIndex = 1;
            this.tpPrioridades.Text = "Prioridades";
            // 
            // asistenteOfflineCIPaso211
            // 
            this.asistenteOfflineCIPaso211._CodigoCargadoVisual = "";
            this.asistenteOfflineCIPaso211._ewMante = null;
            this.asistenteOfflineCIPaso211.Dock = System.Windows.Forms.DockStyle.Fill;
            this.asistenteOfflineCIPaso211.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.asistenteOfflineCIPaso211.Location = new System.Drawing.Point(3, 3);
            this.asistenteOfflineCIPaso211.Name = "asistenteOfflineCIPaso211";
            this.asistenteOfflineCIPaso211.Size = new System.Drawing.Size(913, 545);
            this.asistenteOfflineCIPaso211.TabIndex = 0;
            // 
            // asistenteOfflineCIPaso221
            // 
            this.asistenteOfflineCIPaso221._CodigoCargadoVisual = "";
            this.asistenteOfflineCIPaso221._ewMante = null;
            this.asistenteOfflineCIPaso221.Dock = System.Windows.Forms.DockStyle.Fill;
            this.asistenteOfflineCIPaso221.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.asistenteOfflineCIPaso221.Location = new System.Drawing.Point(3, 3);
            this.asistenteOfflineCIPaso221.Name = "asistenteOfflineCIPaso221";
            this.asistenteOfflineCIPaso221.Size = new System.Drawing.Size(136, 54);
            this.asistenteOfflineCIPaso221.TabIndex = 0;
            // 
            // AsistenteOfflineCIPaso2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewLabelConf2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AsistenteOfflineCIPaso2";
            this.Size = new System.Drawing.Size(927, 620);
            this.Controls.SetChildIndex(this.ewLabelConf2, 0);
            this.Controls.SetChildIndex(this.ewPanelContent, 0);
            this.ewPanelContent.ResumeLayout(false);
            this.ewtabcontrolNoBorder1.ResumeLayout(false);
            this.tpDatosEnviar.ResumeLayout(false);
            this.tpPrioridades.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private brinoria.objetos.ewlabel ewLabelConf2;

        private brinoria.objetos.ewtabcontrolNoBorder ewtabcontrolNoBorder1;
        private System.Windows.Forms.TabPage tpDatosEnviar;
        private AsistenteOfflineCIPaso21 asistenteOfflineCIPaso211;
        private System.Windows.Forms.TabPage tpPrioridades;
        private AsistenteOfflineCIPaso22 asistenteOfflineCIPaso221;
    }
}
