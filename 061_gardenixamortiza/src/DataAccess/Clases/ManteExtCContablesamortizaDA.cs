/*
 * Reads and maintains amortization plan rows in the PLANAMOR table of the AMORTIZA database, keyed
 * by company and account. It also reads the percentage and fiscal values of an amortization type
 * code and checks whether a code in the GESTION NIVEL3 table is flagged as amortizable. Every
 * method builds one parameterized statement, resolves the table name through base.SQLDatabase and
 * runs it with base.SQLExecParams. Reads fill and return a new DataTable, and writes return the
 * boolean that SQLExecParams gives back. The class keeps no state between calls, so the methods
 * can be called in any order, and CargarDatosPlanAmor can show whether a plan row already exists
 * before choosing InsertarPlanAmor or ActualizarPlanAmor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using gardenix.amortiza.DataAccess.Interfaz;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;

namespace gardenix.amortiza.DataAccess.Clases
{
    /// <summary>
    /// Connection handling and statement execution come from BaseDA; this class only builds SQL
    /// text and parameter lists.
    /// </summary>
    public class ManteExtCContablesamortizaDA : BaseDA, IManteExtCContablesamortizaDA, IBaseDA
    {
        /// <summary>
        /// Looks up one TIPOAMOR row by CODIGO and returns only its PORCENTAJE and FISCAL columns,
        /// so callers should check Rows.Count before reading row 0.
        /// </summary>
        public DataTable ObtenerPorcentajesTipoAmor(string tcCodigoTipoAmor)
        {
            DataTable loDataTable = new DataTable();
            string text = "SELECT PORCENTAJE, FISCAL FROM " + base.SQLDatabase("AMORTIZA", "TIPOAMOR") + " WHERE CODIGO = @Codigo";
            List<IQueryParams> loParams = new List<IQueryParams>();
            QueryParams queryParams = new QueryParams("@Codigo", tcCodigoTipoAmor, SqlDbType.NVarChar);
            loParams.Add(queryParams);
            // Every read in this class passes the same fixed 0 and false arguments and receives
            // its rows through the ref table created above.
            base.SQLExecParams(text, ref loDataTable, loParams, 0, false);
            return loDataTable;
        }

        /// <summary>
        /// Returns the whole PLANAMOR row for one account within one company, including the stored
        /// contable and fiscal percentages PORCONT and PORFISC.
        /// </summary>
        public DataTable CargarDatosPlanAmor(string tcCuenta, string tcEmpresa)
        {
            DataTable loDataTable = new DataTable();
            string text = "SELECT EMPRESA, CUENTA, PERDIDA, GASTOS, ACUMULADA, TIPOAMOR, PORCONT, PORFISC FROM " + base.SQLDatabase("AMORTIZA", "PLANAMOR") + " WHERE CUENTA = @Cuenta AND EMPRESA = @Empresa";
            List<IQueryParams> loParams = new List<IQueryParams>();
            QueryParams queryParams = new QueryParams("@Cuenta", tcCuenta, SqlDbType.NVarChar);
            loParams.Add(queryParams);
            QueryParams queryParams2 = new QueryParams("@Empresa", tcEmpresa, SqlDbType.NVarChar);
            loParams.Add(queryParams2);
            base.SQLExecParams(text, ref loDataTable, loParams, 0, false);
            return loDataTable;
        }

        /// <summary>
        /// Rewrites every column of the plan row that matches the account and company; nothing is
        /// inserted when no row matches.
        /// </summary>
        public bool ActualizarPlanAmor(string tcEmpresa, string tcCuenta, string tcAcumulada, string tcGastos, string tcPerdida, string tcTipoAmor, decimal tnPorCont, decimal tnPorFisc)
        {
            // CUENTA and EMPRESA are also set, but from the same arguments used in the WHERE
            // clause, so the key of the row stays the same; @CuentaWhere and @EmpresaWhere carry
            // those same values under separate names.
            string text = "UPDATE " + base.SQLDatabase("AMORTIZA", "PLANAMOR") + " SET PORCONT = @PorCont, PORFISC = @PorFisc, ACUMULADA = @Acumulada, CUENTA = @Cuenta, EMPRESA = @Empresa, GASTOS = @Gastos, PERDIDA = @Perdida, TIPOAMOR = @TipoAmor WHERE CUENTA = @CuentaWhere AND EMPRESA = @EmpresaWhere";
            List<IQueryParams> loParams = new List<IQueryParams>();
            // Decimals are sent as text with six decimal places, so 12.5 becomes "12.500000" and
            // 0.1234567 is rounded to "0.123457".
            QueryParams queryParams = new QueryParams("@PorCont", tnPorCont.ToString("F6"), SqlDbType.Decimal);
            loParams.Add(queryParams);
            QueryParams queryParams2 = new QueryParams("@PorFisc", tnPorFisc.ToString("F6"), SqlDbType.Decimal);
            loParams.Add(queryParams2);
            QueryParams queryParams3 = new QueryParams("@Acumulada", tcAcumulada, SqlDbType.NVarChar);
            loParams.Add(queryParams3);
            QueryParams queryParams4 = new QueryParams("@Cuenta", tcCuenta, SqlDbType.NVarChar);
            loParams.Add(queryParams4);
            QueryParams queryParams5 = new QueryParams("@Empresa", tcEmpresa, SqlDbType.NVarChar);
            loParams.Add(queryParams5);
            QueryParams queryParams6 = new QueryParams("@Gastos", tcGastos, SqlDbType.NVarChar);
            loParams.Add(queryParams6);
            QueryParams queryParams7 = new QueryParams("@Perdida", tcPerdida, SqlDbType.NVarChar);
            loParams.Add(queryParams7);
            QueryParams queryParams8 = new QueryParams("@TipoAmor", tcTipoAmor, SqlDbType.NVarChar);
            loParams.Add(queryParams8);
            QueryParams queryParams9 = new QueryParams("@CuentaWhere", tcCuenta, SqlDbType.NVarChar);
            loParams.Add(queryParams9);
            QueryParams queryParams10 = new QueryParams("@EmpresaWhere", tcEmpresa, SqlDbType.NVarChar);
            loParams.Add(queryParams10);
            // The result of SQLExecParams is returned unchanged, so the caller sees whether the
            // statement ran.
            return base.SQLExecParams(text, loParams);
        }

        /// <summary>
        /// Adds a new plan row with the same eight columns that ActualizarPlanAmor writes, using
        /// the same six-decimal text for the two percentages.
        /// </summary>
        public bool InsertarPlanAmor(string tcEmpresa, string tcCuenta, string tcAcumulada, string tcGastos, string tcPerdida, string tcTipoAmor, decimal tnPorCont, decimal tnPorFisc)
        {
            string text = "INSERT INTO " + base.SQLDatabase("AMORTIZA", "PLANAMOR") + " (EMPRESA, CUENTA, ACUMULADA, GASTOS, PERDIDA, TIPOAMOR, PORCONT, PORFISC) VALUES (@Empresa, @Cuenta, @Acumulada, @Gastos, @Perdida, @TipoAmor, @PorCont, @PorFisc)";
            List<IQueryParams> loParams = new List<IQueryParams>();
            QueryParams queryParams = new QueryParams("@Empresa", tcEmpresa, SqlDbType.NVarChar);
            loParams.Add(queryParams);
            QueryParams queryParams2 = new QueryParams("@Cuenta", tcCuenta, SqlDbType.NVarChar);
            loParams.Add(queryParams2);
            QueryParams queryParams3 = new QueryParams("@Acumulada", tcAcumulada, SqlDbType.NVarChar);
            loParams.Add(queryParams3);
            QueryParams queryParams4 = new QueryParams("@Gastos", tcGastos, SqlDbType.NVarChar);
            loParams.Add(queryParams4);
            QueryParams queryParams5 = new QueryParams("@Perdida", tcPerdida, SqlDbType.NVarChar);
            loParams.Add(queryParams5);
            QueryParams queryParams6 = new QueryParams("@TipoAmor", tcTipoAmor, SqlDbType.NVarChar);
            loParams.Add(queryParams6);
            QueryParams queryParams7 = new QueryParams("@PorCont", tnPorCont.ToString("F6"), SqlDbType.Decimal);
            loParams.Add(queryParams7);
            QueryParams queryParams8 = new QueryParams("@PorFisc", tnPorFisc.ToString("F6"), SqlDbType.Decimal);
            loParams.Add(queryParams8);
            return base.SQLExecParams(text, loParams);
        }

        /// <summary>
        /// Removes the plan row for the account and company; note that the arguments come in the
        /// order account then company, the reverse of the insert and update methods.
        /// </summary>
        public bool EliminarPlanAmor(string tcCuenta, string tcEmpresa)
        {
            string text = "DELETE FROM " + base.SQLDatabase("AMORTIZA", "PLANAMOR") + " WHERE CUENTA = @Cuenta AND EMPRESA = @Empresa";
            List<IQueryParams> loParams = new List<IQueryParams>();
            QueryParams queryParams = new QueryParams("@Cuenta", tcCuenta, SqlDbType.NVarChar);
            loParams.Add(queryParams);
            QueryParams queryParams2 = new QueryParams("@Empresa", tcEmpresa, SqlDbType.NVarChar);
            loParams.Add(queryParams2);
            return base.SQLExecParams(text, loParams);
        }

        /// <summary>
        /// Returns a row only when the code exists in NIVEL3 and its AMORTIZA flag equals 1, so an
        /// empty table means the code is either missing or not flagged.
        /// </summary>
        public DataTable VerificarCuentaAmortizable(string tcCodigo)
        {
            DataTable loDataTable = new DataTable();
            string text = "SELECT CODIGO FROM " + base.SQLDatabase("GESTION", "NIVEL3") + " WHERE AMORTIZA = 1 AND CODIGO = @Codigo";
            List<IQueryParams> loParams = new List<IQueryParams>();
            QueryParams queryParams = new QueryParams("@Codigo", tcCodigo, SqlDbType.NVarChar);
            loParams.Add(queryParams);
            base.SQLExecParams(text, ref loDataTable, loParams, 0, false);
            return loDataTable;
        }
    }
}
