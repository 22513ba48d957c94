/*
 * Deposit sale extension that reuses ExtensionPedidoPresupuesto behaviour unchanged, adding only a
 * parameterless constructor.
 */
using gardenix.factucert.Negocio.Clases;
using brinoria.docsven;
using brinoria.ewbase;

namespace gardenix.factucert.Negocio.Documentos {
    public class ExtensionDepositoVenta: ExtensionPedidoPresupuesto {
        public ExtensionDepositoVenta() : base() {
        }
    }
}
