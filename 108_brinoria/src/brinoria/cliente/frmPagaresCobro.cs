/*
 * Shows a dialog that lists promissory notes to collect, filtered by client range, bank account
 * range, due-date range and amount range, and lets the user tick the notes to take. OnLoad sets up
 * the filter controls and their defaults. OnShown builds the grid columns, wires the grid events,
 * fills the client range and makes the first call to _Recargar_Pagares. That method queries
 * PagaresCobro and binds the resulting DataTable. Ticking rows keeps a running count in
 * ewTxtRecibos and a running sum in ewTxtEntrega, stored as formatted text that is parsed back on
 * each change. Accept gathers the ticked rows into lstSeleccionados and keeps the dialog open if
 * the checks fail.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.global;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.txtbox.UserControls;
using Diccionarios = brinoria.@global.Diccionarios;
namespace brinoria.cliente
{
    /// <summary>
    /// Selection dialog built on FormDialog; its only output is lstSeleccionados, filled when
    /// Accept is pressed.
    /// </summary>
    public class frmPagaresCobro : FormDialog
    {
        /// <summary>
        /// A call with no arguments binds here rather than to the optional-parameter overload,
        /// because C# prefers the candidate that needs no default values. _Cliente then stays empty
        /// and OnShown fills the full client range.
        /// </summary>
        public frmPagaresCobro()
        {
            _Constructor();
        }

        /// <summary>
        /// Stores the preset client code before setup runs. OnShown and timer1_Tick later use it to
        /// fix both ends of the client range to that one client.
        /// </summary>
        public frmPagaresCobro(string tcCliente = "")
        {
            _Cliente = tcCliente;
            _Constructor();
        }

        /// <summary>
        /// Field initializers run before either constructor body, so these global lookups happen
        /// once per form instance. This value is the default code length for txtCliente.
        /// </summary>
        private int _lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        /// <summary>
        /// When true, OnLoad switches txtCliente to ERP client codes and to the ERP code length.
        /// </summary>
        private bool _llTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        private bool _lSage50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));
        /// <summary>
        /// Stays null until the first _Recargar_Pagares call. ObtenerPagaresSeleccionados and
        /// btVerPagare_Click read its row count, so they rely on OnShown having loaded it.
        /// </summary>
        private DataTable dtPagares;
        /// <summary>
        /// Supplies the decimal count, display format and range used for every amount on the form:
        /// the totals, the Importe column and the amount filters.
        /// </summary>
        private ewMascara loMascaraImport = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal);
        /// <summary>
        /// Display format for the count of selected notes.
        /// </summary>
        private ewMascara loMascaraNumRecibos = new ewMascara("99,999");
        /// <summary>
        /// Holds the last state passed by the grid's select-all toggle. While it is true, each
        /// reload calls _ToggleSeleccionChecks(0) before rebinding.
        /// </summary>
        private bool _lSelTodas = false;
        /// <summary>
        /// Guards the row-height doubling in touch mode. _ConfigurarGrid runs on every reload, so
        /// without this flag the height would double again each time.
        /// </summary>
        private bool _lAlturaTactil = false;
        /// <summary>
        /// Company code stamped into every PagareCobro built by this form.
        /// </summary>
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        public string _Cliente = "";
        /// <summary>
        /// Filled by btDocAceptar1_Click before validation, so it holds the ticked notes even when
        /// the checks fail.
        /// </summary>
        public List<PagareCobro> lstSeleccionados;

        /// <summary>
        /// Shared by both constructors. InitializeComponent must run first because the next lines
        /// use controls it creates.
        /// </summary>
        private void _Constructor()
        {
            InitializeComponent();
            _Pantalla = "SEL_PAG";
            btVerPagare.Image = images.Properties.Resources.doc_forecast;
        }

        /// <summary>
        /// Prepares the filter controls once the handle exists. Grid columns and data wait until
        /// OnShown.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ewPanelGeneral.BackColor = this.BackColor;
            btRefrescar.Image = images.Properties.Resources.refresh;
            btRefrescar.ImageAlign = ContentAlignment.MiddleCenter;
            btRefrescar.Text = "&Refrescar";
            btRefrescar.TextAlign = ContentAlignment.MiddleRight;
            MaximizeBox = true;
            MinimizeBox = false;
            txtCliente._ReadOnly = false;
            txtCliente._Len = _lnDigitos;
            // ERP mode replaces the length from _lnDigitos with the configured ERP length and
            // points the code and the browser at the CLIENTEERP key.
            if (_llTorbetro)
            {
                txtCliente._LongCliPro = Convert.ToInt32(EW_GLOBAL._GetConfigERP("longclipro"));
                txtCliente._Len = txtCliente._LongCliPro;
                txtCliente._Clave = "CLIENTEERP";
                txtCliente._Browser_Clave = "CLIENTEERP";
                txtCliente._Browser_Campos = "CLIENTEERP,NOMBRE";
            };
            // Padding an empty string gives a blank code as wide as _LongCliPro; a length of 6,
            // for example, gives six spaces.
            txtCliente._Codigo = "".PadLeft(txtCliente._LongCliPro);
            // From here on, edits to the client ends run the range checks and the start-to-end
            // mirroring below.
            txtCliente._Codigo_Cambiado += txtCliente_Codigo_Cambiado;
            txtClienteFin._Codigo_Cambiado += txtClienteFin_Codigo_Cambiado;

            txtBancoIni._Codigo_Cambiado += txtBancoIni_Codigo_Cambiado;
            txtBancoFin._Codigo_Cambiado += txtBancoFin_Codigo_Cambiado;

            // The three summary boxes are written only by code: the reload, the click handler and
            // the select-all handler.
            ewTxtImporte.ReadOnly = true;
            ewTxtEntrega.ReadOnly = true;
            ewTxtRecibos.ReadOnly = true;

            ewTxtImporte.Text = 0.00m.ToString(loMascaraImport._Mascara_Net);
            ewTxtEntrega.Text = 0.00m.ToString(loMascaraImport._Mascara_Net);

            ewTxtRecibos.Text = 0.ToString(loMascaraNumRecibos._Mascara_Net);
            ewTxtImporte.TextAlign = HorizontalAlignment.Right;
            ewTxtEntrega.TextAlign = HorizontalAlignment.Right;
            ewTxtRecibos.TextAlign = HorizontalAlignment.Right;

            btVerPagare.Enabled = false;


            // The default due-date range is the working period from wd_periodoini and
            // wd_periodofin, formatted with the application's date format and parsed back into
            // DateTime.
            var lcVencimIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).ToString(EW_GLOBAL._CustomFormatDate);
            var lcVencimFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")).ToString(EW_GLOBAL._CustomFormatDate);

            txtVencimIni.Value = Convert.ToDateTime(lcVencimIni);
            txtVencimFin.Value = Convert.ToDateTime(lcVencimFin);

            string lcMinCodigoBanco = string.Empty;
            string lcMaxCodigoBanco = string.Empty;
            // Accounts are treated as banks when their code starts with the first three characters
            // of wc_CtaEnt or the first two of wc_banco. Substring throws
            // ArgumentOutOfRangeException if a trimmed value is shorter than that.
            string lcConBanc = "codigo like '" + EW_GLOBAL._GetVariable("wc_CtaEnt").ToString().Trim().Substring(0, 3) + "%' " +
                "OR codigo like '" + EW_GLOBAL._GetVariable("wc_banco").ToString().Trim().Substring(0, 2) + "%'" ;
            // _MaxMin returns the lowest and highest CODIGO in CUENTAS that match lcConBanc. Only
            // the maximum is used: a blank start plus that maximum covers every matching account.
            FUNCTIONS._MaxMin("CODIGO", "CUENTAS", ref lcMinCodigoBanco, ref lcMaxCodigoBanco, "GESTION", lcConBanc);

            txtBancoIni._Codigo = string.Empty;
            txtBancoFin._Codigo = lcMaxCodigoBanco;

            // Appends an OR clause to each bank browser's existing condition so that its lookup
            // also lists the wc_CtaEnt accounts.
            txtBancoIni._Browser_Condicion += "OR codigo like '" + EW_GLOBAL._GetVariable("wc_CtaEnt").ToString().Trim().Substring(0, 3) + "%' ";
            txtBancoFin._Browser_Condicion += "OR codigo like '" + EW_GLOBAL._GetVariable("wc_CtaEnt").ToString().Trim().Substring(0, 3) + "%' ";

            // Chained assignment: both dialog buttons take btVerPagare's size, which the designer
            // sets to 140x44.
            btDocAceptar1.Size = btDocCancelar1.Size = btVerPagare.Size;

        }

        /// <summary>
        /// The order matters: the grid structure must exist before the handlers that look up
        /// columns by name, and both must exist before the first data load.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            _ConfigurarGrid(string.Empty, string.Empty);

            // Grid handlers are attached here rather than in the designer, after the columns they
            // inspect have been created.
            ewgridDetalle.CellContentClick += this.ewgridDetalle_CellContentClick;
            ewgridDetalle.CellContentDoubleClick += this.ewgridDetalle_CellContentDoubleClick; ;
            ewgridDetalle._Event_ToggleSeleccionCheck += this.EwgridDetalle__Event_ToggleSeleccionCheck;

            // With no preset client, the range runs from the lowest to the highest client code
            // starting with the wc_cliente prefix (2 characters) or the wc_deudor or wc_clidudco
            // prefixes (3 characters each).
            if (string.IsNullOrWhiteSpace(_Cliente))
            {
                string lcMinCodigoCliente = string.Empty;
                string lcMaxCodigoCliente = string.Empty;
                string lcConCliente = "codigo like '" + EW_GLOBAL._GetVariable("wc_cliente").ToString().Trim().Substring(0, 2) + "%'  " +
                    "OR codigo like '" + EW_GLOBAL._GetVariable("wc_deudor").ToString().Trim().Substring(0, 3) + "%' " +
                    " OR codigo like '" + EW_GLOBAL._GetVariable("wc_clidudco").ToString().Trim().Substring(0, 3) + "%' ";

                FUNCTIONS._MaxMin("CODIGO", "CLIENTES", ref lcMinCodigoCliente, ref lcMaxCodigoCliente, "GESTION", lcConCliente);

                txtCliente._Codigo = lcMinCodigoCliente;
                txtClienteFin._Codigo = lcMaxCodigoCliente;
                txtCliente.Focus();
            }
            else
            {
                // A preset client is applied only if txtCliente is still blank. timer1_Tick sets
                // it again shortly afterwards in any case.
                if (string.IsNullOrWhiteSpace(txtCliente._Codigo))
                {
                    txtCliente._Codigo = _Cliente;
                    txtClienteFin._Codigo = _Cliente;
                }
            }

            txtImporteIni.DecimalPlaces = loMascaraImport._Num_Decimales;
            txtImporteFin.DecimalPlaces = loMascaraImport._Num_Decimales;

            // decimal(999999999, 0, 0, false, 2) holds the low word 999999999 with scale 2, which
            // is 9,999,999.99. This makes the default upper amount high enough to leave amounts
            // effectively unfiltered.
            txtImporteFin.Text=new decimal(999999999, 0, 0, false, 2).ToString(loMascaraImport._Mascara_Net);

            // One-shot timer with a 50 ms interval, started just before the first load. Its tick
            // reapplies the preset client to both ends.
            timer1.Enabled = true;
            _Recargar_Pagares();
        }

        /// <summary>
        /// Walks the grid rows rather than dtPagares, so the result follows what is ticked on
        /// screen. An empty table gives an empty list.
        /// </summary>
        private List<PagareCobro> ObtenerPagaresSeleccionados()
        {
            List<PagareCobro> lisPagaresSel = new List<PagareCobro>();

            if (dtPagares.Rows.Count > 0)
            {
                for (int x = 0; x < ewgridDetalle.Rows.Count; x++)
                {
                    // Cell lookups by column name are case-insensitive in DataGridView, so
                    // "cliente" finds the column named "Cliente".
                    if (Convert.ToBoolean(ewgridDetalle.Rows[x].Cells["sel"].Value))
                    {
                        PagareCobro objPagCobSel = new PagareCobro();

                        objPagCobSel._Empresa = _cEmpresa;
                        objPagCobSel._Cliente = Convert.ToString(ewgridDetalle.Rows[x].Cells["cliente"].Value);
                        // The note number is trimmed and right-padded to 10 characters; "123", for
                        // example, becomes "123" followed by seven spaces.
                        objPagCobSel._Pagare = Convert.ToString(ewgridDetalle.Rows[x].Cells["pagare"].Value).Trim().PadRight(10, ' ');

                        lisPagaresSel.Add(objPagCobSel);
                    }
                }
            }

            return lisPagaresSel;
        }

        /// <summary>
        /// When a start client is entered and the end is blank, the end is set to the same code, so
        /// the range becomes that single client.
        /// </summary>
        private void txtCliente_Codigo_Cambiado()
        {

            // si hay codigo inicial pero no final, se hace mínimo a inicial
            if (!string.IsNullOrWhiteSpace(txtCliente._Codigo) && string.IsNullOrWhiteSpace(txtClienteFin._Codigo))
            {
                txtClienteFin._Codigo = txtCliente._Codigo;
            }
        }

        /// <summary>
        /// Adds one row's Importe, rounded to the mask's decimal count, to the running sum in
        /// ewTxtEntrega. The sum is parsed from the box and written back with the amount format.
        /// </summary>
        private void CallAnotherFunction(DataGridViewRow d)
        {
            decimal Entrega = Convert.ToDecimal(ewTxtEntrega.Text  );
            Entrega += FUNCTIONS._Round(Convert.ToDecimal(d.Cells["importe"].Value), loMascaraImport._Num_Decimales);
            ewTxtEntrega.Text = Entrega.ToString(loMascaraImport._Mascara_Net);
        }

        /// <summary>
        /// Runs when the grid's select-all toggle changes. Instead of adjusting the totals step by
        /// step, it recounts the ticked rows and rebuilds the sum from zero.
        /// </summary>
        private void EwgridDetalle__Event_ToggleSeleccionCheck(bool tlEstado)
        {
            _lSelTodas = tlEstado;
            btDocAceptar1.Focus();
            // Counts rows whose sel cell is true and writes the count with Convert.ToString,
            // without the number mask used by the click handler.
            ewTxtRecibos.Text = Convert.ToString((
                                            from DataGridViewRow x in ewgridDetalle.Rows.OfType<DataGridViewRow>()
                                            where (bool)x.Cells["sel"].Value
                                            select x
                                            ).Count());
            // The sum is reset before the loop, so each ticked row is added exactly once through
            // CallAnotherFunction.
            ewTxtEntrega.Text = "0";
            (from DataGridViewRow x in ewgridDetalle.Rows.OfType<DataGridViewRow>()
             where (bool)x.Cells["sel"].Value
             select x
                                            ).ToList().ForEach(d =>
                                            {
                                                CallAnotherFunction(d);
                                            });

        }

        /// <summary>
        /// Header clicks (row -1) are ignored. Otherwise the double click is forwarded to the click
        /// handler, so a fast second click on the checkbox also flips it.
        /// </summary>
        private void ewgridDetalle_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            #region _VALIDACIONES 
            if (e.RowIndex == -1) { return; }
            #endregion
            ewgridDetalle_CellContentClick(sender, e);
        }

        /// <summary>
        /// Keeps the count and the sum in step with one checkbox flip, so the totals never need a
        /// full rescan.
        /// </summary>
        private void ewgridDetalle_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            #region _VALIDACIONES

            if (e.RowIndex == -1 || ewgridDetalle.Rows[e.RowIndex] == null) { return; }

            #endregion

            // Only the sel column reacts. The handler works on CurrentRow and CurrentCell, not on
            // e.RowIndex, so it relies on the clicked cell being current.
            if (ewgridDetalle.Columns[e.ColumnIndex].Name.Trim().ToLower() == "sel" && ewgridDetalle.CurrentRow != null)
            {
                DataGridViewRow d = ewgridDetalle.CurrentRow;
                int Recibos = Convert.ToInt32(ewTxtRecibos.Text);
                decimal Entrega = Convert.ToDecimal(ewTxtEntrega.Text);
                // The value is read before it is flipped: an unticked row adds and a ticked row
                // subtracts. For example, a count of 2 and a sum of 150.00 with an unticked row of
                // 25.50 become 3 and 175.50.
                if (!Convert.ToBoolean(ewgridDetalle.CurrentCell.Value))
                {
                    Recibos += 1;
                    Entrega += FUNCTIONS._Round(Convert.ToDecimal(d.Cells["importe"].Value), loMascaraImport._Num_Decimales);
                }
                else
                {
                    Recibos -= 1;
                    Entrega -= FUNCTIONS._Round(Convert.ToDecimal(d.Cells["importe"].Value), loMascaraImport._Num_Decimales); ;
                }

                // The checkbox value is flipped here by code, after the totals have been worked
                // out from its old value.
                ewgridDetalle.CurrentCell.Value = !Convert.ToBoolean(ewgridDetalle.CurrentCell.Value);
                // Queues a Tab keystroke for the focused control, which moves off the edited
                // checkbox cell.
                SendKeys.Send("{TAB}");
                ewTxtRecibos.Text = Recibos.ToString(loMascaraNumRecibos._Mascara_Net);

                ewTxtEntrega.Text = Entrega.ToString(loMascaraImport._Mascara_Net);
            }
        }

        //ODP : 002094 - relativo al mantenimiento de pagarés
        private void _ConfigurarGrid(string lcClienteIni, string lcClienteFin)
        {
            ewgridDetalle.Refresh();
            ewgridDetalle.AutoGenerateColumns = false;

            ewgridDetalle.RowHeadersVisible = false;
            ewgridDetalle.AllowUserToAddRows = false;
            ewgridDetalle.AllowUserToDeleteRows = false;
            ewgridDetalle._FiltrarPorColumna = true;
            ewgridDetalle.BorderStyle = BorderStyle.Fixed3D;
            ewgridDetalle.AllowUserToResizeRows = false;
            ewgridDetalle.AllowUserToResizeColumns = true;
            ewgridDetalle.AllowUserToOrderColumns = false;
            ewgridDetalle.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            ewgridDetalle.ScrollBars = ScrollBars.Both;
            ewgridDetalle.SelectionMode = DataGridViewSelectionMode.CellSelect;
            ewgridDetalle.MultiSelect = true;
            ewgridDetalle.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            // si aún no tiene completada la estructura de columnas
            if (ewgridDetalle.Columns.Count <= 0)
            {
                #region Sel
                // Each column's Name is the key the handlers use, such as "sel", "pagare",
                // "Cliente" and "Importe". Its DataPropertyName is the DataTable field it binds
                // to.
                ewDataGridViewCheckBoxColumn dgvs = new ewDataGridViewCheckBoxColumn();
                dgvs._ColumnHeaderImageAlign = HorizontalAlignment.Center;
                dgvs._SelectionColumn = true;
                dgvs.Name = "sel";
                dgvs.HeaderText = " ";
                dgvs.ValueType = typeof(bool);
                dgvs.Visible = true;
                dgvs.ReadOnly = false;
                dgvs.Width = 50;
                dgvs.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvs.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvs.SortMode = DataGridViewColumnSortMode.Automatic;
                dgvs.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                dgvs.DataPropertyName = "_Sel";
                ewgridDetalle.Columns.Add(dgvs);

                // Pagaré
                ewDataGridViewTextBoxColumn col7 = new ewDataGridViewTextBoxColumn();
                col7.Name = "pagare";
                col7.HeaderText = "Pagaré";
                col7.ValueType = typeof(string);
                col7.Width = 80;
                col7.Visible = true;
                col7.ReadOnly = true;
                col7.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft; 
                col7.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft; 
                col7.SortMode = DataGridViewColumnSortMode.Automatic;
                col7.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                col7.DataPropertyName = "pagare";
                col7.ValueType = typeof(string);
                ewgridDetalle.Columns.Add(col7);

                // Cliente
                ewDataGridViewTextBoxColumn col8 = new ewDataGridViewTextBoxColumn();
                col8.Name = "Cliente";
                col8.HeaderText = "Cliente";
                col8.ValueType = typeof(string);
                col8.Width = 70;
                col8.Visible = true;
                col8.ReadOnly = true;
                col8.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft; 
                col8.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft; 
                col8.SortMode = DataGridViewColumnSortMode.Automatic;
                col8.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells ;
                col8.DataPropertyName = "cliente";
                col8.ValueType = typeof(string);
                ewgridDetalle.Columns.Add(col8);

                // Nombre
                ewDataGridViewTextBoxColumn col9 = new ewDataGridViewTextBoxColumn();

                col9.Name = "Nombre";
                col9.HeaderText = "Nombre";
                col9.ValueType = typeof(string);
                col9.Width = 180;
                col9.ReadOnly = true;
                col9.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft; 
                col9.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft; 
                col9.SortMode = DataGridViewColumnSortMode.Automatic;
                col9.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill ;
                col9.Visible = true;
                col9.DataPropertyName = "nombre_cliente";
                col9.ValueType = typeof(string);

                ewgridDetalle.Columns.Add(col9);

                // Fecha Vto.
                ewDataGridViewTextBoxColumn colF = new ewDataGridViewTextBoxColumn();
                colF.Name = "Vencim";
                colF.HeaderText = "Vencimiento";
                colF.ValueType = typeof(DateTime );
                colF.DefaultCellStyle.Format = "dd/MM/yyyy";
                colF.Width = 100;
                colF.Visible = true;
                colF.ReadOnly = true;
                colF.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; 
                colF.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; 
                colF.SortMode = DataGridViewColumnSortMode.Automatic;
                colF.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                colF.DataPropertyName = "f_vto";
                ewgridDetalle.Columns.Add(colF);


                // Importe
                DataGridViewNumericUpDownColumn col1 = new DataGridViewNumericUpDownColumn();
                col1.Name = "Importe";
                col1.HeaderText = "Importe";
                col1.ValueType = typeof(decimal);
                col1.Width = 90;
                col1.Visible = true;
                col1.ReadOnly = true;
                col1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; 
                col1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight; 
                col1.DataPropertyName = "importe";
                col1.SortMode = DataGridViewColumnSortMode.Automatic;
                col1.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                col1.DecimalPlaces = loMascaraImport._Num_Decimales;
                col1.DefaultCellStyle.Format = loMascaraImport._Mascara_Net;
                col1.Maximum = loMascaraImport._Rango_Max;
                col1.Minimum = loMascaraImport._Rango_Min;
                col1.Increment = 1;
                col1.ThousandsSeparator = false;
                ewgridDetalle.Columns.Add(col1);

             


                // Remesa
                ewDataGridViewTextBoxColumn col11 = new ewDataGridViewTextBoxColumn();
                // The remesa and Empresa columns are bound but hidden, so their values sit in each
                // row without being shown.
                col11.Name = "remesa";
                col11.HeaderText = "Remesa";
                col11.ValueType = typeof(string);
                col11.Width = 80;
                col11.Visible = false;
                col11.ReadOnly = true;
                col11.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft; 
                col11.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft; 
                col11.SortMode = DataGridViewColumnSortMode.Automatic;
                col11.DataPropertyName = "num_remesa";
                col11.ValueType = typeof(string);
                ewgridDetalle.Columns.Add(col11);

                // Empresa
                ewDataGridViewTextBoxColumn col12 = new ewDataGridViewTextBoxColumn();
                col12.Name = "Empresa";
                col12.HeaderText = "Empresa";
                col12.ValueType = typeof(string);
                col12.Width = 80;
                col12.Visible = false;
                col12.ReadOnly = true;
                col12.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft; 
                col12.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft; 
                col12.SortMode = DataGridViewColumnSortMode.Automatic;
                col12.DataPropertyName = "empresa";
                col12.ValueType = typeof(string);
                ewgridDetalle.Columns.Add(col12);



                #endregion
            }




            // En modo táctil, hacemos las filas tal cual el doble, y el cliente con búsqueda táctil
            if (_TipoFormulario == _TiposFormulario.Tactil)
            {
                // In touch mode the row height is doubled once only, and txtCliente switches to
                // touch search. In other modes txtCliente is reset to the standard visual type.
                if (!_lAlturaTactil)
                {
                    ewgridDetalle._AlturaFila = ewgridDetalle._AlturaFila * 2;
                    _lAlturaTactil = true;
                }
                txtCliente._Tactil = true;
            }
            else
            {
                txtCliente._Tactil = false;
                txtCliente._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            }
        }

        /// <summary>
        /// The list is built before validation, so lstSeleccionados holds the ticked notes even
        /// when the checks fail.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            lstSeleccionados = this.ObtenerPagaresSeleccionados();
            if (!_Comprobaciones_Previas(lstSeleccionados))
            {
                // Resetting DialogResult to None stops a modal form from closing after the click,
                // so the user can correct the selection.
                DialogResult = DialogResult.None;
                return;
            }
        }

        /// <summary>
        /// Closes the dialog without filling lstSeleccionados.
        /// </summary>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Returns true when the dialog may close. Warnings show an OK box and block closing; an
        /// error message, if set, asks Yes/No and lets a Yes go through.
        /// </summary>
        private bool _Comprobaciones_Previas(List<PagareCobro> tlisPagCobSel)
        {
            
            bool llValidate = true;
            string lcMensajeAviso = "";
            string lcMensajeError = "";
            // The count comes from the ewTxtRecibos text, not from the list passed in, so it
            // relies on that box matching the grid.
            int _nRecibos = Convert.ToInt32(ewTxtRecibos.Text);
            decimal _nEntrega = Convert.ToDecimal(ewTxtEntrega.Text);

       

            // With nothing ticked, the warning blocks closing.
            if (_nRecibos == 0)
                lcMensajeAviso = "No se han seleccionado pagarés.";
            
            llValidate = string.IsNullOrWhiteSpace(lcMensajeAviso);
            if (!llValidate)
            {
                _MessageBox(lcMensajeAviso, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
            }
            else
            {

                llValidate = string.IsNullOrWhiteSpace(lcMensajeError);
                if (!llValidate)
                {
                    llValidate = _MessageBox(lcMensajeError, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.None) ==DialogResult.Yes;
                }

            }

            //fin de las comprobaciones
            return llValidate;
        }

        /// <summary>
        /// Opens the note under the current row in its own modal view and then reloads the list.
        /// </summary>
        private void btVerPagare_Click(object sender, EventArgs e)
        {
            // When wl_normal is false the view is refused; the message names this case as a
            // consolidated company.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
            {
                _MessageBox("En una empresa consolidada no se pueden consultar pagarés de cobro." +
                            Environment.NewLine + Environment.NewLine + "Opción no disponible.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // If the table is empty, nothing happens and no message is shown. The button is also
            // disabled in that case by _Recargar_Pagares.
            if (dtPagares.Rows.Count > 0)
            {
                if (ewgridDetalle.CurrentRow != null)
                {
                    DataGridViewRow d = ewgridDetalle.CurrentRow;
                    if (!string.IsNullOrWhiteSpace (d.Cells["pagare"].Value.ToString()))
                    {
                        PagareCobro objPagCobSel = new PagareCobro();

                        objPagCobSel._Empresa = _cEmpresa;
                        objPagCobSel._Cliente = d.Cells["cliente"].Value.ToString();
                        // Unlike ObtenerPagaresSeleccionados, the note number here is not padded
                        // to 10 characters.
                        objPagCobSel._Pagare = d.Cells["pagare"].Value.ToString();
                        // The key is made of company, client and note joined by "|", for example
                        // "01|4300001|P-17".
                        objPagCobSel._Codigo = _cEmpresa + "|" + d.Cells["cliente"].Value.ToString() + "|" + d.Cells["pagare"].Value.ToString();
                        objPagCobSel._ForzarShowDialog = true;
                        objPagCobSel._Show();
                        // The reload picks up any edits made in the note view, and it also resets
                        // the selection count and sum to zero.
                        _Recargar_Pagares();
                    }
                    else
                    {
                        _MessageBox("No está situado sobre ningún registro de pagaré de cobro.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                    }
                }
                else
                {
                    _MessageBox("No está situado sobre ningún registro de pagaré de cobro.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                }
            }

        }


        /// <summary>
        /// Turns itself off first so that it runs only once, then fixes both client ends to the
        /// preset client. It does not reload the grid.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            if (!string.IsNullOrWhiteSpace(_Cliente))
            {
                txtCliente._Codigo = _Cliente;
                txtClienteFin._Codigo = _Cliente;
            }
        }

        /// <summary>
        /// Reads every filter control, asks PagaresCobro for the matching notes and rebinds the
        /// grid. The grand total is recalculated and the selection totals are reset.
        /// </summary>
        private void _Recargar_Pagares()
        {
            var lcClienteIni = txtCliente._Codigo;
            var lcClienteFin = txtClienteFin._Codigo;

            string lcBanIni = txtBancoIni._Codigo;
            string lcBanFin = txtBancoFin._Codigo;
            DateTime? ldVencimIni = txtVencimIni.Value;
            DateTime? ldVencimFin = txtVencimFin.Value;

            decimal lnImpIni = txtImporteIni.Value;
            decimal lnImpFin = txtImporteFin.Value;

            PagaresCobro oPagaresCobro = new PagaresCobro(
                lcClienteIni,
                lcClienteFin,
                lcBanIni,
                lcBanFin,
                ldVencimIni,
                ldVencimFin,
                lnImpIni,
                lnImpFin
                );

            dtPagares = oPagaresCobro._DataTable();
            // If select-all was last switched on, the grid's toggle is called with 0 before the
            // new table is bound.
            if (_lSelTodas)
            {
                ewgridDetalle._ToggleSeleccionChecks(0);
            }
            ewgridDetalle.AutoGenerateColumns = false;
            ewgridDetalle.DataSource = dtPagares;
            // Called after binding, so the column structure exists even on the first load.
            _ConfigurarGrid(lcClienteIni, lcClienteFin);

            // primero totalizamos importe y convertimos a string
            ewTxtImporte.Text = Enumerable.Sum(dtPagares.AsEnumerable(), p => p.Field<decimal>("importe")).ToString(loMascaraImport._Mascara_Net);

            ewTxtEntrega.Text = 0.00m.ToString(loMascaraImport._Mascara_Net); //0.00 
            ewTxtRecibos.Text = 0.ToString(loMascaraNumRecibos._Mascara_Net);//0

            // Disabling the view button on an empty result keeps btVerPagare_Click away from the
            // no-row case.
            btVerPagare.Enabled = (dtPagares.Rows.Count > 0);
        }

        /// <summary>
        /// Warns when the end client is blank or sorts before the start, using culture-aware
        /// string.Compare on trimmed codes. For example, a start of "4300010" and an end of
        /// "4300002" give a negative result and a warning. The value is left as entered.
        /// </summary>
        private void txtClienteFin_Codigo_Cambiado()
        {
            // Si reemplazan el cliente final por un código anterior (sea o no en blanco), o por blancos, se lanza un aviso
            if (!string.IsNullOrWhiteSpace(txtCliente._Codigo.Trim()) && !string.IsNullOrWhiteSpace(txtClienteFin._Codigo.Trim())
                ||
                (string.IsNullOrWhiteSpace(txtClienteFin._Codigo.Trim())))
            {
                if (string.IsNullOrWhiteSpace(txtClienteFin._Codigo.Trim())
                    ||
                    string.Compare(txtClienteFin._Codigo.Trim(), txtCliente._Codigo.Trim()) < 0)
                {
                    string lcConfirma = "El cliente inicial no puede ser mayor al cliente final";
                    _MessageBox(lcConfirma, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.None);

                }
            }
        }

        /// <summary>
        /// On a change to the start bank, warns only when both ends are filled and the end sorts
        /// before the start.
        /// </summary>
        private void txtBancoIni_Codigo_Cambiado()
        {
            if (!string.IsNullOrWhiteSpace(txtBancoFin._Codigo.Trim()) && !string.IsNullOrWhiteSpace(txtBancoIni._Codigo.Trim())
                 &&
               string.Compare(txtBancoFin._Codigo.Trim(), txtBancoIni._Codigo.Trim()) < 0)
            {
                    string lcConfirma = "El banco inicial no puede ser mayor al banco final";
                    _MessageBox(lcConfirma, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.None);
            }
        }

        /// <summary>
        /// On a change to the end bank, with a start bank filled, warns if the end is blank or
        /// sorts before the start. With a blank start it never warns.
        /// </summary>
        private void txtBancoFin_Codigo_Cambiado()
        {
            // Si reemplazan el banco final por un código anterior (sea o no en blanco), o por blancos, se lanza un aviso

            if (!string.IsNullOrWhiteSpace(txtBancoIni._Codigo.Trim()))
            {
                if (string.IsNullOrWhiteSpace(txtBancoFin._Codigo.Trim())
                    ||
                    string.Compare(txtBancoFin._Codigo.Trim(), txtBancoIni._Codigo.Trim()) < 0)
                {
                    string lcConfirma = "El banco inicial no puede ser mayor al banco final";
                    _MessageBox(lcConfirma, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.None);

                }
            }
        }

        /// <summary>
        /// Reruns the query with whatever filters are currently entered.
        /// </summary>
        private void btRefrescar_Click(object sender, EventArgs e)
        {
            _Recargar_Pagares();
        }

        #region Designer
        private System.ComponentModel.IContainer components = null;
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
        /// btDocCancelar1, btSalir1, btDocAceptar1 and _oErrorProvider are used here but not
        /// declared in this class, so they come from FormDialog. Only their look, position and
        /// click wiring are set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPagaresCobro));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.ewPanelGeneral = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.btRefrescar = new brinoria.objetos.ewbutton();
            this.lblImporteFin = new brinoria.objetos.ewlabel();
            this.txtImporteFin = new brinoria.objetos.txtImporte();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.txtImporteIni = new brinoria.objetos.txtImporte();
            this.lblImporte = new brinoria.objetos.ewlabel();
            this.lblVencimiento = new brinoria.objetos.ewlabel();
            this.lblCliente = new brinoria.objetos.ewlabel();
            this.lblBanco = new brinoria.objetos.ewlabel();
            this.lblClienteCab = new brinoria.objetos.ewlabel();
            this.txtCliente = new brinoria.txtbox.UserControls.txtCliente();
            this.lblClienteFin = new brinoria.objetos.ewlabel();
            this.txtClienteFin = new brinoria.txtbox.UserControls.txtCliente();
            this.lblBancoIni = new brinoria.objetos.ewlabel();
            this.txtBancoIni = new brinoria.txtbox.UserControls.txtBanco();
            this.lblBancoFin = new brinoria.objetos.ewlabel();
            this.txtBancoFin = new brinoria.txtbox.UserControls.txtBanco();
            this.lblFechaIni = new brinoria.objetos.ewlabel();
            this.txtVencimIni = new brinoria.objetos.ewdatetime();
            this.lblFechaFin = new brinoria.objetos.ewlabel();
            this.txtVencimFin = new brinoria.objetos.ewdatetime();
            this.ewPanelPagares = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewgridDetalle = new brinoria.objetos.ewgrid();
            this.ewlblRecibos = new brinoria.objetos.ewlabel();
            this.ewTxtRecibos = new brinoria.objetos.ewtextbox();
            this.lblEntrega = new brinoria.objetos.ewlabel();
            this.ewTxtEntrega = new brinoria.objetos.ewtextbox();
            this.ewlblTotalImporte = new brinoria.objetos.ewlabel();
            this.ewTxtImporte = new brinoria.objetos.ewtextbox();
            this.btVerPagare = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelGeneral._Panel.SuspendLayout();
            this.ewPanelGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteFin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteIni)).BeginInit();
            this.ewPanelPagares._Panel.SuspendLayout();
            this.ewPanelPagares.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDetalle)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(858, 616);
            this.btDocCancelar1.Size = new System.Drawing.Size(140, 44);
            this.btDocCancelar1.TabIndex = 21;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(227, 301);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(714, 616);
            this.btDocAceptar1.Size = new System.Drawing.Size(140, 44);
            this.btDocAceptar1.TabIndex = 20;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 50;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ewPanelGeneral
            // 
            this.ewPanelGeneral._Panel.AllowDrop = true;
            this.ewPanelGeneral._Panel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewPanelGeneral._Panel.Controls.Add(this.btRefrescar);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblImporteFin);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtImporteFin);
            this.ewPanelGeneral._Panel.Controls.Add(this.ewlabel6);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtImporteIni);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblImporte);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblVencimiento);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblCliente);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblBanco);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblClienteCab);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtCliente);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblClienteFin);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtClienteFin);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblBancoIni);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtBancoIni);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblBancoFin);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtBancoFin);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblFechaIni);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtVencimIni);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblFechaFin);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtVencimFin);
            this.ewPanelGeneral._Panel.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelGeneral._Panel.Location = new System.Drawing.Point(0, 2);
            this.ewPanelGeneral._Panel.Name = "_Panel";
            this.ewPanelGeneral._Panel.Size = new System.Drawing.Size(995, 151);
            this.ewPanelGeneral._Panel.TabIndex = 1;
            this.ewPanelGeneral._Titulo = "Opciones para filtrado de pagarés";
            this.ewPanelGeneral.AllowDrop = true;
            this.ewPanelGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewPanelGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelGeneral.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelGeneral.Location = new System.Drawing.Point(0, 2);
            this.ewPanelGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelGeneral.Name = "ewPanelGeneral";
            this.ewPanelGeneral.Size = new System.Drawing.Size(1008, 155);
            this.ewPanelGeneral.TabIndex = 121;
            // 
            // btRefrescar
            // 
            this.btRefrescar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btRefrescar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btRefrescar._Tooltip = "";
            this.btRefrescar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btRefrescar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btRefrescar.Image = ((System.Drawing.Image)(resources.GetObject("btRefrescar.Image")));
            this.btRefrescar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btRefrescar.Location = new System.Drawing.Point(885, 23);
            this.btRefrescar.Margin = new System.Windows.Forms.Padding(4);
            this.btRefrescar.Name = "btRefrescar";
            this.btRefrescar.Size = new System.Drawing.Size(105, 51);
            this.btRefrescar.TabIndex = 32;
            this.btRefrescar.Text = "&Refrescar";
            this.btRefrescar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btRefrescar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btRefrescar.UseVisualStyleBackColor = true;
            this.btRefrescar.Click += new System.EventHandler(this.btRefrescar_Click);
            // 
            // lblImporteFin
            // 
            this.lblImporteFin.AutoSize = true;
            this.lblImporteFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblImporteFin.Location = new System.Drawing.Point(501, 121);
            this.lblImporteFin.Name = "lblImporteFin";
            this.lblImporteFin.Size = new System.Drawing.Size(42, 16);
            this.lblImporteFin.TabIndex = 26;
            this.lblImporteFin.Text = "Hasta";
            // 
            // txtImporteFin
            // 
            this.txtImporteFin._Divisa = "";
            this.txtImporteFin._ErrorValidation = false;
            this.txtImporteFin._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImporteFin._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtImporteFin._ReadOnly = false;
            this.txtImporteFin._SelectOnEntry = false;
            this.txtImporteFin._Tooltip = "";
            this.txtImporteFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtImporteFin.Location = new System.Drawing.Point(546, 119);
            this.txtImporteFin.Name = "txtImporteFin";
            this.txtImporteFin.Size = new System.Drawing.Size(120, 22);
            this.txtImporteFin.TabIndex = 27;
            this.txtImporteFin.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel6
            // 
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(115, 121);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(45, 16);
            this.ewlabel6.TabIndex = 24;
            this.ewlabel6.Text = "Desde";
            // 
            // txtImporteIni
            // 
            this.txtImporteIni._Divisa = "";
            this.txtImporteIni._ErrorValidation = false;
            this.txtImporteIni._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImporteIni._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtImporteIni._ReadOnly = false;
            this.txtImporteIni._SelectOnEntry = false;
            this.txtImporteIni._Tooltip = "";
            this.txtImporteIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtImporteIni.Location = new System.Drawing.Point(165, 119);
            this.txtImporteIni.Name = "txtImporteIni";
            this.txtImporteIni.Size = new System.Drawing.Size(120, 22);
            this.txtImporteIni.TabIndex = 25;
            this.txtImporteIni.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblImporte
            // 
            this.lblImporte.AutoSize = true;
            this.lblImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblImporte.Location = new System.Drawing.Point(14, 120);
            this.lblImporte.Name = "lblImporte";
            this.lblImporte.Size = new System.Drawing.Size(57, 17);
            this.lblImporte.TabIndex = 134;
            this.lblImporte.Text = "Importe:";
            // 
            // lblVencimiento
            // 
            this.lblVencimiento.AutoSize = true;
            this.lblVencimiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblVencimiento.Location = new System.Drawing.Point(14, 91);
            this.lblVencimiento.Name = "lblVencimiento";
            this.lblVencimiento.Size = new System.Drawing.Size(82, 17);
            this.lblVencimiento.TabIndex = 133;
            this.lblVencimiento.Text = "Vencimiento:";
            // 
            // lblCliente
            // 
            this.lblCliente.AutoSize = true;
            this.lblCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCliente.Location = new System.Drawing.Point(14, 31);
            this.lblCliente.Name = "lblCliente";
            this.lblCliente.Size = new System.Drawing.Size(50, 17);
            this.lblCliente.TabIndex = 129;
            this.lblCliente.Text = "Cliente:";
            // 
            // lblBanco
            // 
            this.lblBanco.AutoSize = true;
            this.lblBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblBanco.Location = new System.Drawing.Point(14, 62);
            this.lblBanco.Name = "lblBanco";
            this.lblBanco.Size = new System.Drawing.Size(46, 17);
            this.lblBanco.TabIndex = 130;
            this.lblBanco.Text = "Banco:";
            // 
            // lblClienteCab
            // 
            this.lblClienteCab.AutoSize = true;
            this.lblClienteCab.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblClienteCab.Location = new System.Drawing.Point(115, 32);
            this.lblClienteCab.Name = "lblClienteCab";
            this.lblClienteCab.Size = new System.Drawing.Size(45, 17);
            this.lblClienteCab.TabIndex = 0;
            this.lblClienteCab.Text = "Desde";
            // 
            // txtCliente
            // 
            this.txtCliente._Alto_Despleg_Combo = 106;
            this.txtCliente._Ancho_Despleg_Combo = 197;
            this.txtCliente._AnchoCombo = 0;
            this.txtCliente._Autoload_Mante_FirstValue = false;
            this.txtCliente._CaracterAncho = ' ';
            this.txtCliente._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCliente._Documento = null;
            this.txtCliente._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliente._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCliente._ListaTodosCodigos")));
            this.txtCliente._Mostrar_Mensaje = true;
            this.txtCliente._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliente.Location = new System.Drawing.Point(165, 28);
            this.txtCliente.Margin = new System.Windows.Forms.Padding(2);
            this.txtCliente.Name = "txtCliente";
            this.txtCliente.Size = new System.Drawing.Size(320, 25);
            this.txtCliente.TabIndex = 1;
            // 
            // lblClienteFin
            // 
            this.lblClienteFin.AutoSize = true;
            this.lblClienteFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblClienteFin.Location = new System.Drawing.Point(501, 32);
            this.lblClienteFin.Name = "lblClienteFin";
            this.lblClienteFin.Size = new System.Drawing.Size(41, 17);
            this.lblClienteFin.TabIndex = 2;
            this.lblClienteFin.Text = "Hasta";
            // 
            // txtClienteFin
            // 
            this.txtClienteFin._Alto_Despleg_Combo = 106;
            this.txtClienteFin._Ancho_Despleg_Combo = 197;
            this.txtClienteFin._AnchoCombo = 0;
            this.txtClienteFin._Autoload_Mante_FirstValue = false;
            this.txtClienteFin._CaracterAncho = ' ';
            this.txtClienteFin._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtClienteFin._Documento = null;
            this.txtClienteFin._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtClienteFin._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtClienteFin._ListaTodosCodigos")));
            this.txtClienteFin._Mostrar_Mensaje = true;
            this.txtClienteFin._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtClienteFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtClienteFin.Location = new System.Drawing.Point(546, 28);
            this.txtClienteFin.Margin = new System.Windows.Forms.Padding(2);
            this.txtClienteFin.Name = "txtClienteFin";
            this.txtClienteFin.Size = new System.Drawing.Size(320, 25);
            this.txtClienteFin.TabIndex = 3;
            // 
            // lblBancoIni
            // 
            this.lblBancoIni.AutoSize = true;
            this.lblBancoIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblBancoIni.Location = new System.Drawing.Point(115, 63);
            this.lblBancoIni.Name = "lblBancoIni";
            this.lblBancoIni.Size = new System.Drawing.Size(45, 17);
            this.lblBancoIni.TabIndex = 4;
            this.lblBancoIni.Text = "Desde";
            // 
            // txtBancoIni
            // 
            this.txtBancoIni._Alto_Despleg_Combo = 106;
            this.txtBancoIni._Ancho_Despleg_Combo = 197;
            this.txtBancoIni._AnchoCombo = 0;
            this.txtBancoIni._Autoload_Mante_FirstValue = false;
            this.txtBancoIni._CaracterAncho = ' ';
            this.txtBancoIni._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtBancoIni._Expandir = true;
            this.txtBancoIni._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBancoIni._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtBancoIni._ListaTodosCodigos")));
            this.txtBancoIni._Mostrar_Mensaje = true;
            this.txtBancoIni._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtBancoIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBancoIni.Location = new System.Drawing.Point(165, 59);
            this.txtBancoIni.Margin = new System.Windows.Forms.Padding(2);
            this.txtBancoIni.Name = "txtBancoIni";
            this.txtBancoIni.Size = new System.Drawing.Size(320, 25);
            this.txtBancoIni.TabIndex = 5;
            // 
            // lblBancoFin
            // 
            this.lblBancoFin.AutoSize = true;
            this.lblBancoFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblBancoFin.Location = new System.Drawing.Point(501, 63);
            this.lblBancoFin.Name = "lblBancoFin";
            this.lblBancoFin.Size = new System.Drawing.Size(41, 17);
            this.lblBancoFin.TabIndex = 6;
            this.lblBancoFin.Text = "Hasta";
            // 
            // txtBancoFin
            // 
            this.txtBancoFin._Alto_Despleg_Combo = 106;
            this.txtBancoFin._Ancho_Despleg_Combo = 197;
            this.txtBancoFin._AnchoCombo = 0;
            this.txtBancoFin._Autoload_Mante_FirstValue = false;
            this.txtBancoFin._CaracterAncho = ' ';
            this.txtBancoFin._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtBancoFin._Expandir = true;
            this.txtBancoFin._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBancoFin._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtBancoFin._ListaTodosCodigos")));
            this.txtBancoFin._Mostrar_Mensaje = true;
            this.txtBancoFin._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtBancoFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBancoFin.Location = new System.Drawing.Point(546, 59);
            this.txtBancoFin.Margin = new System.Windows.Forms.Padding(2);
            this.txtBancoFin.Name = "txtBancoFin";
            this.txtBancoFin.Size = new System.Drawing.Size(320, 25);
            this.txtBancoFin.TabIndex = 7;
            // 
            // lblFechaIni
            // 
            this.lblFechaIni.AutoSize = true;
            this.lblFechaIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFechaIni.Location = new System.Drawing.Point(115, 93);
            this.lblFechaIni.Name = "lblFechaIni";
            this.lblFechaIni.Size = new System.Drawing.Size(45, 16);
            this.lblFechaIni.TabIndex = 16;
            this.lblFechaIni.Text = "Desde";
            // 
            // txtVencimIni
            // 
            this.txtVencimIni._ErrorValidation = false;
            this.txtVencimIni.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtVencimIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtVencimIni.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtVencimIni.Location = new System.Drawing.Point(165, 90);
            this.txtVencimIni.Name = "txtVencimIni";
            this.txtVencimIni.Size = new System.Drawing.Size(120, 22);
            this.txtVencimIni.TabIndex = 17;
            // 
            // lblFechaFin
            // 
            this.lblFechaFin.AutoSize = true;
            this.lblFechaFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFechaFin.Location = new System.Drawing.Point(501, 93);
            this.lblFechaFin.Name = "lblFechaFin";
            this.lblFechaFin.Size = new System.Drawing.Size(42, 16);
            this.lblFechaFin.TabIndex = 18;
            this.lblFechaFin.Text = "Hasta";
            // 
            // txtVencimFin
            // 
            this.txtVencimFin._ErrorValidation = false;
            this.txtVencimFin.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtVencimFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtVencimFin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtVencimFin.Location = new System.Drawing.Point(546, 90);
            this.txtVencimFin.Name = "txtVencimFin";
            this.txtVencimFin.Size = new System.Drawing.Size(120, 22);
            this.txtVencimFin.TabIndex = 19;
            // 
            // ewPanelPagares
            // 
            this.ewPanelPagares._Panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelPagares._Panel.Controls.Add(this.ewgridDetalle);
            this.ewPanelPagares._Panel.Controls.Add(this.ewlblRecibos);
            this.ewPanelPagares._Panel.Controls.Add(this.ewTxtRecibos);
            this.ewPanelPagares._Panel.Controls.Add(this.lblEntrega);
            this.ewPanelPagares._Panel.Controls.Add(this.ewTxtEntrega);
            this.ewPanelPagares._Panel.Controls.Add(this.ewlblTotalImporte);
            this.ewPanelPagares._Panel.Controls.Add(this.ewTxtImporte);
            this.ewPanelPagares._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelPagares._Panel.Name = "_Panel";
            this.ewPanelPagares._Panel.Size = new System.Drawing.Size(1008, 432);
            this.ewPanelPagares._Panel.TabIndex = 1;
            this.ewPanelPagares._Titulo = "Pagarés";
            this.ewPanelPagares.AllowDrop = true;
            this.ewPanelPagares.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelPagares.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelPagares.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelPagares.Location = new System.Drawing.Point(0, 157);
            this.ewPanelPagares.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelPagares.Name = "ewPanelPagares";
            this.ewPanelPagares.Size = new System.Drawing.Size(1001, 456);
            this.ewPanelPagares.TabIndex = 118;
            // 
            // ewgridDetalle
            // 
            this.ewgridDetalle._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDetalle._FiltrarPorColumna = false;
            this.ewgridDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridDetalle.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDetalle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDetalle.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridDetalle.EnableHeadersVisualStyles = false;
            this.ewgridDetalle.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridDetalle.Location = new System.Drawing.Point(17, 27);
            this.ewgridDetalle.Name = "ewgridDetalle";
            this.ewgridDetalle.RowHeadersVisible = false;
            this.ewgridDetalle.Size = new System.Drawing.Size(980, 363);
            this.ewgridDetalle.TabIndex = 14;
            // 
            // ewlblRecibos
            // 
            this.ewlblRecibos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlblRecibos.AutoSize = true;
            this.ewlblRecibos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblRecibos.Location = new System.Drawing.Point(16, 400);
            this.ewlblRecibos.Name = "ewlblRecibos";
            this.ewlblRecibos.Size = new System.Drawing.Size(65, 17);
            this.ewlblRecibos.TabIndex = 111;
            this.ewlblRecibos.Text = "Selección:";
            // 
            // ewTxtRecibos
            // 
            this.ewTxtRecibos._CanChangeStyle = false;
            this.ewTxtRecibos._ErrorValidation = false;
            this.ewTxtRecibos._NoMostrarTecladoTactil = false;
            this.ewTxtRecibos._PasswordChar = '\0';
            this.ewTxtRecibos._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtRecibos._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtRecibos._SoloNumeros = false;
            this.ewTxtRecibos._Tactil_Teclat_Numeric = false;
            this.ewTxtRecibos._Tooltip = "";
            this.ewTxtRecibos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewTxtRecibos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtRecibos.Location = new System.Drawing.Point(87, 396);
            this.ewTxtRecibos.Name = "ewTxtRecibos";
            this.ewTxtRecibos.ReadOnly = true;
            this.ewTxtRecibos.Size = new System.Drawing.Size(152, 24);
            this.ewTxtRecibos.TabIndex = 15;
            this.ewTxtRecibos.TabStop = false;
            // 
            // lblEntrega
            // 
            this.lblEntrega.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblEntrega.AutoSize = true;
            this.lblEntrega.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblEntrega.Location = new System.Drawing.Point(261, 400);
            this.lblEntrega.Name = "lblEntrega";
            this.lblEntrega.Size = new System.Drawing.Size(57, 17);
            this.lblEntrega.TabIndex = 113;
            this.lblEntrega.Text = "Importe:";
            // 
            // ewTxtEntrega
            // 
            this.ewTxtEntrega._CanChangeStyle = false;
            this.ewTxtEntrega._ErrorValidation = false;
            this.ewTxtEntrega._NoMostrarTecladoTactil = false;
            this.ewTxtEntrega._PasswordChar = '\0';
            this.ewTxtEntrega._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtEntrega._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtEntrega._SoloNumeros = false;
            this.ewTxtEntrega._Tactil_Teclat_Numeric = false;
            this.ewTxtEntrega._Tooltip = "";
            this.ewTxtEntrega.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewTxtEntrega.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtEntrega.Location = new System.Drawing.Point(326, 396);
            this.ewTxtEntrega.Name = "ewTxtEntrega";
            this.ewTxtEntrega.ReadOnly = true;
            this.ewTxtEntrega.Size = new System.Drawing.Size(152, 24);
            this.ewTxtEntrega.TabIndex = 16;
            this.ewTxtEntrega.TabStop = false;
            // 
            // ewlblTotalImporte
            // 
            this.ewlblTotalImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblTotalImporte.AutoSize = true;
            this.ewlblTotalImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTotalImporte.Location = new System.Drawing.Point(749, 400);
            this.ewlblTotalImporte.Name = "ewlblTotalImporte";
            this.ewlblTotalImporte.Size = new System.Drawing.Size(87, 17);
            this.ewlblTotalImporte.TabIndex = 115;
            this.ewlblTotalImporte.Text = "Importe total:";
            // 
            // ewTxtImporte
            // 
            this.ewTxtImporte._CanChangeStyle = false;
            this.ewTxtImporte._ErrorValidation = false;
            this.ewTxtImporte._NoMostrarTecladoTactil = false;
            this.ewTxtImporte._PasswordChar = '\0';
            this.ewTxtImporte._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtImporte._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtImporte._SoloNumeros = false;
            this.ewTxtImporte._Tactil_Teclat_Numeric = false;
            this.ewTxtImporte._Tooltip = "";
            this.ewTxtImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewTxtImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtImporte.Location = new System.Drawing.Point(846, 396);
            this.ewTxtImporte.Name = "ewTxtImporte";
            this.ewTxtImporte.ReadOnly = true;
            this.ewTxtImporte.Size = new System.Drawing.Size(152, 24);
            this.ewTxtImporte.TabIndex = 17;
            this.ewTxtImporte.TabStop = false;
            // 
            // btVerPagare
            // 
            this.btVerPagare._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerPagare._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerPagare._Tooltip = "";
            this.btVerPagare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btVerPagare.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btVerPagare.Image = ((System.Drawing.Image)(resources.GetObject("btVerPagare.Image")));
            this.btVerPagare.Location = new System.Drawing.Point(17, 616);
            this.btVerPagare.Name = "btVerPagare";
            this.btVerPagare.Size = new System.Drawing.Size(140, 44);
            this.btVerPagare.TabIndex = 19;
            this.btVerPagare.Text = "Ver &pagaré";
            this.btVerPagare.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btVerPagare.UseVisualStyleBackColor = true;
            this.btVerPagare.Click += new System.EventHandler(this.btVerPagare_Click);
            // 
            // frmPagaresCobro
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 666);
            this.Controls.Add(this.ewPanelGeneral);
            this.Controls.Add(this.ewPanelPagares);
            this.Controls.Add(this.btVerPagare);
            this.MinimumSize = new System.Drawing.Size(1024, 600);
            this.Name = "frmPagaresCobro";
            this.Text = "Pagarés de cobro";
            this.Controls.SetChildIndex(this.btVerPagare, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelPagares, 0);
            this.Controls.SetChildIndex(this.ewPanelGeneral, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelGeneral._Panel.ResumeLayout(false);
            this.ewPanelGeneral._Panel.PerformLayout();
            this.ewPanelGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteFin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteIni)).EndInit();
            this.ewPanelPagares._Panel.ResumeLayout(false);
            this.ewPanelPagares._Panel.PerformLayout();
            this.ewPanelPagares.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDetalle)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private brinoria.objetos.ewbutton btVerPagare;
        /// <summary>
        /// One-shot timer; the designer sets its interval to 50 ms and wires timer1_Tick.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private objetos.UserControls.ewPanelTitulo ewPanelPagares;
        /// <summary>
        /// Grid whose rows come from dtPagares. The handlers in this class find its columns by the
        /// names set in _ConfigurarGrid.
        /// </summary>
        private objetos.ewgrid ewgridDetalle;
        private objetos.ewlabel ewlblRecibos;
        /// <summary>
        /// Holds the count of selected notes as formatted text. It is parsed back with
        /// Convert.ToInt32 on every click and in _Comprobaciones_Previas.
        /// </summary>
        private objetos.ewtextbox ewTxtRecibos;
        private objetos.ewlabel lblEntrega;
        /// <summary>
        /// Holds the sum of the selected amounts as formatted text, parsed back with
        /// Convert.ToDecimal on each change.
        /// </summary>
        private objetos.ewtextbox ewTxtEntrega;
        private objetos.ewlabel ewlblTotalImporte;
        /// <summary>
        /// Shows the total of all loaded notes. It is recalculated on each reload and does not
        /// change with the selection.
        /// </summary>
        private objetos.ewtextbox ewTxtImporte;
        private objetos.UserControls.ewPanelTitulo ewPanelGeneral;
        private objetos.ewlabel lblClienteCab;
        private objetos.ewlabel lblClienteFin;
        private objetos.ewlabel lblBancoIni;
        private txtbox.UserControls.txtBanco txtBancoIni;
        private objetos.ewlabel lblBancoFin;
        private txtbox.UserControls.txtBanco txtBancoFin;
        private objetos.ewlabel lblFechaIni;
        private objetos.ewdatetime txtVencimIni;
        private objetos.ewlabel lblFechaFin;
        private objetos.ewdatetime txtVencimFin;
        protected objetos.ewbutton btRefrescar;
        private txtbox.UserControls.txtCliente txtCliente;
        private txtbox.UserControls.txtCliente txtClienteFin;
        private objetos.ewlabel lblImporte;
        private objetos.ewlabel lblVencimiento;
        private objetos.ewlabel lblCliente;
        private objetos.ewlabel lblBanco;
        private objetos.ewlabel lblImporteFin;
        /// <summary>
        /// Upper amount filter. OnShown sets its text to 9,999,999.99, and _Recargar_Pagares reads
        /// its Value.
        /// </summary>
        private objetos.txtImporte txtImporteFin;
        private objetos.ewlabel ewlabel6;
        private objetos.txtImporte txtImporteIni;
        #endregion

    }
}
