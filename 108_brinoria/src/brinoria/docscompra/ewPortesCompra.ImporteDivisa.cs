/*
 * Setting _ImporteDivisa keeps _nImporte in step, converting it with the linked document's
 * currency and exchange rate when that applies.
 */
using System.Data.SqlClient;
using brinoria.interficies;
using brinoria.objetos;
using velnetor;
using System.Windows.Forms;
using brinoria.serie;
using brinoria.usuario;
using brinoria.reports;
using brinoria.@global;
using brinoria.ewbase;

namespace brinoria.docscompra
{
    public partial class ewPortesCompra : IPortes
    {
        public decimal _ImporteDivisa
        {
            get { return _nImporteDivisa; }
            set
            {
                _nImporteDivisa = value;
                // Conversion needs a linked document with company, number and supplier all filled.
                // Otherwise, or when conversion does not apply, the amount is copied unchanged.
                if (_oDocCompraRef != null && !string.IsNullOrWhiteSpace(_oDocCompraRef._Empresa) && !string.IsNullOrWhiteSpace(_oDocCompraRef._Numero) && !string.IsNullOrWhiteSpace(_oDocCompraRef._Cabecera._Proveedor))
                {
                    // Converts only when _llDivisaCompras is on and the header currency is set and
                    // differs from EW_GLOBAL._Moneda._Codigo, using the header's _Cambio rate.
                    if (_llDivisaCompras && !string.IsNullOrWhiteSpace(_oDocCompraRef._Cabecera._Divisa) && _oDocCompraRef._Cabecera._Divisa != EW_GLOBAL._Moneda._Codigo)
                        _nImporte = (decimal)Divisa._Convertir_Importe_Moneda(_nImporteDivisa, _oDocCompraRef._Cabecera._Divisa, EW_GLOBAL._Moneda._Codigo, _oDocCompraRef._Cabecera._Cambio);
                    else
                        _nImporte = _nImporteDivisa;
                }
                else
                {
                    _nImporte = _nImporteDivisa;
                }
            }
        }
    }
}
