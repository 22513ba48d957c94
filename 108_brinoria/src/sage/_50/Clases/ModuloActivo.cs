/*
 * Describes one add-on as shown in a list: its name, key, partner, version, active state, status
 * icons, log file path and optional trial data. Setting _Key loads that key's trial record, stored
 * as encrypted JSON in the MODULOS table of COMUNES. _TryBuy and _FechaFinTryBuy read the loaded
 * record. Static helpers save a new trial record after a web service check, or clear it.
 * _ActivarDesactivar flips the active flag and asks the shared add-ons manager to match it.
 */
using Newtonsoft.Json;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.@global;
using brinoria.images.Properties;
using brinoria.interficies;
using CallaBex.S50.Addons;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using System.Web;
using System.Data;


namespace sage._50.Clases
{
    public class ModuloActivo : IModuloActivo
    {
        private string _cKey;
        private string _cPathLog;

        public bool _Sel { get; set; }
        public string _Nombre { get; set; }
        public string _Key
        {
            get => _cKey;
            set
            {
                _cKey = value;
                // Assigning null clears the trial data; any other value queries the database again
                // on every assignment. The constructor writes _cKey directly, so constructing an
                // instance runs no query.
                _TryBuyInfo = value is null ? null : _AddonTryBuyLoad(value);

            }
        }

        public Bitmap _Imagen
        {
            get
            {
                if (_Activo)
                {
                    return Resources.led_green_16;
                }
                else
                {
                    return Resources.led_red_16;
                }
            }
        }

        public Bitmap _ImagenLog
        {
            get
            {
                // Checks the disk on every read, so the icon follows a log file that is created or
                // deleted later.
                if (File.Exists(_PathLog))
                {
                    return Resources.log_file_icon;
                }
                else
                {
                    return Resources.log_file_icon_disabled;
                }

            }
        }

        public string _PathLog
        {
            get
            {
                // Built once, on the first read after a key is set, then cached. Changing _Key
                // later does not rebuild it. For key "ABC" the file name is log_addons_abc.txt,
                // under the Logs folder of the server start path.
                if (string.IsNullOrEmpty(_cPathLog) && !string.IsNullOrEmpty(_cKey))
                {
                    _cPathLog = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), @"Logs\Sage50Addons", "log_addons_" + _cKey.ToLower() + ".txt");
                }

                return _cPathLog;
            }
        }

        public string _Partner { get; set; }
        public string _Version { get; set; }


        public bool _Activo { get; set; } = true;

        public bool _TryBuy => _TryBuyInfo is not null;

        /// <summary>
        /// Returns null when the code is empty, the query fails, no row matches, or the column is
        /// blank. Any exception raised while decrypting or deserializing is swallowed, which also
        /// gives null.
        /// </summary>
        public static TryBuy _AddonTryBuyLoad(string tcCodigoAddOn)
        {
            string lcTryBuy;
            TryBuy loTryBuyInfo = null;
            DataTable lodtAddons = new DataTable();
            Criptografia loCriptografia = new Criptografia();
            try
            {
                if (!string.IsNullOrEmpty(tcCodigoAddOn) && DB.SQLExec("SELECT TRYBUY FROM " + DB.SQLDatabase("COMUNES", "MODULOS") + " WHERE NOMBRE = " + DB.SQLString(tcCodigoAddOn, 0) + " ", ref lodtAddons))
                {
                    if (lodtAddons.Rows.Count > 0)
                    {
                        lcTryBuy = Convert.ToString(lodtAddons.Rows[0]["TRYBUY"]).Trim();
                        if (!string.IsNullOrEmpty(lcTryBuy))
                        {
                            loTryBuyInfo = new JavaScriptSerializer().Deserialize<TryBuy>(loCriptografia.DesencriptaSimetricaAES(lcTryBuy, FUNCTIONS._GetControlTryBuy()));
                        }
                    }

                }

            }
            catch { }

            return loTryBuyInfo;
        }
        /// <summary>
        /// The web service check runs first; on failure, false is returned with its message.
        /// FechaMax is FechaMin plus tnDias, so 1 March with 30 days gives 31 March. The update
        /// only touches rows whose TRYBUY is empty, so an existing trial is kept. The result is
        /// true only if a row changed. The code is upper-cased here, unlike in the load and delete
        /// queries.
        /// </summary>
        public static bool _AddonTryBuySave(string tcISV, string tcCodigoAddOn, int tnIdAddon, DateTime toFechaMin, int tnDias, ref string tcError)
        {
            tcError = string.Empty;

            if (!WebService(tnIdAddon, ref tcError))
                return false;

            Criptografia loCriptografia = new Criptografia();
            string lcTryBuy;
            TryBuy loTryBuyInfo = new TryBuy();
            loTryBuyInfo.ISV = tcISV;
            loTryBuyInfo.FechaMin = toFechaMin;
            loTryBuyInfo.FechaMax = toFechaMin.AddDays(tnDias);
            loTryBuyInfo.Dias = tnDias;

            lcTryBuy = new JavaScriptSerializer().Serialize(loTryBuyInfo);
            lcTryBuy = loCriptografia.EncriptaSimetricaAES(lcTryBuy, FUNCTIONS._GetControlTryBuy(), "", true);
            DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "MODULOS") + " SET TRYBUY = " + DB.SQLString(lcTryBuy, 0) + " WHERE CONVERT(VARCHAR, TRYBUY) = '' AND NOMBRE = " + DB.SQLString(tcCodigoAddOn.ToUpper(), 0), out int lnreg);

            return (lnreg > 0);
        }

        /// <summary>
        /// Posts the license, add-on id and common database name as JSON. A response whose Code
        /// equals CONTROLATED_ERROR makes the result false and puts its message in tcError. A
        /// response that fails to parse leaves the post's own result in place.
        /// </summary>
        private static bool WebService(int tnIdAddon, ref string tcError)
        {
            bool lbRes = true;

            string lcStatucCodeError = string.Empty;
            string lcIsValid = string.Empty;
            string lcLicencia = LICENCIAS._Licencia;
            string lcComunes = DB.DbComunes;

            string lcJASON = "{\"Licencia\":\"" + lcLicencia + "\", \"IDAddon\":\"" + tnIdAddon.ToString() + "\", \"Comunes\":\"" + lcComunes + "\"}";

            lbRes = FUNCTIONS._WebServicePost(EW_GLOBAL._GetVariable("wc_ServicesSage50_WS").ToString() + "InstalarAddonTryBuy/"
                , lcJASON
                , out tcError
                , out lcIsValid
                , true);

            if (lbRes && !string.IsNullOrWhiteSpace(lcIsValid) && string.IsNullOrWhiteSpace(lcStatucCodeError))
            {
                try
                {
                    ResultPost ws = new JavaScriptSerializer().Deserialize<ResultPost>(lcIsValid);

                    if (ws.Code == (int)CodeWS.CONTROLATED_ERROR)
                    {
                        tcError = ws.MsgError;
                        lbRes = false;
                    }
                }
                catch (System.Exception)
                {
                }
            }

            if (!lbRes && !string.IsNullOrWhiteSpace(lcStatucCodeError))
            {
                tcError = lcStatucCodeError;
            }

            return lbRes;
        }
        /// <summary>
        /// Empties the stored trial data; instances already loaded keep their _TryBuyInfo until
        /// _Key is set again.
        /// </summary>
        public static void _AddonTryBuyDelete(string tcCodigoAddOn)
        {
            DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "MODULOS") + " SET TRYBUY = '' WHERE NOMBRE = " + DB.SQLString(tcCodigoAddOn, 0));
        }

        public string _FechaFinTryBuy
        {
            get
            {
                if (_TryBuyInfo is null)
                    return string.Empty;

                // The date is formatted with the current culture's short date pattern.
                return "Válida hasta el día " + _TryBuyInfo.FechaMax.ToShortDateString();
            }
        }

        public ModuloActivo()
        {
            _cKey = "";
            _cPathLog = "";
        }

        private TryBuy _TryBuyInfo { get; set; }

        /// <summary>
        /// Clears the selection mark, then flips _Activo and calls the manager's matching activate
        /// or deactivate method for this key.
        /// </summary>
        public void _ActivarDesactivar()
        {

            _Sel = false;

            if (_Activo)
            {
                _Activo = false;
                AddonsController.Instance.AddonsManager.DesactivaAddon(_Key);
            }
            else
            {
                _Activo = true;
                AddonsController.Instance.AddonsManager.ActivarAddon(_Key);
            }


        }

    }
}
