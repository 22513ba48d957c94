/*
 * Builds the figures of an annual statement from its ANUALES layout rows. CargarDatosAnuales loads
 * the layout, fills each line's values from account rows and formulas, and then indents each
 * description by its depth in the pare/clau tree. Formula rows hold left-to-right expressions over
 * other row keys and bracketed account prefixes. They are resolved in repeated passes, either once
 * for actual and anterior or, when a column layout is set, once per data column; column formulas
 * then combine each row's COLn values. The methods share DataTables: _dtAnuales holds the layout,
 * _dtDades the shown lines, _dtColumnas the column definitions, _dtFormulas the working copy
 * during resolution and _dtCuentas the account balances summed for prefixes. The class also builds
 * report filter labels and the FROM source of journal entries for the GESTION or GESTION-1
 * database, optionally narrowed by analytic filters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using brinoria.db;
using brinoria.listados.Clases;

namespace brinoria.contabilidad
{

    public partial class BalanceBaseAnuales : Listados
    {

        /// <summary>
        /// Reset to zero by CargarDatosAnuales right before NuevoHijo runs on a freshly loaded
        /// layout.
        /// </summary>
        internal Int32 _nIndice;
        internal Boolean _lAnterior;
        /// <summary>
        /// When this is true and nCuentasNiveles is 0, IndentDescription pushes repeated rows of
        /// type D two levels deeper instead of one. ResolverFormulas declares a local of the same
        /// name, so it never changes this field.
        /// </summary>
        internal Boolean lDesglosar;
        internal Int32 nCuentasNiveles;
        /// <summary>
        /// The value 1 labels the report filter Tipo as Oficial. Any other value gives Borrador.
        /// </summary>
        internal Int32 nBorradorOficial;
        internal String cFiltroBalance;
        internal Boolean imprimirVertical;

        virtual protected Boolean _MostrarEjercioAnterior { get; set; }
        virtual protected Boolean _IncluirCuentasNivelesSaldo0 { get; set; }
        virtual protected Boolean _IncluirSecundarias { get; set; }
        virtual protected Boolean _Asientodeapertura { get; set; }
        virtual protected Boolean _Asientodecierre { get; set; }

        /// <summary>
        /// Runs the whole calculation chain for statement tcCodigo of type tcTipo. The order is
        /// load, optional column definitions, vertical formulas, horizontal column formulas, then
        /// indentation. Each step reads what the previous one wrote into _dtDades.
        /// </summary>
        internal void CargarDatosAnuales(string tcTipo, string tcCodigo)
        {
            string cQuery = "";
            
            // Reads the layout rows of one statement (fitxer plus pb) in posicion order, which is
            // the order every later pass walks. The two extra bit columns start as false for every
            // row.
            cQuery = cQuery + "SELECT *, cast(0 as bit) as coloractual, cast(0 as bit) as coloranterior " +
                              " FROM " + DB.SQLDatabase("GESTION", "ANUALES") + "  WHERE fitxer = " + DB.SQLString(tcCodigo) + " AND pb = " + DB.SQLString(tcTipo) + "  ORDER BY posicion";

            DB.SQLExec(cQuery, ref _dtAnuales);

            // With no layout rows nothing else runs, so _dtDades, _dtColumnas and _dtFormulas keep
            // whatever they held before.
            if (_dtAnuales.Rows.Count > 0)
            {
                // A non-blank _PbColumna switches to multi-column mode: the ANUALES rows of that
                // pb become the column definitions in _dtColumnas.
                if (!String.IsNullOrWhiteSpace(_PbColumna))
                {
                    CargarColumnasListado(_PbColumna, tcCodigo);
                }

                this.ReestablecerDades();

                _nIndice = 0;
                NuevoHijo();

                // Formulas are resolved only after NuevoHijo, because both resolvers read ACTUAL,
                // ANTERIOR or the COLn values already in _dtDades. The column resolver fills one
                // COLn column per non-formula column definition.
                if (!String.IsNullOrWhiteSpace(_PbColumna))
                {
                    this.ResolverFormulasConColumnas();
                }
                else
                {
                    this.ResolverFormulas();
                }

                // Horizontal formulas run after the vertical pass so they combine COLn values that
                // have already been computed for each row.
                if (!String.IsNullOrWhiteSpace(_PbColumna))
                { 
                    this.ResolverFormulasColumnasHorizontal(); 
                }

                // Indentation is prefixed to definicio as spaces, so it runs once, last. Running
                // it again would add a second indent.
                this.IndentDescription();
            }

        }

        /// <summary>
        /// Pairs each _dtDades column whose name contains COL (case-sensitive match) with the
        /// DEFINICIO of the _dtColumnas row at the same ordinal, so COL columns must appear in the
        /// same order as the definitions. Example: with COL1, COL2 and COL3 against two definition
        /// rows, COL1 and COL2 are mapped and COL3 gets no entry because the counter has passed the
        /// row count.
        /// </summary>
        internal void TransformarNombresColumnas()
        {
            // The dictionary is rebuilt from scratch on each call, so mappings from an earlier
            // layout do not linger.
            _ListDescripcionColumnas = null;
            _ListDescripcionColumnas = new Dictionary<string, string>();
            int cont = 0;
            foreach (DataColumn columna in _dtDades.Columns)
            {
                if (columna.ColumnName.Contains("COL"))
                {
                    if (cont < _dtColumnas.Rows.Count)
                    {
                        _ListDescripcionColumnas.Add(columna.ColumnName, Convert.ToString(_dtColumnas.Rows[cont]["DEFINICIO"]));
                    }
                    // The counter moves for every COL column, even past the last definition, so
                    // the ordinal pairing stays aligned.
                    cont++;
                }
            }
        }

        /// <summary>
        /// Empties _dtDades when every row has zero in both actual and anterior, so an all-zero
        /// statement yields no rows at all. A single nonzero figure anywhere keeps every row, zero
        /// rows included. Field&lt;decimal&gt; requires both columns to hold non-null decimals. On
        /// an empty table the flag stays true and clearing does nothing.
        /// </summary>
        internal virtual void RevisarImportesBalanceOficial()
        {
            Boolean IsEmpty = true;
            foreach (DataRow dr in _dtDades.Rows)
            {
                if (dr.Field<decimal>("actual") != 0 || dr.Field<decimal>("anterior") != 0)
                {
                    IsEmpty = false;
                }
            }

            if (IsEmpty)
            {
                this._dtDades.Rows.Clear();
            }

        }

        /// <summary>
        /// Works out a depth for each row from its pare and clau in table order, then prefixes five
        /// spaces per level to definicio. A row whose pare was already seen sits one level below
        /// that parent. A row whose pare was not yet seen is treated as a root, so parents must
        /// precede their children. Both keys must be non-null, because Dictionary rejects null
        /// keys.
        /// </summary>
        internal void IndentDescription()
        {
            // Maps each clau already seen to its depth. Only the first occurrence of a clau stores
            // a depth; later repeats reuse it.
            Dictionary<string, int> lstNoms = new Dictionary<string, int>();

            Int32 Incrementador = 0;
            foreach (DataRow dr in _dtDades.Rows)
            {
                if (!lstNoms.ContainsKey(dr.Field<string>("pare")))
                {
                    // First occurrence of a root key: it is stored at depth 0 and shown without
                    // indent.
                    if (!lstNoms.ContainsKey(dr.Field<string>("clau")))
                    {
                        lstNoms.Add(dr.Field<string>("clau"), 0);
                        Incrementador = 0;
                    }
                    else if (lDesglosar && nCuentasNiveles == 0 && dr.Field<string>("FC") == "D")
                    {
                        Incrementador = 2;
                    }
                    else
                    {
                        Incrementador = 1;
                    }
                }
                else
                {
                    if (!lstNoms.ContainsKey(dr.Field<string>("clau")))
                    {
                        // Example: A is a root at 0, B with pare A gets 1 (5 spaces), and C with
                        // pare B gets 2 (10 spaces).
                        lstNoms.Add(dr.Field<string>("clau"), lstNoms[dr.Field<string>("pare")] + 1);
                        Incrementador = lstNoms[dr.Field<string>("clau")];
                    }
                    else if (lDesglosar && nCuentasNiveles == 0 && dr.Field<string>("FC") == "D")
                    {
                        Incrementador = lstNoms[dr.Field<string>("clau")] + 2;
                    }
                    else
                    {
                        Incrementador = lstNoms[dr.Field<string>("clau")] + 1;
                    }

                }
                // The prefix is added to the stored text, so calling this method twice doubles the
                // indent.
                dr["definicio"] = new string(' ', Incrementador * 5) + dr.Field<string>("definicio");
            }

        }

        /// <summary>
        /// Adds two labels to _FiltrosReport: the draft or official type, and the statement code
        /// with its name. The table the name is looked up in depends on tcTipo.
        /// </summary>
        internal void AddReportFilter(string tcTipo, string tcCodigo)
        {
            string lcValor = string.Empty;

            if (nBorradorOficial == 1)
            {
                this._FiltrosReport.Add("Tipo", "Oficial");
            }
            else
            {
                this._FiltrosReport.Add("Tipo", "Borrador");
            }

            // B reads the name from CTAANUAL and P from PERANUAL. N, T and F share ECPN, with a
            // TIPO condition placed before CODIGO in the field argument so the lookup is tied to
            // that type. Any other type leaves the name empty, so the label becomes the code
            // followed by " - ".
            switch (tcTipo)
            {
                case "B":
                    lcValor = Convert.ToString(DB.SQLValor("CTAANUAL", "CODIGO", tcCodigo, "NOMBRE"));
                    break;
                case "P":
                    lcValor = Convert.ToString(DB.SQLValor("PERANUAL", "CODIGO", tcCodigo, "NOMBRE"));
                    break;
                case "N":
                    lcValor = Convert.ToString(DB.SQLValor("ECPN", "TIPO = 'N' AND CODIGO", tcCodigo, "NOMBRE"));
                    break;
                case "T":
                    lcValor = Convert.ToString(DB.SQLValor("ECPN", "TIPO = 'T' AND CODIGO", tcCodigo, "NOMBRE"));
                    break;
                case "F":
                    lcValor = Convert.ToString(DB.SQLValor("ECPN", "TIPO = 'F' AND CODIGO", tcCodigo, "NOMBRE"));
                    break;
                default:
                    lcValor = string.Empty;
                    break;

            }

            this._FiltrosReport.Add("Balance", tcCodigo + " - " + lcValor);
        }

        /// <summary>
        /// Loads the column definitions of the multi-column layout: the ANUALES rows of pb tcPB
        /// within the same fitxer, in posicion order. That row order fixes the numbering COL1,
        /// COL2, ... used by TransformarNombresColumnas and both column resolvers. VALORACT and
        /// VALORANT are filled with 0.0 by the query itself.
        /// </summary>
        internal void CargarColumnasListado(String tcPB, String tcCodigo)
        {
            string lcQuery;
            lcQuery = "SELECT CLAU, DEFINICIO, DESCRIPCION, 0.0 AS VALORACT, 0.0 AS VALORANT, FC, ACTUAL, ANTERIOR, CONDICION, AP, GF, NOTAS FROM "+ DB.SQLDatabase("GESTION", "ANUALES") +" WHERE PB = "+DB.SQLString(tcPB)+" AND FITXER = " + DB.SQLString(tcCodigo) + " ORDER BY POSICION";

            DB.SQLExec(lcQuery, ref _dtColumnas);
        }

        internal String ObtenerOrigenDatosAsientosEjercicioActual()
        {
            return ObtenerOrigenDatosAsientosDe("GESTION");
        }

        /// <summary>
        /// Same as the current-year variant, but built against the GESTION-1 database name.
        /// </summary>
        internal String ObtenerOrigenDatosAsientosEjercicioAnterior()
        {
            return ObtenerOrigenDatosAsientosDe("GESTION-1");
        }

        /// <summary>
        /// Returns SQL text to place where a table is expected. With no analytic filter it is just
        /// the Asientos table of the given database. Otherwise it is a parenthesised aggregate that
        /// keeps only entries with matching OTRASIEN lines. cfiltroSecundarias is cleared and
        /// rebuilt on every call, so after calling this for both databases it holds the fragments
        /// of the last call.
        /// </summary>
        internal String ObtenerOrigenDatosAsientosDe(String nombreGestion = "GESTION")
        {
            String lcOrigenAsientos = String.Empty;
            cfiltroSecundarias = String.Empty;

            // The fragments narrow the OTRASIEN lines by plan, by first and second analytic level,
            // and by analytic code on either level. Each is built with the And operator. An empty
            // concatenation means none of them contributed a condition.
            cfiltroSecundarias += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.PlanAnalitico, "OTRASIEN", "PLANCONT", _Operador_Condicional.And, false);
            cfiltroSecundarias += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.AnaliticaNivel1, "OTRASIEN", "SECUNDAR", _Operador_Condicional.And, false);
            cfiltroSecundarias += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.AnaliticaNivel2, "OTRASIEN", "SECNIVEL2", _Operador_Condicional.And, false);
            cfiltroSecundarias += this.AjustarFiltroCodigoAnaliticoInicial(this._Filtro_String(this._Filtros, _Tipo_Filtro_String.CodigoAnalitico, "OTRASIEN", "SECUNDAR", _Operador_Condicional.And, false), true, "OTRASIEN");
            cfiltroSecundarias += this.AjustarFiltroCodigoAnaliticoInicial(this._Filtro_String(this._Filtros, _Tipo_Filtro_String.CodigoAnalitico, "OTRASIEN", "SECNIVEL2", _Operador_Condicional.And, false), false, "OTRASIEN");

            if (!string.IsNullOrWhiteSpace(cfiltroSecundarias))
            {
                // The subquery yields one row per EMPRESA, CUENTA and ASI, with DEBE and HABER
                // summed over the matching OTRASIEN lines and TIPO and FECHA taken as MAX within
                // the group. WHERE 1=1 lets every appended fragment start with AND.
                lcOrigenAsientos = "(SELECT Asientos.EMPRESA, Asientos.CUENTA, Asientos.ASI, " +
                         " MAX(asientos.TIPO) as TIPO, MAX(asientos.FECHA) as FECHA, " +
                         " SUM(otrasien.DEBE) AS debe, SUM(otrasien.HABER) AS haber " +
                         " FROM " + DB.SQLDatabase(nombreGestion, "Asientos") + " Asientos " +
                         " INNER JOIN " + DB.SQLDatabase(nombreGestion, "otrasien") + " on Asientos.ASI = otrasien.ASI " +
                         " WHERE 1=1 " +
                         cfiltroSecundarias +
                         " GROUP BY Asientos.EMPRESA, ASIENTOS.CUENTA, Asientos.ASI " +
                         ") ";
            }
            else
            {
                // The padding spaces let the caller concatenate the name directly between SQL
                // keywords.
                lcOrigenAsientos = " " + DB.SQLDatabase(nombreGestion, "Asientos") + " ";
            }

            return lcOrigenAsientos;
        }
        /// <summary>
        /// Computes the formula rows of the single-column layout for both actual and anterior. Rows
        /// of FC C take their figures from _dtDades. Formula rows (FC F) are evaluated in repeated
        /// passes until their references are resolved, and every other unresolved row type is
        /// zeroed. Results are then copied back into _dtDades by clau.
        /// </summary>
        private void ResolverFormulas()
        {
            int lnLong = 0;
            int lnParentesisIni = 0;
            int lnPosicion = 0;
            int lnParentesis2 = 0, lnParentesis3 = 0;
            // This lDesglosar is a local that hides the class field. It records whether any row
            // referenced by the current formula is broken down.
            Boolean lNoRepetir = false, lSalir = false, lOperacionIncompleta, lDesglosar = false;
            decimal lnValor = 0, lnValor1 = 0, lnValor2 = 0;
            string lcPaso = string.Empty, lcFormula = string.Empty, lcCuenta = string.Empty;


           // Every row starts with zero figures and fet false. Fet marks a row whose figures are
           // final and may be referenced by other formulas.
           this._dtFormulas = _dtAnuales.AsEnumerable().Select(a => new
            {
                CLAU = a.Field<string>("CLAU"),
                DESCRIPCION = a.Field<string>("DESCRIPCION"),
                FC = a.Field<string>("FC"),
                CONDICION = a.Field<int>("CONDICION"),
                actual = 0.00m,
                anterior = 0.00m,
                fet = false,
                desglose = false

            })
           .__CopyToDataTable();

            // primero volcamos las cuentas para los conceptos de tipo cuenta
            foreach (DataRow dr in _dtFormulas.Rows)
            {
                // Line breaks are removed so a formula typed over several lines parses as one
                // expression.
                dr["DESCRIPCION"] = dr["DESCRIPCION"].ToString().Replace("\r\n", "").Replace("\n", "").Replace("\r","");

                if (!Convert.ToBoolean(dr["FET"]) && Convert.ToString(dr["FC"]) == "C")
                {
                    // An account row without a matching _dtDades row stays unresolved and is
                    // skipped by the passes below. Any formula that refers to it keeps waiting
                    // until the pass cap ends the loop, and is never written.
                    DataRow[] drD = _dtDades.Select("clau = '" + dr["CLAU"] + "'");

                    if (drD.Length > 0)
                    {
                        dr["ACTUAL"] = drD[0]["ACTUAL"];
                        dr["ANTERIOR"] = drD[0]["ANTERIOR"];
                        dr["FET"] = true;
                        dr["DESGLOSE"] = drD[0]["DESGLOSE"];
                    }
                }
            }

            lnPosicion = 0;
            lSalir = false;
            while (!lSalir)
            {
                // Each pass resolves whichever formulas now have all their references done. Any
                // formula that meets an unresolved reference sets lSalir back to false, which
                // forces another pass.
                lSalir = true;
                foreach (DataRow drF in _dtFormulas.Rows)
                {
                    if (!Convert.ToBoolean(drF["FET"]) && Convert.ToString(drF["FC"]) != "C" )
                    {
                        if (Convert.ToString(drF["FC"]) == "F")
                        {
                            lOperacionIncompleta = false;
                            lDesglosar = false;
                            if (!string.IsNullOrWhiteSpace(Convert.ToString(drF["DESCRIPCION"])))
                            {
                                // The formula is read strictly left to right with no operator
                                // precedence. For example, A+B*C with A 10, B 2 and C 3 gives
                                // (0+10+2)*3 = 36, not 16.
                                lcFormula = Convert.ToString(drF["DESCRIPCION"]).Trim();
                                lnValor = 0;
                                lnValor1 = 0;

                                lNoRepetir = false;
                                while (!lNoRepetir)
                                {

                                    // A leading operator applies to the next term. A term without
                                    // one is added.
                                    lcPaso = lcFormula.Substring(0, 1);

                                    if (lcPaso != "+" && lcPaso != "-" & lcPaso != "*" & lcPaso != "/")
                                    {
                                        lcPaso = "+";
                                    }
                                    else
                                    {
                                        lcFormula = lcFormula.Substring(1);
                                    }
                                    // Positions are 1-based, with 0 meaning not found. The two
                                    // Min/Max merges pick the earliest of -, * and / while
                                    // ignoring zeros, and the next block compares that result with
                                    // +. Example: for B*C, + gives 0 and * gives 2, so the term is
                                    // B and *C remains.
                                    lnParentesisIni = lcFormula.IndexOf("+") + 1;
                                    lnParentesis2 = lcFormula.IndexOf("-") + 1;
                                    lnParentesis3 = lcFormula.IndexOf("*") + 1;
                                    lnParentesis2 = (lnParentesis2 > 0 && lnParentesis3 > 0 ? Math.Min(lnParentesis2, lnParentesis3) : Math.Max(lnParentesis2, lnParentesis3));
                                    lnParentesis3 = lcFormula.IndexOf("/") + 1;
                                    lnParentesis2 = (lnParentesis2 > 0 && lnParentesis3 > 0 ? Math.Min(lnParentesis2, lnParentesis3) : Math.Max(lnParentesis2, lnParentesis3));

                                    if (((lnParentesisIni > lnParentesis2) && lnParentesis2 != 0) || (lnParentesisIni == 0 && lnParentesis2 > 0))
                                    {
                                        lnParentesisIni = lnParentesis2;
                                    }
                                    // The remainder keeps its operator for the next round. With no
                                    // operator left this is the last term, and the loop ends after
                                    // it.
                                    if (lnParentesisIni != 0)
                                    {
                                        lcCuenta = lcFormula.Substring(0, lnParentesisIni - 1);
                                        lcFormula = lcFormula.Substring(lnParentesisIni - 1);
                                    }
                                    else
                                    {
                                        lcCuenta = lcFormula;
                                        lNoRepetir = true;

                                    }

                                    DataRow[] drFO = _dtFormulas.Select("clau = '" + lcCuenta + "'");

                                    if (drFO.Length == 0)
                                    {
                                        // A bracketed term such as [570] is an account prefix. The
                                        // saldo of each _dtCuentas row whose cuenta starts with
                                        // 570 is summed, and that one total is applied to both
                                        // actual and anterior.
                                        if (lcCuenta.Substring(0, 1) == "[")
                                        {
                                            lcCuenta = lcCuenta.Substring(1, lcCuenta.Length - 2);
                                            lnLong = lcCuenta.Length;

                                            lnValor2 = Convert.ToDecimal(_dtCuentas.AsEnumerable()
                                                  .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta)
                                                  .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                                  .Select(g => new { cuenta = g.Key.cuenta, total = g.Sum(x => x.Field<decimal>("saldo")) })
                                                  .OrderBy(c => c.cuenta).Select(c => c.total).FirstOrDefault());
                                        }

                                        switch (lcPaso)
                                        {
                                            case "+":
                                                lnValor += lnValor2;
                                                lnValor1 += lnValor2;
                                                break;
                                            case "-":
                                                lnValor -= lnValor2;
                                                lnValor1 -= lnValor2;
                                                break;
                                            case "*":
                                                lnValor *= lnValor2;
                                                lnValor1 *= lnValor2;
                                                break;
                                            case "/":
                                                // Division by a zero divisor is skipped, leaving the
                                                // running value unchanged. Each figure is checked
                                                // separately in the same way below.
                                                if (lnValor2 != 0)
                                                {
                                                    lnValor /= lnValor2;
                                                    lnValor1 /= lnValor2;
                                                }
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        // A formula is marked as broken down if any row it
                                        // references is broken down.
                                        lDesglosar = lDesglosar || Convert.ToBoolean(drFO[0]["DESGLOSE"]);

                                        if (Convert.ToBoolean(drFO[0]["FET"]))
                                        {
                                            switch (lcPaso)
                                            {
                                                case "+":
                                                    lnValor += Convert.ToDecimal(drFO[0]["actual"]);
                                                    lnValor1 += Convert.ToDecimal(drFO[0]["anterior"]);
                                                    break;
                                                case "-":
                                                    lnValor -= Convert.ToDecimal(drFO[0]["actual"]);
                                                    lnValor1 -= Convert.ToDecimal(drFO[0]["anterior"]);
                                                    break;
                                                case "*":
                                                    lnValor *= Convert.ToDecimal(drFO[0]["actual"]);
                                                    lnValor1 *= Convert.ToDecimal(drFO[0]["anterior"]);
                                                    break;
                                                case "/":
                                                    if (Convert.ToDecimal(drFO[0]["actual"]) != 0) lnValor /= Convert.ToDecimal(drFO[0]["actual"]);
                                                    if (Convert.ToDecimal(drFO[0]["anterior"]) != 0) lnValor1 /= Convert.ToDecimal(drFO[0]["anterior"]);
                                                    break;

                                            }
                                        }
                                        else
                                        {
                                            // A reference that is not yet resolved aborts this
                                            // formula for the current pass. The formula is retried
                                            // from its start on the next pass.
                                            lNoRepetir = true;
                                            lSalir = false;
                                            lOperacionIncompleta = true;
                                        }
                                    }

                                }
                            }
                            else
                            {
                                lnValor = 0;
                                lnValor1 = 0;
                            }
                            // CONDICION 1 stores the result, 2 keeps it only when negative and 3
                            // only when positive, each figure on its own: -50 under 3 is stored as
                            // 0. Any other value stores nothing but still marks the row done, with
                            // its zeros.
                            if (!lOperacionIncompleta)
                            {
                                switch (Convert.ToInt32(drF["CONDICION"]))
                                {
                                    case 1:
                                        drF["actual"] = lnValor;
                                        drF["anterior"] = lnValor1;
                                        break;
                                    case 2:
                                        drF["actual"] = (lnValor < 0 ? lnValor : 0);
                                        drF["anterior"] = (lnValor1 < 0 ? lnValor1 : 0);
                                        break;
                                    case 3:
                                        drF["actual"] = (lnValor > 0 ? lnValor : 0);
                                        drF["anterior"] = (lnValor1 > 0 ? lnValor1 : 0);
                                        break;
                                }
                                drF["fet"] = true;
                                drF["desglose"]=lDesglosar;
                            }
                        }
                        else
                        {
                            // Unresolved rows that are neither accounts nor formulas resolve to
                            // zero with no breakdown.
                            drF["actual"] = 0;
                            drF["anterior"] = 0;
                            drF["fet"] = true;
                            drF["desglose"] = false;
                        }
                    }
                }
                lnPosicion += 1;
                // The cap of 401 passes ends the loop when references form a cycle or never
                // resolve. Such formulas stay unwritten.
                if (lnPosicion > 400)
                {
                    lSalir = true;
                }
            }

            // ahora volcamos en pantalla todos los datos
            foreach (DataRow dr in _dtDades.Rows)
            {
                // Only resolved non-account rows are copied back, so account rows keep the figures
                // already in _dtDades.
                DataRow[] drF = this._dtFormulas.Select("clau = '" + dr.Field<string>("CLAU").ToString() + "'");
                if (drF.Length > 0 && Convert.ToBoolean(drF[0]["FET"]) && Convert.ToString(drF[0]["FC"]) != "C")
                {
                    dr["ACTUAL"] = Convert.ToDecimal(drF[0]["ACTUAL"]);
                    dr["ANTERIOR"] = Convert.ToDecimal(drF[0]["ANTERIOR"]);
                    dr["DESGLOSE"] = Convert.ToBoolean(drF[0]["DESGLOSE"]);
                }
            }


        }

        /// <summary>
        /// Multi-column version of ResolverFormulas. For each column definition that is not a
        /// formula column, it rebuilds _dtFormulas, resolves the layout's formulas against that
        /// column's COLn values, and writes the results into COLn of _dtDades. Only the actual
        /// figure passes through CONDICION here. Formula columns are left to
        /// ResolverFormulasColumnasHorizontal.
        /// </summary>
        private void ResolverFormulasConColumnas()
        {
            int lnLong = 0;
            int lnParentesisIni = 0;
            int lnPosicion = 0;
            int lnParentesis2 = 0, lnParentesis3 = 0;
            Boolean lNoRepetir = false, lSalir = false, lOperacionIncompleta;
            decimal lnValor, lnValor1, lnValor2;
            string lcPaso = string.Empty, lcFormula = string.Empty, lcCuenta = string.Empty;

            // cont is the 1-based position of the definition row and also grows for formula
            // columns, so COLn always matches the n-th row of _dtColumnas.
            int cont = 1;

            string TratarColumna = "";

            foreach (DataRow dr in _dtColumnas.Rows)
            {
                if (Convert.ToString(dr["FC"]) != "F")
                {
                    TratarColumna = "COL" + cont.ToString();

                    // A fresh table per column means fet flags and figures never carry over from
                    // one column to the next.
                    _dtFormulas = _dtAnuales.AsEnumerable().Select(a => new
                    {
                        CLAU = a.Field<string>("CLAU"),
                        DESCRIPCION = a.Field<string>("DESCRIPCION"),
                        FC = a.Field<string>("FC"),
                        CONDICION = a.Field<int>("CONDICION"),
                        actual = 0.00m,
                        anterior = 0.00m,
                        fet = false

                    })
                    .__CopyToDataTable();

                    // primero volcamos las cuentas para los conceptos de tipo cuenta
                    foreach (DataRow drF in _dtFormulas.Rows)
                    {
                        drF["DESCRIPCION"] = drF["DESCRIPCION"].ToString().Replace("\r\n", "").Replace("\n", "").Replace("\r", "");

                        if (!Convert.ToBoolean(drF["FET"]) && Convert.ToString(drF["FC"]) == "C")
                        {
                            DataRow[] drD = _dtDades.Select("clau = '" + drF["CLAU"] + "'");

                            if (drD.Length > 0)
                            {
                                // The account row's value for this column becomes actual, while
                                // anterior comes from the single ANTERIOR column.
                                drF["ACTUAL"] = drD[0][TratarColumna];
                                drF["ANTERIOR"] = drD[0]["ANTERIOR"];
                                drF["FET"] = true;
                            }
                        }
                    }

                    lnPosicion = 0;
                    lSalir = false;
                    while (!lSalir)
                    {
                        lSalir = true;
                        foreach (DataRow drF in _dtFormulas.Rows)
                        {
                            if (!Convert.ToBoolean(drF["FET"]))
                            {
                                if (Convert.ToString(drF["FC"]) != "C" || Convert.ToString(drF["FC"]) != "M")
                                {
                                    if (Convert.ToString(drF["FC"]) == "F")
                                    {
                                        lOperacionIncompleta = false;
                                        if (!string.IsNullOrWhiteSpace(Convert.ToString(drF["DESCRIPCION"])))
                                        {
                                            lcFormula = Convert.ToString(drF["DESCRIPCION"]).Trim();
                                            lnValor = 0;
                                            lnValor1 = 0;

                                            lNoRepetir = false;
                                            while (!lNoRepetir)
                                            {

                                                lcPaso = lcFormula.Substring(0, 1);

                                                if (lcPaso != "+" && lcPaso != "-" & lcPaso != "*" & lcPaso != "/")
                                                {
                                                    lcPaso = "+";
                                                }
                                                else
                                                {
                                                    lcFormula = lcFormula.Substring(1);
                                                }
                                                lnParentesisIni = lcFormula.IndexOf("+") + 1;
                                                lnParentesis2 = lcFormula.IndexOf("-") + 1;
                                                lnParentesis3 = lcFormula.IndexOf("*") + 1;
                                                lnParentesis2 = (lnParentesis2 > 0 && lnParentesis3 > 0 ? Math.Min(lnParentesis2, lnParentesis3) : Math.Max(lnParentesis2, lnParentesis3));
                                                lnParentesis3 = lcFormula.IndexOf("/") + 1;
                                                lnParentesis2 = (lnParentesis2 > 0 && lnParentesis3 > 0 ? Math.Min(lnParentesis2, lnParentesis3) : Math.Max(lnParentesis2, lnParentesis3));

                                                if (((lnParentesisIni > lnParentesis2) && lnParentesis2 != 0) || (lnParentesisIni == 0 && lnParentesis2 > 0))
                                                {
                                                    lnParentesisIni = lnParentesis2;
                                                }
                                                if (lnParentesisIni != 0)
                                                {
                                                    lcCuenta = lcFormula.Substring(0, lnParentesisIni - 1);
                                                    lcFormula = lcFormula.Substring(lnParentesisIni - 1);
                                                }
                                                else
                                                {
                                                    lcCuenta = lcFormula;
                                                    lNoRepetir = true;

                                                }

                                                DataRow[] drFO = _dtFormulas.Select("clau = '" + lcCuenta + "'");

                                                if (drFO.Length == 0)
                                                {
                                                    // Bracketed prefix sums are applied as in
                                                    // ResolverFormulas. The continue skips the check
                                                    // below, so a prefix term does not mark the formula
                                                    // incomplete.
                                                    if (lcCuenta.Substring(0, 1) == "[")
                                                    {
                                                        lcCuenta = lcCuenta.Substring(1, lcCuenta.Length - 2);
                                                        lnLong = lcCuenta.Length;
                                                        
                                                        lnValor2 = Convert.ToDecimal(_dtCuentas.AsEnumerable()
                                                              .Where(a => a.Field<string>("cuenta").Substring(0, lnLong) == lcCuenta)
                                                              .GroupBy(a => new { cuenta = a.Field<string>("cuenta").Substring(0, lnLong) })
                                                              .Select(g => new { cuenta = g.Key.cuenta, total = g.Sum(x => x.Field<decimal>("saldo")) })
                                                              .OrderBy(c => c.cuenta).Select(c => c.total).FirstOrDefault());
                                                        
                                                        switch (lcPaso)
                                                        {
                                                            case "+":
                                                                lnValor += lnValor2;
                                                                lnValor1 += lnValor2;
                                                                break;
                                                            case "-":
                                                                lnValor -= lnValor2;
                                                                lnValor1 -= lnValor2;
                                                                break;
                                                            case "*":
                                                                lnValor *= lnValor2;
                                                                lnValor1 *= lnValor2;
                                                                break;
                                                            case "/":
                                                                if (lnValor2 != 0)
                                                                {
                                                                    lnValor /= lnValor2;
                                                                    lnValor1 /= lnValor2;
                                                                }
                                                                break;
                                                        }
                                                        continue;
                                                    }
                                                }
                                                else
                                                {
                                                    if (Convert.ToBoolean(drFO[0]["FET"]))
                                                    {
                                                        switch (lcPaso)
                                                        {
                                                            case "+":
                                                                lnValor += Convert.ToDecimal(drFO[0]["actual"]);
                                                                lnValor1 += Convert.ToDecimal(drFO[0]["anterior"]);
                                                                break;
                                                            case "-":
                                                                lnValor -= Convert.ToDecimal(drFO[0]["actual"]);
                                                                lnValor1 -= Convert.ToDecimal(drFO[0]["anterior"]);
                                                                break;
                                                            case "*":
                                                                lnValor *= Convert.ToDecimal(drFO[0]["actual"]);
                                                                lnValor1 *= Convert.ToDecimal(drFO[0]["anterior"]);
                                                                break;
                                                            case "/":
                                                                if (Convert.ToDecimal(drFO[0]["actual"]) != 0)
                                                                {
                                                                    lnValor /= Convert.ToDecimal(drFO[0]["actual"]);
                                                                }
                                                                if (Convert.ToDecimal(drFO[0]["anterior"]) != 0)
                                                                {
                                                                    lnValor1 /= Convert.ToDecimal(drFO[0]["anterior"]);
                                                                }
                                                                break;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // As in ResolverFormulas, an unresolved reference
                                                        // defers the formula to the next pass.
                                                        lNoRepetir = true;
                                                        lSalir = false;
                                                        lOperacionIncompleta = true;
                                                    }
                                                }
                                                // A term that is neither a row key nor a bracketed
                                                // prefix marks the formula incomplete, so its row is
                                                // left unresolved on this pass.
                                                if (drFO.Length == 0)
                                                {
                                                    lOperacionIncompleta = true;
                                                }

                                            }
                                        }
                                        else
                                        {
                                            lnValor = 0;
                                            lnValor1 = 0;
                                        }
                                        if (!lOperacionIncompleta)
                                        {

                                            // CONDICION 2 keeps only negative results, 3 only
                                            // positive ones, and any other value stores the result
                                            // as is. For example, 25 under 2 becomes 0.
                                            drF["actual"] = (Convert.ToInt32(drF["CONDICION"]) == 2 ? (lnValor < 0 ? lnValor : 0) : Convert.ToInt32(drF["CONDICION"]) == 3 ? (lnValor > 0 ? lnValor : 0) : lnValor);
                                            drF["fet"] = true;

                                        }
                                    }
                                    else
                                    {
                                        // Any other unresolved row, including an account row with
                                        // no matching data row, is zeroed and marked done.
                                        drF["actual"] = 0;
                                        drF["anterior"] = 0;
                                        drF["fet"] = true;
                                    }
                                }
                            }
                        }
                        // Same 401-pass cap as in ResolverFormulas.
                        lnPosicion += 1;
                        if (lnPosicion > 400)
                        {
                            lSalir = true;
                        }
                    }

                    // ahora volcamos en pantalla todos los datos
                    foreach (DataRow drD in _dtDades.Rows)
                    {
                        DataRow[] drF = this._dtFormulas.Select("clau = '" + drD.Field<string>("CLAU").ToString() + "'");
                        // Account rows and M rows keep the values already in their COLn column.
                        if (drF.Length > 0 && Convert.ToBoolean(drF[0]["FET"]) && Convert.ToString(drF[0]["FC"]) != "C" && Convert.ToString(drF[0]["FC"]) != "M")
                        {
                            drD[TratarColumna] = Convert.ToDecimal(drF[0]["ACTUAL"]);
                            drD["ANTERIOR"] = Convert.ToDecimal(drF[0]["ANTERIOR"]);
                        }
                    }

                }
                cont++;
            }

        }

        /// <summary>
        /// For each data row and each formula column (FC F with a non-empty DESCRIPCION), evaluates
        /// the column's expression using that row's values in other columns, and stores the result
        /// in the row's COLn. Letter runs name columns by their CLAU. Parenthesised groups are
        /// evaluated one at a time, and the rest is evaluated by DataTable.Compute. An expression
        /// that cannot be evaluated yields 0.
        /// </summary>
        private void ResolverFormulasColumnasHorizontal()
        {

            decimal lnValorResultado = 0;
            string lcCuenta = "";


            foreach (DataRow dr in _dtDades.Rows)
            {
                if (Convert.ToString(dr["FC"]).Trim() != " ")
                {
                    

                    // j is the 1-based column number paired with index i, so COLj is the column
                    // this formula writes.
                    int j = 1;
                    for (int i = 0; i < _dtColumnas.Rows.Count; i++)
                    {
                   
                            lcCuenta = Convert.ToString(_dtColumnas.Rows[i]["DESCRIPCION"]).Trim();


                        if (Convert.ToString(_dtColumnas.Rows[i]["FC"]).Trim() == "F" && !string.IsNullOrWhiteSpace(lcCuenta))
                        {
                                bool lNoRepetir = false;
                                while (!lNoRepetir)
                                {
                                    // Each run of letters is a column key. It is replaced
                                    // everywhere in the expression by this row's value in the
                                    // column whose CLAU matches, with null read as 0. Values are
                                    // written in invariant culture so Compute sees a dot as the
                                    // decimal point. Example: with A = 12.5 and B = 3, A*(B-1)
                                    // becomes 12.5*(3-1).
                                    Regex r = new Regex(@"[a-zA-Z]+");
                                    Match m = r.Match(lcCuenta.ToString());
                                    if (m.Success)
                                    {
                                        for (int w = 0; w < _dtColumnas.Rows.Count; w++)
                                        {
                                            if (Convert.ToString(_dtColumnas.Rows[w]["CLAU"]).Trim() == m.Value)
                                            {
                                                if (dr["COL" + (w + 1).ToString()] != DBNull.Value)
                                                {
                                                    lnValorResultado = Convert.ToDecimal(dr["COL" + (w + 1).ToString()]);
                                                    break;
                                                }
                                                else
                                                {
                                                    lnValorResultado = 0;
                                                    break;
                                                }
                                            }
                                        }

                                        lcCuenta = lcCuenta.Replace(m.Value, Convert.ToString(lnValorResultado, CultureInfo.InvariantCulture).Trim());
                                    }
                                    else
                                    {
                                        lNoRepetir = true;
                                    }
                                }

                            lNoRepetir = false;
                        while (!lNoRepetir)
                        {
                            
                            // Each round takes the first group running from an opening parenthesis
                            // to the next closing one and replaces it with its value. Continuing
                            // the example, (3-1) becomes 2, leaving 12.5*2. A group that Compute
                            // rejects is replaced by 0.
                            Regex r = new Regex(@"\([^\)]*\)");
                            Match m = r.Match(lcCuenta.ToString());
                            if (m.Success)
                            {
                                decimal lnTempRes = 0;
                                try
                                {
                                    // Nota: La clase DataTable.Compute de .NET no soporta operadores unarios dobles '--' como 100--10.
                                    // Si se produce 100--10, se interpretará como 100 - (-10) = 110.
                                    // Se hace un manejo de excepciones en caso de que la expresión no sea válida por otro motivo.
                                    DataTable invalidTable = new DataTable();
                                    lnTempRes = Convert.ToDecimal(invalidTable.Compute(m.Value, ""));
                                 
                                    // Evitar valores negativos en paréntesis (por ejemplo, 100 - (100 - 150) debería ser 100 - 0 = 100)
                                    if (lnTempRes < 0)
                                    {
                                        lnTempRes = 0;
                                    }
                                
                                }
                                catch (Exception)
                                {
                                    lnTempRes = 0;
                                }

                                lcCuenta = lcCuenta.Replace(m.Value, Convert.ToString(lnTempRes, CultureInfo.InvariantCulture).Trim());

                            }
                            else
                            {
                                lNoRepetir = true;
                            }
                        }
                            
                            
                        // Everything left is evaluated in one Compute call. In the example, 12.5*2
                        // yields 25. Any failure stores 0.
                        decimal finalResult = 0;
                        try
                        {
                            // Múltiple corrección de DataTable.Compute => Ver notas anteriores.
                            DataTable invalidTable = new DataTable();
                            finalResult = Convert.ToDecimal(invalidTable.Compute(lcCuenta, ""));
                        }
                        catch (Exception)
                        {
                            finalResult = 0;
                        }

                        // The result goes to the first row with this CLAU, which is dr itself when
                        // CLAU is unique. Because columns are handled in order, a formula column
                        // can use the result of an earlier formula column in the same row, but a
                        // later one still holds its previous value.
                        DataRow[] rows = _dtDades.Select("CLAU = '" + dr["CLAU"] + "'");
                        if (rows.Length > 0)
                        {
                            rows[0]["COL" + (j).ToString()] = finalResult;
                        }
                    }
                  
                        j++;

                    }
                   
                }
               
            }

        }
    }
}
