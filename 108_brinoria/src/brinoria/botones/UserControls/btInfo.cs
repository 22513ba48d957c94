/*
 * A 27 by 27 user control that wraps an info-icon button. On click, if _NavegadorExterno is set
 * and _UrlWeb is not blank, it opens that URL through Process.Start. Otherwise, if
 * FUNCTIONS._CanUseWebView(true) allows it, it shows frmInformativo modally with both URLs. In
 * that dialog, any link other than about:blank is sent to Process.Start instead of loading inside
 * it.
 */
using brinoria.functions;
using System.Windows.Forms;
using System;
using brinoria.ewbase.Clases;
using System.ComponentModel;
using System.Drawing;
using Properties = brinoria.images.Properties;

namespace brinoria.botones.UserControls
{
    public partial class btInfo : UserControl
    {
        private string _cUrlWeb;
		private string _cUrlMasInformacion;
        private bool _lNavegadorExterno;
        private TextoInformacion _oTextoInformacion;
        public string _UrlWeb
        {
            get { return _cUrlWeb; }
            set { _cUrlWeb = value; }
        }
        public string _UrlMasInformacion
        {
            get { return _cUrlMasInformacion; }
            set { _cUrlMasInformacion = value; }
        }



        /// <summary> Nos indica si la ayuda la vamos a ver en el navegador de Internet del puesto donde este Sage o se va a ver en una ventana de Sage. El valor por defecto es False [VISIBLE EN TIEMPO DE DISEÑO] </summary>
        public bool _NavegadorExterno
        {
            get { return _lNavegadorExterno; }
            set { _lNavegadorExterno = value; }
        }


        /// <summary>
        /// Hidden from designer serialization, so it has to be assigned in code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TextoInformacion _TextoInformacion
        {
            get { return _oTextoInformacion; }
            set { _oTextoInformacion = value; }
        }

		public objetos.ewbutton _btInfo { get { return ewBtInfo; } }

		public btInfo()
        {
            InitializeComponent();
            ewBtInfo.Text = "";
            ewBtInfo.Image = Properties.Resources.info_16;
            ewBtInfo.Click += ewBtInfo_Click;
        }

        private void ewBtInfo_Click(object sender, EventArgs e)
        {
            // The external-browser path ends the click, so the dialog is not shown.
            if (NavegadorExterno()) {
                return;
            }

            // When the web view cannot be used, the click does nothing more.
            if (!FUNCTIONS._CanUseWebView(true)) {
                return;
            }

            formul.Forms.frmInformativo oForm = new formul.Forms.frmInformativo(true);
            oForm.NavigatingWebBrowser += frmInformativo_NavigatingWebBrowser;
            oForm._Web = _UrlWeb;
            oForm._MasInformacion = _UrlMasInformacion;

            // The information text is passed to the dialog only when there is no web URL. For
            // example, with _UrlWeb set to spaces the text is used.
            if (_oTextoInformacion != null && string.IsNullOrWhiteSpace(_UrlWeb)) {
                oForm._TextoInformacion = _oTextoInformacion;
            }

            oForm.ShowDialog();
            
        }

        /// <summary>
        /// Every navigation except about:blank, compared case-insensitively, is cancelled and
        /// started as a separate process.
        /// </summary>
        private void frmInformativo_NavigatingWebBrowser(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (!e.Url.ToString().Equals("about:blank", StringComparison.InvariantCultureIgnoreCase))
            {
                System.Diagnostics.Process.Start(e.Url.ToString());
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Returns true only after starting _UrlWeb itself, which tells the caller to skip the
        /// dialog.
        /// </summary>
        private bool NavegadorExterno()
        {
            if (_NavegadorExterno && !string.IsNullOrWhiteSpace(_UrlWeb))
            {
                System.Diagnostics.Process.Start(_UrlWeb);
                return true;
            }
            return false;
        }

	}
}
