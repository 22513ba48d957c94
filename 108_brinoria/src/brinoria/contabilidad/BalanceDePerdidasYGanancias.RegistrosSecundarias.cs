/*
 * Merges the secondary rows of the profit and loss listing (the plan and analytic breakdowns) into
 * its result table. FiltrarPorCodigoAnalitico narrows the secondary rows by analytic code, and
 * TratamientoAcumuladosSecun merges accumulated amounts into them, filling the debeacu, haberacu
 * and accumulated balance columns that the injection methods read when _incluiracumulado is set.
 * InyectarRegistrosSecun makes sure the label columns exist, then picks one of two layouts from
 * ordenadoPlanAnalitico. The plan layout keeps only the profit and loss account row and appends
 * the secondary rows, blanking labels that repeat the previous row. The account layout tags every
 * row with a sort key, sorts by it and then has CalcularImporteSinAsignarAlPlan insert "NO
 * ASIGNADO" rows wherever a secondary total differs from its account's data row.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.listados.Clases;

namespace brinoria.contabilidad
{
    public partial class BalanceDePerdidasYGanancias : Listados
    {
        //ldt filtrarporcodigoanalitico()
        private void FiltrarPorCodigoAnalitico(ref System.Data.DataTable ldtSecun)
        {

            // Narrows the secondary rows to the analytic codes chosen in _Filtros; the filter
            // fragment is requested with the And operator so it can follow a base condition.
            string codigoAnaliticoLikeString = this._Filtro_String(this._Filtros, _Tipo_Filtro_String.CodigoAnalitico, "", "codigoanalitico", _Operador_Condicional.And, false);
            // "1=1" keeps the expression valid when the fragment is empty, in which case every row
            // passes.
            string filtroBase = "" + @"1=1 " + codigoAnaliticoLikeString;

            System.Data.DataView dv = ldtSecun.DefaultView;
            dv.RowFilter = filtroBase;
            // ToTable builds a new table with only the rows that pass, and the ref parameter swaps
            // the caller's reference to it; the RowFilter stays set on the original table's
            // DefaultView.
            ldtSecun = dv.ToTable();

        }

        /// <summary>
        /// Replaces every zero in the named columns with DBNull so it shows as blank; for example
        /// 0.00 becomes DBNull, 5 stays. Values Convert.ToDecimal cannot read as a number throw.
        /// </summary>
        private void VaciarSiCero(DataTable dt, params string[] v)
        {
            foreach (DataRow row in dt.Rows)
            {
                foreach (string item in v)
                {
                    if (row[item] != System.DBNull.Value)
                    {
                        // DBNull is skipped above because Convert.ToDecimal throws on it.
                        if (Convert.ToDecimal(row[item]) == 0)
                            row[item] = System.DBNull.Value;
                    }
                }

            }
        }

        //ldt tratamiento de acumulados en las secundarias
        protected void TratamientoAcumuladosSecun(ref System.Data.DataTable ldtSecun, ref System.Data.DataTable ldtAcumSecun)
        {

            // Each accumulated row is matched to a secondary row by cuenta, codplan, codigona1 and
            // codigona2; unmatched ones are appended as new rows, matched ones get their
            // accumulated and monthly columns overwritten. Accumulated debe and haber must be
            // numeric, since Convert.ToDecimal throws on DBNull.
            foreach (DataRow row in ldtAcumSecun.Rows)
            {
                string secunCuenta = row["cuenta"].ToString();
                string secunCodplan = row["codplan"].ToString();
                string secunCodigona1 = row["codigona1"].ToString();
                string secunCodigona2 = row["codigona2"].ToString();

                // The four key values are written into a DataTable.Select expression, each between
                // single quotes.
                string filtroString = " cuenta = '" + secunCuenta + "' and codplan = '" + secunCodplan + "' and codigona1 = '" + secunCodigona1 + "' and codigona2 = '" + secunCodigona2 + "'";

                DataRow[] filtroArray = ldtSecun.Select(filtroString);

                // No row in the period carries this key, so a row is created that holds only
                // accumulated figures.
                if (filtroArray.Count() == 0)
                {
                    DataRow newRow = ldtSecun.NewRow();

                    newRow["EJERCICIO"] = row["EJERCICIO"];

                    newRow["cuenta"] = row["cuenta"];

                    newRow["definicion"] = row["definicion"];

                    newRow["codplan"] = row["codplan"];

                    newRow["nomplan"] = row["nomplan"];

                    newRow["codigona1"] = row["codigona1"];

                    newRow["nombrena1"] = row["nombrena1"];

                    newRow["codigona2"] = row["codigona2"];

                    newRow["nombrena2"] = row["nombrena2"];

                    newRow["codigoanalitico"] = row["codigoanalitico"];

                    newRow["nombreanalitico"] = row["nombreanalitico"];

                    // Period amounts are zero because the key had no movement in the selected
                    // period, only in the accumulated one.
                    newRow["debe"] = 0;

                    newRow["haber"] = 0;

                    newRow["saldodeudor"] = 0;

                    newRow["saldoacreedor"] = 0;

                    // The accumulated source's debe and haber become this row's debeacu and
                    // haberacu.
                    newRow["debeacu"] = row["debe"];

                    newRow["haberacu"] = row["haber"];

                    // Net accumulated balance; a positive value goes to the debit side, anything
                    // else to the credit side as an absolute value. Example: debe 150, haber 200
                    // gives -50, so saldoacreedoracu is 50 and saldodeudoracu stays 0; a zero
                    // balance writes 0 on the credit side.
                    decimal saldo = Convert.ToDecimal(row["debe"]) - Convert.ToDecimal(row["haber"]);

                    newRow["saldodeudoracu"] = 0;

                    newRow["saldoacreedoracu"] = 0;

                    if (saldo > 0)
                    {
                        newRow["saldodeudoracu"] = saldo;
                    }
                    else
                    {
                        newRow["saldoacreedoracu"] = Math.Abs(saldo);
                    }

                    newRow["enero"] = row["enero"];

                    newRow["febrero"] = row["febrero"];

                    newRow["marzo"] = row["marzo"];

                    newRow["abril"] = row["abril"];

                    newRow["mayo"] = row["mayo"];

                    newRow["junio"] = row["junio"];

                    newRow["julio"] = row["julio"];

                    newRow["agosto"] = row["agosto"];

                    newRow["septiembre"] = row["septiembre"];

                    newRow["octubre"] = row["octubre"];

                    newRow["noviembre"] = row["noviembre"];

                    newRow["diciembre"] = row["diciembre"];

                    ldtSecun.Rows.Add(newRow);
                }
                else
                {
                    // Only the first match is updated if Select returns more than one row; the
                    // period columns debe, haber and their balances are left as they were.
                    filtroArray[0]["debeacu"] = row["debe"];
                    filtroArray[0]["haberacu"] = row["haber"];
                    // Both balance columns are reset first so that only the side chosen below
                    // holds a value.
                    filtroArray[0]["saldodeudoracu"] = 0;
                    filtroArray[0]["saldoacreedoracu"] = 0;

                    decimal saldo = Convert.ToDecimal(row["debe"]) - Convert.ToDecimal(row["haber"]);

                    if (saldo > 0)
                    {
                        filtroArray[0]["saldodeudoracu"] = saldo;
                    }
                    else
                    {
                        filtroArray[0]["saldoacreedoracu"] = Math.Abs(saldo);
                    }

                    // Monthly columns are taken from the accumulated row, replacing what the
                    // period row had.
                    filtroArray[0]["enero"] = row["enero"];
                    filtroArray[0]["febrero"] = row["febrero"];
                    filtroArray[0]["marzo"] = row["marzo"];
                    filtroArray[0]["abril"] = row["abril"];
                    filtroArray[0]["mayo"] = row["mayo"];
                    filtroArray[0]["junio"] = row["junio"];
                    filtroArray[0]["julio"] = row["julio"];

                    filtroArray[0]["agosto"] = row["agosto"];
                    filtroArray[0]["septiembre"] = row["septiembre"];
                    filtroArray[0]["octubre"] = row["octubre"];
                    filtroArray[0]["noviembre"] = row["noviembre"];
                    filtroArray[0]["diciembre"] = row["diciembre"];
                }

            }


        }

        /// <summary>
        /// Adds the five label columns when absent (Columns.Add with only a name creates a string
        /// column), then delegates by ordering mode. Both branches return a new table reference, so
        /// the ref parameter is needed to hand it back to the caller.
        /// </summary>
        private void InyectarRegistrosSecun(ref System.Data.DataTable ldtResul, System.Data.DataTable ldtSecun)
        {
            if (!ldtResul.Columns.Contains("codplannomplan"))
            {
                ldtResul.Columns.Add("codplannomplan");
            }

            if (!ldtResul.Columns.Contains("codigona1nombrena1"))
            {
                ldtResul.Columns.Add("codigona1nombrena1");
            }

            if (!ldtResul.Columns.Contains("codigona2nombrena2"))
            {
                ldtResul.Columns.Add("codigona2nombrena2");
            }
            if (!ldtResul.Columns.Contains("codigoanalitico"))
            {
                ldtResul.Columns.Add("codigoanalitico");
            }
            if (!ldtResul.Columns.Contains("nombreanalitico"))
            {
                ldtResul.Columns.Add("nombreanalitico");
            }

            // Plan_analitico ordering uses the plan layout; every other value uses the account
            // layout.
            if (ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
                ldtResul = InyectarRegistrosSecunPlan(ldtResul, ldtSecun);
            else
                ldtResul = InyectarRegistrosSecunCuenta(ldtResul, ldtSecun);
        }

        /// <summary>
        /// Reduces the result to the profit and loss account row and appends one row per secondary
        /// row, in the order they arrive in ldtSecun.
        /// </summary>
        private DataTable InyectarRegistrosSecunPlan(DataTable ldtResul, DataTable ldtSecun)
        {
            // Both sides are trimmed so padding on either account code does not prevent the match.
            DataRow[] arrayRowsSelect = ldtResul.Select("trim(cuenta) = '" + cuentaPerdidasYGanancias.Trim() + "'");

            if (arrayRowsSelect.Length > 0)
            {
                // The matching rows are copied before Clear, since clearing first would detach the
                // rows the array points to.
                System.Data.DataTable dtarrayRowsSelect = arrayRowsSelect.CopyToDataTable();
                ldtResul.Rows.Clear();
                ldtResul = dtarrayRowsSelect.Copy();
            }
            else
            {
                // With no matching account row the result keeps its columns but holds only the
                // secondary rows added below.
                ldtResul.Rows.Clear();
            }

            // A null or empty ldtSecun leaves the result with just the account row, or with no
            // rows.
            if (ldtSecun != null)
            {
                if (ldtSecun.Rows.Count > 0)
                {
                    int i = 0;
                    string codplanSec = string.Empty;
                    string codigona1Sec = string.Empty;
                    string codigona2Sec = string.Empty;

                    while (i < ldtSecun.Rows.Count)
                    {
                        DataRow rowSecudatos = ldtSecun.Rows[i];
                        DataRow newRow = ldtResul.NewRow();

                        newRow["cuenta"] = rowSecudatos["cuenta"];
                        newRow["definicion"] = rowSecudatos["definicion"];
                        newRow["debe"] = rowSecudatos["debe"];
                        newRow["haber"] = rowSecudatos["haber"];
                        newRow["saldodeudor"] = rowSecudatos["saldodeudor"];
                        newRow["saldoacreedor"] = rowSecudatos["saldoacreedor"];
                        newRow["codplannomplan"] = Convert.ToString(rowSecudatos["codplannomplan"]).TrimEnd();
                        newRow["codigona1nombrena1"] = Convert.ToString(rowSecudatos["codigona1nombrena1"]).TrimEnd();
                        newRow["codigona2nombrena2"] = Convert.ToString(rowSecudatos["codigona2nombrena2"]).TrimEnd();
                        newRow["codigoanalitico"] = Convert.ToString(rowSecudatos["codigoanalitico"]).TrimEnd();
                        newRow["nombreanalitico"] = Convert.ToString(rowSecudatos["nombreanalitico"]).TrimEnd();
                        newRow["bold"] = rowSecudatos["bold"];
                        // Accumulated figures are only copied when the listing includes them;
                        // otherwise the total columns keep their defaults.
                        if (this._incluiracumulado)
                        {
                            newRow["debetotal"] = rowSecudatos["debeacu"];
                            newRow["habertotal"] = rowSecudatos["haberacu"];
                            newRow["saldodeudortotal"] = rowSecudatos["saldodeudoracu"];
                            newRow["saldoacreedortotal"] = rowSecudatos["saldoacreedoracu"];
                        }

                        //Se informan el Planx, Analíticax y cuenta Árboles superiores solo cuando cambien respecto a la anterior secundaria
                        if (rowSecudatos["bold"] == System.DBNull.Value || !Convert.ToBoolean(rowSecudatos["bold"]) || (rowSecudatos["ordensec"] != System.DBNull.Value && Convert.ToInt32(rowSecudatos["ordensec"]) == 0))
                        {

                            // Applies to detail rows and to bold rows with ordensec 0. Example: a
                            // row with plan P1, codigona1 X, codigona2 Y followed by P1, X, Z
                            // shows the second row with blank plan and codigona1 labels but keeps
                            // its codigona2 label.
                            if (codplanSec == Convert.ToString(rowSecudatos["codplan"]).TrimEnd())
                                newRow["codplannomplan"] = string.Empty;
                            if (codigona1Sec == Convert.ToString(rowSecudatos["codigona1"]).TrimEnd())
                                newRow["codigona1nombrena1"] = string.Empty;
                            if (codigona2Sec == Convert.ToString(rowSecudatos["codigona2"]).TrimEnd())
                                newRow["codigona2nombrena2"] = string.Empty;

                            // The plan and codigona1 references only move on rows that pass the
                            // condition above, so bold rows with ordensec other than 0 neither
                            // blank their labels nor change these references.
                            codplanSec = Convert.ToString(rowSecudatos["codplan"]).TrimEnd();
                            codigona1Sec = Convert.ToString(rowSecudatos["codigona1"]).TrimEnd();
                        }
                        // codigona2 is tracked on every row, bold totals included.
                        codigona2Sec = Convert.ToString(rowSecudatos["codigona2"]).TrimEnd();

                        newRow["enero"] = rowSecudatos["enero"];
                        newRow["febrero"] = rowSecudatos["febrero"];
                        newRow["marzo"] = rowSecudatos["marzo"];
                        newRow["abril"] = rowSecudatos["abril"];
                        newRow["mayo"] = rowSecudatos["mayo"];
                        newRow["junio"] = rowSecudatos["junio"];
                        newRow["julio"] = rowSecudatos["julio"];
                        newRow["agosto"] = rowSecudatos["agosto"];
                        newRow["septiembre"] = rowSecudatos["septiembre"];
                        newRow["octubre"] = rowSecudatos["octubre"];
                        newRow["noviembre"] = rowSecudatos["noviembre"];
                        newRow["diciembre"] = rowSecudatos["diciembre"];

                        ldtResul.Rows.Add(newRow);
                        // AcceptChanges after each Add leaves every row Unchanged.
                        ldtResul.AcceptChanges();
                        i++;
                    }
                }
            }



            return ldtResul;
        }

        /// <summary>
        /// Builds the account layout: each row gets a colcuenta sort key, secondary rows are
        /// appended with their account code hidden, the table is sorted on colcuenta and the
        /// unassigned-amount rows are added. Columns.Add throws if ldtResul already has a colcuenta
        /// column, so this must run once per table.
        /// </summary>
        private DataTable InyectarRegistrosSecunCuenta(DataTable ldtResul, DataTable ldtSecun)
        {
            // Preparativos antes de meter los registros de secundarias.
            // Para ordenar bien todo, se crea una columna que funciona como la cuenta principal.
            // Con esta columna aplicamos el orden definitivo, y para evitar quebraderos con los Nulls,
            // se rellenan todos estos registros con la misma cuenta principal. Posteriormente, se sustituirá 
            // por la cuenta que corresponda.
            DataColumn idCuentasOrdenadas = new DataColumn("colcuenta", typeof(string));
            // Typed as string, so the later sort on colcuenta is textual.
            ldtResul.Columns.Add(idCuentasOrdenadas);
            foreach (DataRow row in ldtResul.Rows)
            {
                string cuenta = Convert.ToString(row["cuenta"]).TrimEnd();
                // Si la cuenta viene vacia es que estamos en el total general o un total por blanco
                // por lo que hay que rellenarla para que no se produzca un fallo al hacer el trim
                if (String.IsNullOrWhiteSpace(cuenta))
                {
                    // Blank-account rows (totals) get a run of nines as long as the working
                    // account length, e.g. "99999999" for 8 digits, so the string sort puts them
                    // after account codes made of digits. The "TOTAL FINAL" label also makes
                    // EsRegistroSecundarias treat them as secondary rows.
                    cuenta = new String('9', numDigitosDeTrabajo);
                    row["codplannomplan"] = "TOTAL FINAL";
                }
                row["colcuenta"] = cuenta;
            }

            if (ldtSecun != null)
            {
                if (ldtSecun.Rows.Count > 0)
                {
                    int i = 0;
                    // Carried account code: secondary rows with no cuenta of their own inherit the
                    // last non-empty one, starting from the first secondary row's value.
                    string cuenta = ldtSecun.Rows[0]["cuenta"].ToString().TrimEnd();

                    while (i < ldtSecun.Rows.Count)
                    {
                        DataRow rowSecudatos = ldtSecun.Rows[i];
                        DataRow newRow = ldtResul.NewRow();

                        newRow["cuenta"] = "";//La cuenta de secundarias no se inserta para que no muestre cambio de grupo
                        // Example: secondary rows with cuenta "6000", "", "" all get colcuenta
                        // "6000" and so sort next to account 6000.
                        newRow["colcuenta"] = String.IsNullOrEmpty(Convert.ToString(rowSecudatos["cuenta"])) ? cuenta : rowSecudatos["cuenta"];//id que usaremos para ordenar
                        newRow["definicion"] = "";
                        newRow["debe"] = rowSecudatos["debe"];
                        newRow["haber"] = rowSecudatos["haber"];
                        newRow["saldodeudor"] = rowSecudatos["saldodeudor"];
                        newRow["saldoacreedor"] = rowSecudatos["saldoacreedor"];
                        newRow["codplannomplan"] = Convert.ToString(rowSecudatos["codplannomplan"]).TrimEnd();
                        newRow["codigona1nombrena1"] = Convert.ToString(rowSecudatos["codigona1nombrena1"]).TrimEnd();
                        newRow["codigona2nombrena2"] = Convert.ToString(rowSecudatos["codigona2nombrena2"]).TrimEnd();
                        newRow["codigoanalitico"] = Convert.ToString(rowSecudatos["codigoanalitico"]).TrimEnd();
                        newRow["nombreanalitico"] = Convert.ToString(rowSecudatos["nombreanalitico"]).TrimEnd();
                        newRow["bold"] = rowSecudatos["bold"];
                        if (this._incluiracumulado)
                        {
                            newRow["debetotal"] = rowSecudatos["debeacu"];
                            newRow["habertotal"] = rowSecudatos["haberacu"];
                            newRow["saldodeudortotal"] = rowSecudatos["saldodeudoracu"];
                            newRow["saldoacreedortotal"] = rowSecudatos["saldoacreedoracu"];
                        }
                        newRow["enero"] = rowSecudatos["enero"];
                        newRow["febrero"] = rowSecudatos["febrero"];
                        newRow["marzo"] = rowSecudatos["marzo"];
                        newRow["abril"] = rowSecudatos["abril"];
                        newRow["mayo"] = rowSecudatos["mayo"];
                        newRow["junio"] = rowSecudatos["junio"];
                        newRow["julio"] = rowSecudatos["julio"];
                        newRow["agosto"] = rowSecudatos["agosto"];
                        newRow["septiembre"] = rowSecudatos["septiembre"];
                        newRow["octubre"] = rowSecudatos["octubre"];
                        newRow["noviembre"] = rowSecudatos["noviembre"];
                        newRow["diciembre"] = rowSecudatos["diciembre"];

                        //Actualiza la referencia en caso de que esta cambie.
                        if (cuenta == Convert.ToString(rowSecudatos["cuenta"]).TrimEnd() || !String.IsNullOrEmpty(Convert.ToString(rowSecudatos["cuenta"])))
                        {
                            // Once the reference is trimmed, this condition moves it to each
                            // secondary row with a non-empty cuenta.
                            cuenta = Convert.ToString(rowSecudatos["cuenta"]).TrimEnd();
                        }

                        ldtResul.Rows.Add(newRow);
                        ldtResul.AcceptChanges();
                        i++;
                    }
                }

            }


            // Sorting the DefaultView and copying it with ToTable gives a new table in colcuenta
            // order; the original table is not reordered.
            ldtResul.DefaultView.Sort = "colcuenta";
            ldtResul = ldtResul.DefaultView.ToTable();

            // Runs on the sorted table, because the unassigned rows are placed by position right
            // after their total row.
            CalcularImporteSinAsignarAlPlan(ref ldtResul);

            return ldtResul;
        }

        /// <summary>
        /// For each secondary total row, compares its amounts with the data row of the same account
        /// and, if debe, haber or the accumulated debe and haber differ, inserts a "NO ASIGNADO"
        /// row right after the total holding the difference, data minus total.
        /// </summary>
        private void CalcularImporteSinAsignarAlPlan(ref DataTable ldtResul)
        {
            // Data rows are those with all three label columns blank.
            var registrosDatos = ldtResul.AsEnumerable().Cast<DataRow>().Where(r => this.EsRegistroSecundarias(r).Equals(false)).ToList();
            // Totals are processed from the bottom of the table upward; each position is looked up
            // with IndexOf right before inserting, so inserts never use a stale index.
            var registrosTotalesSecundarias = ldtResul.AsEnumerable().Cast<DataRow>().Where(r => this.EsRegistroTotalesSecundarias(r).Equals(true)).Reverse().ToList();
            if (registrosTotalesSecundarias.Any())
            {
                foreach (var regSec in registrosTotalesSecundarias)
                {
                    //Se obtienen los registros de datos de la cuenta padre de la secundaria, quedándonos con el primero (queremos que sea único pero por algún motivo a veces hay más)
                    var cuenta = Convert.ToString(regSec["colcuenta"]).TrimEnd();
                    // colcuenta values are compared trimmed, so trailing padding on either side
                    // does not stop a match.
                    var registrosCuenta = registrosDatos.Where(r => Convert.ToString(r["colcuenta"]).TrimEnd().Equals(cuenta)).ToList();
                    if (registrosCuenta.Any())
                    {
                        // Only the first data row for the account is compared with the total.
                        var registroDatos = registrosCuenta.First();

                        //Comparamos cada importe, si es distinto de cero, creamos la fila
                        decimal diferenciaDebe;
                        decimal diferenciaHaber;
                        // Example: data debe 1000 and total debe 800 give diferenciaDebe 200 and a
                        // true result, so a row is created even if haber matches.
                        if (this.ExisteDiferenciaImporte(registroDatos, regSec, out diferenciaDebe, out diferenciaHaber))
                        {
                            var newRow = ldtResul.NewRow();
                            // CopiarRow does not copy codigoanalitico, nombreanalitico or the four
                            // total columns, so those stay at the new row's defaults unless set
                            // below.
                            CopiarRow(regSec, ref newRow);

                            var codPlanAnalitico = "";
                            // The label must be longer than five characters and not exactly
                            // "TOTAL"; Substring(6) drops "TOTAL" and the character after it.
                            // Example: "TOTAL P01 General" gives "P01 General", so the new label
                            // is "NO ASIGNADO P01 General"; an empty remainder means no row is
                            // inserted.
                            if (regSec["codplannomplan"].ToString().Trim() != "TOTAL" && regSec["codplannomplan"].ToString().Trim().Length > 5)
                                codPlanAnalitico = Convert.ToString(regSec["codplannomplan"]).TrimEnd().Substring(6); //Nos quedamos con el Plan Analítico

                            if (!String.IsNullOrEmpty(codPlanAnalitico))
                            {
                                newRow["codplannomplan"] = "NO ASIGNADO " + codPlanAnalitico;
                                // Each amount column gets data minus total; the boolean result of
                                // the per-column calls below is not used, only the out value.
                                newRow["debe"] = diferenciaDebe;
                                newRow["haber"] = diferenciaHaber;

                                decimal saldoACreedor;
                                this.ExisteDiferenciaImporte(registroDatos, regSec, "saldodeudor", out saldoACreedor);
                                newRow["saldodeudor"] = saldoACreedor;

                                decimal saldoADeudor;
                                this.ExisteDiferenciaImporte(registroDatos, regSec, "saldoacreedor", out saldoADeudor);
                                newRow["saldoacreedor"] = saldoADeudor;

                                if (this._incluiracumulado)
                                {
                                    decimal DebeTotal;
                                    this.ExisteDiferenciaImporte(registroDatos, regSec, "debetotal", out DebeTotal);
                                    newRow["debetotal"] = DebeTotal;

                                    decimal HaberTotal;
                                    this.ExisteDiferenciaImporte(registroDatos, regSec, "habertotal", out HaberTotal);
                                    newRow["habertotal"] = HaberTotal;

                                    decimal SaldoDeudorTotal;
                                    this.ExisteDiferenciaImporte(registroDatos, regSec, "saldodeudortotal", out SaldoDeudorTotal);
                                    newRow["saldodeudortotal"] = SaldoDeudorTotal;

                                    decimal SaldoAcreedorTotal;
                                    this.ExisteDiferenciaImporte(registroDatos, regSec, "saldoacreedortotal", out SaldoAcreedorTotal);
                                    newRow["saldoacreedortotal"] = SaldoAcreedorTotal;
                                }

                                // Without mostrarMeses the month columns keep the values CopiarRow
                                // copied from the total row.
                                if (this.mostrarMeses) //Si se muestran los meses
                                {

                                    decimal enero;
                                    this.ExisteDiferenciaImporte(registroDatos, regSec, "enero", out enero);
                                    newRow["enero"] = enero;

                                    decimal febrero;
                                    this.ExisteDiferenciaImporte(registroDatos, regSec, "febrero", out febrero);
                                    newRow["febrero"] = febrero;

                                    decimal marzo;
                                    this.ExisteDiferenciaImporte(registroDatos, regSec, "marzo", out marzo);
                                    newRow["marzo"] = marzo;

                                    decimal abril;
                                    this.ExisteDiferenciaImporte(registroDatos, regSec, "abril", out abril);
                                    newRow["abril"] = abril;

                                    decimal mayo;
                                    this.ExisteDiferenciaImporte(registroDatos, regSec, "mayo", out mayo);
                                    newRow["mayo"] = mayo;

                                    decimal junio;
                                    this.ExisteDiferenciaImporte(registroDatos, regSec, "junio", out junio);
                                    newRow["junio"] = junio;

                                    decimal julio;
                                    this.ExisteDiferenciaImporte(registroDatos, regSec, "julio", out julio);
                                    newRow["julio"] = julio;

                                    decimal agosto;
                                    this.ExisteDiferenciaImporte(registroDatos, regSec, "agosto", out agosto);
                                    newRow["agosto"] = agosto;

                                    decimal septiembre;
                                    this.ExisteDiferenciaImporte(registroDatos, regSec, "septiembre", out septiembre);
                                    newRow["septiembre"] = septiembre;

                                    decimal octubre;
                                    this.ExisteDiferenciaImporte(registroDatos, regSec, "octubre", out octubre);
                                    newRow["octubre"] = octubre;

                                    decimal noviembre;
                                    this.ExisteDiferenciaImporte(registroDatos, regSec, "noviembre", out noviembre);
                                    newRow["noviembre"] = noviembre;

                                    decimal diciembre;
                                    this.ExisteDiferenciaImporte(registroDatos, regSec, "diciembre", out diciembre);
                                    newRow["diciembre"] = diciembre;

                                }

                                // Bold makes the new row display like the total it follows.
                                newRow["bold"] = true;

                                // InsertAt at index + 1 places the row directly under its total,
                                // so it lies within that account's group.
                                int index = ldtResul.Rows.IndexOf(regSec);
                                ldtResul.Rows.InsertAt(newRow, index + 1);
                                ldtResul.AcceptChanges();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the account, sort key, amount, label, bold and month columns from one row to
        /// another; both rows must have every column named here or the indexer throws.
        /// </summary>
        private static void CopiarRow(DataRow rowOrigen, ref DataRow rowDestino)
        {
            rowDestino["cuenta"] = rowOrigen["cuenta"];
            rowDestino["colcuenta"] = rowOrigen["colcuenta"];
            rowDestino["definicion"] = rowOrigen["definicion"];
            rowDestino["debe"] = rowOrigen["debe"];
            rowDestino["haber"] = rowOrigen["haber"];
            rowDestino["saldodeudor"] = rowOrigen["saldodeudor"];
            rowDestino["saldoacreedor"] = rowOrigen["saldoacreedor"];
            rowDestino["codplannomplan"] = rowOrigen["codplannomplan"];
            rowDestino["codigona1nombrena1"] = rowOrigen["codigona1nombrena1"];
            rowDestino["codigona2nombrena2"] = rowOrigen["codigona2nombrena2"];
            rowDestino["bold"] = rowOrigen["bold"];
            rowDestino["enero"] = rowOrigen["enero"];
            rowDestino["febrero"] = rowOrigen["febrero"];
            rowDestino["marzo"] = rowOrigen["marzo"];
            rowDestino["abril"] = rowOrigen["abril"];
            rowDestino["mayo"] = rowOrigen["mayo"];
            rowDestino["junio"] = rowOrigen["junio"];
            rowDestino["julio"] = rowOrigen["julio"];
            rowDestino["agosto"] = rowOrigen["agosto"];
            rowDestino["septiembre"] = rowOrigen["septiembre"];
            rowDestino["octubre"] = rowOrigen["octubre"];
            rowDestino["noviembre"] = rowOrigen["noviembre"];
            rowDestino["diciembre"] = rowOrigen["diciembre"];
        }

        /// <summary>
        /// Reports whether the data row and the total differ in debe or haber, or, with
        /// _incluiracumulado, in debetotal or habertotal; the debe and haber differences are
        /// returned through the out parameters. Balance and month columns do not count toward the
        /// result.
        /// </summary>
        private bool ExisteDiferenciaImporte(DataRow registroDatos, DataRow totalSecundaria, out decimal debe, out decimal haber)
        {
            var diferenciaDebe = ExisteDiferenciaImporte(registroDatos, totalSecundaria, "debe", out debe);
            var diferenciaHaber = ExisteDiferenciaImporte(registroDatos, totalSecundaria, "haber", out haber);
            var diferenciaDebeAcu = false;
            var diferenciaHaberAcu = false;
            decimal debeAcu = 0;
            decimal haberAcu = 0;
            // Without accumulated figures both accumulated flags stay false, so only period debe
            // and haber decide.
            if (this._incluiracumulado)
            {
                diferenciaDebeAcu = ExisteDiferenciaImporte(registroDatos, totalSecundaria, "debetotal", out debeAcu);
                diferenciaHaberAcu = ExisteDiferenciaImporte(registroDatos, totalSecundaria, "habertotal", out haberAcu);
            }

            return diferenciaDebe || diferenciaHaber || diferenciaDebeAcu || diferenciaHaberAcu;
        }

        /// <summary>
        /// Subtracts the total's value from the data row's value for one column and reports whether
        /// they differ; blanks count as zero, so DBNull against 0 is no difference. Example: 1000
        /// against DBNull gives 1000 and true.
        /// </summary>
        private bool ExisteDiferenciaImporte(DataRow rowDatos, DataRow rowSecundaria, string campo, out decimal diferencia)
        {
            var datos = ObtenerImporteCampo(rowDatos, campo);
            var secundarias = ObtenerImporteCampo(rowSecundaria, campo);
            diferencia = datos - secundarias;
            return !datos.Equals(secundarias);
        }

        /// <summary>
        /// Reads a column as decimal, with DBNull treated as 0; an unknown column name throws from
        /// the DataRow indexer, and a value that is not numeric throws from Convert.ToDecimal.
        /// </summary>
        private decimal ObtenerImporteCampo(DataRow row, string campo)
        {
            if (row[campo] == null || row[campo] == DBNull.Value)
                return 0;
            return Convert.ToDecimal(row[campo]);
        }

        /// <summary>
        /// A row is secondary when any of its plan or analytic label columns holds non-blank text.
        /// </summary>
        private bool EsRegistroSecundarias(DataRow row)
        {
            var info = Convert.ToString(row["codplannomplan"]);
            var info1 = Convert.ToString(row["codigona1nombrena1"]);
            var info2 = Convert.ToString(row["codigona2nombrena2"]);

            return !String.IsNullOrWhiteSpace(info) ||
                   !String.IsNullOrWhiteSpace(info1) ||
                   !String.IsNullOrWhiteSpace(info2);
        }

        /// <summary>
        /// A secondary total must be secondary, bold, labelled with a plan text starting with
        /// "TOTAL" and have both analytic label columns blank.
        /// </summary>
        private bool EsRegistroTotalesSecundarias(DataRow row)
        {
            var registroSecundaria = EsRegistroSecundarias(row).Equals(true);
            // Only a boolean true counts; DBNull or any other value is treated as not bold.
            var isBold = row["bold"].Equals(true);
            // StartsWith is case-sensitive, so a label written in lower case is not a total.
            var isTotal = Convert.ToString(row["codplannomplan"]).StartsWith("TOTAL");
            var isTotalNoPlan = String.IsNullOrWhiteSpace(Convert.ToString(row["codigona1nombrena1"])) &&
                                String.IsNullOrWhiteSpace(Convert.ToString(row["codigona2nombrena2"]));
            return registroSecundaria && isBold && isTotal && isTotalNoPlan;
        }
    }
}
