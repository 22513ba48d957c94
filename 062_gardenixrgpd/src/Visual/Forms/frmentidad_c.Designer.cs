using gardenix.rgpd.Negocio.Mantes;
using brinoria.objetos;


namespace gardenix.rgpd.Visual.Forms
{
    partial class frmentidad_c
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewcheckboxActivado = new brinoria.objetos.ewcheckbox();
            this._oRgpdENTIDADES = new gardenix.rgpd.Visual.UserControls.rgpdENTIDADES();
            this._oTablePpal = new brinoria.objetos.ewtablelayoutpanel();
            this._oPanelAplicarRgpd = new brinoria.objetos.ewpanel();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this._oTablePpal.SuspendLayout();
            this._oPanelAplicarRgpd.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre.Location = new System.Drawing.Point(114, 39);
            this.ewtextboxNombre.Size = new System.Drawing.Size(621, 24);
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo.Location = new System.Drawing.Point(114, 10);
            this.ewtextboxCodigo.Size = new System.Drawing.Size(100, 24);
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(1018, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(1010, 91);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas.Size = new System.Drawing.Size(1018, 534);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this._oTablePpal);
            this.tpGeneral.Size = new System.Drawing.Size(1010, 505);
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(1018, 706);
            this._oToolStripContainer.Size = new System.Drawing.Size(1018, 706);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(2533, 22);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(2533, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(2352, 1);
            // 
            // ewcheckboxActivado
            // 
            this.ewcheckboxActivado._GuardarEnSettings = false;
            this.ewcheckboxActivado._OpcionConfiguracion = "";
            this.ewcheckboxActivado.AutoSize = true;
            this.ewcheckboxActivado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxActivado.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcheckboxActivado.Location = new System.Drawing.Point(34, 7);
            this.ewcheckboxActivado.Name = "ewcheckboxActivado";
            this.ewcheckboxActivado.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ewcheckboxActivado.Size = new System.Drawing.Size(104, 21);
            this.ewcheckboxActivado.TabIndex = 1;
            this.ewcheckboxActivado.Text = "Aplicar RGPD/LOPDGDD";
            this.ewcheckboxActivado.UseVisualStyleBackColor = true;
            // 
            // _oRgpdENTIDADES
            // 
            this._oRgpdENTIDADES._ewMante = null;
            this._oRgpdENTIDADES.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oRgpdENTIDADES.Location = new System.Drawing.Point(3, 45);
            this._oRgpdENTIDADES.MinimumSize = new System.Drawing.Size(300, 289);
            this._oRgpdENTIDADES.Name = "_oRgpdENTIDADES";
            this._oRgpdENTIDADES.Size = new System.Drawing.Size(998, 451);
            this._oRgpdENTIDADES.TabIndex = 2;
            // 
            // _oTablePpal
            // 
            this._oTablePpal.ColumnCount = 1;
            this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePpal.Controls.Add(this._oRgpdENTIDADES, 0, 1);
            this._oTablePpal.Controls.Add(this._oPanelAplicarRgpd, 0, 0);
            this._oTablePpal.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oTablePpal.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oTablePpal.Location = new System.Drawing.Point(3, 3);
            this._oTablePpal.Name = "_oTablePpal";
            this._oTablePpal.RowCount = 2;
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePpal.Size = new System.Drawing.Size(1004, 499);
            this._oTablePpal.TabIndex = 4;
            // 
            // _oPanelAplicarRgpd
            // 
            this._oPanelAplicarRgpd.Controls.Add(this.ewcheckboxActivado);
            this._oPanelAplicarRgpd.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelAplicarRgpd.Location = new System.Drawing.Point(3, 3);
            this._oPanelAplicarRgpd.Name = "_oPanelAplicarRgpd";
            this._oPanelAplicarRgpd.Size = new System.Drawing.Size(351, 36);
            this._oPanelAplicarRgpd.TabIndex = 5;
            // 
            // frmentidad_c
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1018, 739);
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "frmentidad_c";
            this.Text = "Mantenimiento de entidad_c";
            this.Load += new System.EventHandler(this.frmentidad_c_Load);
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this._oTablePpal.ResumeLayout(false);
            this._oPanelAplicarRgpd.ResumeLayout(false);
            this._oPanelAplicarRgpd.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewcheckbox ewcheckboxActivado;
        private gardenix.rgpd.Visual.UserControls.rgpdENTIDADES _oRgpdENTIDADES;
        private brinoria.objetos.ewtablelayoutpanel _oTablePpal;
        private brinoria.objetos.ewpanel _oPanelAplicarRgpd;
    }
}
