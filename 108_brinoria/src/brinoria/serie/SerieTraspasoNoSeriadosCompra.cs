/*
 * Handles purchase lines for items without serial numbers. ShowImpl lets the user fill codes in a
 * LinVenDet editor and returns a signed count, and TraspasoSeries_Ejecutar moves the codes to a
 * purchase deposit or a delivery note. CancelarTraspasoImpl undoes a pending transfer by releasing
 * its reservations and calling _RetrocederContador. ShowImpl and CancelarTraspasoImpl both update
 * ReservaDeSeries for the line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using brinoria.interficies;
using brinoria.docsven;
using brinoria.serie.Clases;
using brinoria.docventatpv;
using brinoria.docscompra;

namespace brinoria.serie
{
    public class SerieTraspasoNoSeriadosCompra : SerieTraspaso
    {
        protected override decimal ShowImpl(IDocumentLinea toLinea, object toValues, string tcAlmacen = "", bool tlAuto = true, DateTime? tdFecha = null)
        {
            // Trace output is written only while a debugger is attached, and it records the thread
            // id of each step.
            System.Diagnostics.Trace.WriteLineIf(Debugger.IsAttached, $"SerieTraspasoNoSeriadosCompra => Ejecutando _Show en thread {Thread.CurrentThread.ManagedThreadId}.");

            LinVenDet<LinVenDetSeries> oVenDet = new LinVenDet<LinVenDetSeries>();

            oVenDet._Lineas = toLinea;
            // The sign carries the direction of the line: -4 units with 4 filled codes return -4,
            // and zero units count as positive.
            decimal lnSigno = (toLinea._Unidades < 0 ? -1 : 1);
            if (!String.IsNullOrWhiteSpace(tcAlmacen)) oVenDet._AlmacenOperaciones = tcAlmacen;
            oVenDet._Load();
            // The line's loaded codes are released before the dialog, and the list left after
            // _Show is reserved again.
            ReservaDeSeries.Remove(toLinea, oVenDet._lisCodigos.Select(e => e._Codigo).ToList());

            oVenDet._Show();

            ReservaDeSeries.Add(toLinea, oVenDet._lisCodigos.Select(e => e._Codigo).ToList());

            return lnSigno * Convert.ToDecimal(oVenDet._lisCodigos.Count(ele => !String.IsNullOrEmpty(ele._Codigo)));
        }

        protected override void TraspasoSeries_Ejecutar(IDocumentLinea toLineaOrigen, IDocumentLinea toLineaDestino, string lcSerie)
        {
            System.Diagnostics.Trace.WriteLineIf(Debugger.IsAttached, $"SerieTraspasoNoSeriadosCompra => Ejecutando TraspasoSeries_Ejecutar en thread {Thread.CurrentThread.ManagedThreadId}.");
            using (brinoria.serie.Serie oSerie = new Serie(lcSerie, toLineaOrigen))
            {
                // Purchase deposit destinations use _Traspasar_SinSerieToDepCompra; every other
                // destination is treated as a delivery note.
                if (toLineaDestino is ewDocCompraLinDEPOSITO)
                {
                    oSerie._Traspasar_SinSerieToDepCompra(toLineaOrigen, toLineaDestino);
                }
                else
                {
                    oSerie._Traspasar_SinSerieToAlbCompra(toLineaOrigen, toLineaDestino);
                }
            }
        }

        protected override void TraspasoSeries_Guardar_Seleccionados(IDocumentLinea toLinea, List<string> tlisSeleccionadas)
        {
            System.Diagnostics.Trace.WriteLineIf(Debugger.IsAttached, $"SerieTraspasoNoSeriadosCompra => Ejecutando TraspasoSeries_Guardar_Seleccionados en thread {Thread.CurrentThread.ManagedThreadId}.");
            // Only proposal and order lines keep the selection; other line types ignore it.
            if (toLinea is ewDocCompraLinPROPUESTA)
            {
                ((ewDocCompraLinPROPUESTA)toLinea)._Traspasar_Extensiones = tlisSeleccionadas;
            }
            else if(toLinea is ewDocCompraLinPEDIDO)
            {
                ((ewDocCompraLinPEDIDO)toLinea)._Traspasar_Extensiones = tlisSeleccionadas;
            }
            
        }

        protected override bool TraspasoSeries_ObtenerCandidatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            return true;
        }

        protected override bool CancelarTraspasoImpl(IDocumentLinea toLinea)
        {
            System.Diagnostics.Trace.WriteLineIf(Debugger.IsAttached, $"SerieTraspasoNoSeriadosCompra => Ejecutando _CancelarTraspaso en thread {Thread.CurrentThread.ManagedThreadId}.");

            // With nothing stored there is nothing to undo, so the cancel counts as successful.
            if (((IDocCompraLin)toLinea)._Traspasar_Extensiones == null) return true;

            // The stored extension must be a TraspasoSeriesInfo; any other type makes the as-cast
            // yield null, and reading _Series then throws.
            var lisSeriesGuardadas = (((IDocCompraLin)toLinea)._Traspasar_Extensiones as TraspasoSeriesInfo)._Series;

            ReservaDeSeries.Remove(toLinea, lisSeriesGuardadas);

            // Runs after the reservations are released and uses the same list of codes.
            _RetrocederContador(lisSeriesGuardadas);

            ((IDocCompraLin)toLinea)._Traspasar_Extensiones = null;

            // The extension has just been cleared, so a second cancel on the same line takes the
            // early null return.
            return true;
        }

        protected override decimal TraspasoSeries_Valor_Traspaso(IDocumentLinea toLinea, decimal lnValor)
        {
            return lnValor;
        }

    }
}
