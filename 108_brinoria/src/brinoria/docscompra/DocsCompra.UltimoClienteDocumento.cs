/*
 * Fills in an empty client on a purchase document line by copying the client of the line with the
 * highest line number among the other lines, when per-line clients are enabled.
 */
using System;
using System.Linq;
using System.ComponentModel;
using brinoria.ewbase;
using brinoria.interficies;


namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> : IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie>, IDocumentoTipado, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, ISageReportsEditDataProvider, IDocumentoImprimibleVFP, IDisposable, IDivisaOperableTipoCambio, IDivisaOperable, IProgresoObservable<ProgresoProceso>, INotifyPropertyChanged, IGestionDocumental, IMarcaImpreso, IAddons, IGetPropiedades
            where _TipoDocCompraCab : IDocCompraCab
            where _TipoDocCompraLin : IDocCompraLin
            where _TipoDocCompraPie : IDocCompraPie
        {
            private void Ultimo_Cliente_Documento(dynamic toLinea)
            {
                // Nothing changes when per-line clients are off, when the line already names a
                // client, or when there are no lines.
                if (!_llLineasCliente || !string.IsNullOrWhiteSpace(toLinea._Cliente) || _Lineas.Count == 0)
                    return;

                var ulClientePorDoc = (from lnlinia in _Lineas.ToList()
                                       where lnlinia._Linea != toLinea._Linea
                                       select lnlinia);

                // An empty result means the line is the only one; returning here also keeps the
                // later Max from running on an empty sequence.
                if (ulClientePorDoc == null || ulClientePorDoc.Count() == 0)
                {
                    ulClientePorDoc = null;
                    return;
                }

                ulClientePorDoc = null;

                // With other lines numbered 1, 2 and 5, this gives 5.
                int maxNLinea = (from lnlinia in _Lineas.ToList()
                                 where lnlinia._Linea != toLinea._Linea
                                 select lnlinia).Max(lnlinia => lnlinia._Linea);

                _TipoDocCompraLin oLinea = _FindLinea(maxNLinea);
                // A line being transferred keeps its empty client.
                if (oLinea != null && !toLinea._Traspasando)
                {
                    toLinea._Cliente = oLinea._Cliente;
                }
            }
        }
    }
}
