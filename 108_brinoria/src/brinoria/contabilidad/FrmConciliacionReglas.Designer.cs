namespace brinoria.contabilidad
{
    partial class frmConciliacionReglas
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.UserControls.Mantegrid ewgriddetalle;
        private brinoria.objetos.ewlabel ewLabelNota1;
        private brinoria.objetos.ewlabel ewlabelNota2;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConciliacionReglas));
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewlabelNota2 = new brinoria.objetos.ewlabel();
            this.ewLabelNota1 = new brinoria.objetos.ewlabel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewgriddetalle = new brinoria.objetos.UserControls.Mantegrid();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(633, 537);
            this.btDocCancelar1.TabIndex = 2;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(215, 177);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(508, 537);
            this.btDocAceptar1.TabIndex = 3;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click_1);
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel3, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 3);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 2);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 4;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(767, 589);
            this.ewtablelayoutpanel1.TabIndex = 80;
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.ewlabelNota2);
            this.ewpanel3.Controls.Add(this.ewLabelNota1);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 28);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(767, 80);
            this.ewpanel3.TabIndex = 6;
            // 
            // ewlabelNota2
            // 
            this.ewlabelNota2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNota2.Location = new System.Drawing.Point(24, 39);
            this.ewlabelNota2.Name = "ewlabelNota2";
            this.ewlabelNota2.Size = new System.Drawing.Size(721, 38);
            this.ewlabelNota2.TabIndex = 2;
            this.ewlabelNota2.Text = resources.GetString("ewlabelNota2.Text");
            // 
            // ewLabelNota1
            // 
            this.ewLabelNota1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelNota1.Location = new System.Drawing.Point(24, 1);
            this.ewLabelNota1.Name = "ewLabelNota1";
            this.ewLabelNota1.Size = new System.Drawing.Size(721, 38);
            this.ewLabelNota1.TabIndex = 1;
            this.ewLabelNota1.Text = "Las reglas de conciliación permiten definir un automatismo de conciliación entre lo" +
    "s movimientos bancarios importados en S50 y los asientos contables existentes en" +
    " el diario de contabilidad.";
            // 
            // ewpanel2
            // 
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 529);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(767, 60);
            this.ewpanel2.TabIndex = 3;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(767, 28);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(767, 28);
            this.ewPanelTitulo1.TabIndex = 0;
            this.ewPanelTitulo1._Titulo = "Reglas a crear";
            // 
            // ewpanel1
            // 
            this.ewpanel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewpanel1.Controls.Add(this.ewgriddetalle);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 108);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(10);
            this.ewpanel1.Size = new System.Drawing.Size(767, 421);
            this.ewpanel1.TabIndex = 1;
            // 
            // ewgriddetalle
            // 
            this.ewgriddetalle._Anadir_Location = new System.Drawing.Point(0, 0);
            this.ewgriddetalle._Anadir_Text = "Añadir";
            this.ewgriddetalle._Anadir_Tooltip = "";
            this.ewgriddetalle._Borrar_Location = new System.Drawing.Point(82, 221);
            this.ewgriddetalle._Borrar_Text = "Borrar";
            this.ewgriddetalle._Borrar_Tooltip = "";
            this.ewgriddetalle._CurrentCel = null;
            this.ewgriddetalle._Insertar_Text = "Insertar";
            this.ewgriddetalle._Insertar_Tooltip = "";
            this.ewgriddetalle._InsertarConIntro = true;
            this.ewgriddetalle._ManteTRel = null;
            this.ewgriddetalle._MostrarBrowMante = false;
            this.ewgriddetalle._ReadOnly = false;
            this.ewgriddetalle._RecuadroVisible = false;
            this.ewgriddetalle._Tactil = false;
            this.ewgriddetalle._Texto_Borrar_Registro = "";
            this.ewgriddetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgriddetalle.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgriddetalle.Location = new System.Drawing.Point(10, 10);
            this.ewgriddetalle.Name = "ewgriddetalle";
            this.ewgriddetalle.Size = new System.Drawing.Size(747, 401);
            this.ewgriddetalle.TabIndex = 2;
            // 
            // frmConciliacionReglas
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(767, 589);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(783, 508);
            this.Name = "frmConciliacionReglas";
            this.Text = "Seleccione las reglas a crear";
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewpanel3.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
