/*
 * Shows up to three toggle-style radio buttons that choose which field a bound document's
 * navigation is sorted by. Assigning _Documento asks the document to fill three
 * _NavegacionOrdenCampo descriptors and copies each one's alias, caption, visibility and checked
 * state onto a button. It then lays the buttons out and hides the design-time label. Checking a
 * button writes its Tag alias into the document's navigation object as _CampoOrdenPrincipal, and
 * resizing re-spreads the visible buttons evenly across the width.
 */
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.botones.UserControls
{
    public partial class btNavegacionOrden : UserControl, IPreferredSize, IObjetoDocumento
    {
        // style
        private const string lcFont = "Segoe UI, 9.5pt";

        private bool _bReadOnly;
        /// <summary>
        /// Being dynamic, every member used on the document is bound at run time, so a document
        /// lacking _NavegacionOrdenConfiguracion or the navigation member fails when called rather
        /// than at compile time.
        /// </summary>
        private dynamic _oDocumento;

        [System.ComponentModel.Category("Varios_Apariencia")]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Description("Aplicar estilos visuales al control.")]
        [System.ComponentModel.DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            get { return _lAplicarEstilos; }
            set
            {
                // The value is kept here as well as forwarded to each button's
                // _PropiedadesDeEstilos, so the getter returns the last value set.
                _lAplicarEstilos = value;
                ewrbAlbaran._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                ewrbCliente._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                ewrbFactura._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
            }
        }
        public bool _ReadOnly { get { return _bReadOnly; } set { _bReadOnly = value; } }
        /// <summary>
        /// Específica para este control.
        /// </summary>
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set
            {
                _oDocumento = value;
                // Assigning null only stores it; the buttons keep whatever configuration they had
                // before.
                if (_oDocumento != null)
                {
                    _NavegacionOrdenCampo cf1 = new _NavegacionOrdenCampo();
                    // Only cf1 is marked active before the call, so the first button starts
                    // checked unless the document clears it.
                    cf1._Activo = true;
                    _NavegacionOrdenCampo cf2 = new _NavegacionOrdenCampo();
                    _NavegacionOrdenCampo cf3 = new _NavegacionOrdenCampo();

                    // The document fills the three descriptors in place; cf1 maps to ewrbAlbaran,
                    // cf2 to ewrbFactura and cf3 to ewrbCliente, which is also the left-to-right
                    // order used by _Reordenar_controls.
                    _Documento._NavegacionOrdenConfiguracion(cf1, cf2, cf3);

                    // Tag carries the field alias that ewrb_CheckedChanged later sends to the
                    // navigation as the sort field.
                    ewrbAlbaran.Tag = cf1._AliasCamp;
                    ewrbAlbaran.Text = cf1._TitolBoto;
                    ewrbAlbaran.Visible = cf1._Visible;
                    // _oDocumento is already assigned, so a Checked change here can raise
                    // CheckedChanged and push the alias to the document during configuration.
                    ewrbAlbaran.Checked = cf1._Activo;

                    ewrbFactura.Tag = cf2._AliasCamp;
                    ewrbFactura.Text = cf2._TitolBoto;
                    ewrbFactura.Visible = cf2._Visible;
                    ewrbFactura.Checked = cf2._Activo;

                    ewrbCliente.Tag = cf3._AliasCamp;
                    ewrbCliente.Text = cf3._TitolBoto;
                    ewrbCliente.Visible = cf3._Visible;
                    ewrbCliente.Checked = cf3._Activo;

                    // Layout must follow the Visible assignments because the button width depends
                    // on how many are visible.
                    _Reordenar_controls();

                    ewlabelDisseny.Visible = false;

                    // Runs after the captions were copied from the descriptors, so it sees the
                    // document-supplied text.
                    _PreferredSize();
                }
            }
        }

        // Estilos.
        private bool _lAplicarEstilos = true;

        private Color _oBackColorBotones = System.Drawing.SystemColors.Control;
        /// <summary>
        /// Color de la fondo de los botones.
        /// </summary>
        [System.ComponentModel.Category("Varios_Apariencia")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.SystemColors), "Control")]
        [System.ComponentModel.Description("Color de la fondo de los botones.")]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.Localizable(false)]
        [System.ComponentModel.DisplayName("Color fondo botones")]
        public Color _BackColorBotones
        {
            get { return _oBackColorBotones; }
            set
            {
                _oBackColorBotones = value;
                ewrbAlbaran.BackColor = value;
                ewrbCliente.BackColor = value;
                ewrbFactura.BackColor = value;
            }
        }
        private Color _oForeColor = System.Drawing.SystemColors.ControlText;
        /// <summary>
        /// Color de la fuente de los botones.
        /// </summary>
        [System.ComponentModel.Category("Varios_Apariencia")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.SystemColors), "ControlText")]
        [System.ComponentModel.Description("Color de la fuente de los botones.")]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.Localizable(false)]
        [System.ComponentModel.DisplayName("Color fuente botones")]
        public Color _ForeColor
        {
            get { return _oForeColor; }
            set
            {
                _oForeColor = value;
                ewrbAlbaran.ForeColor = value;
                ewrbCliente.ForeColor = value;
                ewrbFactura.ForeColor = value;
            }
        }
        private Font _oFont = new System.Drawing.Font("Segoe UI", 9.5f);
        /// <summary>
        /// Fuente de los botones.
        /// </summary>
        [System.ComponentModel.Category("Varios_Apariencia")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Font), lcFont)]
        [System.ComponentModel.Description("Fuente de los botones.")]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.Localizable(false)]
        [System.ComponentModel.DisplayName("Fuente botones")]
        public Font _Font
        {
            get { return _oFont; }
            set
            {
                _oFont = value;
                ewrbAlbaran.Font = value;
                ewrbCliente.Font = value;
                ewrbFactura.Font = value;
            }
        }

        /// <summary>
        /// Color de la fondo.
        /// </summary>
        [System.ComponentModel.Category("Varios_Apariencia")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.SystemColors), "Control")]
        [System.ComponentModel.Description("Color del fondo del control.")]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.Localizable(false)]
        [System.ComponentModel.DisplayName("Color Fondo")]
        public Color _BackColor { get { return base.BackColor; } set { base.BackColor = value; } }

        public btNavegacionOrden()
        {
            InitializeComponent();

            // All three buttons share one handler, which tells them apart through sender.
            ewrbAlbaran.CheckedChanged += new EventHandler(ewrb_CheckedChanged);
            ewrbFactura.CheckedChanged += new EventHandler(ewrb_CheckedChanged);
            ewrbCliente.CheckedChanged += new EventHandler(ewrb_CheckedChanged);
        }

        #region "Eventos Botones"
        /// <summary>
        /// The handler does not test w.Checked, so it also runs for a button being unchecked and
        /// writes that button's alias; the value left behind depends on the order the events fire.
        /// </summary>
        private void ewrb_CheckedChanged(object sender, EventArgs e)
        {
            ewradiobutton w = (ewradiobutton)sender;
            if (_oDocumento != null)
            {
                // Documents deriving from DocumentoBase expose the navigation as Navegacion, any
                // other document as _Navegacion.
                if (_oDocumento is DocumentoBase)
                {
                    if (_Documento.Navegacion != null)
                    {
                        // Tag must be non-null here, since ToString is called on it; it comes from
                        // the descriptor's _AliasCamp.
                        _Documento.Navegacion._CampoOrdenPrincipal = w.Tag.ToString();
                    }
                }
                else
                {
                    if (_Documento._Navegacion != null)
                    {
                        _Documento._Navegacion._CampoOrdenPrincipal = w.Tag.ToString();
                    }
                }
            }
        }

        private void btNavegacionOrden_Resize(object sender, EventArgs e)
        {
            _Reordenar_controls();
            // The label is inset 3 pixels on every side, matching the button margins.
            ewlabelDisseny.Left = 3;
            ewlabelDisseny.Top = 3;
            ewlabelDisseny.Width = this.Width - 6;
            ewlabelDisseny.Height = this.Height - 6;
        }
        private void _Reordenar_controls()
        {
            int liBotons = 0;

            if (ewrbAlbaran.Visible) liBotons++;
            if (ewrbFactura.Visible) liBotons++;
            if (ewrbCliente.Visible) liBotons++;
            // Returning when nothing is visible avoids dividing by zero in the width calculation
            // below.
            if (liBotons == 0) return;

            // The buttons keep their designer Top of 3, so subtracting 6 leaves a 3-pixel margin
            // above and below.
            ewrbAlbaran.Height = this.Height - 6;
            ewrbFactura.Height = this.Height - 6;
            ewrbCliente.Height = this.Height - 6;

            // Gaps of 3 pixels sit before, between and after the buttons; with width 200 and three
            // visible buttons, (200 - 12) / 3 = 62, placing them at x = 3, 68 and 133, and the 2
            // pixels lost to integer division stay at the right.
            int liWidthBoto = (this.Width - (3 * (liBotons + 1))) / liBotons;
            int liPosX = 3;

            if (ewrbAlbaran.Visible)
            {
                ewrbAlbaran.Left = liPosX;
                ewrbAlbaran.Width = liWidthBoto;
                liPosX = liPosX + liWidthBoto + 3;
            }
            if (ewrbFactura.Visible)
            {
                ewrbFactura.Left = liPosX;
                ewrbFactura.Width = liWidthBoto;
                liPosX = liPosX + liWidthBoto + 3;
            }
            if (ewrbCliente.Visible)
            {
                ewrbCliente.Left = liPosX;
                ewrbCliente.Width = liWidthBoto;
            }
        }
        public void _PreferredSize()
        {
            // Only captions starting with "Docum" are handled; the untrimmed text is at least as
            // long as the trimmed text, so Substring(0, 5) cannot overrun.
            if (ewrbAlbaran.Text.Trim().Length >= 5 && ewrbAlbaran.Text.Substring(0, 5) == "Docum")
            {
                Size boSize = System.Windows.Forms.TextRenderer.MeasureText(ewrbAlbaran.Text, ewrbAlbaran.Font);

                // With the designer width of 60 the usable width is 52; if the measured caption is
                // 52 pixels or wider it becomes "Docum.", otherwise the full "Documento" is shown,
                // replacing whatever caption began with "Docum".
                if (ewrbAlbaran.Size.Width - 8 <= boSize.Width)
                {
                    ewrbAlbaran.Text = "Docum.";
                }
                else
                {
                    ewrbAlbaran.Text = "Documento";
                }
            }
        }
        #endregion End"Eventos Botones"
    }
}
