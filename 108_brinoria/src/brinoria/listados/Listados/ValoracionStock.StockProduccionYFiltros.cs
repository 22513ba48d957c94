/*
 * Adds quantities in transformation and in production into the TOTAL of each stock row. It also
 * turns the entries of the _Filtros dictionary into range or list filters on a velnetor.Stock
 * object, or into this report's own size and colour bounds, and reads a valuation date and a batch
 * label. filtroString, filtroLista and filtroFechaValoracionStock are the only readers of _Filtros
 * shown here, and asignarFiltroStocks combines the first two to choose a filter's bounds. The
 * consultar methods share _lDesglosarporAlmacen, which decides whether the warehouse is part of
 * the match between the tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.@global;
using brinoria.db;

namespace brinoria.listados.Listados
{
    public partial class ValoracionStock : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// For each stock row, builds a DataTable.Select expression from whichever key columns the
        /// stock table has, then adds the TOTAL of every matching transformation row to that row's
        /// TOTAL. Example: a stock row with ARTICULO 'A', TALLA 'M' and TOTAL 10 matches two
        /// transformation rows of 3 and 2, so it ends at 15. If none of the key columns exist, the
        /// expression stays empty and Select("") returns every row.
        /// </summary>
        private void consultarStockTransformacion(velnetor.Stock toStock, DataTable ldtStock)
        {
            // The first argument is the same flag that decides below whether ALMACEN joins the
            // filter, so grouping and matching follow the same warehouse setting.
            DataTable ldtTransformacion = toStock._En_Transformacion(_lDesglosarporAlmacen, true, true, true);

            // With nothing in transformation the per-row loop is skipped and every stock TOTAL
            // stays unchanged.
            if (ldtTransformacion.Rows.Count > 0)
            {
                string lcFiltro = string.Empty;

                foreach (DataRow lrPendienteServir in ldtStock.Rows)
                {
                    lcFiltro = string.Empty;
                    // ALMACEN is matched only when the breakdown by warehouse is on. Otherwise
                    // transformation rows from all warehouses for the same article, size and
                    // colour are added together.
                    if (ldtStock.Columns.Contains("ALMACEN") && _lDesglosarporAlmacen)
                    {
                        lcFiltro += "ALMACEN = " + DB.SQLString(lrPendienteServir.Field<string>("ALMACEN"));
                    }

                    if (ldtStock.Columns.Contains("ARTICULO"))
                    {
                        // " AND " is needed only after an earlier clause, so the first clause
                        // present starts the expression bare.
                        if (!string.IsNullOrWhiteSpace(lcFiltro)) lcFiltro += " AND ";
                        lcFiltro += "ARTICULO = " + DB.SQLString(lrPendienteServir.Field<string>("ARTICULO"));
                    }

                    if (ldtStock.Columns.Contains("TALLA"))
                    {
                        if (!string.IsNullOrWhiteSpace(lcFiltro)) lcFiltro += " AND ";
                        lcFiltro += "TALLA = " + DB.SQLString(lrPendienteServir.Field<string>("TALLA"));
                    }

                    if (ldtStock.Columns.Contains("COLOR"))
                    {
                        if (!string.IsNullOrWhiteSpace(lcFiltro)) lcFiltro += " AND ";
                        lcFiltro += "COLOR = " + DB.SQLString(lrPendienteServir.Field<string>("COLOR"));
                    }

                    DataRow[] datos = ldtTransformacion.Select(lcFiltro);

                    foreach (DataRow lrPendienteTransformar in datos)
                    {
                        // The sum is written back on each pass, so several matching rows
                        // accumulate into the same stock row.
                        lrPendienteServir["TOTAL"] = Convert.ToDecimal(lrPendienteServir["TOTAL"])
                                              + lrPendienteTransformar.Field<decimal>("TOTAL");
                    }
                }
            }
        }

        /// <summary>
        /// Works like consultarStockTransformacion but takes its rows from _En_Produccio. The
        /// key-building code is the same in both methods, so a change to the matched columns must
        /// be made in both.
        /// </summary>
        private void consultarStockProduccion(velnetor.Stock toStock, DataTable ldtStock)
        {
            DataTable ldtProduccion = toStock._En_Produccio(_lDesglosarporAlmacen, true, true, true);

            if (ldtProduccion.Rows.Count > 0)
            {
                string lcFiltro = string.Empty;

                foreach (DataRow lrPendienteServir in ldtStock.Rows)
                {
                    lcFiltro = string.Empty;

                    if (ldtStock.Columns.Contains("ALMACEN") && _lDesglosarporAlmacen)
                    {
                        lcFiltro += "ALMACEN = " + DB.SQLString(lrPendienteServir.Field<string>("ALMACEN"));
                    }

                    if (ldtStock.Columns.Contains("ARTICULO"))
                    {
                        if (!string.IsNullOrWhiteSpace(lcFiltro)) lcFiltro += " AND ";
                        lcFiltro += "ARTICULO = " + DB.SQLString(lrPendienteServir.Field<string>("ARTICULO"));
                    }

                    if (ldtStock.Columns.Contains("TALLA"))
                    {
                        if (!string.IsNullOrWhiteSpace(lcFiltro)) lcFiltro += " AND ";
                        lcFiltro += "TALLA = " + DB.SQLString(lrPendienteServir.Field<string>("TALLA"));
                    }

                    if (ldtStock.Columns.Contains("COLOR"))
                    {
                        if (!string.IsNullOrWhiteSpace(lcFiltro)) lcFiltro += " AND ";
                        lcFiltro += "COLOR = " + DB.SQLString(lrPendienteServir.Field<string>("COLOR"));
                    }


                    System.Data.DataRow[] datosProduccion = ldtProduccion.Select(lcFiltro);

                    foreach (DataRow lrPendienteProduccion in datosProduccion)
                    {
                        lrPendienteServir["TOTAL"] = Convert.ToDecimal(lrPendienteServir["TOTAL"])
                                              + lrPendienteProduccion.Field<decimal>("TOTAL");
                    }
                }
            }
        }

        /// <summary>
        /// Chooses a filter's bounds from _Filtros in this order: kind + "Unico" (one value for
        /// both bounds), then kind + "Lista" (its min and max), then kind + "Desde"/"Hasta".
        /// Example: {"MarcaDesde":"A","MarcaHasta":"F"} gives _Marca_Min "A", _Marca_Max "F" and an
        /// empty _Marca_Lista. Returns whether the last value found was blank. A kind not in the
        /// switch assigns nothing.
        /// </summary>
        private bool asignarFiltroStocks(velnetor.Stock toStock, string tcTipo_Filtro)
        {
            string lcFiltro_Ini = string.Empty;
            string lcFiltro_Fin = string.Empty;
            string lcFiltro_Unico;
            // llEmpty is passed by ref into each filtroString call, and each call that finds an
            // entry overwrites it. For example, a blank Desde followed by a non-blank Hasta leaves
            // it false.
            bool llEmpty = false;
            List<string> loLista = new List<string>();

            lcFiltro_Unico = filtroString(tcTipo_Filtro + "Unico", ref llEmpty);
            // A Unico entry that is present but blank still takes this branch and sets both bounds
            // to that blank value.
            if (!string.IsNullOrWhiteSpace(lcFiltro_Unico) | llEmpty)
            {
                lcFiltro_Ini = lcFiltro_Unico;
                lcFiltro_Fin = lcFiltro_Unico;
            }
            else
            {
                // When the Lista entry exists but is empty, filtroLista still replaces loLista and
                // returns false, so Desde/Hasta are read and the empty list is assigned with them.
                if (!filtroLista(tcTipo_Filtro, ref lcFiltro_Ini, ref lcFiltro_Fin, ref loLista))
                {
                    lcFiltro_Ini = filtroString(tcTipo_Filtro + "Desde", ref llEmpty);
                    lcFiltro_Fin = filtroString(tcTipo_Filtro + "Hasta", ref llEmpty);
                }
            }
            // The bounds are assigned only when one of them is non-blank or a blank entry was
            // found. When no key for this kind exists, the Stock properties are left as they were.
            if ((!string.IsNullOrWhiteSpace(lcFiltro_Ini) | !string.IsNullOrWhiteSpace(lcFiltro_Fin)) | llEmpty)
            {
                switch (tcTipo_Filtro)
                {
                    case "Familia":
                        {
                            toStock._Familia_Min = lcFiltro_Ini;
                            toStock._Familia_Max = lcFiltro_Fin;
                            // loLista is the very List instance stored in _Filtros, because it was
                            // cast and not copied. The Stock object and the filter dictionary
                            // therefore share it.
                            toStock._Familia_Lista = loLista;
                            break;
                        }

                    case "Subfamilia":
                        {
                            toStock._Subfamilia_Min = lcFiltro_Ini;
                            toStock._Subfamilia_Max = lcFiltro_Fin;
                            toStock._Subfamilia_Lista = loLista;
                            break;
                        }

                    case "Marca":
                        {
                            toStock._Marca_Min = lcFiltro_Ini;
                            toStock._Marca_Max = lcFiltro_Fin;
                            toStock._Marca_Lista = loLista;
                            break;
                        }

                    case "Articulo":
                        {
                            toStock._Articulo_Min = lcFiltro_Ini;
                            toStock._Articulo_Max = lcFiltro_Fin;
                            toStock._Articulo_Lista = loLista;
                            break;
                        }

                    case "Almacen":
                        {
                            toStock._Almacen_Min = lcFiltro_Ini;
                            toStock._Almacen_Max = lcFiltro_Fin;
                            toStock._Almacen_Lista = loLista;
                            break;
                        }

                    // Size and colour bounds go into this report's own fields instead of onto the
                    // Stock object, and any list for them is dropped.
                    case "Talla":
                        {
                            _cTalla_Min = lcFiltro_Ini;
                            _cTalla_Max = lcFiltro_Fin;
                            break;
                        }

                    case "Color":
                        {
                            _cColor_Min = lcFiltro_Ini;
                            _cColor_Max = lcFiltro_Fin;
                            break;
                        }
                }
            }
            return llEmpty;
        }

        /// <summary>
        /// Returns the entry as a string, or an empty string when the key is missing or its value
        /// is null. tlVacio is set only when a non-null entry is found, so a missing key leaves the
        /// caller's flag unchanged.
        /// </summary>
        private string filtroString(string tcFiltro, ref bool tlVacio)
        {
            object loFiltro = null;
            string lcFiltro = string.Empty;

            _Filtros.TryGetValue(tcFiltro, out loFiltro);
            if (loFiltro != null)
            {
                lcFiltro = Convert.ToString(loFiltro);
                tlVacio = string.IsNullOrWhiteSpace(lcFiltro);
                loFiltro = null;
            }

            return lcFiltro;
        }

        /// <summary>
        /// Reads kind + "Lista" and casts it to List&lt;string&gt;, which throws if the entry holds
        /// another type. Min and Max use the default string comparer, so ["B10","A2","C"] gives
        /// "A2" and "C". Returns true only for a non-empty list.
        /// </summary>
        private bool filtroLista(string tcFiltro, ref string tcFiltro_Ini, ref string tcFiltro_Fin, ref List<string> toLista)
        {
            object loFiltro = null;
            bool llOk = false;

            _Filtros.TryGetValue(tcFiltro + "Lista", out loFiltro);

            if (loFiltro != null)
            {
                toLista = (List<string>)loFiltro;

                if (toLista.Count > 0)
                {
                    tcFiltro_Ini = toLista.Min();
                    tcFiltro_Fin = toLista.Max();
                    llOk = true;
                }
                loFiltro = null;
            }
            return llOk;
        }

        /// <summary>
        /// A Unico date takes priority over a Hasta date, and the Desde entry is never read.
        /// Returns null when neither entry is present. Convert.ToDateTime parses string values with
        /// the current culture.
        /// </summary>
        private DateTime? filtroFechaValoracionStock(string tcFiltro)
        {
            DateTime? ldFecha = null;
            object loFiltro = null;

            _Filtros.TryGetValue(tcFiltro + "Unico", out loFiltro);
            if (loFiltro != null) { ldFecha = Convert.ToDateTime(loFiltro); loFiltro = null; }
            else
            {
                _Filtros.TryGetValue(tcFiltro + "Hasta", out loFiltro);
                if (loFiltro != null) { ldFecha = Convert.ToDateTime(loFiltro); loFiltro = null; }
            }

            return ldFecha;
        }
        /// <summary>
        /// Returns the label for batches in lower case and trimmed. When the batch module is off
        /// and wl_torbetro is not set, it falls back to "lote".
        /// </summary>
        private string getNombreLotes()
        {
            string lcLote = "Lote";

            // wl_torbetro takes priority over the batch module's own name.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                lcLote = "Partida";
            }
            else if (((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes)
            {
                lcLote = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Definicion;
            }

            return lcLote.ToLower().Trim();
        }

        private string _ctxtTarifa = string.Empty;
        /// <summary>
        /// These values are read from globals when the report object is built. Later changes to the
        /// globals are not seen. Boxes are off whenever wl_torbetro is set.
        /// </summary>
        private bool _lCajas = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
        private bool _lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
        private bool _lColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        private bool _lDepositos = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_DEPOSITOS"));
        private bool _lFabricacion = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ProTran"));
        private bool _lUtilizarPrevistas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_uni_previs"));

        private int lnDecimalesEmpresa = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));

        private bool _lUsaSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
        private bool _lUsaLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;

        private System.DateTime _dDataIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        private System.DateTime _dDataFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
        /// <summary>
        /// These bounds start empty and are set only through asignarFiltroStocks for the "Talla"
        /// and "Color" kinds.
        /// </summary>
        private string _cTalla_Min = string.Empty;
        private string _cTalla_Max = string.Empty;
        private string _cColor_Min = string.Empty;
        private string _cColor_Max = string.Empty;

    }
}
