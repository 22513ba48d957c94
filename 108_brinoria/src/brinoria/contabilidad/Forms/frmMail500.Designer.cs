namespace brinoria.contabilidad.Forms
{
    using brinoria.objetos;

    partial class frmMail500
    {
        private System.ComponentModel.IContainer components = null;

        private ewpanel ewpanel3;
        private brinoria.txtbox.UserControls.txtReport txtReportPagare;
        private brinoria.txtbox.UserControls.txtSelFichero txtSelFicheroRuta;
        private ewlabel ewLabelTipo;
        private ewcombobox ewComboTipoFichero;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            this.ewComboTipoFichero = new ewcombobox();
            this.ewLabelTipo = new ewlabel();
            this.txtSelFicheroRuta = new brinoria.txtbox.UserControls.txtSelFichero();
            this.txtReportPagare = new brinoria.txtbox.UserControls.txtReport();
            this.ewpanel3 = new ewpanel();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(591, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(583, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.MinimumSize = new System.Drawing.Size(561, 135);
            this.ewtcPaginas.Size = new System.Drawing.Size(591, 207);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewpanel3);
            this.tpGeneral.Size = new System.Drawing.Size(583, 175);
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(591, 269);
            this._oToolStripContainer.Size = new System.Drawing.Size(591, 294);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(577, 22);
            this.ewPanelTituloLineaDetalles._Titulo = "Fichero";
            this.ewPanelTituloLineaDetalles.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left));
            this.ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(577, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(85, 1);
            // 
            // ewComboTipoFichero
            // 
            this.ewComboTipoFichero._ErrorValidation = false;
            this.ewComboTipoFichero._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewComboTipoFichero._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboTipoFichero._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboTipoFichero.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboTipoFichero.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboTipoFichero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewComboTipoFichero.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboTipoFichero.FormattingEnabled = true;
            this.ewComboTipoFichero.Location = new System.Drawing.Point(57, 10);
            this.ewComboTipoFichero.Name = "ewComboTipoFichero";
            this.ewComboTipoFichero.Size = new System.Drawing.Size(126, 24);
            this.ewComboTipoFichero.TabIndex = 10;
            // 
            // ewLabelTipo
            // 
            this.ewLabelTipo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelTipo.AutoSize = true;
            this.ewLabelTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTipo.Location = new System.Drawing.Point(13, 13);
            this.ewLabelTipo.Name = "ewLabelTipo";
            this.ewLabelTipo.Size = new System.Drawing.Size(34, 17);
            this.ewLabelTipo.TabIndex = 11;
            this.ewLabelTipo.Text = "Tipo";
            // 
            // txtSelFicheroRuta
            // 
            this.txtSelFicheroRuta._EsconderBotonBorrar = false;
            this.txtSelFicheroRuta._PathDestino = null;
            this.txtSelFicheroRuta._Tipo_Archivos = brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.todos;
            this.txtSelFicheroRuta._TipoDialog = brinoria.txtbox.UserControls.txtSelFichero.eTiposDialog.Open;
            this.txtSelFicheroRuta._FromDialog = false;
            this.txtSelFicheroRuta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtSelFicheroRuta.Location = new System.Drawing.Point(192, 9);
            this.txtSelFicheroRuta.Name = "txtSelFicheroRuta";
            this.txtSelFicheroRuta.Size = new System.Drawing.Size(353, 24);
            this.txtSelFicheroRuta.TabIndex = 7;
            // 
            // txtReportPagare
            // 
            this.txtReportPagare.AutoSize = true;
            this.txtReportPagare.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtReportPagare._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtReportPagare._Fichero = null;
            this.txtReportPagare._Len = 15;
            this.txtReportPagare._RutaReportsServDef = "";
            this.txtReportPagare._RutaReportsTermDef = "";
            this.txtReportPagare._TipoEtiqueta = "";
            this.txtReportPagare._TipoImpresion = 0;
            this.txtReportPagare._TipoReport = brinoria.txtbox.UserControls.txtReport._Tipos_Reports.Pagare;
            this.txtReportPagare._TipoReportPath = brinoria.reports.Report.TipoReport.txt;
            this.txtReportPagare.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportPagare.Location = new System.Drawing.Point(191, 10);
            this.txtReportPagare.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReportPagare.Name = "txtReportPagare";
            this.txtReportPagare.Size = new System.Drawing.Size(201, 26);
            this.txtReportPagare.TabIndex = 12;
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.txtReportPagare);
            this.ewpanel3.Controls.Add(this.txtSelFicheroRuta);
            this.ewpanel3.Controls.Add(this.ewLabelTipo);
            this.ewpanel3.Controls.Add(this.ewComboTipoFichero);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(3, 3);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(577, 169);
            this.ewpanel3.TabIndex = 9;
            // 
            // frmMail500
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(591, 327);
            this.Name = "frmMail500";
            this._Pantalla = "MAIL500";
            this._TituloMenu = "Formato";
            this._TituloCabecera = "Formatos";
            this.Text = "Cartas";
            this.Shown += new System.EventHandler(this.frmMail500_Shown);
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
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
