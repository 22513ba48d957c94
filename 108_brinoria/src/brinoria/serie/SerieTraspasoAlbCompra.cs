/*
 * Transfers serial numbers from a purchase delivery-note line to a sales delivery note with a
 * Serie object. It keeps the selected numbers on purchase delivery-note lines and looks up
 * candidates with _ConsultarComser.
 */
using System.Collections.Generic;
using brinoria.interficies;
using brinoria.docscompra;
using System.Data;

namespace brinoria.serie
{
    public class SerieTraspasoAlbCompra: SerieTraspaso
    {
        protected override void TraspasoSeries_Ejecutar(IDocumentLinea toLineaOrigen, IDocumentLinea toLineaDestino, string lcSerie)
        {
            using (brinoria.serie.Serie oSerie = new Serie(lcSerie, toLineaOrigen))
            {
                
                oSerie._Traspasar_AlbCompraToAlbVenta(toLineaOrigen, toLineaDestino);
            }
               
        }

        protected override void TraspasoSeries_Guardar_Seleccionados(IDocumentLinea toLinea, List<string> tlisSeleccionadas)
        {
            // Lines of any other type are left untouched, so the selection is dropped.
            if (toLinea is ewDocCompraLinALBARAN)
            {
                ((ewDocCompraLinALBARAN)toLinea)._Traspasar_Extensiones = tlisSeleccionadas;
            }
        }

        protected override bool TraspasoSeries_ObtenerCandidatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            // The hard cast throws InvalidCastException if the line does not implement
            // IDocCompraLin.
            return _ConsultarComser((IDocCompraLin)toLinea, ref tdtDatos, true, "", "");
        }

        protected override decimal TraspasoSeries_Valor_Traspaso(IDocumentLinea toLinea, decimal lnValor)
        {
            return lnValor;
        }

    }
}
