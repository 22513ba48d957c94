using System.Runtime.InteropServices;
using CallaBex.FaceB2B.Interfaces;

namespace CallaBex.FaceB2B
{
    /// <summary>
    /// Clase que representa un objeto de configuración para el uso del servicio de envio de facturas.
    /// </summary>
    [ComVisible(true)]
    [Guid("2FDB588F-7E09-47E9-B796-6009A37FA657")]
    [ProgId("CallaBex_FaceB2B.Config")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IConfig))]
    public class Config : IConfig
    {
        ///<summary>
        ///URL del servicio
        ///</summary>
        public string Endpoint { get; set; }

        ///<summary>
        ///Indica si se utiliza proxy para el envio de facturas.
        ///</summary>
        public string UseProxy { get; set; }

        ///<summary>
        ///Dirección del proxy. Si UseProxy es "True", será obligatorio informarlo.
        ///</summary>
        public string ProxyAddress { get; set; }

        ///<summary>
        ///Puerto del proxy. Si UseProxy es "True", será obligatorio informarlo.
        ///</summary>
        public string ProxyPort { get; set; }

        ///<summary>
        ///Si ProxyDefaultCredentials es True, se utilizan las credenciales por defecto
        ///Si ProxyDefaultCredentials es False, se utulizan las credenciales ProxyUserName y ProxyPassword.
        ///</summary>
        public string ProxyDefaultCredentials { get; set; }

        ///<summary>
        ///Si ProxyDefaultCredentials es False, se utulizan las credenciales ProxyUserName y ProxyPassword.
        ///</summary>
        public string ProxyUserName { get; set; }
        ///<summary>
        ///Si ProxyDefaultCredentials es False, se utulizan las credenciales ProxyUserName y ProxyPassword.
        ///</summary>
        public string ProxyPassword { get; set; }

        ///<summary>
        ///Indica la acción que se realiza sobre información adicional
        ///No se incluye
        ///Se incluye siempre
        ///Se incluye si se produce un Error
        ///</summary>
        public string TraceAdditionalInfo { get; set; }

        ///<summary>
        ///Nombre completo del fichero de configuración.
        ///</summary>
        public string TraceConfigFile { get; set; }

        ///<summary>
        ///Nombre completo del fichero donde se guardan las trazas.
        ///</summary>
        public string TraceFile { get; set; }

        ///<summary>
        ///Texto que va entre el fecha de las trazas y el contenido de la traza. Por defecto incluye el carácter de separación de campos CSV ";"
        ///</summary>
        public string TraceHeaderSeparator { get; set; }

        ///<summary>
        ///Número máximo de ficheros que se mantienen archivados junto al principal una vez que se produce un ROLL
        ///Cuando se produce un ROLL el fichero de trazas queda vacio. El anterior es renombrado y movido a la carpeta de archivo. 
        ///Si existen más ficheros que el número máximo que se ha definido se eliminan.
        ///</summary>
        public string TraceMaxArchivedFiles { get; set; }

        ///<summary>
        ///Modo de trazas:
        ///No trazar
        ///Trazar errores
        ///Trazar todo
        ///</summary>
        public string TraceMode { get; set; }

        ///<summary>
        ///Patrón de fecha y hora que se añaden al principio de cada línea. Por defecto incluye yyyy-MM-dd HH:mm:ss.fff que define una fecha en formato AAAA-MM-DD HH:MM:SS.XXX donde XXX son milisegundos.
        ///</summary>
        public string TracePatternDateTime { get; set; }

        ///<summary>
        ///Tamaño máximo en Kilobytes del fichero de trazas. Al sobrepasar este tamaño se produce un ROLL del fichero de trazas.
        ///</summary>
        public string TraceRollSizeKB { get; set; }



        ///<summary>
        ///Indica si a la hora de buscar los certificados sólo busca entre los certificados válidos.
        ///Si esta nulo, se asume como True.
        ///</summary>
        public string FindCertificationOnlyValid { get; set; }
    }
}
