/*
 * Opens Microsoft 365 apps, here the calendar, inside a WinForms WebBrowser for the signed-in
 * user. A single static IManagement is created on first use and shared by every AppLauncher, so
 * its login session outlives any one instance. Before a browser is built, the current user code is
 * stored in _Sage50User, which logs the shared session out when the user changes. Login then runs,
 * and the web control for the chosen AppTypes value is created only if it succeeds. Failures are
 * shown to the user in a message box rather than thrown.
 */
using Sage.DriveManagement.Interfaces;
using Sage.O365Management.Classes;
using System;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.usuario;

namespace brinoria.o365
{
    public class AppLauncher
    {

        #region " Propiedades "

        private AppTypes _eAppType;
        private string _cErrorMessage = "";
        #endregion

        #region " Métodos "
        /// <summary>
        /// Static and created lazily, so all instances share one session. The _Sage50User setter
        /// reads this field directly so that it never creates the object just to log out.
        /// </summary>
        private static IManagement _o365Management;
        private static IManagement O365Management
        {
            get
            {
                if (_o365Management == null)
                { _o365Management = new O365Management(); }
                return _o365Management;
            }
        }

        private static string _cSage50User = "";
        internal static string _Sage50User
        {
            get { return _cSage50User; }
            set
            {
                // Logs out only when there was a previous non-blank user, it differs from the new
                // one, and a session object exists. The first assignment, or setting the same code
                // again, keeps the session.
                if (!String.IsNullOrWhiteSpace(_cSage50User) &&
                    _cSage50User != value &&
                    _o365Management != null)
                { _o365Management.Logout();
                }
                _cSage50User = value;
            }
        }

        /// <summary>
        /// With IsLogin false the same path performs a logout, so success and failure handling are
        /// shared. On failure with a non-empty MessageError, the consent error is replaced by a
        /// Spanish checklist, and any other text has codigo corrected to código. The session is
        /// logged out before the box appears, and the raw success flag is returned.
        /// </summary>
        public bool Login(bool IsLogin = true)
        {
            bool llLoggedSucceded = IsLogin ? O365Management.Login() : O365Management.Logout();
            if (!llLoggedSucceded && !String.IsNullOrEmpty(O365Management.MessageError))
            {
                string Message = "";
                if (O365Management.MessageError.Contains("The user or administrator has not consented to use the application"))
                {
                    Message = "Se ha poducido una incidencia en la validación de la cuenta de correo al acceder al calendario en Microsoft 365. Deberá revisar los siguientes apartados de configuración:" + Environment.NewLine +
                        "- No se trata de una cuenta de Microsoft 365" + Environment.NewLine +
                        "- No existen los permisos necesarios en la aplicación" + Environment.NewLine +
                        "- Se han denegado los permisos en la aplicación";
                }
                else
                {
                    Message = O365Management.MessageError.Replace("codigo", "código");
                }
                O365Management.Logout();
                FUNCTIONS._MessageBox(Message, "Error operación o365", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return llLoggedSucceded;
        }

        public bool Logout()
        {
            return Login(IsLogin: false);
        }
        #endregion

        #region " Eventos del Formulario "
        #endregion

        #region " Constructores "

        public AppLauncher()
        {
        }

        public AppLauncher(AppTypes teAppType)
        {
            this._eAppType = teAppType;
        }
        #endregion

        #region " Controles "
        #endregion

        #region " Rutinas "


        private WebBrowser _GetAppBrowser()
        {
            // TrimEnd makes a code with trailing padding compare equal to the unpadded one, so the
            // setter does not log out the same user.
            _Sage50User = Usuario._This._Codigo.TrimEnd();
            if (Login())
            {
                // The factory result is cast to WebBrowser and sized to fill its container. The
                // method returns null when login fails, so callers must check.
                var webCalendar = (WebBrowser)O365Management.CreateWebBrowserApp(this._AppType);
                webCalendar.Dock = DockStyle.Fill;
                webCalendar.Location = new System.Drawing.Point(0, 0);
                webCalendar.MinimumSize = new System.Drawing.Size(20, 20);
                webCalendar.Name = "Calendar O365";
                webCalendar.Size = new System.Drawing.Size(1053, 673);
                webCalendar.TabIndex = 0;
                return webCalendar;
            }
            return null;
        }

        public AppTypes _AppType
        {
            get { return _eAppType; }
            set { _eAppType = value; }
        }

        public string _ErrorMessage
        {
            get { return _cErrorMessage; }
            set { _cErrorMessage = value; }
        }

        public WebBrowser _GetCalendarBorwser()
        {
            // Forces the type to Calendar, overwriting any value given to the constructor or set
            // through _AppType.
            _eAppType = AppTypes.Calendar;
            return _GetAppBrowser();
        }

        #endregion

    }

}
