using System.Windows.Forms;

using brinoria.formul.UserControls;
using brinoria.interficies;

namespace gardenix.offline.Visual.UserControls
{
    public partial class AsistenteOfflineCIPaso21 : PaginaManteBase, ITabMante
    {
        public AsistenteOfflineCIPaso21()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Indica si hay algún grupo de datos marcado
        /// </summary>
        public bool HayAlgunoMarcado()
        {
            // Stops at the first checked panel. The result is false when there are no panels, for
            // example before Init or when every group's condition hides it.
            bool marcado = false;
            foreach (Control item in flowLayoutPanel1.Controls)
            {
                PanelPrioridad panel = item as PanelPrioridad;
                if (panel != null && panel.Checked())
                {
                    marcado = true;
                    break;
                }
            }

            return marcado;
        }
    }
}
