/*
 * Builds the journal-entry review listing: it runs a selectable set of consistency checks over the
 * company's entries and returns one row per finding, holding the entry number, its date and a
 * message. _DataTable clears the result table and resets the check flags, then loads the per-entry
 * currency table into lDtAsientos. _DeterminarQueRevisionesLanzar then turns the report filters
 * into flags, and each enabled check queries the Gestion database and appends its findings.
 * Company, currency, account prefix lengths and feature switches are read from global variables
 * when the object is created, and every check shares them. _AsientoMultidivisa relies on
 * lDtAsientos being loaded first, and it decides whether the currency comparisons apply to an
 * entry. The remaining members supply the report file, the columns, captions and widths, and the
 * jump from a row to the entry screen.
 */
namespace brinoria.contabilidad
{
    using log4net;
    using brinoria.@global;
    using brinoria.db;
    using brinoria.interficies;
    using brinoria.listados.Clases;
    using brinoria.reports;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    /// <summary>
    /// <para> Clase para el listado: Revisión de asientos</para>
    /// <para> Generada por catalogo_listados.exe el 28/02/2018 </para>
    /// </summary>
    public class RevisionAsientos : Listados
    {
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public RevisionAsientos()
        {
            // Every check fills these three columns by position through Rows.Add(new object[] {
            // number, date, text }), so adding, removing or reordering a column means changing
            // each of those calls. The int and DateTime types also make Rows.Add convert the query
            // values on the way in.
            dtResultadoRevision = new DataTable();
            dtResultadoRevision.Columns.Add("asiento", typeof(int));
            dtResultadoRevision.Columns.Add("fecha", typeof(DateTime));
            dtResultadoRevision.Columns.Add("descripcion", typeof(string));

            // lDtAsientos starts as an empty table so that _AsientoMultidivisa can run against it
            // before any load; it is refilled at the start of every _DataTable call.
            lDtAsientos = new DataTable();
        }

        /// <summary>
        /// Nombre del fichero del informe
        /// </summary>
        public override string _ReportFile
        {
            get { return "revisionasientos.report"; }
        }

        /// <summary>
        /// Obtiene los datos para el listado en un DataTable
        /// </summary>
        /// <returns>DataTable con los datos para el listado</returns>
        public override DataTable _DataTable()
        {
            // Clearing the rows instead of recreating the table keeps the column schema built in
            // the constructor and drops the findings of an earlier run on the same instance.
            dtResultadoRevision.Clear();
            // Every flag is reset to false first because the list overload of _ActivarMarcas only
            // touches the flags it names; without this, checks chosen in a previous run would stay
            // enabled.
            _ActivarMarcas(false);

            // lDtAsientos must be loaded before any check runs, because _AsientoMultidivisa counts
            // the distinct currencies of each entry number in this table; it holds one row per
            // entry number and currency within the date filter.
            lDtAsientos = _AsientosDivisa();

            DB.SQLExec("SELECT numero, MAX(fecha) as fecha, divisa FROM " + DB.SQLDatabase("Gestion", "Asientos") +
                       " WHERE empresa= " + DB.SQLString(lcEmpresa) +
                       _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "", "fecha") +
                       " GROUP BY numero, divisa", ref lDtAsientos);

            // The method returns true in every case except a TipoRevisionLista that is an empty
            // list. The checks then run in the fixed order below, so findings come out grouped by
            // check, and an entry appears once for each check it fails.
            if (_DeterminarQueRevisionesLanzar() == true)
            {
                if (lbAsientosDescuadrados == true)
                {
                    _AsientosDescuadrados();
                }
                if (lbAsientosSinCtaContable == true)
                {
                    _AsientosSinCuentaContable();
                }
                if (lbAsientosVerificarCuentas == true)
                {
                    _AsientosVerificarCuentas();
                }
                // Any of the three analytic flags enters the method, and _ActivarMarcas only lets
                // them be true when wl_secundar is set. Inside the method, the superior and
                // inferior flags gate the amount comparisons and the third flag gates the
                // missing-distribution search. The level and account checks at the end run
                // whenever the method is entered.
                if (lbImporteInferiorPlanesAnaliticos == true || lbImporteSuperiorPlanesAnaliticos == true || lbAsientosVerificarPlanesAnaliticos == true)
                {
                    _AsientosVerificarPlanesAnaliticos(lbImporteSuperiorPlanesAnaliticos, lbImporteInferiorPlanesAnaliticos, lbAsientosVerificarPlanesAnaliticos);
                }
                if (lbAsientosSinIVA == true)
                {
                    _AsientosSinIva();
                }
                // Flag 08 and flag 09 each start both the output and the input VAT method, and
                // each method tests both flags again to decide which messages to write.
                if (lbCuentaDeIVADiferenteAsiento == true || lbImporteDeIVADiferente == true)
                {
                    _AsientosVerificarIvaRepercutido(lbCuentaDeIVADiferenteAsiento, lbImporteDeIVADiferente);
                    _AsientosVerificarIvaSoportado(lbCuentaDeIVADiferenteAsiento, lbImporteDeIVADiferente);
                }
                // Either flag 10 or flag 11 starts the withholding method, which receives both
                // flags and writes only the messages whose flag is on.
                if (lbRetencionNoAnotada == true || lbAsientosVerificarRetencion == true)
                {
                    _AsientosVerificarRetencion(lbRetencionNoAnotada, lbAsientosVerificarRetencion);
                }
                if (lbAsientosVerificarFechaPeriodo == true)
                {
                    _AsientosVerificarFechaPeriodo();
                }
                // Flag 13 runs the surcharge comparison on both the output and the input side;
                // there is no separate surcharge account check.
                if (lbImporteDeRecargoDiferente == true)
                {
                    _AsientosVerificarRecargoRepercutido(lbImporteDeRecargoDiferente);
                    _AsientosVerificarRecargoSoportado(lbImporteDeRecargoDiferente);
                }
            }

            // The same table instance is returned on each call, so a caller still holding an
            // earlier result sees it cleared and refilled by the next call.
            return dtResultadoRevision;
        }

        /// <summary>
        /// Lista con las columnas del listado
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                // The entity dictionary is rebuilt on every read of this property. It links the
                // "asiento" column to the NUMERO field of the ASIENTOS table in GESTION, with
                // _Empresa set to true.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                _dicDefEntidades.Add("asiento", new DefEntidad()
                {
                    _DB = "GESTION",
                    _Tabla = "ASIENTOS",
                    _Campo = "NUMERO",
                    _Relacion = "",
                    _Empresa = true
                });

                // These names must match the columns created in the constructor and the keys used
                // in _SetColumnCaptions and _SetColumnWidth.
                return new List<string>()
                {
                    "asiento",
                    "fecha",
                    "descripcion"
                };
            }
        }

        /// <summary>
        /// Metodo para establecer los titulos de las columnas,
        /// se llama al metodo base aportandole el diccionario con las descripciones por defecto,
        /// que se pueden modificar en este metodo, ejemplo:
        /// "VALORREFERENCIA", "Ean13" a "VALORREFERENCIA", "EAN13" 
        /// </summary>
        /// <param name="tldTranslate">Diccionario campo-descripción</param>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            var dicDefaultCaptions = new Dictionary<string, string>();

            dicDefaultCaptions.Add("asiento", "Asiento");
            dicDefaultCaptions.Add("fecha", "Fecha");
            dicDefaultCaptions.Add("descripcion", "Descripción");
            base._SetColumnCaptions(dicDefaultCaptions);
        }

        /// <summary>
        /// Metodo para establecer las diferentes columnas del
        /// listado y sus longitudes por defecto, el metodo 
        /// llama al base que seteara las que no se informen por parametro
        /// </summary>
        /// <param name="tldTranslate"></param>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            var dicDefaultWidths = new Dictionary<string, int>();

            // The description column carries the full check messages, which can be long, so it is
            // the only column given an explicit width.
            dicDefaultWidths.Add("descripcion", 2000);

            base._SetColumnWidth(dicDefaultWidths);
        }

        /// <summary>
        /// Establece los botones de navegación correspondientes a las columnas
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // The key "Asiento" is the same text that _Navigate compares tcKeyNavigate
                // against, so the two must change together.
                return new Dictionary<string, string>
                {
                    { "Asiento", "Ver asiento" }
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Ejecuta el evento de navegación en funcion de la columna
        /// </summary>
        /// <param name="tcKeyNavigate">TextoBoton</param>
        /// <param name="trRow">Fila</param>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;

            if (tcKeyNavigate == "Asiento")
            {
                // Convert.ToString turns a DBNull number into an empty string, and the next test
                // then skips the navigation.
                string lcAsiento = Convert.ToString(trRow["asiento"]);

                if (!string.IsNullOrWhiteSpace(lcAsiento))
                {
                    // The key list is the company followed by the entry number, in that order, for
                    // the Asientos screen opened by _Navegar.
                    List<string> nekPriKey = new List<string>() { lcEmpresa, lcAsiento };
                    _Navegar(Pantalla.Asientos, nekPriKey, null);
                }
            }
        }

        /// <summary>
        /// Check 01 sums DEBE and HABER per entry number within the date filter and keeps the
        /// entries whose absolute difference, rounded to wn_decimales decimals, is above zero. For
        /// example, with 2 decimals a difference of 0.004 rounds to 0.00 and passes, while 0.006
        /// rounds to 0.01 and is reported as "Asiento descuadrado". When currency accounting is on,
        /// a second pass repeats the test on the currency amounts.
        /// </summary>
        protected void _AsientosDescuadrados()
        {
            DataTable lCurContInex = new DataTable();
            DB.SQLExec("SELECT numero, MAX(fecha) as fecha, ABS(SUM(DEBE)-SUM(HABER)) as saldo FROM " + DB.SQLDatabase("Gestion", "Asientos") +
                       " WHERE empresa= " + DB.SQLString(lcEmpresa) +
                       _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "", "fecha") +
                       " GROUP BY numero" +
                       string.Format(" HAVING ROUND( ABS(SUM(DEBE)-SUM(HABER)), {0}) > 0.00", Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"))), ref lCurContInex);
            if (lCurContInex != null && lCurContInex.Rows.Count > 0)
            {
                foreach (DataRow r in lCurContInex.Rows)
                {
                    dtResultadoRevision.Rows.Add(new object[] { r["numero"], r["fecha"], "Asiento descuadrado" });
                }
            }

            // The same table is cleared and reused for the currency pass.
            lCurContInex.Clear();

            if (llDivisaConta == true)
            {
                // Lines in the company currency lcMoneda are left out of this sum, so only the
                // currency amounts of foreign-currency lines are balanced.
                DB.SQLExec("SELECT numero, MAX(fecha) as fecha, ABS(SUM(DEBEDIV)-SUM(HABERDIV)) as saldo FROM " + DB.SQLDatabase("Gestion", "Asientos") +
                           " WHERE empresa= " + DB.SQLString(lcEmpresa) + " AND divisa != " + DB.SQLString(lcMoneda) +
                           _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "", "fecha") +
                           " GROUP BY numero" +
                           string.Format(" HAVING ROUND( ABS(SUM(DEBEDIV)-SUM(HABERDIV)), {0}) > 0.00", Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"))), ref lCurContInex);

                if (lCurContInex != null && lCurContInex.Rows.Count > 0)
                {
                    foreach (DataRow r in lCurContInex.Rows)
                    {
                        // Only entries with exactly one currency in lDtAsientos are reported.
                        // lDtAsientos also counts company-currency lines, so an entry with one
                        // company-currency line and one foreign line counts two currencies and is
                        // skipped. An entry number missing from lDtAsientos is skipped too.
                        if (!_AsientoMultidivisa(r))
                        {
                            dtResultadoRevision.Rows.Add(new object[] { r["numero"], r["fecha"], "Asiento descuadrado en multidivisa" });
                        }
                    }
                }

                lCurContInex.Clear();
            }
        }

        /// <summary>
        /// Check 02 matches lines whose account equals a string of lnDigito3 spaces. DISTINCT over
        /// number and date yields one finding per entry and date, however many such lines the entry
        /// has.
        /// </summary>
        protected void _AsientosSinCuentaContable()
        {
            DataTable lCurContInex = new DataTable();
            DB.SQLExec("SELECT distinct(numero) AS numero, fecha " +
                       " FROM " + DB.SQLDatabase("Gestion", "Asientos") +
                       " WHERE empresa= " + DB.SQLString(lcEmpresa) +
                       " AND cuenta = " + DB.SQLString(new string(' ', lnDigito3)) + " " +
                       _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "", "fecha"), ref lCurContInex);
            if (lCurContInex != null && lCurContInex.Rows.Count > 0)
            {
                foreach (DataRow r in lCurContInex.Rows)
                {
                    dtResultadoRevision.Rows.Add(new object[] { r["numero"], r["fecha"], "Apunte sin cuenta contable" });
                }
            }

            lCurContInex.Clear();
        }

        /// <summary>
        /// Check 03 uses a LEFT JOIN with b.CODIGO IS NULL to keep only lines whose account has no
        /// row in Cuentas. Lines carrying the space-filled account of check 02 are excluded in SQL,
        /// and any blank account that is left is skipped again in the loop. One finding is written
        /// per offending line, so an entry with two unknown accounts is listed twice.
        /// </summary>
        protected void _AsientosVerificarCuentas()
        {
            DataTable lCurContInex = new DataTable();
            DB.SQLExec("SELECT a.numero, a.fecha, a.cuenta " +
                       " FROM " + DB.SQLDatabase("Gestion", "Asientos") + " a " +
                       " LEFT JOIN " + DB.SQLDatabase("Gestion", "Cuentas") + " b ON a.CUENTA = b.CODIGO " +
                       " WHERE a.empresa= " + DB.SQLString(lcEmpresa) + " AND a.cuenta != " + DB.SQLString(new string(' ', lnDigito3)) +
                       " and b.CODIGO IS NULL " +
                       _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "a", "fecha"), ref lCurContInex);
            if (lCurContInex != null && lCurContInex.Rows.Count > 0)
            {
                foreach (DataRow r in lCurContInex.Rows)
                {
                    if (r["cuenta"] != null && !string.IsNullOrWhiteSpace(r["cuenta"].ToString()))
                    {
                        dtResultadoRevision.Rows.Add(new object[] { r["numero"], r["fecha"], string.Format("Cuenta {0} inexistente.", r["cuenta"]) });
                    }
                }
            }

            lCurContInex.Clear();
        }

        /// <summary>
        /// Checks 04, 05 and 06 load the lines whose account has secundaria neither empty nor 'N',
        /// and compare them with the Otrasien distributions that share their ASI value. This
        /// happens in four steps: each line amount against each plan total, level-one totals
        /// against level-two totals, lines with no distribution at all, and finally distributions
        /// naming an unknown analytic level or account. Nothing runs when no such line falls in the
        /// date filter.
        /// </summary>
        protected void _AsientosVerificarPlanesAnaliticos(bool importeSuperior, bool importeInferior, bool sinSecundaria)
        {
            DataTable CurContInex = new DataTable("CurContInex");
            DB.SQLExec("SELECT a.NUMERO, a.CUENTA, a.FECHA, a.DEBE, a.HABER, a.DEBEDIV, a.HABERDIV, a.ASI " +
                       " FROM " + DB.SQLDatabase("Gestion", "Asientos") + " a " +
                       " INNER JOIN " + DB.SQLDatabase("Gestion", "Cuentas") + " c ON a.cuenta = c.codigo AND secundaria<>'' AND secundaria<>'N' " +
                       " WHERE empresa= " + DB.SQLString(lcEmpresa) +
                       _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "", "fecha"), ref CurContInex);
            CurContInex.TableName = "CurContInex";

            if (CurContInex != null && CurContInex.Rows.Count > 0)
            {
                DataTable CurOtrasien = new DataTable("CurOtrasien");
                // CurOtrasien has one row per ASI and plan, where TOT is the sum of DEBE+HABER and
                // TOTDIV is the currency sum. The Otrasien query has no date filter, so only the
                // join on ASI below restricts it to the loaded lines.
                DB.SQLExec("SELECT ASI,SUM(DEBE+HABER) AS TOT,SUM(DEBEDIV+HABERDIV) AS TOTDIV " +
                           " FROM " + DB.SQLDatabase("Gestion", "Otrasien") +
                           " WHERE empresa= " + DB.SQLString(lcEmpresa) + " GROUP BY ASI,PLANCONT ", ref CurOtrasien);
                CurOtrasien.TableName = "CurOtrasien";

                if (importeInferior || importeSuperior)
                {
                    // The join pairs each line with every plan of its ASI, so a line spread over
                    // two plans is compared twice, once per plan total. The (string) casts need
                    // ASI to be non-null text in both tables.
                    DataTable join = CurContInex.AsEnumerable().Join(
                               CurOtrasien.AsEnumerable(),
                               table1 => (string)table1["ASI"],
                               table2 => (string)table2["ASI"],
                               (table1, table2) => new
                               {
                                   numero = Convert.ToInt32(table1["NUMERO"]),
                                   cuenta = table1["CUENTA"].ToString(),
                                   fecha = Convert.ToDateTime(table1["FECHA"]),
                                   debe = Convert.ToDecimal(table1["DEBE"]),
                                   haber = Convert.ToDecimal(table1["HABER"]),
                                   tot = Convert.ToDecimal(table2["TOT"]),
                                   debediv = Convert.ToDecimal(table1["DEBEDIV"]),
                                   haberdiv = Convert.ToDecimal(table1["HABERDIV"]),
                                   totdiv = Convert.ToDecimal(table2["TOTDIV"])
                               }).__CopyToDataTable();

                    if (join != null)
                    {
                        foreach (DataRow r in join.Rows)
                        {
                            // When wl_todacuen is set, pairs whose plan total is zero are skipped;
                            // otherwise every pair is compared. Example: a line with DEBE 100 and
                            // HABER 0 against a plan total of 80 is reported as inferior when
                            // check 04 is on. Against 120 it is reported as superior when check 05
                            // is on. Against 0 it is skipped when _lTodacuen is true, and reported
                            // as inferior otherwise.
                            if (!_lTodacuen || (_lTodacuen && Convert.ToDecimal(r["tot"]) != 0))
                            {
                                // The superior test comes first and the inferior test is an else
                                // branch, so a pair gets at most one message.
                                if (importeSuperior == true && Convert.ToDecimal(r["tot"]) > Convert.ToDecimal(r["debe"]) + Convert.ToDecimal(r["haber"]))
                                {
                                    dtResultadoRevision.Rows.Add(new object[] { r["numero"], r["fecha"], "Importe en planes analíticos superior que el valor de la cuenta " + r["cuenta"] });
                                }
                                else if (importeInferior == true && Convert.ToDecimal(r["tot"]) < Convert.ToDecimal(r["debe"]) + Convert.ToDecimal(r["haber"]))
                                {
                                    dtResultadoRevision.Rows.Add(new object[] { r["numero"], r["fecha"], "Importe en planes analíticos inferior que el valor de la cuenta  " + r["cuenta"] });
                                }
                            }

                            // The currency comparison uses TOTDIV against DEBEDIV+HABERDIV and
                            // needs a single-currency entry; r here is a row of the join table,
                            // which carries the "numero" column that _AsientoMultidivisa reads.
                            if (llDivisaConta == true && !_AsientoMultidivisa(r))
                            {
                                if (!_lTodacuen || (_lTodacuen && Convert.ToDecimal(r["totdiv"]) != 0))
                                {
                                    if (importeSuperior == true && Convert.ToDecimal(r["totdiv"]) > Convert.ToDecimal(r["debediv"]) + Convert.ToDecimal(r["haberdiv"]))
                                    {
                                        dtResultadoRevision.Rows.Add(new object[] { r["numero"], r["fecha"], "Importe en divisa en planes analíticos superior que el valor de la cuenta " + r["cuenta"] });
                                    }
                                    else if (importeInferior == true && Convert.ToDecimal(r["totdiv"]) < Convert.ToDecimal(r["debediv"]) + Convert.ToDecimal(r["haberdiv"]))
                                    {
                                        dtResultadoRevision.Rows.Add(new object[] { r["numero"], r["fecha"], "Importe en divisa en planes analíticos inferior que el valor de la cuenta  " + r["cuenta"] });
                                    }
                                }
                            }
                        }
                    }
                }

                DataTable CurOtrasienNivel1 = new DataTable("CurOtrasien");
                // This query groups by ASI, plan and SECUNDAR. TOTALN2 sums DEBE+HABER over the
                // group's rows, while TOTALN1 takes the largest DEBEAGRUP+HABERAGRUP among them.
                // Example: rows with DEBEAGRUP 100 and amounts 50, 30 and 20 give TOTALN1 100 and
                // TOTALN2 100, so nothing is reported. With amounts 50 and 30 only, TOTALN2 is 80
                // and the branch for TOTALN1 above TOTALN2 fires.
                DB.SQLExec("SELECT PLANCONT, SECUNDAR, ASI, " +
                            " SUM(DEBE+HABER) AS TOTALN2, " +
                            " MAX(DEBEAGRUP+HABERAGRUP) AS TOTALN1, " +
                            " SUM(DEBEDIV+HABERDIV) AS TOTALN2DIV, " +
                            " MAX(DEBEAGRUPDIV+HABERAGRUPDIV) AS TOTALN1DIV " +
                            " FROM " + DB.SQLDatabase("Gestion", "Otrasien") +
                            " WHERE empresa= " + DB.SQLString(lcEmpresa) +
                            " GROUP BY ASI,PLANCONT,SECUNDAR ", ref CurOtrasienNivel1);
                CurOtrasien.TableName = "CurOtrasienNivel1";

                if (importeInferior || importeSuperior)
                {
                    DataTable join = CurContInex.AsEnumerable().Join(
                               CurOtrasienNivel1.AsEnumerable(),
                               table1 => (string)table1["ASI"],
                               table2 => (string)table2["ASI"],
                               (table1, table2) => new
                               {
                                   numero = Convert.ToInt32(table1["NUMERO"]),
                                   cuenta = table1["CUENTA"].ToString(),
                                   fecha = Convert.ToDateTime(table1["FECHA"]),
                                   plancont = Convert.ToString(table2["PLANCONT"]),
                                   secundar = Convert.ToString(table2["SECUNDAR"]),
                                   totaln1 = Convert.ToDecimal(table2["TOTALN1"]),
                                   totaln2 = Convert.ToDecimal(table2["TOTALN2"]),
                                   totaln1div = Convert.ToDecimal(table2["TOTALN1DIV"]),
                                   totaln2div = Convert.ToDecimal(table2["TOTALN2DIV"])
                               }).__CopyToDataTable();

                    if (join != null)
                    {
                        foreach (DataRow r in join.Rows)
                        {
                            // A TOTALN1 above TOTALN2 is tested under the superior flag and one
                            // below it under the inferior flag; equal totals write nothing.
                            if (importeSuperior == true && Convert.ToDecimal(r["totaln1"]) > Convert.ToDecimal(r["totaln2"]))
                            {
                                dtResultadoRevision.Rows.Add(new object[] { r["numero"], r["fecha"],
                                    string.Format("Importe en plan analítico {0} de N1 {1} inferior que el valor de N2 para la cuenta {2} ",
                                        r["plancont"].ToString(), r["secundar"].ToString(), r["cuenta"].ToString()) });
                            }
                            else if (importeInferior == true && Convert.ToDecimal(r["totaln1"]) < Convert.ToDecimal(r["totaln2"]))
                            {
                                dtResultadoRevision.Rows.Add(new object[] { r["numero"], r["fecha"],
                                    string.Format("Importe en plan analítico {0} de N1 {1} superior que el valor de N2 para la cuenta {2} ",
                                        r["plancont"].ToString(), r["secundar"].ToString(), r["cuenta"].ToString()) });
                            }

                            // The same pair of tests is repeated on the currency totals, for
                            // single-currency entries only.
                            if (llDivisaConta == true && !_AsientoMultidivisa(r))
                            {
                                if (importeSuperior == true && Convert.ToDecimal(r["totaln1div"]) > Convert.ToDecimal(r["totaln2div"]))
                                {
                                    dtResultadoRevision.Rows.Add(new object[] { r["numero"], r["fecha"],
                                         string.Format("Importe en divisa en plan analítico {0} de N1 {1} inferior que el valor de N2 para la cuenta {2} ",
                                           r["plancont"].ToString(), r["secundar"].ToString(), r["cuenta"].ToString()) });
                                }
                                else if (importeInferior == true && Convert.ToDecimal(r["totaln1div"]) < Convert.ToDecimal(r["totaln2div"]))
                                {
                                    dtResultadoRevision.Rows.Add(new object[] { r["numero"], r["fecha"],
                                        string.Format("Importe en divisa en plan analítico {0} de N1 {1} superior que el valor de N2 para la cuenta {2} ",
                                          r["plancont"].ToString(), r["secundar"].ToString(), r["cuenta"].ToString()) });
                                }
                            }
                        }
                    }
                }

                // Check 06 runs only when wl_todacuen is off. Lines with a nonzero DEBE or HABER
                // are left-joined by ASI to CurOtrasien through GroupJoin and DefaultIfEmpty.
                // Keeping only the pairs whose right side is null leaves the lines with no
                // distribution at all.
                if (sinSecundaria == true && !_lTodacuen)
                {
                    DataTable asientosSinAnalitica = CurContInex.AsEnumerable().Where(table1 => Convert.ToInt32(table1["DEBE"]) != 0 || Convert.ToInt32(table1["HABER"]) != 0)
                        .GroupJoin(
                            CurOtrasien.AsEnumerable(),
                            table1 => new { ASI = table1.Field<string>("ASI") },
                            table2 => new { ASI = table2.Field<string>("ASI") },
                            (table1, leftJoin) => new { table1, leftJoin })
                        .SelectMany(a => a.leftJoin.DefaultIfEmpty(), (a, c) => new { a, c })
                        .Where(a => a.c == null)
                        .Select(a => new
                        {
                            numero = Convert.ToInt32(a.a.table1["NUMERO"]),
                            cuenta = a.a.table1["CUENTA"].ToString(),
                            fecha = Convert.ToDateTime(a.a.table1["FECHA"]),
                            debe = Convert.ToDecimal(a.a.table1["DEBE"]),
                            haber = Convert.ToDecimal(a.a.table1["HABER"]),
                        }).__CopyToDataTable();

                    if (asientosSinAnalitica != null)
                    {
                        foreach (DataRow r in asientosSinAnalitica.Rows)
                        {
                            dtResultadoRevision.Rows.Add(new object[] { r["numero"], r["fecha"], string.Format("Cuenta {0} sin planes analíticos.", r["cuenta"].ToString()) });
                        }
                    }

                    // The currency pass repeats the search on DEBEDIV and HABERDIV and writes the
                    // same message text, so a line missing distributions in both amounts is listed
                    // twice.
                    if (llDivisaConta == true)
                    {
                        DataTable asientosSinAnaliticaDivisa = CurContInex.AsEnumerable().Where(table1 => Convert.ToInt32(table1["DEBEDIV"]) != 0 || Convert.ToInt32(table1["HABERDIV"]) != 0)
                        .GroupJoin(
                            CurOtrasien.AsEnumerable(),
                            table1 => new { ASI = table1.Field<string>("ASI") },
                            table2 => new { ASI = table2.Field<string>("ASI") },
                            (table1, leftJoin) => new { table1, leftJoin })
                        .SelectMany(a => a.leftJoin.DefaultIfEmpty(), (a, c) => new { a, c })
                        .Where(a => a.c == null)
                        .Select(a => new
                        {
                            numero = Convert.ToInt32(a.a.table1["NUMERO"]),
                            cuenta = a.a.table1["CUENTA"].ToString(),
                            fecha = Convert.ToDateTime(a.a.table1["FECHA"]),
                            debe = Convert.ToDecimal(a.a.table1["DEBEDIV"]),
                            haber = Convert.ToDecimal(a.a.table1["HABERDIV"]),
                        }).__CopyToDataTable();

                        if (asientosSinAnaliticaDivisa != null)
                        {
                            foreach (DataRow r in asientosSinAnaliticaDivisa.Rows)
                            {
                                dtResultadoRevision.Rows.Add(new object[] { r["numero"], r["fecha"], string.Format("Cuenta {0} sin planes analíticos.", r["cuenta"].ToString()) });
                            }
                        }
                    }
                }

                DataTable CurAnalitica = new DataTable("CurAnalitica"); // verifica el segundo nivel solo

                // The two LEFT JOINs look up SECUNDAR among level-1 codes and SECNIVEL2 among
                // level-2 codes in Secundar. A distribution is kept when either stored code
                // differs from its joined code, which passes through DB.SQLNvl with an empty
                // string as fallback.
                DB.SQLExec("SELECT A.ASI,A.PLANCONT,A.SECUNDAR,A.SECNIVEL2 " +
                            " FROM " + DB.SQLDatabase("Gestion", "Otrasien") + " A " +
                            " LEFT JOIN " + DB.SQLDatabase("Gestion", "Secundar") + " AS S1 ON A.SECUNDAR = S1.CODIGO AND S1.NIVEL = 1 " +
                            " LEFT JOIN " + DB.SQLDatabase("Gestion", "Secundar") + " AS S2 ON A.SECNIVEL2 = S2.CODIGO AND S2.NIVEL = 2 " +
                            " WHERE A.empresa= " + DB.SQLString(lcEmpresa) +
                            " AND (A.SECUNDAR != " + DB.SQLNvl("S1.CODIGO", DB.SQLString("")) + " OR A.SECNIVEL2 != " + DB.SQLNvl("S2.CODIGO", DB.SQLString("")) + " ) ", ref CurAnalitica);
                CurOtrasien.TableName = "CurAnalitica";

                // This join keeps only the distributions whose ASI belongs to a loaded analytic
                // line, giving one finding per line and bad distribution. Field<int>("numero") and
                // Field<DateTime>("fecha") need those column types exactly as the database returns
                // them.
                DataTable tmpCurAnalitica = CurContInex.AsEnumerable().Join(
                        CurAnalitica.AsEnumerable(),
                        a => new { ASI = a.Field<string>("asi") },
                        b => new { ASI = b.Field<string>("asi") },
                        (a, b) => new
                        {
                            numero = a.Field<int>("numero"),
                            cuenta = a.Field<string>("cuenta"),
                            fecha = a.Field<DateTime>("fecha"),
                            secundar = b.Field<string>("secundar"),
                            secnivel2 = b.Field<string>("secnivel2")
                        }).__CopyToDataTable();

                if (tmpCurAnalitica != null)
                {
                    foreach (DataRow r in tmpCurAnalitica.Rows)
                    {
                        // The message names SECNIVEL2 when it is not blank, and SECUNDAR
                        // otherwise.
                        dtResultadoRevision.Rows.Add(new object[] { r["numero"], r["fecha"], string.Format("Cuenta {0} tiene definido el nivel analítico {1} que no existe.", r["cuenta"], string.IsNullOrWhiteSpace(r["secnivel2"].ToString()) ? r["secundar"] : r["secnivel2"]) });
                    }
                }

                CurAnalitica = new DataTable("CurAnalitica"); // verifica la cuenta definida en los niveles analíticos

                // This query lists every distribution of the company with its CODCUEN and, as
                // CODCUEN2, the matching code in Cuentas, passed through DB.SQLNvl with an empty
                // string as fallback.
                DB.SQLExec("SELECT A.ASI,A.CODCUEN, " + DB.SQLNvl("C.CODIGO", DB.SQLString("")) + " as CODCUEN2 " +
                            " FROM " + DB.SQLDatabase("Gestion", "Otrasien") + " A " +
                            " LEFT JOIN " + DB.SQLDatabase("Gestion", "Cuentas") + " AS C ON A.CODCUEN = C.CODIGO " +
                            " WHERE A.empresa= " + DB.SQLString(lcEmpresa), ref CurAnalitica);
                CurOtrasien.TableName = "CurAnalitica";

                DataTable tmpCurCuentas = CurContInex.AsEnumerable().Join(
                        CurAnalitica.AsEnumerable(),
                        a => new { ASI = a.Field<string>("asi") },
                        b => new { ASI = b.Field<string>("asi") },
                        (a, b) => new
                        {
                            numero = a.Field<int>("numero"),
                            cuenta = a.Field<string>("cuenta"),
                            fecha = a.Field<DateTime>("fecha"),
                            codcuen = b.Field<string>("codcuen"),
                            codcuen2 = b.Field<string>("codcuen2")
                        }).__CopyToDataTable();

                if (tmpCurCuentas != null)
                {
                    foreach (DataRow r in tmpCurCuentas.Rows)
                    {
                        // A blank CODCUEN2 is reported as an account with no row in Cuentas;
                        // otherwise the distribution is reported only when its account differs
                        // from the line's own. Example: a line on 4300001 whose distribution names
                        // an existing 4300002 gets "no coincide". A distribution naming an account
                        // absent from Cuentas gets "inexistente".
                        if (String.IsNullOrWhiteSpace(Convert.ToString(r["codcuen2"])))
                        {
                            dtResultadoRevision.Rows.Add(new object[] { r["numero"], r["fecha"], string.Format("Cuenta {0} inexistente definida en niveles analíticos.", r["codcuen"]) });
                        }
                        else if (Convert.ToString(r["codcuen"]) != Convert.ToString(r["cuenta"]))
                        {
                            dtResultadoRevision.Rows.Add(new object[] { r["numero"], r["fecha"], string.Format("Cuenta {0} no coincide con la cuenta {1} definida en niveles analíticos.", r["cuenta"], r["codcuen"]) });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Check 07 cuts wc_IvaRep and wc_IvaSop to their first lnDigito3 characters and considers
        /// only lines whose account starts with that prefix and also appears as a VAT account in
        /// Tipo_iva. Substring needs each setting to be at least lnDigito3 characters long.
        /// </summary>
        protected void _AsientosSinIva()
        {
            DataTable lCurContInex = new DataTable();
            string s;
            string tcBD = DB.SQLDatabase("Gestion", "Asientos");
            string wcIvaRep = Convert.ToString(EW_GLOBAL._GetVariable("wc_IvaRep"));
            wcIvaRep = wcIvaRep.Substring(0, lnDigito3);

            // Lines with tipo '0', PROVEEDOR other than 'LIQUIDAR' and TIPO_MOV other than 8 and
            // 29 are reported when their ASI does not occur in Ivareper. The NOT IN subquery reads
            // that register with no company or date condition.
            s = "SELECT a.numero,a.cuenta,a.fecha FROM " + tcBD + " A" +
                     " INNER JOIN " + DB.SQLDatabase("Gestion", "Tipo_iva") + " B" +
                     " ON A.CUENTA=B.CTA_IV_REP" +
                     " WHERE A.empresa= " + DB.SQLString(lcEmpresa) + 
                     " AND LEFT(A.cuenta, " + lnDigito3 + ")=" + DB.SQLString(wcIvaRep) + " " +
                     " AND A.tipo = '0' " +
                     " AND A.PROVEEDOR<>'LIQUIDAR' " +
                     " AND A.TIPO_MOV <> 8 " +
                     " AND A.TIPO_MOV <> 29 " +
                     _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "A", "fecha") +
                     " AND A.ASI NOT IN(" +
                     " SELECT i.asi " +
                     " FROM " + DB.SQLDatabase("Gestion", "Ivareper") + " i " +
                     ") ";
            DB.SQLExec(s, ref lCurContInex);

            if (lCurContInex != null && lCurContInex.Rows.Count > 0)
            {
                foreach (DataRow r in lCurContInex.Rows)
                {
                    dtResultadoRevision.Rows.Add(new object[] { r["numero"], r["fecha"], string.Format("Cuenta de {0} {1}, no anotada en el libro registro de {2} REPERCUTIDO.", lcIva, r["cuenta"], lcIva) });
                }
            }

            lCurContInex.Clear();

            // The input side repeats the search with wc_IvaSop, CTA_IV_SOP and Ivasopor, and
            // excludes TIPO_MOV 9 instead of 8.
            string wcIvaSop = Convert.ToString(EW_GLOBAL._GetVariable("wc_IvaSop"));
            wcIvaSop = wcIvaSop.Substring(0, lnDigito3);

            s = "SELECT a.numero,a.cuenta,a.fecha FROM " + tcBD + " A" +
                    " INNER JOIN " + DB.SQLDatabase("Gestion", "Tipo_iva") + " B" +
                    " ON A.CUENTA=B.CTA_IV_SOP" +
                    " WHERE A.empresa= " + DB.SQLString(lcEmpresa) +
                    " AND LEFT(A.cuenta, " + lnDigito3 + ")=" + DB.SQLString(wcIvaSop) + " " +
                    " AND A.tipo = '0' " +
                    " AND A.PROVEEDOR<>'LIQUIDAR' " +
                    " AND A.TIPO_MOV <> 9 " +
                    " AND A.TIPO_MOV <> 29 " +
                    _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "A", "fecha") +
                    " AND A.ASI NOT IN(" +
                    " SELECT i.asi " +
                    " FROM " + DB.SQLDatabase("Gestion", "Ivasopor") + " i " +
                    ")";
            DB.SQLExec(s, ref lCurContInex);
            if (lCurContInex != null && lCurContInex.Rows.Count > 0)
            {
                foreach (DataRow r in lCurContInex.Rows)
                {
                    dtResultadoRevision.Rows.Add(new object[] { r["numero"], r["fecha"], string.Format("Cuenta de {0} {1}, no anotada en el libro registro de {2} SOPORTADO.", lcIva, r["cuenta"], lcIva) });
                }
            }

            lCurContInex.Clear();
        }

        /// <summary>
        /// Checks 08 and 09 on output VAT join each output VAT line to the Ivareper rows that share
        /// its company and ASI, so a line with two register rows is tested twice. Each row can
        /// produce an account message, an amount message and a currency amount message, depending
        /// on the two flags.
        /// </summary>
        protected void _AsientosVerificarIvaRepercutido(bool cuentaDiferente, bool importeDiferente)
        {
            DataTable lCurContInex = new DataTable();
            string tcBD = DB.SQLDatabase("Gestion", "Asientos");
            string wcIvaRep = Convert.ToString(EW_GLOBAL._GetVariable("wc_IvaRep"));
            wcIvaRep = wcIvaRep.Substring(0, lnDigito3);

            // The alias cuentaiva keeps the line's own account apart from C.CUENTA, the account
            // stored in the register row, which is what the account check looks for.
            string s = "SELECT " +
                     "A.NUMERO,A.FECHA,A.DEBE,A.HABER,A.DEBEDIV,A.HABERDIV," +
                     "C.CUENTA,C.ASI,C.IVA,C.BIMPO,C.IVADIV,C.BIMPODIV,C.PORCEN_IVA, " +
                     " a.cuenta as cuentaiva " +
                     " FROM (( " +
                     tcBD + " A " + " INNER JOIN " + DB.SQLDatabase("Gestion", "Tipo_iva") + " B" +
                     " ON A.CUENTA =B.CTA_IV_REP" +
                     " )" +
                     " INNER JOIN " + DB.SQLDatabase("Gestion", "Ivareper") + " C" +
                     " ON A.EMPRESA=C.EMPRESA AND A.ASI=C.ASI" +
                     ")" +
                     " WHERE A.empresa= " + DB.SQLString(lcEmpresa) +
                     " AND LEFT(A.cuenta, " + lnDigito3 + ")=" + DB.SQLString(wcIvaRep) + " " +
                     " AND A.tipo = '0' " +
                     " AND A.PROVEEDOR<>'LIQUIDAR' " +
                     " AND A.TIPO_MOV <> 29 " +
                     _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "A", "fecha");

            DB.SQLExec(s, ref lCurContInex);

            if (lCurContInex != null && lCurContInex.Rows.Count > 0)
            {
                DataTable lDiCurContInexAsi = new DataTable();
                // The lookup table is loaded once per run and holds every entry line of the
                // company, so each register row costs no extra query.
                DB.SQLExecParams("SELECT NUMERO, FECHA, CUENTA" +
                            " FROM " + tcBD +
                            " WHERE empresa= @empresa", ref lDiCurContInexAsi, new List<DB.QueryParams> { new DB.QueryParams("@empresa", lcEmpresa, SqlDbType.VarChar) });

                string lcCondicion = string.Empty;

                bool lDiferenciaEnImporte;
                bool lDiferenciaEnImporteDivisa;

                foreach (DataRow r in lCurContInex.Rows)
                {
                    lDiferenciaEnImporte = false;
                    lDiferenciaEnImporteDivisa = false;
                    // lcCondicion first holds the register account and is later rebuilt as a
                    // DataTable.Select filter on NUMERO and that account.
                    lcCondicion = r["CUENTA"].ToString();
                    // The register IVA must equal HABER minus DEBE of the line. Example: a line
                    // with HABER 21 and DEBE 0 matches IVA 21, while IVA 20 sets the difference
                    // flag.
                    if (Convert.ToDecimal(r["IVA"]) != Convert.ToDecimal(r["HABER"]) - Convert.ToDecimal(r["DEBE"]))
                    {
                        lDiferenciaEnImporte = true;
                    }

                    // The currency amount is compared only when currency accounting is on and the
                    // entry has a single currency in lDtAsientos.
                    if (llDivisaConta == true)
                    {
                        if (!_AsientoMultidivisa(r))
                        {
                            if (Convert.ToDecimal(r["IVADIV"]) != Convert.ToDecimal(r["HABERDIV"]) - Convert.ToDecimal(r["DEBEDIV"]))
                            {
                                lDiferenciaEnImporteDivisa = true;
                            }
                        }
                    }

                    // The account check passes when any line of the same entry number carries the
                    // register's account, and the lookup table has no date filter. Example:
                    // register account 4300001 for entry 120 passes if entry 120 has any line on
                    // 4300001, even one that is not the VAT line.
                    if (cuentaDiferente == true)
                    {
                        lcCondicion = "NUMERO = " + DB.SQLString(r["NUMERO"]) + " AND CUENTA = " + DB.SQLString(lcCondicion);
                        DataRow[] dr = lDiCurContInexAsi.Select(lcCondicion);
                        if (dr != null && dr.Length == 0)
                        {
                            dtResultadoRevision.Rows.Add(new object[] { r["NUMERO"], r["FECHA"], string.Format("Cuenta del registro de {0} REPERCUTIDO diferente de la del asiento.", lcIva) });
                        }
                    }

                    if (importeDiferente == true && lDiferenciaEnImporte == true)
                    {
                        string lc = "Diferencias en importes: el importe de la cuenta " + Convert.ToString(r["cuentaiva"]) + " es diferente al registro de IVA repercutido";
                        dtResultadoRevision.Rows.Add(new object[] { r["NUMERO"], r["FECHA"], lc });
                    }
                    if (llDivisaConta == true && importeDiferente == true && lDiferenciaEnImporteDivisa == true)
                    {
                        string lc = "Diferencias en importes: el importe en divisa de la cuenta " + Convert.ToString(r["cuentaiva"]) + " es diferente al registro de IVA repercutido";
                        dtResultadoRevision.Rows.Add(new object[] { r["NUMERO"], r["FECHA"], lc });
                    }
                }
                lDiCurContInexAsi.Clear();
                lCurContInex.Clear();
            }
        }

        /// <summary>
        /// This is the input-VAT counterpart: it joins Ivasopor through CTA_IV_SOP and also drops
        /// lines with OPERACION 9. Here the register IVA must equal DEBE minus HABER, so a line
        /// with DEBE 21 and HABER 0 against IVA 21 writes no amount finding.
        /// </summary>
        protected void _AsientosVerificarIvaSoportado(bool cuentaDiferente, bool importeDiferente)
        {
            DataTable lCurContInex = new DataTable();
            string tcBD = DB.SQLDatabase("Gestion", "Asientos");
            string wcIvaSop = Convert.ToString(EW_GLOBAL._GetVariable("wc_IvaSop"));
            wcIvaSop = wcIvaSop.Substring(0, lnDigito3);

            string s = "SELECT " +
                     "A.NUMERO,A.FECHA,A.DEBE,A.HABER,A.DEBEDIV,A.HABERDIV," +
                     "C.CUENTA,C.ASI,C.IVA,C.BIMPO,C.IVADIV,C.BASEDIV,C.PORCEN_IVA, " +
                     " a.cuenta as cuentaiva " +
                     " FROM (( " +
                     tcBD + " A " +
                     " INNER JOIN " + DB.SQLDatabase("Gestion", "Tipo_iva") + " B" +
                     " ON A.CUENTA=B.CTA_IV_SOP)" +
                     " INNER JOIN " + DB.SQLDatabase("Gestion", "Ivasopor") + " C" +
                     " ON A.EMPRESA=C.EMPRESA AND A.ASI=C.ASI" +
                     ")" +
                     " WHERE A.empresa= " + DB.SQLString(lcEmpresa) +
                     " AND LEFT(A.cuenta, " + lnDigito3 + ")=" + DB.SQLString(wcIvaSop) + " " +
                     " AND A.tipo = '0' " +
                     " AND A.OPERACION != 9 " +
                     " AND A.PROVEEDOR<>'LIQUIDAR' " +
                     " AND A.TIPO_MOV <> 29 " +
                     _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "A", "fecha");

            DB.SQLExec(s, ref lCurContInex);

            if (lCurContInex != null && lCurContInex.Rows.Count > 0)
            {
                DataTable lDiCurContInexAsi = new DataTable();
                DB.SQLExecParams("SELECT NUMERO, FECHA, CUENTA" +
                            " FROM " + tcBD +
                            " WHERE empresa= @empresa", ref lDiCurContInexAsi, new List<DB.QueryParams> { new DB.QueryParams("@empresa", lcEmpresa, SqlDbType.VarChar) });

                string lcCondicion = string.Empty;

                bool lDiferenciaEnImporte;
                bool lDiferenciaEnImporteDivisa;
                foreach (DataRow r in lCurContInex.Rows)
                {
                    lDiferenciaEnImporte = false;
                    lDiferenciaEnImporteDivisa = false;

                    lcCondicion = r["CUENTA"].ToString();
                    if (Convert.ToDecimal(r["IVA"]) != Convert.ToDecimal(r["DEBE"]) - Convert.ToDecimal(r["HABER"]))
                    {
                        lDiferenciaEnImporte = true;
                    }
                    if (llDivisaConta == true)
                    {
                        if (Convert.ToDecimal(r["IVADIV"]) != Convert.ToDecimal(r["DEBEDIV"]) - Convert.ToDecimal(r["HABERDIV"]))
                        {
                            lDiferenciaEnImporteDivisa = true;
                        }
                    }
                    if (cuentaDiferente == true)
                    {
                        // As on the output side, the account check searches every company line
                        // with the same entry number for the register's account.
                        lcCondicion = "NUMERO = " + DB.SQLString(r["NUMERO"]) + " AND CUENTA = " + DB.SQLString(lcCondicion);
                        DataRow[] dr = lDiCurContInexAsi.Select(lcCondicion);
                        if (dr != null && dr.Length == 0)
                        {
                            dtResultadoRevision.Rows.Add(new object[] { r["NUMERO"], r["FECHA"], string.Format("Cuenta del registro de {0} SOPORTADO diferente de la del asiento.", lcIva) });
                        }
                    }

                    if (importeDiferente == true && lDiferenciaEnImporte == true)
                    {
                        string lc = "Diferencias en importes: el importe de la cuenta " + Convert.ToString(r["cuentaiva"]) + " es diferente al registro de IVA soportado";
                        dtResultadoRevision.Rows.Add(new object[] { r["NUMERO"], r["FECHA"], lc });
                    }
                    if (llDivisaConta == true && importeDiferente == true && lDiferenciaEnImporteDivisa == true)
                    {
                        string lc = "Diferencias en importes: el importe en divisa de la cuenta " + Convert.ToString(r["cuentaiva"]) + " es diferente al registro de IVA soportado";
                        dtResultadoRevision.Rows.Add(new object[] { r["NUMERO"], r["FECHA"], lc });
                    }
                }

                lDiCurContInexAsi.Clear();
                lCurContInex.Clear();
            }
        }

        /// <summary>
        /// Checks 10 and 11 load lines with tipo '0' and tipo_mov 0 within the date filter. A line
        /// counts as a withholding line when the first lnDigito4 characters of its account equal
        /// those of wc_RetReper or wc_RetSopor. Substring needs every loaded account and both
        /// settings to be at least lnDigito4 characters long.
        /// </summary>
        protected void _AsientosVerificarRetencion(bool retencionNoAnotada, bool importeRetencion)
        {
            DataTable lDiCurContInex = new DataTable();
            string wcRetReper = Convert.ToString(EW_GLOBAL._GetVariable("wc_RetReper"));
            string wcRetSopor = Convert.ToString(EW_GLOBAL._GetVariable("wc_RetSopor"));

            DB.SQLExec("SELECT numero, cuenta, fecha, debe, haber, debediv, haberdiv, factura, asi " +
                        " FROM " + DB.SQLDatabase("Gestion", "Asientos") +
                        " WHERE tipo='0' AND tipo_mov = 0 " +
                        " AND empresa= " + DB.SQLString(lcEmpresa) +
                        _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "", "fecha"), ref lDiCurContInex);
            if (lDiCurContInex != null && lDiCurContInex.Rows.Count > 0)
            {
                string tabla = string.Empty;
                bool lDiferenciaEnRetencion;
                bool lDiferenciaEnImporte;
                bool lDiferenciaEnImporteDivisa;
                foreach (DataRow r in lDiCurContInex.Rows)
                {
                    lDiferenciaEnRetencion = false;
                    lDiferenciaEnImporte = false;
                    lDiferenciaEnImporteDivisa = false;

                    if ((r["cuenta"].ToString().Substring(0, lnDigito4) == wcRetReper.Substring(0, lnDigito4))
                         || (r["cuenta"].ToString().Substring(0, lnDigito4) == wcRetSopor.Substring(0, lnDigito4)))
                    {
                        // The output prefix is tested first, so when both settings share the same
                        // prefix RETREPER is used. Each withholding line then costs one query on
                        // its register table by ASI.
                        if (r["cuenta"].ToString().Substring(0, lnDigito4) == wcRetReper.Substring(0, lnDigito4))
                        {
                            tabla = "RETREPER";
                        }
                        else
                        {
                            tabla = "RETSOPOR";
                        }

                        string select = "SELECT ASI, RETENCIO, RETDIV " +
                                        " FROM " + DB.SQLDatabase("Gestion", tabla) +
                                        " WHERE empresa= " + DB.SQLString(lcEmpresa) +
                                        " AND ASI=" + DB.SQLString(Convert.ToString(r["ASI"])) + " ";

                        DataTable lDiCurContIn = new DataTable();
                        DB.SQLExec(select, ref lDiCurContIn);

                        // Only the first register row for the ASI is compared. For RETREPER,
                        // RETENCIO must equal haber minus debe; for RETSOPOR, it must equal debe
                        // minus haber. Example: an output withholding line with haber 15 and debe
                        // 0 matches RETENCIO 15.
                        if (lDiCurContIn != null && lDiCurContIn.Rows.Count > 0)
                        {
                            if (tabla.CompareTo("RETREPER") == 0)
                            {
                                if (Convert.ToDecimal(lDiCurContIn.Rows[0]["RETENCIO"]) != Convert.ToDecimal(r["haber"]) - Convert.ToDecimal(r["debe"]))
                                {
                                    lDiferenciaEnImporte = true;
                                }
                            }
                            else if (Convert.ToDecimal(lDiCurContIn.Rows[0]["RETENCIO"]) != Convert.ToDecimal(r["debe"]) - Convert.ToDecimal(r["haber"]))
                            {
                                lDiferenciaEnImporte = true;
                            }

                            if (tabla.CompareTo("RETREPER") == 0)
                            {
                                if (llDivisaConta == true && !_AsientoMultidivisa(r) && Convert.ToDecimal(lDiCurContIn.Rows[0]["RETDIV"]) != Convert.ToDecimal(r["haberdiv"]) - Convert.ToDecimal(r["debediv"]))
                                {
                                    lDiferenciaEnImporteDivisa = true;
                                }
                            }
                            else if (llDivisaConta == true && !_AsientoMultidivisa(r) && Convert.ToDecimal(lDiCurContIn.Rows[0]["RETDIV"]) != Convert.ToDecimal(r["debediv"]) - Convert.ToDecimal(r["haberdiv"]))
                            {
                                lDiferenciaEnImporteDivisa = true;
                            }
                        }
                        else
                        {
                            // A missing register row sets the not-annotated flag, which check 10
                            // reports; the amount flags stay false, so check 11 writes nothing for
                            // that line.
                            lDiferenciaEnRetencion = true;
                        }

                        lDiCurContIn.Clear();

                        if (retencionNoAnotada == true && lDiferenciaEnRetencion == true)
                        {
                            dtResultadoRevision.Rows.Add(new object[] { r["NUMERO"], r["FECHA"], string.Format("Cuenta de Retención {0}, no anotada en el libro registro de Retenciones.", r["cuenta"]) });
                        }
                        if (importeRetencion == true && lDiferenciaEnImporte == true)
                        {
                            string lc = "Importe del registro de Retenciones, diferente al del asiento.";
                            dtResultadoRevision.Rows.Add(new object[] { r["NUMERO"], r["FECHA"], lc });
                        }
                        if (llDivisaConta == true && importeRetencion == true && lDiferenciaEnImporteDivisa == true)
                        {
                            string lc = "Importe en divisa del registro de Retenciones, diferente al del asiento.";
                            dtResultadoRevision.Rows.Add(new object[] { r["NUMERO"], r["FECHA"], lc });
                        }
                    }
                }
            }
            lDiCurContInex.Clear();
        }

        /// <summary>
        /// Check 12 ignores the report's date filter. It lists each distinct number and date lying
        /// outside the wd_periodoini to wd_periodoFin range, with both limits written into the SQL
        /// as day/month/year text literals.
        /// </summary>
        protected void _AsientosVerificarFechaPeriodo()
        {
            DataTable lCurContInex = new DataTable();
            DB.SQLExec("SELECT DISTINCT numero,fecha " +
                       " FROM " + DB.SQLDatabase("Gestion", "Asientos") +
                       " WHERE empresa= " + DB.SQLString(lcEmpresa) +
                       string.Format(" AND (fecha<'{0:dd/MM/yyyy}' OR fecha>'{1:dd/MM/yyy}') ",
                       Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")),
                       Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoFin"))), ref lCurContInex);
            if (lCurContInex != null && lCurContInex.Rows.Count > 0)
            {
                foreach (DataRow r in lCurContInex.Rows)
                {
                    dtResultadoRevision.Rows.Add(new object[] { r["NUMERO"], r["FECHA"], "Asiento con fecha fuera del período del ejercicio actual." });
                }
            }

            lCurContInex.Clear();
        }

        /// <summary>
        /// Check 13 on the output side reuses the output-VAT join and adds B.CTA_RE_REP, C.RECARGO
        /// and C.RECDIV. For each row that has a surcharge account and a nonzero surcharge in
        /// either amount, it fetches the lines of that entry number on the surcharge account, one
        /// query per row. The number of lines found picks the comparison.
        /// </summary>
        protected void _AsientosVerificarRecargoRepercutido(bool importeDiferente)
        {
            DataTable ldtAsientos = new DataTable();
            DataTable ldtAsientosRecargo = new DataTable();
            string tcBD = DB.SQLDatabase("Gestion", "Asientos");
            string wcIvaRep = Convert.ToString(EW_GLOBAL._GetVariable("wc_IvaRep"));
            wcIvaRep = wcIvaRep.Substring(0, lnDigito3);

            string s = "SELECT " +
                     "A.NUMERO,A.FECHA,A.DEBE,A.HABER,A.DEBEDIV,A.HABERDIV," +
                     "C.CUENTA,C.ASI,C.IVA,C.BIMPO,C.IVADIV,C.BIMPODIV,C.PORCEN_IVA, " +
                     " a.cuenta as cuentaiva, " +
                     " C.TIPO_IVA, B.CTA_RE_REP, C.RECARGO, C.RECDIV " +
                     " FROM (( " +
                     tcBD + " A " + " INNER JOIN " + DB.SQLDatabase("Gestion", "Tipo_iva") + " B" +
                     " ON A.CUENTA =B.CTA_IV_REP" +
                     " )" +
                     " INNER JOIN " + DB.SQLDatabase("Gestion", "Ivareper") + " C" +
                     " ON A.EMPRESA=C.EMPRESA AND A.ASI=C.ASI" +
                     ")" +
                     " WHERE A.empresa= " + DB.SQLString(lcEmpresa) +
                     " AND LEFT(A.cuenta, " + lnDigito3 + ")=" + DB.SQLString(wcIvaRep) + " " +
                     " AND A.tipo = '0' " +
                     " AND A.PROVEEDOR<>'LIQUIDAR' " +
                     " AND A.TIPO_MOV <> 29 " +
                     _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "A", "fecha");

            DB.SQLExec(s, ref ldtAsientos);

            if (ldtAsientos != null && ldtAsientos.Rows.Count > 0)
            {
                // dtMergeAsi holds one row per entry number with the joined rows' amounts summed;
                // ComprobacionRegistrosVarios uses it as the fallback surcharge total.
                DataTable dtMergeAsi = AgruparAsientosReper(ldtAsientos);

                foreach (DataRow r in ldtAsientos.Rows)
                {
                    if (!string.IsNullOrEmpty(r["CTA_RE_REP"].ToString().Trim()))
                    {
                        if (Convert.ToDecimal(r["RECARGO"]) != 0 || Convert.ToDecimal(r["RECDIV"]) != 0)
                        {
                            string cuenta = r["CTA_RE_REP"].ToString();
                            string numero = r["NUMERO"].ToString();

                            // The fetch keeps the date filter, so a surcharge line dated outside
                            // the report range counts as missing.
                            DB.SQLExec("SELECT NUMERO, FECHA, DEBE, HABER, DEBEDIV, HABERDIV, CUENTA as cuenta_recargo, ASI " +
                                       " FROM " + DB.SQLDatabase("Gestion", "Asientos") + " WHERE empresa= " + DB.SQLString(lcEmpresa) +
                                       " AND numero= " + DB.SQLString(numero) +
                                       " AND cuenta=" + DB.SQLString(cuenta) + " " +
                                       _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "", "fecha"), ref ldtAsientosRecargo);

                            if (ldtAsientosRecargo != null)
                            {
                                if (ldtAsientosRecargo.Rows.Count == 1)
                                {
                                    ComprobacionRegistroUnico(ldtAsientosRecargo, importeDiferente, r, false);
                                }
                                else if (ldtAsientosRecargo.Rows.Count == 0)
                                {
                                    // When no surcharge line is found, both amount messages are
                                    // written whatever importeDiferente says, since true is passed
                                    // for all three flags; the currency message still needs
                                    // wl_divisaconta.
                                    ComprobacionIncidencias(true, true, true, r, false);
                                }
                                else
                                {
                                    ComprobacionRegistrosVarios(ldtAsientosRecargo, importeDiferente, dtMergeAsi, r, false);
                                }
                            }
                        }
                    }
                }

                ldtAsientos.Clear();
            }
        }

        /// <summary>
        /// Compares a single surcharge line with the register row. The expected amount is DEBE
        /// minus HABER for input (lbRegistroSopor true) and HABER minus DEBE for output. Example:
        /// an output line with HABER 5.20 and DEBE 0 against RECARGO 5.20 gives no difference,
        /// while RECARGO 5.00 sets the flag. The currency amount is compared only for
        /// single-currency entries.
        /// </summary>
        protected void ComprobacionRegistroUnico(DataTable ldtAsientosRecargo, bool importeDiferente, DataRow r, bool lbRegistroSopor)
        {
            foreach (DataRow s in ldtAsientosRecargo.Rows)
            {
                bool lDiferenciaEnRecargo = false;
                bool lDiferenciaEnRecargoDiv = false;
                decimal lnRecargo = lbRegistroSopor ? Convert.ToDecimal(s["DEBE"]) - Convert.ToDecimal(s["HABER"]) : Convert.ToDecimal(s["HABER"]) - Convert.ToDecimal(s["DEBE"]);
                decimal lnRecargoDiv = lbRegistroSopor ? Convert.ToDecimal(s["DEBEDIV"]) - Convert.ToDecimal(s["HABERDIV"]) : Convert.ToDecimal(s["HABERDIV"]) - Convert.ToDecimal(s["DEBEDIV"]);

                if (Convert.ToDecimal(r["RECARGO"]) != lnRecargo)
                {
                    lDiferenciaEnRecargo = true;
                }
                if (llDivisaConta == true && !_AsientoMultidivisa(s))
                {
                    if (Convert.ToDecimal(r["RECDIV"]) != lnRecargoDiv)
                    {
                        lDiferenciaEnRecargoDiv = true;
                    }
                }
                ComprobacionIncidencias(importeDiferente, lDiferenciaEnRecargo, lDiferenciaEnRecargoDiv, r, lbRegistroSopor);
            }
            ldtAsientosRecargo.Clear();
        }

        /// <summary>
        /// Handles several surcharge lines for one entry. The register row passes when exactly one
        /// line's signed amount equals its RECARGO. If no line does, the first RECARGO total of the
        /// entry in dtMergeAsi is compared with the summed lines in dt. More than one matching
        /// line, or a fallback that fails, sets the flag; having no fallback total leaves the flag
        /// unset.
        /// </summary>
        protected void ComprobacionRegistrosVarios(DataTable ldtAsientosRecargo, bool importeDiferente, DataTable dtMergeAsi, DataRow r, bool lbRegistroSopor)
        {
            bool lDiferenciaEnRecargo = false;
            bool lDiferenciaEnRecargoDiv = false;
            DataTable dt = AgruparRecargo(ldtAsientosRecargo);

            int lcNumero = Convert.ToInt32(r["numero"].ToString());
            decimal nRecargo = Convert.ToDecimal(r["RECARGO"].ToString());
            decimal nRecargoDiv = Convert.ToDecimal(r["RECDIV"].ToString());

            // This pair of columns sets the sign of the expected amount: input takes DEBE minus
            // HABER, output takes HABER minus DEBE; the currency pair below follows the same rule.
            string lcCampo1 = lbRegistroSopor ? "DEBE" : "HABER";
            string lcCampo2 = lbRegistroSopor ? "HABER" : "DEBE";
            string lcCampoDiv1 = lbRegistroSopor ? "DEBEDIV" : "HABERDIV";
            string lcCampoDiv2 = lbRegistroSopor ? "HABERDIV" : "DEBEDIV";

            List<string> lcCuenta = new List<string>();
            List<string> lcCuentaDiv = new List<string>();
            List<decimal> lnRecargoA = new List<decimal>();
            List<decimal> lnRecargoDiv = new List<decimal>();

            lcCuenta = (from g in ldtAsientosRecargo.AsEnumerable()
                        where (g.Field<decimal>(lcCampo1) - g.Field<decimal>(lcCampo2)) == nRecargo
                        select g.Field<string>("CUENTA_RECARGO")).ToList();

            lcCuentaDiv = (from g in ldtAsientosRecargo.AsEnumerable()
                           where (g.Field<decimal>(lcCampoDiv1) - g.Field<decimal>(lcCampoDiv2)) == nRecargoDiv
                           select g.Field<string>("CUENTA_RECARGO")).ToList();

            // dtMergeAsi has one row per entry number, so this list holds at most one value, the
            // entry's summed RECARGO.
            lnRecargoA = (from g in dtMergeAsi.AsEnumerable()
                          where g.Field<Int32>("NUMERO") == lcNumero
                          select g.Field<decimal>("RECARGO")).Distinct().ToList();

            lnRecargoDiv = (from g in dtMergeAsi.AsEnumerable()
                            where g.Field<Int32>("NUMERO") == lcNumero
                            select g.Field<decimal>("RECDIV")).Distinct().ToList();

            // Example: a register row with RECARGO 2 and lines of 1.50 and 3.50 has no matching
            // line. If dtMergeAsi gives 5 for the entry and the lines also sum to 5, the fallback
            // finds one row and writes nothing. Two lines of 2 each give a count of 2 and set the
            // flag.
            if (lcCuenta.Count != 1)
            {
                if (lcCuenta.Count == 0)
                {
                    if (lnRecargoA.Count > 0)
                    {
                        nRecargo = Convert.ToDecimal(lnRecargoA[0]);

                        lcCuenta.Clear();

                        // dt comes from AgruparRecargo over lines that all share one entry number,
                        // so it has a single row and this count is either 0 or 1.
                        lcCuenta = (from g in dt.AsEnumerable()
                                    where (g.Field<decimal>(lcCampo1) - g.Field<decimal>(lcCampo2)) == nRecargo
                                    select g.Field<string>("CUENTA_RECARGO")).ToList();

                        if (lcCuenta.Count != 1)
                        {
                            lDiferenciaEnRecargo = true;
                        }
                    }
                }
                else
                {
                    lDiferenciaEnRecargo = true;
                }
            }

            // The currency side follows the same exact-match-then-fallback steps on DEBEDIV and
            // HABERDIV, for single-currency entries only.
            if (llDivisaConta == true && !_AsientoMultidivisa(r))
            {
                if (lcCuentaDiv.Count != 1)
                {
                    if (lcCuentaDiv.Count == 0)
                    {
                        if (lnRecargoDiv.Count > 0)
                        {
                            nRecargoDiv = Convert.ToDecimal(lnRecargoDiv[0]);

                            lcCuentaDiv.Clear();

                            lcCuentaDiv = (from g in dt.AsEnumerable()
                                           where (g.Field<decimal>(lcCampoDiv1) - g.Field<decimal>(lcCampoDiv2)) == nRecargoDiv
                                           select g.Field<string>("CUENTA_RECARGO")).ToList();

                            if (lcCuentaDiv.Count != 1)
                            {
                                lDiferenciaEnRecargoDiv = true;
                            }
                        }
                    }
                    else
                    {
                        lDiferenciaEnRecargoDiv = true;
                    }
                }
            }

            ComprobacionIncidencias(importeDiferente, lDiferenciaEnRecargo, lDiferenciaEnRecargoDiv, r, lbRegistroSopor);
        }

        /// <summary>
        /// This is the input counterpart of check 13: it uses Ivasopor, CTA_RE_SOP and
        /// AgruparAsientosSopor. It passes lbRegistroSopor as true, so amounts are read as DEBE
        /// minus HABER and the messages name the input surcharge account.
        /// </summary>
        protected void _AsientosVerificarRecargoSoportado(bool importeDiferente)
        {
            DataTable ldtAsientos = new DataTable();
            DataTable ldtAsientosRecargo = new DataTable();
            string tcBD = DB.SQLDatabase("Gestion", "Asientos");
            string wcIvaSop = Convert.ToString(EW_GLOBAL._GetVariable("wc_IvaSop"));
            wcIvaSop = wcIvaSop.Substring(0, lnDigito3);

            string s = "SELECT " +
                     "A.NUMERO,A.FECHA,A.DEBE,A.HABER,A.DEBEDIV,A.HABERDIV," +
                     "C.CUENTA,C.ASI,C.IVA,C.BIMPO,C.IVADIV,C.BASEDIV,C.PORCEN_IVA, " +
                     " a.cuenta as cuentaiva, " +
                     " C.TIPO_IVA, B.CTA_RE_SOP, C.RECARGO, C.RECDIV " +
                     " FROM (( " +
                     tcBD + " A " +
                     " INNER JOIN " + DB.SQLDatabase("Gestion", "Tipo_iva") + " B" +
                     " ON A.CUENTA=B.CTA_IV_SOP)" +
                     " INNER JOIN " + DB.SQLDatabase("Gestion", "Ivasopor") + " C" +
                     " ON A.EMPRESA=C.EMPRESA AND A.ASI=C.ASI" +
                     ")" +
                     " WHERE A.empresa= " + DB.SQLString(lcEmpresa) +
                     " AND LEFT(A.cuenta, " + lnDigito3 + ")=" + DB.SQLString(wcIvaSop) + " " +
                     " AND A.tipo = '0' " +
                     " AND A.PROVEEDOR<>'LIQUIDAR' " +
                     " AND A.TIPO_MOV <> 29 " +
                     _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "A", "fecha");

            DB.SQLExec(s, ref ldtAsientos);

            if (ldtAsientos != null && ldtAsientos.Rows.Count > 0)
            {
                DataTable dtMergeAsi = AgruparAsientosSopor(ldtAsientos);

                foreach (DataRow r in ldtAsientos.Rows)
                {
                    if (!string.IsNullOrEmpty(r["CTA_RE_SOP"].ToString().Trim()))
                    {
                        if (Convert.ToDecimal(r["RECARGO"]) != 0 || Convert.ToDecimal(r["RECDIV"]) != 0)
                        {
                            string cuenta = r["CTA_RE_SOP"].ToString();
                            string numero = r["NUMERO"].ToString();

                            DB.SQLExec("SELECT NUMERO, FECHA, DEBE, HABER, DEBEDIV, HABERDIV, CUENTA as cuenta_recargo, ASI " +
                                       " FROM " + DB.SQLDatabase("Gestion", "Asientos") + " WHERE empresa= " + DB.SQLString(lcEmpresa) +
                                       " AND numero= " + DB.SQLString(numero) +
                                       " AND cuenta=" + DB.SQLString(cuenta) + " " +
                                       _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "", "fecha"), ref ldtAsientosRecargo);

                            if (ldtAsientosRecargo != null)
                            {
                                if (ldtAsientosRecargo.Rows.Count == 1)
                                {
                                    ComprobacionRegistroUnico(ldtAsientosRecargo, importeDiferente, r, true);
                                }
                                else if (ldtAsientosRecargo.Rows.Count == 0)
                                {
                                    ComprobacionIncidencias(true, true, true, r, true);
                                }
                                else
                                {
                                    ComprobacionRegistrosVarios(ldtAsientosRecargo, importeDiferente, dtMergeAsi, r, true);
                                }
                            }
                        }
                    }
                }

                ldtAsientos.Clear();
            }
        }
        #region Utils

        /// <summary>
        /// _DeterminarQueRevisionesLanzar
        /// </summary>
        protected bool _DeterminarQueRevisionesLanzar()
        {
            bool lbRevisionesLanzables = false;
            object tiporevisionlista = null,
                tiporevisiondesde = null,
                tiporevisionhasta = null,
                tiporevisionunico = null;

            List<string> tiposRevisionSeleccionados = null;

            string nfiltro_desde = string.Empty;
            string nfiltro_hasta = string.Empty;

            #region Hay filtros que llaman un informe con los parametros del informe

            if (_Filtros != null && _Filtros.Count > 0)
            {
                _Filtros.TryGetValue("TipoRevisionLista", out tiporevisionlista);
                if (tiporevisionlista != null)
                {
                    // A comma-separated string is split as it stands, so codes must already be two
                    // digits with no spaces; "1,02" enables check 02 only. A value that is not a
                    // string must be a List<string>, or the cast throws.
                    if (tiporevisionlista is string)
                        tiposRevisionSeleccionados = new List<string>(tiporevisionlista.ToString().Split(new char[] { ',' }));
                    else
                        tiposRevisionSeleccionados = (List<string>)tiporevisionlista;

                    if (tiposRevisionSeleccionados != null && tiposRevisionSeleccionados.Count > 0)
                    {
                        _ActivarMarcas(tiposRevisionSeleccionados);
                        lbRevisionesLanzables = true;
                    }
                }
                else
                {
                    _Filtros.TryGetValue("TipoRevisionDesde", out tiporevisiondesde);
                    if (tiporevisiondesde != null)
                    {
                        nfiltro_desde = Convert.ToString(tiporevisiondesde);
                    }

                    _Filtros.TryGetValue("TipoRevisionHasta", out tiporevisionhasta);
                    if (tiporevisionhasta != null)
                    {
                        nfiltro_hasta = Convert.ToString(tiporevisionhasta);
                    }

                    // A range needs both ends: "3" to "5" becomes "03", "04", "05". With only one
                    // end present, the code falls through to TipoRevisionUnico. Convert.ToInt32
                    // throws on text that is not numeric.
                    if (!string.IsNullOrWhiteSpace(nfiltro_desde) && !string.IsNullOrWhiteSpace(nfiltro_hasta))
                    {
                        int nDesde = Convert.ToInt32(nfiltro_desde);
                        int nHasta = Convert.ToInt32(nfiltro_hasta);

                        tiposRevisionSeleccionados = new List<string>();
                        for (int n = nDesde; n <= nHasta; n++)
                        {
                            tiposRevisionSeleccionados.Add(n.ToString("00"));
                        }

                        _ActivarMarcas(tiposRevisionSeleccionados);
                        lbRevisionesLanzables = true;
                    }
                    else
                    {
                        _Filtros.TryGetValue("TipoRevisionUnico", out tiporevisionunico);
                        if (tiporevisionunico != null)
                        {
                            tiposRevisionSeleccionados = new List<string>();
                            // The {0:00} format pads an integer, so 7 becomes "07". A string value
                            // is not formatted, so "7" stays "7" and matches no check.
                            tiposRevisionSeleccionados.Add(string.Format("{0:00}", tiporevisionunico));

                            _ActivarMarcas(tiposRevisionSeleccionados);
                            lbRevisionesLanzables = true;
                        }
                        else
                        {
                            _ActivarMarcas(true);
                            lbRevisionesLanzables = true;
                        }
                    }
                }
            }

            #endregion
            else // Editan el report
            {
                _ActivarMarcas(true);
                lbRevisionesLanzables = true;
            }

            return lbRevisionesLanzables;
        }

        /// <summary>
        /// Maps the two-digit codes 01 to 13 onto the check flags and ignores unknown codes. It
        /// sets the listed flags to true, except the analytic codes 04 to 06, which take
        /// trabajaConSecundarias and so stay off when wl_secundar is false.
        /// </summary>
        protected void _ActivarMarcas(List<string> tiposRevisionSeleccionados)
        {
            if (tiposRevisionSeleccionados != null && tiposRevisionSeleccionados.Count > 0)
            {
                foreach (string srevision in tiposRevisionSeleccionados)
                {
                    switch (srevision)
                    {
                        case "01":
                            lbAsientosDescuadrados = true;
                            break;
                        case "02":
                            lbAsientosSinCtaContable = true;
                            break;
                        case "03":
                            lbAsientosVerificarCuentas = true;
                            break;
                        case "04":
                            lbImporteInferiorPlanesAnaliticos = trabajaConSecundarias == true ? true : false;
                            break;
                        case "05":
                            lbImporteSuperiorPlanesAnaliticos = trabajaConSecundarias == true ? true : false;
                            break;
                        case "06":
                            lbAsientosVerificarPlanesAnaliticos = trabajaConSecundarias == true ? true : false;
                            break;
                        case "07":
                            lbAsientosSinIVA = true;
                            break;
                        case "08":
                            lbCuentaDeIVADiferenteAsiento = true;
                            break;
                        case "09":
                            lbImporteDeIVADiferente = true;
                            break;
                        case "10":
                            lbRetencionNoAnotada = true;
                            break;
                        case "11":
                            lbAsientosVerificarRetencion = true;
                            break;
                        case "12":
                            lbAsientosVerificarFechaPeriodo = true;
                            break;
                        case "13":
                            lbImporteDeRecargoDiferente = true;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets every flag at once; the three analytic flags take trabajaConSecundarias when
        /// enabling and false when disabling.
        /// </summary>
        protected void _ActivarMarcas(bool valor)
        {
            lbAsientosDescuadrados = valor;
            lbAsientosSinCtaContable = valor;
            lbAsientosVerificarCuentas = valor;
            lbImporteInferiorPlanesAnaliticos = valor == true ? trabajaConSecundarias : valor;
            lbImporteSuperiorPlanesAnaliticos = valor == true ? trabajaConSecundarias : valor;
            lbAsientosVerificarPlanesAnaliticos = valor == true ? trabajaConSecundarias : valor;
            lbAsientosSinIVA = valor;
            lbCuentaDeIVADiferenteAsiento = valor;
            lbImporteDeIVADiferente = valor;
            lbRetencionNoAnotada = valor;
            lbAsientosVerificarRetencion = valor;
            lbAsientosVerificarFechaPeriodo = valor;
            lbImporteDeRecargoDiferente = valor;
        }

        /// <summary>
        /// Returns false only when lDtAsientos holds exactly one distinct currency for the row's
        /// entry number; two currencies, or none because the number is absent, give true. Example:
        /// entry 15 with EUR and USD lines returns true, and its currency comparisons are skipped.
        /// The row needs a "numero" column, and lDtAsientos needs numero as an int column.
        /// </summary>
        protected bool _AsientoMultidivisa(DataRow r)
        {
            bool lAsientoMultidivisa = true;
            int lcNumero = Convert.ToInt32(r["numero"].ToString());
            List<string> liAsientosDivisa = new List<string>();

            liAsientosDivisa = (from g in lDtAsientos.AsEnumerable()
                                where g.Field<Int32>("numero") == lcNumero
                                select g.Field<string>("divisa")).Distinct().ToList();

            if (liAsientosDivisa.Count == 1)
            {
                lAsientoMultidivisa = false;
            }

            return lAsientoMultidivisa;
        }

        /// <summary>
        /// Gives one row per entry number and currency within the report's date filter, with
        /// MAX(fecha) as the latest date of each pair.
        /// </summary>
        protected DataTable _AsientosDivisa()
        {
            DataTable lDtAsientosDivisa = new DataTable();
            DB.SQLExec("SELECT numero, MAX(fecha) as fecha, divisa FROM " + DB.SQLDatabase("Gestion", "Asientos") +
                       " WHERE empresa= " + DB.SQLString(lcEmpresa) +
                       _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "", "fecha") +
                       " GROUP BY numero, divisa", ref lDtAsientosDivisa);

            return lDtAsientosDivisa;
        }

        /// <summary>
        /// Collapses the output surcharge join to one row per entry number: amount columns are
        /// summed and text or rate columns take their maximum. Field&lt;T&gt; casts, so numero must
        /// come back as int, fecha as DateTime and the amounts as decimal.
        /// </summary>
        protected DataTable AgruparAsientosReper(DataTable dt)
        {
            dt = dt.AsEnumerable().GroupBy(item => new { numero = item.Field<int>("numero") })
                .Select(g => new
                {
                    numero = g.Key.numero,
                    fecha = g.Max(y => y.Field<DateTime>("fecha")),
                    debe = g.Sum(y => y.Field<decimal>("debe")),
                    haber = g.Sum(y => y.Field<decimal>("haber")),
                    debediv = g.Sum(y => y.Field<decimal>("debediv")),
                    haberdiv = g.Sum(y => y.Field<decimal>("haberdiv")),
                    cuenta = g.Max(y => y.Field<string>("cuenta")),
                    asi = g.Max(y => y.Field<string>("asi")),
                    iva = g.Sum(y => y.Field<decimal>("iva")),
                    bimpo = g.Sum(y => y.Field<decimal>("bimpo")),
                    ivadiv = g.Sum(y => y.Field<decimal>("ivadiv")),
                    bimpodiv = g.Sum(y => y.Field<decimal>("bimpodiv")),
                    porcen_iva = g.Max(y => y.Field<decimal>("porcen_iva")),
                    cuentaiva = g.Max(y => y.Field<string>("cuentaiva")),
                    tipo_iva = g.Max(y => y.Field<string>("tipo_iva")),
                    cta_re_rep = g.Max(y => y.Field<string>("cta_re_rep")),
                    recargo = g.Sum(y => y.Field<decimal>("recargo")),
                    recdiv = g.Sum(y => y.Field<decimal>("recdiv"))
                }).__CopyToDataTable();

            return dt;
        }

        /// <summary>
        /// Sums one fetch of surcharge lines per entry number. Since every fetched line shares the
        /// same number, the result has a single row whose amounts are the line totals.
        /// </summary>
        protected DataTable AgruparRecargo(DataTable dt)
        {
            dt = dt.AsEnumerable().GroupBy(item => new { numero = item.Field<int>("numero") })
                .Select(g => new
                {
                    numero = g.Key.numero,
                    fecha = g.Max(y => y.Field<DateTime>("fecha")),
                    debe = g.Sum(y => y.Field<decimal>("debe")),
                    haber = g.Sum(y => y.Field<decimal>("haber")),
                    debediv = g.Sum(y => y.Field<decimal>("debediv")),
                    haberdiv = g.Sum(y => y.Field<decimal>("haberdiv")),
                    cuenta_recargo = g.Max(y => y.Field<string>("cuenta_recargo")),
                    asi = g.Max(y => y.Field<string>("asi"))
                }).__CopyToDataTable();
            return dt;
        }

        /// <summary>
        /// This is the input counterpart of AgruparAsientosReper; it reads BASEDIV and CTA_RE_SOP
        /// to match the columns of the input query.
        /// </summary>
        protected DataTable AgruparAsientosSopor(DataTable dt)
        {
            dt = dt.AsEnumerable().GroupBy(item => new { numero = item.Field<int>("numero") })
                .Select(g => new
                {
                    numero = g.Key.numero,
                    fecha = g.Max(y => y.Field<DateTime>("fecha")),
                    debe = g.Sum(y => y.Field<decimal>("debe")),
                    haber = g.Sum(y => y.Field<decimal>("haber")),
                    debediv = g.Sum(y => y.Field<decimal>("debediv")),
                    haberdiv = g.Sum(y => y.Field<decimal>("haberdiv")),
                    cuenta = g.Max(y => y.Field<string>("cuenta")),
                    asi = g.Max(y => y.Field<string>("asi")),
                    iva = g.Sum(y => y.Field<decimal>("iva")),
                    bimpo = g.Sum(y => y.Field<decimal>("bimpo")),
                    ivadiv = g.Sum(y => y.Field<decimal>("ivadiv")),
                    basediv = g.Sum(y => y.Field<decimal>("basediv")),
                    porcen_iva = g.Max(y => y.Field<decimal>("porcen_iva")),
                    cuentaiva = g.Max(y => y.Field<string>("cuentaiva")),
                    tipo_iva = g.Max(y => y.Field<string>("tipo_iva")),
                    cta_re_sop = g.Max(y => y.Field<string>("cta_re_sop")),
                    recargo = g.Sum(y => y.Field<decimal>("recargo")),
                    recdiv = g.Sum(y => y.Field<decimal>("recdiv"))
                }).__CopyToDataTable();

            return dt;
        }

        /// <summary>
        /// Writes up to two findings for one register row. The amount message needs
        /// importeDiferente and the amount flag, and the currency message also needs
        /// wl_divisaconta. The account named is CTA_RE_SOP for input and CTA_RE_REP for output, so
        /// the row must come from the matching query.
        /// </summary>
        protected void ComprobacionIncidencias(bool importeDiferente, bool lbDiferImpRecargo, bool lbDiferImpRecargoDiv, DataRow r, bool lbRegistroSopor)
        {
            string lcCuenta = lbRegistroSopor ? Convert.ToString(r["CTA_RE_SOP"]) : Convert.ToString(r["CTA_RE_REP"]);
            string lcTipoRecargo = lbRegistroSopor ? "soportado" : "repercutido";

            if (importeDiferente == true && lbDiferImpRecargo == true)
            {
                string lc = "Diferencias en importes: el importe de la cuenta " + lcCuenta + " es diferente al registro de recargo " + lcTipoRecargo.ToString();
                dtResultadoRevision.Rows.Add(new object[] { r["NUMERO"], r["FECHA"], lc });
            }

            if (llDivisaConta == true && importeDiferente == true && lbDiferImpRecargoDiv == true)
            {
                string lc = "Diferencias en importes: el importe en divisa de la cuenta " + lcCuenta + " es diferente al registro de recargo " + lcTipoRecargo.ToString();
                dtResultadoRevision.Rows.Add(new object[] { r["NUMERO"], r["FECHA"], lc });
            }
        }
        #endregion

        #region Variables
        /// <summary>
        /// There is one flag per check code from 01 to 13; _ActivarMarcas sets them and _DataTable
        /// reads them to decide which checks run.
        /// </summary>
        protected bool lbAsientosDescuadrados = false,
                       lbAsientosSinCtaContable = false,
                       lbAsientosVerificarCuentas = false,
                       lbImporteInferiorPlanesAnaliticos = false,
                       lbImporteSuperiorPlanesAnaliticos = false,
                       lbAsientosVerificarPlanesAnaliticos = false,
                       lbAsientosSinIVA = false,
                       lbCuentaDeIVADiferenteAsiento = false,
                       lbImporteDeIVADiferente = false,
                       lbRetencionNoAnotada = false,
                       lbAsientosVerificarRetencion = false,
                       lbAsientosVerificarFechaPeriodo = false,
                       lbImporteDeRecargoDiferente = false;

        /// <summary>
        /// dtResultadoRevision collects every check's findings and is what _DataTable returns;
        /// lDtAsientos is the per-entry currency table that _AsientoMultidivisa reads.
        /// </summary>
        protected DataTable dtResultadoRevision, lDtAsientos;
        /// <summary>
        /// These fields are initialised from global variables when the object is created, so later
        /// changes to those globals are not seen by an existing instance. llDivisaConta enables
        /// every currency comparison, and trabajaConSecundarias permits checks 04 to 06.
        /// </summary>
        protected bool llDivisaConta = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaconta")),
                       trabajaConSecundarias = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));

        /// <summary>
        /// lcEmpresa restricts every query to one company, lcMoneda is the currency left out of the
        /// currency balance check, and lcIva is the tax name written into the VAT messages.
        /// </summary>
        protected string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")),
                                            lcMoneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")),
                                            lcIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));

        /// <summary>
        /// lnDigito3 sets the prefix length for the VAT accounts and the length of the space-filled
        /// blank account, and lnDigito4 sets the prefix length for the withholding accounts.
        /// </summary>
        protected int lnDigito3 = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito3")), lnDigito4 = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito4"));

        /// <summary>
        /// When wl_todacuen is true, plan totals of zero are skipped and check 06 does not run.
        /// </summary>
        protected bool _lTodacuen = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_todacuen"));
        protected DateTime dtFechaDesde = DateTime.MinValue, dtFechaHasta = DateTime.MaxValue;
        #endregion
    }
}
