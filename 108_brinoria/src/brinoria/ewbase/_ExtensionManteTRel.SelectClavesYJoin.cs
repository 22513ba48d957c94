/*
 * Builds SQL fragments that bring a related table into the principal query: a column list for the
 * select and a Left Join clause. Both use an alias made by joining the database and table names,
 * so columns and the optional join condition are written against that alias rather than the bare
 * table name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using brinoria.interficies;
using System.Windows.Forms;

namespace brinoria.ewbase
{
    public partial class _ExtensionManteTRel<_LinTRel, _ClaveTRel> : IExtensionManteTRel
        where _LinTRel : ILinTRel

        where _ClaveTRel : IClaves
    {

        /// <summary>
        /// Each matching column is prefixed with ", ", so the result can be appended straight after
        /// an existing column list; with no match it is empty. For example, database "db", table
        /// "T" and field "Nom" give ", dbT.Nom".
        /// </summary>
        public virtual string GetSelect()
        {
            string strQuery = "";
            string DataBaseTabla = _DataBase.Trim() + _Tabla.Trim();

            foreach (KeyValuePair<string, ewCampoTRel> kvp in ((dynamic)ManteTRelPrincipal)._ListDefCampos)
            {
                // Only updatable fields of the principal's definitions that belong to this same
                // database and table are selected.
                if (kvp.Value._Updatable && kvp.Value._oewManteTRel._DataBase == _DataBase && kvp.Value._Tabla == _Tabla)
                {
                    strQuery = strQuery + ", " + DataBaseTabla + "." + kvp.Value._CampoTabla;
                }

            }
            return strQuery;
        }

        public IClaves GetClaves()
        {
            return manteTRelBase._Claves;
        }


        public virtual string GetJoin(string tablaPrincipal) // tablaPrincipal es la tabla de la manteTRel Principal
        {
            string strJoin = "";
            string stringAND = "";
            string DataBaseTabla = _DataBase.Trim() + _Tabla.Trim();

            // The joined table itself is named through the data access layer, while the ON clause
            // uses the alias.
            strJoin = " Left Join " + manteTRelBase._dataAccess.SQLDatabase(_DataBase, _Tabla) + " As " + DataBaseTabla;
            strJoin = strJoin + " On ";

            // Each public property of the key object adds one equality, matching the same column
            // name on both sides.
            foreach (PropertyInfo pi in manteTRelBase._Claves.GetType().GetProperties())
            {

                string campoSQL = "";
                ClaveTRel X = (ClaveTRel)pi.GetValue(manteTRelBase._Claves, null);

                ewCampoTRel campoTRel;
                manteTRelBase._ListDefCampos.TryGetValue(pi.Name, out campoTRel);
                campoSQL = campoTRel._CampoTabla;

                strJoin = strJoin + stringAND + tablaPrincipal + "." + campoSQL + " = " + DataBaseTabla + "." + campoSQL;

                // The separator is empty for the first key, so " and " only goes between
                // equalities.
                stringAND = " and ";
            }


            if (!string.IsNullOrWhiteSpace(_Condicion))
            {
                string sCondicion = _Condicion.Trim();
                string strTabla = _Tabla.Trim();
                // A leading table name has no space or bracket before it, so the Replace calls
                // below would miss it.
                if (sCondicion.StartsWith(strTabla + ".", StringComparison.Ordinal))
                {
                    sCondicion = DataBaseTabla + "." + sCondicion.Substring(strTabla.Length + 1); // es con un "." detras del nombre de la tabla
                }
                sCondicion = sCondicion.Replace(" " + strTabla + ".", " " + DataBaseTabla + "."); // puede que en la condicion se haga referencia a la tabla
                sCondicion = sCondicion.Replace("(" + strTabla + ".", "(" + DataBaseTabla + "."); // puede que en la condicion se haga referencia a la tabla
                sCondicion = sCondicion.Replace("[" + strTabla + "]", "[" + DataBaseTabla + "]");

                strJoin = strJoin + " and " + sCondicion;
            }

            return strJoin;
        }


    }
}
