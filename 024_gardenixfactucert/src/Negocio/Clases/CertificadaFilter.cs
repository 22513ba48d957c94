/*
 * Gives an invoice-state report filter its text by document type: a non-certified invoice becomes
 * "FACTURA NO CERTIFICADA" and a certified one "VERI*FACTU". The type is also passed on to the
 * EstadoFacturaFilter base.
 */
namespace gardenix.factucert.Negocio.Clases
{
    using gardenix.factucert.Negocio.Clases.ReportVariables;
    using gardenix.factucert.Negocio.Enums;

    public class CertificadaFilter : EstadoFacturaFilter
    {
        #region Constructores

        public CertificadaFilter(TipoDocCrearFactura toTipo) :base(toTipo)
        {
            switch (toTipo)
            {
                case TipoDocCrearFactura.NoCertificada:
                    this._Value = "FACTURA NO CERTIFICADA";
                    break;
                case TipoDocCrearFactura.Certificada:
                    this._Value = "VERI*FACTU";
                    break;
                // Any other TipoDocCrearFactura value leaves the filter with an empty text.
                default:
                    this._Value = "";
                    break;
            }
        }

        #endregion
    }
}
