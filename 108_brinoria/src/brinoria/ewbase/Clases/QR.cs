/*
 * Builds and reads the text carried in QR codes. Item data is written as JSON through
 * JavaScriptSerializer. The current company's contact data is written as a vCard, a web address, a
 * mailto link or a TEL link. Each company method holds a shared lock and reloads the company and
 * codes rows for the wc_empresa company into static fields, then formats from those fields.
 * _DeserializarJson reverses the item path, adding any missing outer braces before rebuilding an
 * ArticuloJson.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.ewbase.DataAccess;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace brinoria.ewbase.Clases
{
    /// <summary>
    /// Carries the item fields written to and read back from the QR text. JavaScriptSerializer
    /// creates instances through the parameterless constructor; the other constructor fills every
    /// field, with texts defaulting to empty and amounts to 0.
    /// </summary>
    public class ArticuloJson : IArticuloJSon
    {
        public string Articulo { get; set; }
        public string ReferenciaProveedor { get; set; }
        public string Descripcion { get; set; }
        public decimal Unidades { get; set; }
        public decimal Cajas { get; set; }
        public decimal Peso { get; set; }
        public string NumLote { get; set; }
        public string Caducidad { get; set; }
        public string Serie { get; set; }
        public string Talla { get; set; }
        public string Color { get; set; }
        public ArticuloJson() { }
        public ArticuloJson(string tcArticulo, string tcDescripcion = "", string tcReferPRO = "", string tcTalla = "", string tcColor = "",
                            decimal tnUnidades = 0, decimal tnCajas = 0, decimal tnPeso = 0, string tcNumLote = "", string tcCaducidad = "", string tcSerie = "")
        {
            Articulo = tcArticulo;
            Descripcion = tcDescripcion;
            ReferenciaProveedor = tcReferPRO;
            Talla = tcTalla;
            Color = tcColor;
            Unidades = tnUnidades;
            Cajas = tnCajas;
            Peso = tnPeso;
            NumLote = tcNumLote;
            Caducidad = tcCaducidad;
            Serie = tcSerie;
        }
    }
    public class QR
    {
        /// <summary>
        /// Serializes every ArticuloJson property into one JSON object string; a null expiry date
        /// gives an empty Caducidad.
        /// </summary>
        public static string _QR(string tcArticulo, decimal tnUnidades,
                                 string tcDescripcion = "", string tcReferPRO = "", string tcTalla = "", string tcColor = "",
                                 decimal tnCajas = 0, decimal tnPeso = 0, string tcNumLote = "", DateTime? ttCaducidad = null, string tcSerie = "")
        {
            // The expiry date is written as the current culture's short date, so
            // its format follows the machine's date settings.
            string lcCaducidad = ttCaducidad.HasValue ? ttCaducidad.Value.ToShortDateString() : "";
            ArticuloJson oArticulo = new ArticuloJson(tcArticulo, tcDescripcion, tcReferPRO, tcTalla,
                                                      tcColor, tnUnidades, tnCajas, tnPeso, tcNumLote, lcCaducidad, tcSerie);

            // serealizamos la clase a una cadena
            return new JavaScriptSerializer().Serialize(oArticulo);
        }

        public static string _QREmpresaTargetaVisita()
        {
            // Company data is re-read from the database on every call and kept in static fields,
            // so calls take a shared lock while they read and use those values.
            lock (_oBloqueoQR)
            {
            // Refreshes the static company fields while the lock is held, so the values read below
            // come from this call.
            _ObtenerDatos();
            //https://es.wikipedia.org/wiki/VCard
            string lcQR="";
            // Each line ends with Environment.NewLine except END:VCARD; the home, organisation,
            // title, note and birthday fields are written empty.
            lcQR=lcQR+"BEGIN:VCARD" + Environment.NewLine;
            lcQR=lcQR+"N:" + _cEmpnombre1 + Environment.NewLine;
            lcQR=lcQR+"TEL;CELL:" + _cEmptelefono + Environment.NewLine;
            lcQR=lcQR+"TEL;WORK:" + _cEmptelefono + Environment.NewLine;
            lcQR=lcQR+"TEL;WORK;FAX:" + _cEmpFax + Environment.NewLine;
            lcQR=lcQR+"TEL;HOME:" + Environment.NewLine;
            lcQR=lcQR+"TEL;HOME;FAX:" + Environment.NewLine;
            // ADR has seven semicolon-separated parts. The two leading empty parts leave post
            // office box and extended address blank before street, locality, region, postal code
            // and country.
            lcQR=lcQR+"ADR;HOME:;;" + _cEmpdireccion + ";" + _cEmppoblacion + ";" + _cEmpprovincia + ";" + _cEmpcodpos + ";" + _cEmpPaisNombre + Environment.NewLine;
            lcQR=lcQR+"ORG:" + Environment.NewLine;
            lcQR=lcQR+"TITLE:" + Environment.NewLine;
            lcQR=lcQR+"EMAIL:" + _cEmpMail + Environment.NewLine;
            lcQR=lcQR+"URL:" + _cEmpHttp + Environment.NewLine;
            lcQR=lcQR+"EMAIL;IM:" + _cEmpMail + Environment.NewLine;
            lcQR=lcQR+"NOTE:" + Environment.NewLine;
            lcQR=lcQR+"BDAY:" + Environment.NewLine;
            lcQR = lcQR + "END:VCARD";

            return lcQR;
            }
        } 

        /// <summary>
        /// Returns the stored web address; the declared type is object, but the value is the string
        /// field.
        /// </summary>
        public static object _QREmpresaWeb()
        {
            lock (_oBloqueoQR)
            {
                _ObtenerDatos();

                return _cEmpHttp;
            }
        }

        public static string _QREmpresaEmail()
        {
            lock (_oBloqueoQR)
            {
                _ObtenerDatos();
                return "mailto:" + _cEmpMail;
            }
        }

        public static string _QREmpresaTelefono()
        {
            lock (_oBloqueoQR)
            {
                _ObtenerDatos();
                return "TEL:" + _cEmptelefono;
            }
        }

        /// <summary>
        /// Returns false for blank input or when deserialization throws, and loJSon is then left as
        /// it was. On success loJSon is replaced with a new object.
        /// </summary>
        public static bool _DeserializarJson(string tcCodigo, ref ArticuloJson loJSon)
        {
            if (string.IsNullOrWhiteSpace(tcCodigo))
            {
                return false;
            }

            // Adds an opening or closing brace only where one is missing; for example
            // "Articulo":"A1" becomes {"Articulo":"A1"}.
            if (tcCodigo.Substring(0, 1) != "{") { tcCodigo = "{" + tcCodigo; }
            if (tcCodigo.Substring(tcCodigo.Length - 1) != "}") { tcCodigo = tcCodigo + "}"; }


            try
            {
                loJSon = new JavaScriptSerializer().Deserialize<ArticuloJson>(tcCodigo);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Guards the static fields below; each public company method holds it around _ObtenerDatos
        /// and the reads that follow.
        /// </summary>
        private static readonly object _oBloqueoQR = new object();
        private static Dictionary<string, object> _oDicEmpQR = new Dictionary<string, object>();
        private static Dictionary<string, object> _oDicCodQR = new Dictionary<string, object>();

        private static String _cEmpnombre1      = String.Empty;
        private static String _cEmpdireccion    = String.Empty;
        private static String _cEmpcodpos       = String.Empty;
        private static String _cEmppoblacion    = String.Empty;
        private static String _cEmpprovincia    = String.Empty;
        private static String _cEmptelefono     = String.Empty;
        private static String _cEmpFax          = String.Empty;
        private static String _cEmpMail         = String.Empty;
        private static String _cEmpHttp         = String.Empty; 
        private static string _cEmpPaisNombre   = string.Empty;


        /// <summary>
        /// Takes no lock itself, so callers must hold _oBloqueoQR. It reads the company row by
        /// codigo and the codes row by empresa from GESTION, then looks up the country name in
        /// PAISES in COMUNES using the codes row's pais.
        /// </summary>
        private static void _ObtenerDatos()
        {

            String lcEmpActual = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            _oDicEmpQR = DB.SQLREGValor("empresa", "codigo", lcEmpActual, "GESTION");
            _oDicCodQR = DB.SQLREGValor("codigos", "empresa", lcEmpActual, "GESTION");

            _cEmpnombre1    =_ObtenerValorDic(_oDicEmpQR, "nombre");
            _cEmpdireccion  =_ObtenerValorDic(_oDicEmpQR, "direccion");
            _cEmpcodpos     =_ObtenerValorDic(_oDicEmpQR, "codpos");
            _cEmppoblacion  =_ObtenerValorDic(_oDicEmpQR, "poblacion");
            _cEmpprovincia  =_ObtenerValorDic(_oDicEmpQR, "provincia");
            _cEmptelefono   =_ObtenerValorDic(_oDicEmpQR, "telefono");
            _cEmpFax        =_ObtenerValorDic(_oDicEmpQR, "fax");
            _cEmpMail       =_ObtenerValorDic(_oDicEmpQR, "email");
            _cEmpHttp       =_ObtenerValorDic(_oDicEmpQR, "http");
            String _cCodPais=_ObtenerValorDic(_oDicCodQR, "pais");
            _cEmpPaisNombre = Convert.ToString(DB.SQLValor("PAISES", "CODIGO", _cCodPais, "NOMBRE", "COMUNES"));

        } 
        /// <summary>
        /// A missing key gives an empty string, so absent columns become empty fields in the built
        /// texts.
        /// </summary>
        private static string _ObtenerValorDic(Dictionary<string, object> toDic, string tcClave)
        {
            if (toDic.ContainsKey(tcClave))
            {
                return Convert.ToString(toDic[tcClave]);
            }

            return "";
        }
    }
}
