// Written from its subclass (PaginasDocsCompraCabecera) and the profile designer that refreshes
// it: the base of the header pages of a document, a page of its data and a page of its related
// delivery notes, under a title with the document's account (_NumeroCuenta).
using System.Windows.Forms;

namespace brinoria.objetos
{
    public class PaginasDocsCabeceraBase : UserControl
    {
        private dynamic _oDocumento;
        private readonly ewlabel _lblCuenta = new ewlabel();
        private readonly TabControl _tabPaginas = new TabControl();
        protected ewpanel ewpanelPaginaDatos = new ewpanel();
        protected ewpanel ewpanelPaginaAlbaranes = new ewpanel();

        public PaginasDocsCabeceraBase()
        {
            _lblCuenta.Dock = DockStyle.Top;
            _lblCuenta.Height = 20;
            _tabPaginas.Dock = DockStyle.Fill;
            TabPage loDatos = new TabPage("Datos");
            TabPage loAlbaranes = new TabPage("Albaranes");
            ewpanelPaginaDatos.Dock = DockStyle.Fill;
            ewpanelPaginaAlbaranes.Dock = DockStyle.Fill;
            loDatos.Controls.Add(ewpanelPaginaDatos);
            loAlbaranes.Controls.Add(ewpanelPaginaAlbaranes);
            _tabPaginas.TabPages.Add(loDatos);
            _tabPaginas.TabPages.Add(loAlbaranes);
            Controls.Add(_tabPaginas);
            Controls.Add(_lblCuenta);
        }

        /// <summary>The document shown; setting it (null too) binds the pages to it.</summary>
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set
            {
                _oDocumento = value;
                _Binding();
            }
        }

        public virtual void _Binding()
        {
        }

        /// <summary>The document's account as the title shows it.</summary>
        public virtual string _NumeroCuenta()
        {
            return string.Empty;
        }

        /// <summary>Shows the document's account in the title.</summary>
        public virtual void _Refresh()
        {
            _lblCuenta.Text = _Documento == null ? string.Empty : _NumeroCuenta();
        }
    }
}
