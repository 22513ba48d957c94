namespace CallaBex.SII.Interfaces
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Settings for the Sii client.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISiiConfig
    {
        #region Propiedades SII
        /// <summary>
		/// Endpoint para la invocación del servicio de Suministro de información por donde
        /// se aceptan las facturas emitidas.
		/// </summary>
		/// <remarks>
		/// Existe un endpoint en pruebas y otro en producción.
		/// Requerido obligatoriamente.
		/// </remarks>
		string EndpointSuministroFactEmitidas
		{
			// Every setting in this interface is a string, including flags, ports and sizes, so
			// consumers must parse the text themselves.
			get;
			set;
		}
		/// <summary>
		/// Endpoint para la invocación del servicio de Suministro de información por donde
        /// se aceptan las facturas recibidas.
		/// </summary>
		/// <remarks>
		/// Existe un endpoint en pruebas y otro en producción.
		/// Requerido obligatoriamente.
		/// </remarks>
		string EndpointSuministroFactRecibidas
		{
			get;
			set;
		}
		#endregion
        /// <summary>
        /// Endpoint para la invocación del servicio de Suministro de información por donde
        /// se aceptan los cobros emitidas.
        /// </summary>
        /// <remarks>
        /// Existe un endpoint en pruebas y otro en producción.
        /// Requerido obligatoriamente.
        /// </remarks>
        string EndpointSuministroCobrosEmitidas
        {
            get;
            set;
        }

        #region SII Proxy

		/// <summary>
		/// Booleano que dice si se va autilizar un proxy para la invocación del WS.
		/// </summary>
		/// <remarks>
		/// Por defecto a false.
		/// Opcional.
		/// </remarks>
		string UseProxy
		{
			// A flag held as text; per the remarks an unset value means no proxy.
			get;
			set;
		}
		/// <summary>
		/// Dirección del Proxy.
		/// </summary>
		/// <remarks>
		/// Si estamos detras de útlimo un proxy con conexión a Internet por http request,
		/// debemos incluir la dirección del proxy. No recordemos que podemos buscar la ruta del
		/// proxy javascript, con lo que estaríamos realizando la conexión de https.
		/// Opcional.
		/// </remarks>
		string ProxyAddress 
		{
			// Goes with UseProxy; ProxyPort and the user name and password below complete the
			// proxy settings.
			get;
			set;
		}
		/// <summary>
		/// Puerto de conexión con el Proxy.
		/// </summary>
		/// <remarks>
		/// Por defecto el puerto es el 80.
		/// Opcional.
		/// </remarks>
		string ProxyPort
		{
			// Held as text; when it is unset the remarks give port 80 as the default.
			get;
			set;
		}
		/// <summary>
		/// Dimos la credencial de del proxy por defecto, para que la obtenga del navegador que la invoca.
		/// </summary>
		/// <remarks>
		/// Por defecto no la solicita.
		/// Opcional.
		/// </remarks>
		string ProxyDefaultCredentials
		{
			// A flag held as text; per the remarks credentials are not requested by default.
			get;
			set;
		}
		/// <summary>
		/// Usuario de acceso para proxy que se comprueba en el WS-Proxy.
		/// </summary>
		/// <remarks>
		/// Por defecto no la solicita.
		/// Opcional.
		/// </remarks>
		string ProxyUserName 
		{
			get;
			set;
		}
		/// <summary>
		/// Clave de acceso para proxy que se comprueba en el WS-Proxy.
		/// </summary>
		/// <remarks>
		/// Por defecto no la solicita.
		/// Opcional.
		/// </remarks>
		string ProxyPassword 
		{
			get;
			set;
		}
		#endregion
		#region Trace Configuration
		string TraceAdditionalInfo
		{
			// The Trace settings state no defaults here; numeric ones such as
			// TraceMaxArchivedFiles and TraceRollSizeKB are still strings and must be parsed.
			get;
			set;
		}
		string TraceConfigFile
		{
			get;
			set;
		}
		string TraceFile
		{
			get;
			set;
		}
		string TraceHeaderSeparator
		{
			get;
			set;
		}
		string TraceMaxArchivedFiles
		{
			get;
			set;
		}
		string TraceMode
		{
			get;
			set;
		}
		string TracePatternDateTime
		{
			get;
			set;
		}
		string TraceRollSizeKB
		{
			// By its name a size in kilobytes, for example "1024" for one megabyte.
			get;
			set;
		}
		#endregion
		#region Historic Configuration
		/// <summary>
        /// No se usa de momento, pero genera la ejecución de trazas automatica almacenandolas
		/// en un directorio definido por el profesional.
		/// </summary>
		/// <remarks>
        /// Por defecto no se ejecuta.
		/// Opcional.
		/// </remarks>
		string UseHistoric
		{
			// PathHistoric takes effect only while this option is not empty, per its remarks.
			get;
			set;
		}
		/// <summary>
        /// No se usa de momento, pero genera la ejecución de trazas automatica almacenandolas
		/// en un directorio definido por el profesional si no se vacia la anterior opción.
		/// </summary>
		/// <remarks>
        /// Por defecto no se ejecuta.
		/// Opcional.
		/// </remarks>
		string PathHistoric
		{
			get;
			set;
		}
		#endregion

        #region Select Endpoint
        /// <summary>
        /// Hidden from COM, so only .NET callers can resolve an endpoint by name; COM clients read
        /// the endpoint properties directly.
        /// </summary>
        [ComVisible(false)]
        string SelectEndpoint( string nameEndPoint );
		#endregion

        /// <summary>
        /// Endpoint para la invocación del servicio de Suministro de información por donde
        /// se aceptan los pagos emitidas.
        /// </summary>
        /// <remarks>
        /// Existe un endpoint en pruebas y otro en producción.
        /// Requerido obligatoriamente.
        /// </remarks>
        string EndpointSuministroPagosRecibidas
        {
            get;
            set;
        }
        /// <summary>
        /// Endpoint para la invocación del servicio de Suministro de información por donde
        /// se aceptan los Op Intracomunitarias emitidas.
        /// </summary>
        /// <remarks>
        /// Existe un endpoint en pruebas y otro en producción.
        /// Requerido obligatoriamente.
        /// </remarks>
        string EndpointSuministroOpIntracomunitarias
        {
            get;
            set;
        }
        /// <summary>
        /// Endpoint para la invocación del servicio de proxy de validar nif.
        /// </summary>
        /// <remarks>
        /// Existe un endpoint en pruebas y otro en producción.
        /// Requerido obligatoriamente.
        /// </remarks>
        string EndpointVNifWsProxy
        {
            // Single-NIF check; EndpointVNifMasivoWsProxy below serves the bulk form.
            get;
            set;
        }

        /// <summary>
        /// Endpoint del Proxy para la validación masiva de NIFs
        /// </summary>
        string EndpointVNifMasivoWsProxy { get; set; }

        /// <summary>
        /// Endpoint para la invocación del servicio de Suministro de información por donde
        /// se aceptan los Op Trascendencia tributaria  emitidas.
        /// </summary>
        /// <remarks>
        /// Existe un endpoint en pruebas y otro en producción.
        /// Requerido obligatoriamente.
        /// </remarks>
        string EndpointSuministroOpTrascendTribu
        {
            get;
            set;
        }
        /// <summary>
        /// Endpoint para la invocación del servicio de Suministro de información por donde
        /// se aceptan los bienes de inversion emitidas.
        /// </summary>
        /// <remarks>
        /// Existe un endpoint en pruebas y otro en producción.
        /// Requerido obligatoriamente.
        /// </remarks>
        string EndpointSuministroBienesInversion
        {
            get;
            set;
        }

        /// <summary>
        /// Endpoint para la invocación del servicio de Suministro de información por donde
        /// se aceptan los inmuebles adicionales emitidas.
        /// </summary>
        /// <remarks>
        /// Existe un endpoint en pruebas y otro en producción.
        /// Requerido obligatoriamente.
        /// </remarks>
        string EndpointInmueblesAdicionales
        {
            get;
            set;
        }

        /// <summary>
        /// Construir el proxy por consultas o por operaciones, representan las versiones del SII,
        /// obtener también la versión para validar los valores, pero por defecto es consultas
        /// </summary>
        string IDVersionSii
        {
            // Held as text; when it is unset the query-based SII version is the default, per the
            // summary.
            get;
            set;
        }

        /// <summary>
        /// Buscar el certificado solo si es válido
        /// </summary>
        string FindCertificationOnlyValid
        {
            // A flag held as text; when it is set, only valid certificates are looked up.
            get;
            set;
        }
    }
}
