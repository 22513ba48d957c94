/*
 * Produces a per-subfamily sales and margin table for three windows: the chosen day, that day's
 * month number and the whole configured period. _DataTable first builds two shared SQL fragments
 * for margin amount and scaled margin. It then runs the day, month and year queries, each grouped
 * by subfamily code over C_ALBVEN, D_ALBVEN, ARTICULO and SUBFAM. The year result drives two left
 * joins, so month and day figures attach to it and default to zero where a subfamily sold nothing
 * in those windows. The table is then sorted by subfamily and given totals, and its percentages
 * are recomputed on flagged rows. The private query methods read _cImpMar, _cMargen and
 * _dFechaActual, so they only build correct SQL after _DataTable has set those fields.
 */
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.listados.Listados
{
    /// <summary>📊 Informe de rentabilidad agrupado por subfamilia.</summary>
    public class RentabilidadSubfamilia : Clases.Listados
    {
        #region Variables a nivel de clase
        /// <summary>
        /// Read once when the report object is created. When true, the margin cost is multiplied by
        /// d.peso instead of d.unidades on lines with a non-zero peso.
        /// </summary>
        private bool _lPeso = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_peso"));
        /// <summary>
        /// Period bounds, also captured at construction. Every query restricts c.fecha to this
        /// closed range, so the day and month figures can never fall outside it.
        /// </summary>
        private DateTime _dDataIni = Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodoini"));
        private DateTime _dDataFin = Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodofin"));
        /// <summary>
        /// The day the report is centred on. It is set in _DataTable from the FechaUnico filter or
        /// today, and the day and month queries read it.
        /// </summary>
        private DateTime? _dFechaActual;
        /// <summary>
        /// SQL aggregate for the margin amount, shared by the three queries. It stays empty until
        /// _DataTable assigns it.
        /// </summary>
        private string _cImpMar = string.Empty;
        /// <summary>
        /// SQL expression for the margin rescaled to SUM(d.ImporteDiv), guarded against a zero
        /// divisor. It is also set in _DataTable.
        /// </summary>
        private string _cMargen = string.Empty;
        #endregion

        /// <summary>📝 Títulos de columna personalizados del informe.</summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Unit captions take their prefix from _cDesUnidades, so the unit label follows the
            // value the base class holds. The keys must match the column names returned by
            // _ReportColumns.
            Dictionary<string, string> ldiccol = new Dictionary<string, string>()
            {
                { "nomsubfamilia", "Nombre subfamilia" },
                { "unidia", _cDesUnidades + " (Día)" }, { "vendia", "Ventas (Día)" }, { "mardia", "Margen (Día)" }, { "tpcdia", "% Margen (Día)" },
                { "unimes", _cDesUnidades + " (Mes)" }, { "venmes", "Ventas (Mes)" }, { "marmes", "Margen (Mes)" }, { "tpcmes", "% Margen (Mes)" },
                { "uniany", _cDesUnidades + " (Año)" }, { "venany", "Ventas (Año)" }, { "marany", "Margen (Año)" }, { "tpcany", "% Margen (Año)" }
            };
            base._SetColumnCaptions(ldiccol);
        }

        /// <summary>📁 Fichero del informe.</summary>
        public override string _ReportFile { get { return "list_rentabilidad_diaria_subfamilia.report"; } }


        /// <summary>📊 Columnas y entidades que intervienen en el informe.</summary>
        public override List<string> _ReportColumns
        {
            get
            {
                // A new dictionary is created on every read of this property. Repeated reads
                // therefore replace the entity definitions rather than adding to them, and Add
                // cannot hit a duplicate key.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                // Maps the subfamilia column to SUBFAM.CODIGO in GESTION with no company scoping.
                // This is the same code the queries group by.
                _dicDefEntidades.Add("subfamilia", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "SUBFAM", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                // The order here is the report's column order. The imp* helper columns produced by
                // _DataTable are not listed.
                return new List<string> { "subfamilia", "nomsubfamilia",
                                                        "unidia", "vendia", "mardia", "tpcdia",
                                                        "unimes", "venmes", "marmes", "tpcmes",
                                                        "uniany", "venany", "marany", "tpcany"};
            }
        }

        /// <summary>🔠 Asigna máscaras a las columnas del informe.</summary>
        public override void _SetColumnMasks()
        {
            // There is nothing to mask before results exist.
            if (_Resultados == null)
                return;
            foreach (DataColumn loCol in _Resultados.Columns)
            {
                switch (loCol.ColumnName.ToString().Trim())
                {
                    case "unidia":
                    case "unimes":
                    case "uniany":
                        // PropertyCollection.Add throws on an existing key, so running this twice
                        // over the same results table fails on the first masked column. Columns
                        // not named in the switch keep no mask.
                        loCol.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                        break;
                    case "vendia":
                    case "venmes":
                    case "venany":
                    case "mardia":
                    case "marmes":
                    case "marany":
                        loCol.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;
                    case "tpcdia":
                    case "tpcmes":
                    case "tpcany":
                        loCol.ExtendedProperties.Add("Mascara", _Mascara_TPC);
                        break;
                }
            }
            base._SetColumnMasks();
        }

        /// <summary>📝 Valores predeterminados de filtros y opciones.</summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // VALORES POR DEFECTO DE LOS FILTROS Y OPCIONES
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            // The cast and the indexer need toControlsFiltros to be non-null and to hold a
            // txtFechaDesdeHasta entry. The null default of the parameter would throw here.
            txtFechaDesdeHasta _tctlFecha = (txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];
            // Both ends default to the current date in the application's date format, so the range
            // starts as a single day.
            _tctlFecha._Desde = Convert.ToString(DateTime.Now.ToString(global.EW_GLOBAL._CustomFormatDate));
            _tctlFecha._Hasta = Convert.ToString(DateTime.Now.ToString(global.EW_GLOBAL._CustomFormatDate));
        }

        /// <summary>💾 Tabla de datos principal del informe.</summary>
        public override DataTable _DataTable()
        {
            DataTable ldtbDiaria = new DataTable();
            DataTable ldtbMes = new DataTable();

            // The fragments are built before any query runs, and the three _Vendes methods splice
            // them in verbatim.
            if (_lPeso)
            {
                // The per-line margin is Importe minus Coste times quantity, where quantity is
                // peso when non-zero and unidades otherwise. For example, Importe 50, Coste 4 and
                // peso 2.5 give 50 - 10 = 40.
                _cImpMar = " SUM(d.Importe-(d.Coste*(" + db.DB.SQLIif("d.peso!=0", "d.peso", "d.unidades") + "))) ";
                // SQL evaluates this left to right as (margin / SUM(Importe)) * SUM(ImporteDiv),
                // which rescales the margin to the ImporteDiv totals. For example, margin 40,
                // Importe 100 and ImporteDiv 80 give 32. When either sum is zero, the constant
                // zero literal is returned instead, which avoids a division by zero.
                _cMargen = db.DB.SQLIif("SUM(d.Importe)*SUM(d.ImporteDiv)=0",
                                        " 00000000.000000 ",
                                        " SUM(d.Importe-(d.Coste*(" + db.DB.SQLIif("d.peso!=0", "d.peso", "d.unidades") + ")))/SUM(d.Importe)*SUM(d.ImporteDiv)");
            }
            else
            {
                // Without weight handling, the quantity is always unidades.
                _cImpMar = " SUM(d.Importe-(d.Coste*d.unidades)) ";
                // This is the same guarded, rescaled margin as in the weight branch.
                _cMargen = db.DB.SQLIif("SUM(d.Importe)*SUM(d.ImporteDiv)=0",
                                        " 00000000.000000 ",
                                        " SUM(d.Importe-(d.Coste*d.unidades)) / SUM(d.Importe)*SUM(d.ImporteDiv)");
            }

            // The reporting day falls back to today when the FechaUnico filter yields no value.
            _dFechaActual = _Filtro_Fecha("FechaUnico", null);
            if (!_dFechaActual.HasValue)
                _dFechaActual = DateTime.Today;

            // Both tables are materialised first so they can serve as the right-hand sides of the
            // two joins below.
            ldtbDiaria = _Vendes_Dia();
            ldtbMes = _Vendes_Mes();

            // The year table is the left side of both joins, so only subfamilies with sales in the
            // whole period produce rows, matched by subfamily code. DataTable column lookup is
            // case-insensitive, which lets lower-case names such as impvenmes read the SQL aliases
            // such as ImpVenMes. Missing month or day rows become zeros. Each percentage is margin
            // over sales times 100, or 0 when sales are 0; for example, margin 25 on sales 200
            // gives 12.5.
            DataTable ldtbResultado = _Vendes_Any().AsEnumerable()
                                        .GroupJoin(ldtbMes.AsEnumerable(),
                                                          a => new { subfamilia = a.Field<string>("subfamilia") },
                                                          b => new { subfamilia = b.Field<string>("subfamilia") },
                                                          (a, leftJoin) => new { a, leftJoin })
                                        .SelectMany(a => a.leftJoin.DefaultIfEmpty(),
                                                          (a, c) => new
                                                          {
                                                              subfamilia = a.a.Field<string>("subfamilia"),
                                                              nomsubfamilia = a.a.Field<string>("nomsubfamilia"),
                                                              impvenmes = c != null ? c.Field<decimal>("impvenmes") : Convert.ToDecimal(0),
                                                              impmarmes = c != null ? c.Field<decimal>("impmarmes") : Convert.ToDecimal(0),
                                                              unimes = c != null ? c.Field<decimal>("unidadesmes") : Convert.ToDecimal(0),
                                                              venmes = c != null ? c.Field<decimal>("ventasmes") : Convert.ToDecimal(0),
                                                              marmes = c != null ? c.Field<decimal>("margenmes") : Convert.ToDecimal(0),
                                                              tpcmes = (c != null ? c.Field<decimal>("ventasmes") : Convert.ToDecimal(0)) == 0 ? 0.0M : ((c != null ? c.Field<decimal>("margenmes") : Convert.ToDecimal(0)) / (c != null ? c.Field<decimal>("ventasmes") : Convert.ToDecimal(0)) * 100),
                                                              impvenany = a.a.Field<decimal>("impvenany"),
                                                              impmarany = a.a.Field<decimal>("impmarany"),
                                                              uniany = a.a.Field<decimal>("unidadesany"),
                                                              venany = a.a.Field<decimal>("ventasany"),
                                                              marany = a.a.Field<decimal>("margenany"),
                                                              tpcany = a.a.Field<decimal>("ventasany") == 0 ? 0.0M : (a.a.Field<decimal>("margenany") / a.a.Field<decimal>("ventasany") * 100)
                                                          })
                                        .__CopyToDataTable().AsEnumerable()
                                        .GroupJoin(ldtbDiaria.AsEnumerable(),
                                                          a => new { subfamilia = a.Field<string>("subfamilia") },
                                                          b => new { subfamilia = b.Field<string>("subfamilia") },
                                                          (a, leftJoin) => new { a, leftJoin })
                                        .SelectMany(a => a.leftJoin.DefaultIfEmpty(),
                                                          (a, c) => new
                                                          {
                                                              subfamilia = a.a.Field<string>("subfamilia"),
                                                              nomsubfamilia = a.a.Field<string>("nomsubfamilia"),
                                                              impvendia = c != null ? c.Field<decimal>("impvendia") : Convert.ToDecimal(0),
                                                              impmardia = c != null ? c.Field<decimal>("impmardia") : Convert.ToDecimal(0),
                                                              unidia = c != null ? c.Field<decimal>("unidadesdia") : Convert.ToDecimal(0),
                                                              vendia = c != null ? c.Field<decimal>("ventasdia") : Convert.ToDecimal(0),
                                                              mardia = c != null ? c.Field<decimal>("margendia") : Convert.ToDecimal(0),
                                                              tpcdia = (c != null ? c.Field<decimal>("ventasdia") : Convert.ToDecimal(0)) == 0 ? 0.0M : ((c != null ? c.Field<decimal>("margendia") : Convert.ToDecimal(0)) / (c != null ? c.Field<decimal>("ventasdia") : Convert.ToDecimal(0)) * 100),
                                                              impvenmes = a.a.Field<decimal>("impvenmes"),
                                                              impmarmes = a.a.Field<decimal>("impmarmes"),
                                                              unimes = a.a.Field<decimal>("unimes"),
                                                              venmes = a.a.Field<decimal>("venmes"),
                                                              marmes = a.a.Field<decimal>("marmes"),
                                                              tpcmes = a.a.Field<decimal>("tpcmes"),
                                                              impvenany = a.a.Field<decimal>("impvenany"),
                                                              impmarany = a.a.Field<decimal>("impmarany"),
                                                              uniany = a.a.Field<decimal>("uniany"),
                                                              venany = a.a.Field<decimal>("venany"),
                                                              marany = a.a.Field<decimal>("marany"),
                                                              tpcany = a.a.Field<decimal>("tpcany")
                                                          }).__CopyToDataTable();

            // ORDENAR LA TABLA POR SUBFAMILIA
            ldtbResultado.DefaultView.Sort = " subfamilia ASC ";
            // Setting Sort only orders the view. ToTable copies the rows out in that order, so
            // ldtbResultado is replaced by the sorted copy.
            ldtbResultado = ldtbResultado.DefaultView.ToTable();

            // AÑADE LA FILA DE TOTALES
            if (ldtbResultado.Rows.Count > 0)
            {
                // Only amounts and units are summed. Percentages are left out because a sum of
                // percentages means nothing, and they are recomputed below.
                List<string> llColTotal = new List<string>
                {
                    "unidia", "vendia", "mardia",
                    "unimes", "venmes", "marmes",
                    "uniany", "venany", "marany"
                };

                ldtbResultado.__Totalizar(llColTotal, 1, "TOTAL FINAL", Clases.Listados._Operacion_Calculo.Suma);

                // Rows whose bold column reads True get their percentages recomputed from their
                // own summed margin and sales. For example, rows of 10 on 100 and 30 on 200 show
                // 10% and 15%, while a total row of 40 on 300 becomes 13.33%. The loop needs a
                // bold column to exist on the table at this point.
                foreach (DataRow ldrFila in ldtbResultado.Rows)
                {
                    if (Convert.ToString(ldrFila["bold"]) == "True")
                    {
                        // A zero sales total leaves the percentage as it was instead of dividing
                        // by zero.
                        if (Convert.ToDecimal(ldrFila["vendia"]) != 0)
                        {
                            ldrFila["tpcdia"] = Convert.ToDecimal(ldrFila["mardia"]) / Convert.ToDecimal(ldrFila["vendia"]) * 100;
                        }
                        if (Convert.ToDecimal(ldrFila["venmes"]) != 0)
                        {
                            ldrFila["tpcmes"] = Convert.ToDecimal(ldrFila["marmes"]) / Convert.ToDecimal(ldrFila["venmes"]) * 100;
                        }
                        if (Convert.ToDecimal(ldrFila["venany"]) != 0)
                        {
                            ldrFila["tpcany"] = Convert.ToDecimal(ldrFila["marany"]) / Convert.ToDecimal(ldrFila["venany"]) * 100;
                        }
                    }
                }
            }
            return ldtbResultado;
        }

        #region METODES PRIVATS

        /// <summary>📊 Ventas del dia agrupadas por subfamilia.</summary>
        private DataTable _Vendes_Dia()
        {
            DataTable ldtbVendes = new DataTable();
            string lSqlImp = string.Empty;
            string lSqlMargen = string.Empty;

            // The aliases keep the shared fragments distinct per window. The three queries differ
            // only in these aliases, the name column of the year query and their date conditions.
            lSqlImp = _cImpMar + " as ImpMarDia, ";
            lSqlMargen = _cMargen + " as MargenDia ";

            // Lines whose article or subfamily row is missing from the left joins group under an
            // empty code through SQLNvl. The d.tipo_iva != '' condition drops lines with an empty
            // tipo_iva and, by SQL null comparison, also lines where it is null. The single-day
            // condition is combined with the period range, so a day outside the period returns no
            // rows.
            db.DB.SQLExec("SELECT " + db.DB.SQLNvl("m.Codigo", "''") + " as subfamilia, " +
                                  "SUM(d.Importe) AS ImpVenDia, " +
                                  lSqlImp +
                                  " SUM(d.Unidades) AS UnidadesDia, SUM(d.ImporteDiv) AS VentasDia, " +
                                  lSqlMargen +
                          " FROM ((" + db.DB.SQLDatabase("GESTION", "C_ALBVEN") + " c " +
                          " INNER JOIN " + db.DB.SQLDatabase("GESTION", "D_ALBVEN") + " d ON c.Empresa=d.Empresa AND c.Numero=d.Numero AND c.Letra=d.Letra) " +
                          " LEFT JOIN " + db.DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.Articulo=a.Codigo) " +
                          " LEFT JOIN " + db.DB.SQLDatabase("GESTION", "SUBFAM") + " m ON a.subfamilia=m.Codigo " +
                          " WHERE " + brinoria.global.EW_GLOBAL._Consolida("c.Empresa", false, false) +
                          " AND d.tipo_iva != '' " +
                          String.Format(" AND c.Fecha = {0} ", db.DB.SQLString(_dFechaActual)) +
                          String.Format(" AND c.fecha >= {0} AND c.fecha <= {1} ", db.DB.SQLString(_dDataIni), db.DB.SQLString(_dDataFin)) +
                          _Filtro_String(_Filtros, _Tipo_Filtro_String.Letra, "c", "letra", _Operador_Condicional.And, false) +
                          _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "m", "codigo", _Operador_Condicional.And, false) +
                              " Group by " + db.DB.SQLNvl("m.Codigo", "''"), ref ldtbVendes, 0);
            // Columns returned: subfamilia, ImpVenDia, ImpMarDia, UnidadesDia, VentasDia and
            // MargenDia, one row per subfamily code.
            return ldtbVendes;
        }

        /// <summary>📊 Ventas del mes agrupadas por subfamilia.</summary>
        private DataTable _Vendes_Mes()
        {
            DataTable ldtbVendes = new DataTable();
            string lSqlImp = string.Empty;
            string lSqlMargen = string.Empty;

            lSqlImp = _cImpMar + " as ImpMarMes, ";
            lSqlMargen = _cMargen + " as MargenMes ";

            // Only the month number of the chosen day is compared, not its year. Within a period
            // covering more than one year, that month's sales from every covered year are summed
            // together.
            db.DB.SQLExec("SELECT " + db.DB.SQLNvl("m.Codigo", "''") + " as subfamilia, " +
                                  "SUM(d.Importe) AS ImpVenMes, " +
                                  lSqlImp +
                                  " SUM(d.Unidades) AS UnidadesMes, SUM(d.ImporteDiv) AS VentasMes, " +
                                  lSqlMargen +
                          " FROM ((" + db.DB.SQLDatabase("GESTION", "C_ALBVEN") + " c " +
                          " INNER JOIN " + db.DB.SQLDatabase("GESTION", "D_ALBVEN") + " d ON c.Empresa=d.Empresa AND c.Numero=d.Numero AND c.Letra=d.Letra) " +
                          " LEFT JOIN " + db.DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.Articulo=a.Codigo) " +
                          " LEFT JOIN " + db.DB.SQLDatabase("GESTION", "SUBFAM") + " m ON a.subfamilia=m.Codigo " +
                          " WHERE " + brinoria.global.EW_GLOBAL._Consolida("c.Empresa", false, false) +
                          " AND d.tipo_iva != '' " +
                          String.Format(" AND Month(c.Fecha) = Month({0}) ", db.DB.SQLString(_dFechaActual)) +
                          String.Format(" AND c.fecha >= {0} AND c.fecha <= {1} ", db.DB.SQLString(_dDataIni), db.DB.SQLString(_dDataFin)) +
                          _Filtro_String(_Filtros, _Tipo_Filtro_String.Letra, "c", "letra", _Operador_Condicional.And, false) +
                          _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "m", "codigo", _Operador_Condicional.And, false) +
                              " Group by " + db.DB.SQLNvl("m.Codigo", "''"), ref ldtbVendes, 0);
            return ldtbVendes;
        }

        /// <summary>📊 Ventas del any agrupadas por subfamilia.</summary>
        private DataTable _Vendes_Any()
        {
            DataTable ldtbVendes = new DataTable();
            string lSqlImp = string.Empty;
            string lSqlMargen = string.Empty;

            lSqlImp = _cImpMar + " as ImpMarAny, ";
            lSqlMargen = _cMargen + " as MargenAny ";

            // The year window is the whole period and does not use _dFechaActual. This is the only
            // query that returns a subfamily name: MAX picks one name per group, and 'SIN
            // SUBFAMILIA' fills in where the subfamily row is missing.
            db.DB.SQLExec("SELECT " + db.DB.SQLNvl("m.Codigo", "''") + " as subfamilia, " +
                                  "SUM(d.Importe) AS ImpVenAny, " +
                                  " MAX(" + db.DB.SQLNvl("m.nombre", "'SIN SUBFAMILIA'") + ") as nomsubfamilia, " +
                                  lSqlImp +
                                  " SUM(d.Unidades) AS UnidadesAny, SUM(d.ImporteDiv) AS VentasAny, " +
                                  lSqlMargen +
                          " FROM ((" + db.DB.SQLDatabase("GESTION", "C_ALBVEN") + " c " +
                          " INNER JOIN " + db.DB.SQLDatabase("GESTION", "D_ALBVEN") + " d ON c.Empresa=d.Empresa AND c.Numero=d.Numero AND c.Letra=d.Letra) " +
                          " LEFT JOIN " + db.DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.Articulo=a.Codigo) " +
                          " LEFT JOIN " + db.DB.SQLDatabase("GESTION", "SUBFAM") + " m ON a.subfamilia=m.Codigo " +
                          " WHERE " + brinoria.global.EW_GLOBAL._Consolida("c.Empresa", false, false) +
                          " AND d.tipo_iva != '' " +
                          String.Format(" AND c.fecha >= {0} AND c.fecha <= {1} ", db.DB.SQLString(_dDataIni), db.DB.SQLString(_dDataFin)) +
                          _Filtro_String(_Filtros, _Tipo_Filtro_String.Letra, "c", "letra", _Operador_Condicional.And, false) +
                          _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "m", "codigo", _Operador_Condicional.And, false) +
                              " Group by " + db.DB.SQLNvl("m.Codigo", "''"), ref ldtbVendes, 0);
            // Its rows form the base rows of the final report, so a subfamily absent here is
            // absent from the report.
            return ldtbVendes;
        }
        #endregion
    }
}
