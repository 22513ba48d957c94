/*
 * Moves codes out of a sales deposit line through a Montaje object, and picks the transfer by the
 * type of the destination line. It stores selected codes on deposit lines, takes candidates from
 * _ConsultarDepser and passes the transfer value through unchanged.
 */
using System.Collections.Generic;
using brinoria.interficies;
using System.Data;
using brinoria.docsven;

namespace brinoria.serie
{
    public class MontajeTraspasoDepVenta : SerieTraspaso
    {
        public MontajeTraspasoDepVenta()
        {
            // Sets the inherited _Modelo flag after the base constructor has run;
            // SerieTraspasoDepVenta does not set it.
            _Modelo = true;
        }

        protected override void TraspasoSeries_Ejecutar(IDocumentLinea toLineaOrigen, IDocumentLinea toLineaDestino, string lcSerie)
        {
            // The using block disposes the Montaje even when a transfer call throws.
            using (Montaje oMontaje = new Montaje(lcSerie, toLineaOrigen))
            {

                // A deposit destination cancels the deposit, an order destination gets no transfer
                // step, and any other destination becomes a delivery note.
                if (toLineaDestino is obveVanLinDEPOSITO)
                {
                    oMontaje._Traspasar_DepVentaToAnulacionDepVenta(toLineaOrigen, toLineaDestino);
                }
                else if (toLineaDestino is obveVanLinPED)
                {
                }
                else
                {
                    oMontaje._Traspasar_DepToAlbVenta(toLineaOrigen, toLineaDestino);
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
            return _ConsultarDepser((IDocumentoLineaExtensiones)toLinea, ref tdtDatos, true, "");
        }

        protected override decimal TraspasoSeries_Valor_Traspaso(IDocumentLinea toLinea, decimal lnValor)
        {
            return lnValor;
        }
    }
}
