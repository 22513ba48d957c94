/*
 * Asks whether to print a receipt on a printer or as a ticket. The printer button returns
 * DialogResult.No and the ticket button DialogResult.Yes. _Caption and _Label, when not empty,
 * replace the window title and question text, trimmed.
 */
using System;

namespace brinoria.formul.Forms
{
    public partial class frmSeleccionarImpresora : FormSatelite
    {
        private string _cCaption;
        private string _cLabel;

        #region Propiedades
        public string _Caption
        {
            get { return _cCaption; }
            set
            {
                _cCaption = value;
            }
        }
        public string _Label
        {
            get { return _cLabel; }
            set
            {
                _cLabel = value;
            }
        }

        #endregion

        public frmSeleccionarImpresora()
        {
            InitializeComponent();

            _Pantalla = "ELEREC";

            if (!string.IsNullOrEmpty(_cCaption))
            {
                Text = _cCaption.Trim();
            }

            if (!string.IsNullOrEmpty(_cLabel))
            {
                lblPregunta.Text = _cLabel.Trim();
            }
        }

        /// <summary>
        /// Properties can only be assigned after the constructor returns, so they take effect here
        /// when the form appears. Empty values keep the designer text.
        /// </summary>
        private void frmSeleccionarImpresora_Shown(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_cCaption))
            {
                Text = _cCaption.Trim();
            }
            if (!string.IsNullOrEmpty(_cLabel))
            {
                lblPregunta.Text = _cLabel.Trim();
            }
        }
    }
}
