/*
 * Reads and writes the giros list on the delivery-note entry of _oDocVentaRef._dicAlbaranes, keyed
 * by letter plus number, when a number is set and that key exists; otherwise it uses the lsGiros
 * field.
 */
using brinoria.docventatpv;
using brinoria.global;
using System.ComponentModel;

namespace brinoria.docsven
{
    public partial class obveVanCabFRA : obveVanCabTPV
    {
        protected override BindingList<int> _lsGiros
        {
            get
            {
                string lcClave = _oDocVentaRef._LetraAlb + _oDocVentaRef._NumeroAlb;
                // The getter also copies the found list into lsGiros, so a later miss returns the
                // last list found.
                if (!string.IsNullOrWhiteSpace(_oDocVentaRef._NumeroAlb) && _oDocVentaRef._dicAlbaranes.ContainsKey(lcClave))
                    lsGiros = _oDocVentaRef._dicAlbaranes[lcClave]._Giros;
                return lsGiros;
            }
            set
            {
                string lcClave = _oDocVentaRef._LetraAlb + _oDocVentaRef._NumeroAlb;
                if (!string.IsNullOrWhiteSpace(_oDocVentaRef._NumeroAlb) && _oDocVentaRef._dicAlbaranes.ContainsKey(lcClave))
                {
                    _oDocVentaRef._dicAlbaranes[lcClave]._Giros = value;
                    // Returning here leaves lsGiros unchanged.
                    return;
                }
                lsGiros = value;
            }
        }
    }
}
