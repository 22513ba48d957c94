/*
 * Renders a list of information items as HTML inside an embedded browser, below a titled panel.
 * Assigning the list and creating the control both call CargaInformacion. That method does nothing
 * until the control is created, so a list assigned earlier is drawn when OnCreateControl runs. The
 * stored back color tints the title, the page body and the browser document.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using brinoria.functions;

namespace brinoria.formul.UserControls
{
    public partial class InformacionListado : UserControl
    {
        private List<interficies.IInformacionListado> _oInfo;
        private System.Drawing.Color _oBackColor;
        /// <summary>
        /// Set this before _Informacion, because CargaInformacion reads _oBackColor on every
        /// render.
        /// </summary>
        public System.Drawing.Color _BackColor { set { _oBackColor = value; this.BackColor = value; } }

        public List<interficies.IInformacionListado> _Informacion { get { return _oInfo; } set { _oInfo = value; CargaInformacion(); } }
        public InformacionListado() => InitializeComponent();

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            talnoVanBrowser1.IsWebBrowserContextMenuEnabled = System.Diagnostics.Debugger.IsAttached;

            CargaInformacion();
        }
        protected virtual void CargaInformacion()
        {
            // Before creation the browser has no document to fill, so rendering waits for
            // OnCreateControl.
            if (Created)
            {
                this.ewPanelTitulo1._ColorFondoTitulo = this._oBackColor;
                this.ewPanelTitulo1._ColorFondo = this._oBackColor;

                StringBuilder loTexto = new StringBuilder();

                var lcExtraHtml =  "<style> "
                                    + "@font-face{ "
                                        +"font-family: \"Segoe UI\"; "
                                        + "src: local('Segoe UI'), local('segoeui.ttf'), local('segoeui.eot'); "
                                    + "} "
                                    + "@font-face{ "
                                        + "font-family: Segoe; "
                                        + "src: local('Segoe'), local('segoe.ttf'), local('segoe.eot'); } "
                                    + ".texto{ "
                                        + "font-family:'Segoe UI', Segoe, Verdana; "
                                        + "font-size:14px; "
                                    + "} "
                                    + "td { font-size:14px; } "
                                + "</style>";

                // Each item adds its own HTML fragment on a separate line. A null list throws
                // here.
                _Informacion.ForEach(f => loTexto.AppendLine(f.ToHtml()));
                // {0} is the body background as hex from the stored color, {1} the joined item
                // HTML and {2} the style block placed before the body.
                this.talnoVanBrowser1.DocumentText = string.Format("<html>{2}<body style=\"background-color:{0}\"><div class=\"texto\">{1}</div></body></html>", FUNCTIONS.Color_To_Hex(_oBackColor), loTexto.ToString(), lcExtraHtml);
                this.talnoVanBrowser1.Document.BackColor = _oBackColor;
            }
        }
    }
}
