/*
 * Works out, for each row of the transfer grid ewgridDetalle, how much of a document line can be
 * transferred and keeps the row's helper columns, read-only flags and selection in step with that
 * amount. Helper columns describe the row in boxes or by weight; maximums start from ordered minus
 * served and are capped by warehouse stock when stock control applies. loDicStocArt caches one
 * StockArt per article, size and colour, and is shared across rows. _TraspasoPorAlmacen clears
 * that cache and fills every row, while _Marcar_Fila subtracts a marked row's units from its
 * cached entry and adds them back when the row is unmarked.
 */
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.objetos;
using velnetor;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using CallaBex.ERP.SEPA;
using System;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.formul.Forms {
    public partial class frmTraspaso : FormDialog, IProgresoObserver<ProgresoProceso> {

        /// <summary>
        /// Fills the box helper columns for one row and returns the row's box count whether or not
        /// the row ends up in box mode; tnUnidadesTotales is the line's total units.
        /// </summary>
        private decimal calcularColumnasAuxiliaresCajas(int tnIndexFila, decimal tnUnidadesTotales) {
            decimal lnNumCajas = Convert.ToDecimal(this.ewgridDetalle[_nIndexColCajas, tnIndexFila].Value);
            // Box mode needs both the TrabajaConCajas setting and a non-zero box count, so a line
            // with 0 boxes is always treated as a plain units line.
            if (TrabajaConCajas && lnNumCajas != 0) {

                ewgridDetalle[_nIndexColUnidadTrabajo, tnIndexFila].Value = UnidadesTrabajo.cajas.ToString();

                decimal lnCajasServidas = Convert.ToDecimal(ewgridDetalle[_nIndexColCajasServidas, tnIndexFila].Value);
                decimal lnUnidadesServidas = Convert.ToDecimal(ewgridDetalle[_nIndexColServidas, tnIndexFila].Value);

                // Esto calcula el numero de unidades que tiene cada caja, suponiendo que todas las cajas son iguales
                decimal lnRatioCajas = Convert.ToDecimal(((dynamic)_oDocumento)._Lineas[tnIndexFila]._oArticulo._Campo("unicaja"));
                ewgridDetalle[_nIndexColRatioCajas, tnIndexFila].Value = lnRatioCajas;

                // RestoUnidades is the units left in the last, possibly partial, box: with 25
                // units, 0 served, 3 boxes, 0 boxes served and 10 per box, it gives 25 - 0 - (3 -
                // 0 - 1) * 10 = 5.
                if (lnNumCajas > 0) ewgridDetalle[_nIndexColRestoUnidades, tnIndexFila].Value = Math.Abs(tnUnidadesTotales) - Math.Abs(lnUnidadesServidas) - (Math.Abs(lnNumCajas) - Math.Abs(lnCajasServidas) - 1) * lnRatioCajas;
                else ewgridDetalle[_nIndexColRestoUnidades, tnIndexFila].Value = -1 * (Math.Abs(tnUnidadesTotales) - Math.Abs(lnUnidadesServidas) - (Math.Abs(lnNumCajas) - Math.Abs(lnCajasServidas) - 1) * lnRatioCajas);

            } else {
                /////////////////////////////////
                // Pongo las columnas de cajas de solo lectura porque en este caso no queremos que se pueda
                // editar directamente la cantidad a traspasar de unidades y cajas
                ewgridDetalle[_nIndexColCajasTraspaso, tnIndexFila].ReadOnly = true;
                ewgridDetalle[_nIndexColMaximoCajas, tnIndexFila].ReadOnly = true;
                ewgridDetalle[_nIndexColCajasTraspaso, tnIndexFila].ReadOnly = true;
                /////////////////////////////////
                ewgridDetalle[_nIndexColRatioCajas, tnIndexFila].Value = 0;
                ewgridDetalle[_nIndexColRestoUnidades, tnIndexFila].Value = 0;
            }

            return lnNumCajas;
        }
        /// <summary>
        /// Fills the weight helper columns for one row and returns its weight; weight mode needs
        /// TrabajaConPeso and a non-zero weight.
        /// </summary>
        private decimal calcularColumnasAuxiliaresPeso(int tnIndexFila, decimal tnUnidadesTotales) {

            decimal lnPeso = Convert.ToDecimal(this.ewgridDetalle[_nIndexColPeso, tnIndexFila].Value);
            if (TrabajaConPeso && lnPeso != 0) {
                ewgridDetalle[_nIndexColUnidadTrabajo, tnIndexFila].Value = UnidadesTrabajo.peso.ToString();
                // Esto calcula lo que pesa una unidad
                decimal lnRatioPeso = lnPeso / tnUnidadesTotales;
                ewgridDetalle[_nIndexColRatioPeso, tnIndexFila].Value = lnRatioPeso;

                // Extended lines and lines from deposit documents get a weight-to-transfer cell
                // that cannot be edited, though the ratio is still stored.
                if (_Es_Linea_Extendida(tnIndexFila)) {
                    ewgridDetalle[_nIndexColPesoTraspaso, tnIndexFila].ReadOnly = true;
                }

                if (_TipoDocOrigen == eTipoDocumento.DepositoCompra || _TipoDocOrigen == eTipoDocumento.DepositoVenta) {
                    ewgridDetalle[_nIndexColPesoTraspaso, tnIndexFila].ReadOnly = true;
                }
            } else {
                // Without weight mode the weight cell is locked and the ratio zeroed, mirroring
                // the box branch above.
                ewgridDetalle[_nIndexColPesoTraspaso, tnIndexFila].ReadOnly = true;
                ewgridDetalle[_nIndexColRatioPeso, tnIndexFila].Value = 0;
            }
            return lnPeso;

        }
        /// <summary>
        /// Returns the StockArt for an article, size and colour from loDicStocArt, creating and
        /// loading it on first use.
        /// </summary>
        private StockArt Consultar_Stock_Articulo(string tcArticulo, string tcTalla, string tcColor, int tnIndex, string tcAlmacen) {
            // The key has no warehouse in it, so one cached entry serves all warehouses and its
            // _Almacen is overwritten on each lookup.
            string lcClave = tcArticulo + tcTalla + tcColor;
            if (!loDicStocArt.ContainsKey(lcClave)) {
                StockArt loStock = new StockArt(DateTime.Today, tcAlmacen, tcArticulo, tcTalla, tcColor);
                Comprobar_tipo_calculo_stocks(tnIndex, ref loStock);
                loStock._GetStock();
                loDicStocArt.Add(lcClave, loStock);
                return loStock;
            } else {
                // On a cache hit the warehouse is replaced with tcAlmacen and _GetStock runs again
                // on the same object, so every holder of that reference sees the reloaded figures.
                StockArt loStock = (StockArt)loDicStocArt[lcClave];
                loStock._Almacen = tcAlmacen;
                loStock._GetStock();
                return loStock;
            }

        }
        /// <summary>
        /// Fills every editable article row with the largest transfer the stock allows, using the
        /// warehouse in txtAlmacenStock.
        /// </summary>
        private void _TraspasoPorAlmacen() {
            // chkUnidades is switched off if it is on; otherwise _MarcarUnidades runs.
            if (chkUnidades.Checked) {
                chkUnidades.Checked = false;
            } else {
                _MarcarUnidades();
            }

            // Emptying the cache makes the first lookup of each article in this pass load fresh
            // stock.
            loDicStocArt.Clear();
            for (int i = 0; i < ewgridDetalle.Rows.Count; i++) {
                // Read-only rows and non-article rows are skipped and keep their current values.
                if (!ewgridDetalle.Rows[i].ReadOnly && _EsArticulo(i)) {

                    decimal lnTraspasoMax = _CalcularMaxUdsTrasp(i);
                    // For these rows the computed maximum is written to both the transfer and
                    // maximum columns and the row is selected without any stock lookup.
                    if (_EsArticuloDolar(i)) {
                        ewgridDetalle[_nIndexColUnidadesTraspaso, i].Value = ewgridDetalle[_nIndexColMaximoUnidades, i].Value = lnTraspasoMax;
                        establecerSeleccionDeLaFila(i, true);
                        _ActualizarImporteLinea(i);
                    } else {
                        // An empty code is stored instead of null before the code is passed into
                        // the stock lookup.
                        if (txtAlmacenStock._Codigo == null) txtAlmacenStock._Codigo = "";
                        string lcArticulo = ewgridDetalle[_nIndexColArticulo, i].Value.ToString().Trim();
                        string lcTalla = ewgridDetalle[_nIndexColTalla, i].Value.ToString().Trim();
                        string lcColor = ewgridDetalle[_nIndexColColor, i].Value.ToString().Trim();
                        // Without stock control the stock is taken to be the maximum itself, so
                        // the cap below changes nothing.
                        decimal lnStock = lnTraspasoMax;
                        if (_Tengo_Controlar_Stock(i)) {
                            lnStock = Consultar_Stock_Articulo(lcArticulo, lcTalla, lcColor, i, txtAlmacenStock._Codigo)._Total_Existencias;
                        }


                        // A row is filled when stock is positive, when the source is a sales
                        // deposit, or when it is an assembly line; any other row is locked with
                        // nothing to transfer.
                        if (lnStock > 0 || _TipoDocOrigen == eTipoDocumento.DepositoVenta || _EsLineaMontaje(i, false)) {
                            if (_TipoDocOrigen != eTipoDocumento.DepositoVenta) {
                                // Caps the maximum at stock, for example 8 pending with 5 in stock
                                // gives 5.
                                if (lnTraspasoMax > lnStock) lnTraspasoMax = lnStock;

                                lnStock -= lnTraspasoMax;
                            }
#pragma warning disable IDE1006 // Convenciones de nomenclatura
                            // Box rows are filled either through units (_lModUnicaja) or by whole
                            // boxes; other rows go straight to the units column.
                            if (Convert.ToString(ewgridDetalle[_nIndexColUnidadTrabajo, i].Value) == UnidadesTrabajo.cajas.ToString()) {
#pragma warning restore IDE1006 // Convenciones de nomenclatura
                                // Here the maximum is recomputed with _CalcularMaxUdsTrasp and
                                // clamped to the sign of the line's units, so the stock cap from
                                // txtAlmacenStock above is replaced by this figure.
                                if (_lModUnicaja) {
                                    if (Convert.ToDecimal(ewgridDetalle[_nIndexColUnidades, i].Value) >= 0) {
                                        lnTraspasoMax = Math.Max(0, _CalcularMaxUdsTrasp(i));
                                    } else {
                                        lnTraspasoMax = Math.Min(0, _CalcularMaxUdsTrasp(i));
                                    }
                                    this.establecerReadOnlyFilaA(i, false);
                                    ewgridDetalle[_nIndexColUnidadesTraspaso, i].Value = lnTraspasoMax;
                                    _Revisar_TraspasodeUnidades(i);
                                } else {
                                    // Whole boxes only: a 25-unit maximum with 10 per box gives 2;
                                    // the cast expects the ratio cell to hold a decimal, as
                                    // calcularColumnasAuxiliaresCajas stores it.
                                    ewgridDetalle[_nIndexColCajasTraspaso, i].Value = Decimal.Truncate(lnTraspasoMax / (decimal)ewgridDetalle[_nIndexColRatioCajas, i].Value);
                                }
                            } else {
                                // The same value goes into the transfer and maximum columns, so
                                // the editable amount starts at its ceiling.
                                ewgridDetalle[_nIndexColUnidadesTraspaso, i].Value = ewgridDetalle[_nIndexColMaximoUnidades, i].Value = lnTraspasoMax;
                            }
                            // The row is selected only when a non-zero transfer resulted.
                            this.establecerSeleccionDeLaFila(i, Convert.ToDecimal(ewgridDetalle[_nIndexColUnidadesTraspaso, i].Value) != 0);

                            // Serial lines get automatic extension handling only while chkUnidades
                            // is shown; the selected flag passed on follows the transfer amount.
                            if (_EsUnaSerie(ewgridDetalle.Rows[i].DataBoundItem as IDocumentLinea) && chkUnidades.Visible) {
                                _ExtensionesTraspasoAutomatico(i, ref lnTraspasoMax, Convert.ToDecimal(ewgridDetalle[_nIndexColUnidadesTraspaso, i].Value) != 0);
                            }

                            _MarcarLineasDetalle(i, Convert.ToDecimal(ewgridDetalle[_nIndexColUnidadesTraspaso, i].Value) != 0);
                            _ActualizarImporteLinea(i);

                        } else {
                            // habria que poner soloLectura la celda s-27837
                            ewgridDetalle[_nIndexColUnidadesTraspaso, i].ReadOnly = true;
                            ewgridDetalle[_nIndexColCajasTraspaso, i].ReadOnly = true;
                            ewgridDetalle[_nIndexColSeleccionada, i].ReadOnly = true;
                            // A zero is passed by reference so series handling is still told that
                            // the row transfers nothing.
                            Decimal lnZero = 0;
                            if (_EsUnaSerie(ewgridDetalle.Rows[i].DataBoundItem as IDocumentLinea)) {
                                _ExtensionesTraspasoAutomatico(i, ref lnZero, false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the largest transfer for a row in its work unit, defaulting to the current row
        /// and to the unit stored in the row unless tcUnidadTrabajo overrides it.
        /// </summary>
        private decimal _CalcularMaxTraspaso(int tIndexFila = -1, string tcUnidadTrabajo = "") {
            decimal lnTraspasoMax = 0;
            if (tIndexFila == -1) tIndexFila = ewgridDetalle.CurrentRow.Index;
#pragma warning disable IDE1006 // Convenciones de nomenclatura
            string lcUnidadesTrabajo = Convert.ToString(ewgridDetalle[_nIndexColUnidadTrabajo, tIndexFila].Value);
#pragma warning restore IDE1006 // Convenciones de nomenclatura
            if (!string.IsNullOrWhiteSpace(tcUnidadTrabajo)) {
                lcUnidadesTrabajo = tcUnidadTrabajo;
            }
            // Any work unit other than these three leaves the maximum at 0 before the extension
            // hook.
            switch (lcUnidadesTrabajo) {
                case "unidades":
                case "peso":
#pragma warning disable IDE1006 // Convenciones de nomenclatura
                    brinoria.objetos.ewgrid ewgrid = this.ewgridDetalle;
#pragma warning restore IDE1006 // Convenciones de nomenclatura
                    // For weight the sign is taken from the weight column, but the amount still
                    // comes from the units calculation.
                    int num = (lcUnidadesTrabajo == UnidadesTrabajo.peso.ToString() ? this._nIndexColPeso : this._nIndexColUnidades);
                    // The result is clamped to the line's sign: a positive line never yields a
                    // negative maximum and a negative line never a positive one.
                    if (Convert.ToDecimal(ewgrid[num, tIndexFila].Value) >= 0m) {
                        lnTraspasoMax = Math.Max(0m, this._CalcularMaxUdsTrasp(tIndexFila));
                    } else {
                        lnTraspasoMax = Math.Min(0m, this._CalcularMaxUdsTrasp(tIndexFila));
                    }
                    break;
                // Box maximum, clamped to the sign of the box count.
                case "cajas":
                    if (Convert.ToDecimal(ewgridDetalle[_nIndexColCajas, tIndexFila].Value) >= 0) {
                        lnTraspasoMax = Math.Max(0, _CalcularMaxCajasTrasp(tIndexFila));
                    } else {
                        lnTraspasoMax = Math.Min(0, _CalcularMaxCajasTrasp(tIndexFila));
                    }
                    // When no whole box can go, the row is switched to units in the grid and its
                    // maximum is recomputed in units; callers then see "unidades" in that row.
                    if (lnTraspasoMax == 0m) {
                        ewgridDetalle[_nIndexColUnidadTrabajo, tIndexFila].Value = UnidadesTrabajo.unidades.ToString();
                        if (Convert.ToDecimal(ewgridDetalle[_nIndexColUnidades, tIndexFila].Value) >= 0) {
                            lnTraspasoMax = Math.Max(0, _CalcularMaxUdsTrasp(tIndexFila));
                        } else {
                            lnTraspasoMax = Math.Min(0, _CalcularMaxUdsTrasp(tIndexFila));
                        }
                    }
                    break;
            }
            // The extension hook may still change the final figure through the ref argument.
            _ExtensionesTraspasoMaximo(tIndexFila, ref lnTraspasoMax);

            return lnTraspasoMax;
        }

        /// <summary>
        /// Reads the current row's units to transfer and lets _ExtensionesTraspaso adjust them;
        /// assembly lines are returned unchanged.
        /// </summary>
        private decimal _ObtenerUnidadesTraspaso(decimal tnMaximo, bool tlAuto = true) {

#pragma warning disable IDE1006 // Convenciones de nomenclatura
            decimal lnUnidadesTraspaso = Convert.ToDecimal(ewgridDetalle.CurrentRow.Cells[_nIndexColUnidadesTraspaso].Value);
#pragma warning restore IDE1006 // Convenciones de nomenclatura

            if (_EsLineaMontaje(ewgridDetalle.CurrentRow.Index, false)) return lnUnidadesTraspaso;

            // With a zero maximum in automatic mode the value is returned as read, without
            // extension handling.
            if (tnMaximo != 0.0M || !tlAuto) {
                _ExtensionesTraspaso(ref lnUnidadesTraspaso, tlAuto);
                // Only a changed value is written back, and the write sits between
                // _DesasignarEventoCellClick and _ReasignarEventoCellClick.
                if (lnUnidadesTraspaso != Convert.ToDecimal(ewgridDetalle.CurrentRow.Cells[_nIndexColUnidadesTraspaso].Value)) {
                    this._DesasignarEventoCellClick();
                    ewgridDetalle.CurrentRow.Cells[_nIndexColUnidadesTraspaso].Value = lnUnidadesTraspaso;
                    this._ReasignarEventoCellClick();
                }
            }

            return lnUnidadesTraspaso;

        }

        /// <summary>
        /// Box counterpart of _ObtenerUnidadesTraspaso: returns the current row's boxes to
        /// transfer, after syncing the units column.
        /// </summary>
        private decimal _ObtenerCajasTraspaso(decimal tnMaximo, bool tlAuto = true) {

            decimal lnCajasTraspaso = Convert.ToDecimal(ewgridDetalle.CurrentRow.Cells[_nIndexColCajasTraspaso].Value);

            if (_EsLineaMontaje(ewgridDetalle.CurrentRow.Index, false)) return lnCajasTraspaso;

            if (tnMaximo != 0.0M || !tlAuto) {
                // Units are derived from boxes and written to the units column before the
                // extension hook sees them.
                decimal lnUnidadesTraspaso = _Calcular_Unidades(ewgridDetalle.CurrentCell.RowIndex);
                decimal lnUnidTrasp = lnUnidadesTraspaso;
                ewgridDetalle[_nIndexColUnidadesTraspaso, ewgridDetalle.CurrentCell.RowIndex].Value = lnUnidTrasp;

                _ExtensionesTraspaso(ref lnUnidTrasp, tlAuto);
                // If the hook changes the units, boxes are reset to 0 and the adjusted units
                // written, so the row then carries its amount in units only and 0 is returned.
                if (lnUnidTrasp != lnUnidadesTraspaso) {
                    this._DesasignarEventoCellClick();
                    lnCajasTraspaso = 0;
#pragma warning disable IDE1006 // Convenciones de nomenclatura
                    ewgridDetalle.CurrentRow.Cells[_nIndexColCajasTraspaso].Value = lnCajasTraspaso;
#pragma warning restore IDE1006 // Convenciones de nomenclatura
                    ewgridDetalle.CurrentRow.Cells[_nIndexColUnidadesTraspaso].Value = lnUnidTrasp;
                    this._ReasignarEventoCellClick();
                }
            }

            return lnCajasTraspaso;
        }
        /// <summary>
        /// Makes the served value consistent with the ordered units before pending amounts are
        /// computed from them.
        /// </summary>
        private void ValidacionUnidadesPendientes(int tIndexFila) {
            decimal lnUnidades = 0;
            decimal lnServidas = 0;

            lnUnidades = Convert.ToDecimal(ewgridDetalle[_nIndexColUnidades, tIndexFila].Value);
            lnServidas = Convert.ToDecimal(ewgridDetalle[_nIndexColServidas, tIndexFila].Value);
            bool lnUnidadesIsnegativo = lnUnidades < 0;
            bool lnServidasIsnegativo = lnServidas < 0;

            // A served value with the opposite sign is reset to 0, for example 10 units with -3
            // served becomes 0 served.
            if (!lnUnidadesIsnegativo.Equals(lnServidasIsnegativo)) {
                lnServidas = 0;
                ewgridDetalle[_nIndexColServidas, tIndexFila].Value = lnServidas;
            }

            // Served is capped to the ordered amount, for example -5 units with -8 served becomes
            // -5.
            if (Math.Abs(lnServidas) > Math.Abs(lnUnidades)) {
                lnServidas = lnUnidades;
                ewgridDetalle[_nIndexColServidas, tIndexFila].Value = lnServidas;
            }
        }

        /// <summary>
        /// Returns ordered minus served units for a row, capped by stock in txtAlmacen1's warehouse
        /// when stock control applies.
        /// </summary>
        private decimal _CalcularMaxUdsTrasp(int tIndexFila = -1) {
            decimal lnUnidadesPteServir = 0;
            decimal lnUnidadesServidas = 0;
            if (tIndexFila == -1) tIndexFila = ewgridDetalle.CurrentRow.Index;

            // Runs first so the served column is already corrected when it is read below.
            ValidacionUnidadesPendientes(tIndexFila);

            decimal lnUnidadesTotales = Convert.ToDecimal(ewgridDetalle[_nIndexColUnidades, tIndexFila].Value);
            lnUnidadesServidas = Convert.ToDecimal(ewgridDetalle[_nIndexColServidas, tIndexFila].Value);

            lnUnidadesPteServir = lnUnidadesTotales - lnUnidadesServidas;

            // Sales deposits and assembly lines return the pending amount with no stock check.
            if (_TipoDocOrigen == eTipoDocumento.DepositoVenta || _EsLineaMontaje(tIndexFila, false)) return lnUnidadesPteServir;

            if (_Tengo_Controlar_Stock(tIndexFila)) {
               
                if (txtAlmacen1._Codigo == null) txtAlmacen1._Codigo = "";
                string lcArticulo = ewgridDetalle[_nIndexColArticulo, tIndexFila].Value.ToString().Trim();
                string lcTalla = ewgridDetalle[_nIndexColTalla, tIndexFila].Value.ToString().Trim();
                string lcColor = ewgridDetalle[_nIndexColColor, tIndexFila].Value.ToString().Trim();
                StockArt loStock_Art = Consultar_Stock_Articulo(lcArticulo, lcTalla, lcColor, tIndexFila, txtAlmacen1._Codigo);
                // Only lowers the figure: 10 ordered, 4 served and 3 in stock gives 3, while a
                // pending amount of -5 stays -5.
                if (loStock_Art._Total_Existencias < lnUnidadesPteServir) {
                    lnUnidadesPteServir = loStock_Art._Total_Existencias;
                }
            }

            return lnUnidadesPteServir;
        }

        /// <summary>
        /// Copies the row's stock calculation type from _oTraspaso onto the StockArt before its
        /// stock is loaded.
        /// </summary>
        private void Comprobar_tipo_calculo_stocks(int tnIndexFila, ref StockArt toStockArt) {
            toStockArt._TipoCalculo = _oTraspaso[tnIndexFila]._GetTipoCalculoStock();
        }
        /// <summary>
        /// Returns ordered minus served boxes for a row, reduced to the whole boxes that stock can
        /// fill when stock control applies.
        /// </summary>
        private decimal _CalcularMaxCajasTrasp(int tIndexFila = -1) {

            decimal lnCajasServidas = 0;
            decimal lnTraspasoMax = 0;
            if (tIndexFila == -1) tIndexFila = ewgridDetalle.CurrentRow.Index;
            decimal lnCajasTotales = Convert.ToDecimal(ewgridDetalle[_nIndexColCajas, tIndexFila].Value);

            lnCajasServidas = Convert.ToDecimal(ewgridDetalle[_nIndexColCajasServidas, tIndexFila].Value);

            lnTraspasoMax = lnCajasTotales - lnCajasServidas;

            // Sales deposits skip the stock check, as in the units version.
            if (_TipoDocOrigen == eTipoDocumento.DepositoVenta) return lnTraspasoMax;

            if (_Tengo_Controlar_Stock(tIndexFila)) {

                // Pending boxes are turned into units so they can be compared with stock.
                decimal lnPteStockUnidades = lnTraspasoMax * Convert.ToDecimal(ewgridDetalle[_nIndexColRatioCajas, tIndexFila].Value);

                if (txtAlmacen1._Codigo == null) txtAlmacen1._Codigo = "";
#pragma warning disable IDE1006 // Convenciones de nomenclatura
                // A new StockArt is built here instead of using loDicStocArt, so units taken from
                // the cache by controlStock_reservar do not lower this figure.
                StockArt loStock_Art = new StockArt(DateTime.Today, txtAlmacen1._Codigo, ewgridDetalle[_nIndexColArticulo, tIndexFila].Value.ToString().Trim(), ewgridDetalle[_nIndexColTalla, tIndexFila].Value.ToString().Trim(), ewgridDetalle[_nIndexColColor, tIndexFila].Value.ToString().Trim());
#pragma warning restore IDE1006 // Convenciones de nomenclatura
                Comprobar_tipo_calculo_stocks(tIndexFila, ref loStock_Art);
                loStock_Art._GetStock();

                // Example: 5 boxes pending at 12 per box is 60 units; with 30 in stock the cap is
                // 30, and 30 / 12 truncates to 2 boxes.
                if (loStock_Art._Total_Existencias < lnPteStockUnidades) lnPteStockUnidades = loStock_Art._Total_Existencias;
                // With no stock left it returns at once, before dividing by the ratio.
                if (lnPteStockUnidades == 0) return 0;

                decimal lnNumeroCajas = Decimal.Truncate(lnPteStockUnidades / Convert.ToDecimal(ewgridDetalle[_nIndexColRatioCajas, tIndexFila].Value));
                // If stock covers less than one box, the result is 0. The caller then falls back
                // to units.
                lnTraspasoMax = lnNumeroCajas;
            }

            return lnTraspasoMax;
        }

        /// <summary>
        /// Stock limits apply only when the target is a stock-controlled sales document, selling
        /// without stock is not allowed, and the row itself has stock control.
        /// </summary>
        private bool _Tengo_Controlar_Stock(int tnIndexFila) {
            return this.elDocumentoDestinoEsDeVentaConControlDeStock() && this.NoSePermiteVenderSiNoHayStock() && this._TieneControlStock(tnIndexFila);
        }

        /// <summary>
        /// Marks or unmarks a row for transfer, filling or clearing its amounts, reserving or
        /// restoring stock, and returns false when a mark is refused.
        /// </summary>
        private bool _Marcar_Fila(int tnIndexFila, bool tlMarcado) {
            bool llMarcadoOk = false;
            bool llSoloCompra = true;
            _MarcarLineasDetalle(tnIndexFila, tlMarcado);

            if (tlMarcado) {
                decimal lnTraspasoMax;
                decimal lnTraspasoOriginal;

                // lnTraspasoOriginal keeps the first maximum so a later zeroing can be told apart
                // from "nothing available".
                lnTraspasoMax = _CalcularMaxTraspaso(tnIndexFila);
                lnTraspasoOriginal = lnTraspasoMax;

                if (lnTraspasoMax != 0.0M) {
#pragma warning disable IDE1006 // Convenciones de nomenclatura
                    // In box mode the boxes are written first and the units derived from them; a
                    // zero from the extension hook zeroes the maximum.
                    if (Convert.ToString(ewgridDetalle[_nIndexColUnidadTrabajo, tnIndexFila].Value) == "cajas") {
#pragma warning restore IDE1006 // Convenciones de nomenclatura
                        ewgridDetalle[_nIndexColCajasTraspaso, tnIndexFila].Value = lnTraspasoMax;
                        decimal lnUnidadesTraspaso = _Calcular_Unidades(tnIndexFila);
                        ewgridDetalle[_nIndexColUnidadesTraspaso, tnIndexFila].Value = lnUnidadesTraspaso;
                        _ExtensionesTraspasoAutomatico(tnIndexFila, ref lnUnidadesTraspaso, tlMarcado);
                        if (lnUnidadesTraspaso == 0) {
                            lnTraspasoMax = lnUnidadesTraspaso;
                        }
                    } else {
                        ewgridDetalle[_nIndexColUnidadesTraspaso, tnIndexFila].Value = lnTraspasoMax;
                        _ExtensionesTraspasoAutomatico(tnIndexFila, ref lnTraspasoMax, tlMarcado);
                    }

                    // A zeroed maximum clears both amount columns; for conversion to sale the
                    // original is zeroed too, so the "no stock" message can show.
                    if (lnTraspasoMax == 0.0M) {
                        ewgridDetalle[_nIndexColCajasTraspaso, tnIndexFila].Value = lnTraspasoMax;
                        ewgridDetalle[_nIndexColUnidadesTraspaso, tnIndexFila].Value = lnTraspasoMax;
                        if (_lConvertirEnVenta) {
                            lnTraspasoOriginal = lnTraspasoMax;
                        }
                    }
                }

                // The mark is accepted for a non-zero maximum on an allowed article type, and
                // always for non-article rows and assembly detail lines.
                if ((Math.Abs(lnTraspasoMax) > 0 && ValidarTipoArticulo(tnIndexFila, ref llSoloCompra))
                        || (!_EsArticulo(tnIndexFila) || _oTraspaso[tnIndexFila]._EsUnLineaDeDetalleDeUnMontaje())) {
                    this.establecerReadOnlyFilaA(tnIndexFila, false);
#pragma warning disable IDE0059 // Un valor asignado nunca se lee
                    this.establecerSeleccionDeLaFila(tnIndexFila, true);
#pragma warning restore IDE0059 // Un valor asignado nunca se lee
                    _ActualizarImporteLinea(tnIndexFila);

                    _ActualizarLineasDetalle(tnIndexFila, lnTraspasoMax);

                    // After the amounts are set the row is locked again when converting to sale.
                    this.establecerReadOnlyFilaA(tnIndexFila, _lConvertirEnVenta);
                    // Reserves the row's units in the shared cache so later rows of the same
                    // article see less stock.
                    if (_Tengo_Controlar_Stock(tnIndexFila)) {
                        this.controlStock_reservar(tnIndexFila);
                    }
                    llMarcadoOk = true;
                } else {
                    // On refusal the row is locked, its detail lines unmarked, and a message names
                    // the reason; ValidarTipoArticulo clears llSoloCompra for "solo compra"
                    // articles.
                    this.establecerReadOnlyFilaA(tnIndexFila, true);
                    llMarcadoOk = false;
                    _MarcarLineasDetalle(tnIndexFila, false);

                    if (!llSoloCompra)
                        this.mostrarMensajeExclamativo("No se puede realizar el traspaso de albarán de compra a albarán de venta de un artículo de tipo 'solo compra'");
                    else if (lnTraspasoMax == 0 && lnTraspasoOriginal == 0)
                        this.mostrarMensajeExclamativo("No hay stock disponible para traspasar.");

                    // A row that had a non-zero maximum before zeroing is unlocked again so the
                    // amount can be typed in.
                    if (lnTraspasoOriginal != 0)
                        this.establecerReadOnlyFilaA(tnIndexFila, false);
                }
            } else {
                // Unmarking passes zero through the extension hook first.
                Decimal lnZero = 0;
                _ExtensionesTraspasoAutomatico(tnIndexFila, ref lnZero, tlMarcado);
                // Stock is restored before the cells are zeroed, because controlStock_restablecer
                // adds back the amount still held in the units column.
                if (_Tengo_Controlar_Stock(tnIndexFila)) {
                    this.controlStock_restablecer(tnIndexFila, lnZero);
                }
                this.establecerReadOnlyFilaA(tnIndexFila, false);
                // The amount cells are cleared with the cell-click handler detached and reattached
                // only after the line totals are updated.
                this._DesasignarEventoCellClick();
                ewgridDetalle[_nIndexColCajasTraspaso, tnIndexFila].Value = lnZero;
                ewgridDetalle[_nIndexColUnidadesTraspaso, tnIndexFila].Value = lnZero;
                ActualizarColumnasControl(tnIndexFila);
                this.establecerSeleccionDeLaFila(tnIndexFila, false);
                _ActualizarImporteLinea(tnIndexFila);
                _ActualizarLineasDetalle(tnIndexFila, lnZero);
                this._ReasignarEventoCellClick();
                // When converting to sale an unmarked row's amount cells stay locked.
                if (_lConvertirEnVenta) {
                    ewgridDetalle[_nIndexColCajasTraspaso, tnIndexFila].ReadOnly = true;
                    ewgridDetalle[_nIndexColUnidadesTraspaso, tnIndexFila].ReadOnly = true;
                }
                llMarcadoOk = true;
            }

            return llMarcadoOk;
        }

        /// <summary>
        /// Subtracts the row's units to transfer from the cached StockArt for its article, size and
        /// colour.
        /// </summary>
        private void controlStock_reservar(int tnIndexFila) {
            if (txtAlmacen1._Codigo == null) txtAlmacen1._Codigo = "";
            string lcArticulo = ewgridDetalle[_nIndexColArticulo, tnIndexFila].Value.ToString().Trim();
            string lcTalla = ewgridDetalle[_nIndexColTalla, tnIndexFila].Value.ToString().Trim();
            string lcColor = ewgridDetalle[_nIndexColColor, tnIndexFila].Value.ToString().Trim();
            StockArt loStock_Art = Consultar_Stock_Articulo(lcArticulo, lcTalla, lcColor, tnIndexFila, txtAlmacen1._Codigo);

            decimal lnCantidadTraspasar = 0;
            if (ewgridDetalle[_nIndexColUnidadesTraspaso, tnIndexFila].Value != null) {
                // The cast expects the cell to hold a decimal; a null cell subtracts nothing.
                lnCantidadTraspasar = (decimal)ewgridDetalle[_nIndexColUnidadesTraspaso, tnIndexFila].Value;
            }
            // Only the cached in-memory figure changes; later reads through loDicStocArt see the
            // reduced stock.
            loStock_Art._Total_Existencias -= lnCantidadTraspasar;
        }

        /// <summary>
        /// Adds a row's units to transfer back to its cached StockArt, undoing
        /// controlStock_reservar; lnZero is used when the cell is null.
        /// </summary>
        private void controlStock_restablecer(int tnIndexFila, decimal lnZero) {
            if (txtAlmacenStock._Codigo == null) txtAlmacenStock._Codigo = "";
#pragma warning disable IDE1006 // Convenciones de nomenclatura
            string lcArticulo = ewgridDetalle[_nIndexColArticulo, tnIndexFila].Value.ToString().Trim();
#pragma warning restore IDE1006 // Convenciones de nomenclatura
            string lcTalla = ewgridDetalle[_nIndexColTalla, tnIndexFila].Value.ToString().Trim();
            string lcColor = ewgridDetalle[_nIndexColColor, tnIndexFila].Value.ToString().Trim();
            string lcClave = lcArticulo + lcTalla + lcColor;
            // Nothing is restored when the article has no cache entry, for example after
            // _TraspasoPorAlmacen has cleared the cache.
            if (loDicStocArt.ContainsKey(lcClave)) {
                StockArt loStock_Art = (StockArt)loDicStocArt[lcClave];
                decimal lnCantidadTraspasar = lnZero;
                if (ewgridDetalle[_nIndexColUnidadesTraspaso, tnIndexFila].Value != null) {
                    lnCantidadTraspasar = (decimal)ewgridDetalle[_nIndexColUnidadesTraspaso, tnIndexFila].Value;
                }

                // The key has no warehouse, as in Consultar_Stock_Articulo, so the amount goes
                // back to the same entry it was taken from.
                loStock_Art._Total_Existencias += lnCantidadTraspasar;
            }
        }
    }
}
