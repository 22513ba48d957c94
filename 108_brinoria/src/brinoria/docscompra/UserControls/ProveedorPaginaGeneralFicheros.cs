// Written from its caller (frmProveedor creates it for the tabFicherosAsociados page): the
// supplier files page, as ClientesPaginaGeneralFicheros is for customers (Proveedor._TRelImagenes).
using System;
using System.Windows.Forms;



namespace brinoria.docscompra.UserControls
{
    public partial class ProveedorPaginaGeneralFicheros : brinoria.formul.UserControls.PaginaManteBase, brinoria.interficies.ITabMante
    {
        public Proveedor _oProveedor
        {
            get {   return (Proveedor)_ewMante;  }
        }

        public string _Proveedor
        {
            get { return _ewMante._Codigo; }
        }

        #region constructores

        public ProveedorPaginaGeneralFicheros()
        {
            InitializeComponent();
        }

        public ProveedorPaginaGeneralFicheros(brinoria.ewbase.ewMante toProveedor, brinoria.formul.FormBase loForm = null)
        {
            InitializeComponent();

            if (DesignMode == false)
            {
                eventosControles();

                // The record and form are assigned only outside design mode, so the designer never
                // touches the cast in _oProveedor.
                _ewMante = toProveedor;
                _oForm = loForm;

                constructorVarios();
            }
        }

        private void constructorVarios()
        {
            // The configured server path is appended to directly with "COMUNES\FOTOS\", so it is
            // expected to end in a separator; only trailing spaces are trimmed.
            string lcIniServ = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_iniservidor")).TrimEnd();
            if (string.IsNullOrWhiteSpace(lcIniServ))
            {
                // With no server path configured, files go under the user's temp folder, which
                // GetTempPath returns with a trailing backslash.
                lcIniServ = System.IO.Path.GetTempPath().TrimEnd();
            }

            SelFicheroImagen._PathDestino = lcIniServ + "COMUNES\\FOTOS\\";

            ewpanelImagenesArticulo.Visible = false;
            ewImageMante.Visible = true;
            ewImageMante.Dock = DockStyle.Fill;

            // On screens 900 pixels tall or less the panel and the selector shrink together by 85
            // so the tab fits; changing one without the other breaks the layout.
            if (Screen.PrimaryScreen.Bounds.Height <= 900)
            {
                ewpanel2.Height -= 85;
                ewImageMante.Height -= 85;
            }
        }

        #endregion

        protected override void eventosControles()
        {
        }
         
        #region eventos
        #endregion

        #region metodos
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            SelFicheroImagen._ReadOnly = llReadOnlyPaginas;
            ewImageMante._ReadOnly = llReadOnlyPaginas;
        }

        public override void _Binding()
        {
            // The selector works on the supplier's image table directly; nothing is copied here.
            ewImageMante._Imagenes = _oProveedor._TRelImagenes;
        }
        #endregion
    }
}
