/*
 * Calculates figures for an annual balance report from account data held in shared DataTables,
 * using settings read from global variables when the instance is created. MostrarFormulas
 * evaluates the text formulas in _dtAnuales and substitutes two kinds of term: bracketed account
 * prefixes, replaced by summed balances from _dtCuentas, and bare words, replaced by the "actual"
 * value of the _dtDades row with that clau. Each result goes into a "formula" column that the
 * method adds to _dtDades. CalcularAjusteProvisional reads journal entries that touch groups 8 and
 * 9 and picks one entry whose accounts have an adjustment account in CUENAJ89. It asks
 * CrearAsientoGenerado for the closing lines of that entry and merges their debit and credit
 * totals into _dtCuentas.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using brinoria.@global;
using brinoria.functions;
using brinoria.db;
using brinoria.listados.Clases;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public partial class BalanceBaseAnuales : brinoria.listados.Clases.Listados
    {
        #region Declaración de variables
        /// <summary>
        /// Formula definitions read by MostrarFormulas; each row needs the columns clau, formula,
        /// fc and condicion (int).
        /// </summary>
        internal DataTable _dtAnuales = new DataTable();
        /// <summary>
        /// Report rows keyed by clau; MostrarFormulas reads their "actual" values as formula terms
        /// and writes formula results into the "formula" column it adds.
        /// </summary>
        internal DataTable _dtDades = new DataTable();
        /// <summary>
        /// Account rows: MostrarFormulas sums "saldo" by "cuenta" prefix, and
        /// CalcularAjusteProvisional adds to or appends rows with tdebe, thaber and pergan, and for
        /// new rows also nombre and ACPAS.
        /// </summary>
        internal DataTable _dtCuentas = new DataTable();
        internal DataTable _dtApertura = new DataTable();
        internal DataTable _dtCierre = new DataTable();
        internal DataTable _dtPerGan = new DataTable();
        internal DataTable _dtFormulas = new DataTable();

        internal DataTable _dtCuentasAnt = new DataTable();
        internal DataTable _dtCuentasAnt2 = new DataTable();
        internal DataTable _dtAperturaAnt = new DataTable();
        internal DataTable _dtAperturaAnt2 = new DataTable();
        internal DataTable _dtCierreAnt = new DataTable();
        internal DataTable _dtCierreAnt2 = new DataTable();
        internal DataTable _dtPerGanAnt = new DataTable();
        internal DataTable _dtPerGanAnt2 = new DataTable();

        internal DataTable _dtDesglose = new DataTable();
        internal DataTable _dtColumnas = new DataTable();
        internal DataTable _dtSecundarias = new DataTable();

        internal List<int> _lstFilasManuales = new List<int>();
        internal List<int> _lstColsManuales = new List<int>();

        protected Dictionary<string, string> _ListDescripcionColumnas = new Dictionary<string, string>();

        protected virtual List<string> _listaCamposSecundarias { get; set; } = new List<string>()
        {
            "codplannomplan", "codigona1nombrena1", "codigona2nombrena2", "codigoanalitico", "nombreanalitico"
        };

        /// <summary>
        /// Digit settings are read once, when the instance is created; numDigitosNivelVariable is
        /// always one less than numDigitosCuenta, the account field length.
        /// </summary>
        protected int numDigitosNivel1 = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito1"));
        protected int numDigitosNivel2 = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito2"));
        protected int numDigitosNivel3 = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito3"));
        protected int numDigitosNivel4 = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito4"));
        protected int numDigitosNivelVariable = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos)) - 1;
        protected int numDigitosCuenta = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        internal string _cEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
        internal bool _lColSecUnico = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secunico"));

        internal string _Pb { get; set; } = string.Empty;
        internal string _PbColumna { get; set; } = string.Empty;

        /// <summary>
        /// Used by CrearAsientoGenerado as the date of every closing line it builds.
        /// </summary>
        internal DateTime _dPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoFin"));

        internal virtual TipoAgrupacion agrupacionAnalitica { get; set; } = TipoAgrupacion.Sin_agrupar;

        internal string cfiltroSecundarias = string.Empty;

        private readonly string _ejercicioActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        #endregion

        /// <summary>
        /// Adds the five columns of a breakdown table (nivel, cuenta, nombre, actual, anterior);
        /// the table must not already contain any of them, or Columns.Add throws.
        /// </summary>
        private void CrearCampos(ref DataTable ldtTempDesglose)
        {
            ldtTempDesglose.Columns.Add(new DataColumn("nivel", typeof(string)));
            ldtTempDesglose.Columns.Add(new DataColumn("cuenta", typeof(string)));
            ldtTempDesglose.Columns.Add(new DataColumn("nombre", typeof(string)));
            ldtTempDesglose.Columns.Add(new DataColumn("actual", typeof(decimal)));
            ldtTempDesglose.Columns.Add(new DataColumn("anterior", typeof(decimal)));
        }

        #region Balance Analítico Mensualizado
        /// <summary>
        /// Two stages run per formula: bracketed account terms become numbers, then bare words
        /// become values from _dtDades; the text is then evaluated and filtered by its condicion.
        /// Results are copied into _dtDades only after every formula has been handled.
        /// </summary>
        internal void MostrarFormulas()
        {
            DataTable dtFormulas = new DataTable();
            // Adds a column to the shared _dtDades, so this can run only once per table; a second
            // call finds the column already present and Columns.Add throws.
            _dtDades.Columns.Add(new DataColumn("formula", typeof(decimal)));

            // Line breaks are removed so each formula is a single line of text; total and fet are
            // working columns, and every row starts with fet false.
            dtFormulas = _dtAnuales.AsEnumerable().Select(a => new
            {
                clau = a.Field<string>("clau"),
                formula = a.Field<string>("formula").Replace("\r\n", "").Replace("\n", "").Replace("\r", ""),
                fc = a.Field<string>("fc"),
                condicion = a.Field<int>("condicion"),
                total = 0.00M,
                fet = false
            }).__CopyToDataTable();

            string cadenaEval = string.Empty;
            int indice = 0;
            int longitud = 0;
            string substrAct = string.Empty;
            string substrRes = string.Empty;
            bool con_parentesis = false;
            bool con_negativo = false;
            int lnLongitud = 0;
            decimal total = 0.00M;
            decimal totalGrupo = 0.00M;

            string cadenaFormula = string.Empty;
            int lnPosFinPalabra = 0;
            string cCaracter = string.Empty;
            bool lcContinuar = false;

            foreach (DataRow variable in dtFormulas.Rows)
            {
                if (variable.Field<bool>("fet") == false)
                {
                    // A row with a blank formula keeps fet false, so the copy loop at the end
                    // skips it and its _dtDades "formula" cell is not set here.
                    if (!string.IsNullOrWhiteSpace(variable.Field<string>("formula")))
                    {
                        cadenaEval = variable.Field<string>("formula");
                        total = 0;
                        // Each pass handles the first "[" still in the text, since the replaced
                        // token no longer contains a bracket.
                        indice = cadenaEval.IndexOf("[");
                        while (indice >= 0)
                        {
                            // Despite its name, longitud is the position of the first "]", not a
                            // length.
                            longitud = cadenaEval.IndexOf("]");
                            if (longitud >= 0)
                            {
                                // A bracket term written directly inside parentheses, as in
                                // "([-43])", is widened to take in the parentheses, which switches
                                // on the sign and clamping rules below.
                                if (indice > 0 && cadenaEval.Substring(indice - 1, 1) == "(" && longitud + 1 < cadenaEval.Length && cadenaEval.Substring(longitud + 1, 1) == ")")
                                {
                                    indice--;
                                    longitud++;
                                }
                                // substrAct is the whole token to be replaced and substrRes is its
                                // inside: "[43]" gives "43", while "([-43])" gives "[-43]" at this
                                // point.
                                substrAct = cadenaEval.Substring(indice, longitud - indice + 1);
                                substrRes = substrAct.Substring(1, substrAct.Length - 2);

                                //es un grupo de cuentas
                                con_parentesis = (substrAct.Substring(0, 1) == "(") && (substrAct.Trim().Substring(substrAct.Trim().Length - 1, 1) == ")");
                                con_negativo = false;
                                if (con_parentesis)
                                {
                                    // The brackets are stripped as well, and a leading minus is
                                    // noted: "[-43]" becomes "43" with con_negativo true. Without
                                    // parentheses a minus stays part of the prefix.
                                    substrRes = substrRes.Substring(1, substrRes.Length - 2);
                                    if (substrRes.Substring(0, 1) == "-")
                                    {
                                        con_negativo = true;
                                        substrRes = substrRes.Substring(1, substrRes.Length - 1);
                                    }
                                }

                                lnLongitud = substrRes.Length;
                                // Every matched account starts with substrRes, so all share the
                                // same first lnLongitud - 1 characters; this gives one group
                                // whenever any account matches and none when nothing does.
                                var ldtDatosGrup = _dtCuentas.AsEnumerable().Where(a => a.Field<string>("cuenta").StartsWith(substrRes, StringComparison.Ordinal)).GroupBy(a => new
                                {
                                    cuenta = a.Field<string>("cuenta").Substring(0, lnLongitud - 1)
                                }).Select(g => new
                                {
                                    total = g.Sum(x => x.Field<decimal>("saldo"))
                                }).__CopyToDataTable();

                                // A total is used only when the grouping yields exactly one group.
                                // Otherwise the term counts as 0.
                                totalGrupo = 0.00M;
                                if (ldtDatosGrup.Rows.Count == 1)
                                {
                                    // Example: "([-43])" with a summed saldo of 150 gives -150,
                                    // which the clamp below turns into 0. Parenthesised terms
                                    // therefore add only positive amounts, whatever their sign.
                                    totalGrupo = (con_negativo ? -1 : 1) * Convert.ToDecimal(ldtDatosGrup.Rows[0]["total"]);

                                    if (con_parentesis == true && totalGrupo < 0)
                                        totalGrupo = 0.00M;
                                }

                                // Invariant culture writes a dot as the decimal point; Replace
                                // swaps every occurrence of the same token at once.
                                cadenaEval = cadenaEval.Replace(substrAct, totalGrupo.ToString(System.Globalization.CultureInfo.InvariantCulture));
                            }
                            indice = cadenaEval.IndexOf("[");
                        }

                        #region Valores pendientes en el _dtDades
                        // Second stage: each word that starts with a letter is taken as the clau
                        // of a _dtDades row.
                        cadenaFormula = "";
                        for (int i = 0; i < cadenaEval.Length; i++)
                        {
                            cCaracter = cadenaEval.Substring(i, 1);
                            lcContinuar = Char.IsLetter(cCaracter, 0);

                            // A word runs until whitespace, the end of the text or one of ( ) + -
                            // * /; digits after the first letter stay in the word, so "A1" is read
                            // as one key.
                            while (lcContinuar == true && !string.IsNullOrWhiteSpace(cCaracter))
                            {
                                if (string.IsNullOrWhiteSpace(cadenaFormula))
                                    lnPosFinPalabra = i;
                                cadenaFormula += cCaracter;
                                i++;
                                cCaracter = i < cadenaEval.Length ? cadenaEval.Substring(i, 1) : string.Empty;
                                if (cCaracter.Contains("(") || cCaracter.Contains("-") || cCaracter.Contains(")") || cCaracter.Contains("+") || cCaracter.Contains("*") || cCaracter.Contains("/"))
                                    lcContinuar = false;
                            }

                            if (!string.IsNullOrWhiteSpace(cadenaFormula))
                            {
                                // The value comes from "actual", not from computed formula
                                // results, so one formula cannot use another's total and the order
                                // of rows does not change any result.
                                var drFormulas = _dtDades.Select($"clau = '{cadenaFormula}'");

                                if (drFormulas.Length > 0)
                                    cadenaEval = cadenaEval.Replace(cadenaFormula, Convert.ToString(drFormulas[0]["actual"]));
                                else
                                    cadenaEval = cadenaEval.Replace(cadenaFormula, Convert.ToString(0.00));

                                // Commas are turned into dots because the substituted values are
                                // formatted in the current culture, which may use a comma as the
                                // decimal separator.
                                cadenaEval = cadenaEval.Replace(",", ".");

                                cadenaFormula = "";
                                // The scan resumes just after the start of the replaced word, so
                                // it walks through the number that now stands there.
                                i = lnPosFinPalabra;
                            }
                        }
                        #endregion

                        // Any expression that cannot be evaluated or converted yields 0 rather
                        // than stopping the report.
                        try { total = Convert.ToDecimal(FUNCTIONS._Eval(cadenaEval)); } catch (System.Exception) { total = 0.00M; }

                        // condicion 2 keeps only positive totals and 3 only negative ones; 1 and
                        // any other value keep the total as computed. For example, -80 becomes 0
                        // under 2 and stays -80 under 3.
                        switch (variable.Field<int>("condicion"))
                        {
                            case 1: variable["total"] = total; break;
                            case 2: variable["total"] = total > 0.00M ? total : 0.00M; break;
                            case 3: variable["total"] = total < 0.00M ? total : 0.00M; break;
                            default: variable["total"] = total; break;
                        }
                        variable["fet"] = true;
                    }
                }
                else
                {
                    variable["total"] = 0.00M;
                    variable["fet"] = true;
                }
            }

            // Each total goes to the first _dtDades row with the same clau; formulas with no
            // matching row are dropped.
            foreach (DataRow drformulas in dtFormulas.Rows)
            {
                if (drformulas.Field<bool>("fet") == true)
                {
                    var drDesBalance = _dtDades.Select($"clau = '{drformulas.Field<string>("clau")}'");

                    if (drDesBalance.Length > 0)
                    {
                        drDesBalance[0]["formula"] = Convert.ToDecimal(drformulas.Field<decimal>("total"));
                    }
                }
            }
        }
        #endregion

        #region Ajuste al Resultado
        /// <summary>
        /// Steps: load the entries in the filtered period, mark whole entries that contain an 8 or
        /// 9 line with an adjustment account, and build the closing lines for the first such entry
        /// that has lines under an adjustment prefix. Those lines are then totalled per account and
        /// merged into _dtCuentas. _dtCuentas must already have the columns cuenta, nombre, ACPAS,
        /// tdebe, thaber and pergan.
        /// </summary>
        internal void CalcularAjusteProvisional()
        {
            var dtAsientos = new DataTable();
            // Loads every line of any entry whose number also appears on a group 8 or 9 line with
            // cierre89 = 0 or TIPO other than 8. The subquery compares NUMERO only. SEL and
            // CORRECTO start false, and NUMERO2 and FECHA2 start as copies of NUMERO and FECHA.
            brinoria.db.DB.SQLExec(" SELECT EMPRESA, cast(0 as bit) AS SEL, cast(0 as bit) AS CORRECTO, NUMERO, NUMERO AS NUMERO2, FECHA, FECHA AS FECHA2, " +
                    " CUENTA, DEFINICION, DEBE, HABER, DEBEDIV, HABERDIV " +
                    " FROM " + brinoria.db.DB.SQLDatabase("GESTION", "ASIENTOS") +
                    " WHERE " + brinoria.@global.EW_GLOBAL._Consolida("Empresa") +
                    _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "asientos", "fecha", _Operador_Condicional.And) +
                    " AND NUMERO IN ( " +
                    "     SELECT NUMERO FROM " + brinoria.db.DB.SQLDatabase("GESTION", "ASIENTOS") + " WHERE " + brinoria.@global.EW_GLOBAL._Consolida("Empresa") +
                    "     AND (cierre89 = 0 OR TIPO != 8) " +
                    "     AND (LEFT(CUENTA, 1) = '8' OR LEFT(CUENTA, 1) = '9') )" +
                    " ORDER BY EMPRESA,NUMERO,FECHA ", ref dtAsientos);

            string cEmpresa = "";
            int nNumero = 0;
            int nIndice = 0;

            DataTable drCuentaAnalitica = new DataTable();

            drCuentaAnalitica.Columns.Add(new DataColumn("empresa", typeof(string)));
            drCuentaAnalitica.Columns.Add(new DataColumn("numero", typeof(int)));

            foreach (DataRow drAsientosCuentas in dtAsientos.Rows)
            {
                // Depends on the ORDER BY above. Only the first line of each entry keeps NUMERO2
                // and FECHA2, so a non-zero NUMERO2 marks an entry's first line later on.
                if (drAsientosCuentas.Field<string>("EMPRESA") != cEmpresa || drAsientosCuentas.Field<int>("NUMERO") != nNumero)
                {
                    cEmpresa = drAsientosCuentas.Field<string>("EMPRESA");
                    nNumero = drAsientosCuentas.Field<int>("NUMERO");
                    nIndice++;
                }
                else
                {
                    drAsientosCuentas["NUMERO2"] = 0;
                    drAsientosCuentas["FECHA2"] = DBNull.Value;
                }


                if (!string.IsNullOrWhiteSpace(drAsientosCuentas.Field<string>("CUENTA")))
                {
                    // Records the company and number of an entry once per 8 or 9 line whose
                    // CUENAJ89 row has a non-blank AJUSTE, so the same entry can be listed more
                    // than once.
                    if (drAsientosCuentas.Field<string>("CUENTA").Substring(0, 1) == "8" || drAsientosCuentas.Field<string>("CUENTA").Substring(0, 1) == "9")
                    {
                        if (!string.IsNullOrWhiteSpace(brinoria.db.DB.SQLValor("CUENAJ89", "CODIGO", drAsientosCuentas.Field<string>("CUENTA"), "AJUSTE", "GESTION").ToString()))
                        {
                            var drcuentaanaliticadatos = drCuentaAnalitica.NewRow();
                            drcuentaanaliticadatos["EMPRESA"] = drAsientosCuentas.Field<string>("EMPRESA");
                            drcuentaanaliticadatos["NUMERO"] = drAsientosCuentas.Field<int>("NUMERO");
                            drCuentaAnalitica.Rows.Add(drcuentaanaliticadatos);
                        }
                    }
                }
            }

            // Marks every line of each recorded entry, not just its 8 or 9 lines, as CORRECTO.
            foreach (DataRow dr in drCuentaAnalitica.Rows)
            {
                foreach (DataRow catl in dtAsientos.Rows)
                {
                    if (catl.Field<string>("EMPRESA") == dr.Field<string>("EMPRESA") && catl.Field<int>("NUMERO") == dr.Field<int>("NUMERO"))
                    {
                        catl["CORRECTO"] = true;
                    }
                }
            }

            //Grupo 11 y 13
            string cFiltro = string.Empty;
            string cORFiltro = string.Empty;
            DataTable dtTemporalesCuenaj89 = new DataTable();
            DataTable dtTemporales = new DataTable();
            // Distinct two-character prefixes of all non-blank adjustment accounts; these decide
            // which generated lines count as adjustment.
            brinoria.db.DB.SQLExec(" SELECT LEFT(AJUSTE,2) AS NIVEL2 " +
                                    " FROM " + brinoria.db.DB.SQLDatabase("GESTION", "CUENAJ89") +
                                    " GROUP BY LEFT(AJUSTE,2) HAVING LEFT(AJUSTE,2)!='' ", ref dtTemporalesCuenaj89, 0);

            if (dtTemporalesCuenaj89.Rows.Count == 0)
                cFiltro = " CUENTA LIKE '11*' OR CUENTA LIKE = '13*' ";
            else
            {
                foreach (DataRow drCtaRow in dtTemporalesCuenaj89.Rows)
                {
                    // The prefixes are joined into a DataTable filter; for example, prefixes 12
                    // and 57 give "CUENTA LIKE '12*' OR CUENTA LIKE '57*'", where * is the
                    // DataTable wildcard.
                    cFiltro += cORFiltro + " CUENTA LIKE '" + drCtaRow.Field<string>("nivel2") + "*' ";
                    cORFiltro = " OR ";
                }
            }


            // WHERE 1=2 returns no rows, only the CUENTA, DEBE and HABER columns, so dtTemporales
            // gets the right schema to collect lines into.
            brinoria.db.DB.SQLExec("SELECT CUENTA,DEBE,HABER FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + " WHERE 1=2 ", ref dtTemporales, 0);
            foreach (DataRow cataRow in dtAsientos.Rows)
            {
                // Only the first line of a marked entry starts a closing entry, so each entry is
                // built at most once.
                if (cataRow.Field<bool>("correcto") == true && cataRow.Field<int>("numero2") != 0)
                {
                    DataTable dtTempAsientoGenerado = CrearAsientoGenerado(cataRow.Field<string>("empresa"), cataRow.Field<int>("numero"), dtAsientos);
                    // Keeps only the generated lines whose account matches an adjustment prefix;
                    // entries with no such lines are skipped and the loop moves on.
                    var ldre = dtTempAsientoGenerado.Select(cFiltro);
                    if (ldre.Length != 0)
                    {
                        for (int n = 0; n < ldre.Length; n++)
                        {
                            var drAsientosAux = dtTemporales.NewRow();
                            drAsientosAux["CUENTA"] = ldre[n]["cuenta"];
                            drAsientosAux["DEBE"] = ldre[n]["debe"];
                            drAsientosAux["HABER"] = ldre[n]["haber"];

                            dtTemporales.Rows.Add(drAsientosAux);
                        }

                        //Salimos del bucle de cataRow, tan sólo debe de haber una empresa con ajuste, 
                        //si pudiera haber más de una ya no sería correcto.
                        break;
                    }
                }
            }

            var drDatosRuptura = new DataTable();
            //Agrupamos la datatable de asientos agrupados ahora por cuenta principal
            if (dtTemporales.Rows.Count > 0)
            {
                // Sums debit and credit per full account code; the key column is named nivel. When
                // nothing was collected, drDatosRuptura stays an empty table and the merge below
                // does nothing.
                drDatosRuptura = dtTemporales.AsEnumerable().GroupBy(item => new
                {
                    nivel = item.Field<string>("cuenta")
                }).Select(g => new
                {
                    nivel = g.Key.nivel,
                    debe = g.Sum(x => x.Field<Decimal>("debe")),
                    haber = g.Sum(x => x.Field<Decimal>("haber"))
                }).__CopyToDataTable();
            }

            //Añadir los ajustes de nivel 3 (acpas) al balance
            DataTable dtTemporalesCuentas = new DataTable();
            // Level 4 accounts that have a ctasitua, joined to inventar to get their acpas value,
            // are used to fill ACPAS on new adjustment rows.
            brinoria.db.DB.SQLExec(" SELECT Nivel4.codigo,Nivel4.nombre,Inventar.acpas,Inventar.orden,Nivel4.ctasitua " +
                                    " FROM " + brinoria.db.DB.SQLDatabase("GESTION", "nivel3") +
                                    " INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "nivel4") + " ON nivel3.codigo = LEFT(Nivel4.codigo,3) " +
                                    " INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "inventar") + " ON Nivel4.ctasitua = Inventar.codigo " +
                                    " WHERE Nivel4.ctasitua != '' " +
                                    " ORDER BY nivel4.codigo", ref dtTemporalesCuentas);

            //ahora añadimos estos datos a los que ya teníamos en la tabla _dtCuentas
            foreach (DataRow dr in drDatosRuptura.Rows)
            {
                // An account already in _dtCuentas gets the adjustment added to it; otherwise a
                // new row is appended. Only tdebe, thaber and pergan change on existing rows.
                var drCuentasAcumulado = _dtCuentas.Select("cuenta = " + DB.SQLString(dr.Field<string>("nivel")));
                if (drCuentasAcumulado.Length == 0)
                {
                    var drAjuste = _dtCuentas.NewRow();
                    drAjuste["cuenta"] = dr.Field<string>("nivel");
                    drAjuste["nombre"] = brinoria.db.DB.SQLValor("CUENTAS", "CODIGO", dr.Field<string>("nivel"), "NOMBRE").ToString();

                    // ACPAS is matched on the first four characters of the account against the
                    // level 4 code, and stays empty when there is no match.
                    var dre = dtTemporalesCuentas.Select("codigo = " + DB.SQLString(drAjuste.Field<string>("cuenta").Substring(0, 4)));
                    if (dre.Length > 0)
                        drAjuste["ACPAS"] = dre[0]["ACPAS"];

                    drAjuste["tdebe"] = dr.Field<decimal>("debe");
                    drAjuste["thaber"] = dr.Field<decimal>("haber");
                    // pergan is always debit minus credit: debe 0 and haber 30 gives -30.
                    drAjuste["pergan"] = dr.Field<decimal>("debe") - dr.Field<decimal>("haber");

                    _dtCuentas.Rows.Add(drAjuste);
                }
                else
                {
                    // Example: existing tdebe 100 and thaber 40 plus an adjustment of debe 0 and
                    // haber 30 gives tdebe 100, thaber 70 and pergan 30.
                    drCuentasAcumulado[0]["tdebe"] = Convert.ToDecimal(drCuentasAcumulado[0]["tdebe"]) + Convert.ToDecimal(dr.Field<decimal>("debe"));
                    drCuentasAcumulado[0]["thaber"] = Convert.ToDecimal(drCuentasAcumulado[0]["thaber"]) + Convert.ToDecimal(dr.Field<decimal>("haber"));
                    drCuentasAcumulado[0]["pergan"] = Convert.ToDecimal(drCuentasAcumulado[0]["tdebe"]) - Convert.ToDecimal(drCuentasAcumulado[0]["thaber"]);
                }
            }
        }

        /// <summary>
        /// Builds in memory, without saving, the closing lines for one entry. Each 8 or 9 line is
        /// mirrored onto the opposite side, and one line per adjustment account carries the net
        /// amount in the other direction, all dated _dPeriodoFin.
        /// </summary>
        private DataTable CrearAsientoGenerado(string tcEmpresa, int tnNumero, DataTable tdrAsientos)
        {
            var dtTemporales = new DataTable();
            dtTemporales.Columns.Add(new DataColumn("numero", typeof(int)));
            dtTemporales.Columns.Add(new DataColumn("numero2", typeof(int)));
            dtTemporales.Columns.Add(new DataColumn("fecha", typeof(DateTime)));
            dtTemporales.Columns.Add(new DataColumn("fecha2", typeof(DateTime)));
            dtTemporales.Columns.Add(new DataColumn("cuenta", typeof(string)));
            dtTemporales.Columns.Add(new DataColumn("definicion", typeof(string)));
            dtTemporales.Columns.Add(new DataColumn("debe", typeof(decimal)));
            dtTemporales.Columns.Add(new DataColumn("debediv", typeof(decimal)));
            dtTemporales.Columns.Add(new DataColumn("haber", typeof(decimal)));
            dtTemporales.Columns.Add(new DataColumn("haberdiv", typeof(decimal)));
            dtTemporales.Columns.Add(new DataColumn("importe", typeof(decimal)));
            dtTemporales.Columns.Add(new DataColumn("tipo", typeof(string)));


            //Creamos un datatable diferente donde guardaremos los asientos que luego insertaremos, agrupados.
            DataTable dtDatosAgrupados = new DataTable();
            dtDatosAgrupados.Columns.Add(new DataColumn("cuenta", typeof(string)));
            dtDatosAgrupados.Columns.Add(new DataColumn("definicion", typeof(string)));
            dtDatosAgrupados.Columns.Add(new DataColumn("importe", typeof(decimal)));
            dtDatosAgrupados.Columns.Add(new DataColumn("tipo", typeof(string)));

            // Takes every line of the requested entry from the rows already loaded by the caller.
            var dtdetalle = tdrAsientos.AsEnumerable()
                                    .Where(a => a.Field<string>("empresa") == tcEmpresa && a.Field<int>("numero") == tnNumero).__CopyToDataTable();
            int conteo = 0;
            var cTipo = string.Empty;
            var cCuentaAj = string.Empty;
            foreach (DataRow drDetalle in dtdetalle.Rows)
            {
                if (drDetalle.Field<string>("cuenta").Substring(0, 1) == "8" || drDetalle.Field<string>("cuenta").Substring(0, 1) == "9")
                {
                    conteo++;
                    var dr = dtTemporales.NewRow();

                    // Only the first 8 or 9 line carries numero2 and fecha2, the same first-line
                    // marker the caller uses.
                    if (conteo == 1)
                    {
                        dr["numero2"] = tnNumero;
                        dr["fecha2"] = _dPeriodoFin;
                    }
                    dr["numero"] = tnNumero;
                    dr["fecha"] = _dPeriodoFin;
                    dr["cuenta"] = drDetalle.Field<string>("cuenta");
                    dr["definicion"] = "CIERRE GRUPOS 8 Y 9";
                    // Mirrors the line: a credit becomes a debit of the same amount and the
                    // reverse, and cTipo records the opposite side for the adjustment account, so
                    // a credit of 200 gives a debit line of 200 and cTipo "H".
                    if (drDetalle.Field<decimal>("haber") != 0)
                    {
                        dr["debe"] = drDetalle.Field<decimal>("haber");
                        dr["debediv"] = drDetalle.Field<decimal>("haber");
                        dr["haber"] = 0;
                        dr["haberdiv"] = 0;
                        dr["tipo"] = "D";

                        cTipo = "H";
                    }
                    else
                    {
                        dr["debe"] = 0;
                        dr["debediv"] = 0;
                        dr["haber"] = drDetalle.Field<decimal>("debe");
                        dr["haberdiv"] = drDetalle.Field<decimal>("debe");
                        dr["tipo"] = "H";

                        cTipo = "D";
                    }
                    // importe is the sum of both sides, which equals the single non-zero side of a
                    // one-sided line.
                    dr["importe"] = drDetalle.Field<decimal>("debe") + drDetalle.Field<decimal>("haber");

                    dtTemporales.Rows.Add(dr);


                    // Each 8 or 9 line whose account has an AJUSTE in CUENAJ89 adds its amount to
                    // that adjustment account's running balance in dtDatosAgrupados.
                    cCuentaAj = brinoria.db.DB.SQLValor("CUENAJ89", "CODIGO", drDetalle.Field<string>("CUENTA"), "AJUSTE", "GESTION").ToString();
                    if (!string.IsNullOrEmpty(cCuentaAj))
                    {
                        // The first 8 or 9 line always starts a new group, because the group table
                        // is still empty at that point.
                        if (conteo == 1)
                        {
                            var drAgrupados = dtDatosAgrupados.NewRow();
                            drAgrupados["cuenta"] = cCuentaAj;
                            drAgrupados["definicion"] = brinoria.db.DB.SQLValor("CUENTAS", "CODIGO", cCuentaAj, "NOMBRE").ToString();
                            drAgrupados["importe"] = drDetalle.Field<decimal>("debe") + drDetalle.Field<decimal>("haber");
                            drAgrupados["tipo"] = cTipo;
                            dtDatosAgrupados.Rows.Add(drAgrupados);
                        }
                        else
                        {
                            // Later lines look up their adjustment account; a missing one starts a
                            // new group, and an existing one is added to or netted against.
                            var ldre = dtDatosAgrupados.Select("cuenta = '" + cCuentaAj + "'");
                            if (ldre.Length > 0)
                            {
                                //Si las cuentas son el mismo tipo sumamos el importe, si no lo restamos
                                if (Convert.ToString(ldre[0]["tipo"]) == cTipo)
                                {
                                    ldre[0]["importe"] = Convert.ToDecimal(ldre[0]["importe"]) + drDetalle.Field<decimal>("debe") + drDetalle.Field<decimal>("haber");
                                }
                                else
                                {
                                    // Netting keeps the amount as debit minus credit: D 500 with H
                                    // 200 gives D 300, and H 500 with D 200 gives -300, stored as
                                    // H 300.
                                    if (Convert.ToString(ldre[0]["tipo"]) == "D")
                                        ldre[0]["importe"] = Convert.ToDecimal(ldre[0]["importe"]) - (drDetalle.Field<decimal>("debe") + drDetalle.Field<decimal>("haber"));
                                    else
                                        ldre[0]["importe"] = (drDetalle.Field<decimal>("debe") + drDetalle.Field<decimal>("haber")) - Convert.ToDecimal(ldre[0]["importe"]);

                                    ldre[0]["tipo"] = Convert.ToDecimal(ldre[0]["importe"]) < 0 ? "H" : "D";
                                    ldre[0]["importe"] = Math.Abs(Convert.ToDecimal(ldre[0]["importe"]));
                                }

                            }
                            else
                            {
                                var drAgrupados = dtDatosAgrupados.NewRow();
                                drAgrupados["cuenta"] = cCuentaAj;
                                drAgrupados["definicion"] = brinoria.db.DB.SQLValor("CUENTAS", "CODIGO", cCuentaAj, "NOMBRE").ToString();
                                drAgrupados["importe"] = drDetalle.Field<decimal>("debe") + drDetalle.Field<decimal>("haber");
                                drAgrupados["tipo"] = cTipo;
                                dtDatosAgrupados.Rows.Add(drAgrupados);
                            }
                        }

                    }
                }
            }

            //Ahora recorremos la tabla de dtDatosAgrupados y vamos añadiendo los agrupados
            foreach (DataRow hea in dtDatosAgrupados.Rows)
            {
                // One line per adjustment account is appended after the mirrored lines, on the
                // side its net balance ended on; these lines carry no numero2 or fecha2.
                var dr = dtTemporales.NewRow();
                dr["numero"] = tnNumero;
                dr["fecha"] = _dPeriodoFin;
                dr["cuenta"] = hea.Field<string>("cuenta");
                dr["definicion"] = "CIERRE GRUPOS 8 Y 9";
                if (hea.Field<string>("tipo") == "D")
                {
                    dr["debe"] = hea.Field<decimal>("importe");
                    dr["debediv"] = hea.Field<decimal>("importe");
                    dr["haber"] = 0;
                    dr["haberdiv"] = 0;
                    dr["tipo"] = "D";

                }
                else
                {
                    dr["debe"] = 0;
                    dr["debediv"] = 0;
                    dr["haber"] = hea.Field<decimal>("importe");
                    dr["haberdiv"] = hea.Field<decimal>("importe");
                    dr["tipo"] = "H";
                }
                dr["importe"] = hea.Field<decimal>("importe");

                dtTemporales.Rows.Add(dr);

            }
            // The result holds the mirrored 8 and 9 lines followed by the adjustment lines; the
            // caller keeps only those that match its account prefixes.
            return dtTemporales;
        }
        #endregion

    }
}
