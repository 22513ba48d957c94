/*
 * Transfers serial numbers from a purchase deposit line to a purchase delivery note with a Serie
 * object. It stores selections only on purchase deposit lines, finds candidates through
 * _ConsultarDepcser and returns the transfer value as given.
 */
using System.Collections.Generic;
using brinoria.interficies;
using System.Data;
using brinoria.docscompra;

namespace brinoria.serie
{
    public class SerieTraspasoDepCompra: SerieTraspaso
    {

        protected override void TraspasoSeries_Ejecutar(IDocumentLinea toLineaOrigen, IDocumentLinea toLineaDestino, string lcSerie)
        {
            using (brinoria.serie.Serie oSerie = new Serie(lcSerie, toLineaOrigen))
            {
                
                // Every destination line, whatever its type, goes through
                // _Traspasar_DepcToAlbCompra.
                oSerie._Traspasar_DepcToAlbCompra(toLineaOrigen, toLineaDestino);
            }
               
        }

        protected override void TraspasoSeries_Guardar_Seleccionados(IDocumentLinea toLinea, List<string> tlisSeleccionadas)
        {
            if (toLinea is ewDocCompraLinDEPOSITO)
            {
                ((ewDocCompraLinDEPOSITO)toLinea)._Traspasar_Extensiones = tlisSeleccionadas;
            }
        }

        protected override bool TraspasoSeries_ObtenerCandidatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            // Throws InvalidCastException when the line does not implement IDocCompraLin.
            return _ConsultarDepcser((IDocCompraLin)toLinea, ref tdtDatos, true, "");
        }

        protected override decimal TraspasoSeries_Valor_Traspaso(IDocumentLinea toLinea, decimal lnValor)
        {
            return lnValor;
        }

    }
}
