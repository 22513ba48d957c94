/*
 * Provides the company maintenance tab that edits accounting counters: five numeric fields bound
 * to properties of the Empresa object, an "Operaciones UE/ISP" counter, and a grid of input-VAT
 * order counters, one row per series. The constructor hooks control events, stores the maintained
 * object and configures the grid columns. _Binding then either binds the controls to the company
 * or zeroes them when it has no code, and _BloquearControles switches them between editable and
 * read-only. Edits are checked as they happen: grid counters must fall inside their series range,
 * and the UE/ISP counter must not repeat other invoice counters. As an observer of
 * CambiosPgOpciones it retitles the grid section and renames the general row when an "Igic" change
 * arrives.
 */
using brinoria.botones;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static brinoria.functions.FUNCTIONS;

namespace brinoria.empresa.UserControls
{
    /// <summary>
    /// Implementing IObserver lets an options page push CambiosPgOpciones notifications to this
    /// page through OnNext.
    /// </summary>
    public class EmpresaPaginaContadoresContabilidad : PaginaManteBase, ITabMante, IObserver<brinoria.empresa.Forms.CambiosPgOpciones>
    {
        #region Variables

        /// <summary>
        /// Holds the read-only flag last passed to _BloquearControles.
        /// </summary>
        bool _lReadOnly = false;
		/// <summary>
		/// Casts the base _ewMante to Empresa, so reading it throws InvalidCastException if the
		/// page was built with another ewMante type.
		/// </summary>
		public Empresa _oEmpresa
		{
			get
			{
				return (Empresa)_ewMante;
			}
		}

		public string _Empresa
		{
			get
			{
				return _ewMante._Codigo;
			}
		}

		/// <summary>
		/// constructor para el diseño, solo se utiliza la primera vez para crear la clase.
		/// </summary>
		public EmpresaPaginaContadoresContabilidad()
			: base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Outside the designer this hooks the control events, keeps the maintained object and
		/// owning form, and then adds the grid columns through constructorVarios.
		/// </summary>
		public EmpresaPaginaContadoresContabilidad(brinoria.ewbase.ewMante toEmpresa, FormBase loForm = null)
			: base()
		{
			InitializeComponent();

            if (!DesignMode)

            {
			    eventosControles();
			    _ewMante = toEmpresa;
                _oForm = loForm;

                constructorVarios();
            }
		}


    #endregion

    #region Propiedades

        #region OnNext

        //-------------------------------------------------------------------------------------
        // Evento lanzado desde un observable
        //-------------------------------------------------------------------------------------
        public void OnNext(brinoria.empresa.Forms.CambiosPgOpciones toCambiosPgOpciones)
        {
            // Only "Igic" changes are handled and any other _TipoCambio is ignored; a _Valores of
            // "IGIC" gives the title "Contadores de orden de IGIC Soportado".
            switch (toCambiosPgOpciones._TipoCambio)
            {
                case "Igic":
                    ewPanelTituloContadoresIvaSoportado._Titulo = string.Format("Contadores de orden de {0} Soportado", Convert.ToString(toCambiosPgOpciones._Valores));
                    adaptarNombreContadorIvaSopor(Convert.ToString(toCambiosPgOpciones._Valores)); 
                    break;
            }
        }

        //-------------------------------------------------------------------------------------
        // Evento lanzado desde el observable
        //-------------------------------------------------------------------------------------
        public void OnCompleted()
        {
        }

        //-------------------------------------------------------------------------------------
        // En caso de error del observable, una excepción no controlada, mirar de gestionarlo
        //-------------------------------------------------------------------------------------
        public void OnError(Exception error)
        {
        }

        #endregion

        #endregion

    #region Métodos

        #region privados

        /// <summary>
        /// Builds the two grid columns in code; the bound table must supply nombre_largo and
        /// contador columns, because AutoGenerateColumns is turned off below.
        /// </summary>
        private void configurarGrid()
        {
            // Nombre
            using (ewDataGridViewTextBoxColumn columnaNombre = new ewDataGridViewTextBoxColumn())
            {
                columnaNombre.Name = "nombre";
                columnaNombre.HeaderText = "Nombre";
                columnaNombre.DataPropertyName = "nombre_largo";
                columnaNombre.ValueType = typeof(string);
                columnaNombre.ReadOnly = true;
                columnaNombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewGridContadoresIvaSopor.Columns.Add(columnaNombre);
            }
            // Contador

            using (DataGridViewNumericUpDownColumn columnaContador = new DataGridViewNumericUpDownColumn())
            {
                columnaContador.Name = "contador";
                columnaContador.HeaderText = "Orden";
                columnaContador.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                columnaContador.DataPropertyName = "contador";
                columnaContador.ValueType = typeof(decimal);
                columnaContador.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // The order counter is edited as a whole number from 0 to 999999999 in steps of 1.
                columnaContador.DecimalPlaces = 0;
                columnaContador.Minimum = 0;
                columnaContador.Increment = 1;
                columnaContador.Maximum = 999999999;
                columnaContador.ThousandsSeparator = false;
                columnaContador.Width = 90;
                ewGridContadoresIvaSopor.Columns.Add(columnaContador);
            }

            // Rows cannot be added or removed here, so the set of series shown comes only from the
            // bound table.
            ewGridContadoresIvaSopor.AllowUserToAddRows = false;
            ewGridContadoresIvaSopor.AllowUserToDeleteRows = false;
            ewGridContadoresIvaSopor.AllowUserToOrderColumns = false;
            ewGridContadoresIvaSopor.AutoGenerateColumns = false;
        }

        //-------------------------------------------------------------------------------------
        // Aqui s rellenan con elementos varios fuera de la componetes y la clase, URLS, 
        // asignaciones dobles, etc 
        //-------------------------------------------------------------------------------------
        private void constructorVarios()
        {
            configurarGrid();
        }

        //-------------------------------------------------------------------------------------
        // Al ser un control es quien maneja la clase y siempre pues aqui se engancha a los
        // objetos de la clase
        //-------------------------------------------------------------------------------------
        protected override void eventosControles()
        {
            // Counter edits are range-checked, F5 opens the series maintenance, and leaving the
            // UE/ISP field checks it against the other invoice counters.
            ewGridContadoresIvaSopor.CellValueChanged += new DataGridViewCellEventHandler(ewGridContadoresIvaSopor_CellValueChanged);
            ewGridContadoresIvaSopor.KeyDown          += new KeyEventHandler(ewGridContadoresIvaSopor_KeyDown);
            spFraCee.Leave                            += new EventHandler(spFraCee_Leave);
        }

        #region eventos

        //--------------------------------------------------------------------------------------------------------------
        // Validacion par el valor del contador fracee que no coincida con otros valores que pueden generar problemas
        //--------------------------------------------------------------------------------------------------------------
        void spFraCee_Leave(object sender, EventArgs e)
        {
            if (DesignMode) return;

            ewnumericupdown loNumericUpDown = (ewnumericupdown)sender;

            // With the default OnValidation binding, Leave fires before the value is pushed to the
            // company, so _ContadorFracee still holds the previous value and this test spots a new
            // entry.
            if (loNumericUpDown.Value != _oEmpresa._ContadorFracee)
            {
                // Company option 9020 decides what must be avoided: when it is off, the value may
                // equal neither the quota nor the sales invoice counter; when it is on, only the
                // quota counter is checked. For example, with option 9020 off and _ContadorFactura
                // at 5, typing 5 shows the warning and restores the stored value.
                if (!_oEmpresa._GetOpcEmpMemory(9020))
                {
                    if (loNumericUpDown.Value == _oEmpresa._ContadorCoutas || loNumericUpDown.Value == _oEmpresa._ContadorFactura)
                    {
                        _MessageBox("El contador de facturas CEE no debe contener el mismo valor que los contadores de facturas de venta \n y cuotas ya que se pueden provocar problemas con los IVAS de las facturas.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true); 
                        // Restoring the stored value and refocusing keeps the user in the field
                        // with a valid counter.
                        loNumericUpDown.Value = _oEmpresa._ContadorFracee;
                        loNumericUpDown.Focus();
                    
                        return;
                    }
                }
                else
                {
                    if (loNumericUpDown.Value == _oEmpresa._ContadorCoutas)
                    {
                        _MessageBox("El contador de facturas CEE no debe contener el mismo valor que el contador de cuotas ya que se pueden provocar problemas con los IVAS de las facturas.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true); 
                        loNumericUpDown.Value = _oEmpresa._ContadorFracee;
                        loNumericUpDown.Focus();

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Adapta el nombre del contador de iva soportado según sea IVA o  IGIC
        /// 
        /// </summary>
        /// <param name="tcNombreIva"></param>
        private void adaptarNombreContadorIvaSopor(string tcNombreIva)
        {
            // Convert.ToString of a null _Valores gives an empty string, so null, "IVA" or any
            // other text selects IVA, while " igic " normalises to "IGIC" and selects IGIC.
            tcNombreIva = tcNombreIva.Trim().ToUpper();

            adaptarNombreContadorIvaSopor(tcNombreIva =="IGIC" ? true : false);
        }

        private void adaptarNombreContadorIvaSopor(bool tlIgic)
        {
            // Nothing to rename before _Binding has set a data source; a non-DataTable source
            // would fail the cast below.
            if (ewGridContadoresIvaSopor.DataSource == null) return;

            DataTable loTabla = (DataTable)ewGridContadoresIvaSopor.DataSource;
            bool llOk = false;
            
            foreach (DataRow loRow in loTabla.Rows)
            {
                string lcNombre = Convert.ToString(loRow["nombre_largo"]);

                // Finds the general series row by its label, whichever tax name it has now, and
                // rewrites it, for example to "00) Contador General de IGIC Soportado".
                if (lcNombre.Contains("00) Contador General de IVA") || lcNombre.Contains("00) Contador General de IGIC"))
                {
                    lcNombre = "00) Contador General de " + (tlIgic ? "IGIC" : "IVA") + " Soportado";

                    // The label is only written when it really changes, and the loop stops after
                    // the first row it rewrites.
                    if (lcNombre != Convert.ToString(loRow["nombre_largo"]).Trim())
                    {
                        loRow["nombre_largo"] = lcNombre; 
                        llOk = true;
                        break;
                    }
                }
            }

            // AcceptChanges commits every pending change in the table, including counters the user
            // has already edited, so all rows lose their Modified state, not only the renamed one.
            if (llOk)
                loTabla.AcceptChanges();
        }

        //--------------------------------------------------------------
        // Validar el valor del grid de contadores IVAS Soportado
        //--------------------------------------------------------------
        void ewGridContadoresIvaSopor_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (DesignMode) return;

            // Only the "contador" column is range-checked; the name column is read-only.
            if (ewGridContadoresIvaSopor.Columns[e.ColumnIndex].Name == "contador")
            {
                DataRow loRowFiltro = ((DataRowView)ewGridContadoresIvaSopor.Rows[e.RowIndex].DataBoundItem).Row;

                int lnMin;
                int lnMax;
                // Series "00" allows 0 to 9999999; series n allows n*10000000 to (n+1)*10000000-1,
                // so series "03" allows 30000000 to 39999999. A non-numeric series throws
                // FormatException in Convert.ToInt32.
                if (Convert.ToString(loRowFiltro["serie"]) == "00")
                {
                    lnMin = 0;
                    lnMax = 9999999;
                }
                else
                {
                    lnMin = Convert.ToInt32(loRowFiltro["serie"]) * 10000000;
                    lnMax = (Convert.ToInt32(loRowFiltro["serie"]) + 1) * 10000000 - 1;
                }

                int lnContador = Convert.ToInt32(ewGridContadoresIvaSopor.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);

                if (lnContador < lnMin || lnContador > lnMax)
                {
                    _MessageBox($"El contador actual de orden soportado debe estar entre {lnMin} y {lnMax}", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // An out-of-range value is replaced with the row's contador_inicial; this
                    // write raises CellValueChanged again and re-runs the check.
                    ewGridContadoresIvaSopor.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = loRowFiltro["contador_inicial"];
                }
            }
        }

        //--------------------------------------------------------------------------------------
        // Pulsando la tecla F5, se ejecuta la pagina de mante del contador original soportado
        //--------------------------------------------------------------------------------------
        void ewGridContadoresIvaSopor_KeyDown(object sender, KeyEventArgs e)
        {
            if (DesignMode) return;

            if (e.KeyCode == Keys.F5)
            {
                // F5 only acts on the name column and skips the first grid row.
                if (ewGridContadoresIvaSopor.CurrentCell != null && ewGridContadoresIvaSopor.CurrentCell.ColumnIndex == 0 && ewGridContadoresIvaSopor.CurrentCell.RowIndex > 0)
                {
                    string lcSerie = Convert.ToString(((DataRowView)ewGridContadoresIvaSopor.Rows[ewGridContadoresIvaSopor.CurrentCell.RowIndex].DataBoundItem).Row["serie"]);

                    btMante loControl = new btMante();
                    loControl._NombreManteNet = "ORD_SOPM";
                    // Series "00" is passed as an empty code to the "ORD_SOPM" maintenance.
                    loControl._Codigo = lcSerie != "00" ? lcSerie : string.Empty;
                    loControl.btMante_Click(this, e);

                    // Reloads the counters once the maintenance call returns, so changes made
                    // there appear in the grid.
                    refreshContadoresIvaSopor();
                }
            }
        }

        /// <summary>
        /// refrescar los contadores
        /// </summary>
        private void refreshContadoresIvaSopor()
        {
            // Rebuilds the grid from a fresh table but keeps the user's unsaved edits: for each
            // new row, a grid row of the same series whose contador differs from contador_inicial
            // lends its contador. For example, a grid row for "01" with contador 10000005 and
            // contador_inicial 10000001 carries 10000005 into the new table. Field<Int32> requires
            // both columns to be int.
            DataTable loTabla = _oEmpresa._LoadContadoresIvaSoportado();

            foreach (DataRow loRow in loTabla.Rows)
            {
                var loTablaGrid = (from loRowLinq in ((DataTable)ewGridContadoresIvaSopor.DataSource).AsEnumerable()
                               where loRowLinq.Field<Int32>("contador") != loRowLinq.Field<Int32>("contador_inicial") && loRowLinq.Field<String>("serie") == Convert.ToString(loRow["serie"])
                               select loRowLinq).ToList();

                if (loTablaGrid.Count > 0)
                    loRow["contador"] = loTablaGrid[0]["contador"];
            }

            ewGridContadoresIvaSopor.DataSource = loTabla;
        }

        #endregion eventos

        #endregion privados

        #region protegidos

        //--------------------------------------------------------------------------------------
        // bloquear controles de la pagina
        //--------------------------------------------------------------------------------------
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            // The grid's ReadOnly is set first and the column flags after it, so the name column
            // stays read-only while the counter column follows the flag.
            _lReadOnly = llReadOnlyPaginas;

            spAsiento.ReadOnly = llReadOnlyPaginas;
            spRemesa.ReadOnly = llReadOnlyPaginas;
            spRemesaPag.ReadOnly = llReadOnlyPaginas;
            spRefundir.ReadOnly = llReadOnlyPaginas;
            spRefundirp.ReadOnly = llReadOnlyPaginas;
            ewGridContadoresIvaSopor.ReadOnly = llReadOnlyPaginas;
            ewGridContadoresIvaSopor.Columns[0].ReadOnly = true;
            ewGridContadoresIvaSopor.Columns[1].ReadOnly = llReadOnlyPaginas;
            spFraCee.ReadOnly = llReadOnlyPaginas;
        }

        //--------------------------------------------------------------------------------------
        // Bindin de los controles de la pagina
        //--------------------------------------------------------------------------------------
        public override void _Binding()
        {
            // Bindings are cleared first because _Binding can run again, and adding a second
            // binding to the same "Value" property throws ArgumentException.
            spAsiento.DataBindings.Clear();
            spRemesa.DataBindings.Clear();
            spRemesaPag.DataBindings.Clear();
            spRefundir.DataBindings.Clear();
            spRefundirp.DataBindings.Clear();
            spFraCee.DataBindings.Clear();

            bool llIgic = false;
            // Option 30005 is only read for a company that has a code; a company without one
            // always shows the IVA title.
            if (!string.IsNullOrWhiteSpace(_oEmpresa._Codigo))
            {
                llIgic = _oEmpresa._GetOpcEmpMemory(30005);
            }
            ewPanelTituloContadoresIvaSoportado._Titulo = string.Format("Contadores de orden de {0} Soportado", llIgic ? "IGIC" : "IVA");
            if (!string.IsNullOrWhiteSpace(_oEmpresa._Codigo))
            {
                spAsiento.DataBindings.Add("Value", _oEmpresa, "_ContadorAsiento", true);
                spRemesa.DataBindings.Add("Value", _oEmpresa, "_ContadorRemesa", true);
                spRemesaPag.DataBindings.Add("Value", _oEmpresa, "_ContadorRemesaPago", true);
                spRefundir.DataBindings.Add("Value", _oEmpresa, "_ContadorRefundir", true);
                spRefundirp.DataBindings.Add("Value", _oEmpresa, "_ContadorRefundirPago", true);
                
                // The grid must be bound before adaptarNombreContadorIvaSopor runs, because that
                // method reads the DataTable from DataSource.
                ewGridContadoresIvaSopor.DataSource = _oEmpresa._ContadoresIvaSoportado;
                adaptarNombreContadorIvaSopor(llIgic);

                spFraCee.DataBindings.Add("Value", _oEmpresa, "_ContadorFracee", true);
            }
            else
            {
                // A company without a code gets zeros and an empty table, so nothing from a
                // previous company stays on screen.
                spAsiento.Value = 0;
                spRemesa.Value = 0;
                spRemesaPag.Value = 0;
                spRefundir.Value = 0;
                spRefundirp.Value = 0;
                ewGridContadoresIvaSopor.DataSource = new DataTable();
                spFraCee.Value = 0;
            }
        }

        //--------------------------------------------------------------------------------------
        // obtener un dato de la pagina
        //--------------------------------------------------------------------------------------
        public override object _ObtenerDato(string tcNombreDato)
        {
            // Returns null for every requested name, including "NmbreDatoConsultar".
            if (tcNombreDato == "NmbreDatoConsultar")
            {
                // Aqui el nombre del dato a consultar
            }

            return null;
        }

        #endregion protegidos

    #endregion


        #region WebLIB SuperClean Designer
        /// <summary>
        /// Disposes the designer component container before the base control cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;
		private brinoria.objetos.ewpanel ewpanelContadores;
		private ewPanelTitulo ewPanelTituloContadores;
		private ewpanel ewPanelContadoresContaEmpresa;
		private ewFlowLayoutPanel ewFlowLayoutPanel5;
		private ewpanel ewpanel34;
		private ewlabel ewlabel92;
		/// <summary>
		/// The sp* spinners are bound to the company's counter properties in _Binding and made
		/// read-only in _BloquearControles.
		/// </summary>
		private ewnumericupdown spAsiento;
		private ewpanel ewpanel38;
		private ewlabel ewlabel95;
		private ewnumericupdown spRefundir;
		private ewpanel ewpanel36;
		private ewlabel ewlabel93;
		private ewnumericupdown spRemesa;
		private ewpanel ewpanel39;
		private ewlabel ewlabel96;
		private ewnumericupdown spRefundirp;
		private ewpanel ewpanel37;
		private ewnumericupdown spRemesaPag;
		private ewlabel ewlabel94;
        private ewPanelTitulo ewPanelTituloContadoresIvaSoportado;
        private ewpanel ewPanelContadoresContaIVA;
        private ewgrid ewGridContadoresIvaSopor;
        private ewpanel ewPanelContadorISP;
        private ewlabel ewlabel91;
        private ewnumericupdown spFraCee;

		/// <summary>
		/// Lays out the page in two titled sections: the company counters in a flow panel and the
		/// input-VAT grid. The grid title starts as a literal "{0}" text that _Binding and OnNext
		/// replace.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewpanelContadores = new brinoria.objetos.ewpanel();
            this.ewPanelTituloContadores = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelContadoresContaEmpresa = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanel5 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanel34 = new brinoria.objetos.ewpanel();
            this.ewlabel92 = new brinoria.objetos.ewlabel();
            this.spAsiento = new brinoria.objetos.ewnumericupdown();
            this.ewPanelContadorISP = new brinoria.objetos.ewpanel();
            this.ewlabel91 = new brinoria.objetos.ewlabel();
            this.spFraCee = new brinoria.objetos.ewnumericupdown();
            this.ewpanel36 = new brinoria.objetos.ewpanel();
            this.ewlabel93 = new brinoria.objetos.ewlabel();
            this.spRemesa = new brinoria.objetos.ewnumericupdown();
            this.ewpanel37 = new brinoria.objetos.ewpanel();
            this.spRemesaPag = new brinoria.objetos.ewnumericupdown();
            this.ewlabel94 = new brinoria.objetos.ewlabel();
            this.ewpanel38 = new brinoria.objetos.ewpanel();
            this.ewlabel95 = new brinoria.objetos.ewlabel();
            this.spRefundir = new brinoria.objetos.ewnumericupdown();
            this.ewpanel39 = new brinoria.objetos.ewpanel();
            this.ewlabel96 = new brinoria.objetos.ewlabel();
            this.spRefundirp = new brinoria.objetos.ewnumericupdown();
            this.ewPanelTituloContadoresIvaSoportado = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelContadoresContaIVA = new brinoria.objetos.ewpanel();
            this.ewGridContadoresIvaSopor = new brinoria.objetos.ewgrid();
            this.ewpanelContadores.SuspendLayout();
            this.ewPanelTituloContadores.SuspendLayout();
            this.ewPanelContadoresContaEmpresa.SuspendLayout();
            this.ewFlowLayoutPanel5.SuspendLayout();
            this.ewpanel34.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spAsiento)).BeginInit();
            this.ewPanelContadorISP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spFraCee)).BeginInit();
            this.ewpanel36.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spRemesa)).BeginInit();
            this.ewpanel37.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spRemesaPag)).BeginInit();
            this.ewpanel38.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spRefundir)).BeginInit();
            this.ewpanel39.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spRefundirp)).BeginInit();
            this.ewPanelTituloContadoresIvaSoportado.SuspendLayout();
            this.ewPanelContadoresContaIVA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridContadoresIvaSopor)).BeginInit();
            this.SuspendLayout();
            // 
            // ewpanelContadores
            // 
            this.ewpanelContadores.Controls.Add(this.ewPanelTituloContadores);
            this.ewpanelContadores.Controls.Add(this.ewPanelContadoresContaEmpresa);
            this.ewpanelContadores.Controls.Add(this.ewPanelTituloContadoresIvaSoportado);
            this.ewpanelContadores.Controls.Add(this.ewPanelContadoresContaIVA);
            this.ewpanelContadores.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelContadores.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelContadores.Location = new System.Drawing.Point(3, 3);
            this.ewpanelContadores.Name = "ewpanelContadores";
            this.ewpanelContadores.Size = new System.Drawing.Size(701, 421);
            this.ewpanelContadores.TabIndex = 0;
            // 
            // ewPanelTituloContadores
            // 
            this.ewPanelTituloContadores._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloContadores._Panel.Name = "_Panel";
            this.ewPanelTituloContadores._Panel.Size = new System.Drawing.Size(650, 40);
            this.ewPanelTituloContadores._Panel.TabIndex = 1;
            this.ewPanelTituloContadores._Titulo = "Contadores empresa";
            this.ewPanelTituloContadores.AllowDrop = true;
            this.ewPanelTituloContadores.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloContadores.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloContadores.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelTituloContadores.Location = new System.Drawing.Point(19, 0);
            this.ewPanelTituloContadores.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloContadores.Name = "ewPanelTituloContadores";
            this.ewPanelTituloContadores.Size = new System.Drawing.Size(661, 26);
            this.ewPanelTituloContadores.TabIndex = 20;
            this.ewPanelTituloContadores.TabStop = false;
            // 
            // ewPanelContadoresContaEmpresa
            // 
            this.ewPanelContadoresContaEmpresa.Controls.Add(this.ewFlowLayoutPanel5);
            this.ewPanelContadoresContaEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelContadoresContaEmpresa.Location = new System.Drawing.Point(19, 31);
            this.ewPanelContadoresContaEmpresa.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelContadoresContaEmpresa.Name = "ewPanelContadoresContaEmpresa";
            this.ewPanelContadoresContaEmpresa.Size = new System.Drawing.Size(661, 135);
            this.ewPanelContadoresContaEmpresa.TabIndex = 21;
            // 
            // ewFlowLayoutPanel5
            // 
            this.ewFlowLayoutPanel5.Controls.Add(this.ewpanel34);
            this.ewFlowLayoutPanel5.Controls.Add(this.ewPanelContadorISP);
            this.ewFlowLayoutPanel5.Controls.Add(this.ewpanel36);
            this.ewFlowLayoutPanel5.Controls.Add(this.ewpanel37);
            this.ewFlowLayoutPanel5.Controls.Add(this.ewpanel38);
            this.ewFlowLayoutPanel5.Controls.Add(this.ewpanel39);
            this.ewFlowLayoutPanel5.Location = new System.Drawing.Point(4, 3);
            this.ewFlowLayoutPanel5.Name = "ewFlowLayoutPanel5";
            this.ewFlowLayoutPanel5.Size = new System.Drawing.Size(646, 126);
            this.ewFlowLayoutPanel5.TabIndex = 0;
            // 
            // ewpanel34
            // 
            this.ewpanel34.Controls.Add(this.ewlabel92);
            this.ewpanel34.Controls.Add(this.spAsiento);
            this.ewpanel34.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel34.Location = new System.Drawing.Point(0, 0);
            this.ewpanel34.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel34.Name = "ewpanel34";
            this.ewpanel34.Size = new System.Drawing.Size(320, 40);
            this.ewpanel34.TabIndex = 1;
            // 
            // ewlabel92
            // 
            this.ewlabel92.AutoSize = true;
            this.ewlabel92.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel92.Location = new System.Drawing.Point(3, 12);
            this.ewlabel92.Name = "ewlabel92";
            this.ewlabel92.Size = new System.Drawing.Size(60, 17);
            this.ewlabel92.TabIndex = 26;
            this.ewlabel92.Text = "Asientos:";
            // 
            // spAsiento
            // 
            this.spAsiento._ErrorValidation = false;
            this.spAsiento._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.spAsiento._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.spAsiento._ReadOnly = false;
            this.spAsiento._SelectOnEntry = false;
            this.spAsiento._Tooltip = "";
            this.spAsiento.BackColor = System.Drawing.SystemColors.Window;
            this.spAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spAsiento.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spAsiento.Location = new System.Drawing.Point(200, 9);
            this.spAsiento.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.spAsiento.Name = "spAsiento";
            this.spAsiento.Size = new System.Drawing.Size(114, 24);
            this.spAsiento.TabIndex = 1;
            this.spAsiento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spAsiento.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewPanelContadorISP
            // 
            this.ewPanelContadorISP.Controls.Add(this.ewlabel91);
            this.ewPanelContadorISP.Controls.Add(this.spFraCee);
            this.ewPanelContadorISP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelContadorISP.Location = new System.Drawing.Point(320, 0);
            this.ewPanelContadorISP.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelContadorISP.Name = "ewPanelContadorISP";
            this.ewPanelContadorISP.Size = new System.Drawing.Size(320, 38);
            this.ewPanelContadorISP.TabIndex = 2;
            // 
            // ewlabel91
            // 
            this.ewlabel91.AutoSize = true;
            this.ewlabel91.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel91.Location = new System.Drawing.Point(3, 11);
            this.ewlabel91.Name = "ewlabel91";
            this.ewlabel91.Size = new System.Drawing.Size(127, 17);
            this.ewlabel91.TabIndex = 21;
            this.ewlabel91.Text = "Operaciones UE/ISP:";
            // 
            // spFraCee
            // 
            this.spFraCee._ErrorValidation = false;
            this.spFraCee._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.spFraCee._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.spFraCee._ReadOnly = false;
            this.spFraCee._SelectOnEntry = false;
            this.spFraCee._Tooltip = "";
            this.spFraCee.BackColor = System.Drawing.SystemColors.Window;
            this.spFraCee.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spFraCee.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spFraCee.Location = new System.Drawing.Point(200, 8);
            this.spFraCee.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.spFraCee.Name = "spFraCee";
            this.spFraCee.Size = new System.Drawing.Size(114, 24);
            this.spFraCee.TabIndex = 2;
            this.spFraCee.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spFraCee.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewpanel36
            // 
            this.ewpanel36.Controls.Add(this.ewlabel93);
            this.ewpanel36.Controls.Add(this.spRemesa);
            this.ewpanel36.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel36.Location = new System.Drawing.Point(0, 40);
            this.ewpanel36.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel36.Name = "ewpanel36";
            this.ewpanel36.Size = new System.Drawing.Size(320, 40);
            this.ewpanel36.TabIndex = 3;
            // 
            // ewlabel93
            // 
            this.ewlabel93.AutoSize = true;
            this.ewlabel93.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel93.Location = new System.Drawing.Point(3, 13);
            this.ewlabel93.Name = "ewlabel93";
            this.ewlabel93.Size = new System.Drawing.Size(121, 17);
            this.ewlabel93.TabIndex = 13;
            this.ewlabel93.Text = "Remesas de cobro:";
            // 
            // spRemesa
            // 
            this.spRemesa._ErrorValidation = false;
            this.spRemesa._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.spRemesa._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.spRemesa._ReadOnly = false;
            this.spRemesa._SelectOnEntry = false;
            this.spRemesa._Tooltip = "";
            this.spRemesa.BackColor = System.Drawing.SystemColors.Window;
            this.spRemesa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spRemesa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spRemesa.Location = new System.Drawing.Point(200, 9);
            this.spRemesa.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.spRemesa.Name = "spRemesa";
            this.spRemesa.Size = new System.Drawing.Size(114, 24);
            this.spRemesa.TabIndex = 3;
            this.spRemesa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spRemesa.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewpanel37
            // 
            this.ewpanel37.Controls.Add(this.spRemesaPag);
            this.ewpanel37.Controls.Add(this.ewlabel94);
            this.ewpanel37.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel37.Location = new System.Drawing.Point(320, 40);
            this.ewpanel37.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel37.Name = "ewpanel37";
            this.ewpanel37.Size = new System.Drawing.Size(320, 40);
            this.ewpanel37.TabIndex = 4;
            // 
            // spRemesaPag
            // 
            this.spRemesaPag._ErrorValidation = false;
            this.spRemesaPag._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.spRemesaPag._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.spRemesaPag._ReadOnly = false;
            this.spRemesaPag._SelectOnEntry = false;
            this.spRemesaPag._Tooltip = "";
            this.spRemesaPag.BackColor = System.Drawing.SystemColors.Window;
            this.spRemesaPag.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spRemesaPag.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spRemesaPag.Location = new System.Drawing.Point(200, 9);
            this.spRemesaPag.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.spRemesaPag.Name = "spRemesaPag";
            this.spRemesaPag.Size = new System.Drawing.Size(114, 24);
            this.spRemesaPag.TabIndex = 4;
            this.spRemesaPag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spRemesaPag.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel94
            // 
            this.ewlabel94.AutoSize = true;
            this.ewlabel94.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel94.Location = new System.Drawing.Point(3, 12);
            this.ewlabel94.Name = "ewlabel94";
            this.ewlabel94.Size = new System.Drawing.Size(117, 17);
            this.ewlabel94.TabIndex = 15;
            this.ewlabel94.Text = "Remesas de pago:";
            // 
            // ewpanel38
            // 
            this.ewpanel38.Controls.Add(this.ewlabel95);
            this.ewpanel38.Controls.Add(this.spRefundir);
            this.ewpanel38.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel38.Location = new System.Drawing.Point(0, 80);
            this.ewpanel38.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel38.Name = "ewpanel38";
            this.ewpanel38.Size = new System.Drawing.Size(320, 40);
            this.ewpanel38.TabIndex = 5;
            // 
            // ewlabel95
            // 
            this.ewlabel95.AutoSize = true;
            this.ewlabel95.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel95.Location = new System.Drawing.Point(1, 12);
            this.ewlabel95.Name = "ewlabel95";
            this.ewlabel95.Size = new System.Drawing.Size(197, 17);
            this.ewlabel95.TabIndex = 19;
            this.ewlabel95.Text = "Agrup. de previsiones de cobro:";
            // 
            // spRefundir
            // 
            this.spRefundir._ErrorValidation = false;
            this.spRefundir._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.spRefundir._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.spRefundir._ReadOnly = false;
            this.spRefundir._SelectOnEntry = false;
            this.spRefundir._Tooltip = "";
            this.spRefundir.BackColor = System.Drawing.SystemColors.Window;
            this.spRefundir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spRefundir.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spRefundir.Location = new System.Drawing.Point(200, 9);
            this.spRefundir.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.spRefundir.Name = "spRefundir";
            this.spRefundir.Size = new System.Drawing.Size(114, 24);
            this.spRefundir.TabIndex = 5;
            this.spRefundir.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spRefundir.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewpanel39
            // 
            this.ewpanel39.Controls.Add(this.ewlabel96);
            this.ewpanel39.Controls.Add(this.spRefundirp);
            this.ewpanel39.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel39.Location = new System.Drawing.Point(320, 80);
            this.ewpanel39.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel39.Name = "ewpanel39";
            this.ewpanel39.Size = new System.Drawing.Size(320, 40);
            this.ewpanel39.TabIndex = 6;
            // 
            // ewlabel96
            // 
            this.ewlabel96.AutoSize = true;
            this.ewlabel96.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel96.Location = new System.Drawing.Point(1, 12);
            this.ewlabel96.Name = "ewlabel96";
            this.ewlabel96.Size = new System.Drawing.Size(193, 17);
            this.ewlabel96.TabIndex = 21;
            this.ewlabel96.Text = "Agrup. de previsiones de pago:";
            // 
            // spRefundirp
            // 
            this.spRefundirp._ErrorValidation = false;
            this.spRefundirp._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.spRefundirp._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.spRefundirp._ReadOnly = false;
            this.spRefundirp._SelectOnEntry = false;
            this.spRefundirp._Tooltip = "";
            this.spRefundirp.BackColor = System.Drawing.SystemColors.Window;
            this.spRefundirp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spRefundirp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spRefundirp.Location = new System.Drawing.Point(200, 9);
            this.spRefundirp.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.spRefundirp.Name = "spRefundirp";
            this.spRefundirp.Size = new System.Drawing.Size(114, 24);
            this.spRefundirp.TabIndex = 6;
            this.spRefundirp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spRefundirp.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewPanelTituloContadoresIvaSoportado
            // 
            this.ewPanelTituloContadoresIvaSoportado._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloContadoresIvaSoportado._Panel.Name = "_Panel";
            this.ewPanelTituloContadoresIvaSoportado._Panel.Size = new System.Drawing.Size(650, 40);
            this.ewPanelTituloContadoresIvaSoportado._Panel.TabIndex = 1;
            this.ewPanelTituloContadoresIvaSoportado._Titulo = "Contadores de orden de {0} Soportado";
            this.ewPanelTituloContadoresIvaSoportado.AllowDrop = true;
            this.ewPanelTituloContadoresIvaSoportado.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloContadoresIvaSoportado.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloContadoresIvaSoportado.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelTituloContadoresIvaSoportado.Location = new System.Drawing.Point(19, 171);
            this.ewPanelTituloContadoresIvaSoportado.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloContadoresIvaSoportado.Name = "ewPanelTituloContadoresIvaSoportado";
            this.ewPanelTituloContadoresIvaSoportado.Size = new System.Drawing.Size(661, 26);
            this.ewPanelTituloContadoresIvaSoportado.TabIndex = 22;
            this.ewPanelTituloContadoresIvaSoportado.TabStop = false;
            // 
            // ewPanelContadoresContaIVA
            // 
            this.ewPanelContadoresContaIVA.Controls.Add(this.ewGridContadoresIvaSopor);
            this.ewPanelContadoresContaIVA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelContadoresContaIVA.Location = new System.Drawing.Point(19, 202);
            this.ewPanelContadoresContaIVA.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelContadoresContaIVA.Name = "ewPanelContadoresContaIVA";
            this.ewPanelContadoresContaIVA.Size = new System.Drawing.Size(661, 210);
            this.ewPanelContadoresContaIVA.TabIndex = 23;
            // 
            // ewGridContadoresIvaSopor
            // 
            this.ewGridContadoresIvaSopor._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridContadoresIvaSopor._FiltrarPorColumna = false;
            this.ewGridContadoresIvaSopor.AllowUserToAddRows = false;
            this.ewGridContadoresIvaSopor.AllowUserToDeleteRows = false;
            this.ewGridContadoresIvaSopor.AllowUserToResizeColumns = false;
            this.ewGridContadoresIvaSopor.AllowUserToResizeRows = false;
            this.ewGridContadoresIvaSopor.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridContadoresIvaSopor.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridContadoresIvaSopor.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGridContadoresIvaSopor.EnableHeadersVisualStyles = false;
            this.ewGridContadoresIvaSopor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGridContadoresIvaSopor.Location = new System.Drawing.Point(8, 6);
            this.ewGridContadoresIvaSopor.Name = "ewGridContadoresIvaSopor";
            this.ewGridContadoresIvaSopor.RowHeadersVisible = false;
            this.ewGridContadoresIvaSopor.Size = new System.Drawing.Size(635, 195);
            this.ewGridContadoresIvaSopor.TabIndex = 3;
            // 
            // EmpresaPaginaContadoresContabilidad
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewpanelContadores);
            this.Name = "EmpresaPaginaContadoresContabilidad";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(707, 427);
            this.ewpanelContadores.ResumeLayout(false);
            this.ewPanelTituloContadores.ResumeLayout(false);
            this.ewPanelContadoresContaEmpresa.ResumeLayout(false);
            this.ewFlowLayoutPanel5.ResumeLayout(false);
            this.ewpanel34.ResumeLayout(false);
            this.ewpanel34.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spAsiento)).EndInit();
            this.ewPanelContadorISP.ResumeLayout(false);
            this.ewPanelContadorISP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spFraCee)).EndInit();
            this.ewpanel36.ResumeLayout(false);
            this.ewpanel36.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spRemesa)).EndInit();
            this.ewpanel37.ResumeLayout(false);
            this.ewpanel37.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spRemesaPag)).EndInit();
            this.ewpanel38.ResumeLayout(false);
            this.ewpanel38.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spRefundir)).EndInit();
            this.ewpanel39.ResumeLayout(false);
            this.ewpanel39.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spRefundirp)).EndInit();
            this.ewPanelTituloContadoresIvaSoportado.ResumeLayout(false);
            this.ewPanelContadoresContaIVA.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewGridContadoresIvaSopor)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion
	}
}
