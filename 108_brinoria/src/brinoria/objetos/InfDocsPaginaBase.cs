// Written from its subclasses (the information pages of the sales and purchase documents:
// header, footer, related documents) and their containers: the base of a page that shows a part
// of the document. Setting a document binds the page's controls to it (_Binding); _Refresh
// repaints them; _ConfiguracionVisualTipoDocumento shows what the document type uses.
using System.Windows.Forms;
using brinoria.docsven;

namespace brinoria.objetos
{
    public class InfDocsPaginaBase : UserControl
    {
        private dynamic _oDocumento;

        /// <summary>Rows of the page's layout that are visible.</summary>
        protected int _nRowsVisibles;

        /// <summary>The document the page shows; a document (not null) binds the page's controls.</summary>
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set
            {
                _oDocumento = value;
                if (value != null)
                    _Binding();
            }
        }

        /// <summary>The type of the document shown, which decides the controls that apply.</summary>
        public eTipoDocumento _TipoDocumento { get; set; }

        public virtual void _Refresh()
        {
        }

        public virtual void _Binding()
        {
        }

        public virtual void _ConfiguracionVisualTipoDocumento()
        {
        }
    }
}
