/*
 * Builds the plan structure for a sales invoice: it sets the sales flag, runs crearEstructura,
 * then stores the company, invoice and account received as key values.
 */
using brinoria.db;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    public class FacturaVentaPlanes : FacturaPlanes
    {
        public FacturaVentaPlanes(string tcEmpresa, string tcFactura, string tcCuenta)
            : base(tcEmpresa, tcFactura, tcCuenta)
        {
            _lEsFacturaVenta = true;
            crearEstructura();
            _Claves._Empresa._Valor = tcEmpresa;
            _Claves._Factura._Valor = tcFactura;
            _Claves._Cuenta._Valor = tcCuenta;
        }
    }
}
