/*
 * Lets the user pick sales tickets from a grid, checks whether each one can be transferred, and
 * hands the selected rows to whoever subscribes to _ProcesoTraspaso, which may return a replaced
 * table. The table enters through the _Resultados setter, which copies it with a Boolean first
 * column and binds it to the grid. Grid events, the context menu, F4 and the client browser button
 * all act on the current or selected grid row. A client code written into the client cell goes
 * through CellValueChanged, which validates it and fills in the client name. _ProcesoOrigen
 * supplies the fresh table on refresh and an error text after a failed transfer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.objetos;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.listados.Clases;
using brinoria.db;
using brinoria.@global;
using brinoria.txtbox.UserControls;

namespace brinoria.formul.Forms
{
    public partial class frmTraspasoTickets2Facturas : FormDialog
    {
        /// <summary>
        /// Grid column index used by CellClick to detect clicks on the selection column and by the
        /// deselect-all branch to clear it.
        /// </summary>
        private int _IndexColumnaSel = 1; //"SEL"
        /// <summary>
        /// Looked up by name on every read, so it follows the column even if the grid's columns are
        /// rebuilt or reordered.
        /// </summary>
        private int _IndexColumnaCliente { get { return ewgridResultados.Columns["cliente"].Index; } }
        /// <summary>
        /// When true, a ticket needs a non-blank fpag value before it can be selected, both in
        /// CellClick and in select-all.
        /// </summary>
        private bool _lValfpag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_valfpag"));
        private string _cCajaTpv = Convert.ToString(EW_GLOBAL._GetVariable("wc_CajaTPV")).Trim();
        /// <summary>
        /// Default language for printing; OnShown replaces it with the TPV cash-desk language when
        /// a cash desk is configured.
        /// </summary>
        private string _cIdiomaPred = Convert.ToString(EW_GLOBAL._GetVariable("wc_idiomapred")).Trim();
        
        /// <summary>
        /// Backing table shared by the grid, the selection logic and the transfer handler; grid
        /// rows and table rows are addressed by the same index.
        /// </summary>
        private DataTable _oResultados;
        [DefaultValue(null)]
        public DataTable _Resultados
        {
            set
            {
                // Distinguishes the first non-empty load from later ones: only the first load
                // calls _RefrescarCamposGrid, which also subscribes the context menu events, so
                // those handlers are attached once.
                bool llRefrescar = false;
                if (value.Rows.Count > 0)
                {
                    if (_oResultados != null)
                    {
                        llRefrescar = true;
                    }
                    // Clone copies only the schema, so the first column, later read as a bool
                    // selection flag, can be retyped to Boolean while the copy has no rows yet;
                    // DataType cannot be changed once a column holds data.
                    DataTable ldtaux = value.Clone();
                    ldtaux.Columns[0].DataType = typeof (Boolean);
                    foreach (DataRow ldr in value.Rows)
                    {
                        ldtaux.ImportRow(ldr);
                    }
                    _oResultados = ldtaux;
                    // The handler is detached while the grid is rebound and then attached again,
                    // so it stays subscribed exactly once however often the setter runs.
                    ewgridResultados.CellValueChanged -= EwgridResultados_CellValueChanged;
                    BindingSource bs = new BindingSource {DataSource = _oResultados};
                    ewgridResultados.DataSource = bs;
                    // These columns are hidden but still read: keycopy and exportar by
                    // _PaintGridColors, fpag by the selection checks.
                    ewgridResultados.Columns["keycopy"].Visible = false;
                    ewgridResultados.Columns["exportar"].Visible = false;
                    ewgridResultados.Columns["fpag"].Visible = false;
                    ewgridResultados.CellValueChanged += EwgridResultados_CellValueChanged;
                    if (!llRefrescar)
                    {
                        _RefrescarCamposGrid();
                    }
                }
                else
                {
                    // For an empty table the rows of the current table are cleared. The grid stays
                    // bound to the previous BindingSource.
                    _oResultados?.Rows.Clear();
                }
            }
            get { return _oResultados; }
        }
        
        /// <summary>
        /// Source of the ticket table for BtRefrescar_Click and of the error text shown when a
        /// transfer fails.
        /// </summary>
        private Procesos _oProcesoOrigen;
        [DefaultValue(null)]
        public Procesos _ProcesoOrigen
        {
            set
            {
                _oProcesoOrigen = value;
            }
            get { return _oProcesoOrigen; }
        }

        /// <summary>
        /// Contract for the transfer handler: it sets tlOk to report success, may replace the table
        /// of rows through tdTraspasar, receives the generate-invoice flag and the invoice date,
        /// and can clear tlPresentarMsg to suppress the result message shown by this form.
        /// </summary>
        public delegate void _ProcesoDeTraspaso (ref bool tlOk, ref DataTable tdTraspasar, bool tlGenerarFacturas, DateTime tcFechaFacturacion, ref bool tlPresentarMsg);

        /// <summary>
        /// Raised from BtDocAceptar1_Click with the whole result table; without a subscriber,
        /// confirming performs no transfer.
        /// </summary>
        public event _ProcesoDeTraspaso _ProcesoTraspaso;

        public frmTraspasoTickets2Facturas()
        {
            InitializeComponent();

            // Screen identifier used by the FormDialog base.
            _Pantalla = "TICK2FACT";
            _MostrarCrearAccesoDirecto = false;

            ewgridResultados.ShowCellToolTips = false;
            
            // The grid is set read-only as a whole; selection is changed from code in CellClick
            // and select-all rather than by editing cells.
            ewgridResultados.__ReadOnly();
            ewgridResultados.BorderStyle = BorderStyle.FixedSingle;
            // CellClick runs the per-ticket checks, DataBindingComplete adds the options button
            // column, and MouseDown makes a right click move the current row.
            ewgridResultados.CellClick += EwgridResultados_CellClick;
            ewgridResultados.DataBindingComplete += EwgridResultados_DataBindingComplete;
            ewgridResultados.MouseDown += EwgridResultados_MouseDown;

            ewbtOpcionesImprimir.Image = brinoria.images.Properties.Resources.opciones_off_32x32;
            ewbtImprimir.Image = brinoria.images.Properties.Resources.doc_print;
        }

        /// <summary>
        /// Evento que se produce alguna vez al mostrar el formulario
        /// </summary>
        /// <param name="e">Parámetros del evento</param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // The export option is hidden every time the form is shown.
            ewcheckbox5.Visible = false;
            // The two legend panels take the colors of the sales line styles; _PaintGridColors
            // reuses the ewpanelT2 colors for rows that cannot be transferred, and the ewpanelT3
            // colors mark converted rows after a transfer.
            ewEstiloLineaVenta estilo = new ewEstiloLineaVenta("Negativa", SystemColors.Window, Color.Red, "Línea negativa");
            ewpanelT2.BackColor = estilo._ColorFondo;
            ewpanelT2.ForeColor = estilo._ColorFuente;
            ewlabel7.ForeColor = estilo._ColorFuente;
            estilo = new ewEstiloLineaVenta("Servidas", Color.LightGreen, SystemColors.ControlText, "Línea pedido totalmente servida");
            ewpanelT3.BackColor = estilo._ColorFondo;
            ewpanelT3.ForeColor = estilo._ColorFuente;
            ewlabel6.ForeColor = estilo._ColorFuente;
            _PaintGridColors();
            // Keeps only the date part of the picker value, so the invoice date passed to the
            // transfer handler has a midnight time.
            DateTime fecha = new DateTime(_FechaFacturacion.Value.Year, _FechaFacturacion.Value.Month, _FechaFacturacion.Value.Day, 0, 0, 0);
            _FechaFacturacion.ResetText();
            _FechaFacturacion.Value = fecha;

            txtIdioma1._Valor_Vacio = true;
            // With a TPV cash desk configured, the cash-desk language wins over the general
            // default; note this value is not trimmed, unlike the field initializers.
            if (!string.IsNullOrWhiteSpace(_cCajaTpv))
            {
                _cIdiomaPred = Convert.ToString(EW_GLOBAL._GetVariable("wc_idiomacajatpv"));
            }
            txtIdioma1._Codigo = _cIdiomaPred;
        }
        
        /// <summary>
        /// Paints a row in the blocked style when its ticket has a keycopy value or a real export
        /// date; 1899-01-01 and DBNull both count as never exported.
        /// </summary>
        protected void _PaintGridColors()
        {
            if (_Resultados == null) return;
            // Row i of the table is painted as row i of the grid, so this relies on the grid
            // showing the rows in table order without sorting.
            for (int i = 0; i < _Resultados.Rows.Count; i++)
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(_Resultados.Rows[i]["keycopy"]))
                || (_Resultados.Rows[i]["exportar"] != DBNull.Value && Convert.ToDateTime(_Resultados.Rows[i]["exportar"]) != new DateTime(1899, 1, 1)))
                {
                    ewgridResultados.Rows[i].DefaultCellStyle.BackColor = ewpanelT2.BackColor;
                    ewgridResultados.Rows[i].DefaultCellStyle.ForeColor = ewpanelT2.ForeColor;
                }
            }
        }

        /// <summary>
        /// A right click on a data row selects it and moves the current cell there, so the context
        /// menu handlers, which read CurrentRow, act on the row under the mouse; clicks on headers
        /// (RowIndex -1) change nothing.
        /// </summary>
        private void EwgridResultados_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hit = ewgridResultados.HitTest(e.X, e.Y);
                if (hit.RowIndex >= 0)
                {
                    ewgridResultados.ClearSelection();
                    ewgridResultados.Rows[hit.RowIndex].Selected = true;
                    ewgridResultados.CurrentCell = ewgridResultados.Rows[hit.RowIndex].Cells[_IndexColumnaCliente];
                }
            }
        }

        /// <summary>
        /// Returns true when the ticket cannot be transferred: either it loads as read-only or its
        /// header carries an export date other than null or 1899-01-01; in that case tcError
        /// receives the document's error message, which may be empty.
        /// </summary>
        protected bool _IsDocSoloLectura(string tcNumero, string tcLetra, out string tcError) 
        {    
            bool llOk = false;
            tcError = string.Empty;
            // Each call loads the full ticket for the current company, so checking many rows, as
            // select-all does, loads one ticket per row.
            obveVanTPV ldTicket = new obveVanTPV();
            ldTicket._Load(EW_GLOBAL._Empresa._Codigo, tcNumero, tcLetra);
            // *** Comprobación para saber si está bloqueado o si tiene suficientes permisos para realizar la conversión del documento.
            ldTicket._Solo_Lectura_disabled = true;
            // For example, a ticket that is not read-only and has _Exportar equal to 1899-01-01
            // skips this block and the method returns false, meaning it may be transferred.
            if (!(!ldTicket._Solo_Lectura && (ldTicket._Cabecera._Exportar == null || ldTicket._Cabecera._Exportar == new DateTime(1899, 1, 1))))
            {
                ldTicket._EnUso = !string.IsNullOrWhiteSpace(ldTicket._KeyCopy);
                tcError = ldTicket._Mensaje_Error;
                llOk = true;
            }
            // The loaded ticket is released through _DescargarDatos whichever way the check went,
            // before the result is returned.
            ldTicket._DescargarDatos();
            ldTicket = null;
            return llOk;
        }

        /// <summary>
        /// Overload for callers that only need the yes/no answer and discard the message.
        /// </summary>
        protected bool _IsDocSoloLectura(string tcNumero, string tcLetra)
        {
            string lcmsgerror = string.Empty;
            return _IsDocSoloLectura(tcNumero, tcLetra, out lcmsgerror);
        }

        /// <summary>
        /// DataBindingComplete fires on each binding, so the button column is added only when no
        /// column named OPCIONES exists yet; _RefrescarCamposGrid sets its header and so needs it
        /// to exist by then.
        /// </summary>
        private void EwgridResultados_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (ewgridResultados.Columns["OPCIONES"] == null)
            {
                DataGridViewButtonColumn bc = new DataGridViewButtonColumn {Name = "OPCIONES", HeaderText = "Opciones", Text = "...", ToolTipText = "Opciones" };
                bc.DefaultCellStyle.Padding = new Padding(20, 1, 20, 1);
                // The column is inserted after every data-bound column, so the options button
                // stays the last column.
                bc.DisplayIndex = ewgridResultados.Columns.Count + 1;
                bc.UseColumnTextForButtonValue= true;
                bc.ContextMenuStrip = ctMenuStrip;
                ewgridResultados.Columns.Insert(ewgridResultados.Columns.Count, bc);
            }
        }

        /// <summary>
        /// Validates a client code written into the client cell, which happens when the browser
        /// button's Click_After assigns it; blank values are ignored.
        /// </summary>
        private void EwgridResultados_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == _IndexColumnaCliente)
            {
                string lValue = ewgridResultados.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Trim();
                if (!string.IsNullOrWhiteSpace(lValue))
                {
                    // The typed code is normalised by _Punto_Por_Ceros before the lookup, and that
                    // normalised form is what gets stored in CLIENTE.
                    string lccodcli = FUNCTIONS._Punto_Por_Ceros(lValue);
                    Cliente ldCliente = new Cliente(lccodcli);
                    // For an unknown code the edit is cancelled, an error is shown and the cell is
                    // set to its edited formatted value, then the handler stops without touching
                    // NOM_CLI.
                    if (!ldCliente._Existe_Registro())
                    {
                        ewgridResultados.CancelEdit();
                        _MessageBox($"El código de cliente \"{lValue}\" introducido no existe.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                        ewgridResultados.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = ewgridResultados.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue;
                        return;
                    }
                    // For a known client the full record is loaded so its name can be copied into
                    // NOM_CLI alongside the normalised code.
                    ldCliente._Load();
                    ewgridResultados.Rows[e.RowIndex].Cells["CLIENTE"].Value = lccodcli;
                    ewgridResultados.Rows[e.RowIndex].Cells["NOM_CLI"].Value = ldCliente._Nombre;
                }
            }
        }

        /// <summary>
        /// A click on the selection column, or on the client column of a row without an invoice,
        /// tries to toggle the row's SEL flag; a click on the options column opens the context
        /// menu.
        /// </summary>
        private void EwgridResultados_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            string mensaje = string.Empty;
            if (e.RowIndex >= 0)
            {
                // The row is locked first and unlocked only on the branches that toggle SEL.
                ewgridResultados.Rows[e.RowIndex].ReadOnly = true;
                if (e.ColumnIndex == _IndexColumnaSel || (e.ColumnIndex == _IndexColumnaCliente && string.IsNullOrWhiteSpace(ewgridResultados.Rows[e.RowIndex].Cells["FACTURA"].Value.ToString().Trim())))
                {
                  
                    // A row that already has an invoice is toggled without further checks, so it
                    // can be selected for printing in EwbtImprimir_Click.
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(ewgridResultados.Rows[e.RowIndex].Cells["FACTURA"].Value))) // *** Comprobación tickets sin albaranes y con factura.
                    {
                        ewgridResultados.Rows[e.RowIndex].ReadOnly = false;
                        ewgridResultados.Rows[e.RowIndex].Cells["SEL"].Value = !(bool) ewgridResultados.Rows[e.RowIndex].Cells["SEL"].Value;
                    }
                    else 
                    {
                        // Checks run in a fixed order and the first failure sets the message:
                        // existing delivery note, missing payment method when _lValfpag is on,
                        // then the lock check for tickets with vale "0"; any other vale value gets
                        // the voucher message.
                        if (!string.IsNullOrWhiteSpace(Convert.ToString(ewgridResultados.Rows[e.RowIndex].Cells["albaran"].Value)))
                        {
                            mensaje = "El documento se ha traspasado a albarán anteriormente.";  // *** Comprobación si el ticket tiene albarán.
                        }
                        else if (_lValfpag && string.IsNullOrWhiteSpace(Convert.ToString(ewgridResultados.Rows[e.RowIndex].Cells["fpag"].Value)))
                        {
                            mensaje = "El documento debe tener forma de pago.";
                        }
                        else if (ewgridResultados.Rows[e.RowIndex].Cells["vale"].Value.ToString() == "0")
                        {
                            // When the lock check passes the flag is toggled; when it fails, the
                            // document's own error text is prefixed if present, otherwise a
                            // generic in-use, read-only or permissions message is used.
                            if (!_IsDocSoloLectura(ewgridResultados.Rows[e.RowIndex].Cells["NUMERO"].Value.ToString(),
                                ewgridResultados.Rows[e.RowIndex].Cells["LETRA"].Value.ToString(), out mensaje))
                            {// *** En caso de no tener vale se comprueba si el documento esta bloqueado o si no tiene suficientes permisos.
                                ewgridResultados.Rows[e.RowIndex].ReadOnly = false;
                                ewgridResultados.Rows[e.RowIndex].Cells["SEL"].Value = !(bool) ewgridResultados.Rows[e.RowIndex].Cells["SEL"].Value;
                            }
                            else if (!string.IsNullOrWhiteSpace(mensaje))
                            {   
                                mensaje = "No se puede traspasar el documento. " + mensaje;  // *** Comprobación documento Bloqueado. Muestra causa bloqueo.
                            }
                            else 
                            {
                                mensaje = "No se puede traspasar el documento ya que está en uso, en modo \"solo lectura\" o su usuario no tiene suficientes permisos para realizar la conversión del mismo.";
                            }
                        }
                        else
                        {
                            mensaje =
                                "No se puede traspasar el documento ya que se ha generado un vale a partir del mismo.";
                                // *** Comprobación si el ticket tiene vale.
                        }

                        // Only the blocking branches set a message, so a successful toggle shows
                        // nothing.
                        if (!string.IsNullOrWhiteSpace(mensaje))
                        {
                            _MessageBox(mensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                        }
                    }
                }

                if (ewgridResultados.Columns[e.ColumnIndex].Name == "OPCIONES")
                {
                    // The menu opens at the mouse position converted to grid coordinates, i.e.
                    // beside the clicked button cell.
                    var position = ewgridResultados.PointToClient(Cursor.Position);
                    ctMenuStrip.Show(ewgridResultados, position);
                }
            }
        }
        
        /// <summary>
        /// Sets up column types, headers and visibility after the first non-empty load, and wires
        /// the context menu events; being called once is what keeps those event subscriptions
        /// single.
        /// </summary>
        private void _RefrescarCamposGrid()
        {
            ewgridResultados._TipoColumna("FECHA", ewgrid.ewGridTipoColumna.Fecha);
            ewgridResultados._TipoColumna("TOTAL", ewgrid.ewGridTipoColumna.Importe);
            ewgridResultados.Columns["SEL"].HeaderText = "Sel.";
            ewgridResultados.Columns["LETRA"].HeaderText = "Letra";
            ewgridResultados.Columns["NUMERO"].HeaderText = "Ticket";
            ewgridResultados.Columns["FECHA"].HeaderText = "Fecha";
            ewgridResultados.Columns["TOTAL"].HeaderText = "Importe";
            ewgridResultados.Columns["CAJA"].HeaderText = "Caja";
            ewgridResultados.Columns["ALBARAN"].HeaderText = "Nº Albarán";
            ewgridResultados.Columns["FACTURA"].HeaderText = "Nº Factura";
            ewgridResultados.Columns["CLIENTE"].HeaderText = "Cliente";
            ewgridResultados.Columns["NOM_CLI"].HeaderText = "Nombre del cliente";
            ewgridResultados.Columns["NOM_CLI"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ewgridResultados.Columns["OPCIONES"].HeaderText = "Opciones";
            ewgridResultados.Columns["SIMBOLO"].HeaderText = "Divisa";
            ewgridResultados.Columns["TOTALDIV"].HeaderText = "Importe(Divisa)";
            // Currency columns are shown only if wl_divisaventa is on and at least one row has a
            // DIVISA, trimmed, different from the company currency; for a company in EUR with rows
            // in EUR and USD both columns appear, with all rows in EUR they stay hidden.
            bool mostrarDivisa = false;
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa")) && _Resultados != null)
            {
                mostrarDivisa = _Resultados.AsEnumerable().Where(loRow => Convert.ToString(loRow["DIVISA"]).Trim() != EW_GLOBAL._Empresa._Moneda).Count() > 0;
            }
            ewgridResultados.Columns["SIMBOLO"].Visible = mostrarDivisa;
            ewgridResultados.Columns["TOTALDIV"].Visible = mostrarDivisa;
            ewgridResultados.Columns["TOTALDIV"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ewgridResultados.Columns["DIVISA"].Visible = false;
            if (mostrarDivisa)
            {
                // The symbol and formatted foreign amount are written into the table only when the
                // currency columns are shown.
                _TrataDatosDivisa();
            }
            ewgridResultados.Columns["TIPO_DOC"].Visible = false;
            ewgridResultados.Columns["ARQUEO"].Visible = false;
            ewgridResultados.Columns["numfra"].Visible = false;
            ewgridResultados.Columns["vale"].Visible = false;
            ewgridResultados.Columns["CLI_ANT"].Visible = false;
            // Columns are sized to the rows on screen, except NOM_CLI, which was set above to fill
            // the remaining width.
            ewgridResultados.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            ewgridResultados.ContextMenuStrip = ctMenuStrip;
            ewgridResultados.ContextMenuStrip.ItemClicked += ContextMenuStrip_ItemClicked;
            ewgridResultados.ContextMenuStrip.Opened += ContextMenuStrip_Opened;
        }

        /// <summary>
        /// Runs each time the menu opens, so the enabled state of the change-client item always
        /// reflects the current row.
        /// </summary>
        private void ContextMenuStrip_Opened(object sender, EventArgs e)
        {
            if (ewgridResultados.CurrentRow != null)
            {
                // Deshabilitar el cambio de cliente en caso que exita albaran.
                ewgridResultados.ContextMenuStrip.Items["tsmCambiarCliente"].Enabled = string.IsNullOrWhiteSpace(Convert.ToString(ewgridResultados.CurrentRow.Cells["ALBARAN"].Value).Trim());
            }
        }

        /// <summary>
        /// Interpreta los datos de simbolo y totaldiv del dataset de resultados para cada divisa diferente.
        /// </summary>
        private void _TrataDatosDivisa()
        {
            // Caches one Divisa per currency code, so each distinct currency is constructed once
            // however many rows use it.
            Dictionary<string, Divisa> ldDivisas = new Dictionary<string, Divisa>();
            Divisa ldDivisa;
            foreach (DataRow ldRow in _Resultados.Rows)
            {
                string lcMoneda = Convert.ToString(ldRow["DIVISA"]);
                if (ldDivisas.ContainsKey(lcMoneda))
                {
                    ldDivisa = ldDivisas[lcMoneda];
                }
                else
                {
                    ldDivisa = new Divisa(lcMoneda);
                    ldDivisas.Add(lcMoneda, ldDivisa);
                }
                ldRow["SIMBOLO"] = ldDivisa._ObtenerSimboloDivisa();
                // TOTALDIV is replaced by its formatted text for that row's currency.
                ldRow["TOTALDIV"] = ldDivisa._FormatImporte(Convert.ToDecimal(ldRow["TOTALDIV"]), false);
            }
        }

        /// <summary>
        /// All actions work on CurrentRow, which a right click or the options button has already
        /// moved to the intended row.
        /// </summary>
        private void ContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ctMenuStrip.Close();
            Listados ldListado = new Listados();
            string lctmplnea = "";
            // Holds the ticket letter; for the delivery-note and invoice actions it is reused for
            // the letter or series argument passed to navigation.
            string lcnumero = Convert.ToString(ewgridResultados.CurrentRow.Cells["LETRA"].Value);
            string lccodcli = "";
            switch (e.ClickedItem.Name)
            {
                case "tsmVerTicket":
                    lctmplnea = Convert.ToString(ewgridResultados.CurrentRow.Cells["NUMERO"].Value);
                    if (!string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._Codigo)
                    && !string.IsNullOrWhiteSpace(lctmplnea))
                    {
                        List<string> lst = new List<string> { EW_GLOBAL._Empresa._Codigo, lctmplnea, lcnumero };
                        ldListado._Navegar(Listados.Pantalla.Ticket, lst);
                    }
                    break;
                case "tsmVerAlbaran":
                    lctmplnea = Convert.ToString(ewgridResultados.CurrentRow.Cells["ALBARAN"].Value);
                    // The stored delivery note is split after its first two characters: "AB123"
                    // navigates to number "123", while a value of two characters or fewer leads to
                    // the warning below.
                    lctmplnea = lctmplnea.Length > 2 ? lctmplnea.Substring(2) : string.Empty;
                    if (!string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._Codigo)
                    && !string.IsNullOrWhiteSpace(lctmplnea))
                    {
                        // The letter is passed to the delivery-note screen only when wl_Factser is
                        // on; otherwise an empty letter is sent.
                        if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser")))
                        {
                            lcnumero = "";
                        }
                        List<string> lst = new List<string> { EW_GLOBAL._Empresa._Codigo, lctmplnea, lcnumero };
                        ldListado._Navegar(Listados.Pantalla.AlbaVen, lst);
                    }
                    else
                    {
                        _MessageBox("Para poder ver el albarán primero debe seleccionar y convertir el documento.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                    }
                    break;
                case "tsmVerFactura":
                    if (!string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._Codigo)
                    && !string.IsNullOrWhiteSpace(Convert.ToString(ewgridResultados.CurrentRow.Cells["FACTURA"].Value)))
                    {
                        // Without wl_Serfact the whole invoice value is the number; with it, the
                        // first two characters are the series, so "A1000123" opens series "A1",
                        // number "000123". EwbtImprimir_Click splits invoices the same way.
                        if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact")))
                        {
                            lctmplnea = Convert.ToString(ewgridResultados.CurrentRow.Cells["FACTURA"].Value);
                            lcnumero = "";
                        }
                        else
                        {
                            lctmplnea = Convert.ToString(ewgridResultados.CurrentRow.Cells["FACTURA"].Value).Trim().Substring(2);
                            lcnumero = Convert.ToString(ewgridResultados.CurrentRow.Cells["FACTURA"].Value).Trim().Substring(0, 2);
                        }
                        List<string> lst = new List<string> { EW_GLOBAL._Empresa._Codigo, lctmplnea, lcnumero };
                        ldListado._Navegar(Listados.Pantalla.Factuven, lst);
                    }
                    else
                    {
                        _MessageBox("Para poder ver la factura, primero debe convertir el documento en un albarán y generar la factura del mismo de forma automática.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                    }
                    break;
                case "tsmVerCliente":
                    lccodcli = Convert.ToString(ewgridResultados.CurrentRow.Cells["CLIENTE"].Value);
                    if (!string.IsNullOrWhiteSpace(lccodcli))
                    {
                        ldListado._Navegar(Listados.Pantalla.Clientes, new List<string> { lccodcli });
                    }
                    break;
                case "tsmSelectAll":
                    ewcbSelectAll.Checked = !ewcbSelectAll.Checked;
                    if (ewcbSelectAll.Checked)
                    {
                        e.ClickedItem.Text = "Deseleccionar todo";
                    }
                    else
                    {
                        e.ClickedItem.Text = "Seleccionar todo";
                    }
                    break;
                // Calls the browser button's click directly, which runs
                // EwbtBuscarCliente__Click_Before and, on acceptance,
                // EwbtBuscarCliente__Click_After.
                case "tsmCambiarCliente":
                    ewbtBuscarCliente.Focus();
                    ewbtBuscarCliente.btBrowser_Click(this, e);
                    break;
            }
        }

        /// <summary>
        /// Select-all marks every row that passes the vale, payment-method and lock checks; unlike
        /// CellClick it does not look at ALBARAN or FACTURA. Deselect-all clears every row's flag.
        /// </summary>
        private void Ewcheckbox2_CheckedChanged(object sender, EventArgs e)
        {
            
            object lockObject;
            // Becomes true as soon as one row is selected; it decides whether the no-selection
            // error is shown.
            bool llPaso = false;

            if (ewcbSelectAll.Checked)
            {
                lockObject = new object();
                // The loop index i addresses both _Resultados.Rows and
                // ewgridResultados.Rows, so both must keep the same order. The whole body runs
                // under the lock, which means rows are checked one at a time and llPaso is only
                // written under the lock.
                for (int i = 0; i < _Resultados.Rows.Count; i++)
                {
                    try
                    {
                        lock (lockObject)
                        {
                            if (_Resultados.Rows[i]["vale"].ToString() == "0")
                            {
                                // Reads as (payment check on and fpag present) or payment check
                                // off, so with _lValfpag false every row with vale "0" goes on to
                                // the lock check.
                                if (_lValfpag && !string.IsNullOrWhiteSpace(Convert.ToString(ewgridResultados.Rows[i].Cells["fpag"].Value)) || !_lValfpag)
                                {
                                    if (!_IsDocSoloLectura(_Resultados.Rows[i]["NUMERO"].ToString(), _Resultados.Rows[i]["LETRA"].ToString()))
                                    {
                                        _Resultados.Rows[i]["SEL"] = true;
                                        llPaso = true;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        // A failure on one row is logged and the loop moves to the next row, so
                        // one faulty ticket does not stop the rest from being selected.
                        DB.Registrar_Error(err);
                    }
                }
                
                if (llPaso == false)
                {
                    _MessageBox("No se ha podido seleccionar ningún ticket para su conversión." + Environment.NewLine + Environment.NewLine + "Seleccione cada ticket de forma individual para saber los motivos que le impiden su conversión.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                    ewcbSelectAll.Checked = false;
                    return;
                }
            }
            else
            {              
                // Deselection goes through grid cells by column index rather than through the
                // table, so it covers exactly the rows the grid shows.
                foreach (DataGridViewRow ldr in ewgridResultados.Rows)
                {
                    ldr.Cells[_IndexColumnaSel].Value = false;                    
                }
            }

            if (ewcbSelectAll.Checked)
            {
                ewcbSelectAll.Text = "Deseleccionar todo";
            }
            else
            {
                ewcbSelectAll.Text = "Seleccionar todo";
            }
        }

        /// <summary>
        /// Runs the transfer after four gates in order: at least one selected row, an invoice date
        /// inside the fiscal year, a month that is not closed, and the user's confirmation.
        /// </summary>
        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            bool llPaso = false;
            bool llPresentarMsg =  true;
            if (CheckSelectedRows())
            {
                // The date check is passed its two true flags and returns false to stop the
                // transfer; it is expected to report the reason itself, since nothing is shown
                // here.
                if (!FUNCTIONS._Fecha_Ejercicio(Convert.ToDateTime(_FechaFacturacion.Value), true, true))
                {
                    return;
                }
                if (FUNCTIONS._Comprovar_Mes_Cerrado(_FechaFacturacion.Value))
                {
                    // The closed-month message is shown from a temporary FormBase titled
                    // "Facturación", disposed right after the message box closes.
                    using (FormBase lofrm = new FormBase())
                    {
                        lofrm.Text = "Facturación";
                        lofrm._MessageBox($"La fecha de la factura {_FechaFacturacion.Value} pertenece a un mes que está cerrado.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                    return;
                }
                if(_MessageBox("¿Está seguro de realizar el traspaso de " + Environment.NewLine + "los tickets seleccionados?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.None) == DialogResult.Yes)
                {
                    if (_ProcesoTraspaso != null)
                    {
                        // The handler may replace the table. Assigning it back goes through the
                        // setter, which rebinds the grid without rebuilding the columns because a
                        // table already exists. If the returned table is empty, the rows of the
                        // current table are cleared.
                        DataTable ldtaux = _Resultados;
                        _ProcesoTraspaso(ref llPaso, ref ldtaux, _GenerarFactura.Checked, _FechaFacturacion.Value,ref llPresentarMsg);
                        _Resultados = ldtaux;
                        // Rows are repainted first, then converted rows are recoloured, so a row
                        // with a delivery note ends in the converted style even if it also matched
                        // the blocked style, and its SEL flag is cleared.
                        _PaintGridColors();
                        foreach (DataGridViewRow ldr in ewgridResultados.Rows)
                        {
                            if (!string.IsNullOrWhiteSpace(ldr.Cells["ALBARAN"].Value.ToString().Trim()))
                            {
                                ldr.DefaultCellStyle.BackColor = ewpanelT3.BackColor;
                                ldr.DefaultCellStyle.ForeColor = ewpanelT3.ForeColor;
                                ldr.Cells["SEL"].Value = false;
                            }
                        }
                        // The handler decides through llPresentarMsg whether this form reports the
                        // result; when it reports, llPaso selects between the error and success
                        // messages.
                        if (llPresentarMsg)
                        {
                            if (llPaso == false)
                            {
                                string mensajeError = "Se ha producido un error convirtiendo los tickets.";
                                if (_ProcesoOrigen != null && !string.IsNullOrWhiteSpace(_ProcesoOrigen._Error_Message))
                                {
                                    mensajeError += Environment.NewLine + Environment.NewLine + _ProcesoOrigen._Error_Message;
                                    // The source's error text is cleared after being appended, so
                                    // it is not shown again with the next failure.
                                    _ProcesoOrigen._Error_Message = "";
                                }
                                _MessageBox(mensajeError, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                            }
                            else
                            {
                                _MessageBox("El proceso de conversión de tickets se ha completado con éxito.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.None);
                            }                            
                        }
                        // Keeps the dialog open after a transfer so the user can print invoices or
                        // transfer more tickets.
                        DialogResult = DialogResult.None;
                    }
                }
                else
                {
                    DialogResult = DialogResult.None;
                }               
            }
            else
            {   
                _MessageBox("No ha seleccionado ningún ticket para su traspaso.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// True when at least one row of the result table has SEL set; with no table it returns
        /// false.
        /// </summary>
        protected bool CheckSelectedRows()
        {
            bool llSelected = false;
            DataTable ldTraspasar = new DataTable();

            if (_Resultados != null)
            {
                ldTraspasar = _Resultados.Clone();
                foreach (DataRow ldr in _Resultados.Rows)
                {
                    if ((bool) ldr["SEL"])
                    {
                        llSelected = true;
                        ldTraspasar.Rows.Add(ldr.ItemArray);
                    }
                }
            }

            if (llSelected)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shows or hides the print options panel and resizes the grid panel by the options panel
        /// height plus 10; from a height of 543 the grid panel drops to 392, ending at y 504, above
        /// the options panel placed at y 520, and grows back by the same amount when the options
        /// are hidden.
        /// </summary>
        private void EwbtOpcionesImprimir_Click(object sender, EventArgs e)
        {
            //Se comprueba si contamos ya con el panel o no.
            if (ewOpcionesImp.Visible)
            {
                //Se incrementa la altura del layout
                this.ewpanel4.Height += ewOpcionesImp._Panel.Height + 10;
                //Se cierra el panel
                ewOpcionesImp.Visible = false;
                ewbtOpcionesImprimir.Image = brinoria.images.Properties.Resources.opciones_off_32x32;
            }
            else
            {
                //En caso de no tener el panel, se abre el panel
                this.ewpanel4.Height -= ewOpcionesImp._Panel.Height + 10;
                ewOpcionesImp.Visible = true;
                ewbtOpcionesImprimir.Image = brinoria.images.Properties.Resources.opciones_on_32x32;
            }
        }

        /// <summary>
        /// Prints the invoice of every selected row that already has an invoice number; rows
        /// without one are skipped, and if none qualify a warning is shown instead.
        /// </summary>
        private void EwbtImprimir_Click(object sender, EventArgs e)
        {
            bool llTraspasado = false;
            string lctmplnea = string.Empty;
            string lcnumero = string.Empty;      
              
            if (_Resultados != null)
            {
                obveVanFRA ldfac;
                foreach (DataRow ldr in _Resultados.Rows)
                {
                    // The invoice number is split into series and number the same way as in the
                    // "Ver factura" menu action.
                    if (Convert.ToBoolean(ldr["SEL"]) && !string.IsNullOrWhiteSpace(ldr["FACTURA"].ToString().Trim()))
                    {
                        //Si tiene la factura generada
                        llTraspasado = true;
                        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact")))
                        {
                            lcnumero = ldr["FACTURA"].ToString().Trim().Substring(0, 2);
                            lctmplnea = ldr["FACTURA"].ToString().Trim().Substring(2);
                        }
                        else
                        {
                            lctmplnea = ldr["FACTURA"].ToString().Trim();
                            lcnumero = "";
                        }
                        
                        ldfac = new obveVanFRA();
                        ldfac._Load(EW_GLOBAL._Empresa._Codigo, lctmplnea, lcnumero);

                        // An invoice is marked as printed only when printing reports success.
                        if (ldfac._Print())
                        {
                            ldfac._Printed();
                        }
                          
                    }
                }
            }
            if (!llTraspasado)
            {
                _MessageBox("No ha seleccionado ningún ticket facturado o aún no ha ejecutado el proceso de conversión de tickets.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
            }
        }

        /// <summary>
        /// F4 is always consumed by this form; every other key goes to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F4) //Tecla Editar
            {                
                // With no selected row, F4 does nothing.
                if (ewgridResultados.SelectedRows.Count == 0)
                {
                    return true;
                }
                // Only tickets without a delivery note can change client; the browser is invoked
                // with null event arguments.
                if (string.IsNullOrWhiteSpace(ewgridResultados.SelectedRows[0].Cells["ALBARAN"].Value.ToString().Trim()))
                {
                    ewbtBuscarCliente.Focus();   
                    ewbtBuscarCliente.btBrowser_Click(this, null);
                }
                else
                {
                    _MessageBox("No se puede modificar el cliente ya que este tiquet ya se ha convertido.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                }
                return true;
            }
            else
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }
        
        /// <summary>
        /// Lets the client browser open only when the current row has no delivery note, and selects
        /// that row so EwbtBuscarCliente__Click_After finds it at SelectedRows[0].
        /// </summary>
        private void EwbtBuscarCliente__Click_Before(ref bool tlOk)
        {
            tlOk = true;
            if (string.IsNullOrWhiteSpace(ewgridResultados.CurrentRow.Cells["ALBARAN"].Value.ToString().Trim()))
            {
                ewgridResultados.CurrentRow.Selected = true;
            }
            else
            {
                tlOk = false;
            }
        }

        /// <summary>
        /// On acceptance of a non-empty code, writes it into the client cell of the selected row;
        /// that write raises EwgridResultados_CellValueChanged, which normalises the code, checks
        /// it and fills NOM_CLI.
        /// </summary>
        private void EwbtBuscarCliente__Click_After(bool tlAceptar)
        {
            string lcccli = "";
            if (tlAceptar)
            {
                lcccli = ewbtBuscarCliente._Codigo;
                if (!string.IsNullOrWhiteSpace(lcccli))
                {
                    DataGridViewRow ldrrow = ewgridResultados.SelectedRows[0];
                    if (ldrrow.Index >= 0)
                    {
                        // The delivery-note check is repeated against CurrentRow before the write,
                        // so a converted ticket keeps its client.
                        if (string.IsNullOrWhiteSpace(ewgridResultados.CurrentRow.Cells["ALBARAN"].Value.ToString().Trim()))
                        {
                            ldrrow.Cells[_IndexColumnaCliente].Value = lcccli;
                        }
                        else
                        {
                            _MessageBox("No se puede modificar el cliente ya que este tiquet ya se ha convertido.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                        }
                    }
                    else
                    {
                        _MessageBox("Seleccione un tiquet del listado de tickets para cambiar el código de cliente.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the tickets from the source process through the _Resultados setter; when a table
        /// existed before, the setter skips _RefrescarCamposGrid, so currency columns are shown and
        /// formatted here instead.
        /// </summary>
        private void BtRefrescar_Click(object sender, EventArgs e)
        {
            if (_ProcesoOrigen != null)
            {
                // Captured before assignment, since afterwards _Resultados is never null and could
                // not tell a first load from a refresh.
                bool llRefrescar = _Resultados != null;
                _Resultados = _ProcesoOrigen._DataTable();
                // Uses the same rule as _RefrescarCamposGrid: wl_divisaventa on and at least one
                // row whose trimmed DIVISA differs from the company currency.
                if (llRefrescar && _Resultados != null && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"))
                    && _Resultados.AsEnumerable().Any(loRow => Convert.ToString(loRow["DIVISA"]).Trim() != EW_GLOBAL._Empresa._Moneda))
                {
                    ewgridResultados.Columns["SIMBOLO"].Visible = true;
                    ewgridResultados.Columns["TOTALDIV"].Visible = true;
                    _TrataDatosDivisa();
                }
            }
        }
    }
}
