/*
 * Passes calls through to CONTABILIDAD: the next sales invoice number for a company and series,
 * and whether an account belongs to a customer, both exposed via IImportarXDiarioFactuCertDA.
 */
using gardenix.factucert.DataAccess.Interfaz;
using brinoria.contabilidad;

namespace gardenix.factucert.DataAccess.Clases
{

    public class ImportarXDiarioFactuCertDA : IImportarXDiarioFactuCertDA
    {

        public string SumaNumeroFacturaVenta(string empresa, string serie, int tipoContador = 0)
        {
            return CONTABILIDAD._Suma_Numero_Factura_Venta(empresa, serie, tipoContador);
        }

       
        public bool EsCliente(string cuenta)
        {
            return CONTABILIDAD._EsCliente(cuenta);
        }
    }
}
