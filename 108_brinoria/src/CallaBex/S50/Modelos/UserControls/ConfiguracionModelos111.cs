// Written from its callers: the company's tax-model page (EmpresaPaginaContabilidadModelosIVA) creates
// this control by name on its 111 tab and gives it the company, the 111 settings
// (Empresa._TiposModelo111, a ConfigModelo111), the read-only state and _Binding. It edits the
// taxpayer group (G_CONTRI) that Modelo111 reads for each withholding box of ConfigModelo111.
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.txtbox.UserControls;

namespace CallaBex.S50.Modelos.UserControls
{
    public partial class ConfiguracionModelos111 : UserControl, IUserControlConfiguracionModelosIVA
    {
        private bool _bReadOnly;

        public ConfiguracionModelos111()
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
                foreach (txtGrupoContribuyente loTxt in GruposContribuyentes())
                    loTxt._ReadOnly = value;
            }
        }

        /// <summary>
        /// Binds each box to its ConfigModelo111 property; the settings of another company replace
        /// the bindings of the previous one.
        /// </summary>
        public void _Binding()
        {
            string[] laPropiedades = { "_RendimientosDelTrabajoDinerarios", "_RendimientosDelTrabajoEspecie",
                "_RendimientosDelTrabajoDerivadasDinerarios", "_RendimientosDelTrabajoDerivadasEspecie",
                "_RendimientosDeActividadesEconomicasDinerarios", "_RendimientosDeActividadesEconomicasEspecie",
                "_PremiosDinerarios", "_PremiosEspecie", "_PremiosConcursosDinerarios", "_PremiosConcursosEspecie",
                "_GananciasPatrimonialesAprovechamientosForestalesDinerarios", "_GananciasPatrimonialesAprovechamientosForestalesEspecie",
                "_ContraprestacionesDerechosImagen" };
            txtGrupoContribuyente[] laCajas = GruposContribuyentes();
            for (int i = 0; i < laCajas.Length; i++)
            {
                laCajas[i].DataBindings.Clear();
                if (_TiposModeloIVA != null)
                    laCajas[i].DataBindings.Add("_Codigo", _TiposModeloIVA, laPropiedades[i], true);
            }
        }

        private txtGrupoContribuyente[] GruposContribuyentes()
        {
            return new[] { txtTrabajoDinerarios, txtTrabajoEspecie, txtTrabajoDerivadasDinerarios, txtTrabajoDerivadasEspecie,
                txtActividadesDinerarios, txtActividadesEspecie, txtPremiosDinerarios, txtPremiosEspecie,
                txtConcursosDinerarios, txtConcursosEspecie, txtForestalesDinerarios, txtForestalesEspecie, txtDerechosImagen };
        }
    }
}
