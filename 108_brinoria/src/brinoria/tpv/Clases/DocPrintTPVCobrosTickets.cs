/*
 * Prints one receipt for a payment that covers several tickets. It sums the tickets' delivered
 * amounts and totals, and joins their ticket references into one text. It then passes these, with
 * the client, date and operator, to the VFP routine "imprimir_entrega_tickets". Any exception is
 * logged and makes the method return false.
 */
using System;
using System.Linq;
using brinoria.db;
using brinoria.netvfp;

namespace brinoria.tpv.Clases
{
    public class DocPrintTPVCobrosTickets : DocPrintTPV
    {
        public DocPrintTPVCobrosTickets(interficies.IDocumentoImprimible loDocumentoImprimible) : base(loDocumentoImprimible) { }

        protected override bool _PrintVFP()
        {
            bool lSePrint = true;

            try
            {
                CobrosTickets loCobro = (CobrosTickets)_Documento;
                decimal lnEntrega = loCobro._Tickets.Select(loTicket => loTicket._Entrega).Sum();
                decimal lnImporte = loCobro._Tickets.Select(loTicket => loTicket._Importe).Sum();

                string lcAlbaranes = string.Empty;

                // The global wl_factser flag decides whether each reference carries its series
                // letter.
                if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_factser")))
                {
                    // For tickets A/12 and B/7 this gives "A-12 , B-7". With no tickets, the
                    // unseeded Aggregate throws, so the catch logs it and returns false.
                    lcAlbaranes = loCobro._Tickets.Select(a => String.Format("{0}-{1}", a._Letra, a._Ticket)).Aggregate((a, b) => a + " , " + b);
                }
                else
                {
                    lcAlbaranes = loCobro._Tickets.Select(a => a._Ticket).Aggregate((a, b) => a + " , " + b);
                }

                // The VFP routine reads these by position, so their order must stay as it is.
                object[] loParams = new object[]
                {
                    loCobro._Cliente,
                    loCobro._Fecha,
                    lnEntrega,        
                    loCobro._Operario,
                    lcAlbaranes, 
                    lnImporte,
                };

                netvfp.NETVFP._Ejecutar_Funcion_VFP("imprimir_entrega_tickets", loParams);
            }
            catch (Exception ex)
            {
                db.DB.Registrar_Error(ex);
                lSePrint = false;
            }

            return lSePrint;
        }
    }
}
