// Written from its callers: the company's tax-model page (EmpresaPaginaContabilidadModelosIVA) creates
// this control by name on its 115 tab and gives it the company, the 115 settings
// (Empresa._TiposModelo115, a ConfigModelo115), the read-only state and _Binding. It edits the
// taxpayer group (G_CONTRI) that Modelo115 reads for the urban property leases.
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.interficies;

namespace CallaBex.S50.Modelos.UserControls
{
    public partial class ConfiguracionModelos115 : UserControl, IUserControlConfiguracionModelosIVA
    {
        private bool _bReadOnly;

        public ConfiguracionModelos115()
        {
            InitializeComponent();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEmpresa _Empresa { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ITiposModeloBase _TiposModeloIVA { get; set; }

        public bool _ReadOnly
        {
            get { return _bReadOnly; }
            set
            {
                _bReadOnly = value;
                txtArrendamientoInmueblesUrbanos._ReadOnly = value;
            }
        }

        /// <summary>
        /// Binds the box to ConfigModelo115; the settings of another company replace the binding
        /// of the previous one.
        /// </summary>
        public void _Binding()
        {
            txtArrendamientoInmueblesUrbanos.DataBindings.Clear();
            if (_TiposModeloIVA != null)
                txtArrendamientoInmueblesUrbanos.DataBindings.Add("_Codigo", _TiposModeloIVA, "_ArrendamientoInmueblesUrbanos", true);
        }
    }
}
