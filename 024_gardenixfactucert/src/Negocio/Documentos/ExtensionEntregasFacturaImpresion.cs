/*
 * Holds two authorization values and, only when the VeriFactu certification system is on, copies
 * them into the invoice's FACTUCERT add-on data and saves that data.
 */
using CallaBex.TicketBAI;
using gardenix.factucert.Negocio.Clases;
using brinoria.docsven;
using brinoria.ewbase;

namespace gardenix.factucert.Negocio.Documentos {
    public class ExtensionEntregasFacturaImpresion: _ExtensionEntregasFacturaImpresion {
        public string _ModAutoriz { get { return _cModAutoriz; } set { _cModAutoriz = value; } }
        private string _cModAutoriz = string.Empty;

        public string _ModAutorif { get; set; } = string.Empty;

        public ExtensionEntregasFacturaImpresion() : base() {}
        public override bool _PropagarOtrosDatosEntregaAFactura(obveVanFRA toFactura) {
            // With no configuration or with VeriFactu off, it returns true at once, so propagation
            // still counts as succeeded.
            if (!(FACTUCERT._FactuCertConfig != null && FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)) {
                return true;
            }

            ExtensionFacturaVenta oExtensionFactura = (ExtensionFacturaVenta)toFactura._Addons["FACTUCERT"];
            (oExtensionFactura._DatosAdicionales as DatosAdicionalesFacturarAlbaran)._ModAutoriz=this._ModAutoriz;
            (oExtensionFactura._DatosAdicionales as DatosAdicionalesFacturarAlbaran)._ModAutorif=this._ModAutorif;
            (oExtensionFactura._DatosAdicionales as DatosAdicionalesFacturarAlbaran)._Save(toFactura._Empresa,toFactura._Letra+toFactura._Numero);
            return true;
        }

    }
}
