namespace gardenix.gestdoc.Visual.Forms
{
    partial class frmGestDoc
    {

        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnUSERSUPERVISOR = new System.Windows.Forms.Button();
            this.btnUSERPRUEBA = new System.Windows.Forms.Button();
            this.usrctrGestDoc = new gardenix.gestdoc.Visual.UserControls.usercontrolGestDoc();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(859, 669);
            this.btDocCancelar1.TabIndex = 3;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(690, 783);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(734, 669);
            this.btDocAceptar1.TabIndex = 2;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // btnUSERSUPERVISOR
            // 
            this.btnUSERSUPERVISOR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUSERSUPERVISOR.Location = new System.Drawing.Point(771, 0);
            this.btnUSERSUPERVISOR.Name = "btnUSERSUPERVISOR";
            this.btnUSERSUPERVISOR.Size = new System.Drawing.Size(83, 23);
            this.btnUSERSUPERVISOR.TabIndex = 5;
            this.btnUSERSUPERVISOR.Text = "SUPERVISOR";
            this.btnUSERSUPERVISOR.UseVisualStyleBackColor = true;
            this.btnUSERSUPERVISOR.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnUSERPRUEBA
            // 
            this.btnUSERPRUEBA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUSERPRUEBA.Location = new System.Drawing.Point(859, 0);
            this.btnUSERPRUEBA.Name = "btnUSERPRUEBA";
            this.btnUSERPRUEBA.Size = new System.Drawing.Size(83, 23);
            this.btnUSERPRUEBA.TabIndex = 6;
            this.btnUSERPRUEBA.Text = "PRUEBA";
            this.btnUSERPRUEBA.UseVisualStyleBackColor = true;
            this.btnUSERPRUEBA.Click += new System.EventHandler(this.button2_Click);
            // 
            // usrctrGestDoc
            // 
            this.usrctrGestDoc._Enlace = null;
            this.usrctrGestDoc._EstiloBordeDocs = System.Windows.Forms.BorderStyle.None;
            this.usrctrGestDoc._EstiloBordeFiltros = System.Windows.Forms.BorderStyle.None;
            this.usrctrGestDoc._FixedPanelDocs = System.Windows.Forms.FixedPanel.Panel1;
            this.usrctrGestDoc._FixedPanelFiltros = System.Windows.Forms.FixedPanel.Panel1;
            this.usrctrGestDoc._MostrarBarraEstadoDocs = true;
            this.usrctrGestDoc._MostrarBarraEstadoFiltros = true;
            this.usrctrGestDoc._MostrarPaginaFiltros = true;
            this.usrctrGestDoc._MostrarToolBarNavegacion = true;
            this.usrctrGestDoc._MostrarToolBarVistaDocs = true;
            this.usrctrGestDoc._MostrarToolBarVistaFiltros = true;
            this.usrctrGestDoc._SplitterAnchoDocs = 4;
            this.usrctrGestDoc._SplitterAnchoFiltros = 4;
            this.usrctrGestDoc._SplitterDistanciaDocs = 250;
            this.usrctrGestDoc._SplitterDistanciaFiltros = 250;
            this.usrctrGestDoc._SplitterFijoDocs = false;
            this.usrctrGestDoc._SplitterFijoFiltros = false;
            this.usrctrGestDoc._ToolbarDocsVistaFormato = gardenix.gestdoc.Visual.UserControls.usercontrolGestDoc.FormatoToolbarVista.TextoImagen;
            this.usrctrGestDoc._ToolbarFiltrosVistaFormato = gardenix.gestdoc.Visual.UserControls.usercontrolGestDoc.FormatoToolbarVista.TextoImagen;
            this.usrctrGestDoc._ToolBarNavegacionEstado = gardenix.gestdoc.Visual.UserControls.usercontrolGestDoc.EstadoToolBarNavegacion.Nada;
            this.usrctrGestDoc._VistaDocsEstilo = gardenix.gestdoc.Visual.UserControls.usercontrolGestDoc.EstiloVista.Detalles;
            this.usrctrGestDoc._VistaFiltrosEstilo = gardenix.gestdoc.Visual.UserControls.usercontrolGestDoc.EstiloVista.Detalles;
            this.usrctrGestDoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.usrctrGestDoc.Location = new System.Drawing.Point(0, 0);
            this.usrctrGestDoc.Name = "usrctrGestDoc";
            this.usrctrGestDoc.Size = new System.Drawing.Size(984, 721);
            this.usrctrGestDoc.TabIndex = 4;
            // 
            // frmGestDoc
            // 
            this.AcceptButton = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(984, 721);
            this.Controls.Add(this.btnUSERPRUEBA);
            this.Controls.Add(this.btnUSERSUPERVISOR);
            this.Controls.Add(this.usrctrGestDoc);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.MinimumSize = new System.Drawing.Size(914, 300);
            this.Name = "frmGestDoc";
            this.Text = "Gestión documental";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.usrctrGestDoc, 0);
            this.Controls.SetChildIndex(this.btnUSERSUPERVISOR, 0);
            this.Controls.SetChildIndex(this.btnUSERPRUEBA, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private gardenix.gestdoc.Visual.UserControls.usercontrolGestDoc usrctrGestDoc;
        private System.Windows.Forms.Button btnUSERSUPERVISOR;
        private System.Windows.Forms.Button btnUSERPRUEBA;
    }
}
