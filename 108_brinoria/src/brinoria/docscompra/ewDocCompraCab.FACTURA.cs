/*
 * Routes the _blGiros list to the header of the _dicAlbaranes entry named by the reference
 * document's trimmed _NumeroAlb when that entry exists, and otherwise to the local lsGiros field.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria;

namespace brinoria.docscompra
{
    public partial class ewDocCompraCabFACTURA : ewDocCompraCabALBARAN
    {
        #region PROPERTIES

        //****************************************
        //  _blGiros
        //****************************************
        protected internal override System.ComponentModel.BindingList<int> _blGiros
        {
            get
            {
                // On a match, lsGiros is overwritten with the entry's list, so " 15 " reads entry
                // "15".
                if (!string.IsNullOrWhiteSpace(_oDocumentoRef._NumeroAlb) && _oDocumentoRef._dicAlbaranes.ContainsKey(_oDocumentoRef._NumeroAlb.Trim()))
                    lsGiros = _oDocumentoRef._dicAlbaranes[_oDocumentoRef._NumeroAlb.Trim()]._Cabecera._blGiros;

                return lsGiros;
            }
            set
            {
                // On a match, the write goes only to the entry, and lsGiros picks it up on the
                // next get.
                if (!string.IsNullOrWhiteSpace(_oDocumentoRef._NumeroAlb) && _oDocumentoRef._dicAlbaranes.ContainsKey(_oDocumentoRef._NumeroAlb.Trim()))
                    _oDocumentoRef._dicAlbaranes[_oDocumentoRef._NumeroAlb.Trim()]._Cabecera._blGiros = value;
                else
                    lsGiros = value;
            }
        }

        #endregion PROPERTIES
    }
}
