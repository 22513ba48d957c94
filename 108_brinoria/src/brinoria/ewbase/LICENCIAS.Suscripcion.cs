// Written from its callers (the add-ons, the supervisor's console, the licence form, the new-year
// and update processes, the users' screens): the subscription side of the licence. What the
// licence file holds is read from it (LICENCIAS.cs); what needs the maker's licence server
// (installing or synchronising a licence, the add-on catalogue, cancelling a subscription) can't
// be had here, so those operations always refuse with their message. Nothing here grants access
// that the signed licence file does not.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using brinoria.ewbase.Forms;
using brinoria.nortatro;

namespace brinoria.ewbase
{
    public static partial class LICENCIAS
    {
        private const string MENSAJE_SERVIDOR = "No se ha podido conectar con el servidor de licencias.";

        /// <summary>
        /// The subscription to the add-on (module or product of the licence) has ended: its end date
        /// has passed, or the licence doesn't hold it. Without a valid licence every subscription
        /// counts as ended.
        /// </summary>
        public static bool _BajaSuscripcion(string tcAddon)
        {
            if (_oSagelic == null || _LicenciaCaducada)
                return true;
            System.Xml.XmlNode loNodo = _Obtener_Nodo_Addon(tcAddon);
            if (loNodo == null)
                return true;
            DateTime? ldFin = _Fecha(loNodo, "fechafin");
            return ldFin.HasValue && ldFin.Value.Date < DateTime.Today;
        }

        /// <summary>The subscription of the module that enables the screen has ended.</summary>
        public static bool _BajaSuscripcionForm(string tcCodigoPantalla)
        {
            string lcModulo;
            if (tcCodigoPantalla == null || !_Formuls.TryGetValue(tcCodigoPantalla.Trim(), out lcModulo))
                return _oSagelic == null || _LicenciaCaducada;
            return _BajaSuscripcion(lcModulo);
        }

        /// <summary>Cancels the add-on's subscription on the licence server: refused here.</summary>
        public static bool _BajaSuscripcionWeb(string tcAddon)
        {
            _MensajeError = MENSAJE_SERVIDOR;
            return false;
        }

        /// <summary>
        /// The licence has expired but is still in its grace period (node fechacarencia of the
        /// licence file, not passed).
        /// </summary>
        public static bool _LicenciaCarenciaVigente
        {
            get
            {
                DateTime ldCarencia;
                return _oSagelic != null && _FechaExpiracion.Date < DateTime.Today
                    && DateTime.TryParseExact(_ValorNodo("fechacarencia"), "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out ldCarencia)
                    && ldCarencia.Date >= DateTime.Today;
            }
        }

        /// <summary>
        /// Synchronises the installation's licence with the licence server, which can't be reached
        /// here: the licence file already on the server folder is read again, and false is given.
        /// </summary>
        public static bool _SincronizarLicencia(int tnAlta, int tnBaja)
        {
            _ActualizarAccesolic();
            _MensajeError = MENSAJE_SERVIDOR;
            return false;
        }

        public static bool _SincronizarLicencia(TipoProducto teProducto)
        {
            return _SincronizarLicencia(0, 0);
        }

        /// <summary>The installation code of a licence number, which the licence server gives: refused.</summary>
        public static string _ObtenerCodigoInstalacion(string tcLicencia)
        {
            _MensajeError = MENSAJE_SERVIDOR;
            return "";
        }

        /// <summary>Installs a licence number through the licence server: refused, gives "".</summary>
        public static string _InstalarLicencia(string tcLicencia, string tcInstala, string tcAutoriza, bool tlMensajes)
        {
            _MensajeError = MENSAJE_SERVIDOR;
            return "";
        }

        /// <summary>
        /// Shows the licence number form; gives the licence it installed, or "" when none was.
        /// </summary>
        public static string _MostrarFormularioLicencia(string tcLicencia = "", bool tlCambioLicencia = false)
        {
            using (frmLicencia loForm = new frmLicencia())
            {
                loForm._CambioLicencia = tlCambioLicencia;
                loForm._Licencia = tcLicencia;
                return loForm.ShowDialog() == DialogResult.OK ? loForm._Licencia : "";
            }
        }

        /// <summary>
        /// Imports a licence file through the import form (frmImportarSagelic), which copies it
        /// only if its signature checks with the maker's public key.
        /// </summary>
        public static bool _ImportarLicencia()
        {
            using (frmImportarSagelic loForm = new frmImportarSagelic())
                return loForm.ShowDialog() == DialogResult.OK;
        }

        /// <summary>Copies a licence file into the installation's server folder as its licence.</summary>
        public static bool _CopiarFicheroSagelic(string tcFichero)
        {
            try
            {
                string lcDestino = _RutaSagelic();
                if (string.IsNullOrWhiteSpace(lcDestino))
                {
                    _MensajeError = "No se conoce la carpeta del servidor.";
                    return false;
                }
                File.Copy(tcFichero, lcDestino, true);
                return true;
            }
            catch (Exception loEx)
            {
                _MensajeError = loEx.Message;
                return false;
            }
        }

        /// <summary>Reads the licence again after a licence file was imported.</summary>
        public static void ActualizarValoresDeControl(string tcFichero)
        {
            _ActualizarAccesolic();
        }

        /// <summary>The licence file is to be downloaded before going on (set while signing in).</summary>
        public static bool _DescargarSagelicSincronicamente { get; set; }

        /// <summary>The licence holds the add-on (by name or product).</summary>
        public static bool BuscarAddonSageLicensing(string tcAddon)
        {
            return _Obtener_Nodo_Addon(tcAddon) != null;
        }

        /// <summary>The cloud enablement code of the licence (node cloudenablementcode).</summary>
        public static string CloudEnablementCode => _ValorNodo("cloudenablementcode");

        /// <summary>Days left until the licence expires (0 without a valid licence).</summary>
        public static int _DiasRestantes => _oSagelic == null ? 0 : Math.Max(0, (_FechaExpiracion.Date - DateTime.Today).Days);

        /// <summary>Removes the installation's licence file (its caller has asked first).</summary>
        public static bool _DesinstalarLicencia(bool tlMensajes)
        {
            string lcFichero = _RutaSagelic();
            try
            {
                if (!string.IsNullOrWhiteSpace(lcFichero) && File.Exists(lcFichero))
                    File.Delete(lcFichero);
            }
            catch (Exception loEx)
            {
                _MensajeError = loEx.Message;
                return false;
            }
            _oSagelic = null;
            _cLicencia = "";
            _CargarDiccionarioModulos(false);
            return true;
        }

        /// <summary>The add-on catalogue (JSON) that the licence server gives: refused, the message in tcJson.</summary>
        public static bool _ObtenerAddonsWeb(ref string tcJson)
        {
            tcJson = MENSAJE_SERVIDOR;
            _MensajeError = MENSAJE_SERVIDOR;
            return false;
        }

        /// <summary>The add-ons of a catalogue in JSON.</summary>
        public static bool _DeserializarJSONAddons(string tcJson, ref List<sage._50._Addon> toAddons)
        {
            try
            {
                toAddons = Newtonsoft.Json.JsonConvert.DeserializeObject<List<sage._50._Addon>>(tcJson) ?? new List<sage._50._Addon>();
                return true;
            }
            catch (Exception loEx)
            {
                _MensajeError = loEx.Message;
                return false;
            }
        }

        /// <summary>The add-ons as a table, one column per public property of the add-on.</summary>
        public static DataTable _ListaAddonsToDataTable(List<sage._50._Addon> toAddons)
        {
            DataTable loTabla = new DataTable("addons");
            var laPropiedades = typeof(sage._50._Addon).GetProperties();
            foreach (var loPropiedad in laPropiedades)
                if (loPropiedad.GetIndexParameters().Length == 0)
                    loTabla.Columns.Add(loPropiedad.Name, Nullable.GetUnderlyingType(loPropiedad.PropertyType) ?? loPropiedad.PropertyType);
            foreach (sage._50._Addon loAddon in toAddons ?? new List<sage._50._Addon>())
            {
                DataRow loFila = loTabla.NewRow();
                foreach (DataColumn loColumna in loTabla.Columns)
                    loFila[loColumna] = typeof(sage._50._Addon).GetProperty(loColumna.ColumnName).GetValue(loAddon) ?? DBNull.Value;
                loTabla.Rows.Add(loFila);
            }
            return loTabla;
        }
    }
}
