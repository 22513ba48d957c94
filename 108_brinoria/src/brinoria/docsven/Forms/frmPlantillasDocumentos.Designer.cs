namespace brinoria.docsven.Forms
{
    partial class frmPlantillasDocumentos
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPlantillasDocumentos));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btVerPlantilla = new brinoria.objetos.ewbutton();
            this.scDatos = new System.Windows.Forms.SplitContainer();
            this.ewgridDatos = new brinoria.objetos.ewgrid();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.lbDetalle = new brinoria.objetos.ewlabel();
            this.mantegridLineas = new brinoria.objetos.UserControls.Mantegrid();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scDatos)).BeginInit();
            this.scDatos.Panel1.SuspendLayout();
            this.scDatos.Panel2.SuspendLayout();
            this.scDatos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).BeginInit();
            this.ewPanelTitulo2.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(1003, 683);
            this.btDocCancelar1.Size = new System.Drawing.Size(109, 44);
            this.btDocCancelar1.Click += new System.EventHandler(this.ewbutton1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(1016, 680);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(878, 683);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // btVerPlantilla
            // 
            this.btVerPlantilla._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btVerPlantilla._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btVerPlantilla._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btVerPlantilla._Tooltip = "";
            this.btVerPlantilla.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btVerPlantilla.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btVerPlantilla.Location = new System.Drawing.Point(9, 197);
            this.btVerPlantilla.Name = "btVerPlantilla";
            this.btVerPlantilla.Size = new System.Drawing.Size(90, 44);
            this.btVerPlantilla.TabIndex = 2;
            this.btVerPlantilla.Text = "Ver plantilla";
            this.btVerPlantilla.UseVisualStyleBackColor = true;
            this.btVerPlantilla.Click += new System.EventHandler(this.btVerPlantilla_Click);
            // 
            // scDatos
            // 
            this.scDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scDatos.Location = new System.Drawing.Point(10, 40);
            this.scDatos.Name = "scDatos";
            this.scDatos.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scDatos.Panel1
            // 
            this.scDatos.Panel1.Controls.Add(this.ewgridDatos);
            this.scDatos.Panel1.Controls.Add(this.btVerPlantilla);
            this.scDatos.Panel1MinSize = 200;
            // 
            // scDatos.Panel2
            // 
            this.scDatos.Panel2.Controls.Add(this.ewPanelTitulo2);
            this.scDatos.Panel2.Controls.Add(this.lbDetalle);
            this.scDatos.Panel2.Controls.Add(this.mantegridLineas);
            this.scDatos.Panel2MinSize = 200;
            this.scDatos.Size = new System.Drawing.Size(1112, 634);
            this.scDatos.SplitterDistance = 250;
            this.scDatos.SplitterWidth = 5;
            this.scDatos.TabIndex = 28;
            this.scDatos.Paint += new System.Windows.Forms.PaintEventHandler(this.ScDatos_Paint);
            // 
            // ewgridDatos
            // 
            this.ewgridDatos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDatos._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridDatos._DescripcionOpcional = null;
            this.ewgridDatos._EditMode = false;
            this.ewgridDatos._EsOpcionalConfigUser = false;
            this.ewgridDatos._PermitirConfigUser = false;
            this.ewgridDatos._UsuarioPermiteConfigUser = false;
            this.ewgridDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridDatos.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDatos.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridDatos.EnableHeadersVisualStyles = false;
            this.ewgridDatos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridDatos.Location = new System.Drawing.Point(9, 14);
            this.ewgridDatos.Name = "ewgridDatos";
            this.ewgridDatos.RowHeadersVisible = false;
            this.ewgridDatos.Size = new System.Drawing.Size(1086, 174);
            this.ewgridDatos.TabIndex = 26;
            // 
            // ewPanelTitulo2
            // 
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "Detalles de las líneas de la plantilla";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2.Location = new System.Drawing.Point(-2, 4);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(1097, 22);
            this.ewPanelTitulo2.TabIndex = 30;
            // 
            // lbDetalle
            // 
            this.lbDetalle._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lbDetalle.AutoSize = true;
            this.lbDetalle.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDetalle.Location = new System.Drawing.Point(3, 4);
            this.lbDetalle.Name = "lbDetalle";
            this.lbDetalle.Size = new System.Drawing.Size(57, 20);
            this.lbDetalle.TabIndex = 26;
            this.lbDetalle.Text = "Detalle";
            // 
            // mantegridLineas
            // 
            this.mantegridLineas._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantegridLineas._Anadir_Text = "Añadir";
            this.mantegridLineas._Anadir_Tooltip = "";
            this.mantegridLineas._Anadir_Visible = false;
            this.mantegridLineas._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegridLineas._Borrar_Text = "Borrar";
            this.mantegridLineas._Borrar_Tooltip = "";
            this.mantegridLineas._Borrar_Visible = false;
            this.mantegridLineas._CurrentCel = null;
            this.mantegridLineas._Insertar_Text = "Insertar";
            this.mantegridLineas._Insertar_Tooltip = "";
            this.mantegridLineas._InsertarConIntro = true;
            this.mantegridLineas._ManteTRel = null;
            this.mantegridLineas._MostrarBrowMante = false;
            this.mantegridLineas._PrintTitle = null;
            this.mantegridLineas._ReadOnly = false;
            this.mantegridLineas._RecuadroVisible = true;
            this.mantegridLineas._Tactil = false;
            this.mantegridLineas._Texto_Borrar_Registro = "";
            this.mantegridLineas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mantegridLineas.Location = new System.Drawing.Point(5, 29);
            this.mantegridLineas.Name = "mantegridLineas";
            this.mantegridLineas.Size = new System.Drawing.Size(1090, 342);
            this.mantegridLineas.TabIndex = 34;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(1098, 22);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Seleccione una plantilla para capturarla en el documento";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(7, 15);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(1098, 22);
            this.ewPanelTitulo1.TabIndex = 29;
            // 
            // frmPlantillasDocumentos
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1134, 736);
            this.Controls.Add(this.ewPanelTitulo1);
            this.Controls.Add(this.scDatos);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimizeBox = true;
            this.Name = "frmPlantillasDocumentos";
            this.Text = "Plantillas de documentos de venta";
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.scDatos, 0);
            this.Controls.SetChildIndex(this.ewPanelTitulo1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.scDatos.Panel1.ResumeLayout(false);
            this.scDatos.Panel2.ResumeLayout(false);
            this.scDatos.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scDatos)).EndInit();
            this.scDatos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).EndInit();
            this.ewPanelTitulo2.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewbutton btVerPlantilla;
        private System.Windows.Forms.SplitContainer scDatos;
        private brinoria.objetos.ewlabel lbDetalle;
        private brinoria.objetos.ewgrid ewgridDatos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.UserControls.Mantegrid mantegridLineas;
    }
}
