using brinoria.db;
using System;
using brinoria.ewbase;

namespace brinoria.nortatro
{
    /// <summary>
    /// Clase para gestionar la conexión con SQL Server
    /// Separa la lógica de negocio de la interfaz gráfica
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    internal class ConexionSQL
    {
        #region Propiedades
        /// <summary>
        /// Every string property starts as empty, not null, because of the constructor.
        /// </summary>
        public string _cIp { get; set; }
        public string _cUser { get; set; }
        public string _cPassword { get; set; }
        public string _cComunes { get; set; }
        public bool _lAuthWin { get; set; }
        public string _cAlias { get; set; }
        public bool _lExternal_Entry { get; set; }

        /// <summary>
        /// Indica el tipo de error ocurrido en la última conexión
        /// </summary>
        public TipoErrorConexion _TipoError { get; private set; }

        /// <summary>
        /// Mensaje de error descriptivo
        /// </summary>
        public string _MensajeError { get; private set; }
        #endregion

        #region Constructor
        public ConexionSQL()
        {
            _cIp = string.Empty;
            _cUser = string.Empty;
            _cPassword = string.Empty;
            _cComunes = string.Empty;
            _lAuthWin = false;
            _cAlias = string.Empty;
            _lExternal_Entry = false;
            _TipoError = TipoErrorConexion.Ninguno;
            _MensajeError = string.Empty;
        }
        #endregion

        #region Métodos públicos
        /// <summary>
        /// Construye la cadena de conexión basada en las propiedades configuradas
        /// </summary>
        /// <returns>SqlConnectionStringBuilder con la configuración actual</returns>
        internal string BuildConnectionString()
        {
            var oSqlBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder();

            oSqlBuilder.DataSource = this._cIp;
            oSqlBuilder.InitialCatalog = this._cComunes;
            // Keeps the password in ConnectionString after opening, which a caller rereading the
            // connection string may depend on.
            oSqlBuilder.PersistSecurityInfo = true;
            // The timeout is in seconds (1800 = 30 minutes). This only affects the built string,
            // not ConectarSQL, which passes its own 20.
            oSqlBuilder.ConnectTimeout = 1800;

            if (this._lAuthWin)
            {
                // With Windows authentication, user and password are left out of the string
                // completely.
                oSqlBuilder.IntegratedSecurity = true;
            }
            else
            {
                oSqlBuilder.UserID = this._cUser;
                oSqlBuilder.Password = this._cPassword;
            }

            return oSqlBuilder.ConnectionString;
        }

        /// <summary>
        /// Intenta conectar con SqlServer usando las propiedades configuradas
        /// </summary>
        /// <returns>True si la conexión se ha logrado, false en caso contrario</returns>
        public bool ConectarSQL()
        {
            bool lConectaSqlServer = false;
            // Clears the previous result so the classification always describes this attempt
            // alone.
            _TipoError = TipoErrorConexion.Ninguno;
            _MensajeError = string.Empty;

            try
            {
                // "master" and 20 are passed as they stand to DB.SQLConnect; a false return puts
                // its error in DB.Error_Message_Exception.
                lConectaSqlServer = DB.SQLConnect(_cIp, _cUser, _cPassword, _cComunes, "master", 0, "sqlserver", _cAlias, 20, _lAuthWin);

                if (!lConectaSqlServer)
                {
                    // Si la conexión falla, analizar el error
                    AnalizarError(DB.Error_Message_Exception);
                }
            }
            catch (Exception ex)
            {
                lConectaSqlServer = false;
                AnalizarError(ex);
            }

            return lConectaSqlServer;
        }

        /// <summary>
        /// Analiza el error y clasifica el tipo de error
        /// </summary>
        private void AnalizarError(Exception ex)
        {
            // A false result with no exception is classed as Otros and uses the text message the
            // DB layer provides.
            if (ex == null)
            {
                _TipoError = TipoErrorConexion.Otros;
                _MensajeError = DB.Error_Message ?? "Error desconocido al conectar con SQL Server";
                return;
            }

            // Only SqlException carries Number, which the split between Autenticacion and Conexion
            // depends on.
            if (ex is System.Data.SqlClient.SqlException sqlEx)
            {
                ClasificarErrorSQL(sqlEx);
                return;
            }

            _TipoError = TipoErrorConexion.Otros;
            _MensajeError = ex.Message;
        }

        /// <summary>
        /// Clasifica el error SQL en Conexion o Autenticacion basándose en el número de error
        /// </summary>
        private void ClasificarErrorSQL(System.Data.SqlClient.SqlException sqlEx)
        {
            // Number is the first error in the exception's collection; other entries do not affect
            // the classification.
            int errorNumber = sqlEx.Number;

            // Errores de autenticación: contraseña incorrecta, cuenta inexistente o credenciales inválidas
            switch (errorNumber)
            {
                case 18456: // Login failed - Contraseña incorrecta
                case 18452: // Login failed: untrusted domain
                case 18486: // Login failed: account is locked out
                case 18487: // Login failed: account password expired
                case 18488: // Login failed: password must be changed
                    _TipoError = TipoErrorConexion.Autenticacion;
                    _MensajeError = "Error de autenticación: Usuario o contraseña incorrectos.";
                    break;

                // Errores de conexión: problemas de red, servidor no disponible, puerto no accesible
                case -1: // SQL Server "-1" Exception
                case 2: // General network error
                case 53: // Could not open a connection to SQL Server
                case -2: // Tiempo de espera agotado
                case 64: // Specified network name is no longer available
                case 233: // No process is on the other end of the pipe
                // 4060 (missing database) is classed as a connection error, not an authentication
                // error, even though the server replied.
                case 4060: // Cannot open database requested by the login (BBDD no existe)
                case 17142: // Server is paused
                case 17832: // Login packet is structurally invalid
                    _TipoError = TipoErrorConexion.Conexion;
                    _MensajeError = "Error de conexión: No se puede conectar al servidor SQL. El servidor podría estar apagado o no disponible.";
                    break;

                // Cualquier otro error
                default:
                    // Unlisted numbers keep the number in the message so they can be identified.
                    _TipoError = TipoErrorConexion.Otros;
                    _MensajeError = $"Error SQL ({sqlEx.Number}): {sqlEx.Message}";
                    break;
            }
        }


        /// <summary>
        /// Determina si el último error es de autenticación
        /// </summary>
        public bool EsErrorAutenticacion()
        {
            return _TipoError == TipoErrorConexion.Autenticacion;
        }

        /// <summary>
        /// Determina si el último error es de conexión
        /// </summary>
        public bool EsErrorConexion()
        {
            return _TipoError == TipoErrorConexion.Conexion;
        }
        #endregion
    }
}
