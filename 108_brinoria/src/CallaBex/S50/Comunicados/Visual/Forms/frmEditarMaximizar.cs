/*
 * Opens a resizable dialog that edits either plain text or a communication body. The constructor
 * fixes the mode. In text mode a multiline text box fills the form and shows _Texto. In editor
 * mode the form is maximized, and OnLoad builds a fresh copy of _Mante for the embedded
 * ConfiguracionPlantillaComunicado control to edit. Callers must set _Texto and _Mante before the
 * form loads, because OnLoad reads both. On accept, _Texto is read back from the text box and, in
 * editor mode, the HTML body and configuration are written onto the original _Mante.
 */
using CallaBex.S50.Comunicados.Negocio.Clases;
using CallaBex.S50.Comunicados.Visual.UserControls;
using brinoria.formul.Forms;
using brinoria.objetos;
using System;
using System.Linq;
using System.Windows.Forms;

namespace CallaBex.S50.Comunicados.Visual.Forms
{
    public partial class frmEditarMaximizar : FormDialog
    {
        /// <summary>
        /// Lets the caller veto the embedded control's preview. If several handlers subscribe, only
        /// the last one's return value counts, as with any multicast delegate.
        /// </summary>
        public delegate bool OnPreviewBefore(object sender);
        public event OnPreviewBefore _OnPreviewBefore;
        /// <summary>
        /// Holds the text shown on load and, after accept, the text box content.
        /// </summary>
        public string _Texto { get; set; }
        /// <summary>
        /// Read only in editor mode: it is copied in OnLoad and receives the edited body and
        /// configuration on accept.
        /// </summary>
        public IConfiguracionComunicadosListados _Mante { get; set; }

        /// <summary>
        /// Set once by the constructor; OnLoad and the accept handler use it to choose between text
        /// mode and editor mode.
        /// </summary>
        private bool _bCkEditor = false;
        /// <summary>
        /// Working copies edited by the embedded control. OnLoad creates only the one matching
        /// _Mante's type, and the expression check and accept handler read that one.
        /// </summary>
        private Negocio.Clases.Comunicados _oComunicados;
        private PlantillasComunicados _oPlantillasComunicados;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            StartPosition = FormStartPosition.CenterScreen;

            if (_bCkEditor)
            {
                // If _Mante is neither type, the control gets no _Mante, but the handlers below
                // are still attached.
                if(_Mante is Negocio.Clases.Comunicados)
                {
                    var tmp = (Negocio.Clases.Comunicados)_Mante;

                    // The copy starts from _New("") and receives the fields one by one. Its
                    // _Cuerpo comes from _Texto rather than from the original.
                    _oComunicados = new Negocio.Clases.Comunicados();
                    _oComunicados._New("");
                    _oComunicados._Codigo = tmp._Codigo;
                    _oComunicados._Nombre = tmp._Nombre;
                    _oComunicados._Cuerpo = _Texto;
                    _oComunicados._GrupoDest = tmp._GrupoDest;
                    _oComunicados._TipoDestinatarios = tmp._TipoDestinatarios;
                    // The configuration is carried over as its string form, and _Listado is copied
                    // separately on the next lines.
                    _oComunicados._Config = tmp._ConfiguracionComunicadosListados.ToString();
                    _oComunicados._Imp_TitulosColumnas = tmp._Imp_TitulosColumnas;
                    _oComunicados._ConfiguracionComunicadosListados._Listado = tmp._ConfiguracionComunicadosListados._Listado;
                    _oComunicados._ExcluirClientesBaja = tmp._ExcluirClientesBaja;
                    _oComunicados._SeleccionarManteTRel();
                    if (tmp._ManteTRelDestinatarios != null)
                    {
                        var codigos = tmp._ManteTRelDestinatarios._ListaCodigos();
                        // For external-file recipients, list-type templates or a null code list,
                        // the copy shares the original's recipient relation object. Otherwise the
                        // copy's own relation gets only the first code: codes A, B, C yield just
                        // A, and an empty list adds nothing.
                        if (tmp._TipoDestinatarios == TipoDestinatarios.FicheroExterno || tmp._TipoPlantilla == TipoPlantillaComunicados.Listados || codigos == null) //Si es fichero externo, asignamos el mantetrelation directamente
                            _oComunicados._ManteTRelDestinatarios = tmp._ManteTRelDestinatarios;
                        else if (codigos.Count > 0)
                            _oComunicados._ManteTRelDestinatarios._NewItem(codigos.First());
                    }

                    ewConfiguracionPlantillaComunicado._Mante = _oComunicados;
                }
                else if(_Mante is PlantillasComunicados)
                {
                    // A template copy takes fewer fields than a communication copy: it gets no
                    // column-title flag, list or recipient relation.
                    _oPlantillasComunicados = new PlantillasComunicados();
                    _oPlantillasComunicados._New("");
                    _oPlantillasComunicados._Codigo = _Mante._Codigo;
                    _oPlantillasComunicados._Nombre = _Mante._Nombre;
                    _oPlantillasComunicados._Cuerpo = _Texto;
                    _oPlantillasComunicados._GrupoDest = _Mante._GrupoDest;
                    _oPlantillasComunicados._TipoDestinatarios = _Mante._TipoDestinatarios;
                    _oPlantillasComunicados._Config = _Mante._ConfiguracionComunicadosListados.ToString();

                    ewConfiguracionPlantillaComunicado._Mante = _oPlantillasComunicados;
                }

                ewConfiguracionPlantillaComunicado._ShowButtonMaximixar = false;
                ewConfiguracionPlantillaComunicado._ShowButtonFiltros = false;
                // These handlers are attached every time OnLoad runs in editor mode, and nothing
                // here detaches them.
                ewConfiguracionPlantillaComunicado._OnPreviewBefore += EwConfiguracionPlantillaComunicado__OnPreviewBefore;
                ewConfiguracionPlantillaComunicado._OnGeneradorExpresionesBeforeOpen += EwConfiguracionPlantillaComunicado__OnGeneradorExpresionesBeforeOpen;
            }
            else
            {
                ewTextBox.Text = _Texto;
                ewTextBox.Focus();
            }
        }

        private bool EwConfiguracionPlantillaComunicado__OnPreviewBefore(object sender)
        {
            // With no subscriber the preview goes ahead; otherwise the caller's answer decides.
            return _OnPreviewBefore == null || _OnPreviewBefore(sender);
        }

        /// <summary>
        /// Shows a warning and returns false when the working copy has no recipient type, or when
        /// external-file recipients lack data; otherwise it returns true, and it never returns
        /// null. For a communication, the recipient check reads the original _Mante rather than the
        /// copy. For a template, a non-empty _GrupoDest is required instead.
        /// </summary>
        private bool? EwConfiguracionPlantillaComunicado__OnGeneradorExpresionesBeforeOpen(object sender)
        {
            var message = "";

            if (_Mante is Negocio.Clases.Comunicados)
            {
                if (_oComunicados._TipoDestinatarios == TipoDestinatarios.NoDefinido)
                    message = "Para poder acceder a añadir expresiones ha de informar previamente el tipo de destinatario.";
                else if (_oComunicados._TipoDestinatarios == TipoDestinatarios.FicheroExterno &&
                    (((Negocio.Clases.Comunicados)_Mante)._ManteTRelDestinatarios == null || ((Negocio.Clases.Comunicados)_Mante)._ManteTRelDestinatarios._NumeroDestinatarios == 0))
                    message = "Para poder acceder a añadir expresiones ha de informar los destinatarios.";
            }
            else if (_Mante is PlantillasComunicados)
            {
                if (_oPlantillasComunicados._TipoDestinatarios == TipoDestinatarios.NoDefinido)
                    message = "Para poder acceder a añadir expresiones ha de informar previamente el tipo de destinatario.";
                else if (_oPlantillasComunicados._TipoDestinatarios == TipoDestinatarios.FicheroExterno && string.IsNullOrEmpty(_oPlantillasComunicados._GrupoDest))
                    message = "Para poder acceder a añadir expresiones ha de informar previamente el grupo de destinatario.";
            }

            if (!string.IsNullOrEmpty(message))
            {
                _MessageBox(message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);

                return false;
            }

            return true;
        }

        /// <summary>
        /// The flags must be passed here, because OnLoad and the accept handler rely on _bCkEditor.
        /// Editor mode hides the text box and docks the embedded control; text mode does the
        /// reverse.
        /// </summary>
        public frmEditarMaximizar(bool tbCkEditor = false, bool tbForzarMaximizar = false, bool tbIsAsistente = false)
        {
            InitializeComponent();

            _bCkEditor = tbCkEditor;

            _MostrarGestionAccesos = false;
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;

            MaximizeBox = true;
            MinimizeBox = true;
            FormBorderStyle = FormBorderStyle.Sizable;

            if (_bCkEditor)
            {
                WindowState = FormWindowState.Maximized;
                ewTextBox.Visible = false;
                ewConfiguracionPlantillaComunicado._IsAsistente = tbIsAsistente;
                ewConfiguracionPlantillaComunicado._ForzarMaximizar = tbForzarMaximizar;
                ewConfiguracionPlantillaComunicado.Dock = DockStyle.Fill;
            }
            else
            {
                // Size still holds the designer size here, so the text-mode window cannot shrink
                // below it.
                MinimumSize = Size;
                ewConfiguracionPlantillaComunicado.Visible = false;
                ewTextBox.Dock = DockStyle.Fill;
            }
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // _Texto is read from the text box in both modes. In editor mode the edited body goes
            // to _Mante._Cuerpo instead.
            _Texto = ewTextBox.Text;
            if (_bCkEditor)
            {
                // The body is taken from the embedded editor's HTML. Any _Mante that is not a
                // Comunicados falls into the else branch and reads _oPlantillasComunicados.
                _Mante._Cuerpo = ewConfiguracionPlantillaComunicado._CkEditor._HtmlTexto;
                if (_Mante is Negocio.Clases.Comunicados)
                {
                    _Mante._Config = _oComunicados._ConfiguracionComunicadosListados.ToString();
                    _Mante._ConfiguracionComunicadosListados._Listado = _oComunicados._ConfiguracionComunicadosListados._Listado;
                }
                else
                    _Mante._Config = _oPlantillasComunicados._ConfiguracionComunicadosListados.ToString();

            }
        }

    }
}
