/*
 * Refuses to move a line flagged _LineaVirtual and tells the user why; every other line gets the
 * answer inherited from obveVanLinTPV.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace brinoria.docsven
    {
    public partial class obveVanLinFRA : brinoria.docventatpv.obveVanLinTPV
        {

        public override Boolean _EsLineaMovible()
            {
            if (_LineaVirtual)
                {
                _oDocVentaRef._MessageBox("No es posible mover la línea que identifica el albarán.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
                }
            
            // Lines that are not virtual follow whatever rules the base class applies.
            return base._EsLineaMovible();
            }




        }
    }
