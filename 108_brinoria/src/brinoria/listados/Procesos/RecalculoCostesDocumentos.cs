/*
 * Recalculates the stored cost of sales document lines and writes it back to the database.
 * _Process reads the options, _inicializar gives the shared table _dtDades its column layout, and
 * _prepararFiltros builds the SQL filter text appended to every query. _consultarDocumentos then
 * loads the lines of the chosen sales document types into _dtDades, sorted by article, size,
 * colour and date, and _actualizarCoste walks those rows. For each row, _obtenerCoste picks a cost
 * from the serial number, the lot or the article's own cost routines, reusing a static cache keyed
 * by article, size, colour, warehouse and day. A per-type method then runs the UPDATE for that
 * line. The calls in _Process must keep their order because each step reads fields that the one
 * before it has set.
 */
using brinoria.articulo;
using brinoria.@global;
using brinoria.db;
using brinoria.docsven;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.lote.Clases;
using brinoria.objetos;
using brinoria.serie;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Unity;

namespace brinoria.listados.Procesos
{
    /// <summary>
    /// Runs as a process of the listings framework. _Filtros, the _Opcion_* readers, the _Filtro_*
    /// builders and the message and form fields it sets are used here but not declared in this
    /// class.
    /// </summary>
    public class RecalculoCostesDocumentos : Clases.Procesos
    {
        /// <summary>
        /// SQL fragment that _prepararFiltros rebuilds on each run. It refers to the aliases c
        /// (document header) and a (ARTICULO), so every query that appends it must join those
        /// tables under exactly those aliases.
        /// </summary>
        string _cFiltro = string.Empty;
        /// <summary>
        /// 0 loads all four sales document types, and 1 to 4 load only delivery notes, orders,
        /// quotes or deposits respectively. _inventarioInicial also reads it to decide whether
        /// initial stock rows are returned.
        /// </summary>
        int _nTipoDocumento;
        /// <summary>
        /// Static, so it is shared by every instance and survives between runs. _actualizarCoste
        /// clears it before each pass so that costs from an earlier run or filter are not reused.
        /// Example key: ("A1", "M", "RED", "01", day of the document) maps to the cost found for
        /// that combination.
        /// </summary>
        private static Dictionary<Tuple<string, string, string, string, DateTime>, decimal> _cacheCoste = new Dictionary<Tuple<string, string, string, string, DateTime>, decimal>();
        /// <summary>
        /// Holds every document line to be recosted. Its columns come from the AV query in
        /// _inicializar, and each loader merges its rows into it.
        /// </summary>
        DataTable _dtDades = new DataTable();
        /// <summary>
        /// These three flags are read once from global variables when the instance is created, not
        /// on each call to _Process.
        /// </summary>
        bool _l_Series = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
        bool _l_Torbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        bool _l_lcoste_lote = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_lcoste_lote"));
        /// <summary>
        /// When true, each UPDATE adds a condition on the cost column so that only lines whose
        /// stored cost is still zero change.
        /// </summary>
        bool _lRecalcularCero;
        /// <summary>
        /// When false, the sales queries skip lines whose trimmed escandal value ends in 'LIN'.
        /// </summary>
        bool _lRecalcularEscandallo;
        /// <summary>
        /// The three sentinels hold the article, size and colour of the last Articulo built. Their
        /// start values are unlikely codes, so the first row always builds a fresh Articulo.
        /// </summary>
        string _cOldArticulo = "|@#~";
        string _cOldTalla = "~~€";
        string _cOldColor = "/)";
        /// <summary>
        /// Reused across consecutive rows with the same article, size and colour; see
        /// _obtenerCoste.
        /// </summary>
        Articulo _oArticulo = new Articulo();
        

        /// <summary>
        /// Runs the whole recalculation and reports success to the framework. It always returns
        /// true, because failures inside the steps are not caught here.
        /// </summary>
        public override bool _Process()
        {
            // Defaults to 0, which means all sales document types.
            _nTipoDocumento = _Opcion_Entero("nTodosAlbaranesdev", 0);
            _lRecalcularCero = _Opcion_Logico("lRecalcularunicamen", false); // if this option is not there it means all articles will be processed
            _lRecalcularEscandallo = _Opcion_Logico("lRecalcularcostecom", false);

            // _inicializar must run before _consultarDocumentos so that the merges have a table
            // with the right columns. _prepararFiltros must run before any query that appends
            // _cFiltro.
            _inicializar();
            _prepararFiltros();
            _consultarDocumentos();
            _actualizarCoste();


            _cProcessSuccessful_Message = "El proceso ha finalizado correctamente.";
            _CerrarForm = false;
            return true;
        }

        /// <summary>
        /// Removes the transfer, adjustment, production and transformation entries from the
        /// document type combo before the base class applies its defaults. The entries are removed
        /// only when that combo is among the option controls.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            if (toControlsOpciones.ContainsKey("cmbTodosAlbaranesdev"))
            {
                ewcombobox cmb = (ewcombobox)toControlsOpciones["cmbTodosAlbaranesdev"];
                cmb.Items.Remove("Albaranes de traspaso");
                cmb.Items.Remove("Albaranes de regularización");
                cmb.Items.Remove("Albaranes de producción");
                cmb.Items.Remove("Albaranes de transformación");
            }
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
        }

        private void _prepararFiltros()
        {
            // Reset first so that a second run of the same instance does not stack the filters
            // twice.
            _cFiltro = string.Empty;

            // The date filter applies to the header alias c, and the family, subfamily, brand and
            // article filters apply to the article alias a. The article filter passes an explicit
            // And operator and a false flag to the builder.
            _cFiltro += _Filtro_Fecha(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha");
            _cFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia, "a", "familia");
            _cFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia, "a", "subfamilia");
            _cFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca, "a", "marca");
            _cFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "a", "codigo", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
        }

        private void _consultarDocumentos()
        {
            // The branches are independent: with 0 all four run, and each one merges its rows into
            // _dtDades.
            if ((_nTipoDocumento == 0 || _nTipoDocumento == 1))
            {
                _albaranesVenta();
            }
            if ((_nTipoDocumento == 0 || _nTipoDocumento == 2))
            {
                _pedidosVenta();
            }
            if ((_nTipoDocumento == 0 || _nTipoDocumento == 3))
            {
                _presupuestosVenta();
            }
            if ((_nTipoDocumento == 0 || _nTipoDocumento == 4))
            {
                _depositosVenta();
            }

            // Sorting puts all rows of one article, size and colour together in date order, so
            // _obtenerCoste rebuilds its Articulo only when that combination changes. For example,
            // rows A1/M/RED on 3 and 5 March share one object before the first A1/L row builds a
            // new one.
            _dtDades.DefaultView.Sort = "articulo ASC, talla ASC, color ASC, fecha ASC";
            // ToTable copies the rows in view order. Iterating DataTable.Rows follows storage
            // order, not the view, so without this reassignment the sort would have no effect on
            // the loop below.
            _dtDades = _dtDades.DefaultView.ToTable();
        }

        private void _actualizarCoste()
        {
            decimal nCoste = 0;
            decimal nCosteSerie = 0;
            string cTipo = string.Empty;
            _cacheCoste.Clear();
            // Builds weighted average costs per article, size, colour and date from purchase
            // notes, finished production and initial stock.
            DataTable dtCosteData = _calcularCoste();


            if (_dtDades.Rows.Count > 0)
            {
                foreach (DataRow tdrItem in _dtDades.Rows)
                {
                    // The cost comes from _obtenerCoste, which may return a cached value for the
                    // same article, size, colour, warehouse and day.
                    nCoste = _obtenerCoste(tdrItem);

                    // With series enabled, a line of tipo 0 can take its cost from the series
                    // routine for that row. A zero result keeps the cost already found, so 0 never
                    // overwrites a real cost here.
                    if (_l_Series && Convert.ToInt16(tdrItem["tipo"]) == 0)
                    {
                        nCosteSerie = Serie.Obtener_Coste_Linia(tdrItem);

                        if (nCosteSerie != 0)
                        {
                            nCoste = nCosteSerie;
                        }
                    }

                    // tipodoc is the constant two-letter code each loader writes into its rows. A
                    // code with no case is skipped and nothing is written for that row.
                    cTipo = Convert.ToString(tdrItem["tipodoc"]);

                    switch (cTipo)
                    {
                        case "AV":
                            _albaranesVentaActualizar(tdrItem, nCoste);
                            break;
                        case "PV":
                            _pedidosVentaActualizar(tdrItem, nCoste);
                            break;
                        case "SV":
                            _presupuestosVentaActualizar(tdrItem, nCoste);
                            break;
                        case "DV":
                            _depositosVentaActualizar(tdrItem, nCoste);
                            break;
                        case "AT":
                            _albaranesTraspasoActualizar(tdrItem, nCoste);
                            break;
                        case "AR":
                            _albaranesRegularizacionActualizar(tdrItem, nCoste);
                            break;
                        case "PR":
                            _albaranesProduccionDetalleActualizar(tdrItem, nCoste);
                            break;
                        case "TR":
                            _albaranesTransformacionCabeceraActualizar(tdrItem, nCoste);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Updates the line cost, then recomputes the header total from all of that note's lines.
        /// </summary>
        private void _albaranesVentaActualizar(DataRow tdrItem, decimal tnCosteArticle)
        {
            string cSQL = string.Empty;
            DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "D_ALBVEN")
                                 + " SET COSTE = " + DB.SQLString(tnCosteArticle)
                                 + " WHERE EMPRESA = " + DB.SQLString(tdrItem["empresa"])
                                 + " AND NUMERO = " + DB.SQLString(tdrItem["Numero"])
                                 + " AND LETRA = " + DB.SQLString(tdrItem["Letra"])
                                 + " AND LINIA = " + DB.SQLString(tdrItem["linia"])
                                 + (_lRecalcularCero ? " AND COSTE = 0 " : "")
                                 );

            // The header total runs even when the zero-only condition left the line unchanged.
            // Each line weighs by PESO when it is non-zero and by UNIDADES otherwise. Example: a
            // line with cost 2.5, peso 0 and 4 units gives 10, another with cost 1 and peso 3
            // gives 3, so the header COSTE becomes 13.
            DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "C_ALBVEN")
                     + " SET COSTE = (SELECT SUM(B.COSTE * IIF(B.PESO != 0, B.PESO, B.UNIDADES)) "
                     + " FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " A "
                     + " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " B ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.LETRA = B.LETRA "
                     + " WHERE A.EMPRESA = " + DB.SQLString(tdrItem["empresa"])
                     + " AND A.NUMERO = " + DB.SQLString(tdrItem["Numero"])
                     + " AND A.LETRA = " + DB.SQLString(tdrItem["Letra"])
                     + " )"
                     + " WHERE EMPRESA = " + DB.SQLString(tdrItem["empresa"])
                     + " AND NUMERO = " + DB.SQLString(tdrItem["Numero"])
                     + " AND LETRA = " + DB.SQLString(tdrItem["Letra"])
                     );
        }

        /// <summary>
        /// Only the line cost is written; unlike _albaranesVentaActualizar, no header total is
        /// recalculated.
        /// </summary>
        private void _pedidosVentaActualizar(DataRow tdrItem, decimal tnCosteArticle)
        {
            string cSQL = string.Empty;
            DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "D_PEDIVE")
                                 + " SET COSTE = " + DB.SQLString(tnCosteArticle)
                                 + " WHERE EMPRESA = " + DB.SQLString(tdrItem["empresa"])
                                 + " AND NUMERO = " + DB.SQLString(tdrItem["Numero"])
                                 + " AND LETRA = " + DB.SQLString(tdrItem["Letra"])
                                 + " AND LINIA = " + DB.SQLString(tdrItem["linia"])
                                 + (_lRecalcularCero ? " AND COSTE = 0 " : "")
                                 );
        }

        /// <summary>
        /// Same pattern as the orders update, against D_PRESUV; no header total is touched.
        /// </summary>
        private void _presupuestosVentaActualizar(DataRow tdrItem, decimal tnCosteArticle)
        {
            string cSQL = string.Empty;
            DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "D_PRESUV")
                                 + " SET COSTE = " + DB.SQLString(tnCosteArticle)
                                 + " WHERE EMPRESA = " + DB.SQLString(tdrItem["empresa"])
                                 + " AND NUMERO = " + DB.SQLString(tdrItem["Numero"])
                                 + " AND LETRA = " + DB.SQLString(tdrItem["Letra"])
                                 + " AND LINIA = " + DB.SQLString(tdrItem["linia"])
                                 + (_lRecalcularCero ? " AND COSTE = 0 " : "")
                                 );
        }

        /// <summary>
        /// Same pattern against D_ALBDEP, keyed by company, number, letter and line.
        /// </summary>
        private void _depositosVentaActualizar(DataRow tdrItem, decimal tnCosteArticle)
        {
            string cSQL = string.Empty;
            DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "D_ALBDEP")
                                 + " SET COSTE = " + DB.SQLString(tnCosteArticle)
                                 + " WHERE EMPRESA = " + DB.SQLString(tdrItem["empresa"])
                                 + " AND NUMERO = " + DB.SQLString(tdrItem["Numero"])
                                 + " AND LETRA = " + DB.SQLString(tdrItem["Letra"])
                                 + " AND LINIA = " + DB.SQLString(tdrItem["linia"])
                                 + (_lRecalcularCero ? " AND COSTE = 0 " : "")
                                 );
        }

        /// <summary>
        /// Transfer lines have no letter, so the key is company, number and line. Their cost is
        /// held in PMCOM, which is also the column tested by the zero-only condition.
        /// </summary>
        private void _albaranesTraspasoActualizar(DataRow tdrItem, decimal tnCosteArticle)
        {
            string cSQL = string.Empty;
            DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "D_ALBATR")
                                 + " SET PMCOM = " + DB.SQLString(tnCosteArticle)
                                 + " WHERE EMPRESA = " + DB.SQLString(tdrItem["empresa"])
                                 + " AND NUMERO = " + DB.SQLString(tdrItem["Numero"])
                                 + " AND LINIA = " + DB.SQLString(tdrItem["linia"])
                                 + (_lRecalcularCero ? " AND PMCOM = 0 " : "")
                                 );
        }

        /// <summary>
        /// Adjustment lines are keyed like transfers, by company, number and line without a letter,
        /// and write COSTE.
        /// </summary>
        private void _albaranesRegularizacionActualizar(DataRow tdrItem, decimal tnCosteArticle)
        {
            string cSQL = string.Empty;
            DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "D_ALBARE")
                                 + " SET COSTE = " + DB.SQLString(tnCosteArticle)
                                 + " WHERE EMPRESA = " + DB.SQLString(tdrItem["empresa"])
                                 + " AND NUMERO = " + DB.SQLString(tdrItem["Numero"])
                                 + " AND LINIA = " + DB.SQLString(tdrItem["linia"])
                                 + (_lRecalcularCero ? " AND COSTE = 0 " : "")
                                 );
        }

        /// <summary>
        /// D_PROD names its line column LINEA. The row value comes from the linia alias given in
        /// _albaranesProduccionDetalle.
        /// </summary>
        private void _albaranesProduccionDetalleActualizar(DataRow tdrItem, decimal tnCosteArticle)
        {
            string cSQL = string.Empty;
            DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "D_PROD")
                     + " SET COSTE = " + DB.SQLString(tnCosteArticle)
                     + " WHERE EMPRESA = " + DB.SQLString(tdrItem["empresa"])
                     + " AND NUMERO = " + DB.SQLString(tdrItem["Numero"])
                     + " AND LINEA = " + DB.SQLString(tdrItem["linia"])
                     + (_lRecalcularCero ? " AND COSTE = 0 " : "")
                     );
        }

        /// <summary>
        /// Writes PC in C_TRANS, keyed by company, number and LINIA.
        /// </summary>
        private void _albaranesTransformacionCabeceraActualizar(DataRow tdrItem, decimal tnCosteArticle)
        {
            string cSQL = string.Empty;
            DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "C_TRANS")
                                 + " SET PC = " + DB.SQLString(tnCosteArticle)
                                 + " WHERE EMPRESA = " + DB.SQLString(tdrItem["empresa"])
                                 + " AND NUMERO = " + DB.SQLString(tdrItem["Numero"])
                                 + " AND LINIA = " + DB.SQLString(tdrItem["linia"])
                                 + (_lRecalcularCero ? " AND PC = 0 " : "")
                                 );
        }

        /// <summary>
        /// Returns the cost for one document line. Most lines are served from _cacheCoste. Lines of
        /// a serial article with a non-zero tipo, and expired lot lines on AV notes when
        /// wl_lcoste_lote is on, are always recomputed and never cached, because their cost belongs
        /// to that line alone.
        /// </summary>
        private decimal _obtenerCoste(DataRow tdrItem)
        {
            string cArticulo = Convert.ToString(tdrItem["articulo"]);
            string cTalla = Convert.ToString(tdrItem["talla"]);
            string cColor = Convert.ToString(tdrItem["color"]);
            string cAlmacen = Convert.ToString(tdrItem["almacen"]);
            DateTime dFecha = Convert.ToDateTime(tdrItem["fecha"]);
            int nTipo = Convert.ToInt16(tdrItem["tipo"]);
            string cTipoDoc = Convert.ToString(tdrItem["tipodoc"]);
            bool lSerie = Convert.ToBoolean(tdrItem["venserie"]);
            bool lLote = Convert.ToBoolean(tdrItem["venlote"]);
            // Ten years ahead of today stands in for a missing lot date. The expiry test
            // dFechaCaduca < dFecha then stays false for any document dated before that.
            DateTime dFechaCaduca = DateTime.Today.AddYears(10);

            // fechalote is null when the LEFT JOIN found no ARTLOT row, so the default date above
            // is kept.
            if (tdrItem["fechalote"] != null && tdrItem["fechalote"] != DBNull.Value)
            {
                dFechaCaduca = Convert.ToDateTime(tdrItem["fechalote"]);
            }



            decimal nCosteArticle = 0;

            Tuple<string, string, string, string, DateTime> myKey;


            if (_dtDades.Rows.Count > 0)
            {
                // Only the date part of the document date goes into the key. A note at 09:00 and
                // another at 17:00 on the same day therefore share one cache entry. Quote rows
                // carry an empty warehouse, so their key uses "".
                myKey = new Tuple<string, string, string, string, DateTime>(cArticulo, cTalla, cColor, cAlmacen, dFecha.Date);
                Boolean lActualizar = false;


                // A serial article on a line with a non-zero tipo takes the cost of its own serie
                // value, which differs from line to line.
                if (lSerie && nTipo != 0)
                {
                    lActualizar = true;
                }
                // This condition must match the one at the lot branch below. Only then is a line
                // that takes a lot cost kept out of the cache.
                if (lLote && cTipoDoc == "AV" && _l_lcoste_lote && dFechaCaduca < dFecha)
                {
                    lActualizar = true;
                }

                // Recompute when the line is line-specific or when this article, size, colour,
                // warehouse and day has not been costed yet; otherwise read the cached value.
                if (lActualizar || !_cacheCoste.ContainsKey(myKey))
                {
                    // Building an Articulo is skipped while the article, size and colour match the
                    // previous row. This relies on the sort done in _consultarDocumentos.
                    if (cArticulo != _cOldArticulo || cTalla != _cOldTalla || cColor != _cOldColor)
                    {
                        _oArticulo = new Articulo(cArticulo, cTalla, cColor);
                        _cOldArticulo = cArticulo;
                        _cOldTalla = cTalla;
                        _cOldColor = cColor;
                    }

                    if (lSerie)
                    {
                        if (nTipo == 0)
                        {
                            // When the Torbetro setting is on, its last cost comes first. A zero
                            // result falls back to the article's general cost for that warehouse
                            // and date.
                            if (_l_Torbetro)
                            {
                                nCosteArticle = _oArticulo._Coste_Ultimo_TORBETRO(cAlmacen, dFecha);

                            }

                            if (nCosteArticle == 0)
                            {
                                nCosteArticle = _oArticulo._Coste(cAlmacen, dFecha);
                            }

                        }
                        else
                        {
                            Serie oSerie;

                            // A blank _Modelo on the article selects Montaje for the row's serie
                            // value, and a non-blank one selects Serie. Both are then asked for
                            // _Coste().
                            if (string.IsNullOrWhiteSpace(_oArticulo._Modelo))
                            {
                                oSerie = new Montaje(Convert.ToString(tdrItem["serie"]));
                            }
                            else
                            {
                                oSerie = new Serie(Convert.ToString(tdrItem["serie"]));
                            }

                            nCosteArticle = oSerie._Coste();
                        }

                    }
                    else
                    {
                        if (lLote && cTipoDoc == "AV" && _l_lcoste_lote && dFechaCaduca < dFecha)
                        {

                            // Expired lot on a sales delivery note: the cost comes from the lot
                            // routine for this exact line, passing company, number, letter, date,
                            // line, boxes, size and colour.
                            nCosteArticle = Lote._Coste_Articulo_Lote_Documento(eTipoDocumento.AlbaranVenta, Convert.ToString(tdrItem["empresa"]), Convert.ToString(tdrItem["numero"]), Convert.ToString(tdrItem["letra"]), dFecha, Convert.ToInt16(tdrItem["linia"]),Convert.ToDecimal(tdrItem["cajas"]),cTalla, cColor);
                        }
                        else
                        {
                            // The same order as in the serial tipo 0 branch applies: the Torbetro
                            // last cost first when that flag is on, then the general cost if the
                            // result is still zero.
                            if (_l_Torbetro)
                            {
                                nCosteArticle = _oArticulo._Coste_Ultimo_TORBETRO(cAlmacen, dFecha);

                            }
                            if (nCosteArticle == 0)
                            {
                                nCosteArticle = _oArticulo._Coste(cAlmacen, dFecha);
                            }
                        }

                    }


                    // Line-specific serial or lot costs are not stored, so a later line with the
                    // same key gets the plain article cost.
                    if (!lActualizar && _cacheCoste.ContainsKey(myKey))
                    {
                        _cacheCoste[myKey] = nCosteArticle;
                    }
                    else if (!lActualizar)
                    {
                        _cacheCoste.Add(myKey, nCosteArticle);
                    }
                }
                else
                {
                    // Cache hit. The cached value was computed for the first line with this key;
                    // article, size, colour, warehouse and day are the same.
                    nCosteArticle = _cacheCoste[myKey];
                }


            }
            // Stays 0 when _dtDades has no rows.
            return nCosteArticle;
        }

        /// <summary>
        /// Joins the cost rows from purchase notes, finished production and initial stock into one
        /// table through DBfunctions.SQLUnionDatatable. Each source is added only when it has rows,
        /// and it replaces the first table when that one is null.
        /// </summary>
        private DataTable _calcularCoste()
        {
            DataTable dtData = new DataTable();
            DataTable dtAlbpro = new DataTable();
            DataTable dtInvini = new DataTable();

            dtData = _albaranesCompra();

            dtAlbpro = _albaranesProduccionCabecera();

            if (dtAlbpro.Rows.Count > 0)
            {
                if (dtData == null)
                {
                    dtData = dtAlbpro;
                }
                else
                {
                    DBfunctions.SQLUnionDatatable(ref dtData, dtAlbpro);
                }
            }

            dtInvini = _inventarioInicial();
            if (dtInvini.Rows.Count > 0)
            {
                if (dtData == null)
                {
                    dtData = dtInvini;
                }
                else
                {
                    DBfunctions.SQLUnionDatatable(ref dtData, dtInvini);
                }
            }

          
            

            return dtData;
            
        }

        /// <summary>
        /// Reads purchase note lines with a positive cost, restricted by _cFiltro, and reduces them
        /// to one row per article, date, size and colour.
        /// </summary>
        private DataTable _albaranesCompra()
        {
            string cSQL = string.Empty;
            DataTable dtData = new DataTable();

            DB.SQLExec(
                "SELECT d.articulo, d.fecha, d.unidades, d.coste, d.talla, d.color " +
                " FROM " + DB.SQLDatabase("GESTION", "c_albcom") + " c " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "d_albcom") + " d ON c.empresa=d.empresa AND c.numero=d.numero " +
                " AND c.proveedor = d.proveedor" +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo " +
                " WHERE " + EW_GLOBAL._Consolida("c.Empresa") +
                " AND d.coste>0 " +
                _cFiltro ,
                ref dtData, 0);


            // Agrupado
            var myData = from item in dtData.AsEnumerable()
                         group item by new { articulo = item.Field<string>("articulo"), fecha = item.Field<DateTime>("fecha"), talla = item.Field<string>("talla"), color = item.Field<string>("color") } into g
                         select new
                         {
                             // Units are summed and the cost is the unit-weighted average, or 0
                             // when the units add to zero. Example: 10 units at 2 and 30 at 4 give
                             // (20 + 120) / 40 = 3.5. Lines of +5 and -5 units give 0.
                             articulo = g.Key.articulo,
                             fecha = g.Key.fecha,
                             talla = g.Key.talla,
                             color = g.Key.color,
                             unidades = g.Sum(x => x.Field<decimal>("unidades")),
                             coste = (g.Sum(x => x.Field<decimal>("unidades")) == 0 ? 0 : g.Sum(x => (x.Field<decimal>("coste") * x.Field<decimal>("unidades"))) / g.Sum(x => x.Field<decimal>("unidades")))
                         }
                        ;

            // Turns the anonymous grouped rows into a DataTable with the columns articulo, fecha,
            // talla, color, unidades and coste.
            return myData.__CopyToDataTable();
        }

        /// <summary>
        /// Reads production order headers, taking entrada as units and pmcom as cost. The family,
        /// brand and article filters apply through alias a, which joins on the detail line's
        /// article.
        /// </summary>
        private DataTable _albaranesProduccionCabecera()
        {
            string cSQL = string.Empty;
            DataTable dtData = new DataTable();

            // Only finished orders (acabado = 1) with a positive pmcom are read.
            DB.SQLExec(
                "SELECT c.articulo, c.fecha, c.entrada as unidades, c.pmcom as coste, c.talla, c.color " +
                " FROM " + DB.SQLDatabase("GESTION", "c_prod") + " c " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "d_prod") + " d ON c.empresa=d.empresa AND c.numero=d.numero " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "articulo") + " a ON d.articulo = a.codigo " +
                " WHERE " + EW_GLOBAL._Consolida("c.Empresa") +
                " AND c.acabado = 1 " +
                " AND c.pmcom > 0 " +
                _cFiltro ,
                ref dtData, 0);


            // Agrupado
            var myData = from item in dtData.AsEnumerable()
                         group item by new { articulo = item.Field<string>("articulo"), fecha = item.Field<DateTime>("fecha"), talla = item.Field<string>("talla"), color = item.Field<string>("color") } into g
                         select new
                         {
                             // Same grouping and weighted average as in _albaranesCompra.
                             articulo = g.Key.articulo,
                             fecha = g.Key.fecha,
                             talla = g.Key.talla,
                             color = g.Key.color,
                             unidades = g.Sum(x => x.Field<decimal>("unidades")),
                             coste = (g.Sum(x => x.Field<decimal>("unidades")) == 0 ? 0 : g.Sum(x => (x.Field<decimal>("coste") * x.Field<decimal>("unidades"))) / g.Sum(y => y.Field<decimal>("unidades")))
                         }
                        ;

            return myData.__CopyToDataTable();

        }

        /// <summary>
        /// Reads initial stock rows from STOCKINI, joined to itself on company, warehouse, date and
        /// line, and groups them like the purchase rows.
        /// </summary>
        private DataTable _inventarioInicial()
        {
            string cSQL = string.Empty;
            DataTable dtData = new DataTable();

            // Tanto si se calculan a pm comp como si se hace a pm_albcost, se hacen contra un campo de la tabla STOCKINI por lo que consultamos como si fuesen PmComp
            Boolean lPmcomp = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_pmcomp"));
            Boolean lPmAlbcost = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_albcost"));

            // The cost column is pmcom2 when wl_pmcomp is on and pmcom otherwise. The closing
            // clause is " AND 1=1 " only when wl_pmcomp or wl_albcost is on and _nTipoDocumento is
            // 0 or 1. In every other case " AND 1=2 " makes the query return no rows.
            DB.SQLExec("SELECT c.articulo, c.fecha, c.unidades, " 
                + (lPmcomp ? "c.pmcom2" : "c.pmcom") + " as coste, c.talla, c.color " +
                " FROM " + DB.SQLDatabase("GESTION", "STOCKINI") + " c " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "STOCKINI") + " d ON c.empresa=d.empresa AND c.almacen=d.almacen AND c.fecha=d.fecha AND c.linia=d.linia " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "articulo") + " a ON d.articulo = a.codigo " +
                " WHERE " + EW_GLOBAL._Consolida("c.Empresa") + 
                _cFiltro 
                + ((lPmcomp || lPmAlbcost) && (_nTipoDocumento == 1|| _nTipoDocumento == 0) ? " AND 1=1 "  : " AND 1=2 "),
            ref dtData, 0);
                



            // Agrupado
            var myData = from item in dtData.AsEnumerable()
                         group item by new { articulo = item.Field<string>("articulo"), fecha = item.Field<DateTime>("fecha"), talla = item.Field<string>("talla"), color = item.Field<string>("color") } into g
                         select new
                         {
                             // Same grouping and weighted average as in _albaranesCompra.
                             articulo = g.Key.articulo,
                             fecha = g.Key.fecha,
                             talla = g.Key.talla,
                             color = g.Key.color,
                             unidades = g.Sum(x => x.Field<decimal>("unidades")),
                             coste = (g.Sum(x => x.Field<decimal>("unidades")) == 0 ? 0 : g.Sum(x => (x.Field<decimal>("coste") * x.Field<decimal>("unidades"))) / g.Sum(y => y.Field<decimal>("unidades")))
                         }
                        ;

            return myData.__CopyToDataTable();
        }

        /// <summary>
        /// WHERE 1 = 2 returns no rows, so _dtDades gets the column layout of the AV query with
        /// nothing in it. The later loaders merge rows of the same shape into this table.
        /// </summary>
        private void _inicializar()
        {
            string cSQL = string.Empty;
            DB.SQLExec(
                "SELECT 'AV' as tipodoc,c.empresa,c.numero,c.letra,c.almacen,c.fecha,d.articulo,d.serie,d.linia,d.coste,d.unidades,d.talla,d.color,d.tipo,d.cajas,a.venserie,COALESCE(t.lote,cast(0 as bit)) as venlote, COALESCE(t.fecha,null) as fechalote " +
                " FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d ON c.EMPRESA=d.EMPRESA AND c.NUMERO=d.NUMERO AND c.LETRA=d.LETRA " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo=a.codigo " +
                " LEFT JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " t ON d.articulo = t.articulo " +
                " WHERE 1 = 2 " ,
                ref _dtDades, 0);
        }

        /// <summary>
        /// Loads sales delivery note lines, merges them into _dtDades, and tags each row 'AV'.
        /// Unlike the order and quote loaders, it takes serie and tipo from the line itself.
        /// </summary>
        private void _albaranesVenta()
        {
            string cSQL = string.Empty;
            DataTable dtData = new DataTable();

            // Lines with an empty tipo_iva are excluded. A missing ARTLOT row gives venlote false
            // and fechalote null.
            DB.SQLExec(
                "SELECT 'AV' as tipodoc,c.empresa,c.numero,c.letra,c.almacen,c.fecha,d.articulo,d.serie,d.linia,d.coste,d.unidades,d.talla,d.color,d.tipo,d.cajas,a.venserie,COALESCE(t.lote,cast(0 as bit)) as venlote, COALESCE(t.fecha,null) as fechalote " +
                " FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d ON c.EMPRESA=d.EMPRESA AND c.NUMERO=d.NUMERO AND c.LETRA=d.LETRA " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo=a.codigo " +
                " LEFT JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " t ON d.articulo = t.articulo " +
                " WHERE " + EW_GLOBAL._Consolida("c.Empresa") +
                " AND d.tipo_iva != '' " +
                _cFiltro + 
                (!_lRecalcularEscandallo ? " AND right(ltrim(rtrim(d.escandal)),3) <> 'LIN' " : "") ,
                ref dtData, 0);

            // Merges only when rows were found, so an empty result leaves _dtDades unchanged.
            if (dtData.Rows.Count > 0)
            {
                DBfunctions.SQLUnionDatatable(ref _dtDades, dtData);
            }
        }

        /// <summary>
        /// Loads sales order lines tagged 'PV'. serie is fixed to '' and tipo to 0, so serial
        /// articles always take the article-cost branch in _obtenerCoste.
        /// </summary>
        private void _pedidosVenta()
        {
            string cSQL = string.Empty;
            DataTable dtData = new DataTable();

            DB.SQLExec(
                "SELECT 'PV' as tipodoc,c.empresa,c.numero,c.letra,c.almacen,c.fecha,d.articulo,'' as serie,d.linia,d.coste,d.unidades,d.talla,d.color,0 as tipo,d.cajas,a.venserie,COALESCE(t.lote,cast(0 as bit)) as venlote, COALESCE(t.fecha,null) as fechalote " +
                " FROM " + DB.SQLDatabase("GESTION", "C_PEDIVE") + " c " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "D_PEDIVE") + " d ON c.EMPRESA=d.EMPRESA AND c.NUMERO=d.NUMERO AND c.LETRA=d.LETRA " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo=a.codigo " +
                " LEFT JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " t ON d.articulo = t.articulo " +
                " WHERE " + EW_GLOBAL._Consolida("c.Empresa") +
                " AND d.tipo_iva != '' " +
                _cFiltro + 
                (!_lRecalcularEscandallo ? " AND right(ltrim(rtrim(d.escandal)),3) <> 'LIN' " : "") ,
                ref dtData, 0);

            if (dtData.Rows.Count > 0)
            {
                DBfunctions.SQLUnionDatatable(ref _dtDades, dtData);
            }
        }

        /// <summary>
        /// Loads quote lines tagged 'SV' with an empty warehouse, which flows into the cache key
        /// and the warehouse-based cost calls. serie is fixed to '' and tipo to 0, as for orders.
        /// </summary>
        private void _presupuestosVenta()
        {
            string cSQL = string.Empty;
            DataTable dtData = new DataTable();

            DB.SQLExec("SELECT 'SV' as tipodoc,c.empresa,c.numero,c.letra,'' as almacen,c.fecha,d.articulo,'' as serie,d.linia,d.coste,d.unidades,d.talla,d.color,0 as tipo,d.cajas,a.venserie,COALESCE(t.lote,cast(0 as bit)) as venlote, COALESCE(t.fecha,null) as fechalote " +
                " FROM " + DB.SQLDatabase("GESTION", "C_PRESUV") + " c " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "D_PRESUV") + " d ON c.EMPRESA=d.EMPRESA AND c.NUMERO=d.NUMERO AND c.LETRA=d.LETRA " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo=a.codigo " +
                " LEFT JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " t ON d.articulo = t.articulo " +
                " WHERE " + EW_GLOBAL._Consolida("c.Empresa") +
                " AND d.tipo_iva != '' " +
                _cFiltro + 
                (!_lRecalcularEscandallo ? " AND right(ltrim(rtrim(d.escandal)),3) <> 'LIN' " : "") ,
                ref dtData, 0);

            if (dtData.Rows.Count > 0)
            {
                DBfunctions.SQLUnionDatatable(ref _dtDades, dtData);
            }
        }

        /// <summary>
        /// Loads deposit note lines tagged 'DV', taking tipo from the line but fixing serie to ''.
        /// </summary>
        private void _depositosVenta()
        {
            string cSQL = string.Empty;
            DataTable dtData = new DataTable();

            DB.SQLExec(
                "SELECT 'DV' as tipodoc,c.empresa,c.numero,c.letra,c.almacen,c.fecha,d.articulo,'' as serie,d.linia,d.coste,d.unidades,d.talla,d.color,d.tipo,d.cajas,a.venserie,COALESCE(t.lote,cast(0 as bit)) as venlote, COALESCE(t.fecha,null) as fechalote " +
                " FROM " + DB.SQLDatabase("GESTION", "C_ALBDEP") + " c " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBDEP") + " d ON c.EMPRESA=d.EMPRESA AND c.NUMERO=d.NUMERO AND c.LETRA=d.LETRA " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo=a.codigo " +
                " LEFT JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " t ON d.articulo = t.articulo " +
                " WHERE " + EW_GLOBAL._Consolida("c.Empresa") +
                " AND d.tipo_iva != '' " +
                _cFiltro + 
                (!_lRecalcularEscandallo ? " AND right(ltrim(rtrim(d.escandal)),3) <> 'LIN' " : ""),

                ref dtData, 0);

            if (dtData.Rows.Count > 0)
            {
                DBfunctions.SQLUnionDatatable(ref _dtDades, dtData);
            }
        }

        /// <summary>
        /// Loads transfer lines tagged 'AT'. The origin warehouse (almorig) serves as the
        /// warehouse, pmcom as the cost, and letra is ''.
        /// </summary>
        private void _albaranesTraspaso()
        {
            string cSQL = string.Empty;
            DataTable dtData = new DataTable();

            DB.SQLExec(
                "SELECT 'AT' as tipodoc,c.empresa,c.numero,'' as letra,c.almorig as almacen,c.fecha,d.articulo,d.serie,d.linia,d.pmcom as coste,d.unidades,d.talla,d.color,d.tipo,d.cajas,a.venserie,COALESCE(t.lote,cast(0 as bit)) as venlote, COALESCE(t.fecha,null) as fechalote " +
                " FROM " + DB.SQLDatabase("GESTION", "C_ALBATR") + " c " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBATR") + " d ON c.EMPRESA=d.EMPRESA AND c.NUMERO=d.NUMERO " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo=a.codigo " +
                " LEFT JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " t ON d.articulo = t.articulo " +
                " WHERE " + EW_GLOBAL._Consolida("c.Empresa") +
                _cFiltro,
                ref dtData, 0);

            if (dtData.Rows.Count > 0)
            {
                DBfunctions.SQLUnionDatatable(ref _dtDades, dtData);
            }
        }

        /// <summary>
        /// Loads adjustment lines tagged 'AR', with an empty letter.
        /// </summary>
        private void _albaranesRegularizacion()
        {
            string cSQL = string.Empty;
            DataTable dtData = new DataTable();

            DB.SQLExec(
                "SELECT 'AR' as tipodoc,c.empresa,c.numero,'' as letra,c.almacen,c.fecha,d.articulo,d.serie,d.linia,d.coste,d.unidades,d.talla,d.color,d.tipo,d.cajas,a.venserie,COALESCE(t.lote,cast(0 as bit)) as venlote, COALESCE(t.fecha,null) as fechalote " +
                " FROM " + DB.SQLDatabase("GESTION", "C_ALBARE") + " c " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBARE") + " d ON c.EMPRESA=d.EMPRESA AND c.NUMERO=d.NUMERO " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo=a.codigo " +
                " LEFT JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " t ON d.articulo = t.articulo " +
                " WHERE " + EW_GLOBAL._Consolida("c.Empresa") +
                _cFiltro,
                ref dtData, 0);

            if (dtData.Rows.Count > 0)
            {
                DBfunctions.SQLUnionDatatable(ref _dtDades, dtData);
            }
        }

        /// <summary>
        /// Loads production detail lines tagged 'PR', aliasing linea to linia and salida to
        /// unidades. These aliases make the rows match the layout set by _inicializar.
        /// </summary>
        private void _albaranesProduccionDetalle()
        {
            string cSQL = string.Empty;
            DataTable dtData = new DataTable();

            DB.SQLExec(
                "SELECT 'PR' as tipodoc,c.empresa,c.numero,'' as letra,c.almacen,c.fecha,d.articulo,d.serie,d.linea as linia,d.coste,d.salida as unidades,d.talla,d.color,d.tipo,d.cajas,a.venserie,COALESCE(t.lote,cast(0 as bit)) as venlote, COALESCE(t.fecha,null) as fechalote " +
                " FROM " + DB.SQLDatabase("GESTION", "C_PROD") + " c " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "D_PROD") + " d ON c.EMPRESA=d.EMPRESA AND c.NUMERO=d.NUMERO " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo=a.codigo " +
                " LEFT JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " t ON d.articulo = t.articulo " +
                " WHERE " + EW_GLOBAL._Consolida("c.Empresa") +
                _cFiltro,
                ref dtData, 0);

            if (dtData.Rows.Count > 0)
            {
                DBfunctions.SQLUnionDatatable(ref _dtDades, dtData);
            }
        }

        /// <summary>
        /// Loads transformation rows tagged 'TR' from C_TRANS joined to itself on company, number
        /// and line. pc serves as the cost, salida as the units, and tipo and cajas are both 0.
        /// </summary>
        private void _albaranesTransformacionCabecera()
        {
            string cSQL = string.Empty;
            DataTable dtData = new DataTable();

            DB.SQLExec(
                "SELECT 'TR' as tipodoc,c.empresa,c.numero,'' as letra,c.almacen,c.fecha,d.articulo,'' as serie,d.linia,d.pc as coste,d.salida as unidades,d.talla,d.color,0 as tipo,0 as cajas,a.venserie,COALESCE(t.lote,cast(0 as bit)) as venlote, COALESCE(t.fecha,null) as fechalote " +
                " FROM " + DB.SQLDatabase("GESTION", "C_TRANS") + " c " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "C_TRANS") + " d ON c.EMPRESA=d.EMPRESA AND c.NUMERO=d.NUMERO AND c.LINIA=d.LINIA " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo=a.codigo " +
                " LEFT JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " t ON d.articulo = t.articulo " +
                " WHERE " + EW_GLOBAL._Consolida("c.Empresa") +
                _cFiltro,
                ref dtData, 0);

            if (dtData.Rows.Count > 0)
            {
                DBfunctions.SQLUnionDatatable(ref _dtDades, dtData);
            }
        }
    }
}
