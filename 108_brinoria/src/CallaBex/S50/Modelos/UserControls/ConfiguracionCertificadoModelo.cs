// Written from its callers: the company's tax-model page (EmpresaPaginaContabilidadModelosIVA) creates
// this control by name in its "Certificado personal para la presentación" panel, lines it up with the
// account box and gives it the company, the read-only state and _Binding. It chooses, among the
// certificates installed, the one the company keeps for filing its models (Empresa._ModCertiTC, field
// MODCERTI of MODCONFI), with the certificate list the SII page uses for its own certificate.
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.interficies;

namespace CallaBex.S50.Modelos.UserControls
{
    public partial class ConfiguracionCertificadoModelo : UserControl, brinoria.empresa.UserControls.IUserControlConfiguracionCertificadoModelo
    {
        private bool _bReadOnly;

        public ConfiguracionCertificadoModelo()
        {
            InitializeComponent();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEmpresa _Empresa { get; set; }

        public bool _ReadOnly
        {
            get { return _bReadOnly; }
            set
            {
                _bReadOnly = value;
                ewcomboCertificados.Enabled = !value;
            }
        }

        public void _Binding()
        {
            ewcomboCertificados.DataBindings.Clear();
            if (_Empresa != null)
                ewcomboCertificados.DataBindings.Add("SelectedValue", _Empresa, "_ModCertiTC", true);
        }
    }
}
