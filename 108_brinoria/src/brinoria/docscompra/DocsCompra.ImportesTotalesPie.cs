/*
 * Exposes a document's footer totals, with _TotalImporte converting the stored total into the
 * global currency when needed and the other properties returning stored fields.
 */
#pragma warning disable CS0114
#pragma warning disable CS0109

using brinoria.db;
using brinoria.ewbase;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using System.Data.Common;
using brinoria.interficies;
using brinoria.@global;


namespace brinoria.docscompra
{
  public partial class DocsCompra
  {
    public partial class ewDocCompraPie : IDocCompraPie, IGetPropiedades, ISageReportsFilterProvider
    {
      public decimal _TotalImporte
      {
        get
        {
          decimal val = _nTotalDocumento;
          // The flag and a differing header currency must both hold; otherwise the stored total is
          // returned as is, with no conversion or rounding.
          if (_oDocumentoRef._llDivisa && _oDocumentoRef._Cabecera._Divisa != EW_GLOBAL._Moneda._Codigo)
          {
            val = Divisa._Convertir_Importe_Moneda(val, _oDocumentoRef._Cabecera._Divisa, EW_GLOBAL._Moneda._Codigo, _oDocumentoRef._Cabecera._oDivisa._MascaraPrecioVenta._Mascara_VFP, _oDocumentoRef._Cabecera._Cambio);
            // After conversion, the value is rounded with the global currency's amount mask.
            val = EW_GLOBAL._Moneda._MascaraImporte.Redondeo(val);
          }
          return val;
        }
      }

      /// <summary>
      /// This is the same stored total, always in the document's own currency.
      /// </summary>
      public decimal _TotalImporteDivisa => _nTotalDocumento;

      public decimal _TotalBase => _nTotalBase;

      public decimal _TotalPP => _nTotalPP;

      public bool _RecEquiv
      {
        get => _lRecequiv;
        set => _lRecequiv = value;
      }
    }
  }
}
