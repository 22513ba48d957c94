/*
 * Stores the program's global variables by name as arbitrary objects. Loading is delegated to an
 * IDiccionarioGlobalLoader supplied through SetLoader. Reads of missing values fall back to a
 * default chosen by the name prefix, then pass through a special case for wl_serfact. Writes also
 * assign the internal store to DB._VarGlob while that collection is empty. GetAllVariable exports
 * the variables as a two-column table and leaves out a fixed list of names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using brinoria.db;
using brinoria.empresa;
using brinoria.interficies.Diccionario;

namespace brinoria.global.Diccionarios
{
    public sealed class DiccionarioGlobal : Diccionario<String, Object>, IDiccionarioGlobal
    {
        /// <summary>
        /// Captured once when the instance is built, so later changes to EW_GLOBAL._EsEjecutable
        /// are not seen here.
        /// </summary>
        private readonly bool _EsEjecutable = EW_GLOBAL._EsEjecutable;

        private List<string> _loListNotAllowedReportVariables;
        private IDiccionarioGlobalLoader _diccionarioGlobalLoader;

        public void SetLoader(IDiccionarioGlobalLoader diccionario)
        {
            _diccionarioGlobalLoader = diccionario;
        }

        protected override void Internal_SetValue(string key, Object value, bool lbSiExiste = true)
        {
            base.Internal_SetValue(key, value, lbSiExiste);
            // The assignment happens only while DB._VarGlob has no entries, so a DB._VarGlob that
            // already holds entries is left as is.
            if (DB._VarGlob.Count <= 0)
            {
                DB._VarGlob = _oDiccionario;
            }
        }

        [ExcludeFromCodeCoverage]
        protected override object Internal_GetValue(string key, object defaultValue = null)
        {
            var ret = base.Internal_GetValue(key, defaultValue);
            // A missing or null value gets a default from the first three characters of the key:
            // "wl_" gives false, "wn_" gives 0, "wc_" gives "", and any other prefix stays null.
            // The default is returned but not stored. A trimmed key shorter than three characters
            // makes Substring throw.
            if (ret == null)
            {
                switch (key.ToLower().Trim().Substring(0, 3))
                {
                    case "wl_":
                        ret = false; break;
                    case "wn_":
                        ret = 0; break;
                    case "wc_":
                        ret = ""; break;
                }
            }
            // Runs on every read, including values that were found.
            ret = ExcepcionesGetValue(key, ret);
            return ret;
        }

        [ExcludeFromCodeCoverage]
        private static object ExcepcionesGetValue(string key, object oRet)
        {
            // Only wl_serfact is affected: it is forced to false when EmpresaSeriesFacturacion
            // reports nine-digit invoices for the current wc_empresa and wc_any. Any exception is
            // logged through DB.Registrar_Error, and the incoming value is returned unchanged.
            if (key.ToLower().Trim() == "wl_serfact")
            {
                try
                {
                    IEmpresaSeriesFacturacion objSeriesFacturacion = new EmpresaSeriesFacturacion();
                    if (true == objSeriesFacturacion.HasFacturasNueveDigitos(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))))
                    {
                        oRet = false;
                    }
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                }
            }
            return oRet;
        }

        public DataTable GetAllVariable()
        {
            DataTable ldtTable = new DataTable();
            ldtTable.Columns.Add("Variable");
            ldtTable.Columns.Add("Valor");

            foreach (var item in _oDiccionario)
            {
                // The key is lower-cased before the check, and the list holds lower-cased names,
                // so the exclusion ignores case.
                if (!ListNotAllowedReportVariables.Contains(item.Key.ToLower()))
                {
                    var row = ldtTable.NewRow();
                    // The name "variable" resolves to the "Variable" column because DataTable
                    // column lookup ignores case when no exact match exists.
                    row["variable"] = item.Key;
                    row["Valor"] = item.Value;
                    ldtTable.Rows.Add(row);
                }
            }
            // Only the DefaultView is sorted; the Rows collection stays in dictionary order, so
            // callers must read through the view to get names in order.
            ldtTable.DefaultView.Sort = "variable asc";
            return ldtTable;
        }

        public bool LoadData(string empresa)
        {
            var loRet = false;
            // Without a loader this returns false silently, unlike LoadExtra, which reports the
            // missing loader.
            if(_diccionarioGlobalLoader != null)
                loRet = _diccionarioGlobalLoader.LoadData(empresa);

            return loRet;
        }

        public Boolean LoadExtra(String rutaXml)
        {
            var loRet = false;
            if (_diccionarioGlobalLoader != null)
            {
                loRet = _diccionarioGlobalLoader.LoadExtra(rutaXml);
            }
            else
            {
                MensajeError = "No se ha inyectado el loader del diccionario global";
                HuboError = true;
                OnError(new ErrorEventArgs(MensajeError));
                if (EW_GLOBAL._lMostrarMensajes)
                {
                    MessageBox.Show(MensajeError, "Error en la carga de variables extra", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return false;
            }
            return loRet;
        }

        private List<string> ListNotAllowedReportVariables
        {
            get
            {
                // Built once on first use, with every entry lower-cased so it matches the
                // lower-cased keys checked in GetAllVariable.
                if (null == _loListNotAllowedReportVariables)
                {
                    var listAux = new[] { "wa_consolid", "wa_empstock", "wa_gestio", "wo_controladordesktop", "wo_lotesconfig",
                    "wc_keycopy", "wn_tipoprod", "wc_usuario", "netlicencia", "wl_sage50", "wl_albatalla", "wl_cataleg",
                    "wl_prueva", "wc_sql_log", "wl_esejecutable", "wc_ewlicencia", "wl_demo", "wl_secundar", "wl_contaplusintegrado",
                    "wo_mantesgestdoc","wc_codcom_clave2","error_carga_addons","formvfp","longclipro" };
                    _loListNotAllowedReportVariables = new List<string>();
                    foreach (var item in listAux)
                    {
                        _loListNotAllowedReportVariables.Add(item.ToLower());
                    }
                }
                return _loListNotAllowedReportVariables;
            }
        }
    }
}
