/*
 * Obtains the partner (alliance) settings and turns them into one Alliance object plus an array of
 * add-on names. _ObtenerAlianzas reads the PARTNER database variable and decodes it locally.
 * _ObtenerAlianzasWeb runs that local path first to learn the company id, then downloads JSON for
 * that id. Both routes end in GetAlliancesJson, which deserializes the JSON, expands {GLOBAL.x}
 * and {ENVIRONMENT.x} placeholders in the URL fields, and fills _Alliance and _addons. Failures
 * return false and leave a message in _MensajeError.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.functions;
using brinoria.functions.Clases;

namespace brinoria.ewbase.Clases
{
    public class Alliances
    {
        /// <summary>
        /// Replaced by every successful GetAlliancesJson with the flattened first company entry of
        /// the parsed JSON.
        /// </summary>
        public Alliance _Alliance;        

        private string NameVar = "PARTNER";
        /// <summary>
        /// Written only by failing steps and not reset on success, so it can still hold the text of
        /// an earlier failure after a later call succeeds.
        /// </summary>
        public string _MensajeError = "";

        #region Leer Json Alianzas

        /// <summary>
        /// Raw result of the last parse; it is null after a failed parse because DeserializarJSON
        /// clears it before deserializing.
        /// </summary>
        public AllianceJson _AllianceJson;

        /// <summary>
        /// Fails when PARTNER is empty or decodes to an empty string; otherwise the result is that
        /// of GetAlliancesJson.
        /// </summary>
        public bool _ObtenerAlianzas()
        {
            string lcPartner = string.Empty;
            if (GetVariable(ref lcPartner) == false) { return false; }

            string lcAlianza = string.Empty;
            if (Encriptar(lcPartner, out lcAlianza) == false) { return false; }

            return GetAlliancesJson(lcAlianza);
        }

        /// <summary>
        /// Add-on names split from the comma-separated Alliance.addons, e.g. "A,B" gives {"A","B"};
        /// null when the JSON listed none.
        /// </summary>
        public string[] _addons; 

        /// <summary>
        /// Needs the local PARTNER value: without it no company id exists and the web request is
        /// never made.
        /// </summary>
        public bool _ObtenerAlianzasWeb()
        {
            string lcIdEmpresa = string.Empty;
            if (GetIdEmpresa( out lcIdEmpresa) == false) { return false; }

            string lcAlianzaWeb = string.Empty;
            if (GetAlliancesWeb(lcIdEmpresa, ref lcAlianzaWeb) == false) { return false; }
                           
            return GetAlliancesJson(lcAlianzaWeb);            
        }    
        
        /// <summary>
        /// As a side effect this overwrites _Alliance and _addons with the locally decoded data; a
        /// successful web call replaces them again.
        /// </summary>
        private bool GetIdEmpresa(out string tcId)
        {   
            if (_ObtenerAlianzas()== false) { tcId = string.Empty; return false; }
            if (string.IsNullOrWhiteSpace(_Alliance.id)) { tcId = ""; return false; }

            tcId = _Alliance.id;

            return true;
        }

        
        /// <summary>
        /// On success DeserializarJSON adds exactly one item, so index 0 always exists here.
        /// </summary>
        private bool GetAlliancesJson(string tcAlianza)
        {
            List<Alliance> loAlliance = new List<Alliance>();
            if (DeserializarJSON(tcAlianza, ref loAlliance) == false) { return false; }

            _Alliance = loAlliance[0];

            // URLs are expanded in place on the same object now stored in _Alliance.
            RevisarUrlsAlianza(_Alliance);

            // When the JSON has no add-ons, _addons is cleared so no value from an earlier call
            // remains.
            if ( string.IsNullOrEmpty( _Alliance.addons ) == false )
            {
                _addons = _Alliance.addons.Split(',');
            }
            else
            {
                _addons = null;
            }
			
            return true;
        }

        /// <summary>
        /// Only these seven fields get placeholder expansion; id, contrato, telsoporte and addons
        /// are kept as received.
        /// </summary>
        private void RevisarUrlsAlianza(Alliance toAlliance)
        {
            toAlliance.url = RevisarUrlAlianza(toAlliance.url);
            toAlliance.urlmarketing = RevisarUrlAlianza(toAlliance.urlmarketing);
            toAlliance.urlsoporte = RevisarUrlAlianza(toAlliance.urlsoporte);
            toAlliance.callme = RevisarUrlAlianza(toAlliance.callme);
            toAlliance.comprar = RevisarUrlAlianza(toAlliance.comprar);
            toAlliance.logo_desktop = RevisarUrlAlianza(toAlliance.logo_desktop);
            toAlliance.logo_desktop_link = RevisarUrlAlianza(toAlliance.logo_desktop_link);
        } 

        /// <summary>
        /// Blank or null input becomes an empty string. GLOBAL placeholders are expanded before
        /// ENVIRONMENT ones, so a global value that itself contains {ENVIRONMENT.x} is expanded
        /// too.
        /// </summary>
        private string RevisarUrlAlianza(string tcUrl)
        {
            if (string.IsNullOrWhiteSpace(tcUrl)) { return "";}

            var lcUrl = tcUrl;
                    RevisarUrlVariable("GLOBAL", ref lcUrl);
                    RevisarUrlVariable("ENVIRONMENT", ref lcUrl);
            return lcUrl;
        }

        private void RevisarUrlVariable(string tcVariable, ref string tcUrl)
        {
            var lcUrl = tcUrl;
            string match = "";
            string variable = "";
            string reemplazo = "";
        
            // The pattern matches {PREFIX.name} ignoring case, where name is a letter followed by
            // letters, digits or underscores. Its five groups are brace, prefix, dot, name and
            // brace, so group 4 holds the name.
            string llave_abrir = @"(\{)";
            string prefijo = "(" + tcVariable + ")";
            string punto = @"(\.)";
            string variable_nombre = @"((?:[a-z][a-z0-9_]*))";
            string llave_cerrar = @"(\})";

            System.Text.RegularExpressions.Regex regex =
            new System.Text.RegularExpressions.Regex(llave_abrir + prefijo + punto + variable_nombre + llave_cerrar
                    , System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);

            // Matches are found in the original text, while string.Replace swaps every copy of a
            // placeholder at once. For example, "{GLOBAL.site}/a/{GLOBAL.site}" is fully expanded
            // on the first match.
            for (System.Text.RegularExpressions.Match regExMatch = regex.Match(lcUrl); regExMatch.Success; regExMatch = regExMatch.NextMatch())
            {

                match = regExMatch.Value;
                variable = regExMatch.Groups[4].ToString();
                
                // The prefix is compared with exact case, so callers pass upper-case names. A
                // missing environment variable yields null, and Replace with null removes the
                // placeholder text.
                switch (tcVariable)
                {
                    case "GLOBAL":
                        reemplazo = Convert.ToString(EW_GLOBAL._GetVariable(variable));
                        break;
                    case "ENVIRONMENT":
                        reemplazo = Environment.GetEnvironmentVariable(variable);
                        break;
                }

                lcUrl = lcUrl.Replace(match, reemplazo);
            }          

            tcUrl = lcUrl;
        }

        #endregion

        #region Privadas

        private bool GetVariable(ref string tcPartner)
        {
            object value = "";
            // Reads the per-database PARTNER variable; a null or empty result makes the whole
            // local path fail.
            EW_GLOBAL._GetDbVariable(NameVar, ref value);
            tcPartner = Convert.ToString(value);
            if (string.IsNullOrEmpty(tcPartner)) { return false; }
            return true;
        }

        private bool Encriptar(string tcPartner, out string tcAlianza)
        {
            Criptografia cypher = new Criptografia();

            // The stored value goes through DesencriptaSimetricaAES, and an empty result counts as
            // failure.
            tcAlianza = cypher.DesencriptaSimetricaAES(tcPartner);
            if (string.IsNullOrEmpty(tcAlianza)) { return false; }

            return true;
        }

        private bool GetAlliancesWeb(string tcId , ref string tcAlliances)
        {
            string lcUrl;
            string lcMensaje = string.Empty;

            if (string.IsNullOrWhiteSpace(tcId))
            {
                _MensajeError = "El código de la empresa es incorrecto.";
                return false;
            }

            // The URL is the services base address global followed by alliances/empresas/ and the
            // id, so the base value has to end with a slash.
            lcUrl = string.Format(( EW_GLOBAL._GetVariable("wc_ServicesSage50_WS" ) ).ToString() + "alliances/empresas/{0}", tcId);

            tcAlliances = FUNCTIONS.Realizar_Peticion_Web(lcUrl, ref lcMensaje, true);


            // An empty body, or the literal text error in any case with spaces trimmed, counts as
            // failure. The request's own message is preferred over the generic one.
            if (string.IsNullOrEmpty(tcAlliances.Trim()) || tcAlliances.Trim().ToLower() == "error" )
            {
                _MensajeError = (string.IsNullOrWhiteSpace(lcMensaje)) ? "Error en la obtención de las alianzas:" : lcMensaje;
                return false;
            }
     
            return true; 
        }

        /// <summary>
        /// Expects an object with empresa, addons and accesoa arrays. Only the first empresa entry
        /// is mapped, and accesoa stays available only through _AllianceJson.
        /// </summary>
        private bool DeserializarJSON(string tcCodigo, ref List<Alliance> loAlliance)
        {
            if (string.IsNullOrEmpty(tcCodigo))
            {
                _MensajeError = "No se han encontrado Add-ons.";
                return false;
            }

            try
            {
                Alliance alliance = new Alliance();
                AllianceJson allianceJson = new AllianceJson();

                _AllianceJson = null;

                System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                allianceJson = serializer.Deserialize<AllianceJson>(tcCodigo);

                // With no empresa entries the Alliance keeps null fields, so a later GetIdEmpresa
                // fails because id is blank.
                if (allianceJson.empresa.Count > 0)
                {
                    alliance.id = allianceJson.empresa[0].idempresa;
                    alliance.contrato = allianceJson.empresa[0].eula;
                    alliance.callme = allianceJson.empresa[0].urlcallprod;
                    alliance.comprar = allianceJson.empresa[0].urlcomprar;
                    // url comes from logo_acercade, callme from urlcallprod and contrato from
                    // eula; urlcallinst and logo_instalar are not copied.
                    alliance.url = allianceJson.empresa[0].logo_acercade;
                    alliance.urlsoporte = allianceJson.empresa[0].urlsoporte;
              
                    alliance.telsoporte = allianceJson.empresa[0].telefono_sop;

                    alliance.urlmarketing = allianceJson.empresa[0].urlmarketing;
					
					alliance.logo_desktop = allianceJson.empresa[0].logo_desktop;
				
					alliance.logo_desktop_link = allianceJson.empresa[0].logo_desktop_link;
                }

                // Joins the add-on names with commas, e.g. A, B and C give "A,B,C". With no
                // add-ons, addons stays null.
                if (allianceJson.addons.Count > 0)
                {
                    alliance.addons = "";

                    Boolean lFirst = true;
                    foreach (var add in allianceJson.addons)
                    {
                        if (lFirst)
                        {
                            lFirst = false;
                        }
                        else
                        {
                            alliance.addons += ",";
                        }
                        alliance.addons += add.nombre;
                    }
                }
				

                loAlliance.Add(alliance);
                _AllianceJson = allianceJson;

            }
            catch (Exception error)
            {
                _MensajeError = error.Message;

                // The parser's Spanish message for an invalid JSON primitive is swapped for a
                // user-facing text saying no alliances were found.
                if (_MensajeError.ToLower().Contains("primitivo json no válido"))
                {
                    _MensajeError = "No se han encontrado alianzas.";
                }
                return false;
            }
            return true;
        }

        #endregion


    }//class

    /// <summary>
    /// Shape of the JSON payload; JavaScriptSerializer binds members by name, so these names must
    /// match the JSON keys.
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
        public string urlmarketing
		{
			get;
			set;
		}
		public string logo_desktop
		{
			get;
			set;
		}
		public string logo_desktop_link
		{
			get;
			set;
		}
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


/// <summary>
/// Flattened result handed to callers; addons holds the add-on names as one comma-separated string.
/// </summary>
public class Alliance
{
    public string id
    {
        get;
        set;
    }
    public string url
    {
        get;
        set;
    }
    public string contrato
    {
        get;
        set;
    }
    public string callme
    {
        get;
        set;
    }
    public string comprar
    {
        get;
        set;
    }
    public string urlsoporte
    {
        get;
        set;
    }
    public string telsoporte
    {
        get;
        set;
    }
    public string addons
    {
        get;
        set;
    }
	public string urlmarketing
	{
		get;
		set;
	}
	public string logo_desktop
	{
		get;
		set;
	}
	public string logo_desktop_link
	{
		get;
		set;
	}
}
}
