/*
 * Converts the purchasing data of the current fiscal year's management database to multi-currency
 * form, as a post-process on that database. _Execute stores the group info, then calls each
 * conversion in a fixed order: document headers, purchase proposals, purchase expenses, accounting
 * entries, supplier references, supplier defaults and discounts. Only for the first registered
 * fiscal year does it also set an option flag. Each step builds SQL against tables resolved
 * through DB.SQLDatabaseReal and runs it, and a failure is reported through NotificarError without
 * stopping the sequence. Some steps also log, as warnings, cash-basis records whose currency is
 * not '000'.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Instalador.Clases
{
    public class ProcesoDTSMultidivisaCompras : ProcesoDTSPostBase
    {
        /// <summary>
        /// Group info for the run. _Execute sets it, and the two database-name properties read it,
        /// so a step called before _Execute would dereference null.
        /// </summary>
        private InfoGrupo _oInfoGrupo;
        /// <summary>
        /// Name of the current fiscal year's management database, where every query of this class
        /// runs.
        /// </summary>
        private string _cDataBaseGestion
        {
            get
            {
                return _oInfoGrupo._EjercicioActual._bd;
            }
        }

        /// <summary>
        /// Name of the common database, used only when the option flag is activated.
        /// </summary>
        private string _cDataBaseComunes
        {
            get
            {
                return _oInfoGrupo._ComunesInfo._bd;
            }
        }

        public ProcesoDTSMultidivisaCompras()
        {
        }

        public override TipoProcesoAdicional _TipoProceso
        {
            get
            {
                return TipoProcesoAdicional.PostProceso;
            }
        }

        /// <summary>
        /// Builds a new one-item list on each read, so the process is declared only for the
        /// management action.
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> accions = new List<AccionProcesoAdicional>();
                accions.Add(AccionProcesoAdicional.Gestion);
                return accions;
            }
        }

        public override string _Descripcion
        {
            get
            {
                return "Conversión de la multidivisa en compras";
            }
        }

        public override bool _EjecutarSiempre
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Always returns true, because the steps' boolean results are not collected. A failing
        /// step only reports its error before the next step runs.
        /// </summary>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            bool lbReturn = true;
            // Must be assigned before any step runs, since every table name is resolved through
            // this group info.
            _oInfoGrupo = toInfoGrupo;

            ConversionDocumentos();
            ConversionDocumentosPropuestaCompra();
            ConversionDocumentosGastosCompra();
            ConversionAsientosDivisa();
            ConversionReferpro();
            ConversionProveedAdaptar();
            ConversionDivisaCompras();
                        
            // The option flag is written only when the management database comes first among the
            // group's fiscal years (see NumeroEjercicio).
            if (NumeroEjercicio(1))
            {
                ConversionDivisaOpcflag();
            }

            return lbReturn;
        }

        #region ConversionDocumentos
        /// <summary>
        /// Recomputes the currency total of quote, order, deposit and delivery-note headers. It
        /// then logs delivery notes under cash basis (recc=1) whose currency is not '000'. The
        /// return value is the result of that log query, not of the update.
        /// </summary>
        private bool ConversionDocumentos()
        {
            bool lbReturn = true;
            string lcSql = "";

            List<string> laTablasInsert = new List<string>();
            laTablasInsert.Add("C_PRECOM");
            laTablasInsert.Add("C_PEDICO");
            laTablasInsert.Add("C_DEPCOM");
            laTablasInsert.Add("C_ALBCOM");

            // Builds one UPDATE per header table, and all of them go to a single SQLExec call. The
            // CAMBIO != 0 filter avoids division by zero; for example, TOTALDOC 120 with CAMBIO
            // 1.2 gives TOTALDIV 100.
            foreach (string lcTabla in laTablasInsert)
            {
                lcSql = lcSql + "update " + DB.SQLDatabaseReal(_cDataBaseGestion, lcTabla) + " "+
                                       "SET TOTALDIV = TOTALDOC / CAMBIO "+ 
                             "WHERE CAMBIO != 0";
            }

            lbReturn = DB.SQLExec(lcSql);

            if (!lbReturn)
            {
                NotificarError("ERROR " + 
                    "Se ha producido un error en la actualización de los documentos. " + System.Environment.NewLine +
                    DB.Error_Message + ".");
            }

            // Rows selected here are only written to the log; they are not modified.
            DataTable ldtRecargoCajaConMonedaDiferente = new DataTable();

            lcSql = "SELECT empresa,numero,proveedor " + System.Environment.NewLine +
                     " FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "C_ALBCOM") + " " +  System.Environment.NewLine +
                     " WHERE recc=1 and divisa!='000'";

            lbReturn = DB.SQLExec(lcSql, ref ldtRecargoCajaConMonedaDiferente);

            // A failed query, a null table or an empty result writes nothing to the log.
            if (lbReturn && ldtRecargoCajaConMonedaDiferente != null && ldtRecargoCajaConMonedaDiferente.Rows.Count > 0)
            {
                bool lbPrimeraVez = true;

                foreach (DataRow row in ldtRecargoCajaConMonedaDiferente.Rows)
                {
                    // The heading warning is written once, before the first listed document; the
                    // rows after it are logged as plain entries.
                    if (lbPrimeraVez)
                    {
                        Functions._SaveLog(Params._LogFile,
                            "Documentos de la tabla C_ALBCOM acogidos a criterio de caja y con moneda diferente de Euro:", false, true,
                                eTiposAviso.Aviso);
                    }

                    Functions._SaveLog(Params._LogFile, "Empresa: " + Convert.ToString(row["empresa"]) +
                        ", Número: " + Convert.ToString(row["numero"]) +
                         ", Proveedor: " + Convert.ToString(row["proveedor"]), false, true,
                            eTiposAviso.SinAviso);

                    lbPrimeraVez = false;
                }
            }

            Functions._DisposeDatatable(ldtRecargoCajaConMonedaDiferente);

            return lbReturn;
        }

        /// <summary>
        /// Fills the currency amount of purchase proposals in currency '000' by multiplying, not
        /// dividing, the proposal total by the exchange rate. For example, TOTALPROP 50 with CAMBIO
        /// 1 gives IMPDIVISA 50.
        /// </summary>
        private bool ConversionDocumentosPropuestaCompra()
        {
            bool lbReturn = DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "C_PRECOM") + " SET IMPDIVISA = TOTALPROP * CAMBIO WHERE DIVISA = '000'");

            if (!lbReturn)
            {
                NotificarError("ERROR " +
                    "Se ha producido un error en la actualización tabla 'C_PRECOM'. " + System.Environment.NewLine +
                    DB.Error_Message + ".");
            }
            return lbReturn;
        }

        /// <summary>
        /// Converts the expense amounts in REP_GAS and GAS_ALB to currency by dividing each one by
        /// the exchange rate of its delivery note. Only the GAS_ALB result is returned; a REP_GAS
        /// failure is reported but does not change the return value.
        /// </summary>
        private bool ConversionDocumentosGastosCompra()
        {
            // Runs two passes per table. Rows with tipo=0 match the expense's factura against the
            // delivery-note number, and rows with tipo=1 match it against the delivery note's
            // factura field. Both keys join company, supplier and the trimmed document number, and
            // notes with a zero rate are skipped.
            if (!DB.SQLExec(
                     "UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "REP_GAS") + "         " +
                     "set GASTODIV = repgas.gasto / albcom.cambio " +
                     " from " +
                        DB.SQLDatabaseReal(_cDataBaseGestion, "REP_GAS") + " repgas " +
                        " INNER JOIN " + DB.SQLDatabaseReal(_cDataBaseGestion, "C_ALBCOM") + " albcom " +
                            "on repgas.empresa + repgas.PROVEEDOR + ltrim(rtrim(repgas.factura)) = albcom.empresa + albcom.PROVEEDOR + ltrim(rtrim(albcom.numero)) " +
                    " WHERE tipo=0 AND albcom.cambio != 0; " +

                    "UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "REP_GAS") + "         " +
                      "set GASTODIV = repgas.gasto / albcom.cambio " +
                      " from " +
                         DB.SQLDatabaseReal(_cDataBaseGestion, "REP_GAS") + " repgas " +
                         " INNER JOIN " + DB.SQLDatabaseReal(_cDataBaseGestion, "C_ALBCOM") + " albcom " +
                             "on repgas.empresa + repgas.PROVEEDOR + ltrim(rtrim(repgas.factura)) = albcom.empresa + albcom.PROVEEDOR + ltrim(rtrim(albcom.factura)) " +
                   " WHERE tipo=1 AND albcom.cambio != 0"
                   ))

            {
                NotificarError("ERROR " +
                    "Se ha producido un error en la actualización tabla 'REP_GAS'. " + System.Environment.NewLine +
                    DB.Error_Message + ".");
            }

            // Applies the same two-pass join as REP_GAS to the importe column of GAS_ALB.
            bool lbReturn = DB.SQLExec(
                         "UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "GAS_ALB") + "         " +
                         "set IMPORTEDIV = gas.importe  / albcom.cambio " +
                         " from " +
                            DB.SQLDatabaseReal(_cDataBaseGestion, "GAS_ALB") + " gas " +
                            " INNER JOIN " + DB.SQLDatabaseReal(_cDataBaseGestion, "C_ALBCOM") + " albcom " +
                                "on gas.empresa + gas.PROVEEDOR + ltrim(rtrim(gas.factura)) = albcom.empresa + albcom.PROVEEDOR + ltrim(rtrim(albcom.numero)) " +
                        " WHERE tipo=0 AND albcom.cambio != 0; " +

                        "UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "GAS_ALB") + "         " +
                          "set IMPORTEDIV = gas.importe / albcom.cambio " +
                          " from " +
                             DB.SQLDatabaseReal(_cDataBaseGestion, "GAS_ALB") + " gas " +
                             " INNER JOIN " + DB.SQLDatabaseReal(_cDataBaseGestion, "C_ALBCOM") + " albcom " +
                                 "on gas.empresa + gas.PROVEEDOR + ltrim(rtrim(gas.factura)) = albcom.empresa + albcom.PROVEEDOR + ltrim(rtrim(albcom.factura)) " +
                       " WHERE tipo=1 AND albcom.cambio != 0"
                       );

            if (!lbReturn)
            {
                NotificarError("ERROR " +
                    "Se ha producido un error en la actualización tabla 'GAS_ALB'. " + System.Environment.NewLine +
                    DB.Error_Message + ".");
            }

            return lbReturn;
        }

        /// <summary>
        /// Derives currency amounts for withholding lines and other entry lines from the exchange
        /// rate of their accounting-entry header. Only lines whose currency amount is still zero
        /// are touched, so lines already converted keep their values on a rerun.
        /// </summary>
        private bool ConversionAsientosDivisa()
        {
            // Multiplying by 1/cambio is the same as dividing: base 200 with cambio 2 gives
            // basediv 100. Headers with a zero rate are excluded.
            if (!DB.SQLExec(@"
                     UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "RETREPER") + @" 
                          set retreper.retdiv = retreper.retencio * (1 / asientos.cambio) , retreper.basediv = retreper.base * (1 / asientos.cambio) 
                          from " + DB.SQLDatabaseReal(_cDataBaseGestion, "RETREPER") + @" retreper 
                          INNER JOIN " + DB.SQLDatabaseReal(_cDataBaseGestion, "ASIENTOS") + @" asientos 
                            on retreper.asi = asientos.ASI 
                          WHERE retreper.retdiv = 0 and asientos.cambio <> 0"))
            {
                NotificarError("ERROR " +
                    "Se ha producido un error en la actualización tabla 'RETREPER'. " + System.Environment.NewLine +
                    DB.Error_Message + ".");
            }

         // Besides the amounts, copies the header's currency code onto each line. Lines with a
         // nonzero debediv are left unchanged, credit amount and currency included.
         bool   lbReturn = DB.SQLExec(@"
                      UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "OTRASIEN") + @" 
                        set divisa = asientos.divisa, otrasien.debediv = otrasien.debe * (1 / asientos.cambio), otrasien.haberdiv = otrasien.haber * (1 / asientos.cambio) 
                        from " + DB.SQLDatabaseReal(_cDataBaseGestion, "OTRASIEN") + @" otrasien 
                        INNER JOIN " + DB.SQLDatabaseReal(_cDataBaseGestion, "ASIENTOS") + @" asientos 
                            on otrasien.asi = asientos.ASI 
                        WHERE otrasien.debediv = 0 and asientos.cambio <> 0");

            if (!lbReturn)
            {
                NotificarError("ERROR " +
                    "Se ha producido un error en la actualización tabla 'OTRASIEN'. " + System.Environment.NewLine +
                    DB.Error_Message + ".");
            }

            return lbReturn;
        }
        #endregion 


        #region ConversionReferpro

        /// <summary>
        /// Recalculates each supplier reference's net cost, exchange rate and base-currency cost,
        /// rounds them to the currency's decimals, and writes them back in batched UPDATEs. The
        /// return value reflects only the query on the currency table, not the updates.
        /// </summary>
        private bool ConversionReferpro()
        {
            bool lbReturn = true;

            decimal lnTasaCambio = 0;
            decimal lnPrecioCoste = 0;
            decimal lnPrecioCosteBase = 0;
            int lnDecimales = 0;
            Dictionary<string, int> ldicMonedas = new Dictionary<string, int>();

            StringBuilder lcSql = new StringBuilder();


            DataTable ldtCotiza = new DataTable();

            // Loads all exchange rates once, to be filtered in memory for each row. The next query
            // overwrites this query's result.
            lbReturn = DB.SQLExec("SELECT * FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "COTIZA") + " " +
                   System.Environment.NewLine +
                   " ORDER BY FECHA DESC", ref ldtCotiza);
                         
            bool lbExisteCotiza = ldtCotiza != null && ldtCotiza.Rows.Count > 0;

            DataTable ldtReferpro = new DataTable();

            lbReturn = DB.SQLExec("SELECT * FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "REFERPRO") + " where fecha_ult is not null",
                ref ldtReferpro);

            // Only references that have a last-purchase date are processed; if none do, there is
            // nothing to convert.
            if (ldtReferpro == null || ldtReferpro.Rows.Count == 0)
            {
                return true;
            }

            DataTable ldtMonedas = new DataTable();

            lbReturn = DB.SQLExec("SELECT codigo, decimales FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "MONEDA") + " ", ref ldtMonedas);

            // Maps each currency code, uppercased and trimmed, to its decimal count. With no rows
            // the map stays empty, and every currency falls back to 2 decimals.
            if (ldtMonedas != null && ldtMonedas.Rows.Count > 0)
            {
                ldicMonedas = ldtMonedas.AsEnumerable()
               .ToDictionary<DataRow, string, int>(row => Convert.ToString(row["codigo"]).ToUpper().Trim(), row => Convert.ToInt16(row["decimales"]));

                Functions._DisposeDatatable(ldtMonedas);
            }

            int lnRegistros = 0;

            foreach (DataRow ldr in ldtReferpro.Rows)
            {
                // Resets these values for each row, so a rate or base cost from the previous
                // reference never carries over when no rate is found.
                lnTasaCambio = 0;
                lnPrecioCosteBase = 0;
                lnDecimales = 2;

                try
                {
                    // Null columns default to currency '000', to DateTime.MinValue for the date,
                    // and to zero for prices, discounts and expense.
                    string lcMoneda =
                        (!DBNull.Value.Equals(ldr["MONEDA"])) ?
                        Convert.ToString(ldr["MONEDA"]) :
                        "000";

                    DateTime ldFechaUlt =
                        (!DBNull.Value.Equals(ldr["fecha_ult"])) ?
                        Convert.ToDateTime(ldr["fecha_ult"]) :
                            DateTime.MinValue;

                    decimal lnPCOMPRA =
                        (!DBNull.Value.Equals(ldr["PCOMPRA"])) ?
                        Convert.ToDecimal(ldr["PCOMPRA"]) :
                            0;

                    decimal lnDTO1 =
                        (!DBNull.Value.Equals(ldr["DTO1"])) ?
                        Convert.ToDecimal(ldr["DTO1"]) :
                            0;

                    decimal lnDTO2 =
                        (!DBNull.Value.Equals(ldr["DTO2"])) ?
                        Convert.ToDecimal(ldr["DTO2"]) :
                            0;

                    decimal lnDTO3 =
                        (!DBNull.Value.Equals(ldr["DTO3"])) ?
                        Convert.ToDecimal(ldr["DTO3"]) :
                            0;

                    decimal lnDTO4 =
                        (!DBNull.Value.Equals(ldr["DTO4"])) ?
                        Convert.ToDecimal(ldr["DTO4"]) :
                            0;

                    decimal lnDTO5 =
                        (!DBNull.Value.Equals(ldr["DTO5"])) ?
                        Convert.ToDecimal(ldr["DTO5"]) :
                            0;

                    decimal lnDTO6 =
                        (!DBNull.Value.Equals(ldr["DTO6"])) ?
                        Convert.ToDecimal(ldr["DTO6"]) :
                            0;

                    decimal lnDTO7 =
                        (!DBNull.Value.Equals(ldr["DTO7"])) ?
                        Convert.ToDecimal(ldr["DTO7"]) :
                            0;

                    decimal lnGasto =
                        (!DBNull.Value.Equals(ldr["GASTO"])) ?
                        Convert.ToDecimal(ldr["GASTO"]) :
                            0;

                    // Applies the seven discounts in cascade, then adds the expense. For example,
                    // PCOMPRA 100, DTO1 10, DTO2 5 and GASTO 2 give 100 × 0.9 × 0.95 + 2 = 87.5.
                    lnPrecioCoste = lnPCOMPRA *
                            ((1 - (lnDTO1 / 100)) *
                            (1 - (lnDTO2 / 100)) *
                            (1 - (lnDTO3 / 100)) *
                            (1 - (lnDTO4 / 100)) *
                            (1 - (lnDTO5 / 100)) *
                            (1 - (lnDTO6 / 100)) *
                            (1 - (lnDTO7 / 100))) +
                            lnGasto;

                    // Picks the most recent rate for the reference's currency dated on or before
                    // its last purchase; with no match, FirstOrDefault returns 0. The currency
                    // code is compared as read, without trimming or case change.
                    if (lbExisteCotiza)
                    {
                        lnTasaCambio =
                            ldtCotiza.AsEnumerable()
                            .Where(r => r.Field<string>("codigo") == lcMoneda &&
                                r.Field<DateTime>("fecha") <= ldFechaUlt)
                            .OrderByDescending(p => p.Field<DateTime>("fecha"))
                            .Select(s => s.Field<decimal>("cotiza"))
                            .FirstOrDefault();
                    }

                    // With a rate of 0 the base cost stays 0; otherwise, for example, cost 87.5 at
                    // rate 1.2 gives 105.
                    if (lnTasaCambio != 0)
                    {
                        lnPrecioCosteBase = lnPrecioCoste * lnTasaCambio;
                    }

                    // The same untrimmed code is used to look up the decimals, so a code stored
                    // with padding or in lowercase falls back to 2 decimals.
                    lnDecimales = ObtenerDecimales(lcMoneda, ldicMonedas);

                    // Each reference is updated by its full key of supplier, article, size, colour
                    // and currency. Cost and base cost are rounded, while the rate is written
                    // unrounded.
                    lcSql.Append(@"
                            UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "REFERPRO") + @" 
                                set coste = " + DB.SQLString(Round(lnPrecioCoste, lnDecimales)) + @", 
                                    cambio = " + DB.SQLString((lnTasaCambio)) + @", 
                                    c_base = " + DB.SQLString(Round(lnPrecioCosteBase, lnDecimales)) + @" 
                                where PROVEEDOR = " + DB.SQLString(Convert.ToString(ldr["PROVEEDOR"])) + @"  AND 
                                	ARTICULO  = " + DB.SQLString(Convert.ToString(ldr["ARTICULO"])) + @" AND 
                                     	TALLA  = " + DB.SQLString(Convert.ToString(ldr["TALLA"])) + @" AND 
                                     	COLOR  = " + DB.SQLString(Convert.ToString(ldr["COLOR"])) + @" AND 
                                        MONEDA    = " + DB.SQLString(Convert.ToString(ldr["MONEDA"])) + @" ; " + System.Environment.NewLine
                        );

                    // The counter is checked before it is incremented, so the first batch is sent
                    // after 5002 statements and each later one after 5001. Clearing the builder
                    // after each send keeps the SQL string from growing without limit.
                    if (lnRegistros > 5000)
                    {
                        EjecutarSql(lcSql.ToString(), "REFERPRO");
                        lnRegistros = 0;
                        lcSql.Clear();
                    }

                    lnRegistros++;
                }
                catch (Exception ex)
                {
                    // An exception on one row skips that row without any report, and the loop goes
                    // on to the next reference.
                    string s = ex.Message;
                }
            }

            // Sends the statements left over after the last full batch.
            if (!string.IsNullOrWhiteSpace(lcSql.ToString()))
            {
                EjecutarSql(lcSql.ToString(), "REFERPRO");
            }

            lcSql.Clear();

            Functions._DisposeDatatable(ldtCotiza);
            Functions._DisposeDatatable(ldtReferpro);

            return lbReturn;
        }

        /// <summary>
        /// Rounds midpoints away from zero, so 2.345 with 2 digits gives 2.35, and -2.345 gives
        /// -2.35.
        /// </summary>
        private decimal Round(decimal tnNumero, int tnDigitos)
        {
            return Decimal.Round(tnNumero, tnDigitos, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Returns the currency's decimal count, or 2 when the code is not in the map. TryGetValue
        /// sets the out value to 0 on a miss, which is why it is reassigned.
        /// </summary>
        private int ObtenerDecimales(string tcMoneda, Dictionary<string, int> dicMonedas)
        {
            int lnDecimales = 0;

            if (!dicMonedas.TryGetValue(tcMoneda, out lnDecimales))
            {
                lnDecimales = 2; 
            }

            return lnDecimales;
        }

        #endregion 

        #region ConversionProveedAdaptar
        /// <summary>
        /// Replaces blank language fields on suppliers with '000'. Each update runs only if a '000'
        /// code exists in the table checked first. Always returns true, since failures surface only
        /// through EjecutarSql's notification.
        /// </summary>
        private bool ConversionProveedAdaptar()
        {
            string lcSqlGlobal = "";
            bool lbReturn = true;


            // idioma_imp is set only when the IDIOMA table holds a '000' code.
            if (ExisteRegistro("IDIOMA"))
            {
                lcSqlGlobal = @"
                       UPDATE  " + DB.SQLDatabaseReal(_cDataBaseGestion, "PROVEED") + @" 
                       SET idioma_imp = '000'
                       WHERE idioma_imp = ''; ";
            }

            // idioma is set only when the MONEDA table holds a '000' code.
            if (ExisteRegistro("MONEDA"))
            {
                lcSqlGlobal += @"
                       UPDATE  " + DB.SQLDatabaseReal(_cDataBaseGestion, "PROVEED") + @" 
                       SET idioma = '000'
                       WHERE idioma = ''; ";
            }

            if (!string.IsNullOrWhiteSpace(lcSqlGlobal))
            {
                EjecutarSql(lcSqlGlobal, "PROVEED");
            }

            return lbReturn;
        }

        /// <summary>
        /// True only when the query succeeds and the given table has at least one row with codigo
        /// '000'.
        /// </summary>
        private bool ExisteRegistro(string tcTabla)
        {
            DataTable ldtPorIdioma = new DataTable();

            bool lbReturn = DB.SQLExec(@"
                       SELECT codigo FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, tcTabla) + @" 
                       WHERE codigo = '000'",
                    ref ldtPorIdioma) &&
                    ldtPorIdioma != null &&
                    ldtPorIdioma.Rows.Count > 0;

            Functions._DisposeDatatable(ldtPorIdioma);

            return lbReturn;
        }

        /// <summary>
        /// Runs a batch and reports any failure, naming the table. The result is not returned, so
        /// callers cannot act on it.
        /// </summary>
        private void EjecutarSql(string tcSql, string tcTabla)
        {
            if (!DB.SQLExec(tcSql))
            {
                NotificarError("ERROR " +
                    "Se ha producido un error en la actualización de la tabla " + tcTabla + ". " + System.Environment.NewLine +
                    DB.Error_Message + ".");
            }
        }

        #endregion

        #region ConversionDivisaCompras
        /// <summary>
        /// Fills blank currencies in supplier discounts with '000'. It then logs suppliers under
        /// either cash-basis flag whose idioma is neither blank nor '000', and returns the result
        /// of that log query.
        /// </summary>
        private bool ConversionDivisaCompras()
        {
            bool lbReturn = true;

            lbReturn = DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "DESC_PRO") + " SET moneda = '000' where moneda=''");
            
            if (!lbReturn)
            {
                NotificarError("ERROR " +
                    "Se ha producido un error en la actualización tabla 'DESC_PRO'. " + System.Environment.NewLine +
                    DB.Error_Message + ".");
            }

            DataTable ldtCriterioCajaConIdiomaDiferente = new DataTable();

            // These suppliers are only listed in the log; no update is made to them.
            lbReturn = DB.SQLExec("SELECT codigo,nombre " + System.Environment.NewLine +
                     " FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "PROVEED") + " " + System.Environment.NewLine +
                     " WHERE (recc = 1 or recc2 = 1) AND idioma != '' and idioma != '000'", ref ldtCriterioCajaConIdiomaDiferente);

            if (lbReturn && ldtCriterioCajaConIdiomaDiferente != null && ldtCriterioCajaConIdiomaDiferente.Rows.Count > 0)
            {
                bool lbPrimeraVez = true;

                foreach (DataRow row in ldtCriterioCajaConIdiomaDiferente.Rows)
                {
                    if (lbPrimeraVez)
                    {
                        Functions._SaveLog(Params._LogFile,
                            "Lista de proveedores acogidos a criterio de caja y con moneda diferente de Euro:", false, true,
                                eTiposAviso.Aviso);
                    }

                    Functions._SaveLog(Params._LogFile, "Cógido: " + Convert.ToString(row["codigo"]) +
                        ", Proveedor: " + Convert.ToString(row["nombre"]), false, true,
                            eTiposAviso.SinAviso);

                    lbPrimeraVez = false;
                }
            }

            Functions._DisposeDatatable(ldtCriterioCajaConIdiomaDiferente);

            return lbReturn;
        }
        #endregion

        #region ConversionDivisaOpcflag

        /// <summary>
        /// When any FLAGS row has DIVISA = 1, activates the WL_DIVISACOMPRA option through the base
        /// class, for both the management and the common database. Returns the result of the FLAGS
        /// query, whether or not the option was activated.
        /// </summary>
        private bool ConversionDivisaOpcflag()
        {
            DataTable ldtFlags = new DataTable();
            bool lbReturn = DB.SQLExec("SELECT * FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "FLAGS") +
                    " WHERE DIVISA = 1", ref ldtFlags);

            if (ldtFlags != null && ldtFlags.Rows.Count > 0)
            {
                _ActivarOpcflag(_cDataBaseGestion, _cDataBaseComunes, 0,
                    "WL_DIVISACOMPRA", true);
            }

            Functions._DisposeDatatable(ldtFlags);

            return lbReturn;
        }

        /// <summary>
        /// Returns whether the management database lies within the first tnPosicion entries of the
        /// group's fiscal years, comparing names without regard to case.
        /// </summary>
        private bool NumeroEjercicio(int tnPosicion)
        {
            int lnContador = 0;

            // lnContador ends as the 1-based position of the matching year. With no match it
            // equals the number of entries, and with no entries it stays 0.
            foreach (var k in _oInfoGrupo._dicEjer)
            {
                lnContador += 1;

                if (string.Compare(k.Value._bd, _cDataBaseGestion, true) == 0)
                {
                    break;
                }
            }

            // With tnPosicion 1, a match in the first entry gives 1, so true, and a match in the
            // second gives 2, so false. A single entry that does not match also gives 1, so true,
            // and an empty collection gives 0, so false.
            if (lnContador > 0 && lnContador <= tnPosicion)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
