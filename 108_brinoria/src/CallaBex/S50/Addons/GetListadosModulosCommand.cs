/*
 * Command that merges each module's LISTADOS rows into a DataTable supplied by the caller.
 * Condition calls the caller's where delegate and stores the text in lcWhere, and every module
 * query then uses it. The constructor reads the wn_AsesorContable global once for each instance.
 * Each module row gets a translated name with the module name added after it, replaces an existing
 * row that has the same pantalla, and is merged in. Return sets the table's default view to sort
 * by nombre and returns the base result.
 */
using System;
using System.Data;
using System.Linq;

using brinoria.@global;
using brinoria.interficies;
using CallaBex.S50.Addons;

namespace CallaBex.S50.Addons
{
    class GetListadosModulosCommand : Command
    {
        private string lcWhere = string.Empty;
        /// <summary>
        /// Read once when the command is built; a value above zero switches the extra filter from
        /// solucion to smallprof.
        /// </summary>
        private int lnAsesorContable;
        public GetListadosModulosCommand(IAddonsManager addons) : base(addons)
        {
            this.Name = "GetListadosModulos";
            this.lnAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
        }

        /// <summary>
        /// Calls the where delegate passed as the second argument, keeps its text in lcWhere for
        /// the module queries, then defers to the base check.
        /// </summary>
        protected override bool Condition(params object[] parameters)
        {
            Func<string> where_globals = parameters[1] as Func<string>;

            lcWhere = where_globals.Invoke();

            return base.Condition(parameters);
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            string connection = modulo._NombreConexion;
            string tProgram = modulo._Nombre;
            DataTable ltListados = parameters[0] as DataTable;
            Func<string, string> busca_idioma = parameters[2] as Func<string, string>;

            string lcFiltroTipo = parameters[3].ToString();
            IBaseDA loBaseDA = parameters[4] as IBaseDA;


            // Modules with no LISTADOS table, or with no AliasDB entry for their name, are
            // skipped.
            if (loBaseDA.SQLExisteTablaBBDD(connection, "LISTADOS") && loBaseDA.AliasDB.ContainsKey(tProgram))
            {
                //-- Comprobamos la tabla para no dar error si no existen los campos.
                string lcUpdate = loBaseDA.SQLExisteCampo(tProgram, "LISTADOS", "UPDATE") ? " , [update] " : " , '' as [update] ";
                // As with update, a missing pers column becomes a false constant under the same
                // alias, so every module's rows share one column set for the Merge.
                string lcPersoColumn = loBaseDA.SQLExisteCampo(tProgram, "LISTADOS", "PERS") ? " , [pers] " : " , " + loBaseDA.SQLFalse() + " as [pers] ";

                string sql = "select id,pantalla,nombre, FORM, clase, tipo " + lcPersoColumn + " " + lcUpdate + "\r\n" +
                            "                            from  " + loBaseDA.SQLDatabase(tProgram, "listados") + " \r\n" +
                            "                            where " + lcWhere;

                if (!string.IsNullOrWhiteSpace(lcFiltroTipo))
                {
                    // An empty or blank filter type leaves every tipo in the result.
                    sql += " AND tipo=" + loBaseDA.SQLString(lcFiltroTipo);
                }

                // Example: wn_AsesorContable 2 adds "AND smallprof <= 2" when that column exists;
                // at 0 the filter is instead solucion against EW_GLOBAL._Solucion, again only if
                // that column exists.
                if (lnAsesorContable > 0)
                {
                    if (loBaseDA.SQLExisteCampo(tProgram, "LISTADOS", "SMALLPROF"))
                    {
                        sql += " AND smallprof <= " + lnAsesorContable.ToString().Trim() + " ";
                    }
                }
                else
                {
                    if (loBaseDA.SQLExisteCampo(tProgram, "LISTADOS", "SOLUCION"))
                    {
                        sql += " AND solucion <= " + loBaseDA.SQLString(EW_GLOBAL._Solucion) + " ";
                    }
                }

                sql += " order by nombre";
                DataTable listados_aux = new DataTable();
                loBaseDA.SQLExec(sql, ref listados_aux);
                if (listados_aux != null && listados_aux.Rows.Count > 0)
                {
                    foreach (DataRow listado in listados_aux.Rows)
                    {
                        listado["nombre"] = busca_idioma(listado["nombre"].ToString());
                        // Example: a translated name "Ventas " from a module named X becomes
                        // "Ventas (X)".
                        listado["nombre"] = listado["nombre"].ToString().Trim() + " (" + tProgram + ")";
                        // Only the first caller row with the same pantalla is removed, and
                        // AcceptChanges makes the removal final before the Merge, so the incoming
                        // row takes its place.
                        DataRow[] rows_repetidas = ltListados.Select("pantalla = '" + listado["pantalla"].ToString().Trim() + "'");

                        if (rows_repetidas.Length > 0)
                        {
                            rows_repetidas[0].Delete();
                            ltListados.AcceptChanges();
                        }
                    }

                    // Merge appends the module rows, and with its default schema handling it also
                    // adds any column that ltListados lacks.
                    ltListados.Merge(listados_aux);
                }
            }
        }

        /// <summary>
        /// Sorts only the default view of the first argument by nombre; the row order of the table
        /// itself is unchanged.
        /// </summary>
        protected override object Return(params object[] parameters)
        {
            ((DataTable)parameters[0]).DefaultView.Sort = "nombre asc";
            ((DataTable)parameters[0]).DefaultView.ToTable();
            return base.Return(parameters);
        }

        /// <summary>
        /// Argument order: target table, where delegate, name translator, tipo filter, data-access
        /// object. Condition and CommandModulo read them by these indexes.
        /// </summary>
        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(new Type[] { typeof(DataTable), typeof(Func<string>), typeof(Func<string, string>), typeof(string), typeof(IBaseDA) });
        }

    }
}
