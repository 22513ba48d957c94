using System;
using System.Collections.Generic;
using CallaBex.S50.Modelos.Interficies;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Security.Cryptography;
using brinoria.db;

namespace CallaBex.S50.Modelos.ModelosFiscalLibros
{
    /// <summary>
    /// Implementación base de la Generación de datos
    /// </summary>
    public class GenerarXMLBase : IGenerarXML
    {
        #region Variables privadas

        /// <summary>
        /// All strings start empty and the result list starts empty, so readers never see null
        /// unless a caller sets null.
        /// </summary>
        private string _cCertificado = string.Empty;
        private string _cRutaLog = string.Empty;
        private string _cRutaFicheroXML = string.Empty;
        private string _cMensaje_Error = string.Empty;
        private List<IRespuestaFactura> _ltResultado = new List<IRespuestaFactura>();

        #endregion

        #region Atributos públicos

        /// <summary>
        /// Ubicación del certificado
        /// </summary>
        public string _Certificado { get => _cCertificado; set => _cCertificado = value; }

        /// <summary>
        /// Ruta de la carpeta log del addon
        /// </summary>
        public string _RutaLog
        {
            get
            {
                // The path is asked from rutaAddonsLog only while the stored one is blank, so an
                // override is called again after a failure cleared it.
                if (string.IsNullOrWhiteSpace(this._cRutaLog))
                {
                    // Ruta de la carpeta log del addon
                    _cRutaLog = rutaAddonsLog();
                }
                // The folder is checked and created on every read, not only the first.
                try
                {
                    // Creamos la ruta en caso de que no exista
                    if (!Directory.Exists(_cRutaLog))
                    {
                        Directory.CreateDirectory(_cRutaLog);
                    }
                }
                catch (Exception ex)
                {
                    // error log
                    DB.Registrar_Error(ex);
                    // On an error creating the folder, "" is returned and logged through
                    // DB.Registrar_Error, so callers must handle an empty path.
                    _cRutaLog = "";
                }
                return _cRutaLog;
            }
        }

        /// <summary>
        /// Ruta de la carpeta fichero XML del addon
        /// </summary>
        public string _RutaFicheroXML
        {
            get
            {
                // Same lazy rule as _RutaLog: rutaAddonsXml is asked again while the stored path
                // is blank.
                if (string.IsNullOrWhiteSpace(this._cRutaFicheroXML))
                {
                    // Ruta de la carpeta del fichero XML del addon
                    _cRutaFicheroXML = rutaAddonsXml();
                }

                try
                {
                    // Creamos la ruta en caso de que no exista
                    if (!Directory.Exists(_cRutaFicheroXML))
                    {
                        Directory.CreateDirectory(_cRutaFicheroXML);
                    }
                }
                catch (Exception ex)
                {
                    // error log
                    DB.Registrar_Error(ex);
                    // A failed folder creation returns "" rather than throwing.
                    _cRutaFicheroXML = "";
                }
                return _cRutaFicheroXML;
            }
        }

        /// <summary>
        /// Indica el mensaje de error en caso de que exista
        /// </summary>
        public string _Mensaje_Error { get => _cMensaje_Error; set => _cMensaje_Error = value; }

        /// <summary>
        /// Resultado de la acción
        /// </summary>
        public List<IRespuestaFactura> _Resultado { get => _ltResultado; set => _ltResultado = value; }

        #endregion Fin de Atributos públicos

        #region Métodos públicos

        /// <summary>
        /// Genera el XML del libro
        /// </summary>
        /// <param name="libro">Interfaz de libro</param>
        /// <param name="isSend">Indica si tiene que enviar datos o no</param>
        /// <param name="parametros">Conjunto de parámetros que pueda necesitar</param>
        /// <returns></returns>
        public virtual bool _GenerarXML(ILibro libro, bool isSend, Dictionary<string, object> parametros)
        {
            // The base class reports success without doing anything; subclasses override this to
            // build and send the XML.
            return true;
        }

        public virtual void _DescargarDatos() { }

        #endregion

        #region Métodos protegidos

        /// <summary>
        /// Función virtual para devolver la ruta el fichero xml
        /// </summary>
        /// <returns></returns>
        protected virtual string rutaAddonsXml()
        {
            // Base returns "", so without an override the path stays blank and
            // Directory.Exists("") is false, making CreateDirectory throw; that error is logged
            // and "" is returned.
            return "";
        }

        /// <summary>
        /// Función virtual para devolver la ruta el fichero log
        /// </summary>
        /// <returns></returns>
        protected virtual string rutaAddonsLog()
        {
            // Same as rutaAddonsXml: without an override the log path stays "" and each read logs
            // an error.
            return "";
        }

        #endregion
    }
}
