// Written from its callers: generarDocumentos (GenerarDocumentosVenta.GenerarDocumentos.cs) fills the lines of each
// document it creates with detalleDocumento once cabeceraDocumento has filled the header, and
// _GenerarDocumentoLineas (GenerarDocumentosVenta.cs) does the same for a single template. It puts
// together the line helpers of this class: obtenerArticulosPlantilla reads the template lines,
// obtenerPrecio picks the price, controlErrorAsignacionCampo checks every field that is set,
// tratamientoDesgloseEscandallo drops the kit components added on their own when the template
// carries them and forzarUsaLotes keeps lots from being asked for while the line is filled.
using System;
using System.Collections.Generic;
using static brinoria.docsven.Docsven;

namespace brinoria.listados.Procesos
{
    public partial class GenerarDocumentosVenta : brinoria.listados.Clases.Procesos
    {
        /// <summary>
        /// Adds one document line per template line. Price and discounts are taken from the
        /// template unless the line asks for them to be calculated. The incidents are added to
        /// toPltPlanifCli._Incidencias; any line that could not be filled clears _DocumentoOk and
        /// the result is false.
        /// </summary>
        private bool detalleDocumento(dynamic toDocumento, PltPlanifCliGenerar toPltPlanifCli)
        {
            string lcIncidencias = string.Empty;
            bool llErrorDocumento = false;
            int lnLineaActual = 0;
            bool llDivisaEmpresa = String.IsNullOrWhiteSpace(toPltPlanifCli._Divisa) || toPltPlanifCli._Divisa == _cMonedaEmpresa;
            bool llIvaIncluido = Convert.ToBoolean(toDocumento._Cabecera._IvaInc);
            string lcTarifaDocumento = Convert.ToString(toDocumento._Cabecera._Tarifa);

            List<PltLineasDocGenerar> llstLineasPlantilla = obtenerArticulosPlantilla(toPltPlanifCli._Codigo, toPltPlanifCli._Cliente);
            foreach (PltLineasDocGenerar loLineaPlt in llstLineasPlantilla)
            {
                lnLineaActual++;
                bool llErrorLinea = false;
                string lcArticulo = loLineaPlt._Articulo;
                IDocVentaLin loLinea = toDocumento._AddLinea();
                forzarUsaLotes(loLinea, true);

                if (!String.IsNullOrWhiteSpace(loLineaPlt._Articulo))
                {
                    loLinea._Articulo = loLineaPlt._Articulo;
                    controlErrorAsignacionCampo("artículo", loLineaPlt._Articulo, loLinea._Articulo, toDocumento, loLinea, lnLineaActual, lcArticulo, ref lcIncidencias, ref llErrorLinea);
                    loLinea._Talla = loLineaPlt._Talla;
                    controlErrorAsignacionCampo("talla", loLineaPlt._Talla, loLinea._Talla, toDocumento, loLinea, lnLineaActual, lcArticulo, ref lcIncidencias, ref llErrorLinea);
                    loLinea._Color = loLineaPlt._Color;
                    controlErrorAsignacionCampo("color", loLineaPlt._Color, loLinea._Color, toDocumento, loLinea, lnLineaActual, lcArticulo, ref lcIncidencias, ref llErrorLinea);
                    // The components the kit added by itself give way to the ones in the template.
                    tratamientoDesgloseEscandallo(loLineaPlt, llstLineasPlantilla, toDocumento, loLinea, lnLineaActual, ref lcIncidencias, ref llErrorDocumento);
                }

                loLinea._Definicion = loLineaPlt._Definicion;
                controlErrorAsignacionCampo("definición", loLineaPlt._Definicion, loLinea._Definicion, toDocumento, loLinea, lnLineaActual, lcArticulo, ref lcIncidencias, ref llErrorLinea);
                loLinea._Escandal = loLineaPlt._Escandal;
                controlErrorAsignacionCampo("escandal", loLineaPlt._Escandal, loLinea._Escandal, toDocumento, loLinea, lnLineaActual, lcArticulo, ref lcIncidencias, ref llErrorLinea);
                loLinea._TipoIva = loLineaPlt._TipoIva;
                controlErrorAsignacionCampo("tipo de " + _cIVA, loLineaPlt._TipoIva, loLinea._TipoIva, toDocumento, loLinea, lnLineaActual, lcArticulo, ref lcIncidencias, ref llErrorLinea);
                loLinea._Cuenta = loLineaPlt._Cuenta;
                controlErrorAsignacionCampo("cuenta contable ventas", loLineaPlt._Cuenta, loLinea._Cuenta, toDocumento, loLinea, lnLineaActual, lcArticulo, ref lcIncidencias, ref llErrorLinea);

                loLinea._Cajas = loLineaPlt._Cajas;
                controlErrorAsignacionCampo("cajas", loLineaPlt._Cajas, loLinea._Cajas, toDocumento, loLinea, lnLineaActual, lcArticulo, ref lcIncidencias, ref llErrorLinea);
                loLinea._Unidades = loLineaPlt._Unidades;
                controlErrorAsignacionCampo("unidades", loLineaPlt._Unidades, loLinea._Unidades, toDocumento, loLinea, lnLineaActual, lcArticulo, ref lcIncidencias, ref llErrorLinea);
                loLinea._Peso = loLineaPlt._Peso;
                controlErrorAsignacionCampo("peso", loLineaPlt._Peso, loLinea._Peso, toDocumento, loLinea, lnLineaActual, lcArticulo, ref lcIncidencias, ref llErrorLinea);

                if (!loLineaPlt._CalcularPrecio)
                {
                    decimal lnPrecio = obtenerPrecio(toPltPlanifCli, loLineaPlt, lcTarifaDocumento, loLinea._TipoIva);
                    // The price goes to the column of the document's currency and VAT mode.
                    if (llDivisaEmpresa)
                    {
                        if (llIvaIncluido)
                        {
                            loLinea._PrecioIva = lnPrecio;
                            controlErrorAsignacionCampo("precio con " + _cIVA, lnPrecio, loLinea._PrecioIva, toDocumento, loLinea, lnLineaActual, lcArticulo, ref lcIncidencias, ref llErrorLinea);
                        }
                        else
                        {
                            loLinea._Precio = lnPrecio;
                            controlErrorAsignacionCampo("precio sin " + _cIVA, lnPrecio, loLinea._Precio, toDocumento, loLinea, lnLineaActual, lcArticulo, ref lcIncidencias, ref llErrorLinea);
                        }
                    }
                    else
                    {
                        if (llIvaIncluido)
                        {
                            loLinea._PrecioDivisaIva = lnPrecio;
                            controlErrorAsignacionCampo("precio divisa con " + _cIVA, lnPrecio, loLinea._PrecioDivisaIva, toDocumento, loLinea, lnLineaActual, lcArticulo, ref lcIncidencias, ref llErrorLinea);
                        }
                        else
                        {
                            loLinea._PrecioDivisa = lnPrecio;
                            controlErrorAsignacionCampo("precio divisa sin " + _cIVA, lnPrecio, loLinea._PrecioDivisa, toDocumento, loLinea, lnLineaActual, lcArticulo, ref lcIncidencias, ref llErrorLinea);
                        }
                    }
                    loLinea._Coste = loLineaPlt._Coste;
                    controlErrorAsignacionCampo("coste", loLineaPlt._Coste, loLinea._Coste, toDocumento, loLinea, lnLineaActual, lcArticulo, ref lcIncidencias, ref llErrorLinea);
                }

                if (!loLineaPlt._CalcularDescuentos)
                {
                    loLinea._Dto1 = loLineaPlt._Dto1;
                    controlErrorAsignacionCampo("dto1", loLineaPlt._Dto1, loLinea._Dto1, toDocumento, loLinea, lnLineaActual, lcArticulo, ref lcIncidencias, ref llErrorLinea);
                    loLinea._Dto2 = loLineaPlt._Dto2;
                    controlErrorAsignacionCampo("dto2", loLineaPlt._Dto2, loLinea._Dto2, toDocumento, loLinea, lnLineaActual, lcArticulo, ref lcIncidencias, ref llErrorLinea);
                }

                forzarUsaLotes(loLinea, false);
                llErrorDocumento |= llErrorLinea;
            }

            if (!String.IsNullOrWhiteSpace(lcIncidencias))
                toPltPlanifCli._Incidencias = toPltPlanifCli._Incidencias + ((!String.IsNullOrWhiteSpace(toPltPlanifCli._Incidencias)) ? (Environment.NewLine + Environment.NewLine) : "") + lcIncidencias;
            if (llErrorDocumento)
                toPltPlanifCli._DocumentoOk = false;

            return !llErrorDocumento;
        }
    }
}
