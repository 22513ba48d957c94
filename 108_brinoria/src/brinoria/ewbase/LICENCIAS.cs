using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Windows.Forms;
using System.Xml;
using brinoria.@global;
using brinoria.nortatro;

namespace brinoria.ewbase
{
    /// <summary>
    /// Licencia de suscripción del programa. La licencia es el fichero sagelic del servidor
    /// (carpeta [SERVIDOR] de config.ini), un XML firmado por el fabricante: sólo se acepta si su
    /// firma se comprueba con la clave pública del fabricante. Sin licencia válida no se entra.
    /// </summary>
    public static partial class LICENCIAS
    {
        private const string FICHERO_SAGELIC = "sagelic.xml";

        /// <summary>
        /// Clave pública RSA (XML) del fabricante con la que se firman los ficheros sagelic. La
        /// primera versión del código no la incluye: sin ella ninguna firma se da por buena.
        /// </summary>
        private static readonly string _cClavePublicaSagelic = "";

        private static string _cLicencia = "";
        private static XmlDocument _oSagelic = null;

        public static string _MensajeError { get; set; } = "";

        public static bool _FormAutomatico { get; set; } = false;

        /// <summary>
        /// Código de la licencia cargada ("" si no hay licencia válida).
        /// </summary>
        public static string _Licencia => _cLicencia;

        /// <summary>
        /// Módulos de la licencia por nombre (mayúsculas).
        /// </summary>
        public static Dictionary<string, Modulo> _Modulos { get; private set; } = new Dictionary<string, Modulo>();

        /// <summary>
        /// Formulario (clave) y módulo que lo habilita.
        /// </summary>
        public static Dictionary<string, string> _Formuls { get; private set; } = new Dictionary<string, string>();

        public static bool _EsLicenciaParaPruebas => _ValorLogico("pruebas");

        public static bool _EsLicenciaParaEvaluacion => _ValorLogico("evaluacion");

        /// <summary>
        /// Sin licencia válida, o con la fecha de expiración pasada, la licencia está caducada.
        /// </summary>
        public static bool _LicenciaCaducada => _oSagelic == null || _FechaExpiracion.Date < DateTime.Today;

        /// <summary>
        /// La licencia es de una versión anterior a la instalada.
        /// </summary>
        public static bool _LicenciaNoActualizada
        {
            get
            {
                string lcVersionLicencia = _ValorNodo("version");
                string lcVersion = Convert.ToString(EW_GLOBAL._GetVariable("wc_version")).Trim();
                Version loVersionLicencia, loVersion;
                return _oSagelic != null && Version.TryParse(lcVersionLicencia, out loVersionLicencia) && Version.TryParse(lcVersion, out loVersion) && loVersionLicencia < loVersion;
            }
        }

        public static DateTime _FechaExpiracion
        {
            get
            {
                DateTime ldFecha;
                return DateTime.TryParseExact(_ValorNodo("fechaexpiracion"), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out ldFecha) ? ldFecha : DateTime.MinValue;
            }
        }

        public static string _GuidInstalacion => _ValorNodo("guidinstalacion");

        public static string _CustomerID => _ValorNodo("customerid");

        public static int _UsuariosContratados
        {
            get
            {
                int lnUsuarios;
                return int.TryParse(_ValorNodo("usuarios"), out lnUsuarios) ? lnUsuarios : 0;
            }
        }

        public static string _CodigoLicencia()
        {
            return _cLicencia;
        }

        private static string _RutaSagelic()
        {
            string lcServidor = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).Trim();
            return string.IsNullOrWhiteSpace(lcServidor) ? "" : Path.Combine(lcServidor, FICHERO_SAGELIC);
        }

        private static string _ValorNodo(string tcNodo)
        {
            XmlNode loNodo = _oSagelic?.SelectSingleNode("//sagelic/" + tcNodo);
            return loNodo == null ? "" : loNodo.InnerText.Trim();
        }

        private static bool _ValorLogico(string tcNodo)
        {
            string lcValor = _ValorNodo(tcNodo).ToLower();
            return lcValor == "true" || lcValor == "1" || lcValor == ".t.";
        }

        /// <summary>
        /// Comprueba la firma XML del fichero sagelic con la clave pública del fabricante.
        /// </summary>
        public static bool _ValidarFirmaFicheroSagelic(string tcFichero)
        {
            return _CargarSagelicFirmado(tcFichero) != null;
        }

        private static XmlDocument _CargarSagelicFirmado(string tcFichero)
        {
            if (string.IsNullOrWhiteSpace(tcFichero) || !File.Exists(tcFichero))
            {
                _MensajeError = "No se ha encontrado el fichero de licencia de suscripción (sagelic).";
                return null;
            }

            if (string.IsNullOrWhiteSpace(_cClavePublicaSagelic))
            {
                _MensajeError = "No se puede comprobar la firma del fichero de licencia de suscripción: el programa no dispone de la clave pública de licencias.";
                return null;
            }

            try
            {
                var loDoc = new XmlDocument { PreserveWhitespace = true };
                loDoc.Load(tcFichero);

                XmlNodeList loFirmas = loDoc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
                if (loFirmas.Count != 1)
                {
                    _MensajeError = "El fichero de licencia de suscripción no está firmado.";
                    return null;
                }

                var loSigned = new SignedXml(loDoc);
                loSigned.LoadXml((XmlElement)loFirmas[0]);
                using (var loRsa = new RSACryptoServiceProvider())
                {
                    loRsa.FromXmlString(_cClavePublicaSagelic);
                    if (!loSigned.CheckSignature(loRsa))
                    {
                        _MensajeError = "La firma del fichero de licencia de suscripción no es válida.";
                        return null;
                    }
                }
                return loDoc;
            }
            catch (Exception loEx)
            {
                _MensajeError = "No se ha podido leer el fichero de licencia de suscripción. " + loEx.Message;
                return null;
            }
        }

        /// <summary>
        /// Carga la licencia del servidor y devuelve su código, o "" con _MensajeError si no hay una
        /// licencia válida.
        /// </summary>
        public static string _ObtenerLicenciaActual()
        {
            _oSagelic = _CargarSagelicFirmado(_RutaSagelic());
            _cLicencia = _ValorNodo("licencia");

            if (_oSagelic != null && string.IsNullOrWhiteSpace(_cLicencia))
            {
                _oSagelic = null;
                _MensajeError = "El fichero de licencia de suscripción no contiene el código de licencia.";
            }

            if (string.IsNullOrWhiteSpace(_cLicencia))
                _MensajeError = "No se ha encontrado una licencia válida." + Environment.NewLine + _MensajeError;
            else
                EW_GLOBAL.ValorEnClave_VarGlob("wc_ewlicencia", _cLicencia);

            return _cLicencia;
        }

        public static bool _ComprobarLicenciaActual()
        {
            return !string.IsNullOrWhiteSpace(_ObtenerLicenciaActual());
        }

        /// <summary>
        /// Valida la suscripción: licencia válida y no caducada. Con tlForzarSagelic se vuelve a
        /// leer el fichero aunque ya hubiera una licencia cargada.
        /// </summary>
        public static bool _Validar_Licencia_Suscripcion(bool tlForzarSagelic)
        {
            if ((tlForzarSagelic || _oSagelic == null) && string.IsNullOrWhiteSpace(_ObtenerLicenciaActual()))
                return false;

            if (_LicenciaCaducada)
            {
                _MensajeError = "La licencia de suscripción caducó el " + _FechaExpiracion.ToString("dd/MM/yyyy") + ".";
                return false;
            }

            _MensajeError = "";
            return _CargarDiccionarioModulos(false);
        }

        /// <summary>
        /// Llena _Modulos y _Formuls con los módulos de la licencia. Sin licencia válida quedan
        /// vacíos y se devuelve false.
        /// </summary>
        public static bool _CargarDiccionarioModulos(bool tlForzarSagelic)
        {
            if ((tlForzarSagelic || _oSagelic == null) && string.IsNullOrWhiteSpace(_ObtenerLicenciaActual()))
            {
                _Modulos = new Dictionary<string, Modulo>();
                _Formuls = new Dictionary<string, string>();
                return false;
            }

            var loModulos = new Dictionary<string, Modulo>();
            var loFormuls = new Dictionary<string, string>();
            foreach (XmlNode loNodo in _oSagelic.SelectNodes("//sagelic/modulos/modulo"))
            {
                string lcNombre = (loNodo.SelectSingleNode("nombre")?.InnerText ?? "").Trim().ToUpper();
                if (string.IsNullOrWhiteSpace(lcNombre) || loModulos.ContainsKey(lcNombre))
                    continue;

                DateTime? ldInicio = _Fecha(loNodo, "fechainicio");
                DateTime? ldFin = _Fecha(loNodo, "fechafin");
                int lnUsuarios;
                int.TryParse(loNodo.SelectSingleNode("usuarios")?.InnerText, out lnUsuarios);
                bool llVigente = !ldFin.HasValue || ldFin.Value.Date >= DateTime.Today;
                var loForms = new List<string>();
                foreach (XmlNode loForm in loNodo.SelectNodes("formuls/formul"))
                {
                    string lcForm = loForm.InnerText.Trim();
                    loForms.Add(lcForm);
                    if (!loFormuls.ContainsKey(lcForm))
                        loFormuls.Add(lcForm, lcNombre);
                }

                loModulos.Add(lcNombre, new Modulo(
                    (loNodo.SelectSingleNode("aplica")?.InnerText ?? "").Trim(),
                    (loNodo.SelectSingleNode("codigo")?.InnerText ?? "").Trim(),
                    lcNombre, loForms.Count, ldFin.HasValue, llVigente, ldInicio, ldFin,
                    llVigente ? "" : "Suscripción caducada",
                    (loNodo.SelectSingleNode("productosagelic")?.InnerText ?? "").Trim(),
                    false, lnUsuarios, loForms, "",
                    ldFin.HasValue ? ldFin.Value.ToString("dd/MM/yyyy") : ""));
            }

            _Modulos = loModulos;
            _Formuls = loFormuls;
            return true;
        }

        /// <summary>
        /// Actualiza el acceso de la licencia tras un cambio (actualización, add-ons, licencia
        /// nueva): vuelve a leer y comprobar el fichero de licencia del servidor y recarga los
        /// módulos que habilita. Sin licencia válida devuelve false con _MensajeError y quedan sin
        /// módulos.
        /// </summary>
        public static bool _ActualizarAccesolic()
        {
            return _CargarDiccionarioModulos(true);
        }

        private static DateTime? _Fecha(XmlNode toNodo, string tcNodo)
        {
            DateTime ldFecha;
            string lcFecha = toNodo.SelectSingleNode(tcNodo)?.InnerText.Trim();
            return DateTime.TryParseExact(lcFecha, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out ldFecha) ? ldFecha : null;
        }

        /// <summary>
        /// Nodo del add-on tcAddon en la licencia, o null.
        /// </summary>
        public static XmlNode _Obtener_Nodo_Addon(string tcAddon)
        {
            if (_oSagelic == null || string.IsNullOrWhiteSpace(tcAddon))
                return null;
            foreach (XmlNode loNodo in _oSagelic.SelectNodes("//sagelic/modulos/modulo"))
            {
                string lcNombre = (loNodo.SelectSingleNode("nombre")?.InnerText ?? "").Trim();
                string lcProducto = (loNodo.SelectSingleNode("productosagelic")?.InnerText ?? "").Trim();
                if (string.Equals(lcNombre, tcAddon.Trim(), StringComparison.OrdinalIgnoreCase) || string.Equals(lcProducto, tcAddon.Trim(), StringComparison.OrdinalIgnoreCase))
                    return loNodo;
            }
            return null;
        }

        /// <summary>
        /// Cierra la aplicación tras un cambio de licencia.
        /// </summary>
        public static void _CerrarAplicacion()
        {
            Application.Exit();
        }
    }
}
