namespace gardenix.fideliza.Visual.Forms
{
    partial class frmTraspasoPuntosEjercicio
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewRecuadro1 = new brinoria.objetos.ewRecuadro();
            this.ewgridAlbaranes = new brinoria.objetos.ewgrid();
            this.ewcheckSelAll = new brinoria.objetos.ewcheckbox();
            this.colSel = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn();
            this.colNumero = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            this.colLetra = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            this.colFecha = new brinoria.objetos.UserControls.Mantegrid.CalendarColumn();
            this.colCliente = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            this.colDivisa = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            this.colImporte = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            this.colImporteDivisa = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            this.colTarjeta = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewRecuadro1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridAlbaranes)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(571, 470);
            this.btDocCancelar1.Text = "&Cerrar";
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(592, 470);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(446, 470);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            this.btDocAceptar1.Text = "&Traspasar";
            // 
            // ewlabel1
            // 
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(9, 12);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(679, 39);
            this.ewlabel1.TabIndex = 3;
            this.ewlabel1.Text = "Seleccione aquellos albaranes de venta con puntos acumulados que se han traspasado" +
    " de un ejercicio a otro y que desee traspasar los puntos de la web de fidelizaci" +
    "ón.";
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Controls.Add(this.ewgridAlbaranes);
            this.ewRecuadro1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRecuadro1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro1.Location = new System.Drawing.Point(9, 54);
            this.ewRecuadro1.Name = "ewRecuadro1";
            this.ewRecuadro1.Size = new System.Drawing.Size(679, 410);
            this.ewRecuadro1.TabIndex = 4;
            this.ewRecuadro1.TabStop = false;
            this.ewRecuadro1.Text = "Puntos de albaranes de venta";
            // 
            // ewgridAlbaranes
            // 
            this.ewgridAlbaranes._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridAlbaranes.AllowUserToAddRows = false;
            this.ewgridAlbaranes.AllowUserToDeleteRows = false;
            this.ewgridAlbaranes.AllowUserToOrderColumns = true;
            this.ewgridAlbaranes.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridAlbaranes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewgridAlbaranes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSel,
            this.colNumero,
            this.colLetra,
            this.colFecha,
            this.colCliente,
            this.colDivisa,
            this.colImporte,
            this.colImporteDivisa,
            this.colTarjeta});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridAlbaranes.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridAlbaranes.EnableHeadersVisualStyles = false;
            this.ewgridAlbaranes.Location = new System.Drawing.Point(6, 21);
            this.ewgridAlbaranes.Name = "ewgridAlbaranes";
            this.ewgridAlbaranes.RowHeadersVisible = false;
            this.ewgridAlbaranes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewgridAlbaranes.Size = new System.Drawing.Size(667, 383);
            this.ewgridAlbaranes.TabIndex = 0;
            // 
            // ewcheckSelAll
            // 
            this.ewcheckSelAll._GuardarEnSettings = false;
            this.ewcheckSelAll._OpcionConfiguracion = "";
            this.ewcheckSelAll.Appearance = System.Windows.Forms.Appearance.Button;
            this.ewcheckSelAll.AutoSize = true;
            this.ewcheckSelAll.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcheckSelAll.Location = new System.Drawing.Point(300, 479);
            this.ewcheckSelAll.Name = "ewcheckSelAll";
            this.ewcheckSelAll.Size = new System.Drawing.Size(122, 26);
            this.ewcheckSelAll.TabIndex = 4;
            this.ewcheckSelAll.Text = "Seleccionar todos";
            this.ewcheckSelAll.UseVisualStyleBackColor = true;
            this.ewcheckSelAll.CheckedChanged += new System.EventHandler(this.ewcheckSelAll_CheckedChanged);
            // 
            // colSel
            // 
            this.colSel._ColumnHeaderImage = null;
            this.colSel._NoParar = false;
            this.colSel.HeaderText = "Sel.";
            this.colSel.Name = "colSel";
            this.colSel.Width = 40;
            // 
            // colNumero
            // 
            this.colNumero._NoParar = false;
            this.colNumero.HeaderText = "Número";
            this.colNumero.Name = "colNumero";
            this.colNumero.ReadOnly = true;
            // 
            // colLetra
            // 
            this.colLetra._NoParar = false;
            this.colLetra.HeaderText = "Letra";
            this.colLetra.Name = "colLetra";
            this.colLetra.ReadOnly = true;
            this.colLetra.Width = 50;
            // 
            // colFecha
            // 
            this.colFecha._NoParar = false;
            this.colFecha.HeaderText = "Fecha";
            this.colFecha.Name = "colFecha";
            this.colFecha.ReadOnly = true;
            this.colFecha.Width = 80;
            // 
            // colCliente
            // 
            this.colCliente._NoParar = false;
            this.colCliente.HeaderText = "Cliente";
            this.colCliente.Name = "colCliente";
            this.colCliente.ReadOnly = true;
            // 
            // colDivisa
            // 
            this.colDivisa._NoParar = false;
            this.colDivisa.HeaderText = "Divisa";
            this.colDivisa.Name = "colDivisa";
            this.colDivisa.ReadOnly = true;
            this.colDivisa.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colDivisa.Width = 50;
            // 
            // colImporte
            // 
            this.colImporte._NoParar = false;
            this.colImporte.HeaderText = "Importe";
            this.colImporte.Name = "colImporte";
            this.colImporte.ReadOnly = true;
            this.colImporte.Width = 80;
            // 
            // colImporteDivisa
            // 
            this.colImporteDivisa._NoParar = false;
            this.colImporteDivisa.HeaderText = "Importe (Divisa)";
            this.colImporteDivisa.Name = "colImporteDivisa";
            this.colImporteDivisa.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colImporteDivisa.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colImporteDivisa.Width = 80;
            // 
            // colTarjeta
            // 
            this.colTarjeta._NoParar = false;
            this.colTarjeta.HeaderText = "Tarjeta";
            this.colTarjeta.Name = "colTarjeta";
            this.colTarjeta.ReadOnly = true;
            this.colTarjeta.Width = 140;
            // 
            // frmTraspasoPuntosEjercicio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 523);
            this.Controls.Add(this.ewcheckSelAll);
            this.Controls.Add(this.ewRecuadro1);
            this.Controls.Add(this.ewlabel1);
            this.Name = "frmTraspasoPuntosEjercicio";
            this.Text = "Traspaso de puntos de ejercicio";
            this.Load += new System.EventHandler(this.frmTraspasoPuntosEjercicio_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewlabel1, 0);
            this.Controls.SetChildIndex(this.ewRecuadro1, 0);
            this.Controls.SetChildIndex(this.ewcheckSelAll, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewRecuadro1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridAlbaranes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewRecuadro ewRecuadro1;
        private brinoria.objetos.ewgrid ewgridAlbaranes;
        private brinoria.objetos.ewcheckbox ewcheckSelAll;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn colSel;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn colNumero;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn colLetra;
        private brinoria.objetos.UserControls.Mantegrid.CalendarColumn colFecha;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn colCliente;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn colDivisa;
        private brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn colImporte;
        private brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn colImporteDivisa;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn colTarjeta;
    }
}
