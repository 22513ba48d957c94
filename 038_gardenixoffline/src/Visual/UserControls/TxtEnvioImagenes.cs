using System.Windows.Forms;

namespace gardenix.offline.Visual.UserControls
{
    /// <summary>
    /// Control para indicar el envío de imágenes de mantenimientos a sucursales
    /// </summary>
    public partial class txtEnvioImagenes : UserControl
    {
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public txtEnvioImagenes()
        {
            // The label and combo are built here, and the combo starts with no items.
            InitializeComponent();
        }
    }
}
