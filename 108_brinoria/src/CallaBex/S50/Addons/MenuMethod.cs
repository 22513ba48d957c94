/*
 * Hands each entry of a menu item collection to the module's _Menu, one call per entry.
 */
using brinoria.interficies;
using System.Windows.Forms;

namespace  CallaBex.S50.Addons
{
    internal class MenuMethod : Command
    {
        public MenuMethod(IAddonsManager oAddons)
            : base(oAddons)
        {
            this.Name = "Menu"; 
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(ToolStripItemCollection));
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            ToolStripItemCollection cmncmMenu = parameters[0] as ToolStripItemCollection;

            // foreach casts every item to ToolStripMenuItem, so a separator or other item type
            // throws InvalidCastException. A null collection throws as well.
            foreach (ToolStripMenuItem mnPlantilla in cmncmMenu)
            {
                 modulo._Menu(mnPlantilla);
            }
        }
    }
}
