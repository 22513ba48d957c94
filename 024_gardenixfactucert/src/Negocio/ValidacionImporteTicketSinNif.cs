/*
 * Applies the same 3000 limit to a point-of-sale ticket. It fails the ticket when the customer has
 * no NIF, cash-sale data is present with a blank CIF, and the VAT bases plus quotas exceed 3000.
 */
using gardenix.factucert.Procesos;
using brinoria.docventatpv;
using System;

namespace gardenix.factucert.Negocio
{
    public class ValidacionImporteTicketSinNif : ValidacionFacturaCertificada
    {
        private obveVanTPV _oDocumento = null;

        public override string _Descripcion => @"Validación importe superior a 3000 euros sin identificar destinatario";

        public ValidacionImporteTicketSinNif(obveVanTPV toDocumento)
        {
            _oDocumento = toDocumento;
        }

        public override bool _Execute()
        {
            bool lReturn = true;

            // A missing document passes and stores the description as its result.
            if (_oDocumento == null)
            {
                this._NewResult(lReturn, _Descripcion);
            }
            else
            {
                string cMensajeError = "";
                brinoria.enumerations.TipoMensaje toTipoMensaje = brinoria.enumerations.TipoMensaje.Error; ;

                // A ticket with no customer object counts as having no NIF.
                bool lRequerirNifTicket = (_oDocumento._Cabecera._oCliente == null || String.IsNullOrWhiteSpace(_oDocumento._Cabecera._oCliente._NIF));

                // When the cash-sale data is null, this is false and the ticket passes regardless
                // of its amount.
                bool lRequerirCifDatosContado = _oDocumento._Cabecera._DatosContado != null && String.IsNullOrWhiteSpace(_oDocumento._Cabecera._DatosContado._Cif);
                
                if (lRequerirNifTicket && lRequerirCifDatosContado)
                {
                    
                    decimal nImporteTotalTicket = 0;

                    // Each VAT row adds `baseiva` plus `impiva`. Without a VAT table, the amount
                    // is derived from the totals: 3100 total, 50 financing surcharge and 60
                    // retention give 2990, which passes.
                    if (_oDocumento._Pie._Iva != null)
                    {
                        foreach (System.Data.DataRow oRowIva in _oDocumento._Pie._Iva.Rows)
                        {
                            nImporteTotalTicket += Convert.ToDecimal(oRowIva["baseiva"]);
                            nImporteTotalTicket += Convert.ToDecimal(oRowIva["impiva"]);
                        }
                    }
                    else
                    {
                        nImporteTotalTicket = _oDocumento._Pie._TotalDocumento - _oDocumento._Pie._TotalRecFinan - _oDocumento._Pie._RetencionDoc;
                    }

                    lReturn = nImporteTotalTicket <= 3000;
                }

                if (!lReturn)
                {
                    cMensajeError = "El importe de sus bases más cuotas del ticket supera los 3000 euros.";
                }

                this._NewResult(lReturn, cMensajeError, toTipoMensaje);
            }
            
            return lReturn;
        }


    }
}
