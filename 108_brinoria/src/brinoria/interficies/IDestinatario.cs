/*
 * Declares the data kept for each recipient of a document: contact and address fields, a success
 * flag, a line number and a destination; it has no methods.
 */
using System;

namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz para los destinatarios de algún documento.
    /// </summary>
    public interface IDestinatario
    {

        bool _Envio_Ok { get; set; }
        string _Codigo { get; set; }
        string _Nombre { get; set; }
        string _Direccion { get; set; }
        string _CodPos { get; set; }
        string _Poblacion { get; set; }
        string _Provincia { get; set; }
        string _Email { get; set; }
        string _EmailFactura { get; set; }
        string _Telefono { get; set; }
        /// <summary>
        /// Nullable, so a recipient can have no send date.
        /// </summary>
        DateTime? _FechaEnvio { get; set; }
        string _Destino { get; set; }
        int _Linea { get; set; }

    }
}
