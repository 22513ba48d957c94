/*
 * Runs a battery of serial-number consistency checks against the common database and each fiscal
 * year, returning a list of diagnostic results. Ejecutar returns a single Correcto result when the
 * installation flag is off; otherwise it concatenates the results of nine checks in a fixed order.
 * Each check builds a SQL string and a preconfigured result object and passes both to a row-count
 * evaluator, which sets the result level on that same object. The multi-year checks loop over
 * every period and over a fixed table list, then keep only Error results. If no Error result
 * remains, they return one Correcto summary instead.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using brinoria.DiagnosticoAutomatico.Diagnosticos;
using brinoria.DiagnosticoAutomatico;
using System.Data;
using brinoria.db;
using brinoria.ewbase;

namespace brinoria.serie.Diagnostico
{
    public class ComprobacionesSeries : PruebaDiagnostica
    {
        /// <summary>
        /// These three static values are passed to the base constructor, so every instance reports
        /// the same category, name and description.
        /// </summary>
        private static readonly TipoCategoriaPruebaDiagnostica categoria = TipoCategoriaPruebaDiagnostica.Series;
        private static string nombre = "Comprobaciones de series";
        private static string descripcion = "Comprueba la longitud del campo SERIE, las series dadas de alta para artículos no seriados, series sin almacén, fecha documento no informada en histórico de series, series con garantía anterior a la compra, operaciones con series que no existen y operaciones de series sin documento informado";
        /// <summary>
        /// Read once, when the instance is constructed, so a later change to wl_Series is not seen
        /// by an existing instance.
        /// </summary>
        private readonly bool InstalacionConSeries = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_Series"));

        public ComprobacionesSeries() : base(categoria, nombre, descripcion) { }

        public override IEnumerable<IResultadoPruebaDiagnostica> Ejecutar()
        {
            List<IResultadoPruebaDiagnostica> resultados = new List<IResultadoPruebaDiagnostica>();

            // Short-circuit: with the flag off, none of the queries below are built or run, and
            // the caller gets exactly one Correcto result.
            if (!InstalacionConSeries)
            {
                var resultado = new ResultadoPruebaDiagnostica
                {
                    Categoria = TipoCategoriaPruebaDiagnostica.Series,
                    Nombre = "Diagnostico de series",
                    Descripcion = "La instalación no utiliza series, las pruebas de series no son necesarias",
                    Resultado = TipoResultadoPruebaDiagnostica.Correcto
                };
                resultados.Add(resultado);
                return resultados;
            }

            // The order of these calls is the order of the results in the returned list; each call
            // contributes one or more results.
            resultados.AddRange(LongitudCampoSerie());
            resultados.AddRange(ArticulosConVenserTrueParaSeriesActivas());
            resultados.AddRange(SeriesSinAlmacen());
            resultados.AddRange(CampoFechaDocNoInformado());
            resultados.AddRange(SeriesConGarantiaAnteriorCompra());
            resultados.AddRange(OperacionesDeSeriesConSerieInexistente());
            resultados.AddRange(OperacionesDeSeriesSinDocumentoInformado());
            resultados.AddRange(OperacionesDeSeriesSinDetallarLaSerie());
            resultados.AddRange(LineasAlbaranDeVentaSinMarcaDeSeries());
            return resultados;
        }

        /// <summary>
        /// Runs one query against one fiscal year and grades it by row count: more rows than the
        /// absolute value of tnRegistrosPermitidos gives Error, otherwise Correcto. For example,
        /// with a tolerance of 0, three rows give Error and zero rows give Correcto; a tolerance of
        /// -2 behaves like 2. If execution reports failure, the result is a Warning instead. The
        /// same result object is modified and returned, and its Query is set in every branch.
        /// </summary>
        protected IResultadoPruebaDiagnostica EvaluarQueryPorNumeroRegistrosMultiejer(string tcQuery, string tcEjercicio, int tnRegistrosPermitidos, IResultadoPruebaDiagnostica toResultados = null)
        {
            // Starts empty and is passed by ref so the execution call can fill it; only its row
            // count is read afterwards.
            DataTable dt = new DataTable();
            // Callers in this class always pass their own result, so this branch only runs for
            // callers that omit it.
            if (toResultados == null)
            {
                toResultados = GetResultadoPreconfigurado(tcQuery);
            }
            // The queries built for this method name their tables under [multiples_ejercicios],
            // and the year to read is passed alongside as a one-element array.
            if (DB.SQLExecEjer(tcQuery, ref dt, new[] { tcEjercicio }))
            {
                if (dt.Rows.Count > Math.Abs(tnRegistrosPermitidos))
                {
                    toResultados.Resultado = TipoResultadoPruebaDiagnostica.Error;
                }
                else
                {
                    toResultados.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
                }
            }
            else
            {
                toResultados.Resultado = TipoResultadoPruebaDiagnostica.Warning;
                // Appends to the existing description instead of replacing it, so the check's own
                // wording stays visible above the warning.
                toResultados.Descripcion = toResultados.Descripcion + Environment.NewLine + "Se ha producido un error al ejecutar la prueba, los resultados no son concluyentes.";
            }
            toResultados.Query = tcQuery;
            return toResultados;
        }

        /// <summary>
        /// Busca longitudes de campo incorrectas.
        /// </summary>
        private IEnumerable<IResultadoPruebaDiagnostica> LongitudCampoSerie()
        {
            // Collects the declared length of every SERIE column listed in CONFIG across the
            // common, per-year and other aliased databases, then keeps only the distinct lengths.
            // When every SERIE column has the same width, the result is one row, which matches the
            // 1 passed as the allowed count below.
            string consulta = string.Empty;
            var resultados = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Longitudes de los campos SERIE",
                Descripcion = "Busca longitudes de campo incorrectas."
            };

            // UNION removes duplicate rows between branches. The LEFT JOIN keeps CONFIG entries
            // with no matching physical column, and these add a NULL length to the distinct set.
            consulta = "SELECT DISTINCT DATOS.CHARACTER_MAXIMUM_LENGTH " + Environment.NewLine +
                        "FROM ( " + Environment.NewLine;
            // COLLATE on both sides makes the table and column name match case- and
            // accent-insensitive, whatever the default collation of each database.
            consulta += "   SELECT CONFIG.NOMBRE, CONFIG.FICHERO, CONFIG.DB, INFO.CHARACTER_MAXIMUM_LENGTH FROM " + DB.SQLDatabase("COMUNES", "CONFIG") + " CONFIG " + Environment.NewLine +
                        "   LEFT JOIN [" + DB.DbComunes + "].INFORMATION_SCHEMA.Columns INFO " + Environment.NewLine +
                        "   ON INFO.TABLE_NAME COLLATE Modern_Spanish_CI_AI = CONFIG.FICHERO COLLATE Modern_Spanish_CI_AI " + Environment.NewLine +
                        "   AND INFO.COLUMN_NAME COLLATE Modern_Spanish_CI_AI = CONFIG.NOMBRE COLLATE Modern_Spanish_CI_AI " + Environment.NewLine +
                        "   WHERE CONFIG.CLAVE = 'SERIE' AND CONFIG.DB = 'COMUNES' " + Environment.NewLine;

            // One UNION branch per fiscal-year alias, restricted to CONFIG rows whose DB is
            // GESTION. The alias value is rewritten so that it points at that database's
            // INFORMATION_SCHEMA.
            if (DB._oAliasDBEjer != null && DB._oAliasDBEjer.Count > 0)
            {
                foreach (var item in DB._oAliasDBEjer)
                {
                    string cBDAlias = item.Value.Replace(".dbo.", ".INFORMATION_SCHEMA");
                    consulta += "UNION " + Environment.NewLine +
                        "   SELECT CONFIG.NOMBRE, CONFIG.FICHERO, CONFIG.DB, INFO.CHARACTER_MAXIMUM_LENGTH FROM " + DB.SQLDatabase("COMUNES", "CONFIG") + " CONFIG " + Environment.NewLine +
                        "   LEFT JOIN " + cBDAlias + ".Columns INFO " + Environment.NewLine +
                        "   ON INFO.TABLE_NAME COLLATE Modern_Spanish_CI_AI = CONFIG.FICHERO COLLATE Modern_Spanish_CI_AI " + Environment.NewLine +
                        "   AND INFO.COLUMN_NAME COLLATE Modern_Spanish_CI_AI = CONFIG.NOMBRE COLLATE Modern_Spanish_CI_AI " + Environment.NewLine +
                        "   WHERE CONFIG.CLAVE = 'SERIE' AND CONFIG.DB = 'GESTION' " + Environment.NewLine;
                }
            }

            if (DB._oAliasDB != null && DB._oAliasDB.Count > 0)
            {
                foreach (var item in DB._oAliasDB)
                {
                    // Skips the ZALLAVIASYS and GESTION keys, keys starting with COMU, and keys
                    // made only of digits. An empty key also counts as all digits, so it is
                    // skipped too.
                    if (!item.Key.Equals("ZALLAVIASYS") && !item.Key.Equals("GESTION") && !item.Key.StartsWith("COMU") && !item.Key.All(Char.IsDigit))
                    {
                        string cBD = item.Value;
                        // The alias value is concatenated directly with CONFIG and Columns, so it
                        // must end with the schema dot. For example, "[X].dbo." gives
                        // "[X].dbo.CONFIG" and "[X].INFORMATION_SCHEMA.Columns".
                        string cBDAlias = item.Value.Replace(".dbo.", ".INFORMATION_SCHEMA.");

                        // In LIKE, the underscore matches any single character. '%_V' therefore
                        // excludes every DB value of two or more characters that ends in V.
                        consulta += "UNION " + Environment.NewLine +
                            "   SELECT CONFIG.NOMBRE, CONFIG.FICHERO, CONFIG.DB, INFO.CHARACTER_MAXIMUM_LENGTH FROM " + cBD + "CONFIG CONFIG " + Environment.NewLine +
                            "   LEFT JOIN " + cBDAlias + "Columns INFO " + Environment.NewLine +
                            "   ON INFO.TABLE_NAME COLLATE Modern_Spanish_CI_AI = CONFIG.FICHERO COLLATE Modern_Spanish_CI_AI " + Environment.NewLine +
                            "   AND INFO.COLUMN_NAME COLLATE Modern_Spanish_CI_AI = CONFIG.NOMBRE COLLATE Modern_Spanish_CI_AI " + Environment.NewLine +
                            "   WHERE CONFIG.CLAVE = 'SERIE' AND CONFIG.DB not like '%_V' " + Environment.NewLine;
                    }
                }
            }
            consulta += ") AS DATOS ";
            // The try returns on success. Reaching the lines after the catch means evaluation
            // threw, the exception was logged, and the check degrades to a Warning rather than
            // stopping Ejecutar.
            try
            {
                return new List<IResultadoPruebaDiagnostica>
                {
                    EvaluarQueryPorNumeroRegistros(consulta, 1, resultados)
                };
            }
            catch (Exception E)
            {
                DB.Registrar_Error(E);
            }

            resultados.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            resultados.Descripcion = "No se ha podido realizar la prueba, consulte el registro de errores";

            return new List<IResultadoPruebaDiagnostica>
            {
                resultados
            };
        }

        /// <summary>
        /// Busca series de alta que pertenezcan a artículos que no trabajan con series.
        /// </summary>
        private IEnumerable<IResultadoPruebaDiagnostica> ArticulosConVenserTrueParaSeriesActivas()
        {
            // Active serials (BAJA empty) whose article either has VENSERIE = 0 or no longer
            // exists. A missing article shows up through the LEFT JOIN as a NULL CODIGO.
            string consulta = string.Empty;
            var resultados = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Artículos trabajan con series",
                Descripcion = "Busca series de alta que pertenezcan a artículos que no trabajan con series."
            };

            consulta = "SELECT DISTINCT COMPRAS.ARTICULO FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") + " COMPRAS " +
                      "LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " ARTICULO ON COMPRAS.ARTICULO = ARTICULO.CODIGO " +
                      "WHERE COMPRAS.BAJA = '' AND (ARTICULO.VENSERIE = 0 OR ARTICULO.CODIGO is null)";

            // Uses the overload without an explicit allowed count, unlike LongitudCampoSerie and
            // LineasAlbaranDeVentaSinMarcaDeSeries.
            return new List<IResultadoPruebaDiagnostica>
            {
                EvaluarQueryPorNumeroRegistros(consulta, resultados)
            };
        }

        /// <summary>
        /// Busca series que no tengan almacen informado en compras.
        /// </summary>
        private IEnumerable<IResultadoPruebaDiagnostica> SeriesSinAlmacen()
        {
            string consulta = string.Empty;
            var resultados = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Series,
                Nombre = "Series con almacen",
                Descripcion = "Busca series que no tengan informado el almacén en compras"
            };

            // Matches only an empty-string ALMACEN; rows where ALMACEN is NULL do not satisfy this
            // condition.
            consulta = "SELECT DISTINCT COMPRAS.SERIE " +
                      "FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") + " COMPRAS " +
                      "WHERE COMPRAS.ALMACEN = '' ";

            return new List<IResultadoPruebaDiagnostica>
            {
                EvaluarQueryPorNumeroRegistros(consulta, resultados)
            };
        }

        /// <summary>
        /// Busca movimientos en el historico de series con FECHADOC sin informar.
        /// </summary>
        private IEnumerable<IResultadoPruebaDiagnostica> CampoFechaDocNoInformado()
        {
            string consulta = string.Empty;
            var resultados = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Series,
                Nombre = "Histórico de series con fecha de documento",
                Descripcion = "Busca movimientos en el historico de series con FECHADOC sin informar "
            };

            // No DISTINCT here, so each history row with a NULL FECHADOC is returned separately,
            // even when several rows share one serial.
            consulta = "SELECT HISSERIE.SERIE " +
                      "FROM " + DB.SQLDatabase("COMUNES", "HISSERIE") + " HISSERIE " +
                      "WHERE HISSERIE.FECHADOC is null ";

            return new List<IResultadoPruebaDiagnostica>
            {
                EvaluarQueryPorNumeroRegistros(consulta, resultados)
            };
        }

        /// <summary>
        /// Busca series que tengan la fecha de garantía anterior a la fecha de alta de la serie en el sistema.
        /// </summary>
        private IEnumerable<IResultadoPruebaDiagnostica> SeriesConGarantiaAnteriorCompra()
        {
            string consulta = string.Empty;
            var resultados = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Series,
                Nombre = "Valores para garantía",
                Descripcion = "Busca series que tengan informada una garantía anterior a la alta de la serie en el sistema"
            };

            // A NULL GARANTIA is reported as well as a guarantee date earlier than FECHA. OR is
            // the only operator in the WHERE, so no precedence question arises.
            consulta = "SELECT DISTINCT COMPRAS.SERIE " +
                      "FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") + " COMPRAS " +
                      "WHERE COMPRAS.GARANTIA is NULL or COMPRAS.GARANTIA < COMPRAS.FECHA ";

            return new List<IResultadoPruebaDiagnostica>
            {
                EvaluarQueryPorNumeroRegistros(consulta, resultados)
            };
        }

        /// <summary>
        /// Runs one query per period and table. For example, three periods times the twelve tables
        /// below make 36 queries, each producing one result before filtering.
        /// </summary>
        private IEnumerable<IResultadoPruebaDiagnostica> OperacionesDeSeriesConSerieInexistente()
        {
            List<string> tablas = new List<string> { "VENSER", "DEPSER", "COMSER", "DEPCSER", "REGUSER", "REGULARISER", "INICIALSER", "TRASPSER", "TRANSER", "TRANSSER", "PRODUSER", "PRODUSERC" };
            // Periods are ordered by Ejercicio descending, so the newest year's results come first
            // in the returned list.
            var periodos = Periodos.Instancia.GetPeriodos().OrderByDescending(p => p.Ejercicio);
            List<IResultadoPruebaDiagnostica> resultados = new List<IResultadoPruebaDiagnostica>();
            foreach (PeriodoItem periodo in periodos)
            {
                foreach (string tablaString in tablas)
                {
                    resultados.AddRange(OperacionesDeSeriesConSerieInexistenteTabla(tablaString, periodo.Ejercicio));
                }
            }
            List<IResultadoPruebaDiagnostica> resultadosFinales = new List<IResultadoPruebaDiagnostica>();
            // Only Error results survive. Warning results from failed executions are discarded
            // here, so if every query fails, the Correcto summary below is what gets returned.
            resultadosFinales = resultados.Where(r => r.Resultado == TipoResultadoPruebaDiagnostica.Error).ToList();
            // With no errors, a single Correcto summary replaces the per-table results, so the
            // caller always receives at least one result.
            if (!resultadosFinales.Any())
            {
                var resultado = new ResultadoPruebaDiagnostica
                {
                    Categoria = TipoCategoriaPruebaDiagnostica.Series,
                    Nombre = "Operaciones de series con serie inexistente",
                    Descripcion = "Busca detalle de operaciones con series que no existen actualmente en compras en las tablas: VENSER, DEPSER, COMSER, DEPCSER, REGUSER, REGULARISER, INICIALSER, TRASPSER, TRANSER, TRANSSER, PRODUSER y PRODUSERC",
                    Resultado = TipoResultadoPruebaDiagnostica.Correcto
                };
                resultadosFinales.Add(resultado);
            }
            return resultadosFinales;
        }

        /// <summary>
        /// Busca líneas de detalle de albaranes con series no dadas de alta.
        /// </summary>
        /// <param name="tabla">Detalle de albarán.</param>
        /// <param name="ejercicio">Ejercicio a leer.</param>
        /// <returns>Resultado de las pruebas.</returns>
        private IEnumerable<IResultadoPruebaDiagnostica> OperacionesDeSeriesConSerieInexistenteTabla(string tabla, string ejercicio)
        {
            string consulta = string.Empty;
            var resultados = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Series,
                Nombre = "Operaciones con series",
                Descripcion = "Busca operaciones de " + ejercicio + " en " + tabla + " con series inexistentes en compras."
            };

            // Anti-join: the rows kept are those whose SERIE has no matching row in COMPRAS. The
            // allowed count passed below is 0, so one orphan row makes the result an Error.
            consulta = "SELECT DATOS.SERIE, COMPRAS.SERIE FROM [multiples_ejercicios].dbo." + tabla + " DATOS " +
                      "LEFT JOIN " + DB.SQLDatabase("COMUNES", "COMPRAS") + " COMPRAS ON COMPRAS.SERIE = DATOS.SERIE " +
                      "WHERE COMPRAS.SERIE IS NULL";

            return new List<IResultadoPruebaDiagnostica>
            {
                EvaluarQueryPorNumeroRegistrosMultiejer(consulta, ejercicio, 0, resultados)
            };
        }

        private IEnumerable<IResultadoPruebaDiagnostica> OperacionesDeSeriesSinDocumentoInformado()
        {
            // This list has ten tables: it leaves out REGULARISER and INICIALSER from the list
            // used for the nonexistent-serial check.
            List<string> tablasBuscadas = new List<string> { "VENSER", "DEPSER", "COMSER", "DEPCSER", "REGUSER", "TRASPSER", "TRANSER", "TRANSSER", "PRODUSER", "PRODUSERC" };
            var periodos = Periodos.Instancia.GetPeriodos().OrderByDescending(p => p.Ejercicio);
            // Same collection and filtering pattern as OperacionesDeSeriesConSerieInexistente: one
            // result per year and table, then only Errors or a single Correcto summary.
            List<IResultadoPruebaDiagnostica> resultados = new List<IResultadoPruebaDiagnostica>();
            foreach (PeriodoItem periodo in periodos)
            {
                foreach (string tablaString in tablasBuscadas)
                {
                    resultados.AddRange(OperacionesDeSeriesSinDocumentoInformadoTabla(tablaString, periodo.Ejercicio));
                }
            }
            List<IResultadoPruebaDiagnostica> resultadosFinales = new List<IResultadoPruebaDiagnostica>();
            resultadosFinales = resultados.Where(r => r.Resultado == TipoResultadoPruebaDiagnostica.Error).ToList();
            if (!resultadosFinales.Any())
            {
                var resultado = new ResultadoPruebaDiagnostica
                {
                    Categoria = TipoCategoriaPruebaDiagnostica.Series,
                    Nombre = "Operaciones de series sin documento informado",
                    Descripcion = "Busca detalle de operaciones con series que no tengan documento informado en las tablas: " + Environment.NewLine +
                        "VENSER, DEPSER, COMSER, DEPCSER, REGUSER, TRASPSER, TRANSER, TRANSSER, PRODUSER y PRODUSERC",
                    Resultado = TipoResultadoPruebaDiagnostica.Correcto
                };
                resultadosFinales.Add(resultado);
            }

            return resultadosFinales;
        }

        private IEnumerable<IResultadoPruebaDiagnostica> OperacionesDeSeriesSinDocumentoInformadoTabla(string tabla, string ejercicio)
        {
            string consulta = string.Empty;
            var resultados = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Series,
                Nombre = "Operaciones con series",
                Descripcion = "Busca operaciones de " + ejercicio + " en " + tabla + " sin documento informado."
            };

            // DEPSER stores its document number in DEPOSITO; every other table in the list is
            // queried on ALBARAN.
            string documento = tabla.Equals("DEPSER") ? "DEPOSITO" : "ALBARAN";

            // The LEFT JOIN to COMPRAS adds a column but removes no rows. Only the empty-string
            // test on the document column decides which rows count, and a NULL document is not
            // matched.
            consulta = "SELECT DATOS.SERIE, COMPRAS.SERIE FROM [multiples_ejercicios].dbo." + tabla + " DATOS " +
                      "LEFT JOIN " + DB.SQLDatabase("COMUNES", "COMPRAS") + " COMPRAS ON COMPRAS.SERIE = DATOS.SERIE " +
                      "WHERE DATOS." + documento + " = '' ";

            return new List<IResultadoPruebaDiagnostica>
            {
                EvaluarQueryPorNumeroRegistrosMultiejer(consulta, ejercicio, 0, resultados)
            };
        }

        private IEnumerable<IResultadoPruebaDiagnostica> OperacionesDeSeriesSinDetallarLaSerie()
        {
            var periodos = Periodos.Instancia.GetPeriodos().OrderByDescending(p => p.Ejercicio);
            List<IResultadoPruebaDiagnostica> resultados = new List<IResultadoPruebaDiagnostica>();
            // Maps each document detail table to the table holding its serials. REGULARI is
            // handled separately below because it is keyed by DOCUMENTO and filters on BAJA.
            Dictionary<string, string> tablas = new Dictionary<string, string>
            {
                { "D_ALBVEN", "VENSER" },
                { "D_ALBDEP", "DEPSER" },
                { "D_ALBCOM", "COMSER" },
                { "D_DEPCOM", "DEPCSER" },
                { "D_ALBATR", "TRASPSER" },
                { "D_ALBARE", "REGUSER" }
            };
            foreach (PeriodoItem periodo in periodos)
            {
                foreach (KeyValuePair<string, string> tabla in tablas)
                {
                    resultados.AddRange(OperacionesDeSeriesSinDetallarLaSerieTabla(tabla.Key, tabla.Value, periodo.Ejercicio));
                }
                // Runs once per period, after the six mapped pairs, so each year contributes seven
                // results before filtering.
                resultados.AddRange(OperacionesDeSeriesSinDetallarLaSerieTablaRegulari(periodo.Ejercicio));
            }
            List<IResultadoPruebaDiagnostica> resultadosFinales = new List<IResultadoPruebaDiagnostica>();
            resultadosFinales = resultados.Where(r => r.Resultado == TipoResultadoPruebaDiagnostica.Error).ToList();
            if (!resultadosFinales.Any())
            {
                var resultado = new ResultadoPruebaDiagnostica
                {
                    Categoria = TipoCategoriaPruebaDiagnostica.Series,
                    Nombre = "Operaciones de documento con discrepancia de series informadas",
                    Descripcion = "Busca detalle de operaciones en documentos por unidades que no tengan informadas el mismo número de series en las tablas: " + Environment.NewLine +
                        "VENSER, DEPSER, COMSER, DEPCSER, TRASPSER, REGUSER",
                    Resultado = TipoResultadoPruebaDiagnostica.Correcto
                };
                resultadosFinales.Add(resultado);
            }
            return resultadosFinales;
        }

        /// <summary>
        /// Finds document lines of serial-tracked articles where the number of attached serials
        /// differs from the line's units. The join columns depend on which serial table is used.
        /// </summary>
        private IEnumerable<IResultadoPruebaDiagnostica> OperacionesDeSeriesSinDetallarLaSerieTabla(string tablaDatos, string tablaSeries, string ejercicio)
        {
            string consulta = string.Empty;
            var resultados = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Series,
                Nombre = "Operaciones con series (detalle)",
                Descripcion = "Busca operaciones de " + ejercicio + " en " + tablaDatos + " con discrepancia de series en " + tablaSeries + "."
            };

            List<string> tablasSinLetraProveedor = new List<string>();
            tablasSinLetraProveedor.Add("DEPCSER");
            tablasSinLetraProveedor.Add("TRASPSER");
            tablasSinLetraProveedor.Add("REGUSER");

            // For DEPSER, the document number is matched against DEPOSITO; for the other serial
            // tables it is matched against ALBARAN.
            string documento = tablaSeries.Equals("DEPSER") ? "DEPOSITO" : "ALBARAN";
            // COMSER lines are matched on PROVEEDOR and the rest on LETRA. The next line then
            // clears the extra condition for DEPCSER, TRASPSER and REGUSER. For example, TRASPSER
            // first gets the LETRA condition, and it is then replaced by an empty string.
            string rootProveedorLetra = tablaSeries.Equals("COMSER") ? "AND DATOS.PROVEEDOR = DATOSSERIE.PROVEEDOR " : "AND DATOS.LETRA = DATOSSERIE.LETRA ";
            rootProveedorLetra = tablasSinLetraProveedor.Contains(tablaSeries) ? "" : rootProveedorLetra;

            // The LEFT JOIN keeps lines with no serials, and COUNT of the NULL serial gives 0 for
            // them. ABS makes negative lines comparable: UNIDADES -3 with 2 serials gives 2 != 3,
            // so the line is returned and the result becomes an Error.
            consulta = "SELECT DATOS.ARTICULO, DATOS.EMPRESA, DATOS.NUMERO, DATOS.LINIA as LINEA, DATOS.UNIDADES, COUNT(DATOSSERIE.SERIE) SERIES " + Environment.NewLine +
                    "FROM [multiples_ejercicios].dbo.ARTICULO ARTICULO " + Environment.NewLine +
                    "INNER JOIN [multiples_ejercicios].dbo." + tablaDatos + " DATOS on ARTICULO.CODIGO = DATOS.ARTICULO " + Environment.NewLine +
                    "LEFT JOIN [multiples_ejercicios].dbo." + tablaSeries + " DATOSSERIE ON DATOS.EMPRESA = DATOSSERIE.EMPRESA AND DATOS.NUMERO = DATOSSERIE." + documento + " " + Environment.NewLine +
                    "      AND DATOS.LINIA = DATOSSERIE.LINEA " + rootProveedorLetra + Environment.NewLine +
                    "WHERE ARTICULO.VENSERIE = 1 " + Environment.NewLine +
                    "GROUP BY DATOS.ARTICULO, DATOS.EMPRESA, DATOS.NUMERO, DATOS.LINIA, DATOS.UNIDADES " + Environment.NewLine +
                    "HAVING COUNT(DATOSSERIE.SERIE) != ABS(DATOS.UNIDADES) ";

            return new List<IResultadoPruebaDiagnostica>
            {
                EvaluarQueryPorNumeroRegistrosMultiejer(consulta, ejercicio, 0, resultados)
            };
        }

        /// <summary>
        /// The REGULARI variant of the detail check: it joins on DOCUMENTO rather than NUMERO, and
        /// counts only serial rows with BAJA = 0, so serials marked with another BAJA value do not
        /// count toward the units.
        /// </summary>
        private IEnumerable<IResultadoPruebaDiagnostica> OperacionesDeSeriesSinDetallarLaSerieTablaRegulari(string ejercicio)
        {
            string consulta = string.Empty;
            var resultados = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Series,
                Nombre = "Operaciones con series (detalle)",
                Descripcion = "Busca operaciones de " + ejercicio + " en REGULARI con discrepancia de series en REGULARISER."
            };

            consulta = "SELECT DATOS.ARTICULO, DATOS.EMPRESA, DATOS.DOCUMENTO, DATOS.LINIA as LINEA, DATOS.UNIDADES, COUNT(DATOSSERIE.SERIE) SERIES " + Environment.NewLine +
                    "FROM [multiples_ejercicios].dbo.ARTICULO ARTICULO " + Environment.NewLine +
                    "INNER JOIN [multiples_ejercicios].dbo.REGULARI DATOS on ARTICULO.CODIGO = DATOS.ARTICULO " + Environment.NewLine +
                    "LEFT JOIN [multiples_ejercicios].dbo.REGULARISER DATOSSERIE ON DATOS.EMPRESA = DATOSSERIE.EMPRESA AND DATOS.DOCUMENTO = DATOSSERIE.DOCUMENTO " + Environment.NewLine +
                    "      AND DATOS.LINIA = DATOSSERIE.LINEA AND DATOSSERIE.BAJA = 0 " + Environment.NewLine +
                    "WHERE ARTICULO.VENSERIE = 1 " + Environment.NewLine +
                    "GROUP BY DATOS.ARTICULO, DATOS.EMPRESA, DATOS.DOCUMENTO, DATOS.LINIA, DATOS.UNIDADES " + Environment.NewLine +
                    "HAVING COUNT(DATOSSERIE.SERIE) != ABS(DATOS.UNIDADES) ";

            return new List<IResultadoPruebaDiagnostica>
            {
                EvaluarQueryPorNumeroRegistrosMultiejer(consulta, ejercicio, 0, resultados)
            };
        }

        /// <summary>
        /// Checks only the D_ALBVEN and ARTICULO tables reached through the GESTION alias, with no
        /// loop over periods. It reports a mismatch in either direction between the line's VENTASER
        /// mark and the article's VENSERIE flag.
        /// </summary>
        private IEnumerable<IResultadoPruebaDiagnostica> LineasAlbaranDeVentaSinMarcaDeSeries()
        {
            string consulta = string.Empty;
            var resultados = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Series,
                Nombre = "Operaciones con series",
                Descripcion = "Busca líneas de detalle de albarán con incoherencia en la marca de venta de series."
            };

            // Both directions are tested: a line not marked for serials on a serial-tracked
            // article, and a line marked for serials on an article that does not use them. With 0
            // passed as the allowed count below, a single such line is meant to make the result an
            // Error.
            consulta = "SELECT ARTICULO.CODIGO, ARTICULO.VENSERIE, DATOS.VENTASER, DATOS.EMPRESA, DATOS.LETRA, DATOS.NUMERO, DATOS.LINIA  " +
                      "FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + " ARTICULO " +
                      " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " DATOS ON ARTICULO.CODIGO = DATOS.ARTICULO " +
                      " WHERE (DATOS.VENTASER = 0 AND ARTICULO.VENSERIE = 1) OR (DATOS.VENTASER = 1 AND ARTICULO.VENSERIE = 0) ";

            return new List<IResultadoPruebaDiagnostica>
            {
                EvaluarQueryPorNumeroRegistros(consulta, 0, resultados)
            };
        }

    }
}
