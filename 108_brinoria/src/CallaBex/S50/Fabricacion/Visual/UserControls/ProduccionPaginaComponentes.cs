using System.ComponentModel;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.formul;
using brinoria.objetos.UserControls;

namespace CallaBex.S50.Fabricacion.Visual.UserControls
{
	public partial class ProduccionPaginaComponentes: UserControl, ITabMante
	{
		/// <summary>
		/// Set only by the second constructor; stays null when the designer constructor is used.
		/// </summary>
		public _ExtensionMante extensionMante;

		/// <summary>
		/// SOLO PARA EL DISEÑADOR DE VISUAL STUDIO
		/// </summary>
		public ProduccionPaginaComponentes()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Constructor, no tocar
		/// </summary>
		/// <param name="_extensionMante">Control de tipo _ExtensionMante</param>
		public ProduccionPaginaComponentes(_ExtensionMante _extensionMante)
		{
			InitializeComponent();
			extensionMante = _extensionMante;
		}
		
		public void _Binding()
		{
		}

		// Poner todos los campos en ReadOnly o devolverlos en su estado normal
		public void _BloquearControles(bool tlReadOnly)
		{
			// The components grid is the only control here, so its ReadOnly flag locks the whole
			// page.
			this.mantegridprod_componentes._ReadOnly = tlReadOnly;
		}

		//Para inicializar la extensión de controles
		//NO TOCAR
		public ewMante _ewMante { get; set; }

	}
}
