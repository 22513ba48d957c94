/*
 * Reads and writes the one configuration row for each company in the CFG_ADDON table of the
 * amortiza database. It holds a prefix and a counter, and every statement is parameterized by the
 * company code.
 */
using brinoria.interficies;
using brinoria.ewbase.DataAccess;

using System.Data;
using System.Collections.Generic;
using gardenix.amortiza.DataAccess.Interfaz;
using System.Diagnostics.CodeAnalysis;

namespace gardenix.amortiza.DataAccess.Clases
{
    public class amortizaConfigDA : BaseDA, IamortizaConfigDA
    {
        /// <summary>
        /// Returns every column of the company's row, or an empty table when no row matches.
        /// </summary>
        public DataTable ObtenerConfiguracion(string tcEmpresa)
        {
            DataTable loDatatable = new DataTable();
            List<IQueryParams> loListParams = new List<IQueryParams>()
            {
                new QueryParams("@empresa", tcEmpresa, SqlDbType.Char)
            };
            string lcQuery = @"SELECT * FROM " + SQLDatabase("amortiza", "CFG_ADDON") + " WHERE empresa = @empresa";
            SQLExecParams(lcQuery, ref loDatatable, loListParams, 0, false);
            return loDatatable;
        }
        /// <summary>
        /// Runs the same filtered SELECT and hands back the table, so existence is judged by its
        /// row count and not by a bool.
        /// </summary>
        public DataTable ExisteConfiguracion(string tcEmpresa)
        {
            DataTable loDatatable = new DataTable();
            List<IQueryParams> loListParams = new List<IQueryParams>()
            {
                new QueryParams("@empresa", tcEmpresa, SqlDbType.Char)
            };
            string lcQuery = @"SELECT * FROM " + SQLDatabase("amortiza", "CFG_ADDON") + " WHERE EMPRESA = @empresa";
            SQLExecParams(lcQuery, ref loDatatable, loListParams, 0, false);
            return loDatatable;
        }
        /// <summary>
        /// Overwrites the prefix and counter and stamps MODIFIED with the current local time,
        /// formatted as dd/MM/yyyy HH:mm:ss text.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool ActualizarConfiguracion(string tcEmpresa, string tcPrefijo, int tnContador)
        {
            List<IQueryParams> loListParams = new List<IQueryParams>()
                {
                    new QueryParams("@prefijo", tcPrefijo, SqlDbType.Char),
                    new QueryParams("@contador", SQLString(tnContador, 0, ' '), SqlDbType.Int),
                    new QueryParams("@modified", System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), SqlDbType.DateTime),
                    new QueryParams("@empresa", tcEmpresa, SqlDbType.Char)
                };
            // The WHERE clause limits the change to the given company's row.
            string lcQuery = "UPDATE " + SQLDatabase("amortiza", "CFG_ADDON") + " SET PREFI_BIEN = @prefijo, CONT_BIEN = @contador, MODIFIED = @modified WHERE EMPRESA = @empresa";
            return SQLExecParams(lcQuery, loListParams);
        }

        /// <summary>
        /// Adds a row with only the company, prefix and counter. MODIFIED is left out, and no check
        /// is made here for an existing row for the company.
        /// </summary>
        public bool InsertarConfiguracion(string tcEmpresa, string tcPrefijo, int tnContador)
        {
            List<IQueryParams> loListParams = new List<IQueryParams>()
                {
                    new QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                    new QueryParams("@prefijo", tcPrefijo, SqlDbType.Char),
                    new QueryParams("@contador", SQLString(tnContador, 0, ' '), SqlDbType.Int)
                };
            string lcQuery = "INSERT INTO " + SQLDatabase("amortiza", "CFG_ADDON") + " (EMPRESA, PREFI_BIEN, CONT_BIEN) VALUES (@empresa, @prefijo, @contador)";
            // Returns the bool reported by SQLExecParams.
            return SQLExecParams(lcQuery, loListParams);
        }
    }

}
