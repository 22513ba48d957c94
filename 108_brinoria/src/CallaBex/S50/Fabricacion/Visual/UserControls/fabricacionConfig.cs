/*
 * Manufacturing configuration panel with General and Contadores tabs; it only builds its designer
 * layout.
 */
using brinoria.@global;
using brinoria.ewbase;
using System.Windows.Forms;
using CallaBex.S50.Fabricacion.Negocio.Clases;

namespace CallaBex.S50.Fabricacion.Visual.UserControls
{
	public partial class fabricacionConfig : UserControlConfig
	{
        public fabricacionConfig()
        {
            InitializeComponent();
        }
    }
}
