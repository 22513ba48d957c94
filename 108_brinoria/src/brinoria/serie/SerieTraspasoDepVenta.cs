/*
 * Follows the same routing as MontajeTraspasoDepVenta but through a Serie object. A sales deposit
 * destination cancels the deposit, an order line gets no transfer, and anything else becomes a
 * delivery note. Selections are stored only on sales deposit lines, and candidates come from
 * _ConsultarDepser.
 */
using System.Collections.Generic;
using System.Data;
using brinoria.interficies;
using brinoria.docsven;
using brinoria.docventatpv;

namespace brinoria.serie
{
    public class SerieTraspasoDepVenta : SerieTraspaso
    {
        protected override void TraspasoSeries_Ejecutar(IDocumentLinea toLineaOrigen, IDocumentLinea toLineaDestino, string lcSerie)
        {
            using (brinoria.serie.Serie oSerie = new Serie(lcSerie, toLineaOrigen))
            {

                // The type checks run in order, so a destination that is both a deposit line and
                // an order line takes the deposit branch.
                if (toLineaDestino is obveVanLinDEPOSITO)
                {
                    oSerie._Traspasar_DepVentaToAnulacionDepVenta(toLineaOrigen, toLineaDestino);
                }
                else if (toLineaDestino is obveVanLinPED)
                {
                }
                else
                {
                    oSerie._Traspasar_DepToAlbVenta(toLineaOrigen, toLineaDestino);
                }

            }
               
        }

        protected override void TraspasoSeries_Guardar_Seleccionados(IDocumentLinea toLinea, List<string> tlisSeleccionadas)
        {
            if (toLinea is obveVanLinDEPOSITO)
            {
                ((obveVanLinDEPOSITO)toLinea)._Traspasar_Extensiones = tlisSeleccionadas;
            }
        }

        protected override bool TraspasoSeries_ObtenerCandidatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            // Throws InvalidCastException when the line lacks IDocumentoLineaExtensiones.
            return _ConsultarDepser((IDocumentoLineaExtensiones)toLinea, ref tdtDatos, true, "");
        }

        protected override decimal TraspasoSeries_Valor_Traspaso(IDocumentLinea toLinea, decimal lnValor)
        {
            return lnValor;
        }
    }
}
