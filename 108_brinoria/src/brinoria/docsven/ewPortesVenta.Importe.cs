/*
 * Sets an amount in the main currency and derives its counterpart in the linked sales document's
 * currency, so both fields change together on every assignment.
 */
using brinoria.@global;
using brinoria.ewbase;
using brinoria.docsven ;
namespace brinoria.docsven
{
	public partial class ewPortesVenta : brinoria.interficies.IPortes
    {
        #region Properties
        public decimal _Importe {
			get
			{
				return this._nImporte;
			}
			set
			{
				// A missing document, company, number or header currency, a cleared flag, or a
				// header currency equal to the main one skips conversion.
				if (!(_oDocVentaRef != null) || string.IsNullOrWhiteSpace(this._oDocVentaRef._Empresa) || string.IsNullOrWhiteSpace(this._oDocVentaRef._Numero) || !this._llDivisaVentas || string.IsNullOrWhiteSpace(_oDocVentaRef._Cabecera._Divisa) || _oDocVentaRef._Cabecera._Divisa == EW_GLOBAL._Moneda._Codigo)
				{
					// Without conversion, both amounts hold the same value.
					this._nImporteDivisa = (this._nImporte = value);
					return;
				}
				this._nImporte = value;
				// Converts with the header's exchange rate, rounded to its sales price mask.
				this._nImporteDivisa = Divisa._Convertir_Importe_Moneda(this._nImporte, EW_GLOBAL._Moneda._Codigo, this._oDocVentaRef._Cabecera._Divisa, this._oDocVentaRef._Cabecera._oDivisa._MascaraPrecioVenta._Mascara_VFP, this._oDocVentaRef._Cabecera._Cambio);
			}
        }
        #endregion
    }
	
}
