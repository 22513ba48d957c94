/*
 * For a multi-currency sales document with content, reruns each line's price checks and rebuilds
 * the base-currency freight amount from its foreign-currency amount; otherwise it only refreshes
 * the form.
 */
using System.ComponentModel;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanCab : IDocVentaCab, brinoria.interficies.ISageReportsFilterProvider, INotifyPropertyChanged, brinoria.interficies.IGetPropiedades
        {

            protected virtual void _RecalculoPreciosLineas()
            {
                if (_oDocVentaRef._Multidivisa && !_oDocVentaRef._Documento_Vacio())
                {
                    foreach (obveVanLin item in _oDocVentaRef._Lineas)
                        item._ComprobacionesCalculoPreciosLinea();
                    // True only when currency handling is on and the header currency is set and
                    // differs from the global currency code.
                    bool flag = _oDocVentaRef._llDivisa && !string.IsNullOrWhiteSpace(_oDocVentaRef._Cabecera._Divisa) && _oDocVentaRef._Cabecera._Divisa != brinoria.@global.EW_GLOBAL._Moneda._Codigo;
                    // With no freight, a base-currency document or a zero foreign amount, the
                    // stored freight amount is left unchanged.
                    if (_oDocVentaRef._Pie._Portes != null && flag && _oDocVentaRef._Pie._Portes._ImporteDivisa != 0)
                    {
                        // Converts using this header's own currency and exchange rate, passing the
                        // currency's sale price mask.
                        _oDocVentaRef._Pie._Portes._Importe = brinoria.ewbase.Divisa._Convertir_Importe_Moneda(_oDocVentaRef._Pie._Portes._ImporteDivisa, _Divisa, brinoria.@global.EW_GLOBAL._Moneda._Codigo, _oDivisa._MascaraPrecioVenta._Mascara_VFP, _Cambio);
                        _oDocVentaRef._Pie._Portes._Save();
                    }
                }
                else
                {
                    // Reached for single-currency or empty documents.
                    _oDocVentaRef._Refrescar_Form();
                }
            }

        }

    }
}
