namespace CallaBex.S50.Fabricacion.Visual.UserControls
{
    partial class AlbaranProduccionBrowserExtension
    {
        private bool conPartes = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_PCostes"));
        private bool _llUtilizarPrevistas = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_uni_previs"));
        private bool _llPeso = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_Peso"));
        private bool _llColor = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_color"));

        /// <summary>Máscaras para los campos de pesos.</summary>
        private brinoria.ewbase.ewMascara mascaraPeso = new brinoria.ewbase.ewMascara(brinoria.global.EW_GLOBAL._GetMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso).ToString());
        private brinoria.ewbase.ewMascara mascaraUnidades = new brinoria.ewbase.ewMascara(brinoria.global.EW_GLOBAL._GetMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_granunidades).ToString());
        private brinoria.ewbase.ewMascara mascaraCoste = new brinoria.ewbase.ewMascara(brinoria.global.EW_GLOBAL._GetMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_precioven).ToString());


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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewlabelAlmacenNombre = new brinoria.objetos.ewlabel();
            this.ewlabelAlmacenCodigo = new brinoria.objetos.ewlabel();
            this.lblAlmacenCodigo = new brinoria.objetos.ewlabel();
            this.lblAlmacenNombre = new brinoria.objetos.ewlabel();
            this.ewRecuadroTotalCostes = new brinoria.objetos.ewRecuadro();
            this.ewlabelComponentes = new brinoria.objetos.ewlabel();
            this.lblFactura = new brinoria.objetos.ewlabel();
            this.ewRecuadroAlmacen = new brinoria.objetos.ewRecuadro();
            this.ewRecuadroObservaciones = new brinoria.objetos.ewRecuadro();
            this.ewlabelTotal = new brinoria.objetos.ewlabel();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.ewlabelEstructura = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewlabelPartesDeCostes = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewtabcontrol1 = new brinoria.objetos.ewtabcontrol();
            this.tpComponentes = new System.Windows.Forms.TabPage();
            this.ewgrid1 = new brinoria.objetos.ewgrid();
            this.articulo = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            this.definicion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.talla = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.color = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.almacen = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.previstas = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unidades = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.peso = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.coste = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fecha = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpInformacionAdicional = new System.Windows.Forms.TabPage();
            this.ewlabelObservaciones = new brinoria.objetos.ewlabel();
            this.ewRecuadroTotalCostes.SuspendLayout();
            this.ewRecuadroAlmacen.SuspendLayout();
            this.ewRecuadroObservaciones.SuspendLayout();
            this.ewtabcontrol1.SuspendLayout();
            this.tpComponentes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid1)).BeginInit();
            this.tpInformacionAdicional.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewlabelAlmacenNombre
            // 
            this.ewlabelAlmacenNombre.AutoSize = true;
            this.ewlabelAlmacenNombre.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelAlmacenNombre.Location = new System.Drawing.Point(66, 41);
            this.ewlabelAlmacenNombre.Name = "ewlabelAlmacenNombre";
            this.ewlabelAlmacenNombre.Size = new System.Drawing.Size(98, 15);
            this.ewlabelAlmacenNombre.TabIndex = 4;
            this.ewlabelAlmacenNombre.Text = "AlmacenNombre";
            // 
            // ewlabelAlmacenCodigo
            // 
            this.ewlabelAlmacenCodigo.AutoSize = true;
            this.ewlabelAlmacenCodigo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelAlmacenCodigo.Location = new System.Drawing.Point(66, 20);
            this.ewlabelAlmacenCodigo.Name = "ewlabelAlmacenCodigo";
            this.ewlabelAlmacenCodigo.Size = new System.Drawing.Size(93, 15);
            this.ewlabelAlmacenCodigo.TabIndex = 3;
            this.ewlabelAlmacenCodigo.Text = "AlmacenCodigo";
            // 
            // lblAlmacenCodigo
            // 
            this.lblAlmacenCodigo.AutoSize = true;
            this.lblAlmacenCodigo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblAlmacenCodigo.Location = new System.Drawing.Point(6, 20);
            this.lblAlmacenCodigo.Name = "lblAlmacenCodigo";
            this.lblAlmacenCodigo.Size = new System.Drawing.Size(49, 15);
            this.lblAlmacenCodigo.TabIndex = 0;
            this.lblAlmacenCodigo.Text = "Código:";
            // 
            // lblAlmacenNombre
            // 
            this.lblAlmacenNombre.AutoSize = true;
            this.lblAlmacenNombre.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblAlmacenNombre.Location = new System.Drawing.Point(6, 41);
            this.lblAlmacenNombre.Name = "lblAlmacenNombre";
            this.lblAlmacenNombre.Size = new System.Drawing.Size(54, 15);
            this.lblAlmacenNombre.TabIndex = 1;
            this.lblAlmacenNombre.Text = "Nombre:";
            // 
            // ewRecuadroTotalCostes
            // 
            this.ewRecuadroTotalCostes.Controls.Add(this.ewlabelTotal);
            this.ewRecuadroTotalCostes.Controls.Add(this.ewlabel6);
            this.ewRecuadroTotalCostes.Controls.Add(this.ewlabelEstructura);
            this.ewRecuadroTotalCostes.Controls.Add(this.ewlabel4);
            this.ewRecuadroTotalCostes.Controls.Add(this.ewlabelPartesDeCostes);
            this.ewRecuadroTotalCostes.Controls.Add(this.ewlabel2);
            this.ewRecuadroTotalCostes.Controls.Add(this.ewlabelComponentes);
            this.ewRecuadroTotalCostes.Controls.Add(this.lblFactura);
            this.ewRecuadroTotalCostes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadroTotalCostes.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadroTotalCostes.Location = new System.Drawing.Point(599, 6);
            this.ewRecuadroTotalCostes.Name = "ewRecuadroTotalCostes";
            this.ewRecuadroTotalCostes.Size = new System.Drawing.Size(309, 97);
            this.ewRecuadroTotalCostes.TabIndex = 7;
            this.ewRecuadroTotalCostes.TabStop = false;
            this.ewRecuadroTotalCostes.Text = "Total costes";
            // 
            // ewlabelComponentes
            // 
            this.ewlabelComponentes.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelComponentes.Location = new System.Drawing.Point(204, 20);
            this.ewlabelComponentes.Name = "ewlabelComponentes";
            this.ewlabelComponentes.Size = new System.Drawing.Size(77, 15);
            this.ewlabelComponentes.TabIndex = 2;
            this.ewlabelComponentes.Text = "0.00";
            this.ewlabelComponentes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFactura
            // 
            this.lblFactura.AutoSize = true;
            this.lblFactura.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblFactura.Location = new System.Drawing.Point(105, 20);
            this.lblFactura.Name = "lblFactura";
            this.lblFactura.Size = new System.Drawing.Size(85, 15);
            this.lblFactura.TabIndex = 1;
            this.lblFactura.Text = "Componentes:";
            // 
            // ewRecuadroAlmacen
            // 
            this.ewRecuadroAlmacen.Controls.Add(this.ewlabelAlmacenNombre);
            this.ewRecuadroAlmacen.Controls.Add(this.ewlabelAlmacenCodigo);
            this.ewRecuadroAlmacen.Controls.Add(this.lblAlmacenNombre);
            this.ewRecuadroAlmacen.Controls.Add(this.lblAlmacenCodigo);
            this.ewRecuadroAlmacen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadroAlmacen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadroAlmacen.Location = new System.Drawing.Point(6, 6);
            this.ewRecuadroAlmacen.Name = "ewRecuadroAlmacen";
            this.ewRecuadroAlmacen.Size = new System.Drawing.Size(282, 97);
            this.ewRecuadroAlmacen.TabIndex = 4;
            this.ewRecuadroAlmacen.TabStop = false;
            this.ewRecuadroAlmacen.Text = "Almacén";
            // 
            // ewRecuadroObservaciones
            // 
            this.ewRecuadroObservaciones.Controls.Add(this.ewlabelObservaciones);
            this.ewRecuadroObservaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadroObservaciones.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadroObservaciones.Location = new System.Drawing.Point(294, 6);
            this.ewRecuadroObservaciones.Name = "ewRecuadroObservaciones";
            this.ewRecuadroObservaciones.Size = new System.Drawing.Size(299, 97);
            this.ewRecuadroObservaciones.TabIndex = 5;
            this.ewRecuadroObservaciones.TabStop = false;
            this.ewRecuadroObservaciones.Text = "Observaciones";
            // 
            // ewlabelTotal
            // 
            this.ewlabelTotal.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.ewlabelTotal.Location = new System.Drawing.Point(204, 71);
            this.ewlabelTotal.Name = "ewlabelTotal";
            this.ewlabelTotal.Size = new System.Drawing.Size(77, 15);
            this.ewlabelTotal.TabIndex = 8;
            this.ewlabelTotal.Text = "0.00";
            this.ewlabelTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewlabel6
            // 
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.ewlabel6.Location = new System.Drawing.Point(105, 71);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(37, 15);
            this.ewlabel6.TabIndex = 7;
            this.ewlabel6.Text = "Total:";
            // 
            // ewlabelEstructura
            // 
            this.ewlabelEstructura.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelEstructura.Location = new System.Drawing.Point(204, 54);
            this.ewlabelEstructura.Name = "ewlabelEstructura";
            this.ewlabelEstructura.Size = new System.Drawing.Size(77, 15);
            this.ewlabelEstructura.TabIndex = 6;
            this.ewlabelEstructura.Text = "0.00";
            this.ewlabelEstructura.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabel4.Location = new System.Drawing.Point(105, 54);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(63, 15);
            this.ewlabel4.TabIndex = 5;
            this.ewlabel4.Text = "Estructura:";
            // 
            // ewlabelPartesDeCostes
            // 
            this.ewlabelPartesDeCostes.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelPartesDeCostes.Location = new System.Drawing.Point(204, 37);
            this.ewlabelPartesDeCostes.Name = "ewlabelPartesDeCostes";
            this.ewlabelPartesDeCostes.Size = new System.Drawing.Size(77, 15);
            this.ewlabelPartesDeCostes.TabIndex = 4;
            this.ewlabelPartesDeCostes.Text = "0.00";
            this.ewlabelPartesDeCostes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabel2.Location = new System.Drawing.Point(105, 37);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(94, 15);
            this.ewlabel2.TabIndex = 3;
            this.ewlabel2.Text = "Partes de costes:";
            // 
            // ewtabcontrol1
            // 
            this.ewtabcontrol1._NavegacionTeclasEspeciales = false;
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabcontrol1.Controls.Add(this.tpComponentes);
            this.ewtabcontrol1.Controls.Add(this.tpInformacionAdicional);
            this.ewtabcontrol1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabcontrol1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabcontrol1.Location = new System.Drawing.Point(0, 0);
            this.ewtabcontrol1.Name = "ewtabcontrol1";
            this.ewtabcontrol1.SelectedIndex = 0;
            this.ewtabcontrol1.Size = new System.Drawing.Size(912, 179);
            this.ewtabcontrol1.TabIndex = 8;
            // 
            // tpComponentes
            // 
            this.tpComponentes.BackColor = System.Drawing.SystemColors.Control;
            this.tpComponentes.Controls.Add(this.ewgrid1);
            this.tpComponentes.Location = new System.Drawing.Point(4, 25);
            this.tpComponentes.Name = "tpComponentes";
            this.tpComponentes.Padding = new System.Windows.Forms.Padding(3);
            this.tpComponentes.Size = new System.Drawing.Size(904, 150);
            this.tpComponentes.TabIndex = 0;
            this.tpComponentes.Text = "Componentes";
            // 
            // ewgrid1
            // 
            this.ewgrid1._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgrid1.AllowUserToAddRows = false;
            this.ewgrid1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgrid1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ewgrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewgrid1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.articulo,
            this.definicion,
            this.talla,
            this.color,
            this.almacen,
            this.stock,
            this.previstas,
            this.unidades,
            this.peso,
            this.coste,
            this.fecha});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgrid1.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgrid1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.ewgrid1.EnableHeadersVisualStyles = false;
            this.ewgrid1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgrid1.Location = new System.Drawing.Point(3, 3);
            this.ewgrid1.Name = "ewgrid1";
            this.ewgrid1.RowHeadersVisible = false;
            this.ewgrid1.Size = new System.Drawing.Size(898, 144);
            this.ewgrid1.TabIndex = 0;
            // 
            // articulo
            // 
            this.articulo._ColumnHeaderImage = null;
            this.articulo._ColumnHeaderImageAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.articulo._NoMover = false;
            this.articulo._NoParar = false;
            this.articulo._ShowGlifoOrder = System.Windows.Forms.SortOrder.None;
            this.articulo.HeaderText = "Artículo";
            this.articulo.Name = "articulo";
            this.articulo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // definicion
            // 
            this.definicion.HeaderText = "Definición";
            this.definicion.Name = "definicion";
            // 
            // talla
            // 
            this.talla.HeaderText = "Talla";
            this.talla.Name = "talla";
            // 
            // color
            // 
            this.color.HeaderText = "Color";
            this.color.Name = "color";
            // 
            // almacen
            // 
            this.almacen.HeaderText = "Almacén";
            this.almacen.Name = "almacen";
            // 
            // stock
            // 
            this.stock.HeaderText = "Stock";
            this.stock.Name = "stock";
            // 
            // previstas
            // 
            this.previstas.HeaderText = "Previstas";
            this.previstas.Name = "previstas";
            // 
            // unidades
            // 
            this.unidades.HeaderText = "Unidades";
            this.unidades.Name = "unidades";
            // 
            // peso
            // 
            this.peso.HeaderText = "Peso";
            this.peso.Name = "peso";
            // 
            // coste
            // 
            this.coste.HeaderText = "Coste";
            this.coste.Name = "coste";
            // 
            // fecha
            // 
            this.fecha.HeaderText = "Fecha";
            this.fecha.Name = "fecha";
            this.fecha.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // tpInformacionAdicional
            // 
            this.tpInformacionAdicional.BackColor = System.Drawing.SystemColors.Control;
            this.tpInformacionAdicional.Controls.Add(this.ewRecuadroAlmacen);
            this.tpInformacionAdicional.Controls.Add(this.ewRecuadroTotalCostes);
            this.tpInformacionAdicional.Controls.Add(this.ewRecuadroObservaciones);
            this.tpInformacionAdicional.Location = new System.Drawing.Point(4, 25);
            this.tpInformacionAdicional.Name = "tpInformacionAdicional";
            this.tpInformacionAdicional.Padding = new System.Windows.Forms.Padding(3);
            this.tpInformacionAdicional.Size = new System.Drawing.Size(904, 150);
            this.tpInformacionAdicional.TabIndex = 1;
            this.tpInformacionAdicional.Text = "Datos adicionales";
            // 
            // ewlabelObservaciones
            // 
            this.ewlabelObservaciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabelObservaciones.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelObservaciones.Location = new System.Drawing.Point(3, 20);
            this.ewlabelObservaciones.Name = "ewlabelObservaciones";
            this.ewlabelObservaciones.Size = new System.Drawing.Size(293, 74);
            this.ewlabelObservaciones.TabIndex = 3;
            // 
            // AlbaranProduccionBrowserExtension
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtabcontrol1);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Name = "AlbaranProduccionBrowserExtension";
            this.Size = new System.Drawing.Size(912, 179);
            this.Resize += new System.EventHandler(this.AlbaranCompraBrowserExtension_Resize);
            this.ewRecuadroTotalCostes.ResumeLayout(false);
            this.ewRecuadroTotalCostes.PerformLayout();
            this.ewRecuadroAlmacen.ResumeLayout(false);
            this.ewRecuadroAlmacen.PerformLayout();
            this.ewRecuadroObservaciones.ResumeLayout(false);
            this.ewtabcontrol1.ResumeLayout(false);
            this.tpComponentes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid1)).EndInit();
            this.tpInformacionAdicional.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewlabel ewlabelAlmacenNombre;
        private brinoria.objetos.ewlabel ewlabelAlmacenCodigo;
        private brinoria.objetos.ewlabel lblAlmacenCodigo;
        private brinoria.objetos.ewlabel lblAlmacenNombre;
        private brinoria.objetos.ewRecuadro ewRecuadroTotalCostes;
        private brinoria.objetos.ewlabel ewlabelComponentes;
        private brinoria.objetos.ewlabel lblFactura;
        private brinoria.objetos.ewRecuadro ewRecuadroAlmacen;
        private brinoria.objetos.ewRecuadro ewRecuadroObservaciones;
        private brinoria.objetos.ewlabel ewlabelTotal;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.ewlabel ewlabelEstructura;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewlabel ewlabelPartesDeCostes;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewtabcontrol ewtabcontrol1;
        private System.Windows.Forms.TabPage tpComponentes;
        private System.Windows.Forms.TabPage tpInformacionAdicional;
        private brinoria.objetos.ewlabel ewlabelObservaciones;
        private brinoria.objetos.ewgrid ewgrid1;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn articulo;
        private System.Windows.Forms.DataGridViewTextBoxColumn definicion;
        private System.Windows.Forms.DataGridViewTextBoxColumn talla;
        private System.Windows.Forms.DataGridViewTextBoxColumn color;
        private System.Windows.Forms.DataGridViewTextBoxColumn almacen;
        private System.Windows.Forms.DataGridViewTextBoxColumn stock;
        private System.Windows.Forms.DataGridViewTextBoxColumn previstas;
        private System.Windows.Forms.DataGridViewTextBoxColumn unidades;
        private System.Windows.Forms.DataGridViewTextBoxColumn peso;
        private System.Windows.Forms.DataGridViewTextBoxColumn coste;
        private System.Windows.Forms.DataGridViewTextBoxColumn fecha;
    }
}
