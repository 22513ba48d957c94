/*
 * Command that finds the pantalla of the first LISTADOS row whose clase matches the given value.
 * Exit reports true once a non-empty pantalla is held. Return hands it back and clears the field,
 * so the next Execute starts empty.
 */
using System;
using System.Data;

using brinoria.db;
using CallaBex.S50.Addons;

namespace CallaBex.S50.Addons
{
    class GetNombrePantallaListadosCommand : Command
    {
        private string ret = string.Empty;

        public GetNombrePantallaListadosCommand(IAddonsManager addons) : base(addons)
        {
            this.Name = "GetNombrePantallaListados";
        }

        protected override void CommandModulo(brinoria.interficies.IModulo modulo, params object[] parameters)
        {
            if (DB._SQLExisteTablaBBDD(modulo._NombreConexion, "LISTADOS"))
            {
                string tcValor = parameters[0].ToString();
                string database = modulo._AliasDB;

                string sql = "SELECT * FROM " + DB.SQLDatabase(database, "listados") + " \r\n" +
                     "                     WHERE clase = " + DB.SQLString(tcValor);

                DataTable ldtListados = new DataTable();
                // A failed query or no match leaves ret unchanged, so an earlier module's result
                // is kept.
                if (DB.SQLExec(sql, ref ldtListados) && ldtListados.Rows.Count > 0)
                {
                    // Trimmed, so a value made only of spaces counts as empty in Exit.
                    ret = ldtListados.Rows[0]["pantalla"].ToString().Trim();
                }
            }
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(new Type[] { typeof(string) });
        }

        protected override object Return(params object[] parameters)
        {
            string result = ret;
            // Clearing here keeps a previous result from leaking into the next run of this
            // instance.
            ret = string.Empty;
            return result;
        }
        protected override bool Exit()
        {
            return !string.IsNullOrEmpty(ret);
        }
    }
}
