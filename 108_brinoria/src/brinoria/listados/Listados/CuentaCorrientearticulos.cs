/*
 * Supports a per-article stock movement listing (entradas, salidas and stock per line) with lot
 * and serial drill-down, unit masks, option defaults and opening-balance rows. NavigateLotes and
 * NavigateSeries take a selected result row and pass it to ObtenerLotes or ObtenerSeries. Those
 * methods pick a query by the row's tipo code and show what it returns in a read-only Seleccionar
 * dialog. prepararDatatable builds an empty, typed _dtDades. When the listing groups by article,
 * consultarAcumulado values stock from the period start to the day before the range and collapses
 * it through consultarAcumuladoAgrupar into "ACUMULADO ANTERIOR" rows for datosAcumular. The
 * methods share state through _Ejercicios, _Filtros and the _lPeso and _lCajas flags.
 */
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.ewbase;
using brinoria.global;
using brinoria.listados.Clases;
using brinoria.lote.Clases;
using brinoria.serie;
using brinoria.txtbox.UserControls;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.listados.Listados
{
    public partial class CuentaCorriente : Clases.Listados
    {
        // Obtiene los datos de lote de la línea seleccionada
        private DataTable ObtenerLotes(DataRow trRow, bool incluirOrigenDeposito)
        {
            // Starts as an empty table and is returned unchanged when the row is not a lot
            // article, lacks a company or article, or its tipo matches no case below.
            DataTable loDtLotes = new DataTable();
            // Obtiene los datos de la línea seleccionada
            string lcEmpresa = Convert.ToString(trRow["empresa"]);
            string lcNumero = Convert.ToString(trRow["numero"]);
            string lcLetra = Convert.ToString(trRow["letra"]);
            string lcTipo = Convert.ToString(trRow["tipo"]);
            string lcAlmacen = Convert.ToString(trRow["almacen"]);
            string lcFecha = Convert.ToString(trRow["fecha"]);
            string lcTipodocumento = Convert.ToString(trRow["tipo_documento"]);
            string lcCuenta = Convert.ToString(trRow["cuenta"]);
            string lcArticulo = Convert.ToString(trRow["articulo"]);
            string lcTalla = Convert.ToString(trRow["talla"]);
            string lcColor = Convert.ToString(trRow["color"]);
            string lcDocumento = Convert.ToString(trRow["documento"]);
            // Convert.ToBoolean throws on DBNull, so artlote must hold a value in every row that
            // reaches this method.
            bool llArtlote = Convert.ToBoolean(trRow["artlote"]);

            // Defaults to the greatest entry of _Ejercicios; a row with a periodo column overrides
            // it, so multi-exercise results query the exercise each movement came from.
            string ejercicioBD = _Ejercicios.Max(e => e); ;
            if (trRow.Table.Columns.Contains("periodo"))
            {
                ejercicioBD = Convert.ToString(trRow["periodo"]);
            }

            if (!string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(lcArticulo) && llArtlote)
            {
                // The date is converted only inside the guard, so rows that skip the lookup never
                // need a valid fecha.
                DateTime ldFecha = Convert.ToDateTime(trRow["fecha"]);
                Lote loLote = new Lote();
                // Common keys on the lt alias: same date, company, article, size and colour; each
                // piece begins with AND so the per-type keys below can be concatenated onto it.
                string filtro = " AND lt.fecha = " + DB.SQLString(ldFecha) +
                                " AND lt.empresa = " + DB.SQLString(lcEmpresa) +
                                " AND lt.articulo = " + DB.SQLString(lcArticulo) +
                                " AND lt.talla = " + DB.SQLString(lcTalla) +
                                " AND lt.color = " + DB.SQLString(lcColor);
                // Trimmed because the code may arrive padded. The code chooses the lot method and
                // the extra key; only AC and AV receive ejercicioBD and incluirOrigenDeposito, the
                // other cases are called without an exercise.
                switch (lcTipo.Trim())
                {
                    case "AC":
                        // AC narrows by document number plus supplier, the supplier being taken
                        // from the row's cuenta column.
                        loDtLotes = loLote._Inventa_Lotes_Ltalbco_Multiejer(filtro +
                        " AND lt.numero = " + DB.SQLString(lcNumero) +
                        " AND lt.proveedor = " + DB.SQLString(lcCuenta), ejercicioBD, incluirOrigenDeposito);
                        break;
                    case "AV":
                        // AV narrows by document number plus letra.
                        loDtLotes = loLote._Inventa_Lotes_Ltalbve_Multiejer(filtro +
                        " AND lt.numero = " + DB.SQLString(lcNumero) +
                        " AND lt.letra = " + DB.SQLString(lcLetra), ejercicioBD, incluirOrigenDeposito);
                        break;
                    case "TR":
                        loDtLotes = loLote._Inventa_Lotes_Ltalbtr_Salidas(filtro +
                        " AND lt.numero = " + DB.SQLString(lcNumero), false);
                        break;
                    case "TT":
                        loDtLotes = loLote._Inventa_Lotes_Ltalbtr_Entradas(filtro +
                        " AND lt.numero = " + DB.SQLString(lcNumero));
                        break;
                    case "AR":
                        loDtLotes = loLote._Inventa_Lotes_Ltalbre(filtro +
                        " AND lt.numero = " + DB.SQLString(lcNumero), false);
                        break;
                    case "R":
                        // R has no number key; it is matched by warehouse and documento instead.
                        loDtLotes = loLote._Inventa_Lotes_Ltregul(filtro +
                        " AND lt.almacen = " + DB.SQLString(lcAlmacen) +
                        " AND lt.documento = " + DB.SQLString(lcDocumento));
                        break;
                    case "SI":
                        // SI is matched only by warehouse on top of the common keys.
                        loDtLotes = loLote._Inventa_Lotes_Ltstini(filtro +
                        " AND lt.almacen = " + DB.SQLString(lcAlmacen));
                        break;
                    case "PC":
                        loDtLotes = loLote._Inventa_Lotes_Ltcprod(filtro +
                        " AND lt.almacen = " + DB.SQLString(lcAlmacen) +
                        " AND lt.numero = " + DB.SQLString(lcNumero));
                        break;
                    case "PD":
                        loDtLotes = loLote._Inventa_Lotes_Ltdprod(filtro +
                        " AND lt.almacen = " + DB.SQLString(lcAlmacen) +
                        " AND lt.numero = " + DB.SQLString(lcNumero), false);
                        break;
                    case "TC":
                        loDtLotes = loLote._Inventa_Lotes_Ltctran(filtro +
                        " AND lt.almacen = " + DB.SQLString(lcAlmacen) +
                        " AND lt.numero = " + DB.SQLString(lcNumero), false);
                        break;
                    case "TD":
                        loDtLotes = loLote._Inventa_Lotes_Ltdtran(filtro +
                        " AND lt.almacen = " + DB.SQLString(lcAlmacen) +
                        " AND lt.numero = " + DB.SQLString(lcNumero));
                        break;
                    case "DC":
                        loDtLotes = loLote._Inventa_Lotes_Ltdepco(filtro +
                        " AND lt.numero = " + DB.SQLString(lcNumero));
                        break;
                    case "DV":
                        loDtLotes = loLote._Inventa_Lotes_Ltdepve(filtro +
                        " AND lt.numero = " + DB.SQLString(lcNumero) +
                        " AND lt.letra = " + DB.SQLString(lcLetra), false);
                        break;
                    // Any other code, including MD, which only ObtenerSeries handles, leaves the
                    // empty table.
                    default:
                        break;
                }
            }
            return loDtLotes;
        }

        // Generación y tratamiento de datos de lote
        private void NavigateLotes(DataRow trRow)
        {
            string titulo = string.Empty;
            // The drill-down passes false for incluirOrigenDeposito; that flag only reaches the AC
            // and AV queries.
            DataTable loDtLotes = ObtenerLotes(trRow, false);
            if (loDtLotes != null && loDtLotes.Rows.Count > 0)
            {
                // The title is read from the first row before the key columns are removed below.
                // The article is trimmed, while size and colour are appended untrimmed and only
                // when non-blank. Example: articulo "A10 ", blank talla, color "RJ" gives "Ver
                // <lot name> del artículo A10 - color RJ".
                titulo = "Ver " + getNombreLotes() + " del artículo " + Convert.ToString(loDtLotes.Rows[0]["articulo"]).Trim();
                titulo += !string.IsNullOrWhiteSpace(Convert.ToString(loDtLotes.Rows[0]["talla"])) ? " - talla " + Convert.ToString(loDtLotes.Rows[0]["talla"]) : "";
                titulo += !string.IsNullOrWhiteSpace(Convert.ToString(loDtLotes.Rows[0]["color"])) ? " - color " + Convert.ToString(loDtLotes.Rows[0]["color"]) : "";
                // DataColumnCollection.Remove throws when the column is absent, so the lot query
                // result must contain fecha2, fecha, almacen, articulo, talla and color, plus peso
                // and caducidad whenever their conditions remove them.
                loDtLotes.Columns.Remove("fecha2");
                loDtLotes.Columns.Remove("fecha");
                // The weight column stays visible only when _lPeso is set.
                if (!_lPeso)
                {
                    loDtLotes.Columns.Remove("peso");
                }
                // Expiry is hidden when getSinCaducidadLotes() reports lots without expiry.
                if (getSinCaducidadLotes())
                {
                    loDtLotes.Columns.Remove("caducidad");
                }                
                loDtLotes.Columns.Remove("almacen");
                loDtLotes.Columns.Remove("articulo");
                loDtLotes.Columns.Remove("talla");
                loDtLotes.Columns.Remove("color");
                // Read-only and without an accept button, so the dialog is for browsing only and
                // returns nothing to this method.
                new Seleccionar()
                {
                    _DataTable = loDtLotes,
                    _Titulo = titulo,
                    _Boto_Aceptar = false,
                    _Solo_lectura = true,
                    _Texto_Cancelar = "&Cerrar"
                }._ShowDialog();
            }
        }

        // Obtiene los datos de serie de la línea seleccionada
        private DataTable ObtenerSeries(DataRow trRow, bool incluirOrigenDeposito)
        {
            // Starts empty and is returned unchanged when the row is not a serial article, lacks a
            // company or article, or its tipo matches no case.
            DataTable loStockdeseries = new DataTable();
            // Obtiene los datos de la línea seleccionada
            string lcEmpresa = Convert.ToString(trRow["empresa"]);
            string lcNumero = Convert.ToString(trRow["numero"]);
            string lcLetra = Convert.ToString(trRow["letra"]);
            string lcTipo = Convert.ToString(trRow["tipo"]);
            string lcAlmacen = Convert.ToString(trRow["almacen"]);
            string lcFecha = Convert.ToString(trRow["fecha"]);
            string lcTipodocumento = Convert.ToString(trRow["tipo_documento"]);
            string lcCuenta = Convert.ToString(trRow["cuenta"]);
            string lcArticulo = Convert.ToString(trRow["articulo"]);
            string lcTalla = Convert.ToString(trRow["talla"]);
            string lcColor = Convert.ToString(trRow["color"]);
            string lcDocumento = Convert.ToString(trRow["documento"]);
            // Convert.ToBoolean throws on DBNull, so artserie must hold a value in every row that
            // reaches here.
            bool llArtserie = Convert.ToBoolean(trRow["artserie"]);

            // Same exercise choice as for lots: the greatest of _Ejercicios, overridden by the
            // row's periodo when that column exists.
            string ejercicioBD = _Ejercicios.Max(e => e); ;
            if (trRow.Table.Columns.Contains("periodo"))
            {
                ejercicioBD = Convert.ToString(trRow["periodo"]);
            }

            if (!string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(lcArticulo) && llArtserie)
            {
                DateTime ldFecha = Convert.ToDateTime(trRow["fecha"]);
                StocksDeSeries loStocksDeSeries = new StocksDeSeries();
                // The serial filter splits keys between the header alias c (date, company) and the
                // detail alias d (article, size, colour).
                string filtro = " AND c.fecha = " + DB.SQLString(ldFecha) +
                                " AND c.empresa = " + DB.SQLString(lcEmpresa) +
                                " AND d.articulo = " + DB.SQLString(lcArticulo) +
                                " AND d.talla = " + DB.SQLString(lcTalla) +
                                " AND d.color = " + DB.SQLString(lcColor);
                // Unlike the lot version, every case except MD receives ejercicioBD;
                // incluirOrigenDeposito still reaches only AC and AV.
                switch (lcTipo.Trim())
                {
                    case "AC":
                        loStockdeseries = loStocksDeSeries._InventaSeries_Comser(filtro +
                        " AND c.numero = " + DB.SQLString(lcNumero) +
                        " AND c.proveedor = " + DB.SQLString(lcCuenta), ejercicioBD, incluirOrigenDeposito);
                        break;
                    case "AV":
                        loStockdeseries = loStocksDeSeries._InventaSeries_Venser(filtro +
                        " AND c.numero = " + DB.SQLString(lcNumero) +
                        " AND c.letra = " + DB.SQLString(lcLetra), ejercicioBD, false, incluirOrigenDeposito);
                        break;
                    case "TR":
                        loStockdeseries = loStocksDeSeries._InventaSeries_Traspser_Salidas(filtro +
                        " AND c.numero = " + DB.SQLString(lcNumero), ejercicioBD, false);
                        break;
                    case "TT":
                        loStockdeseries = loStocksDeSeries._InventaSeries_Traspser_Entradas(filtro +
                        " AND c.numero = " + DB.SQLString(lcNumero), ejercicioBD);
                        break;
                    case "AR":
                        loStockdeseries = loStocksDeSeries._InventaSeries_Reguser(filtro +
                        " AND c.numero = " + DB.SQLString(lcNumero), ejercicioBD, false);
                        break;
                    case "R":
                        loStockdeseries = loStocksDeSeries._InventaSeries_Regulariser(filtro +
                        " AND c.almacen = " + DB.SQLString(lcAlmacen) +
                        " AND c.documento = " + DB.SQLString(lcDocumento), ejercicioBD);
                        break;
                    case "SI":
                        loStockdeseries = loStocksDeSeries._InventaSeries_Inicialser(filtro +
                        " AND c.almacen = " + DB.SQLString(lcAlmacen), ejercicioBD);
                        break;
                    case "PC":
                        // For PC, PD, TC and TD the warehouse is matched on the detail alias d,
                        // while the number stays on the header alias c.
                        loStockdeseries = loStocksDeSeries._InventaSeries_Prodser(filtro +
                        " AND d.almacen = " + DB.SQLString(lcAlmacen) +
                        " AND c.numero = " + DB.SQLString(lcNumero), ejercicioBD);
                        break;
                    case "PD":
                        loStockdeseries = loStocksDeSeries._InventaSeries_Produser(filtro +
                        " AND d.almacen = " + DB.SQLString(lcAlmacen) +
                        " AND c.numero = " + DB.SQLString(lcNumero), ejercicioBD, false);
                        break;
                    case "TC":
                        loStockdeseries = loStocksDeSeries._InventaSeries_Transser(filtro +
                        " AND d.almacen = " + DB.SQLString(lcAlmacen) +
                        " AND c.numero = " + DB.SQLString(lcNumero), ejercicioBD, false);
                        break;
                    case "TD":
                        // TD is the only case that passes true as the last argument; TC passes
                        // false for the same kind of key.
                        loStockdeseries = loStocksDeSeries._InventaSeries_Transer(filtro +
                        " AND d.almacen = " + DB.SQLString(lcAlmacen) +
                        " AND c.numero = " + DB.SQLString(lcNumero), ejercicioBD, true);
                        break;
                    case "DC":
                        loStockdeseries = loStocksDeSeries._InventaSeries_Depcser(filtro +
                        " AND c.numero = " + DB.SQLString(lcNumero), ejercicioBD);
                        break;
                    case "DV":
                        loStockdeseries = loStocksDeSeries._InventaSeries_Depser(filtro +
                        " AND c.numero = " + DB.SQLString(lcNumero) +
                        " AND c.letra = " + DB.SQLString(lcLetra), ejercicioBD, false);
                        break;
                    case "MD":
                        // MD compares the row's numero with c.modelo and is the only serial case
                        // called without an exercise.
                        loStockdeseries = loStocksDeSeries._InventaSeries_Montajes(filtro +
                        " AND c.modelo = " + DB.SQLString(lcNumero));
                        break;
                    default:
                        break;
                }
            }
            return loStockdeseries;
        }

        // Generación y tratamiento de datos de serie
        private void NavigateSeries(DataRow trRow)
        {
            string titulo = string.Empty;
            // As with lots, the display lookup passes false for incluirOrigenDeposito.
            DataTable loStockdeseries = ObtenerSeries(trRow, false);
            if (loStockdeseries != null && loStockdeseries.Rows.Count > 0)
            {
                // The wording is fixed to "series", whereas the lot title uses getNombreLotes().
                // Size and colour are appended only when non-blank.
                titulo = "Ver series del artículo " + Convert.ToString(loStockdeseries.Rows[0]["articulo"]).Trim();
                titulo += !string.IsNullOrWhiteSpace(Convert.ToString(loStockdeseries.Rows[0]["talla"])) ? " - talla " + Convert.ToString(loStockdeseries.Rows[0]["talla"]) : "";
                titulo += !string.IsNullOrWhiteSpace(Convert.ToString(loStockdeseries.Rows[0]["color"])) ? " - color " + Convert.ToString(loStockdeseries.Rows[0]["color"]) : "";
                // Only the four key columns are dropped; each must exist or Remove throws.
                loStockdeseries.Columns.Remove("almacen");
                loStockdeseries.Columns.Remove("articulo");
                loStockdeseries.Columns.Remove("talla");
                loStockdeseries.Columns.Remove("color");
                new Seleccionar()
                {
                    _DataTable = loStockdeseries,
                    _Titulo = titulo,
                    _Boto_Aceptar = false,
                    _Solo_lectura = true,
                    _Texto_Cancelar = "&Cerrar"
                }._ShowDialog();
            }
        }

        public override void _SetColumnMasks()
        {
            // With no results the method returns before base._SetColumnMasks runs.
            if (_Resultados == null)
                return;

            foreach (DataColumn dc in _Resultados.Columns)
            {
                // The listed quantity columns get the unit mask and the rest are left to the base.
                // ExtendedProperties.Add throws if "Mascara" is already on a column, so this
                // should run once per result table.
                switch (dc.ColumnName.ToString().Trim())
                {
                    case "entradas":
                    case "salidas":
                    case "lote_entradas":
                    case "entradas_peso":
                    case "lote_salidas":
                    case "salidas_peso":
                    case "stock_series":
                    case "serieart_entradas":
                    case "serieart_salidas":
                    case "stock":
                        dc.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                        break;
                    default:
                        break;
                }
            }

            // The base call runs after the unit masks have been attached.
            base._SetColumnMasks();
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // Base defaults are applied first, so the visibility, caption and warehouse changes
            // below override them.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // Without lots the breakdown checkbox is hidden; with lots its caption uses the
            // configured lot name from getNombreLotes().
            if (!_lUsaLotes && toControlsOpciones.ContainsKey("chDesglosarporlotes"))
            {
                
                ((Control)toControlsOpciones["chDesglosarporlotes"]).Visible = false;    
            }
            else if (toControlsOpciones.ContainsKey("chDesglosarporlotes"))
            {
                ((Control)toControlsOpciones["chDesglosarporlotes"]).Text = "Desglosar por " + getNombreLotes();
            }

            // The series checkbox is only hidden when series are not used; its caption is left as
            // is.
            if (!_lUsaSeries && toControlsOpciones.ContainsKey("chDesglosarporseries"))
            {
                ((Control)toControlsOpciones["chDesglosarporseries"]).Visible = false;
            }
            // Unless the form was opened by direct navigation, the warehouse range starts at one
            // warehouse. Example: wc_almacen "02" gives a range from 02 to 02.
            if (!_NavegacionDirecta && toControlsFiltros.ContainsKey("txtAlmacenDesdeHasta"))
            {
                txtAlmacenDesdeHasta loAlmacen = (txtAlmacenDesdeHasta)toControlsFiltros["txtAlmacenDesdeHasta"];
                loAlmacen._Desde = Convert.ToString(EW_GLOBAL._GetVariable("wc_almacen"));
                loAlmacen._Hasta = Convert.ToString(EW_GLOBAL._GetVariable("wc_almacen"));
            }
        }

        public override bool _Valid()
        {
            // No cross-field checks: every filter combination is accepted.
            return (true);
        }

        private void prepararDatatable()
        {
            string lcSql = string.Empty;

            // WHERE 1=2 returns no rows; the query only fixes the columns and their types.
            // Space(n) gives fixed-width text (almdest uses _nLenAlmacen), SUM(_cCeros) gives
            // numeric quantity columns, and _cCamposAgregados appends the remaining fields.
            lcSql = " SELECT d.empresa, Space(10) as Numero, space(2) as letra, d.linia,  MAX('01') as orden, MAX('SI') as tipo, MAX('Stock Inicial') as tipo_documento,  d.fecha, MAX(" + _cCuenta + ") as cuenta, MAX('') as nombre_cuenta,  d.almacen, " +
                          "Space(" + _nLenAlmacen.ToString() + ") as almdest, Space(15) as documento,  MAX(d.articulo) as articulo, MAX(a.nombre) as nombre_articulo, MAX(d.talla) as talla, MAX(d.color) as color,  " +
                          "SUM(" + _cCeros + ") as salidas, SUM(" + _cCeros + ") as entradas,  SUM(" + _cCeros + ") as salidas_cajas, SUM(" + _cCeros + ") as entradas_cajas,  " +
                          "SUM(" + _cCeros + ") as salidas_peso, SUM(" + _cCeros + ") as entradas_peso, " + _cCamposAgregados + " " +
                          "FROM " + DB.SQLDatabase("", "STOCKINI") + " c  " +
                          "INNER JOIN " + DB.SQLDatabase("", "STOCKINI") + " d  " +
                          "ON c.empresa = d.empresa AND c.almacen = d.almacen AND c.fecha = d.fecha AND c.linia = d.linia  " +
                          "INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a  " +
                          "ON d.articulo = a.codigo AND a.stock = 0 WHERE 1=2 " +
                          "GROUP BY d.empresa, d.almacen, d.fecha, d.linia ";

            // Runs against the exercises in _Ejercicios and writes the result into _dtDades
            // through the ref argument.
            DB.SQLExecEjer(lcSql, ref _dtDades, _Ejercicios);

            // The empty schema passes through consultarInicialAgrupar, and its result replaces
            // _dtDades.
            _dtDades = consultarInicialAgrupar(_dtDades);
        }

        private void consultarAcumulado()
        {
            // Opening-balance rows are only built when the listing groups by article.
            if (!_agruparPorArticulo)
            {
                return;
            }
            string lcSql = string.Empty, lcArticulo = string.Empty, lcDescripcion = string.Empty;
            DataTable dtDades = new DataTable();
            DateTime dtFecha = filtroFechaAcumulado("Fecha", "Desde");

            // When the range starts on the period start (wd_periodoini) there are no earlier
            // movements in the period, so no accumulated row is produced.
            if (dtFecha != Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")))
            {
                // The accumulated range ends the day before the listing starts: a listing from day
                // 15 accumulates from the period start through day 14.
                dtFecha = dtFecha.AddDays(-1);
                bool lAddtalla = false;
                bool lAddcolor = false;
                // The filters are copied so _Filtros is left untouched; the keys are removed
                // before Add because Dictionary.Add throws on an existing key.
                var filtrosFecha = new Dictionary<string, object>(_Filtros);
                filtrosFecha.Remove("FechaDesde");
                filtrosFecha.Remove("FechaHasta");
                filtrosFecha.Add("FechaDesde", Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")));
                filtrosFecha.Add("FechaHasta", dtFecha);
                // The valuation runs with the copied date range and these literal option flags;
                // the quantities used below come from its _Execute result.
                var valStocks = new ValoracionStock
                {
                    _Filtros = filtrosFecha,
                    _Opciones =
                    {
                        { "lCalculodelprecio", false },
                        { "lIncluirarticulosde", true },
                        { "lExistenciassindepo", true },
                        { "lDepositosdecompra", true },
                        { "lDepositosdeventa", true },
                        { "lIncluirstocksacero", true },
                        { "lIncluirstocksnegat", true }
                    }
                };

                dtDades = valStocks._Execute();
                // Nothing is accumulated when the valuation returns null or no rows.
                if (dtDades == null || dtDades.Rows.Count == 0)
                {
                    return;
                }
                // Every row is stamped with the Ejercicio of the first entry in _Ejercicios,
                // looked up through Periodos.
                string ejerBD = _Ejercicios.FirstOrDefault();
                PeriodoItem pi = Periodos.Instancia.GetPeriodo(ejerBD);
                if (!dtDades.Columns.Contains("EJERCICIO"))
                {
                    dtDades.Columns.Add("EJERCICIO", typeof(string));
                }
                // fecha is added unconditionally, so the valuation result must not already have
                // that column or Add throws DuplicateNameException.
                dtDades.Columns.Add("fecha", typeof(DateTime));
                // talla and color are added only when absent. The flags make sure that only added
                // columns are filled with blanks padded to _nLenTalla and _nLenColor, so they line
                // up with the fixed-width keys.
                if (!dtDades.Columns.Contains("talla"))
                {
                    dtDades.Columns.Add("talla", typeof(string));
                    lAddtalla = true;
                }
                if (!dtDades.Columns.Contains("color"))
                {
                    dtDades.Columns.Add("color", typeof(string));
                    lAddcolor = true;
                }


                // A row with a blank Articulo takes article and name from the nearest earlier
                // non-blank row, so the result depends on row order. Example: rows "X", "", "" all
                // end as "X"; a blank row before any article gets empty strings.
                foreach (DataRow it in dtDades.Rows)
                {
                    it["EJERCICIO"] = pi.Ejercicio;
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(it["Articulo"])))
                    {
                        lcArticulo = Convert.ToString(it["Articulo"]);
                        lcDescripcion = Convert.ToString(it["Nombre"]);
                    }
                    if (string.IsNullOrWhiteSpace(Convert.ToString(it["Articulo"])))
                    {
                        it["Articulo"] = lcArticulo;
                        it["Nombre"] = lcDescripcion;
                    }

                    // Every row is dated the last day of the accumulated range, which later
                    // becomes the grouped row's fecha.
                    it["fecha"] = dtFecha;
                    if (lAddtalla)
                    {
                        it["talla"] = "".PadLeft(_nLenTalla);
                    }
                    if (lAddcolor)
                    {
                        it["color"] = "".PadLeft(_nLenColor);
                    }
                }

                // When weights or boxes are off, constant-expression columns evaluating to 0.00
                // provide peso and cajas, so the sums in consultarAcumuladoAgrupar still find
                // them.
                if (!_lPeso)
                {
                    dtDades.Columns.Add(new DataColumn("peso", typeof(decimal), "0.00"));
                }
                if (!_lCajas)
                {
                    dtDades.Columns.Add(new DataColumn("cajas", typeof(decimal), "0.00"));
                }
                // Collapsed to one row per article, size, colour and exercise, then handed to
                // datosAcumular.
                dtDades = consultarAcumuladoAgrupar(dtDades);
                datosAcumular(dtDades);
            }
        }

        private DataTable consultarAcumuladoAgrupar(DataTable tdtAgrupar)
        {
            // Rows whose bold is true are excluded; a null bold counts as false. Field<decimal>
            // throws on DBNull, so unidades, peso and cajas must hold values in the rows that are
            // kept.
            return (from g in tdtAgrupar.AsEnumerable()
            .Where(item =>
                 !item.Field<Boolean?>("bold").GetValueOrDefault())
            .GroupBy(item =>
                 new
                 {
                     articulo = item.Field<String>("articulo"),
                     talla = item.Field<String>("talla"),
                     color = item.Field<String>("color"),
                     ejercicio = item.Field<String>("EJERCICIO")
                 })
                    select new
                    {
                        // Each group becomes one "AA" / "ACUMULADO ANTERIOR" row. The whole
                        // earlier balance goes into entradas, weight and box sums go into
                        // entradas_peso and entradas_cajas, and every outflow and stock field is
                        // zero. Example: unidades 3 and -1 for article X size M give entradas 2.
                        // fecha is the latest date in the group, and almdest carries _cEmpresa.
                        ejercicio = g.Key.ejercicio,
                        empresa = string.Empty,
                        linia = "00",
                        tipo = "AA",
                        tipo_documento = "ACUMULADO ANTERIOR",
                        almdest = _cEmpresa,
                        cuenta = string.Empty,
                        nombre_cuenta = string.Empty,
                        numero = string.Empty,
                        fecha = g.Max(x => x.Field<DateTime>("fecha")),
                        documento = string.Empty,
                        letra = string.Empty,
                        almacen = string.Empty,
                        articulo = g.Key.articulo,
                        nombre_articulo = g.Max(x => x.Field<string>("nombre")),
                        talla = g.Key.talla,
                        color = g.Key.color,
                        com_pendientes = 0m,
                        entradas = g.Sum(z => z.Field<decimal>("unidades")),
                        pre_pendientes = 0m,
                        entradas_peso = g.Sum(z => z.Field<decimal>("peso")),
                        stock_series = 0m,
                        entradas_cajas = g.Sum(z => z.Field<decimal>("cajas")),
                        serieart_entradas = 0m,
                        lote_entradas = 0m,
                        salidas = 0m,
                        salidas_peso = 0m,
                        salidas_cajas = 0m,
                        lote_salidas = 0m,
                        serieart_salidas = 0m,
                        stock = 0m
                    }).__CopyToDataTable();
        }
    }
}
