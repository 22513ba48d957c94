/*
 * Collects the custom filters for a class from addon modules whose connection has a FILTROS table.
 * It calls the caller's query with the class and the module alias, and accumulates the rows in the
 * DataTable held in parameters[0].
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace CallaBex.S50.Addons
{
    class GetDbFiltrosPersonalizablesCommand : Command
    {
        public GetDbFiltrosPersonalizablesCommand(IAddonsManager addons) : base(addons) { Name = "GetDbFiltrosPersonalizables"; }
        protected override void CommandModulo(brinoria.interficies.IModulo modulo, params object[] parameters)
        {
            DataTable tdtResultadosVarios = parameters[0] as DataTable;
            string tcClase = parameters[1].ToString();
            var _GetDBFiltrosDB = parameters[2] as Func<string, string, DataTable>;

            var nombreConexion = modulo._AliasDB;

            // A table with no columns has no schema to merge into, so the first result replaces it
            // and later results are merged.
            if (tdtResultadosVarios.Columns.Count > 0)
            {
                tdtResultadosVarios.Merge(_GetDBFiltrosDB(tcClase, nombreConexion));
            }
            else
            {
                tdtResultadosVarios = _GetDBFiltrosDB(tcClase, nombreConexion);
            }
            // The table goes back into the array because a replaced reference would otherwise be
            // lost; CommandManager reads parameters[0] after the run.
            parameters[0] = tdtResultadosVarios;
        }

        /// <summary>
        /// Lets through only modules whose connection has a FILTROS table.
        /// </summary>
        protected override bool Condition(KeyValuePair<string, object> addon)
        {
            return brinoria.db.DB._SQLExisteTablaBBDD(((brinoria.interficies.IModulo)addon.Value)._NombreConexion, "FILTROS");                
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(
                  new Type[] { typeof(DataTable), typeof(string), typeof(Func<string, string, DataTable>) }
            );
        }
    }
}
