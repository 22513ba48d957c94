using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.interficies;

namespace CallaBex.S50.Fabricacion.Visual.UserControls
{
    public partial class manteTransformacionPartes : UserControl, ITabMante
    {
        /// <summary>
        /// Set only by the second constructor; stays null when the designer constructor is used.
        /// </summary>
        public _ExtensionMante extensionMante;

        /// <summary>
        /// SOLO PARA EL DISEÑADOR DE VISUAL STUDIO
        /// </summary>
        public manteTransformacionPartes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor, no tocar
        /// </summary>
        /// <param name="_extensionMante">Control de tipo _ExtensionMante</param>
        public manteTransformacionPartes(_ExtensionMante _extensionMante)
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
            // The grid is the only control on this page, so its ReadOnly flag locks or unlocks the
            // whole page.
            this.mantegridPartes._ReadOnly = tlReadOnly;
        }

        //Para inicializar la extensión de controles
        //NO TOCAR
        public ewMante _ewMante { get; set; }

    }
}
