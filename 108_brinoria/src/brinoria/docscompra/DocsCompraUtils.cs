using System;
using brinoria.db;
using brinoria.docscompra.DataAccess;

namespace brinoria.docscompra
{
    /// <summary>
    /// Decides whether a purchase document counts as a self-billed invoice; the data access is
    /// injectable so the check can run without a database.
    /// </summary>
    public class DocsCompraUtils
    {
        private readonly IDocsCompraDA _dataAccess;

        public DocsCompraUtils() : this(new DocsCompraDA())
        {
        }

        public DocsCompraUtils(IDocsCompraDA dataAccess)
        {
            _dataAccess = dataAccess ?? throw new ArgumentNullException(nameof(dataAccess));
        }

        /// <summary>
        /// Any type other than an invoice or an invoicing delivery note returns false, including
        /// null.
        /// </summary>
        public bool EsFacturaCompraAutoFactura(object documento)
        {
            // Para una factura que es autofactura, tenemos la variable _FacturaCompraEsAutoFacturaFactura
            if (documento is ewDocCompraFACTURA documentoFactura)
            {
                return documentoFactura._FacturaCompraEsAutoFacturaFactura;
            }
            // Para un albarán que se va a facturar como factura (en el caso de autofactura de albarán),
            // miramos si tiene autofacturas generadas
            if (documento is ewDocCompraALBARAN documentoAlbaran &&
                !string.IsNullOrWhiteSpace(documentoAlbaran._Cabecera._Factura))
            {
                // A failed lookup is logged and treated as "no self-billed invoice", so callers
                // never see the exception.
                try
                {
                    return _dataAccess.FacturaCompraCertificadaTieneAutoFacturaGenerada(documentoAlbaran._Empresa, documentoAlbaran._Cabecera._Factura, documentoAlbaran._Cabecera._Proveedor);
                }
                catch (Exception exError)
                {
                    DB.Registrar_Error(exError);
                    return false;
                }
            }
            return false;
        }
    }
}
