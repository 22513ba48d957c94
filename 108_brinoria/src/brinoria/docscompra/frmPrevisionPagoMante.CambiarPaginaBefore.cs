/*
 * Checks the target tab before a page change, shows a notice and returns false when the tab does
 * not fit the current prevision, and otherwise returns the base form's result.
 */
using System;
using System.Linq;
using brinoria.formul.Forms;
using brinoria.reports;
using brinoria.docscompra;
using brinoria.contabilidad;
using System.Windows.Forms;

namespace brinoria.docscompra
{
    public partial class frmPrevisionPagoMante : FormMante
    {
        protected override bool _CambiarPaginaBefore(TabPage toTabPage)
        {
            // The impago tab is allowed only when the state is Anulada.
            if (toTabPage.Name == "tpImpago" && _EstadoPrevision != eEstadoPrevision.Anulada)
            {
                this._MessageBox("Debe situarse en una previsión de impago.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }
            // An empty grouping detail refuses the agrupacion tab.
            if (toTabPage.Name == "tpAgrupacion" && agrupacionPrevisionesPago._Detalle._Items.Count <= 0)
            {
                this._MessageBox("Esta previsión no está definida como una agrupación.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }
            // Any other tab, or one that passed, still goes through the base checks.
            return base._CambiarPaginaBefore(toTabPage);
        }
    }
}
