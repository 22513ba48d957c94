/*
 * Handles sales lines for items without serial numbers. ShowImpl collects codes in a LinVenDet
 * editor and returns a signed quantity, counted in boxes when the line has boxes.
 * TraspasoSeries_Ejecutar sends the codes to a sales deposit or a delivery note through Serie, and
 * selections are kept on quote or order lines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.interficies;
using brinoria.cliente;
using brinoria.docsven;
using brinoria.serie.Clases;
using brinoria.docventatpv;

namespace brinoria.serie
{
    public class SerieTraspasoNoSeriadosVenta : SerieTraspaso
    {
        protected override decimal ShowImpl(IDocumentLinea toLinea, object toValues, string tcAlmacen = "", bool tlAuto = true, DateTime? tdFecha = null)
        {
            LinVenDet<LinVenDetSeries> oVenDet = new LinVenDet<LinVenDetSeries>();

            oVenDet._Lineas = toLinea;
            // Negative units make the result negative; zero or positive units keep it positive.
            decimal lnSigno = (toLinea._Unidades < 0 ? -1 : 1);
            if (!String.IsNullOrWhiteSpace(tcAlmacen)) oVenDet._AlmacenOperaciones = tcAlmacen;
            oVenDet._Load();
            // Reservations for the loaded codes are dropped before the dialog, and the list left
            // after the dialog is reserved again.
            ReservaDeSeries.Remove(toLinea, oVenDet._lisCodigos.Select(e => e._Codigo).ToList());

            oVenDet._Show();

            ReservaDeSeries.Add(toLinea, oVenDet._lisCodigos.Select(e => e._Codigo).ToList());

            // Both the box count and the item's _Unicaja must be non-zero; dividing by a zero
            // _Unicaja would throw DivideByZeroException, so the plain count is used instead.
            if (((ILineaTraspasable)toLinea)._Cajas != 0 && ((ILineaTraspasable)toLinea)._oArticulo._Unicaja != 0)
            {
                // Converts codes to boxes: 12 filled codes with _Unicaja 6 give 2, or -2 when
                // units are negative. The casts throw if the line lacks ILineaTraspasable.
                return lnSigno * Convert.ToDecimal(oVenDet._lisCodigos.Count(ele => !String.IsNullOrEmpty(ele._Codigo))) / ((ILineaTraspasable)toLinea)._oArticulo._Unicaja;
            }else
            {
                return lnSigno * Convert.ToDecimal(oVenDet._lisCodigos.Count(ele => !String.IsNullOrEmpty(ele._Codigo)));
            }

        }

        protected override void TraspasoSeries_Ejecutar(IDocumentLinea toLineaOrigen, IDocumentLinea toLineaDestino, string lcSerie)
        {
           
            using (brinoria.serie.Serie oSerie = new Serie(lcSerie, toLineaOrigen))
            {
                // An order destination gets no transfer step; destinations that are neither
                // deposits nor orders become delivery notes.
                if (toLineaDestino is obveVanLinDEPOSITO)
                {
                    oSerie._Traspasar_SinSerieToDepVenta(toLineaOrigen, toLineaDestino);
                }
                else if (toLineaDestino is obveVanLinPED)
                {
                }
                else
                {
                    oSerie._Traspasar_SinSerieToAlbVenta(toLineaOrigen, toLineaDestino);
                }
            }
        }

        protected override void TraspasoSeries_Guardar_Seleccionados(IDocumentLinea toLinea, List<string> tlisSeleccionadas)
        {
            if (toLinea is obveVanLinPRESUP)
            {
                ((obveVanLinPRESUP)toLinea)._Traspasar_Extensiones = tlisSeleccionadas;
            }else if(toLinea is obveVanLinPED)
            {
                ((obveVanLinPED)toLinea)._Traspasar_Extensiones = tlisSeleccionadas;
            }
            
        }

        protected override bool TraspasoSeries_ObtenerCandidatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            return true;
        }

        protected override decimal TraspasoSeries_Valor_Traspaso(IDocumentLinea toLinea, decimal lnValor)
        {
            // Both branches return the value unchanged.
            if (toLinea is obveVanLinPRESUP)
            {
                return lnValor;
            }else
            {
                return lnValor;
            }
        }

    }
}
