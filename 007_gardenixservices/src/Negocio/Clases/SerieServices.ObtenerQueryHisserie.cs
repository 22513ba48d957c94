/*
 * Builds the SQL text that records a serial-number history entry for a given operation.
 * Service-specific operations each set a product type, a document type code, a cost, a price and
 * an observation text. They then hand these, with the company and number, to QueryInsertarHisserie
 * (material and sale moves) or QueryInsertarHisserieServices (service header moves). Any other
 * operation falls back to the base class's builder. Every result passes through
 * __ToConcatenableQuery before it is returned.
 */
using System;




using System.Data.SqlClient;

using brinoria;


using brinoria.serie;


namespace gardenix.services.Negocio.Clases
{
    public partial class SerieServices : brinoria.serie.Serie
    {
        /// <summary>
        /// Override of the base signature: it forwards to the overload below with empty company and
        /// number strings, so callers using the base signature never supply them.
        /// </summary>
        protected override string ObtenerQueryHisserie(eOperacionesHisserie teOperacion, decimal tnCoste = 0, string tcObserva = "", string tcDocumento = "", bool tlUsarParametroCoste = false)
        {
            return ObtenerQueryHisserie(teOperacion, "", "", tnCoste, tcObserva, tcDocumento, tlUsarParametroCoste);
        }

        /// <summary>
        /// tcEmpresa and lcNumero are passed on to the insert builders in every branch except the
        /// sale transfer. tnCoste, tcObserva and tlUsarParametroCoste are used only in the default
        /// branch.
        /// </summary>
        protected string ObtenerQueryHisserie(eOperacionesHisserie teOperacion, string tcEmpresa = "", string lcNumero = "", decimal tnCoste = 0, string tcObserva = "", string tcDocumento = "", bool tlUsarParametroCoste = false)
        {
            string lcFormula = string.Empty;
            string lcTipopro = string.Empty;
            string lcTipodoc = string.Empty;
            decimal lnCostepar = 0;
            // The default price comes from the current document line only when _oDocLin exists and
            // its runtime type has a property named _Precio; otherwise it starts at 0.
            decimal lnPrecePar = _oDocLin != null && _oDocLin.GetType().GetProperty("_Precio") != null ? _oDocLin._Precio : 0;
            string lcObserva = string.Empty;

            switch (teOperacion)
            {
                case eOperacionesHisserie.SERVICE_material_Alta:
                    lcTipopro = "SERVICEMATERIAL";
                    lcTipodoc = "B";
                    lnCostepar = _Coste();
                    lnPrecePar = lnPrecePar;
                    // The sign of the line's units picks the text: 2 units gives the "used" text,
                    // and -1 gives "Reasignar la serie".
                    lcObserva = Convert.ToInt32(_oDocLin._Unidades) >= 0 ? "Serie usada en el material de un servicio" : "Reasignar la serie";
                    lcFormula = QueryInsertarHisserie(lcTipopro, lcTipodoc, lnCostepar, lnPrecePar, lcObserva, false, tcEmpresa, lcNumero);
                    break;
                case eOperacionesHisserie.SERVICE_material_Baja:
                    lcTipopro = "SERVICEMATERIAL";
                    lcTipodoc = "A";
                    lnCostepar = _Coste();
                    lnPrecePar = lnPrecePar;
                    // Same sign rule as the alta case, with the cancellation text for non-negative
                    // units.
                    lcObserva = Convert.ToInt32(_oDocLin._Unidades) >= 0 ? "Serie anulada en el material de un servicio" : "Reasignar la serie";
                    lcFormula = QueryInsertarHisserie(lcTipopro, lcTipodoc, lnCostepar, lnPrecePar, lcObserva, false, tcEmpresa, lcNumero);

                    break;
                // Header cases keep the price taken from the document line and write through the
                // services-specific builder.
                case eOperacionesHisserie.SERVICE_cabecera_Baja:
                    lcTipopro = "SERVICE";
                    lcTipodoc = "B";
                    lnCostepar = _Coste();
                    lcObserva = "Borrada del servicio";
                    lcFormula = QueryInsertarHisserieServices(lcTipopro, lcTipodoc, lnCostepar, lnPrecePar, lcObserva, false, tcEmpresa, lcNumero);
                    break;
                case eOperacionesHisserie.SERVICE_cabecera_Alta:
                    lcTipopro = "SERVICE";
                    lcTipodoc = "A";
                    lnCostepar = _Coste();
                    lcObserva = "Serie entrada en un servicio";
                    lcFormula = QueryInsertarHisserieServices(lcTipopro, lcTipodoc, lnCostepar, lnPrecePar, lcObserva, false, tcEmpresa, lcNumero);
                    break;
                case eOperacionesHisserie.Traspaso_Empresa:
                    // The "*CABECERA*" marker in tcDocumento selects the header entry. Any other
                    // value writes a material entry. Both transfers record zero cost and price.
                    if (tcDocumento == "*CABECERA*")
                    {
                        lcTipopro = "SERVICE";
                        lcTipodoc = "M";
                        lnCostepar = 0;
                        lnPrecePar = 0;
                        lcObserva = "Traspaso entre empresas";
                        lcFormula = QueryInsertarHisserieServices(lcTipopro, lcTipodoc, lnCostepar, lnPrecePar, lcObserva, false, tcEmpresa, lcNumero);
                    }
                    else
                    {
                        lcTipopro = "SERVICEMATERIAL";
                        lcTipodoc = "M";
                        lnCostepar = 0;
                        lnPrecePar = 0;
                        lcObserva = "Traspaso entre empresas del material de un servicio";
                        lcFormula = QueryInsertarHisserie(lcTipopro, lcTipodoc, lnCostepar, lnPrecePar, lcObserva, false, tcEmpresa, lcNumero);
                    }
                    break;
                // The sale transfer uses _Coste() as both cost and price. It calls the builder
                // without the company and number arguments.
                case eOperacionesHisserie.SERVICE_Traspaso_ToAlbaran:
                    lcTipopro = "VENTA";
                    lcTipodoc = "M";
                    lnCostepar = _Coste();
                    lnPrecePar = _Coste();
                    lcObserva = "Traspaso de servicios a albaranes";
                    lcFormula = QueryInsertarHisserie(lcTipopro, lcTipodoc, lnCostepar, lnPrecePar, lcObserva);
                    break;
                default:
                    // Unhandled operations get the caller's original cost, observation, document
                    // and flag, unchanged.
                    lcFormula = base.ObtenerQueryHisserie(teOperacion, tnCoste, tcObserva, tcDocumento, tlUsarParametroCoste);
                    break;
            }
            return lcFormula.__ToConcatenableQuery();
        }
    }
}
