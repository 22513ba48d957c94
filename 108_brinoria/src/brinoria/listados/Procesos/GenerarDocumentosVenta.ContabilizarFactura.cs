/*
 * Posts a generated sales invoice to accounting and records the outcome on the planning entry
 * passed in. The document is reloaded by its number and letter, then posted as an invoice alone,
 * with no messages shown. On failure the error goes to the entry's incidents and the error list.
 * On success it stores the number, checks electronic-invoice eligibility and prepares remittance
 * data.
 */
using brinoria.contabilidad;
using brinoria.docsven;
using brinoria.listados.Clases;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.listados.Procesos
{
    public partial class GenerarDocumentosVenta : Clases.Procesos
    {
        private bool contabilizarFactura(dynamic toDocumento, PltPlanifCliGenerar toPltPlanifCli)
        {
            // Number and letter are read first so the document can be reloaded by them after its
            // data is discarded.
            string cNumero = toDocumento._Numero;
            string cLetra = toDocumento._Letra;
            
            toDocumento._DescargarDatos();
            toDocumento._Load(_cEmpresa, cNumero, cLetra);

            // Only the invoice is posted: collection posting and previews are turned off, so
            // nothing waits for the user during the batch.
            obveVanFRA oDocVentaFra = (obveVanFRA)toDocumento;
            oDocVentaFra._PresentarPrevisiones = false;
            oDocVentaFra._PresentarContabilizarCobro = false;
            oDocVentaFra._ContabilizarFactura = true;
            oDocVentaFra._ContabilizarCobro = false;
            oDocVentaFra._MostrarMensajes = false;
            oDocVentaFra._FacturaGenPlantillasDocumentos = true;
            toPltPlanifCli._ContabilizadoOk = oDocVentaFra._Contabilizar();
            if (!toPltPlanifCli._ContabilizadoOk)
            {
                // Incidents accumulate, separated by a blank line when text already exists; the
                // letter prefixes the number only when invoice series are in use.
                toPltPlanifCli._Incidencias += (!string.IsNullOrWhiteSpace(toPltPlanifCli._Incidencias) ? Environment.NewLine + Environment.NewLine : "") + "No ha sido posible contabilizar la factura número '" + (TrabajaSeriesFacturas ? oDocVentaFra._Letra : "") + oDocVentaFra._Numero + "'. Mensaje de error: " + oDocVentaFra._Mensaje_Error;
                anadirError((TrabajaSeriesFacturas ? oDocVentaFra._Letra : "") + oDocVentaFra._Numero, oDocVentaFra._Cabecera._Cliente, oDocVentaFra._Mensaje_Error);
            }
            else
            {
                toPltPlanifCli._NumeroDocumentoCreado = oDocVentaFra._Numero;
                if (_Imprimir && toPltPlanifCli._FacturaElectronica)
                {
                    // The electronic-invoice check runs only when printing and the entry asks for
                    // it; a refusal adds an incident but leaves the return value true.
                    if (!new FirmaElectronica(toDocumento)._PermiteGenerarFrae())
                    {
                        string cPlanificacion = (!toPltPlanifCli._FechaPlanif.HasValue ? "sin planificación" : ("planificacion de fecha " + Convert.ToDateTime(toPltPlanifCli._FechaPlanif).Date.ToShortDateString()));

                        toPltPlanifCli._Incidencias += (!string.IsNullOrWhiteSpace(toPltPlanifCli._Incidencias) ? Environment.NewLine + Environment.NewLine : "") + "No se puede generar factura electrónica de la factura " + toDocumento._Numero.Trim() + " para la plantilla '" + toPltPlanifCli._Codigo + "', " + cPlanificacion + ", y cliente '" + toPltPlanifCli._Cliente + "'. " + "Mensaje de error: " + toDocumento._Mensaje_Error;
                    }
                }
                if(toPltPlanifCli._Remesa && oDocVentaFra._Vencimientos.Count> 0) { 
                    toPltPlanifCli._PrevisionesRemesar = oDocVentaFra._Vencimientos.ToList<brinoria.cliente.PrevisionCobro>();
                    // The SEPA scheme type comes from the mandate of the first due date that has
                    // one; any later mandates are ignored.
                    var lPrevisionesConMandatos = oDocVentaFra._Vencimientos.Where(x=> !string.IsNullOrWhiteSpace(x._Mandato)).ToList<brinoria.cliente.PrevisionCobro>();
                    if (lPrevisionesConMandatos.Count > 0) { 
                        DataRow rMandato = brinoria.contabilidad.CONTABILIDAD._DatosMandatoSepa(lPrevisionesConMandatos[0]._Mandato);
                        if(rMandato != null) { 
                            TipoEsquemaRemesaSepa tipoEsquemaRemesa = (TipoEsquemaRemesaSepa)(Convert.ToInt32(rMandato["tipo"]));
                            toPltPlanifCli._TipoEsquemaRemesa = tipoEsquemaRemesa;
                        }
                    }
                }
            }
            return toPltPlanifCli._ContabilizadoOk;
        }
    }
}
