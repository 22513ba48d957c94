/*
 * First step of the wizard that groups collection forecasts: it lists clients from the shared
 * _oDatosAgrupa object in a grid and lets the user pick the ones to group. Each client's selection
 * is held in its _sel flag, which the grid's check column, the select-all checkbox and the
 * currency combo read or write. Load runs first and fetches clients and currencies before the grid
 * and combo are bound. When a client or a whole currency is selected, DivisasDiferentes warns and
 * blocks the selection if clients of another currency are already selected. _ValidaSiguiente lets
 * the wizard advance only when at least one client is selected.
 */
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad.UserControls
{
    /// <summary>
    /// Clase del paso 1 (Inicial) del asistente de Agrupaciones de Previsiones
    /// </summary>
    public class AsistenteAgrupaPrevisionesBienvenida : DatosAsiententeAgrupaPrevisiones, IDatosAgrupaPrevisiones
    {
        // components
        private IContainer components;
        private ewlabel ewLabelTitulo;
        private ewlabel ewLabelConf;
        private ewlabel ewLabelDesc1;
        private ewlabel ewLabelDesc2;
        /// <summary>
        /// Grid bound in Load to _oDatosAgrupa._listaClientes; ConfigurarGrid builds its columns in
        /// code instead of generating them.
        /// </summary>
        private ewgrid ewgridClientes;
        /// <summary>
        /// Select-all checkbox. It starts checked and, when clicked, applies its state to every
        /// client of the currency shown in ewCmbDivisa.
        /// </summary>
        private ewcheckbox ewChkSel;
        private ewcombobox ewCmbDivisa;

        public AsistenteAgrupaPrevisionesBienvenida()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads and writes the same backing field _oDatosAgrupa that the handlers here use
        /// directly, so both names refer to one data object.
        /// </summary>
        public override DatosAgrupaPrevisiones _DatosAgrupa
        {
            get { return _oDatosAgrupa; }
            set { _oDatosAgrupa = value; }
        }

        /// <summary>
        /// Método no usado
        /// </summary>
        public override void _RemoveBinding()
        {
        }

        /// <summary>
        /// Comprueba que si continue, el paso esté OK. 
        /// </summary>
        public override bool _ValidaSiguiente()
        {
            // Counts clients whose _sel flag is set. With none, the reason goes into
            // _cErrorMessage and false blocks the move to the next step; an empty client list
            // fails here too.
            if (_DatosAgrupa._listaClientes.Count(x => x._sel) == 0)
            {
                _cErrorMessage = "Para continuar se deben seleccionar los clientes.";
                return false;
            }
            return true;
        }

        private void TipoIvaAsistenteInicio_Load(object sender, EventArgs e)
        {
            // Order matters: clients are fetched before the grid is built and bound. The
            // SelectedValueChanged handler is attached only after ConfigurarCombo, so binding the
            // combo and preselecting "000" do not run the checkbox adjustment during load.
            _oDatosAgrupa._ObtenerClientes();
            ConfigurarGrid();
            // Bound after ConfigurarGrid has set AutoGenerateColumns to false, so only the five
            // columns defined there appear.
            this.ewgridClientes.DataSource = _oDatosAgrupa._listaClientes;
            ConfigurarCombo();
            this.ewCmbDivisa.SelectedValueChanged += EwCmbDivisa_SelectedValueChanged;
        }

        /// <summary>
        /// Si hay un csambio en la divisa seleccionada en el combo, miro si han quedado registros o no con la divisa diferente y activo/nodesactivo el check "Todos" 
        /// </summary>
        private void EwCmbDivisa_SelectedValueChanged(object sender, EventArgs e)
        {
            string lcDivisa = (string)this.ewCmbDivisa.SelectedValue;
            bool llSel = ewChkSel.Checked;

            // If no client of the chosen currency has the state the checkbox shows, the checkbox
            // flips to match. Example: the box is checked and the combo switches to a currency
            // whose clients are all unselected; the count is 0, so the box is unchecked. Setting
            // Checked does not raise Click, so the grid selection is left as it is.
            if (_oDatosAgrupa._listaClientes.Count(x => x._sel == llSel && x._divisa == lcDivisa) == 0)
            {
                ewChkSel.Checked = !llSel;
            }
        }

        /// <summary>
        /// Carga del combo con las divisas pendientes de cobro. Por defecto seleccionaremos la divisa 000
        /// </summary>
        private void ConfigurarCombo()
        {
            // DisplayMember and ValueMember name the "valor" and "key" columns of the table from
            // _ObtenerDivisaClientes; SelectedValue is then matched against "key".
            ewCmbDivisa.DisplayMember = "valor";
            ewCmbDivisa.ValueMember = "key";
            DataTable dt = new DataTable();
            dt = _oDatosAgrupa._ObtenerDivisaClientes();
            ewCmbDivisa.DataSource = dt;
            ewCmbDivisa.SelectedValue = "000";
        }

        /// <summary>
        /// // Configura el grid de clientes, empieza por las columnas y el formato, después añade datasource y eventos.
        /// </summary>
        private void ConfigurarGrid()
        {
            #region Grid de Clientes


            #region Columnas

            // Only editable column. DataPropertyName ties each column to a property of the bound
            // client item, here _sel.
            ewDataGridViewCheckBoxColumn colSel = new ewDataGridViewCheckBoxColumn();
            colSel.Name = "sel";
            colSel.HeaderText = "Sel.";
            colSel.DataPropertyName = "_sel";
            colSel.ValueType = typeof(Boolean);
            colSel.Visible = true;
            colSel._NoParar = false;
            colSel.ReadOnly = false;
            colSel.Width = 70;
            colSel.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colSel.ToolTipText = "Seleccionar";
            this.ewgridClientes.Columns.Add(colSel);

            DataGridViewTextBoxColumn colCodigo = new DataGridViewTextBoxColumn();
            colCodigo.Name = "Codigo";
            colCodigo.HeaderText = "Código";
            colCodigo.DataPropertyName = "_codigo";
            colCodigo.Visible = true;
            colCodigo.ReadOnly = true;
            this.ewgridClientes.Columns.Add(colCodigo);

            DataGridViewTextBoxColumn colNombre = new DataGridViewTextBoxColumn();
            colNombre.Name = "Nombre";
            colNombre.HeaderText = "Nombre";
            colNombre.DataPropertyName = "_nombre";
            colNombre.Visible = true;
            colNombre.ReadOnly = true;
            colNombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ewgridClientes.Columns.Add(colNombre);

            // The currency code column is hidden, and the visible column under the same header
            // shows _simbolo instead.
            DataGridViewTextBoxColumn colDivisa = new DataGridViewTextBoxColumn();
            colDivisa.Name = "Divisa";
            colDivisa.HeaderText = "Divisa";
            colDivisa.DataPropertyName = "_divisa";
            colDivisa.Visible = false;
            this.ewgridClientes.Columns.Add(colDivisa);

            DataGridViewTextBoxColumn colSimb = new DataGridViewTextBoxColumn();
            colSimb.Name = "Simbolo";
            colSimb.HeaderText = "Divisa";
            colSimb.DataPropertyName = "_simbolo";
            colSimb.Visible = true;
            this.ewgridClientes.Columns.Add(colSimb);

            #endregion

            // Formateo general del grid
            this.ewgridClientes.AutoGenerateColumns = false;
            this.ewgridClientes.AllowUserToAddRows = false;
            this.ewgridClientes.AllowUserToDeleteRows = false;
            this.ewgridClientes.AllowUserToResizeColumns = false;
            this.ewgridClientes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // Column lookup by name ignores case, so "codigo" finds the "Codigo" column. These
            // widths replace the ones set at creation; for example, sel goes from 70 to 50.
            this.ewgridClientes.Columns["sel"].Width = 50;
            this.ewgridClientes.Columns["codigo"].Width = 100;
            this.ewgridClientes.Columns["nombre"].Width = 260;
            this.ewgridClientes.Columns["divisa"].Width = 95;

            #region Eventos

            // Together these handlers commit a click on the sel column at once and undo it if it
            // mixes currencies; double-click reuses the same check.
            this.ewgridClientes.CellContentClick += ewgridClientes_CellContentClick;
            this.ewgridClientes.CellDoubleClick += ewgridClientes_CellDoubleClick;
            this.ewgridClientes.CurrentCellDirtyStateChanged += ewgridClientes_CurrentCellDirtyStateChanged;

            #endregion

            #endregion
        }

        /// <summary>
        /// Cuando se pulsa en el check de "Seleccionar clientes" llamamos proceso de seleccion
        /// </summary>
        private void ewChkSel_Click(object sender, EventArgs e)
        {
            // Checking the box while clients of another currency are selected only shows the
            // warning and selects nothing. Unchecking skips the currency test, because deselecting
            // cannot mix currencies.
            ewgridClientes.Refresh();
            string lcDivisa = (string)ewCmbDivisa.SelectedValue;
            if (ewChkSel.Checked && DivisasDiferentes(lcDivisa)) return;
            Seleccionar(lcDivisa, ewChkSel.Checked);
        }

        /// <summary>
        /// Proceso de seleccion/deseleccion, solamente se seleccionan los clientes con la divisa de la previsión seleccionada. 
        /// </summary>
        private void Seleccionar(string tcDivisa, bool tlSel)
        {
            // Every client whose _divisa equals tcDivisa gets tlSel; clients of other currencies
            // keep their flag.
            if (this.ewgridClientes.Rows.Count > 0)
            {
                foreach (FiltroAgrupaClientes item in _oDatosAgrupa._listaClientes.Where(x => x._divisa == tcDivisa).ToList())
                {
                    item._sel = tlSel;
                }
            }
            // Repaints so the cells show the changed _sel values.
            ewgridClientes.Refresh();
        }

        /// <summary>
        /// Métodos del click de los dos solapas del grid para que los checks funcionen como se espera (Quitan y ponen el check a lo bobo) 
        /// </summary>
        private void ewgridClientes_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A check cell becomes dirty on click. Committing at once pushes the new value into
            // the bound item's _sel without waiting for the user to leave the cell.
            if (ewgridClientes.IsCurrentCellDirty)
            {
                ewgridClientes.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Métodos del click de los dos solapas del grid para que los checks funcionen como se espera (Quitan y ponen el check a lo bobo) 
        /// </summary>
        private void ewgridClientes_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the column header. Double-clicks on data rows go through the same
            // currency check as single clicks.
            if (e.RowIndex == -1) return;
            ewgridClientes_CellContentClick(sender, e);
        }

        /// <summary>
        /// Métodos del click de los dos solapas del grid para que los checks funcionen como se espera (Quitan y ponen el check a lo bobo) 
        /// </summary>
        private void ewgridClientes_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;
            if (ewgridClientes.Columns[e.ColumnIndex].Name.ToLower() == "sel")
            {
                var oCell = this.ewgridClientes.CurrentCell;

                if (oCell != null)
                {
                    FiltroAgrupaClientes mioItem = (FiltroAgrupaClientes)oCell.OwningRow.DataBoundItem;
                    // Only a newly selected item is tested against the other selected clients.
                    // Example: client A with "000" is selected and the user ticks B with "001";
                    // DivisasDiferentes("001") finds A, warns, and B's flag is reset to false.
                    if (mioItem._sel && DivisasDiferentes(mioItem._divisa))
                    {
                        mioItem._sel = false;
                        if (ewgridClientes.CurrentCell != null && ewgridClientes.CurrentCell.IsInEditMode)
                        {
                            // Ends any edit still open so the cell redraws from the reverted
                            // value.
                            ewgridClientes.EndEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Comprueba que NO estén seleccionadas dos divisas diferentes.
        /// </summary>
        private bool DivisasDiferentes(string tcDivisa)
        {
            bool DivisasDiferentes = false;
            // Returns true when any selected client has a currency other than tcDivisa, showing
            // the warning as a side effect. Clients of tcDivisa itself are not counted, so an
            // already selected item can be tested; with nothing selected, the result is false.
            if (_oDatosAgrupa._listaClientes.Count(x => x._sel && x._divisa != tcDivisa) > 0)
            {
                FUNCTIONS._MessageBox("No se pueden seleccionar clientes con divisas diferentes.", _oDatosAgrupa._Titulo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DivisasDiferentes = true;
            }

            return DivisasDiferentes;
        }

        #region Designer generado código

        /// <summary>
        /// Disposes the designer container before the base control releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the labels, grid, checkbox and combo. The checkbox starts checked and its Click
        /// runs ewChkSel_Click; Load runs TipoIvaAsistenteInicio_Load, where the data is fetched
        /// and bound.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AsistenteAgrupaPrevisionesBienvenida));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            ewLabelDesc2 = new brinoria.objetos.ewlabel();
            ewLabelDesc1 = new brinoria.objetos.ewlabel();
            ewLabelConf = new brinoria.objetos.ewlabel();
            ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.ewgridClientes = new brinoria.objetos.ewgrid();
            this.ewChkSel = new brinoria.objetos.ewcheckbox();
            this.ewCmbDivisa = new brinoria.objetos.ewcombobox();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridClientes)).BeginInit();
            this.SuspendLayout();
            // 
            // ewLabelDesc2
            // 
            ewLabelDesc2._Localizacion = LocalizacionOpcion.Bottom;
            ewLabelDesc2.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ewLabelDesc2.Location = new System.Drawing.Point(16, 118);
            ewLabelDesc2.Name = "ewLabelDesc2";
            ewLabelDesc2.Size = new System.Drawing.Size(698, 48);
            ewLabelDesc2.TabIndex = 6;
            ewLabelDesc2.Text = "de la misma divisa. Para empezar seleccione el o los clientes con previsiones pendientes de cobro para las cuales desea agrupar previsiones.";
            // 
            // ewLabelDesc1
            // 
            ewLabelDesc1._Localizacion = LocalizacionOpcion.Bottom;
            ewLabelDesc1.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ewLabelDesc1.Location = new System.Drawing.Point(16, 76);
            ewLabelDesc1.Name = "ewLabelDesc1";
            ewLabelDesc1.Size = new System.Drawing.Size(698, 70);
            ewLabelDesc1.TabIndex = 5;
            ewLabelDesc1.Text = resources.GetString("ewLabelDesc1.Text");
            // 
            // ewLabelConf
            // 
            ewLabelConf._Localizacion = LocalizacionOpcion.Bottom;
            ewLabelConf.AutoSize = true;
            ewLabelConf.Font = new Font("Segoe UI", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ewLabelConf.Location = new System.Drawing.Point(15, 18);
            ewLabelConf.Name = "ewLabelConf";
            ewLabelConf.Size = new System.Drawing.Size(731, 30);
            ewLabelConf.TabIndex = 0;
            ewLabelConf.Text = "Bienvenid@ al asistente de creación de agrupaciones de previsiones de cobro";
            // 
            // ewLabelTitulo
            // 
            ewLabelTitulo._Localizacion = LocalizacionOpcion.Bottom;
            ewLabelTitulo.Font = new Font("Segoe UI", 9.5F);
            ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            ewLabelTitulo.Name = "ewLabelTitulo";
            ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            ewLabelTitulo.TabIndex = 0;
            // 
            // ewgridClientes
            // 
            this.ewgridClientes._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridClientes._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridClientes._DescripcionOpcional = null;
            this.ewgridClientes._EditMode = false;
            this.ewgridClientes._EsOpcionalConfigUser = false;
            this.ewgridClientes._PermitirConfigUser = false;
            this.ewgridClientes._UsuarioPermiteConfigUser = false;
            this.ewgridClientes.AllowUserToAddRows = false;
            this.ewgridClientes.AllowUserToDeleteRows = false;
            this.ewgridClientes.AllowUserToResizeColumns = false;
            this.ewgridClientes.AllowUserToResizeRows = false;
            this.ewgridClientes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridClientes.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridClientes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridClientes.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridClientes.EnableHeadersVisualStyles = false;
            this.ewgridClientes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridClientes.Location = new System.Drawing.Point(20, 185);
            this.ewgridClientes.Name = "ewgridClientes";
            this.ewgridClientes.RowHeadersVisible = false;
            this.ewgridClientes.Size = new System.Drawing.Size(694, 225);
            this.ewgridClientes.TabIndex = 26;
            // 
            // ewChkSel
            // 
            this.ewChkSel._DescripcionError = "";
            this.ewChkSel._DescripcionOpcional = null;
            this.ewChkSel._EditMode = false;
            this.ewChkSel._EsOpcionalConfigUser = false;
            this.ewChkSel._GuardarEnSettings = false;
            this.ewChkSel._OpcionConfiguracion = "";
            this.ewChkSel._PermitirConfigUser = true;
            this.ewChkSel._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewChkSel._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewChkSel._UsuarioPermiteConfigUser = false;
            this.ewChkSel.AutoSize = true;
            this.ewChkSel.Checked = true;
            this.ewChkSel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewChkSel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewChkSel.Location = new System.Drawing.Point(20, 418);
            this.ewChkSel.Name = "ewChkSel";
            this.ewChkSel.Size = new System.Drawing.Size(378, 21);
            this.ewChkSel.TabIndex = 27;
            this.ewChkSel.Text = "Seleccionar/deseleccionar todos los clientes cuya divisa sea:";
            this.ewChkSel.UseVisualStyleBackColor = true;
            this.ewChkSel.Click += new System.EventHandler(this.ewChkSel_Click);
            // 
            // ewCmbDivisa
            // 
            this.ewCmbDivisa._DescripcionError = "";
            this.ewCmbDivisa._DescripcionOpcional = null;
            this.ewCmbDivisa._EditMode = false;
            this.ewCmbDivisa._ErrorValidation = false;
            this.ewCmbDivisa._EsOpcionalConfigUser = false;
            this.ewCmbDivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewCmbDivisa._PermitirConfigUser = true;
            this.ewCmbDivisa._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewCmbDivisa._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewCmbDivisa._UsuarioPermiteConfigUser = false;
            this.ewCmbDivisa.BackColor = System.Drawing.SystemColors.Window;
            this.ewCmbDivisa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewCmbDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCmbDivisa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewCmbDivisa.FormattingEnabled = true;
            this.ewCmbDivisa.Location = new System.Drawing.Point(404, 416);
            this.ewCmbDivisa.Name = "ewCmbDivisa";
            this.ewCmbDivisa.Size = new System.Drawing.Size(85, 24);
            this.ewCmbDivisa.TabIndex = 28;
            // 
            // AsistenteAgrupaPrevisionesBienvenida
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ewCmbDivisa);
            this.Controls.Add(this.ewChkSel);
            this.Controls.Add(this.ewgridClientes);
            this.Controls.Add(ewLabelDesc2);
            this.Controls.Add(ewLabelDesc1);
            this.Controls.Add(ewLabelConf);
            this.Name = "AsistenteAgrupaPrevisionesBienvenida";
            this.Size = new System.Drawing.Size(773, 553);
            this.Load += new System.EventHandler(this.TipoIvaAsistenteInicio_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridClientes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
