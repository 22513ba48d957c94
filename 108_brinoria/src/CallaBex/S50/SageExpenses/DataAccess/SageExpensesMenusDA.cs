/*
 * Grants or removes per-user access to the "SAGE EXPENSES" module in the MENUS table of each
 * exercise database of the company group. Generating walks every exercise and, inside it, every
 * user of the group, so the statement runs once per exercise and user pair. Removing walks the
 * same exercises and clears the module there. Both methods address each exercise's MENUS table
 * through its Conexion value.
 */
using System;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using brinoria.usuario.Clases;
using System.Collections.Generic;
using System.Data;

namespace CallaBex.S50.SageExpenses.DataAccess
{
    public class SageExpensesMenusDA : BaseDA, ISageExpensesMenusDA
    {
        #region Variables

        private bool disposedValue;

        #endregion

        #region Métodos Públicos

        /// <summary>
        /// Crea un registro con los permisos de acceso para el botón en la tabla MENUS de cada ejercicio
        /// </summary>
        public void GenerarRegistrosAccesoMenus()
        {
            GrupoEmpresaItem loGrupoEmpresa = new GrupoEmpresaItem(BaseDA.DbComunes);
            IEnumerable<EjercicioItem> loEjercicios = loGrupoEmpresa.Ejercicios;
            // The user list is read once and reused for every exercise.
            IEnumerable<UsuarioItem> loUsuarios = loGrupoEmpresa.ObtenerUsuarios();

            foreach (EjercicioItem loEjercicio in loEjercicios)
            {
                foreach(UsuarioItem loUsuario in loUsuarios)
                {
                    // The IF NOT EXISTS guard makes repeated calls add no duplicate row for the
                    // same module, user and company, and an existing row keeps its current ACCESO
                    // value.
                    string lcSql = "IF NOT EXISTS(SELECT * FROM " + SQLDatabaseReal(loEjercicio.Conexion, "MENUS") + @" 
                                            WHERE MODULO = @modulo 
                                            AND USUARIO = @usuario 
                                            AND EMPRESA = @empresa) 
                             INSERT INTO "+ SQLDatabaseReal(loEjercicio.Conexion, "MENUS") + @"
                                          (EMPRESA, USUARIO, MODULO, ACCESO) 
                             VALUES(@empresa, @usuario, @modulo, @acceso)";

                    List<IQueryParams> loListaParametros = new List<IQueryParams>()
                    {
                        new QueryParams("@empresa", loUsuario.Empresa, System.Data.SqlDbType.NVarChar),
                        new QueryParams("@usuario", loUsuario.Codigo, System.Data.SqlDbType.NVarChar),
                        new QueryParams("@modulo", "SAGE EXPENSES", System.Data.SqlDbType.NVarChar),
                        new QueryParams("@acceso", "1", System.Data.SqlDbType.Int),
                    };

                    this.SQLExecParams(lcSql, loListaParametros);
                }
            }
        }

        public void BorrarRegistrosAccesoMenus()
        {
            GrupoEmpresaItem loGrupoEmpresa = new GrupoEmpresaItem(BaseDA.DbComunes);
            IEnumerable<EjercicioItem> loEjercicios = loGrupoEmpresa.Ejercicios;

            foreach (EjercicioItem loEjercicio in loEjercicios)
            {
                // Filters only on the module, so it removes the rows of all users and companies in
                // that exercise, including any row not created by the generating method.
                string lcSql = "DELETE FROM " + SQLDatabaseReal(loEjercicio.Conexion, "MENUS") + @" WHERE MODULO = @modulo";

                List<IQueryParams> loListaParametros = new List<IQueryParams>()
                {
                    new QueryParams("@modulo", "SAGE EXPENSES", System.Data.SqlDbType.NVarChar),
                };

                this.SQLExecParams(lcSql, loListaParametros);
            }
        }
        #endregion

        #region Dispose
        protected virtual void Dispose(bool disposing)
        {
            // No resources are held, so disposing only sets this flag.
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        /// <summary>
        /// Libera las conexiones del objeto instanciado
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
