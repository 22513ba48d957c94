/*
 * Holds one territory's certification settings: the territory number, environment and system code
 * fixed at construction, plus licence, identity, signature policy data, date strings and six
 * endpoint URLs filled in afterwards through the setters. Each URL setter wraps its address in a
 * URLSendData that copies the current Sistema, Territorio50 and Entorno, so those three values
 * come from the constructor and never change later. A blank URL clears its slot to null instead of
 * building an object. ObtenerDatosSoftwareFacturacion hands the licence, NIF, name and version on
 * as a SoftwareFacturacionDTO.
 */
using CallaBex.TicketBAI;
using brinoria.images;
using brinoria.@global;
using System;

namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// La finalidad de esta clase es configurar los datos necesarios para poder realizar las funciones de FactuCert
    /// Se configura inicialmente al arrancar
    /// Además también nos da la posibilidad de poder cambiar las URL de envío en concreto de la segunda fase de Verifactu que se lanzó antes que la primera
    /// Adicionalmente también contiene datos para poder trabajar en la certificación de Sage y poder testear los distintos productos
    /// </summary>
    internal sealed class ConfiguracionTerritorio
    {
        // Recogemos información del territorio de la empresa
        public int Territorio50 { get; }

        /// <summary>
        /// Environment text passed to the constructor; it is copied unchanged into every
        /// URLSendData as entorno_URL.
        /// </summary>
        public string Entorno { get; }

        /// <summary>
        /// System code produced by GetSistemaFromString, one of 1, 2 or 3, and fixed once the
        /// constructor has run.
        /// </summary>
        public int Sistema { get; }

        public string Licencia { get; private set; } = "";

        public string Nif { get; private set; } = "";

        /// <summary>
        /// Defaults to the trimmed wc_nameproducto global, read when the object is built;
        /// Convert.ToString turns a null object into an empty string.
        /// </summary>
        public string Nombre { get; private set; } = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")).Trim();

        /// <summary>
        /// Defaults to the trimmed build version from sage._50.VersionNumber; SetVersion falls back
        /// to the same value when given blank text.
        /// </summary>
        public string Version { get; private set; } = sage._50.VersionNumber._Sage50VersionCompilacion.Trim();

        public string SigPolicyId_Description { get; private set; } = "";

        public string SigPolicyHash_DigestValue { get; private set; } = "";

        public string SigPolicyId_Identifier { get; private set; } = "";

        /// <summary>
        /// The date values here are kept as strings exactly as given; nothing in this class parses
        /// or validates them.
        /// </summary>
        public string FechaMensajeActualizacion { get; private set; } = "";

        public string FechaMensajeActualizacion2 { get; private set; } = "";

        public string FechaActivacionPRO { get; private set; } = "";

        public string VFFechaobligadosociedades { get; private set; } = "";

        public string VFFechaobligadoautonomos { get; private set; } = "";

        public string FechaMensajeActualizacion7870 { get; private set; } = "";

        public string FechaMensajeActualizacion202601 { get; private set; } = "";
        public string FechaMensajeActualizacion202602 { get; private set; } = "";
        public string FechaMensajeActualizacion202603 { get; private set; } = "";

        // Todas las URLs de envío de datos guardadas en la tabla "FCURLENVIO"
        public URLSendData? UrlEnvio { get; private set; }

        public URLSendData? UrlSubsanarEnvio { get; private set; }

        public URLSendData? UrlAnulacion { get; private set; }

        public URLSendData? UrlSubsanarAnulacion { get; private set; }

        public URLSendData? UrlQr { get; private set; }

        public URLSendData? UrlEnvioCertificadoSello { get; private set; }

        
        /// <summary>
        /// Reached only through the public constructor's this() chain, so no instance exists
        /// without a territory, an environment and a system code.
        /// </summary>
        private ConfiguracionTerritorio() { }

        /// <summary>
        /// Sistema is resolved from text here; an unrecognised non-blank value throws
        /// NotSupportedException and no instance is created.
        /// </summary>
        public ConfiguracionTerritorio(int territorio50, string entorno, string sistema) : this()
        {
            Territorio50 = territorio50;
            Entorno = entorno;
            Sistema = GetSistemaFromString(sistema);

        }

        /// <summary>
        /// Null, empty or whitespace-only input sets UrlEnvio to null; any other text is stored
        /// untrimmed inside a new URLSendData of type Send_URL.
        /// </summary>
        public void SetUrlEnvio(string url)
        {
            if(!string.IsNullOrWhiteSpace(url)) UrlEnvio = CrearUrl(URLType.Send_URL, url);
            else UrlEnvio = null;
        }

        public void SetUrlSubsanarEnvio(string url)
        {
            if (!string.IsNullOrWhiteSpace(url)) UrlSubsanarEnvio = CrearUrl(URLType.CorrectSend_URL, url);
            else UrlSubsanarEnvio = null;
        }

        public void SetUrlAnulacion(string url)
        {
            if (!string.IsNullOrWhiteSpace(url)) UrlAnulacion = CrearUrl(URLType.Anullation_URL, url);
            else UrlAnulacion = null;
        }

        public void SetUrlSubsanarAnulacion(string url)
        {
            if (!string.IsNullOrWhiteSpace(url)) UrlSubsanarAnulacion = CrearUrl(URLType.CorrectAnullation_URL, url);
            else UrlSubsanarAnulacion = null;
        }

        public void SetUrlQr(string url)
        {
            if (!string.IsNullOrWhiteSpace(url)) UrlQr = CrearUrl(URLType.QR_URL, url);
            else UrlQr = null;
        }

        public void SetUrlEnvioCertificadoSello(string url)
        {
            // Follows the same blank-clears rule as the other URL setters, tagged
            // SendCustomCert_URL.
            if (!string.IsNullOrWhiteSpace(url)) UrlEnvioCertificadoSello = CrearUrl(URLType.SendCustomCert_URL, url);
            else UrlEnvioCertificadoSello = null;
        }

        /// <summary>
        /// Stored as given, including null or blank, and passed on unchanged by
        /// ObtenerDatosSoftwareFacturacion.
        /// </summary>
        public void SetLicencia(string licencia)
        {
            Licencia = licencia;
        }

        public void SetNif(string nif)
        {
            Nif = nif;
        }

        /// <summary>
        /// Blank input restores the default product name; non-blank input is kept untrimmed,
        /// whereas the default is trimmed.
        /// </summary>
        public void SetNombre(string nombre)
        {
            Nombre = string.IsNullOrWhiteSpace(nombre) ? Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")).Trim() : nombre;
        }

        public void SetVersion(string version)
        {
            Version = string.IsNullOrWhiteSpace(version) ? sage._50.VersionNumber._Sage50VersionCompilacion.Trim() : version;
        }

        #region Datos de certificado
        /// <summary>
        /// Signature policy values are stored verbatim with no checks, so a null or blank argument
        /// overwrites the empty-string default.
        /// </summary>
        public void SetSigPolicyId_Identifier(string id)
        {
            SigPolicyId_Identifier = id;
        }
        public void SetSigPolicyId_Description(string descripcion)
        {
            SigPolicyId_Description = descripcion;
        }
        public void SetSigPolicyHash_DigestValue(string hash)
        {
            SigPolicyHash_DigestValue = hash;
        }
        public void SetFechaMensajeActualizacion(string fecha)
        {
            FechaMensajeActualizacion = fecha;
        }

        public void SetFechaMensajeActualizacion2(string fecha)
        {
            FechaMensajeActualizacion2 = fecha;
        }

        public void SetFechaActivacionPRO(string fecha)
        {
            FechaActivacionPRO = fecha;
        }

        public void SetFechaMensajeActualizacion7870(string fecha)
        {
            FechaMensajeActualizacion7870 = fecha;
        }
        public void SetFechaMensajeActualizacion202601(string fecha)
        {
            FechaMensajeActualizacion202601 = fecha;
        }
        public void SetFechaMensajeActualizacion202602(string fecha)
        {
            FechaMensajeActualizacion202602 = fecha;
        }
        public void SetFechaMensajeActualizacion202603(string fecha)
        {
            FechaMensajeActualizacion202603 = fecha;
        }
        public void SetVFFechaobligadosociedades(string fecha)
        {
            VFFechaobligadosociedades = fecha;
        }

        public void SetVFFechaobligadoautonomos(string fecha)
        {
            VFFechaobligadoautonomos = fecha;
        }
        #endregion

        /// <summary>
        /// Builds a new DTO from the current values on each call, so later setter calls don't alter
        /// a DTO already returned.
        /// </summary>
        public SoftwareFacturacionDTO ObtenerDatosSoftwareFacturacion()
        {
            return new SoftwareFacturacionDTO { Licencia = Licencia, Nif = Nif, Nombre = Nombre, Version = Version }; 
        }

        #region Private functions
        /// <summary>
        /// Each URL object gets the same Sistema, Territorio50 and Entorno plus the fixed Ejercicio
        /// and FechaInicioTbaiFase3, so only tipo_URL and URL differ between the six slots.
        /// </summary>
        private URLSendData CrearUrl(URLType tipo, string url)
        {
            return new URLSendData
            {
                sistema = Sistema,
                territorio = Territorio50,
                tipo_URL = tipo,
                ejercicio = Ejercicio,
                fechaIni = FechaInicioTbaiFase3,
                entorno_URL = Entorno,
                URL = url
            };
        }

        /// <summary>
        /// Instance readonly initialisers run before any constructor body, so CrearUrl sees 2021
        /// and 1 January 2021 no matter where these fields are declared.
        /// </summary>
        private readonly DateTime FechaInicioTbaiFase3 = new DateTime(2021, 1, 1);
        private readonly int Ejercicio = 2021;

        /// <summary>
        /// Null, empty or whitespace input gives 1. Otherwise the trimmed text must match exactly
        /// and case-sensitively: " VERI*FACTU " trims to VERI*FACTU and gives 2, TICKETBAI gives 1
        /// and Requerido gives 3, while verifactu throws NotSupportedException with the trimmed
        /// text in its message.
        /// </summary>
        private int GetSistemaFromString(string sistema)
        {

            if(!string.IsNullOrWhiteSpace(sistema))
            {
                sistema = sistema.Trim();
                if (sistema.Equals("TICKETBAI")) return 1;
                if (sistema.Equals("VERI*FACTU")) return 2;
                if (sistema.Equals("Requerido")) return 3;
                throw new NotSupportedException("Sistema no soportado " + sistema);
            }
            else return 1;
        }

        #endregion

    }
}
