/*
 * Changes the certified-invoice print options form by appending " o duplicado" to the caption of
 * the copy-mark checkbox.
 */
using System.Windows.Forms;

using brinoria.formul;
using brinoria.objetos;
using brinoria.interficies;

namespace gardenix.factucert.Visual.Forms
{
    public partial class frmOpcionesImpresionFactuCert : frmBaseFactuCert
    {
        public frmOpcionesImpresionFactuCert(IFormBase _toFormBase) : base(_toFormBase) { }

        public override void _Init()
        {
            ewcheckbox _ooCtrlCheck = _FindControl("ewCkImrprimirMarcaCopia") as ewcheckbox;
            // If no control has that name, or it is not an ewcheckbox, the caption is left
            // unchanged.
            if (_ooCtrlCheck != null)
            {
                _ooCtrlCheck.Text += " o duplicado";
            }
        }
    }
}
