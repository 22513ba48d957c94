/*
 * Stores a purchase carriage charge amount, keeping the base amount and the currency amount equal
 * unless the linked document uses a currency other than the company's.
 */
using brinoria.interficies;
using brinoria.@global;

namespace brinoria.docscompra
{
    public partial class ewPortesCompra : IPortes
    {
        public decimal _Importe
        {
            get
            {
                return _nImporte;
            }
            set
            {
                // Con documento completo y divisa distinta de la moneda de la empresa solo se actualiza el importe
                if (_oDocCompraRef != null && !string.IsNullOrWhiteSpace(_oDocCompraRef._Empresa) && !string.IsNullOrWhiteSpace(_oDocCompraRef._Numero) && !string.IsNullOrWhiteSpace(_oDocCompraRef._Cabecera._Proveedor))
                {
                    // The early return skips the write to _nImporteDivisa, so that field keeps its
                    // previous value.
                    if (_llDivisaCompras && !string.IsNullOrWhiteSpace(_oDocCompraRef._Cabecera._Divisa) && _oDocCompraRef._Cabecera._Divisa != EW_GLOBAL._Moneda._Codigo)
                    {
                        _nImporte = value;
                        return;
                    }
                    _nImporteDivisa = value;
                }
                else
                    _nImporteDivisa = value;
                // Every case except the foreign-currency one reaches this line, so both fields end
                // up equal to value.
                _nImporte = value;
            }
        }
    }
}
