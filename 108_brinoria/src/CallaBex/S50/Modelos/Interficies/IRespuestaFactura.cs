// Written from its callers: the interface that ModelosFiscalLibros.RespuestaFacturaBase implements and
// the books (LibroBase and its subclasses, GenerarXMLBase, UserEnvio) read their answers through.
using System;

namespace CallaBex.S50.Modelos.Interficies
{
    /// <summary>
    /// Interfaz de la clase <see cref="ModelosFiscalLibros.RespuestaFacturaBase"/> (respuesta de la administración a una factura enviada).
    /// </summary>
    public interface IRespuestaFactura
    {
        ILibro _Libro { get; set; }
        string _Factura { get; set; }
        string _IdentificacionFactura { get; set; }
        string _Cuenta { get; set; }
        DateTime _FechaExpedicion { get; set; }
        DateTime _FechaPresentacion { get; set; }
        CallaBex.S50.Modelos.Clases.EstadoAEATModelos _Estado { get; set; }
        CallaBex.S50.Modelos.Clases.TipoEnvioModelos _Envio { get; set; }
        string _Titulo { get; }
        string _Territorio { get; set; }
        IRespuestaError _Error { get; set; }
        string _CodigoIncidencia { get; }
        string _DescripcionIncidencia { get; }
        string _DescripcionEstado { get; }
        string _DescripcionEnvio { get; }
        string _NIF { get; set; }
        string _Fichero { get; set; }
        string _RutaFichero { get; set; }
        string _MasInformacion { get; set; }
        bool _Procesada { get; set; }
        void _ShowRespuesta();
    }
}
