/*
 * Builds the profit-and-loss listing table in one pass. Options are copied into fields first, and
 * _PreValidarConsulta must succeed before _CrearDataTable and the balance queries run. Period
 * rows, plus accumulated rows when requested, are merged per selected account level into
 * dtBalancePerdidasYGanancias. Pending purchase and sale note amounts and existencias differences
 * are then folded into the matching rows and into running totals. Negative balances are moved to
 * the opposite side, the table is sorted, and a result row and a grand-total row are appended.
 * Secondary analytic rows may be injected, and zero debit/credit cells are blanked before the
 * table is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using brinoria.db;

namespace brinoria.contabilidad
{
    public partial class BalanceDePerdidasYGanancias : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Returns the dtBalancePerdidasYGanancias field itself, so the caller gets the same
        /// instance this method fills. When _PreValidarConsulta rejects the query, _CrearDataTable
        /// is not called and the table is not recreated; only the secondary-row step and the
        /// zero-blanking step at the end touch it in that case.
        /// </summary>
        public override DataTable _DataTable()
        {
            // These four locals receive the pending purchase and pending sale account codes and
            // names by ref from _PreValidarConsulta. The two code locals share their names with
            // class members, which later code reaches through this., so the local and member
            // values are separate and should not be swapped when editing those blocks.
            string cuentaComprasPendientesDeFacturar = string.Empty;
            string nombreCuentaComprasPendientesDeFacturar = string.Empty;
            string cuentaVentasPendientesDeFacturar = string.Empty;
            string nombreCuentaVentasPendientesDeFacturar = string.Empty;

            // Every later block branches on the fields set here (_incluiracumulado, existencias,
            // albaranesDeCompra, albaranesDeVenta, _incluirSecundarias), so they must be assigned
            // before anything else runs. The second argument of each _Opcion_* call is the default
            // passed along with the option key.
            _incluiracumulado = _Opcion_Logico("lIncluiracumulado", false);
            // The stored integer is cast straight to eMovimentoAcumu with no range check, so any
            // number becomes an enum value even if no named member has it.
            MovimientoAcumu = (eMovimentoAcumu)_Opcion_Entero("nMovimientosMovimi", 0);
            _incluirAsientoApertura = _Opcion_Logico("lIncluirasientodeap", false);
            _incluirAsientoCierre = _Opcion_Logico("lIncluirasientodeci", false);
            existencias = _Opcion_Logico("lExistencias", false);
            albaranesDeCompra = _Opcion_Logico("lAlbaranesdecomprap", false);
            albaranesDeVenta = _Opcion_Logico("lAlbaranesFacturasd", false);
            mostrarMeses = _Opcion_Logico("lMostrarmeses", false);
            _incluirSecundarias = _Opcion_Logico("lIncluirdetalleanal", false);

            // Cast the same way, without validation. ordenadoPlanAnalitico is compared with
            // TipoOrden.Plan_analitico in the secondary-row step to decide whether lower-level
            // secondary queries are merged in.
            ordenadoPlanAnalitico = (TipoOrden)_Opcion_Entero("nCuentacontablePla", 0);
            // An empty or absent filter string maps to agrupacion value 1. Otherwise the text is
            // parsed with Convert.ToInt32, which throws FormatException on non-numeric text, so
            // the option must hold a plain integer; for example "2" gives (TipoAgrupacion)2.
            agrupacionAnalitica = (TipoAgrupacion)(string.IsNullOrEmpty(_Opcion_String("ctxtFiltroAgrupacion", "")) ? 1 : Convert.ToInt32(_Opcion_String("ctxtFiltroAgrupacion", "")));

            #region Obtener Niveles de cuenta (seleccionados)
            // puesto que es posible devolver tanto un array de cadenas como array de enteros
            // (depende si se ha seleccionado elementos en el objeto o no)
            // se controla ambos posibles tipos de datos devueltos
            if (_Opciones.ContainsKey("ewchklistListaselecc"))
            {
                // The selection arrives either as a comma-separated string or as a List<int>, and
                // both branches map each 0-based index to a 1-based level. For "0,2" the list
                // becomes [1, 3]. nivelSeleccionado is overwritten on every pass and ends as the
                // level of the last index, so the deepest level is chosen only when the deepest
                // index is listed last.
                if ((_Opciones["ewchklistListaseleccindices"].GetType() == typeof(string)))
                {
                    // Each piece goes through Convert.ToInt32, so a blank piece, such as one left
                    // by a trailing comma, throws FormatException.
                    List<string> listaIndicesSeleccionados = Convert.ToString(_Opciones["ewchklistListaseleccindices"]).Split(',').ToList<string>();
                    // Cleared first so that levels left over from an earlier run on this instance
                    // are not mixed into this selection.
                    lisNivelesSeleccionados.Clear();
                    foreach (string indexSeleccionado in listaIndicesSeleccionados)
                    {
                        lisNivelesSeleccionados.Add((Convert.ToInt32(indexSeleccionado) + 1));
                        nivelSeleccionado = (Convert.ToInt32(indexSeleccionado) + 1);
                    }
                }
                else
                {
                    // Any stored type other than string or List<int> makes this cast throw
                    // InvalidCastException. The +1 mapping and the last-entry rule for
                    // nivelSeleccionado are the same as in the string branch.
                    List<int> listaIndicesSeleccionados = (List<int>)_Opciones["ewchklistListaseleccindices"];
                    lisNivelesSeleccionados.Clear();
                    foreach (int indexSeleccionado in listaIndicesSeleccionados)
                    {
                        lisNivelesSeleccionados.Add((Convert.ToInt32(indexSeleccionado) + 1));
                        nivelSeleccionado = (Convert.ToInt32(indexSeleccionado) + 1);
                    }
                }
            }
            else
            {
                // si no están establecidos 'ewchklistListaselecc' y 'ewchklistListaseleccindices'
                // entonces se establece el nivel al máximo de cuentas
                lisNivelesSeleccionados.Add(3);
                // With no selection stored, level 3 and the full numDigitosCuenta level are both
                // added. The list then has at least two entries, so subtotalesPorGrupo becomes
                // true and the detail level is the full account length.
                lisNivelesSeleccionados.Add(numDigitosCuenta);
                nivelSeleccionado = numDigitosCuenta;
            }
            #endregion

            // Extra group rows are built only when more than one level is selected. With [1, 3]
            // every later subtotal loop emits rows for level 1; with a single level all those
            // loops are skipped.
            subtotalesPorGrupo = (lisNivelesSeleccionados.Count > 1 ? true : false);

            // The deepest level value is used directly as the working digit count, while lower
            // levels go through _GetNumDigitosDeTrabajo. This number fixes the code length that
            // marks a row as detail (bold false) and that is counted in the running totals.
            numDigitosDeTrabajo = nivelSeleccionado;

            // _PreValidarConsulta decides whether the main table is built at all and fills the
            // four pending-account locals by ref. When it returns false, everything up to the
            // secondary-row step is skipped.
            if (_PreValidarConsulta(albaranesDeCompra, albaranesDeVenta, nivelSeleccionado, ref cuentaComprasPendientesDeFacturar,
                ref nombreCuentaComprasPendientesDeFacturar, ref cuentaVentasPendientesDeFacturar, ref nombreCuentaVentasPendientesDeFacturar))
            {
                string fechaInicial                           = string.Empty;
                string fechaFinal                             = string.Empty;
                string wsql = string.Empty;

                // Default dates come from the global variables wd_periodoini and wd_periodofin.
                // They go through Convert.ToDateTime, which throws if a value is not a date, and
                // are then rendered with _CustomFormatDate.
                fechaInicial = Convert.ToDateTime(global.EW_GLOBAL._GetVariable("wd_periodoini")).ToString(global.EW_GLOBAL._CustomFormatDate);
                fechaFinal = Convert.ToDateTime(global.EW_GLOBAL._GetVariable("wd_periodofin")).ToString(global.EW_GLOBAL._CustomFormatDate);

                // Every Rows.Add below passes values by position, so their order must follow this
                // table's layout: cuenta, nombre, debe, haber, saldodeudor, saldoacreedor, then
                // debetotal, habertotal, saldodeudortotal and saldoacreedortotal when accumulation
                // is on, then bold and the twelve month columns. That gives 23 values with
                // accumulation and 19 without.
                _CrearDataTable();

                object fechaUnico = null;
                // A FechaUnico filter sets both ends to the same value. Filter values are taken
                // with Convert.ToString, so unlike the defaults they are not reformatted with
                // _CustomFormatDate and reach the queries as supplied.
                _Filtros.TryGetValue("FechaUnico", out fechaUnico);
                if (fechaUnico != null)
                {
                    fechaInicial = Convert.ToString(fechaUnico);
                    fechaFinal = Convert.ToString(fechaUnico);
                }
                else
                {
                    // Without FechaUnico, FechaDesde and FechaHasta each replace only their own
                    // end, so supplying just one keeps the global period value for the other.
                    _Filtros.TryGetValue("FechaDesde", out fechaUnico);
                    if (fechaUnico != null)
                        fechaInicial = Convert.ToString(fechaUnico);

                    fechaUnico = null;
                    _Filtros.TryGetValue("FechaHasta", out fechaUnico);
                    if (fechaUnico != null)
                        fechaFinal = Convert.ToString(fechaUnico);
                }

                BuildFilterExpression();

                // Only the first character of each configured bound is used. With bounds starting
                // "6" and "7" and 8 working digits, the range is "60000000" to "79999999", which
                // covers every code of that length in both first-digit groups.
                string cuentaInicial = this.cuentaInicialBalance.Substring(0, 1).PadRight(numDigitosDeTrabajo, '0');    // digitos de cuenta inicial
                string cuentaFinal = this.cuentaFinalBalance.Substring(0, 1).PadRight(numDigitosDeTrabajo, '9');          // digitos de cuenta final

                // obtener nombre y valor cuenta variación de existencias
                nombreCuentaVariacionExistencias = _GetNombreCuentaVariacionExistencias();
                cuentaVariacionExistencias = global.EW_GLOBAL._GetVariable("wc_varia").ToString();
                // The wc_varia code is cut to its first numDigitosDeTrabajo characters; for
                // example, a working length of 4 keeps the first 4 characters. Substring throws
                // ArgumentOutOfRangeException if the stored code is shorter than that.
                cuentaVariacionExistencias = cuentaVariacionExistencias.ToString().Substring(0, numDigitosDeTrabajo);

                // obtener nombre y valor cuenta pérdidas y ganancias
                cuentaPerdidasYGanancias = global.EW_GLOBAL._GetVariable("wc_perdi").ToString();
                // Unlike the variation account, this code is kept at its full stored length. It
                // becomes the cuenta of the result row that is appended after sorting.
                cuentaPerdidasYGanancias = cuentaPerdidasYGanancias.ToString();

                // dtExistencias starts as an empty table, and the other tables stay null unless
                // their option triggers the matching query. Every block that reads these tables
                // tests them for null, and the note tables for exactly one row, before use.
                DataTable dtExistenciasAcum = null,
                            dtResultados = null,
                            dtAcumulado = null,
                            dtAlbaranVentas = null,
                            dtAcumuladoAlbaraVentas = null,
                            dtAlbaranCompras = null,
                            dtAcumuladoAlbaraCompras = null,
                            dtExistencias = new DataTable();

                // Working copies for the subtotal loops. The loops overwrite these per level, so
                // cuentaInicial, cuentaFinal and the pending-account locals keep their
                // detail-level values for the detail queries and the exact row matching.
                string cuentalInicialTemp = cuentaInicial;
                string cuentalFinalTemp = cuentaFinal;
                int numDigitostemp = numDigitosDeTrabajo;

                string cuentaComprasPendientesDeFacturartemp = cuentaComprasPendientesDeFacturar;
                string nombreCuentaComprasPendientesDeFacturartemp = nombreCuentaComprasPendientesDeFacturar;
                string cuentaVentasPendientesDeFacturartemp = cuentaVentasPendientesDeFacturar;
                string nombreCuentaVentasPendientesDeFacturartemp = nombreCuentaVentasPendientesDeFacturar;

                if (this._incluiracumulado)
                {
                    // The accumulated query uses periodoInicial instead of fechaInicial as its
                    // start, with the same end date and true as the last argument. In the
                    // accumulated branch below, its rows decide which accounts appear.
                    dtAcumulado = this._GetBalancePyG(this.periodoInicial, fechaFinal, cuentaInicial, cuentaFinal, this.nivelSeleccionado, numDigitosDeTrabajo, true);
                    if (subtotalesPorGrupo)
                    {
                        // Walks down from the deepest level one step at a time and queries only
                        // selected levels. With levels [1, 3] and nivelSeleccionado 3, i=1 tests
                        // level 2, which is not selected and is skipped, and i=2 queries level 1.
                        for (int i = 1; i < numDigitosDeTrabajo; i++)
                        {
                            if (i >= 1 && i <= this.numDigitosCuenta && lisNivelesSeleccionados.Contains(nivelSeleccionado - i))
                            {
                                // Each lower level gets its own digit count from
                                // _GetNumDigitosDeTrabajo, and its range starts at the first
                                // character padded with zeros to that length.
                                numDigitostemp = _GetNumDigitosDeTrabajo(nivelSeleccionado - i);
                                cuentalInicialTemp = this.cuentaInicialBalance.Substring(0, 1).PadRight(numDigitostemp, '0');
                                cuentalFinalTemp = this.cuentaFinalBalance.Substring(0, 1).PadRight(this.numDigitosDeTrabajo, '9');

                                DataTable dtAux = null;

                                dtAux = this._GetBalancePyG(this.periodoInicial, fechaFinal, cuentalInicialTemp, cuentalFinalTemp, this.nivelSeleccionado - i, numDigitostemp, true);
                                // Merge appends the level rows; sorting the default view by cuenta
                                // and copying it with ToTable then gives a new table in code
                                // order. A shorter group code such as "6" sorts ahead of the
                                // longer codes it prefixes.
                                dtAcumulado.Merge(dtAux);
                                dtAcumulado.DefaultView.Sort = "cuenta ASC";
                                dtAcumulado = dtAcumulado.DefaultView.ToTable();
                            }
                        }
                    }
                }

                // Period figures for fechaInicial to fechaFinal use the same detail range, with
                // false as the last argument. These rows supply the debe, haber, balance and month
                // values.
                dtResultados = this._GetBalancePyG(fechaInicial, fechaFinal, cuentaInicial, cuentaFinal, this.nivelSeleccionado, numDigitosDeTrabajo, false);

                if (subtotalesPorGrupo)
                {
                    // Same level walk as for the accumulated table, so both tables hold rows for
                    // the same levels and can be paired by code below.
                    for (int i = 1; i < numDigitosDeTrabajo; i++)
                    {
                        if (i >= 1 && i <= this.numDigitosCuenta && lisNivelesSeleccionados.Contains(nivelSeleccionado - i))
                        {
                            numDigitostemp = _GetNumDigitosDeTrabajo(nivelSeleccionado - i);
                            cuentalInicialTemp = this.cuentaInicialBalance.Substring(0, 1).PadRight(numDigitostemp, '0');
                            cuentalFinalTemp = this.cuentaFinalBalance.Substring(0, 1).PadRight(this.numDigitosDeTrabajo, '9');

                            DataTable dtAux = null;

                            dtAux = this._GetBalancePyG(fechaInicial, fechaFinal, cuentalInicialTemp, cuentalFinalTemp, this.nivelSeleccionado - i, numDigitostemp, false);
                            dtResultados.Merge(dtAux);
                            dtResultados.DefaultView.Sort = "cuenta ASC";
                            dtResultados = dtResultados.DefaultView.ToTable();
                        }
                    }
                }

                // Each notes helper is called for the period and, with accumulation, again from
                // periodoInicial to fechaFinal. The blocks that apply them use a table only when
                // it has exactly one row.
                if (albaranesDeCompra)
                {
                    if (_incluiracumulado)
                        dtAcumuladoAlbaraCompras = _GetBalancePyGAlbaranesCompra(periodoInicial, fechaFinal);
                    dtAlbaranCompras = _GetBalancePyGAlbaranesCompra(fechaInicial, fechaFinal);                    
                }

                if (albaranesDeVenta)
                {
                    if (_incluiracumulado)
                        dtAcumuladoAlbaraVentas = _GetBalancePyGAlbaranesVenta(periodoInicial, fechaFinal);
                    dtAlbaranVentas = _GetBalancePyGAlbaranesVenta(fechaInicial, fechaFinal);
                }

                // Running totals for the closing rows. They start from the detail rows and are
                // then raised by the note amounts and the existencias differences, and adjusted by
                // the sign-moving loop. The result row and the grand-total row are computed from
                // them.
                decimal debe                                = 0, haber                                  = 0, saldoDeudor                            = 0, saldoAcreedor                          = 0;
                decimal debeAcum                            = 0, haberAcum                              = 0, saldoDeudorAcum                        = 0, saldoAcreedorAcum                      = 0;
                decimal enero                               = 0, febrero                                = 0, marzo                                  = 0, abril = 0;
                decimal mayo                                = 0, junio                                  = 0, julio                                  = 0, agosto = 0;
                decimal septiembre                          = 0, octubre                                = 0, noviembre                              = 0, diciembre = 0;

                // With accumulation, each row of dtAcumulado yields exactly one output row. It
                // takes period figures from the period row with the same trimmed code when exactly
                // one exists, and zeros for the period and month columns otherwise.
                if (this._incluiracumulado && dtAcumulado != null && dtAcumulado.Rows != null && dtAcumulado.Rows.Count > 0)
                {
                    foreach (DataRow drAcum in dtAcumulado.Rows)
                    {
                        // Only codes exactly numDigitosDeTrabajo long count toward the totals.
                        // Shorter codes come from the lower-level queries over the same range, so
                        // adding them as well would count the same movements a second time.
                        if (drAcum["cuenta"].ToString().Length == numDigitosDeTrabajo)
                        {
                            debeAcum += Convert.ToDecimal(drAcum["debetotal"]);
                            haberAcum += Convert.ToDecimal(drAcum["habertotal"]);
                            saldoDeudorAcum += Convert.ToDecimal(drAcum["saldodeudor"]);
                            saldoAcreedorAcum += Convert.ToDecimal(drAcum["saldoacreedor"]);
                        }

                        if (dtResultados != null && dtResultados.Rows != null)
                        {
                            // Both sides are compared trimmed, so trailing padding in either table
                            // does not block the match. A match count other than one goes to the
                            // zero-filled branch.
                            DataRow[] drResult = dtResultados.Select("trim(cuenta) = '" + drAcum["cuenta"].ToString().Trim() + "'");
                            if (drResult != null && drResult.Length == 1)
                            {
                                if (drResult[0]["cuenta"].ToString().Length == numDigitosDeTrabajo)
                                {
                                    // Period debit, credit, balances and all twelve months are
                                    // added only for detail-length codes, following the same rule
                                    // as the accumulated totals above.
                                    debe += Convert.ToDecimal(drResult[0]["debe"]);                                    
                                    haber += Convert.ToDecimal(drResult[0]["haber"]);
                                    saldoDeudor += Convert.ToDecimal(drResult[0]["saldodeudor"]);
                                    saldoAcreedor += Convert.ToDecimal(drResult[0]["saldoacreedor"]);

                                    enero += Convert.ToDecimal(drResult[0]["enero"]);
                                    febrero += Convert.ToDecimal(drResult[0]["febrero"]);
                                    marzo += Convert.ToDecimal(drResult[0]["marzo"]);
                                    abril += Convert.ToDecimal(drResult[0]["abril"]);
                                    mayo += Convert.ToDecimal(drResult[0]["mayo"]);
                                    junio += Convert.ToDecimal(drResult[0]["junio"]);
                                    julio += Convert.ToDecimal(drResult[0]["julio"]);
                                    agosto += Convert.ToDecimal(drResult[0]["agosto"]);
                                    septiembre += Convert.ToDecimal(drResult[0]["septiembre"]);
                                    octubre += Convert.ToDecimal(drResult[0]["octubre"]);
                                    noviembre += Convert.ToDecimal(drResult[0]["noviembre"]);
                                    diciembre += Convert.ToDecimal(drResult[0]["diciembre"]);
                                }
                                
                                // Period values fill the first block and the accumulated row's
                                // values fill the four total positions. bold is true for any code
                                // whose length differs from numDigitosDeTrabajo, which marks group
                                // rows; the sign-moving loop relies on this flag to keep group
                                // rows out of the totals.
                                dtBalancePerdidasYGanancias.Rows.Add(drResult[0]["cuenta"].ToString(), drResult[0]["nombre"].ToString(),
                                                            drResult[0]["debe"], drResult[0]["haber"], drResult[0]["saldodeudor"], drResult[0]["saldoacreedor"],
                                                            drAcum["debe"], drAcum["haber"], drAcum["saldodeudor"], drAcum["saldoacreedor"], (drResult[0]["cuenta"].ToString().Length == numDigitosDeTrabajo ? false : true),
                                                            drResult[0]["enero"],drResult[0]["febrero"],drResult[0]["marzo"],drResult[0]["abril"],
                                                            drResult[0]["mayo"], drResult[0]["junio"], drResult[0]["julio"], drResult[0]["agosto"],
                                                            drResult[0]["septiembre"], drResult[0]["octubre"], drResult[0]["noviembre"], drResult[0]["diciembre"]);
                            }
                            else
                                dtBalancePerdidasYGanancias.Rows.Add(drAcum["cuenta"].ToString(), drAcum["nombre"].ToString(),
                                                            decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, 
                                                            drAcum["debe"], drAcum["haber"], drAcum["saldodeudor"], drAcum["saldoacreedor"], (drAcum["cuenta"].ToString().Length == numDigitosDeTrabajo ? false : true),
                                                            decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero,
                                                            decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero);

                        }
                    }
                }                             
                else if (dtResultados != null && dtResultados.Rows != null && dtResultados.Rows.Count > 0)
                {
                    // The array is reused for every row. Rows.Add builds a new DataRow from the
                    // array's current values, so refilling it on the next pass leaves earlier rows
                    // unchanged. Its 19 slots match the layout without the four total columns.
                    object[] itemArraym = new object[19];

                    foreach (DataRow drRes in dtResultados.Rows)
                    {
                        // Same detail-length rule: group rows are added to the table but never to
                        // the totals.
                        if (drRes["cuenta"].ToString().Length == numDigitosDeTrabajo)
                        {
                            debe += Convert.ToDecimal(drRes["debe"]);
                            haber += Convert.ToDecimal(drRes["haber"]);
                            saldoDeudor += Convert.ToDecimal(drRes["saldodeudor"]);
                            saldoAcreedor += Convert.ToDecimal(drRes["saldoacreedor"]);

                            enero += Convert.ToDecimal(drRes["enero"]);
                            febrero += Convert.ToDecimal(drRes["febrero"]);
                            marzo += Convert.ToDecimal(drRes["marzo"]);
                            abril += Convert.ToDecimal(drRes["abril"]);
                            mayo += Convert.ToDecimal(drRes["mayo"]);
                            junio += Convert.ToDecimal(drRes["junio"]);
                            julio += Convert.ToDecimal(drRes["julio"]);
                            agosto += Convert.ToDecimal(drRes["agosto"]);
                            septiembre += Convert.ToDecimal(drRes["septiembre"]);
                            octubre += Convert.ToDecimal(drRes["octubre"]);
                            noviembre += Convert.ToDecimal(drRes["noviembre"]);
                            diciembre += Convert.ToDecimal(drRes["diciembre"]);
                        }

                        itemArraym[0] = drRes["cuenta"]; itemArraym[1] = drRes["nombre"]; itemArraym[2] = drRes["debe"];
                        itemArraym[3] = drRes["haber"]; itemArraym[4] = drRes["saldodeudor"]; itemArraym[5] = drRes["saldoacreedor"];
                        // Position 6 is bold: false for detail codes and true for the shorter
                        // group codes merged in from lower levels.
                        itemArraym[6] = (drRes["cuenta"].ToString().Length == numDigitosDeTrabajo ? false : true);
                        itemArraym[7] = drRes["enero"]; itemArraym[8] = drRes["febrero"]; itemArraym[9] = drRes["marzo"]; itemArraym[10] = drRes["abril"];
                        itemArraym[11] = drRes["mayo"]; itemArraym[12] = drRes["junio"]; itemArraym[13] = drRes["julio"]; itemArraym[14] = drRes["agosto"];
                        itemArraym[15] = drRes["septiembre"]; itemArraym[16] = drRes["octubre"]; itemArraym[17] = drRes["noviembre"]; itemArraym[18] = drRes["diciembre"];

                        dtBalancePerdidasYGanancias.Rows.Add(itemArraym);
                    }
                }
                
                // Accumulated purchase notes apply only when both note tables hold one row and at
                // least one of their debe amounts is non-zero. The period amount raises debe and
                // saldoDeudor, the accumulated amount raises debeAcum and saldoDeudorAcum, and the
                // period months raise the month totals.
                if (this._incluiracumulado && dtAcumuladoAlbaraCompras != null && dtAcumuladoAlbaraCompras.Rows != null && dtAcumuladoAlbaraCompras.Rows.Count == 1)
                {
                    if (dtAlbaranCompras != null && dtAlbaranCompras.Rows != null && dtAlbaranCompras.Rows.Count == 1 && (Convert.ToDecimal(dtAlbaranCompras.Rows[0]["debe"]) != decimal.Zero || Convert.ToDecimal(dtAcumuladoAlbaraCompras.Rows[0]["debe"]) != decimal.Zero))
                    {
                        debe += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["debe"]);                        
                        saldoDeudor += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["debe"]);
                        debeAcum += Convert.ToDecimal(dtAcumuladoAlbaraCompras.Rows[0]["debe"]);                        
                        saldoDeudorAcum += Convert.ToDecimal(dtAcumuladoAlbaraCompras.Rows[0]["debe"]);

                        enero += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["enero"]);
                        febrero += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["febrero"]);
                        marzo += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["marzo"]);
                        abril += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["abril"]);
                        mayo += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["mayo"]);
                        junio += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["junio"]);
                        julio += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["julio"]);
                        agosto += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["agosto"]);
                        septiembre += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["septiembre"]);
                        octubre += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["octubre"]);
                        noviembre += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["noviembre"]);
                        diciembre += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["diciembre"]);

                        // Matched on the exact, untrimmed pending-purchase code, unlike the
                        // trimmed subtotal lookups below. One match updates that row in place;
                        // otherwise a new detail row (bold false) is added with the note amount on
                        // the debit side and zero credit.
                        DataRow[] drAlbComAcum = dtBalancePerdidasYGanancias.Select(String.Format("cuenta='{0}'", cuentaComprasPendientesDeFacturar));
                        if (drAlbComAcum != null && drAlbComAcum.Length == 1) // la cuenta existe en el resultado
                        {
                            // BeginEdit and EndEdit wrap the column changes so the row's new
                            // values are committed together at EndEdit.
                            drAlbComAcum[0].BeginEdit();
                            drAlbComAcum[0]["debe"] = Convert.ToDecimal(drAlbComAcum[0]["debe"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["debe"]);
                            drAlbComAcum[0]["saldodeudor"] = Convert.ToDecimal(drAlbComAcum[0]["saldodeudor"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["debe"]);
                            // The total columns receive the accumulated note amount, while debe,
                            // saldodeudor and the months receive the period amount.
                            drAlbComAcum[0]["debetotal"] = Convert.ToDecimal(drAlbComAcum[0]["debetotal"]) + Convert.ToDecimal(dtAcumuladoAlbaraCompras.Rows[0]["debe"]);
                            drAlbComAcum[0]["saldodeudortotal"] = Convert.ToDecimal(drAlbComAcum[0]["saldodeudortotal"]) + Convert.ToDecimal(dtAcumuladoAlbaraCompras.Rows[0]["debe"]);
                            drAlbComAcum[0]["enero"] = Convert.ToDecimal(drAlbComAcum[0]["enero"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["enero"]);
                            drAlbComAcum[0]["febrero"] = Convert.ToDecimal(drAlbComAcum[0]["febrero"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["febrero"]);
                            drAlbComAcum[0]["marzo"] = Convert.ToDecimal(drAlbComAcum[0]["marzo"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["marzo"]);
                            drAlbComAcum[0]["abril"] = Convert.ToDecimal(drAlbComAcum[0]["abril"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["abril"]);
                            drAlbComAcum[0]["mayo"] = Convert.ToDecimal(drAlbComAcum[0]["mayo"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["mayo"]);
                            drAlbComAcum[0]["junio"] = Convert.ToDecimal(drAlbComAcum[0]["junio"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["junio"]);
                            drAlbComAcum[0]["julio"] = Convert.ToDecimal(drAlbComAcum[0]["julio"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["julio"]);
                            drAlbComAcum[0]["agosto"] = Convert.ToDecimal(drAlbComAcum[0]["agosto"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["agosto"]);
                            drAlbComAcum[0]["septiembre"] = Convert.ToDecimal(drAlbComAcum[0]["septiembre"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["septiembre"]);
                            drAlbComAcum[0]["octubre"] = Convert.ToDecimal(drAlbComAcum[0]["octubre"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["octubre"]);
                            drAlbComAcum[0]["noviembre"] = Convert.ToDecimal(drAlbComAcum[0]["noviembre"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["noviembre"]);
                            drAlbComAcum[0]["diciembre"] = Convert.ToDecimal(drAlbComAcum[0]["diciembre"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["diciembre"]);
                            drAlbComAcum[0].EndEdit();
                        }
                        else // la cuenta no existe en el resultado
                            dtBalancePerdidasYGanancias.Rows.Add(cuentaComprasPendientesDeFacturar, nombreCuentaComprasPendientesDeFacturar,
                                                                                    dtAlbaranCompras.Rows[0]["debe"], decimal.Zero, dtAlbaranCompras.Rows[0]["debe"], decimal.Zero,
                                                                                    dtAcumuladoAlbaraCompras.Rows[0]["debe"], decimal.Zero, dtAcumuladoAlbaraCompras.Rows[0]["debe"], decimal.Zero, false,
                                				                                    dtAlbaranCompras.Rows[0]["enero"], dtAlbaranCompras.Rows[0]["febrero"], dtAlbaranCompras.Rows[0]["marzo"], dtAlbaranCompras.Rows[0]["abril"],
                                				                                    dtAlbaranCompras.Rows[0]["mayo"], dtAlbaranCompras.Rows[0]["junio"], dtAlbaranCompras.Rows[0]["julio"], dtAlbaranCompras.Rows[0]["agosto"],
                                				                                    dtAlbaranCompras.Rows[0]["septiembre"], dtAlbaranCompras.Rows[0]["octubre"], dtAlbaranCompras.Rows[0]["noviembre"], dtAlbaranCompras.Rows[0]["diciembre"]);

                        // The same amounts are also added to the group row for each selected lower
                        // level that contains the pending-purchase account, so subtotals include
                        // the note amounts.
                        if (subtotalesPorGrupo)
                        {
                            for (int i = 1; i < numDigitosDeTrabajo; i++)
                            {
                                if (i >= 1 && i <= this.numDigitosCuenta && lisNivelesSeleccionados.Contains(nivelSeleccionado - i))
                                {
                                    numDigitostemp = _GetNumDigitosDeTrabajo(nivelSeleccionado - i);
                                    // The prefix comes from the class member
                                    // this.cuentaComprasPendientesDeFacturar, not from the local
                                    // filled by _PreValidarConsulta. Substring keeps the first
                                    // numDigitostemp characters and throws if the code is shorter;
                                    // the PadRight then changes nothing because the length already
                                    // matches.
                                    cuentaComprasPendientesDeFacturartemp = this.cuentaComprasPendientesDeFacturar.Substring(0, numDigitostemp).PadRight(numDigitostemp, '0');

                                    DataTable dtAux = new DataTable();

                                    // Selects the first code, by code order, in the table that
                                    // _GetTablaDeTrabajo gives for this level, where its first
                                    // numDigitostemp characters equal the prefix. Single quotes in
                                    // the prefix are doubled before it is placed in the SQL text.
                                    wsql = "SELECT TOP 1 CODIGO, NOMBRE FROM " +
                                        DB.SQLDatabase("Gestion", this._GetTablaDeTrabajo(nivelSeleccionado - i)) +
                                        " WHERE " + string.Format("LEFT(CODIGO,{0}) = LEFT('{1}',{0})", numDigitostemp, cuentaComprasPendientesDeFacturartemp.Replace("'", "''")) +
                                        " ORDER BY 1 ASC";
                                    DB.SQLExec(wsql, ref dtAux);
                                    // When a code is found, its stored code and name replace the
                                    // prefix. Otherwise the bare prefix is used with whatever name
                                    // the temp variable held before, which on the first level
                                    // walked is the detail account name.
                                    if (dtAux != null && dtAux.Rows != null && dtAux.Rows.Count == 1)
                                    {
                                        cuentaComprasPendientesDeFacturartemp = dtAux.Rows[0][0].ToString();
                                        nombreCuentaComprasPendientesDeFacturartemp = dtAux.Rows[0][1].ToString();
                                    }

                                    // Group rows are matched trimmed. A new group row gets the
                                    // same amounts but is marked bold, so the sign-moving loop
                                    // keeps it out of the totals.
                                    DataRow[] drAlbComAcumSub = dtBalancePerdidasYGanancias.Select(String.Format("Trim(cuenta)='{0}'", cuentaComprasPendientesDeFacturartemp.ToString().Trim()));
                                    if (drAlbComAcumSub != null && drAlbComAcumSub.Length == 1) // la cuenta existe en el resultado
                                    {
                                        drAlbComAcumSub[0].BeginEdit();
                                        drAlbComAcumSub[0]["debe"] = Convert.ToDecimal(drAlbComAcumSub[0]["debe"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["debe"]);
                                        drAlbComAcumSub[0]["saldodeudor"] = Convert.ToDecimal(drAlbComAcumSub[0]["saldodeudor"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["debe"]);
                                        drAlbComAcumSub[0]["debetotal"] = Convert.ToDecimal(drAlbComAcumSub[0]["debetotal"]) + Convert.ToDecimal(dtAcumuladoAlbaraCompras.Rows[0]["debe"]);
                                        drAlbComAcumSub[0]["saldodeudortotal"] = Convert.ToDecimal(drAlbComAcumSub[0]["saldodeudortotal"]) + Convert.ToDecimal(dtAcumuladoAlbaraCompras.Rows[0]["debe"]);
                                        drAlbComAcumSub[0]["enero"] = Convert.ToDecimal(drAlbComAcumSub[0]["enero"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["enero"]);
                                        drAlbComAcumSub[0]["febrero"] = Convert.ToDecimal(drAlbComAcumSub[0]["febrero"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["febrero"]);
                                        drAlbComAcumSub[0]["marzo"] = Convert.ToDecimal(drAlbComAcumSub[0]["marzo"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["marzo"]);
                                        drAlbComAcumSub[0]["abril"] = Convert.ToDecimal(drAlbComAcumSub[0]["abril"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["abril"]);
                                        drAlbComAcumSub[0]["mayo"] = Convert.ToDecimal(drAlbComAcumSub[0]["mayo"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["mayo"]);
                                        drAlbComAcumSub[0]["junio"] = Convert.ToDecimal(drAlbComAcumSub[0]["junio"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["junio"]);
                                        drAlbComAcumSub[0]["julio"] = Convert.ToDecimal(drAlbComAcumSub[0]["julio"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["julio"]);
                                        drAlbComAcumSub[0]["agosto"] = Convert.ToDecimal(drAlbComAcumSub[0]["agosto"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["agosto"]);
                                        drAlbComAcumSub[0]["septiembre"] = Convert.ToDecimal(drAlbComAcumSub[0]["septiembre"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["septiembre"]);
                                        drAlbComAcumSub[0]["octubre"] = Convert.ToDecimal(drAlbComAcumSub[0]["octubre"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["octubre"]);
                                        drAlbComAcumSub[0]["noviembre"] = Convert.ToDecimal(drAlbComAcumSub[0]["noviembre"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["noviembre"]);
                                        drAlbComAcumSub[0]["diciembre"] = Convert.ToDecimal(drAlbComAcumSub[0]["diciembre"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["diciembre"]);
                                        drAlbComAcumSub[0].EndEdit();
                                    }
                                    else // la cuenta no existe en el resultado
                                        dtBalancePerdidasYGanancias.Rows.Add(cuentaComprasPendientesDeFacturartemp, nombreCuentaComprasPendientesDeFacturartemp,
                                                                            dtAlbaranCompras.Rows[0]["debe"], decimal.Zero, dtAlbaranCompras.Rows[0]["debe"], decimal.Zero,
                                                                            dtAcumuladoAlbaraCompras.Rows[0]["debe"], decimal.Zero, dtAcumuladoAlbaraCompras.Rows[0]["debe"], decimal.Zero, true,
                                                                            dtAlbaranCompras.Rows[0]["enero"], dtAlbaranCompras.Rows[0]["febrero"], dtAlbaranCompras.Rows[0]["marzo"], dtAlbaranCompras.Rows[0]["abril"],
                                                                            dtAlbaranCompras.Rows[0]["mayo"], dtAlbaranCompras.Rows[0]["junio"], dtAlbaranCompras.Rows[0]["julio"], dtAlbaranCompras.Rows[0]["agosto"],
                                                                            dtAlbaranCompras.Rows[0]["septiembre"], dtAlbaranCompras.Rows[0]["octubre"], dtAlbaranCompras.Rows[0]["noviembre"], dtAlbaranCompras.Rows[0]["diciembre"]);
                                }
                            }
                        }

                    }
                }
                else if (dtAlbaranCompras != null && dtAlbaranCompras.Rows != null && dtAlbaranCompras.Rows.Count == 1)
                {
                    if (Convert.ToDecimal(dtAlbaranCompras.Rows[0]["debe"]) != decimal.Zero)
                    {
                        debe += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["debe"]);     
                        saldoDeudor += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["debe"]);
                        
                        enero += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["enero"]);
                        febrero += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["febrero"]);
                        marzo += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["marzo"]);
                        abril += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["abril"]);
                        mayo += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["mayo"]);
                        junio += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["junio"]);
                        julio += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["julio"]);
                        agosto += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["agosto"]);
                        septiembre += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["septiembre"]);
                        octubre += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["octubre"]);
                        noviembre += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["noviembre"]);
                        diciembre += Convert.ToDecimal(dtAlbaranCompras.Rows[0]["diciembre"]);
                        
                        // Same exact-code update-or-add as the accumulated case, but only period
                        // and month columns change. A new row gets 19 values, without the total
                        // columns.
                        DataRow[] drAlbCom = dtBalancePerdidasYGanancias.Select(String.Format("cuenta='{0}'", cuentaComprasPendientesDeFacturar));
                        if (drAlbCom != null && drAlbCom.Length == 1) // la cuenta existe en el resultado
                        {
                            drAlbCom[0].BeginEdit();
                            drAlbCom[0]["debe"] = Convert.ToDecimal(drAlbCom[0]["debe"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["debe"]);
                            drAlbCom[0]["saldodeudor"] = Convert.ToDecimal(drAlbCom[0]["saldodeudor"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["debe"]);

                            drAlbCom[0]["enero"] = Convert.ToDecimal(drAlbCom[0]["enero"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["enero"]);
                            drAlbCom[0]["febrero"] = Convert.ToDecimal(drAlbCom[0]["febrero"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["febrero"]);
                            drAlbCom[0]["marzo"] = Convert.ToDecimal(drAlbCom[0]["marzo"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["marzo"]);
                            drAlbCom[0]["abril"] = Convert.ToDecimal(drAlbCom[0]["abril"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["abril"]);
                            drAlbCom[0]["mayo"] = Convert.ToDecimal(drAlbCom[0]["mayo"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["mayo"]);
                            drAlbCom[0]["junio"] = Convert.ToDecimal(drAlbCom[0]["junio"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["junio"]);
                            drAlbCom[0]["julio"] = Convert.ToDecimal(drAlbCom[0]["julio"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["julio"]);
                            drAlbCom[0]["agosto"] = Convert.ToDecimal(drAlbCom[0]["agosto"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["agosto"]);
                            drAlbCom[0]["septiembre"] = Convert.ToDecimal(drAlbCom[0]["septiembre"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["septiembre"]);
                            drAlbCom[0]["octubre"] = Convert.ToDecimal(drAlbCom[0]["octubre"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["octubre"]);
                            drAlbCom[0]["noviembre"] = Convert.ToDecimal(drAlbCom[0]["noviembre"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["noviembre"]);
                            drAlbCom[0]["diciembre"] = Convert.ToDecimal(drAlbCom[0]["diciembre"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["diciembre"]);
                            drAlbCom[0].EndEdit();
                        }
                        else    // la cuenta no existe en el resultado
                            dtBalancePerdidasYGanancias.Rows.Add(cuentaComprasPendientesDeFacturar, nombreCuentaComprasPendientesDeFacturar,
                                                                                                dtAlbaranCompras.Rows[0]["debe"], decimal.Zero, dtAlbaranCompras.Rows[0]["debe"], decimal.Zero,
                                                                                                false, dtAlbaranCompras.Rows[0]["enero"], dtAlbaranCompras.Rows[0]["febrero"], dtAlbaranCompras.Rows[0]["marzo"], dtAlbaranCompras.Rows[0]["abril"],
                                                                                                dtAlbaranCompras.Rows[0]["mayo"], dtAlbaranCompras.Rows[0]["junio"], dtAlbaranCompras.Rows[0]["julio"],dtAlbaranCompras.Rows[0]["agosto"],
                                                                                                dtAlbaranCompras.Rows[0]["septiembre"], dtAlbaranCompras.Rows[0]["octubre"], dtAlbaranCompras.Rows[0]["noviembre"], dtAlbaranCompras.Rows[0]["diciembre"]);

                        // Group rows for the purchase notes are handled as in the accumulated
                        // case, without touching the total columns.
                        if (subtotalesPorGrupo)
                        {
                            for (int i = 1; i < numDigitosDeTrabajo; i++)
                            {
                                if (i >= 1 && i <= this.numDigitosCuenta && lisNivelesSeleccionados.Contains(nivelSeleccionado - i))
                                {
                                    numDigitostemp = _GetNumDigitosDeTrabajo(nivelSeleccionado - i);
                                    // The prefix again comes from the class member rather than the
                                    // local. Substring throws if that code is shorter than the
                                    // level's digit count.
                                    cuentaComprasPendientesDeFacturartemp = this.cuentaComprasPendientesDeFacturar.Substring(0, numDigitostemp).PadRight(numDigitostemp, '0');

                                    DataTable dtAux = new DataTable();

                                    // Same first-matching-code lookup in the level table. Quotes
                                    // are doubled, and a failed lookup leaves the prefix and the
                                    // previous name in place.
                                    wsql = "SELECT TOP 1 CODIGO, NOMBRE FROM " +
                                        DB.SQLDatabase("Gestion", this._GetTablaDeTrabajo(nivelSeleccionado - i)) +
                                        " WHERE " + string.Format("LEFT(CODIGO,{0}) = LEFT('{1}',{0})", numDigitostemp, cuentaComprasPendientesDeFacturartemp.Replace("'", "''")) +
                                        " ORDER BY 1 ASC";
                                    DB.SQLExec(wsql, ref dtAux);
                                    if (dtAux != null && dtAux.Rows != null && dtAux.Rows.Count == 1)
                                    {
                                        cuentaComprasPendientesDeFacturartemp = dtAux.Rows[0][0].ToString();
                                        nombreCuentaComprasPendientesDeFacturartemp = dtAux.Rows[0][1].ToString();
                                    }

                                    // Trimmed match. Existing group rows gain the period amounts;
                                    // otherwise a bold row with 19 values is added.
                                    DataRow[] drAlbComSub = dtBalancePerdidasYGanancias.Select(String.Format("Trim(cuenta)='{0}'", cuentaComprasPendientesDeFacturartemp.ToString().Trim()));
                                    if (drAlbComSub != null && drAlbComSub.Length == 1) // la cuenta existe en el resultado
                                    {
                                        drAlbComSub[0].BeginEdit();
                                        drAlbComSub[0]["debe"] = Convert.ToDecimal(drAlbComSub[0]["debe"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["debe"]);
                                        drAlbComSub[0]["saldodeudor"] = Convert.ToDecimal(drAlbComSub[0]["saldodeudor"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["debe"]);
                                        
                                        drAlbComSub[0]["enero"] = Convert.ToDecimal(drAlbComSub[0]["enero"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["enero"]);
                                        drAlbComSub[0]["febrero"] = Convert.ToDecimal(drAlbComSub[0]["febrero"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["febrero"]);
                                        drAlbComSub[0]["marzo"] = Convert.ToDecimal(drAlbComSub[0]["marzo"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["marzo"]);
                                        drAlbComSub[0]["abril"] = Convert.ToDecimal(drAlbComSub[0]["abril"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["abril"]);
                                        drAlbComSub[0]["mayo"] = Convert.ToDecimal(drAlbComSub[0]["mayo"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["mayo"]);
                                        drAlbComSub[0]["junio"] = Convert.ToDecimal(drAlbComSub[0]["junio"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["junio"]);
                                        drAlbComSub[0]["julio"] = Convert.ToDecimal(drAlbComSub[0]["julio"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["julio"]);
                                        drAlbComSub[0]["agosto"] = Convert.ToDecimal(drAlbComSub[0]["agosto"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["agosto"]);
                                        drAlbComSub[0]["septiembre"] = Convert.ToDecimal(drAlbComSub[0]["septiembre"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["septiembre"]);
                                        drAlbComSub[0]["octubre"] = Convert.ToDecimal(drAlbComSub[0]["octubre"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["octubre"]);
                                        drAlbComSub[0]["noviembre"] = Convert.ToDecimal(drAlbComSub[0]["noviembre"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["noviembre"]);
                                        drAlbComSub[0]["diciembre"] = Convert.ToDecimal(drAlbComSub[0]["diciembre"]) + Convert.ToDecimal(dtAlbaranCompras.Rows[0]["diciembre"]);
                                        drAlbComSub[0].EndEdit();
                                    }
                                    else // la cuenta no existe en el resultado
                                        dtBalancePerdidasYGanancias.Rows.Add(cuentaComprasPendientesDeFacturartemp, nombreCuentaComprasPendientesDeFacturartemp,
                                                                            dtAlbaranCompras.Rows[0]["debe"], decimal.Zero, dtAlbaranCompras.Rows[0]["debe"], decimal.Zero,
                                                                            true, dtAlbaranCompras.Rows[0]["enero"], dtAlbaranCompras.Rows[0]["febrero"], dtAlbaranCompras.Rows[0]["marzo"], dtAlbaranCompras.Rows[0]["abril"],
                                				                            dtAlbaranCompras.Rows[0]["mayo"], dtAlbaranCompras.Rows[0]["junio"], dtAlbaranCompras.Rows[0]["julio"], dtAlbaranCompras.Rows[0]["agosto"],
                                				                            dtAlbaranCompras.Rows[0]["septiembre"], dtAlbaranCompras.Rows[0]["octubre"], dtAlbaranCompras.Rows[0]["noviembre"], dtAlbaranCompras.Rows[0]["diciembre"]);
                                }
                            }
                        }
                    }
                }


                //ALBARANES DE VENTAS
                if (this._incluiracumulado && dtAcumuladoAlbaraVentas != null && dtAcumuladoAlbaraVentas.Rows != null && dtAcumuladoAlbaraVentas.Rows.Count == 1)
                {
                    // Sales notes mirror the purchase logic on the credit side. haber and
                    // saldoAcreedor, and their accumulated counterparts, receive the amounts, and
                    // they apply only when at least one of the two haber amounts is non-zero.
                    if (dtAlbaranVentas != null && dtAlbaranVentas.Rows != null && dtAlbaranVentas.Rows.Count == 1 && (Convert.ToDecimal(dtAlbaranVentas.Rows[0]["haber"]) != decimal.Zero || Convert.ToDecimal(dtAcumuladoAlbaraVentas.Rows[0]["haber"]) != decimal.Zero))
                    {
                        haber += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["haber"]);                        
                        saldoAcreedor += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["haber"]);
                        haberAcum += Convert.ToDecimal(dtAcumuladoAlbaraVentas.Rows[0]["haber"]);                        
                        saldoAcreedorAcum += Convert.ToDecimal(dtAcumuladoAlbaraVentas.Rows[0]["haber"]);

                        enero += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["enero"]);
                        febrero += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["febrero"]);
                        marzo += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["marzo"]);
                        abril += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["abril"]);
                        mayo += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["mayo"]);
                        junio += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["junio"]);
                        julio += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["julio"]);
                        agosto += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["agosto"]);
                        septiembre += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["septiembre"]);
                        octubre += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["octubre"]);
                        noviembre += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["noviembre"]);
                        diciembre += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["diciembre"]);

                        // Matched on the exact pending-sale code from _PreValidarConsulta. An
                        // existing row gains haber, saldoacreedor, their totals and the months; a
                        // new detail row has zero debit and the note amounts on the credit side.
                        DataRow[] drAlbVenAcum = dtBalancePerdidasYGanancias.Select(String.Format("cuenta='{0}'", cuentaVentasPendientesDeFacturar));
                        if (drAlbVenAcum != null && drAlbVenAcum.Length == 1) // la cuenta existe en el resultado
                        {
                            drAlbVenAcum[0].BeginEdit();
                            drAlbVenAcum[0]["haber"] = Convert.ToDecimal(drAlbVenAcum[0]["haber"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["haber"]);
                            drAlbVenAcum[0]["saldoacreedor"] = Convert.ToDecimal(drAlbVenAcum[0]["saldoacreedor"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["haber"]);
                            drAlbVenAcum[0]["habertotal"] = Convert.ToDecimal(drAlbVenAcum[0]["habertotal"]) + Convert.ToDecimal(dtAcumuladoAlbaraVentas.Rows[0]["haber"]);
                            drAlbVenAcum[0]["saldoacreedortotal"] = Convert.ToDecimal(drAlbVenAcum[0]["saldoacreedortotal"]) + Convert.ToDecimal(dtAcumuladoAlbaraVentas.Rows[0]["haber"]);
                            drAlbVenAcum[0]["enero"] = Convert.ToDecimal(drAlbVenAcum[0]["enero"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["enero"]);
                            drAlbVenAcum[0]["febrero"] = Convert.ToDecimal(drAlbVenAcum[0]["febrero"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["febrero"]);
                            drAlbVenAcum[0]["marzo"] = Convert.ToDecimal(drAlbVenAcum[0]["marzo"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["marzo"]);
                            drAlbVenAcum[0]["abril"] = Convert.ToDecimal(drAlbVenAcum[0]["abril"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["abril"]);
                            drAlbVenAcum[0]["mayo"] = Convert.ToDecimal(drAlbVenAcum[0]["mayo"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["mayo"]);
                            drAlbVenAcum[0]["junio"] = Convert.ToDecimal(drAlbVenAcum[0]["junio"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["junio"]);
                            drAlbVenAcum[0]["julio"] = Convert.ToDecimal(drAlbVenAcum[0]["julio"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["julio"]);
                            drAlbVenAcum[0]["agosto"] = Convert.ToDecimal(drAlbVenAcum[0]["agosto"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["agosto"]);
                            drAlbVenAcum[0]["septiembre"] = Convert.ToDecimal(drAlbVenAcum[0]["septiembre"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["septiembre"]);
                            drAlbVenAcum[0]["octubre"] = Convert.ToDecimal(drAlbVenAcum[0]["octubre"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["octubre"]);
                            drAlbVenAcum[0]["noviembre"] = Convert.ToDecimal(drAlbVenAcum[0]["noviembre"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["noviembre"]);
                            drAlbVenAcum[0]["diciembre"] = Convert.ToDecimal(drAlbVenAcum[0]["diciembre"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["diciembre"]);
                            drAlbVenAcum[0].EndEdit();
                        }
                        else // la cuenta no existe en el resultado
                            dtBalancePerdidasYGanancias.Rows.Add(cuentaVentasPendientesDeFacturar, nombreCuentaVentasPendientesDeFacturar,
                                                                            decimal.Zero, dtAlbaranVentas.Rows[0]["haber"], decimal.Zero, dtAlbaranVentas.Rows[0]["haber"],
                                                                            decimal.Zero, dtAcumuladoAlbaraVentas.Rows[0]["haber"], decimal.Zero, dtAcumuladoAlbaraVentas.Rows[0]["haber"], false,
                                                                            dtAlbaranVentas.Rows[0]["enero"], dtAlbaranVentas.Rows[0]["febrero"], dtAlbaranVentas.Rows[0]["marzo"], dtAlbaranVentas.Rows[0]["abril"],
                                                                            dtAlbaranVentas.Rows[0]["mayo"], dtAlbaranVentas.Rows[0]["junio"], dtAlbaranVentas.Rows[0]["julio"], dtAlbaranVentas.Rows[0]["agosto"],
                                                                            dtAlbaranVentas.Rows[0]["septiembre"], dtAlbaranVentas.Rows[0]["octubre"], dtAlbaranVentas.Rows[0]["noviembre"], dtAlbaranVentas.Rows[0]["diciembre"]);

                        // Each selected lower level's group row containing the pending-sale
                        // account is also credited, so subtotals include the sales notes.
                        if (subtotalesPorGrupo)
                        {
                            for (int i = 1; i < numDigitosDeTrabajo; i++)
                            {
                                if (i >= 1 && i <= this.numDigitosCuenta && lisNivelesSeleccionados.Contains(nivelSeleccionado - i))
                                {
                                    numDigitostemp = _GetNumDigitosDeTrabajo(nivelSeleccionado - i);
                                    // Uses the class member this.cuentaVentasPendientesDeFacturar,
                                    // not the local of the same name. Substring throws if that
                                    // code is shorter than numDigitostemp.
                                    cuentaVentasPendientesDeFacturartemp = this.cuentaVentasPendientesDeFacturar.Substring(0, numDigitostemp).PadRight(numDigitostemp, '0');

                                    DataTable dtAux = new DataTable();

                                    // Finds the first code in this level's table whose leading
                                    // numDigitostemp characters equal the prefix, with quotes
                                    // doubled in the SQL text.
                                    wsql = "SELECT TOP 1 CODIGO, NOMBRE FROM " +
                                        DB.SQLDatabase("Gestion", this._GetTablaDeTrabajo(nivelSeleccionado - i)) +
                                        " WHERE " + string.Format("LEFT(CODIGO,{0}) = LEFT('{1}',{0})", numDigitostemp, cuentaVentasPendientesDeFacturartemp.Replace("'", "''")) +
                                        " ORDER BY 1 ASC";
                                    DB.SQLExec(wsql, ref dtAux);
                                    // A found code and name replace the prefix. Otherwise the
                                    // prefix stays, with the name the temp variable already held.
                                    if (dtAux != null && dtAux.Rows != null && dtAux.Rows.Count == 1)
                                    {
                                        cuentaVentasPendientesDeFacturartemp = dtAux.Rows[0][0].ToString();
                                        nombreCuentaVentasPendientesDeFacturartemp = dtAux.Rows[0][1].ToString();
                                    }

                                    // Trimmed match. A new group row is bold and carries the
                                    // period and accumulated credit amounts.
                                    DataRow[] drAlbVenAcumSub = dtBalancePerdidasYGanancias.Select(String.Format("Trim(cuenta)='{0}'", cuentaVentasPendientesDeFacturartemp.ToString().Trim()));
                                    if (drAlbVenAcumSub != null && drAlbVenAcumSub.Length == 1) // la cuenta existe en el resultado
                                    {
                                        drAlbVenAcumSub[0].BeginEdit();
                                        drAlbVenAcumSub[0]["haber"] = Convert.ToDecimal(drAlbVenAcumSub[0]["haber"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["haber"]);
                                        drAlbVenAcumSub[0]["saldoacreedor"] = Convert.ToDecimal(drAlbVenAcumSub[0]["saldoacreedor"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["haber"]);
                                        drAlbVenAcumSub[0]["habertotal"] = Convert.ToDecimal(drAlbVenAcumSub[0]["habertotal"]) + Convert.ToDecimal(dtAcumuladoAlbaraVentas.Rows[0]["haber"]);
                                        drAlbVenAcumSub[0]["saldoacreedortotal"] = Convert.ToDecimal(drAlbVenAcumSub[0]["saldoacreedortotal"]) + Convert.ToDecimal(dtAcumuladoAlbaraVentas.Rows[0]["haber"]);
                                        drAlbVenAcumSub[0]["enero"] = Convert.ToDecimal(drAlbVenAcumSub[0]["enero"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["enero"]);
                                        drAlbVenAcumSub[0]["febrero"] = Convert.ToDecimal(drAlbVenAcumSub[0]["febrero"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["febrero"]);
                                        drAlbVenAcumSub[0]["marzo"] = Convert.ToDecimal(drAlbVenAcumSub[0]["marzo"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["marzo"]);
                                        drAlbVenAcumSub[0]["abril"] = Convert.ToDecimal(drAlbVenAcumSub[0]["abril"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["abril"]);
                                        drAlbVenAcumSub[0]["mayo"] = Convert.ToDecimal(drAlbVenAcumSub[0]["mayo"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["mayo"]);
                                        drAlbVenAcumSub[0]["junio"] = Convert.ToDecimal(drAlbVenAcumSub[0]["junio"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["junio"]);
                                        drAlbVenAcumSub[0]["julio"] = Convert.ToDecimal(drAlbVenAcumSub[0]["julio"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["julio"]);
                                        drAlbVenAcumSub[0]["agosto"] = Convert.ToDecimal(drAlbVenAcumSub[0]["agosto"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["agosto"]);
                                        drAlbVenAcumSub[0]["septiembre"] = Convert.ToDecimal(drAlbVenAcumSub[0]["septiembre"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["septiembre"]);
                                        drAlbVenAcumSub[0]["octubre"] = Convert.ToDecimal(drAlbVenAcumSub[0]["octubre"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["octubre"]);
                                        drAlbVenAcumSub[0]["noviembre"] = Convert.ToDecimal(drAlbVenAcumSub[0]["noviembre"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["noviembre"]);
                                        drAlbVenAcumSub[0]["diciembre"] = Convert.ToDecimal(drAlbVenAcumSub[0]["diciembre"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["diciembre"]);
                                        drAlbVenAcumSub[0].EndEdit();
                                    }
                                    else // la cuenta no existe en el resultado
                                        dtBalancePerdidasYGanancias.Rows.Add(cuentaVentasPendientesDeFacturartemp, nombreCuentaVentasPendientesDeFacturartemp,
                                                                                                decimal.Zero, dtAlbaranVentas.Rows[0]["haber"], decimal.Zero, dtAlbaranVentas.Rows[0]["haber"],
                                                                                                decimal.Zero, dtAcumuladoAlbaraVentas.Rows[0]["haber"], decimal.Zero, dtAcumuladoAlbaraVentas.Rows[0]["haber"], true,
                                                                                                dtAlbaranVentas.Rows[0]["enero"], dtAlbaranVentas.Rows[0]["febrero"], dtAlbaranVentas.Rows[0]["marzo"], dtAlbaranVentas.Rows[0]["abril"],
                                                                                                dtAlbaranVentas.Rows[0]["mayo"], dtAlbaranVentas.Rows[0]["junio"], dtAlbaranVentas.Rows[0]["julio"], dtAlbaranVentas.Rows[0]["agosto"],
                                                                                                dtAlbaranVentas.Rows[0]["septiembre"], dtAlbaranVentas.Rows[0]["octubre"], dtAlbaranVentas.Rows[0]["noviembre"], dtAlbaranVentas.Rows[0]["diciembre"]);
                                }
                            }
                        }

                    }
                }
                else if (dtAlbaranVentas != null && dtAlbaranVentas.Rows != null && dtAlbaranVentas.Rows.Count == 1)
                {
                    // Period-only sales notes, used when accumulation is off or the accumulated
                    // sales-note table is not one row. Nothing happens when the period haber is
                    // zero.
                    if (Convert.ToDecimal(dtAlbaranVentas.Rows[0]["haber"]) != decimal.Zero)
                    {
                        haber += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["haber"]);          
                        saldoAcreedor += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["haber"]);
                        
                        enero += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["enero"]);
                        febrero += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["febrero"]);
                        marzo += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["marzo"]);
                        abril += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["abril"]);
                        mayo += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["mayo"]);
                        junio += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["junio"]);
                        julio += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["julio"]);
                        agosto += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["agosto"]);
                        septiembre += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["septiembre"]);
                        octubre += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["octubre"]);
                        noviembre += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["noviembre"]);
                        diciembre += Convert.ToDecimal(dtAlbaranVentas.Rows[0]["diciembre"]);

                        // Exact-code update-or-add on the credit side. A new row gets 19 values,
                        // without the total columns.
                        DataRow[] drAlbVen = dtBalancePerdidasYGanancias.Select(String.Format("cuenta='{0}'", cuentaVentasPendientesDeFacturar));
                        if (drAlbVen != null && drAlbVen.Length == 1) // la cuenta existe en el resultado
                        {
                            drAlbVen[0].BeginEdit();
                            drAlbVen[0]["haber"] = Convert.ToDecimal(drAlbVen[0]["haber"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["haber"]);
                            drAlbVen[0]["saldoacreedor"] = Convert.ToDecimal(drAlbVen[0]["saldoacreedor"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["haber"]);

                            drAlbVen[0]["enero"] = Convert.ToDecimal(drAlbVen[0]["enero"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["enero"]);
                            drAlbVen[0]["febrero"] = Convert.ToDecimal(drAlbVen[0]["febrero"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["febrero"]);
                            drAlbVen[0]["marzo"] = Convert.ToDecimal(drAlbVen[0]["marzo"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["marzo"]);
                            drAlbVen[0]["abril"] = Convert.ToDecimal(drAlbVen[0]["abril"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["abril"]);
                            drAlbVen[0]["mayo"] = Convert.ToDecimal(drAlbVen[0]["mayo"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["mayo"]);
                            drAlbVen[0]["junio"] = Convert.ToDecimal(drAlbVen[0]["junio"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["junio"]);
                            drAlbVen[0]["julio"] = Convert.ToDecimal(drAlbVen[0]["julio"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["julio"]);
                            drAlbVen[0]["agosto"] = Convert.ToDecimal(drAlbVen[0]["agosto"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["agosto"]);
                            drAlbVen[0]["septiembre"] = Convert.ToDecimal(drAlbVen[0]["septiembre"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["septiembre"]);
                            drAlbVen[0]["octubre"] = Convert.ToDecimal(drAlbVen[0]["octubre"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["octubre"]);
                            drAlbVen[0]["noviembre"] = Convert.ToDecimal(drAlbVen[0]["noviembre"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["noviembre"]);
                            drAlbVen[0]["diciembre"] = Convert.ToDecimal(drAlbVen[0]["diciembre"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["diciembre"]);
                            drAlbVen[0].EndEdit();
                        }
                        else    // la cuenta no existe en el resultado
                            dtBalancePerdidasYGanancias.Rows.Add(cuentaVentasPendientesDeFacturar, nombreCuentaVentasPendientesDeFacturar,
                                                                                                decimal.Zero, dtAlbaranVentas.Rows[0]["haber"], decimal.Zero, dtAlbaranVentas.Rows[0]["haber"],            
                                                                                                false, dtAlbaranVentas.Rows[0]["enero"], dtAlbaranVentas.Rows[0]["febrero"], dtAlbaranVentas.Rows[0]["marzo"], dtAlbaranVentas.Rows[0]["abril"],
                                                                                                dtAlbaranVentas.Rows[0]["mayo"], dtAlbaranVentas.Rows[0]["junio"], dtAlbaranVentas.Rows[0]["julio"], dtAlbaranVentas.Rows[0]["agosto"],
                                                                                                dtAlbaranVentas.Rows[0]["septiembre"], dtAlbaranVentas.Rows[0]["octubre"], dtAlbaranVentas.Rows[0]["noviembre"], dtAlbaranVentas.Rows[0]["diciembre"]);

                        // Group rows for the sales notes are updated or created per selected lower
                        // level, without total columns.
                        if (subtotalesPorGrupo)
                        {
                            for (int i = 1; i < numDigitosDeTrabajo; i++)
                            {
                                if (i >= 1 && i <= this.numDigitosCuenta && lisNivelesSeleccionados.Contains(nivelSeleccionado - i))
                                {
                                    numDigitostemp = _GetNumDigitosDeTrabajo(nivelSeleccionado - i);
                                    // Prefix taken from the class member, not the local. Substring
                                    // throws if the code is shorter than the level's digit count.
                                    cuentaVentasPendientesDeFacturartemp = this.cuentaVentasPendientesDeFacturar.Substring(0, numDigitostemp).PadRight(numDigitostemp, '0');

                                    DataTable dtAux = new DataTable();

                                    // First matching code in the level table, ordered by code,
                                    // with single quotes doubled.
                                    wsql = "SELECT TOP 1 CODIGO, NOMBRE FROM " +
                                        DB.SQLDatabase("Gestion", this._GetTablaDeTrabajo(nivelSeleccionado - i)) +
                                        " WHERE " + string.Format("LEFT(CODIGO,{0}) = LEFT('{1}',{0})", numDigitostemp, cuentaVentasPendientesDeFacturartemp.Replace("'", "''")) +
                                        " ORDER BY 1 ASC";
                                    DB.SQLExec(wsql, ref dtAux);
                                    if (dtAux != null && dtAux.Rows != null && dtAux.Rows.Count == 1)
                                    {
                                        cuentaVentasPendientesDeFacturartemp = dtAux.Rows[0][0].ToString();
                                        nombreCuentaVentasPendientesDeFacturartemp = dtAux.Rows[0][1].ToString();
                                    }

                                    // Trimmed match. Existing group rows gain the period credit;
                                    // otherwise a bold row is added.
                                    DataRow[] drAlbVenSub = dtBalancePerdidasYGanancias.Select(String.Format("Trim(cuenta)='{0}'", cuentaVentasPendientesDeFacturartemp.ToString().Trim()));
                                    if (drAlbVenSub != null && drAlbVenSub.Length == 1) // la cuenta existe en el resultado
                                    {
                                        drAlbVenSub[0].BeginEdit();
                                        drAlbVenSub[0]["haber"] = Convert.ToDecimal(drAlbVenSub[0]["haber"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["haber"]);
                                        drAlbVenSub[0]["saldoacreedor"] = Convert.ToDecimal(drAlbVenSub[0]["saldoacreedor"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["haber"]);
                                        
                                        drAlbVenSub[0]["enero"] = Convert.ToDecimal(drAlbVenSub[0]["enero"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["enero"]);
                                        drAlbVenSub[0]["febrero"] = Convert.ToDecimal(drAlbVenSub[0]["febrero"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["febrero"]);
                                        drAlbVenSub[0]["marzo"] = Convert.ToDecimal(drAlbVenSub[0]["marzo"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["marzo"]);
                                        drAlbVenSub[0]["abril"] = Convert.ToDecimal(drAlbVenSub[0]["abril"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["abril"]);
                                        drAlbVenSub[0]["mayo"] = Convert.ToDecimal(drAlbVenSub[0]["mayo"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["mayo"]);
                                        drAlbVenSub[0]["junio"] = Convert.ToDecimal(drAlbVenSub[0]["junio"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["junio"]);
                                        drAlbVenSub[0]["julio"] = Convert.ToDecimal(drAlbVenSub[0]["julio"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["julio"]);
                                        drAlbVenSub[0]["agosto"] = Convert.ToDecimal(drAlbVenSub[0]["agosto"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["agosto"]);
                                        drAlbVenSub[0]["septiembre"] = Convert.ToDecimal(drAlbVenSub[0]["septiembre"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["septiembre"]);
                                        drAlbVenSub[0]["octubre"] = Convert.ToDecimal(drAlbVenSub[0]["octubre"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["octubre"]);
                                        drAlbVenSub[0]["noviembre"] = Convert.ToDecimal(drAlbVenSub[0]["noviembre"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["noviembre"]);
                                        drAlbVenSub[0]["diciembre"] = Convert.ToDecimal(drAlbVenSub[0]["diciembre"]) + Convert.ToDecimal(dtAlbaranVentas.Rows[0]["diciembre"]);
                                        drAlbVenSub[0].EndEdit();
                                    }
                                    else // la cuenta no existe en el resultado
                                        dtBalancePerdidasYGanancias.Rows.Add(cuentaVentasPendientesDeFacturartemp, nombreCuentaVentasPendientesDeFacturartemp,
                                                                            decimal.Zero, dtAlbaranVentas.Rows[0]["haber"], decimal.Zero, dtAlbaranVentas.Rows[0]["haber"],
                                                                            true, dtAlbaranVentas.Rows[0]["enero"], dtAlbaranVentas.Rows[0]["febrero"], dtAlbaranVentas.Rows[0]["marzo"], dtAlbaranVentas.Rows[0]["abril"],
                                                                            dtAlbaranVentas.Rows[0]["mayo"], dtAlbaranVentas.Rows[0]["junio"], dtAlbaranVentas.Rows[0]["julio"], dtAlbaranVentas.Rows[0]["agosto"],
                                                                            dtAlbaranVentas.Rows[0]["septiembre"], dtAlbaranVentas.Rows[0]["octubre"], dtAlbaranVentas.Rows[0]["noviembre"], dtAlbaranVentas.Rows[0]["diciembre"]);

                                }
                            }
                        }

                    }
                }

                if (existencias)
                {
                    // The first existencias call passes empty strings for both dates. Its rows are
                    // grouped by cuenta and varia, with debe, haber, saldo and each month summed.
                    // nombre, nombre_varia, inicial and final start as placeholders for the later
                    // steps.
                    dtExistencias = this._GetBalancePyGExistencias("", "");

                    var dtExistenciasGroup = from a in dtExistencias.AsEnumerable()
                                             group a by new { cuenta = a.Field<string>("cuenta"), varia = a.Field<string>("varia") } into grp
                                             select new
                                             {
                                                 grp.Key.cuenta,
                                                 grp.Key.varia,
                                                 debe = grp.Sum(d => d.Field<decimal>("debe")),
                                                 haber = grp.Sum(d => d.Field<decimal>("haber")),
                                                 saldo = grp.Sum(d => d.Field<decimal>("saldo")),
                                                 nombre = string.Empty,
                                                 nombre_varia = string.Empty,
                                                 inicial = decimal.Zero,
                                                 final = decimal.Zero,
                                                 enero = grp.Sum(a => a.Field<decimal>("enero")),
                                                 febrero = grp.Sum(a => a.Field<decimal>("febrero")),
                                                 marzo = grp.Sum(a => a.Field<decimal>("marzo")),
                                                 abril = grp.Sum(a => a.Field<decimal>("abril")),
                                                 mayo = grp.Sum(a => a.Field<decimal>("mayo")),
                                                 junio = grp.Sum(a => a.Field<decimal>("junio")),
                                                 julio = grp.Sum(a => a.Field<decimal>("julio")),
                                                 agosto = grp.Sum(a => a.Field<decimal>("agosto")),
                                                 septiembre = grp.Sum(a => a.Field<decimal>("septiembre")),
                                                 octubre = grp.Sum(a => a.Field<decimal>("octubre")),
                                                 noviembre = grp.Sum(a => a.Field<decimal>("noviembre")),
                                                 diciembre = grp.Sum(a => a.Field<decimal>("diciembre"))
                                             };
                    // Later code reads the converted table by the property names given above
                    // ("cuenta", "varia", "saldo", "inicial", "final"), so renaming a property
                    // breaks those lookups.
                    dtExistencias = brinoria.listados.Clases.ExtensionesListados.__CopyToDataTable(from selection in dtExistenciasGroup
                                                                                 select selection);

                    if (this._incluiracumulado)
                    {
                        // The date-ranged rows add debe minus haber to the saldo of the grouped
                        // row with the same cuenta, and copy the new saldo into inicial and final.
                        // For example, saldo 1000 with debe 300 and haber 100 becomes 1200, and
                        // inicial and final both become 1200.
                        dtExistenciasAcum = _GetBalancePyGExistencias(this.periodoInicial, fechaFinal);
                        if (dtExistenciasAcum != null && dtExistenciasAcum.Rows != null && dtExistenciasAcum.Rows.Count >= 0)
                        {
                            foreach (DataRow drExis in dtExistenciasAcum.Rows)
                            {
                                // A cuenta grouped under more than one varia gives several matches
                                // and is skipped. Grouped rows with no match keep inicial and
                                // final at zero.
                                DataRow[] drResult = dtExistencias.Select(String.Format("cuenta='{0}'", drExis["cuenta"]));
                                if (drResult != null && drResult.Length == 1) // si la cuenta existe en el resultado se edita el saldo
                                {
                                    drResult[0].BeginEdit();
                                    drResult[0]["saldo"] = Convert.ToDecimal(drResult[0]["saldo"]) + Convert.ToDecimal(drExis["debe"]) - Convert.ToDecimal(drExis["haber"]);
                                    drResult[0]["inicial"] = drResult[0]["saldo"];
                                    drResult[0]["final"] = drResult[0]["saldo"];
                                    drResult[0].EndEdit();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Same saldo update, but starting from fechaInicial because accumulated
                        // figures are not requested.
                        dtExistenciasAcum = _GetBalancePyGExistencias(fechaInicial, fechaFinal);
                        if (dtExistenciasAcum != null && dtExistenciasAcum.Rows != null && dtExistenciasAcum.Rows.Count >= 0)
                        {
                            foreach (DataRow drExis in dtExistenciasAcum.Rows)
                            {
                                DataRow[] drResult = dtExistencias.Select(String.Format("cuenta='{0}'", drExis["cuenta"]));
                                if (drResult != null && drResult.Length == 1) // si la cuenta existe en el resultado se edita el saldo
                                {
                                    drResult[0].BeginEdit();
                                    drResult[0]["saldo"] = Convert.ToDecimal(drResult[0]["saldo"]) + Convert.ToDecimal(drExis["debe"]) - Convert.ToDecimal(drExis["haber"]);
                                    drResult[0]["inicial"] = drResult[0]["saldo"];
                                    drResult[0]["final"] = drResult[0]["saldo"];
                                    drResult[0].EndEdit();
                                }
                            }
                        }
                    }

                    // Names are filled in before the dialog is shown, so the dialog receives the
                    // completed table.
                    _CompletarNombresCuentasParaEdicion(ref dtExistencias);

                    // The dialog is built on this same DataTable instance and shown modally. After
                    // the loops above, inicial and final are equal on every row, so any difference
                    // read below comes from changes made to the table after those loops.
                    ExistenciasBPyG frmSeleccionar = new ExistenciasBPyG(dtExistencias);
                    frmSeleccionar._ShowDialog();

                    if (dtExistencias != null && dtExistencias.Rows != null && dtExistencias.Rows.Count >= 0)
                    {
                        // Regroups by varia alone. Amounts, inicial and final are summed, and
                        // cuenta, nombre and nombre_varia take the largest string in each group,
                        // so several cuenta codes sharing one varia become a single row.
                        dtExistencias = brinoria.listados.Clases.ExtensionesListados.__CopyToDataTable(from a in dtExistencias.AsEnumerable()
                                                                                     group a by new
                                                                                     {
                                                                                         varia = a.Field<string>("varia"),
                                                                                     } into
                                                                                 grp
                                                                                     select new
                                                                                     {
                                                                                         cuenta = grp.Max(a => a.Field<string>("cuenta")),
                                                                                         grp.Key.varia,
                                                                                         debe = grp.Sum(a => a.Field<decimal>("debe")),
                                                                                         haber = grp.Sum(a => a.Field<decimal>("haber")),
                                                                                         saldo = grp.Sum(a => a.Field<decimal>("saldo")),
                                                                                         nombre = grp.Max(a => a.Field<string>("nombre")),
                                                                                         nombre_varia = grp.Max(a => a.Field<string>("nombre_varia")),
                                                                                         inicial = grp.Sum(a => a.Field<decimal>("inicial")),
                                                                                         final = grp.Sum(a => a.Field<decimal>("final")),
                                                                                         enero = grp.Sum(a => a.Field<decimal>("enero")),
                                                                                         febrero = grp.Sum(a => a.Field<decimal>("febrero")),
                                                                                         marzo = grp.Sum(a => a.Field<decimal>("marzo")),
                                                                                         abril = grp.Sum(a => a.Field<decimal>("abril")),
                                                                                         mayo = grp.Sum(a => a.Field<decimal>("mayo")),
                                                                                         junio = grp.Sum(a => a.Field<decimal>("junio")),
                                                                                         julio = grp.Sum(a => a.Field<decimal>("julio")),
                                                                                         agosto = grp.Sum(a => a.Field<decimal>("agosto")),
                                                                                         septiembre = grp.Sum(a => a.Field<decimal>("septiembre")),
                                                                                         octubre = grp.Sum(a => a.Field<decimal>("octubre")),
                                                                                         noviembre = grp.Sum(a => a.Field<decimal>("noviembre")),
                                                                                         diciembre = grp.Sum(a => a.Field<decimal>("diciembre"))
                                                                                     }
                                                                                     );

                        foreach (DataRow drExisFina in dtExistencias.Rows)
                        {
                            // Worked example: inicial 1200 and final 1500 give 300, which is
                            // posted to the credit side; a final of 900 gives -300, which lowers
                            // haber. Rows with no difference are ignored.
                            decimal diferenciaExis = Convert.ToDecimal(drExisFina["final"]) - Convert.ToDecimal(drExisFina["inicial"]);
                            if (diferenciaExis != decimal.Zero)
                            {
                                // Matched by the first numDigitosDeTrabajo characters of varia. On
                                // a match, haber gains the difference, saldodeudor is reset to
                                // zero and saldoacreedor becomes haber minus debe; a negative
                                // result is left for the sign-moving loop to move to the debit
                                // side.
                                DataRow[] drResult = dtBalancePerdidasYGanancias.Select(String.Format("cuenta='{0}'", drExisFina["varia"].ToString().Substring(0, numDigitosDeTrabajo)));
                                if (drResult != null && drResult.Length == 1) // si la cuenta existe en el resultado se edita el saldo
                                {
                                    haber += diferenciaExis;                                    
                                    saldoAcreedor += diferenciaExis;
                                    drResult[0].BeginEdit();
                                    drResult[0]["haber"] = Convert.ToDecimal(drResult[0]["haber"]) + diferenciaExis;
                                    drResult[0]["saldodeudor"] = 0;
                                    drResult[0]["saldoacreedor"] = Convert.ToDecimal(drResult[0]["haber"]) - Convert.ToDecimal(drResult[0]["debe"]);
                                    drResult[0].EndEdit();
                                    // With accumulation, the same difference is added to
                                    // habertotal and saldoacreedortotal and to the accumulated
                                    // running totals.
                                    if (this._incluiracumulado)
                                    {
                                        haberAcum += diferenciaExis;                                        
                                        saldoAcreedorAcum += diferenciaExis;
                                        drResult[0].BeginEdit();
                                        drResult[0]["habertotal"] = Convert.ToDecimal(drResult[0]["habertotal"]) + diferenciaExis;
                                        drResult[0]["saldoacreedortotal"] = Convert.ToDecimal(drResult[0]["saldoacreedortotal"]) + diferenciaExis;
                                        drResult[0].EndEdit();
                                    }
                                }
                                else
                                {
                                    // With no matching row, a new one is added under the full
                                    // varia code and nombre_varia. Its Rows.Add supplies only the
                                    // amount and bold columns, so the columns after them keep
                                    // their column defaults.
                                    haber += diferenciaExis;
                                    saldoAcreedor += diferenciaExis;
                                    haberAcum += diferenciaExis;                                    
                                    saldoAcreedorAcum += diferenciaExis;

                                    if (this._incluiracumulado)
                                        dtBalancePerdidasYGanancias.Rows.Add(drExisFina["varia"], drExisFina["nombre_varia"], decimal.Zero, diferenciaExis, decimal.Zero, diferenciaExis,
                                        decimal.Zero, diferenciaExis, decimal.Zero, diferenciaExis, false);
                                    else
                                        dtBalancePerdidasYGanancias.Rows.Add(drExisFina["varia"], drExisFina["nombre_varia"], decimal.Zero, diferenciaExis, decimal.Zero, diferenciaExis, false);
                                    // Group rows for the existencias difference are updated or
                                    // created only in this no-match path. The group code is the
                                    // first numDigitostemp characters of varia, matched trimmed.
                                    if (subtotalesPorGrupo)
                                    {
                                        for (int i = 1; i < numDigitosDeTrabajo; i++)
                                        {
                                            if (i >= 1 && i <= this.numDigitosCuenta && lisNivelesSeleccionados.Contains(nivelSeleccionado - i))
                                            {
                                                numDigitostemp = _GetNumDigitosDeTrabajo(nivelSeleccionado - i);
                                                string cuentas = drExisFina["varia"].ToString().Substring(0, numDigitostemp);
                                                DataRow[] drResult2 = dtBalancePerdidasYGanancias.Select(String.Format("Trim(cuenta)='{0}'", cuentas.ToString().Trim()));
                                                if (drResult2 != null && drResult2.Length == 1) // si la cuenta existe en el resultado se edita el saldo
                                                {
                                                    drResult2[0].BeginEdit();
                                                    drResult2[0]["haber"] = Convert.ToDecimal(drResult2[0]["haber"]) + diferenciaExis;
                                                    drResult2[0]["saldodeudor"] = 0;
                                                    drResult2[0]["saldoacreedor"] = Convert.ToDecimal(drResult2[0]["haber"]) - Convert.ToDecimal(drResult2[0]["debe"]);
                                                    drResult2[0].EndEdit();
                                                    if (this._incluiracumulado)
                                                    {
                                                        drResult2[0].BeginEdit();
                                                        drResult2[0]["habertotal"] = Convert.ToDecimal(drResult2[0]["habertotal"]) + diferenciaExis;
                                                        drResult2[0]["saldoacreedortotal"] = Convert.ToDecimal(drResult2[0]["saldoacreedortotal"]) + diferenciaExis;
                                                        drResult2[0].EndEdit();
                                                    }
                                                }
                                                else
                                                {
                                                    // A new group row takes its name from
                                                    // _GetNombreCuenta, given the group code, the level
                                                    // and numDigitosDeTrabajo - i, and is marked bold.
                                                    string nombreNuevaCuentaEntornoASubniveles = _GetNombreCuenta(cuentas, (nivelSeleccionado - i), (numDigitosDeTrabajo - i));
                                                    if (this._incluiracumulado)
                                                    {
                                                        dtBalancePerdidasYGanancias.Rows.Add(cuentas, nombreNuevaCuentaEntornoASubniveles, decimal.Zero, diferenciaExis, decimal.Zero, diferenciaExis,
                                                        decimal.Zero, diferenciaExis, decimal.Zero, diferenciaExis, true);
                                                    }
                                                    else
                                                        dtBalancePerdidasYGanancias.Rows.Add(cuentas, nombreNuevaCuentaEntornoASubniveles, decimal.Zero, diferenciaExis, decimal.Zero, diferenciaExis, true);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // A negative debit balance is moved to the credit balance as a positive amount,
                // and a negative credit balance to the debit side: saldodeudor -200 with
                // saldoacreedor 0 becomes 0 and 200. Only rows with bold false also adjust the
                // running balance totals, so group rows leave them unchanged.
                foreach (DataRow dr in dtBalancePerdidasYGanancias.Rows)
                {
                    if (Convert.ToDecimal(dr["saldodeudor"]) < decimal.Zero)
                    {
                        if (Convert.ToBoolean(dr["bold"]) == false)
                        {
                            saldoDeudor = saldoDeudor - Convert.ToDecimal(dr["saldodeudor"]);
                            saldoAcreedor = saldoAcreedor + Math.Abs(Convert.ToDecimal(dr["saldodeudor"]));
                        }
                        dr.BeginEdit();
                        dr["saldoacreedor"] = Convert.ToDecimal(dr["saldoacreedor"]) + Math.Abs(Convert.ToDecimal(dr["saldodeudor"]));
                        dr["saldodeudor"] = Convert.ToDecimal(decimal.Zero);
                        dr.EndEdit();
                    }
                    else if (Convert.ToDecimal(dr["saldoacreedor"]) < decimal.Zero)
                    {
                        if (Convert.ToBoolean(dr["bold"]) == false)
                        {
                            saldoDeudor = saldoDeudor + Math.Abs(Convert.ToDecimal(dr["saldoacreedor"]));
                            saldoAcreedor = saldoAcreedor - Convert.ToDecimal(dr["saldoacreedor"]);
                        }
                        dr.BeginEdit();
                        dr["saldodeudor"] = Convert.ToDecimal(dr["saldodeudor"]) + Math.Abs(Convert.ToDecimal(dr["saldoacreedor"]));
                        dr["saldoacreedor"] = Convert.ToDecimal(decimal.Zero);
                        dr.EndEdit();
                    }

                    // With accumulation, the four total columns get the same treatment, and the
                    // accumulated running balances are adjusted for non-bold rows.
                    if (this._incluiracumulado)
                    {
                        if (Convert.ToDecimal(dr["saldodeudortotal"]) < decimal.Zero)
                        {
                            if (Convert.ToBoolean(dr["bold"]) == false)
                            {
                                saldoDeudorAcum = saldoDeudorAcum - Convert.ToDecimal(dr["saldodeudortotal"]);
                                saldoAcreedorAcum = saldoAcreedorAcum + Math.Abs(Convert.ToDecimal(dr["saldodeudortotal"]));
                            }
                            dr.BeginEdit();
                            dr["saldoacreedortotal"] = Convert.ToDecimal(dr["saldoacreedortotal"]) + Math.Abs(Convert.ToDecimal(dr["saldodeudortotal"]));
                            dr["saldodeudortotal"] = Convert.ToDecimal(decimal.Zero);
                            dr.EndEdit();
                        }
                        else if (Convert.ToDecimal(dr["saldoacreedortotal"]) < decimal.Zero)
                        {
                            if (Convert.ToBoolean(dr["bold"]) == false)
                            {
                                saldoDeudorAcum = saldoDeudorAcum + Math.Abs(Convert.ToDecimal(dr["saldoacreedortotal"]));
                                saldoAcreedorAcum = saldoAcreedorAcum - Convert.ToDecimal(dr["saldoacreedortotal"]);
                            }
                            dr.BeginEdit();
                            dr["saldodeudortotal"] = Convert.ToDecimal(dr["saldodeudortotal"]) + Math.Abs(Convert.ToDecimal(dr["saldoacreedortotal"]));
                            dr["saldoacreedortotal"] = Convert.ToDecimal(decimal.Zero);
                            dr.EndEdit();
                        }
                    }
                }

                // Sorting by cuenta happens before the result and grand-total rows are appended,
                // so those two rows stay last whatever their codes are.
                _OrdenarDataTable(ref dtBalancePerdidasYGanancias, "cuenta", tipoOrdenacion.ASC);

                if (this._incluiracumulado)
                {
                    // The result row balances the sides. With debe 1000 and haber 1500, its debe
                    // and saldodeudor are 500 and its haber and saldoacreedor are 0; with debe
                    // greater than haber the difference goes to the credit side instead. The
                    // accumulated columns follow the same rule, and the months are zero.
                    dtBalancePerdidasYGanancias.Rows.Add(cuentaPerdidasYGanancias, nombreCuentaPerdidasYGanancias,
                        (debe < haber ? haber - debe : decimal.Zero), (debe > haber ? debe - haber : decimal.Zero),
                        (debe < haber ? haber - debe : decimal.Zero), (debe > haber ? debe - haber : decimal.Zero),
                        (debeAcum < haberAcum ? haberAcum - debeAcum : decimal.Zero), (debeAcum > haberAcum ? debeAcum - haberAcum : decimal.Zero),
                        (debeAcum < haberAcum ? haberAcum - debeAcum : decimal.Zero), (debeAcum > haberAcum ? debeAcum - haberAcum : decimal.Zero), true,
                        decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero,
                        decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero,
                        decimal.Zero, decimal.Zero);

                    // The grand-total row adds the row just appended, which is the result row, to
                    // the running totals. In the 1000/1500 example, debe becomes 1000 + 500 = 1500
                    // and haber becomes 1500 + 0, so both sides match. Because the result row's
                    // months are zero, the month totals are the running month sums. Code and name
                    // are empty, and the row is bold.
                    dtBalancePerdidasYGanancias.Rows.Add(string.Empty, string.Empty,
                        debe + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["debe"]),
                        haber + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["haber"]),
                        saldoDeudor + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["saldodeudor"]),
                        saldoAcreedor + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["saldoacreedor"]),
                        debeAcum + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["debetotal"]),
                        haberAcum + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["habertotal"]),
                        saldoDeudorAcum + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["saldodeudortotal"]),
                        saldoAcreedorAcum + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["saldoacreedortotal"]), true,                                   
                        enero + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["enero"]),
                        febrero + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["febrero"]),
                        marzo + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["marzo"]),
                        abril + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["abril"]),
                        mayo + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["mayo"]),
                        junio + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["junio"]),
                        julio + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["julio"]),
                        agosto + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["agosto"]),
                        septiembre + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["septiembre"]),
                        octubre + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["octubre"]),
                        noviembre + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["noviembre"]),
                        diciembre + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["diciembre"]));
                }
                else
                {
                    // Same balancing result row without the total columns: 19 values in all, with
                    // bold true and zero months.
                    dtBalancePerdidasYGanancias.Rows.Add(cuentaPerdidasYGanancias, nombreCuentaPerdidasYGanancias,
                        (debe < haber ? haber - debe : decimal.Zero), (debe > haber ? debe - haber : decimal.Zero),
                        (debe < haber ? haber - debe : decimal.Zero), (debe > haber ? debe - haber : decimal.Zero), true,
                        decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero,
                        decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero,
                        decimal.Zero, decimal.Zero);

                    // Grand total for the layout without accumulation. It again adds the result
                    // row, now the last row, so debit and credit totals come out equal.
                    dtBalancePerdidasYGanancias.Rows.Add(string.Empty, string.Empty,
                        debe + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["debe"]),
                        haber + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["haber"]),
                        saldoDeudor + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["saldodeudor"]),
                        saldoAcreedor + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["saldoacreedor"]), true,
                        enero + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["enero"]),
                        febrero + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["febrero"]),
                        marzo + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["marzo"]),
                        abril + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["abril"]),
                        mayo + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["mayo"]),
                        junio + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["junio"]),
                        julio + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["julio"]),
                        agosto + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["agosto"]),
                        septiembre + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["septiembre"]),
                        octubre + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["octubre"]),
                        noviembre + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["noviembre"]),
                        diciembre + Convert.ToDecimal(dtBalancePerdidasYGanancias.Rows[dtBalancePerdidasYGanancias.Rows.Count - 1]["diciembre"]));
                }
            }

            // obtener registros secundarios (mantiene las opciones generadas anteriormente)
            // así como las opciones de filtrado
            if (_incluirSecundarias)
            {
                // This step runs whether or not _PreValidarConsulta succeeded and works from
                // whatever rows dtBalancePerdidasYGanancias holds at this point. numero_digitos
                // starts at the detail digit count.
                int numero_digitos = numDigitosDeTrabajo;

                // Collects each distinct non-blank code with trailing spaces removed.
                // DefaultIfEmpty leaves a single empty string in the list when there are no codes,
                // so _ConstruirQuerySecun always receives at least one entry.
                List<string> lstCodigosEncontrados = dtBalancePerdidasYGanancias.AsEnumerable()
                                                     .Where(r => !string.IsNullOrWhiteSpace(r.Field<string>("cuenta")))
                                                     .Select(r => r.Field<string>("cuenta").TrimEnd())  // quita espacios por la derecha
                                                     .Distinct()
                                                     .DefaultIfEmpty("")
                                                     .ToList();

                // The false argument marks the period query. Lower-level secondary rows are merged
                // in only when several levels are selected and the order is Plan_analitico.
                DataTable arg = this._ConstruirQuerySecun(lstCodigosEncontrados, false, numero_digitos);
                if (subtotalesPorGrupo && ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
                {
                    for (int i = 1; i < numDigitosDeTrabajo; i++)
                    {
                        if (i >= 1 && i <= this.numDigitosCuenta && lisNivelesSeleccionados.Contains(nivelSeleccionado - i))
                        {
                            numero_digitos = _GetNumDigitosDeTrabajo(nivelSeleccionado - i);

                            DataTable dtAux = null;

                            dtAux = this._ConstruirQuerySecun(lstCodigosEncontrados, false, numero_digitos);
                            arg.Merge(dtAux);
                            // After each merge the rows are re-sorted by ejercicio, codplan,
                            // codigona1, codigona2 and cuenta, and ToTable copies the sorted view
                            // into a new table.
                            arg.DefaultView.Sort = "ejercicio ASC, codplan ASC, codigona1 ASC, codigona2 ASC, cuenta ASC";
                            arg = arg.DefaultView.ToTable();
                        }
                    }
                }
                // The analytic code filter is applied to the merged period table before any
                // accumulated handling.
                FiltrarPorCodigoAnalitico(ref arg);

                if (_incluiracumulado)
                {
                    // numero_digitos is reset because the period loop above may have left it at a
                    // lower level's digit count.
                    numero_digitos = numDigitosDeTrabajo;
                    // The true argument marks the accumulated query. It goes through the same
                    // level merge and filter as the period table, so both are shaped alike.
                    DataTable aux = this._ConstruirQuerySecun(lstCodigosEncontrados, true, numero_digitos);
                    if (subtotalesPorGrupo && ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
                    {
                        for (int i = 1; i < numDigitosDeTrabajo; i++)
                        {
                            if (i >= 1 && i <= this.numDigitosCuenta && lisNivelesSeleccionados.Contains(nivelSeleccionado - i))
                            {
                                numero_digitos = _GetNumDigitosDeTrabajo(nivelSeleccionado - i);

                                DataTable dtAux = null;

                                dtAux = this._ConstruirQuerySecun(lstCodigosEncontrados, true, numero_digitos);
                                aux.Merge(dtAux);
                                aux.DefaultView.Sort = "ejercicio ASC, codplan ASC, codigona1 ASC, codigona2 ASC, cuenta ASC";
                                aux = aux.DefaultView.ToTable();
                            }
                        }
                    }
                    FiltrarPorCodigoAnalitico(ref aux);

                    // Both filtered tables are passed by ref, so arg may come back changed before
                    // it is grouped and injected.
                    TratamientoAcumuladosSecun(ref arg, ref aux);
                }
                // Grouping and injection happen only when secondary rows remain after filtering,
                // and only when the main table already has rows.
                if (arg.Rows.Count > 0)
                {
                    _TratamientoAgrupar(ref arg);

                    if (_incluirSecundarias == true && dtBalancePerdidasYGanancias != null && dtBalancePerdidasYGanancias.Rows.Count > 0)
                    {
                        InyectarRegistrosSecun(ref dtBalancePerdidasYGanancias, arg);
                    }
                }
            }

            if (_incluiracumulado)
            {
                // With accumulation the total debit and credit columns are passed too, matching
                // the 23-value rows built above; otherwise only debe and haber are passed.
                this.VaciarSiCero(dtBalancePerdidasYGanancias, "debe", "haber", "debetotal", "habertotal");
            }
            else
            {
                this.VaciarSiCero(dtBalancePerdidasYGanancias, "debe", "haber");
            }
            // The same field instance that was filled above is returned, including its appended
            // result and total rows.
            return dtBalancePerdidasYGanancias;
        }
    }
}
