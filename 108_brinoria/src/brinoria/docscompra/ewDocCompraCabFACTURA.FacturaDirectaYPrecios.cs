/*
 * Sets a direct-invoice flag, skips line price recalculation, and builds the invoice notes from
 * the delivery notes held by the referenced document.
 */
using System;
using System.Data; 
using System.Windows.Forms; 

using brinoria.db;

 
using System.Windows.Forms.VisualStyles; 

 
using System.Linq;

namespace brinoria.docscompra
{
    public partial class ewDocCompraCabFACTURA : ewDocCompraCabALBARAN
    {
        
        protected Boolean  _lFacturaDirecta = false; 

        /// <summary>
        /// Empty override, so the base class's line price recalculation does nothing here.
        /// </summary>
        protected override void _RecalculoPreciosLineas()
        {
            //no hace nada 
        }

        protected internal void _ActivarFacturaDirecta(Boolean tlActivar)
        { _lFacturaDirecta = tlActivar; } 

        string ObservacionesFactura()
        {
            if (((dynamic)_oDocumentoRef)._dicAlbaranes.Count == 0) return "";
            if (((ewDocCompraFACTURA)_oDocumentoRef)._dicAlbaranes.First().Value._Cabecera == null) return "";

            // A direct invoice or a single delivery note returns that note's observations
            // unchanged, RTF included.
            if (((dynamic)_FacturaDirecta) || ((dynamic)_oDocumentoRef)._dicAlbaranes.Count == 1) return ((ewDocCompraFACTURA)_oDocumentoRef)._dicAlbaranes.First().Value._Cabecera._Observacio;

            string albaObs = string.Empty, itemObs = string.Empty;
            foreach (ewDocCompraALBARAN alb in ((ewDocCompraFACTURA)_oDocumentoRef)._dicAlbaranes.Values.Where(alb => !string.IsNullOrWhiteSpace(alb._Cabecera._Observacio)))
            {
                itemObs = "ALBARÁN " + alb._Numero;
                RichTextBox rtxt = new RichTextBox();
                // The RichTextBox turns RTF observations into plain text.
                if (alb._Cabecera._Observacio.Contains(@"\rtf")) rtxt.Rtf = alb._Cabecera._Observacio;
                else rtxt.Text = alb._Cabecera._Observacio;
                // Each note is headed by its number, and notes are separated by a blank line:
                // heading, text, blank line, heading, text.
                albaObs = albaObs.Trim() + (string.IsNullOrWhiteSpace(albaObs) ? "" : Environment.NewLine + Environment.NewLine) + itemObs + (string.IsNullOrWhiteSpace(itemObs) ? "" : (Environment.NewLine)) + rtxt.Text;
            }
            return albaObs.Trim();
        }
    } 
}
