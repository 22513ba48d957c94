/*
 * Hosts a Mantegrid for the template lines: the optional constructor argument is kept in
 * extensionMante, and _BloquearControles switches the grid between read-only and editable.
 */
using gardenix.idatos.Negocio.Clases;
using gardenix.idatos.Negocio.Mantes;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.@global;
using System.Windows.Forms;

namespace gardenix.idatos.Visual.UserControls
{
    public partial class idatosPLINTER_C : UserControl, ITabMante
    {
        #region Fields

        public ewMante _ewMante { get; set; }

        public _ExtensionMante extensionMante;
        public Mantegrid mantegridplinter_d;

        #endregion Fields

        #region Public Constructors

        public idatosPLINTER_C()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keeps the extension passed in; the parameterless constructor leaves extensionMante null.
        /// </summary>
        public idatosPLINTER_C(_ExtensionMante _extensionMante)
        {
            InitializeComponent();
            this.extensionMante = _extensionMante;
        }

        #endregion Public Constructors

        #region Public Methods

        public void _Binding()
        {
        }

        /// <summary>
        /// True makes the grid read-only and false makes it editable again.
        /// </summary>
        public void _BloquearControles(bool tlReadOnly)
        {
            mantegridplinter_d._ReadOnly = tlReadOnly;
        }

        #endregion Public Methods
    }
}
