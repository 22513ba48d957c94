/*
 * Grants and revokes access to the "SAGE CONNECT" module in the MENUS table of every fiscal year
 * (ejercicio) known to the company group built from DbComunes. Granting pairs each year's
 * connection with each user and inserts a row with ACCESO = 1 only when none exists. Revoking
 * deletes all rows for that module in each year, for all users. Every statement runs separately,
 * and its result is ignored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using brinoria.usuario.Clases;

namespace CallaBex.S50.SageNetwork.DataAccess
{
    public class SageNetworkMenusDA : BaseDA, ISageNetworkMenusDA
    {
        #region IDisposable Support

        /// <summary>
        /// Only Dispose(bool) sets this flag; it guards nothing else.
        /// </summary>
        private bool disposedValue;

        #endregion

        /// <summary>
        /// Genera los registros de acceso del módulo SAGE CONNECT para todos los usuarios y empresas existentes 
        /// </summary>
        public void GenerarRegistrosAccesoMenus()
        {
            // The company group is loaded afresh on each call, so the years and users reflect the
            // current common database.
            GrupoEmpresaItem loGruposEmpresa = new GrupoEmpresaItem(DbComunes);

            IEnumerable<EjercicioItem> lcEjercicios = loGruposEmpresa.Ejercicios;
            IEnumerable<UsuarioItem> lcUsuarios = loGruposEmpresa.ObtenerUsuarios();
            // One statement runs per year-user pair. For example, 3 years and 4 users give 12
            // separate executions.
            foreach (EjercicioItem ejercicioItem in lcEjercicios)
            {
                foreach (UsuarioItem usuarioItem in lcUsuarios)
                {
                    // The IF NOT EXISTS guard makes repeat calls add nothing for pairs that
                    // already have a row, so the method can be rerun.
                    string ctSql = "IF NOT EXISTS(SELECT * FROM " +
                        SQLDatabaseReal(ejercicioItem.Conexion, "MENUS") +
                        " WHERE MODULO = @modulo AND USUARIO = @usuario AND EMPRESA = @empresa)" +
                        " INSERT INTO " +
                            SQLDatabaseReal(ejercicioItem.Conexion, "MENUS") +
                            " (EMPRESA, USUARIO, MODULO, ACCESO)" +
                            " VALUES(@empresa, @usuario, @modulo, @acceso)";

                    List<IQueryParams> llParams = new()
                    {
                        new QueryParams("@modulo", "SAGE CONNECT", SqlDbType.NVarChar),
                        new QueryParams("@usuario", usuarioItem.Codigo, SqlDbType.NVarChar),
                        new QueryParams("@empresa", usuarioItem.Empresa, SqlDbType.NVarChar),
                        new QueryParams("@acceso", "1", SqlDbType.Int),
                    };

                    // The return value is discarded, so a failure for one pair does not stop the
                    // remaining pairs or get reported.
                    SQLExecParams(ctSql, llParams);
                }
            }
        }

        /// <summary>
        /// Removes the module's access rows for every user and company in each year's MENUS table.
        /// </summary>
        public void BorrarRegistrosAccesoMenus()
        {
            GrupoEmpresaItem loGruposEmpresa = new GrupoEmpresaItem(DbComunes);

            IEnumerable<EjercicioItem> lcEjercicios = loGruposEmpresa.Ejercicios;

            foreach (EjercicioItem ejercicioItem in lcEjercicios)
            {
                string ctSql = "DELETE FROM " +
                               SQLDatabaseReal(ejercicioItem.Conexion, "MENUS") +
                               " WHERE MODULO = @modulo";

                List<IQueryParams> llParams = new()
                {
                    new QueryParams("@modulo", "SAGE CONNECT", SqlDbType.NVarChar),
                };

                // The result is ignored here too, so a failure in one year does not stop deletion
                // in the others.
                SQLExecParams(ctSql, llParams);
            }
        }

        #region IDisposable Support
        /// <summary>
        /// Only marks the object disposed; there is nothing to release.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
