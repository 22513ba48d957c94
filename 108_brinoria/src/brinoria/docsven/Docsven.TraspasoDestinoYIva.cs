using System;
using System.Collections; // Para ArrayList
using System.Data;
using System.ComponentModel; // Para IListSource y ComponentResourceManager
using System.Globalization; // Para NumberFormatInfo
using System.Drawing; // Para imágenes/logotipo
using System.Drawing.Imaging; // Para propiedades imágenes/logotipo
using System.IO; // Para Stream
using System.Text.RegularExpressions; // Expresiones regulares
using brinoria.reports; // Para generar Listados/Contratos
using brinoria.ewbase;
using brinoria.images;
using brinoria.interficies;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> : IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie>, brinoria.interficies.IDocumentoTipado, brinoria.interficies.IDocumentoImprimible, brinoria.interficies.ISageReportsFilterProvider, brinoria.interficies.ISageReportsDataProvider, brinoria.interficies.ISageReportsEditDataProvider, System.IDisposable, brinoria.interficies.IDivisaOperable, brinoria.interficies.IDivisaOperableTipoCambio, brinoria.interficies.IProgresoObservable<brinoria.ewbase.ProgresoProceso>, System.ComponentModel.INotifyPropertyChanged, brinoria.interficies.IGestionDocumental, brinoria.interficies.IMarcaImpreso, brinoria.interficies.IAddons, brinoria.interficies.IGetPropiedades where _TipoDocCab : IDocVentaCab
            where _TipoDocLin : IDocVentaLin
            where _TipoDocPie : IDocVentaPie
        {
            /// <summary>
            /// Delivery-note conversion settings for the requested target document type. The
            /// sales documents that can be transferred (order, quote, deposit) override it; any
            /// other returns null, as the purchase documents' base does, so callers must check
            /// the result before using it.
            /// </summary>
            public virtual ConfiguradorTraspasoAlbaran _Obtener_Config_Traspaso_DocDestino(ConfiguradorTraspasoAlbaran._DestinosTraspaso teDestinoTraspaso = ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran)
            {
                return null;
            }


            #region Operación Cálculo del IVA
            /// <summary>
            /// Calcula el IVA de las líneas del documento
            /// </summary>
            public DataTable _Calcular_Iva(ref decimal tnTotalSinIva, ref decimal tnTotalConIva, ref decimal tnTotalPronto, ref decimal tnTotalRecFinan, ref decimal tnRetencionDoc, ref decimal tnTotalPuntoVerde,
                ref TipoRetencionVentas teTipoRetFiscNoFisc, ref decimal tnRetencionDocPorcen)
            {
                // Convenience overload that always passes true as the last argument of the full
                // overload. The ref totals (net, gross, early-payment discount, financing
                // surcharge, withholding, recycling fee, withholding type and percentage) are
                // filled in by the full overload. Callers need to pass variables that can receive
                // these values.
                return _Calcular_Iva(ref tnTotalSinIva, ref tnTotalConIva, ref tnTotalPronto, ref tnTotalRecFinan, ref tnRetencionDoc, ref tnTotalPuntoVerde, ref teTipoRetFiscNoFisc, ref tnRetencionDocPorcen, true);
            }
            #endregion
        }
    }
}
