/*
 * A WinForms page, one part of a partial class, collects the data of a rectifying ticket: a single
 * original ticket, or several originals listed in an editable grid bound to
 * `_oDatosTicket._DatosRectificativa._VariasFacturasOrigen`. The constructor builds the controls
 * and then wires grid, browser and focus handlers. Grid edits and F4 browser selections are
 * checked against the database. Found originals are copied into the bound rows through `Asign`,
 * which loads the ticket's totals. `_Documento` must be set before the grid is used, because that
 * setter creates `_oDatosTicket` and `Asign` reads the company from the document. `_bFlag` links
 * the F4 before-click and after-click handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using gardenix.factucert.Negocio.Clases;
using brinoria.botones;
using brinoria.db;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.tpv;
using brinoria.txtbox;
using brinoria.@global.Diccionarios;

namespace gardenix.factucert.Visual.UserControls
{
    public partial class DatosTicketRectificado : UserControl, IUserControlCobroTicket
    {
        /// <summary>
        /// Set only when the F4 browser is a `btBrowMultiTickets` and cleared after every
        /// after-click, so the after-click handler imports rows only from a browser that was
        /// prepared here.
        /// </summary>
        private bool _bFlag = false;
        private bool _bBinding;
        /// <summary>
        /// Read by `_Valid`. A recorded Return while the control is visible makes `_Valid` fail
        /// once and resets this to `Keys.None`.
        /// </summary>
        private Keys _oLastKey = Keys.None;
        private ewMascara _oMascaraImport = new ewMascara(KeyDiccionarioMascara.wc_total);
        private bool _lPrimerBinding = true;
        /// <summary>
        /// Upper bound on the rows of original tickets. A value of zero or less turns the check in
        /// `ValidaNumMaxFacturas` off.
        /// </summary>
        public int _MaxFacturasRectificativas { get; set; } = 100;

        #region Variables
        public bool _Tactil;
        private DatosTicket _oDatosTicket;
        public DatosTicket _DatosTicket { get { return _oDatosTicket; } set { _oDatosTicket = value; } }

        private object _oDocumento;
        /// <summary>
        /// `Asign` reads `_Empresa` from this object through `dynamic`, so the object must expose
        /// that member at run time.
        /// </summary>
        public object _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento = value;
                // A `DatosTicket` is created only when none exists, so one assigned earlier
                // through `_DatosTicket` is kept.
                if (_oDatosTicket == null)
                {
                    _oDatosTicket = new DatosTicket();
                }
            }
        }

        #endregion

        #region Controles
        private System.ComponentModel.IContainer components;
        private ewPanelTitulo ewPanelTituloDatos;
        private ewpanel ewpanelTicketOriginal;
        private ewpanel ewpanelRecargo;
        private ewlabel ewlabelRecargoDivisa;
        private ewnumericupdown ewnumericupdownRecargo;
        private ewlabel ewlabelRecargo;
        private ewpanel ewpanelIVA;
        private ewlabel ewlabelIVADivisa;
        private ewnumericupdown ewnumericupdownIVA;
        private ewlabel ewlabelIVA;
        private ewpanel ewpanelFactura;
        private ewImagen ewInfoFra;
        private ewtablelayoutpanel ewtablelayoutpanelFactura;
        private btBrowTickets btBrowTicketsRecti;
        private txtNumFraMultiDoc txtTicket;
        private ewlabel ewlabelFactura;
        private ewpanel ewpanelFechaAsiento;
        private ewlabel ewlblFecha;
        private ewdate ewdateFechaTicket;
        private ewpanel ewpanelBase;
        private ewlabel ewllbBaseDivisa;
        private ewnumericupdown ewnumericupdownBase;
        private ewlabel ewllbBase;
        private brinoria.botones.UserControls.btNumerosTactiles btNumerosTactiles1;
        private txtSIIRectificativaTipo txtTipo;
        private ewpanel ewpanelFechaOper;
        private ewlabel ewlabel1;
        private ewdate ewdateFechaOper;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        private ewtabcontrolNoBorder ewTabFacturasRectificar;
        private TabPage tabPageUna;
        private TabPage tabPageVarios;
        private ewpanel ewpanel1;
        private ewlabel ewlabelARectificar;
        private ewtablelayoutpanel ewtablelayoutpanel2;
        private Mantegrid mtgVariasFacturasOriginales;
        private ewpanel ewpanel2;
        private ewlabel ewNoExiste;
        private ewlabel ewLeyendaNoExiste;
        private ewcombobox ewComboARectificar;
        private ewpanel ewpanel3;
        private ewpanel ewpanel4;
        #endregion

        #region IUserControlCobroTicket

        /// <summary>
        /// The title and name are returned to the host through `IUserControlCobroTicket`. Their
        /// values are set in `ConfiguracionInicial`.
        /// </summary>
        public string TabText
        {
            get => _cTituloPagina;
            set
            {
                _cTituloPagina = value;
            }
        }

        public string TabName
        {
            get => _cNombrePagina;
            set
            {
                _cNombrePagina = value;
            }
        }

        private string _cTituloPagina = "";
        private string _cNombrePagina = "";
        private string _cErrorMessage = "";
        public string ErrorMessage { get => _cErrorMessage; set => _cErrorMessage = value; }
        public int Position => 1;

        public bool StopOnError => true;
        #endregion

        #region Constructores
        public DatosTicketRectificado()
        {
            InitializeComponent();

            ConfiguracionInicial();
        }

        /// <summary>
        /// Runs after `InitializeComponent`, because every step here uses designer-created
        /// controls. Handlers are attached only here, so each fires once per event.
        /// </summary>
        private void ConfiguracionInicial()
        {
            Dock = DockStyle.Fill;

            _cTituloPagina = "Datos rectificación";
            _cNombrePagina = "tabDatosRectificacion";

            btNumerosTactiles1.Visible = true;
            btNumerosTactiles1.Enabled = true;
            // The on-screen keypad writes into the base amount field.
            btNumerosTactiles1._otxtBox = ewnumericupdownBase;

            ConfigurarNumericUpdown(ewnumericupdownBase);
            ConfigurarNumericUpdown(ewnumericupdownIVA);
            ConfigurarNumericUpdown(ewnumericupdownRecargo);

            btBrowTicketsRecti._Click_After += BtBrowTicketsRecti__Click_After;
            txtTicket.Enter += TxtTicket_Enter;
            txtTicket.Leave += TxtTicket_Leave;
            ewnumericupdownBase.GotFocus += EwnumericupdownBase_GotFocus;
            ewnumericupdownIVA.GotFocus += EwnumericupdownIVA_GotFocus;
            ewnumericupdownRecargo.GotFocus += EwnumericupdownRecargo_GotFocus;
            mtgVariasFacturasOriginales._Grid.CellValueChanged += _Grid_CellValueChanged;
            mtgVariasFacturasOriginales._F4_AfterClick += MtgVariasFacturasOriginales__F4_AfterClick;
            mtgVariasFacturasOriginales._F4_BeforeClick += MtgVariasFacturasOriginales__F4_BeforeClick;
            mtgVariasFacturasOriginales._Grid.RowPrePaint += _Grid_RowPrePaint;
            mtgVariasFacturasOriginales._Grid.CellBeginEdit += _Grid_CellBeginEdit;
            mtgVariasFacturasOriginales._Row_Delete_Before += MtgVariasFacturasOriginales__Row_Delete_Before;
            mtgVariasFacturasOriginales._Grid.GotFocus += MtgVariasFacturasOriginales_GotFocus;
            mtgVariasFacturasOriginales._Row_New_After += MtgVariasFacturasOriginales__Row_New_After;
            mtgVariasFacturasOriginales._Grid.DataError += _Grid_DataError;
            mtgVariasFacturasOriginales._Row_New_Before += MtgVariasFacturasOriginales__Row_New_Before;
            // This colour is reused by `_Grid_RowPrePaint` as the text colour of rows whose
            // original ticket is not found, so the legend matches the grid.
            ewLeyendaNoExiste.BackColor = Color.FromArgb(0, 96, 167);
            ewNoExiste.Text = "El ticket introducido no existe en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));

            #region Combo factura a rectificar
            // Each enum member's description becomes the display text and the member the value.
            // `Dictionary.Add` throws if two members share a description.
            var result = new Dictionary<string, DatosRectificativa.TipoRectificacion>();
            foreach (DatosRectificativa.TipoRectificacion item in Enum.GetValues(typeof(DatosRectificativa.TipoRectificacion)))
            {
                result.Add(item.__GetDescription(), item);
            }
            ewComboARectificar.DisplayMember = "Key";
            ewComboARectificar.ValueMember = "Value";
            // The source is a list of `KeyValuePair`, so `Key` and `Value` are the property names
            // that the display and value members refer to.
            ewComboARectificar.DataSource = result.ToList();
            #endregion
        }

        private void MtgVariasFacturasOriginales__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            // Counts the row about to be added. For example, with a limit of 100 and 100 rows
            // already present, 101 > 100 and the new row is refused.
            tlOk = ValidaNumMaxFacturas(mtgVariasFacturasOriginales._Grid.Rows.Count + 1);
        }

        private bool ValidaNumMaxFacturas(int tnMum)
        {
            if (_MaxFacturasRectificativas > 0 && tnMum > _MaxFacturasRectificativas)
            {
                FUNCTIONS._MessageBox($"El número máximo de documentos a añadir es de {_MaxFacturasRectificativas}, no es posible incluir más. Se debe respetar el límite establecido.", "Atención",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Only the `_EjerRect` column is handled. Blank text and text that is not an integer (for
        /// example "20a") each produce a message. The previous cell value is put back into the
        /// editor when it is not blank, and the event is cancelled. Text that parses, or an error
        /// in another column, leaves the event untouched.
        /// </summary>
        private void _Grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            string cColumna;
            string cMsgError = "";

            if (mtgVariasFacturasOriginales._Grid.Columns[e.ColumnIndex].Name == "_EjerRect")
            {
                cColumna = mtgVariasFacturasOriginales._Grid.EditingControl.Text;
                if (string.IsNullOrEmpty(cColumna.Trim()))
                {
                    cMsgError = "La columna ejercicio no se puede dejar vacía.";
                }
                else
                {
                    if (!int.TryParse(cColumna, out int precidion))
                    {
                        cMsgError = "La columna ejercicio debe ser un valor númerico.";
                    }
                }

                if (!string.IsNullOrEmpty(cMsgError))
                {
                    var oldValue = Convert.ToString(mtgVariasFacturasOriginales._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                    // When the stored value is blank, the editor keeps the text the user typed.
                    if (!string.IsNullOrEmpty(oldValue.Trim()))
                    {
                        mtgVariasFacturasOriginales._Grid.EditingControl.Text = oldValue;
                    }
                    _ = FUNCTIONS._MessageBox(cMsgError, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");

                    e.Cancel = true;
                }
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The tab pages copy the control's background once the handle exists, so both pages
            // match the host colour.
            tabPageVarios.BackColor = tabPageUna.BackColor = this.BackColor;
        }

        private void MtgVariasFacturasOriginales__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            // Each new row moves the focus straight to its ticket-number cell.
            mtgVariasFacturasOriginales._Grid.CurrentCell = tdgvRowLastInsert.Cells["_TicketRect"];
            mtgVariasFacturasOriginales._Grid.CurrentCell.Selected = true;
        }

        private void MtgVariasFacturasOriginales_GotFocus(object sender, EventArgs e)
        {
            // Auto-sizing is switched off whenever the grid gets focus, so column widths stay
            // fixed while the user edits.
            mtgVariasFacturasOriginales._Grid.Columns.Cast<DataGridViewColumn>().ToList().ForEach(f =>
            {
                f.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            });
        }

        private void MtgVariasFacturasOriginales__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            // The default button is No, so the row is deleted only after an explicit Yes.
            tlOk = DialogResult.Yes == FUNCTIONS._MessageBox("¿Seguro que desea eliminar el registro del documento seleccionado de tickets a rectificar?", MessageBoxButtons.YesNo,
                  MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No, true, "");
        }

        private void _Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // The value before editing is kept in the cell's `Tag`, so
                // `_Grid_CellValueChanged` can restore it when a change is rejected.
                mtgVariasFacturasOriginales._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag = mtgVariasFacturasOriginales._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            }
        }

        private void _Grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (e.RowIndex >= 0)
            {

                var oVariosTicketsOrigen = _oDatosTicket._DatosRectificativa._VariasFacturasOrigen;
                var oFactura = mtgVariasFacturasOriginales._Grid.Rows[e.RowIndex].DataBoundItem as DatosRectificativa.VariosTicketsOrigen.FacturaOrigen;

                // Only rows with a ticket number, a series and a year above zero are checked
                // against the database. Incomplete rows keep whatever style they already had. The
                // lookup runs on every paint of such a row.
                if (!string.IsNullOrEmpty(oFactura._TicketRect)
                    && !string.IsNullOrEmpty(oFactura._LetraRect)
                    && oFactura._EjerRect > 0)
                {
                    Color loColor;
                    bool lbColumnaInv;

                    // A found original gets black text and read-only amounts, because `Asign`
                    // fills those amounts from the loaded ticket. A missing original gets the
                    // legend colour and editable amounts, so they can be typed by hand.
                    if (oVariosTicketsOrigen._ExistInDB(oFactura._LetraRect, oFactura._TicketRect, oFactura._EjerRect) != null)
                    {
                        loColor = Color.Black;
                        lbColumnaInv = true;
                    }
                    else
                    {
                        loColor = ewLeyendaNoExiste.BackColor;
                        lbColumnaInv = false;
                    }

                    mtgVariasFacturasOriginales._Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = loColor;
                    mtgVariasFacturasOriginales._Grid.Rows[e.RowIndex].Cells["_BaseIva"].ReadOnly = lbColumnaInv;
                    mtgVariasFacturasOriginales._Grid.Rows[e.RowIndex].Cells["_Iva"].ReadOnly = lbColumnaInv;
                    mtgVariasFacturasOriginales._Grid.Rows[e.RowIndex].Cells["_Recargo"].ReadOnly = lbColumnaInv;
                }
            }
        }

        private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                var cColumn = "";
                DataRow oRow;
                var oVariosTicketsOrigen = _oDatosTicket._DatosRectificativa._VariasFacturasOrigen;
                var oFactura = mtgVariasFacturasOriginales._Grid.Rows[e.RowIndex].DataBoundItem as DatosRectificativa.VariosTicketsOrigen.FacturaOrigen;
                cColumn = mtgVariasFacturasOriginales._Grid.Columns[e.ColumnIndex].Name;
                // Only the three key columns (year, number, series) trigger a lookup. Changes to
                // the amount columns are left as typed.
                if (cColumn == "_EjerRect" || cColumn == "_TicketRect" || cColumn == "_LetraRect")
                {
                    // A year of zero is reported and the pre-edit value from `Tag` is restored.
                    // The lookup below still runs, using the row's current values.
                    if (cColumn == "_EjerRect" && oFactura._EjerRect == 0)
                    {
                        _ = FUNCTIONS._MessageBox("La columna ejercicio no se puede dejar vacía..", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, DialogResult.No, true, "");
                        mtgVariasFacturasOriginales._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = mtgVariasFacturasOriginales._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag;
                    }

                    // When no database row matches, the typed values stay in the row, and
                    // `_Grid_RowPrePaint` colours it as not found.
                    if ((oRow = oVariosTicketsOrigen._ExistInDB(oFactura._LetraRect, oFactura._TicketRect, oFactura._EjerRect)) != null)
                    {
                        // A temporary object is filled from the database row so the duplicate
                        // check uses the key built from stored values, before the bound row is
                        // overwritten.
                        var oFacturaToLookFor = new DatosRectificativa.VariosTicketsOrigen.FacturaOrigen();
                        Asign(oFacturaToLookFor, oRow);
                        // If no other grid row holds this key, the row is filled from the
                        // database. Otherwise the edit is rejected and the cell's previous value
                        // comes back from `Tag`.
                        if (!oVariosTicketsOrigen._Exist(oFacturaToLookFor._GetClave(), oFactura))
                        {
                            Asign(oFactura, oRow);
                        }
                        else
                        {
                            _ = FUNCTIONS._MessageBox("El ticket ya está asignado.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, DialogResult.No, true, "");
                            mtgVariasFacturasOriginales._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = mtgVariasFacturasOriginales._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies year, number, series and date from the database row. It then loads the ticket for
        /// the document's company using series, number and the year as text. When the load
        /// succeeds, the base is the footer total, and the tax and surcharge are sums over the
        /// footer tax lines. For example, `impiva` values of 21.00 and 10.00 give `_Iva` = 31.00.
        /// When the load fails, the amounts are left unchanged.
        /// </summary>
        private void Asign(DatosRectificativa.VariosTicketsOrigen.FacturaOrigen toFactura, DataRow toRow)
        {
            toFactura._EjerRect = Convert.ToInt32(toRow["ejercicio"]);
            toFactura._TicketRect = Convert.ToString(toRow["numero"]);
            toFactura._LetraRect = Convert.ToString(toRow["serie"]);
            toFactura._Fecha = Convert.ToDateTime(toRow["fecha"]);

            var oObveVanTPV = new obveVanTPV();

            if (oObveVanTPV._Load(((dynamic)_oDocumento)._Empresa, toFactura._TicketRect, toFactura._LetraRect, Convert.ToString(toFactura._EjerRect)))
            {
                toFactura._BaseIva = oObveVanTPV._Pie._TotalBase;
                toFactura._Iva = oObveVanTPV._Pie._Iva.AsEnumerable().Sum(lin => lin.Field<decimal>("impiva"));
                toFactura._Recargo = oObveVanTPV._Pie._Iva.AsEnumerable().Sum(lin => lin.Field<decimal>("imprec"));
            }
        }

        /// <summary>
        /// For the multi-ticket browser, the keys of the rows already in the grid are passed as
        /// preselected. Any row filter is cleared, and the browser's own handling of preselected
        /// values is turned off. `_bFlag` then marks the browser as prepared.
        /// </summary>
        private void MtgVariasFacturasOriginales__F4_BeforeClick(object sender, ref btBrowser toBrowser)
        {
            if (toBrowser is btBrowMultiTickets)
            {
                var oLineas = _oDatosTicket._DatosRectificativa._VariasFacturasOrigen;
                toBrowser._GestionarValoresPreseleccionados = false;
                toBrowser._DatatablePersonalizado.DefaultView.RowFilter = "";
                toBrowser._ValoresPreseleccionados = oLineas._Items.Select(f => f._GetClave()).ToList();
                _bFlag = true;
            }
        }

        private void MtgVariasFacturasOriginales__F4_AfterClick(object sender, bool tlAceptar, ref btBrowser toBrowser)
        {
            try
            {
                // The limit is checked against the number of codes selected in the browser only,
                // not against that number plus the rows already in the grid.
                if (tlAceptar && _bFlag
                    && _oDatosTicket._DatosRectificativa != null
                    && ValidaNumMaxFacturas(toBrowser._Codigo_List.Count))
                { 
                    var loVariasFacturasOrigenList = new List<DatosRectificativa.VariosTicketsOrigen.FacturaOrigen>();
                    var loVariasFacturasOrigen = _oDatosTicket._DatosRectificativa._VariasFacturasOrigen;
                    // Rows for which `Fila_Plena` returns false are collected first. They are
                    // deleted only after the loop below, so the enumerated `_Items` collection is
                    // not changed while it is walked.
                    loVariasFacturasOrigenList.AddRange(loVariasFacturasOrigen._Items.Where(f => !f.Fila_Plena()));

                    foreach (var item in loVariasFacturasOrigen._Items)
                    {
                        // Codes already present in the grid are dropped from the selection. For
                        // example, with rows A and B and a selection of A and C, only C is added.
                        if (loVariasFacturasOrigen._Exist(item._GetClave(), null) && toBrowser._Codigo_List.ContainsKey(item._GetClave())) // if already exists remove it from the list
                        {
                            toBrowser._Codigo_List.Remove(item._GetClave());
                        }
                    }

                    //añadimos líneas del browser 
                    loVariasFacturasOrigenList.ForEach(f => loVariasFacturasOrigen._DeleteItem(f));
                    // The selected values are copied to a list before iterating. Each `DataRow`
                    // becomes a new item filled by `Asign`, and values of any other type are
                    // skipped.
                    toBrowser._Codigo_List.Values.ToList().ForEach(f =>
                    {
                        if (f is DataRow row)
                        {
                            Asign(loVariasFacturasOrigen._NewItem(-1), row);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so items deleted or added before the
                // failure stay as they are.
                DB.Registrar_Error(ex);
            }
            finally
            {
                // The flag is reset on every path, so a later F4 from another browser does nothing
                // unless the before-click handler sets it again.
                _bFlag = false;
            }
        }
        #endregion     

        /// <summary>
        /// Returns false exactly once after a Return was recorded while the page is visible, then
        /// clears the key, so the next call succeeds.
        /// </summary>
        public bool _Valid()
        {
            if (_oLastKey == Keys.Return && Visible)
            {
                _oLastKey = Keys.None;
                return false;
            }
            return true;
        }
    }
}
