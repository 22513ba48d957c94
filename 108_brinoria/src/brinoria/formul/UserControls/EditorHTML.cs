// Written from its callers (055's frmInformesConfigurables, FormBase): an HTML text editor to
// place on a form, the rich editor of brinoria.objetos filling it; its text is bound as _Text.
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.objetos;

namespace brinoria.formul.UserControls
{
    public class EditorHTML : UserControl
    {
        private readonly CKEditorHMTL _oEditor;

        public EditorHTML()
        {
            _oEditor = new CKEditorHMTL();
            _oEditor.Dock = DockStyle.Fill;
            Controls.Add(_oEditor);
        }

        /// <summary>
        /// The HTML text being edited.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _Text
        {
            get { return _oEditor._HtmlTexto; }
            set { _oEditor._HtmlTexto = value; }
        }

    }
}
