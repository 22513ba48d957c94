/*
 * Reads, deletes and inserts rows of amortization schedule tables and updates the PARTINVE record
 * in the AMORTIZA database, always scoped to the company held in _lcEmpresa plus an account and a
 * reference. The schedule methods take the table name as an argument, so one method serves any
 * table that has EMPRESA, CUENTA, REFERENCIA, EJERCICIO and PERIODO columns. A schedule can be
 * cleared as a whole with _EliminarTablaAmortizacion and then rebuilt row by row with
 * _InsertarRegistroAmortizacion, or a single exercise and period can be removed on its own. The
 * PARTINVE record is changed either through a caller-built SET clause or through the fixed
 * end-date update.
 */
using System;
using System.Collections.Generic;
using System.Data;
using gardenix.amortiza.DataAccess.Interfaz;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;

namespace gardenix.amortiza.DataAccess.Clases
{
    public class MetodoAmortizaDA : BaseDA, IMetodoAmortizaDA, IBaseDA
    {
        /// <summary>
        /// Read once, when the instance is created, from the global variable "wc_empresa" and
        /// trimmed; every query filters on it, so an instance keeps working with the company that
        /// was current at creation.
        /// </summary>
        internal string _lcEmpresa = brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();

        /// <summary>
        /// Deletes every row of the given table for this company, account and reference, across all
        /// exercises and periods; the result of SQLExecParams is discarded, so the caller cannot
        /// tell whether it succeeded.
        /// </summary>
        public void _EliminarTablaAmortizacion(string tcCuenta, string tcReferencia, string tcTabla)
        {
            string text = "DELETE FROM " + base.SQLDatabase("AMORTIZA", tcTabla) + " WHERE empresa = @Empresa AND cuenta = @Cuenta AND referencia = @Referencia";
            List<IQueryParams> loParams = new List<IQueryParams>();
            QueryParams queryParams = new QueryParams("@Empresa", this._lcEmpresa, SqlDbType.VarChar);
            loParams.Add(queryParams);
            QueryParams queryParams2 = new QueryParams("@Cuenta", tcCuenta, SqlDbType.VarChar);
            loParams.Add(queryParams2);
            QueryParams queryParams3 = new QueryParams("@Referencia", tcReferencia, SqlDbType.VarChar);
            loParams.Add(queryParams3);
            base.SQLExecParams(text, loParams);
        }

        /// <summary>
        /// Deletes only the row for one exercise and period. tnPeriodo is a string and is bound as
        /// VarChar, while the exercise is sent as text typed Int, so 7 is sent as "7".
        /// </summary>
        public bool _EliminarRegistroAmortizacion(string tcCuenta, string tcReferencia, string tcTabla, int tnEjercicio, string tnPeriodo)
        {
            string text = "DELETE FROM " + base.SQLDatabase("AMORTIZA", tcTabla) + " WHERE ejercicio = @Ejercicio AND empresa = @Empresa AND cuenta = @Cuenta AND referencia = @Referencia AND periodo = @Periodo";
            List<IQueryParams> loParams = new List<IQueryParams>();
            QueryParams queryParams = new QueryParams("@Ejercicio", tnEjercicio.ToString(), SqlDbType.Int);
            loParams.Add(queryParams);
            QueryParams queryParams2 = new QueryParams("@Empresa", this._lcEmpresa, SqlDbType.VarChar);
            loParams.Add(queryParams2);
            QueryParams queryParams3 = new QueryParams("@Cuenta", tcCuenta, SqlDbType.VarChar);
            loParams.Add(queryParams3);
            QueryParams queryParams4 = new QueryParams("@Referencia", tcReferencia, SqlDbType.VarChar);
            loParams.Add(queryParams4);
            QueryParams queryParams5 = new QueryParams("@Periodo", tnPeriodo, SqlDbType.VarChar);
            loParams.Add(queryParams5);
            return base.SQLExecParams(text, loParams);
        }

        /// <summary>
        /// Inserts one schedule row whose five key columns come from parameters and whose other
        /// columns come from tcCampos and tcValores.
        /// </summary>
        public bool _InsertarRegistroAmortizacion(string tcCuenta, string tcReferencia, string tcTabla, int tnEjercicio, string tnPeriodo, string tcCampos, string tcValores)
        {
            // tcCampos and tcValores are placed after the fixed lists with no separator added, so
            // they must not begin with a comma and must have the same number of items. For
            // example, "A, B" with "1, 2" gives "(EMPRESA, CUENTA, REFERENCIA, EJERCICIO, PERIODO,
            // A, B) VALUES (@Empresa, @Cuenta, @Referencia, @Ejercicio, @Periodo, 1, 2)". Text
            // values need their own quotes, and empty strings leave a trailing ", " that makes the
            // statement invalid.
            string text = "INSERT INTO " + base.SQLDatabase("AMORTIZA", tcTabla) + " (EMPRESA, CUENTA, REFERENCIA, EJERCICIO, PERIODO, " + tcCampos + ") VALUES (@Empresa, @Cuenta, @Referencia, @Ejercicio, @Periodo, " + tcValores + ")";
            List<IQueryParams> loParams = new List<IQueryParams>();
            QueryParams queryParams = new QueryParams("@Empresa", this._lcEmpresa, SqlDbType.VarChar);
            loParams.Add(queryParams);
            QueryParams queryParams2 = new QueryParams("@Cuenta", tcCuenta, SqlDbType.VarChar);
            loParams.Add(queryParams2);
            QueryParams queryParams3 = new QueryParams("@Referencia", tcReferencia, SqlDbType.VarChar);
            loParams.Add(queryParams3);
            QueryParams queryParams4 = new QueryParams("@Ejercicio", tnEjercicio.ToString(), SqlDbType.Int);
            loParams.Add(queryParams4);
            QueryParams queryParams5 = new QueryParams("@Periodo", tnPeriodo, SqlDbType.VarChar);
            loParams.Add(queryParams5);
            return base.SQLExecParams(text, loParams);
        }

        public DataTable _ObtenerDatosTablaAmortizacion(string tcCuenta, string tcReferencia, string tcTabla)
        {
            DataTable loDataTable = new DataTable();
            // Returns every column of the schedule, sorted by periodo, for this company, account
            // and reference.
            string text = "SELECT * FROM " + base.SQLDatabase("AMORTIZA", tcTabla) + " WHERE empresa = @Empresa AND cuenta = @Cuenta AND referencia = @Referencia ORDER BY periodo";
            List<IQueryParams> loParams = new List<IQueryParams>();
            QueryParams queryParams = new QueryParams("@Empresa", this._lcEmpresa, SqlDbType.VarChar);
            loParams.Add(queryParams);
            QueryParams queryParams2 = new QueryParams("@Cuenta", tcCuenta, SqlDbType.VarChar);
            loParams.Add(queryParams2);
            QueryParams queryParams3 = new QueryParams("@Referencia", tcReferencia, SqlDbType.VarChar);
            loParams.Add(queryParams3);
            base.SQLExecParams(text, ref loDataTable, loParams, 0, false);
            return loDataTable;
        }

        /// <summary>
        /// tcSet is placed between the table name and WHERE, so it must be a full clause starting
        /// with SET, for example "SET X = 1"; the change applies only to rows matching this
        /// company, account and reference.
        /// </summary>
        public void _ActualizarDatosPartida(string tcCuenta, string tcReferencia, string tcSet)
        {
            string text = "UPDATE " + base.SQLDatabase("AMORTIZA", "PARTINVE") + " " + tcSet + " WHERE empresa = @Empresa AND cuenta = @Cuenta AND referencia = @Referencia";
            List<IQueryParams> loParams = new List<IQueryParams>();
            QueryParams queryParams = new QueryParams("@Empresa", this._lcEmpresa, SqlDbType.VarChar);
            loParams.Add(queryParams);
            QueryParams queryParams2 = new QueryParams("@Cuenta", tcCuenta, SqlDbType.VarChar);
            loParams.Add(queryParams2);
            QueryParams queryParams3 = new QueryParams("@Referencia", tcReferencia, SqlDbType.VarChar);
            loParams.Add(queryParams3);
            base.SQLExecParams(text, loParams);
        }

        public void _ActualizarFechaFinalAmortizacion(string tcCuenta, string tcReferencia, DateTime tdFechaFinal)
        {
            // Sets FIN_AMOR and always clears CONCEPTO2 in the same statement.
            string text = "UPDATE " + base.SQLDatabase("AMORTIZA", "PARTINVE") + " SET FIN_AMOR = @FechaFinal, CONCEPTO2 = @Concepto2 WHERE empresa = @Empresa AND cuenta = @Cuenta AND referencia = @Referencia";
            List<IQueryParams> loParams = new List<IQueryParams>();
            // Only the date part is sent, as "yyyy-MM-dd" text typed DateTime, so any time of day
            // in tdFechaFinal is dropped.
            QueryParams queryParams = new QueryParams("@FechaFinal", tdFechaFinal.ToString("yyyy-MM-dd"), SqlDbType.DateTime);
            loParams.Add(queryParams);
            QueryParams queryParams2 = new QueryParams("@Concepto2", "", SqlDbType.VarChar);
            loParams.Add(queryParams2);
            QueryParams queryParams3 = new QueryParams("@Empresa", this._lcEmpresa, SqlDbType.VarChar);
            loParams.Add(queryParams3);
            QueryParams queryParams4 = new QueryParams("@Cuenta", tcCuenta, SqlDbType.VarChar);
            loParams.Add(queryParams4);
            QueryParams queryParams5 = new QueryParams("@Referencia", tcReferencia, SqlDbType.VarChar);
            loParams.Add(queryParams5);
            base.SQLExecParams(text, loParams);
        }
    }
}
