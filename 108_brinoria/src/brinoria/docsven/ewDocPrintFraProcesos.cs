/*
 * Prints invoices for batch processes. It holds settings for email sending, invoicing per delivery
 * note and copy counts. Of these, only _OrdenImpresionFactura is read here: in multiple-print mode
 * it adds exactly one ordering filter.
 */
namespace brinoria.docsven
{
    public class ewDocPrintFraProcesos : DocPrintVentaFRA
    {
        public bool _EnviarFacturasEmail { get; set; }
        public bool _FacturaPorAlbaran { get; set; }
        public int _CopiasImprimir { get; set; }
        public int _NumeroCopiasEmpresa { get; set; }
        public int _NumeroCopiasActual { get; set; }
        public empresa.Empresa.TipoOrdenImpresionFactura _OrdenImpresionFactura { get; set; }
        public bool _MantenerConfig { get; set; }

        /// <summary>
        /// Normal mode adds nothing. Each call in multiple mode appends one more ordering filter.
        /// </summary>
        public override void _ObtenerConfigurarionOpcionesImpresionMultiple()
        {
            if (this._ImpresionNormalMultiple == enumerations.ImpresionNormalMultiple.Multiple)
                switch (this._OrdenImpresionFactura)
                {
                    case empresa.Empresa.TipoOrdenImpresionFactura.CodigoCliente:
                        this._FiltrosDocumentosImpresion.Add(new interficies.FiltroImpresion(enumerations.TipoFiltroImpresion.OrdenarCodigoCliente));
                        break;
                    case empresa.Empresa.TipoOrdenImpresionFactura.NombreCliente:
                        this._FiltrosDocumentosImpresion.Add(new interficies.FiltroImpresion(enumerations.TipoFiltroImpresion.OrdenarNombreCliente));
                        break;
                    // Any order other than customer code or customer name falls back to invoice
                    // order.
                    default:
                        this._FiltrosDocumentosImpresion.Add(new interficies.FiltroImpresion(enumerations.TipoFiltroImpresion.OrdenarFactura));
                        break;
                }
        }
    }
}
