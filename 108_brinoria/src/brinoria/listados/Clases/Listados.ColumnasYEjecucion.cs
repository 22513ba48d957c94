/*
 * Turns the raw DataTable returned for a listing into the result shown on screen, and configures
 * its columns. _Execute checks the signature first and then runs the start hook. It loads the
 * configuration, gets the raw table from _DataTable, numbers its rows in _ids50 and merges the
 * configured added columns into it. It then works on a copy held in _Resultados, where it drops
 * columns and sets captions, masks, widths and visibility, before the end hook runs;
 * _ExecuteAddedColumns repeats the steps after the raw table is loaded. Column definitions,
 * info-adicional entries and the XML configuration are loaded lazily and cached in backing fields.
 * _VaciarCamposAgrupaciones blanks repeated grouping values and rewrites title rows in a result
 * table.
 */
using brinoria.@global;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.formul.Clases;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace brinoria.listados.Clases
{
    public partial class Listados : IListados, IProgresoObservable<ProgresoProceso>, ICloneable, IObserver<ValoresEstablecidos>, IDisposable
    {

        #region _SetColumnCaption Overrides

        /// <summary>
        /// Builds one caption map and uses it to set DataColumn.Caption on every column of
        /// _Resultados and to re-key _FiltrosReport. Map precedence, from highest to lowest:
        /// entries passed by the caller, then the fixed and translated defaults below, then the
        /// titles of added columns, which only fill codes that are still missing.
        /// </summary>
        public virtual void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Trace.WriteLineIf(Debugger.IsAttached, string.Format("Listado ({0}) => SetColumnCaptions (Virtual) en thread {1}", _Pantalla, Thread.CurrentThread.ManagedThreadId));
            if (_Resultados == null) return;

            // The "lote" caption defaults to the translated "Lote". It is replaced by "Partida"
            // when wl_torbetro is true, or by the lot module's own definition when that module is
            // active.
            string tcLote = Translate._This._Get("Lote");
            // When wl_torbetro is set, "Partida" takes priority over any lot-module naming.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                tcLote = Translate._This._Get("Partida");
            }
            else if (((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes)
            {
                LotesConfig loLotesConf = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");
                var c = loLotesConf._Definicion.First();
                // Puts the definition in sentence case: "LOTE CAJA " becomes "Lote caja". Because
                // First() is used, an empty definition throws here.
                tcLote = c.ToString().ToUpper() + loLotesConf._Definicion.Substring(1).ToLower().Trim();
            }

            // The divisa_* captions are the translated word with an "@" in front and the currency
            // symbol in brackets, for example "@Precio (€)" when the symbol is "€".
            var ldTranslate = new Dictionary<string, string>()
                                {
                                    { "lote" , tcLote},
                                    { "unidades", _cDesUnidades },
                                    { "cajas", _cDesCajas },
                                    { "ivaigic", _cDesIvaIgic },
                                    { "divisa_precio" , @"@"+Translate._This._Get("precio", "Precio")+" ("+_DivisaConfig.ObtenerSimboloDivisa()+")" },
                                    { "divisa_importe" , @"@"+Translate._This._Get("importe", "Importe")+" ("+_DivisaConfig.ObtenerSimboloDivisa()+")" },
                                    { "divisa_total" , @"@"+Translate._This._Get("total", "Total")+" ("+_DivisaConfig.ObtenerSimboloDivisa()+")" },
                                    { "divisa_debe" , @"@"+Translate._This._Get("debe", "Debe")+" ("+_DivisaConfig.ObtenerSimboloDivisa()+")" },
                                    { "divisa_haber" , @"@"+Translate._This._Get("haber", "Haber")+" ("+_DivisaConfig.ObtenerSimboloDivisa()+")" }
                };

            // Each of these codes is translated under its own name. The ContainsKey guard keeps
            // the entries above and also stops Dictionary.Add from throwing if a code were listed
            // twice.
            foreach (string ltcTranslateCol in new List<string>() {"almacen","articulo","caducidad","caja","canal","concepto","codigo","comision",
                                                "color","coste","cliente","codagrup","beneficio","definicion","documento","dto","dto1","dto2",
                                                "dto3","dto4","dto5","dto6","estado","factura","fecha","importe","nombre","nombreoperario",
                                                "nombrecaja","nombre_articulo","nombre_canal","nombre_cliente","nombre_proveedor","nombre_serie","nombre_vendedor",
                                                "nombrecliente","nombrevendedor","numero","operario","pendientes","peso","precio","refercli","serie",
                                                "servidas","talla","titulo","uniagrup","vendedor","divisa","categorias","entidad_c", "tratamientos" })
            {
                if (!ldTranslate.ContainsKey(ltcTranslateCol))
                    ldTranslate.Add(ltcTranslateCol, Translate._This._Get(ltcTranslateCol));
            }

            if (tldTranslate != null)
            {
                // Parche para poder sustituir el labler de algunas columnas por parte de
                // los listados que lo necesiten
                foreach (string lcCol in tldTranslate.Keys)
                {
                    // Caller keys are removed first, so the concatenation below keeps exactly one
                    // entry per key, and GroupBy/First picks the caller's value because
                    // tldTranslate comes first in the Concat.
                    ldTranslate.Remove(lcCol);
                }

                // Saco todos los labels en la variable y vuelvo a hacer la concatenación
                // de los 2 diccionarios.
                ldTranslate = tldTranslate.Concat(ldTranslate).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }


            // Added-column titles never replace a caption that is already mapped; they only cover
            // codes nobody else named.
            if (_AddedColumns.Count() > 0)
            {
                foreach (ColumnDefinition loCol in _AddedColumns)
                {
                    if (!ldTranslate.ContainsKey(loCol._Codigo))
                        ldTranslate.Add(loCol._Codigo, loCol._Titulo);
                }
            }

            foreach (DataColumn loCol in _Resultados.Columns)
            {

                // A case-insensitive copy is made so that a column named "FECHA" or "Fecha" still
                // finds the "fecha" caption. The copy is rebuilt for every column.
                Dictionary<string, string> ldTranslateCol = new Dictionary<string, string>(ldTranslate, StringComparer.OrdinalIgnoreCase);
                if (ldTranslateCol.ContainsKey(loCol.ColumnName.ToString()))
                {
                    loCol.Caption = ldTranslateCol[loCol.ColumnName.ToString()];
                }
                else
                {
                    // Columns with no mapped caption get a sentence-case version of their name:
                    // "NOMBRE_CLI" becomes "Nombre_cli". A column with an empty name would throw
                    // at First().
                    var c = loCol.ColumnName.First();
                    loCol.Caption = c.ToString().ToUpper() + string.Join("", loCol.ColumnName.Skip(1)).ToLower();
                }

            }

            //DevEx: Traducimos los filtros del report
            Dictionary<string, object> _FiltrosTrad = new Dictionary<string, object>();
            // The filters are copied out and the original is cleared, because a dictionary cannot
            // be re-keyed while it is being enumerated.
            foreach (var item in _FiltrosReport)
            {
                _FiltrosTrad.Add(item.Key, item.Value);
            }
            _FiltrosReport.Clear();
            foreach (var item in _FiltrosTrad)
            {
                // Each filter key is lowercased and looked up in the case-sensitive map, so filter
                // "Fecha" is stored under the caption for "fecha". Unmapped keys are kept as they
                // are. If two keys map to the same caption, Add throws.
                if (ldTranslate.ContainsKey(item.Key.ToLower()))
                {
                    _FiltrosReport.Add(ldTranslate[item.Key.ToLower()], item.Value);
                }
                else
                {
                    _FiltrosReport.Add(item.Key.ToString(), item.Value);
                }
            }

        }
        /// <summary>
        /// Gives each column of _Resultados that has no "Mascara" yet a display mask, chosen by
        /// substring matching on its lowercased, trimmed name. Masks set earlier, for example by a
        /// derived listing, are never overwritten.
        /// </summary>
        public virtual void _SetColumnMasks()
        {
            Trace.WriteLineIf(Debugger.IsAttached, string.Format("Listado ({0}) => SetColumnMasks (Virtual) en thread {1}", _Pantalla, Thread.CurrentThread.ManagedThreadId));
            if (_Resultados == null) return;

            string lcColumnName = string.Empty;

            // The lists act as fragments, and the first group that matches wins, so the order of
            // the else-if chain below decides ambiguous names.
            List<string> llCajas = new List<string>() { "cajas" };
            List<string> llPeso = new List<string>() { "peso" };
            List<string> llUnidades = new List<string>() { "unidades" , "unidpendi", "uniagrup", "servidas", "pendientes" };
            List<string> llImportes = new List<string>() { "total", "importe", "beneficio", "baseimp", "impiva", "imprec", "impret", "entrega", "credito", "debe", "haber", "saldo" };
            List<string> llPrecios = new List<string>() { "precio", "comision", "coste" };
            List<string> llTPCs = new List<string>() { "dto", "tpc", "dto1", "dto2", "dto3", "dto4", "dto5", "dto6" };
            List<string> llTPCTIVAIGIC = new List<string>() { "tpciva", "ivatpc", "recargotpc", "tpcrecargo", "prc_iva", "porcen_iva", "prc_rec", "porcen_rec", "prc_ret" };
            List<string> llSeries = new List<string>() { "series" };
            List<string> llFechas = new List<string>() { "fecha", "caducidad" };
            List<string> llDivImporte = new List<string>() { "divisa_importe", "divisa_total" };
            List<string> llDivPrecio = new List<string>() { "divisa_precio", "divisa_coste" };

            foreach (DataColumn loCol in _Resultados.Columns)
            {
                if (!loCol.ExtendedProperties.ContainsKey("Mascara"))
                {
                    lcColumnName = loCol.ColumnName.ToLower().Trim();
                    // The divisa groups are tested first, because "divisa_importe" also contains
                    // "importe". "total_unidades" gets the units mask rather than the amount mask
                    // because units are checked before amounts. The IVA percentage list is tested
                    // before the plain percentage list because "tpciva" also contains "tpc".
                    if (llDivImporte.Any(s => lcColumnName.Contains(s)))
                    {
                        loCol.ExtendedProperties.Add("Mascara", _DivisaConfig._DivisaMascaraImporte);
                    }
                    else if (llDivPrecio.Any(s => lcColumnName.Contains(s)))
                    {
                        loCol.ExtendedProperties.Add("Mascara", _DivisaConfig._DivisaMascaraPrecio);
                    }
                    else if (llCajas.Any(s => lcColumnName.Contains(s)))
                    {
                        loCol.ExtendedProperties.Add("Mascara", _Mascara_Cajas);
                    }
                    else if (llPeso.Any(s => lcColumnName.Contains(s)))
                    {
                        loCol.ExtendedProperties.Add("Mascara", _Mascara_Peso);
                    }
                    else if (llUnidades.Any(s => lcColumnName.Contains(s)))
                    {
                        loCol.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                    }
                    else if (llImportes.Any(s => lcColumnName.Contains(s)))
                    {
                        loCol.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                    }
                    else if (llPrecios.Any(s => lcColumnName.Contains(s)))
                    {
                        loCol.ExtendedProperties.Add("Mascara", _Mascara_Precios);
                    }
                    else if (llTPCTIVAIGIC.Any(s => lcColumnName.Contains(s)))
                    {
                        loCol.ExtendedProperties.Add("Mascara", _Mascara_TPC_IVA);
                    }
                    else if (llTPCs.Any(s => lcColumnName.Contains(s)))
                    {
                        loCol.ExtendedProperties.Add("Mascara", _Mascara_TPC);
                    }
                    else if (llSeries.Any(s => lcColumnName.Contains(s)))
                    {
                        loCol.ExtendedProperties.Add("Mascara", _Mascara_Series);
                    }
                    else if (llFechas.Any(s => lcColumnName.Contains(s)))
                    {
                        loCol.ExtendedProperties.Add("Mascara", "dd/MM/yyyy");
                    }
                }
            }

        }
        /// <summary>
        /// Marks the named columns as hidden by adding Visible=false. Names that are not in the
        /// table are ignored, and a Visible property that already exists is left alone, so earlier
        /// settings take precedence.
        /// </summary>
        public virtual void _SetVisibilityColumns(List<string> toListColumsNoVisibles = null)
        {
            if (_Resultados == null) return;
            if (_Resultados.Columns == null || _Resultados.Columns.Count == 0) return;

            if (toListColumsNoVisibles != null)
            {
                foreach (var loColumna in toListColumsNoVisibles)
                {
                    if (_Resultados.Columns.Contains(loColumna) && !_Resultados.Columns[loColumna].ExtendedProperties.Contains("Visible"))
                    {
                        _Resultados.Columns[loColumna].ExtendedProperties.Add("Visible", false);
                    }
                }
            }
        }
        /// <summary>
        /// Assigns default pixel widths to known columns as a "Width" extended property. Precedence
        /// is the same as for captions: caller values first, then these defaults, then the widths
        /// of added columns for codes still missing. An existing Width is never replaced.
        /// </summary>
        public virtual void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Trace.WriteLineIf(Debugger.IsAttached, string.Format("Listado ({0}) => SetColumnWidth (Virtual) en thread {1}", _Pantalla, Thread.CurrentThread.ManagedThreadId));
            string lcColumnName;
            var ldTranslate = new Dictionary<string, int>();
            if (_Resultados != null)
            {
                ldTranslate.Add("letra", 40);
                ldTranslate.Add("documento", 70);
                ldTranslate.Add("fecha", 80);
                ldTranslate.Add("talla", 40);
                ldTranslate.Add("color", 40);
                ldTranslate.Add("peso", 60);
                ldTranslate.Add("cajas", 60);
                ldTranslate.Add("unidades", 65);
                ldTranslate.Add("precio", 90);
                ldTranslate.Add("dto1", 40);
                ldTranslate.Add("dto2", 40);
                ldTranslate.Add("dto3", 40);
                ldTranslate.Add("dto4", 40);
                ldTranslate.Add("dto5", 40);
                ldTranslate.Add("dto6", 40);
                ldTranslate.Add("importe", 90);
                ldTranslate.Add("nombre", 120);
                ldTranslate.Add("definicion", 120);
                ldTranslate.Add("divisa_precio", 90);
                ldTranslate.Add("divisa_importe", 90);
                ldTranslate.Add("divisa_total", 90);
                ldTranslate.Add("divisa", 50);

                if (tldTranslate != null)
                {
                    // Parche para poder sustituir el ancho de algunas columnas por parte de
                    // los listados que lo necesiten
                    // Saco todos los anchos en la variable y vuelvo a hacer la concatenación
                    // de los 2 diccionarios.
                    ldTranslate = tldTranslate.Concat(ldTranslate).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                }

                if (_AddedColumns.Count() > 0)
                {
                    foreach (ColumnDefinition loCol in _AddedColumns)
                    {
                        if (!ldTranslate.ContainsKey(loCol._Codigo))
                            ldTranslate.Add(loCol._Codigo, loCol._Width);
                    }
                }

                foreach (DataColumn loCol in _Resultados.Columns)
                {
                    // Names are lowercased and trimmed, so "Precio " matches the "precio" entry.
                    lcColumnName = loCol.ColumnName.ToLower().Trim();
                    if (ldTranslate.ContainsKey(lcColumnName) && !loCol.ExtendedProperties.ContainsKey("Width"))
                    {
                        loCol.ExtendedProperties.Add("Width", ldTranslate[lcColumnName]);
                    }
                }
            }
        }
        /// <summary>
        /// Retorna un Datatable con los datos de resultado
        /// </summary>
        /// <returns></returns>
        public virtual DataTable _DataTable()
        {
            Trace.WriteLineIf(Debugger.IsAttached, string.Format("Listado ({0}) => DataTable (Virtual) en thread {1}", _Pantalla, Thread.CurrentThread.ManagedThreadId));
            // The base implementation only returns _Resultados when _ListadoFromDatatable is set,
            // and throws otherwise. _Execute calls it to get the raw result, so an override
            // decides where that data comes from.
            if (!_ListadoFromDatatable)
            {
                throw new Exception("Objeto _DataTable no definido");
            }
            return _Resultados;
        }

        /// <summary>
        /// Only acts when lborrarTitulos is true; in that case it delegates with SinCabecera and no
        /// one-line columns. When lborrarTitulos is false the table is left untouched.
        /// </summary>
        public virtual void _VaciarCamposAgrupaciones(DataTable resultado, List<string> _lColumnasCodigo, List<string> _lColumnasAVaciar, bool lborrarTitulos = false)
        {
            if (lborrarTitulos)
            {
                _VaciarCamposAgrupaciones(resultado, _lColumnasCodigo, _lColumnasAVaciar, lborrarTitulos ? _TipoCabecera.SinCabecera : _TipoCabecera.Original, new List<string>());
            }
        }

        /// <summary>
        /// Walks the rows in order and treats _lColumnasCodigo as a grouping key. When the key has
        /// the same value as the previous row, the key columns are blanked, and so is any column in
        /// _lColumnasAVaciar whose value repeats. When the key changes, new reference values are
        /// stored and, depending on tipoCabecera, the row is made bold or a bold header row is
        /// queued. The table must contain "codtitulo" and "bold" for the SinCabecera and UnaLinea
        /// types, and a column name that appears twice in one list makes Dictionary.Add throw.
        /// </summary>
        public virtual
            void _VaciarCamposAgrupaciones(DataTable resultado, List<string> _lColumnasCodigo, List<string> _lColumnasAVaciar, _TipoCabecera tipoCabecera, List<string> _lColumnasCabeceraUnaLinea)
        {

            bool lbHasChanges = false;
            Dictionary<string, object> ldColumnas = new Dictionary<string, object>();
            Dictionary<string, object> ldValoresAVaciar = new Dictionary<string, object>();
            Dictionary<string, object> ldValoresCabeceraUnaLinea = new Dictionary<string, object>();
            // The value of each entry is the last value seen for that column. It starts as null,
            // which means "nothing seen yet".
            foreach (var lcColumna in _lColumnasCodigo)
            {
                ldColumnas.Add(lcColumna, null);
            }
            foreach (var lcColumna in _lColumnasAVaciar)
            {
                ldValoresAVaciar.Add(lcColumna, null);
            }
            foreach (var lcColumna in _lColumnasCabeceraUnaLinea)
            {
                ldValoresCabeceraUnaLinea.Add(lcColumna, null);
            }

            // Deletions and insertions are only collected during the loop, because changing
            // resultado.Rows while enumerating it would throw.
            List<DataRow> ldRowsToDelete = new List<DataRow>();
            Dictionary<int, DataRow> ldRowsToInsert = new Dictionary<int, DataRow>();
            // lnRowCount is the row's index in the unchanged table, title rows included. It
            // becomes the insertion point for a queued header row.
            int lnRowCount = 0;

            foreach (DataRow loRow in resultado.Rows)
            {
                // With these types every title row, meaning a row with a non-blank codtitulo, is
                // queued for removal and takes no part in key comparison.
                if (tipoCabecera == _TipoCabecera.SinCabecera || tipoCabecera == _TipoCabecera.UnaLinea)
                {
                    // Tienen que desapareceer todas las filas de título
                    if (!string.IsNullOrWhiteSpace(loRow["codtitulo"].ToString()))
                    {
                        ldRowsToDelete.Add(loRow);
                        lnRowCount++;
                        continue;
                    }
                }

                // Cuando cambie el valor las columnas, o la propia fila sea título, se poner todo a null
                lbHasChanges = false;
                foreach (var ldColumna in ldColumnas)
                {
                    // A change means that a key column was never seen and the row has a real
                    // value, or that its trimmed text differs from the stored value. For example,
                    // stored "A " against row "A" is not a change. While nothing has been stored,
                    // a DBNull value also counts as no change.
                    if ((ldColumna.Value == null && (ldColumna.Value != null || loRow[ldColumna.Key] != DBNull.Value)) || (ldColumna.Value != null && ldColumna.Value.ToString().Trim() != loRow[ldColumna.Key].ToString().Trim()))
                    {
                        lbHasChanges = true;
                        break;
                    }
                }


                // Same group as the previous row: the key columns are blanked so they show only on
                // the first row of the group. The stored key values are kept, so the next
                // comparison is still against the real values.
                if (!lbHasChanges)
                {
                    // Por ahora default y en una línea hacen la misma acción
                    foreach (var ldColumna in ldColumnas)
                    {
                        loRow[ldColumna.Key] = DBNull.Value;
                    }
                    foreach (var lcColOcultar in ldValoresAVaciar.Keys.ToList())
                    {
                        // A column in _lColumnasAVaciar is blanked only when its trimmed text
                        // equals the last value kept for it. Otherwise the new value stays visible
                        // and becomes the new reference, so a group showing 5, 5, 7 displays 5,
                        // blank, 7.
                        if ((ldValoresAVaciar[lcColOcultar] == null && ldValoresAVaciar[lcColOcultar] == null && loRow[lcColOcultar] == DBNull.Value) || (ldValoresAVaciar[lcColOcultar] != null && ldValoresAVaciar[lcColOcultar].ToString().Trim() == loRow[lcColOcultar].ToString().Trim()))
                        {
                            loRow[lcColOcultar] = DBNull.Value;
                        }
                        else
                        {
                            ldValoresAVaciar[lcColOcultar] = loRow[lcColOcultar];
                        }
                    }
                }
                else
                {
                    // New group: the current row's values become the references for both the key
                    // columns and the columns to blank.
                    foreach (var lcCol in ldColumnas.Keys.ToList())
                    {
                        ldColumnas[lcCol] = loRow[lcCol];
                    }
                    foreach (var lcColOcultar in ldValoresAVaciar.Keys.ToList())
                    {
                        // Almacenamos los valores a ocultar
                        ldValoresAVaciar[lcColOcultar] = loRow[lcColOcultar];
                    }

                    switch (tipoCabecera)
                    {
                        // Without headers, the first row of each group is made bold in place of
                        // the removed title rows.
                        case _TipoCabecera.SinCabecera:
                            loRow["bold"] = true;
                            break;
                        case _TipoCabecera.UnaLinea:
                            // Rows that are already bold are not given a header. The new row
                            // copies only the one-line columns and is queued at this row's index,
                            // so it will appear just above it.
                            if (loRow["bold"] == DBNull.Value || !Convert.ToBoolean(loRow["bold"]))
                            {
                                // El requerimiento es mostrar los valores en la fila de cambio de criterio
                                DataRow loNewRow = resultado.NewRow();
                                foreach (string lcCol in _lColumnasCabeceraUnaLinea)
                                {
                                    loNewRow[lcCol] = loRow[lcCol];
                                }
                                loNewRow["bold"] = true; // El bold se utilizará para el formateo en el dev.
                                ldRowsToInsert[lnRowCount] = loNewRow;
                            }
                            break;
                    }

                    // This runs after the switch so the header row has already copied the values
                    // before they are cleared from the detail row. The values then show only on
                    // the header.
                    if (tipoCabecera == _TipoCabecera.UnaLinea)
                    {
                        if (loRow["bold"] == DBNull.Value || !Convert.ToBoolean(loRow["bold"]))
                        {
                            foreach (var ldCol in ldValoresCabeceraUnaLinea.Keys.ToList())
                            {
                                loRow[ldCol] = DBNull.Value;
                            }
                        }
                    }
                }

                lnRowCount++;
            }

            int lnDifference = 0;

            // Each insertion pushes later rows down by one, so lnDifference shifts later indexes.
            // With queued indexes 0 and 3, the rows go to 0 and 4, and each lands just before its
            // original row. This relies on the dictionary giving back the entries in the order
            // they were added.
            foreach (var ldRow in ldRowsToInsert)
            {
                resultado.Rows.InsertAt(ldRow.Value, ldRow.Key + lnDifference);
                lnDifference++;
            }
            // Title rows are removed only after all insertions, so the stored indexes still count
            // them. Removal is by reference, so the shifted positions do not matter.
            foreach (var loDelRow in ldRowsToDelete)
            {
                resultado.Rows.Remove(loDelRow);
            }
        }

        #endregion

        #region Execute

        /// <summary>
        /// Execute ( Inicia la ejecución de UP del procedimiento )
        /// </summary>
        public DataTable _Execute()
        {

            Trace.WriteLineIf(Debugger.IsAttached, string.Format("Listado ({0}) => Execute en thread {1}", _Pantalla, Thread.CurrentThread.ManagedThreadId));

            string tcMensa = "";
            // When the signature check fails the method returns null, before any hook, data
            // retrieval or configuration runs.
            if (!_CheckFirma(ref tcMensa)) // Antes de comenzar la ejecución, comprobamos que la aplicación tenga la FirmaS50 correcta
                // Con la finalidad de que el Store SP no se ejecute en caso de no tener instalado el módulo
                return null;


            OnExecuteStart();

            // _LoadInfoAdicional and _SetDefaultConfig run before the raw data is fetched, so
            // _DataTable and its override see the loaded configuration, filters and options.
            if (_CargaEjercicios) // Solo cargamos los ejercicios del fichero correspondiente
                _SetEjercicios();

            _LoadInfoAdicional(_Config);
            _SetDefaultConfig(_Filtros, _Opciones);

            _ResultadoOriginal = _DataTable();

            // Any missing _ids50 column is added to the raw table before added columns are merged,
            // so the merged copy and _Resultados inherit it.
            tratamientoColumna_idds50();

            _ResultadoOriginalCombinado = _CombineAddedColumns(_ResultadoOriginal);

            // _Resultados is a copy, so deleting columns and setting properties below leaves
            // _ResultadoOriginalCombinado unchanged.
            _Resultados = _ResultadoOriginalCombinado.Copy();

            _FiltroChecks();

            // The map reference table is copied only once, from the raw result without added
            // columns, and later executions reuse it.
            if (_RefDtGoogleMaps == null)
            {
                _RefDtGoogleMaps = _ResultadoOriginal.Copy();
            }

            // Columns are deleted first, so captions, masks, widths and visibility are computed
            // only for the columns that remain.
            _Resultados = _DeleteColumns(_Resultados);
            _SetColumnCaptions();
            _SetColumnMasks();
            _SetColumnWidth();
            _SetVisibilityColumns();
            _SetGraficasConfig();
            OnExecuteEnd();

            return _Resultados;
        }

        protected virtual void OnExecuteStart() { }
        protected virtual void OnExecuteEnd() { }

        /// <summary>
        /// Trata la columna _ids50 a usar Para colorear los listados de la nueva Web. 
        /// Si no est,a informada en los resultados del procedimiento en el USP la creamos con un contador.
        /// </summary>
        private void tratamientoColumna_idds50()
        {
            int liConta = 0;
            // Only for listings with properties whose Tipo is not 3 and whose result has no _ids50
            // column. Such rows are numbered 0, 1, 2 … in table order, and the numbers are kept as
            // int.
            if (_PropiedadesListado != null && Convert.ToInt16(_PropiedadesListado["Tipo"]) != 3 && !_ResultadoOriginal.Columns.Contains("_ids50"))
            {
                if (!_ResultadoOriginal.Columns.Contains("_ids50"))
                    _ResultadoOriginal.Columns.Add(new DataColumn("_ids50", typeof(int)));
                foreach (DataRow row in _ResultadoOriginal.Rows)
                {
                    row["_ids50"] = liConta++;
                }
            }

        }

        #endregion

        #region Columns

        /// <summary>
        /// Rebuilds _Resultados from the stored raw result without running the procedure again,
        /// using the current _AddedColumns. Unlike _Execute, it does not call _SetVisibilityColumns
        /// or the OnExecute hooks. It returns the current _Resultados unchanged when there is no
        /// raw result yet.
        /// </summary>
        public DataTable _ExecuteAddedColumns()
        {
            if (_ResultadoOriginal != null)
            {
                if (_AddedColumns.Count > 0)
                {
                    _ResultadoOriginalCombinado = _CombineAddedColumns(_ResultadoOriginal);
                    _Resultados = _ResultadoOriginalCombinado.Copy();
                }
                else
                {
                    _ResultadoOriginalCombinado = _ResultadoOriginal.Copy();
                    _Resultados = _ResultadoOriginal.Copy();
                }

                _FiltroChecks();

                if (_RefDtGoogleMaps == null)
                {
                    _RefDtGoogleMaps = _ResultadoOriginal.Copy();
                }
                _Resultados = _DeleteColumns(_Resultados);
                _SetColumnCaptions();
                _SetColumnMasks();
                _SetColumnWidth();
                _SetGraficasConfig();
            }

            return _Resultados;

        }

        /// <summary>
        /// Lista de columnas a añadir al dataTable original del procedimeinto.
        /// </summary>
        public List<ColumnDefinition> _AddedColumns
        {
            // On first access, the added columns come from the configuration entries flagged
            // _ColumnAdded, passed through _ValidaCondicion, and are then cached.
            get
            {
                if (_oAddedColumns == null)
                    _oAddedColumns = ColumnDefinition._ValidaCondicion(_GetAddedColumns());
                return _oAddedColumns;
            }
            set
            {
                // Assigning the list validates it and at once rebuilds the results, so setting
                // this property recomputes _Resultados and all of its column properties.
                _oAddedColumns = ColumnDefinition._ValidaCondicion(value);
                _ExecuteAddedColumns();
            }
        }

        private List<ColumnDefinition> _Columns
        {
            // Cached after the first read, even when it is empty. If _Config was null at that
            // moment, columns from a configuration loaded later are not picked up.
            get
            {
                if (_oColumns == null)
                    _oColumns = _GetColumns();
                return _oColumns;
            }
        }

        #endregion

        #region Info Adicional

        /// <summary>
        /// Built once by _GetInformacionAdicional and cached. _LoadInfoAdicional then configures
        /// these same instances in place.
        /// </summary>
        public List<IInfoAdicionalListados> _InfoAdicionalListados
        {
            get
            {
                if (_oInfoAdicionalListados == null)
                    _oInfoAdicionalListados = _GetInformacionAdicional();
                return _oInfoAdicionalListados;
            }
        }

        #endregion


        /// <summary>
        /// Retorna la presentacion original del listado
        /// </summary>
        /// <returns></returns>
        public List<ColumnDefinition> _GetPresentacionOriginal()
        {
            // Describes the columns that came from the raw result, in their current order in
            // _oResultados, with positions 0, 1, 2 … Added columns, "bold" and "_ids50" are left
            // out.
            int lnPos = 0;
            var llRetorna = new List<ColumnDefinition>();

            bool lbOculta = true;
            if (_oResultados != null)
            {
                // This amounts to: there are check navigation buttons, or there are editable
                // columns.
                if (_NavigateButtonsCheck.Count > 0 || (_NavigateButtonsCheck.Count <= 0 && _EditableColumns != null && _EditableColumns.Count > 0))
                {
                    // The checkbox column is added only long enough to build its definition at
                    // position 0, then removed, so _oResultados ends up without it.
                    if (!_oResultados.Columns.Contains("CheckSelec"))
                    {
                        _oResultados.Columns.Add("CheckSelec", typeof(bool)).DefaultValue = false;
                        var loCol = new ColumnDefinition(_oResultados.Columns["CheckSelec"]);
                        loCol._Posicion = lnPos++;
                        llRetorna.Add(loCol);
                        _oResultados.Columns.Remove("CheckSelec");
                    }
                }

                foreach (DataColumn loCol in _oResultados.Columns)
                {
                    if (_oResultadosOriginal.Columns.Contains(loCol.ColumnName) && loCol.ColumnName != "bold" && loCol.ColumnName != "_ids50")
                    {
                        var oCol = new brinoria.formul.Clases.ColumnDefinition(loCol);
                        if (loCol.ExtendedProperties.ContainsKey("Visible"))
                        {
                            // Visible is inverted into _Oculta, so a stored false gives _Oculta =
                            // true. A value that cannot be parsed leaves the column shown.
                            oCol._Oculta = Boolean.TryParse(Convert.ToString(loCol.ExtendedProperties["Visible"]), out lbOculta) ? !lbOculta : false;
                        }
                        oCol._Posicion = lnPos++;
                        llRetorna.Add(oCol);
                    }
                }
            }

            return llRetorna;
        }

        /// <summary>
        /// Retorna la lista de columnas a añadir
        /// </summary>
        /// <returns></returns>
        private List<ColumnDefinition> _GetAddedColumns()
        {
            return _Columns.Where(loCol => loCol._ColumnAdded).ToList();
        }

        /// <summary>
        /// Retorna la lista de columnas
        /// </summary>
        /// <returns></returns>
        private List<ColumnDefinition> _GetColumns()
        {
            brinoria.formul.Clases.ColumnDefinition loColumn;
            List<ColumnDefinition> llRetorna = new List<ColumnDefinition>();
            if (_Config != null)
            {
                // Each "Columna" child of the configuration becomes one ColumnDefinition, in
                // document order. With no configuration the result is an empty list.
                foreach (XElement loCon in _Config.Elements("Columna"))
                {
                    loColumn = new brinoria.formul.Clases.ColumnDefinition(loCon);
                    llRetorna.Add(loColumn);
                }
            }
            else
            {
                llRetorna = new List<ColumnDefinition>();
            }
            return llRetorna;
        }

        /// <summary>
        /// Setea la configuración relativa a la info adicional
        /// </summary>
        /// <param name="toConfig"></param>
        private void _LoadInfoAdicional(XElement toConfig)
        {
            // Each info-adicional entry reads the child of <InfoAdicional> whose element name
            // equals its _Key. Entries with no matching element keep their current state.
            if (toConfig != null && toConfig.Element((XName)"InfoAdicional") != null)
            {
                XElement loInfoAdicional = toConfig.Element((XName)"InfoAdicional");
                foreach (var loInfo in _InfoAdicionalListados)
                {
                    var loXEInfoConfig = loInfoAdicional.Elements().Where(loEle => loEle.Name == loInfo._Key).FirstOrDefault();
                    if (loXEInfoConfig != null)
                        loInfo._FromXElement(loXEInfoConfig);
                }
            }
        }

        protected virtual void _OnLoadInfoAdicional(Dictionary<string, object> toFiltros, Dictionary<string, object> toOpciones)
        {

        }

        /// <summary>
        /// Setea la configuración relativa a la info adicional
        /// </summary>
        /// <param name="tnId"></param>
        /// <param name="toFiltros"></param>
        /// <param name="toOpciones"></param>
        public void _LoadInfoAdicional(int tnId, Dictionary<string, object> toFiltros, Dictionary<string, object> toOpciones)
        {
            // Loads the stored "Mostrar" configuration with the given id and applies its
            // info-adicional section, then runs the hook with the filters and options. It parses
            // only the "configuracion" of the first returned row and does not replace _Config.
            var dtPresentacion = new DataTable();
            if (_GetListUserC(TiposConfiguraciones.Mostrar, ref dtPresentacion, tnId))
            {
                var loConfig = XElement.Parse(Convert.ToString(dtPresentacion.Rows[0]["configuracion"]));

                _LoadInfoAdicional(loConfig);

                _OnLoadInfoAdicional(toFiltros, toOpciones);
            }
        }

        /// <summary>
        /// Contiene la configuración del listado
        /// </summary>
        private XElement _Config
        {
            get
            {
                XElement loConf = null;
                // Loaded lazily from the user presentation named in _oSelectedConfig["NOMBRE"]. It
                // is cached only when loading succeeds; otherwise it stays null and the load is
                // tried again on the next access.
                if (_oConfig == null && _oSelectedConfig != null && !string.IsNullOrEmpty(Convert.ToString(_oSelectedConfig["NOMBRE"])) && _LoadUserPresentacion(ref loConf, Convert.ToString(_oSelectedConfig["NOMBRE"])))
                {
                    _oConfig = loConf;
                }
                return _oConfig;
            }
        }

    }

}
