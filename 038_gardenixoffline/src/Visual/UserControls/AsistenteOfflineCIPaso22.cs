/*
 * Shows a grid where each selected data type gets a Central or Sucursal priority.
 */
using brinoria.formul.UserControls;
using brinoria.interficies;

namespace gardenix.offline.Visual.UserControls
{
    public partial class AsistenteOfflineCIPaso22 : PaginaManteBase, ITabMante
    {
        public AsistenteOfflineCIPaso22()
        {
            InitializeComponent();
        }
    }
}
