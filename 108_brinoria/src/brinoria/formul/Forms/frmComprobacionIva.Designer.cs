using brinoria.objetos.UserControls;
namespace brinoria.formul.Forms
{
    partial class frmComprobacionIva
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewgrid ewgridArticulos;
        private brinoria.objetos.ewlabel ewlblTiposIva;
        private brinoria.botones.btBrowser btBrowserIvaOpc;
        private brinoria.botones.btMante btManteIvaOpc;        
        private System.Windows.Forms.ToolTip toolTip1;
        private ewPanelTitulo ewTitulo;
        private brinoria.botones.Clases.btAsistenteTipoIVA btAsistenteTipoIVA1;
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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmComprobacionIva));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewgridArticulos = new brinoria.objetos.ewgrid();
            this.ewlblTiposIva = new brinoria.objetos.ewlabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btManteIvaOpc = new brinoria.botones.btMante();
            this.btBrowserIvaOpc = new brinoria.botones.btBrowser();
            this.ewTitulo = new ewPanelTitulo();
            this.btAsistenteTipoIVA1 = new brinoria.botones.Clases.btAsistenteTipoIVA();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridArticulos)).BeginInit();
            this.ewTitulo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(597, 332);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(182, 220);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(473, 331);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewgridArticulos
            // 
            this.ewgridArticulos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridArticulos._FiltrarPorColumna = false;
            this.ewgridArticulos.AllowUserToAddRows = false;
            this.ewgridArticulos.AllowUserToDeleteRows = false;
            this.ewgridArticulos.AllowUserToResizeRows = false;
            this.ewgridArticulos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridArticulos.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridArticulos.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridArticulos.EnableHeadersVisualStyles = false;
            this.ewgridArticulos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridArticulos.Location = new System.Drawing.Point(14, 41);
            this.ewgridArticulos.Name = "ewgridArticulos";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ewgridArticulos.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.ewgridArticulos.RowHeadersVisible = false;
            this.ewgridArticulos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.ewgridArticulos.Size = new System.Drawing.Size(701, 270);
            this.ewgridArticulos.TabIndex = 1;
            // 
            // ewlblTiposIva
            // 
            this.ewlblTiposIva.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlblTiposIva.AutoSize = true;
            this.ewlblTiposIva.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblTiposIva.Location = new System.Drawing.Point(11, 342);
            this.ewlblTiposIva.Name = "ewlblTiposIva";
            this.ewlblTiposIva.Size = new System.Drawing.Size(61, 16);
            this.ewlblTiposIva.TabIndex = 12;
            this.ewlblTiposIva.Text = "Tipos de ";
            // 
            // btManteIvaOpc
            // 
            this.btManteIvaOpc._Codigo = null;
            this.btManteIvaOpc._CrearNuevoCodigo = false;
            this.btManteIvaOpc._Form = "TIPO_IVA";
            this.btManteIvaOpc._NombreManteNet = "TIPO_IVA";
            this.btManteIvaOpc._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btManteIvaOpc._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btManteIvaOpc._ShowDialog = false;
            this.btManteIvaOpc._Tooltip = "";
            this.btManteIvaOpc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btManteIvaOpc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btManteIvaOpc.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btManteIvaOpc.Image = ((System.Drawing.Image)(resources.GetObject("btManteIvaOpc.Image")));
            this.btManteIvaOpc.Location = new System.Drawing.Point(134, 338);
            this.btManteIvaOpc.Name = "btManteIvaOpc";
            this.btManteIvaOpc.Size = new System.Drawing.Size(25, 25);
            this.btManteIvaOpc.TabIndex = 14;
            this.toolTip1.SetToolTip(this.btManteIvaOpc, "Mantenimiento de tipos de IVA");
            this.btManteIvaOpc.UseVisualStyleBackColor = true;
            this.btManteIvaOpc._Click_Before += new brinoria.botones.btMante._Click_Before_Handler(this.btManteIvaOpc__Click_Before);
            // 
            // btBrowserIvaOpc
            // 
            this.btBrowserIvaOpc._Alias = "";
            this.btBrowserIvaOpc._Campo_Imagen = "";
            this.btBrowserIvaOpc._Campo_Predet = "Nombre";
            this.btBrowserIvaOpc._Campos = "Codigo,Nombre";
            this.btBrowserIvaOpc._Campos_No_Visibles = null;
            this.btBrowserIvaOpc._Clave = "Codigo";
            this.btBrowserIvaOpc._Codigo = null;
            this.btBrowserIvaOpc._Codigo_List = null;
            this.btBrowserIvaOpc._CodigosDiccionario = null;
            this.btBrowserIvaOpc._Condicion = null;
            this.btBrowserIvaOpc._ConsultaPersonalizada = "";
            this.btBrowserIvaOpc._DataBase = "GESTION";
            this.btBrowserIvaOpc._DatatablePersonalizado = null;
            this.btBrowserIvaOpc._Documento = null;
            this.btBrowserIvaOpc._GroupBy = null;
            this.btBrowserIvaOpc._OrderBy = null;
            this.btBrowserIvaOpc._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBrowserIvaOpc._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBrowserIvaOpc._Seleccion_Multiple = false;
            this.btBrowserIvaOpc._Tabla = "TIPO_IVA";
            this.btBrowserIvaOpc._Titulo = "Listado de Tipos de IVA";
            this.btBrowserIvaOpc._Titulos_Campos = "Código,Nombre";
            this.btBrowserIvaOpc._Tooltip = "";
            this.btBrowserIvaOpc._ValoresPreseleccionados = ((System.Collections.Generic.List<string>)(resources.GetObject("btBrowserIvaOpc._ValoresPreseleccionados")));
            this.btBrowserIvaOpc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btBrowserIvaOpc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBrowserIvaOpc.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btBrowserIvaOpc.Image = ((System.Drawing.Image)(resources.GetObject("btBrowserIvaOpc.Image")));
            this.btBrowserIvaOpc.Location = new System.Drawing.Point(108, 338);
            this.btBrowserIvaOpc.Name = "btBrowserIvaOpc";
            this.btBrowserIvaOpc.NombreMantenimiento = "";
            this.btBrowserIvaOpc.Size = new System.Drawing.Size(25, 25);
            this.btBrowserIvaOpc.TabIndex = 13;
            this.toolTip1.SetToolTip(this.btBrowserIvaOpc, "Listado de Tipos de IVA");
            this.btBrowserIvaOpc.UseVisualStyleBackColor = true;
            this.btBrowserIvaOpc._Click_After += new brinoria.botones.btBrowser._Click_After_Handler(this.btBrowser1__Click_After);
            // 
            // ewTitulo
            // 
            this.ewTitulo._Panel.AllowDrop = true;
            this.ewTitulo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTitulo._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTitulo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewTitulo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewTitulo._Panel.Name = "_Panel";
            this.ewTitulo._Panel.Size = new System.Drawing.Size(703, 24);
            this.ewTitulo._Panel.TabIndex = 1;
            this.ewTitulo._Titulo = "Compruebe los artículos que desea cambiar el tipo de ";
            this.ewTitulo.AllowDrop = true;
            this.ewTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewTitulo.BackColor = System.Drawing.SystemColors.Control;
            this.ewTitulo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewTitulo.Location = new System.Drawing.Point(14, 9);
            this.ewTitulo.Margin = new System.Windows.Forms.Padding(0);
            this.ewTitulo.Name = "ewTitulo";
            this.ewTitulo.Size = new System.Drawing.Size(703, 24);
            this.ewTitulo.TabIndex = 15;
            // 
            // btAsistenteTipoIVA1
            // 
            this.btAsistenteTipoIVA1._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btAsistenteTipoIVA1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btAsistenteTipoIVA1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btAsistenteTipoIVA1._Tooltip = "Asistente tipo de ";
            this.btAsistenteTipoIVA1.BackColor = System.Drawing.Color.Transparent;
            this.btAsistenteTipoIVA1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAsistenteTipoIVA1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btAsistenteTipoIVA1.Image = ((System.Drawing.Image)(resources.GetObject("btAsistenteTipoIVA1.Image")));
            this.btAsistenteTipoIVA1.Location = new System.Drawing.Point(160, 338);
            this.btAsistenteTipoIVA1.Margin = new System.Windows.Forms.Padding(0);
            this.btAsistenteTipoIVA1.Name = "btAsistenteTipoIVA1";
            this.btAsistenteTipoIVA1.Size = new System.Drawing.Size(25, 25);
            this.btAsistenteTipoIVA1.TabIndex = 19;
            this.btAsistenteTipoIVA1.UseVisualStyleBackColor = false;
            this.btAsistenteTipoIVA1._Click_After += new brinoria.botones.Clases.btAsistenteTipoIVA._Click_After_Handler(this.btAsistenteTipoIVA1__Click_After);
            // 
            // _MostrarAccesoFavoritos
            // 
            this._MostrarAccesoFavoritos = false;
            // 
            // _MostrarCrearAccesoDirecto
            // 
            this._MostrarCrearAccesoDirecto = false;
            // 
            // _Pantalla
            // 
            this._Pantalla = "IVATICK";
            // 
            // frmComprobacionIva
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(727, 385);
            this.Controls.Add(this.btAsistenteTipoIVA1);
            this.Controls.Add(this.ewgridArticulos);
            this.Controls.Add(this.ewTitulo);
            this.Controls.Add(this.btManteIvaOpc);
            this.Controls.Add(this.btBrowserIvaOpc);
            this.Controls.Add(this.ewlblTiposIva);
            this.Name = "frmComprobacionIva";
            this.Text = "Comprobación de IVA";
            this.Load += new System.EventHandler(this.frmComprobacionIva_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewlblTiposIva, 0);
            this.Controls.SetChildIndex(this.btBrowserIvaOpc, 0);
            this.Controls.SetChildIndex(this.btManteIvaOpc, 0);
            this.Controls.SetChildIndex(this.ewTitulo, 0);
            this.Controls.SetChildIndex(this.ewgridArticulos, 0);
            this.Controls.SetChildIndex(this.btAsistenteTipoIVA1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridArticulos)).EndInit();
            this.ewTitulo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
