/*
 * Reads and writes the data for amortized assets: IVA period lookups, the ASICIERRE link between
 * an asset key (empresa, cuenta, referencia, ejercicio) and an entry ASI, the PORCEN_PRO column of
 * PARTINVE, the company prtprc value, and the HISTPRTPRC history. Each method builds a
 * parameterized SQL string, names its tables through the inherited SQLDatabase, and runs it with
 * SQLExecParams, SQLExecEjerParams or SQLValor from BaseDA. The class has no fields, so calls
 * share no state beyond the database. Where a method takes tlEjercicioPartido, that flag picks the
 * source table and adds an ejercicio filter. ObtenerEjerciciosConsulta builds the kind of
 * ejercicio array that ObtenerDatosCalculo accepts.
 */
namespace gardenix.amortiza.DataAccess.Clases
{
    using gardenix.amortiza.DataAccess.Interfaz;
    using brinoria.ewbase.DataAccess;
    using brinoria.interficies;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class AsientoCierreRegularizacionProrrataAmortizacionDA : BaseDA, IAsientoCierreRegularizacionProrrataAmortizacionDA, IBaseDA
    {
        /// <summary>
        /// Picks a period label from how many IVA period rows the company has. It returns an empty
        /// string only when the query reports failure.
        /// </summary>
        public string ConsultarPeriodosIva(string tcEmpresa, string tcAny, bool tlEjercicioPartido)
        {
            string msPeriodo = string.Empty;

            DataTable ltPeriodos = new DataTable();
            List<IQueryParams> lParamPeriodos = new List<IQueryParams> { new QueryParams("@empresa", tcEmpresa, SqlDbType.Char) };

            // A split fiscal year reads data_Iv2 in COMUNES and filters on the ejercicio.
            // Otherwise it reads data_iva in GESTION with no ejercicio filter.
            string sSQLBuildSLL = "SELECT periodo FROM " + this.SQLDatabase(tlEjercicioPartido ? "COMUNES" : "GESTION", tlEjercicioPartido ? "data_Iv2" : "data_iva") + " WHERE empresa = @empresa";
            if (tlEjercicioPartido)
            {
                lParamPeriodos.Add(new QueryParams("@ejercicio", tcAny, SqlDbType.Char));
                sSQLBuildSLL += " AND ejercicio = @ejercicio";
            }
            if (this.SQLExecParams(sSQLBuildSLL, ref ltPeriodos, lParamPeriodos))
            {
                // Only the row count matters, not the period values. With 12 rows the result is
                // "Diciembre". With 4 rows, or with none, it is "4T".
                if (ltPeriodos.Rows.Count > 4)
                {
                    msPeriodo = "Diciembre";
                }
                else
                {
                    msPeriodo = "4T";
                }
            }
            return msPeriodo;
        }

        /// <summary>
        /// Finds the first IVA period whose reper date falls on or after the entry date. It answers
        /// true only when that period number is 4 or 12.
        /// </summary>
        public bool EsUltimoPeriodo(string tcEmpresa, string tcAny, DateTime tdFechaAsiento, bool tlEjercicioPartido)
        {
            DataTable ltPeriodos = new DataTable();
            List<IQueryParams> lParamPeriodos = new List<IQueryParams>
            {
                new QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                new QueryParams("@fecha",  this.SQLString(tdFechaAsiento, 0, ' ', false), SqlDbType.DateTime)
            };

            string sSQLBuildSLL = "SELECT MIN(periodo) AS periodo FROM " + this.SQLDatabase(tlEjercicioPartido ? "COMUNES" : "GESTION", tlEjercicioPartido ? "data_Iv2" : "data_iva") + " WHERE empresa = @empresa AND reper >= @fecha";
            if (tlEjercicioPartido)
            {
                lParamPeriodos.Add(new QueryParams("@ejercicio", tcAny, SqlDbType.Char));
                // Both the given ejercicio and the next one are searched, so a date late in a
                // split year can still match a period stored under the following ejercicio. For
                // example, "2023" adds "2024". A tcAny that is not numeric makes Convert.ToInt32
                // throw a FormatException.
                lParamPeriodos.Add(new QueryParams("@ejercicioSig", (Convert.ToInt32(tcAny) + 1).ToString(), SqlDbType.Char));
                sSQLBuildSLL += " AND (ejercicio = @ejercicio OR ejercicio = @ejercicioSig)";
            }
            // MIN always returns one row, and its value is null when no period matches, so the
            // IsNull check turns "no later period" into false. The result is also false when the
            // query fails or the minimum is any number other than 4 or 12.
            return (this.SQLExecParams(sSQLBuildSLL, ref ltPeriodos, lParamPeriodos) && ((ltPeriodos.Rows.Count == 1) && (!ltPeriodos.Rows[0].IsNull("periodo") && ((Convert.ToInt32(ltPeriodos.Rows[0]["periodo"]) == 4) || (Convert.ToInt32(ltPeriodos.Rows[0]["periodo"]) == 12)))));
        }

        /// <summary>
        /// Returns the ASIENTOS lines (empresa, numero, asi) of entries already linked to this
        /// asset and ejercicio in ASICIERRE.
        /// </summary>
        public DataTable ObtenerAsientosGeneradosAnteriormente(string tcEmpresa, string tcAny, string tcCuenta, string tcReferencia)
        {
            DataTable dtAsientosGenerados = new DataTable();
            List<IQueryParams> lParamAsientosGenerados = new List<IQueryParams>
            {
                new QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                new QueryParams("@cuenta", tcCuenta, SqlDbType.Char),
                new QueryParams("@referencia", tcReferencia, SqlDbType.Char),
                new QueryParams("@ejercicio", tcAny, SqlDbType.Char)
            };

            // The join on both asi and empresa keeps lines from another company that share an ASI
            // value out of the result. The result has one row per matching ASIENTOS line.
            string sSQLAsientosGenerados =  "SELECT b.empresa, b.numero, b.asi FROM " +
                                            this.SQLDatabase("GESTION", "ASIENTOS") + " b INNER JOIN " +
                                            this.SQLDatabase("AMORTIZA", "ASICIERRE") + " a ON b.asi = a.asi AND b.empresa = a.empresa " +
                                            "WHERE a.empresa = @empresa AND a.cuenta = @cuenta AND a.referencia = @referencia AND a.ejercicio = @ejercicio";
            // The boolean from SQLExecParams is not checked, so the caller only receives the
            // table.
            this.SQLExecParams(sSQLAsientosGenerados, ref dtAsientosGenerados, lParamAsientosGenerados);

            return dtAsientosGenerados;
        }

        /// <summary>
        /// Removes every ASICIERRE row with this four-column key, whatever ASI it holds.
        /// InsertarAsientoCierre and ObtenerAsientoCierre use the same key.
        /// </summary>
        public bool EliminarAsientoCierre(string tcEmpresa, string tcCuenta, string tcReferencia, string tcAny)
        {
            List<IQueryParams> lParamEliminar = new List<IQueryParams>
            {
                new QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                new QueryParams("@cuenta", tcCuenta, SqlDbType.Char),
                new QueryParams("@referencia", tcReferencia, SqlDbType.Char),
                new QueryParams("@ejercicio", tcAny, SqlDbType.Char)
            };

            string sSQLEliminar = "DELETE FROM " + this.SQLDatabase("AMORTIZA", "ASICIERRE") + " WHERE empresa = @empresa AND cuenta = @cuenta AND referencia = @referencia AND ejercicio = @ejercicio";
            return this.SQLExecParams(sSQLEliminar, lParamEliminar);
        }

        /// <summary>
        /// Adds one ASICIERRE row that ties the asset key and ejercicio to the entry tcAsi. Nothing
        /// here checks for an existing row with the same key.
        /// </summary>
        public bool InsertarAsientoCierre(string tcEmpresa, string tcCuenta, string tcReferencia, string tcAsi, string tcAny)
        {
            List<IQueryParams> lParamInsertar = new List<IQueryParams>
            {
                new QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                new QueryParams("@cuenta", tcCuenta, SqlDbType.Char),
                new QueryParams("@referencia", tcReferencia, SqlDbType.Char),
                new QueryParams("@asi", tcAsi, SqlDbType.Char),
                new QueryParams("@ejercicio", tcAny, SqlDbType.Char)
            };

            string sSQLInsertar = "INSERT INTO " + this.SQLDatabase("AMORTIZA", "ASICIERRE") + " (EMPRESA, CUENTA, REFERENCIA, ASI, EJERCICIO) VALUES (@empresa, @cuenta, @referencia, @asi, @ejercicio)";
            return this.SQLExecParams(sSQLInsertar, lParamInsertar);
        }

        /// <summary>
        /// Writes the final prorrata percentage into every PARTINVE row of the asset whose
        /// acquisition date lies between the two dates. Both bounds are inclusive.
        /// </summary>
        public bool ActualizarPorcentajeProrrata(string tcEmpresa, string tcCuenta, string tcReferencia, decimal tnProrrataDefinitivo, DateTime tdPeriodoIni, DateTime tdPeriodoFin)
        {
            List<IQueryParams> lParamActualizarPartida = new List<IQueryParams>
            {
                new QueryParams("@porcenPro", this.SQLString(tnProrrataDefinitivo, 0, ' ', false), SqlDbType.Decimal),
                new QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                new QueryParams("@cuenta", tcCuenta, SqlDbType.Char),
                new QueryParams("@referencia", tcReferencia, SqlDbType.Char),
                new QueryParams("@periodoIni", this.SQLString(tdPeriodoIni, 0, ' ', false), SqlDbType.DateTime),
                new QueryParams("@periodoFin", this.SQLString(tdPeriodoFin, 0, ' ', false), SqlDbType.DateTime)
            };

            string sSQLActualizarPartida = "UPDATE " + this.SQLDatabase("AMORTIZA", "PARTINVE") + " SET PORCEN_PRO = @porcenPro WHERE empresa = @empresa AND cuenta = @cuenta AND referencia = @referencia AND adquisicion >= @periodoIni AND adquisicion <= @periodoFin";
            return this.SQLExecParams(sSQLActualizarPartida, lParamActualizarPartida);
        }

        /// <summary>
        /// Returns just tcAny for a normal year. For a split year it returns tcAny plus the highest
        /// other ejercicio in EJERCICI.
        /// </summary>
        public string[] ObtenerEjerciciosConsulta(string tcAny, bool tlEjercicioPartido)
        {
            string[] laEjercicios = new string[1] { tcAny };
            if (tlEjercicioPartido)
            {
                DataTable ldtEjercicioComunes = new DataTable();
                List<IQueryParams> lParamEjercicioComunes = new List<IQueryParams>
                {
                    new QueryParams("@any", tcAny.Trim(), SqlDbType.Char),
                };
                // This takes the maximum of all other years, not the year before. If EJERCICI
                // holds 2022, 2023 and 2024 and tcAny is "2024", the result is {"2024", "2023"}.
                // If EJERCICI also held 2025, the second element would be "2025".
                string sSQLEjercicioComunes = "SELECT MAX([ANY]) AS ANIO FROM " + this.SQLDatabase("COMUNES", "EJERCICI") + " WHERE [ANY] <> @any";
                if (this.SQLExecParams(sSQLEjercicioComunes, ref ldtEjercicioComunes, lParamEjercicioComunes))
                {
                    if (ldtEjercicioComunes.Rows.Count > 0)
                    {
                        // With no other year, MAX yields a single null row. Convert.ToString turns
                        // DBNull into an empty string, so the whitespace check keeps the
                        // one-element array.
                        string lsEjercicioComunes = Convert.ToString(ldtEjercicioComunes.Rows[0]["ANIO"]).Trim();
                        if (!string.IsNullOrWhiteSpace(lsEjercicioComunes))
                        {
                            // The filter used the trimmed year, but the array stores tcAny as it
                            // was passed, untrimmed.
                            laEjercicios = new string[2];
                            laEjercicios[0] = tcAny;
                            laEjercicios[1] = lsEjercicioComunes;
                        }
                    }
                }
            }
            return laEjercicios;
        }

        /// <summary>
        /// Lists the company's PARTINVE items acquired within the date range, each joined to its
        /// TIPO_IVA row for the rate, type and name. The query runs over the given ejercicios.
        /// </summary>
        public DataTable ObtenerDatosCalculo(string tcEmpresa, DateTime tdFechaIni, DateTime tdFechaFin, bool tlMostrarPartidasBaja, string[] tcEjercicios)
        {
            DataTable ldtDatosCalculo = new DataTable();

            List<IQueryParams> lParamDatosCalculo = new List<IQueryParams>();
            lParamDatosCalculo.Add(new QueryParams("@empresa", tcEmpresa, SqlDbType.Char));
            lParamDatosCalculo.Add(new QueryParams("@fechaIni", this.SQLString(tdFechaIni, 0, ' ', false), SqlDbType.DateTime));
            lParamDatosCalculo.Add(new QueryParams("@fechaFin", this.SQLString(tdFechaFin, 0, ' ', false), SqlDbType.DateTime));
            // The constant columns (porcen_rec, recargo, seleccionar, ejeractual, asicierre,
            // eliminar) give the result table those columns, with zero, false or empty values and
            // fixed types. The WHERE clause deliberately leaves "(i.bajainmo IS NULL" open.
            string sSQLDatosCalculo = "SELECT i.empresa, i.cuenta, i.referencia, i.adquisicion as fecha, i.facturacom as numfra, i.bimpocom as bimpo, i.tipo_iva, t.iva as porcen_iva, i.cuota_sop as iva, 0.00 as porcen_rec, 0.00 as recargo, i.entrega, cast(0 as bit) as seleccionar, cast(0 as bit) as ejeractual, t.tipo, t.nombre, i.cuota_dedu, i.porcen_pro, i.proveedor, '' as asicierre, cast(0 as bit) as eliminar FROM " + 
                this.SQLDatabase("AMORTIZA", "PARTINVE") + " i INNER JOIN " + this.SQLDatabase("", "TIPO_IVA") + " t ON i.tipo_iva = t.codigo WHERE i.empresa = @empresa AND i.adquisicion >= @fechaIni AND i.adquisicion <= @fechaFin AND (i.bajainmo IS NULL";
            // When requested, items with a bajainmo value are also included, but only those with a
            // non-empty facturaven.
            if (tlMostrarPartidasBaja)
            {
                sSQLDatosCalculo = sSQLDatosCalculo + " OR (i.bajainmo IS NOT NULL AND i.facturaven != '')";
            }
            // Closing the parenthesis here keeps the optional OR inside the group. Without it, the
            // OR would apply outside the empresa and date filters and pull in rows from other
            // companies and dates.
            sSQLDatosCalculo = sSQLDatosCalculo + ")";
            this.SQLExecEjerParams(sSQLDatosCalculo, ref ldtDatosCalculo, tcEjercicios, lParamDatosCalculo);
            return ldtDatosCalculo;
        }

        /// <summary>
        /// Looks up the critcaja flag and ASI of the supporting IVA invoice that matches company,
        /// account and invoice number.
        /// </summary>
        public DataTable BuscarFacturaCompraRECC(string tcEmpresa, string tcCuenta, string tcNumFra, DateTime tdPeriodoIni, DateTime tdPeriodoFin)
        {
            DataTable dtRECCSopor = new DataTable();

            List<IQueryParams> lParamRECCSopor = new List<IQueryParams>();
            lParamRECCSopor.Add(new QueryParams("@empresa", tcEmpresa, SqlDbType.Char));
            lParamRECCSopor.Add(new QueryParams("@cuenta", tcCuenta, SqlDbType.Char));
            // The number is trimmed here, and the column is trimmed in SQL with RTRIM(LTRIM), so
            // padding on either side does not prevent a match.
            lParamRECCSopor.Add(new QueryParams("@numfra", tcNumFra.Trim(), SqlDbType.Char));
            string sSQLRECCSopor = "SELECT critcaja, asi FROM " + this.SQLDatabase("", "IVASOPOR") + " WHERE empresa = @empresa AND cuenta = @cuenta AND RTRIM(LTRIM(numfra)) = @numfra";

            // The ejercicio array holds the end year and the year ten years before the start. For
            // example, 2024-01-01 to 2024-12-31 gives {"2024", "2014"}. A start year below 11
            // makes AddYears throw an ArgumentOutOfRangeException.
            string[] laEjercicio = new string[2] { Convert.ToString(tdPeriodoFin.Year), Convert.ToString(tdPeriodoIni.AddYears(-10).Year) };
            this.SQLExecEjerParams(sSQLRECCSopor, ref dtRECCSopor, laEjercicio, lParamRECCSopor);


            return dtRECCSopor;
        }

        /// <summary>
        /// Totals the base and IVA amounts of the IVACJSOPOR rows whose asi_iva equals tcAsi. SUM
        /// always gives one row, with null totals when nothing matches.
        /// </summary>
        public DataTable ObtenerDatosIvaCJSopor(string tcAsi)
        {
            DataTable dtIvaCJSopor = new DataTable();

            List<IQueryParams> lParamIvaCJSopor = new List<IQueryParams> { new QueryParams("@asi", tcAsi, SqlDbType.Char) };

            string sSQLIvaCJSopor = "SELECT SUM(bimpo) AS bimpo, SUM(iva) AS iva FROM " + this.SQLDatabase("COMUNES", "IVACJSOPOR") + " WHERE asi_iva = @asi";
            this.SQLExecParams(sSQLIvaCJSopor, ref dtIvaCJSopor, lParamIvaCJSopor);

            return dtIvaCJSopor;
        }

        /// <summary>
        /// Reads the ASI column of the ASICIERRE row with this key from the AMORTIZA database.
        /// Convert.ToString turns a null or DBNull result into an empty string.
        /// </summary>
        public string ObtenerAsientoCierre(string tcEmpresa, string tcCuenta, string tcReferencia, string tcAny)
        {
            string sTabla = "ASICIERRE";
            // Column names and values are paired by position, so the two arrays must keep the same
            // order.
            string[] lasEstructura = { "empresa", "cuenta", "referencia", "ejercicio"};
            object[] lasValores = { tcEmpresa, tcCuenta, tcReferencia, tcAny};

            return Convert.ToString(this.SQLValor(sTabla, lasEstructura, lasValores, "ASI", "AMORTIZA"));
        }

        /// <summary>
        /// Returns the prorrata history rows dated on or before tdFecha, newest first by fecha and
        /// then by hora. Row 0 is therefore the latest entry at that date.
        /// </summary>
        public DataTable ObtenerHistoricoPorcentajeProrrata(string tcEmpresa, DateTime tdFecha)
        {
            DataTable dtPorcentajes = new DataTable();

            List<IQueryParams> lParamPorcentajes = new List<IQueryParams>
            {
                new QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                new QueryParams("@fecha",  this.SQLString(tdFecha, 0, ' ', false), SqlDbType.DateTime),
            };

            string sSQLPorcentajes = "SELECT aplprorrat, finprorrat, bajprorrat, ffiprorrat, tipprorrat, prcprorrat FROM " + this.SQLDatabase("comunes", "histprtprc") + " WHERE empresa = @empresa AND fecha <= @fecha ORDER BY fecha DESC, hora DESC";
            this.SQLExecParams(sSQLPorcentajes, ref dtPorcentajes, lParamPorcentajes);

            return dtPorcentajes;
        }

        /// <summary>
        /// Stores the final prorrata percentage as prtprc on the EMPRESA row whose codigo is the
        /// company.
        /// </summary>
        public bool ActualizarPorrataPrcEmpresa(string tcEmpresa, decimal tnProrrataDefinitivo)
        {
            List<IQueryParams> lParamActualizarEmpresa = new List<IQueryParams>
            {
                new QueryParams("@prtprc", this.SQLString(tnProrrataDefinitivo, 0, ' ', false), SqlDbType.Decimal),
                new QueryParams("@empresa", tcEmpresa, SqlDbType.Char)
            };

            string sSQLActualizarEmpresa = "UPDATE " + this.SQLDatabase("GESTION", "EMPRESA") + " SET prtprc = @prtprc WHERE codigo = @empresa";
            return this.SQLExecParams(sSQLActualizarEmpresa, lParamActualizarEmpresa);
        }

        /// <summary>
        /// Appends a HISTPRTPRC row that records the percentage, the prorrata type and the optional
        /// end dates, with regula fixed to "2". A date that has no value is passed as the text
        /// "NULL" instead of a formatted date.
        /// </summary>
        public bool InsertarHistoricoPrcProrrata(string tcEmpresa, string tcAny, DateTime tdFecha, string tcHora, bool tlAplicarAnterior, DateTime? tdFinProrrat, bool tlBajaAnterior, DateTime? tdFfiProrrat, int tnTipoProrrata, decimal tnProrrataDefinitivo)
        {
            List<IQueryParams> lParamInsertarHistorico = new List<IQueryParams>
            {
                new QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                new QueryParams("@ejercicio", tcAny, SqlDbType.Char),
                new QueryParams("@fecha",  this.SQLString(tdFecha, 0, ' ', false), SqlDbType.DateTime),
                new QueryParams("@hora", tcHora, SqlDbType.Char),
                new QueryParams("@aplprorrat", this.SQLString(tlAplicarAnterior, 0, ' ', false), SqlDbType.Bit),
                new QueryParams("@finprorrat", (tdFinProrrat.HasValue) ? this.SQLString(tdFinProrrat.Value, 0, ' ', false) : "NULL", SqlDbType.DateTime),
                new QueryParams("@bajprorrat", this.SQLString(tlBajaAnterior, 0, ' ', false), SqlDbType.Bit),
                new QueryParams("@ffiprorrat", (tdFfiProrrat.HasValue) ? this.SQLString(tdFfiProrrat.Value, 0, ' ', false) : "NULL", SqlDbType.DateTime),
                new QueryParams("@tipprorrat", this.SQLString( tnTipoProrrata, 0, ' ', false), SqlDbType.Int),
                new QueryParams("@prcprorrat", this.SQLString( tnProrrataDefinitivo, 0, ' ', false), SqlDbType.Decimal),
                new QueryParams("@regula", "2", SqlDbType.Char)
            };

            // ObtenerHistoricoPorcentajeProrrata orders these rows by fecha and then hora, so the
            // hora text decides which of two same-day rows it reads first.
            string sSQLInsertarHistorico = "INSERT INTO " + this.SQLDatabase("COMUNES", "HISTPRTPRC") + " (empresa, ejercicio, fecha, hora, aplprorrat, finprorrat, bajprorrat, ffiprorrat, tipprorrat, prcprorrat, regula) VALUES (@empresa, @ejercicio, @fecha, @hora, @aplprorrat, @finprorrat, @bajprorrat, @ffiprorrat, @tipprorrat, @prcprorrat, @regula)";
            return this.SQLExecParams(sSQLInsertarHistorico, lParamInsertarHistorico);
        }

    }
}
