/*
 * Settings page that edits a prefix and a counter on the object held in ExtensionMante. _Binding
 * ties both editors to that object's _Prefijo and _Contador, _BloquearControles locks the two
 * editors together, and OnLoad sets the help button's page at run time. _PrepararControles keeps
 * _Negocio as a typed view of ExtensionMante, so it must run after that object has been set.
 */
using System;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.objetos;

namespace gardenix.amortiza.Visual.UserControls
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
    public partial class amortizaConfig : UserControlConfig
    {
        // Enlace a la variable de Negocio
        public gardenix.amortiza.Negocio.Clases.amortizaConfig _Negocio;

        public amortizaConfig() : base()
        {
            InitializeComponent();
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1001:CommasMustBeSpacedCorrectly", Justification = "Not applicable.")]
        public amortizaConfig(gardenix.amortiza.Negocio.Clases.amortizaConfig toNegocio) : this()
        {
            _Negocio = toNegocio;
        }

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            ewtxtPrefijo.Enabled = !llReadOnlyPaginas;
            ewtxtContador.Enabled = !llReadOnlyPaginas;
        }

        public override void _Binding()
        {
            // Clearing first lets _Binding be called more than once, because WinForms refuses a
            // second binding on the same property.
            ewtxtPrefijo.DataBindings.Clear();
            ewtxtContador.DataBindings.Clear();

            ewtxtPrefijo.DataBindings.Add("Text", ExtensionMante, "_Prefijo", true);
            ewtxtContador.DataBindings.Add("Text", ExtensionMante, "_Contador", true);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // This is skipped in the designer, so the global variable is read only at run time.
            if (!DesignMode)
            {
                btnInfo._UrlWeb = ((string)(EW_GLOBAL._GetVariable("wc_DescargasSage50").ToString())) + "help/configuracion_clave_identificacion_bien_automatica.html";
            }
        }

        public void _PrepararControles()
        {
            _Negocio = (gardenix.amortiza.Negocio.Clases.amortizaConfig)ExtensionMante;
        }
    }
}
