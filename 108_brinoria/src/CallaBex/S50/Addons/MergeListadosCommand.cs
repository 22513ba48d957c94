/*
 * Command that reads the nombre of every LISTADOS row of a given tipo from each module and merges
 * those names into the caller's table.
 */
using System;
using System.Data;
using System.Linq;

using brinoria.db;
using brinoria.interficies;
using CallaBex.S50.Addons;

namespace CallaBex.S50.Addons
{
    class MergeListadosCommand : Command 
    {

        public MergeListadosCommand(IAddonsManager addons) : base(addons)
        {
            this.Name = "MergeListados";
        }
        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            // Arguments by index: 0 is a scratch table the query fills, 1 is the target table, 2
            // is the tipo and 3 is the data-access object.
            IBaseDA loBaseDA = parameters[3] as IBaseDA;
            if (loBaseDA.SQLExisteTablaBBDD(modulo._NombreConexion, "LISTADOS"))
            {
                string sql = "Select nombre from " + loBaseDA.SQLDatabase(modulo._AliasDB, "listados") +
                        " WHERE TIPO = " + parameters[2].ToString();

                DataTable listados_aux = parameters[0] as DataTable;
                DataTable listados = parameters[1] as DataTable;

                if (loBaseDA.SQLExec(sql, ref listados_aux))
                {
                    // Only a query that succeeds leads to the Merge into the target table.
                    listados.Merge(listados_aux);
                }
            }
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(new Type[] { typeof(DataTable), typeof(DataTable), typeof(int), typeof(IBaseDA) });
        }
    }
}
