/*
 * Holds a company's ERP configuration options as lowercase option/value pairs and then
 * recalculates the longclipro entry from them. LoadData does the work only when the global
 * dictionary has wl_torbetro, the flavour is Torbetro and the TPV ERP config exists. It fills
 * _oDiccionario row by row, calls EW_GLOBAL._EsEjercicioAutomatico, keeps the old longclipro as
 * longitudclipro and sets longclipro to the larger of that old value and the account length minus
 * the prefix length. Internal_GetValue returns values as strings and resets the error state on
 * each read.
 */
using brinoria.db;
using System;
using System.Data;
using System.Linq;
using System.Windows;

namespace brinoria.global.Diccionarios
{
    public class DiccionarioTablaConfigERP : DiccionarioTabla
    {
        string _Empresa { get; set; }

        /// <summary>
        /// The company is kept because the Torbetro load path queries by it directly.
        /// </summary>
        public DiccionarioTablaConfigERP(string empresa) : base("CONFIGERP", "empresa", empresa, "TPV")
        {
            _Empresa= empresa;
        }
        /// <summary>
        /// Loads only for the Torbetro flavour when the TPV ERP config exists; otherwise returns false
        /// and nothing is loaded.
        /// </summary>
        public override bool LoadData()
        {
            if (DiccionarioFactory.GetDiccionarioGlobal().ContainsKey("wl_torbetro") &&
                EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.Torbetro &&
                _diccionarioDA.ExisteConfigERPTPV())
            {
                string lsOpcion = "";
                string lsValor = "";
                DataTable objTabla = _diccionarioDA.GetConfigERPTPV(_Empresa);
                if (objTabla != null && objTabla.Rows.Count > 0)
                {
                    foreach (DataRow objFila in objTabla.Rows)
                    {
                        // Option names and values are both lowercased and trimmed; when an option
                        // repeats, the first row's value is kept.
                        lsOpcion = objFila["opcion"].ToString().ToLower().Trim();
                        lsValor = objFila["valor"].ToString().ToLower().Trim();
                        if (!_oDiccionario.ContainsKey(lsOpcion))
                            _oDiccionario.Add(lsOpcion, lsValor);
                    }
                }
                // Marked loaded once the query has run, even with no rows, so later reads do not
                // call LoadData again.
                _dataLoaded = true;
                objTabla = null;

                EW_GLOBAL._EsEjercicioAutomatico();

                // These reads work without recursion only because _dataLoaded is already true, so
                // DiccionarioTabla.Internal_GetValue does not call LoadData again. The original
                // longclipro is captured here, before it is overwritten below.
                object oleLongClipro = Internal_GetValue("longclipro");
                if (!_oDiccionario.ContainsKey("longitudclipro")) SetValue("longitudclipro", oleLongClipro);

                string lsLongitudcodigocuentanic = Internal_GetValue("longitudcodigocuentanic").ToString().Trim();
                string lsPrefijo = Internal_GetValue("prefijo_ctacliente").ToString().Trim();

                if (string.IsNullOrWhiteSpace(lsPrefijo))
                    lsPrefijo = "430";

                if (!string.IsNullOrWhiteSpace(lsLongitudcodigocuentanic) && !string.IsNullOrWhiteSpace(lsPrefijo))
                    SetValue("longclipro", (Convert.ToInt32((lsLongitudcodigocuentanic)) - lsPrefijo.Length).ToString());

                // With an original longclipro of 9 and the derived 7, Math.Max stores 9; the
                // derived value wins only when it is larger.
                if (oleLongClipro != null && !string.IsNullOrWhiteSpace(oleLongClipro.ToString()) && Internal_ContainsKey("longclipro"))
                {
                    Int32 _leLongitudmaxima = Convert.ToInt32(oleLongClipro);
                    Int32 _leLongitudNIC = Convert.ToInt32(Internal_GetValue("longclipro"));

                    Int32 _lePropuesta = Math.Max(_leLongitudmaxima, _leLongitudNIC);


                    SetValue("longclipro", _lePropuesta.ToString());
                }
                // Returns true even when the query returned no rows.
                return true;
            }
            
            return false;
        }


        protected override object Internal_GetValue(string fieldName)
        {
            object ret = null;
            if (!EW_GLOBAL._EsEjecutable) return "";
            // The error state is cleared on every read, so it reflects only the latest lookup.
            HuboError = false;
            MensajeError = "";
            if (!string.IsNullOrWhiteSpace(fieldName))
                ret = Convert.ToString(base.Internal_GetValue(fieldName));
            if (ret == null)
            {
                HuboError = true;
                MensajeError = "Error en la obtención de la configuración de la aplicación de gestión" + fieldName + "\n\nNo se ha encontrado esta opción en EW_GLOBAL._ConfigERP"; OnError(new ErrorEventArgs(MensajeError));
                
            }
            return ret;
        }


    }
}
