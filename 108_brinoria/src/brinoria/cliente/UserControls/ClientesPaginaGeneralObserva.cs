/*
 * Edits a client's sales-document message and free-text observations as a maintenance tab page.
 * The two-argument constructor stores the maintenance object and form, then shrinks the notes area
 * on short screens. _Binding ties both text boxes to _ewMante, and _BloquearControles switches
 * them between editable and read-only.
 */
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.formul;


namespace brinoria.cliente.UserControls
{
    public partial class ClientesPaginaGeneralObserva : brinoria.formul.UserControls.PaginaManteBase, brinoria.interficies.ITabMante
    {
        public Cliente _oCliente
        {
            get { return (Cliente)_ewMante; }
        }

        public string _Cliente
        {
            get { return _ewMante._Codigo; }
        }

        #region constructores

        public ClientesPaginaGeneralObserva()
        {
            InitializeComponent();
        }

        public ClientesPaginaGeneralObserva(brinoria.ewbase.ewMante toCliente, brinoria.formul.FormBase loForm = null)
        {
            InitializeComponent();

            if (DesignMode == false)
            {
                eventosControles();

                _ewMante = toCliente;
                _oForm = loForm;

                constructorVarios();
            }
        }

        private void constructorVarios()
        {
            
            // At 900 pixels tall or less, the notes panel goes from 373 to 333 and its text box
            // from 367 to 327.
            if (Screen.PrimaryScreen.Bounds.Height <= 900)
            {
                ewpanelObservaciones.Height -= 40;
                ewtxtObservaciones.Height -= 40;
            }
            
        }

        #endregion

        protected override void eventosControles()
        {
        }



        #region metodos
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            ewtxtMensaAlbaPedVenta.ReadOnly = llReadOnlyPaginas;
            ewtxtObservaciones.ReadOnly = llReadOnlyPaginas;
        }

        public override void _Binding()
        {
            bindearControlPropiedadMante(ewtxtMensaAlbaPedVenta, _ewMante, "Text", "_MensajePedAlba");
            // The length limit for the message box is looked up under the name "Mensaje", not
            // under the bound property name.
            ewtxtMensaAlbaPedVenta.MaxLength = _ewMante._GetMaxLength("Mensaje");
            bindearControlPropiedadMante(ewtxtObservaciones, _ewMante, "Text", "_Observaciones");
        }
        #endregion
    }
}
