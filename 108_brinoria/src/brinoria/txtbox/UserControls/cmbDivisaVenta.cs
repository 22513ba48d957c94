// Written from its callers: no file of the first commit held this control.
using System;
using brinoria.@global;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Sales currency combo; shown only when sales in foreign currency are on (wl_divisaventa).
    /// The company currency is preselected; as in the base constructor, nothing is loaded in
    /// design mode.
    /// </summary>
    public class cmbDivisaVenta : txtDivisaBase
    {
        public cmbDivisaVenta() : base()
        {
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_designmode", true)))
            {
                _cOpcflagVisibilidad = "wl_divisaventa";
                InicializarControl();
            }
        }
    }
}
