/*
 * Handles sales lines whose codes go through Montaje rather than Serie. ShowImpl opens a LinVenDet
 * editor for the line and returns how many codes were filled, TraspasoSeries_Ejecutar sends the
 * codes to a deposit or a delivery note, and selections are stored on quote or order lines. No
 * candidate query runs, so TraspasoSeries_ObtenerCandidatos only reports success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.interficies;
using System.Data;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.serie.Clases;

namespace brinoria.serie
{
    public class MontajeTraspasoVenta : SerieTraspaso
    {
        protected override decimal ShowImpl(IDocumentLinea toLinea, object toValues, string tcAlmacen = "", bool tlAuto = true, DateTime? tdFecha = null)
        {
            LinVenDet<LinVenDetSeriesMontajes> oVenDet = new LinVenDet<LinVenDetSeriesMontajes>();

            oVenDet._Lineas = toLinea;
            // A blank or whitespace warehouse leaves the editor's own _AlmacenOperaciones in
            // place.
            if (!String.IsNullOrWhiteSpace(tcAlmacen)) oVenDet._AlmacenOperaciones = tcAlmacen;
            oVenDet._Load();
            // Codes already held by this line are taken out of ReservaDeSeries before the dialog,
            // and the list left after _Show is added back, so edits in the dialog replace the
            // line's earlier reservation.
            ReservaDeSeries.Remove(toLinea, oVenDet._lisCodigos.Select(e => e._Codigo).ToList());

            oVenDet._Show();

            ReservaDeSeries.Add(toLinea, oVenDet._lisCodigos.Select(e => e._Codigo).ToList());
            // Only non-empty codes count, so three rows with one blank give 2; no sign is applied
            // for negative units here.
            return Convert.ToDecimal(oVenDet._lisCodigos.Count(ele => !String.IsNullOrEmpty(ele._Codigo)));
        }

        protected override void TraspasoSeries_Ejecutar(IDocumentLinea toLineaOrigen, IDocumentLinea toLineaDestino, string lcSerie)
        {
            using (Montaje oMontaje = new Montaje(lcSerie, toLineaOrigen))
            {
                if (toLineaDestino is obveVanLinDEPOSITO)
                {
                    oMontaje._Traspasar_SinSerieToDepVenta(toLineaOrigen, toLineaDestino);
                }
                else if (toLineaDestino is obveVanLinPED)
                {
                }
                else
                {
                    oMontaje._Traspasar_SinSerieToAlbVenta(toLineaOrigen, toLineaDestino);
                }
            }
        }

        protected override void TraspasoSeries_Guardar_Seleccionados(IDocumentLinea toLinea, List<string> tlisSeleccionadas)
        {
            if (toLinea is obveVanLinPRESUP)
            {
                ((obveVanLinPRESUP)toLinea)._Traspasar_Extensiones = tlisSeleccionadas;
            }
            else if (toLinea is obveVanLinPED)
            {
                ((obveVanLinPED)toLinea)._Traspasar_Extensiones = tlisSeleccionadas;
            }
        }

        protected override bool TraspasoSeries_ObtenerCandidatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            return true;
        }

    }
}
