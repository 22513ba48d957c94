/*
 * Stores the amount as entered and, on every set, recomputes _nImporte in the company currency,
 * using the referenced document's currency and exchange rate when they apply.
 */
using brinoria.db;
using brinoria.interficies;
using System.Windows.Forms;

namespace brinoria.docsven
{
    public partial class ewPortesVenta : IPortes
    {
        public decimal _ImporteDivisa
        {
            get { return _nImporteDivisa; }
            set
            {
                _nImporteDivisa = value;
                // A referenced document counts only if it has both a company and a number that are
                // not blank.
                bool llDocumento = _oDocVentaRef != null && !string.IsNullOrWhiteSpace(_oDocVentaRef._Empresa) && !string.IsNullOrWhiteSpace(_oDocVentaRef._Numero);
                // Converts only when currency sales are enabled and the document's currency is set
                // and differs from the company's currency; otherwise the amount is copied
                // unchanged.
                if (llDocumento && _llDivisaVentas && !string.IsNullOrWhiteSpace(_oDocVentaRef._Cabecera._Divisa) && _oDocVentaRef._Cabecera._Divisa != _lcMoneda_Empresa)
                    _nImporte = ewbase.Divisa._Convertir_Importe_Moneda(_nImporteDivisa, _oDocVentaRef._Cabecera._Divisa, _lcMoneda_Empresa, _oDocVentaRef._Cabecera._Cambio);
                else
                    _nImporte = _nImporteDivisa;
            }
        }
    }
}
