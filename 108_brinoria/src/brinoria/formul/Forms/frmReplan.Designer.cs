namespace brinoria.formul.Forms
{
    partial class frmReplan
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btEditFile = new brinoria.objetos.ewbutton();
            this.txtObsTemplate = new brinoria.objetos.ewtextbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.btImportFile = new brinoria.objetos.ewbutton();
            this.txtFichero = new brinoria.objetos.ewtextbox();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewPanelPlantillaOrigen = new brinoria.objetos.ewpanel();
            this.ewComboTemplates = new brinoria.objetos.ewcombobox();
            this.ewPanelObservaciones = new brinoria.objetos.ewpanel();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewPanelPlantillaOrigen.SuspendLayout();
            this.ewPanelObservaciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre.Location = new System.Drawing.Point(143, 14);
            this.ewtextboxNombre.Size = new System.Drawing.Size(367, 24);
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo.Location = new System.Drawing.Point(143, 14);
            this.ewtextboxCodigo.Size = new System.Drawing.Size(34, 24);
            this.ewtextboxCodigo.TabStop = false;
            // 
            // ewlabelNombre
            // 
            this.ewlabelNombre.Location = new System.Drawing.Point(41, 17);
            // 
            // ewlabelCodigo
            // 
            this.ewlabelCodigo.Location = new System.Drawing.Point(41, 17);
            this.ewlabelCodigo.Visible = false;
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(637, 210);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Controls.Add(this.ewtablelayoutpanel1);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(629, 181);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxCodigo, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxNombre, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelCodigo, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelNombre, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewPanelTituloLineaDetalles, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewLinea1, 0);
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(637, 401);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(623, 17);
            this.ewPanelTituloLineaDetalles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPanelTituloLineaDetalles.Location = new System.Drawing.Point(1, 1581);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewLinea1.Location = new System.Drawing.Point(0, 1575);
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // btEditFile
            // 
            this.btEditFile._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btEditFile._Tooltip = "Editar el report";
            this.btEditFile.FlatAppearance.BorderSize = 0;
            this.btEditFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btEditFile.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btEditFile.Location = new System.Drawing.Point(423, 6);
            this.btEditFile.Name = "btEditFile";
            this.btEditFile.Size = new System.Drawing.Size(20, 20);
            this.btEditFile.TabIndex = 3;
            this.btEditFile.UseVisualStyleBackColor = true;
            this.btEditFile.Click += new System.EventHandler(this.ewbutton1_Click);
            // 
            // txtObsTemplate
            // 
            this.txtObsTemplate._CanChangeStyle = false;
            this.txtObsTemplate._NoMostrarTecladoTactil = false;
            this.txtObsTemplate._PasswordChar = '\0';
            this.txtObsTemplate._SoloNumeros = false;
            this.txtObsTemplate._Tactil_Teclat_Numeric = false;
            this.txtObsTemplate._Tooltip = "";
            this.txtObsTemplate.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtObsTemplate.Location = new System.Drawing.Point(105, 7);
            this.txtObsTemplate.MaxLength = 250;
            this.txtObsTemplate.Multiline = true;
            this.txtObsTemplate.Name = "txtObsTemplate";
            this.txtObsTemplate.Size = new System.Drawing.Size(364, 60);
            this.txtObsTemplate.TabIndex = 4;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(3, 9);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(97, 17);
            this.ewlabel1.TabIndex = 7;
            this.ewlabel1.Text = "Observaciones:";
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(3, 7);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(97, 17);
            this.ewlabel2.TabIndex = 8;
            this.ewlabel2.Text = "Plantilla origen:";
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.AutoSize = true;
            this.ewtablelayoutpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelPlantillaOrigen, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelObservaciones, 0, 2);
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(38, 41);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 3;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(472, 132);
            this.ewtablelayoutpanel1.TabIndex = 9;
            // 
            // ewpanel1
            // 
            this.ewpanel1.AutoSize = true;
            this.ewpanel1.Controls.Add(this.btImportFile);
            this.ewpanel1.Controls.Add(this.txtFichero);
            this.ewpanel1.Controls.Add(this.ewlabel3);
            this.ewpanel1.Controls.Add(this.btEditFile);
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 30);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(470, 32);
            this.ewpanel1.TabIndex = 2;
            // 
            // btImportFile
            // 
            this.btImportFile._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btImportFile._Tooltip = "Seleccionar fichero";
            this.btImportFile.FlatAppearance.BorderSize = 0;
            this.btImportFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btImportFile.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btImportFile.Location = new System.Drawing.Point(447, 6);
            this.btImportFile.Name = "btImportFile";
            this.btImportFile.Size = new System.Drawing.Size(20, 20);
            this.btImportFile.TabIndex = 4;
            this.btImportFile.UseVisualStyleBackColor = true;
            this.btImportFile.Click += new System.EventHandler(this.btImportFile_Click);
            // 
            // txtFichero
            // 
            this.txtFichero._CanChangeStyle = false;
            this.txtFichero._NoMostrarTecladoTactil = false;
            this.txtFichero._PasswordChar = '\0';
            this.txtFichero._SoloNumeros = false;
            this.txtFichero._Tactil_Teclat_Numeric = false;
            this.txtFichero._Tooltip = "";
            this.txtFichero.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtFichero.Location = new System.Drawing.Point(108, 7);
            this.txtFichero.MaxLength = 250;
            this.txtFichero.Name = "txtFichero";
            this.txtFichero.Size = new System.Drawing.Size(312, 22);
            this.txtFichero.TabIndex = 9;
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(3, 10);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(53, 17);
            this.ewlabel3.TabIndex = 8;
            this.ewlabel3.Text = "Fichero:";
            // 
            // ewPanelPlantillaOrigen
            // 
            this.ewPanelPlantillaOrigen.AutoSize = true;
            this.ewPanelPlantillaOrigen.Controls.Add(this.ewComboTemplates);
            this.ewPanelPlantillaOrigen.Controls.Add(this.ewlabel2);
            this.ewPanelPlantillaOrigen.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelPlantillaOrigen.Location = new System.Drawing.Point(0, 0);
            this.ewPanelPlantillaOrigen.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelPlantillaOrigen.Name = "ewPanelPlantillaOrigen";
            this.ewPanelPlantillaOrigen.Size = new System.Drawing.Size(472, 30);
            this.ewPanelPlantillaOrigen.TabIndex = 0;
            // 
            // ewComboTemplates
            // 
            this.ewComboTemplates._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboTemplates._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboTemplates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboTemplates.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewComboTemplates.FormattingEnabled = true;
            this.ewComboTemplates.Location = new System.Drawing.Point(106, 3);
            this.ewComboTemplates.Name = "ewComboTemplates";
            this.ewComboTemplates.Size = new System.Drawing.Size(363, 24);
            this.ewComboTemplates.TabIndex = 10;
            this.ewComboTemplates.SelectedValueChanged += new System.EventHandler(this.ewComboTemplates_SelectedValueChanged);
            // 
            // ewPanelObservaciones
            // 
            this.ewPanelObservaciones.AutoSize = true;
            this.ewPanelObservaciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelObservaciones.Controls.Add(this.ewlabel1);
            this.ewPanelObservaciones.Controls.Add(this.txtObsTemplate);
            this.ewPanelObservaciones.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelObservaciones.Location = new System.Drawing.Point(0, 62);
            this.ewPanelObservaciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelObservaciones.Name = "ewPanelObservaciones";
            this.ewPanelObservaciones.Size = new System.Drawing.Size(472, 70);
            this.ewPanelObservaciones.TabIndex = 1;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // frmReplan
            // 
            this._IncrementoAltoPanelClaves = 110;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 434);
            this.Name = "frmReplan";
            this.Text = "frmReplan";
            this.Load += new System.EventHandler(this.frmReplan_Load);
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewPanelPlantillaOrigen.ResumeLayout(false);
            this.ewPanelPlantillaOrigen.PerformLayout();
            this.ewPanelObservaciones.ResumeLayout(false);
            this.ewPanelObservaciones.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewbutton btEditFile;
        private brinoria.objetos.ewtextbox txtObsTemplate;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewPanelPlantillaOrigen;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewpanel ewPanelObservaciones;
        private brinoria.objetos.ewcombobox ewComboTemplates;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewtextbox txtFichero;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewbutton btImportFile;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
