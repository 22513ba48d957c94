/*
 * Runs a Windows Forms dialog that turns collection forecasts and hand-entered lines into
 * accounting entries for collections, working through one AsientosCobrosGenerador that holds the
 * header data and the detail lines. The constructor subscribes to grid and currency events. On
 * Load, _PrepararFormulario binds the header controls to the generator and _ConfigurarGrid builds
 * the grid columns over its _Detalle list. Grid and currency handlers keep column read-only
 * states, fixed exchange rates and the header concept in step through _RefrescarGrid and
 * _MarcarCambioFijo. The Generar button drops zero-amount lines, asks _Generar_Asiento for the
 * entry and, when that succeeds, replaces the generator with a fresh one and rebinds the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.ewbase.interficies;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.functions;
using brinoria.usuario;
using brinoria.botones;
using System.Linq;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Formulario para generar asientos de cobro a partir de las previsiones
    /// </summary>
    public class frmAsientosCobros : formul.Forms.FormDialog
    {
        /// <summary>
        /// Enumerado para las columnas del grid del generador de asientos de cobro
        /// </summary>
        public enum NomColsGeneradorCobros
        {
            /// <summary>Esta es la columna de la cuenta</summary>
            _Cuenta,
            /// <summary>Esta es la columna del concepto</summary>
            _Concepto,
            /// <summary>Esta es la columna del importe</summary>
            _Entrega,
            /// <summary>Esta es la columna de la definición (concepto) del asiento</summary>
            _DefinicionAsiento,
            /// <summary>Esta es la columna de la cuenta bancaria</summary>
            _CuentaBancaria,
            /// <summary>Esta es la columna del cambio</summary>
            _Cambio
        }

        /// <summary>
        /// Cotización value captured when the rate box gets focus, so that losing focus can tell
        /// whether the user actually changed it.
        /// </summary>
        private decimal _CambioOriginal;
        /// <summary>
        /// Backing field for _GeneradorCobros. Most handlers read it directly and assume it is not
        /// null.
        /// </summary>
        AsientosCobrosGenerador _oGeneradorCobros;
        /// <summary>Acceso a los datos para la generación de asientos de cobro</summary>
        public AsientosCobrosGenerador _GeneradorCobros
        {
            get { return _oGeneradorCobros; }
            set
            {
                // Detaches from the outgoing generator before the swap, so it no longer raises
                // error boxes on this form and a reused generator is not subscribed twice.
                if (_oGeneradorCobros != null) {
                    _oGeneradorCobros.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(_oGeneradorCobros_PropertyChanged);
                }
                _oGeneradorCobros = value;
                if (value != null) {
                    _oGeneradorCobros.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_oGeneradorCobros_PropertyChanged);
                }
            }
        }
        /// <summary>
        /// Turns the generator's error text into a message box. After showing the text it clears
        /// it, so the same error is not shown again on the next notification.
        /// </summary>
        void _oGeneradorCobros_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            // The whitespace test keeps an empty value, such as the one written two lines below,
            // from opening an empty box.
            if (sender != null && e.PropertyName == "_Error_Message" && !string.IsNullOrWhiteSpace(_GeneradorCobros._Error_Message)) {
                _MessageBox(_GeneradorCobros._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                _GeneradorCobros._Error_Message = string.Empty;
            }
        }
        #region Variables locales

        /// <summary>
        /// Width of the DEFINICION field in the ASIENTOS table, read once when the form is built.
        /// It caps both txtDefinicion and the Concepto asiento column.
        /// </summary>
        int _nAnchuraDefinicion = DB.SQLAnchuraCampo("GESTION", "ASIENTOS", "DEFINICION");

        /// <summary>
        /// Browser and maintenance buttons for the Cuenta column; _PrepararFormulario gives the
        /// browser a condition that mixes several account prefixes.
        /// </summary>
        btBrowCuenta _btBrowCliente = new btBrowCuenta();
        btManteCuentas _btManteClientes = new btManteCuentas();

        /// <summary>
        /// Browser and maintenance buttons for the Banco column, limited to bank accounts.
        /// </summary>
        btBrowCuenta _btBrowCuenta = new btBrowCuenta();
        btManteCuentas _btManteCuentas = new btManteCuentas();

        /// <summary>
        /// Currency-on-sales switch, read once at construction. It controls whether the currency
        /// panel and the Cambio column are shown.
        /// </summary>
        bool _lDivisaActiva = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_divisaventa"));

        #endregion

        #region Constructores

        /// <summary>Constructor del formulario Generador asientos de cobro por defecto</summary>
        public frmAsientosCobros()
        {
            // Must run first: the grid and the currency control that the lines below subscribe to
            // are created here.
            InitializeComponent();
            _Pantalla = "ASIGEN_COBROS";

            _MenuOpcionesBoton = true;

            _messageBoxAutomatic = true;

            ewgridCobros._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(ewgridCobros__DataSource_Row_New_Event);
            ewgridCobros._DataSource_Row_Delete_Event += new Mantegrid._DataSource_Row_Delete_Event_Handler(ewgridCobros__DataSource_Row_Delete_Event);
            ewgridCobros._Row_New_After += new Mantegrid._Row_New_After_Handler(ewgridCobros__Row_New_After);
            ewgridCobros._Row_Ok += new Mantegrid._Row_Ok_Handler(ewgridCobros__Row_Ok);
            ewgridCobros._ColChange += new Mantegrid._ColChange_Handler(ewgridCobros__ColChange);
            ewgridCobros._BeforeColChange += new Mantegrid._BeforeColChange_Handler(ewgridCobros__BeforeColChange);
            ewgridCobros._Grid.CellValueChanged += new DataGridViewCellEventHandler(_Grid_CellValueChanged);
            ewgridCobros._Grid.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(_Grid_DataBindingComplete);

            // The designer also subscribes ewDivisa__CambioMoneda to this event, so a currency
            // change both rebuilds the form and offers to reapply the rate to the lines.
            ewDivisa._CambioMoneda += new DivisaDocumentos._CambioMoneda_Handler(_CambioCotizacion);
            ewDivisa._GotFocusNudCotizacion += ewDivisa__GotFocusNudCotizacion;
            ewDivisa._LostFocusNudCotizacion += ewDivisa__LostFocusNudCotizacion;
        }
        #endregion
        #region Opciones Grales
        /// <summary>
        /// SetOpcionesGenerales: Establece las opciones de Settings
        /// </summary>
        public override void SetOpcionesGenerales()
        {
            // Only the first settings entry is read, and it must exist, as must the generator.
            // Each flag is stored as ".T." or ".F.". Anything other than ".T." counts as false,
            // and unknown keys are ignored.
            foreach (UserGeneralesOpcion xItem in _OpcionesGenerales[0]._Opciones)
            {
                switch (xItem._Texto)
                {
                    case "ewchkAsientoPorLinea":
                        // Both the checkbox and the generator are set, so the value holds even
                        // before the bindings in _PrepararFormulario exist.
                        chkAsientoPorLinea.Checked = xItem._Valor == ".T.";
                        _oGeneradorCobros._AsientoPorLinea = xItem._Valor == ".T.";
                        break;
                    case "ewchkPresentarAsiento":
                        chkPresentarAsiento.Checked = xItem._Valor == ".T.";
                        _oGeneradorCobros._PresentarAsiento = xItem._Valor == ".T.";
                        break;
                }
            }
        }
        /// <summary>
        /// GetOpcionesGenerales: Obtiene el valor de las opciones de Settings
        /// </summary>
        /// <returns>True si se puede guardar el valor de las opciones</returns>
        public override bool GetOpcionesGenerales()
        {
            IUserGeneralesOpcion xOpcionesUSuario;
            BindingList<IUserGeneralesOpcion> xListOpciones = new BindingList<IUserGeneralesOpcion>();
            xOpcionesUSuario = new UserGeneralesOpcion()
            {
                _Texto = "ewchkAsientoPorLinea",
                _Valor = chkAsientoPorLinea.Checked ? ".T." : ".F."
            };
            xListOpciones.Add(xOpcionesUSuario);
            xOpcionesUSuario = new UserGeneralesOpcion()
            {
                _Texto = "ewchkPresentarAsiento",
                _Valor = chkPresentarAsiento.Checked ? ".T." : ".F."
            };
            xListOpciones.Add(xOpcionesUSuario);

            // A unified user with no stored entry gets one created here. For anyone else with no
            // entry nothing is saved, and the method returns false.
            if (_OpcionesGenerales.Count == 0 && new Usuario(Usuario._This._Codigo).EsUnUsuarioUnificado())
            {
                _OpcionesGenerales.Add(new UserGenerales { _Usuario = Usuario._This._Codigo, _Pantalla = _Pantalla });
            }
            // Options are written only when exactly one entry exists. With two entries nothing is
            // written, yet the method still returns true.
            if (_OpcionesGenerales.Count == 1)
            {
                _OpcionesGenerales[0]._Opciones = new BindingList<UserGeneralesOpcion>(xListOpciones.Cast<UserGeneralesOpcion>().ToList());
            }
            return _OpcionesGenerales.Count > 0;
        }
        #endregion
        #region Metodos de eventos del grid y de los controles

        private void _Grid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            _MarcarCambioFijo();
        }

        /// <summary>
        /// Repaints the Cambio cell of every row. The tooltip and colour are reset first, so a row
        /// that loses its fixed rate does not keep the green marking.
        /// </summary>
        private void _MarcarCambioFijo()
        {
            string xDivisa = global.EW_GLOBAL._Empresa._Moneda;
            foreach (DataGridViewRow xRow in ewgridCobros._Grid.Rows)
            {
                AsientosCobrosGeneradorLinea xLinea = (AsientosCobrosGeneradorLinea)xRow.DataBoundItem;
                xRow.Cells[NomColsGeneradorCobros._Cambio.ToString()].ToolTipText = "";
                xRow.Cells[NomColsGeneradorCobros._Cambio.ToString()].Style.BackColor = xRow.DefaultCellStyle.BackColor;

                // A line flagged as fixed stays fixed only if the client's currency is still the
                // generator's currency and the line's rate still equals the client's agreed rate;
                // otherwise the flag is cleared here.
                if (xLinea._CambioFijo)
                {
                    if (xLinea._Cliente._Moneda == _oGeneradorCobros._Divisa && xLinea._Cambio == xLinea._Cliente._Cambio)
                    {
                        xLinea._CambioFijo = true;
                        xRow.Cells[NomColsGeneradorCobros._Cambio.ToString()].Style.BackColor = System.Drawing.Color.LightGreen;
                        // Without a limit date the tooltip says the rate has no limit; with one,
                        // it shows the date in the global custom date format.
                        xRow.Cells[NomColsGeneradorCobros._Cambio.ToString()].ToolTipText = (xLinea._Cliente._FechaLimiteCambio == null) ? "Cambio pactado con el proveedor sin fecha límite de cambio"
                            : string.Format("Cambio pactado con el cliente hasta {0}", Convert.ToDateTime(xLinea._Cliente._FechaLimiteCambio).ToString(global.EW_GLOBAL._CustomFormatDate));
                    }
                    else
                    {
                        xLinea._CambioFijo = false;
                    }
                }
                // Lines in the company's own currency cannot edit the rate. For example, a line in
                // the company currency is read-only here, while a line in another currency stays
                // editable.
                xRow.Cells[NomColsGeneradorCobros._Cambio.ToString()].ReadOnly = xLinea._Divisa == xDivisa;
            }

        }

        /// <summary>
        /// Offers to copy the header rate into the lines whose rate is not fixed. It is also called
        /// with null arguments from the focus handler below.
        /// </summary>
        void _CambioCotizacion(object sender, DivisaEventArgs e)
        {
            if (_oGeneradorCobros._Detalle.Count > 0)
            {
                // Asks only when at least one line is not fixed. For example, with 3 lines of
                // which 1 is fixed, 1 < 3, so the question appears and the other 2 lines receive
                // oNudCotizaValue.
                if (_oGeneradorCobros._Detalle.Where(loRow => ((AsientosCobrosGeneradorLinea)loRow)._CambioFijo).Count() < _oGeneradorCobros._Detalle.Count)
                {
                    if (System.Windows.Forms.DialogResult.Yes == _MessageBox("¿Desea aplicar el cambio modificado en la cabecera a los registros ya añadidos?",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.Yes, FUNCTIONS._MessageBoxAutomatico(_Pantalla, "B846087D-1A1D-415C-A65C-C9464D72D9DC")))
                    {
                        foreach (IAsientosPrevisionesGeneradorLinea xLinea in _oGeneradorCobros._Detalle.Where(loRow => !((AsientosCobrosGeneradorLinea)loRow)._CambioFijo))
                        {
                            ((AsientosCobrosGeneradorLinea)xLinea)._Cambio = ewDivisa.oNudCotizaValue;
                        }
                        _RefrescarGrid();
                    }
                }
            }
        }

        void ewDivisa__GotFocusNudCotizacion(object sender, EventArgs e)
        {
            // Remembers the value on entry so that LostFocus can compare against it.
            _CambioOriginal = (sender as ewnumericupdown).Value;
        }

        void ewDivisa__LostFocusNudCotizacion(object sender, EventArgs e)
        {
            // Only a real change triggers the question. For example, entering at 1.10 and leaving
            // at 1.12 asks; leaving at 1.10 does not.
            if (_CambioOriginal != (sender as ewnumericupdown).Value)
            {
                _CambioCotizacion(sender, null);
                // Stores the new value as the baseline, so leaving the box again without editing
                // does not ask a second time.
                ewDivisa__GotFocusNudCotizacion(sender, e);
            }
        }

        private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The Importe test uses the current cell's column, while the Cuenta and Cambio tests
            // use the column of the changed cell from the event.
            if (ewgridCobros._Grid.RowCount > 0)
                if (ewgridCobros._Grid.Columns[NomColsGeneradorCobros._Entrega.ToString()].Index == ewgridCobros._Grid.CurrentCell.ColumnIndex)
                {
                    // An amount edit re-binds the detail and recomputes the header concept.
                    // Account or rate edits only need the fixed-rate colouring redone.
                    _RefrescarGrid();
                }
                else if (e.ColumnIndex == ewgridCobros._Grid.Columns[NomColsGeneradorCobros._Cuenta.ToString()].Index
                    || e.ColumnIndex == ewgridCobros._Grid.Columns[NomColsGeneradorCobros._Cambio.ToString()].Index)
                {
                    _MarcarCambioFijo();
                }
        }

        /// <summary>
        /// ReadOnly is set per column, not per cell, so it has to be recalculated from the current
        /// row each time the cell changes. This runs before the move and uses the current cell's
        /// row. Cuenta is locked when the line has an invoice, Importe when it is a forecast or has
        /// no account, and Concepto asiento and Banco when it has no account.
        /// </summary>
        private void ewgridCobros__BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref bool tlOk)
        {
            if (tdgvCurrentCol != null && _oGeneradorCobros._Detalle.Count > 0)
            {
                if (ewgridCobros._Grid.Columns[NomColsGeneradorCobros._Cuenta.ToString()].Index == tdgvCurrentCol.Index)
                {
                    ewgridCobros._Grid.Columns[NomColsGeneradorCobros._Cuenta.ToString()].ReadOnly = false;
                    if (!string.IsNullOrWhiteSpace(_oGeneradorCobros._Detalle[ewgridCobros._Grid.CurrentCell.RowIndex]._Factura))
                    {
                        ewgridCobros._Grid.Columns[NomColsGeneradorCobros._Cuenta.ToString()].ReadOnly = true;
                    }

                    ewgridCobros._Grid.Columns[NomColsGeneradorCobros._Entrega.ToString()].ReadOnly = false;
                    if (_oGeneradorCobros._Detalle[ewgridCobros._Grid.CurrentCell.RowIndex]._Prevision || string.IsNullOrWhiteSpace(_oGeneradorCobros._Detalle[ewgridCobros._Grid.CurrentCell.RowIndex]._Cuenta))
                    {
                        ewgridCobros._Grid.Columns[NomColsGeneradorCobros._Entrega.ToString()].ReadOnly = true;
                    }
                    
                    // Leaving the Cuenta column with an account filled in refreshes the grid, so
                    // the header concept and rate colours reflect the new account.
                    if (!string.IsNullOrWhiteSpace(_oGeneradorCobros._Detalle[ewgridCobros._Grid.CurrentCell.RowIndex]._Cuenta))
                    {
                        _RefrescarGrid();
                    }
                }
                if (ewgridCobros._Grid.Columns[NomColsGeneradorCobros._Entrega.ToString()].Index == tdgvCurrentCol.Index)
                {
                    ewgridCobros._Grid.Columns[NomColsGeneradorCobros._Entrega.ToString()].ReadOnly = false;
                    if (_oGeneradorCobros._Detalle[ewgridCobros._Grid.CurrentCell.RowIndex]._Prevision || string.IsNullOrWhiteSpace(_oGeneradorCobros._Detalle[ewgridCobros._Grid.CurrentCell.RowIndex]._Cuenta))
                    {
                        ewgridCobros._Grid.Columns[NomColsGeneradorCobros._Entrega.ToString()].ReadOnly = true;
                    }
                }
                if (ewgridCobros._Grid.Columns[NomColsGeneradorCobros._DefinicionAsiento.ToString()].Index == tdgvCurrentCol.Index)
                {
                    ewgridCobros._Grid.Columns[NomColsGeneradorCobros._DefinicionAsiento.ToString()].ReadOnly = false;
                    if (string.IsNullOrWhiteSpace(_oGeneradorCobros._Detalle[ewgridCobros._Grid.CurrentCell.RowIndex]._Cuenta))
                    {
                        ewgridCobros._Grid.Columns[NomColsGeneradorCobros._DefinicionAsiento.ToString()].ReadOnly = true;
                    }
                }
                if (ewgridCobros._Grid.Columns[NomColsGeneradorCobros._CuentaBancaria.ToString()].Index == tdgvCurrentCol.Index)
                {
                    ewgridCobros._Grid.Columns[NomColsGeneradorCobros._CuentaBancaria.ToString()].ReadOnly = false;
                    if (string.IsNullOrWhiteSpace(_oGeneradorCobros._Detalle[ewgridCobros._Grid.CurrentCell.RowIndex]._Cuenta))
                    {
                        ewgridCobros._Grid.Columns[NomColsGeneradorCobros._CuentaBancaria.ToString()].ReadOnly = true;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same read-only rules as _BeforeColChange, but after the move and for the row
        /// of the cell it receives.
        /// </summary>
        private void ewgridCobros__ColChange(DataGridViewCell tdgvCurrentCel)
        {
            if (tdgvCurrentCel != null && _oGeneradorCobros._Detalle.Count > 0)
            {
                if (ewgridCobros._Grid.Columns[NomColsGeneradorCobros._Cuenta.ToString()].Index == tdgvCurrentCel.ColumnIndex)
                {
                    ewgridCobros._Grid.Columns[NomColsGeneradorCobros._Cuenta.ToString()].ReadOnly = false;
                    if (!string.IsNullOrWhiteSpace(_oGeneradorCobros._Detalle[tdgvCurrentCel.RowIndex]._Factura))
                    {
                        ewgridCobros._Grid.Columns[NomColsGeneradorCobros._Cuenta.ToString()].ReadOnly = true;
                    }

                    ewgridCobros._Grid.Columns[NomColsGeneradorCobros._Entrega.ToString()].ReadOnly = false;
                    if (_oGeneradorCobros._Detalle[tdgvCurrentCel.RowIndex]._Prevision || string.IsNullOrWhiteSpace(_oGeneradorCobros._Detalle[tdgvCurrentCel.RowIndex]._Cuenta))
                    {
                        ewgridCobros._Grid.Columns[NomColsGeneradorCobros._Entrega.ToString()].ReadOnly = true;
                    }
                }
                if (ewgridCobros._Grid.Columns[NomColsGeneradorCobros._Entrega.ToString()].Index == tdgvCurrentCel.ColumnIndex)
                {
                    ewgridCobros._Grid.Columns[NomColsGeneradorCobros._Entrega.ToString()].ReadOnly = false;
                    if (_oGeneradorCobros._Detalle[tdgvCurrentCel.RowIndex]._Prevision || string.IsNullOrWhiteSpace(_oGeneradorCobros._Detalle[tdgvCurrentCel.RowIndex]._Cuenta))
                    {
                        ewgridCobros._Grid.Columns[NomColsGeneradorCobros._Entrega.ToString()].ReadOnly = true;
                    }
                }
                if (ewgridCobros._Grid.Columns[NomColsGeneradorCobros._DefinicionAsiento.ToString()].Index == tdgvCurrentCel.ColumnIndex)
                {
                    ewgridCobros._Grid.Columns[NomColsGeneradorCobros._DefinicionAsiento.ToString()].ReadOnly = false;
                    if (string.IsNullOrWhiteSpace(_oGeneradorCobros._Detalle[tdgvCurrentCel.RowIndex]._Cuenta))
                    {
                        ewgridCobros._Grid.Columns[NomColsGeneradorCobros._DefinicionAsiento.ToString()].ReadOnly = true;
                    }
                }
                if (ewgridCobros._Grid.Columns[NomColsGeneradorCobros._CuentaBancaria.ToString()].Index == tdgvCurrentCel.ColumnIndex)
                {
                    ewgridCobros._Grid.Columns[NomColsGeneradorCobros._CuentaBancaria.ToString()].ReadOnly = false;
                    if (string.IsNullOrWhiteSpace(_oGeneradorCobros._Detalle[tdgvCurrentCel.RowIndex]._Cuenta))
                    {
                        ewgridCobros._Grid.Columns[NomColsGeneradorCobros._CuentaBancaria.ToString()].ReadOnly = true;
                    }
                }
            }
        }


        /// <summary>
        /// Row validation. Every failed check sets tlOk to false and none sets it back, so one
        /// failure is enough to reject the row.
        /// </summary>
        private void ewgridCobros__Row_Ok(DataGridViewRow tdgvRowLastInsert, ref bool tlOk)
        {
            // Only this header check shows a message; the row checks below reject silently.
            if (string.IsNullOrWhiteSpace(_oGeneradorCobros._Cuenta))
            {
                _MessageBox("No se ha definido una cuenta bancaria.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                tlOk = false;
            }
            if (ewgridCobros._Grid.RowCount > 0)
            {
                if (string.IsNullOrWhiteSpace(ewgridCobros._Grid.CurrentRow.Cells[NomColsGeneradorCobros._Cuenta.ToString()].Value.ToString()))
                {
                    tlOk = false;
                }
                // A zero amount rejects the row; btDocAceptar1_Click also drops zero-amount lines
                // before generating.
                if (Convert.ToDecimal(ewgridCobros._Grid.CurrentRow.Cells[NomColsGeneradorCobros._Entrega.ToString()].Value) == 0.0M)
                {
                    tlOk = false;
                }
                if (string.IsNullOrWhiteSpace(ewgridCobros._Grid.CurrentRow.Cells[NomColsGeneradorCobros._DefinicionAsiento.ToString()].Value.ToString()))
                {
                    tlOk = false;
                }
                if (string.IsNullOrWhiteSpace(ewgridCobros._Grid.CurrentRow.Cells[NomColsGeneradorCobros._CuentaBancaria.ToString()].Value.ToString()))
                {
                    tlOk = false;
                }
            }
        }
        private void ewgridCobros__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            // Moves the cursor to the Cuenta cell of the new row, since the other editable columns
            // stay locked until an account is set.
            ewgridCobros._Grid.CurrentCell = ewgridCobros._Grid.CurrentRow.Cells[NomColsGeneradorCobros._Cuenta.ToString()];
            _RefrescarGrid();
        }

        /// <summary>
        /// Asks with No as the default. The grid row index is used as the list index, so grid rows
        /// must stay in the same order as _Detalle.
        /// </summary>
        private void ewgridCobros__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            if (_oGeneradorCobros._Detalle.Count > 0 && _MessageBox("¿Desea borrar el registro actual?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, System.Windows.Forms.DialogResult.No) == System.Windows.Forms.DialogResult.Yes)
            {
                _oGeneradorCobros._Detalle.RemoveAt(trRowDelete.Index);
                _RefrescarGrid();
            }
        }

        private void ewgridCobros__DataSource_Row_New_Event(int tnInsertLinea)
        {
            // The new line is linked to the current generator and always added at the end of the
            // detail.
            _oGeneradorCobros._Detalle.Add(new AsientosCobrosGeneradorLinea(_oGeneradorCobros));
            _RefrescarGrid();
        }

        /// <summary>
        /// Re-binds the grid to _Detalle and recomputes the header concept. With exactly one line
        /// that has an account, the concept is its trimmed Concepto asiento plus a space plus its
        /// trimmed Definición; for example "COBRO " and "FRA 12 " give "COBRO FRA 12". In every
        /// other case it is "COBROS DEL DIA".
        /// </summary>
        private void _RefrescarGrid()
        {
            ewgridCobros._Grid.DataSource = _oGeneradorCobros._Detalle;
            ewgridCobros._Grid.Refresh();
            _oGeneradorCobros._Definicion = _oGeneradorCobros._Detalle.Count == 1 && !string.IsNullOrWhiteSpace(_oGeneradorCobros._Detalle[0]._Cuenta) ? _oGeneradorCobros._Detalle[0]._DefinicionAsiento.Trim() + " " + _oGeneradorCobros._Detalle[0]._Concepto.Trim() : "COBROS DEL DIA";
            // Locks the currency combo while the grid has rows and unlocks it when the grid is
            // empty.
            ewDivisa._ReadOnlyoCmbDivisa = ewgridCobros._Grid.RowCount > 0;
            _MarcarCambioFijo();
        }

        /// <summary>
        /// Binds the header controls to the current generator and sets the browser conditions. It
        /// runs on Load, after each successful generation and on a currency change. Each
        /// DataBindings.Clear comes before Add because WinForms rejects a second binding to the
        /// same control property.
        /// </summary>
        private void _PrepararFormulario()
        {
            txtFechaCobro.DataBindings.Clear();
            txtFechaCobro.DataBindings.Add("Value", _oGeneradorCobros, "_Fecha", true);

            txtCuentaBancaria._MostrarCif = false;
            txtCuentaBancaria.DataBindings.Clear();
            txtCuentaBancaria.DataBindings.Add("_Codigo", _oGeneradorCobros, "_Cuenta", true);
            txtCuentaBancaria._DesactivarRespuestasAutomaticas = true;

            txtDefinicion.DataBindings.Clear();
            txtDefinicion.DataBindings.Add("Text", _oGeneradorCobros, "_Definicion", true);
            txtDefinicion.MaxLength = _nAnchuraDefinicion;

            txtCuentaGastos.DataBindings.Clear();
            txtCuentaGastos.DataBindings.Add("_Codigo", _oGeneradorCobros, "_CuentaGastos", true);
            txtCuentaGastos._DesactivarRespuestasAutomaticas = true;

            txtImporteGastos.DataBindings.Clear();
            txtImporteGastos.DataBindings.Add("Value", _oGeneradorCobros, "_ImporteGastos", true);
            // Decimal places follow the generator's currency, which is why a currency change
            // rebuilds the form.
            txtImporteGastos.DecimalPlaces = _oGeneradorCobros._oDivisa._Decimales;

            txtTotalCobros.DataBindings.Clear();
            txtTotalCobros.DataBindings.Add("Value", _oGeneradorCobros, "._TotalEntregas", true);
            txtTotalCobros.DecimalPlaces = _oGeneradorCobros._oDivisa._Decimales;
            txtTotalCobros._ReadOnly = true;

            chkAsientoPorLinea.DataBindings.Clear();
            chkAsientoPorLinea.DataBindings.Add("Checked", _oGeneradorCobros, "_AsientoPorLinea", true);

            chkPresentarAsiento.DataBindings.Clear();
            chkPresentarAsiento.DataBindings.Add("Checked", _oGeneradorCobros, "_PresentarAsiento", true);

            ewPanelDivisa.Visible = _lDivisaActiva;
            ewDivisa._Documento = _GeneradorCobros;

            _ConfigurarGrid();

            txtCuentaBancaria._Browser_Condicion = FUNCTIONS._Obtener_Cuentas_Bancarias();

            // Each configured prefix variable must hold at least two characters after trimming, or
            // Substring throws.
            txtCuentaGastos._Browser_Condicion = "codigo like '" + global.EW_GLOBAL._GetVariable("wc_GtosBanc").ToString().Trim().Substring(0, 2) + "%' ";

            _btBrowCuenta._MostrarCif = false;
            _btBrowCuenta._Condicion = FUNCTIONS._Obtener_Cuentas_Bancarias();
            // Builds one OR chain of account prefixes. For example, prefixes AB, CD and EF plus a
            // client-prefix row GHI give "(codigo like 'AB%' OR codigo like 'CD%' OR codigo like
            // 'EF%'  OR CODIGO LIKE 'GHI%' )". The closing parenthesis is added after the loop.
            _btBrowCliente._Condicion = "(codigo like '" + global.EW_GLOBAL._GetVariable("wc_GtosBanc").ToString().Trim().Substring(0, 2) + "%' OR codigo like '"
                                                         + global.EW_GLOBAL._GetVariable("wc_cliente").ToString().Trim().Substring(0, 2) + "%' OR codigo like '"
                                                         + global.EW_GLOBAL._GetVariable("wc_deudor").ToString().Trim().Substring(0, 2) + "%' ";

            foreach (DataRow xRow in CONTABILIDAD._PrefijosClientes().Rows)
            {
                _btBrowCliente._Condicion += " OR CODIGO LIKE '" + Convert.ToString(xRow["codigo"]).TrimEnd() + "%' ";
            }
            _btBrowCliente._Condicion += ")";
        }

        /// <summary>
        /// Builds the columns in code, with AutoGenerateColumns off. Cells are found by enum name,
        /// so the column order on screen can differ from the enum order.
        /// </summary>
        private void _ConfigurarGrid()
        {
            // The amount mask of the generator's currency sets the format, decimals and range of
            // Importe and the upper limit of Cambio.
            ewMascara xMascaraEntrega = _oGeneradorCobros._oDivisa._MascaraImporte;
            ewgridCobros._Grid.Columns.Clear();
            ewgridCobros._Grid.AutoGenerateColumns = false;

            Mantegrid.ewDataGridViewTextBoxColumn Col1 = new Mantegrid.ewDataGridViewTextBoxColumn();
            Col1.Name = NomColsGeneradorCobros._Cuenta.ToString();
            Col1.HeaderText = "Cuenta";
            Col1.ValueType = typeof(string);
            Col1.Width = 70;
            Col1.Visible = true;
            Col1._NoParar = false;
            Col1.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            ewgridCobros._Grid.Columns.Add(Col1);

            Mantegrid.ewDataGridViewTextBoxColumn Col2 = new Mantegrid.ewDataGridViewTextBoxColumn();
            Col2.Name = NomColsGeneradorCobros._Concepto.ToString();
            Col2.HeaderText = "Definición";
            Col2.ValueType = typeof(string);
            Col2.Width = 300;
            Col2.Visible = true;
            Col2._NoParar = false;
            Col2.ReadOnly = true;
            ewgridCobros._Grid.Columns.Add(Col2);

            Mantegrid.DataGridViewNumericUpDownColumn Col3 = new Mantegrid.DataGridViewNumericUpDownColumn();
            Col3.Name = NomColsGeneradorCobros._Entrega.ToString();
            Col3.HeaderText = "Importe";
            Col3.Width = 80;
            Col3.Visible = true;
            Col3._NoParar = false;
            Col3.ValueType = typeof(decimal);
            Col3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Col3.DefaultCellStyle.Format = xMascaraEntrega._Mascara_Net;
            Col3.DecimalPlaces = xMascaraEntrega._Num_Decimales;
            Col3.Maximum = xMascaraEntrega._Rango_Max;
            Col3.Minimum = xMascaraEntrega._Rango_Min;
            Col3.Increment = 1.0M;
            Col3.ThousandsSeparator = false;
            Col3.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            ewgridCobros._Grid.Columns.Add(Col3);

            // The rate column is shown only when currency on sales is active. It always uses 6
            // decimals and cannot go below zero.
            Mantegrid.DataGridViewNumericUpDownColumn Col6 = new Mantegrid.DataGridViewNumericUpDownColumn();
            Col6.Name = NomColsGeneradorCobros._Cambio.ToString();
            Col6.HeaderText = "Cambio";
            Col6.Width = 100;
            Col6.Visible = _lDivisaActiva;
            Col6._NoParar = false;
            Col6.DecimalPlaces = 6;
            Col6.Maximum = xMascaraEntrega._Rango_Max;
            Col6.Minimum = 0.0M;
            Col6.Increment = 1.0M;
            Col6.ThousandsSeparator = false;
            Col6.ValueType = typeof(decimal);
            Col6.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Col6.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            Col6.DefaultCellStyle.Format = "#,#0.000000";
            ewgridCobros._Grid.Columns.Add(Col6);

            Mantegrid.ewDataGridViewTextBoxColumn Col4 = new Mantegrid.ewDataGridViewTextBoxColumn();
            Col4.Name = NomColsGeneradorCobros._DefinicionAsiento.ToString();
            Col4.HeaderText = "Concepto asiento";
            Col4.ValueType = typeof(string);
            Col4.Width = 250;
            Col4.Visible = true;
            Col4._NoParar = false;
            Col4.MaxInputLength = _nAnchuraDefinicion;
            Col4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ewgridCobros._Grid.Columns.Add(Col4);

            Mantegrid.ewDataGridViewTextBoxColumn Col5 = new Mantegrid.ewDataGridViewTextBoxColumn();
            Col5.Name = NomColsGeneradorCobros._CuentaBancaria.ToString();
            Col5.HeaderText = "Banco";
            Col5.ValueType = typeof(string);
            Col5.Width = 70;
            Col5.Visible = true;
            Col5._NoParar = false;
            Col5.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            ewgridCobros._Grid.Columns.Add(Col5);

            // Without a generator the columns exist but nothing is bound to them.
            if (_oGeneradorCobros == null)
            {
                return;
            }
            ewgridCobros._Grid.DataSource = _oGeneradorCobros._Detalle;
            ewDivisa._ReadOnlyoCmbDivisa = ewgridCobros._Grid.RowCount > 0;

            // Each column binds to the line property that has its name, so the enum member names
            // must match the property names of AsientosCobrosGeneradorLinea.
            foreach (DataGridViewColumn dataGridViewColumn in ewgridCobros._Grid.Columns)
                dataGridViewColumn.DataPropertyName = dataGridViewColumn.Name;
        }

        #endregion

        #region Eventos del formulario

        /// <summary>
        /// Binds the form first, then maps F4 to a browser and F5 to a maintenance screen on the
        /// Cuenta and Banco columns. The dialog is made resizable, and Salir is shown in place of
        /// Cancelar.
        /// </summary>
        private void frmAsientosCobros_Load(object sender, EventArgs e)
        {
            _PrepararFormulario();

            ewgridCobros._TeclaF4(NomColsGeneradorCobros._Cuenta.ToString(), _btBrowCliente);
            ewgridCobros._TeclaF5(NomColsGeneradorCobros._Cuenta.ToString(), _btManteClientes);

            ewgridCobros._TeclaF4(NomColsGeneradorCobros._CuentaBancaria.ToString(), _btBrowCuenta);
            ewgridCobros._TeclaF5(NomColsGeneradorCobros._CuentaBancaria.ToString(), _btManteCuentas);

            ewgridCobros._MostrarBrowMante = true;
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.MinimizeBox = true;

            txtFechaCobro.InicializarFecha();
            txtFechaCobro.Focus();

            btDocCancelar1.Visible = false;
            btSalir1.Visible = true;
        }

        private void ewcmdPrevisiones_Click(object sender, EventArgs e)
        {
            // Loads the forecasts into the generator's detail; the refresh then shows them and
            // recomputes the header concept.
            _oGeneradorCobros._Buscar_Previsiones();
            _RefrescarGrid();
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Keeps the dialog open by default. Only the branch where the entry is shown by a
            // calling form sets OK.
            DialogResult = DialogResult.None;
            _oGeneradorCobros._Error_Message_Temporal = "";

            // Walks the detail backwards so that RemoveAt does not shift the lines still to be
            // visited. The first line is removed too when its amount is zero.
            for (int xI = _oGeneradorCobros._Detalle.Count - 1; xI >= 0; xI--)
            {
                if (_oGeneradorCobros._Detalle[xI]._Entrega == 0)
                {
                    _oGeneradorCobros._Detalle.RemoveAt(xI);
                }
            }
            // Counts forecast lines whose rate differs from the forecast's rate. For example, a
            // forecast at 1.10 collected at 1.12 counts as one.
            int xnRegDifCambio = _oGeneradorCobros._Detalle.Where(loLinea => loLinea._Prevision && loLinea._CambioPrevision != loLinea._Cambio).Count();

            // Short-circuit: with no differences the question is not asked, and the
            // exchange-difference flag stays false.
            _oGeneradorCobros._AsientoDiferenciaDivisa = xnRegDifCambio > 0 && 
                (System.Windows.Forms.DialogResult.Yes == _MessageBox(string.Format("Se han detectado diferencias de cambio.{0}¿Desea contabilizar dichas diferencias?", Environment.NewLine),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.Yes, FUNCTIONS._MessageBoxAutomatico(_Pantalla, "B5DA2FB0-082B-4298-99E5-390C269F5219")));            

            if (_oGeneradorCobros._Generar_Asiento())
            {
                if (_oGeneradorCobros._PresentarAsiento)
                {
                    // When the generator is not tied to an entry form, the generated entry is
                    // reloaded by company and number and shown here. Otherwise the caller receives
                    // OK.
                    if (!_oGeneradorCobros._FormAsiento)
                    {
                        Asientos xAsientos = new Asientos();
                        xAsientos._Empresa = _oGeneradorCobros._AsientoGenerado._Empresa;
                        xAsientos._Numero = _oGeneradorCobros._AsientoGenerado._Numero;
                        xAsientos._Load();
                        _oGeneradorCobros._AsientoGenerado = xAsientos;
                        _oGeneradorCobros._AsientoGenerado._Show();
                    }
                    else 
                    {
                        DialogResult = DialogResult.OK;
                    }
                }
                // A fresh generator replaces the one just used; its setter moves the error
                // subscription over. The checkboxes and date are copied across before
                // _PrepararFormulario rebinds the controls to it.
                _GeneradorCobros = new AsientosCobrosGenerador();
                _oGeneradorCobros._AsientoPorLinea = chkAsientoPorLinea.Checked;
                _oGeneradorCobros._PresentarAsiento = chkPresentarAsiento.Checked;
                _oGeneradorCobros._Fecha = txtFechaCobro.ObtenerFecha();
                _PrepararFormulario();
                ewgridCobros.Refresh();

                // The rebuilt grid is bound to an empty list; the explicit refresh also resets the
                // header concept and unlocks the currency combo.
                if (_oGeneradorCobros._Detalle.Count == 0)
                {
                    _RefrescarGrid();
                }
            }
            txtFechaCobro.Initialize();
            txtFechaCobro.Focus();
        }

        /// <summary>
        /// Pushes the picked date into the generator before the fixed-rate check, which compares
        /// limit dates against _Fecha and would otherwise use the old date.
        /// </summary>
        private void txtFechaCobro_ValueChanged(object sender, EventArgs e)
        {
            if (txtFechaCobro.DataBindings.Count > 0)
            {
                txtFechaCobro.DataBindings[0].WriteValue();
            }
            _ValidaCambiosFijos();
            ewDivisa._Refresh();
        }

        /// <summary>
        /// Sets each line's fixed-rate flag from its client. The client's currency must match the
        /// generator's and the agreed rate must be above zero. There must also be no limit date
        /// (null or MinValue), or a limit later than the charge date. For example, with limit day
        /// D, a charge dated before D copies the client rate and fixes it, while a charge dated on
        /// D itself does not.
        /// </summary>
        private void _ValidaCambiosFijos()
        {
            foreach (AsientosCobrosGeneradorLinea xLinea in _oGeneradorCobros._Detalle)
            {
                if (xLinea._Cliente != null && !string.IsNullOrEmpty(xLinea._Cliente._Moneda) && xLinea._Cliente._Moneda == _oGeneradorCobros._Divisa
                    && xLinea._Cliente._Cambio > 0 && ((xLinea._Cliente._FechaLimiteCambio == null 
                         || xLinea._Cliente._FechaLimiteCambio == DateTime.MinValue
                         || (xLinea._Cliente._FechaLimiteCambio != null && xLinea._Cliente._FechaLimiteCambio > _oGeneradorCobros._Fecha))))
                {
                    xLinea._Cambio = xLinea._Cliente._Cambio;
                    xLinea._CambioFijo = true;
                }
                else
                {
                    xLinea._CambioFijo = false;
                }
            }
            _MarcarCambioFijo();
        }

        /// <summary>
        /// With lines present, asks whether to copy the new bank code into each line's Banco field.
        /// With no lines, it sets the header account and makes the currency control follow the
        /// generator's currency code.
        /// </summary>
        private void txtCuentaBancaria__Codigo_Cambiado()
        {
            if (_oGeneradorCobros != null && _oGeneradorCobros._Detalle.Count > 0)
            {
                if (System.Windows.Forms.DialogResult.Yes == _MessageBox("¿Desea aplicar la cuenta modificada a los registros ya añadidos?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.Yes))
                {
                    foreach (IAsientosPrevisionesGeneradorLinea xLinea in _oGeneradorCobros._Detalle)
                    {
                        ((AsientosCobrosGeneradorLinea)xLinea)._CuentaBancaria = txtCuentaBancaria._Codigo;
                    }
                }
            }
            else
            {
                _oGeneradorCobros._Cuenta = txtCuentaBancaria._Codigo;
                ewDivisa._Divisa = _oGeneradorCobros._CodigoDivisa;
                ewDivisa._Refresh();
            }
        }
        /// <summary>
        /// Stretches each header panel to the full width of the flow panel, since the flow layout
        /// does not do this by itself.
        /// </summary>
        private void frmAsientosCobros_Resize(object sender, EventArgs e)
        {
            foreach (Control xC in ewFlowLayoutPanel1.Controls)
            {
                xC.Width = ewFlowLayoutPanel1.Width;
            }
        }

        /// <summary>
        /// Rebuilds bindings, masks and columns so that the decimals follow the newly chosen
        /// currency.
        /// </summary>
        private void ewDivisa__CambioMoneda(object sender, DivisaEventArgs e)
        {
            _PrepararFormulario();
        }
        #endregion

        #region Codigo generado por el diseñador de Windows Forms
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only on explicit disposal, not from the
            // finalizer path.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAsientosCobros));
            this.ewPanelGenerador = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewgridCobros = new brinoria.objetos.UserControls.Mantegrid();
            this.txtCuentaBancaria = new brinoria.txtbox.UserControls.txtCuenta();
            this.lblCuentaBancaria = new brinoria.objetos.ewlabel();
            this.lblFechaCobro = new brinoria.objetos.ewlabel();
            this.txtFechaCobro = new brinoria.objetos.ewdateAsiento();
            this.lblDefinicion = new brinoria.objetos.ewlabel();
            this.txtDefinicion = new brinoria.objetos.ewtextbox();
            this.chkPresentarAsiento = new brinoria.objetos.ewcheckbox();
            this.chkAsientoPorLinea = new brinoria.objetos.ewcheckbox();
            this.txtCuentaGastos = new brinoria.txtbox.UserControls.txtCuenta();
            this.lblCuentaGastos = new brinoria.objetos.ewlabel();
            this.lblImporteGastos = new brinoria.objetos.ewlabel();
            this.txtImporteGastos = new brinoria.objetos.txtImporte();
            this.ewPanelGastos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelFechaCobro = new brinoria.objetos.ewpanel();
            this.ewpanelCuentaBancaria = new brinoria.objetos.ewpanel();
            this.ewpanelDefinicion = new brinoria.objetos.ewpanel();
            this.ewcmdPrevisiones = new brinoria.objetos.ewbutton();
            this.ewpanelTotal = new brinoria.objetos.ewpanel();
            this.lblTotalCobros = new brinoria.objetos.ewlabel();
            this.txtTotalCobros = new brinoria.objetos.txtImporte();
            this.ewpanelCuentaGasto = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelDivisa = new brinoria.objetos.ewpanel();
            this.ewDivisa = new brinoria.objetos.UserControls.DivisaDocumentos();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelGenerador.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteGastos)).BeginInit();
            this.ewPanelGastos.SuspendLayout();
            this.ewpanelFechaCobro.SuspendLayout();
            this.ewpanelCuentaBancaria.SuspendLayout();
            this.ewpanelDefinicion.SuspendLayout();
            this.ewpanelTotal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalCobros)).BeginInit();
            this.ewpanelCuentaGasto.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelDivisa.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(898, 690);
            this.btDocCancelar1.Size = new System.Drawing.Size(99, 44);
            this.btDocCancelar1.TabIndex = 8;
            this.btDocCancelar1.TabStop = false;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(907, 690);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            this.btSalir1.TabIndex = 7;
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(793, 690);
            this.btDocAceptar1.Size = new System.Drawing.Size(99, 44);
            this.btDocAceptar1.TabIndex = 6;
            this.btDocAceptar1.Text = "&Generar";
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // _Panel
            // 
            this.ewPanelGenerador._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelGenerador._Panel.Name = "_Panel";
            this.ewPanelGenerador._Panel.Size = new System.Drawing.Size(1019, 25);
            this.ewPanelGenerador._Panel.TabIndex = 1;
            this.ewPanelGenerador._Titulo = "Generador de asientos de cobro";
            // 
            // ewPanelGenerador
            // 
            this.ewPanelGenerador.AllowDrop = true;
            this.ewPanelGenerador.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelGenerador.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelGenerador.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelGenerador.Location = new System.Drawing.Point(0, 0);
            this.ewPanelGenerador.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelGenerador.Name = "ewPanelGenerador";
            this.ewPanelGenerador.Size = new System.Drawing.Size(1019, 25);
            this.ewPanelGenerador.TabIndex = 0;
            this.ewPanelGenerador.TabStop = false;
            // 
            // ewgridCobros
            // 
            this.ewgridCobros._Anadir_Location = new System.Drawing.Point(1, 221);
            this.ewgridCobros._Anadir_Text = "&Añadir";
            this.ewgridCobros._Anadir_Tooltip = "";
            this.ewgridCobros._Borrar_Location = new System.Drawing.Point(82, 221);
            this.ewgridCobros._Borrar_Text = "&Borrar";
            this.ewgridCobros._Borrar_Tooltip = "";
            this.ewgridCobros._CurrentCel = null;
            this.ewgridCobros._Insertar_Text = "Insertar";
            this.ewgridCobros._Insertar_Tooltip = "";
            this.ewgridCobros._InsertarConIntro = true;
            this.ewgridCobros._ManteTRel = null;
            this.ewgridCobros._MostrarBrowMante = false;
            this.ewgridCobros._PrintTitle = null;
            this.ewgridCobros._ReadOnly = false;
            this.ewgridCobros._RecuadroVisible = false;
            this.ewgridCobros._Tactil = false;
            this.ewgridCobros._Texto_Borrar_Registro = "";
            this.ewgridCobros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridCobros.Location = new System.Drawing.Point(3, 168);
            this.ewgridCobros.Name = "ewgridCobros";
            this.ewgridCobros.Size = new System.Drawing.Size(1015, 400);
            this.ewgridCobros.TabIndex = 1;
            // 
            // txtCuentaBancaria
            // 
            this.txtCuentaBancaria._Alto_Despleg_Combo = 106;
            this.txtCuentaBancaria._Ancho_Despleg_Combo = 197;
            this.txtCuentaBancaria._AnchoCombo = 0;
            this.txtCuentaBancaria._Autoload_Mante_FirstValue = false;
            this.txtCuentaBancaria._Browser_Campo_Predet = "NOMBRE";
            this.txtCuentaBancaria._Browser_Campos = "CODIGO,NOMBRE";
            this.txtCuentaBancaria._Browser_Clave = "CODIGO";
            this.txtCuentaBancaria._Browser_Database = "GESTION";
            this.txtCuentaBancaria._Browser_Tabla = "CUENTAS";
            this.txtCuentaBancaria._Browser_Titulo = "Listado de cuentas";
            this.txtCuentaBancaria._Browser_Titulos_Campos = "Código,Nombre";
            this.txtCuentaBancaria._CaracterAncho = ' ';
            this.txtCuentaBancaria._Clave = "CODIGO";
            this.txtCuentaBancaria._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuentaBancaria._CrearManteSiCodigoNoExiste = true;
            this.txtCuentaBancaria._Database = "GESTION";
            this.txtCuentaBancaria._DescripcionError = "";
            this.txtCuentaBancaria._DescripcionOpcional = null;
            this.txtCuentaBancaria._EditMode = false;
            this.txtCuentaBancaria._EsOpcionalConfigUser = false;
            this.txtCuentaBancaria._Expandir = true;
            this.txtCuentaBancaria._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaBancaria._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuentaBancaria._ListaTodosCodigos")));
            this.txtCuentaBancaria._Mante = "CUENTAS";
            this.txtCuentaBancaria._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txtCuentaBancaria._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCuentaBancaria._Mostrar_Mensaje = true;
            this.txtCuentaBancaria._MostrarCif = false;
            this.txtCuentaBancaria._Nombre = "NOMBRE";
            this.txtCuentaBancaria._PermitirConfigUser = true;
            this.txtCuentaBancaria._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCuentaBancaria._Relleno = '0';
            this.txtCuentaBancaria._Tabla = "CUENTAS";
            this.txtCuentaBancaria._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuentaBancaria._UsuarioPermiteConfigUser = false;
            this.txtCuentaBancaria._Valor_Vacio = true;
            this.txtCuentaBancaria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCuentaBancaria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaBancaria.Location = new System.Drawing.Point(140, 2);
            this.txtCuentaBancaria.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtCuentaBancaria.Name = "txtCuentaBancaria";
            this.txtCuentaBancaria.Size = new System.Drawing.Size(874, 25);
            this.txtCuentaBancaria.TabIndex = 1;
            this.txtCuentaBancaria._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtCuentaBancaria__Codigo_Cambiado);
            // 
            // lblCuentaBancaria
            // 
            this.lblCuentaBancaria._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCuentaBancaria.AutoSize = true;
            this.lblCuentaBancaria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCuentaBancaria.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCuentaBancaria.Location = new System.Drawing.Point(10, 6);
            this.lblCuentaBancaria.Name = "lblCuentaBancaria";
            this.lblCuentaBancaria.Size = new System.Drawing.Size(105, 17);
            this.lblCuentaBancaria.TabIndex = 0;
            this.lblCuentaBancaria.Text = "Cuenta bancaria:";
            // 
            // lblFechaCobro
            // 
            this.lblFechaCobro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFechaCobro.AutoSize = true;
            this.lblFechaCobro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaCobro.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFechaCobro.Location = new System.Drawing.Point(10, 6);
            this.lblFechaCobro.Name = "lblFechaCobro";
            this.lblFechaCobro.Size = new System.Drawing.Size(83, 17);
            this.lblFechaCobro.TabIndex = 0;
            this.lblFechaCobro.Text = "Fecha cobro:";
            // 
            // txtFechaCobro
            // 
            this.txtFechaCobro._ErrorValidation = false;
            this.txtFechaCobro._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaCobro._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaCobro._Intervalo_Ejercicio = false;
            this.txtFechaCobro.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaCobro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaCobro.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaCobro.Location = new System.Drawing.Point(140, 3);
            this.txtFechaCobro.Name = "txtFechaCobro";
            this.txtFechaCobro.Size = new System.Drawing.Size(126, 24);
            this.txtFechaCobro.TabIndex = 1;
            this.txtFechaCobro.ValueChanged += new System.EventHandler(this.txtFechaCobro_ValueChanged);
            // 
            // lblDefinicion
            // 
            this.lblDefinicion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDefinicion.AutoSize = true;
            this.lblDefinicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDefinicion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDefinicion.Location = new System.Drawing.Point(10, 6);
            this.lblDefinicion.Name = "lblDefinicion";
            this.lblDefinicion.Size = new System.Drawing.Size(68, 17);
            this.lblDefinicion.TabIndex = 0;
            this.lblDefinicion.Text = "Concepto:";
            // 
            // txtDefinicion
            //
            this.txtDefinicion._CanChangeStyle = false;
            this.txtDefinicion._DescripcionError = "";
            this.txtDefinicion._DescripcionOpcional = null;
            this.txtDefinicion._EditMode = false;
            this.txtDefinicion._ErrorValidation = false;
            this.txtDefinicion._EsOpcionalConfigUser = false;
            this.txtDefinicion._NoMostrarTecladoTactil = false;
            this.txtDefinicion._PasswordChar = '\0';
            this.txtDefinicion._PermitirConfigUser = true;
            this.txtDefinicion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtDefinicion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtDefinicion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtDefinicion._SoloNumeros = false;
            this.txtDefinicion._Tactil_Teclat_Numeric = false;
            this.txtDefinicion._Tooltip = "";
            this.txtDefinicion._UsuarioPermiteConfigUser = false;
            this.txtDefinicion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDefinicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDefinicion.Location = new System.Drawing.Point(140, 2);
            this.txtDefinicion.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtDefinicion.Name = "txtDefinicion";
            this.txtDefinicion.Size = new System.Drawing.Size(738, 24);
            this.txtDefinicion.TabIndex = 1;
            // 
            // chkPresentarAsiento
            // 
            this.chkPresentarAsiento._DescripcionError = "";
            this.chkPresentarAsiento._DescripcionOpcional = null;
            this.chkPresentarAsiento._EditMode = false;
            this.chkPresentarAsiento._EsOpcionalConfigUser = false;
            this.chkPresentarAsiento._GuardarEnSettings = false;
            this.chkPresentarAsiento._OpcionConfiguracion = "";
            this.chkPresentarAsiento._PermitirConfigUser = true;
            this.chkPresentarAsiento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkPresentarAsiento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkPresentarAsiento._UsuarioPermiteConfigUser = false;
            this.chkPresentarAsiento.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.chkPresentarAsiento.AutoSize = true;
            this.chkPresentarAsiento.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkPresentarAsiento.Location = new System.Drawing.Point(24, 703);
            this.chkPresentarAsiento.Name = "chkPresentarAsiento";
            this.chkPresentarAsiento.Size = new System.Drawing.Size(129, 20);
            this.chkPresentarAsiento.TabIndex = 5;
            this.chkPresentarAsiento.Text = "Presentar asiento";
            this.chkPresentarAsiento.UseVisualStyleBackColor = true;
            // 
            // chkAsientoPorLinea
            // 
            this.chkAsientoPorLinea._DescripcionError = "";
            this.chkAsientoPorLinea._DescripcionOpcional = null;
            this.chkAsientoPorLinea._EditMode = false;
            this.chkAsientoPorLinea._EsOpcionalConfigUser = false;
            this.chkAsientoPorLinea._GuardarEnSettings = false;
            this.chkAsientoPorLinea._OpcionConfiguracion = "";
            this.chkAsientoPorLinea._PermitirConfigUser = true;
            this.chkAsientoPorLinea._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkAsientoPorLinea._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkAsientoPorLinea._UsuarioPermiteConfigUser = false;
            this.chkAsientoPorLinea.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.chkAsientoPorLinea.AutoSize = true;
            this.chkAsientoPorLinea.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkAsientoPorLinea.Location = new System.Drawing.Point(885, 6);
            this.chkAsientoPorLinea.Name = "chkAsientoPorLinea";
            this.chkAsientoPorLinea.Size = new System.Drawing.Size(124, 20);
            this.chkAsientoPorLinea.TabIndex = 2;
            this.chkAsientoPorLinea.Text = "Asiento por línea";
            this.chkAsientoPorLinea.UseVisualStyleBackColor = true;
            // 
            // txtCuentaGastos
            // 
            this.txtCuentaGastos._Alto_Despleg_Combo = 106;
            this.txtCuentaGastos._Ancho_Despleg_Combo = 197;
            this.txtCuentaGastos._AnchoCombo = 0;
            this.txtCuentaGastos._Autoload_Mante_FirstValue = false;
            this.txtCuentaGastos._Browser_Campo_Predet = "NOMBRE";
            this.txtCuentaGastos._Browser_Campos = "CODIGO,NOMBRE";
            this.txtCuentaGastos._Browser_Clave = "CODIGO";
            this.txtCuentaGastos._Browser_Database = "GESTION";
            this.txtCuentaGastos._Browser_Tabla = "CUENTAS";
            this.txtCuentaGastos._Browser_Titulo = "Listado de cuentas";
            this.txtCuentaGastos._Browser_Titulos_Campos = "Código,Nombre";
            this.txtCuentaGastos._CaracterAncho = ' ';
            this.txtCuentaGastos._Clave = "CODIGO";
            this.txtCuentaGastos._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuentaGastos._CrearManteSiCodigoNoExiste = true;
            this.txtCuentaGastos._Database = "GESTION";
            this.txtCuentaGastos._DescripcionError = "";
            this.txtCuentaGastos._DescripcionOpcional = null;
            this.txtCuentaGastos._EditMode = false;
            this.txtCuentaGastos._EsOpcionalConfigUser = false;
            this.txtCuentaGastos._Expandir = true;
            this.txtCuentaGastos._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaGastos._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuentaGastos._ListaTodosCodigos")));
            this.txtCuentaGastos._Mante = "CUENTAS";
            this.txtCuentaGastos._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txtCuentaGastos._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCuentaGastos._Mostrar_Mensaje = true;
            this.txtCuentaGastos._MostrarCif = false;
            this.txtCuentaGastos._Nombre = "NOMBRE";
            this.txtCuentaGastos._PermitirConfigUser = true;
            this.txtCuentaGastos._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCuentaGastos._Relleno = '0';
            this.txtCuentaGastos._Tabla = "CUENTAS";
            this.txtCuentaGastos._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuentaGastos._UsuarioPermiteConfigUser = false;
            this.txtCuentaGastos._Valor_Vacio = true;
            this.txtCuentaGastos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCuentaGastos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaGastos.Location = new System.Drawing.Point(140, 2);
            this.txtCuentaGastos.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtCuentaGastos.Name = "txtCuentaGastos";
            this.txtCuentaGastos.Size = new System.Drawing.Size(628, 25);
            this.txtCuentaGastos.TabIndex = 1;
            // 
            // lblCuentaGastos
            // 
            this.lblCuentaGastos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCuentaGastos.AutoSize = true;
            this.lblCuentaGastos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCuentaGastos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCuentaGastos.Location = new System.Drawing.Point(10, 6);
            this.lblCuentaGastos.Name = "lblCuentaGastos";
            this.lblCuentaGastos.Size = new System.Drawing.Size(94, 17);
            this.lblCuentaGastos.TabIndex = 0;
            this.lblCuentaGastos.Text = "Cuenta gastos:";
            // 
            // lblImporteGastos
            // 
            this.lblImporteGastos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblImporteGastos.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblImporteGastos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblImporteGastos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblImporteGastos.Location = new System.Drawing.Point(776, 6);
            this.lblImporteGastos.Name = "lblImporteGastos";
            this.lblImporteGastos.Size = new System.Drawing.Size(57, 17);
            this.lblImporteGastos.TabIndex = 2;
            this.lblImporteGastos.Text = "Importe:";
            // 
            // txtImporteGastos
            // 
            this.txtImporteGastos._DescripcionError = "";
            this.txtImporteGastos._DescripcionOpcional = null;
            this.txtImporteGastos._Divisa = "";
            this.txtImporteGastos._EditMode = false;
            this.txtImporteGastos._ErrorValidation = false;
            this.txtImporteGastos._EsOpcionalConfigUser = false;
            this.txtImporteGastos._PermitirConfigUser = true;
            this.txtImporteGastos._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtImporteGastos._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImporteGastos._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtImporteGastos._ReadOnly = false;
            this.txtImporteGastos._SelectOnEntry = false;
            this.txtImporteGastos._Tooltip = "";
            this.txtImporteGastos._UsuarioPermiteConfigUser = false;
            this.txtImporteGastos.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.txtImporteGastos.BackColor = System.Drawing.SystemColors.Window;
            this.txtImporteGastos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImporteGastos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtImporteGastos.Location = new System.Drawing.Point(894, 2);
            this.txtImporteGastos.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtImporteGastos.Name = "txtImporteGastos";
            this.txtImporteGastos.Size = new System.Drawing.Size(120, 24);
            this.txtImporteGastos.TabIndex = 3;
            this.txtImporteGastos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImporteGastos.ThousandsSeparator = true;
            this.txtImporteGastos.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewPanelGastos
            // 
            this.ewPanelGastos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelGastos._Panel.Name = "_Panel";
            this.ewPanelGastos._Panel.Size = new System.Drawing.Size(988, 25);
            this.ewPanelGastos._Panel.TabIndex = 1;
            this.ewPanelGastos._Titulo = "Gastos bancarios";
            // 
            // ewPanelGastos
            // 
            this.ewPanelGastos.AllowDrop = true;
            this.ewPanelGastos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelGastos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelGastos.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelGastos.Location = new System.Drawing.Point(0, 610);
            this.ewPanelGastos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelGastos.Name = "ewPanelGastos";
            this.ewPanelGastos.Size = new System.Drawing.Size(1022, 25);
            this.ewPanelGastos.TabIndex = 3;
            this.ewPanelGastos.TabStop = false;
            // 
            // ewpanelFechaCobro
            // 
            this.ewpanelFechaCobro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelFechaCobro.Controls.Add(this.chkAsientoPorLinea);
            this.ewpanelFechaCobro.Controls.Add(this.lblFechaCobro);
            this.ewpanelFechaCobro.Controls.Add(this.txtFechaCobro);
            this.ewpanelFechaCobro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFechaCobro.Location = new System.Drawing.Point(3, 28);
            this.ewpanelFechaCobro.Name = "ewpanelFechaCobro";
            this.ewpanelFechaCobro.Size = new System.Drawing.Size(1016, 29);
            this.ewpanelFechaCobro.TabIndex = 1;
            // 
            // ewpanelCuentaBancaria
            // 
            this.ewpanelCuentaBancaria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelCuentaBancaria.Controls.Add(this.lblCuentaBancaria);
            this.ewpanelCuentaBancaria.Controls.Add(this.txtCuentaBancaria);
            this.ewpanelCuentaBancaria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCuentaBancaria.Location = new System.Drawing.Point(3, 98);
            this.ewpanelCuentaBancaria.Name = "ewpanelCuentaBancaria";
            this.ewpanelCuentaBancaria.Size = new System.Drawing.Size(1016, 29);
            this.ewpanelCuentaBancaria.TabIndex = 3;
            // 
            // ewpanelDefinicion
            // 
            this.ewpanelDefinicion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelDefinicion.Controls.Add(this.ewcmdPrevisiones);
            this.ewpanelDefinicion.Controls.Add(this.lblDefinicion);
            this.ewpanelDefinicion.Controls.Add(this.txtDefinicion);
            this.ewpanelDefinicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDefinicion.Location = new System.Drawing.Point(3, 63);
            this.ewpanelDefinicion.Name = "ewpanelDefinicion";
            this.ewpanelDefinicion.Size = new System.Drawing.Size(1016, 29);
            this.ewpanelDefinicion.TabIndex = 2;
            // 
            // ewcmdPrevisiones
            // 
            this.ewcmdPrevisiones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmdPrevisiones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcmdPrevisiones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcmdPrevisiones._Tooltip = "";
            this.ewcmdPrevisiones.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ewcmdPrevisiones.AutoSize = true;
            this.ewcmdPrevisiones.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcmdPrevisiones.Location = new System.Drawing.Point(885, 0);
            this.ewcmdPrevisiones.Name = "ewcmdPrevisiones";
            this.ewcmdPrevisiones.Size = new System.Drawing.Size(124, 26);
            this.ewcmdPrevisiones.TabIndex = 2;
            this.ewcmdPrevisiones.Text = "Previsiones";
            this.ewcmdPrevisiones.UseVisualStyleBackColor = true;
            this.ewcmdPrevisiones.Click += new System.EventHandler(this.ewcmdPrevisiones_Click);
            // 
            // ewpanelTotal
            // 
            this.ewpanelTotal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelTotal.Controls.Add(this.lblTotalCobros);
            this.ewpanelTotal.Controls.Add(this.txtTotalCobros);
            this.ewpanelTotal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTotal.Location = new System.Drawing.Point(0, 574);
            this.ewpanelTotal.Name = "ewpanelTotal";
            this.ewpanelTotal.Size = new System.Drawing.Size(1019, 29);
            this.ewpanelTotal.TabIndex = 2;
            // 
            // lblTotalCobros
            // 
            this.lblTotalCobros._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTotalCobros.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblTotalCobros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTotalCobros.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTotalCobros.Location = new System.Drawing.Point(776, 6);
            this.lblTotalCobros.Name = "lblTotalCobros";
            this.lblTotalCobros.Size = new System.Drawing.Size(85, 17);
            this.lblTotalCobros.TabIndex = 0;
            this.lblTotalCobros.Text = "Total cobros:";
            // 
            // txtTotalCobros
            // 
            this.txtTotalCobros._DescripcionError = "";
            this.txtTotalCobros._DescripcionOpcional = null;
            this.txtTotalCobros._Divisa = "";
            this.txtTotalCobros._EditMode = false;
            this.txtTotalCobros._ErrorValidation = false;
            this.txtTotalCobros._EsOpcionalConfigUser = false;
            this.txtTotalCobros._PermitirConfigUser = true;
            this.txtTotalCobros._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtTotalCobros._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtTotalCobros._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtTotalCobros._ReadOnly = false;
            this.txtTotalCobros._SelectOnEntry = false;
            this.txtTotalCobros._Tooltip = "";
            this.txtTotalCobros._UsuarioPermiteConfigUser = false;
            this.txtTotalCobros.BackColor = System.Drawing.SystemColors.Window;
            this.txtTotalCobros.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalCobros.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtTotalCobros.Location = new System.Drawing.Point(894, 2);
            this.txtTotalCobros.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtTotalCobros.Name = "txtTotalCobros";
            this.txtTotalCobros.Size = new System.Drawing.Size(120, 25);
            this.txtTotalCobros.TabIndex = 1;
            this.txtTotalCobros.TabStop = false;
            this.txtTotalCobros.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalCobros.ThousandsSeparator = true;
            this.txtTotalCobros.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewpanelCuentaGasto
            // 
            this.ewpanelCuentaGasto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelCuentaGasto.Controls.Add(this.lblCuentaGastos);
            this.ewpanelCuentaGasto.Controls.Add(this.txtCuentaGastos);
            this.ewpanelCuentaGasto.Controls.Add(this.lblImporteGastos);
            this.ewpanelCuentaGasto.Controls.Add(this.txtImporteGastos);
            this.ewpanelCuentaGasto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCuentaGasto.Location = new System.Drawing.Point(0, 640);
            this.ewpanelCuentaGasto.Name = "ewpanelCuentaGasto";
            this.ewpanelCuentaGasto.Size = new System.Drawing.Size(1019, 29);
            this.ewpanelCuentaGasto.TabIndex = 4;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelGenerador);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanelFechaCobro);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanelDefinicion);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanelCuentaBancaria);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelDivisa);
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(1021, 165);
            this.ewFlowLayoutPanel1.TabIndex = 0;
            // 
            // ewPanelDivisa
            // 
            this.ewPanelDivisa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelDivisa.Controls.Add(this.ewDivisa);
            this.ewPanelDivisa.Controls.Add(this.ewlabel1);
            this.ewPanelDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelDivisa.Location = new System.Drawing.Point(3, 133);
            this.ewPanelDivisa.Name = "ewPanelDivisa";
            this.ewPanelDivisa.Size = new System.Drawing.Size(1016, 29);
            this.ewPanelDivisa.TabIndex = 4;
            // 
            // ewDivisa
            // 
            this.ewDivisa._BackColorCambioCompNegativa = System.Drawing.Color.AntiqueWhite;
            this.ewDivisa._BackColorCambioCompPositiva = System.Drawing.Color.White;
            this.ewDivisa._Browser_Condicion = "";
            this.ewDivisa._Cambio = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.ewDivisa._CotizacionAComparar = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.ewDivisa._DescripcionError = null;
            this.ewDivisa._DescripcionOpcional = "";
            this.ewDivisa._Divisa = "";
            this.ewDivisa._Documento = null;
            this.ewDivisa._EditMode = false;
            this.ewDivisa._EsOpcionalConfigUser = false;
            this.ewDivisa._Fecha = new System.DateTime(2022, 9, 12, 0, 0, 0, 0);
            this.ewDivisa._Mensaje_Info_Cambio = "";
            this.ewDivisa._PermitirConfigUser = false;
            this.ewDivisa._ReadOnly = false;
            this.ewDivisa._ReadOnlybtCotiza = false;
            this.ewDivisa._ReadOnlyoCmbDivisa = false;
            this.ewDivisa._ReadOnlyoNudCotiza = false;
            this.ewDivisa._TipoCambio = brinoria.ewbase.eTipoCambio.Indeterminado;
            this.ewDivisa._TooltipCambio = "";
            this.ewDivisa._UsuarioPermiteConfigUser = false;
            this.ewDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewDivisa.Location = new System.Drawing.Point(139, 0);
            this.ewDivisa.Name = "ewDivisa";
            this.ewDivisa.oNudCotizaValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ewDivisa.Size = new System.Drawing.Size(285, 28);
            this.ewDivisa.TabIndex = 1;
            this.ewDivisa._CambioMoneda += new brinoria.objetos.UserControls.DivisaDocumentos._CambioMoneda_Handler(this.ewDivisa__CambioMoneda);
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabel1.Location = new System.Drawing.Point(10, 6);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(45, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Divisa:";
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewFlowLayoutPanel1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewgridCobros, 0, 1);
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 2;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(1021, 571);
            this.ewtablelayoutpanel1.TabIndex = 0;
            // 
            // frmAsientosCobros
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btSalir1;
            this.ClientSize = new System.Drawing.Size(1021, 749);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Controls.Add(this.ewpanelTotal);
            this.Controls.Add(this.ewPanelGastos);
            this.Controls.Add(this.ewpanelCuentaGasto);
            this.Controls.Add(this.chkPresentarAsiento);
            this.MinimumSize = new System.Drawing.Size(1024, 778);
            this.Name = "frmAsientosCobros";
            this.Text = "Generador asientos de cobro";
            this.Load += new System.EventHandler(this.frmAsientosCobros_Load);
            this.Resize += new System.EventHandler(this.frmAsientosCobros_Resize);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.chkPresentarAsiento, 0);
            this.Controls.SetChildIndex(this.ewpanelCuentaGasto, 0);
            this.Controls.SetChildIndex(this.ewPanelGastos, 0);
            this.Controls.SetChildIndex(this.ewpanelTotal, 0);
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelGenerador.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteGastos)).EndInit();
            this.ewPanelGastos.ResumeLayout(false);
            this.ewpanelFechaCobro.ResumeLayout(false);
            this.ewpanelFechaCobro.PerformLayout();
            this.ewpanelCuentaBancaria.ResumeLayout(false);
            this.ewpanelCuentaBancaria.PerformLayout();
            this.ewpanelDefinicion.ResumeLayout(false);
            this.ewpanelDefinicion.PerformLayout();
            this.ewpanelTotal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalCobros)).EndInit();
            this.ewpanelCuentaGasto.ResumeLayout(false);
            this.ewpanelCuentaGasto.PerformLayout();
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewPanelDivisa.ResumeLayout(false);
            this.ewPanelDivisa.PerformLayout();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelGenerador;
        /// <summary>
        /// Detail grid over _Detalle. Its read-only states and column set are driven from code, not
        /// from the designer.
        /// </summary>
        private brinoria.objetos.UserControls.Mantegrid ewgridCobros;
        private brinoria.txtbox.UserControls.txtCuenta txtCuentaBancaria;
        private brinoria.objetos.ewlabel lblCuentaBancaria;
        private brinoria.objetos.ewlabel lblFechaCobro;
        /// <summary>
        /// Charge date bound to _Fecha. Its ValueChanged handler also revalidates the fixed rates.
        /// </summary>
        private brinoria.objetos.ewdateAsiento txtFechaCobro;
        private brinoria.objetos.ewlabel lblDefinicion;
        private brinoria.objetos.ewtextbox txtDefinicion;
        private brinoria.objetos.ewcheckbox chkPresentarAsiento;
        private brinoria.objetos.ewcheckbox chkAsientoPorLinea;
        private brinoria.txtbox.UserControls.txtCuenta txtCuentaGastos;
        private brinoria.objetos.ewlabel lblCuentaGastos;
        private brinoria.objetos.ewlabel lblImporteGastos;
        private brinoria.objetos.txtImporte txtImporteGastos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelGastos;
        private brinoria.objetos.ewpanel ewpanelFechaCobro;
        private brinoria.objetos.ewpanel ewpanelCuentaBancaria;
        private brinoria.objetos.ewpanel ewpanelDefinicion;
        private brinoria.objetos.ewpanel ewpanelCuentaGasto;
        private brinoria.objetos.ewpanel ewpanelTotal;
        private brinoria.objetos.ewlabel lblTotalCobros;
        private brinoria.objetos.txtImporte txtTotalCobros;
        private brinoria.objetos.ewbutton ewcmdPrevisiones;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewPanelDivisa;
        /// <summary>
        /// Currency and rate selector. Its rate box focus events and currency change event drive
        /// the rate-propagation logic above.
        /// </summary>
        private brinoria.objetos.UserControls.DivisaDocumentos ewDivisa;
        private brinoria.objetos.ewlabel ewlabel1;

        #endregion
    }
}
