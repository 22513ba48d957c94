/*
 * Command that looks up, in a module's LISTADOS table, the highest-ID listing row for a screen
 * name, translates its NOMBRE and keeps that row as the result. The row is held in a field, so
 * once a module yields one, Exit reports true and Return hands back that row.
 */
using System;
using System.Data;
using System.Linq;

using brinoria.db;
using CallaBex.S50.Addons;
using brinoria.@global;

namespace CallaBex.S50.Addons
{
    class GetInfoFromPantallaListadosCommand : Command
    {
        /// <summary>
        /// Stays null until a module returns a row; nothing in this class clears it afterwards.
        /// </summary>
        private DataRow ret;

        public GetInfoFromPantallaListadosCommand(IAddonsManager addons) : base(addons)
        {
            this.Name = "GetInfoFromPantallaListados";
        }

        protected override void CommandModulo(brinoria.interficies.IModulo modulo, params object[] parameters)
        {
            string tcValor = parameters[0].ToString();
            // Both delegates come from the caller and are applied in the order busca_idioma, then
            // traduce. A missing delegate is null and fails only when a row is found.
            Func<string, string> traduce = parameters[1] as Func<string, string>;
            Func<string, string> busca_idioma = parameters[2] as Func<string, string>;

            DataTable ldtDatos = new DataTable();

            if (DB._SQLExisteTablaBBDD(modulo._NombreConexion, "LISTADOS"))
            {
                string database = modulo._AliasDB;

                // When the UPDATE column is missing, the literal '' is selected in its place. Only
                // the CAST text starts with C, which lets the next line tell the two cases apart.
                string lc_updatecampo = DB.SQLExisteCampo(database, "LISTADOS", "UPDATE") ? "CAST([UPDATE] AS varchar(max)) " : "''";
                // Only a real UPDATE column is added to the GROUP BY; the empty literal needs no
                // grouping.
                string updatecampo = lc_updatecampo.StartsWith("C") ? "," + lc_updatecampo : "";

                // Grouping lets max(TIPO) fold rows that differ only in TIPO, and top 1 with order
                // by ID desc picks the highest ID for the screen.
                DB.SQLExec(" select top 1 ID,PANTALLA,NOMBRE,NOMBRE as NOMBRE_REAL,CLASE,CLASEPADRE,ADICIONAL,CAST(FORM AS varchar(max)) as FORM\r\n" +
                            "                    , max(TIPO) as TIPO,SELIVA,PERS,PERSMODULO,FIRMA,TAREA,MULTIEJER, " + lc_updatecampo + " AS [UPDATE]\r\n" +
                            "                    from " + DB.SQLDatabase(database, "listados") + "\r\n" +
                            "                    where PANTALLA = " + DB.SQLString(tcValor) + "\r\n" +
                            "                    group by ID,PANTALLA,NOMBRE,CLASE,CLASEPADRE,ADICIONAL,SELIVA,CAST(FORM AS varchar(max)),SELIVA,PERS,PERSMODULO,FIRMA,TAREA,MULTIEJER "
                                + updatecampo + "\r\n                    order by ID desc", ref ldtDatos);
                
                if (ldtDatos != null && ldtDatos.Rows.Count > 0)
                {
                    // NOMBRE_REAL keeps the untranslated name, while NOMBRE is overwritten with
                    // the translated text.
                    ldtDatos.Rows[0]["NOMBRE"] = traduce(busca_idioma(ldtDatos.Rows[0]["NOMBRE"].ToString()));
                    ret = ldtDatos.Rows[0];
                }
            }
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(new Type[] { typeof(string), typeof(Func<string, string>), typeof(Func<string, string>) });
        }

        protected override object Return(params object[] parameters)
        {
            return ret;
        }

        protected override bool Exit()
        {
            return ret != null;
        }
    }
}
