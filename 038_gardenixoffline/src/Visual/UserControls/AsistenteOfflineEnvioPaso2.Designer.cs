namespace gardenix.offline.Visual.UserControls
{
    partial class AsistenteOfflineEnvioPaso2
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewLabelConf2 = new brinoria.objetos.ewlabel();
            this.ewtabcontrolNoBorder1 = new brinoria.objetos.ewtabcontrolNoBorder();
            this.tpDatosGenerales = new System.Windows.Forms.TabPage();
            this.asistenteOfflineEnvioPaso211 = new gardenix.offline.Visual.UserControls.AsistenteOfflineEnvioPaso21();
            this.tpAddons = new System.Windows.Forms.TabPage();
            this.asistenteOfflineEnvioPaso221 = new gardenix.offline.Visual.UserControls.AsistenteOfflineEnvioPaso22();
            this.tpPrioridades = new System.Windows.Forms.TabPage();
            this.asistenteOfflineEnvioPaso231 = new gardenix.offline.Visual.UserControls.AsistenteOfflineEnvioPaso23();
            this.ewPanelContent.SuspendLayout();
            this.ewtabcontrolNoBorder1.SuspendLayout();
            this.tpDatosGenerales.SuspendLayout();
            this.tpAddons.SuspendLayout();
            this.tpPrioridades.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelContent
            // 
            this.ewPanelContent.Controls.Add(this.ewtabcontrolNoBorder1);
            this.ewPanelContent.Size = new System.Drawing.Size(927, 580);
            // 
            // ewLabelConf2
            // 
            this.ewLabelConf2._Localizacion = brinoria.interficies.LocalizacionOpcion.TraducePropertyName;
            this.ewLabelConf2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf2.Location = new System.Drawing.Point(18, 71);
            this.ewLabelConf2.Name = "ewLabelConf2";
            this.ewLabelConf2.Size = new System.Drawing.Size(746, 24);
            this.ewLabelConf2.TabIndex = 6;
            this.ewLabelConf2.Text = "Seleccione los datos que desea enviar a las sucursales como carga inicial:";
            // 
            // ewtabcontrolNoBorder1
            // 
            this.ewtabcontrolNoBorder1._NavegacionTeclasEspeciales = false;
            this.ewtabcontrolNoBorder1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrolNoBorder1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabcontrolNoBorder1.Controls.Add(this.tpDatosGenerales);
            this.ewtabcontrolNoBorder1.Controls.Add(this.tpAddons);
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
            // tpDatosGenerales
            // 
            this.tpDatosGenerales.BackColor = System.Drawing.SystemColors.Control;
            this.tpDatosGenerales.Controls.Add(this.asistenteOfflineEnvioPaso211);
            this.tpDatosGenerales.Location = new System.Drawing.Point(4, 25);
            this.tpDatosGenerales.Name = "tpDatosGenerales";
            this.tpDatosGenerales.Padding = new System.Windows.Forms.Padding(3);
            this.tpDatosGenerales.Size = new System.Drawing.Size(919, 551);
            this.tpDatosGenerales.TabIndex = 0;
            this.tpDatosGenerales.Text = "Datos generales";
            // 
            // asistenteOfflineEnvioPaso211
            // 
            this.asistenteOfflineEnvioPaso211._CodigoCargadoVisual = "";
            this.asistenteOfflineEnvioPaso211._ewMante = null;
            this.asistenteOfflineEnvioPaso211.Dock = System.Windows.Forms.DockStyle.Fill;
            this.asistenteOfflineEnvioPaso211.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.asistenteOfflineEnvioPaso211.Location = new System.Drawing.Point(3, 3);
            this.asistenteOfflineEnvioPaso211.Name = "asistenteOfflineEnvioPaso211";
            this.asistenteOfflineEnvioPaso211.Size = new System.Drawing.Size(913, 545);
            this.asistenteOfflineEnvioPaso211.TabIndex = 0;
            // 
            // tpAddons
            // 
            this.tpAddons.BackColor = System.Drawing.SystemColors.Control;
            this.tpAddons.Controls.Add(this.asistenteOfflineEnvioPaso221);
            this.tpAddons.Location = new System.Drawing.Point(4, 67);
            this.tpAddons.Name = "tpAddons";
            this.tpAddons.Padding = new System.Windows.Forms.Padding(3);
            this.tpAddons.Size = new System.Drawing.Size(142, 39);
            this.tpAddons.TabIndex = 1;
            this.tpAddons.Text = "Add-ons";
            // 
            // asistenteOfflineEnvioPaso221
            // 
            this.asistenteOfflineEnvioPaso221._CodigoCargadoVisual = "";
            this.asistenteOfflineEnvioPaso221._ewMante = null;
            this.asistenteOfflineEnvioPaso221.Dock = System.Windows.Forms.DockStyle.Fill;
            this.asistenteOfflineEnvioPaso221.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.asistenteOfflineEnvioPaso221.Location = new System.Drawing.Point(3, 3);
            this.asistenteOfflineEnvioPaso221.Name = "asistenteOfflineEnvioPaso221";
            this.asistenteOfflineEnvioPaso221.Size = new System.Drawing.Size(136, 33);
            this.asistenteOfflineEnvioPaso221.TabIndex = 1;
            // 
            // tpPrioridades
            // 
            this.tpPrioridades.BackColor = System.Drawing.SystemColors.Control;
            this.tpPrioridades.Controls.Add(this.asistenteOfflineEnvioPaso231);
            this.tpPrioridades.Location = new System.Drawing.Point(4, 67);
            this.tpPrioridades.Name = "tpPrioridades";
            this.tpPrioridades.Size = new System.Drawing.Size(142, 39);
            this.tpPrioridades.TabIndex = 2;
            this.tpPrioridades.Text = "Prioridades";
            // 
            // asistenteOfflineEnvioPaso231
            // 
            this.asistenteOfflineEnvioPaso231._CodigoCargadoVisual = "";
            this.asistenteOfflineEnvioPaso231._ewMante = null;
            this.asistenteOfflineEnvioPaso231.Dock = System.Windows.Forms.DockStyle.Fill;
            this.asistenteOfflineEnvioPaso231.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.asistenteOfflineEnvioPaso231.Location = new System.Drawing.Point(0, 0);
            this.asistenteOfflineEnvioPaso231.Name = "asistenteOfflineEnvioPaso231";
            this.asistenteOfflineEnvioPaso231.Size = new System.Drawing.Size(142, 39);
            this.asistenteOfflineEnvioPaso231.TabIndex = 2;
            // 
            // AsistenteOfflineEnvioPaso2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewLabelConf2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AsistenteOfflineEnvioPaso2";
            this.Size = new System.Drawing.Size(927, 620);
            this.Controls.SetChildIndex(this.ewLabelConf2, 0);
            this.Controls.SetChildIndex(this.ewPanelContent, 0);
            this.ewPanelContent.ResumeLayout(false);
            this.ewtabcontrolNoBorder1.ResumeLayout(false);
            this.tpDatosGenerales.ResumeLayout(false);
            this.tpAddons.ResumeLayout(false);
            this.tpPrioridades.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private brinoria.objetos.ewlabel ewLabelConf2;
        private brinoria.objetos.ewtabcontrolNoBorder ewtabcontrolNoBorder1;
        private System.Windows.Forms.TabPage tpDatosGenerales;
        private System.Windows.Forms.TabPage tpAddons;
        private gardenix.offline.Visual.UserControls.AsistenteOfflineEnvioPaso21 asistenteOfflineEnvioPaso211;
        private System.Windows.Forms.TabPage tpPrioridades;
        private gardenix.offline.Visual.UserControls.AsistenteOfflineEnvioPaso22 asistenteOfflineEnvioPaso221;
        private gardenix.offline.Visual.UserControls.AsistenteOfflineEnvioPaso23 asistenteOfflineEnvioPaso231;
    }
}
