/*
 * Fetches an alliance configuration as JSON from a web service, parses it into AllianceJson, and,
 * for companies in the Azure alliance, rewrites the installer's global folder settings.
 * _GetAlliances chains _GetAlliancesWeb and then _DeserializarJSON. Each step leaves its reason in
 * _MsgError and returns false when it fails. The three path methods read and write static values
 * on Params. _ConfigRutaTerminal and _CheckRutaInstall use the folder names that _ConfigAlliance
 * stores there, so calling them first leaves those names at whatever Params already held.
 */
using static Instalador.Clases.main_s50;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Instalador.Clases
{
    /// <summary>
    /// Root shape of the alliance JSON. JavaScriptSerializer fills these public fields by matching
    /// JSON keys, and any key missing from the text leaves its list null.
    /// </summary>
    public class AllianceJson
    {
        public List<EmpresaJson> empresa;
        public List<AddonsJson> addons;
        public List<AccesoAJson> accesoa;
    }
    public class EmpresaJson
    {
        public string idempresa = "";
        public string eula = "";
        public string urlcallinst = "";
        public string urlcallprod = "";
        public string urlcomprar = "";
        public string urlsoporte = "";
        public string telefono_sop = "";
        public string logo_instalar = "";
        public string logo_acercade = "";
        public string urlinstdudas = "";
        public string urlmarketing = "";
        public string textocallprod = "";
        public string iconocallprod = "";
        /// <summary>
        /// Stays 1 when the JSON does not carry this key.
        /// </summary>
        public int Permitir_demo = 1;
    }

    public class AddonsJson
    {
        public string nombre = "";
    }

    public class AccesoAJson
    {
        public string opcionmnu = "";
        public string urlaccesoa = "";
        public string usuario = "";
        public string password = "";
    }

    public class ClassAlliance
    {
        public AllianceJson _Alliance;
        public string _MsgError = "";
        /// <summary>
        /// Comma-joined addon names from the last successful parse, for example addons "A" and "B"
        /// give "A,B". It is empty when the JSON lists no addons.
        /// </summary>
        public string _AllianceAddons = string.Empty;

        public bool _DeserializarJSON(string tcCodigo)
        {

            if (string.IsNullOrEmpty(tcCodigo))
            {
                this._MsgError = "El código Json está vacio.";
                return false;
            }

            try
            {
                _Alliance = new AllianceJson();
                // The deserializer returns a new instance, which replaces the one created just
                // above.
                _Alliance = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<AllianceJson>(tcCodigo);
                // A JSON with no companies is a failure, but _MsgError is not set here, so it
                // keeps whatever an earlier call left in it.
                if (_Alliance.empresa.Count == 0) return false;

                // Reset before joining so that a second call does not append to the names from the
                // first.
                _AllianceAddons = string.Empty;
                if (_Alliance.addons.Count > 0)
                {
                    // A comma goes before every name except the first, so three addons X, Y, Z
                    // build "X", then "X,Y", then "X,Y,Z".
                    bool llPrimero = true;
                    foreach (AddonsJson item in _Alliance.addons)
                    {
                        if (llPrimero)
                            llPrimero = false;
                        else
                            _AllianceAddons += ",";

                        _AllianceAddons += item.nombre;
                    }
                }
            }
            catch (System.Exception ex)
            {
                this._MsgError = ex.Message;
                // A parser message saying the input is not a valid JSON primitive is shown as "no
                // alliances found" instead of the raw exception text.
                if (_MsgError.ToLower().Contains("primitivo json no válido")) _MsgError = "No se han encontrado alianzas.";
                return false;
            }


            return true;
        }

        public bool _GetAlliancesWeb(string tcId, ref string tcAlliances)
        {
            string lcRequestWeb;
            string tcError = string.Empty;
            if (string.IsNullOrEmpty(tcId))
            {
                this._MsgError = "No existe código de empresa.";
                return false;
            }

            // The id is appended to the configured service base, so a base of ".../" and id "42"
            // give ".../alliances/empresas/42". The base must end with a slash because nothing is
            // inserted between the two.
            lcRequestWeb = string.Format(Params._GetValueGlobal("wc_ServicesSage50_WS").ToString()+"alliances/empresas/{0}", tcId);

            // The raw response goes back to the caller through the ref argument even when it is
            // then judged a failure.
            tcAlliances = Functions.Realizar_Peticion_Web(lcRequestWeb, ref tcError, true); 
            // A blank response, or the literal word "error" in any letter case, counts as failure.
            if (string.IsNullOrEmpty(tcAlliances.Trim()) || tcAlliances.Trim().ToLower() == "error")
            {
                // The transport error text takes priority, and the generic message is used only
                // when that text is blank.
                this._MsgError = string.IsNullOrWhiteSpace(tcError)? "Error en la obtención de las alianzas:" : tcError;
                return false;
            }

            return true;
        }

        /// <summary>
        /// On success the caller gets the raw JSON through tcAlliances, and the parsed result sits
        /// in _Alliance.
        /// </summary>
        public bool _GetAlliances(string tcId, ref string tcAlliances)
        {
            if (!_GetAlliancesWeb(tcId, ref tcAlliances)) return false;

            if (!_DeserializarJSON(tcAlliances)) return false;

            return true;
        }

        public void _ConfigAlliance()
        {
            //config Alliance Azure
            if (!Functions._EsEmpresaAlianza(Params.eAlianzas.Azure)) return;

            Params._FolderAlliance = "Sage50";
            Params._Carpetaservidor = "Servidor";
            Params._Carpetaterminal = "Terminal";
            Params._Rutainstall = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), Params._FolderAlliance);
        }

        /// <summary>
        /// Acts only for Azure with a target under Program Files. In every other case it returns
        /// true and leaves Params._Rutaterminal unchanged.
        /// </summary>
        public bool _ConfigRutaTerminal(string tcFolderInstall)
        {
            if (Functions._EsEmpresaAlianza(Params.eAlianzas.Azure) && Functions.IsPathInProgramFiles(tcFolderInstall))
            {
                Params._Rutaterminal = string.Empty;
                // _GetEmptyFolder works under CommonApplicationData\Sage50. An empty result means
                // no folder could be chosen, so the terminal path stays empty and the call fails.
                Params._Rutaterminal = Functions._GetEmptyFolder(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Params._FolderAlliance));
                if (string.IsNullOrEmpty(Params._Rutaterminal))
                {
                    _MsgError = "No se ha podido configurar la ruta del terminal.";
                    return false;
                }
                Params._Rutaterminal = Path.Combine(Params._Rutaterminal, Params._Carpetaterminal);
            }
            return true;
        }

        /// <summary>
        /// For Azure, installation is refused when either the server folder under Program Files or
        /// the terminal folder under CommonApplicationData already exists. Non-Azure companies
        /// always pass.
        /// </summary>
        public bool _CheckRutaInstall()
        {
            if (!Functions._EsEmpresaAlianza(Params.eAlianzas.Azure)) return true;

            string cRuta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), Params._FolderAlliance, Params._Carpetaservidor);
            if (System.IO.Directory.Exists(cRuta))
            {
                _MsgError = "La carpeta para el servidor ya existe (" + cRuta + ")";
                return false;
            }
            cRuta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Params._FolderAlliance, Params._Carpetaterminal);
            if (System.IO.Directory.Exists(cRuta))
            {
                _MsgError = "La carpeta para el terminal ya existe (" + cRuta + ")";
                return false;
            }

            return true;
        }
    }
}
