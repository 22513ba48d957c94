/*
 * Installs or updates add-on packages: from a file the user picks, from a download described by an
 * add-ons row, or as an unattended pass over installed add-ons whose remote checksum has changed.
 * Every path ends in Instalar, which unpacks the package, checks its layout, addon.xml, versions,
 * SQL user and engine, loads the add-on library, runs its _Instalar hook, then copies files and
 * databases for each company group. Private fields carry state from step to step, so one instance
 * must run these steps in order. _PresentarMsg decides whether problems open a message box or only
 * go to the log.
 */
using brinoria;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.interficies;
using brinoria.@global;
using sage._50.Clases;
using sage._50.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Net;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using System.Web.Script.Serialization;
using System.Xml;


namespace sage._50
{
    /// <summary>
    /// Keeps all install state in instance fields, so one instance handles one add-on at a time;
    /// the update pass reuses the same instance for each add-on in turn.
    /// </summary>
    public class SetupInstalAddons
    {
        /// <summary>
        /// Connection details for one download. Being a struct, it is copied on assignment, so a
        /// value stored in _dicAddonsPartners does not change when _oDatosFtp is later rebuilt or
        /// edited.
        /// </summary>
        private struct DatosFTP
        {
            internal string _server;
            internal string _user;
            internal string _password;
            internal string _folderFtp;
            internal string _folderAddon;
            internal string _file;
            /// <summary>
            /// Value written to MODULOS.checkupdat by GuardarModulosAddon: a random string for base
            /// installs, or the remote checksum text during an update pass.
            /// </summary>
            internal string _checksumUpdate;
            internal bool _secure;
            /// <summary>
            /// Together with _secure this picks the download route: port 21 or 0 without _secure
            /// goes through WebClient, and every other combination goes through SetupDownload.
            /// </summary>
            internal int _puerto;
            /// <summary>
            /// Set to the temporary add-ons folder just before each download, never from
            /// configuration.
            /// </summary>
            internal string _carpetalocal;
            private DatosFTP(string tcServer, string tcUser, string tcPassword, string tcFolderFtp, string tcFolderAddon,
                string tcFile, string tcChecksumUpdate, bool tlSecure = false, int tnPuerto = 21, string tcCarpetaLocal = "")
            {
                _server = tcServer;
                _user = tcUser;
                _password = tcPassword;
                _folderFtp = tcFolderFtp;
                _folderAddon = tcFolderAddon;
                _file = tcFile;
                _checksumUpdate = tcChecksumUpdate;
                _secure = tlSecure;
                _puerto = tnPuerto;
                _carpetalocal = tcCarpetaLocal;
            }
        }
        /// <summary>
        /// One company group in which the add-on is registered, built from a row of the UNION query
        /// in ObtenerGrupos.
        /// </summary>
        public class _GruposEmpAddon
        {
            private bool _lGrupoAct = false;
            public string _Grupo
            {
                get { return _cGrupo; }
                set { _cGrupo = value; }
            }
            public string _Nombre
            {
                get { return _cNombre; }
                set { _cNombre = value; }
            }
            public string _Tablas
            {
                get { return _cTablas; }
                set { _cTablas = value; }
            }
            public string _Comunes
            {
                get { return _cComunes; }
                set { _cComunes = value; }
            }
            public bool _GrupoActual
            {
                get { return _lGrupoAct; }
                set { _lGrupoAct = value; }
            }
            private string _cGrupo = "";
            private string _cNombre = "";
            private string _cTablas = "";
            private string _cComunes = "";
            public _GruposEmpAddon(DataRow dtRow)
            {
                _Grupo = Convert.ToString(dtRow["grupo"]).Trim();
                _Nombre = Convert.ToString(dtRow["nombre"]).Trim();
                // Name of the add-on database in that group, taken from the tablas column of its
                // MODULOS row.
                _Tablas = Convert.ToString(dtRow["tablas"]).Trim();
                // Derived, not read: group code "0002" gives "COMU0002", the same database name
                // ObtenerGrupos queried for this row.
                _Comunes = "COMU" + _Grupo;
                // The query writes DB.SQLTrue() only for the group whose code matches the current
                // DbComunes; CopiarBaseDatosComprovar skips that group because CopiarBaseDatos
                // handles it first.
                _GrupoActual = Convert.ToBoolean(dtRow["grupoactual"]);
            }
        }
        /// <summary>
        /// Desktop definition shipped inside the add-on. GuardarDesktops matches these by _GuidId
        /// against rows of usrdesktop, so the GUID, not the id, decides insert or update.
        /// </summary>
        public class _Desktops
        {
            private int nId;
            public int _Id
            {
                get { return nId; }
                set { nId = value; }
            }
            public string _Nombre
            {
                get { return cNombre; }
                set { cNombre = value; }
            }
            public string _Desktop
            {
                get { return cDesktop; }
                set { cDesktop = value; }
            }
            public string _Deskprop
            {
                get { return cDeskprop; }
                set { cDeskprop = value; }
            }
            public string _GuidId
            {
                get { return cGuidId; }
                set { cGuidId = value; }
            }
            private string cNombre = "";
            private string cDesktop = "";
            private string cDeskprop = "";
            private string cGuidId = "";
            /// <summary>
            /// Used when the list is built by _DeserialiceJSON in ObtenerDesktops.
            /// </summary>
            public _Desktops()
            {

            }
            /// <summary>
            /// Does not set _GuidId, so an instance built from a row keeps an empty GUID.
            /// </summary>
            public _Desktops(DataRow dtRow)
            {
                _Id = Convert.ToInt32(dtRow["id"]);
                _Nombre = Convert.ToString(dtRow["nombre"]);
                _Desktop = Convert.ToString(dtRow["desktop"]);
                _Deskprop = Convert.ToString(dtRow["deskprop"]);
            }
        }

        // Tipo de instalación del add-on.
        private enum _eTipoInstallAddon
        {
            /// <summary>
            /// Download data comes from the _configDTO column of the add-ons row, and one file name
            /// is tried.
            /// </summary>
            Base = 0,
            /// <summary>
            /// Download data comes from _dicAddonsPartners, and DescargarAddon first tries a file
            /// name prefixed with the program build.
            /// </summary>
            Partner = 1
        }

        // Variables públicas
        public bool Cancel = false;
        /// <summary>
        /// Result of the last Instalar run; CrearNotificacion reads it to decide whether to raise
        /// an error notification.
        /// </summary>
        public bool Instalado = false;

        /// <summary>
        /// Holds every message logged as an error, appended with no separator;
        /// ActualizarAddonsPartners clears it before each add-on so each notification lists only
        /// that add-on's errors.
        /// </summary>
        public string _tcMsgError;
        /// <summary>
        /// Path of the package file; while a checksum is being checked it holds the downloaded .txt
        /// file instead.
        /// </summary>
        private string RutaFicheroAddon = "";
        /// <summary>
        /// The ADDON folder inside the unpacked package; every layout check and copy works relative
        /// to it.
        /// </summary>
        private string RutaAddon = "";
        private string RutaTemp = "";
        /// <summary>
        /// The add-on dll inside ADDON\_LibreriasAddon; EliminarTemporales moves the files in its
        /// folder to RutaTempBase.
        /// </summary>
        private string RutaLibreriaAddon = "";
        private string RutaTempBase = "";
        private Assembly AddonAssembly;

        private int AddonOrdenCarga = 0;
        /// <summary>
        /// First .sql or, failing that, .bak found in Tablas; its extension selects script creation
        /// or restore, and a .sql file skips the SQL engine version check.
        /// </summary>
        private string FicheroBackup = "";
        /// <summary>
        /// Fallback SQL user for a restore when DB.UsuarioConex is empty.
        /// </summary>
        private string UserBd = "Sage50";
        /// <summary>
        /// Begins as a bare file name; RevisarEstructuraFichero replaces it with a full path, and
        /// Path.Combine in CargarFicheroXml then returns that full path unchanged.
        /// </summary>
        private string FileXml = "addon.xml";
        private string AddonNombre = "";
        private string AddonNombreVis = "";
        private string AddonDesc = "";
        private string AddonClase = "";
        private string AddonLibreria = "";
        /// <summary>
        /// Name of the installed add-on database; empty means a new install, which
        /// CopiarBaseDatosGrupo checks.
        /// </summary>
        private string AddonBaseDatos = "";
        /// <summary>
        /// Temporary database restored from the package; ObtenerBaseDatos picks a free name for it.
        /// </summary>
        private string AddonBdCopia = "";
        private string AddonMotor = "";
        private string AddonUsuario = "";
        private string AddonVersMin = "";
        private string AddonVersMax = "";
        private string AddonBdName = "";
        /// <summary>
        /// Comma-separated tables that VaciarTablasUsuario empties when they are new, and that
        /// steer CONTADOR handling in CompararBaseDatos.
        /// </summary>
        private string AddonTablas = "";
        /// <summary>
        /// Comma-separated tables whose rows are copied from the package when the installed
        /// database did not have them yet.
        /// </summary>
        private string AddonTablasReg = "";
        /// <summary>
        /// True when MODULOS has a row for the add-on and its database exists; it decides update
        /// versus install and whether library references are checked.
        /// </summary>
        private bool ExisteModulos = false;
        private SetupAddons oAddons;
        /// <summary>
        /// Schema of the installed database taken before it is changed, so later steps can tell
        /// which tables the update adds.
        /// </summary>
        private DB._DBInformationSchema loDbSchema;
        private string AddonFirma = "";
        private string MsgError = "";
        private string _VersionSage50 = "";
        private string _FileLog = string.Empty;
        /// <summary>
        /// Set only by _ActualizarAddons; it adds the ERROR/INFO and product prefix to each log
        /// line.
        /// </summary>
        private bool _Actualizar = false;
        /// <summary>
        /// False for download installs and update passes, so PresentaMsg logs instead of opening
        /// message boxes.
        /// </summary>
        private bool _PresentarMsg = true;
        private DatosFTP _oDatosFtp;
        private string _VarActuaAddons = "ACTUA_ADDONS";
        /// <summary>
        /// Value of the ACTUA_ADDONS database variable: "NO" stops update passes and "PRE" selects
        /// pre-production servers when the ini file does not decide.
        /// </summary>
        private string _ActuaAddons = "";
        private string lcNameProd = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));
        private _eTipoInstallAddon _TipoInstalAddonPartners = _eTipoInstallAddon.Base;
        /// <summary>
        /// When true, GuardarModulosAddon also writes install = 1; it is set once the current
        /// group's database step succeeds, when desktops are saved, or when the add-on class is not
        /// found.
        /// </summary>
        private bool _MarcarCampoInstall = false;
        /// <summary>
        /// Download configuration read once from the CONFIG table and reused for later add-ons in
        /// the same pass.
        /// </summary>
        private AddonConfigDTO _oFTPConfig = null;
        /// <summary>
        /// Add-ons due for update, keyed by their bd value, each with the download data found while
        /// checking its checksum.
        /// </summary>
        private Dictionary<string, DatosFTP> _dicAddonsPartners = new();
        private string _cVersionBuildExe = Convert.ToString(EW_GLOBAL._GetVariable("wc_versionbuildexe"));

        /// <summary>
        /// Common database of the group being processed; CopiarBaseDatos points it at each group in
        /// turn, and the MODULOS, usrdesktop and variable writes follow it.
        /// </summary>
        private string _ComunesGrupo = string.Empty;
        /// <summary>
        /// Tracking table of installed desktops (id, nombre, idorigen, instalar, modificar), stored
        /// as JSON in the group's common database.
        /// </summary>
        private DataTable _dtDesktopsInstal;
        private string _VarDesktop = "SDK-DESKTOPS";


        /// <summary>
        /// Without a SetupAddons instance only _ActualizarAddons can work, since it creates oAddons
        /// itself; the other entry points use oAddons.
        /// </summary>
        public SetupInstalAddons()
        {
            CargarVariable();
        }
        public SetupInstalAddons(SetupAddons toAddons)
        {
            oAddons = toAddons;
            CargarVariable();
        }
        /// <summary>
        /// Interactive entry point: the user picks a package file, then errors appear in message
        /// boxes.
        /// </summary>
        public void InstalarAddon()
        {
            _Actualizar = false;
            _PresentarMsg = true;
            // Resets download data, so _checksumUpdate is null and GuardarModulosAddon writes an
            // empty checkupdat.
            _oDatosFtp = new DatosFTP() { };
            // Every run gets its own log file, named with the date and time.
            _FileLog = ObtenerFicheroLog();
            if (!AddonObtenerFichero())
            {
                Cancel = true;
                Instalado = false;
                return;
            }
            Instalado = Instalar();
            // Passing false keeps the package the user chose; only unpacked temporary files are
            // removed.
            EliminarTemporales(false);
        }
        /// <summary>
        /// Downloads and installs the add-on described by the row, reporting four progress steps
        /// through oAddons and logging instead of showing messages.
        /// </summary>
        public void _InstalarAddonFtp(DataRow tdrAddons)
        {
            _oDatosFtp = new DatosFTP() { };
            Instalado = false;
            _PresentarMsg = false;
            GuardarLog("Instalar add-on: " + Convert.ToString(tdrAddons["nombre"]), false);
            oAddons.ActualizarProgressBar(true, 4, 1, "Obteniendo información FTP ...");
            // In Partner mode a bd that is missing from _dicAddonsPartners leaves _oDatosFtp empty
            // after the reset above, so the download fails and Instalado stays false.
            ObtenerDatosFtp(tdrAddons);
            oAddons.ActualizarProgressBar(true, 4, 2, "Descargando Add-on ...");
            if (DescargarAddon())
            {
                oAddons.ActualizarProgressBar(true, 4, 3, "Instalando Add-on ...");
                Instalado = Instalar();
            }
            oAddons.ActualizarProgressBar(true, 4, 4, "Instalación finalizada.");
            // True also deletes the downloaded package file.
            EliminarTemporales(true);
            oAddons.ActualizarProgressBar(false);
        }
        /// <summary>
        /// Unattended update of installed add-ons; the return value is always the full text of this
        /// run's log file, also when nothing was updated.
        /// </summary>
        public string _ActualizarAddons()
        {
            _Actualizar = true;
            _PresentarMsg = false;
            // Only the exact value "NO", ignoring case and surrounding spaces, disables updates.
            if (!string.IsNullOrWhiteSpace(_ActuaAddons) && _ActuaAddons.ToUpper().Trim() == "NO")
            {
                GuardarLog("No se actualizarán los addons, definida la variable global " + _VarActuaAddons, false);
                return ReadFile(_FileLog);
            }
            if (!FUNCTIONS.InternetOk())
            {
                GuardarLog("No se actualizarán los addons, no existe conexión de internet", false);
                return ReadFile(_FileLog);
            }
            GuardarLog("Cargar de los add-ons", false);
            // Loads add-on lists in a new SetupAddons; the loop pumps window messages with
            // DoEvents until _lCargaFinalizada is set, so the UI stays responsive while it waits.
            oAddons = new SetupAddons(false, false, true);
            while (!oAddons._lCargaFinalizada)
            {
                Application.DoEvents();
            }
            if (oAddons._dtAddons == null || oAddons._dtAddonsInstal == null)
            {
                return ReadFile(_FileLog);
            }
            // Commits pending row states so that rows added during loading count as unchanged.
            oAddons._dtAddons.AcceptChanges();
            oAddons._dtAddonsInstal.AcceptChanges();
            GuardarLog("Finalizada la carga de los add-ons", false);
            // Partner mode must be set before ObtenerInfoAddonsPartners, because the checksum
            // downloads inside it use DescargarAddon, which tries the build-prefixed file name
            // only in this mode.
            _TipoInstalAddonPartners = _eTipoInstallAddon.Partner;
            ObtenerInfoAddonsPartners();
            GuardarLog("Se han encontrado " + (_dicAddonsPartners == null ? 0 : _dicAddonsPartners.Count()).ToString() + " add-ons para actualizar.", false);
            ActualizarAddonsPartners();
            return ReadFile(_FileLog);
        }
        /// <summary>
        /// Runs the install pipeline in a fixed order, each step needing fields set by the one
        /// before; it stops at the first failing step and returns false, leaving earlier copies in
        /// place.
        /// </summary>
        private bool Instalar()
        {
            _MarcarCampoInstall = false;
            RutaTempBase = oAddons._CarpetaTemporal("Sage50Addons");
            // Each package unpacks into its own subfolder named after the file: package
            // "MOD.s50.addon" unpacks into "...\MOD.s50".
            RutaTemp = Path.Combine(RutaTempBase, Path.GetFileNameWithoutExtension(RutaFicheroAddon));
            CrearCarpeta(RutaTemp);
            RevisarSoloLectura(RutaTemp);
            // Removes an ADDON folder left by an earlier run so that stale files cannot mix with
            // the new package.
            oAddons.EliminarCarpeta(Path.Combine(RutaTemp, "ADDON"));

            GuardarLog("Descomprimir fichero: " + RutaFicheroAddon, false);
            // The unpack step logs into oAddons._FileLog, so it is pointed at this run's log and
            // restored on both the failure and the success path.
            string fileFactual = oAddons._FileLog;
            oAddons._FileLog = _FileLog;
            if (!oAddons.DescomprimirAddon(RutaFicheroAddon, RutaTemp))
            {
                oAddons._FileLog = fileFactual;
                PresentaMsg(oAddons._tcMsgError, "Descomprimir Add-on", false, true);
                return false;
            }
            oAddons._FileLog = fileFactual;
            // Files from the archive may be read-only, and later copy and delete steps need them
            // writable.
            RevisarSoloLectura(RutaTemp);
            RutaAddon = FUNCTIONS._AddBS(RutaTemp) + "ADDON";
            if (!RevisarEstructuraFichero())
            {
                return false;
            }
            if (!CargarFicheroXml())
            {
                return false;
            }
            if (!ComprobarInstalacion())
            {
                return false;
            }
            if (!CopiarEstructuraFichero())
            {
                return false;
            }
            if (!CopiarBaseDatos())
            {
                return false;
            }
            // The result of the After hook is not checked, so a failure after files and databases
            // were copied still reports the install as done.
            LibreriaMetodo(TipoExecute.After);

            return true;
        }
        /// <summary>
        /// Shows the file picker; RutaFicheroAddon stays empty when the user cancels.
        /// </summary>
        private bool AddonObtenerFichero()
        {
            RutaFicheroAddon = "";
            frmInstalAddon oForm = new();
            oForm.ShowDialog();
            if (oForm.DialogResult == DialogResult.Cancel)
            {
                return false;
            }
            RutaFicheroAddon = oForm.FileAddon;
            return true;
        }
        /// <summary>
        /// Reads the add-on metadata from addon.xml under the root element Addon.
        /// </summary>
        private bool CargarFicheroXml()
        {
            GuardarLog("Cargar fichero xml: " + FileXml, false);
            XmlDocument loXml = new XmlDocument();
            loXml.Load(Path.Combine(FUNCTIONS._AddBS(RutaAddon), FileXml));
            XmlNode loNode = loXml["Addon"];
            // These seven children are read without a guard, unlike the optional ones below, which
            // each fall back to a default inside its own try block.
            AddonNombre = loNode["Nombre"].InnerText;
            AddonNombreVis = loNode["NombreVisible"].InnerText;
            AddonClase = loNode["NombreClase"].InnerText;
            AddonMotor = loNode["SqlMotor"].InnerText;
            AddonUsuario = loNode["SqlUsuario"].InnerText;
            AddonDesc = loNode["Descripcion"].InnerText;
            string lcDll = loNode["Libreria"].InnerText;
            // "Mod.Ext.dll" gives "Mod.Ext", which serves both as the dll name and as the
            // namespace prefix when types are looked up in the assembly.
            AddonLibreria = Path.GetFileNameWithoutExtension(lcDll);
            try
            {
                // Both values share one try, so a file with VersionMinima but no BDName also falls
                // back to the default minimum version.
                AddonVersMin = loNode["VersionMinima"].InnerText;
                AddonBdName = loNode["BDName"].InnerText;
            }
            catch (Exception)
            {
                GuardarLog("No se ha podido obtener la versión mínima y nombre de la base de datos.", true);
                AddonVersMin = "50.0.7490";
                AddonBdName = "";
            }
            try
            {
                AddonTablas = loNode["Tablas"].InnerText;
            }
            catch (Exception)
            {
                GuardarLog("No se ha podido obtener nombre de las tablas.", true);
                AddonTablas = "";
            }
            try
            {
                AddonTablasReg = loNode["TablasReg"].InnerText;
            }
            catch (Exception)
            {
                GuardarLog("No se ha podido obtener registro de las tablas.", true);
                AddonTablasReg = "";
            }
            try
            {
                // A non-numeric value, or one outside the Int16 range, leaves the load order at 0.
                AddonOrdenCarga = Convert.ToInt16(loNode["OrdenCarga"].InnerText);
            }
            catch (Exception)
            {
                AddonOrdenCarga = 0;
            }
            try
            {
                AddonVersMax = loNode["VersionMaxima"].InnerText;
            }
            catch (Exception)
            {
                AddonVersMax = "";
            }
            string product = loNode["ProductName"]?.InnerText;
            return true;
        }
        /// <summary>
        /// Decides install versus update and runs every check that can reject the package before
        /// anything outside the temp folder is changed; it ends by loading the library and running
        /// the Before hook.
        /// </summary>
        private bool ComprobarInstalacion()
        {
            GuardarLog("Comprobar instalación", false);
            RutaLibreriaAddon = "";
            _VersionSage50 = Convert.ToString(EW_GLOBAL._GetVariable("wc_versionbuildexe"));
            // Looks up the add-on by its upper-cased name in the MODULOS table of the current
            // common database.
            string tcExiste = "Select * From " + DB.SQLDatabase("comunes", "modulos") + " Where upper(nombre) = " + DB.SQLString(AddonNombre.ToUpper());
            DataTable loTableExistes = new();
            if (DB.SQLExec(tcExiste, ref loTableExistes) && loTableExistes.Rows.Count > 0)
            {
                AddonBaseDatos = loTableExistes.Rows[0]["tablas"].ToString().Trim();
                // A MODULOS row whose database is missing is treated as a fresh install, and
                // AddonBaseDatos is cleared so that CopiarBaseDatosGrupo creates one.
                ExisteModulos = !string.IsNullOrEmpty(AddonBaseDatos) && DB._SQLExisteBBDD(AddonBaseDatos);
                if (ExisteModulos)
                {
                    loDbSchema = new DB._DBInformationSchema(AddonBaseDatos);
                    GuardarLog("El add-on ya existe, se realizará una actualización", false);
                }
                else
                {
                    AddonBaseDatos = "";
                    GuardarLog("El add-on no existe, se realizará una instalación", false);
                }
            }
            else
            {
                GuardarLog("El add-on no existe, se realizará una instalación", false);
            }
            FUNCTIONS._DisposeDatatable(loTableExistes);
            // The SQL user recorded in the package must match the current one, ignoring case; the
            // check is skipped when either side is empty.
            if (!string.IsNullOrEmpty(AddonUsuario) && !string.IsNullOrEmpty(DB.Usuario_EW) && AddonUsuario.ToUpper() != DB.Usuario_EW.ToUpper())
            {
                PresentaMsg("Se ha detectado que el usuario de SQLSERVER es diferente: "
                    + Environment.NewLine + Environment.NewLine
                    + "Usuario origen : " + AddonUsuario + Environment.NewLine
                    + "Usuario actual : " + DB.Usuario_EW + Environment.NewLine + Environment.NewLine +
                    "No se puede realizar la instalación."
                    , "Instalar Add-on");
                return false;
            }
            // Only restores from .bak files are checked against the engine version; .sql scripts
            // skip this check.
            if (!FicheroBackup.EndsWith(".sql"))
            {
                // Compares the two-digit major version: "15.0.2000" gives 15, so a package made on
                // 15 is rejected on a 14 server but accepted on 16.
                int lnMotorAddon = ObtenerVersionMotor(AddonMotor);
                if (ObtenerVersionMotor(DB._VersionMotor) < lnMotorAddon)
                {
                    PresentaMsg("Se ha detectado que la versión de SQLSERVER es diferente: "
                        + Environment.NewLine + Environment.NewLine
                        + "Versión origen : " + AddonMotor + Environment.NewLine
                        + "Versión actual : " + DB._VersionMotor + Environment.NewLine + Environment.NewLine +
                        "No se puede realizar la instalación."
                        , "Instalar Add-on");
                    return false;
                }
            }
            if (!ComprobarVersionMinima())
            {
                return false;
            }
            if (!ComprobarVersionMaxima())
            {
                return false;
            }
            GuardarLog("Copiando ficheros librerías", false);
            // Librerias and Ficheros are merged into _LibreriasAddon so the dll loads next to the
            // files it needs.
            FUNCTIONS._CrearCarpetaTemp(Path.Combine(FUNCTIONS._AddBS(RutaAddon), "_LibreriasAddon"));
            CopiarCarpeta(Path.Combine(FUNCTIONS._AddBS(RutaAddon), "Librerias"), Path.Combine(FUNCTIONS._AddBS(RutaAddon), "_LibreriasAddon"), false);
            CopiarCarpeta(Path.Combine(FUNCTIONS._AddBS(RutaAddon), "Ficheros"), Path.Combine(FUNCTIONS._AddBS(RutaAddon), "_LibreriasAddon"), false);
            RutaLibreriaAddon = FUNCTIONS._AddBS(Path.Combine(RutaAddon, "_LibreriasAddon")) + AddonLibreria + ".dll";
            // Library references are checked only for new installs; updates of an add-on already
            // registered skip this check.
            if (!ExisteModulos)
            {
                if (!LibreriaReferencias())
                {
                    return false;
                }
            }
            if (!LibreriaCargar())
            {
                PresentaMsg("No se podido cargar la librería del add-on."
                    + Environment.NewLine + Environment.NewLine +
                    "No se puede realizar la instalación.", "");
                return false;
            }
            // The add-on's own pre-install hook runs last and can still cancel the install before
            // any file or database outside temp changes.
            if (!LibreriaMetodo(TipoExecute.Before))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Empty minimum or current version passes. Values starting with "50" use the old numeric
        /// format, all others use Version comparison. With a debugger attached the message still
        /// appears but the install goes on.
        /// </summary>
        private bool ComprobarVersionMinima()
        {
            if (string.IsNullOrWhiteSpace(AddonVersMin) || string.IsNullOrWhiteSpace(_VersionSage50))
            {
                return true;
            }
            bool lCorrecto = false;
            if (AddonVersMin.StartsWith("50"))
            {
                lCorrecto = ComprobarVersionMinimaOld();
            }
            else
            {
                lCorrecto = ComprobarVersionMinimaNew();
            }

            if (!lCorrecto)
            {
                PresentaMsg("Se ha detectado que la versión actual del fichero 'sage.50.exe' es inferior a la versión mínima. "
                                + Environment.NewLine + Environment.NewLine
                                + "Versión mínima : " + AddonVersMin + Environment.NewLine
                                + "Versión actual : " + _VersionSage50 + Environment.NewLine + Environment.NewLine +
                                "No se puede realizar la instalación."
                                , "Instalar Add-on");
                if (!Debugger.IsAttached)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Old format: "50.0.7510" (at least 9 chars) gives Substring(5,4) = "7510", and "50.7510"
        /// gives Substring(3,4) = "7510". Unparsable or smaller numbers are raised to 7490. The
        /// current version must parse as a whole integer, or it becomes 0 and the check passes; a
        /// current version starting with "20" always passes.
        /// </summary>
        private bool ComprobarVersionMinimaOld()
        {
            int lnVersionAddon = 0;
            int lnVersionActual = 0;
            if (!string.IsNullOrEmpty(AddonVersMin) && AddonVersMin.Length >= 7 && !string.IsNullOrEmpty(_VersionSage50))
            {
                if (AddonVersMin.StartsWith("50") && _VersionSage50.StartsWith("20"))
                {
                    return true;
                }
                if (!int.TryParse((AddonVersMin.StartsWith("50.0.") && AddonVersMin.Length >= 9) ? AddonVersMin.Substring(5, 4) : AddonVersMin.Substring(3, 4), out lnVersionAddon) || lnVersionAddon < 7490)
                {
                    lnVersionAddon = 7490;
                }
                if (!int.TryParse(_VersionSage50, out lnVersionActual))
                {
                    lnVersionActual = 0;
                }
                if (lnVersionAddon > 0 && lnVersionActual > 0 && lnVersionAddon > lnVersionActual)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Any failure converting either string is logged and treated as a pass, so a malformed
        /// version never blocks the install.
        /// </summary>
        private bool ComprobarVersionMinimaNew()
        {
            if (string.IsNullOrWhiteSpace(AddonVersMin) || string.IsNullOrWhiteSpace(_VersionSage50))
            {
                return true;
            }
            try
            {
                Version loAddon = VersionNumber._VersionConvert(AddonVersMin);
                Version loSage50 = VersionNumber._VersionConvert(_VersionSage50);
                if (loAddon > loSage50)
                {
                    return false;
                }
                return true;
            }
            catch (Exception loEx)
            {
                GuardarLog("Error al comparar la versión mínima " + AddonVersMin + " con la versión del programa " + _VersionSage50 + ". Mensaje " + loEx.Message, true);
            }
            return true;
        }
        /// <summary>
        /// Mirror of ComprobarVersionMinima for the upper bound; an empty maximum, the usual case,
        /// always passes.
        /// </summary>
        private bool ComprobarVersionMaxima()
        {
            if (string.IsNullOrWhiteSpace(AddonVersMax) || string.IsNullOrWhiteSpace(_VersionSage50))
            {
                return true;
            }
            bool lCorrecto = false;
            if (AddonVersMax.StartsWith("50"))
            {
                lCorrecto = ComprobarVersionMaximaOld();
            }
            else
            {
                lCorrecto = ComprobarVersionMaximaNew();
            }
            if (!lCorrecto)
            {
                PresentaMsg("Se ha detectado que la versión actual del fichero 'sage.50.exe' es superior a la versión máxima. "
                                + Environment.NewLine + Environment.NewLine
                                + "Versión máxima : " + AddonVersMax + Environment.NewLine
                                + "Versión actual : " + _VersionSage50 + Environment.NewLine + Environment.NewLine +
                                "No se puede realizar la instalación."
                                , "Instalar Add-on");
                if (!Debugger.IsAttached)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Unlike the minimum check, a current version starting with "20" fails against an
        /// old-format maximum. A number that does not parse becomes 0 and skips the comparison, so
        /// the check passes.
        /// </summary>
        private bool ComprobarVersionMaximaOld()
        {
            int lnVersionAddon = 0;
            int lnVersionActual = 0;
            if (!string.IsNullOrEmpty(AddonVersMax) && AddonVersMax.Length >= 7 && !string.IsNullOrEmpty(_VersionSage50))
            {
                if (AddonVersMax.StartsWith("50") && _VersionSage50.StartsWith("20"))
                {
                    return false;
                }
                if (!int.TryParse((AddonVersMax.StartsWith("50.0.") && AddonVersMax.Length >= 9) ? AddonVersMax.Substring(5, 4) : AddonVersMax.Substring(3, 4), out lnVersionAddon))
                {
                    lnVersionAddon = 0;
                }
                if (!int.TryParse(_VersionSage50, out lnVersionActual))
                {
                    lnVersionActual = 0;
                }
                if (lnVersionAddon > 0 && lnVersionActual > 0 && lnVersionAddon < lnVersionActual)
                {
                    PresentaMsg("Se ha detectado que la versión actual del fichero 'sage.50.exe' es superior a la versión máxima. "
                                + Environment.NewLine + Environment.NewLine
                                + "Versión máxima : " + AddonVersMax + Environment.NewLine
                                + "Versión actual : " + _VersionSage50 + Environment.NewLine + Environment.NewLine +
                                "No se puede realizar la instalación."
                                , "Instalar Add-on");
                    if (!Debugger.IsAttached)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Fails only when the maximum is strictly lower than the current version, so equal
        /// versions pass.
        /// </summary>
        private bool ComprobarVersionMaximaNew()
        {
            if (string.IsNullOrWhiteSpace(AddonVersMax) || string.IsNullOrWhiteSpace(_VersionSage50))
            {
                return true;
            }
            try
            {
                Version loAddon = VersionNumber._VersionConvert(AddonVersMax);
                Version loSage50 = VersionNumber._VersionConvert(_VersionSage50);
                if (loAddon < loSage50)
                {
                    return false;
                }
                return true;
            }
            catch (Exception loEx)
            {
                GuardarLog("Error al comparar la versión máxima " + AddonVersMax + " con la versión del programa " + _VersionSage50 + ". Mensaje " + loEx.Message, true);
            }
            return true;
        }
        /// <summary>
        /// Required layout under ADDON: addon.xml, Librerias with at least one dll, and Tablas with
        /// a .sql or .bak file. The first missing item is reported and stops the install.
        /// </summary>
        private bool RevisarEstructuraFichero()
        {
            string fileAddon = RutaAddon;
            GuardarLog("Revisar estructura fichero", false);

            if (!Directory.Exists(fileAddon))
            {
                PresentaMsg("El fichero del add-on no tiene la estructura de ficheros correcta, no existe carpeta ADDON.", "Instalar Add-on");
                return false;
            }
            fileAddon = FUNCTIONS._AddBS(fileAddon);
            FileXml = Path.Combine(fileAddon, "addon.xml");
            if (!File.Exists(FileXml))
            {
                PresentaMsg("El fichero del add-on no tiene la estructura de ficheros correcta, no existe el fichero XML.", "Instalar Add-on");
                return false;
            }
            if (!Directory.Exists(Path.Combine(fileAddon, "Librerias")))
            {
                PresentaMsg("El fichero del add-on no tiene la estructura de ficheros correcta, no existe carpeta LIBRERIAS.", "Instalar Add-on");
                return false;
            }
            string[] laFiles = Directory.GetFiles(Path.Combine(fileAddon, "Librerias"), "*.dll");
            if (laFiles.Count() == 0)
            {
                PresentaMsg("El fichero del add-on no tiene la estructura de ficheros correcta, no existe la librería del add-on.", "Instalar Add-on");
                return false;
            }
            if (!Directory.Exists(Path.Combine(fileAddon, "Tablas")))
            {
                PresentaMsg("El fichero del add-on no tiene la estructura de ficheros correcta, no existe carpeta Tablas.", "Instalar Add-on");
                return false;
            }
            // .sql files take precedence, and .bak files are used only when there is no script.
            laFiles = Directory.GetFiles(Path.Combine(fileAddon, "Tablas"), "*.sql");
            if (laFiles.Count() == 0)
            {
                laFiles = Directory.GetFiles(Path.Combine(fileAddon, "Tablas"), "*.bak");
            }
            if (laFiles.Count() == 0)
            {
                PresentaMsg("El fichero del add-on no tiene la estructura de ficheros correcta, no existe copia de la base de datos.", "Instalar Add-on");
                return false;
            }
            // With several candidates only the first one returned by GetFiles is used.
            FicheroBackup = laFiles[0];

            return true;
        }
        /// <summary>
        /// Copies add-on files into the server folder MODULOS\&lt;Name&gt;\Librerias and into every
        /// library folder from ObtenerFolderLib. Copy failures are only logged, so this returns
        /// false only when a folder cannot be created.
        /// </summary>
        private bool CopiarEstructuraFichero()
        {
            GuardarLog("Copiar estructura fichero", false);
            string folderModulos = FUNCTIONS._AddBS(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"))) + "MODULOS";
            folderModulos = FUNCTIONS._AddBS(folderModulos);
            if (!CrearCarpeta(folderModulos))
            {
                return false;
            }
            // Only the first letter is upper-cased: "FACTURAS" or "facturas" both give folder
            // "Facturas".
            string lcCarpetaMod = AddonNombre.Substring(0, 1).ToUpper() + AddonNombre.Substring(1).ToLower();
            folderModulos = Path.Combine(folderModulos, lcCarpetaMod);

            if (!CrearCarpeta(folderModulos))
            {
                return false;
            }
            string folderLibrerias = Path.Combine(folderModulos, "Librerias");
            if (!CrearCarpeta(folderLibrerias))
            {
                return false;
            }
            // Librerias files go both to the module folder and to every library folder, while
            // Ficheros files below go only to the library folders.
            string[] laFilesLibs = Directory.GetFiles(Path.Combine(FUNCTIONS._AddBS(RutaAddon), "Librerias"));
            string lcNombreFile, lcFileOrigen;
            List<string> lstLib = ObtenerFolderLib();
            foreach (string fileOrg in laFilesLibs)
            {
                lcNombreFile = Path.GetFileName(fileOrg);
                lcFileOrigen = Path.Combine(FUNCTIONS._AddBS(folderLibrerias), lcNombreFile);
                CopiarFichero(fileOrg, lcFileOrigen);
                foreach (var folderLib in lstLib)
                {
                    lcFileOrigen = Path.Combine(folderLib, lcNombreFile);
                    CopiarFichero(fileOrg, lcFileOrigen);
                }
            }
            if (Directory.Exists(Path.Combine(FUNCTIONS._AddBS(RutaAddon), "Ficheros")))
            {
                string[] laFilesFic = Directory.GetFiles(Path.Combine(FUNCTIONS._AddBS(RutaAddon), "Ficheros"));
                foreach (string fileOrg in laFilesFic)
                {
                    lcNombreFile = Path.GetFileName(fileOrg);
                    foreach (var folderLib in lstLib)
                    {
                        lcFileOrigen = Path.Combine(folderLib, lcNombreFile);
                        CopiarFichero(fileOrg, lcFileOrigen);
                    }
                }
            }
            // The reports folder is optional and is copied whole when present.
            string folderReports = Path.Combine(FUNCTIONS._AddBS(RutaAddon), "brinoria.reports");
            if (Directory.Exists(folderReports))
            {
                string folderEwReports = Path.Combine(FUNCTIONS._AddBS(folderModulos), "brinoria.reports");
                CrearCarpeta(folderEwReports);
                CopiarCarpeta(folderReports, folderEwReports);
            }
            return true;
        }
        /// <summary>
        /// Builds one UNION query over the MODULOS tables of all groups sharing the current main
        /// group, returning a row only where the add-on is registered. The ref parameters receive
        /// the current group's code and name.
        /// </summary>
        private List<_GruposEmpAddon> ObtenerGrupos(ref string tcGrupoAct, ref string tcNombreAct)
        {
            List<_GruposEmpAddon> listaGrupos = new();
            // Takes the group code from the common database name: "COMU0001" gives "0001"; the
            // code assumes a name in this format.
            string tcCodigoGrupo = DB.DbComunes.Substring(4, 4);
            DataTable dtGrupos = GrupoempTools.ObtenerTodosLosGrupos(GrupoempTools._Obtener_CodGrupoPripal(tcCodigoGrupo));
            if (dtGrupos == null)
            {
                return listaGrupos;
            }
            string query = string.Empty;
            foreach (DataRow drGrupo in dtGrupos.Rows)
            {
                string tcGrupoActual = DB.SQLFalse();
                string tcGrupo = Convert.ToString(drGrupo["codigo"]).Trim();
                string tcNomGrupo = Convert.ToString(drGrupo["nombre"]).Trim();
                string tcDbComunes = "COMU" + tcGrupo;
                if (tcGrupo == tcCodigoGrupo)
                {
                    tcGrupoAct = tcGrupo;
                    tcNombreAct = tcNomGrupo;
                    tcGrupoActual = DB.SQLTrue();
                }
                // Groups whose common database has no MODULOS table are left out of the query.
                if (DB.SQLExisteTabla("MODULOS", tcDbComunes))
                {
                    query += string.IsNullOrWhiteSpace(query) ? "" : " UNION ";
                    query += @"select " + DB.SQLString(tcGrupo) + " as grupo, " + DB.SQLString(tcNomGrupo) + " as nombre, tablas, " + tcGrupoActual + @" as grupoactual 
                                from " + DB.SQLDatabaseReal(tcDbComunes, "modulos") + @" 
                                where upper(nombre) = " + DB.SQLString(AddonNombre.ToUpper());
                }
            }
            // With no group to query, dtGrupos still holds the group list and is disposed below,
            // and the returned list is empty.
            if (!string.IsNullOrWhiteSpace(query))
            {
                dtGrupos = new DataTable();
                DB.SQLExec(query, ref dtGrupos);
                if (dtGrupos != null && dtGrupos.Rows.Count > 0)
                {
                    dtGrupos.AsEnumerable().ToList().ForEach(row => listaGrupos.Add(new _GruposEmpAddon(row)));
                }
            }
            FUNCTIONS._DisposeDatatable(dtGrupos);
            return listaGrupos;
        }
        /// <summary>
        /// Installs or updates the current group's database from a fresh restore of the package,
        /// then repeats for every other group where the add-on is registered. Only the current
        /// group's result is returned; failures in other groups are only logged.
        /// </summary>
        private bool CopiarBaseDatos()
        {
            bool lOk = true;
            bool llNueva = false;
            string lcGrupoAct = string.Empty;
            string lcNombreAct = string.Empty;

            GuardarLog("Actualizar base de datos", false);
            List<_GruposEmpAddon> listaGrupos = new();
            listaGrupos = ObtenerGrupos(ref lcGrupoAct, ref lcNombreAct);
            llNueva = string.IsNullOrEmpty(AddonBaseDatos);
            _ComunesGrupo = DB.DbComunes;
            GuardarLog("Actualizar base de datos en el grupo " + lcGrupoAct + " " + lcNombreAct, false);
            lOk = CopiarBaseDatosGrupo(true);
            if (!lOk)
            {
                if (!llNueva)
                {
                    // On update the temporary copy is dropped on failure; on a new install the
                    // restored database already became the add-on database, so it is left in
                    // place.
                    BorrarBaseDatos(AddonBdCopia);
                }
                return false;
            }
            _MarcarCampoInstall = true;
            // An update reuses the copy already restored for the current group. A new install
            // turned that copy into its database, so the first other group restores a fresh one,
            // which later groups reuse.
            bool llCrearBackup = llNueva;
            AddonBdCopia = llNueva ? "" : AddonBdCopia;
            foreach (var item in listaGrupos)
            {
                if (CopiarBaseDatosComprovar(item))
                {
                    // Each group has its own add-on database, so AddonBaseDatos, _ComunesGrupo and
                    // the schema snapshot are switched before the update runs against it.
                    AddonBaseDatos = item._Tablas;
                    _ComunesGrupo = item._Comunes;
                    loDbSchema = new DB._DBInformationSchema(AddonBaseDatos);
                    CopiarBaseDatosGrupo(llCrearBackup);
                    llCrearBackup = false;
                }
            }
            if (!llNueva)
            {
                BorrarBaseDatos(AddonBdCopia);
            }
            return lOk;
        }
        /// <summary>
        /// Returns false for the current group, which was already done, and for a group whose
        /// add-on database is missing. A missing common database is only logged, and the group
        /// still goes through.
        /// </summary>
        private bool CopiarBaseDatosComprovar(_GruposEmpAddon toGrupoAct)
        {
            if (toGrupoAct._GrupoActual)
            {
                return false;
            }
            GuardarLog("Actualizar base de datos en el grupo " + toGrupoAct._Grupo + " " + toGrupoAct._Nombre, false);
            if (!DB._SQLExisteBBDD(toGrupoAct._Comunes))
            {
                GuardarLog("No existe la base de datos " + toGrupoAct._Comunes + " del grupo.", false);
                return true;
            }
            if (!DB._SQLExisteBBDD(toGrupoAct._Tablas))
            {
                GuardarLog("No existe la base de datos " + toGrupoAct._Tablas + " del grupo.", false);
                return false;
            }
            return true;
        }
        /// <summary>
        /// With tlCrearCopia a fresh temporary database is restored first. An empty AddonBaseDatos
        /// means the copy itself becomes the add-on database; otherwise the existing one is backed
        /// up and synced from the copy. Desktops, MODULOS, user tables and the cached schema are
        /// refreshed whatever that result.
        /// </summary>
        private bool CopiarBaseDatosGrupo(bool tlCrearCopia)
        {
            bool lRes = true;
            if (tlCrearCopia && !RestaurarCopia())
            {
                return false;
            }
            if (string.IsNullOrEmpty(AddonBaseDatos))
            {
                GuardarLog("Crear base de datos del add-on: " + AddonBdCopia, false);
                AddonBaseDatos = AddonBdCopia;
                lRes = CrearBaseDatos();
            }
            else
            {
                CrearBackupBaseDatos();
                GuardarLog("Actualizar base de datos del add-on", false);
                lRes = CompararBaseDatos();
            }
            GuardarDesktops();
            GuardarModulosAddon();
            VaciarTablasUsuario();
            DB._RefreshShema(AddonBaseDatos);

            return lRes;
        }
        /// <summary>
        /// Picks a free name for the temporary database, then creates it from the .sql script or
        /// restores it from the .bak file; any failure is shown through PresentaMsg and returns
        /// false.
        /// </summary>
        private bool RestaurarCopia()
        {
            bool llRes = true;
            if (!ObtenerBaseDatos())
            {
                PresentaMsg(MsgError, "Instalar Add-on");
                return false;
            }
            GuardarLog("Nombre de la base de datos temporal: " + AddonBdCopia, false);
            GuardarLog("Crear base de datos temporal a partir de fichero: " + FicheroBackup, false);
            if (FicheroBackup.EndsWith(".sql"))
            {
                string lcScript = File.ReadAllText(FicheroBackup);
                try
                {
                    llRes = DB.CreateBdDesdeScript(AddonBdCopia, lcScript);
                }
                catch
                {
                    llRes = false;
                }
                if (!llRes)
                {
                    PresentaMsg("Se ha producido una incidencia al crear la base de datos (" + DB.Error_Message + ")", "Instalar Add-on");
                    return false;
                }
            }
            else
            {
                // A .bak restore needs the physical data folder, which DB.DbRutaBaseDatos fills
                // into DB._RutaBaseDatos.
                if (!DB.DbRutaBaseDatos())
                {
                    PresentaMsg("No se ha podido obtener la ruta física a los ficheros de la base de datos.", "Instalar Add-on");
                    return false;
                }
                string tcUser = string.IsNullOrEmpty(DB.UsuarioConex) ? UserBd : DB.UsuarioConex;
                // The .bak file name, without extension, is passed as the source database name:
                // "Tablas\MODX.bak" gives "MODX".
                string bdOrigen = Path.GetFileNameWithoutExtension(FicheroBackup);
                string tcRutaFisBackup = Path.GetDirectoryName(FicheroBackup);
                llRes = DB._DbRestore(bdOrigen, AddonBdCopia, tcRutaFisBackup, tcUser, DB._RutaBaseDatos);
                if (!llRes)
                {
                    PresentaMsg("Se ha producido una incidencia en la creación de la base de datos (" + DB.Error_Message + ")", "Instalar Add-on");
                    return false;
                }
                if (!DB.Restore_Indices_ValoresDefecto(bdOrigen, AddonBdCopia))
                {
                    PresentaMsg("Se ha producido una incidencia en la restauración de los índices y valores por defecto (" + DB.Error_Message + ")", "Instalar Add-on");
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Applies the packaged database to the installed one. DB.CompararBds runs first, and if it
        /// fails nothing is copied. The tables listed in the copy's TABSYS, plus TablasReg tables
        /// the installed database lacked, then have their rows replaced, each in its own
        /// transaction.
        /// </summary>
        private bool CompararBaseDatos()
        {
            bool llRes = false;
            llRes = DB.CompararBds(AddonBdCopia, AddonBaseDatos);
            if (!llRes)
            {
                GuardarLog(DB.Error_Message, false);
                return false;
            }
            DataTable dtTabs = new();
            llRes = DB.SQLExec("Select tabla From " + DB.SQLDatabaseReal(AddonBdCopia, "tabsys") + " Order by tabla", ref dtTabs);
            if (!llRes)
            {
                GuardarLog("Se ha producido una incidencia al consultar la tabla 'TABSYS'.", false);
                return false;
            }
            string lcTablasReg = AddonTablasReg;
            string[] laTablas = lcTablasReg.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string tabla in laTablas)
            {
                // A null schema snapshot counts every TablasReg table as new.
                if (loDbSchema == null || !loDbSchema._ExisteTabla(tabla))
                {
                    DataRow drNew = dtTabs.NewRow();
                    drNew["tabla"] = tabla.ToUpper().Trim();
                    dtTabs.Rows.Add(drNew);
                }
            }
            // CONTADOR is dropped from the list when Tablas contains "contador," or when neither
            // list does, so its rows are copied only when TablasReg names it and Tablas does not.
            // The match needs a trailing comma: "a,contador" does not match.
            if (AddonTablas.ToLower().Contains("contador,") || (!AddonTablas.ToLower().Contains("contador,") && !AddonTablasReg.ToLower().Contains("contador,")))
            {
                DataRow drContador = dtTabs.AsEnumerable().Where(x => x.Field<string>("tabla").ToUpper().Trim() == "CONTADOR").FirstOrDefault();
                if (drContador != null)
                {
                    drContador.Delete();
                    dtTabs.AcceptChanges();
                }
            }
            foreach (DataRow row in dtTabs.Rows)
            {
                string tabla = Convert.ToString(row["tabla"]).Trim();
                // Columns come from the temporary copy, so a column present only in the installed
                // table is left to its default by the insert.
                DataTable dtInforama = DB._TablesInformationSchema(AddonBdCopia, tabla)._INFORMATION_SCHEMA;
                string lcCampos = "";
                foreach (DataRow rowInfo in dtInforama.Rows)
                {
                    // Builds a bracketed list, such as "[id], [nombre]", used for both the insert
                    // and the select so that columns line up by name.
                    lcCampos = lcCampos + (string.IsNullOrEmpty(lcCampos) ? "" : ", ") + "[" + Convert.ToString(rowInfo["column_name"]).Trim() + "]";
                }
                if (!string.IsNullOrEmpty(lcCampos))
                {
                    GuardarLog("Copiar los registros de la tabla '" + tabla + "'.", false);
                    DB.SQLBegin();
                    llRes = DB.SQLExec("Delete from " + DB.SQLDatabaseReal(AddonBaseDatos, tabla));
                    if (!llRes)
                    {
                        GuardarLog("Se ha producido una incidencia al eliminar los registros de la tabla '" + tabla + "'. " + Environment.NewLine + DB.Error_Message, false);
                    }
                    if (llRes)
                    {
                        llRes = DB.SQLExec(@"Insert into " + DB.SQLDatabaseReal(AddonBaseDatos, tabla) + " (" + lcCampos + @") 
                             Select  " + lcCampos + @" from " + DB.SQLDatabaseReal(AddonBdCopia, tabla));
                        if (!llRes)
                        {
                            GuardarLog("Se ha producido una incidencia al copiar los registros de la tabla '" + tabla + "'. " + Environment.NewLine + DB.Error_Message, false);
                        }
                    }
                    if (llRes)
                    {
                        DB.SQLCommit();
                    }
                    else
                    {
                        DB.SQLRollback();
                    }
                }
            }
            FUNCTIONS._DisposeDatatable(dtTabs);
            // The value returned is the result of the last table processed; failures on earlier
            // tables are rolled back and logged.
            return llRes;
        }
        /// <summary>
        /// Registers a brand-new add-on in PROGRAMS and, when it has no MODULOS row yet, in MODULOS
        /// with the database name, library, class, description and load order from addon.xml.
        /// </summary>
        private bool CrearBaseDatos()
        {
            if (!oAddons.AddAddonPrograms(AddonNombreVis, AddonNombre))
            {
                PresentaMsg("Se ha producido una incidencia al añadir registro en la tabla PROGRAMS.", "Instalar Add-on");
                return false;
            }
            if (!ExisteModulos)
            {
                if (!oAddons.AddAddonModulos(AddonNombre, AddonNombre, AddonBaseDatos, AddonLibreria, AddonClase,
                    AddonDesc, AddonOrdenCarga))
                {
                    PresentaMsg("Se ha producido una incidencia al añadir registro en la tabla PROGRAMS.", "Instalar Add-on");
                    return false;
                }
            }
            DB.EstructuraLongitudCampos(AddonBaseDatos);
            return true;
        }
        /// <summary>
        /// Both callers pass AddonBdCopia. Errors are logged and the method still returns true, so
        /// a leftover temporary database never fails an install.
        /// </summary>
        private bool BorrarBaseDatos(string tcBd)
        {
            try
            {
                if (DB._SQLExisteBBDD(tcBd))
                {
                    using SqlConnection loConn = new(DB.Conexion);
                    DB._DBRemove(loConn, AddonBdCopia);
                }
            }
            catch (Exception ex)
            {
                GuardarLog("Se ha producido una incidencia al eliminar la base de datos " + tcBd + " ( " + ex.Message + Environment.NewLine + DB.Error_Message + ").", true);
                return true;
            }
            return true;
        }
        /// <summary>
        /// Backs up the add-on database before an update into the group's copy folder, or into
        /// CopiasegSQL\Add-ons under the server folder. The result is logged only; the caller does
        /// not stop on a failed backup.
        /// </summary>
        private bool CrearBackupBaseDatos()
        {
            bool llRes = true;
            string tcDirectorioBase = FUNCTIONS._AddBS(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")));
            DB.Error_Message = "";
            GuardarLog("Crear backup de la base de datos del add-on: " + AddonBaseDatos, false);
            using (GrupoEmpresa loGrpripal = new(_ComunesGrupo))
            {
                string tcRutaCopia = string.IsNullOrWhiteSpace(loGrpripal._RutaLocalCopia) ? Path.Combine(tcDirectorioBase, "CopiasegSQL", "Add-ons") : Path.Combine(loGrpripal._RutaLocalCopia, "Add-ons");
                if (!Directory.Exists(tcRutaCopia))
                {
                    Directory.CreateDirectory(tcRutaCopia);
                }
                string fileBak = Path.Combine(tcRutaCopia, AddonBaseDatos + ".bak");
                // Removes an older file of the same name so BackupFicheros renames only the backup
                // just taken.
                FUNCTIONS._EliminarFichero(fileBak);
                llRes = DB._DbBackup(AddonBaseDatos, tcRutaCopia);
                if (llRes)
                {
                    GuardarLog("Se ha creado la copia de la base de datos en " + tcRutaCopia, false);
                    BackupFicheros(loGrpripal, tcRutaCopia, fileBak);
                    return llRes;
                }
                GuardarLog("Se ha producido una incidencia al crear la copia de la base de datos (" + DB.Error_Message + ")", true);
            }
            return llRes;
        }
        /// <summary>
        /// Renames the new backup to &lt;group&gt;_&lt;yyyyMMdd&gt;_&lt;database&gt;.bak,
        /// overwriting a backup taken the same day, then keeps only the newest copies.
        /// _CopiaNumCopias of 0 means 10, so with 12 matching files the two oldest by write time
        /// are deleted.
        /// </summary>
        private void BackupFicheros(GrupoEmpresa toGrupo, string tcRutaCopia, string tcFileBak)
        {
            string fileBak2 = string.Empty;
            if (File.Exists(tcFileBak))
            {
                fileBak2 = Path.Combine(tcRutaCopia, toGrupo._Codigo + "_" + DateTime.Now.ToString("yyyyMMdd") + "_" + AddonBaseDatos + ".bak");
                if (CopiarFichero(tcFileBak, fileBak2))
                {
                    FUNCTIONS._EliminarFichero(tcFileBak);
                }
            }
            decimal lnCopias = toGrupo._CopiaNumCopias == 0 ? 10 : toGrupo._CopiaNumCopias;
            List<FileInfo> lfiles = GetFilesBackup(tcRutaCopia);
            int nContador = 0;
            foreach (var file in lfiles)
            {
                nContador++;
                if (nContador > lnCopias)
                {
                    FUNCTIONS._EliminarFichero(file.FullName);
                }
            }
        }
        private List<FileInfo> GetFilesBackup(string tcRutaCopia)
        {
            List<FileInfo> lfiles = new();
            try
            {
                DirectoryInfo di = new(tcRutaCopia);
                lfiles = di.GetFiles()
                            .Where(item => SeleccionFicheros(item))
                            .Select(x => x)
                            .OrderByDescending(y => y.LastWriteTime).ToList();
            }
            catch (Exception ex)
            {
                GuardarLog("Se ha producido un error al cargar los ficheros de copias (" + ex.Message + ")", true);
                lfiles = new();
            }
            return lfiles;
        }
        /// <summary>
        /// Keeps only files of this group and add-on: for "COMU0001" and database "MOD0X" it
        /// matches "0001_..._mod0x.bak". The file name is lower-cased but the group code is not, so
        /// a code with capital letters never matches.
        /// </summary>
        private bool SeleccionFicheros(FileInfo toFileInfo)
        {
            bool llCom = toFileInfo.Name.ToLower().StartsWith(_ComunesGrupo.Trim().Substring(4, 4) + "_");
            bool llTab = toFileInfo.Name.ToLower().EndsWith("_" + AddonBaseDatos.ToLower().Trim() + ".bak");
            return llCom && llTab;
        }
        /// <summary>
        /// Marks the add-on as installed and visible in the current group's MODULOS row, writing
        /// load order, update checksum and a checksum of the library's Firma value. With no Firma
        /// value the checksum is empty.
        /// </summary>
        private bool GuardarModulosAddon()
        {
            GuardarLog("Guardar información del add-on en la tabla MODULOS", false);
            AddonFirma = LibreriaObtenerDatos("Firma");
            ComprobarTablaModulos();
            string tFirma = "";
            if (AddonFirma != null && !string.IsNullOrEmpty(AddonFirma.Trim()))
            {
                // The checksum key joins the licence code, the library name and a fixed suffix, so
                // the same Firma gives different values on other licences.
                tFirma = Criptografia.GenerarChecksumOpciones(AddonFirma.Trim(), FUNCTIONS._Codigo_Licencia().Trim() + AddonLibreria.Trim() + "3");
            }
            // install = 1 is written only when _MarcarCampoInstall is set, so the column is left
            // unchanged otherwise.
            string lcCampoMarca = _MarcarCampoInstall ? " , install = 1" : "";
            bool lcRes = DB.SQLExec("Update " + DB.SQLDatabaseReal(_ComunesGrupo, "modulos") +
                                          "     set checksum     = " + DB.SQLString(tFirma) +
                                          @"         , modified = " + DB.SQLString(DateTime.Now) +
                                          @"        , ordencarga  = " + AddonOrdenCarga.ToString() +
                                          @"        , visible     = " + DB.SQLTrue() +
                                          @"        , instalado  = " + DB.SQLTrue() +
                                          @"        , checkupdat = " + DB.SQLString(_oDatosFtp._checksumUpdate ?? "") + lcCampoMarca +
                                          @"Where nombre = " + DB.SQLString(AddonNombre.ToUpper()));

            if (!lcRes)
            {
                PresentaMsg("Se ha producido una incidencia al actualizar tabla MODULOS (" + DB.Error_Message + ")", "Instalar Add-on");
            }
            return lcRes;
        }
        /// <summary>
        /// Adds the CHECKSUM column to older MODULOS tables before GuardarModulosAddon writes it;
        /// the result of the ALTER is not checked.
        /// </summary>
        private bool ComprobarTablaModulos()
        {
            if (!DB.SQLExisteCampo(_ComunesGrupo, "MODULOS", "checksum"))
            {
                DB.SQLExec(" ALTER TABLE " + DB.SQLDatabaseReal(_ComunesGrupo, "modulos") + @"
                                  ADD CHECKSUM CHAR(40) NOT NULL CONSTRAINT [df__" + _ComunesGrupo.ToLower() + "__modulos__checksum]  DEFAULT ('') ");
            }
            return true;
        }
        /// <summary>
        /// Copies the add-on's desktops into the group's usrdesktop table, with ids from 1000
        /// upward. A desktop whose GUID already exists keeps its id and is updated; new ones get
        /// the next id after the current maximum.
        /// </summary>
        private bool GuardarDesktops()
        {
            GuardarLog("Guardar los escritorios del add-on", false);
            _dtDesktopsInstal = null;
            // Resets the tracking table; ObtenerDesktops may replace it with the JSON saved in the
            // group, and CrearDataTable runs again there only if that gave no columns.
            CrearDataTable();
            DataTable dtDesktops = new();
            List<_Desktops> listaDesktops = new();
            ObtenerDesktops(ref dtDesktops, ref listaDesktops);
            if (listaDesktops == null || listaDesktops.Count() == 0 || dtDesktops == null)
            {
                GuardarLog("No se han encontrado escritorios del add-on", false);
                return true;
            }
            int nIdDesk = 0;
            if (dtDesktops != null && dtDesktops.Rows.Count > 0)
            {
                nIdDesk = Convert.ToInt32(dtDesktops.Compute("max([id])", ""));
            }
            // Ids below 1000 are never assigned: with no rows the first new desktop gets 1001, and
            // with a maximum of 1004 it gets 1005.
            nIdDesk = nIdDesk < 1000 ? 1000 : nIdDesk;
            foreach (var loDesktop in listaDesktops)
            {
                bool llNuevo = true;
                int nIdActual = 0;
                // Matching is by GUID, ignoring case, so renaming a desktop in the package updates
                // the same row.
                DataRow drDesktop = dtDesktops.AsEnumerable().Where(x => x.Field<string>("guid_id").ToLower() == loDesktop._GuidId.ToLower()).FirstOrDefault();
                if (drDesktop != null)
                {
                    nIdActual = Convert.ToInt32(drDesktop["id"]);
                    llNuevo = false;
                }
                else
                {
                    nIdDesk++;
                    nIdActual = nIdDesk;
                }
                GuardarLog(string.Format("Instalar el escritorio {0} {1}", nIdActual, loDesktop._Nombre), false);
                // Only desktops written to usrdesktop are recorded in the tracking table.
                if (InstalarDesktop(nIdActual, loDesktop, llNuevo))
                {
                    GuardarDesktopInstal(nIdActual, loDesktop, llNuevo);
                }
            }
            FUNCTIONS._DisposeDatatable(dtDesktops);
            GuardarDesktopInstalComunes();
            GuardarLog("Finalizada la instalación de escritorios del add-on", false);
            return true;
        }
        /// <summary>
        /// Updates name, layout and properties by id for an existing desktop, or inserts a new row
        /// with its GUID; a failure is reported but the caller moves on to the next desktop.
        /// </summary>
        private bool InstalarDesktop(int tnIdDesktop, _Desktops toDesktop, bool tlNuevo)
        {
            string lcQuery = string.Empty;
            if (!tlNuevo)
            {
                lcQuery = string.Format(@"update {0} 
                            set nombre = {1}, 
                                desktop = {2},
                                deskprop =  {3}         
                            where id = {4}", DB.SQLDatabaseReal(_ComunesGrupo, "usrdesktop"), DB.SQLString(toDesktop._Nombre), DB.SQLString(toDesktop._Desktop), DB.SQLString(toDesktop._Deskprop), tnIdDesktop);
            }
            else
            {
                lcQuery = string.Format(@"insert into {0} (id, nombre, desktop, deskprop, guid_id)
                           values ({1}, 
                                   {2}, 
                                   {3},
                                   {4},         
                                   {5})", DB.SQLDatabaseReal(_ComunesGrupo, "usrdesktop"), tnIdDesktop, DB.SQLString(toDesktop._Nombre), DB.SQLString(toDesktop._Desktop), DB.SQLString(toDesktop._Deskprop), DB.SQLString(toDesktop._GuidId));
            }
            bool llRes = DB.SQLExec(lcQuery);

            if (!llRes)
            {
                PresentaMsg("Se ha producido una incidencia al intalar el escritorio " + toDesktop._Nombre + @"  (" + DB.Error_Message + ")", "Instalar Add-on");
            }
            return llRes;
        }
        /// <summary>
        /// Records the desktop by its target id. An existing entry only gains flags, so a desktop
        /// first inserted and later updated ends with both instalar and modificar set.
        /// </summary>
        private void GuardarDesktopInstal(int lnIdDesktop, _Desktops loDesktop, bool llNuevo)
        {
            DataRow drDesktop = _dtDesktopsInstal.AsEnumerable().Where(x => x.Field<int>("id") == lnIdDesktop).FirstOrDefault();
            if (drDesktop == null)
            {
                DataRow dr = _dtDesktopsInstal.NewRow();
                dr["id"] = lnIdDesktop;
                dr["nombre"] = loDesktop._Nombre;
                dr["idorigen"] = loDesktop._Id;
                dr["instalar"] = llNuevo;
                dr["modificar"] = !llNuevo;
                _dtDesktopsInstal.Rows.Add(dr);
            }
            else
            {
                drDesktop["nombre"] = loDesktop._Nombre;
                if (llNuevo)
                {
                    drDesktop["instalar"] = true;
                }
                else
                {
                    drDesktop["modificar"] = true;
                }
            }
        }
        /// <summary>
        /// Saves the tracking table as JSON in the group's SDK-DESKTOPS variable and sets
        /// _MarcarCampoInstall so the MODULOS update marks the install.
        /// </summary>
        private void GuardarDesktopInstalComunes()
        {

            if (_dtDesktopsInstal == null || _dtDesktopsInstal.Rows.Count == 0)
            {
                return;
            }
            string lcGuardar = string.Empty;
            lcGuardar = FUNCTIONS._DataTableToJson(_dtDesktopsInstal);
            EW_GLOBAL._SaveDbVariable(_VarDesktop, lcGuardar, "C", _ComunesGrupo);
            _MarcarCampoInstall = true;
        }
        /// <summary>
        /// Reads usrdesktop rows with id from 1000 up, the add-on's desktop list from the encrypted
        /// variable in the temporary copy, and the group's tracking JSON stored unencrypted.
        /// </summary>
        private void ObtenerDesktops(ref DataTable dtDesktopsComunes, ref List<_Desktops> listaDesktopsAddon)
        {
            dtDesktopsComunes = new();
            DB.SQLExec(@" select id, nombre, desktop, deskprop, guid_id from " + DB.SQLDatabaseReal(_ComunesGrupo, "usrdesktop") + @"
                               where id >= 1000", ref dtDesktopsComunes);
            string lcGuardar = ObtenerDesktopsVariable(AddonBdCopia);
            if (!string.IsNullOrWhiteSpace(lcGuardar))
            {
                listaDesktopsAddon = FUNCTIONS._DeserialiceJSON<List<_Desktops>>(lcGuardar, out _);
            }
            lcGuardar = ObtenerDesktopsVariable(_ComunesGrupo, false);
            if (!string.IsNullOrWhiteSpace(lcGuardar))
            {
                _dtDesktopsInstal = FUNCTIONS._JsonToDataTable(lcGuardar);
            }
            CrearDataTable();
        }
        /// <summary>
        /// Returns the SDK-DESKTOPS value from the given database, or an empty string when the
        /// variable table or row is missing. With tlDesencriptar a value that fails to decrypt also
        /// gives an empty string.
        /// </summary>
        private string ObtenerDesktopsVariable(string tcBd, bool tlDesencriptar = true)
        {
            string lcInstalar = string.Empty;
            string lcCodGrupo = string.Empty;
            string lcGuardar = string.Empty;
            if (DB.SQLExisteTabla("variable", tcBd))
            {
                DataTable dtVariable = new();
                DB.SQLExec(@" select valor from " + DB.SQLDatabaseReal(tcBd, "variable") + @"
                               where variable = " + DB.SQLString(_VarDesktop), ref dtVariable);
                if (dtVariable != null && dtVariable.Rows.Count > 0)
                {
                    lcInstalar = Convert.ToString(dtVariable.Rows[0]["valor"]);
                }
            }
            if (tlDesencriptar)
            {
                if (!string.IsNullOrWhiteSpace(lcInstalar))
                {
                    Desencriptar(lcInstalar, ref lcGuardar);
                }
            }
            else
            {
                lcGuardar = lcInstalar;
            }
            return lcGuardar;
        }
        /// <summary>
        /// Creates the tracking table with its five columns only when none exists or the JSON load
        /// produced no columns; existing rows are kept.
        /// </summary>
        private void CrearDataTable()
        {
            if (_dtDesktopsInstal == null || _dtDesktopsInstal.Columns.Count == 0)
            {
                _dtDesktopsInstal = new DataTable();
                _dtDesktopsInstal.Columns.Add("id", System.Type.GetType("System.Int32"));
                _dtDesktopsInstal.Columns.Add("nombre", System.Type.GetType("System.String"));
                _dtDesktopsInstal.Columns.Add("idorigen", System.Type.GetType("System.Int32"));
                _dtDesktopsInstal.Columns.Add("instalar", System.Type.GetType("System.Boolean"));
                _dtDesktopsInstal.Columns.Add("modificar", System.Type.GetType("System.Boolean"));
            }
        }
        /// <summary>
        /// Errors are recorded through DB.Registrar_Error and give an empty result; the return
        /// value tells whether anything came out.
        /// </summary>
        private bool Desencriptar(string tcValor, ref string tcResult)
        {
            tcResult = string.Empty;
            try
            {
                Criptografia loEncripta = new();
                tcResult = loEncripta.DesencriptaSimetricaAES(tcValor);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                tcResult = string.Empty;
            }
            return !string.IsNullOrEmpty(tcResult);
        }
        /// <summary>
        /// Returns whether AddonAssembly is set after the load; a load exception is shown and
        /// logged.
        /// </summary>
        private bool LibreriaCargar()
        {
            GuardarLog("Cargar librería del add-on: " + RutaLibreriaAddon, false);
            try
            {
                AddonAssembly = FUNCTIONS._LoadAssembly(RutaLibreriaAddon);
            }
            catch (Exception Ex)
            {
                PresentaMsg("Se ha producido una incidencia al cargar la librería del Add-on (" + Ex.Message + ").", "", true, true);
            }
            return AddonAssembly != null;
        }
        /// <summary>
        /// Blocks a new install when the library references product assemblies that are not signed.
        /// A null reference list, or one where every entry is signed, lets it go on.
        /// </summary>
        private bool LibreriaReferencias()
        {
            GuardarLog("Revisar referencias librería del add-on", false);
            List<Tuple<string, bool>> referencias = null;
            try
            {
                referencias = FUNCTIONS._LibreriaReferencias(RutaLibreriaAddon);
            }
            catch (Exception ex)
            {
                GuardarLog("Se ha producido una incidencia al cargar las referencias (" + ex.Message + ")", false);
            }
            if (referencias == null)
            {
                GuardarLog("No existen referencias.", false);
                return true;
            }
            if (referencias.Where(x => !x.Item2).ToList().Count() == 0)
            {
                GuardarLog("Todas las referencias están firmadas.", false);
                return true;
            }
            string tcMensage = string.Empty;            
            // Item2 is false for unsigned references, and each one is listed by its dll file name.
            var lcReferencias = string.Join(", ", referencias.Where(x => !Convert.ToBoolean(x.Item2)).Select(y=> GetNombreAssembly(y.Item1)).ToList());

            tcMensage = "No se puede continuar con la instalación del add-on " + AddonNombreVis +
                   " porqué existen referencias de librerías de " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) +
                   " dentro del add-on que no están firmadas: " + Environment.NewLine + Environment.NewLine + lcReferencias +
                   " " + Environment.NewLine + Environment.NewLine +
                   "Para continuar con la instalación deberá revisar las referencias que se está utilizando desde el add-on porqué todas las referencias hacia " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + " deben estar firmadas.";
            PresentaMsg(tcMensage);
            return false;
        }

        private string GetNombreAssembly(string tcAssembly)
        {
            int nPos = tcAssembly.IndexOf(",");
            if (nPos > 0)
            {
                return tcAssembly.Substring(0, nPos) + ".dll";
            }
            return "";
        }

        /// <summary>
        /// Reads a property from an instance of type &lt;AddonLibreria&gt;.&lt;AddonNombre&gt;,
        /// which differs from the class the hook uses. Any failure, a missing type or a missing
        /// property returns "".
        /// </summary>
        private string LibreriaObtenerDatos(string tcProp)
        {
            if (AddonAssembly != null)
            {
                try
                {
                    Type tt = AddonAssembly.GetType(AddonLibreria + "." + AddonNombre);
                    dynamic Instance = Activator.CreateInstance(tt);
                    if (Instance != null)
                    {
                        PropertyInfo prop = Instance.GetType().GetProperty(tcProp);
                        if (prop != null)
                        {
                            return Convert.ToString(Instance.GetType().GetProperty(tcProp).GetValue(Instance, null));
                        }
                    }
                }
                catch (Exception Ex)
                {
                    string lcMsg = Ex.Message;
                }
            }
            return "";
        }
        /// <summary>
        /// Runs the add-on's optional _Instalar(tcExecute) on type
        /// &lt;AddonLibreria&gt;.&lt;AddonClase&gt;. A type that cannot be found counts as success
        /// and marks the install; a missing method returns true; an exception thrown by the hook
        /// returns false.
        /// </summary>
        private bool LibreriaMetodo(TipoExecute tcExecute)
        {
            bool llRes = true;
            dynamic Instance = null;
            Type tt = null;
            string lcMensage = string.Empty;
            GuardarLog("Ejecutar método _Instalar() del add-on con el parámetro " + (tcExecute == TipoExecute.Before ? "anterior " : "posterior"), false);

            // Clears DB error state so that a later DB.Error_Message comes from this call.
            InicializarExcepcion();
            try
            {
                GuardarLog("Obtener la librería: " + AddonLibreria + "." + AddonClase, false);
                tt = AddonAssembly.GetType(AddonLibreria + "." + AddonClase);
                GuardarLog("Resultado obtener la librería: " + (tt == null ? "error" : "correcto"), false);
                GuardarLog("Crear instancia librería", false);
                Instance = Activator.CreateInstance(tt);
                GuardarLog("Resultado crear instancia librería: " + (Instance == null ? "error" : "correcto"), false);
            }
            catch (Exception ex)
            {
                llRes = false;
                lcMensage = "Mensaje excepción: " + ex.Message;                
                lcMensage = lcMensage + Environment.NewLine + "Error consulta: " + DB.Error_Message;
                GuardarLog(lcMensage, true);
            }
            if (!llRes)
            {
                GuardarInfoExcepcion();
            }
            // Assembly.GetType returns null for an unknown name, and an unloaded assembly throws
            // into the catch above; both leave tt null.
            if (tt == null)
            {
                _MarcarCampoInstall = true;
                return true;
            }
            if (Instance != null)
            {
                GuardarLog("Ejecutar método _Instalar() del add-on", false);
                InicializarExcepcion();
                if (tt.GetMethod("_Instalar") != null)
                {
                    try
                    {
                        // Called through dynamic, so the add-on's _Instalar must accept the
                        // TipoExecute value and return bool; on false its _Error_Message is shown
                        // when present.
                        llRes = Instance._Instalar(tcExecute);
                        if (!llRes)
                        {
                            string lcErrorAddon = string.IsNullOrEmpty(Instance._Error_Message) ?
                                "No es posible realizar la instalación del Add-on" : Instance._Error_Message;
                            PresentaMsg(lcErrorAddon);
                        }
                    }
                    catch (Exception ex)
                    {
                        string lcTipoInst = tcExecute == TipoExecute.Before ? " antes " : "después";
                        PresentaMsg("Se ha producido una incidencia " + lcTipoInst + " de la instalación del Add-on." + Environment.NewLine +
                            Environment.NewLine + ex.Message);
                        llRes = tcExecute != TipoExecute.Before;
                        if (!string.IsNullOrWhiteSpace(DB.Error_Message))
                        {
                            GuardarLog("Error consulta: " + DB.Error_Message, false);
                        }
                        return false;
                    }                    
                }
            }
            GuardarLog("Ejecutada la librería del add-on, resultado " + (llRes ? "correcto" : "error"), false);
            return llRes;
        }
        private void InicializarExcepcion()
        {
            DB.Error_Message = "";
            DB.Error_Message_Exception = null;
        }
        /// <summary>
        /// Logs message, source and stack of the last database exception, if any, as an info line.
        /// </summary>
        private void GuardarInfoExcepcion()
        {
            string lcMensajeSql = string.Empty;

            try
            {
                lcMensajeSql = string.Empty;
                if (DB.Error_Message_Exception != null)
                {
                    lcMensajeSql = "Mensaje: " + DB.Error_Message_Exception.MensajeCompleto();
                    lcMensajeSql = lcMensajeSql + Environment.NewLine + "Código: " + DB.Error_Message_Exception.Source;
                    lcMensajeSql = lcMensajeSql + Environment.NewLine + "Pila: " + DB.Error_Message_Exception.StackTrace;
                }
            }
            catch (Exception ex)
            {
                string o = ex.Message;
            }
            if (!string.IsNullOrWhiteSpace(lcMensajeSql))
            {
                GuardarLog(lcMensajeSql);
            }
        }
        /// <summary>
        /// Empties each table listed in Tablas when it is new to this database; with no schema
        /// snapshot every listed table is emptied. Delete errors are only logged.
        /// </summary>
        private void VaciarTablasUsuario()
        {
            GuardarLog("Revisar tablas usuario", false);
            bool llSi;
            foreach (string tabla in AddonTablas.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
            {
                llSi = true;
                if (loDbSchema != null)
                {
                    llSi = !loDbSchema._ExisteTabla(tabla);
                }
                if (llSi)
                {
                    GuardarLog("Revisar tabla: " + tabla, false);
                    if (!DB.SQLExec("Delete from " + DB.SQLDatabaseReal(AddonBaseDatos, tabla)))
                    {
                        GuardarLog("Se ha producido una incidencia al revisar tabla (" + DB.Error_Message + ")");
                    }
                }
            }
        }
        /// <summary>
        /// Finds a name for the temporary database: the first five characters of the add-on name,
        /// padded with zeros, then a digit from 0 to 10 and the suffix from oAddons. "FACT" tries
        /// "FACT00"+suffix, then "FACT01"+suffix, and so on, and fails if all eleven names exist.
        /// </summary>
        private bool ObtenerBaseDatos()
        {
            string lcTexto = "";
            if (!oAddons.AddonObtenerSufijo(ref lcTexto))
            {
                MsgError = "No se ha podido obtener la definición de la base de datos.";
                return false;
            }
            string lcTest = "";
            string lcBaseDatos = AddonNombre.Trim() + "00000";
            AddonBdCopia = "";
            for (int i = 0; i <= 10; i++)
            {
                lcTest = (lcBaseDatos.Substring(0, 5) + i.ToString() + lcTexto).ToUpper();
                if (!DB._SQLExisteBBDD(lcTest))
                {
                    AddonBdCopia = lcTest;
                    break;
                }
            }
            if (string.IsNullOrEmpty(AddonBdCopia))
            {
                MsgError = "No se ha podido obtener nombre para la base de datos.";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns the first two characters as a number; "9.00.1399" gives "9.", which fails to
        /// convert and returns 0, and so does an input shorter than two characters.
        /// </summary>
        private int ObtenerVersionMotor(string tcMotor)
        {
            if (string.IsNullOrEmpty(tcMotor))
            {
                return 0;
            }
            int lcRes = 0;
            try
            {
                lcRes = Convert.ToInt16(tcMotor.Substring(0, 2));
            }
            catch (Exception ex)
            {
                lcRes = 0;
                DB.Registrar_Error(ex);
            }
            return lcRes;
        }
        /// <summary>
        /// Reinstalls every add-on found in _dicAddonsPartners through _InstalarAddonFtp, using the
        /// installed row with the same bd, and raises a notification for each one that fails.
        /// </summary>
        private bool ActualizarAddonsPartners()
        {
            if (_dicAddonsPartners == null || _dicAddonsPartners.Count == 0)
            {
                return true;
            }
            string lcNombre = string.Empty;
            _TipoInstalAddonPartners = _eTipoInstallAddon.Partner;
            foreach (var addon in _dicAddonsPartners)
            {
                _tcMsgError = "";
                string lcBd = addon.Key;
                // Rows are matched with a DataTable filter expression on bd; a bd with no
                // installed row is skipped.
                DataRow drAddonInstal = oAddons._dtAddonsInstal.Select("bd = '" + lcBd + "'").FirstOrDefault();
                if (drAddonInstal != null)
                {
                    lcNombre = Convert.ToString(drAddonInstal["nombre"]).Trim();
                    GuardarLog("Actualizar el add-on " + lcNombre + ".", false);
                    _InstalarAddonFtp(drAddonInstal);
                    CrearNotificacion(lcNombre);
                }
            }
            _TipoInstalAddonPartners = _eTipoInstallAddon.Base;
            return true;
        }
        /// <summary>
        /// Left-joins installed add-ons with available ones on bd, keeps only types 3 and 6, and
        /// adds to _dicAddonsPartners every add-on whose remote checksum differs from the stored
        /// one, ignoring case. No catalog row marks the add-on as _addonpers.
        /// </summary>
        private void ObtenerInfoAddonsPartners()
        {
            _dicAddonsPartners = new();
            if (oAddons == null || oAddons._dtAddonsInstal == null)
            {
                return;
            }
            var result = from a in oAddons._dtAddonsInstal.AsEnumerable()
                         join b in oAddons._dtAddons.AsEnumerable()
                         on a.Field<string>("bd").ToUpper().Trim() equals b.Field<string>("bd").ToUpper().Trim()
                         into tempJoin
                         from leftJoin in tempJoin.DefaultIfEmpty()
                         select new
                         {
                             bd = a.Field<string>("bd").Trim(),
                             nombre = a.Field<string>("nombre").Trim(),
                             tipo = a.Field<int>("tipo"),
                             checksum = a.Field<string>("checksumupdate"),
                             _addonpers = leftJoin is null ? true : false,
                             ftp = leftJoin is null ? null : leftJoin.Field<AddonConfigDTO>("_configDTO"),
                             fichero = leftJoin is null ? null : leftJoin.Field<string>("fichero").Trim()
                         };
            //Addons base y partners
            var lstAddons = result.Where(x => x.tipo == 3 || x.tipo == 6).ToList();
            if (lstAddons == null || lstAddons.Count == 0)
            {
                return;
            }
            string lcChecksum = string.Empty;
            foreach (var addon in lstAddons)
            {
                GuardarLog("Comprobar actualización del add-on: " + addon.nombre, false);
                if (ObtenerChecksumAddon(addon.bd, addon.ftp, addon._addonpers, addon.fichero, ref lcChecksum))
                {
                    if (string.Compare(lcChecksum, addon.checksum.Trim(), true) != 0)
                    {
                        GuardarLog("Checksum diferente, se actualizará el add-on: " + addon.nombre, false);
                        // ObtenerChecksumAddon has just filled _oDatosFtp for this add-on; the
                        // struct copy stored below keeps these values after later add-ons
                        // overwrite the field.
                        _oDatosFtp._checksumUpdate = lcChecksum;
                        
                        // Replaces the checksum file name with the catalog file name, or empty,
                        // which ObtenerDatosFtpPartner turns into "<bd>.addon".
                        _oDatosFtp._file = !string.IsNullOrWhiteSpace(addon.fichero) ? addon.fichero : "";
                        if (!_dicAddonsPartners.ContainsKey(addon.bd))
                        {
                            _dicAddonsPartners.Add(addon.bd, _oDatosFtp);
                        }
                    }
                    else
                    {
                        GuardarLog("El checksum no ha cambiado, no se actualizará el add-on: " + addon.nombre, false);
                    }
                }
                else
                {
                    GuardarLog("No se ha detectado actualización del add-on: " + addon.nombre, false);
                }
            }
            lstAddons.Clear();
            lstAddons = null;
        }
        /// <summary>
        /// Finds download data in order: the loaded add-on's own _GetNewVersion, else the CONFIG
        /// table settings for add-ons with no catalog row, else the catalog configuration. It then
        /// downloads "&lt;name&gt;.txt" and returns its first 64 characters as the checksum.
        /// </summary>
        private bool ObtenerChecksumAddon(string tcAddon, AddonConfigDTO toAddonFtp, bool tlAddonPers, string tcFicheroFtp, ref string tcChecksum)
        {
            tcChecksum = string.Empty;
            IModulo addon = null;
            // Looks up the loaded add-on module by its database name; an add-on that is not loaded
            // falls through to the configuration sources.
            addon = CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon(tcAddon.Trim()) as IModulo;
            if (addon == null)
            {
                GuardarLog("El add-on: " + tcAddon + " no está cargado.", false);
            }
            if (!ObtenerAccesFTP(tcAddon, addon))
            {
                if (tlAddonPers)
                {
                    if (!ObtenerConfigFTP(tcAddon, addon))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!ObtenerAccesAddonFtp(tcAddon, toAddonFtp))
                    {
                        return false;
                    }
                }
            }
            // A catalog file name such as "MOD.addon" gives checksum file "MOD.txt" in place of
            // "<bd>.txt".
            if (!string.IsNullOrWhiteSpace(tcFicheroFtp))
            {
                string lcFichero = Path.GetFileNameWithoutExtension(tcFicheroFtp);
                if (!string.IsNullOrWhiteSpace(lcFichero))
                {
                    _oDatosFtp._file = lcFichero + ".txt";
                }
            }
            GuardarLog("Fichero FTP: " + _oDatosFtp._file, false);
            if (!DescargarAddon())
            {
                GuardarLog("No se ha encontrado el checksum para actualizar el add-on: " + tcAddon, false);
                return false;
            }
            if (File.Exists(RutaFicheroAddon))
            {
                tcChecksum = ReadFile(RutaFicheroAddon).Trim();
                // Anything past 64 characters, such as trailing text, is dropped before
                // comparison.
                tcChecksum = tcChecksum.Length > 64 ? tcChecksum.Substring(0, 64) : tcChecksum;
                GuardarLog("Checksum: " + tcChecksum, false);
            }
            else
            {
                GuardarLog("No existe el fichero con la información del checksum para actualizar el add-on: " + tcAddon, false);
            }
            return !string.IsNullOrWhiteSpace(tcChecksum);
        }
        /// <summary>
        /// Asks the loaded add-on for its own update location; an exception is logged and treated
        /// like no configuration.
        /// </summary>
        private bool ObtenerAccesFTP(string tcAddon, IModulo toModulo)
        {
            string lcError = string.Empty;
            if (toModulo == null)
            {
                return false;
            }
            IAccesAddonUrl loAccesFtp = null;
            try
            {
                loAccesFtp = toModulo._GetNewVersion();
            }
            catch (Exception ex)
            {
                lcError = ex.Message;
            }
            if (!string.IsNullOrWhiteSpace(lcError))
            {
                GuardarLog("Se ha producido error al consultar nueva versión del add-on: " + tcAddon + " (" + lcError + ")", false);
            }
            if (loAccesFtp == null)
            {
                GuardarLog("No se ha encontrado la configuración FTP del add-on: " + tcAddon, false);
                return false;
            }
            if (!ObtenerInfoFTP(tcAddon, loAccesFtp))
            {
                return false;
            }
            GuardarLog("Se han obtenido los datos FTP en el addon.");
            return true;
        }
        /// <summary>
        /// Fills _oDatosFtp from the catalog configuration, using pre-production or production
        /// values as ServidorPre decides, with checksum file "&lt;addon&gt;.txt".
        /// </summary>
        private bool ObtenerAccesAddonFtp(string tcAddon, AddonConfigDTO toAddonFtp)
        {
            if (toAddonFtp == null)
            {
                GuardarLog("No se ha encontrado la configuración base FTP del add-on: " + tcAddon, false);
                return false;
            }
            _oDatosFtp = new DatosFTP() { };
            if (ServidorPre())
            {
                _oDatosFtp._server = toAddonFtp._UrlPRE;
                _oDatosFtp._folderFtp = toAddonFtp._CarpetaPRE;
                _oDatosFtp._user = toAddonFtp._UserPRE;
                _oDatosFtp._password = toAddonFtp._PasswordPRE;
                _oDatosFtp._secure = toAddonFtp._SecurePre;
                _oDatosFtp._puerto = toAddonFtp._PuertoPre;
                GuardarLog("Servidor FTP pre-producción: " + _oDatosFtp._server, false);
            }
            else
            {
                _oDatosFtp._server = toAddonFtp._UrlPRO;
                _oDatosFtp._folderFtp = toAddonFtp._Carpeta;
                _oDatosFtp._user = toAddonFtp._User;
                _oDatosFtp._password = toAddonFtp._Password;
                _oDatosFtp._secure = toAddonFtp._SecurePro;
                _oDatosFtp._puerto = toAddonFtp._PuertoPro;
                GuardarLog("Servidor FTP: " + _oDatosFtp._server, false);
            }
            _oDatosFtp._file = tcAddon.Trim() + ".txt";
            GuardarLog("Carpeta FTP: " + _oDatosFtp._folderFtp, false);
            return true;
        }
        /// <summary>
        /// For add-ons with no catalog row, a loaded module must have a signed library before the
        /// shared CONFIG settings are used; when no module is loaded the signature check is
        /// skipped.
        /// </summary>
        private bool ObtenerConfigFTP(string tcAddon, IModulo toModulo)
        {
            if (toModulo != null && !LibreriaFirmada(ObtenerRutaLibreria(toModulo._Libreria.Trim() + ".dll")))
            {
                GuardarLog("La firma digital de la librería del add-on no es correcta.", false);
                return false;
            }
            if (!ObtenerConfigFTPWeb())
            {
                GuardarLog("No se han podido obtener los datos FTP de la tabla CONFIG.", false);
                return false;
            }

            if (!ObtenerConfigFTPDatos(tcAddon))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// True only when the dll carries an Authenticode certificate whose subject contains the
        /// literal below, upper-cased, and whose chain builds; any exception, including an unsigned
        /// file, returns false.
        /// </summary>
        private bool LibreriaFirmada(string tcFileDll)
        {
            GuardarLog("Comprobar la firma digital de la librería " + tcFileDll, false);
            bool llRes = false;
            try
            {
                X509Certificate cert = X509Certificate.CreateFromSignedFile(tcFileDll);
                X509Chain loChain = new X509Chain();
                // A certificate that expired after signing still vouches for the library it signed.
                loChain.ChainPolicy.VerificationFlags = X509VerificationFlags.IgnoreNotTimeValid;
                if (cert.Subject.ToUpper().Contains("SAGE") && loChain.Build(new X509Certificate2(cert)))
                {
                    llRes = true;
                }
            }
            catch (Exception ex)
            {
                _ = ex.Message;
            }

            return llRes;
        }
        /// <summary>
        /// Only URL, folder, user and password come from the add-on, so port 0 and non-secure send
        /// the download through WebClient.
        /// </summary>
        private bool ObtenerInfoFTP(string tcAddon, IAccesAddonUrl loAccesFtp)
        {
            _oDatosFtp = new DatosFTP() { };
            GuardarLog("Se han encontrado datos FTP del add-on: " + tcAddon, false);
            GuardarLog("Url: " + loAccesFtp._Url, false);
            GuardarLog("Carpeta: " + loAccesFtp._Carpeta, false);

            if (string.IsNullOrWhiteSpace(loAccesFtp._Url) || string.IsNullOrWhiteSpace(loAccesFtp._Carpeta))
            {
                GuardarLog("Datos insuficientes del FTP", false);
                return false;
            }
            _oDatosFtp._server = loAccesFtp._Url;
            _oDatosFtp._folderFtp = loAccesFtp._Carpeta;
            _oDatosFtp._user = loAccesFtp._User;
            _oDatosFtp._password = loAccesFtp._Password;
            _oDatosFtp._file = tcAddon.Trim() + ".txt";
            return true;
        }
        /// <summary>
        /// Relies on _oFTPConfig having been loaded by ObtenerConfigFTPWeb just before.
        /// </summary>
        private bool ObtenerConfigFTPDatos(string tcAddon)
        {
            _oDatosFtp = new DatosFTP() { };
            if (ServidorPre())
            {
                _oDatosFtp._server = _oFTPConfig._UrlPRE;
                _oDatosFtp._folderFtp = _oFTPConfig._CarpetaPRE;
                _oDatosFtp._user = _oFTPConfig._UserPRE;
                _oDatosFtp._password = _oFTPConfig._PasswordPRE;
                _oDatosFtp._puerto = _oFTPConfig._PuertoPre;
                _oDatosFtp._secure = _oFTPConfig._SecurePre;
                GuardarLog("Servidor FTP pre-producción: " + _oDatosFtp._server, false);
            }
            else
            {
                _oDatosFtp._server = _oFTPConfig._UrlPRO;
                _oDatosFtp._folderFtp = _oFTPConfig._Carpeta;
                _oDatosFtp._user = _oFTPConfig._User;
                _oDatosFtp._password = _oFTPConfig._Password;
                _oDatosFtp._puerto = _oFTPConfig._PuertoPro;
                _oDatosFtp._secure = _oFTPConfig._SecurePro;
                GuardarLog("Servidor FTP: " + _oDatosFtp._server, false);
            }
            _oDatosFtp._file = tcAddon.Trim() + ".txt";
            GuardarLog("Carpeta FTP: " + _oDatosFtp._folderFtp, false);
            GuardarLog("Fichero FTP: " + _oDatosFtp._file, false);
            return true;
        }
        private bool ObtenerDatosFtp(DataRow tdrRow)
        {
            if (_TipoInstalAddonPartners == _eTipoInstallAddon.Base)
            {
                ObtenerDatosFtpBase(tdrRow);
            }
            else
            {
                ObtenerDatosFtpPartner(tdrRow);
            }
            return true;
        }
        /// <summary>
        /// Takes download settings from the row's _configDTO and the package file name from its
        /// fichero column.
        /// </summary>
        private bool ObtenerDatosFtpBase(DataRow tdrRow)
        {
            AddonConfigDTO loAddonFtp = new();
            loAddonFtp = (AddonConfigDTO)tdrRow["_configDTO"];
            if (ServidorPre())
            {
                _oDatosFtp._server = loAddonFtp._UrlPRE;
                _oDatosFtp._folderFtp = loAddonFtp._CarpetaPRE;
                _oDatosFtp._user = loAddonFtp._UserPRE;
                _oDatosFtp._password = loAddonFtp._PasswordPRE;
                // A new random value each install, stored later as checkupdat in MODULOS.
                _oDatosFtp._checksumUpdate = GenerateRandomString();
                _oDatosFtp._secure = loAddonFtp._SecurePre;
                _oDatosFtp._puerto = loAddonFtp._PuertoPre;
                GuardarLog("Servidor FTP pre-producción: " + _oDatosFtp._server, false);
            }
            else
            {
                _oDatosFtp._server = loAddonFtp._UrlPRO;
                _oDatosFtp._folderFtp = loAddonFtp._Carpeta;
                _oDatosFtp._user = loAddonFtp._User;
                _oDatosFtp._password = loAddonFtp._Password;
                _oDatosFtp._secure = loAddonFtp._SecurePro;
                _oDatosFtp._puerto = loAddonFtp._PuertoPro;
                _oDatosFtp._checksumUpdate = GenerateRandomString();
                GuardarLog("Servidor FTP: " + _oDatosFtp._server, false);
            }
            _oDatosFtp._file = Convert.ToString(tdrRow["fichero"]).Trim();
            GuardarLog("Carpeta FTP: " + _oDatosFtp._folderFtp, false);
            GuardarLog("Fichero FTP: " + _oDatosFtp._file, false);
            return true;
        }
        private string GenerateRandomString()
        {
            // A GUID's 16 bytes give 24 Base64 characters ending in "=="; removing "=" and "+"
            // leaves at most 22 characters, and "/" may remain.
            return Convert.ToBase64String(Guid.NewGuid().ToByteArray()).Replace("=", "").Replace("+", "");
        }
        /// <summary>
        /// Uses the data saved for this bd during the checksum check. The package name is the
        /// stored file if it contains ".addon", otherwise "&lt;bd&gt;.addon"; with no entry
        /// _oDatosFtp is left unchanged.
        /// </summary>
        private bool ObtenerDatosFtpPartner(DataRow tdrRow)
        {
            string lcBd = Convert.ToString(tdrRow["bd"]).Trim();
            DatosFTP loFTP = new DatosFTP() { };
            if (_dicAddonsPartners.TryGetValue(lcBd, out loFTP))
            {
                _oDatosFtp = loFTP;
                if (!string.IsNullOrWhiteSpace(loFTP._file) && loFTP._file.ToLower().Contains(".addon"))
                {
                    _oDatosFtp._file = loFTP._file;
                }
                else
                {
                    _oDatosFtp._file = lcBd + ".addon";
                }
                
            }
            return true;
        }
        /// <summary>
        /// Inserts ".s50" before the extension unless present: "MOD.addon" becomes "MOD.s50.addon"
        /// and "MOD.txt" becomes "MOD.s50.txt", while "MOD.s50.addon" stays. Any folder part of
        /// _file is dropped.
        /// </summary>
        private void FormatFile()
        {
            string lcName = Path.GetFileNameWithoutExtension(_oDatosFtp._file);
            if (!lcName.ToLower().EndsWith(".s50"))
            {
                _oDatosFtp._file = lcName + ".s50" + Path.GetExtension(_oDatosFtp._file);
            }
        }
        /// <summary>
        /// In Partner mode it first tries, silently, the file prefixed with the first four
        /// characters of the build ("1234.5" gives "1234.MOD.s50.addon"), then restores the name.
        /// If that fails, or in Base mode, it downloads the plain name and reports errors.
        /// </summary>
        private bool DescargarAddon()
        {
            bool llRes = false;
            FormatFile();
            if (_TipoInstalAddonPartners == _eTipoInstallAddon.Partner)
            {
                string lcVersion = _cVersionBuildExe.Length > 4 ? _cVersionBuildExe.Substring(0, 4) : _cVersionBuildExe;
                string lcFile = _oDatosFtp._file;
                _oDatosFtp._file = lcVersion + "." + lcFile;
                llRes = DescargarAddonFichero(false);
                _oDatosFtp._file = lcFile;
            }
            if (!llRes)
            {
                llRes = DescargarAddonFichero();
            }
            return llRes;
        }
        /// <summary>
        /// Downloads _oDatosFtp._file into the temporary add-ons folder and sets RutaFicheroAddon
        /// to the local file, or leaves it empty on failure.
        /// </summary>
        private bool DescargarAddonFichero(bool tlPresentarError = true)
        {
            RutaFicheroAddon = "";
            _oDatosFtp._carpetalocal = oAddons._CarpetaTemporal("Sage50Addons");
            if (_oDatosFtp._puerto == 21 || _oDatosFtp._puerto == 0)
            {
                if (!_oDatosFtp._secure)
                {
                    return DescargarAddonFicheroFTP(tlPresentarError);
                }
            }

            SetupDownload loSetupDownOn = new SetupDownload();
            SetupDownload.DatosFTP loDatosFTP = new SetupDownload.DatosFTP();
            loDatosFTP._Server = _oDatosFtp._server;
            loDatosFTP._User = _oDatosFtp._user;
            loDatosFTP._Password = _oDatosFtp._password;
            loDatosFTP._Carpeta = _oDatosFtp._folderFtp;
            loDatosFTP._Archivo = _oDatosFtp._file;
            loDatosFTP._CarpetaLocal = _oDatosFtp._carpetalocal;
            loDatosFTP._Secure = _oDatosFtp._secure;
            loDatosFTP._Puerto = _oDatosFtp._puerto;
            if (!loSetupDownOn._DescargarArchivoFTP(loDatosFTP))
            {
                if (tlPresentarError)
                {
                    PresentaMsg("Incidencia en la descarga del add-on (" + loSetupDownOn._MsgError + ").", "Instalar Add-on");
                }
                return false;
            }
            RutaFicheroAddon = loSetupDownOn._FileLocal;
            GuardarLog("Fichero del add-on descargado: " + RutaFicheroAddon, false);
            return true;
        }
        private bool DescargarAddonFicheroFTP(bool tlPresentarError = true)
        {
            RutaFicheroAddon = "";
            string tcServidorFTP = (_oDatosFtp._server.ToLower().StartsWith("http") || _oDatosFtp._server.ToLower().StartsWith("ftp") ? _oDatosFtp._server : String.Format("ftp://{0}", _oDatosFtp._server));
            string lcFichero = Path.Combine(_oDatosFtp._carpetalocal, _oDatosFtp._file);
            // Deletes an older local copy first so that a failed download cannot leave a stale
            // file behind.
            oAddons.EliminarFichero(lcFichero);
            string url = null;
            GuardarLog("Descarga add-on, fichero: " + _oDatosFtp._file, false);

            try
            {
                WebClient lcClient;
                lcClient = new WebClient();
                url = CreateUrl(tcServidorFTP, _oDatosFtp._folderFtp, _oDatosFtp._file);
                GuardarLog("Descarga add-on, url: " + url, false);
                // Credentials are set only when a user or password is present; otherwise the
                // request goes out without them.
                if (!string.IsNullOrWhiteSpace(_oDatosFtp._user) || !string.IsNullOrWhiteSpace(_oDatosFtp._password))
                {
                    lcClient.Credentials = new NetworkCredential(_oDatosFtp._user, _oDatosFtp._password);
                }
                lcClient.DownloadFile(url, lcFichero);
                lcClient.Dispose();
            }
            catch (Exception ex)
            {
                if (tlPresentarError)
                {
                    PresentaMsg("Incidencia en la descarga del add-on (" + ex.Message + ").", "Instalar Add-on");
                }
                RutaFicheroAddon = "";
                return false;
            }
            RutaFicheroAddon = lcFichero;
            GuardarLog("Fichero del add-on descargado: " + RutaFicheroAddon, false);
            return true;
        }
        private string CreateUrl(string tcUrl, string tcFolder, string tcFile)
        {
            if (string.IsNullOrWhiteSpace(tcUrl) || string.IsNullOrWhiteSpace(tcFile))
            {
                return string.Empty;
            }
            string url = tcUrl;
            if (!string.IsNullOrWhiteSpace(tcFolder))
            {
                url = CreateUrlUnion(tcUrl, tcFolder);
            }
            url = CreateUrlUnion(url, tcFile);
            return url;
        }
        private string CreateUrlUnion(string tcPart1, string tcPart2)
        {
            string tcSlash = "/";
            // No slash is added when the first part already ends with one or the second starts
            // with one; a slash on both sides is kept as is.
            if (tcPart1.Trim().EndsWith("/") || tcPart1.Trim().EndsWith("//")
                || tcPart2.Trim().StartsWith("/") || tcPart2.Trim().StartsWith("//"))
            {
                tcSlash = string.Empty;
            }
            return tcPart1 + tcSlash + tcPart2;
        }
        /// <summary>
        /// Shows a message box only when _PresentarMsg is set. It logs when boxes are suppressed or
        /// tlGuardarLog asks for it, using the non-short-circuit | so both conditions are
        /// evaluated.
        /// </summary>
        private void PresentaMsg(string tcMsg, string tcCaption = "Instalar Add-on", bool tlGuardarLog = false, bool tlError = true)
        {
            if (_PresentarMsg)
            {
                FUNCTIONS._MessageBox(tcMsg, tcCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            if (!_PresentarMsg | tlGuardarLog)
            {
                GuardarLog(tcMsg, tlError);
            }
        }
        /// <summary>
        /// Appends one timestamped line in ISO-8859-1 to the run's log, creating the log path on
        /// first use. In update mode lines get an ERROR or INFO prefix, and error lines are also
        /// added to _tcMsgError.
        /// </summary>
        private void GuardarLog(string tcMsg, bool tlError = false)
        {
            if (string.IsNullOrWhiteSpace(_FileLog))
            {
                _FileLog = ObtenerFicheroLog();
            }
            if (_Actualizar)
            {
                tcMsg = (tlError ? "ERROR " : "INFO  ") + lcNameProd + "  - " + tcMsg;
            }
            StreamWriter w = null;
            using (w = new StreamWriter(File.Open(_FileLog, FileMode.Append), System.Text.Encoding.GetEncoding("iso-8859-1")))
            {
                w.WriteLine("{0} {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), tcMsg);
            }
            if (tlError)
            {
                _tcMsgError += tcMsg;
            }
        }
        /// <summary>
        /// Builds a new log path under the server folder, or the temp folder if that is missing:
        /// LOGS\&lt;add-ons folder&gt;\log_addons_&lt;yyyyMMdd&gt;_&lt;time&gt;.txt. The time part
        /// is the culture's long time with colons removed, and missing folders are created.
        /// </summary>
        private string ObtenerFicheroLog()
        {
            string tcFichero = DB._GetVariable("wc_iniservidor").ToString();
            if (string.IsNullOrEmpty(tcFichero) || !Directory.Exists(tcFichero))
            {
                tcFichero = Path.GetTempPath();
            }
            if (!tcFichero.EndsWith("\\"))
            {
                tcFichero += "\\";
            }
            tcFichero += "\\LOGS";
            if (!Directory.Exists(tcFichero))
            {
                Directory.CreateDirectory(tcFichero);
            }
            tcFichero += "\\Sage50Addons";
            if (!Directory.Exists(tcFichero))
            {
                Directory.CreateDirectory(tcFichero);
            }
            string tcAño = DateTime.Now.Date.ToString("yyyyMMdd");
            string tcHora = DateTime.Now.ToLongTimeString().Replace(":", "");
            tcFichero = tcFichero + "\\log_addons_" + tcAño + "_" + tcHora + ".txt";

            return tcFichero;
        }
        /// <summary>
        /// Removes RutaTemp, moves the files next to the add-on dll up to RutaTempBase, ignoring
        /// any move that fails, then removes RutaTemp again. It deletes the package only when
        /// asked.
        /// </summary>
        private void EliminarTemporales(bool tlEliminarFicheroAddon = true)
        {
            if (!string.IsNullOrEmpty(RutaTemp))
            {
                oAddons.EliminarCarpeta(RutaTemp);
            }
            if (!string.IsNullOrWhiteSpace(RutaLibreriaAddon) && File.Exists(RutaLibreriaAddon) && !string.IsNullOrEmpty(RutaTempBase) && Directory.Exists(RutaTempBase))
            {
                string fileName;
                string DirectoryPath = Path.GetDirectoryName(RutaLibreriaAddon);
                string[] filePaths = Directory.GetFiles(DirectoryPath);
                foreach (var fileloc in filePaths)
                {
                    try
                    {
                        fileName = Path.GetFileName(fileloc);
                        File.Move(Path.Combine(DirectoryPath, fileName), Path.Combine(RutaTempBase, fileName));
                    }
                    catch { };
                }
            }
            if (tlEliminarFicheroAddon)
            {
                oAddons.EliminarFichero(RutaFicheroAddon);
            }
            if (!string.IsNullOrEmpty(RutaTemp))
            {
                oAddons.EliminarCarpeta(RutaTemp);
            }
            GuardarLog("Finalizado la eliminación de ficheros temporales", false);
        }
        /// <summary>
        /// Returns "" for a missing or unreadable file, so callers cannot tell it from an empty
        /// file.
        /// </summary>
        private string ReadFile(string tcFile)
        {
            string lcText = "";
            try
            {
                lcText = File.ReadAllText(tcFile, System.Text.Encoding.Default);
            }
            catch (Exception)
            {
                return "";
            }
            return lcText;
        }
        /// <summary>
        /// Creates the target folder and copies, clearing read-only on the target before and after.
        /// With tlForzar false an existing target is kept; errors are logged and return false.
        /// </summary>
        private bool CopiarFichero(string tcFileOrigen, string tcFileDestino, bool tlForzar = true)
        {
            bool llError = false;
            try
            {
                FileInfo fileDestino = new FileInfo(tcFileDestino);
                if (!fileDestino.Directory.Exists)
                {
                    Directory.CreateDirectory(fileDestino.Directory.FullName);
                }
                if (!File.Exists(tcFileDestino) | tlForzar)
                {
                    QuitarSoloLectura(tcFileDestino);
                    File.Copy(tcFileOrigen, tcFileDestino, tlForzar);
                    QuitarSoloLectura(tcFileDestino);
                    GuardarLog("Se ha copiado correctamente el fichero '" + tcFileOrigen + "' en '" + tcFileDestino + "'.", false);
                }
            }
            catch (Exception ex)
            {
                GuardarLog("Error al copiar fichero '" + tcFileOrigen + "' en '" + tcFileDestino + "', mensaje: " + ex.Message, true);
                llError = true;
            }
            return !llError;
        }
        /// <summary>
        /// A missing source folder is logged and counts as success; the copy includes subfolders.
        /// </summary>
        private bool CopiarCarpeta(string tcFolderOrigen, string tcFolderDestino, bool tlForzar = true)
        {
            bool llError = false;
            DirectoryInfo directoryInfo = new DirectoryInfo(tcFolderOrigen);
            if (!directoryInfo.Exists)
            {
                GuardarLog("La carpeta '" + tcFolderOrigen + "' no existe.", false);
                return true;
            }
            try
            {
                FUNCTIONS.DirectoryCopy(tcFolderOrigen, tcFolderDestino, true);
                GuardarLog("Se ha copiado correctamente la carpeta '" + tcFolderOrigen + "' en '" + tcFolderDestino + "'.", false);
            }
            catch (Exception ex)
            {
                GuardarLog("Error al copiar la carpeta '" + tcFolderOrigen + "' en '" + tcFolderDestino + "', mensaje: " + ex.Message, true);
                llError = true;
            }
            return !llError;
        }
        /// <summary>
        /// Returns false only when creating the folder throws; an existing folder is just logged.
        /// </summary>
        private bool CrearCarpeta(string tcFolder)
        {
            bool llError = false;
            try
            {
                if (!Directory.Exists(tcFolder))
                {
                    Directory.CreateDirectory(tcFolder);
                    GuardarLog("Se ha creado la carpeta " + tcFolder + ".", false);
                }
                else
                {
                    GuardarLog("La carpeta " + tcFolder + " ya existe.", false);
                }
            }
            catch (Exception ex)
            {
                GuardarLog("Error al crear la carpeta " + tcFolder + ", mensaje: " + ex.Message + ".", false);
                llError = true;
            }
            return !llError;
        }
        /// <summary>
        /// Clears only the read-only flag, keeping other attributes; a missing file or an error
        /// leaves it unchanged, and an error is logged.
        /// </summary>
        private void QuitarSoloLectura(string tcFile)
        {
            if (string.IsNullOrWhiteSpace(tcFile))
            {
                return;
            }
            try
            {
                if (File.Exists(tcFile))
                {
                    FileAttributes attributes = File.GetAttributes(tcFile);
                    if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        File.SetAttributes(tcFile, attributes & ~FileAttributes.ReadOnly);
                    }
                }
            }
            catch (Exception ex)
            {
                GuardarLog("Se ha producido una incidencia al quitar solo lectura del fichero " + tcFile + Environment.NewLine + ex.Message, false);
            }
        }
        /// <summary>
        /// Adds a permanent, unread error notification for a failed update; successful installs add
        /// nothing. With no recorded errors a default text is used.
        /// </summary>
        private void CrearNotificacion(string tcNombre)
        {
            if (Instalado)
            {
                return;
            }
            _tcMsgError = string.IsNullOrWhiteSpace(_tcMsgError) ? "Se ha producido un error en la actualización del add-on." : _tcMsgError;
            Notificacion oNot = new Notificacion
            {
                _Categoria = "Actualización " + tcNombre,
                _Nombre = "Se ha producido un error en la actualización.",
                _Descrip = _tcMsgError,
                _Icono = "error",
                _Datos = "",
                _Permanente = true,
                _Visto = false,
                _Usuario = "",
                _Imagen = ""
            };
            Notifica._This._Add(oNot);
        }
        /// <summary>
        /// Loads and caches the download settings from the CONFIG table as JSON; after one
        /// successful load later calls return at once. A read or parse failure returns false.
        /// </summary>
        private bool ObtenerConfigFTPWeb()
        {
            if (_oFTPConfig != null)
            {
                return true;
            }
            _oFTPConfig = null;
            GuardarLog("Obtener los datos FTP de la tabla CONFIG.", false);
            string lcJsonConfig = FUNCTIONS._GetConfigFTP("6");
            if (string.IsNullOrWhiteSpace(lcJsonConfig))
            {
                return false;
            }
            try
            {
                _oFTPConfig = new JavaScriptSerializer().Deserialize<AddonConfigDTO>(lcJsonConfig);
            }
            catch (Exception ex)
            {
                GuardarLog("No se han podido obtener los datos FTP de la tabla CONFIG (" + ex.Message + ")", false);
                _oFTPConfig = null;
            }
            return _oFTPConfig != null;
        }
        /// <summary>
        /// Reads ACTUA_ADDONS once when the instance is built; later changes to the variable are
        /// not seen by this instance.
        /// </summary>
        private void CargarVariable()
        {
            _ActuaAddons = "";
            object oItem = "";
            EW_GLOBAL._GetDbVariable(_VarActuaAddons, ref oItem);
            _ActuaAddons = Convert.ToString(oItem);
        }
        /// <summary>
        /// A value under [PLUGIN] in the config ini decides alone, and only "PRE" selects
        /// pre-production. With no value, ACTUA_ADDONS set to "PRE" decides.
        /// </summary>
        private bool ServidorPre()
        {
            string lcTipoPre = FUNCTIONS.LeerConfigIni("[PLUGIN]", "", "").Trim().ToUpper();
            if (string.IsNullOrWhiteSpace(lcTipoPre))
            {
                return (!string.IsNullOrWhiteSpace(_ActuaAddons) && _ActuaAddons.ToUpper().Trim() == "PRE");
            }
            else
            {
                return lcTipoPre == "PRE";
            }
        }
        /// <summary>
        /// Clears read-only on every file under the folder, recursively; unlike QuitarSoloLectura,
        /// errors here are not caught.
        /// </summary>
        private void RevisarSoloLectura(string tcCarpeta)
        {
            if (string.IsNullOrWhiteSpace(tcCarpeta) || !Directory.Exists(tcCarpeta))
            {
                return;
            }
            var files = System.IO.Directory.GetFiles(tcCarpeta, "*.*", System.IO.SearchOption.AllDirectories);
            foreach (string file in files)
            {
                FileAttributes attributes = File.GetAttributes(file);
                if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    File.SetAttributes(file, attributes & ~FileAttributes.ReadOnly);
                }
            }
        }
        /// <summary>
        /// Returns the server's Librerias folder and, when different, the versioned library folder
        /// from VersionNumber, so files land in both.
        /// </summary>
        private List<string> ObtenerFolderLib()
        {
            string tcIniServidorFolder = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).Trim();
            List<string> result = new List<string>();
            string lcOldFolderLib = Path.Combine(tcIniServidorFolder, "Librerias");
            result.Add(lcOldFolderLib);
            string lcFolderLibNew = VersionNumber.DirectoryFullNameVersion(tcIniServidorFolder);
            if (lcOldFolderLib.ToLower().Trim() != lcFolderLibNew.ToLower().Trim())
            {
                result.Add(lcFolderLibNew);
            }
            return result;
        }
        /// <summary>
        /// Prefers the dll in the versioned folder under the startup path and falls back to
        /// &lt;startup&gt;\librerias; the path is returned even if neither file exists.
        /// </summary>
        private string ObtenerRutaLibreria(string tcNombreDll)
        {
            string lcPathInicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")).Trim();
            string lcPath = Path.Combine(VersionNumber.DirectoryFullNameVersion(lcPathInicio), tcNombreDll);
            if (!File.Exists(lcPath))
            {
                lcPath = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), "librerias", tcNombreDll);
            }
            return lcPath;
        }
    }
}
