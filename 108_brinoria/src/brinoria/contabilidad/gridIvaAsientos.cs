/*
 * Windows Forms user control that shows the VAT breakdown of one accounting entry line in a grid,
 * in one of two modes. Assigning _AsientoLinea binds a list holding that line's _DatosIva and then
 * calls _Binding, which rebuilds every column. _EntradaIva picks the mode: in entry mode a few
 * amounts can be edited, while in consult mode the grid is read-only and gains extra columns. In
 * consult mode RowPrePaint fills the unbound type cells, and a click on the invoice column opens a
 * summary dialog. Several members share _oAsientoLinea, _lEntradaIva, the modify flags and the
 * currency suffix _cSimboloDivisaEmpresa. The flag setters look up columns by name, so they rely
 * on _Binding having already built them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;

namespace brinoria.contabilidad
{
    public class gridIvaAsientos : UserControl
    {
        #region Declaración de constantes y variables
        /// <summary>
        /// Read once per instance, as a field initializer, before the constructor body runs, so it
        /// is loaded even when the constructor returns early in design mode. It decides whether the
        /// prorrata column is built and whether clicks on it show a message.
        /// </summary>
        private bool _lAplicarProrrata = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));
        /// <summary>
        /// Keeps its default in design mode; otherwise the constructor replaces it with the
        /// configured tax label, which is used in every header, tooltip and message.
        /// </summary>
        protected string _cIva = "IVA";
        /// <summary>
        /// Amount mask whose format, decimal count and range are copied into each numeric column
        /// built by _Binding.
        /// </summary>
        protected ewMascara _oMascaraImport = new ewMascara(KeyDiccionarioMascara.wc_total);
        /// <summary>
        /// Suffix appended to amount captions in multi-currency entries. It stays empty until
        /// _lAsientoMultidivisa or _ConfigurarColumnasDivisa fills it, and neither of them clears
        /// it afterwards.
        /// </summary>
        protected internal string _cSimboloDivisaEmpresa = string.Empty;

        protected internal bool _lAsientoMultidivisa
        {
            get
            {
                // The line is cast to the concrete AsientosLinea to reach its entry; a null line
                // counts as not multi-currency.
                var lMultidivisa = _oAsientoLinea != null && ((AsientosLinea)(object)_oAsientoLinea)._oAsiento._Multidivisa;
                if (lMultidivisa)
                {
                    // Reading the property has a side effect: a true result also refreshes the
                    // stored suffix, so code that reads the suffix afterwards sees the current
                    // company currency. A false result leaves any earlier suffix in place.
                    _cSimboloDivisaEmpresa = $" ({EW_GLOBAL._Moneda._ObtenerSimboloDivisa()})";
                }
                return lMultidivisa;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _ReadOnly
        {
            get { return _bReadOnly; }
            set
            {
                // Returns early when the value is unchanged, so the grid is not touched.
                if (_bReadOnly == value) return;

                _bReadOnly = value;
                // Sets the grid-level ReadOnly, which the Return-key handler checks to decide
                // between stopping on visible cells and stopping on editable cells.
                ewgridIvaAsientos.ReadOnly = _bReadOnly;
            }
        }

        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _EntradaIva
        {
            get { return _lEntradaIva; }
            set
            {
                // There is no equality check, so every assignment rebuilds the columns; the mode
                // decides which columns exist and which can be edited.
                _lEntradaIva = value;
                _Binding();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IAsientosLinea _AsientoLinea
        {
            get { return _oAsientoLinea; }
            set
            {
                // Stored first because both _DataSourceDesgloseIVA and _Binding read the field.
                _oAsientoLinea = value;
                _DataSourceDesgloseIVA(value);
                _Binding();

                // Switches to full-row selection only while clearing, then restores the previous
                // mode, so the rebound grid starts with nothing highlighted.
                var oModeAux = ewgridIvaAsientos.SelectionMode;
                ewgridIvaAsientos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                ewgridIvaAsientos.ClearSelection();
                ewgridIvaAsientos.SelectionMode = oModeAux;
                ewgridIvaAsientos.FirstDisplayedCell = null;
            }
        }

        /// <summary>
        /// Returns a list with at most one item, the line's _DatosIva, so the grid never shows more
        /// than one row. A null line gives an empty list and an empty grid.
        /// </summary>
        private BindingList<IAsientosDatosIva> BindingListLinea_IVA(IAsientosLinea toAsientoLinea)
        {
            var result = new BindingList<IAsientosDatosIva>();
            if (null != toAsientoLinea)
            {
                result.Add(toAsientoLinea._DatosIva);
            }
            return result;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _ModificarRecargo
        {
            get { return _bModificarRecargo; }
            set
            {
                // The column's ReadOnly is recomputed on every set, even when the value is
                // unchanged, so setting the same value reapplies the current _ReadOnly and
                // _EntradaIva. For example, true, false and true give an editable column; if any
                // one of the three conditions fails, the column is locked.
                if (_bModificarRecargo != value)
                {
                    _bModificarRecargo = value;
                }
                ewgridIvaAsientos.Columns["_Recargo"].ReadOnly = !_bModificarRecargo || _ReadOnly || !_EntradaIva;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _ModificarIVA
        {
            get { return _bModificarIVA; }
            set
            {
                // As with the surcharge flag, the Iva column is recalculated on every assignment.
                // _Binding also reads _bModificarIVA, so the flag survives a later rebuild of the
                // columns.
                if (_bModificarIVA != value)
                {
                    _bModificarIVA = value;
                }
                ewgridIvaAsientos.Columns["_Iva"].ReadOnly = !_bModificarIVA || _ReadOnly || !_EntradaIva;
            }
        }

        /// <summary>
        /// Default invoice length kept in design mode; the constructor loads the configured length.
        /// It sets the maximum input and the width of the invoice column.
        /// </summary>
        private int _nLongFactCompra = 10;
        private bool _bReadOnly;
        private bool _bModificarRecargo = true;
        private bool _bModificarIVA = true;
        protected bool _lEntradaIva;
        /// <summary>
        /// Public reference to the same grid instance, assigned in the constructor.
        /// </summary>
        public ewgrid _Grid;
        private IAsientosLinea _oAsientoLinea;
        private IContainer components;
        /// <summary>
        /// Makes Dispose run its body only once.
        /// </summary>
        private bool _disposed;
        protected ewgrid ewgridIvaAsientos;

        #endregion
        public gridIvaAsientos()
        {
            InitializeComponent();
            // In design mode it skips the global lookups and the event subscriptions, so the
            // designer works with the defaults.
            if (DesignMode) return;
            _cIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
            _nLongFactCompra = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra));
            _Grid = ewgridIvaAsientos;
            ewgridIvaAsientos.AllowUserToOrderColumns = false;
            // Subscribes after the grid exists and the settings are loaded; Dispose removes the
            // same handlers.
            SubscripcionEventos();
        }
        #region Constructores
        /// <summary>
        /// Must list exactly the handlers that CancelarSubscripcionEventos removes, or a handler
        /// would stay attached after Dispose.
        /// </summary>
        private void SubscripcionEventos()
        {
            VisibleChanged += ewgridIvaAsientos_VisibleChanged;
            ewgridIvaAsientos.RowPrePaint += ewgridIvaAsientos_RowPrePaint;
            ewgridIvaAsientos.KeyDown += ewgridIvaAsientos_KeyDown;
            ewgridIvaAsientos.Leave += ewgridIvaAsientos_Leave;
            ewgridIvaAsientos.CellClick += ewgridIvaAsientos_CellClick;
        }

        private void CancelarSubscripcionEventos()
        {
            VisibleChanged -= ewgridIvaAsientos_VisibleChanged;
            ewgridIvaAsientos.RowPrePaint -= ewgridIvaAsientos_RowPrePaint;
            ewgridIvaAsientos.KeyDown -= ewgridIvaAsientos_KeyDown;
            ewgridIvaAsientos.Leave -= ewgridIvaAsientos_Leave;
            ewgridIvaAsientos.CellClick -= ewgridIvaAsientos_CellClick;
        }

        #endregion
        #region Eventos
        protected virtual void ewgridIvaAsientos_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have row index -1 and are ignored.
            if (e.RowIndex == -1)
            {
                return;
            }

            if (ewgridIvaAsientos.CurrentRow == null)
            {
                return;
            }

            var currentCell = ewgridIvaAsientos.CurrentCell;
            // Only rows bound to the concrete AsientosDatosIva are handled; the row's own object
            // is needed both for its message box and for the invoice summary.
            if (currentCell != null && currentCell.OwningRow.DataBoundItem is AsientosDatosIva oAsiIVA) 
            {
                var cColumnName = ewgridIvaAsientos.Columns[e.ColumnIndex].Name;
                // The prorrata column is always read-only, so a click on it in entry mode only
                // explains why it cannot be changed. The column exists only when prorrata is
                // enabled, and the message says "desmarcar" when the box is currently checked.
                if (_lAplicarProrrata && _EntradaIva && cColumnName == "_ProrrataNoDeducible")
                {
                    var cAccion = "marcar";
                    cAccion = oAsiIVA._ProrrataNoDeducible ? "desmarcar" : "marcar";

                    oAsiIVA._oAsientoLinea._MessageBox(
                        "No es posible " + cAccion + " el registro de " + _cIva + @" como No deducible." +
                        Environment.NewLine + Environment.NewLine +
                        "Esta opción se marca de forma automática según el tipo de " + _cIva +
                        @" utilizado y la configuración de prorrata.", MessageBoxButtons.OK, MessageBoxIcon.Hand,
                        MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                // In consult mode a click on the invoice column opens the invoice summary and
                // returns, so the general message below is not shown as well.
                if (!_EntradaIva && cColumnName == "_Factura")
                {
                    InformacionAgrupadaFactura(oAsiIVA);
                    return;
                }

                // Any other cell clicked in consult mode shows a message pointing to the desglose
                // button on the entry line. In entry mode nothing else happens.
                if (!_EntradaIva)
                {
                    oAsiIVA._oAsientoLinea._MessageBox(@"Si precisa modificar información relacionada con el desglose de " +
                            _cIva + @"/retenciones, deberá acceder mediante el botón 'Ver desglose de " + _cIva +
                            @" soportado/repercutido o retención soportada/repercutida' situado en la línea de la cuenta contable de " + _cIva + @" o retención en el asiento.",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.OK);
                }
            }
        }

        private void ewgridIvaAsientos_KeyDown(object sender, KeyEventArgs e)
        {
            // Despite its name, this flag just ends the search loop once a target cell is found.
            var lMoveToFirstColumn = false;

            // Compares KeyData, so Return combined with a modifier such as Shift does not match
            // and is left to the grid.
            if (e.KeyData != Keys.Return) return;

            // With no current cell the key is left to the grid.
            if (ewgridIvaAsientos.CurrentCell == null) return;
            var lNuevaColumna = ewgridIvaAsientos.CurrentCell.ColumnIndex;
            var lNuevaFila = ewgridIvaAsientos.CurrentCell.RowIndex;

            // Moves to the next cell, going left to right and wrapping to the first column of the
            // next row, and from the last row back to row 0. In a read-only grid the loop stops on
            // the first visible cell; otherwise it stops on the first editable cell. If no cell
            // qualifies, the key is left to the grid.
            var nCeldasRestantes = ewgridIvaAsientos.ColumnCount * ewgridIvaAsientos.RowCount;
            while (!lMoveToFirstColumn)
            {
                // The counter caps the search at ColumnCount × RowCount steps, so a grid with no
                // qualifying cell cannot loop forever.
                if (nCeldasRestantes-- == 0) return;
                // Worked case with 3 columns and 1 row, starting at column 2: the column resets to
                // 0 and the row becomes 1; that equals RowCount, so the row wraps to 0 and the
                // candidate is cell (0,0).
                if (lNuevaColumna < ewgridIvaAsientos.ColumnCount - 1)
                {
                    lNuevaColumna++;
                }
                else
                {
                    lNuevaColumna = 0;
                    lNuevaFila++;
                }
                if (lNuevaFila == ewgridIvaAsientos.RowCount)
                {
                    lNuevaFila = 0;
                }
                // In a read-only grid any visible cell is a valid stop. Otherwise the cell's own
                // ReadOnly decides, which reflects the column settings made in _Binding and the
                // flag setters.
                if (ewgridIvaAsientos.ReadOnly && ewgridIvaAsientos[lNuevaColumna, lNuevaFila].Visible) { lMoveToFirstColumn = true; }

                else
                {
                    lMoveToFirstColumn = !ewgridIvaAsientos[lNuevaColumna, lNuevaFila].ReadOnly;
                }
            }
            ewgridIvaAsientos.CurrentCell = ewgridIvaAsientos[lNuevaColumna, lNuevaFila];
            // Marking the key handled stops the grid's default Return behaviour, which would move
            // to the row below.
            e.Handled = true;
        }

        /// <summary>
        /// When focus leaves, the current cell goes back to the first column of the same row and
        /// the selection is cleared, so the next entry into the grid starts from column 0 with
        /// nothing highlighted.
        /// </summary>
        private void ewgridIvaAsientos_Leave(object sender, EventArgs e)
        {
            if (ewgridIvaAsientos.CurrentCell == null) return;

            // Column index 0 is the first column in the collection, which need not be the first
            // one displayed.
            ewgridIvaAsientos.CurrentCell = ewgridIvaAsientos[0, ewgridIvaAsientos.CurrentCell.RowIndex];
            ewgridIvaAsientos.ClearSelection();
        }

        private void ewgridIvaAsientos_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Forwards to the virtual method so a derived control can change how rows are painted.
            _GridIvaAsientos_RowPrePaint(sender, e);
        }

        private void ewgridIvaAsientos_VisibleChanged(object sender, EventArgs e)
        {
            // Acts only when the control becomes visible: the columns are rebuilt for the current
            // mode and line, then the selection is cleared.
            if (!Visible) return;
            _Binding();
            ewgridIvaAsientos.ClearSelection();
        }

        /// <summary>
        /// Builds the rows shown in the invoice summary dialog, with description, amount and a bold
        /// flag. Amounts are formatted with the amount mask before they are stored. Worked case: a
        /// purchase invoice with no output tax, no withholding and no financial surcharge gives six
        /// rows: Base imponible, Cuota soportada, Cuota recargo, Total factura (bold), a blank
        /// separator and Cuota deducible.
        /// </summary>
        private DataTable PrepararInformacionFactura(AsientosDatosIva toAsiIVA)
        {
            var oMascara = new ewMascara(KeyDiccionarioMascara.wc_total);

            var dtResultado = new DataTable();
            // Replaces the empty table created on the previous line with one that has the
            // three-column schema.
            dtResultado = DBfunctions._Crear_DtTable(new object[,] { { "Descripcion", "string", 75, "Y" }, { "Importe", "decimal", 6, "Y" }, { "_Bold", "boolean", 6, "Y" } });
            var drNuevaFila = dtResultado.NewRow();
            drNuevaFila["Descripcion"] = "Base imponible";
            drNuevaFila["Importe"] = toAsiIVA._FraBaseImponible.ToString(oMascara._Mascara_Net);
            dtResultado.Rows.Add(drNuevaFila);
            // Purchase invoices list input tax and add output tax only when it is non-zero; every
            // other entry type lists output tax alone.
            if (toAsiIVA._oAsientoLinea._oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
            {
                drNuevaFila = dtResultado.NewRow();
                drNuevaFila["Descripcion"] = "Cuota soportada";
                drNuevaFila["Importe"] = toAsiIVA._FraCuotaSoportada.ToString(oMascara._Mascara_Net);
                dtResultado.Rows.Add(drNuevaFila);
                var nCuotaRepercutida = toAsiIVA._FraCuotaRepercutida;
                if (nCuotaRepercutida != 0)
                {
                    drNuevaFila = dtResultado.NewRow();
                    drNuevaFila["Descripcion"] = "Cuota repercutida (-)";
                    drNuevaFila["Importe"] = nCuotaRepercutida.ToString(oMascara._Mascara_Net);
                    dtResultado.Rows.Add(drNuevaFila);
                }
            }
            else
            {
                drNuevaFila = dtResultado.NewRow();
                drNuevaFila["Descripcion"] = "Cuota repercutida";
                drNuevaFila["Importe"] = toAsiIVA._FraCuotaRepercutida.ToString(oMascara._Mascara_Net);
                dtResultado.Rows.Add(drNuevaFila);
            }
            drNuevaFila = dtResultado.NewRow();
            drNuevaFila["Descripcion"] = "Cuota recargo";
            drNuevaFila["Importe"] = toAsiIVA._FraCuotaRecargo.ToString(oMascara._Mascara_Net);
            dtResultado.Rows.Add(drNuevaFila);
            var nCuotaRetencion = toAsiIVA._FraCuotaRetencion;
            // Withholding and financial surcharge rows appear only when non-zero, while the
            // surcharge quota row is always present.
            if (nCuotaRetencion != 0)
            {
                drNuevaFila = dtResultado.NewRow();
                drNuevaFila["Descripcion"] = "Cuota retención (-)";
                drNuevaFila["Importe"] = nCuotaRetencion.ToString(oMascara._Mascara_Net);
                dtResultado.Rows.Add(drNuevaFila);
            }
            var nRecargoFinanciero = toAsiIVA._FraRecargoFinanciero;
            if (nRecargoFinanciero != 0)
            {
                drNuevaFila = dtResultado.NewRow();
                drNuevaFila["Descripcion"] = "Recargo financiero";
                drNuevaFila["Importe"] = nRecargoFinanciero.ToString(oMascara._Mascara_Net);
                dtResultado.Rows.Add(drNuevaFila);
            }
            drNuevaFila = dtResultado.NewRow();
            drNuevaFila["Descripcion"] = "Total factura";
            drNuevaFila["Importe"] = toAsiIVA._FraTotal.ToString(oMascara._Mascara_Net);
            // Only the total row sets _Bold; in the other rows it is left unset.
            drNuevaFila["_Bold"] = true;
            dtResultado.Rows.Add(drNuevaFila);
            // Entries that are not purchase invoices stop after the total; only purchase invoices
            // get the separator and the deductible quota.
            if (toAsiIVA._oAsientoLinea._oAsiento._eTipoAsiento != eTipoAsiento.AsientoFacturaCompra) return dtResultado;
            drNuevaFila = dtResultado.NewRow();
            // Blank separator row: Descripcion is left unset and Importe is set to DBNull.
            drNuevaFila["Importe"] = DBNull.Value;
            dtResultado.Rows.Add(drNuevaFila);
            drNuevaFila = dtResultado.NewRow();
            drNuevaFila["Descripcion"] = "Cuota deducible";
            drNuevaFila["Importe"] = toAsiIVA._FraCuotaDeducible.ToString(oMascara._Mascara_Net);
            dtResultado.Rows.Add(drNuevaFila);
            return dtResultado;
        }

        /// <summary>
        /// Shows the summary table in a modal, read-only selection dialog whose only button is
        /// Cerrar, then disposes the table once the dialog closes.
        /// </summary>
        private void InformacionAgrupadaFactura(AsientosDatosIva toAsiIVA)
        {
            if (null != toAsiIVA)
            {
                var dtInformacionFactura = PrepararInformacionFactura(toAsiIVA);
                // The dialog has a fixed width of 400, and its height follows the number of rows
                // with a minimum of 320.
                var oFormFacturas = new Seleccionar
                {
                    _Titulo = "Factura " + toAsiIVA._Factura.Trim(),
                    _Boto_Aceptar = false,
                    _Texto_Cancelar = "Cerrar",
                    _ReadOnly = true,
                    _Solo_lectura = true,
                    _Redimensionable = false,
                    _MultipleSeleccion = true,
                    _DataTable = dtInformacionFactura,
                    _Width = 400,
                    _Ajustar_Alto_A_Registros = true,
                    _HeightMin = 320
                };
                // The description column has a blank header, so only the amounts column is
                // labelled.
                oFormFacturas._DataTable.Columns["Descripcion"].Caption = "";
                // For multi-currency entries the amount header gets the stored currency suffix,
                // which _lAsientoMultidivisa or _ConfigurarColumnasDivisa must already have
                // filled.
                if (toAsiIVA._oAsientoLinea != null && toAsiIVA._oAsientoLinea._oAsiento._Multidivisa)
                {
                    oFormFacturas._DataTable.Columns["Importe"].Caption = oFormFacturas._DataTable.Columns["Importe"].Caption + _cSimboloDivisaEmpresa;
                }
                oFormFacturas._ShowDialog();
                FUNCTIONS._DisposeDatatable(ref dtInformacionFactura);
            }
            else
            {
                toAsiIVA._oAsientoLinea._MessageBox("Esta opción presenta la información agrupada de las facturas de prorrata. Esta factura no lo es.", MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.OK);
            }
        }

        protected virtual void _GridIvaAsientos_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Runs only in consult mode, because the type columns it fills are built only in that
            // mode.
            if (_lEntradaIva)
            {
                return;
            }

            // The single bound row's IVA data; a row without a bound item is skipped.
            var oAsientoRegIVA = (IAsientosDatosIva)ewgridIvaAsientos.Rows[e.RowIndex].DataBoundItem;

            if (oAsientoRegIVA == null)
            {
                return;
            }

            var cTipo = string.Empty;
            var cTipoVentasCaption = string.Empty;

            // Output-tax rows get "R" and all other rows get "S". The operation-type text is
            // filled only for output-tax rows whose _Comunitari flag is false: _Tipo 2 gives
            // Comunitario, 3 gives Extracomunitario and any other value gives Nacional. In every
            // other case the text stays empty.
            if (oAsientoRegIVA._eTipoIVA == eTipoCuenta.IVARepercutido)
            {
                cTipo = "R";
                if (!oAsientoRegIVA._Comunitari)
                {
                    switch (oAsientoRegIVA._Tipo)
                    {
                        case 2:
                            cTipoVentasCaption = "Comunitario";
                            break;
                        case 3:
                            cTipoVentasCaption = "Extracomunitario";
                            break;
                        default:
                            cTipoVentasCaption = "Nacional";
                            break;
                    }
                }
            }
            else
            {
                cTipo = "S";
            }

            // Both columns are unbound, so their values are written on every paint and are never
            // stored in the data object.
            ewgridIvaAsientos.Rows[e.RowIndex].Cells["_Tipo_Registro_Iva"].Value = cTipo;
            ewgridIvaAsientos.Rows[e.RowIndex].Cells["_TipoOperacionVentas"].Value = cTipoVentasCaption;
        }

        /// <summary>
        /// Virtual so a derived control can bind a different source; the base version binds the
        /// one-item list from BindingListLinea_IVA.
        /// </summary>
        protected virtual void _DataSourceDesgloseIVA(IAsientosLinea toAsientosLinea)
        {
            ewgridIvaAsientos.DataSource = BindingListLinea_IVA(toAsientosLinea);
        }

        /// <summary>
        /// Updates the three amount headers and tooltips without rebuilding the columns, so
        /// _Binding must already have created them. With an entry given, its multi-currency flag
        /// decides the suffix and may update the stored one; a non-multi-currency entry clears the
        /// caption but leaves the stored suffix as it was. With a null entry, the current line
        /// decides.
        /// </summary>
        public virtual void _ConfigurarColumnasDivisa(IAsientos toIAsientos)
        {
            var cCaptionDivisa = string.Empty;

            if (toIAsientos != null)
            {
                if (((Asientos)(object)toIAsientos)._Multidivisa)
                {
                    _cSimboloDivisaEmpresa = cCaptionDivisa = $" ({EW_GLOBAL._Moneda._ObtenerSimboloDivisa()})";
                }
                else
                {
                    cCaptionDivisa = "";
                }
            }
            else
            {
                cCaptionDivisa = _lAsientoMultidivisa ? _cSimboloDivisaEmpresa : "";
            }

            ((DataGridViewNumericUpDownColumn)ewgridIvaAsientos.Columns["_Bimpo"]).HeaderText = "Base " + _cIva + cCaptionDivisa;
            ((DataGridViewNumericUpDownColumn)ewgridIvaAsientos.Columns["_Bimpo"]).ToolTipText = "Base " + _cIva + cCaptionDivisa;
            ((DataGridViewNumericUpDownColumn)ewgridIvaAsientos.Columns["_Iva"]).HeaderText = "Importe " + _cIva + cCaptionDivisa;
            ((DataGridViewNumericUpDownColumn)ewgridIvaAsientos.Columns["_Iva"]).ToolTipText = "Importe " + _cIva + cCaptionDivisa;
            ((DataGridViewNumericUpDownColumn)ewgridIvaAsientos.Columns["_Recargo"]).HeaderText = "Imp. Recargo " + cCaptionDivisa;
            ((DataGridViewNumericUpDownColumn)ewgridIvaAsientos.Columns["_Recargo"]).ToolTipText = "Importe Recargo" + cCaptionDivisa;
        }

        [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Event code controls, can't mix")]
        public virtual void _Binding()
        {
            ewgridIvaAsientos.AutoGenerateColumns = false;
            ewgridIvaAsientos.Columns.Clear();
            var lReadOnly = !_lEntradaIva;
            var cCaptionDivisa = string.Empty;

            // With a line, the suffix is used only if the line's entry is multi-currency. Without
            // a line, whatever suffix is stored is used, which may be empty.
            if (_oAsientoLinea != null)
            {
                cCaptionDivisa = _lAsientoMultidivisa ? _cSimboloDivisaEmpresa : "";
            }
            else
            {
                cCaptionDivisa = _cSimboloDivisaEmpresa;
            }

            // Consult mode adds read-only informational columns ahead of the amounts; entry mode
            // builds only the amount columns and, in some cases, the prorrata column.
            if (!_lEntradaIva)
            {
                using (var column = new ewDataGridViewTextBoxColumn())
                {
                    column.Name = "_Liquidacion";
                    column.DataPropertyName = "_Liquidacion";
                    column.HeaderText = "Liq.Exp.";
                    column.ValueType = typeof(string);
                    // Widths are the font size times a character count. For example, 8.25 × 2 =
                    // 16.5, which Convert.ToInt32 rounds to the even value 16.
                    column.Width = Convert.ToInt32(ewgridIvaAsientos.Font.Size * 2);
                    column.DisplayIndex = 1;
                    column.ToolTipText = "Número de liquidación (Expedición)";
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    column.MaxInputLength = 4;
                    column.ReadOnly = true;
                    ewgridIvaAsientos.Columns.Add(column);
                }

                using (var column = new ewDataGridViewTextBoxColumn())
                {
                    // The account column's width and maximum input come from the configured number
                    // of account digits.
                    var nLongCuentaCont = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos));
                    column.Name = "_Cuenta";
                    column.DataPropertyName = "_Cuenta";
                    column.HeaderText = "Cuenta";
                    column.ValueType = typeof(string);
                    column.Width = Convert.ToInt32(ewgridIvaAsientos.Font.Size * nLongCuentaCont);
                    column.DisplayIndex = 2;
                    column.ToolTipText = "Cuenta contable";
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    column.MaxInputLength = nLongCuentaCont;
                    column.ReadOnly = true;
                    ewgridIvaAsientos.Columns.Add(column);
                }

                using (var column = new ewDataGridViewTextBoxColumn())
                {
                    column.Name = "_Fecha";
                    column.DataPropertyName = "_Fecha";
                    column.HeaderText = @"Fecha";
                    column.ValueType = typeof(string);
                    column.Width = Convert.ToInt32(ewgridIvaAsientos.Font.Size * 8);
                    column.DisplayIndex = 3;
                    column.ToolTipText = "Fecha";
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    column.MaxInputLength = 10;
                    column.ReadOnly = true;
                    ewgridIvaAsientos.Columns.Add(column);
                }

                using (var column = new ewDataGridViewTextBoxColumn())
                {
                    column.Name = "_Liqop";
                    // The column is named "_Liqop" but binds to the "_LiqOp" property; lookups by
                    // name must use "_Liqop".
                    column.DataPropertyName = "_LiqOp";
                    column.HeaderText = "Liq.op.";
                    column.ValueType = typeof(string);
                    column.Width = Convert.ToInt32(ewgridIvaAsientos.Font.Size * 4);
                    column.DisplayIndex = 4;
                    column.ToolTipText = "Número de liquidación (Operación)";
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    column.MaxInputLength = 10;
                    column.ReadOnly = true;
                    ewgridIvaAsientos.Columns.Add(column);
                }

                using (var column = new ewDataGridViewTextBoxColumn())
                {
                    column.Name = "_FechaOper";
                    column.DataPropertyName = "_FechaOper";
                    column.HeaderText = "Fecha op.";
                    column.ValueType = typeof(DateTime);
                    column.Width = Convert.ToInt32(ewgridIvaAsientos.Font.Size * 8);
                    column.DisplayIndex = 5;
                    column.ToolTipText = "Fecha de operación";
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    column.MaxInputLength = 10;
                    column.ReadOnly = true;
                    ewgridIvaAsientos.Columns.Add(column);
                }

                // Whole-number column with no decimals, although its range is taken from the
                // amount mask.
                using (var column = new DataGridViewNumericUpDownColumn())
                {
                    column.Name = "_Orden";
                    column.DataPropertyName = "_Orden";
                    column.HeaderText = "Orden";
                    column.Width = Convert.ToInt32(ewgridIvaAsientos.Font.Size * 10);
                    column.DisplayIndex = 6;
                    column.ReadOnly = true;
                    column.ValueType = typeof(int);
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    column.DefaultCellStyle.Format = "";
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    column.DecimalPlaces = 0;
                    column.Maximum = _oMascaraImport._Rango_Max;
                    column.Minimum = _oMascaraImport._Rango_Min;
                    column.Increment = 1;
                    column.ThousandsSeparator = false;
                    ewgridIvaAsientos.Columns.Add(column);
                }

                // Text-and-image column with an info icon; CellClick opens the invoice summary
                // when this column is clicked in consult mode.
                using (var column = new ewDataGridViewTextAndImageColumn())
                {
                    column.Name = "_Factura";
                    column.Image = Resources.info_16;
                    column.ToolTipText = "Información factura";
                    column.Name = "_Factura";
                    column.DataPropertyName = "_Factura";
                    column.HeaderText = "Factura";
                    column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    column.ValueType = typeof(string);
                    // With the default length of 10 and a font size of 8.25, the width is 7 × 8.25
                    // = 57.75, which rounds to 58.
                    column.Width = Convert.ToInt32((_nLongFactCompra - 3) * ewgridIvaAsientos.Font.Size);
                    column.DisplayIndex = 7;
                    column.ToolTipText = "Número de factura";
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    column.ReadOnly = true;
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    column.MaxInputLength = _nLongFactCompra;
                    ewgridIvaAsientos.Columns.Add(column);
                }

                // Unbound column with no DataPropertyName; _GridIvaAsientos_RowPrePaint writes its
                // value.
                using (var column = new ewDataGridViewTextBoxColumn())
                {
                    column.Name = "_Tipo_Registro_Iva";
                    column.HeaderText = "Tipo";
                    column.ValueType = typeof(string);
                    column.Width = Convert.ToInt32(ewgridIvaAsientos.Font.Size * 2);
                    column.DisplayIndex = 8;
                    column.ToolTipText = "Tipo de registro de " + _cIva;
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    column.MaxInputLength = 1;
                    column.ReadOnly = true;
                    ewgridIvaAsientos.Columns.Add(column);
                }

                using (var column = new ewDataGridViewTextBoxColumn())
                {
                    column.Name = "_TipoOperacionVentas";
                    column.HeaderText = "Tipo op.";
                    column.ValueType = typeof(string);
                    column.Width = Convert.ToInt32(ewgridIvaAsientos.Font.Size * 10);
                    column.DisplayIndex = 9;
                    column.ToolTipText = "Tipo de operación (Ventas)";
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    column.MaxInputLength = 2;
                    column.ReadOnly = true;
                    ewgridIvaAsientos.Columns.Add(column);
                }

                using (var column = new ewDataGridViewTextBoxColumn())
                {
                    column.Name = "_TipoIva";
                    column.DataPropertyName = "_TipoIva";
                    column.HeaderText = _cIva;
                    column.ValueType = typeof(string);
                    column.Width = Convert.ToInt32(ewgridIvaAsientos.Font.Size * 3);
                    column.DisplayIndex = 10;
                    column.ToolTipText = "Tipo de " + _cIva;
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    column.MaxInputLength = 2;
                    column._NoParar = true;
                    column.ReadOnly = true;
                    ewgridIvaAsientos.Columns.Add(column);
                }
            }

            // The prorrata column is built whenever prorrata is enabled in consult mode, but in
            // entry mode only for an input-tax line.
            if (_lAplicarProrrata && ((!_EntradaIva) || (_EntradaIva && _oAsientoLinea != null && _oAsientoLinea._TipoLinea == eTipoCuenta.IVASoportado)))
            {
                using (var column = new ewDataGridViewCheckBoxColumn())
                {
                    column.Name = "_ProrrataNoDeducible";
                    column.DataPropertyName = "_ProrrataNoDeducible";
                    column.HeaderText = _cIva + " N.D.";
                    column.ToolTipText = _cIva + " No deducible";
                    column.Width = 70;
                    column.ReadOnly = true;
                    column.ValueType = typeof(bool);
                    column.DisplayIndex = 11;
                    ewgridIvaAsientos.Columns.Add(column);
                }
            }

            // The tax base can be edited only in entry mode.
            using (var column = new DataGridViewNumericUpDownColumn())
            {
                column.Name = "_Bimpo";
                column.DataPropertyName = "_Bimpo";
                column.HeaderText = "Base " + _cIva + cCaptionDivisa;
                column.Width = 120;
                column.DisplayIndex = 12;
                column.ToolTipText = "Base " + _cIva + cCaptionDivisa;
                column.ReadOnly = lReadOnly;
                column.ValueType = typeof(decimal);
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                column.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                column.DecimalPlaces = _oMascaraImport._Num_Decimales;
                column.Maximum = _oMascaraImport._Rango_Max;
                column.Minimum = _oMascaraImport._Rango_Min;
                column.Increment = 1;
                column.ThousandsSeparator = false;
                ewgridIvaAsientos.Columns.Add(column);
            }

            // The percentage is always read-only.
            using (var column = new DataGridViewNumericUpDownColumn())
            {
                column.Name = "_PorcenIva";
                column.DataPropertyName = "_PorcenIva";
                column.HeaderText = "% " + _cIva;
                column.Width = 120;
                column.DisplayIndex = 13;
                column.ToolTipText = "% " + _cIva;
                column.ReadOnly = true;
                column.ValueType = typeof(decimal);
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                column.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                column.DecimalPlaces = _oMascaraImport._Num_Decimales;
                column.Maximum = _oMascaraImport._Rango_Max;
                column.Minimum = _oMascaraImport._Rango_Min;
                column.Increment = 1;
                column.ThousandsSeparator = false;
                ewgridIvaAsientos.Columns.Add(column);
            }

            // The tax amount can be edited only in entry mode with _bModificarIVA set; the
            // _ModificarIVA setter can change this later.
            using (var column = new DataGridViewNumericUpDownColumn())
            {
                column.Name = "_Iva";
                column.DataPropertyName = "_Iva";
                column.HeaderText = "Importe " + _cIva + cCaptionDivisa;
                column.Width = 120;
                column.DisplayIndex = 14;
                column.ToolTipText = "Importe " + _cIva + cCaptionDivisa;
                column.ReadOnly = lReadOnly || !_bModificarIVA;
                column.ValueType = typeof(decimal);
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                column.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                column.DecimalPlaces = _oMascaraImport._Num_Decimales;
                column.Maximum = _oMascaraImport._Rango_Max;
                column.Minimum = _oMascaraImport._Rango_Min;
                column.Increment = 1;
                column.ThousandsSeparator = false;
                ewgridIvaAsientos.Columns.Add(column);
            }

            using (var column = new DataGridViewNumericUpDownColumn())
            {
                column.Name = "_PorcenRec";
                column.DataPropertyName = "_PorcenRec";
                column.HeaderText = @"% Rec.";
                column.Width = 120;
                column.DisplayIndex = 15;
                column.ToolTipText = @"% Recargo";
                column._NoParar = true;
                column.ReadOnly = true;
                column.ValueType = typeof(decimal);
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // The display format comes from the surcharge-rate mask, but the decimal count and
                // range still come from the amount mask.
                var oMascarPorcenRec = new ewMascara(KeyDiccionarioMascara.wc_tpcrec);
                column.DefaultCellStyle.Format = oMascarPorcenRec._Mascara_Net;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                column.DecimalPlaces = _oMascaraImport._Num_Decimales;
                column.Maximum = _oMascaraImport._Rango_Max;
                column.Minimum = _oMascaraImport._Rango_Min;
                column.Increment = 1;
                column.ThousandsSeparator = false;
                ewgridIvaAsientos.Columns.Add(column);
            }
            using (var column = new DataGridViewNumericUpDownColumn())
            {
                column.Name = "_Recargo";
                column.DataPropertyName = "_Recargo";
                column.HeaderText = @"Imp. Recargo" + cCaptionDivisa;
                column.Width = 120;
                column.DisplayIndex = 16;
                column.ToolTipText = "Importe recargo" + cCaptionDivisa;
                // The surcharge amount is also locked when the bound line's surcharge rate is
                // zero. For example, a rate of 0 keeps the column read-only even in entry mode.
                column.ReadOnly = lReadOnly || !_bModificarRecargo || (_oAsientoLinea != null && _oAsientoLinea._DatosIva._PorcenRec == 0);
                column.ValueType = typeof(decimal);
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                column.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                column.DecimalPlaces = _oMascaraImport._Num_Decimales;
                column.Maximum = _oMascaraImport._Rango_Max;
                column.Minimum = _oMascaraImport._Rango_Min;
                column.Increment = 1;
                column.ThousandsSeparator = false;
                ewgridIvaAsientos.Columns.Add(column);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // A second call returns at once, because _disposed is set only after the base class
            // has been disposed.
            if (_disposed) return;

            if (disposing)
            {
                // Handlers are removed before the components and the base control are disposed.
                CancelarSubscripcionEventos();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
            _disposed = true;
        }

        /// <summary>
        /// Designer layout: the grid fills the control with no row headers and a fixed default cell
        /// style. The real columns are added later by _Binding.
        /// </summary>
        private void InitializeComponent()
        {
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.ewgridIvaAsientos = new ewgrid();
            ((ISupportInitialize)(this.ewgridIvaAsientos)).BeginInit();
            this.SuspendLayout();
            // 
            // ewgridIvaAsientos
            // 
            this.ewgridIvaAsientos._BackgroundColor = SystemColors.Window;
            this.ewgridIvaAsientos.BackgroundColor = SystemColors.Window;
            this.ewgridIvaAsientos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.ewgridIvaAsientos.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridIvaAsientos.Dock = DockStyle.Fill;
            this.ewgridIvaAsientos.EnableHeadersVisualStyles = false;
            this.ewgridIvaAsientos.Location = new Point(0, 0);
            this.ewgridIvaAsientos.Name = "ewgridIvaAsientos";
            this.ewgridIvaAsientos.RowHeadersVisible = false;
            this.ewgridIvaAsientos.Size = new Size(968, 100);
            this.ewgridIvaAsientos.TabIndex = 0;
            // 
            // gridIvaAsientos
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ewgridIvaAsientos);
            this.Name = "gridIvaAsientos";
            this.Size = new Size(968, 100);
            ((ISupportInitialize)(this.ewgridIvaAsientos)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
