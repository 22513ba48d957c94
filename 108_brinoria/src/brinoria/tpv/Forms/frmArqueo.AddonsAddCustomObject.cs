/*
 * Hosts an add-on control in the form's tab set and throws for any control that does not implement
 * IUserControlArqueo. While only one tab page exists, the container panel is first rebuilt to hold
 * the tabs, with the filter panel moved into the general tab.
 */
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.interficies;

namespace brinoria.tpv.Forms
{
    public partial class frmArqueo : FormSalir
    {
        public override void _AddonsAddCustomObject(Control toControl)
        {
            if (toControl is IUserControlArqueo)
            {
                if (ewTabUserControls.TabPages.Count == 1) //es el primer paginable
                {
                    ewPanelContainer.Controls.Clear();
                    // Undocking first lets the new height apply, since a Fill-docked control is
                    // sized by its parent; the height is the filter panel's plus 25.
                    ewPanelContainer.Dock = DockStyle.None;
                    ewPanelContainer.Size = new Size(ewPanelContainer.Width, ewPanelFiltro.Height + 25);
                    ewPanelContainer.Dock = DockStyle.Fill;
                    ewPanelContainer.Controls.Add(ewTabUserControls);
                    ewTabGeneral.Controls.Add(ewPanelFiltro);
                    ewTabUserControls.Dock = DockStyle.Fill;
                }
                ((IUserControlArqueo)toControl)._Documento = _Arqueo;
                ewTabUserControls.AddUserControl(toControl as IAddOnsUserControl);
            }
            else
            {
                // Nothing is added or rearranged before this throw.
                throw new System.Exception("Se intenta añadir un objeto que no cumple la interfaz IUserControlArqueo");
            }
        }
    }
}
