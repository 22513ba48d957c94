/*
 * Shows a company's serial number and model in two text boxes on a tab page. The company comes
 * from the inherited _ewMante, cast to Empresa. _Binding links both boxes to its _NumeroSerie and
 * _Modelo when it has a code. _BloquearControles switches both boxes between editable and
 * read-only.
 */
using System.Windows.Forms;

using brinoria.objetos;
using brinoria.formul;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.formul.UserControls;

namespace brinoria.empresa.UserControls
{
    public partial class EmpresaPaginaAddonsSeries : PaginaManteBase, ITabMante
    {
        private bool _lReadOnly = false;

        /// <summary>
        /// The cast throws if _ewMante holds another ewMante type, so the constructor must be given
        /// an Empresa.
        /// </summary>
        public Empresa _oEmpresa { get { return (Empresa)(_ewMante); } }
        public string _Empresa { get { return _ewMante._Codigo; } }

        #region Constructores y Destructores

        public EmpresaPaginaAddonsSeries()
        {
            InitializeComponent();
        }

        public EmpresaPaginaAddonsSeries(ewMante toEmpresa, FormBase loForm = null)
        {
            InitializeComponent();

            // Skipped in design mode so the designer can build the control without a company
            // object.
            if (!DesignMode)
            {
                eventosControles();

                _ewMante = toEmpresa;

                _oForm = loForm;

                constructorVarios();
            }
        }

        #endregion

        #region Funcions de control de pagina

        private void constructorVarios()
        {
        }

        protected override void eventosControles()
        {
        }

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            _lReadOnly = llReadOnlyPaginas;

            txtContadorSeries.ReadOnly = llReadOnlyPaginas;
            txtContadorModelo.ReadOnly = llReadOnlyPaginas;
        }

        public override void _Binding()
        {
            // Clearing first keeps repeated calls from binding Text twice, which WinForms rejects
            // with an exception.
            txtContadorSeries.DataBindings.Clear();
            txtContadorModelo.DataBindings.Clear();

            // With a null or blank company code nothing is bound, and both boxes are emptied
            // instead.
            if (!string.IsNullOrWhiteSpace(_oEmpresa._Codigo))
            {
                txtContadorSeries.DataBindings.Add("Text", _oEmpresa, nameof(_oEmpresa._NumeroSerie), true);
                txtContadorModelo.DataBindings.Add("Text", _oEmpresa, nameof(_oEmpresa._Modelo), true);
            }
            else
            {
                txtContadorSeries.Text = "";
                txtContadorModelo.Text = "";
            }
        }

        public override object _ObtenerDato(string tcNombreDato)
        {
            switch (tcNombreDato)
            {
                case "NmbreDatoConsultar":

                    break;
            }

            return null;
        }
        #endregion

    }
}
