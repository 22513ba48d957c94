/*
 * Shows a red warning label when the assigned document's header is not billable, and hides it when
 * the header is billable; the label stays hidden until _Refresh runs after a document is set.
 */
using brinoria.objetos;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.docsven
{
    public class lblFacturable : ewlabel
    {
        private object _oDocumento;

        /// <summary>
        /// Typed dynamic so _Refresh can read _Cabecera._Facturable without a declared type;
        /// missing members fail only at runtime.
        /// </summary>
        public dynamic _Documento
        {
            set { _oDocumento = value; }
            get { return _oDocumento; }
        }

        public lblFacturable()
        {
            this.Visible = false;
            this.BackColor = Color.Red;
            this.ForeColor = Color.White;
            this.Text = "Albarán no facturable";
            Font f = new Font("Arial", 9.5F);
            this.Font = f;
        }

        public void _Refresh()
        {
            // With no document, visibility is left as it was.
            if (_Documento == null) { return; }
            if (_Documento._Cabecera._Facturable) 
            {
                this.Visible = false;
                return;
            }
            this.Visible = true;
            this.BringToFront();
        }
    }
}
