/*
 * Builds the data, columns and options for a printed listing of sales documents, either one summed
 * row per document or a breakdown by line, optionally expanded with serial numbers or lots.
 * _SetDefaultValues sets up the option checkboxes, and _Valid rejects option combinations the data
 * step cannot handle. _DataTable reads the "agrupado por ejercicio" option into a field that the
 * sorting and grouping helpers then read, so those helpers depend on _DataTable having set it
 * first. The line path groups rows by line, may join article flags from the database, and inserts
 * series or lot rows under their lines. _ReportFile and _ReportColumns choose the layout and
 * columns from the same "lMostrarlineas" option that _DataTable uses, so the table and the report
 * stay in step.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.listados.Listados
{
    using brinoria.listados.Clases;

    /// <summary>
    ///  Classe que permet imprimir un llistat d'albarans de vendes
    /// </summary>
    public class AlbaranesVenta : VentasDetalle
    {

        /// <summary>
        /// Set in _DataTable from the "lAgrupadoporejercic" option; when true, every sort puts
        /// EJERCICIO first and grouping adds per-exercise headers when more than one exercise is
        /// selected.
        /// </summary>
        bool _lAgrupadoporejercicio;

        #region carga de controles

        /// <summary>
        /// Names of the option controls for showing lines and for the series and lot breakdowns,
        /// read by _SetDefaultValues and _Valid through checkboxMarcado.
        /// </summary>
        private string lcNombreControlDesglose = "chMostrarlineas";
        private string lcNombreControlDesgloseSeries = "chDesglosarseries";
        private string lcNombreControlDesgloseLotes = "chDesglosarlotes";

        /// <summary>
        /// Adjusts the option checkboxes after the base has set its defaults; each control is
        /// touched only when its name is present in toControlsOpciones.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // The base call runs first, so the visibility and text set below override whatever the
            // base assigned.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // series visibles y activas segun el modulo NO por defecto
            if (toControlsOpciones.ContainsKey(lcNombreControlDesgloseSeries))
            {
                ewcheckbox chkSeries = (ewcheckbox)toControlsOpciones[lcNombreControlDesgloseSeries];
                // The series breakdown checkbox is both shown and enabled only when the series
                // setting read at construction is on.
                chkSeries.Visible = chkSeries.Enabled = Convert.ToBoolean(_lUsaSeries);
            }

            if (toControlsOpciones.ContainsKey(lcNombreControlDesgloseLotes))
            {
                ewcheckbox chkLotes = (ewcheckbox)toControlsOpciones[lcNombreControlDesgloseLotes];
                // The lot checkbox follows the lot module setting, and its caption uses the
                // configured batch label, for example "Desglosar lote" when getNombreLotes returns
                // "lote".
                chkLotes.Visible = chkLotes.Enabled = _lUsaLotes;
                chkLotes.Text = "Desglosar " + getNombreLotes();
            }

            // relación de los check de mostrar líneas con el de mostrar notas
            if (toControlsOpciones.ContainsKey("chMostrarlineas"))
            {
                ewcheckbox loCheckLineas = (ewcheckbox)toControlsOpciones["chMostrarlineas"];
                // Removing the handler before adding it means repeated calls to _SetDefaultValues
                // leave exactly one subscription instead of firing the handler several times.
                loCheckLineas.CheckedChanged -= LoCheckNotas_CheckedChanged;
                loCheckLineas.CheckedChanged += LoCheckNotas_CheckedChanged;
            }
        }

        /// <summary>
        /// Evento cuando se modifica el checkbox de Mostrar Líneas
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoCheckNotas_CheckedChanged(object sender, EventArgs e)
        {
            //si se desmarca el check de líneas, tambien se desmarca y deshabilita el de notas
            if (!((ewcheckbox)sender).Checked)
            {
                // Mirrors the lines checkbox onto "chMostrarnotas": unchecking lines unchecks
                // notes and checking lines checks notes, and nothing happens when no notes control
                // exists.
                if (diccionarioControlesOpciones.ContainsKey("chMostrarnotas"))
                {
                    ((ewcheckbox)diccionarioControlesOpciones["chMostrarnotas"]).Checked = false;
                    return;
                }
            }
            else
            {
                if (diccionarioControlesOpciones.ContainsKey("chMostrarnotas"))
                {
                    ((ewcheckbox)diccionarioControlesOpciones["chMostrarnotas"]).Checked = true;
                    return;
                }
            }

        }

        #endregion carga de controles
        #region validaciones
        /// <summary>
        /// Realiza una validació del les opicons seleccionades.
        /// </summary>
        /// <returns>
        /// Retorna un valor de tipus <see cref="bool"/> indicant si les opcions son correctes.
        /// </returns>
        public override bool _Valid()
        {
            // The series or lot breakdown is rejected when lines are off, because the breakdown
            // rows are only built on the line path; this check reads the controls directly, while
            // the checks below read _Opciones.
            if ((checkboxMarcado(lcNombreControlDesgloseSeries) && !checkboxMarcado(lcNombreControlDesglose)) ||
                (checkboxMarcado(lcNombreControlDesgloseLotes) && !checkboxMarcado(lcNombreControlDesglose)))
            {
                this._Error_Message = "Las opciones de desglose requieren tener la opción de mostrar líneas activa.";
                return false;
            }
            // Si debe incluir descuento por pronto pago
            this._lIncluirDescuentoProntoPago = _Opciones.ContainsKey("lIncluirdescuentopr") && this._Opcion_Logico("lIncluirdescuentopr", false);
            bool mostrarLineas = _Opciones.ContainsKey("lMostrarlineas") && this._Opcion_Logico("lMostrarlineas", false);

            // Early-payment discount and line breakdown are mutually exclusive; for example, with
            // both options true the method stops here with the message and returns false.
            if (this._lIncluirDescuentoProntoPago & mostrarLineas)
            {
                this._Error_Message = "No es posible aplicar el descuento por pronto pago en listados con desglose por líneas." + Environment.NewLine + Environment.NewLine +
                                      "Para aplicar este descuento, debes desmarcar la opción \"Mostrar líneas\". ";
                return false;
            }

            // Notes need lines: "lMostrarnotas" true with "lMostrarlineas" false fails, while
            // notes false passes whatever the lines option is.
            if (_Opciones.ContainsKey("lMostrarnotas") && this._Opcion_Logico("lMostrarnotas", false))
            {
                if (!mostrarLineas)
                {
                    this._Error_Message = "La opción 'Mostrar notas' sólo está disponible con la opción 'Mostrar líneas'.";
                    return false;
                }
            }

            // Reached only when none of the three conflicts above applies.
            return true;
        }
        #endregion validaciones
        #region report stuff

        public override string _ReportFile
        {
            get
            {
                // The report layout follows the same option _DataTable uses to pick its data
                // shape, so the layout and the columns produced always match.
                if (this._Opcion_Logico("lMostrarlineas", false))
                {
                    return "albaranesventa.opc2.report";
                }
                else
                {
                    return "albaranesventa.opc1.report";
                }

            }
        }
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public override DataTable _DataTable()
        {
            DataTable loEmptyDataTable = new DataTable();
            // Lines mode decides which of the two builders shapes the detail rows fetched from the
            // base.
            bool mostrarLineas = this._Opcion_Logico("lMostrarlineas", false);

            // Must be set before either builder runs, since their sorts and the grouping by
            // exercise read this field.
            this._lAgrupadoporejercicio = _Opcion_Logico("lAgrupadoporejercic", false);

            // The base supplies the detail rows; the empty table created above is replaced here.
            loEmptyDataTable = base._DataTable();

            if (!mostrarLineas)
            {
                loEmptyDataTable = this._AlbaranesVentaAgrupado(loEmptyDataTable);
            }
            else
            {
                loEmptyDataTable = this._AlbaranesVentaDesglosadoLineas(loEmptyDataTable);
            }

            // Trailing spaces are trimmed from the client name in every mode, and from the article
            // name only when that column survived the chosen builder.
            suprimirEspaciosCampo("nombre_cliente", ref loEmptyDataTable);
            if (loEmptyDataTable.Columns.Contains("nombre_articulo")) { suprimirEspaciosCampo("nombre_articulo", ref loEmptyDataTable); }

            return loEmptyDataTable;
        }
        /// <summary>
        /// Collapses the detail rows into one row per document header and adds totals. For example,
        /// three lines of one document with importe 10, 20 and 5 become one row with importe 35,
        /// with divisa_importe summed the same way.
        /// </summary>
        private DataTable _AlbaranesVentaAgrupado(DataTable tdtVentasDetalle)
        {
            DataTable loEmptyDataTable = tdtVentasDetalle.AsEnumerable()
                .GroupBy(item => new
                {
                    EJERCICIO = item.Field<string>("EJERCICIO"),
                    empresa = item.Field<string>("empresa"),
                    serie = item.Field<string>("serie"),
                    documento = item.Field<string>("documento"),
                    fecha = item.Field<DateTime>("fecha"),
                    cliente = item.Field<string>("cliente"),
                    nombre_cliente = item.Field<string>("nombre_cliente"),
                    factura = item.Field<string>("factura"),
                    divisa = item.Field<string>("divisa"),
                })
                .Select(g => new
                {
                    g.Key.EJERCICIO,
                    g.Key.empresa,
                    g.Key.serie,
                    g.Key.documento,
                    g.Key.fecha,
                    g.Key.cliente,
                    g.Key.nombre_cliente,
                    importe = g.Sum(y => y.Field<decimal>("importe")),
                    g.Key.factura,
                    divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                    g.Key.divisa
                }).__CopyToDataTable();

            // With grouping by exercise the exercise sorts first; otherwise date, series and
            // number lead and the exercise only breaks ties.
            if (this._lAgrupadoporejercicio)
            {
                loEmptyDataTable.DefaultView.Sort = "EJERCICIO ASC, fecha ASC, serie ASC, documento ASC ";
            }
            else
            {
                loEmptyDataTable.DefaultView.Sort = "fecha ASC, serie ASC, documento ASC , EJERCICIO ASC"; //"1 -> FECHA 2 -> SERIE 3 DOCUMENTO"
            }
            // Copying the view fixes the sorted order into the rows themselves, so the grouping
            // and totals below walk the rows in that order.
            loEmptyDataTable = loEmptyDataTable.DefaultView.ToTable();

            // Si esta marcado variar divisa
            List<string> tlSumas;
            // When _DivisaTodas is set only importe is summed; otherwise divisa_importe is summed
            // as well.
            if (_DivisaConfig._DivisaTodas)
            {
                tlSumas = new List<string> { "importe" };
            }
            else
            {
                tlSumas = new List<string> { "importe", "divisa_importe" };
            }

            string lcCampo = string.Empty;
            // Per-exercise header rows are inserted only when grouping by exercise, more than one
            // exercise is selected and rows exist; in every other case, including an empty table,
            // a "TOTAL FINAL" row is added instead.
            if (this._lAgrupadoporejercicio && _Ejercicios.Count() > 1 && loEmptyDataTable.Rows.Count > 0)
            {
                List<string> lListaOrigen = new List<string> { "EJERCICIO" };
                List<string> lListaDestino = new List<string> { "EJERCICIO" };
                //inserta las cabeceras
                loEmptyDataTable = loEmptyDataTable.__Agrupar(lListaOrigen, lListaDestino, tlSumas, true, "titulo", false, "");
                // Records which column the multiejercicio value comes from: the title column when
                // headers were inserted, otherwise the exercise itself.
                lcCampo = "titulo";

            }
            else
            {
                //inserta el total
                loEmptyDataTable.__Totalizar(tlSumas, 5, "TOTAL FINAL", Listados._Operacion_Calculo.Suma);
                lcCampo = "EJERCICIO";
            }
            // multiejercicio is a plain copy of the chosen column, so the report reads one column
            // in both cases.
            loEmptyDataTable.Columns.Add("multiejercicio", typeof(string));
            foreach (DataRow row in loEmptyDataTable.Rows)
            {
                row["multiejercicio"] = row[lcCampo];
            }

            return loEmptyDataTable;
        }
        // preparar datos con desglose de lineas
        private DataTable _AlbaranesVentaDesglosadoLineas(DataTable tdtVentasDetalle)
        {
            // When this returns false the detail rows are returned untouched.
            if (ValidacionClaseDesglosable())
            {
                bool tlDesglosarSeries = _Opcion_Logico("lDesglosarseries", false);
                bool tlDesglosarLotes = _Opcion_Logico("lDesglosarlotes", false);

                if (!tlDesglosarSeries && !tlDesglosarLotes)
                {
                    // Plain line mode: sorted the same way as the header mode, then cut down to
                    // the listed columns in that order.
                    DataView view = new DataView(tdtVentasDetalle);
                    if (this._lAgrupadoporejercicio)
                    {
                        view.Sort = " EJERCICIO ASC, fecha ASC, serie ASC, documento ASC";
                    }
                    else
                    {
                        view.Sort = "fecha ASC, serie ASC, documento ASC, EJERCICIO ASC"; // 1 -> FECHA 2 -> SERIE 3 DOCUMENTO
                    }
                    DataTable dtResult = view.ToTable(false, new string[] { "EJERCICIO", "serie", "documento", "fecha", "cliente", "nombre_cliente", "articulo", "nombre_articulo", "talla", "color", "codagrup", "cajas", "uniagrup", "unidades", "peso", "divisa", "precio", "divisa_precio", "dto1", "dto2", "importe", "divisa_importe", "factura", "documento_linia", "serie_linia", "linia" });
                    agrupacionDatos(ref dtResult);
                    return dtResult;
                }
                else
                {
                    // Columns kept after grouping on the breakdown path; _Desglosado_Documento
                    // drops any name that is not in the table, such as empresa, which the article
                    // joins below leave out.
                    string desgloseSelect = "EJERCICIO,empresa,serie,documento,linia,fecha,cliente,nombre_cliente,articulo,nombre_articulo,talla,color,codagrup,cajas,uniagrup,unidades,peso,precio,divisa_precio,dto1,dto2,divisa,importe,divisa_importe,factura";
                    if (tlDesglosarSeries)
                    {
                        desgloseSelect += ",numserie,artserie";
                    }
                    if (tlDesglosarLotes)
                    {
                        desgloseSelect += ",numlote,udslote,pesolote,artlote";
                    }

                    // One row per line, so a line repeated once per serial number or lot appears
                    // only once before the breakdown rows are inserted.
                    DataTable ldtResultado = prepararDatos(tdtVentasDetalle); ;

                    if (tlDesglosarLotes)
                    {
                        // Lots are joined before series; each join rebuilds the table but carries
                        // the other flag over, so the order does not lose either flag.
                        optimizacionLotes(ref ldtResultado);
                    }
                    if (tlDesglosarSeries)
                    {
                        optimizacionSeries(ref ldtResultado);
                    }
                    _FilterDataTable(ref ldtResultado, desgloseSelect);
                    // Per line that has breakdown data, the stack holds the insertion index,
                    // dictGroups the matching detail rows, and listaSeries those indexes whose
                    // rows include a serial number.
                    Stack<int> stackGroups = new Stack<int>();
                    Dictionary<int, IEnumerable<DataRow>> dictGroups = new Dictionary<int, IEnumerable<DataRow>>();
                    List<int> listaSeries = new List<int>();
                    foreach (DataRow row in ldtResultado.Rows)
                    {
                        string lcEjercicio;
                        string lcLetra;
                        int lnLinia;
                        string lcdocumento;
                        string lcEmpresa;
                        lcdocumento = Convert.ToString(row["documento"]);

                        // Only real line rows are processed: a row needs a document number and a
                        // non-null line number, which group title and total rows may lack.
                        if (!string.IsNullOrWhiteSpace(lcdocumento) && row["linia"] != DBNull.Value)
                        {
                            // With only lots on, the line's article must be flagged for lots; with
                            // only series on, it must be flagged for series; with both on, neither
                            // flag is checked and every line is processed.
                            if (!tlDesglosarLotes || Convert.ToBoolean(row["artlote"]) || tlDesglosarSeries)
                            {
                                if (!tlDesglosarSeries || Convert.ToBoolean(row["artserie"]) || tlDesglosarLotes)
                                {
                                    lcLetra = Convert.ToString(row["serie"]);
                                    lnLinia = Convert.ToInt32(row["linia"]);
                                    lcEjercicio = Convert.ToString(row["EJERCICIO"]);
                                    // The original detail rows of the same exercise, series,
                                    // document and line that carry a serial number or a lot are
                                    // the rows inserted later under this line.
                                    var rows = tdtVentasDetalle.AsEnumerable()
                                                .Where(dr => dr.Field<string>("EJERCICIO") == lcEjercicio && dr.Field<string>("serie") == lcLetra && dr.Field<string>("documento") == lcdocumento && dr.Field<int>("linia") == lnLinia && (!string.IsNullOrWhiteSpace(dr.Field<string>("numserie")) || !string.IsNullOrWhiteSpace(dr.Field<string>("numlote"))))
                                                .OrderBy(item => item.Field<string>("EJERCICIO")) //PA991-3350  |   PA991-3377
                                                .ThenBy(item => item.Field<string>("serie"))
                                                .ThenBy(item => item.Field<string>("documento"))
                                                .ThenBy(item => item.Field<int>("linia"))
                                                .ThenByDescending(item => item.Field<string>("numserie"))
                                                .ThenByDescending(item => item.Field<string>("numlote"));

                                    if (rows.Any())
                                    {
                                        // The index just below the line row, so the inserted rows
                                        // appear directly under it.
                                        int lnRowIndex = ldtResultado.Rows.IndexOf(row) + 1; //para conseguir el index en la tabla ldtResultado y usarlo en InsertAt()

                                        stackGroups.Push(lnRowIndex);
                                        dictGroups.Add(lnRowIndex, rows);
                                        // A line is marked for serial numbers when at least one of
                                        // its rows has a serial number; such a line gets series
                                        // rows, and every other line gets lot rows.
                                        if (tlDesglosarSeries)
                                        {
                                            if (rows.Any(loEle => !string.IsNullOrWhiteSpace(loEle.Field<string>("numserie"))))
                                            {
                                                listaSeries.Add(lnRowIndex);
                                            }

                                        }

                                    }

                                    // The document key is cleared only after serie and documento
                                    // have been read for the lookup above, so this clearing has to
                                    // stay after it.
                                    row["serie"] = string.Empty;
                                    row["documento"] = string.Empty;
                                }
                            }

                        }
                    }
                    if (stackGroups != null || stackGroups.Count > 0)
                    {
                        // The numserie and numlote columns are added for whichever breakdown is
                        // on, so the new rows have a column to hold their value.
                        if (tlDesglosarSeries) { ldtResultado.Columns.Add("numserie"); }
                        if (tlDesglosarLotes) { ldtResultado.Columns.Add("numlote"); }

                    }

                    // A foreach over a Stack yields the last pushed index first, so the lower
                    // lines are filled before the upper ones and the indexes still to be used are
                    // not shifted by earlier inserts.
                    foreach (int valor in stackGroups)
                    {
                        // Every row of a group is inserted at the same index, so each insert
                        // pushes the previous one down and the group ends up in reverse of its
                        // sort order; for example, serials sorted descending C, B, A print as A,
                        // B, C.
                        foreach (var dataRow in dictGroups[valor])
                        {
                            DataRow newrow = ldtResultado.NewRow();

                            newrow["EJERCICIO"] = dataRow["EJERCICIO"];

                            if (listaSeries.Contains(valor))
                            {
                                newrow["numserie"] = dataRow["numserie"];
                                ldtResultado.Rows.InsertAt(newrow, valor);
                            }
                            else
                            {
                                // Lot rows take their quantity and weight from the lot fields, so
                                // each lot row shows its own units and weight instead of the
                                // line's.
                                newrow["numlote"] = dataRow["numlote"];
                                newrow["unidades"] = dataRow["udslote"];
                                newrow["peso"] = dataRow["pesolote"];

                                ldtResultado.Rows.InsertAt(newrow, valor);
                            }

                        }
                    }
                    // The result replaces the input table only on the breakdown path; the plain
                    // path has already returned.
                    tdtVentasDetalle = ldtResultado.DefaultView.ToTable();
                }
            }


            return tdtVentasDetalle;

        }
        /// <summary>
        /// Retorna si la clase es desglosable
        /// </summary>
        protected virtual bool ValidacionClaseDesglosable()
        {
            return this is AlbaranesVenta || this is AlbaranesVenta;
        }

        /// <summary>
        /// Groups the detail rows by exercise, company, series, document and line, and takes Max of
        /// every other field, so each line keeps one value per field. It then adds artlote and
        /// artserie as columns computed from the expression false, which the article joins replace
        /// with stored values.
        /// </summary>
        private static DataTable prepararDatos(DataTable tdtVentasDetalle)
        {
            DataTable ldtResultado = tdtVentasDetalle.AsEnumerable()
            .GroupBy(item => new
            {
                EJERCICIO = item.Field<string>("EJERCICIO"),
                empresa = item.Field<string>("empresa"),
                serie = item.Field<string>("serie"),
                documento = item.Field<string>("documento"),
                linia = item.Field<int>("linia")
            })
            .Select(g => new
            {
                g.Key.EJERCICIO,
                g.Key.empresa,
                g.Key.serie,
                g.Key.documento,
                g.Key.linia,
                fecha = g.Max(y => y.Field<DateTime>("fecha")),
                cliente = g.Max(y => y.Field<string>("cliente")),
                nombre_cliente = g.Max(y => y.Field<string>("nombre_cliente")),
                articulo = g.Max(y => y.Field<string>("articulo")),
                nombre_articulo = g.Max(y => y.Field<string>("nombre_articulo")),
                talla = g.Max(y => y.Field<string>("talla")),
                color = g.Max(y => y.Field<string>("color")),
                codagrup = g.Max(y => y.Field<string>("codagrup")),
                cajas = g.Max(y => y.Field<decimal>("cajas")),
                uniagrup = g.Max(y => y.Field<decimal>("uniagrup")),
                unidades = g.Max(y => y.Field<decimal>("unidades")),
                peso = g.Max(y => y.Field<decimal>("peso")),
                precio = g.Max(y => y.Field<decimal>("precio")),
                divisa_precio = g.Max(y => y.Field<decimal>("divisa_precio")),
                dto1 = g.Max(y => y.Field<decimal>("dto1")),
                dto2 = g.Max(y => y.Field<decimal>("dto2")),
                importe = g.Max(y => y.Field<decimal>("importe")),
                divisa_importe = g.Max(y => y.Field<decimal>("divisa_importe")),
                divisa = g.Max(y => y.Field<string>("divisa")),
                factura = g.Max(y => y.Field<string>("factura"))
            }).__CopyToDataTable();

            ldtResultado.Columns.Add(new DataColumn("artlote", typeof(bool), "false"));
            ldtResultado.Columns.Add(new DataColumn("artserie", typeof(bool), "false"));


            return ldtResultado;
        }

        /// <summary>
        /// Reads, for the articles passing the article, family, subfamily and brand filters,
        /// whether each one uses serial numbers on sale, and left-joins that flag onto the line
        /// rows by article code.
        /// </summary>
        private void optimizacionSeries(ref DataTable ldtAgrupado)
        {
            DataTable ldtResultado = new DataTable();
            string query = string.Empty;

            // Consultamos los datos de las series de los articulos.
            query = @" Select a.codigo as articulo, a.venserie as artserie " +
                    " From " + DB.SQLDatabase("GESTION", "ARTICULO") + " a " +
                    " WHERE 1 = 1 " +
                    _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Articulo, "a", "codigo", Listados._Operador_Condicional.And, false) +
                    _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Familia, "a", "familia", Listados._Operador_Condicional.And, false) +
                    _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Subfamilia, "a", "subfamilia", Listados._Operador_Condicional.And, false) +
                    _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Marca, "a", "marca", Listados._Operador_Condicional.And, false);

            // The query result fills ldtResultado, which supplies artserie to the join below.
            DB.SQLExec(query, ref ldtResultado, 0, false);

            // Unimos los dos datatables con un leftjoin para poderlo utilizar posteriormente en el informe.
            DataTable dtCopy =
                    (from dades in ldtAgrupado.AsEnumerable()
                     join aux in ldtResultado.AsEnumerable()
                     on new { aris = dades.Field<string>("articulo") } equals new { aris = aux.Field<string>("articulo") }
                     into leftJoin
                     from series in leftJoin.DefaultIfEmpty()
                     select new
                     {
                         // An unmatched article keeps the artserie it already had, which is false
                         // from prepararDatos; the projection leaves out empresa, so the table
                         // returned has no company column.
                         EJERCICIO = dades.Field<string>("EJERCICIO"),
                         serie = dades.Field<string>("serie"),
                         documento = dades.Field<string>("documento"),
                         linia = dades.Field<int>("linia"),
                         fecha = dades.Field<DateTime>("fecha"),
                         cliente = dades.Field<string>("cliente"),
                         nombre_cliente = dades.Field<string>("nombre_cliente"),
                         articulo = dades.Field<string>("articulo"),
                         nombre_articulo = dades.Field<string>("nombre_articulo"),
                         talla = dades.Field<string>("talla"),
                         color = dades.Field<string>("color"),
                         cajas = dades.Field<decimal>("cajas"),
                         uniagrup = dades.Field<decimal>("uniagrup"),
                         unidades = dades.Field<decimal>("unidades"),
                         peso = dades.Field<decimal>("peso"),
                         precio = dades.Field<decimal>("precio"),
                         divisa_precio = dades.Field<decimal>("divisa_precio"),
                         dto1 = dades.Field<decimal>("dto1"),
                         dto2 = dades.Field<decimal>("dto2"),
                         importe = dades.Field<decimal>("importe"),
                         divisa_importe = dades.Field<decimal>("divisa_importe"),
                         divisa = dades.Field<string>("divisa"),
                         factura = dades.Field<string>("factura"),
                         codagrup = dades.Field<string>("codagrup"),
                         artlote = dades.Field<bool>("artlote"),
                         artserie = series == null ? dades.Field<bool>("artserie") : series.Field<bool>("artserie"),
                     }).__CopyToDataTable();
            // The joined copy replaces the caller's table through the ref parameter.
            ldtAgrupado = dtCopy;
        }

        /// <summary>
        /// Reads the lot flag of each article passing the same four filters, taking false through
        /// Coalesce when the article has no lot row, and left-joins it onto the line rows by
        /// article code.
        /// </summary>
        private void optimizacionLotes(ref DataTable ldtAgrupado)
        {
            DataTable ldtResultado = new DataTable();
            string query = string.Empty;

            // Consultamos los datos de los lotes de los articulos.
            query = " Select a.codigo as articulo, Coalesce(b.lote,cast(0 as bit)) as artlote ";
            // The left join keeps every filtered article even when it has no row in the lot table.
            query += " From " + DB.SQLDatabase("GESTION", "ARTICULO") + " a LEFT JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " b on a.codigo = b.articulo ";
            query += " WHERE 1 = 1 ";
            query += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Articulo, "a", "codigo", Listados._Operador_Condicional.And, false);
            query += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Familia, "a", "familia", Listados._Operador_Condicional.And, false);
            query += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Subfamilia, "a", "subfamilia", Listados._Operador_Condicional.And, false);
            query += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Marca, "a", "marca", Listados._Operador_Condicional.And, false);

            DB.SQLExec(query, ref ldtResultado, 0, false);

            // Unimos los dos datatables con un leftjoin para poderlo utilizar posteriormente en el informe.
            DataTable dtCopy =
                    (from dades in ldtAgrupado.AsEnumerable()
                     join aux in ldtResultado.AsEnumerable()
                     on new { aris = dades.Field<string>("articulo") } equals new { aris = aux.Field<string>("articulo") }
                     into leftJoin
                     from lotes in leftJoin.DefaultIfEmpty()
                     select new
                     {
                         EJERCICIO = dades.Field<string>("EJERCICIO"),
                         serie = dades.Field<string>("serie"),
                         documento = dades.Field<string>("documento"),
                         linia = dades.Field<int>("linia"),
                         fecha = dades.Field<DateTime>("fecha"),
                         cliente = dades.Field<string>("cliente"),
                         nombre_cliente = dades.Field<string>("nombre_cliente"),
                         articulo = dades.Field<string>("articulo"),
                         nombre_articulo = dades.Field<string>("nombre_articulo"),
                         talla = dades.Field<string>("talla"),
                         color = dades.Field<string>("color"),
                         cajas = dades.Field<decimal>("cajas"),
                         uniagrup = dades.Field<decimal>("uniagrup"),
                         unidades = dades.Field<decimal>("unidades"),
                         peso = dades.Field<decimal>("peso"),
                         precio = dades.Field<decimal>("precio"),
                         divisa_precio = dades.Field<decimal>("divisa_precio"),
                         dto1 = dades.Field<decimal>("dto1"),
                         dto2 = dades.Field<decimal>("dto2"),
                         importe = dades.Field<decimal>("importe"),
                         divisa_importe = dades.Field<decimal>("divisa_importe"),
                         divisa = dades.Field<string>("divisa"),
                         factura = dades.Field<string>("factura"),
                         codagrup = dades.Field<string>("codagrup"),
                         artlote = lotes == null ? dades.Field<bool>("artlote") : lotes.Field<bool>("artlote"),
                         artserie = dades.Field<bool>("artserie")
                     }).__CopyToDataTable();
            // Unmatched lines keep their previous artlote, and artserie is carried over unchanged,
            // so calling this before optimizacionSeries keeps both flags.
            ldtAgrupado = dtCopy;
        }

        /// <summary>
        /// Groups a line table by document through __Agrupar, copies the title columns into the
        /// visible ones, and drops the helper columns. With grouping by exercise and more than one
        /// exercise, it regroups by exercise and returns "titulo" as the source of multiejercicio,
        /// otherwise "EJERCICIO".
        /// </summary>
        private string agrupacionDatos(ref DataTable dtQueryTable, bool tlDesglose = false)
        {

            // Si esta marcado variar divisa
            List<string> tlSumas;
            // Sums are chosen the same way as in the header mode: only importe when _DivisaTodas
            // is set.
            if (this._DivisaConfig._DivisaTodas)
            {
                tlSumas = new List<string> { "importe" };
            }
            else
            {
                tlSumas = new List<string> { "importe", "divisa_importe" };
            }

            string lcCampo = string.Empty;
            ///<summary> RESULTADO </summary>
            dtQueryTable = dtQueryTable.__Agrupar(new List<string> { "EJERCICIO", "serie", "documento", "fecha", "cliente", "nombre_cliente" }, "", tlSumas, true, true, 5);

            // negrita keeps a copy of bold, because bold itself may be removed before the
            // regrouping below.
            dtQueryTable.Columns.Add("negrita", typeof(bool));
            string lcEjercicio = string.Empty;
            foreach (DataRow row in dtQueryTable.Rows)
            {
                // Rows without an exercise take it from their title when they have one, and
                // otherwise inherit the last title seen; for example, a title row "2023" followed
                // by two empty rows gives all three rows "2023".
                if (string.IsNullOrWhiteSpace(Convert.ToString(row["EJERCICIO"])))
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(row["titulo"])))
                    {
                        row["EJERCICIO"] = row["titulo"];
                        lcEjercicio = Convert.ToString(row["EJERCICIO"]).TrimEnd();
                    }
                    else
                    {
                        row["EJERCICIO"] = lcEjercicio;
                    }

                }

                // In breakdown mode only bold rows get serie and documento from the titles, and
                // line rows keep their own values, which the breakdown loop reads afterwards;
                // otherwise every row takes the title values.
                if (tlDesglose)
                {
                    if (row["bold"] != DBNull.Value && Convert.ToBoolean(row["bold"]))
                    {
                        row["serie"] = row["titulo1"];
                        row["documento"] = row["titulo2"];
                    }
                }
                else
                {
                    row["serie"] = row["titulo1"];
                    row["documento"] = row["titulo2"];
                }

                row["fecha"] = row["titulo3"];
                row["cliente"] = row["titulo4"];
                row["nombre_cliente"] = row["titulo5"];
                row["negrita"] = row["bold"];

            }

            // Removes the title helper columns produced by __Agrupar, after their values have been
            // copied into the visible columns.
            dtQueryTable.Columns.Remove("titulo");
            dtQueryTable.Columns.Remove("codtitulo");
            dtQueryTable.Columns.Remove("titulo1");
            dtQueryTable.Columns.Remove("codtitulo1");
            dtQueryTable.Columns.Remove("titulo2");
            dtQueryTable.Columns.Remove("codtitulo2");
            dtQueryTable.Columns.Remove("titulo3");
            dtQueryTable.Columns.Remove("codtitulo3");
            dtQueryTable.Columns.Remove("titulo4");
            dtQueryTable.Columns.Remove("codtitulo4");
            dtQueryTable.Columns.Remove("titulo5");
            dtQueryTable.Columns.Remove("codtitulo5");

            lcCampo = "EJERCICIO";
            if (this._lAgrupadoporejercicio && _Ejercicios.Count() > 1)
            {
                dtQueryTable.Columns.Remove("bold");
                // The last row is removed only when the table has rows, so an empty table passes
                // without error.
                if (dtQueryTable.Rows.Count > 0) { dtQueryTable.Rows.RemoveAt(dtQueryTable.Rows.Count - 1); }
                List<string> lListaOrigen = new List<string> { "EJERCICIO" };
                List<string> lListaDestino = new List<string> { "EJERCICIO" };
                //inserta las cabeceras
                dtQueryTable = dtQueryTable.__Agrupar(lListaOrigen, lListaDestino, tlSumas, true, "titulo", false, "negrita = true");
                lcCampo = "titulo";
            }
            // tratamientoFinal is given the column chosen here as the source of multiejercicio.
            tratamientoFinal(ref dtQueryTable, lcCampo);
            return lcCampo;
        }

        /// <summary>
        /// Replaces the caller's table with the grouped and column-filtered result.
        /// </summary>
        protected void _FilterDataTable(ref DataTable tdtResult, string tcDesglosadoColumns = "")
        {
            tdtResult = this._Desglosado_Documento(tdtResult, tcDesglosadoColumns);
        }

        /// <summary>
        /// Sorts the table, keeps only the requested columns that exist, and groups it with the
        /// breakdown rules of agrupacionDatos.
        /// </summary>
        protected DataTable _Desglosado_Documento(DataTable tdtListado, string tcColumns, string tcSort = "fecha ASC, serie ASC, documento ASC, cliente ASC", string tcGroupBy = "serie,documento,fecha,cliente,nombre_cliente")
        {
            DataView view = new DataView(tdtListado);

            view.Sort = tcSort;
            List<string> llColumns = new List<string>();
            // A requested name is kept only if the table has that column, so requesting numserie
            // on a table without it just omits it.
            foreach (string column in tcColumns.Split(','))
            {
                if (tdtListado.Columns.Contains(column))
                {
                    llColumns.Add(column);
                }
            }

            // This sort replaces the one set from tcSort above; the table is then sorted by
            // exercise first or by date first, following the grouping option.
            if (this._lAgrupadoporejercicio)
            {
                view.Sort = " EJERCICIO ASC, fecha ASC, serie ASC, documento ASC";
            }
            else
            {
                view.Sort = "fecha ASC, serie ASC, documento ASC, EJERCICIO ASC"; // 1 -> FECHA 2 -> SERIE 3 DOCUMENTO
            }
            DataTable dtQueryTable = view.ToTable(false, llColumns.ToArray());

            string lcCampo = agrupacionDatos(ref dtQueryTable, true);


            return dtQueryTable;

        }

        /// <summary>
        /// Fills multiejercicio and labels the closing row of each document. Bold rows are read in
        /// pairs: the first bold row that is not the grand total records serie plus documento, and
        /// the next bold row gets "TOTAL " followed by that key, for example "TOTAL A12" for series
        /// "A" and number "12".
        /// </summary>
        private void tratamientoFinal(ref DataTable dtQueryTable, string lcCampo)
        {
            bool tlOpcion = false;
            string lcDocumento = "";
            dtQueryTable.Columns.Add("multiejercicio", typeof(string));

            foreach (DataRow row in dtQueryTable.Rows)
            {
                row["multiejercicio"] = row[lcCampo];
                if (row["negrita"] != DBNull.Value && Convert.ToBoolean(row["negrita"]))
                {
                    // With exercise headers the bold flag is restored from negrita; otherwise bold
                    // rows show no exercise.
                    if (lcCampo == "titulo")
                    {
                        row["bold"] = row["negrita"];
                    }
                    else
                    {
                        row["multiejercicio"] = string.Empty;
                    }
                }
                if (!DBNull.Value.Equals(row["negrita"]) && (Convert.ToBoolean(row["negrita"])))
                {

                    if (!tlOpcion)
                    {
                        if (!row["nombre_cliente"].ToString().Contains("TOTAL FINAL"))
                        {
                            tlOpcion = true;
                            lcDocumento = Convert.ToString(row["serie"]) + Convert.ToString(row["documento"]);
                        }
                    }
                    else
                    {
                        row["nombre_cliente"] = "TOTAL " + lcDocumento;
                        tlOpcion = false;
                    }
                }
            }
        }

        /// <summary>
        /// Each read rebuilds _dicDefEntidades and returns the report columns for the current
        /// options; the column list matches what _DataTable produces for the same options.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                this._dicDefEntidades = new Dictionary<string, IDefEntidad> {
                    { "articulo", new DefEntidad(){_DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false} },
                    { "talla", new DefEntidad(){_DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false} },
                    { "color", new DefEntidad(){_DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false} },
                };
                List<string> llResult = new List<string>();

                // The exercise column comes first, and only when more than one exercise is
                // selected.
                if (this._Ejercicios.Length > 1) { llResult.Add("multiejercicio"); }
                if (this._Opcion_Logico("lMostrarlineas", false))
                {
                    bool tlDesglosarSeries = _Opcion_Logico("lDesglosarseries", false);
                    bool tlDesglosarLotes = _Opcion_Logico("lDesglosarlotes", false);

                    llResult.AddRange(new List<string> { "serie", "documento", "fecha", "cliente", "nombre_cliente" });

                    // These entries link serie, documento and cliente to their tables; documento
                    // is related to serie.
                    this._dicDefEntidades.Add("serie", new DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                    this._dicDefEntidades.Add("documento", new DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
                    this._dicDefEntidades.Add("cliente", new DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                    // Line columns follow the header columns, then numserie and numlote when their
                    // breakdown is on.
                    llResult.AddRange(new List<string> { "articulo", "nombre_articulo", "talla", "color", "codagrup", "cajas", "uniagrup", "unidades", "peso", "divisa", "precio", "divisa_precio", "dto1", "dto2", "importe", "divisa_importe", "factura" });

                    if (tlDesglosarSeries)
                    {
                        llResult.Add("numserie");
                    }

                    if (tlDesglosarLotes)
                    {
                        llResult.Add("numlote");
                    }
                    // The line key chains documento_linia to serie_linia and serie_linia to linia.
                    this._dicDefEntidades.Add("documento_linia", new DefEntidad() { _DB = "GESTION", _Tabla = "D_ALBVEN", _Campo = "NUMERO", _Relacion = "serie_linia", _Empresa = true });
                    this._dicDefEntidades.Add("serie_linia", new DefEntidad() { _DB = "GESTION", _Tabla = "D_ALBVEN", _Campo = "LETRA", _Relacion = "linia", _Empresa = true });
                    this._dicDefEntidades.Add("linia", new DefEntidad() { _DB = "GESTION", _Tabla = "D_ALBVEN", _Campo = "LINIA", _Relacion = "", _Empresa = true });

                }
                else
                {
                    // Without lines, only header columns with the summed amounts are shown.
                    llResult.AddRange(new List<string> { "serie", "documento", "fecha", "cliente", "nombre_cliente", "divisa", "importe", "divisa_importe", "factura" });

                    this._dicDefEntidades.Add("serie", new DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                    this._dicDefEntidades.Add("documento", new DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
                    this._dicDefEntidades.Add("cliente", new DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                }

                return llResult;
            }
        }

        /// <summary>
        /// Estableix els títols de les columnes del llistat
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The method passes its own captions for the exercise, series and lot columns to the
            // base.
            Dictionary<string, string> ldTraducciones = new Dictionary<string, string>
            {
                { "multiejercicio", "Ejercicio" },
                { "numserie", "Series" },
                { "numlote", "Lotes" }
            };
            base._SetColumnCaptions(ldTraducciones);
        }

        /// <summary>
        /// Retorna o estableix el els avisos visibles en els informes
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // The getter builds a new dictionary on every read with the single key "Albaven",
                // the key that _Navigate handles.
                var dictTranslate = new Dictionary<string, string>();
                dictTranslate.Add("Albaven", "&Ver documento");
                return dictTranslate;
            }
            set => base._NavigateButtons = value;
        }

        public override void _Navigate(string tcKeyNavigate, System.Data.DataRow trRow)
        {
            // A null row leaves nothing to open.
            if (trRow == null)
                return;

            if (tcKeyNavigate == "Albaven")
            {
                string lcNumeroFactura = Convert.ToString(trRow["documento"]);
                string lcFactura = Convert.ToString(trRow["serie"]);
                string ejercicio = Convert.ToString(trRow["ejercicio"]);
                // Navigation needs a company, a document number and an exercise; serie may be
                // empty. Breakdown line rows had their documento cleared, so they do not navigate.
                if (!string.IsNullOrWhiteSpace(_cEmpresa) && !string.IsNullOrWhiteSpace(lcNumeroFactura) && !string.IsNullOrWhiteSpace(ejercicio))
                {
                    // The screen receives its key in this order: company, number, series,
                    // exercise.
                    _Navegar(Listados.Pantalla.AlbaVen, new List<string> { _cEmpresa, lcNumeroFactura, lcFactura, ejercicio });
                }

            }
        }
        #endregion report stuff
        #region Util
        private bool checkboxMarcado(string tcNombreControl)
        {
            // False when the control is missing, so an absent checkbox counts as unchecked.
            return diccionarioControlesOpciones.ContainsKey(tcNombreControl) && ((ewcheckbox)diccionarioControlesOpciones[tcNombreControl]).Checked;
        }

        private string getNombreLotes()
        {
            string lcNombre = "Lote";

            // The batch label depends on configuration: "Partida" when the wl_torbetro flag is on,
            // otherwise the configured batch name when the batch module is on, otherwise "Lote".
            // The result is lower-cased and trimmed.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                lcNombre = "Partida";
            }
            else if (((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes)
            {
                lcNombre = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Definicion;
            }

            return lcNombre.ToLower().Trim();
        }

        private void suprimirEspaciosCampo(string tcNombreCampo, ref DataTable ldtResultados)
        {
            if (ldtResultados.Columns.Contains(tcNombreCampo))
            {
                foreach (DataRow row in ldtResultados.Rows)
                {
                    // Convert.ToString turns DBNull into an empty string, so null cells end up as
                    // empty strings after trimming.
                    row[tcNombreCampo] = Convert.ToString(row[tcNombreCampo]).TrimEnd();
                }
            }
        }

        /// <summary>
        /// Read once when the object is created, from the global company, series and lot settings.
        /// </summary>
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        protected bool _lUsaSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
        protected bool _lUsaLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
        #endregion
    }

}
