/*
 * Creates the stamp control once, adds it to the form hidden, places it at a fixed spot and raises
 * it above the other controls. Calling this again reuses the existing stamp unless it has been
 * taken off its parent.
 */
#region " Importaciones "

using System.Windows.Forms;


using brinoria.formul.Forms;
using brinoria.objetos;

using brinoria.objetos.UserControls;
using System.Drawing.Printing;
using brinoria;

#endregion

namespace brinoria.docsven
{
    public partial class frmImpAlb : FormPrintDialog
    {
        #region " Métodos "  //#######################################################################

        /// <summary>
        /// Método para cargar los sellos informativos de factura electrónica
        /// </summary>
        private void _Cargar_Sellos()
        {
            // A stamp that has lost its parent is no longer on any form, so the reference is
            // cleared and a fresh stamp is added below.
            if (_oSelloNoFacturable != null && _oSelloNoFacturable.Parent == null)
            {
                _oSelloNoFacturable = null;
            }
            if (_oSelloNoFacturable == null)
            {
                _oSelloNoFacturable = new ewSelloNoFacturable();
                _oSelloNoFacturable.Visible = false;  // Siempre se crean invisible en diseño
                _oSelloNoFacturable.Name = "sello_nofacturable";
                this.Controls.Add(_oSelloNoFacturable);
                // The control is looked up by the name just assigned and raised so it draws over
                // controls added earlier.
                this.Controls["sello_nofacturable"].BringToFront();
                // Offsets are in pixels from the form's top-left corner.
                _oSelloNoFacturable.Left = 60;
                _oSelloNoFacturable.Top = 90;
            }
        }
        #endregion
    }
}
