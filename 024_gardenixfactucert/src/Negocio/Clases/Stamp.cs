using brinoria.objetos.UserControls;
using gardenix.factucert.Negocio;
using gardenix.factucert.Negocio.Enums;
using System.Collections.Generic;

namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Stamp that is shown only for the listed states, invoice type and document type. It also
    /// carries whether a third-party certified invoice is still pending.
    /// </summary>
    public class Stamp : StampBase
    {
        /// <summary>
        /// Estados que mostrarán el sello
        /// </summary>
        public List<int> _States { get; set; }
        /// <summary>
        /// Tipo de factura para el que se muestra el sello en listados
        /// </summary>
        public TipoDocCrearFactura _TipoDocCrearFactura { get; set; }
        /// <summary>
        /// Indica si es una factuca certificada de terceros (Pendiente de enviar)
        /// </summary>
        public bool _CertificadaTercerosNoEnviada { get; set; }
        /// <summary>
        /// Tipo de documento a certificar
        /// </summary>
        public TipoDocumentoCertificar _TipoDocumentoCertificar { get; set; } = TipoDocumentoCertificar.Factura;

        
    }
}
