/*
 * Stores Office 365 connection credentials for a company or usage type, encrypted in a database
 * table, and drives the inherited O365Management login with them. O365FileConsumer owns a
 * ConsumerConfig and exposes its values through properties. Their setters also copy the token,
 * client id and service ids onto the inherited members, so both copies stay equal. _Load reads the
 * stored row and pushes it into the inherited state. _Login, and _ValidateConnection when a test
 * folder lookup fails, sign in and write the new token back through _Save. ConsumerConfig picks
 * its table from the OneDrive usage type and either updates the existing row or inserts a new one.
 */
using System;

using System.Collections.Generic;
using System.Linq;
using System.Data;
using Sage.O365Management.Classes;
using brinoria.enumerations;
using System.Windows.Forms;
using brinoria.formul;
using System.Web.Script.Serialization;
using brinoria.@global;
using System.Web;
using brinoria.interficies;
using brinoria.functions.Clases;
using brinoria.db;
using Sage.FileDialog;
using Sage.DriveManagement;
using Sage.DriveManagement.Interfaces;
using Sage.O365Management.Classes.OData;

namespace brinoria.o365.Clases
{
    public class O365FileConsumer : O365Management
    {

        /// <summary>
        /// Holds the stored values that every property below reads from, so each constructor must
        /// create it before any property is used.
        /// </summary>
        private ConsumerConfig _oConfig;

        /// <summary>
        /// Folder client used only to test the connection. _hasConnection builds it lazily, and a
        /// successful re-login in _ValidateConnection discards it so it is rebuilt with the new
        /// token.
        /// </summary>
        private Sage.FileDialog.FolderFileClientManager _oFolder;

        #region Propiedades 

        public string _User
        {
            get
            {
                return _oConfig._User;
            }
            set
            {
                _oConfig._User = value;
            }
        }
        public string _DefaultPath
        {
            get
            {
                return _oConfig._DefaultPath;
            }
            set
            {
                _oConfig._DefaultPath = value;
            }
        }
        public string _RefreshToken
        {
            get
            {
                return _oConfig._RefreshToken;
            }
            set
            {
                _oConfig._RefreshToken = value;
                // Mirrors the value onto the inherited token so the next Login call and _Save see
                // the same value. _User and _DefaultPath have no inherited counterpart and live
                // only in the config.
                this.RefreshToken = value;
            }
        }
        public string _ClientId
        {
            get
            {
                return _oConfig._ClientId;
            }
            set
            {
                _oConfig._ClientId = value;
                this.ClientId = value;
            }
        }
        public object[] _ServiceResourceIds
        {
            get
            {
                return _oConfig._ServiceResourceIds;
            }
            set
            {
                _oConfig._ServiceResourceIds = value;
                this.ServiceResourceIds = value;
            }
        }
        public bool _IsConfigured
        {
            get
            {
                // Shows whether the last _Load or _Save found both a user and a refresh token; it
                // does not check a live connection.
                return _oConfig._IsConfigured;
            }
        }
        #endregion


        /// <summary>
        /// Connection type passed to ConsumerConfig by the constructors that take no TipoConexion.
        /// The constructors that take one pass their argument instead.
        /// </summary>
        TipoConexion _oType = TipoConexion.O365;

        public O365FileConsumer(string tcEmpresa)
        {
            _oConfig = new ConsumerConfig(_oType, tcEmpresa);
        }
        public O365FileConsumer()
        {
            _oConfig = new ConsumerConfig(_oType);
        }
        public O365FileConsumer(TipoOneDrive toTipoOneDrive)
        {
            _oConfig = new ConsumerConfig(_oType, toTipoOneDrive);
        }
        public O365FileConsumer(TipoConexion toTipoConexion, TipoOneDrive toTipoOneDrive)
        {
            _oConfig = new ConsumerConfig(toTipoConexion, toTipoOneDrive);
        }
        public O365FileConsumer(TipoConexion toTipoConexion, string tcEmpresa, TipoOneDrive toTipoOneDrive)
        {
            _oConfig = new ConsumerConfig(toTipoConexion, tcEmpresa, toTipoOneDrive);
        }
        #region Metodos 

        public bool _Login(string tcMail = "")        
        {
            bool lPost = false;

            // A null mail is mapped to an empty string before it is handed to the inherited Login.
            if (Login(string.IsNullOrEmpty(tcMail) ? string.Empty : tcMail))
            {
                lPost = true;
                //si ha hecho login por primera vez hemos obtenido el correo del usuario
                if (this.RefreshToken != _RefreshToken)
                {
                    // The inherited token now differs from the stored one, so the account id is
                    // fetched and the new token, client id and service ids are persisted together.
                    // When the tokens match, nothing is written.
                    _oConfig._User = _GetAccount(tcMail);
                    _Save();
                }
            }
            return lPost;
        }
        public string _GetAccount(string tcMail = "")
        {
            try
            {
                // The capability is set to Calendar before the account info is read. If anything
                // here throws, the exception is swallowed and the mail passed in is returned,
                // which may be empty.
                ClientIdCapability = "Calendar";
                tcMail = ((AccountInfo)GetAccountInfo()).Id;
            }
            catch (Exception)
            {
                
            }
            return tcMail;
        }

        public void _Load()
        {
            // Must run first: the assignments below send the freshly read values through the
            // property setters, which copy them onto the inherited RefreshToken, ClientId and
            // ServiceResourceIds. If no row was found, the config keeps its previous values and
            // those are pushed instead.
            _oConfig._Load();

            _RefreshToken = _oConfig._RefreshToken;

            _ClientId = _oConfig._ClientId;

            _ServiceResourceIds = _oConfig._ServiceResourceIds;

        }

        public void _Save()
        {
            // Works in the reverse direction of _Load. Login may have replaced the inherited
            // token, so the inherited members are copied into the config before it is written.
            _oConfig._RefreshToken = RefreshToken;

            _oConfig._ClientId = ClientId;

            _oConfig._ServiceResourceIds = ServiceResourceIds;

            _oConfig._Save();

        }

        public bool _Logout()
        {
            // Local state is cleared only when the inherited Logout succeeds. Nothing is written
            // to the database here, so the stored row keeps the old values until _Save is called.
            var lPost = base.Logout();
            if (lPost)
            {
                string cTemp;

                // The chained assignment sets _User, _DefaultPath and cTemp to the empty string;
                // cTemp is then reused for the token and client id.
                _User = _DefaultPath = cTemp = "";
                _RefreshToken = cTemp;
                _ClientId = cTemp;
                _ServiceResourceIds = null;

            }

            return lPost;  
        }

        public bool _ValidateConnection()
        {
            // When the consumer is not configured, the method returns false without testing or
            // logging in.
            bool lPost = _IsConfigured;
            if (_IsConfigured && !_hasConnection())
            {

                lPost = false;

                // A failed test triggers one login attempt with an empty mail. Only on success is
                // the state saved and the cached folder client dropped, so the next check builds
                // it with the new token.
                if (_Login(""))
                {
                    lPost = true;

                    _Save();

                    _oFolder = null;
                }

            }
            return lPost;
        }
        /// <summary>
        /// The folder client is built once with the credentials present at first call; later token
        /// changes are picked up only when it is rebuilt after a new login.
        /// </summary>
        bool _hasConnection()
        {

            if (_oFolder == null)
            {
                // Without service ids there is nothing to build credentials from, so the check
                // fails and nothing is cached; the next call tries again.
                if (_ServiceResourceIds == null)
                    return false;

                // Restricted to the drive code SH, which matches the sh: path tested below.
                _oFolder = new FolderFileClientManager { AllowedDrives = new string[] { "SH" } };

                List<ICredentials> loCredentials = new List<ICredentials>();

                //CON ESTA VAMOS A PROBAR LA CONEXIÓN

                ICredentials oCreds = new Credentials
                {
                    Name = "Office365",
                    Credential = _RefreshToken,
                    ClientId = ((IService[])_ServiceResourceIds).Where(x => x.capability == "MyFiles")
                                            .FirstOrDefault().serviceResourceId
                };

                // The credential's client id is the serviceResourceId of the first service whose
                // capability is MyFiles. If no service matches, FirstOrDefault returns null and
                // reading serviceResourceId throws out of this method.
                loCredentials.Add(oCreds);

                _oFolder.Credentials = loCredentials.ToArray();
            }

            // Any exception from the lookup propagates to the caller of _ValidateConnection.
            return (_oFolder.FolderExists("sh:"));
        }
        #endregion
    }



    #region Comunes

    /// <summary>
    /// Holds one connection record in memory and maps it to one of three tables chosen by
    /// _oTypeOneDrive. Token, client id and service ids are plain in memory and encrypted only in
    /// the database columns.
    /// </summary>
    public class ConsumerConfig
    {
        private readonly TipoOneDrive _oTypeOneDrive;

        private readonly TipoConexion _oType = TipoConexion.O365;

        /// <summary>
        /// Read from the global company variable at construction; the constructors that take
        /// tcEmpresa overwrite it. Only the SOCIAL365 branch filters by it.
        /// </summary>
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("WC_EMPRESA"));

        /// <summary>
        /// Set only by _Load when a row is found and by _Save, from the in-memory user and token.
        /// It stays false if no row exists.
        /// </summary>
        private bool _IsLoad;

        #region Propiedades 



        public string _Empresa
        {
            get
            {
                return _cEmpresa;
            }
        }
        public bool _IsConfigured
        {
            get
            {
                return _IsLoad;
            }

        }
        public string _User { get; set; }
        public string _DefaultPath { get; set; }
        public string _RefreshToken { get; set; }
        public string _ClientId { get; set; }
        public object[] _ServiceResourceIds { get; set; }

        #endregion

        public ConsumerConfig(TipoConexion toType)
        {
            _oType = toType;
            _oTypeOneDrive = TipoOneDrive.Exportacion;
        }
        public ConsumerConfig(TipoConexion toType, string tcEmpresa)
        {
            _oType = toType;
            _cEmpresa = tcEmpresa;
            _oTypeOneDrive = TipoOneDrive.Exportacion;
        }
        /// <summary>
        /// Leaves _oType at its O365 default.
        /// </summary>
        public ConsumerConfig(TipoOneDrive toTypeOneDrive)
        {
            _oTypeOneDrive = toTypeOneDrive;
        }
        public ConsumerConfig(TipoConexion toType, TipoOneDrive toTypeOneDrive)
        {
            _oType = toType;
            _oTypeOneDrive = toTypeOneDrive;

        }
        public ConsumerConfig(TipoConexion toType, string tcEmpresa, TipoOneDrive toTypeOneDrive)
        {
            _oType = toType;
            _cEmpresa = tcEmpresa;
            _oTypeOneDrive = toTypeOneDrive;

        }

        /// <summary>
        /// Turns null into an empty string and doubles each single quote so the value can sit
        /// inside a quoted SQL literal. For example, a'b becomes a''b.
        /// </summary>
        private static string _SqlText(string tcValor)
        {
            return (tcValor ?? string.Empty).Replace("'", "''");
        }

        public void _Load()
        {
            var cSql = "";
            DataTable loDt = new DataTable();
            Criptografia oCrip = new Criptografia();

            //Si tenemos un tipo de concexión de gestión documental primero comprobamos S50_GesDoc
            if (_oTypeOneDrive == TipoOneDrive.GestionDocumental)
            {
                // Reads the document-management table without a filter; only its first row is used
                // below.
                cSql = "SELECT * FROM " + DB.SQLDatabase("GESTDOC", "GESTDOCCFG") + " ";
            }
            else if (_oTypeOneDrive == TipoOneDrive.ComunicacionesOffline)
            {
                var lnOffId = 0;
                try
                {
                    // Uses -1 when the variable is unset. If the conversion fails, the error is
                    // logged and the id falls back to 0.
                    lnOffId = Convert.ToInt32(
                        brinoria.@global.EW_GLOBAL._GetVariable("wn_offlineIdConf365", -1));
                }
                catch (Exception e)
                {
                    lnOffId = 0;
                    brinoria.db.DB.Registrar_Error(e);
                }

                // The columns are aliased to USUARIO and URL so the shared row-reading code below
                // works for this table too.
                cSql = "SELECT ONEDRVUSER AS USUARIO, ONEDRVFOLD AS URL, REFRESHTOKEN, CLIENTID, RESOURCEIDS " +
                    string.Format("FROM {0} WHERE IDCONF = {1} ", DB.SQLDatabase("OFFLINE", "MULTCONF"), lnOffId);
            }
            else
            {
                // Rows are keyed by the company code and by the numeric value of the connection
                // type converted to Int16.
                cSql = String.Format("SELECT * FROM {0} WHERE TIPO = {1} AND EMPRESA = '{2}' ", DB.SQLDatabase("COMUNES", "SOCIAL365"), Convert.ToInt16(_oType), _SqlText(_Empresa));
            }


            DB.SQLExec(cSql, ref loDt);
            // When no row comes back, every property and _IsLoad keep their previous values.
            if (loDt.Rows.Count > 0)
            {
                // Only the user is trimmed. The token, client id and resource ids are decrypted
                // with the same key, and the resource ids are JSON that deserializes to
                // O365Service[].
                _User = Convert.ToString(loDt.Rows[0]["USUARIO"]).Trim();
                _DefaultPath = Convert.ToString(loDt.Rows[0]["URL"]);
                _RefreshToken = oCrip.DesencriptaSimetricaAES(Convert.ToString(loDt.Rows[0]["REFRESHTOKEN"]), "<ENCRYPTION_KEY>");
                _ClientId = oCrip.DesencriptaSimetricaAES(Convert.ToString(loDt.Rows[0]["CLIENTID"]), "<ENCRYPTION_KEY>");

                O365Service[] loService = new JavaScriptSerializer().Deserialize<O365Service[]>(oCrip.DesencriptaSimetricaAES(Convert.ToString(loDt.Rows[0]["RESOURCEIDS"]), "<ENCRYPTION_KEY>"));

                _ServiceResourceIds = loService;

                // Configured means both a user and a refresh token are present. A stored row
                // without a token still loads but leaves this false.
                _IsLoad = ((!string.IsNullOrEmpty(_User)) && (!string.IsNullOrEmpty(_RefreshToken)));
            }

        }
        public void _Save()
        {

            var cSqlSelect = string.Empty;
            var cSqlUpdate = string.Empty;
            var cSqlInsert = string.Empty;

            string cRefreshToken;
            string cClientId;
            string cService;

            DataTable loDt = new DataTable();
            Criptografia oCrip = new Criptografia();

            // Values are encrypted before the SQL text is built. The service ids are serialized to
            // JSON first, which reverses the order used in _Load.
            cRefreshToken = oCrip.EncriptaSimetricaAES(_RefreshToken, "<ENCRYPTION_KEY>");
            cClientId = oCrip.EncriptaSimetricaAES(_ClientId, "<ENCRYPTION_KEY>");
            cService = new JavaScriptSerializer().Serialize(_ServiceResourceIds);
            cService = oCrip.EncriptaSimetricaAES(cService, "<ENCRYPTION_KEY>");


            switch (_oTypeOneDrive)
            {
                case TipoOneDrive.GestionDocumental:
                    // Connection flag stored with the row: true only when both user and token
                    // contain non-whitespace text. _IsLoad below uses IsNullOrEmpty, so a user
                    // made only of spaces counts as configured there but writes false here.
                    bool lConexion = !string.IsNullOrWhiteSpace(_User) && !string.IsNullOrWhiteSpace(_RefreshToken);
                    cSqlSelect = "SELECT * FROM " + DB.SQLDatabase("GESTDOC", "GESTDOCCFG") + " ";
                    // The update has no WHERE clause, so it rewrites every row of the table, which
                    // matches the unfiltered read in _Load.
                    cSqlUpdate = "UPDATE " + DB.SQLDatabase("GESTDOC", "GESTDOCCFG") + @" SET REFRESHTOKEN = '" + cRefreshToken + @"', URL = '" + _SqlText(_DefaultPath) + "', CLIENTID = '" + cClientId + @"' , 
                                    RESOURCEIDS = '" + cService + @"', USUARIO = '" + _SqlText(_User) + "', ONEDRIVE = " + (lConexion ? DB.SQLTrue() : DB.SQLFalse()) + " ;";
                    cSqlInsert = "INSERT INTO " + DB.SQLDatabase("GESTDOC", "GESTDOCCFG") + " (REFRESHTOKEN , URL , CLIENTID , RESOURCEIDS, USUARIO, ONEDRIVE ) VALUES " +
                        @"('" + cRefreshToken + "', '" + _SqlText(_DefaultPath) + "', '" + cClientId + "', '" + cService
                        + "', '" + _SqlText(_User) + "'," + (lConexion ? DB.SQLTrue() : DB.SQLFalse()) + "); ";
                    break;

                case TipoOneDrive.ComunicacionesOffline:
                    lConexion = !string.IsNullOrWhiteSpace(_User) && !string.IsNullOrWhiteSpace(_RefreshToken);
					var lnOffId = 0;
                    try
                    {
                        // Same id lookup as in _Load but without the -1 default. A failure is
                        // logged and the id falls back to 0.
                        lnOffId = Convert.ToInt32(
                            brinoria.@global.EW_GLOBAL._GetVariable("wn_offlineIdConf365"));
                    }
                    catch (Exception e)
                    {
                        lnOffId = 0;
                        brinoria.db.DB.Registrar_Error(e);
                    }

                    cSqlSelect = String.Format("SELECT * FROM {0} WHERE IDCONF = {1} ",
                        DB.SQLDatabase("OFFLINE", "MULTCONF"), lnOffId);
                    // Updates only the row with the current IDCONF; the insert below does not set
                    // IDCONF.
                    cSqlUpdate = "UPDATE " + DB.SQLDatabase("OFFLINE", "MULTCONF") +
                        @" SET REFRESHTOKEN = '" + cRefreshToken + "', ONEDRVFOLD = '" + _SqlText(_DefaultPath) + "', CLIENTID = '" + cClientId + @"' ,
                                        RESOURCEIDS = '" + cService + "', ONEDRVUSER = '" + _SqlText(_User) + "', " + 
                                        "CONEXION = " + (lConexion ? DB.SQLTrue() : DB.SQLFalse()) +
                                        String.Format(" WHERE IDCONF = {0} ", lnOffId);
                    cSqlInsert = "INSERT INTO " + DB.SQLDatabase("OFFLINE", "MULTCONF") + " " +
                        "(REFRESHTOKEN , ONEDRVFOLD , CLIENTID , RESOURCEIDS, ONEDRVUSER, CONEXION) VALUES " +
                        @"('" + cRefreshToken + "', '" + _SqlText(_DefaultPath) + "', '" + cClientId + "', '" + cService
                        + "', '" + _SqlText(_User) + "', " + (lConexion ? DB.SQLTrue() : DB.SQLFalse()) + "); ";
                    break;

                case TipoOneDrive.Nodeclarado:
                default:

                    // Nodeclarado and any other value use the company table keyed by EMPRESA and
                    // TIPO, and the insert fills both keys.
                    cSqlSelect = String.Format("SELECT * FROM {0} WHERE TIPO = {1} AND EMPRESA = '{2}' ", DB.SQLDatabase("COMUNES", "SOCIAL365"), Convert.ToInt16(_oType), _SqlText(_Empresa));

                    cSqlUpdate = "UPDATE " + DB.SQLDatabase("COMUNES", "SOCIAL365") + @" SET REFRESHTOKEN = '" + cRefreshToken + @"', URL = '" + _SqlText(_DefaultPath) + "', CLIENTID = '" + cClientId + @"' , RESOURCEIDS = '" + cService + @"', USUARIO = '" + _SqlText(_User) + "' " +
                                                    String.Format("WHERE EMPRESA = '{0}' AND TIPO = {1} ;", _SqlText(_Empresa), Convert.ToInt16(_oType));

                    cSqlInsert = "INSERT INTO " + DB.SQLDatabase("COMUNES", "SOCIAL365") + " (EMPRESA, TIPO, REFRESHTOKEN , URL , CLIENTID , RESOURCEIDS, USUARIO ) " +
                                String.Format("VALUES ('{0}', {1} , '{2}', '{3}', '{4}', '{5}', '{6}'); ", _SqlText(_Empresa), Convert.ToInt16(_oType), cRefreshToken, _SqlText(_DefaultPath), cClientId, cService, _SqlText(_User));

                    break;
            }

            // Works as an upsert: an update when the select succeeds and returns a row, and an
            // insert when it returns none or the select itself fails.
            if (DB.SQLExec(cSqlSelect, ref loDt) && loDt.Rows.Count > 0)
            {
                DB.SQLExec(cSqlUpdate);
            }
            else
            {
                DB.SQLExec(cSqlInsert);
            }

            // Recomputed from the in-memory values after the write, whether or not the update or
            // insert succeeded.
            _IsLoad = ((!string.IsNullOrEmpty(_User)) && (!string.IsNullOrEmpty(_RefreshToken)));

        }

    }

    #endregion

}
