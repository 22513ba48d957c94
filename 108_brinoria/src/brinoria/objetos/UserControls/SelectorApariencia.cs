// Written from its callers (the family, brand and TPV classification screens): no file held it.
// The screens bind the selectors' values to their maintenance object (_Color_Int of the two colour
// selectors, _Font_String of the font selector) and, with _Usar_Fichero, give the picture file
// selector its destination folder.
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.objetos.UserControls
{
    /// <summary>
    /// Selector de la apariencia de un elemento en el TPV: color de fondo, color de la fuente,
    /// fuente y, si se usa, el fichero de la imagen.
    /// </summary>
    public partial class SelectorApariencia : UserControl
    {
        private bool _lReadOnly = false;
        private bool _lUsarFichero = true;

        public SelectorApariencia()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Dirección en la que se colocan los selectores.
        /// </summary>
        [Category("Varios"), DefaultValue(FlowDirection.LeftToRight)]
        public FlowDirection _FlowDirection
        {
            get { return flowLayoutPanel.FlowDirection; }
            set { flowLayoutPanel.FlowDirection = value; }
        }

        /// <summary>
        /// Si se muestra el selector del fichero de la imagen.
        /// </summary>
        [Category("Varios"), DefaultValue(true)]
        public bool _Usar_Fichero
        {
            get { return _lUsarFichero; }
            set
            {
                _lUsarFichero = value;
                _oTxtSelFichero.Visible = value;
            }
        }

        [Category("Varios"), DefaultValue(false)]
        public bool _ReadOnly
        {
            get { return _lReadOnly; }
            set
            {
                _lReadOnly = value;
                _oTxtSelBackColor._ReadOnly = value;
                _oTxtSelForeColor._ReadOnly = value;
                _oTxtSelFuente._ReadOnly = value;
                _oTxtSelFichero._ReadOnly = value;
            }
        }
    }
}
