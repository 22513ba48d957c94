// Written from its callers: the company's tax-model pages create this control by name in their
// activities panel (EmpresaPaginaContabilidadModelosIVA with Empresa._ActividadesModelos390,
// EmpresaPaginaContabilidadModelosCanarias with Empresa._ActividadesModelos, model 417) and give it the
// company, the activities, the read-only state and _Binding. The activities are an ewManteTRel edited
// in a Mantegrid, as the company's other line lists are (EmpresaDatosFiscalesRepresentantesModelos).
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.empresa;
using brinoria.interficies;

namespace CallaBex.S50.Modelos.UserControls
{
    public partial class ConfiguracionActividadesModelo : UserControl, IUserControlConfiguracionActividadesModelos
    {
        private bool _bReadOnly;

        public ConfiguracionActividadesModelo()
        {
            InitializeComponent();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEmpresa _Empresa { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Empresa.ActividadesModelo _ActividadesModelos { get; set; }

        public bool _ReadOnly
        {
            get { return _bReadOnly; }
            set
            {
                _bReadOnly = value;
                ManteGridActividades._ReadOnly = value;
            }
        }

        /// <summary>
        /// The company keeps one activities list and reloads it for its own code; the grid is
        /// attached to it once.
        /// </summary>
        public void _Binding()
        {
            if (_ActividadesModelos != null && _ActividadesModelos._Grid == null)
                _ActividadesModelos._Grid = ManteGridActividades;
        }
    }
}
