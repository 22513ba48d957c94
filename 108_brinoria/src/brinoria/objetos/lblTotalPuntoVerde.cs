/*
 * Shows the "[wc_desimpart]:" caption when wl_pVerde or wl_VerInf converts to true, or when
 * profile editing is on, and hides the label otherwise; the choice is made once, in the
 * constructor.
 */
using System;
using static brinoria.@global.EW_GLOBAL;


namespace brinoria.objetos
{
    public class lblTotalPuntoVerde : ewlabel
    {
        public lblTotalPuntoVerde()
        {
            if (!DesignMode)
            {
                if (Convert.ToBoolean(_GetVariable("wl_pVerde")) || Convert.ToBoolean(_GetVariable("wl_VerInf")) || _EdicionPerfiles)
                {
                    this.Text = "[wc_desimpart]:";
                }
                else
                {
                    this.Visible = false;
                }
            }
        }
    }
}
