using brinoria.enumerations;
using brinoria.interficies;

namespace brinoria.o365.Clases
{
    /// <summary>
    /// Controlador que gestiona las opciones de Office 365 y las de One Drive
    /// </summary>
    public class FileConsumer : IFileConsumer
    {
        /// <summary>
        /// Stored here but only used by passing it to the two consumers.
        /// </summary>
        string _cEmpresa; //GESTION DOCUMENTAL

        // En base al tipo de conexión que tengamos seretorna el usuario
        public string _User
        {
            get
            {
                if (_oType == TipoConexion.OneDrive)
                {
                    return _oOneDriveManagement._User;
                }
                return _oO365Management._User;
            }
            set
            {
                if (_oType == TipoConexion.OneDrive)
                {
                    _oOneDriveManagement._User = value;
                    return;
                }
                _oO365Management._User = value;
            }

        }

        // En base al tipo de conexión que tengamos se retorna el defaultpath
        public string _DefaultPath
        {
            get
            {
                if (_oType == TipoConexion.OneDrive)
                {
                    return _oOneDriveManagement._DefaultPath;
                }
                return _oO365Management._DefaultPath;
            }
            set
            {
                if (_oType == TipoConexion.OneDrive)
                {
                    _oOneDriveManagement._DefaultPath = value;
                    return;
                }
                _oO365Management._DefaultPath = value;
            }

        }

        // En base al tipo de tipo de conexión retornamos el refreshtoken
        public string _RefreshToken
        {
            get
            {
                if (_oType == TipoConexion.OneDrive)
                {
                    return _oOneDriveManagement._RefreshToken;
                }
                return _oO365Management._RefreshToken;
            }
            set
            {
                if (_oType == TipoConexion.OneDrive)
                {
                    _oOneDriveManagement._RefreshToken = value;
                    return;
                }
                _oO365Management._RefreshToken = value;
            }

        }

        // En base al tipo de conexión retornamos el clientid
        public string _ClientId
        {
            get
            {
                if (_oType == TipoConexion.OneDrive)
                {
                    return _oOneDriveManagement._ClientId;
                }
                return _oO365Management._ClientId;
            }
            set
            {
                if (_oType == TipoConexion.OneDrive)
                {
                    _oOneDriveManagement._ClientId = value;
                    return;
                }
                _oO365Management._ClientId = value;
            }
        }

        // En base al tipo de conexión retornamos el servicioresourceid
        public object[] _ServiceResourceId
        {
            get
            {
                if (_oType == TipoConexion.OneDrive)
                {
                    return _oOneDriveManagement._ServiceResourceIds;
                }
                return _oO365Management._ServiceResourceIds;
            }
            set
            {
                if (_oType == TipoConexion.OneDrive)
                {
                    _oOneDriveManagement._ServiceResourceIds = value;
                    return;
                }
                _oO365Management._ServiceResourceIds = value;
            }
        }


        // Control de si tenemos la conexion a nuestra cuenta de office 365 o de one drive

        public bool _IsConfigured
        {
            get
            {
                if (_oType == TipoConexion.OneDrive)
                {
                    return this._oOneDriveManagement._IsConfigured;
                }
                return this._oO365Management._IsConfigured;
            }
            set
            {

            }
        }

        // Inicialización de las clases que controlan la conexión de Office 365 y de One Drive. Por defecto OneDrive
        O365FileConsumer _oO365Management = new O365FileConsumer();
        OneDriveFileConsumer _oOneDriveManagement = new OneDriveFileConsumer();

        /// <summary>
        /// Defaults to OneDrive; every constructor shown overrides it.
        /// </summary>
        readonly TipoConexion _oType = TipoConexion.OneDrive;

        readonly TipoOneDrive _oTypeOneDrive = TipoOneDrive.Exportacion;

        /// <summary>
        /// Constructor que consume del tipo de conexión indicado
        /// </summary>
        /// <param name="toTipoConexion">El tipo de conexión para consumir las credenciales</param>
        public FileConsumer(TipoConexion toTipoConexion)
        {
            // These consumers use the default Exportacion use for their stored row.
            this._oType = toTipoConexion;
            this._oTypeOneDrive = TipoOneDrive.Exportacion;
            this._oO365Management = new O365FileConsumer();
            this._oOneDriveManagement = new OneDriveFileConsumer();
        }

        /// <summary>
        /// Constructor que consume del tipo de conexión indicado
        /// </summary>
        /// <param name="toTipoConexion">El tipo de conexión para consumir las credenciales</param>
        /// <param name="toTipoOneDriveS50">El uso al que se destina la conexión</param>
        public FileConsumer(TipoConexion toTipoConexion, TipoOneDrive toTipoOneDriveS50)
        {
            this._oType = toTipoConexion;
            this._oTypeOneDrive = toTipoOneDriveS50;

            // The O365 consumer also receives the connection type, so the SOCIAL365 row is keyed
            // by it.
            this._oO365Management = new O365FileConsumer(this._oType, this._oTypeOneDrive);
            this._oOneDriveManagement = new OneDriveFileConsumer(this._oTypeOneDrive);


        }

        /// <summary>
        /// Constructor que consume del tipo de conexión indicado y de la empresa indicada
        /// </summary>
        /// <param name="toTipoConexion">El tipo de conexión para consumir las credenciales</param>
        /// <param name="tcEmpresa">La empresa de la que se quiere interactuar</param>
        public FileConsumer(TipoConexion toTipoConexion, string tcEmpresa)
        {
            this._oType = toTipoConexion;
            this._oTypeOneDrive = TipoOneDrive.Exportacion;
            this._cEmpresa = tcEmpresa;
            this._oO365Management = new O365FileConsumer(tcEmpresa);
            this._oOneDriveManagement = new OneDriveFileConsumer(tcEmpresa);
        }

        /// <summary>
        /// Constructor que consume del tipo de conexión indicado, de la empresa y de la aplicación indicados
        /// </summary>
        /// <param name="toTipoConexion">El tipo de conexión para consumir las credenciales</param>
        /// <param name="tcEmpresa">La empresa de la que se quiere interactuar</param>
        public FileConsumer(TipoConexion toTipoConexion, string tcEmpresa, TipoOneDrive toTipoOneDrive)
        {
            this._oType = toTipoConexion;
            this._oTypeOneDrive = toTipoOneDrive;
            this._cEmpresa = tcEmpresa;
            this._oO365Management = new O365FileConsumer(this._oType, tcEmpresa, this._oTypeOneDrive);
            this._oOneDriveManagement = new OneDriveFileConsumer(tcEmpresa, toTipoOneDrive);
        }
        #region Metodos
        /// <summary>
        /// Cargamos los datos de conexión del tipo de conexión seleccionada
        /// </summary>
        public void _Load()
        {
            if (_oType == TipoConexion.OneDrive)
            {
                this._oOneDriveManagement._Load();
            }
            else
            {
                this._oO365Management._Load();
            }
        }

        /// <summary>
        /// //Guardamos los datos de conexión del tipo de conexión seleccionada
        /// </summary>
        public void _Save()
        {
            if (_oType == TipoConexion.OneDrive)
            {
                this._oOneDriveManagement._Save();
            }
            else
            {
                this._oO365Management._Save();
            }
        }

        /// <summary>
        /// //Iniciamos sesión en con el tipo de conexión seleccionada
        /// </summary>
        /// <returns>Retornamos true o false en caso de éxito o fallo</returns>
        public bool _Login(string tcMail = "")
        {
            if (this._oType == TipoConexion.OneDrive)
            {
                return this._oOneDriveManagement._Login(tcMail);
            }
            else
            {
                return this._oO365Management._Login(tcMail);
            }
        }

        /// <summary>
        /// //Cerramos sesión en con el tipo de conexión seleccionada
        /// </summary>
        /// <returns>Retornamos true o false en caso de éxito o fallo</returns>
        public bool _Logout()
        {
            if (this._oType == TipoConexion.OneDrive)
            {
                return this._oOneDriveManagement._Logout();
            }
            else
            {
                return this._oO365Management._Logout();
            }
        }
        #endregion

    }
}
