/*
 * Command that collects rows from each module's MANTES table into a table supplied by the caller
 * and tags each row with its source module in bd_origen. Condition calls the caller's where
 * delegate and stores the text for all module queries. Each row's name is translated and the
 * module name is added after it; the first caller row with the same pantalla is removed, and then
 * the rows are merged in. Return sorts the default view by nombre.
 */
using System;
using System.Data;
using System.Linq;

using brinoria.db;
using brinoria.interficies;
using CallaBex.S50.Addons;

namespace CallaBex.S50.Addons
{
    class GetMantesModulosCommand : Command
    {
        private string lcWhere = string.Empty;
        public GetMantesModulosCommand(IAddonsManager addons) : base(addons)
        {
            this.Name = "GetMantesModulosCommand";
        }

        /// <summary>
        /// Stores the where text from the second argument for use by every module query, then
        /// defers to the base check.
        /// </summary>
        protected override bool Condition(params object[] parameters)
        {
            Func<string> where_globals = parameters[1] as Func<string>;

            lcWhere = where_globals.Invoke();

            return base.Condition(parameters);

        }
        protected override void CommandModulo(brinoria.interficies.IModulo modulo, params object[] parameters)
        {
            string connection = modulo._NombreConexion;
            string tProgram = modulo._Nombre;
            DataTable ltListados = parameters[0] as DataTable;
            Func<string, string> busca_idioma = parameters[2] as Func<string, string>;
            IBaseDA loBaseDA = parameters[3] as IBaseDA;
            // Unlike the listados command, this checks only that the table exists, not that an
            // AliasDB entry exists.
            if (loBaseDA.SQLExisteTablaBBDD(connection, "MANTES"))
            {
                // tProgram serves both as the bd_origen literal and as the database alias, so each
                // merged row records the module it came from.
                string sqlmantes = "select id, pantalla, nombre, grafica, graf_fil, graf_com, '" + tProgram + "' as bd_origen " +
                                    " from " + loBaseDA.SQLDatabase(tProgram, "mantes") + " where " + lcWhere + " order by nombre";
                DataTable mantes_aux = new DataTable();
                loBaseDA.SQLExec(sqlmantes, ref mantes_aux);
                if (mantes_aux != null && mantes_aux.Rows.Count > 0)
                {
                    foreach (DataRow mante in mantes_aux.Rows)
                    {
                        mante["nombre"] = busca_idioma(mante["nombre"].ToString());
                        mante["nombre"] = mante["nombre"].ToString().Trim() + " (" + tProgram + ")";
                        // Removing the row and accepting the change before the Merge lets the
                        // incoming row replace the caller's row for that pantalla; only the first
                        // match is removed.
                        DataRow[] rows_repetidas = ltListados.Select("pantalla = '" + mante["pantalla"].ToString().Trim() + "'");
                        if (rows_repetidas.Length > 0)
                        {
                            rows_repetidas[0].Delete();
                            ltListados.AcceptChanges();
                        }
                    }

                    ltListados.Merge(mantes_aux);
                }
            }
        }

        
        protected override object Return(params object[] parameters)
        {
            ((DataTable)parameters[0]).DefaultView.Sort = "nombre asc";
            ((DataTable)parameters[0]).DefaultView.ToTable();
            return base.Return(parameters);
        }

        /// <summary>
        /// Arguments: target table, where delegate, name translator, data-access object.
        /// </summary>
        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(new Type[] { typeof(DataTable), typeof(Func<string>), typeof(Func<string, string>), typeof(IBaseDA) });
        }

    }
}
