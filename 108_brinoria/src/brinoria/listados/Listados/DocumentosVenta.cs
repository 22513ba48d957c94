/*
 * Builds the sales-documents listing on top of the shared Listados base: it chooses report columns
 * and captions, validates option combinations, presets option checkboxes and reshapes the raw data
 * table. The lMostrarlineas option switches the whole report between a header mode (one row per
 * document and currency, plus a final total) and a line mode (detail lines grouped under bold
 * header and total rows for each document). _FilterDataTable routes a loaded table to
 * _Agrupado_Documento or _Desglosado_Documento unless lImpresion is on. _MostrarComentarios and
 * _FiltrarComentarios read the same three notes flags; the first turns them into a SQL fragment
 * and the second applies them to a loaded table. A result row opens its document through a
 * navigation button keyed by the _TipoDocPrefix screen.
 */
namespace brinoria.listados.Listados
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using brinoria.listados.Clases;
    using brinoria.global;
    using brinoria.objetos;

    public class DocumentosVenta : Listados
    {
        /// <summary>
        /// These settings are read from global variables once, when the instance is created, so a
        /// later change to those globals does not reach an existing report.
        /// </summary>
        protected bool _lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));

        protected bool _lObra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));

        /// <summary>
        /// Becomes the caption of the unidades column in line mode.
        /// </summary>
        protected string _lcDesUnidades = Convert.ToString(EW_GLOBAL._GetVariable("wc_desunidades"));

        /// <summary>
        /// Its enum name is used both as the navigation button key and as the text _Navigate parses
        /// back into a Pantalla, so the two stay in step only because the key is the enum name.
        /// </summary>
        protected Pantalla _TipoDocPrefix;

        public override string _ReportFile
        {
            get { return "list_documentos_venta.report"; }
        }

        /// <summary>
        /// Captions are keyed by report column name. The header set labels six of the eight header
        /// columns, so divisa and divisa_importe get no caption here. The line set labels the
        /// titulo columns that _Desglosado_Documento fills, plus unidades, servidas and tipo_iva.
        /// </summary>
        public override void _SetColumnCaptions(
            Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> ldReportCols;
            // Line captions are chosen only when the option key exists and is true; a missing key
            // falls back to the header captions.
            if (!_Opciones.ContainsKey("lMostrarlineas")
                || !_Opcion_Logico("lMostrarlineas", false))
            {
                ldReportCols = new Dictionary<string, string>
                                   {
                                       { "letra", "Serie" }, 
                                       { "documento", "Documento" }, 
                                       { "fecha", "Fecha" }, 
                                       { "cliente", "Cliente" }, 
                                       { "nombre_cliente", "Nombre" }, 
                                       { "importe", "Importe" }
                                   };
            }
            else
            {
                ldReportCols = new Dictionary<string, string>
                                   {
                                       { "titulo", "Serie" }, 
                                       { "titulo1", "Documento" }, 
                                       { "titulo2", "Fecha" }, 
                                       { "titulo3", "Código" }, 
                                       { "titulo4", "Nombre" }, 
                                       { "unidades", _lcDesUnidades }, 
                                       { "servidas", "Servidas" }, 
                                       {"tipo_iva","@Tipo "+ _cDesIvaIgic}
                                   };
            }

            if (tldTranslate != null)
            {
                // Translations are concatenated before the defaults and each key keeps its first
                // value, so a translated caption overrides the default, and keys found only in
                // tldTranslate are added. Example: {fecha: "Date"} yields fecha "Date", and the
                // other defaults are kept.
                ldReportCols = (from d in tldTranslate.Concat(ldReportCols)
                                   group d by d.Key into g
                                   select new { 
                                           Key = g.Key,
                                           Val = g.First().Value
                                    }).ToDictionary(d => d.Key, d => d.Val);
            }

            base._SetColumnCaptions(ldReportCols);
        }

        /// <summary>
        /// Must agree with the mode chosen in _SetColumnCaptions and _FilterDataTable; titulo to
        /// titulo4 in line mode are the columns that _Desglosado_Documento rewrites.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                if (!_Opcion_Logico("lMostrarlineas", false))
                {
                    return new List<string>
                               {
                                   "letra", 
                                   "documento", 
                                   "fecha", 
                                   "cliente", 
                                   "nombre_cliente", 
                                   "divisa", 
                                   "importe", 
                                   "divisa_importe"
                               };
                }
                else
                {
                    return new List<string>
                               {
                                   "titulo", 
                                   "titulo1", 
                                   "titulo2", 
                                   "titulo3", 
                                   "titulo4", 
                                   "talla", 
                                   "color", 
                                   "cajas", 
                                   "unidades", 
                                   "servidas", 
                                   "peso", 
                                   "codagrup", 
                                   "uniagrup", 
                                   "divisa", 
                                   "precio", 
                                   "divisa_precio", 
                                   "dto1", 
                                   "dto2", 
                                   "importe", 
                                   "divisa_importe", 
                                   "tipo_iva"
                               };
                }
            }
        }

        /// <summary>
        /// The table is stored in _Resultados before _SetColumnMasks runs, so the masks apply to
        /// this fresh result; the same table is returned.
        /// </summary>
        public DataTable _ExecuteReport()
        {
            _Resultados = _DataTable();
            _SetColumnMasks();

            return _Resultados;
        }

        /// <summary>
        /// Only option controls are touched. Each of the six status checkboxes is checked when its
        /// key is present and skipped otherwise, and filter controls are ignored. The casts require
        /// those entries to be ewcheckbox controls.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null,
                                               Dictionary<string, object> toControlsOpciones = null)
        {
            if (toControlsOpciones.ContainsKey("chPediralproveedor"))
                ((ewcheckbox)toControlsOpciones["chPediralproveedor"]).Checked = true;
            if (toControlsOpciones.ContainsKey("chPedidodecompra"))
                ((ewcheckbox)toControlsOpciones["chPedidodecompra"]).Checked = true;

            if (toControlsOpciones.ContainsKey("chPasadoafabrica"))
                ((ewcheckbox)toControlsOpciones["chPasadoafabrica"]).Checked = true;
            if (toControlsOpciones.ContainsKey("chReservados"))
                ((ewcheckbox)toControlsOpciones["chReservados"]).Checked = true;
            if (toControlsOpciones.ContainsKey("chAlbaranados"))
                ((ewcheckbox)toControlsOpciones["chAlbaranados"]).Checked = true;
            if (toControlsOpciones.ContainsKey("chFacturados"))
                ((ewcheckbox)toControlsOpciones["chFacturados"]).Checked = true;
        }

        /// <summary>
        /// Ordering by article needs detail lines, so that combination is refused: _Error_Message
        /// is set and false is returned. Every other combination is valid.
        /// </summary>
        public override bool _Valid()
        {
            bool lOrdenarPorArt = (_Opciones.ContainsKey("lOrdenarporarticulo")
                                && _Opcion_Logico("lOrdenarporarticulo", false));
            bool lMostrarLineas = (_Opciones.ContainsKey("lMostrarlineas")
                                && _Opcion_Logico("lMostrarlineas", false));

            if (lOrdenarPorArt && !lMostrarLineas)
            {
                _Error_Message = "La opción ordenar por artículo no es posible sin la opción mostrar líneas.";
                return false;
            }

            return true;
        }


        /// <summary>
        /// The getter ignores anything stored through the setter and rebuilds the buttons each
        /// time: one "&amp;Ver documento" button keyed by the enum name of _TipoDocPrefix, or no
        /// buttons when that name is blank.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_TipoDocPrefix.ToString()))
                {
                    return new Dictionary<string, string>
                         { 
                             { _TipoDocPrefix.ToString(), "&Ver documento" }
                         };
                }
                else
                {
                    return new Dictionary<string, string>();
                }
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Opens the clicked row's document by passing company, document number and series to
        /// _Navegar, in that order. Convert.ToString turns DBNull into an empty string, so a row
        /// with no document number does nothing. The series may be blank.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null) return;

            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string lcDocumento = Convert.ToString(trRow["documento"]);
            string lcSerie = Convert.ToString(trRow["letra"]);

            if (!string.IsNullOrWhiteSpace(tcKeyNavigate) && !string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(lcDocumento))
            {
                // The parse is case-insensitive and takes the button key built in
                // _NavigateButtons. A key that names no Pantalla value makes Enum.Parse throw
                // ArgumentException.
                _Navegar((Pantalla)Enum.Parse(typeof(Pantalla), tcKeyNavigate, true),
                           new List<string> { lcEmpresa, lcDocumento, lcSerie });
            }
        }

        /// <summary>
        /// Replaces the table through ref. When lImpresion is set, the table is left as received.
        /// Otherwise header mode collapses it with _Agrupado_Documento, and line mode expands it
        /// with _Desglosado_Documento, sorted by date, series, document and customer and grouped on
        /// the document fields plus empresa; a non-blank tcDesglosadoColumns replaces the default
        /// column list.
        /// </summary>
        protected virtual void _FilterDataTable(ref DataTable tdtResult, string tcDesglosadoColumns = "")
        {
            if (!(_Opciones.ContainsKey("lImpresion") && _Opcion_Logico("lImpresion", false)))
                if (!_Opcion_Logico("lMostrarlineas", false))
                    tdtResult = _Agrupado_Documento(tdtResult);
                else
                    if (!string.IsNullOrWhiteSpace(tcDesglosadoColumns))
                        tdtResult = _Desglosado_Documento(tdtResult, "fecha ASC, letra ASC, documento ASC, cliente ASC",
                           tcDesglosadoColumns, "letra,documento,fecha,cliente,nombre_cliente,empresa");
                    else
                        tdtResult = _Desglosado_Documento(tdtResult, "fecha ASC, letra ASC, documento ASC, cliente ASC",
                            "letra,documento,fecha,cliente,nombre_cliente,articulo,definicion,nombre_articulo,talla,color,cajas,unidades,peso,servidas,precio,dto1,dto2,importe,tipo_iva",
                            "letra,documento,fecha,cliente,nombre_cliente,empresa");
        }

        /// <summary>
        /// Produces one output row per company, series, document and currency, so a document with
        /// lines in two currencies yields two rows. Non-key fields take the group Max and both
        /// amounts are summed.
        /// </summary>
        protected virtual DataTable _Agrupado_Documento(DataTable tdtListado)
        {
            //  agrupamos por códigos a albarán, 
            //  al traer además el nombre se superponen en el agrupar
            var ldtResultado = (from item in tdtListado.AsEnumerable()
                                group item by new
                                {
                                    empresa = item.Field<string>("empresa"),
                                    letra = item.Field<string>("letra"),
                                    documento = item.Field<string>("documento"),
                                    divisa = item.Field<string>("divisa")
                                } into g
                                select new
                                {
                                    empresa = g.Key.empresa,
                                    letra = g.Key.letra,
                                    documento = g.Key.documento,
                                    fecha = g.Max(y => y.Field<DateTime>("fecha")),
                                    f_entreg = g.Max(y => y.Table.Columns.Contains("f_entreg") && y.Field<object>("f_entreg") != null ? 
                                        y.Field<DateTime>("f_entreg") : DateTime.MinValue),
                                    cliente = g.Max(y => y.Field<string>("cliente")),
                                    nombre_cliente = g.Max(y => y.Field<string>("nombre_cliente")),
                                    obra = (g.Max(y => y.Table.Columns.Contains("obra") ? y.Field<string>("obra") : "")),
                                    cancelado = g.Max(y => y.Table.Columns.Contains("cancelado") && y.Field<object>("cancelado") != null ? 
                                        y.Field<bool>("cancelado") : false),
                                    traspasado = g.Max(y => y.Table.Columns.Contains("traspasado") && y.Field<object>("traspasado") != null ?
                                        y.Field<bool>("traspasado") : false),
                                    divisa = g.Key.divisa,
                                    importe = g.Sum(y => y.Field<decimal>("importe")),
                                    divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe"))
                                }).__CopyToDataTable();

            // añadimos una fila de sumatoria final
            if (ldtResultado.Rows.Count > 0)
            {
                // The final total covers divisa_importe as well only when one specific currency is
                // chosen and its code differs from the trimmed wc_moneda global; otherwise only
                // importe is totalled. This test compares against wc_moneda directly instead of
                // calling hayQueUsarDivisaEspecifica.
                if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas 
                    && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim())
                    ldtResultado = ldtResultado.__Totalizar(new List<string> { "importe", "divisa_importe" },
                                                            5, "Total final", _Operacion_Calculo.Suma);
                else
                    ldtResultado = ldtResultado.__Totalizar(new List<string> { "importe" },
                                                        5, "Total final", _Operacion_Calculo.Suma);
            }

            // eliminamos columnas vacías
            if (!tdtListado.Columns.Contains("f_entreg"))
                ldtResultado.Columns.Remove("f_entreg");

            // f_entreg and cancelado are dropped only when the source lacked them, because then
            // they hold only fill-in values. obra and traspasado stay even in that case, filled
            // with an empty string and false.
            if (!tdtListado.Columns.Contains("cancelado"))
                ldtResultado.Columns.Remove("cancelado");

            return ldtResultado;
        }

        /// <summary>
        /// Builds line mode: sorts the source, keeps the requested columns, groups by document and
        /// then relabels the title columns row by row.
        /// </summary>
        protected virtual DataTable _Desglosado_Documento(DataTable tdtListado,
            string tcSort = "fecha ASC, letra ASC, documento ASC, cliente ASC",
            string tcColumns = "letra,documento,fecha,cliente,nombre_cliente,articulo,definicion,nombre_articulo,talla,color,cajas,unidades,peso,servidas,precio,dto1,dto2,importe,tipo_iva",
            string tcGroupBy = "letra,documento,fecha,cliente,nombre_cliente,empresa")
        {
            var lddView = new DataView(tdtListado);
            lddView.Sort = tcSort;

            // Requested columns missing from the source are skipped silently. ToTable with
            // distinct false keeps every row and places the columns in the requested order.
            var ldxColumns = new List<string>();
            foreach (string lcCol in tcColumns.Split(','))
                if (tdtListado.Columns.Contains(lcCol))
                    ldxColumns.Add(lcCol);

            // Se filtran solo las columnas del informe.
            DataTable ldtResult = lddView.ToTable(false, ldxColumns.ToArray());
            
            //Llamada al método pasando la tabla con las columnas de filtro adecuadas y la agrupación
            List<string> lcGroupBy = tcGroupBy.Split(',').ToList();
            // The loop below reads bold, titulo3, titulo4, articulo and nombre_articulo, so the
            // grouped table must contain all of them.
            ldtResult = _Desglosado_Documento_EjecutarAgrupacion(ldtResult, lcGroupBy);
            bool lcTotalDocumentoAnterior = false;
            string lcDocumento = "";
            foreach (DataRow row in ldtResult.Rows)
            {
                // Bold rows are treated as alternating pairs: the first is a document header and
                // the second its total. Example: a header with titulo3 "C001" and titulo4 "ACME"
                // becomes "C001 - ACME", and the next bold row becomes "TOTAL C001 - ACME". The
                // pairing relies on the grouping emitting the header before its total; an unpaired
                // bold row would shift every later label.
                if (!DBNull.Value.Equals(row["bold"]) && Convert.ToBoolean(row["bold"]))
                {
                    if (!lcTotalDocumentoAnterior) {
                        lcTotalDocumentoAnterior = true;
                        //Concatenamos el número de documento cuando no es total final (en la agrupación de documentos línea a línea)
                        if (row["titulo4"].ToString().Trim() != "TOTAL FINAL") {
                            row["titulo4"] = row["titulo3"].ToString() + " - " + row["titulo4"].ToString();
                        }
                        lcDocumento = Convert.ToString(row["titulo4"]);
                    } else {
                        row["titulo4"] = "TOTAL " + lcDocumento;
                        lcTotalDocumentoAnterior = false;
                    }
                }
                else
                {
                    // Non-bold rows are detail lines. Their title columns are overwritten with the
                    // article code and name so that the Código and Nombre captions of line mode
                    // show the article.
                    row["titulo3"] = row["articulo"];
                    row["titulo4"] = row["nombre_articulo"];
                }
            }
            return ldtResult;
        }

        /// <summary>
        /// The group columns are the same in both branches. divisa_importe and divisa_importepte
        /// are summed as well only when hayQueUsarDivisaEspecifica holds.
        /// </summary>
        protected virtual DataTable _Desglosado_Documento_EjecutarAgrupacion(DataTable ldtResult, List<string> lcGroupBy)
        {
            if (hayQueUsarDivisaEspecifica()) {
                ldtResult = ldtResult.__Agrupar(lcGroupBy, "", new List<string>() { "importe", "divisa_importe", "importepte", "divisa_importepte" }, true, true, 4);
            } else {
                ldtResult = ldtResult.__Agrupar(lcGroupBy, "", new List<string>() { "importe", "importepte" }, true, true, 4);
            }
            return ldtResult;
        }

        /// <summary>
        /// True only when a single chosen currency is not the company's own currency.
        /// </summary>
        protected bool hayQueUsarDivisaEspecifica() {
            return _DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && !_DivisaConfig._EsDivisaEmpresa();
        }

        /// <summary>
        /// Returns a SQL fragment starting with " AND" for a query in which the detail table is
        /// aliased d. Notes are shown if IncluirNotas or lMostrarnotas in the options, or
        /// ComentariosUnico in the filters, is true; checking stops at the first true. With notes,
        /// lines with a definicion and an empty tipo_iva always pass, and other lines must meet
        /// tcFiltroDetalle. Example: " AND d.x = 1" gives " AND (( d.definicion != '' AND
        /// d.tipo_iva='' ) OR ( 1 = 1 AND d.x = 1 )) ", and an empty filter lets every line
        /// through.
        /// </summary>
        public string _MostrarComentarios(string tcFiltroDetalle = "") 
        {
            object lvFiltrosOpciones = null;
            string lcCondicionComentarios = string.Empty;
            bool llMostrarNotas = false;

            if (_Opciones != null)
            {
                _Opciones.TryGetValue("IncluirNotas", out lvFiltrosOpciones);
                llMostrarNotas = llMostrarNotas || (lvFiltrosOpciones != null && Convert.ToBoolean(lvFiltrosOpciones));
                lvFiltrosOpciones = null;

                //nueva opcion de listados
                if (!llMostrarNotas)
                {
                    _Opciones.TryGetValue("lMostrarnotas", out lvFiltrosOpciones);
                    llMostrarNotas = llMostrarNotas || (lvFiltrosOpciones != null && Convert.ToBoolean(lvFiltrosOpciones));
                    lvFiltrosOpciones = null;
                }
            }

            if (_Filtros != null && !llMostrarNotas)
            {
                _Filtros.TryGetValue("ComentariosUnico", out lvFiltrosOpciones);
                llMostrarNotas = llMostrarNotas || (lvFiltrosOpciones != null && Convert.ToBoolean(lvFiltrosOpciones));
                lvFiltrosOpciones = null;
            }

            //Se deja ver las notas
            if (llMostrarNotas) 
            {
                //se comprueba la opción a mostrar
                //si mostramos notas, mostramos solo notas sin fila de componentes
                //                 si no mostramos notas, mostramos la fila total y demás componentes
                lcCondicionComentarios = " AND (( d.definicion != '' AND d.tipo_iva='' ) OR ( 1 = 1 " + tcFiltroDetalle + " )) ";
            } else {
                // Without notes, tcFiltroDetalle is appended straight after the tipo_iva test, so
                // it must itself begin with AND.
                lcCondicionComentarios = " AND d.tipo_iva != ' ' " + tcFiltroDetalle;
            }

            lvFiltrosOpciones = null;
            return lcCondicionComentarios;
        }

        /// <summary>
        /// Applies the same three notes flags to a loaded table; here all three are read, which
        /// gives the same result. When notes are off or there is no tipo_iva column, the input
        /// table is returned unchanged.
        /// </summary>
        public DataTable _FiltrarComentarios(DataTable ldtVentasDetalle)
        {
            object lvFiltrosOpciones;
            bool llMostrarNotas = false;

            if (_Opciones != null)
            {
                _Opciones.TryGetValue("IncluirNotas", out lvFiltrosOpciones);
                llMostrarNotas = llMostrarNotas || (lvFiltrosOpciones != null && Convert.ToBoolean(lvFiltrosOpciones));
                lvFiltrosOpciones = null;

                _Opciones.TryGetValue("lMostrarnotas", out lvFiltrosOpciones);
                llMostrarNotas = llMostrarNotas || (lvFiltrosOpciones != null && Convert.ToBoolean(lvFiltrosOpciones));
                lvFiltrosOpciones = null;
            }

            if (_Filtros != null)
            {
                _Filtros.TryGetValue("ComentariosUnico", out lvFiltrosOpciones);
                llMostrarNotas = llMostrarNotas || (lvFiltrosOpciones != null && Convert.ToBoolean(lvFiltrosOpciones));
                lvFiltrosOpciones = null;
            }

            //Se deja ver las notas
            if (llMostrarNotas && ldtVentasDetalle.Columns.Contains("tipo_iva")) 
            {    
                // This copy is what gets returned when no document has a line with a non-blank
                // tipo_iva, so in that case the result is a full copy and not the input table.
                DataTable ldtComentarios = ldtVentasDetalle.Copy();
                //Devolvemos únicamente los comentarios que tienen componentes debajo
                DataTable ldtResultado = (
                from item in ldtVentasDetalle.AsEnumerable()
                where (item.Field<string>("tipo_iva").Trim()) != ""
                group item by new { 
                    empresa = item.Field<string>("empresa"),
                    serie = item.Field<string>("serie"),
                    documento = item.Field<string>("documento")
                } into g
                select new { 
                    empresa = g.Key.empresa,
                    serie = g.Key.serie,
                    documento = g.Key.documento
                }).__CopyToDataTable();

                // Documents are keyed by the serie column here, not by letra as elsewhere, so the
                // detail table must have empresa, serie and documento columns.
                if (ldtResultado.Rows.Count > 0)
                {
                    ldtComentarios.Clear();
    
                    // The inner join against the distinct keys keeps every row of the qualifying
                    // documents, comments included, in source order and without duplicates.
                    // Documents made only of rows with a blank tipo_iva drop out.
                    ldtComentarios = (from a in ldtVentasDetalle.AsEnumerable()
                                join b in ldtResultado.AsEnumerable()             
                                on new { 
                                    empresa = a.Field<string>("empresa"),
                                    documento = a.Field<string>("documento"),
                                    serie = a.Field<string>("serie")
                                } equals new { 
                                    empresa = b.Field<string>("empresa"),
                                    documento = b.Field<string>("documento"),
                                    serie = b.Field<string>("serie")
                                }
                                select a).__CopyToDataTable();
                }
            return ldtComentarios;
            }
            return ldtVentasDetalle;
        }
    }
}
