/*
 * Assigns series to a document line for service documents by loading a series-detail form bound to
 * that line. If the form loads and `_Show` returns true for a materials line, the line's units are
 * set to its units-with-series count, its series are repainted, and stock is discounted and then
 * updated on the parent. After a successful load, cost is recalculated for sales documents and for
 * the "Otros" general type.
 */
using gardenix.services.Negocio.Clases;
using System;
using System.Linq;
using gardenix.services.Negocio.Documentos;
using brinoria.serie.UserControls;
using brinoria.enumerations;
using static brinoria.ewbase.ewMante;
using brinoria.serie;
using System.Dynamic;
using brinoria.@global;

namespace gardenix.services.Visual.UserControls
{
    public class BotonExtensionSeriesImplServices : BotonExtensionSeriesImpl
    {
        public BotonExtensionSeriesImplServices() : base(eTipoExtension.series) { }

        public BotonExtensionSeriesImplServices(object toDocumento) : base(eTipoExtension.series) { }

        protected override int AsignarSeries(dynamic toLinea, decimal tnOldUnidades = 0, Boolean tlAutomatico = false)
        {
            if (tnOldUnidades == 0 && !tlAutomatico)
            {
                tnOldUnidades = toLinea._Unidades;
            }
            var loForm = new LinVenDetServices<LinVenDetSeriesServices>
            {
                _Lineas = toLinea
            };

            if (loForm._Load())
            {

                var lnClonandoLinea = !EsUnDocumentoDeVenta();

                // Non-sales documents always reach this step; sales documents reach it only when
                // the document is not cloning a line.
                if (lnClonandoLinea || EsUnDocumentoDeVenta() && !getDocumento()._ClonandoLinea)
                {
                    // The recursive-call flag is set only around the units assignment and cleared
                    // right after it.
                    if (loForm._Show(false) && toLinea is ServiceMateriales.Linia)
                    {
                        ((ServiceMateriales.Linia)toLinea).lUnidadesLlamadaRecursiva = true;
                        ((ServiceMateriales.Linia)toLinea)._Unidades = ((ServiceMateriales.Linia)toLinea)._UnidadesConSerie;
                        ((ServiceMateriales.Linia)toLinea).lUnidadesLlamadaRecursiva = false;

                        ((Services)((ServiceMateriales)((ServiceMateriales.Linia)toLinea)._Parent)._DocService)._FormMante._Pintar_Series(null, ((ServiceMateriales.Linia)toLinea)._Linea);

                        ((ServiceMateriales)((ServiceMateriales.Linia)toLinea)._Parent)._DescontarStock(toLinea);

                        ((ServiceMateriales)((ServiceMateriales.Linia)toLinea)._Parent)._ActualizarStock(toLinea);
                    }
                }
                

                // The variable is reused here and now holds true only for sales documents.
                lnClonandoLinea = EsUnDocumentoDeVenta();

                if (lnClonandoLinea || getDocumento()._TipoDocumentoGeneral == eTipoDocumentoGeneral.Otros)
                {
                    toLinea._Recalcular_Coste();
                }
            }

            // The result counts series codes that are neither null nor empty, so codes "A", "" and
            // null give 1.
            return loForm._lisCodigos.Count(loSerie => !string.IsNullOrEmpty(loSerie._Codigo));
        }

        /// <summary>
        /// Every line handled by this button is treated as an article line.
        /// </summary>
        protected override bool laLineaEsDeArticulo()
        {
            return true;
        }
    }
}
