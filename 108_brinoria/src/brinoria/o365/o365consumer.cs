/*
 * Keeps two cached Microsoft 365 management sessions: one for the current application user and one
 * for a shared calendar account. It also stores their tokens so a session can be rebuilt without
 * signing in again. O365Management returns the shared session when shared-calendar or register
 * mode is on, and the user session otherwise. Each lazy getter restores a session from the stored
 * refresh token and resource ids, or falls back to a silent Login and stores the new values. User
 * tokens live on Usuario._This, while shared ones live in SharedCalendarData, encrypted in the
 * CODCOM table. Errors go through _RaiseException, which may clear stored user tokens or raise
 * _OnAuthenticationFailed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Mail;
using System.Web;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Sage.O365Management;
using Sage.O365Management.Classes;
using Sage.O365Management.Classes.OData;
using brinoria.botones;
using brinoria.usuario;
using Sage.DriveManagement.Interfaces;
using brinoria.db;
using brinoria.functions;
using brinoria.formul;

namespace brinoria.o365
{
    /// <summary>
    /// All session state here is static, so every derived instance shares the same two sessions,
    /// login flag and mode flags; only the error message and the event belong to each instance.
    /// </summary>
    public abstract class o365consumer
    {

        #region Dynamics

        /// <summary>
        /// Code of the application user that the cached user session belongs to; the _Sage50User
        /// setter and _Reset_User_Credentials compare against it.
        /// </summary>
        private static string _cSage50User = "";
        private string _cErrorMessage = "";
        /// <summary>
        /// While true, O365Management returns the shared session and the _SharedEmail and
        /// _SharedCalendarId setters accept writes; otherwise those writes are silently dropped.
        /// </summary>
        protected internal static bool _lRegisterMode = false;

        /// <summary>
        /// Cached sessions, created lazily by the O365ManagementUser and O365ManagementSage50
        /// getters and replaced by _ResetOManagers.
        /// </summary>
        private static Sage.DriveManagement.Interfaces.IManagement _O365ManagementUser;
        private static Sage.DriveManagement.Interfaces.IManagement _O365ManagementSage50;

        internal static string _Sage50User
        {
            get
            {
                return _cSage50User;
            }
            // A session is logged out only when a previous non-blank user exists and the code
            // changes. For example, "ANA" to "LUIS" logs out, but the first set from "" does not.
            // Blanking RefreshToken makes the next O365ManagementUser read rebuild the session.
            set
            {
                //Cierro la cuenta del usuario cuando ha cambiado el usuario en Sage 50
                if (!string.IsNullOrWhiteSpace(_cSage50User) && _cSage50User != value && _O365ManagementUser != null)
                {
                    _O365ManagementUser.Logout();
                    _O365ManagementUser.RefreshToken = "";
                }
                _cSage50User = value;
            }
        }

        /// <summary>
        /// These three properties only pass through to Usuario._This in memory; the values reach
        /// storage only when Usuario._This._Save() runs.
        /// </summary>
        public static string _ClientId
        {
            get { return Usuario._This._ClientId; }
            set { Usuario._This._ClientId = value; }
        }

        /// <summary>
        /// Holds the session's O365Service[] as JavaScriptSerializer JSON text; RenewToken
        /// serializes it and the O365ManagementUser getter deserializes it.
        /// </summary>
        public static string _ServiceResourceIds
        {
            get { return Usuario._This._ServiceResourceIds; }
            set { Usuario._This._ServiceResourceIds = value; }
        }

        public static string _RefreshToken
        {
            get { return Usuario._This._RefreshToken; }
            set { Usuario._This._RefreshToken = value; }
        }

        #endregion

        #region " Variables Administradas para el calendario compartido "


        private static SharedCalendarData _oSharedCalendarData = new SharedCalendarData();
        /// <summary>
        /// The getter re-creates the object when it is null, which is what _ResetOManagers leaves
        /// behind. Because the constructor runs _Load, a reset forces a fresh database read on next
        /// access.
        /// </summary>
        internal static SharedCalendarData OSharedCalendarData
        {
            get
            {
                if (_oSharedCalendarData == null)
                {
                    _oSharedCalendarData = new SharedCalendarData();
                }
                return _oSharedCalendarData;
            }
            set
            {
                _oSharedCalendarData = value;
            }
        }

        internal static string _SharedServiceResourceIds
        {
            get { return OSharedCalendarData._RRIdsO365; }
            set { OSharedCalendarData._RRIdsO365 = value; }
        }

        internal static string _SharedRefreshToken
        {
            get { return OSharedCalendarData._TokenO365; }
            set { OSharedCalendarData._TokenO365 = value; }
        }

        internal static string _SharedEmail
        {
            get { return OSharedCalendarData._EmailO365; }
            // Writes are ignored unless _lRegisterMode is on, so outside register mode the
            // registered e-mail cannot change.
            set
            {
                if (_lRegisterMode)
                {
                    OSharedCalendarData._EmailO365 = value;
                }
            }
        }

        internal static string _SharedCalendarId
        {
            get { return OSharedCalendarData._IdCalO365; }
            set
            {
                if (_lRegisterMode)
                {
                    OSharedCalendarData._IdCalO365 = value;
                }
            }
        }

        internal static bool _SharedCalendarActive
        {
            get { return OSharedCalendarData._ShareCalendar; }
            set { OSharedCalendarData._ShareCalendar = value; }
        }

        /// <summary>
        /// True only when the sharing flag is set and a shared e-mail is registered; a set flag
        /// with a blank e-mail gives false.
        /// </summary>
        public bool _IsSharingCalendar
        {
            get
            {
                return OSharedCalendarData._ShareCalendar && !string.IsNullOrWhiteSpace(OSharedCalendarData._EmailO365);
            }
        }


        #endregion

        #region Private Variables

        protected static string _UserCalendars
        {
            get { return Usuario._This._UserCalendars; }
            set { Usuario._This._UserCalendars = value; }
        }

        protected static string _CurrentUserCode
        {
            // Trailing spaces are removed so the code matches _Sage50User, which the
            // O365ManagementUser getter also trims.
            get { return Usuario._This._Codigo.TrimEnd(); }
        }

        #endregion

        #region EventElements

        public event _Authentication_Failed _OnAuthenticationFailed;

        private void _Throw_Authentication_Failed_Event()
        {
            // The handler is copied to a local before the null check, so an unsubscribe between
            // the check and the call cannot cause a null invocation; the event passes null
            // EventArgs.
            _Authentication_Failed oEvent = _OnAuthenticationFailed;
            if (oEvent != null)
            {
                oEvent(this, null);
            }
        }

        #endregion

        #region " Renovación del token de seguridad "

        /// <summary>
        /// Requires _O365ManagementUser to be non-null; the getter assigns it just before calling.
        /// On a successful silent Login the client id, refresh token and serialized resource ids
        /// are copied to Usuario._This and saved. On failure nothing is stored and false is
        /// returned. Either way, the shared _IsLogged flag that _RaiseException checks is updated.
        /// </summary>
        private static bool RenewToken()
        {
            _IsLogged = _O365ManagementUser.Login("");
            AccountInfo oAccountInfo = null;
            if (_IsLogged)
            {
                oAccountInfo = (AccountInfo)_O365ManagementUser.GetAccountInfo();
                if (oAccountInfo != null)
                {
                    _OperatingAs = oAccountInfo.Id;
                }
                _ClientId = _O365ManagementUser.ClientId;
                _RefreshToken = _O365ManagementUser.RefreshToken;
                // ServiceResourceIds is read from _O365ManagementUser, the session just renewed.
                _ServiceResourceIds = new JavaScriptSerializer().Serialize(_O365ManagementUser.ServiceResourceIds);
                Usuario._This._Save();
            }
            return _IsLogged;
        }

        /// <summary>
        /// Clears only the persisted copy on Usuario._This; the cached session object keeps its own
        /// tokens.
        /// </summary>
        private void Clear_User_Data()
        {
            _ClientId = "";
            _RefreshToken = "";
            _ServiceResourceIds = "";
            _UserCalendars = "";
            Usuario._This._Save();
        }

        /// <summary>
        /// Account Id from the most recent successful silent login, whichever of the two sessions
        /// made it.
        /// </summary>
        private static string _OperatingAs { get; set; }

        /// <summary>
        /// In shared mode this replaces the caller's calendar id with the registered shared one;
        /// otherwise it leaves the id unchanged.
        /// </summary>
        protected void _ValidateCalendarId(ref string tcCalendarId)
        {
            if (_lUseSharedCalendar)
            {
                tcCalendarId = _SharedCalendarId;
            }
        }

        /// <summary>
        /// Silent login for the shared account. The tokens are kept only if no shared e-mail is
        /// registered yet or the signed-in account matches it. Any other account gets an error
        /// message and is logged out, and the method returns false.
        /// </summary>
        private static bool RenewTokenSage50()
        {
            _IsLogged = _O365ManagementSage50.Login("");
            AccountInfo oAccountInfo = null;
            if (_IsLogged)
            {
                oAccountInfo = (AccountInfo)_O365ManagementSage50.GetAccountInfo();
                if (oAccountInfo != null)
                {
                    _OperatingAs = oAccountInfo.Id;
                }
                // Trimmed, case-sensitive equality. If an e-mail is registered but no account info
                // comes back, the else branch rejects the login.
                if (string.IsNullOrWhiteSpace(_SharedEmail) || (oAccountInfo != null && oAccountInfo.Id.Trim() == _SharedEmail.Trim()))
                {
                    // The tokens go only into the in-memory SharedCalendarData; nothing here calls
                    // its _Save, so they are not yet in the database.
                    _SharedRefreshToken = _O365ManagementSage50.RefreshToken;
                    _SharedServiceResourceIds = new JavaScriptSerializer().Serialize(O365ManagementSage50.ServiceResourceIds);
                }
                else
                {
                    functions.FUNCTIONS._MessageBox("Para esta operación se requiere la cuenta: " + System.Environment.NewLine + _SharedEmail.Trim(), "Error operación o365", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                    _O365ManagementSage50.Logout();
                    _IsLogged = false;
                    return _IsLogged;
                }
            }
            return _IsLogged;
        }

        #endregion

        #region Public

        /// <summary>
        /// An instance property over a static field, so setting it on one instance switches session
        /// selection for every instance.
        /// </summary>
        public virtual bool _UseSharedCalendar
        {
            get { return _lUseSharedCalendar; }
            set { _lUseSharedCalendar = value; }
        }

        public static Sage.DriveManagement.Interfaces.IManagement O365Management
        {
            get
            {
                // Register mode also selects the shared session, so registration signs in the
                // shared account even when shared-calendar use is off.
                if (_lUseSharedCalendar || _lRegisterMode)
                {
                    return O365ManagementSage50;
                }
                else
                {
                    return O365ManagementUser;
                }
            }
        }

        #endregion

        #region Protected

        /// <summary>
        /// Shared login flag, overwritten by every silent login attempt on either session.
        /// </summary>
        static bool _IsLogged = false;
        static bool _lUseSharedCalendar = false;

        protected static Sage.DriveManagement.Interfaces.IManagement O365ManagementUser
        {
            get
            {
                // Assigning the current code first lets the _Sage50User setter log out a previous
                // user's session and blank its token, so the rebuild check below then succeeds.
                _Sage50User = Usuario._This._Codigo.TrimEnd();
                if (_O365ManagementUser == null || string.IsNullOrEmpty(_O365ManagementUser.RefreshToken) || string.IsNullOrEmpty(_O365ManagementUser.ClientId))
                {
                    _O365ManagementUser = new O365Management();
                    // A session restored from stored values is not checked against the service; an
                    // expired token shows up later as an exception, which _RaiseException handles
                    // by clearing the stored data.
                    if (!string.IsNullOrWhiteSpace(_RefreshToken) && !string.IsNullOrWhiteSpace(_ServiceResourceIds))
                    {
                        _O365ManagementUser.RefreshToken = _RefreshToken;
                        _O365ManagementUser.ServiceResourceIds = new JavaScriptSerializer().Deserialize<O365Service[]>(_ServiceResourceIds);
                        _O365ManagementUser.ClientId = _ClientId;
                    }
                    else
                    {
                        RenewToken();
                    }
                }
                return _O365ManagementUser;
            }
        }

        public static void _Resetear_Credenciales(Usuario toUsuario)
        {
            _Reset_User_Credentials(toUsuario);
        }

        protected static void _Reset_User_Credentials(Usuario toUser)
        {
            // When the cached session belongs to this same user, the stored values on
            // Usuario._This are blanked and the cached session is dropped. Otherwise toUser is
            // only recorded as the current user, which may log out the previous user's session.
            if (!string.IsNullOrWhiteSpace(_Sage50User) && _O365ManagementUser != null && _Sage50User == toUser._Codigo)
            {
                _ClientId = "";
                _RefreshToken = "";
                _ServiceResourceIds = "";
                _UserCalendars = "";
                _O365ManagementUser = null;
            }
            else
            {
                _Sage50User = toUser._Codigo;
            }

            //En un site local puede ocurrir que intente iniciar sesión con la cuenta que tiene la sesión abierta en un site remoto.
            Sage.DriveManagement.Interfaces.IManagement oO365Management = new O365Management();
            oO365Management.Logout();
            _IsLogged = oO365Management.Login("");
            if (_IsLogged)
            {
                toUser._ClientId = oO365Management.ClientId;
                toUser._RefreshToken = oO365Management.RefreshToken;
                toUser._ServiceResourceIds = new JavaScriptSerializer().Serialize(oO365Management.ServiceResourceIds);
            }
            else
            {
                toUser._ClientId = "";
                toUser._RefreshToken = "";
                toUser._ServiceResourceIds = "";
            }
            // The calendar list is cleared and toUser is saved whether or not the login succeeded.
            toUser._UserCalendars = "";
            toUser._Save();
        }

        /// <summary>
        /// Unlike the user getter, a session restored here gets no ClientId. If RenewTokenSage50
        /// rejects the account, the returned session is logged out.
        /// </summary>
        protected static Sage.DriveManagement.Interfaces.IManagement O365ManagementSage50
        {
            get
            {
                if (_O365ManagementSage50 == null || string.IsNullOrEmpty(_O365ManagementSage50.RefreshToken) || string.IsNullOrEmpty(_O365ManagementSage50.ClientId))
                {
                    _O365ManagementSage50 = new O365Management();
                    if (!string.IsNullOrWhiteSpace(_SharedRefreshToken) && !string.IsNullOrWhiteSpace(_SharedServiceResourceIds))
                    {
                        _O365ManagementSage50.RefreshToken = _SharedRefreshToken;
                        _O365ManagementSage50.ServiceResourceIds = new JavaScriptSerializer().Deserialize<O365Service[]>(_SharedServiceResourceIds);
                    }
                    else
                    {
                        RenewTokenSage50();
                    }
                }
                return _O365ManagementSage50;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Opens a multi-select browser over USUARIOS in COMUNES, limited to rows with a non-empty
        /// MAIL. It joins the chosen addresses, each ending in ';'. For example, mails "A" and "B;"
        /// give "A;B;". It returns "" when nothing is chosen.
        /// </summary>
        public virtual string _ShowUsers()
        {
            string tcMail = "";
            btBrowser oBrowser = new btBrowser();
            oBrowser._Seleccion_Multiple = true;
            oBrowser._Tabla = "USUARIOS";
            oBrowser._DataBase = "COMUNES";
            oBrowser._Codigo = "NOMBRE";
            oBrowser._Clave = "NOMBRE";
            oBrowser._Campo_Predet = "NOMBRE";
            oBrowser._Titulos_Campos = "Nombre, Email";
            oBrowser._Campos = "NOMBRE, MAIL";
            oBrowser._Condicion = "MAIL<>'' ";
            oBrowser.PerformClick();
            if (oBrowser._Codigo_List != null && oBrowser._Codigo_List.Count > 0)
            {
                foreach (KeyValuePair<string, object> oList in oBrowser._Codigo_List)
                {
                    DataRow oRow = oList.Value as DataRow;
                    if (oRow != null)
                    {
                        try
                        {
                            string tcUserMail = System.Convert.ToString(oRow["mail"]).Trim();
                            if (!string.IsNullOrWhiteSpace(tcUserMail) && !tcUserMail.EndsWith(";"))
                            {
                                tcUserMail += ";";
                            }
                            tcMail += tcUserMail;
                        }
                        catch (Exception ex)
                        {
                            // A failing row is reported and the loop moves on to the next selected
                            // row.
                            _RaiseException(ex);
                        }
                    }
                }
            }
            return tcMail;
        }

        /// <summary>
        /// The branch depends on _IsLogged. When logged in, it shows a message matched to the
        /// failure, stores the error and logs it. It clears the stored user tokens on missing
        /// consent or on refresh-token expiry from inactivity. When not logged in, it reports the
        /// authentication failure and raises _OnAuthenticationFailed.
        /// </summary>
        public void _RaiseException(Exception toException)
        {
            if (_IsLogged)
            {
                string tcMessage = "";
                // The consent check reads the session's MessageError text, not the exception.
                // Reading it through O365Management may create or renew a session.
                if (O365Management.MessageError != null && O365Management.MessageError.Contains("The user or administrator has not consented to use the application"))
                {
                    tcMessage = "Se ha poducido una incidencia en la validación de la cuenta de correo al acceder al calendario en Microsoft 365. Deberá revisar los siguientes apartados de configuración:" + System.Environment.NewLine
                        + "- No se trata de una cuenta de Microsoft 365" + System.Environment.NewLine
                        + "- No existen los permisos necesarios en la aplicación" + System.Environment.NewLine
                        + "- Se han denegado los permisos en la aplicación";
                    Clear_User_Data();
                }
                else
                {
                    tcMessage = "Se ha producido un error cuando se ha intentado realizar la comunicación con Microsoft 365" + System.Environment.NewLine + "El mensaje por parte de Microsoft 365 es: " + System.Environment.NewLine + toException.Message + System.Environment.NewLine + System.Environment.NewLine + "Revisa la configuración de la cuenta en Microsoft 365";
                    if (toException.Message.Contains("refresh token has expired due to inactivity"))
                    {
                        Clear_User_Data();
                    }
                }
                functions.FUNCTIONS._MessageBox(tcMessage, "Error operación o365", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                _ErrorMessage = toException.Message;
                DB.Registrar_Error(toException);
            }
            else
            {
                functions.FUNCTIONS._MessageBox("No ha sido posible obtener el código de autenticación.", "Error operación o365", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                _ErrorMessage = toException.Message;
                DB.Registrar_Error(toException);
                _Throw_Authentication_Failed_Event();
            }
        }

        /// <summary>
        /// Message of the last exception passed to _RaiseException on this instance.
        /// </summary>
        public string _ErrorMessage
        {
            get { return _cErrorMessage; }
            set { _cErrorMessage = value; }
        }

        public delegate void _Authentication_Failed(object sender, EventArgs e);

        #endregion

        /// <summary>
        /// Logs out both sessions and swaps in empty ones. Because the empty sessions have no
        /// token, the next getter access rebuilds them from stored values. Nulling the shared data
        /// makes the next access reload it from the database.
        /// </summary>
        internal void _ResetOManagers()
        {
            if (_O365ManagementSage50 != null)
            {
                _O365ManagementSage50.Logout();
            }
            _O365ManagementSage50 = null;
            _O365ManagementSage50 = new O365Management();
            if (_O365ManagementUser != null)
            {
                _O365ManagementUser.Logout();
            }
            _O365ManagementUser = null;
            _O365ManagementUser = new O365Management();
            OSharedCalendarData = null;
        }

        internal void _ResetUserStoredCalendars()
        {
            // The UPDATE has no filter, so it blanks USERCALENDARS for every user, then blanks the
            // current user's in-memory value.
            _ = DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "USUARIOS") + " SET USERCALENDARS = ''");
            _UserCalendars = "";
        }
    }

    /// <summary>
    /// Maps the row read from CODCOM in COMUNES. The text fields are stored AES-encrypted through
    /// Criptografia, while the sharing flag is stored as plain text.
    /// </summary>
    internal class SharedCalendarData
    {

        private functions.Clases.Criptografia _oCifrado = new functions.Clases.Criptografia();
        private string _cClaveCifrado = "<encryption-key>";

        /// <summary>
        /// Loads at construction. If the query fails or returns no rows, the fields stay null and
        /// the flag stays false.
        /// </summary>
        public SharedCalendarData() {

            _Load();
        }


        private bool _lShareCalendar;
        /// <summary>
        /// Unlike the text properties, which change only memory until _Save runs, this setter
        /// writes straight to the database.
        /// </summary>
        public bool _ShareCalendar
        {
            get { return _lShareCalendar; }
            set
            {
                _lShareCalendar = value;
                _SetDataField("CMPCALO365", value.ToString());
            }
        }

        /// <summary>
        /// Only the first returned row is used. Values are trimmed of trailing spaces before
        /// decryption. The return value reports SQL success even when no row came back.
        /// </summary>
        public bool _Load()
        {

            string tcSql = "SELECT CMPCALO365, EMAILO365, IDCALO365, TOKENO365, RRIDSO365 FROM" + DB.SQLDatabase("COMUNES", "CODCOM");
            DataTable oTable = new DataTable();
            bool lResult = DB.SQLExec(tcSql, ref oTable);
            if (lResult && oTable.Rows.Count > 0)
            {
                _lShareCalendar = System.Convert.ToBoolean(oTable.Rows[0]["CMPCALO365"]);
                _cEmailO365 = _oCifrado.DesencriptaSimetricaAES(System.Convert.ToString(oTable.Rows[0]["EMAILO365"]).TrimEnd(), _cClaveCifrado);
                _cIdCalO365 = _oCifrado.DesencriptaSimetricaAES(System.Convert.ToString(oTable.Rows[0]["IDCALO365"]).TrimEnd(), _cClaveCifrado);
                _cTokenO365 = _oCifrado.DesencriptaSimetricaAES(System.Convert.ToString(oTable.Rows[0]["TOKENO365"]).TrimEnd(), _cClaveCifrado);
                _cRRIdsO365 = _oCifrado.DesencriptaSimetricaAES(System.Convert.ToString(oTable.Rows[0]["RRIDSO365"]).TrimEnd(), _cClaveCifrado);
            }
            return lResult;
        }

        /// <summary>
        /// Writes all five columns in one UPDATE with no filter, so every CODCOM row receives the
        /// values that _Load reads from the first row.
        /// </summary>
        public bool _Save()
        {
            return DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "CODCOM") + " SET " +
                " CMPCALO365 = " + DB.SQLString(_lShareCalendar, 0, ' ', false) + "," +
                " EMAILO365 = " + DB.SQLString(_oCifrado.EncriptaSimetricaAES(_cEmailO365, _cClaveCifrado, "", true), 0, ' ', false) + "," +
                " IDCALO365 = " + DB.SQLString(_oCifrado.EncriptaSimetricaAES(_cIdCalO365, _cClaveCifrado, "", true), 0, ' ', false) + "," +
                " TOKENO365 = " + DB.SQLString(_oCifrado.EncriptaSimetricaAES(_cTokenO365, _cClaveCifrado, "", true), 0, ' ', false) + "," +
                " RRIDSO365 = " + DB.SQLString(_oCifrado.EncriptaSimetricaAES(_cRRIdsO365, _cClaveCifrado, "", true), 0, ' ', false)
                );
        }

        private string _cEmailO365;
        public string _EmailO365
        {
            get { return _cEmailO365; }
            set
            {
                _cEmailO365 = value;
            }
        }

        private string _cIdCalO365;
        public string _IdCalO365
        {
            get { return _cIdCalO365; }
            set
            {
                _cIdCalO365 = value;
            }
        }

        private string _cTokenO365;
        public string _TokenO365
        {
            get { return _cTokenO365; }
            set
            {
                _cTokenO365 = value;
            }
        }

        private string _cRRIdsO365;
        public string _RRIdsO365
        {
            get { return _cRRIdsO365; }
            set
            {
                _cRRIdsO365 = value;
            }
        }

        /// <summary>
        /// Ignored unless the account Id equals the stored e-mail exactly; even on a match it
        /// changes only memory and does not save.
        /// </summary>
        public void _Update(AccountInfo toAccount, string tcRefreshToken, string tcResoucesServiceIds)
        {
            if (toAccount.Id != _cEmailO365)
            {
                return;
            }
            _cTokenO365 = tcRefreshToken;
            _cRRIdsO365 = tcResoucesServiceIds;
        }

        #region " Get Datos encriptados "

        /// <summary>
        /// Reads one column by name from CODCOM and decrypts it. It yields "" when no row exists,
        /// while the result still reports only SQL success.
        /// </summary>
        private bool _GetDataField(string tcDataFieldName, out string tcDataValue) {
            string tcSql = "SELECT [" + tcDataFieldName.TrimEnd() + "] FROM" + DB.SQLDatabase("COMUNES", "CODCOM");
            string tcValue = "";
            DataTable oTable = new DataTable();
            bool lResult = DB.SQLExec(tcSql, ref oTable);
            if (lResult && oTable.Rows.Count > 0)
            {
                tcValue = _oCifrado.DesencriptaSimetricaAES(System.Convert.ToString(oTable.Rows[0][tcDataFieldName]).TrimEnd(), _cClaveCifrado);
            }
            tcDataValue = tcValue;
            return lResult;
        }

        /// <summary>
        /// CMPCALO365 is written as the plain text of the value, so setting _ShareCalendar to true
        /// stores "True". Any other column is encrypted first.
        /// </summary>
        private bool _SetDataField(string tcDataFieldName, string tcDataValue) {

            if (tcDataFieldName == "CMPCALO365")
            {
                return DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "CODCOM") + " SET [" + tcDataFieldName + "] = " + DB.SQLString(tcDataValue, 0, ' ', false));
            }

            return DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "CODCOM") + " SET [" + tcDataFieldName + "] = " + DB.SQLString(_oCifrado.EncriptaSimetricaAES(tcDataValue, _cClaveCifrado, "", true), 0, ' ', false));
        }
        #endregion
    }
}
