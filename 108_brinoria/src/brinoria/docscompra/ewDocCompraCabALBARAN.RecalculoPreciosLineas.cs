/*
 * Recalculates prices on a purchase delivery note's lines. In multi-currency documents it
 * refreshes the additional costs before the base recalculation, then converts the freight from the
 * document currency into the global currency and saves it.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

using brinoria.ewbase;

using brinoria.docscompra;

using brinoria.@global;
using brinoria.db;
using brinoria.interficies;


using CallaBex.SII.Interfaces;

using System.Data.SqlTypes;

namespace brinoria.docscompra
{
    public partial class ewDocCompraCabALBARAN : DocsCompra.ewDocCompraCab, IMarcaFacturable
    {
        protected override void _RecalculoPreciosLineas()
        {
            // The additional costs are refreshed before the base recalculation runs.
            if (_oDocumentoRef._Multidivisa && _GastosAdicionales != null) {
                _GastosAdicionales._CotizacionDocumento();
            }

            base._RecalculoPreciosLineas(); // invoca el recalculo de las lineas

            // A zero foreign-currency freight amount skips the conversion, so the stored local
            // amount stays as it was.
            if (_oDocumentoRef._Pie._Portes != null && _oDocumentoRef._Multidivisa && _oDocumentoRef._Pie._Portes._ImporteDivisa != 0)
            {
                _oDocumentoRef._Pie._Portes._Importe = brinoria.ewbase.Divisa._Convertir_Importe_Moneda(_oDocumentoRef._Pie._Portes._ImporteDivisa, _Divisa, brinoria.@global.EW_GLOBAL._Moneda._Codigo, _oDivisa._MascaraPrecioVenta._Mascara_VFP, _Cambio);
                _oDocumentoRef._Pie._Portes._Save();
            }
        }
    }
}
