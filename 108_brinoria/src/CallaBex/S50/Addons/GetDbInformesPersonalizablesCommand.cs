/*
 * Gathers custom report rows from addon modules that have a LISTADOS table. It calls the caller's
 * query with each module's alias and accumulates the results in parameters[0].
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace CallaBex.S50.Addons
{
    class GetDbInformesPersonalizablesCommand : Command
    {
        public GetDbInformesPersonalizablesCommand(IAddonsManager addons) : base(addons) { Name = "GetDbInformesPersonalizables"; }

        protected override void CommandModulo(brinoria.interficies.IModulo modulo, params object[] parameters)
        {
            var nombreConexion = modulo._AliasDB ;
            DataTable tdtResultadosVarios = (DataTable)parameters[0];

            var _GetDBInformesDB = parameters[1] as Func<string, DataTable>;

            // A table without columns is replaced by the first result instead of merged, since it
            // has no schema yet.
            if (tdtResultadosVarios.Columns.Count > 0)
            {
                tdtResultadosVarios.Merge(_GetDBInformesDB(nombreConexion));
            }
            else
            {
                tdtResultadosVarios = _GetDBInformesDB(nombreConexion);
            }
            // The reassigned table must go back into the array so that CommandManager can copy it
            // into its ref argument.
            parameters[0] =tdtResultadosVarios;
        }

        /// <summary>
        /// Lets through only modules whose connection has a LISTADOS table.
        /// </summary>
        protected override bool Condition(KeyValuePair<string, object> addon)
        {
            return brinoria.db.DB._SQLExisteTablaBBDD(((brinoria.interficies.IModulo)addon.Value)._NombreConexion, "LISTADOS");
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(
                  new Type[] { typeof(DataTable), typeof(Func<string, DataTable>) }
            );
        }
    }
}
