/*
 * Shows a client's or supplier's delivery entries in a grid, lets the user tick them, and keeps a
 * total of the ticked amounts. The two constructors either load the entries from the code or reuse
 * a collection from the caller. Constructor then reads global masks and variables and uses the
 * code's first three characters to choose the client or supplier branch. OnLoad builds grid
 * columns that bind by name to the entry properties and hooks up the tick handlers, and OnShown
 * fills the read-only header fields. The selection lives in each entry's _Sel flag, which the
 * caller reads after the dialog closes.
 */
#pragma warning disable 1591

using System;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// The base FormDialog supplies btDocAceptar1, btDocCancelar1, btSalir1 and _oErrorProvider,
    /// which InitializeComponent configures here.
    /// </summary>
    public class frmSelEntregas : FormDialog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        #region CONSTRUCTORES

        /// <summary>
        /// Builds and loads its own entry collection for the code; in designer mode nothing is
        /// loaded and _Entregas stays null.
        /// </summary>
        public frmSelEntregas(string tcCodCliPro)
        {
            InitializeComponent();
            // Must run after InitializeComponent, because Constructor sets the title on
            // ewPanelTituloDatosCliPro, which only exists once the designer code has created it.
            Constructor(tcCodCliPro);

            if (!base.DesignMode)
            {
                this._Entregas = new brinoria.ewbase.EntregasFactura(tcCodCliPro);
                this._Entregas._Load();
            }
        }

        /// <summary>
        /// Uses the caller's collection as it is, without calling _Load, so ticks made in the grid
        /// land on objects the caller already holds.
        /// </summary>
        public frmSelEntregas(string tcCodCliPro, brinoria.ewbase.EntregasFactura loEntregas)
        {
            InitializeComponent();
            Constructor(tcCodCliPro);

            if (!base.DesignMode)
            {
                this._Entregas = loEntregas;
            }
        }

        /// <summary>
        /// Shared setup for both constructors. Substring(0, 3) throws ArgumentOutOfRangeException
        /// if the code or any of the three global variables is shorter than three characters.
        /// </summary>
        private void Constructor(string tcCodCliPro)
        {
            if (!base.DesignMode)
            {
                this._MostrarAccesoFavoritos = false;
                this._MostrarCrearAccesoDirecto = false;
                // This mask formats the total text box and both amount columns, and also sets
                // their decimals and range.
                this._oMascaraImpMonEmpresa = new brinoria.ewbase.ewMascara(brinoria.global.EW_GLOBAL._GetMascara(global.Diccionarios.KeyDiccionarioMascara.wc_grantotal));

                //Variables globales
                this._lcAcreedor = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable(global.Diccionarios.KeyDiccionarioVariables.wc_acreed.ToString()));
                this._lcCliente = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable(global.Diccionarios.KeyDiccionarioVariables.wc_cliente.ToString()));
                this._lcProveedor = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable(global.Diccionarios.KeyDiccionarioVariables.wc_proveed.ToString()));
                // Digit length of the account field, used for the Cuenta column's input length and
                // width.
                this._lnDigitos = Convert.ToInt32(brinoria.global.EW_GLOBAL._GetLenCampo(global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

                this._Codigo = tcCodCliPro;

                // An empty or whitespace code leaves _Nombre unset and the panel title at the
                // designer's "Datos proveedor".
                if (!string.IsNullOrWhiteSpace(tcCodCliPro))
                {
                    string lcCliente = this._lcCliente.Substring(0, 3);
                    string lcProveedor = this._lcProveedor.Substring(0, 3);
                    string lcAcreedor = this._lcAcreedor.Substring(0, 3);
                    // Only the first three characters are compared: with a client variable
                    // starting "ABC", the code "ABC0001" takes the client branch.
                    if (tcCodCliPro.Substring(0, 3) == lcCliente)
                    {
                        var loCliente = new brinoria.cliente.Cliente(tcCodCliPro);
                        this._Nombre = loCliente._Nombre;
                        this.ewPanelTituloDatosCliPro._Titulo = "Datos cliente";
                    }
                    else if (tcCodCliPro.Substring(0, 3) == lcProveedor || tcCodCliPro.Substring(0, 3) == lcAcreedor)
                    {
                        var loProveedor = new brinoria.docscompra.Proveedor(tcCodCliPro);
                        this._Nombre = loProveedor._Nombre;
                        this.ewPanelTituloDatosCliPro._Titulo = "Datos proveedor";
                    }
                }
            }
        }

        #endregion
        #region PROPIEDADES

        /// <summary>
        /// DefaultValue only affects designer serialization; the property stays null until
        /// Constructor assigns it.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string _Codigo { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string _Nombre { get; set; }

        /// <summary>
        /// Public so the caller can read each entry's _Sel after the dialog closes.
        /// </summary>
        public brinoria.ewbase.EntregasFactura _Entregas;
        private brinoria.ewbase.ewMascara _oMascaraImpMonEmpresa;
        private int _lnDigitos;
        private string _lcProveedor = "";
        private string _lcAcreedor = "";
        private string _lcCliente = "";

        #endregion

        #region EVENTOS

        /// <summary>
        /// The header fields are filled here, after Constructor has set _Codigo and _Nombre, and
        /// are locked against editing.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            this.ewtxtCodigo.ReadOnly = true;
            this.ewtxtNombre.ReadOnly = true;
            this.ewtxtTotalEntregas.ReadOnly = true;

            this.ewtxtCodigo.Text = this._Codigo;
            this.ewtxtNombre.Text = this._Nombre;
        }

        /// <summary>
        /// Columns are built on load rather than in the constructor, so the width measurement in
        /// Configurar_Grids uses the grid's final font.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.Configurar_Grids();
            this.ewchkSelTodos.Click += ewchkSelTodos_Click;
        }

        /// <summary>
        /// Sets every entry's _Sel to the checkbox state and recomputes the total from scratch, not
        /// incrementally. Example: entries of 100 and 50 give 150 when checked and 0 when
        /// unchecked.
        /// </summary>
        void ewchkSelTodos_Click(object sender, EventArgs e)
        {
            brinoria.objetos.ewcheckbox chkSeleccionar = sender as brinoria.objetos.ewcheckbox;
            if (chkSeleccionar == null)
            {
                return;
            }

            // Loops over the collection itself, while the sum below reads _Items, the same list
            // the grid is bound to.
            foreach (brinoria.ewbase.EntregasFactura.Entrega item in this._Entregas)
            {
                item._Sel = chkSeleccionar.Checked;
            }

            // Sum over an empty selection yields 0, so the box shows zero in the mask's format.
            this.ewtxtTotalEntregas.Text = this._Entregas._Items.Where(x => x._Sel == true).Sum(x => x._Entrega).ToString(this._oMascaraImpMonEmpresa._Mascara_Net);
            // The flags were set on the items directly, so the grid is repainted to show the new
            // ticks.
            this.ewgridEntregas.Refresh();
        }

        /// <summary>
        /// Clears every selection and still returns OK, so the caller gets OK with nothing
        /// selected.
        /// </summary>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            foreach (brinoria.ewbase.EntregasFactura.Entrega item in this._Entregas)
            {
                item._Sel = false;
            }

            this.DialogResult = DialogResult.OK;
        }

        #endregion
        #region METODOS

        /// <summary>
        /// Builds seven columns by hand; only the Sel column can be edited. The column Name values
        /// must match the Entrega property names, because binding is done by name at the end.
        /// </summary>
        private void Configurar_Grids()
        {
            //Ancho de una letra
            int lnAnchoLetra = Convert.ToInt16(this.CreateGraphics().MeasureString("A", this.ewgridEntregas.Font).Width);

            //Máscaras
            var loMascaraCod = new brinoria.ewbase.ewMascara(brinoria.global.EW_GLOBAL._GetMascara(global.Diccionarios.KeyDiccionarioMascara.wc_tpc));

            // Turning off auto-generation keeps the grid to exactly the columns added below.
            this.ewgridEntregas.AutoGenerateColumns = false;
            this.ewgridEntregas.AllowUserToOrderColumns = false;
            this.ewgridEntregas.AllowUserToResizeColumns = true;
            this.ewgridEntregas.AllowUserToResizeRows = false;
            this.ewgridEntregas.AllowUserToAddRows = false;

            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn lolg_Sel = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn();
            lolg_Sel.Name = "_Sel";
            lolg_Sel.HeaderText = "Sel";
            lolg_Sel.ValueType = typeof(bool);
            lolg_Sel.Width = 40;
            lolg_Sel.ReadOnly = false;
            lolg_Sel.Visible = true;
            lolg_Sel._NoParar = false;
            lolg_Sel.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            lolg_Sel.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.ewgridEntregas.Columns.Add(lolg_Sel);

            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn lolg_Fecha = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            lolg_Fecha.Name = "_Fecha";
            lolg_Fecha.HeaderText = "Fecha";
            lolg_Fecha.ValueType = typeof(DateTime);
            lolg_Fecha.Width = 80;
            lolg_Fecha.ReadOnly = true;
            lolg_Fecha.Visible = true;
            lolg_Fecha._NoParar = false;
            lolg_Fecha.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            lolg_Fecha.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.ewgridEntregas.Columns.Add(lolg_Fecha);

            brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn lolg_Entrega = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            lolg_Entrega.Name = "_Entrega";
            lolg_Entrega.HeaderText = "Entrega ";
            lolg_Entrega.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            lolg_Entrega.Width = 110;
            lolg_Entrega.Visible = true;
            lolg_Entrega.ReadOnly = true;
            lolg_Entrega._NoParar = false;
            lolg_Entrega.ValueType = typeof(decimal);
            lolg_Entrega.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Amount display and the up/down limits both come from the company's grand-total mask.
            lolg_Entrega.DefaultCellStyle.Format = this._oMascaraImpMonEmpresa._Mascara_Net;
            lolg_Entrega.DecimalPlaces = this._oMascaraImpMonEmpresa._Num_Decimales;
            lolg_Entrega.Maximum = this._oMascaraImpMonEmpresa._Rango_Max;
            lolg_Entrega.Minimum = this._oMascaraImpMonEmpresa._Rango_Min;
            lolg_Entrega.Increment = decimal.One;
            lolg_Entrega.ThousandsSeparator = false;

            this.ewgridEntregas.Columns.Add(lolg_Entrega);

            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn lolg_TipoIva = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            lolg_TipoIva.Name = "_TipoIva";
            lolg_TipoIva.HeaderText = "Tipo IVA";
            lolg_TipoIva.ValueType = typeof(string);
            lolg_TipoIva.Width = 80;
            // Limits typed input to two characters, although the column is read-only.
            lolg_TipoIva.MaxInputLength = 2;
            lolg_TipoIva.ReadOnly = true;
            lolg_TipoIva.Visible = true;
            lolg_TipoIva._NoParar = false;
            lolg_TipoIva.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lolg_TipoIva.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.ewgridEntregas.Columns.Add(lolg_TipoIva);

            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn lolg_Cuenta = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            lolg_Cuenta.Name = "_Cuenta";
            lolg_Cuenta.HeaderText = "Cuenta";
            lolg_Cuenta.ValueType = typeof(string);
            lolg_Cuenta.MaxInputLength = this._lnDigitos;
            lolg_Cuenta.Width = lnAnchoLetra * this._lnDigitos;
            lolg_Cuenta.Visible = true;
            lolg_Cuenta.ReadOnly = true;
            lolg_Cuenta._NoParar = false;
            lolg_Cuenta.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lolg_Cuenta.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.ewgridEntregas.Columns.Add(lolg_Cuenta);

            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn lolg_Concepto = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            lolg_Concepto.Name = "_Concepto";
            lolg_Concepto.HeaderText = "Concepto";
            lolg_Concepto.ValueType = typeof(string);
            lolg_Concepto.MaxInputLength = 50;
            lolg_Concepto.Width = lnAnchoLetra * 50;
            lolg_Concepto.Visible = true;
            lolg_Concepto.ReadOnly = true;
            lolg_Concepto._NoParar = false;
            lolg_Concepto.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lolg_Concepto.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // Fill lets Concepto take the space left by the other columns, so the width computed
            // above does not stay fixed.
            lolg_Concepto.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ewgridEntregas.Columns.Add(lolg_Concepto);

            brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn lolg_Liquidado = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            lolg_Liquidado.Name = "_Liquidado";
            lolg_Liquidado.HeaderText = "Liquidado ";
            lolg_Liquidado.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            lolg_Liquidado.Width = 110;
            lolg_Liquidado.Visible = true;
            lolg_Liquidado.ReadOnly = true;
            lolg_Liquidado._NoParar = false;
            lolg_Liquidado.ValueType = typeof(decimal);
            lolg_Liquidado.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lolg_Liquidado.DefaultCellStyle.Format = this._oMascaraImpMonEmpresa._Mascara_Net;
            lolg_Liquidado.DecimalPlaces = this._oMascaraImpMonEmpresa._Num_Decimales;
            lolg_Liquidado.Maximum = this._oMascaraImpMonEmpresa._Rango_Max;
            lolg_Liquidado.Minimum = this._oMascaraImpMonEmpresa._Rango_Min;
            lolg_Liquidado.Increment = decimal.One;
            lolg_Liquidado.ThousandsSeparator = false;
            this.ewgridEntregas.Columns.Add(lolg_Liquidado);

            // The data source is set after the columns exist, and each column is then pointed at
            // the property with its own name.
            this.ewgridEntregas.DataSource = this._Entregas._Items;

            foreach (DataGridViewColumn column in ewgridEntregas.Columns)
            {
                column.DataPropertyName = column.Name;
            }

            // Attached once per load; this is where single-row ticks update the total.
            this.ewgridEntregas.CellContentClick += new DataGridViewCellEventHandler(ewgridEntregas_CellContentClick);

        }

        /// <summary>
        /// Updates the total one row at a time instead of re-summing: it reads the tick state
        /// before flipping it. Example: total "150" and an unticked row of 40 gives 190, and the
        /// cell becomes true.
        /// </summary>
        private void ewgridEntregas_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on a header row (index -1) has no entry to toggle.
            if (e.RowIndex == -1)
            {
                return;
            }

            // The column name is trimmed and lowercased, so any casing of "_Sel" matches.
            if (ewgridEntregas.Columns[e.ColumnIndex].Name.Trim().ToLower() == "_sel")
            {
                // Parses the formatted text back with the current culture, so the mask's output
                // must parse as a decimal; the designer starts it at "0".
                decimal TotalEntregas = Convert.ToDecimal(this.ewtxtTotalEntregas.Text);
                if (!Convert.ToBoolean(ewgridEntregas.CurrentCell.Value))
                {
                    TotalEntregas = TotalEntregas + Convert.ToDecimal(this.ewgridEntregas.CurrentRow.Cells["_Entrega"].Value);
                }
                else
                {
                    TotalEntregas = TotalEntregas - Convert.ToDecimal(this.ewgridEntregas.CurrentRow.Cells["_Entrega"].Value);
                }
                // Writes the flipped value into the cell bound to the entry's _Sel, so the
                // selection reaches the data.
                ewgridEntregas.CurrentCell.Value = !Convert.ToBoolean(ewgridEntregas.CurrentCell.Value);
                this.ewtxtTotalEntregas.Text = TotalEntregas.ToString(this._oMascaraImpMonEmpresa._Mascara_Net);
            }

        }



        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only created when the designer adds container-owned components;
            // otherwise it stays null and is skipped.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewlblNombre = new brinoria.objetos.ewlabel();
            this.ewlblCodigo = new brinoria.objetos.ewlabel();
            this.ewPanelTituloDatosCliPro = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtxtCodigo = new brinoria.objetos.ewtextbox();
            this.ewtxtNombre = new brinoria.objetos.ewtextbox();
            this.ewPanelTituloDatosProvVarios = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlblTotalEntregas = new brinoria.objetos.ewlabel();
            this.ewtxtTotalEntregas = new brinoria.objetos.ewtextbox();
            this.ewchkSelTodos = new brinoria.objetos.ewcheckbox();
            this.ewgridEntregas = new brinoria.objetos.ewgrid();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloDatosCliPro.SuspendLayout();
            this.ewPanelTituloDatosProvVarios.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridEntregas)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btDocCancelar1.Location = new System.Drawing.Point(855, 402);
            this.btDocCancelar1.TabIndex = 3;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(696, 516);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btDocAceptar1.Location = new System.Drawing.Point(727, 402);
            this.btDocAceptar1.TabIndex = 2;
            // 
            // ewlblNombre
            // 
            this.ewlblNombre.AutoSize = true;
            this.ewlblNombre.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblNombre.Location = new System.Drawing.Point(236, 49);
            this.ewlblNombre.Name = "ewlblNombre";
            this.ewlblNombre.Size = new System.Drawing.Size(60, 17);
            this.ewlblNombre.TabIndex = 6;
            this.ewlblNombre.Text = "Nombre:";
            // 
            // ewlblCodigo
            // 
            this.ewlblCodigo.AutoSize = true;
            this.ewlblCodigo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblCodigo.ForeColor = System.Drawing.Color.Black;
            this.ewlblCodigo.Location = new System.Drawing.Point(12, 49);
            this.ewlblCodigo.Name = "ewlblCodigo";
            this.ewlblCodigo.Size = new System.Drawing.Size(54, 17);
            this.ewlblCodigo.TabIndex = 4;
            this.ewlblCodigo.Text = "Código:";
            // 
            // ewPanelTituloDatosCliPro
            // 
            this.ewPanelTituloDatosCliPro._Panel.AllowDrop = true;
            this.ewPanelTituloDatosCliPro._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDatosCliPro._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosCliPro._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosCliPro._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloDatosCliPro._Panel.Name = "_Panel";
            this.ewPanelTituloDatosCliPro._Panel.Size = new System.Drawing.Size(983, 26);
            this.ewPanelTituloDatosCliPro._Panel.TabIndex = 1;
            this.ewPanelTituloDatosCliPro._Titulo = "Datos proveedor";
            this.ewPanelTituloDatosCliPro.AllowDrop = true;
            this.ewPanelTituloDatosCliPro.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosCliPro.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosCliPro.Location = new System.Drawing.Point(4, 10);
            this.ewPanelTituloDatosCliPro.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosCliPro.Name = "ewPanelTituloDatosCliPro";
            this.ewPanelTituloDatosCliPro.Size = new System.Drawing.Size(983, 26);
            this.ewPanelTituloDatosCliPro.TabIndex = 8;
            // 
            // ewtxtCodigo
            // 
            this.ewtxtCodigo._CanChangeStyle = false;
            this.ewtxtCodigo._NoMostrarTecladoTactil = false;
            this.ewtxtCodigo._PasswordChar = '\0';
            this.ewtxtCodigo._SoloNumeros = false;
            this.ewtxtCodigo._Tactil_Teclat_Numeric = false;
            this.ewtxtCodigo._Tooltip = "";
            this.ewtxtCodigo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtCodigo.Location = new System.Drawing.Point(71, 46);
            this.ewtxtCodigo.Name = "ewtxtCodigo";
            this.ewtxtCodigo.ReadOnly = true;
            this.ewtxtCodigo.Size = new System.Drawing.Size(143, 25);
            this.ewtxtCodigo.TabIndex = 9;
            this.ewtxtCodigo.TabStop = false;
            // 
            // ewtxtNombre
            // 
            this.ewtxtNombre._CanChangeStyle = false;
            this.ewtxtNombre._NoMostrarTecladoTactil = false;
            this.ewtxtNombre._PasswordChar = '\0';
            this.ewtxtNombre._SoloNumeros = false;
            this.ewtxtNombre._Tactil_Teclat_Numeric = false;
            this.ewtxtNombre._Tooltip = "";
            this.ewtxtNombre.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtNombre.Location = new System.Drawing.Point(305, 46);
            this.ewtxtNombre.Name = "ewtxtNombre";
            this.ewtxtNombre.ReadOnly = true;
            this.ewtxtNombre.Size = new System.Drawing.Size(571, 25);
            this.ewtxtNombre.TabIndex = 10;
            this.ewtxtNombre.TabStop = false;
            // 
            // ewPanelTituloDatosProvVarios
            // 
            this.ewPanelTituloDatosProvVarios._Panel.AllowDrop = true;
            this.ewPanelTituloDatosProvVarios._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDatosProvVarios._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosProvVarios._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosProvVarios._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloDatosProvVarios._Panel.Name = "_Panel";
            this.ewPanelTituloDatosProvVarios._Panel.Size = new System.Drawing.Size(982, 38);
            this.ewPanelTituloDatosProvVarios._Panel.TabIndex = 1;
            this.ewPanelTituloDatosProvVarios._Titulo = "Entregas a cuenta pendientes de liquidar";
            this.ewPanelTituloDatosProvVarios.AllowDrop = true;
            this.ewPanelTituloDatosProvVarios.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosProvVarios.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosProvVarios.Location = new System.Drawing.Point(4, 85);
            this.ewPanelTituloDatosProvVarios.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosProvVarios.Name = "ewPanelTituloDatosProvVarios";
            this.ewPanelTituloDatosProvVarios.Size = new System.Drawing.Size(982, 38);
            this.ewPanelTituloDatosProvVarios.TabIndex = 13;
            // 
            // ewlblTotalEntregas
            // 
            this.ewlblTotalEntregas.AutoSize = true;
            this.ewlblTotalEntregas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblTotalEntregas.ForeColor = System.Drawing.Color.Black;
            this.ewlblTotalEntregas.Location = new System.Drawing.Point(660, 365);
            this.ewlblTotalEntregas.Name = "ewlblTotalEntregas";
            this.ewlblTotalEntregas.Size = new System.Drawing.Size(180, 17);
            this.ewlblTotalEntregas.TabIndex = 11;
            this.ewlblTotalEntregas.Text = "Total entregas seleccionadas:";
            // 
            // ewtxtTotalEntregas
            // 
            this.ewtxtTotalEntregas._CanChangeStyle = false;
            this.ewtxtTotalEntregas._NoMostrarTecladoTactil = false;
            this.ewtxtTotalEntregas._PasswordChar = '\0';
            this.ewtxtTotalEntregas._SoloNumeros = false;
            this.ewtxtTotalEntregas._Tactil_Teclat_Numeric = false;
            this.ewtxtTotalEntregas._Tooltip = "";
            this.ewtxtTotalEntregas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtTotalEntregas.Location = new System.Drawing.Point(849, 362);
            this.ewtxtTotalEntregas.Name = "ewtxtTotalEntregas";
            this.ewtxtTotalEntregas.ReadOnly = true;
            this.ewtxtTotalEntregas.Size = new System.Drawing.Size(126, 25);
            this.ewtxtTotalEntregas.TabIndex = 0;
            this.ewtxtTotalEntregas.TabStop = false;
            this.ewtxtTotalEntregas.Text = "0";
            this.ewtxtTotalEntregas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewchkSelTodos
            // 
            this.ewchkSelTodos._GuardarEnSettings = false;
            this.ewchkSelTodos._OpcionConfiguracion = "";
            this.ewchkSelTodos.AutoSize = true;
            this.ewchkSelTodos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewchkSelTodos.Location = new System.Drawing.Point(12, 363);
            this.ewchkSelTodos.Name = "ewchkSelTodos";
            this.ewchkSelTodos.Size = new System.Drawing.Size(130, 21);
            this.ewchkSelTodos.TabIndex = 14;
            this.ewchkSelTodos.Text = "Seleccionar todas";
            this.ewchkSelTodos.UseVisualStyleBackColor = true;
            // 
            // ewgridEntregas
            // 
            this.ewgridEntregas._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridEntregas.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridEntregas.DefaultCellStyle = dataGridViewCellStyle7;
            this.ewgridEntregas.EnableHeadersVisualStyles = false;
            this.ewgridEntregas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridEntregas.Location = new System.Drawing.Point(13, 121);
            this.ewgridEntregas.Name = "ewgridEntregas";
            this.ewgridEntregas.RowHeadersVisible = false;
            this.ewgridEntregas.Size = new System.Drawing.Size(962, 233);
            this.ewgridEntregas.TabIndex = 15;
            // 
            // frmSelEntregas
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(990, 454);
            this.Controls.Add(this.ewgridEntregas);
            this.Controls.Add(this.ewchkSelTodos);
            this.Controls.Add(this.ewPanelTituloDatosCliPro);
            this.Controls.Add(this.ewlblCodigo);
            this.Controls.Add(this.ewtxtCodigo);
            this.Controls.Add(this.ewlblNombre);
            this.Controls.Add(this.ewtxtNombre);
            this.Controls.Add(this.ewPanelTituloDatosProvVarios);
            this.Controls.Add(this.ewlblTotalEntregas);
            this.Controls.Add(this.ewtxtTotalEntregas);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmSelEntregas";
            this.Text = "Seleccionar entregas a cuenta";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewtxtTotalEntregas, 0);
            this.Controls.SetChildIndex(this.ewlblTotalEntregas, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloDatosProvVarios, 0);
            this.Controls.SetChildIndex(this.ewtxtNombre, 0);
            this.Controls.SetChildIndex(this.ewlblNombre, 0);
            this.Controls.SetChildIndex(this.ewtxtCodigo, 0);
            this.Controls.SetChildIndex(this.ewlblCodigo, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloDatosCliPro, 0);
            this.Controls.SetChildIndex(this.ewchkSelTodos, 0);
            this.Controls.SetChildIndex(this.ewgridEntregas, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloDatosCliPro.ResumeLayout(false);
            this.ewPanelTituloDatosProvVarios.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridEntregas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private brinoria.objetos.ewlabel ewlblNombre;
        private brinoria.objetos.ewlabel ewlblCodigo;
        /// <summary>
        /// Its title is overwritten by Constructor with "Datos cliente" or "Datos proveedor".
        /// </summary>
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDatosCliPro;
        private brinoria.objetos.ewtextbox ewtxtCodigo;
        private brinoria.objetos.ewtextbox ewtxtNombre;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDatosProvVarios;
        private brinoria.objetos.ewlabel ewlblTotalEntregas;
        /// <summary>
        /// Holds the running total as masked text; both tick handlers write it, and the cell
        /// handler also reads it back.
        /// </summary>
        private brinoria.objetos.ewtextbox ewtxtTotalEntregas;
        private brinoria.objetos.ewcheckbox ewchkSelTodos;
        private brinoria.objetos.ewgrid ewgridEntregas;
    }
}
#pragma warning restore 1591
