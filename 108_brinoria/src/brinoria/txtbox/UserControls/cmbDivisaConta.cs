// Written from its callers: no file of the first commit held this control.
using System;
using brinoria.@global;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Accounting currency combo; shown only when accounting in foreign currency is on (wl_divisaconta).
    /// The company currency is preselected; as in the base constructor, nothing is loaded in
    /// design mode.
    /// </summary>
    public class cmbDivisaConta : txtDivisaBase
    {
        public cmbDivisaConta() : base()
        {
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_designmode", true)))
            {
                _cOpcflagVisibilidad = "wl_divisaconta";
                InicializarControl();
            }
        }
    }
}
