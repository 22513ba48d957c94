namespace brinoria.contabilidad.Forms
{
    partial class frmNivelesFactura
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewbutton ewbtVerAnaliticaAlmacen;
        private brinoria.objetos.ewlabel ewLblAyuda1;
        private brinoria.objetos.ewlabel ewLblAyuda2;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloNiveles;
        private contabilidad.UserControls.gridPlanesAnaliticos gridPlanesAnaliticos;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNivelesFactura));
            this.ewbtVerAnaliticaAlmacen = new brinoria.objetos.ewbutton();
            this.ewLblAyuda1 = new brinoria.objetos.ewlabel();
            this.ewLblAyuda2 = new brinoria.objetos.ewlabel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloNiveles = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.gridPlanesAnaliticos = new brinoria.contabilidad.UserControls.gridPlanesAnaliticos();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelTituloNiveles.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(583, 551);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(99, 376);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(458, 551);
            // 
            // ewbtVerAnaliticaAlmacen
            // 
            this.ewbtVerAnaliticaAlmacen._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtVerAnaliticaAlmacen._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtVerAnaliticaAlmacen._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtVerAnaliticaAlmacen._Tooltip = "";
            this.ewbtVerAnaliticaAlmacen.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewbtVerAnaliticaAlmacen.Location = new System.Drawing.Point(9, 66);
            this.ewbtVerAnaliticaAlmacen.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.ewbtVerAnaliticaAlmacen.Name = "ewbtVerAnaliticaAlmacen";
            this.ewbtVerAnaliticaAlmacen.Size = new System.Drawing.Size(197, 26);
            this.ewbtVerAnaliticaAlmacen.TabIndex = 4;
            this.ewbtVerAnaliticaAlmacen.Text = "Ver analítica de almacén";
            this.ewbtVerAnaliticaAlmacen.UseVisualStyleBackColor = true;
            // 
            // ewLblAyuda1
            // 
            this.ewLblAyuda1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblAyuda1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewLblAyuda1.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblAyuda1.Location = new System.Drawing.Point(9, 3);
            this.ewLblAyuda1.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.ewLblAyuda1.Name = "ewLblAyuda1";
            this.ewLblAyuda1.Size = new System.Drawing.Size(691, 57);
            this.ewLblAyuda1.TabIndex = 5;
            this.ewLblAyuda1.Text = resources.GetString("ewLblAyuda1.Text");
            // 
            // ewLblAyuda2
            // 
            this.ewLblAyuda2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblAyuda2.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblAyuda2.Location = new System.Drawing.Point(9, 98);
            this.ewLblAyuda2.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.ewLblAyuda2.Name = "ewLblAyuda2";
            this.ewLblAyuda2.Size = new System.Drawing.Size(691, 57);
            this.ewLblAyuda2.TabIndex = 6;
            this.ewLblAyuda2.Text = resources.GetString("ewLblAyuda2.Text");
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.ewLblAyuda1);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewbtVerAnaliticaAlmacen);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewLblAyuda2);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelTituloNiveles);
            this.ewFlowLayoutPanel1.Controls.Add(this.gridPlanesAnaliticos);
            this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(8, 4);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(706, 544);
            this.ewFlowLayoutPanel1.TabIndex = 9;
            // 
            // ewPanelTituloNiveles
            // 
            // 
            // ewPanelTituloNiveles._Panel
            // 
            this.ewPanelTituloNiveles._Panel.AllowDrop = true;
            this.ewPanelTituloNiveles._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloNiveles._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloNiveles._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloNiveles._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloNiveles._Panel.Name = "_Panel";
            this.ewPanelTituloNiveles._Panel.Size = new System.Drawing.Size(691, 32);
            this.ewPanelTituloNiveles._Panel.TabIndex = 1;
            this.ewPanelTituloNiveles._Titulo = "Asignación de planes analíticos en la factura";
            this.ewPanelTituloNiveles.AllowDrop = true;
            this.ewPanelTituloNiveles.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloNiveles.Font = new System.Drawing.Font("Arial", 9.75F);
            this.ewPanelTituloNiveles.Location = new System.Drawing.Point(6, 161);
            this.ewPanelTituloNiveles.Margin = new System.Windows.Forms.Padding(6, 3, 6, 0);
            this.ewPanelTituloNiveles.Name = "ewPanelTituloNiveles";
            this.ewPanelTituloNiveles.Size = new System.Drawing.Size(691, 32);
            this.ewPanelTituloNiveles.TabIndex = 9;
            // 
            // gridPlanesAnaliticos
            // 
            this.gridPlanesAnaliticos._Almacen = null;
            this.gridPlanesAnaliticos._ContabilidadPresupuestaria = null;
            this.gridPlanesAnaliticos._Cuenta = null;
            this.gridPlanesAnaliticos._DocuFraCompra = null;
            this.gridPlanesAnaliticos._DocuFraVenta = null;
            this.gridPlanesAnaliticos._ewMante = null;
            this.gridPlanesAnaliticos._ReadOnly = false;
            this.gridPlanesAnaliticos.Location = new System.Drawing.Point(3, 196);
            this.gridPlanesAnaliticos.Name = "gridPlanesAnaliticos";
            this.gridPlanesAnaliticos.Size = new System.Drawing.Size(697, 340);
            this.gridPlanesAnaliticos.TabIndex = 10;
            // 
            // _MostrarAccesoFavoritos
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            // 
            // frmNivelesFactura
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(717, 606);
            this.Controls.Add(this.ewFlowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmNivelesFactura";
            this.Text = "Asignación analítica en factura";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewFlowLayoutPanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewPanelTituloNiveles.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
