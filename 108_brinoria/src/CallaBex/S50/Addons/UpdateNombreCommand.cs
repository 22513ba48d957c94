/*
 * Command that renames MENU50 entries for a screen in modules whose _Tipo is 3. It first selects
 * the matching rows and issues the UPDATE only when at least one exists. When a current name is
 * given, both the check and the update are narrowed to rows with that name; otherwise every entry
 * for the screen is renamed.
 */
using System;
using System.Data;
using System.Linq;

using brinoria.db;

namespace CallaBex.S50.Addons
{
    class UpdateNombreCommand : Command
    {
        public UpdateNombreCommand(IAddonsManager addons) : base(addons)
        {
            this.Name = "UpdateNombreCommand";
        }

        protected override void CommandModulo(brinoria.interficies.IModulo modulo, params object[] parameters)
        {
            // Modules of any other _Tipo, or without a MENU50 table, are left untouched.
            if (modulo._Tipo == 3 && DB._SQLExisteTablaBBDD(modulo._NombreConexion, "MENU50"))
            {
                string database = modulo._AliasDB;
                string tcPantalla = parameters[0].ToString();
                string tcNombre = parameters[1].ToString();
                string tcNuevoNombre = parameters[2].ToString();


                DataTable menu = new DataTable();
                string sql = "SELECT * from " + DB.SQLDatabase(database, "MENU50") + " \r\n" +
                     "                     WHERE pantalla = " + DB.SQLString(tcPantalla);

                // Example: screen "P1" with a blank name and new name "N" renames every P1 entry;
                // with the name "Old", only entries named Old change.
                if (!string.IsNullOrWhiteSpace(tcNombre))
                {
                    sql += " \r\n                                AND nombre = " + DB.SQLString(tcNombre);
                }

                if (DB.SQLExec(sql, ref menu) && menu.Rows.Count > 0)
                {
                    sql = "UPDATE " + DB.SQLDatabase(database, "MENU50") + " \r\n" +
                        "                        SET nombre = " + DB.SQLString(tcNuevoNombre) + "\r\n" +
                        "                        WHERE pantalla = " + DB.SQLString(tcPantalla);

                    if (!string.IsNullOrWhiteSpace(tcNombre))
                    {
                        sql += " \r\n                                    AND nombre = " + DB.SQLString(tcNombre);
                    }

                    // The UPDATE result is not checked, so a rename that fails raises nothing
                    // here.
                    DB.SQLExec(sql);
                }
            }
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(new Type[] { typeof(string), typeof(string), typeof(string) });
        }
    }
}
