// Written from its callers: no file of the first commit held this control.
using System;
using brinoria.@global;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Currency combo on GESTION.MONEDA, always active.
    /// The company currency is preselected; as in the base constructor, nothing is loaded in
    /// design mode.
    /// </summary>
    public class cmbDivisa : txtDivisaBase
    {
        public cmbDivisa() : base()
        {
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_designmode", true)))
            {
                InicializarControl();
            }
        }
    }
}
