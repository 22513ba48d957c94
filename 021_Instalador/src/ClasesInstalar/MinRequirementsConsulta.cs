/*
 * Decides whether the machine meets the installer's requirements, leaving the reason in _MsgError
 * when it doesn't. _CheckRequisits first runs the local checks (operating system in automatic
 * mode, internet access, Windows culture and date format, and a collation warning on updates),
 * then fills a MinRequirements request and asks the web service. CheckRequisitsLocal also reads
 * the required free space into _nMinimo, which the request step depends on, so the two must run in
 * that order.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Instalador.Clases;

namespace Instalador.ClasesInstalar
{
    public class MinRequirementsConsulta
    {
        /// <summary>
        /// Free space read from the internal config file, defaulting to 10; set in
        /// CheckRequisitsLocal before _CheckRequisits reads it.
        /// </summary>
        private int _nMinimo;
        public string _MsgError = "";

        public bool _CheckRequisits(ModoUso modoUso = ModoUso.Instalacion)
        {
            _MsgError = "";
            if (!CheckRequisitsLocal())
                return false;

            string strMensaje = "Comprobando requisitos de sistema ...";
            Functions._SaveLog(Params._LogFile, strMensaje);

            MinRequirements minRequirements = new MinRequirements(modoUso);
            minRequirements.IsServer = ObtenerIsServer();
            minRequirements.License = ObtenerLicencia();
            minRequirements.LanguageISOCode = "es";

            // Only the default of 10 keeps the request's own DiscSpace; any other configured
            // value, e.g. 20, replaces it with 9999999999999999.
            minRequirements.DiscSpace = _nMinimo == 10
                ? minRequirements.DiscSpace
                : 9999999999999999L;
            MinRequirementResult result = new MinRequirementResult();
            minRequirements.GetMinRequirementWebservice(out result);
            // A null result or an Error of 0 counts as success.
            if (result != null && result.Error != 0)
            {
                _MsgError = result._ProcessResult();
                return false;
            }
            return true;
        }

        private bool CheckRequisitsLocal()
        {
            if (Params._Automatic
                && !Functions._RequisitosVersionSO(PlatformID.Win32NT, 10, 1, 17763))
            {
                _MsgError = Params._GetMessage(Params.eTipoMensaje.nocompatible);
                return false;
            }

            string nRequerido = Functions.LeerConfigIni("[espaciolibre]", "", Params._FileInterno);
            int nEspacioRequerido = 10;
            if (!string.IsNullOrEmpty(nRequerido)
                && Int32.TryParse(nRequerido, out nEspacioRequerido))
            {
                Functions._SaveLog(Params._LogFile, "Espacio mínimo necesario " + nEspacioRequerido);
            }
            else
            {
                // TryParse leaves 0 in the variable when parsing fails, so the default is restored
                // here; an empty or non-numeric value gives 10.
                nEspacioRequerido = 10;
            }

            _nMinimo = nEspacioRequerido;

            Functions._SaveLog(Params._LogFile, "Comprobando conexión a internet ...");
            if (!Functions._InternetOk("https://www.google.com"))
            {
                _MsgError = "No existe conexión a Internet";
                return false;
            }

            string cultura = CultureInfo.CurrentCulture.Name;
            // Only the Spanish and Catalan cultures for Spain pass, and the short date pattern
            // must then put the day first.
            if (cultura != "es-ES" && cultura != "ca-ES")
            {
                _MsgError = "El idioma de Windows no es correcto (" + cultura + "). Cambiar a Español para continuar el proceso.";
                return false;
            }

            string fecha = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            if (fecha != "dd/MM/yyyy" && fecha != "dd/MM/yy")
            {
                _MsgError = "El formato de fecha de Windows no es correcto (" + fecha + "). Cambiar el formato de fecha a 'dd/MM/yyyy' en la configuración regional de Windows.";
                return false;
            }

            if (Params._AssemblyTipo == TipoProceso.Actualizar)
            {
                string _CollationSqlOld = "Modern_Spanish_CI_AI";
                string _collation = DB._GetCollation();
                // Compared trimmed and case-insensitively against the current and the older
                // collation; a mismatch is only logged as a warning and doesn't fail the check.
                if (_collation.Trim().ToLower() != DB._CollationSql.Trim().ToLower() && _collation.Trim().ToLower() != _CollationSqlOld.Trim().ToLower())
                    Functions._SaveLog(
                        Params._LogFile,
                        "El collation del servidor SQLSERVER es incorrecto " + _collation + ", se tendría de cambiar a " + DB._CollationSql, false, true, eTiposAviso.Aviso);
            }
            return true;
        }

        private string ObtenerLicencia()
        {
            // A configured licence takes precedence; otherwise the executable name for the current
            // process type is sent.
            if (!string.IsNullOrWhiteSpace(Params._Licencia))
                return Params._Licencia;

            return Params._AssemblyTipo == TipoProceso.Instalar
                ? Params._NombreInstalarExe
                : Params._NombreActualizaExe;
        }

        private bool ObtenerIsServer()
        {
            // When installing, any mode except Terminal counts as a server; otherwise the machine
            // is tested against the server path.
            return Params._AssemblyTipo == TipoProceso.Instalar
                ? Params._Modo != Instalador.Clases.Functions.OpcionInstal.Terminal
                : Functions._EsMaquinaServidor(Params._Rutaservidor);
        }
    }
}
