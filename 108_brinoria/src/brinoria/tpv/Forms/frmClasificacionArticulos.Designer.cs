namespace brinoria.tpv.Forms
{
    partial class frmClasificacionArticulos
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

        private void InitializeComponent()
        {
            this.ewtablelayoutPrincipal = new brinoria.objetos.ewtablelayoutpanel();
            this.selectorApariencia1 = new brinoria.objetos.UserControls.SelectorApariencia();
            this.ewpanelGrid = new brinoria.objetos.ewpanel();
            this.ewgridDetalle = new brinoria.objetos.UserControls.Mantegrid();
            this.ewpanelImagen = new brinoria.objetos.ewpanel();
            this.imgArticuloItem1 = new brinoria.objetos.UserControls.imgArticuloItem();
            this.txtSelFichero1 = new brinoria.txtbox.UserControls.txtSelFichero();
            this.tpImagen = new System.Windows.Forms.TabPage();
            this.ewPanelTituloImagen = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelSelFichero = new brinoria.objetos.ewpanel();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutPrincipal.SuspendLayout();
            this.ewpanelGrid.SuspendLayout();
            this.ewpanelImagen.SuspendLayout();
            this.tpImagen.SuspendLayout();
            this.ewPanelTituloImagen._Panel.SuspendLayout();
            this.ewPanelTituloImagen.SuspendLayout();
            this.ewpanelSelFichero.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(775, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(767, 91);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas.Controls.Add(this.tpImagen);
            this.ewtcPaginas.Size = new System.Drawing.Size(775, 438);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpImagen, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewtablelayoutPrincipal);
            this.tpGeneral.Size = new System.Drawing.Size(767, 409);
            this.tpGeneral.Text = "Artículos";
            this.tpGeneral.Click += new System.EventHandler(this.tpGeneral_Click);
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(775, 610);
            this._oToolStripContainer.Size = new System.Drawing.Size(775, 635);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(761, 22);
            this.ewPanelTituloLineaDetalles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Location = new System.Drawing.Point(3, 69);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(761, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(2293, 1);
            // 
            // ewtablelayoutPrincipal
            // 
            this.ewtablelayoutPrincipal.ColumnCount = 1;
            this.ewtablelayoutPrincipal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutPrincipal.Controls.Add(this.selectorApariencia1, 0, 0);
            this.ewtablelayoutPrincipal.Controls.Add(this.ewpanelGrid, 0, 1);
            this.ewtablelayoutPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutPrincipal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutPrincipal.Location = new System.Drawing.Point(3, 3);
            this.ewtablelayoutPrincipal.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutPrincipal.Name = "ewtablelayoutPrincipal";
            this.ewtablelayoutPrincipal.RowCount = 2;
            this.ewtablelayoutPrincipal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutPrincipal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutPrincipal.Size = new System.Drawing.Size(761, 403);
            this.ewtablelayoutPrincipal.TabIndex = 0;
            // 
            // selectorApariencia1
            // 
            this.selectorApariencia1._FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight;
            this.selectorApariencia1._Usar_Fichero = false;
            this.selectorApariencia1.AutoSize = true;
            this.selectorApariencia1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.selectorApariencia1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectorApariencia1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectorApariencia1.Location = new System.Drawing.Point(3, 3);
            this.selectorApariencia1.MaximumSize = new System.Drawing.Size(635, 0);
            this.selectorApariencia1.Name = "selectorApariencia1";
            this.selectorApariencia1.Size = new System.Drawing.Size(635, 69);
            this.selectorApariencia1.TabIndex = 6;
            // 
            // ewpanelGrid
            // 
            this.ewpanelGrid.Controls.Add(this.ewgridDetalle);
            this.ewpanelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelGrid.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelGrid.Location = new System.Drawing.Point(3, 78);
            this.ewpanelGrid.Name = "ewpanelGrid";
            this.ewpanelGrid.Size = new System.Drawing.Size(755, 322);
            this.ewpanelGrid.TabIndex = 7;
            // 
            // ewgridDetalle
            // 
            this.ewgridDetalle._Anadir_Location = new System.Drawing.Point(1, 221);
            this.ewgridDetalle._Anadir_Text = "&Añadir";
            this.ewgridDetalle._Anadir_Tooltip = "";
            this.ewgridDetalle._Anadir_Visible = true;
            this.ewgridDetalle._Borrar_Location = new System.Drawing.Point(82, 221);
            this.ewgridDetalle._Borrar_Text = "&Borrar";
            this.ewgridDetalle._Borrar_Tooltip = "";
            this.ewgridDetalle._Borrar_Visible = true;
            this.ewgridDetalle._CurrentCel = null;
            this.ewgridDetalle._Insertar_Text = "Insertar";
            this.ewgridDetalle._Insertar_Tooltip = "";
            this.ewgridDetalle._Insertar_Visible = false;
            this.ewgridDetalle._ManteTRel = null;
            this.ewgridDetalle._MostrarBrowMante = false;
            this.ewgridDetalle._ReadOnly = false;
            this.ewgridDetalle._RecuadroVisible = true;
            this.ewgridDetalle._Tactil = false;
            this.ewgridDetalle._Texto_Borrar_Registro = "";
            this.ewgridDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridDetalle.Location = new System.Drawing.Point(0, 0);
            this.ewgridDetalle.Margin = new System.Windows.Forms.Padding(0);
            this.ewgridDetalle.Name = "ewgridDetalle";
            this.ewgridDetalle.Size = new System.Drawing.Size(755, 322);
            this.ewgridDetalle.TabIndex = 8;
            // 
            // ewpanelImagen
            // 
            this.ewpanelImagen.Controls.Add(this.imgArticuloItem1);
            this.ewpanelImagen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelImagen.Location = new System.Drawing.Point(8, 96);
            this.ewpanelImagen.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelImagen.Name = "ewpanelImagen";
            this.ewpanelImagen.Size = new System.Drawing.Size(250, 301);
            this.ewpanelImagen.TabIndex = 7;
            // 
            // imgArticuloItem1
            // 
            this.imgArticuloItem1._Alto = 301;
            this.imgArticuloItem1._Ancho = 250;
            this.imgArticuloItem1._AutoLoad = true;
            this.imgArticuloItem1._SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgArticuloItem1._Zoom = false;
            this.imgArticuloItem1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgArticuloItem1.Location = new System.Drawing.Point(0, 0);
            this.imgArticuloItem1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.imgArticuloItem1.Name = "imgArticuloItem1";
            this.imgArticuloItem1.Size = new System.Drawing.Size(250, 301);
            this.imgArticuloItem1.TabIndex = 6;
            // 
            // txtSelFichero1
            // 
            this.txtSelFichero1._PathDestino = null;
            this.txtSelFichero1._Tipo_Archivos = brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.imagen;
            this.txtSelFichero1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSelFichero1.Location = new System.Drawing.Point(3, 6);
            this.txtSelFichero1.Margin = new System.Windows.Forms.Padding(6);
            this.txtSelFichero1.Name = "txtSelFichero1";
            this.txtSelFichero1.Padding = new System.Windows.Forms.Padding(6);
            this.txtSelFichero1.Size = new System.Drawing.Size(422, 26);
            this.txtSelFichero1.TabIndex = 3;
            this.txtSelFichero1.Load += new System.EventHandler(this.txtSelFichero1_Load);
            // 
            // tpImagen
            // 
            this.tpImagen.BackColor = System.Drawing.SystemColors.Control;
            this.tpImagen.Controls.Add(this.ewPanelTituloImagen);
            this.tpImagen.Location = new System.Drawing.Point(4, 25);
            this.tpImagen.Name = "tpImagen";
            this.tpImagen.Size = new System.Drawing.Size(629, 178);
            this.tpImagen.TabIndex = 1;
            this.tpImagen.Text = "Imagen";
            // 
            // ewPanelTituloImagen
            // 
            this.ewPanelTituloImagen._Panel.AllowDrop = true;
            this.ewPanelTituloImagen._Panel.Controls.Add(this.ewpanelImagen);
            this.ewPanelTituloImagen._Panel.Controls.Add(this.ewpanelSelFichero);
            this.ewPanelTituloImagen._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloImagen._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloImagen._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloImagen._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloImagen._Panel.Name = "_Panel";
            this.ewPanelTituloImagen._Panel.Size = new System.Drawing.Size(629, 178);
            this.ewPanelTituloImagen._Panel.TabIndex = 1;
            this.ewPanelTituloImagen._Titulo = "Foto";
            this.ewPanelTituloImagen.AllowDrop = true;
            this.ewPanelTituloImagen.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloImagen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloImagen.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelTituloImagen.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloImagen.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloImagen.Name = "ewPanelTituloImagen";
            this.ewPanelTituloImagen.Size = new System.Drawing.Size(629, 178);
            this.ewPanelTituloImagen.TabIndex = 8;
            // 
            // ewpanelSelFichero
            // 
            this.ewpanelSelFichero.AutoSize = true;
            this.ewpanelSelFichero.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelSelFichero.Controls.Add(this.txtSelFichero1);
            this.ewpanelSelFichero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelSelFichero.Location = new System.Drawing.Point(3, 36);
            this.ewpanelSelFichero.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelSelFichero.Name = "ewpanelSelFichero";
            this.ewpanelSelFichero.Size = new System.Drawing.Size(431, 38);
            this.ewpanelSelFichero.TabIndex = 8;
            // 
            // frmClasificacionArticulos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(775, 668);
            this.Name = "frmClasificacionArticulos";
            this.Text = "frmClasificacionArticulos";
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
            this.ewtablelayoutPrincipal.ResumeLayout(false);
            this.ewtablelayoutPrincipal.PerformLayout();
            this.ewpanelGrid.ResumeLayout(false);
            this.ewpanelImagen.ResumeLayout(false);
            this.tpImagen.ResumeLayout(false);
            this.ewPanelTituloImagen._Panel.ResumeLayout(false);
            this.ewPanelTituloImagen._Panel.PerformLayout();
            this.ewPanelTituloImagen.ResumeLayout(false);
            this.ewpanelSelFichero.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutPrincipal;
        private brinoria.objetos.UserControls.SelectorApariencia selectorApariencia1;
        private brinoria.objetos.ewpanel ewpanelGrid;
        private brinoria.objetos.ewpanel ewpanelImagen;
        private brinoria.txtbox.UserControls.txtSelFichero txtSelFichero1;
        private brinoria.objetos.UserControls.imgArticuloItem imgArticuloItem1;
        private System.Windows.Forms.TabPage tpImagen;
        private brinoria.objetos.UserControls.Mantegrid ewgridDetalle;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloImagen;
        private brinoria.objetos.ewpanel ewpanelSelFichero;
    }
}
