/*
 * Shares the invoice's giros list with the header of the delivery note that the reference document
 * names, falling back to the invoice's own field when that note is not in the dictionary.
 */
using System;
using System.ComponentModel;

using Sage;
using brinoria.ewbase;
using brinoria.ewbase.Clases;

namespace brinoria.docscompra
{
    public partial class ewDocCompraCabFACTURA : ewDocCompraCabALBARAN
    {

        #region Listado de Giros
        /// <summary>
        /// Lista de giros, tomada de la cabecera del albarán de origen cuando existe
        /// </summary>
        protected internal override BindingList<LineaGiro> _blGirosPrc
        {
            get
            {
                // Keys are looked up trimmed; a null or blank number skips the lookup.
                if (!string.IsNullOrWhiteSpace(_oDocumentoRef._NumeroAlb) && _oDocumentoRef._dicAlbaranes.ContainsKey(_oDocumentoRef._NumeroAlb.Trim()))
                {
                    // The found list is also stored locally, so a later fallback returns it.
                    lsGirosPrc = _oDocumentoRef._dicAlbaranes[_oDocumentoRef._NumeroAlb.Trim()]._Cabecera._blGirosPrc;
                }
                return lsGirosPrc;
            }
            set
            {
                if (!string.IsNullOrWhiteSpace(_oDocumentoRef._NumeroAlb) && _oDocumentoRef._dicAlbaranes.ContainsKey(_oDocumentoRef._NumeroAlb.Trim()))
                {
                    _oDocumentoRef._dicAlbaranes[_oDocumentoRef._NumeroAlb.Trim()]._Cabecera._blGirosPrc = value;
                    // Returning here leaves the local field unchanged.
                    return;
                }
                lsGirosPrc = value;
            }
        }
        #endregion
    }
}
