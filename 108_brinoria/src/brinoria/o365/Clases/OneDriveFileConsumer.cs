/*
 * Handles the OneDrive connection the same way as the Office 365 consumer. A ConsumerConfig holds
 * the stored user, folder, token, client id and service ids, and the properties copy the token,
 * client id and service ids onto the inherited OneDriveManagement members. _Load pushes the stored
 * row into the inherited state. _Login signs in with a fixed application client id and saves when
 * a new token arrives. _ValidateConnection retries the login when a test lookup of the od: drive
 * fails. Errors go through _RaiseException, which may wipe the stored credentials and persist that
 * change.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Sage.FileDialog;
using Sage.OneDriveManagement;
using Sage.FileDialog;
using System.Windows.Forms;
using System.Collections.Generic;
using brinoria.enumerations;
using brinoria.functions;
using Sage.FileDialog;
using Sage.DriveManagement.Interfaces;
using Sage.DriveManagement;
using brinoria.formul;
using brinoria.functions.Clases;
using System.Web.Script.Serialization;
using brinoria.@global;
using brinoria.interficies;
using brinoria.db;

namespace brinoria.o365.Clases
{
    public class OneDriveFileConsumer : OneDriveManagement
    {

        private ConsumerConfig _oConfig;

        private FolderFileClientManager _oFolder;

        TipoConexion _oType = TipoConexion.OneDrive;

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
                return _oConfig._IsConfigured;
            }
        }

        #endregion

        public bool _Login(string tcMail = "")
        {

            bool lPost = false;
            // Forces the client id to the fixed application value before each login, whatever was
            // loaded.
            this.ClientId = "<ONEDRIVE_CLIENT_ID>";
            if (Login(tcMail))
            {
                lPost = true;
                // Drops the cached test client so _hasConnection rebuilds it with the new token.
                _oFolder = null;
                //si ha hecho login por primera vez hemos obtenido el correo del usuario
                if (this.RefreshToken != this._RefreshToken)
                {
                    _oConfig._User = _GetAccount(tcMail);
                    _Save();
                }

            }
            else
            {
                // On failure the token, client id and service ids are cleared in the config and on
                // the inherited members, but nothing is saved.
                _ClientId = "";
                _RefreshToken = "";
                _ServiceResourceIds = null;
            }
            return lPost;
        }

        public string _GetAccount(string tcMail = "")
        {
            try
            {
                tcMail = ((AccountInfo)this.GetAccountInfo()).Id;
            }
            catch (Exception e)
            {
                // On failure the error is reported, which may clear the stored credentials, and
                // the mail passed in is returned unchanged.
                _RaiseException(e);
            }

            return tcMail;
        }

        public void _Load()
        {
            _oConfig._Load();

            _RefreshToken = _oConfig._RefreshToken;

            _ClientId = _oConfig._ClientId;

            _ServiceResourceIds = _oConfig._ServiceResourceIds;

        }


        public void _Save()
        {
            // Login may have replaced the token, so the inherited values are copied into the
            // config before it is written. _User and _DefaultPath are written from the config as
            // they are.
            _oConfig._RefreshToken = RefreshToken;

            _oConfig._ClientId = ClientId;

            _oConfig._ServiceResourceIds = ServiceResourceIds;

            _oConfig._Save();
        }

        public bool _Logout()
        {

            // Local state is cleared only after a successful inherited Logout, and it is not
            // saved.
            var lPost = base.Logout();

            if (lPost)
            {
                _User = _DefaultPath = "";
                _ClientId = "";
                _RefreshToken = "";
                _ServiceResourceIds = null;

            }

            return lPost;
        }

        public OneDriveFileConsumer()
        {
            _oConfig = new ConsumerConfig(this._oType);
        }


        public OneDriveFileConsumer(string tcEmpresa)
        {
            _oConfig = new ConsumerConfig(this._oType, tcEmpresa);
        }

        public OneDriveFileConsumer(TipoOneDrive toTipoOneDrive)
        {
            _oConfig = new ConsumerConfig(this._oType, toTipoOneDrive);
        }

        public OneDriveFileConsumer(string tcEmpresa, TipoOneDrive toTipoOneDrive)
        {
            _oConfig = new ConsumerConfig(this._oType, tcEmpresa, toTipoOneDrive);
        }

        public bool _ValidateConnection()
        {

            bool lPost = _IsConfigured;
            if (_IsConfigured && !_hasConnection())
            {

                lPost = false;

                // No reset of _oFolder is needed here because a successful _Login already drops
                // it.
                if (_Login(""))
                {
                    lPost = true;

                    _Save();
                }

            }
            return lPost;
        }

        public void _RaiseException(Exception toException)
        {
            // Only these two messages, matched as substrings, wipe the stored credentials and
            // persist that change. Every exception is still shown to the user and logged.
            if (toException.Message.Contains(@"Credenciales incorrectas o caducadas. Vuelva a introducirlas en la aplicación") ||
                toException.Message.Contains(@"No tiene acceso a su cuenta de OneDrive personal. Vuelva a introducir credenciales"))
            {
                Clear_User_Data();
            }

            FUNCTIONS._MessageBox($"Se ha producido un error cuando se ha intentado realizar una operación con OneDrive{Environment.NewLine}El mensaje por parte de OneDrive es: {Environment.NewLine}{toException.Message}{Environment.NewLine}{Environment.NewLine}Revisa la configuración de OneDrive",
                "Error operación OneDrive", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);

            DB.Registrar_Error(toException);
        }
        void Clear_User_Data()
        {
            _ClientId = "";
            _RefreshToken = "";
            _ServiceResourceIds = null;
            // The setters above have already emptied the inherited members, so _Save writes an
            // empty token, an empty client id and the null service ids; _User stays as it was.
            _Save();
        }
        bool _hasConnection()
        {

            if (_oFolder == null)
            {
                // Unlike the Office 365 check, there is no guard on service ids. The credential
                // carries only the refresh token, and the drive is restricted to OD.
                _oFolder = new FolderFileClientManager { AllowedDrives = new string[] { "OD" } };

                List<ICredentials> loCredentials = new List<ICredentials>();

                //CON ESTA VAMOS A PROBAR LA CONEXIÓN

                ICredentials oCreds = new Credentials
                {
                    Name = "OneDrive",
                    Credential = _RefreshToken
                };


                loCredentials.Add(oCreds);

                _oFolder.Credentials = loCredentials.ToArray();
            }

            // The result starts as true, so if the lookup throws, the error is reported and the
            // method still reports a connection. In that case _ValidateConnection does not try a
            // new login.
            bool lbPost = true;

            try
            {
                lbPost = _oFolder.FolderExists("od:");
            }
            catch (Exception e)
            {
                _RaiseException(e);
            }

            return lbPost;
        }
    }
}
