// Written from its callers (the family and brand screens, which bind _TarifaAutomatica._Codigo and
// _Margen.Text to their maintenance object, and the company's sales documents page): no file
// held it.
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.objetos.UserControls
{
    /// <summary>
    /// Configuración de la tarifa que se calcula automáticamente: la tarifa y el margen que se
    /// aplica sobre el coste.
    /// </summary>
    public partial class ConfiguracionTarifasAutomaticas : UserControl
    {
        private bool _lReadOnly = false;
        private bool _lLayerEmpresa = false;

        public ConfiguracionTarifasAutomaticas()
        {
            InitializeComponent();
        }

        [Category("Varios"), DefaultValue(false)]
        public bool _ReadOnly
        {
            get { return _lReadOnly; }
            set
            {
                _lReadOnly = value;
                _TarifaAutomatica._ReadOnly = value;
                _Margen._ReadOnly = value;
            }
        }

        /// <summary>
        /// En la empresa el panel fija los valores por defecto de las tarifas automáticas.
        /// </summary>
        [Category("Varios"), DefaultValue(false)]
        public bool _LayerEmpresa
        {
            get { return _lLayerEmpresa; }
            set
            {
                _lLayerEmpresa = value;
                ewRecuadro.Text = value ? "Tarifa automática por defecto" : "Tarifa automática";
            }
        }
    }
}
