using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace brinoria.objetos.UserControls
{
    /// <summary>
    ///     Usercontrol usado con subcontrol para permitir añadir controles en otros tipos por herencia
    /// </summary>
    public class UserControlDesigner : ParentControlDesigner
    {
         #region Overrides

        /// <summary>
        /// Enables design mode on the inner table layout so controls can be dropped into it; the
        /// name string must match the property name used by designer serialization.
        /// </summary>
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            if (Control as ewPanelColapsable != null)
                EnableDesignMode(((ewPanelColapsable)Control)._TableLayout, "_TableLayout");
        }

        #endregion
    }
}
