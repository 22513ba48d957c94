/*
 * Handles the events and checks of the transfer window's line grid and option boxes: selecting or
 * clearing lines, checking the quantities typed into a row, and reacting to changes of warehouse,
 * customer and display options. A cell edit goes through ewgridDetalle_CellValueChanged to
 * _ProcesarDatosTraspaso, which sets the row's work unit and calls the per-column check, which in
 * turn calls _Revisar_Traspaso for the general limits and the row's amount. The
 * _actualizandoValores and _revisandoTraspaso flags, and detaching the cell-click handler, stop
 * the grid's own events from firing again while code writes into cells. Two static helpers count
 * repeated serial numbers across purchase or sale lines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Net.NetworkInformation;

using Microsoft.VisualBasic.CompilerServices;
using brinoria.@global;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using System.Collections.Concurrent;
using brinoria.db;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.cliente;

using brinoria.objetos;

using brinoria.serie;
using System.Linq.Expressions;
using brinoria.txtbox.UserControls;
using System.Runtime.CompilerServices;
using CallaBex.S50.WebView;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// Ventana para generar/actualizar operaciones de traspaso.
    /// </summary>
    public partial class frmTraspaso : FormDialog, IProgresoObserver<ProgresoProceso>
    {
        #region metodos


        /// <param name="llisToValidate">Lista de productos donde se verificará si tiene series duplicadas. </param>
        /// <returns>0 si no hay series duplicadas. >0 cuando hay series duplicadas.</returns>
        /// <remarks>
        /// Método que se utilizará en Compras
        /// </remarks>
        private static int BuscarSeriesDuplicadasCompras(List<IDocCompraLin> llisToValidate)
        {
            // Gathers every serial number from all lines into one flat list, so a number repeated
            // on two different lines is found as well as one repeated within a single line.
            List<string> lstSeries = new List<string>();
            foreach (IDocCompraLin Linea in llisToValidate)
            {
                // The transfer extension can hold a plain list of serials or a TraspasoSeriesInfo
                // wrapper. Any other value, null included, fails both type tests, so that line
                // adds nothing.
                if (Linea._Traspasar_Extensiones is List<string>)
                {
                    lstSeries.AddRange((List<string>)Linea._Traspasar_Extensiones);
                }
                else if (Linea._Traspasar_Extensiones is TraspasoSeriesInfo)
                {
                    lstSeries.AddRange(((TraspasoSeriesInfo)Linea._Traspasar_Extensiones)._Series);
                }
            }
            // Counts distinct serials that occur more than once, not extra copies, using exact
            // string equality. For A, A, A, B, B, C the groups are A(3), B(2), C(1), so the result
            // is 2. An empty input gives 0.
            int nDuplicados = lstSeries.GroupBy(p => p).Where(x => x.Count() > 1).Count();
            return nDuplicados;
        }

        /// <summary>
        /// Works the same way as the purchase version, over sale lines: returns how many distinct
        /// serials appear more than once, or 0 when none repeat.
        /// </summary>
        private static int BuscarSeriesDuplicadasVentas(List<IDocVentaLin> llisToValidate)
        {
            List<string> lstSeries = new List<string>();
            foreach (IDocVentaLin Linea in llisToValidate)
            {
                if (Linea._Traspasar_Extensiones is List<string>)
                {
                    lstSeries.AddRange((List<string>)Linea._Traspasar_Extensiones);
                }
                else if (Linea._Traspasar_Extensiones is TraspasoSeriesInfo)
                {
                    lstSeries.AddRange(((TraspasoSeriesInfo)Linea._Traspasar_Extensiones)._Series);
                }
            }
            // Example: serials X, Y, X give groups X(2) and Y(1), so 1 is returned.
            int nDuplicados = lstSeries.GroupBy(p => p).Where(x => x.Count() > 1).Count();
            return nDuplicados;
        }
        #endregion

        #region Controladores de eventos

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Clears the transfer field before the window closes.
            Borrar_Campo_Traspaso();
            Close();
        }

        private void ewgridDetalle_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row, which has no data line behind it.
            if (e.RowIndex == -1)
            {
                return;
            }

            // A double click is treated like a single content click, so it goes through the same
            // column and line checks.
            ewgridDetalle_CellContentClick(sender, e);
        }

        private void ewgridDetalle_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }

            // Acts only when the current cell is in the selection column and the row is not a
            // detail line. Detail rows are driven from their main line, so a click there toggles
            // nothing.
            if (_nIndexColSeleccionada == this.ewgridDetalle.CurrentCell.ColumnIndex && !_oTraspaso[e.RowIndex]._EsDetalle)
            {
                _Desmarcar_Linea(e.RowIndex);
            }
        }
        /// <summary>
        /// Toggles the selection of an editable row. On a read-only row, and only when converting
        /// into a sale, it instead tells the user which sales delivery note already holds that
        /// line.
        /// </summary>
        public void _Desmarcar_Linea(int rowIndex)
        {
            if (ewgridDetalle.Rows[rowIndex].ReadOnly == false)
            {
                // The cell still holds the state from before the click, so the value read here is
                // the previous state and the new state is its opposite.
                bool lActivado = Convert.ToBoolean(ewgridDetalle.CurrentCell.Value);

                ActualizarColumnasControl(ewgridDetalle.CurrentCell.RowIndex);

                // If _Marcar_Fila refuses the new state, the document line's transfer flag is set
                // back to the old value so it matches what the grid shows.
                if (!_Marcar_Fila(rowIndex, !lActivado))
                {
                    _oDocumento._Lineas[rowIndex]._TraspasarLinea = lActivado;
                }

                // Commits the checkbox edit so the grid does not keep the cell in edit mode.
                if (ewgridDetalle.CurrentCell.IsInEditMode)
                    ewgridDetalle.EndEdit();
            }
            else if (_lConvertirEnVenta)
            {
                string vnDoc = ewgridDetalle[this._nIndexColAlbaranVenta, rowIndex].Value.ToString().Trim();
                // A 12-character number is shown as a 2-character prefix, a dash and the trimmed
                // rest. For example "XY      1234" becomes "XY - 1234". Other lengths are shown as
                // stored.
                if (vnDoc.Length == 12)
                {
                    vnDoc = vnDoc.Substring(0, 2) + " - " + vnDoc.Substring(2, 10).Trim();
                }

                mostrarMensajeInformativo("La línea está traspasada al albarán de venta " + Environment.NewLine + "Nº " + vnDoc);
            }
        }

        /// <summary>
        /// Shows an information box only for non-blank text. It returns DialogResult.None whatever
        /// the user presses, so callers cannot branch on the answer.
        /// </summary>
        private DialogResult mostrarMensajeInformativo(string tcMensaje)
        {
            if (!string.IsNullOrWhiteSpace(tcMensaje))
            {
                _MessageBox(tcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            return DialogResult.None;
        }
        /// <summary>
        /// Works like mostrarMensajeInformativo but uses the exclamation icon. It also always
        /// returns DialogResult.None.
        /// </summary>
        private DialogResult mostrarMensajeExclamativo(string tcMensaje)
        {
            if (!string.IsNullOrWhiteSpace(tcMensaje))
            {
                _MessageBox(tcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            return DialogResult.None;
        }
        /// <summary>
        /// Shows boxed decimal zeros as blank cells so empty quantities do not clutter the grid.
        /// Only the displayed value changes, and numbers of other types are left as they are.
        /// </summary>
        private void ewgridDetalle_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (!(e.Value == null))
            {
                if (e.Value.GetType() == typeof(decimal))
                {
                    if ((decimal)e.Value == decimal.Zero)
                    {
                        e.Value = "";
                    }
                }
            }
        }

        private void txtAlmacenStock__Codigo_Cambiado()
        {
            // The comparison is made before the copy below. Otherwise the two codes would always
            // be equal and the grid would never reload.
            bool lValorCambiado = txtAlmacen1._Codigo != txtAlmacenStock._Codigo;
            txtAlmacen1._Codigo = txtAlmacenStock._Codigo;
            // Rebuilds the lines by warehouse only when the code really changed and no grid reset
            // is pending, which avoids a second reload during a reset.
            if (lValorCambiado && reinicioGridPendiente == false)
            {
                _TraspasoPorAlmacen();
            }
        }
        private void chkComentarios_CheckedChanged(object sender, EventArgs e)
        {
            _MarcarComentarios();
        }

        private void chkUnidades_CheckedChanged(object sender, EventArgs e)
        {
            // The units option is refused only when the company forbids selling without stock, the
            // destination is a stock-controlled sales document and the window is not converting
            // into a sale. In that case the box is cleared again and the reason is shown.
            if (NoSePermiteVenderSiNoHayStock() && chkUnidades.Checked && elDocumentoDestinoEsDeVentaConControlDeStock()
                    && this._lConvertirEnVenta == false)
            {
                DesmarcarChkUnidades();
                mostrarMensajeInformativo("No se puede marcar esta opción según la configuración de empresa actual de: " + Environment.NewLine + Environment.NewLine + "'No dejar vender en caso de no tener STOCK para el artículo' ");
            }
            else
            {
                _MarcarUnidades();
                // Gives focus back to the grid after the quantities are marked, so the user can
                // keep editing lines.
                this.ActiveControl = this.ewgridDetalle;
            }
        }

        private void chkUdsAlmacen_CheckedChanged(object sender, EventArgs e)
        {
            // This is the reverse of the units rule: under the same stock setting, unchecking the
            // warehouse-units box is refused for stock-controlled sales destinations. The box is
            // checked again after the message is shown.
            if (NoSePermiteVenderSiNoHayStock() && !chkUdsAlmacen.Checked && elDocumentoDestinoEsDeVentaConControlDeStock())
            {
                mostrarMensajeInformativo("No se puede desmarcar esta opción según la configuración de empresa actual de: " + Environment.NewLine + Environment.NewLine + "'No dejar vender en caso de no tener STOCK para el artículo' ");
                MarcarChkUdsAlmacen();
            }
            else
            {
                _TratamientoChkUdsAlmacen();
            }
        }

        private bool elDocumentoDestinoEsDeVentaConControlDeStock()
        {
            // True when the destination type is AlbaranVenta, Ticket or DepositoVenta.
            return elTipoDeDocumentoEsVentaConControlDeStock(_TipoDocDestino);
        }

        private bool elTipoDeDocumentoEsVentaConControlDeStock(eTipoDocumento teTipoDocumento)
        {
            // These three sales types are the only ones counted as stock-controlled sales here.
            return teTipoDocumento == eTipoDocumento.AlbaranVenta ||
                    teTipoDocumento == eTipoDocumento.Ticket ||
                        teTipoDocumento == eTipoDocumento.DepositoVenta;
        }

        private bool elDocumentoDestinoEsDeCompraConControlDeStock()
        {
            // True when the destination is AlbaranCompra or DepositoCompra.
            return elTipoDeDocumentoEsCompraConControlDeStock(_TipoDocDestino);
        }

        private bool elTipoDeDocumentoEsCompraConControlDeStock(eTipoDocumento teTipoDocumento)
        {
            return teTipoDocumento == eTipoDocumento.AlbaranCompra ||
                    teTipoDocumento == eTipoDocumento.DepositoCompra;
        }

        /// <summary>
        /// Keeps the warehouse-units and units options mutually exclusive and makes the warehouse
        /// code editable only while warehouse units are in use.
        /// </summary>
        private void _TratamientoChkUdsAlmacen()
        {
            // Con este control pueden llegar a sustituirse el control de unidades.
            if (chkUdsAlmacen.Checked)
            {
                chkUnidades.Enabled = false;
                chkUnidades.Checked = false;
                txtAlmacenStock._ReadOnly = false;
                // Quantities are rebuilt from the selected warehouse while this option is on.
                _TraspasoPorAlmacen();
            }
            else
            {
                chkUnidades.Enabled = true;
                txtAlmacenStock._ReadOnly = true;
                // If the units box is checked, unchecking it here raises its change handler, which
                // marks the units. Otherwise nothing would fire, so _MarcarUnidades is called
                // directly and the quantities are rebuilt in both cases.
                if (chkUnidades.Checked)
                {
                    chkUnidades.Checked = false;
                }
                else
                {
                    _MarcarUnidades();
                }
            }
        }

        private void ewgridDetalle_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only edits the user makes count. Values written by code outside edit mode, or while
            // _actualizandoValores is set, do not start another round of processing.
            if (this.ewgridDetalle.CurrentCell.IsInEditMode)
            {
                if (!_actualizandoValores)
                {
                    _ProcesarDatosTraspaso();
                }
            }
        }
        #region ewgridDetalle_CellValueChanged

        // pasamos parte de ewgridDetalle_CellValueChanged a este método para poder realizar pruebas unitarias
        public void _ProcesarDatosTraspaso()
        {
            // The flag stays set while this method writes work units, weights and quantities into
            // the row, so those writes are not processed again as user edits.
            _actualizandoValores = true;
            if (_nIndexColUnidadesTraspaso == this.ewgridDetalle.CurrentCell.ColumnIndex)
            {
                // Typing units on a row that was in boxes mode switches it to units and
                // recalculates the weight helper columns from the row's full units.
                if (Convert.ToString(ewgridDetalle[this._nIndexColUnidadTrabajo, this.ewgridDetalle.CurrentCell.RowIndex].Value) == frmTraspaso.UnidadesTrabajo.cajas.ToString())
                {
                    ewgridDetalle[this._nIndexColUnidadTrabajo, this.ewgridDetalle.CurrentCell.RowIndex].Value = frmTraspaso.UnidadesTrabajo.unidades.ToString();
                    calcularColumnasAuxiliaresPeso(this.ewgridDetalle.CurrentCell.RowIndex, Convert.ToDecimal(ewgridDetalle[this._nIndexColUnidades, this.ewgridDetalle.CurrentCell.RowIndex].Value));
                }

                _Revisar_TraspasodeUnidades(this.ewgridDetalle.CurrentCell.RowIndex);
            }
            else if (_nIndexColPesoTraspaso == this.ewgridDetalle.CurrentCell.ColumnIndex)
            {   // Al introducir en peso no debe tocar en unidades porque pueden existir artículos servidos, que pode peso no podrian devolver mas que el peso servido en ellos.
                // The row is switched to weight mode and only the amount is recalculated from the
                // weight, leaving units and boxes untouched.
                ewgridDetalle[this._nIndexColUnidadTrabajo, this.ewgridDetalle.CurrentCell.RowIndex].Value = frmTraspaso.UnidadesTrabajo.peso.ToString();
                ActualizarImporteLineaPorPeso(this.ewgridDetalle.CurrentCell.RowIndex);
            }
            else if (_nIndexColCajasTraspaso == this.ewgridDetalle.CurrentCell.ColumnIndex)
            {
                // The row is switched to boxes mode before the check, so _Revisar_Traspaso reads
                // the quantity as boxes.
                ewgridDetalle[this._nIndexColUnidadTrabajo, this.ewgridDetalle.CurrentCell.RowIndex].Value = frmTraspaso.UnidadesTrabajo.cajas.ToString();
                _Revisar_TraspasodeCajas(this.ewgridDetalle.CurrentCell.RowIndex);
            }

            _actualizandoValores = false;
        }


        /// <summary>
        /// Checks the units typed into a row. The tests run in order and the first failure wins:
        /// opposite sign to the maximum, zero units while boxes are given, then the deposit limit.
        /// Returns true when the value is accepted and false after the row has been reset.
        /// </summary>
        private bool _Revisar_TraspasodeUnidades(int tnIndexRow)
        {

            bool lError = true;
       

            decimal nCajasTraspaso = Convert.ToDecimal(this.ewgridDetalle[this._nIndexColCajasTraspaso, tnIndexRow].Value);
            decimal nCantidadTraspaso = Convert.ToDecimal(this.ewgridDetalle[this._nIndexColUnidadesTraspaso, tnIndexRow].Value);
            decimal nMaxCantidadTraspaso = Convert.ToDecimal(this.ewgridDetalle[this._nIndexColUnidades, tnIndexRow].Value);
            decimal nCantidadServidas = Convert.ToDecimal(this.ewgridDetalle[this._nIndexColServidas, tnIndexRow].Value);
            string cTextoMensaje = string.Empty;

            // A zero on either side is never a sign conflict. For example, a maximum of -5 and a
            // transfer of 3 is refused, while a maximum of 0 and a transfer of 3 passes this test.
            var lTraspasoUnidadesTieneDistintoSigno = nCantidadTraspaso > decimal.Zero && nMaxCantidadTraspaso < decimal.Zero ||
                                                       nCantidadTraspaso < decimal.Zero && nMaxCantidadTraspaso > decimal.Zero;

            // Se trata de un error si:
            //      Traspaso [UNI] es positivo [ >0 ] y Máximo [UNI] es negativo [ <0 ]
            // Ó   Traspaso [UNI] es negativo [ <0 ] y Máximo [UNI] es positivo [ >0 ]
            if (lTraspasoUnidadesTieneDistintoSigno)
            {
                cTextoMensaje = "No se permite cambiar el signo de la operación.";
            }

            if (string.IsNullOrWhiteSpace(cTextoMensaje))
            {
                var lNoHayUnidadesEnTraspasoPeroHayCajas = nCantidadTraspaso == decimal.Zero && nCajasTraspaso != decimal.Zero;

                if (lNoHayUnidadesEnTraspasoPeroHayCajas)
                {
                    cTextoMensaje = "No es posible dejar las unidades a traspasar a cero cuando hay cajas a traspasar indicadas.";
                }
            }
            if (string.IsNullOrWhiteSpace(cTextoMensaje))
            {
                if (_TipoDocOrigen.Equals(eTipoDocumento.DepositoCompra)
                    || _TipoDocOrigen.Equals(eTipoDocumento.DepositoVenta))
                {
                    // Deposits cannot hand out more than what is left. With a maximum of 10 and 4
                    // served, the limit is 6, so 7 is refused. On negative lines the test is
                    // mirrored: with -10 and -4 served, -7 is below -6 and is refused.
                    if (nCantidadTraspaso > decimal.Zero && nCantidadTraspaso > (nMaxCantidadTraspaso - nCantidadServidas) ||
                        nCantidadTraspaso < decimal.Zero && nCantidadTraspaso < (nMaxCantidadTraspaso - nCantidadServidas))
                    {
                        cTextoMensaje = "No se permite exceder las unidades en los depósitos.";
                    }
                }
            }

            // error
            if (!string.IsNullOrWhiteSpace(cTextoMensaje))
            {
                mostrarMensajeInformativo(cTextoMensaje);
                // On error both the units and the boxes are set to zero, the amount is
                // recalculated and the row and its detail lines are unselected, so no partial
                // quantity is left behind.
                ewgridDetalle[this._nIndexColUnidadesTraspaso, tnIndexRow].Value = decimal.Zero;
                ewgridDetalle[this._nIndexColCajasTraspaso, tnIndexRow].Value = decimal.Zero;
                _ActualizarImporteLinea(tnIndexRow);
                _MarcarLineasDetalle(tnIndexRow, false);
                establecerSeleccionDeLaFila(tnIndexRow, false);
                lError = false;
            }
            else
            {
                // A value that passes the row checks still goes through the general limit check,
                // which also updates the amount and the selection.
                _Revisar_Traspaso(true);
            }

            ewgridDetalle.Refresh();

            return lError;
        }

        /// <summary>
        /// Works like the units check but on the box columns. It adds a maximum-pending check
        /// through Evaluar_Cantidades_Maximas, which is skipped when ExcederPendientes allows going
        /// over what is pending.
        /// </summary>
        private bool _Revisar_TraspasodeCajas(int tnIndexRow)
        {

            bool lError = true;
            
            decimal nCajasTraspaso = Convert.ToDecimal(this.ewgridDetalle[this._nIndexColCajasTraspaso, tnIndexRow].Value);

            decimal nMaxCantidadTraspaso = Convert.ToDecimal(this.ewgridDetalle[this._nIndexColCajas, tnIndexRow].Value);
            decimal nCantidadServidas = Convert.ToDecimal(this.ewgridDetalle[_nIndexColCajasServidas, tnIndexRow].Value);
            string cTextoMensaje = string.Empty;

            var lErrorSignoDistinto = nCajasTraspaso > decimal.Zero && nMaxCantidadTraspaso < decimal.Zero || nCajasTraspaso < decimal.Zero && nMaxCantidadTraspaso > decimal.Zero;

            if (lErrorSignoDistinto)
            {
                cTextoMensaje = "No se permite cambiar el signo de la operación.";
            }
            else
            {
                if (ExcederPendientes == false)
                {
                    // The limit is the line's boxes minus the boxes already served. For example, 8
                    // minus 3 gives 5.
                    decimal nMaximoValido = nMaxCantidadTraspaso - nCantidadServidas;
                    var lMaximoNoEsValido = Evaluar_Cantidades_Maximas(nCajasTraspaso, nMaximoValido);

                    // A false result from Evaluar_Cantidades_Maximas means the boxes go over the
                    // limit.
                    if (!lMaximoNoEsValido)
                    {
                        cTextoMensaje = "Se sobrepasa el máximo traspasable.";
                    }
                }
            }

            if (string.IsNullOrWhiteSpace(cTextoMensaje))
            {
                if (_TipoDocOrigen.Equals(eTipoDocumento.DepositoCompra)
                    || _TipoDocOrigen.Equals(eTipoDocumento.DepositoVenta))
                {
                    // Same deposit rule as for units, using boxes: 5 boxes against 8 with 3 served
                    // passes, and 6 is refused.
                    if (nCajasTraspaso > decimal.Zero && nCajasTraspaso > (nMaxCantidadTraspaso - nCantidadServidas)
                        ||
                        nCajasTraspaso < decimal.Zero && nCajasTraspaso < (nMaxCantidadTraspaso - nCantidadServidas))
                    {
                        cTextoMensaje = "No se permite exceder las cajas en los depósitos.";
                    }
                }
            }

            if (!string.IsNullOrWhiteSpace(cTextoMensaje))
            {
                mostrarMensajeInformativo(cTextoMensaje);
                // Both quantity columns are reset, as in the units check, so units and boxes
                // cannot disagree after an error.
                ewgridDetalle[this._nIndexColUnidadesTraspaso, tnIndexRow].Value = decimal.Zero;
                ewgridDetalle[this._nIndexColCajasTraspaso, tnIndexRow].Value = decimal.Zero;
                _ActualizarImporteLinea(tnIndexRow);
                _MarcarLineasDetalle(tnIndexRow, false);
                establecerSeleccionDeLaFila(tnIndexRow, false);
                lError = false;
            }
            else
            {
                _Revisar_Traspaso(true);
            }

            ewgridDetalle.Refresh();
            return lError;

        }

        /// <summary>
        /// Checks the current row against the maximum from _CalcularMaxTraspaso and refreshes its
        /// amount and selection. On a main line it also passes the quantity on to its detail lines.
        /// Returns false when the quantity was out of range and has been replaced by the maximum.
        /// </summary>
        private bool _Revisar_Traspaso(bool tlAuto = true)
        {
            // Marks that a check is running for the whole method. It is cleared only at the end.
            _revisandoTraspaso = true;

            bool lRevision = true;

            string _cMensajeMax = "Se sobrepasa el máximo traspasable.";

            decimal nUnidadesMaximas = _CalcularMaxTraspaso();
            decimal _nTraspasoActual;

            // The row's work unit decides whether the quantity to check is taken as boxes or as
            // units.
            if (Convert.ToString(ewgridDetalle[this._nIndexColUnidadTrabajo, this.ewgridDetalle.CurrentRow.Index].Value) == UnidadesTrabajo.cajas.ToString())
            {
                if (!_EsLineaMontaje(ewgridDetalle.CurrentRow.Index))
                {
                    _nTraspasoActual = _ObtenerCajasTraspaso(nUnidadesMaximas, tlAuto);
                }
                else
                {
                    _nTraspasoActual = Convert.ToDecimal(ewgridDetalle.CurrentRow.Cells[this._nIndexColUnidadesTraspaso].Value);
                }
            }
            else
            {
                if (!_EsLineaMontaje(ewgridDetalle.CurrentRow.Index))
                {
                    _nTraspasoActual = _ObtenerUnidadesTraspaso(nUnidadesMaximas, tlAuto);
                }
                else
                {
                    _nTraspasoActual = Convert.ToDecimal(ewgridDetalle.CurrentRow.Cells[this._nIndexColCajasTraspaso].Value);
                }
            }

            // Comprobación de cantidades
            if (_Cantidades_Validas(_nTraspasoActual, nUnidadesMaximas, ewgridDetalle.CurrentRow.Index) == false)
            {
                // The cell-click handler is detached while the maximum is written into the cell,
                // so the write does not act as a click.
                _DesasignarEventoCellClick();
                if (Convert.ToString(ewgridDetalle[this._nIndexColUnidadTrabajo, this.ewgridDetalle.CurrentRow.Index].Value) == UnidadesTrabajo.cajas.ToString())
                {
                    // In boxes mode the maximum goes into the boxes column, and the boxes quantity
                    // is worked out again from it.
                    ewgridDetalle.CurrentRow.Cells[this._nIndexColCajasTraspaso].Value = nUnidadesMaximas;

                    _ObtenerCajasTraspaso(nUnidadesMaximas, tlAuto);

                }
                else
                {
                    ewgridDetalle.CurrentRow.Cells[this._nIndexColUnidadesTraspaso].Value = nUnidadesMaximas;
                }
                lRevision = false;

                _ReasignarEventoCellClick();

            }

            // The && binds tighter than ||, so this reads: the maximum is not zero, or single-box
            // mode is on and the quantity is not zero. It uses the quantity read before any
            // clamping.
            if (nUnidadesMaximas != 0 || _lModUnicaja && _nTraspasoActual != decimal.Zero)
            {
                _DesasignarEventoCellClick();

                if (_nTraspasoActual == 0)
                {
                    _lNoCalcularRatioPeso = false;
                }

                _ActualizarImporteLinea(ewgridDetalle.CurrentRow.Index);

                // Se desmarca el checkbox si se deja la cantidad a cero.
                if (_nTraspasoActual == decimal.Zero)
                {
                    establecerSeleccionDeLaFila(ewgridDetalle.CurrentRow.Index, false);
                }
                else
                {
                    establecerSeleccionDeLaFila(ewgridDetalle.CurrentRow.Index, true);
                }

                _ReasignarEventoCellClick();
            }
            // Cuando se cambia una la manualmente haciendo un descuadre de mas de lo pendiente la linea
            // es seleccionada pero no se le pone el color amarillo
            else if (lRevision == false)
            {
                establecerSeleccionDeLaFila(ewgridDetalle.CurrentRow.Index, false);
            }

            // Mostrar mensajes por errores
            if (lRevision == false)
            {

                // The default message is the maximum message. It becomes the sign message when the
                // quantity and the maximum have opposite signs, as in 2 against -4.
                var lxTraspasoTieneDistintoSigno = _nTraspasoActual > decimal.Zero && nUnidadesMaximas < decimal.Zero || _nTraspasoActual < decimal.Zero && nUnidadesMaximas > decimal.Zero;

                if (lxTraspasoTieneDistintoSigno)
                {
                    _cMensajeMax = "No se permite cambiar el signo de la operación";
                }

                // Assembly lines get origin-specific messages when going over pending is allowed.
                // These replace the earlier message because they are assigned later.
                if (ExcederPendientes && _EsLineaMontaje(ewgridDetalle.CurrentRow.Index))
                {

                    if (_TipoDocOrigen.Equals(eTipoDocumento.PresupuestoVenta))
                    {
                        _cMensajeMax = "No se pueden traspasar más unidades que las pendientes de servir para artículos con modelo asignado y cuyo origen es presupuesto.";
                    }
                    else if (_TipoDocOrigen.Equals(eTipoDocumento.PedidoVenta) && !string.IsNullOrWhiteSpace((ewgridDetalle.Rows[ewgridDetalle.CurrentRow.Index].DataBoundItem as obveVanLinPED)._Doc_Num))
                    {
                        _cMensajeMax = "No se pueden modificar la línea del documento porque el artículo tiene modelo asignado y el origen de la línea es presupuesto. Añada una nueva línea del mismo artículo para realizar el cambio";
                    }
                }

                mostrarMensajeInformativo(_cMensajeMax);
                // After the message, the edit is cancelled and the cursor moves to the amount
                // column, leaving the quantity cell that failed the check.
                ewgridDetalle.CancelEdit();
                ewgridDetalle.CurrentCell = ewgridDetalle[_nIndexColImporteTraspaso, ewgridDetalle.CurrentCell.RowIndex];

                _ActualizarImporteLinea(ewgridDetalle.CurrentCell.RowIndex);
            }

            // A main line passes its quantity to its detail lines. A nonzero quantity is read
            // again first because the cells may have just been clamped.
            if (_oTraspaso[ewgridDetalle.CurrentRow.Index]._EsPrincipal)
            {
                _DesasignarEventoCellClick();
                if (_nTraspasoActual != decimal.Zero)
                {
                    if (Convert.ToString(ewgridDetalle[this._nIndexColUnidadTrabajo, this.ewgridDetalle.CurrentRow.Index].Value) == UnidadesTrabajo.cajas.ToString())
                    {
                        _nTraspasoActual = _ObtenerCajasTraspaso(nUnidadesMaximas, tlAuto);
                    }
                    else
                    {
                        _nTraspasoActual = _ObtenerUnidadesTraspaso(nUnidadesMaximas, tlAuto);
                    }
                }

                _ActualizarLineasDetalle(ewgridDetalle.CurrentRow.Index, _nTraspasoActual);
                _ReasignarEventoCellClick();
            }

            this.ewgridDetalle.Refresh();
            // The flag is cleared only when the method reaches this point.
            _revisandoTraspaso = false;
            return lRevision;
        }

        /// <summary>
        /// Shows or hides the options tab. The form's height and the main table's height change by
        /// the tab's height in opposite directions, so the grid takes or gives back that space.
        /// </summary>
        private void ewbutton1_Click(object sender, EventArgs e)
        {
            if (ewtabcontrol1.Visible)
            {
                // When hiding, the tab is made invisible before the sizes change. When showing, it
                // is made visible only after the space has been made.
                this.ewtabcontrol1.Visible = false;
                this.Height = this.Height - ewtabcontrol1.Height;
                this._oTablePpal.Height = this._oTablePpal.Height + ewtabcontrol1.Height;
                this.btOpciones.Location = new Point(this.btOpciones.Location.X, this.btDocAceptar1.Location.Y);
                this.btOpciones.Image = global::brinoria.images.Properties.Resources.expand_16;
            }
            else
            {
                _oTablePpal.Height = this._oTablePpal.Height - ewtabcontrol1.Height;
                this.Height = this.Height + ewtabcontrol1.Height;
                this.btOpciones.Location = new Point(this.btOpciones.Location.X, this.btDocAceptar1.Location.Y);
                this.btOpciones.Image = global::brinoria.images.Properties.Resources.collapse_16;
                this.ewtabcontrol1.Visible = true;
            }


        }

        /// <summary>
        /// Loads the customer only for a non-blank code, so oCli is null when the code is cleared.
        /// </summary>
        private void txtCliente_CodigoCambiado()
        {
            Cliente oCli = null;
            if (!string.IsNullOrWhiteSpace(txtCliente._Codigo))
            {
                oCli = new Cliente(txtCliente._Codigo);
            }

            if (_lConvertirEnVenta && !string.IsNullOrWhiteSpace(txtCliente._Codigo))
            {
                // The customer's own salesperson is used when set. Otherwise the global
                // wc_vendedor value is used.
                string vendedorTraspaso = oCli._Campo("vendedor").ToString();

                if (string.IsNullOrWhiteSpace(vendedorTraspaso))
                {
                    vendedorTraspaso = Convert.ToString(EW_GLOBAL._GetVariable("wc_vendedor"));
                }

                txtVendedor1._Codigo = vendedorTraspaso;
                txtFormaPago1._Codigo = oCli._Campo("fpag").ToString();

                // The currency check runs after the salesperson and payment method are filled in
                // from the customer.
                ValidacionConversionVentaConDivisa(oCli);
            }

            if (_lClientePotencial)
            {
                if (oCli != null)
                {
                    // Automatic freight applies only when the freight setting is on and the
                    // customer's portcomp and valportes are both nonzero. With no customer loaded,
                    // the flag keeps its previous value and MarcarPortes is not called.
                    lClientePotencialPortesAuto = _llCliPort &&
                     Convert.ToDecimal(oCli._Campo("portcomp")) != decimal.Zero
                     && Convert.ToDecimal(oCli._Campo("valportes")) != decimal.Zero;
                    MarcarPortes();
                }
            }
        }

        #endregion

        #endregion


    }
}
