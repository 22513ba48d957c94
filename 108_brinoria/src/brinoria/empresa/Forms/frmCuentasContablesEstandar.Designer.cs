namespace brinoria.empresa.Forms
{
    partial class frmCuentasContablesEstandar
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Código generado por el Diseñador de Windows Forms

        private brinoria.objetos.ewgrid ewCuentasEstandar;
        private brinoria.objetos.ewtextbox txtBuscador;
        private brinoria.objetos.ewlabel ewlabelBuscar;
        private System.Windows.Forms.DataGridViewTextBoxColumn cCodCom;
        private System.Windows.Forms.DataGridViewTextBoxColumn cTituloCuenta;
        private System.Windows.Forms.DataGridViewTextBoxColumn cCuenta;
        private botones.btBrowCuenta btBrowCuenta;
        private botones.btManteCuentas btManteCuentas;


        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCuentasContablesEstandar));
            this.txtBuscador = new brinoria.objetos.ewtextbox();
            this.ewlabelBuscar = new brinoria.objetos.ewlabel();
            this.ewCuentasEstandar = new brinoria.objetos.ewgrid();
            this.cCodCom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cTituloCuenta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cCuenta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btBrowCuenta = new brinoria.botones.btBrowCuenta();
            this.btManteCuentas = new brinoria.botones.btManteCuentas();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewCuentasEstandar)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(526, 530);
            this.btDocCancelar1.TabIndex = 5;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btSalir1.Location = new System.Drawing.Point(182, 361);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(401, 530);
            this.btDocAceptar1.TabIndex = 4;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // txtBuscador
            // 
            this.txtBuscador._CanChangeStyle = false;
            this.txtBuscador._NoMostrarTecladoTactil = false;
            this.txtBuscador._PasswordChar = '\0';
            this.txtBuscador._SoloNumeros = false;
            this.txtBuscador._Tactil_Teclat_Numeric = false;
            this.txtBuscador._Tooltip = "";
            this.txtBuscador.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtBuscador.Location = new System.Drawing.Point(62, 19);
            this.txtBuscador.Name = "txtBuscador";
            this.txtBuscador.Size = new System.Drawing.Size(524, 22);
            this.txtBuscador.TabIndex = 1;
            this.txtBuscador.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBuscador_KeyUp);
            // 
            // ewlabelBuscar
            // 
            this.ewlabelBuscar.AutoSize = true;
            this.ewlabelBuscar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelBuscar.Location = new System.Drawing.Point(9, 22);
            this.ewlabelBuscar.Name = "ewlabelBuscar";
            this.ewlabelBuscar.Size = new System.Drawing.Size(49, 16);
            this.ewlabelBuscar.TabIndex = 0;
            this.ewlabelBuscar.Text = "Buscar";
            // 
            // ewCuentasEstandar
            // 
            this.ewCuentasEstandar._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewCuentasEstandar.AllowUserToAddRows = false;
            this.ewCuentasEstandar.AllowUserToDeleteRows = false;
            this.ewCuentasEstandar.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ewCuentasEstandar.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewCuentasEstandar.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewCuentasEstandar.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cCodCom,
            this.cTituloCuenta,
            this.cCuenta});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewCuentasEstandar.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewCuentasEstandar.EnableHeadersVisualStyles = false;
            this.ewCuentasEstandar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewCuentasEstandar.Location = new System.Drawing.Point(13, 55);
            this.ewCuentasEstandar.Name = "ewCuentasEstandar";
            this.ewCuentasEstandar.RowHeadersVisible = false;
            this.ewCuentasEstandar.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewCuentasEstandar.Size = new System.Drawing.Size(632, 464);
            this.ewCuentasEstandar.StandardTab = true;
            this.ewCuentasEstandar.TabIndex = 1;
            this.ewCuentasEstandar.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewCuentasEstandar_CellValueChanged);
            this.ewCuentasEstandar.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.ewCuentasEstandar_DataBindingComplete);
            // 
            // cCodCom
            // 
            this.cCodCom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.cCodCom.DataPropertyName = "_CodigoCodcom";
            this.cCodCom.HeaderText = "CodigoCodcom";
            this.cCodCom.Name = "cCodCom";
            this.cCodCom.ReadOnly = true;
            this.cCodCom.Visible = false;
            // 
            // cTituloCuenta
            // 
            this.cTituloCuenta.DataPropertyName = "_TituloCuenta";
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cTituloCuenta.DefaultCellStyle = dataGridViewCellStyle2;
            this.cTituloCuenta.HeaderText = "Nombre Cuenta";
            this.cTituloCuenta.Name = "cTituloCuenta";
            this.cTituloCuenta.ReadOnly = true;
            // 
            // cCuenta
            // 
            this.cCuenta.DataPropertyName = "_Cuenta";
            this.cCuenta.HeaderText = "Cuenta";
            this.cCuenta.Name = "cCuenta";
            // 
            // btBrowCuenta
            // 
            this.btBrowCuenta._Campo_Imagen = "";
            this.btBrowCuenta._Campo_Predet = "NOMBRE";
            this.btBrowCuenta._Campos = "codigo,nombre,cif";
            this.btBrowCuenta._Campos_No_Visibles = null;
            this.btBrowCuenta._Clave = "CODIGO";
            this.btBrowCuenta._Codigo = "";
            this.btBrowCuenta._Codigo_List = null;
            this.btBrowCuenta._CodigosDiccionario = null;
            this.btBrowCuenta._Condicion = "";
            this.btBrowCuenta._ConsultaPersonalizada = "";
            this.btBrowCuenta._DataBase = "GESTION";
            this.btBrowCuenta._DatatablePersonalizado = null;
            this.btBrowCuenta._GroupBy = null;
            this.btBrowCuenta._Seleccion_Multiple = false;
            this.btBrowCuenta._Tabla = "CUENTAS";
            this.btBrowCuenta._Titulo = "Listado de cuentas";
            this.btBrowCuenta._Titulos_Campos = "Código,Nombre,CIF";
            this.btBrowCuenta._Tooltip = "";
            this.btBrowCuenta._ValoresPreseleccionados = ((System.Collections.Generic.List<string>)(resources.GetObject("btBrowCuenta._ValoresPreseleccionados")));
            this.btBrowCuenta.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btBrowCuenta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBrowCuenta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btBrowCuenta.Image = ((System.Drawing.Image)(resources.GetObject("btBrowCuenta.Image")));
            this.btBrowCuenta.Location = new System.Drawing.Point(596, 17);
            this.btBrowCuenta.Name = "btBrowCuenta";
            this.btBrowCuenta.NombreMantenimiento = "CUENTAS";
            this.btBrowCuenta.Size = new System.Drawing.Size(25, 25);
            this.btBrowCuenta.TabIndex = 2;
            this.btBrowCuenta.UseVisualStyleBackColor = true;
            this.btBrowCuenta._Click_After += new brinoria.botones.btBrowser._Click_After_Handler(this.btBrowCuenta__Click_After);
            // 
            // btManteCuentas
            // 
            this.btManteCuentas._Codigo = "";
            this.btManteCuentas._Form = "Cuentas";
            this.btManteCuentas._NombreManteNet = "CUENTAS";
            this.btManteCuentas._Tooltip = "";
            this.btManteCuentas.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btManteCuentas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btManteCuentas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btManteCuentas.Image = ((System.Drawing.Image)(resources.GetObject("btManteCuentas.Image")));
            this.btManteCuentas.Location = new System.Drawing.Point(621, 17);
            this.btManteCuentas.Name = "btManteCuentas";
            this.btManteCuentas.Size = new System.Drawing.Size(25, 25);
            this.btManteCuentas.TabIndex = 3;
            this.btManteCuentas.UseVisualStyleBackColor = true;
            this.btManteCuentas._Click_Before += new brinoria.botones.btMante._Click_Before_Handler(this.btManteCuentas__Click_Before);
            // 
            // frmCuentasContablesEstandar
            // 
            this._MostrarCrearAccesoDirecto = false;
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(657, 581);
            this.Controls.Add(this.ewCuentasEstandar);
            this.Controls.Add(this.txtBuscador);
            this.Controls.Add(this.ewlabelBuscar);
            this.Controls.Add(this.btManteCuentas);
            this.Controls.Add(this.btBrowCuenta);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmCuentasContablesEstandar";
            this.Text = "Mantenimiento de cuentas estándar";
            this.Shown += new System.EventHandler(this.frmCuentasContables_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btBrowCuenta, 0);
            this.Controls.SetChildIndex(this.btManteCuentas, 0);
            this.Controls.SetChildIndex(this.ewlabelBuscar, 0);
            this.Controls.SetChildIndex(this.txtBuscador, 0);
            this.Controls.SetChildIndex(this.ewCuentasEstandar, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewCuentasEstandar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
