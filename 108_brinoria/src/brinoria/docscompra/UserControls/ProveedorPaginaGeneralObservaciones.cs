// Written from its caller (frmProveedor creates it for the tabObservaciones page): the supplier
// notes page, as ClientesPaginaGeneralObserva is for customers (same MENSAJE and OBSERVACIO fields).
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.formul;


namespace brinoria.docscompra.UserControls
{
    public partial class ProveedorPaginaGeneralObservaciones : brinoria.formul.UserControls.PaginaManteBase, brinoria.interficies.ITabMante
    {
        public Proveedor _oProveedor
        {
            get { return (Proveedor)_ewMante; }
        }

        public string _Proveedor
        {
            get { return _ewMante._Codigo; }
        }

        #region constructores

        public ProveedorPaginaGeneralObservaciones()
        {
            InitializeComponent();
        }

        public ProveedorPaginaGeneralObservaciones(brinoria.ewbase.ewMante toProveedor, brinoria.formul.FormBase loForm = null)
        {
            InitializeComponent();

            if (DesignMode == false)
            {
                eventosControles();

                // Set only outside design mode; _oProveedor casts this and would fail if another
                // record type were passed.
                _ewMante = toProveedor;
                _oForm = loForm;

                constructorVarios();
            }
        }

        private void constructorVarios()
        {
            
            // On screens 900 pixels tall or less both the panel and the notes box lose 40 pixels;
            // they must shrink together.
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
            // The limit comes from the "Mensaje" field while the binding targets _MensajePedAlba,
            // so text longer than the stored column cannot be typed.
            ewtxtMensaAlbaPedVenta.MaxLength = _ewMante._GetMaxLength("Mensaje");
            bindearControlPropiedadMante(ewtxtObservaciones, _ewMante, "Text", "_Observaciones");
        }
        #endregion
    }
}
