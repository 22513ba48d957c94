/*
 * When a sales invoice document finishes with a non-blank invoice number, sets two shared static
 * flags so its accounting entry cannot be deleted but its state can.
 */
using brinoria.contabilidad;

namespace gardenix.portalcli.Negocio.Documentos
{
    public class ExtensionAsientosFacturasVenta : _ExtensionAsientosFacturasVenta
    {
        public ExtensionAsientosFacturasVenta() { }

        public override void _Final_Factura()
        {
            if (_Documento == null || string.IsNullOrWhiteSpace(_Documento._Factura))
                return;

            Negocio.Mantes.ExtensionAsientos._PermitirEliminarAsiento = false;
            Negocio.Mantes.ExtensionAsientos._PermitirEliminarEstado = true;
        }        
    }
}
