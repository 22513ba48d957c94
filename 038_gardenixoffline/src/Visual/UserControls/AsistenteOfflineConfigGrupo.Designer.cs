namespace gardenix.offline.Visual.UserControls
{
    partial class AsistenteOfflineConfigGrupo
    {
        private gardenix.offline.Negocio.Clases.AsistenteOfflineBizRule negOffline;
        private gardenix.offline.DataAccess.UnitOfWork.IOfflineUnitOfWork offlineUnitOfWork;

        internal gardenix.offline.Negocio.Clases.AsistenteOfflineBizRule _negocioOffline
        {
            get { return this.negOffline; }
            set
            {
                this.negOffline = value;
                gardenix.offline.Visual.UserControls.AsistenteOfflineConfigGrupoCentral1 miConGru = (gardenix.offline.Visual.UserControls.AsistenteOfflineConfigGrupoCentral1)this.ewtabcontrolNoBorder1.TabPages["tpConfigCentral"].Controls[0];
                miConGru._negocioOffline = this.negOffline;

                gardenix.offline.Visual.UserControls.AsistenteOfflineConfigGrupoCentral2 miConGru21 = (gardenix.offline.Visual.UserControls.AsistenteOfflineConfigGrupoCentral2)this.ewtabcontrolNoBorder1.TabPages["tpSucursales"].Controls[0];
                miConGru21._negocioOffline = this.negOffline;

                gardenix.offline.Visual.UserControls.AsistenteOfflineConfigGrupoSucursal cogs = (gardenix.offline.Visual.UserControls.AsistenteOfflineConfigGrupoSucursal)this.ewtabcontrolNoBorder1.TabPages["tpModoSucursal"].Controls[0];
                cogs._negocioOffline = this.negOffline;

                gardenix.offline.Visual.UserControls.AsistenteOfflineConfigGrupoEnvioNotifica cogce = (gardenix.offline.Visual.UserControls.AsistenteOfflineConfigGrupoEnvioNotifica)this.ewtabcontrolNoBorder1.TabPages["tpEnvioNotifica"].Controls[0];
                cogce._negocioOffline = this.negOffline;
            }
        }

        internal gardenix.offline.DataAccess.UnitOfWork.IOfflineUnitOfWork _offlineUnitOfWork
        {
            get { return this.offlineUnitOfWork; }
            set
            {
                this.offlineUnitOfWork = value;
                gardenix.offline.Visual.UserControls.AsistenteOfflineConfigGrupoCentral1 miConGru = (gardenix.offline.Visual.UserControls.AsistenteOfflineConfigGrupoCentral1)this.ewtabcontrolNoBorder1.TabPages["tpConfigCentral"].Controls[0];
                miConGru._offlineUnitOfWork = offlineUnitOfWork;

                gardenix.offline.Visual.UserControls.AsistenteOfflineConfigGrupoCentral2 miConGru21 = (gardenix.offline.Visual.UserControls.AsistenteOfflineConfigGrupoCentral2)this.ewtabcontrolNoBorder1.TabPages["tpSucursales"].Controls[0];
                miConGru21._offlineUnitOfWork = offlineUnitOfWork;
            }
        }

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
            this.ewtabcontrolNoBorder1 = new brinoria.objetos.ewtabcontrolNoBorder();
            this.tpConfigCentral = new System.Windows.Forms.TabPage();
            this.AsistenteOfflineConfigGrupoCentral11 = new gardenix.offline.Visual.UserControls.AsistenteOfflineConfigGrupoCentral1();
            this.tpSucursales = new System.Windows.Forms.TabPage();
            this.AsistenteOfflineConfigGrupoCentral21 = new gardenix.offline.Visual.UserControls.AsistenteOfflineConfigGrupoCentral2();
            this.tpModoSucursal = new System.Windows.Forms.TabPage();
            this.AsistenteOfflineConfigGrupoSucursal1 = new gardenix.offline.Visual.UserControls.AsistenteOfflineConfigGrupoSucursal();
            this.tpEnvioNotifica = new System.Windows.Forms.TabPage();
            this.AsistenteOfflineConfigGrupoEnvioNotifica1 = new gardenix.offline.Visual.UserControls.AsistenteOfflineConfigGrupoEnvioNotifica();
            this.ewPanelContent.SuspendLayout();
            this.ewtabcontrolNoBorder1.SuspendLayout();
            this.tpConfigCentral.SuspendLayout();
            this.tpSucursales.SuspendLayout();
            this.tpModoSucursal.SuspendLayout();
            this.tpEnvioNotifica.SuspendLayout();
            this.SuspendLayout();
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
            this.ewtabcontrolNoBorder1.Controls.Add(this.tpConfigCentral);
            this.ewtabcontrolNoBorder1.Controls.Add(this.tpEnvioNotifica);
            this.ewtabcontrolNoBorder1.Controls.Add(this.tpSucursales);
            this.ewtabcontrolNoBorder1.Controls.Add(this.tpModoSucursal);
            this.ewtabcontrolNoBorder1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabcontrolNoBorder1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabcontrolNoBorder1.Location = new System.Drawing.Point(0, 0);
            this.ewtabcontrolNoBorder1.Multiline = true;
            this.ewtabcontrolNoBorder1.Name = "ewtabcontrolNoBorder1";
            this.ewtabcontrolNoBorder1.SelectedIndex = 0;
            this.ewtabcontrolNoBorder1.Size = new System.Drawing.Size(927, 580);
            this.ewtabcontrolNoBorder1.TabIndex = 0;
            // 
            // tpConfigCentral
            // 
            this.tpConfigCentral.BackColor = System.Drawing.SystemColors.Control;
            this.tpConfigCentral.Controls.Add(this.AsistenteOfflineConfigGrupoCentral11);
            this.tpConfigCentral.Location = new System.Drawing.Point(4, 25);
            this.tpConfigCentral.Name = "tpConfigCentral";
            this.tpConfigCentral.Padding = new System.Windows.Forms.Padding(3);
            this.tpConfigCentral.Size = new System.Drawing.Size(919, 551);
            this.tpConfigCentral.TabIndex = 0;
            this.tpConfigCentral.Text = "Configuración Central";
            // 
            // AsistenteOfflineConfigGrupoCentral11
            // 
            this.AsistenteOfflineConfigGrupoCentral11.BackColor = System.Drawing.Color.White;
            this.AsistenteOfflineConfigGrupoCentral11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AsistenteOfflineConfigGrupoCentral11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AsistenteOfflineConfigGrupoCentral11.Location = new System.Drawing.Point(3, 3);
            this.AsistenteOfflineConfigGrupoCentral11.Name = "AsistenteOfflineConfigGrupoCentral11";
            this.AsistenteOfflineConfigGrupoCentral11.Size = new System.Drawing.Size(913, 545);
            this.AsistenteOfflineConfigGrupoCentral11.TabIndex = 0;
            // 
            // tpSucursales
            // 
            this.tpSucursales.BackColor = System.Drawing.SystemColors.Control;
            this.tpSucursales.Controls.Add(this.AsistenteOfflineConfigGrupoCentral21);
            this.tpSucursales.Location = new System.Drawing.Point(4, 25);
            this.tpSucursales.Name = "tpSucursales";
            this.tpSucursales.Padding = new System.Windows.Forms.Padding(3);
            this.tpSucursales.Size = new System.Drawing.Size(919, 551);
            this.tpSucursales.TabIndex = 1;
            this.tpSucursales.Text = "Sucursales";
            // 
            // AsistenteOfflineConfigGrupoCentral21
            // 
            this.AsistenteOfflineConfigGrupoCentral21.BackColor = System.Drawing.Color.White;
            this.AsistenteOfflineConfigGrupoCentral21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AsistenteOfflineConfigGrupoCentral21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AsistenteOfflineConfigGrupoCentral21.Location = new System.Drawing.Point(3, 3);
            this.AsistenteOfflineConfigGrupoCentral21.Name = "AsistenteOfflineConfigGrupoCentral21";
            this.AsistenteOfflineConfigGrupoCentral21.Size = new System.Drawing.Size(913, 545);
            this.AsistenteOfflineConfigGrupoCentral21.TabIndex = 1;
            // 
            // tpModoSucursal
            // 
            this.tpModoSucursal.BackColor = System.Drawing.SystemColors.Control;
            this.tpModoSucursal.Controls.Add(this.AsistenteOfflineConfigGrupoSucursal1);
            this.tpModoSucursal.Location = new System.Drawing.Point(4, 25);
            this.tpModoSucursal.Name = "tpModoSucursal";
            this.tpModoSucursal.Size = new System.Drawing.Size(919, 551);
            this.tpModoSucursal.TabIndex = 2;
            this.tpModoSucursal.Text = "Modo Sucursal";
            // 
            // AsistenteOfflineConfigGrupoSucursal1
            // 
            this.AsistenteOfflineConfigGrupoSucursal1.BackColor = System.Drawing.Color.White;
            this.AsistenteOfflineConfigGrupoSucursal1.Location = new System.Drawing.Point(0, 0);
            this.AsistenteOfflineConfigGrupoSucursal1.Name = "AsistenteOfflineConfigGrupoSucursal1";
            this.AsistenteOfflineConfigGrupoSucursal1.Size = new System.Drawing.Size(1560, 553);
            this.AsistenteOfflineConfigGrupoSucursal1.TabIndex = 0;
            // 
            // tpEnvioNotifica
            // 
            this.tpEnvioNotifica.BackColor = System.Drawing.SystemColors.Control;
            this.tpEnvioNotifica.Controls.Add(this.AsistenteOfflineConfigGrupoEnvioNotifica1);
            this.tpEnvioNotifica.Location = new System.Drawing.Point(4, 25);
            this.tpEnvioNotifica.Name = "tpEnvioNotifica";
            this.tpEnvioNotifica.Size = new System.Drawing.Size(919, 551);
            this.tpEnvioNotifica.TabIndex = 3;
            this.tpEnvioNotifica.Text = "Envío de notificaciones";
            // 
            // AsistenteOfflineConfigGrupoEnvioNotifica1
            // 
            this.AsistenteOfflineConfigGrupoEnvioNotifica1.BackColor = System.Drawing.Color.White;
            this.AsistenteOfflineConfigGrupoEnvioNotifica1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AsistenteOfflineConfigGrupoEnvioNotifica1.Location = new System.Drawing.Point(0, 0);
            this.AsistenteOfflineConfigGrupoEnvioNotifica1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.AsistenteOfflineConfigGrupoEnvioNotifica1.Name = "AsistenteOfflineConfigGrupoEnvioNotifica1";
            this.AsistenteOfflineConfigGrupoEnvioNotifica1.Size = new System.Drawing.Size(919, 551);
            this.AsistenteOfflineConfigGrupoEnvioNotifica1.TabIndex = 0;
            // 
            // AsistenteOfflineConfigGrupo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AsistenteOfflineConfigGrupo";
            this.Size = new System.Drawing.Size(927, 620);
            this.ewPanelContent.ResumeLayout(false);
            this.ewtabcontrolNoBorder1.ResumeLayout(false);
            this.tpConfigCentral.ResumeLayout(false);
            this.tpSucursales.ResumeLayout(false);
            this.tpModoSucursal.ResumeLayout(false);
            this.tpEnvioNotifica.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private brinoria.objetos.ewtabcontrolNoBorder ewtabcontrolNoBorder1;
        private System.Windows.Forms.TabPage tpConfigCentral;
        private System.Windows.Forms.TabPage tpSucursales;
        private gardenix.offline.Visual.UserControls.AsistenteOfflineConfigGrupoCentral1 AsistenteOfflineConfigGrupoCentral11;
        private gardenix.offline.Visual.UserControls.AsistenteOfflineConfigGrupoCentral2 AsistenteOfflineConfigGrupoCentral21;
        private gardenix.offline.Visual.UserControls.AsistenteOfflineConfigGrupoSucursal AsistenteOfflineConfigGrupoSucursal1;
        private System.Windows.Forms.TabPage tpModoSucursal;
        private System.Windows.Forms.TabPage tpEnvioNotifica;
        private AsistenteOfflineConfigGrupoEnvioNotifica AsistenteOfflineConfigGrupoEnvioNotifica1;
    }
}
