/// <summary>
/// Interfaz de la clase IGenerarXML.
/// </summary>

namespace CallaBex.S50.Modelos.Interficies
{
    using System.Collections.Generic;
    using CallaBex.S50.Modelos.Clases;

    /// <summary>
    /// Interfaz para los traductores de cada uno de los modelos
    /// a un fichero XML.
    /// </summary>
    public interface IGenerarXML
    {
        /// <summary>
        /// Gets or sets the text with the certificate.
        /// </summary>
        string _Certificado { get; set; }

        /// <summary>
        /// Gets the text with the log for the generation.
        /// </summary>
        string _RutaLog { get; }

        /// <summary>
        /// Gets the path for the temporal file generated.
        /// </summary>
        string _RutaFicheroXML { get; }

        /// <summary>
        /// Gets or sets the text for the error received during the generation.
        /// </summary>
        string _Mensaje_Error { get; set; }

        /// <summary>
        /// Gets or sets the values for the responses.
        /// </summary>
        List<IRespuestaFactura> _Resultado { get; set; }

        /// <summary>
        /// Método público del que generará el XML.
        /// </summary>
        /// <param name="libro">Libro del que generar.</param>
        /// <param name="isSend">Identifica si es envio o generazión.</param>
        /// <param name="parametros">Colección de datos con los parámetros adicionales:
        ///                         |Clave|             -|Valor|
        ///                         --------------------------------
        ///                         |cuentaReferencia   -|string|
        ///                         |cif_Cert           -|string|
        ///                         |DescripcionFiras   -|string|.</param>
        /// <returns>Un trie o false en función de si funciono bien o no.</returns>
        bool _GenerarXML(ILibro libro, bool isSend, Dictionary<string, object> parametros);

        /// <summary>
        /// Método público que lanza las consultas para llenar los datos.
        /// </summary>
        void _DescargarDatos();
    }
}
