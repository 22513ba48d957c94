/*
 * Maps form names, lower-cased and trimmed, to an integer access level read from the "nivel"
 * column of FORMULS tables. LoadData clears the map and reads the FORMULS table of COMUNES first,
 * then the FORMULS table of each module in DB._dicCacheModulos that has a NIVEL column. When a
 * name appears more than once, the first row keeps its level, so COMUNES wins over modules.
 * Lookups return 0 unless the program runs as an executable with wl_torbetro or
 * wl_TerminalSeguridad true; they load the data on first use.
 */
using System;
using System.Data;
using brinoria.db;
using brinoria.interficies.Diccionario;

namespace brinoria.global.Diccionarios
{
    public class DiccionarioFormsTorbetro : Diccionario<string, int>, IDicccionarioFormsTorbetro
    {
        /// <summary>
        /// Declared with new, so it hides the base LoadData: a call through a base-class reference
        /// does not run this loader. It returns true and sets _dataLoaded on success, or false
        /// after raising OnError.
        /// </summary>
        public new bool LoadData()
        {
            var key = string.Empty;
            var value = 0;

            try
            {
                // Clearing first keeps a reload from mixing old and new levels.
                Clear();
                DataTable tabla = new DataTable();
                DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("COMUNES", "FORMULS")} ", ref tabla);
                if (tabla != null && tabla.Rows.Count > 0)
                {
                    foreach (DataRow row in tabla.Rows)
                    {
                        key = row["formul"].ToString().ToLower().Trim();
                        // A null "nivel" cannot be converted, so the exception ends the whole load
                        // through the catch block.
                        value = Convert.ToInt32(row["nivel"]);
                        // The first level found wins: a form at level 2 in COMUNES and level 5 in
                        // a module keeps 2.
                        if (!ContainsKey(key))
                        {
                            SetValue(key, value);
                        }
                    }
                }

                var dtModulo = new DataTable();
                var dtFormString = new DataTable();
                var valor = string.Empty;
                foreach (var item in DB._dicCacheModulos)
                {
                    valor = item.Key;
                    // Skipping modules whose FORMULS has no NIVEL column keeps the row["nivel"]
                    // read from failing for them.
                    if(DB.SQLExisteCampo(valor, "FORMULS", "NIVEL"))
                    {
                        DB.SQLExec($"SELECT * FROM {DB.SQLDatabase(valor, "FORMULS")} ", ref tabla);
                        if (tabla != null && tabla.Rows.Count > 0)
                        {
                            foreach (DataRow row in tabla.Rows)
                            {
                                key = row["formul"].ToString().ToLower().Trim();
                                value = Convert.ToInt32(row["nivel"]);
                                if (!ContainsKey(key))
                                {
                                    SetValue(key, value);
                                }
                            }
                        }
                    }
                }
                tabla = null;
            }
            catch (Exception ex)
            {
                // Entries loaded before the failure stay in the map, but _dataLoaded stays false,
                // so the next lookup tries the load again.
                HuboError = true;
                MensajeError = "Error en la carga de los diccionarios de nivel de acceso de formularios.\n\n" + ex.Message.Trim();
                OnError(new ErrorEventArgs(MensajeError));
                if (EW_GLOBAL._lMostrarMensajes)
                {
                    System.Windows.Forms.MessageBox.Show(MensajeError, "Mensaje de EW_GLOBAL", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
                return false;
            }
            _dataLoaded = true;
            return true;
        }

        protected override int Internal_GetValue(string key)
        {
            var myval = 0;

            // Outside executable mode every form reports level 0, and the database is not queried.
            if (!EW_GLOBAL._EsEjecutable)
            {
                return myval;
            }

            // Access levels apply only when one of these two global flags is true; otherwise every
            // form gets 0.
            if (!(System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) ||
                System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_TerminalSeguridad"))))
            {
                return myval;
            }


            if (!_dataLoaded)
            {
                LoadData();
            }
            // Blank or unknown names give 0. The key is lower-cased but not trimmed, so callers
            // must pass it without surrounding spaces to match the stored keys.
            if (string.IsNullOrWhiteSpace(key))
            {
                myval = 0;
            }
            else if (!TryGetValue(key.ToLower(), out myval))
                myval = 0;

            return myval;
        }

    }
}
