/*
 * Builds the header and row data of a cash-basis collections ledger for the 140 model, both for
 * new entries (altas) and for cancellations (bajas). Each Cabecera method creates a typed
 * container whose header comes from _DatosCabecera140 with chapter Item5 and the collections
 * subchapter. The matching Filas method receives that container by ref, checks its interface and
 * fills its Cobros array with one entry per ledger row. All formatting of invoice ids, dates,
 * amounts and payment means goes through _oLibroFactuCert._ToXML.
 */
using System;
using System.Collections.Generic;

using CallaBex.Batuz.Entities.ComModel._140.Annulation;
using CallaBex.Batuz.Entities.ComModel._140.Common;
using CallaBex.Batuz.Entities.ComModel._140.Invoice;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0;
using OperacionEnum = CallaBex.Batuz.Interfaces.Entities.OperacionEnum;
using CapituloModelo140Enum = CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.CapituloModelo140Enum;
using SubcapituloModelo140Enum = CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.SubcapituloModelo140Enum;

namespace CallaBex.S50.Modelos._140
{
    /// <summary>
    /// Inherits everything from the 240 ledger and overrides only the four XML-building hooks for
    /// the 140 layouts.
    /// </summary>
    public class LibroCobrosRECC : _240.LibroCobrosRECC
    {
        public LibroCobrosRECC() :
            base()
        {
        }

        public LibroCobrosRECC(IModeloFiscalLibros toModeloFiscalLibros) :
            base(toModeloFiscalLibros)
        {
        }

        /// <summary>
        /// The container is returned as object so that it can later be handed back, by ref, to
        /// _DatosXMLFilasAltas.
        /// </summary>
        protected override object _DatosXMLCabeceraAltas(TipoOperacionLibro toTipoOperacionLibro, Int32 tnEjercicio)
        {
            CriterioCajaCriterioCobrosYPagos_CobrosCom toDatos = new CriterioCajaCriterioCobrosYPagos_CobrosCom();
            // Maps the ledger operation kind to the enum that the header builder expects.
            OperacionEnum tnOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);

            toDatos.Cabecera = _oLibroFactuCert._ToXML._DatosCabecera140(_oLibroFactuCert._ModeloLibroXML, CapituloModelo140Enum.Item5, SubcapituloModelo140Enum.CRITERIO_CAJA_COBROS_PAGOS_COBROS, tnOperacion, tnEjercicio);

            return toDatos;
        }

        protected override Boolean _DatosXMLFilasAltas(ref Object toDatosCriterioCaja_Cobros, List<ILibroFila> tstFilas)
        {
            // Returns false and leaves the container untouched when it is not an altas container,
            // for example when a bajas container is passed in.
            if (!(toDatosCriterioCaja_Cobros is ICriterioCajaCriterioCobrosYPagos_CobrosCom))
            {
                return false;
            }

            ICriterioCajaCriterioCobrosYPagos_CobrosCom oDatos = (ICriterioCajaCriterioCobrosYPagos_CobrosCom)toDatosCriterioCaja_Cobros;
            ICriterioCajaCobroPFCom[] aoCobros = null;
            int lnLibrofilasMaximo = tstFilas.Count;
            int lni = 0;
            
            // The array is sized to the row count, so each row gets exactly one slot; an empty
            // list gives an empty array rather than null.
            aoCobros = new CriterioCajaCobroPFCom[lnLibrofilasMaximo];
            foreach (ILibroFila ctkNodo in tstFilas)
            {
                string lcNumFactura, lcSerieFactura;
                
                // Returns the invoice number and hands back the series through the out parameter.
                lcNumFactura = _oLibroFactuCert._ToXML._FacturaVentaSII(ctkNodo, out lcSerieFactura);
                
                ICriterioCajaCobroPFCom toDato = new CriterioCajaCobroPFCom
                {
                    Epigrafe = ((DatosIVAFactucert)ctkNodo)._Epigrafe,
                    OperacionOriginal = new OperacionOriginalCobroCom
                    {
                        ConFactura = new IDFacturaCom
                        {
                            SerieFactura = lcSerieFactura,
                            NumFactura = lcNumFactura,
                            FechaExpedicionFactura = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(ctkNodo._FechaExpedicion))
                        }
                    },
                    FechaCobro = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(ctkNodo._FechaRECC)),
                    ImporteCobrado = _oLibroFactuCert._ToXML._Importe(ctkNodo._ImporteRECC, 2),
                    CuotaIVADevengada = _oLibroFactuCert._ToXML._Importe(ctkNodo._IVA, 2),
                    MedioDeCobroSpecified = true,
                    MedioDeCobro = _oLibroFactuCert._ToXML._MedioCobroPagoRECC(ctkNodo._MedioRECC),
                    DescripcionMedio = ctkNodo._CuentaODescripcionMedioRECC.Trim()
                };

                // lni advances in step with the foreach, so the rows keep their list order.
                aoCobros[lni] = toDato;
                lni += 1;
            }
            // Replaces any earlier Cobros array rather than appending to it.
            oDatos.Cobros = aoCobros;

            return true;
        }

        /// <summary>
        /// Uses the same chapter and subchapter as the altas header; only the container type
        /// differs.
        /// </summary>
        protected override object _DatosXMLCabeceraBajas(TipoOperacionLibro toTipoOperacionLibro, Int32 tnEjercicio)
        {
            CriterioCajaCriterioCobrosYPagos_Cobros_AnulCom toDatos = new CriterioCajaCriterioCobrosYPagos_Cobros_AnulCom();
            OperacionEnum tnOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);

            toDatos.Cabecera = _oLibroFactuCert._ToXML._DatosCabecera140(_oLibroFactuCert._ModeloLibroXML, CapituloModelo140Enum.Item5, SubcapituloModelo140Enum.CRITERIO_CAJA_COBROS_PAGOS_COBROS, tnOperacion, tnEjercicio);

            return toDatos;
        }

        protected override Boolean _DatosXMLFilasBajas(ref Object toDatosCriterioCaja_Cobros, List<ILibroFila> tlstFilas)
        {
            // Returns false unless the container is the cancellation type built by
            // _DatosXMLCabeceraBajas.
            if (!(toDatosCriterioCaja_Cobros is ICriterioCajaCriterioCobrosYPagos_Cobros_AnulCom))
            {
                return false;
            }

            ICriterioCajaCriterioCobrosYPagos_Cobros_AnulCom oDatos = (ICriterioCajaCriterioCobrosYPagos_Cobros_AnulCom)toDatosCriterioCaja_Cobros;
            IAnulacionCriterioCajaCobroPFCom[] aoCobros = null;
            int lnLibrofilasMaximo = tlstFilas.Count;
            int lni = 0;

            aoCobros = new AnulacionCriterioCajaCobroPFCom[lnLibrofilasMaximo];
            foreach (ILibroFila ctkNodo in tlstFilas)
            {
                string lcNumFactura, lcSerieFactura;

                lcNumFactura = _oLibroFactuCert._ToXML._FacturaVentaSII(ctkNodo, out lcSerieFactura);

                // A cancellation only identifies the collection through its epigraph, original
                // invoice and collection date, so no amounts or payment means are sent.
                IAnulacionCriterioCajaCobroPFCom toDato = new AnulacionCriterioCajaCobroPFCom
                {
                    IDCobro = new IDCriterioCajaCobroPFCom
                    {
                        Epigrafe = ((DatosIVAFactucert)ctkNodo)._Epigrafe,
                        OperacionOriginal = new OperacionOriginalCobroCom
                        {
                            ConFactura = new IDFacturaCom
                            {
                                SerieFactura = lcSerieFactura,
                                NumFactura = lcNumFactura,
                                FechaExpedicionFactura = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(ctkNodo._FechaExpedicion))
                            }
                        },
                        FechaCobro = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(ctkNodo._FechaRECC))
                    }
                };

                aoCobros[lni] = toDato;
                lni += 1;
            }
            // As with altas, the whole Cobros array is replaced, one entry per row.
            oDatos.Cobros = aoCobros;

            return true;
        }
    }
}
