/*
 * Shows the welcome page of the user-unification wizard in an embedded web view. On load it picks
 * an HTML text based on whether a user or group was given and on the wizard type, then navigates
 * to that string. When the first navigation completes, it focuses the view, activates the form and
 * sends a Tab keystroke. _negocioUnificacion must be assigned before the control loads.
 */
using System;
using System.Windows.Forms;
using brinoria.usuario.Clases;
using brinoria.enumerations;
using CallaBex.S50.WebView;
using System.Drawing;

namespace brinoria.usuario.UserControls
{
    public class AsistenteUnificacionBienvenida : UserControl
    {
        internal UnificacionUsuarios _negocioUnificacion;
        internal UnificacionUsuariosTextos _unificacionTextos;
        /// <summary>
        /// Defaults to the plain unification wizard; only AltaCuentaSageFromUsuario selects a
        /// different text.
        /// </summary>
        internal eTipoAsistenteUnificacion _TipoAsistente = eTipoAsistenteUnificacion.AsistenteUnificacion;

        private objetos.ewlabel ewLabelTitulo;
        private objetos.WebView ewViewBienvenida;


        public AsistenteUnificacionBienvenida()
        {
            InitializeComponent();
            ConstructorPrivado();
        }

        private void ConstructorPrivado()
        {
            // Created in the constructor so that _Load, which runs from OnLoad, always has it.
            _unificacionTextos = new UnificacionUsuariosTextos();
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _Load();
        }
        public void _Load()
        {
            string textoWeb;
            // A group alone is enough to take this branch, and the user value, possibly blank, is
            // still what gets passed to the text builders.
            if (!string.IsNullOrWhiteSpace(_negocioUnificacion._Grupo) || !string.IsNullOrWhiteSpace(_negocioUnificacion._Usuario))
            {
                if (_TipoAsistente == eTipoAsistenteUnificacion.AltaCuentaSageFromUsuario)
                {
                    textoWeb = _unificacionTextos.TextoBienvenidaAltaCuentaSageFromUsuario(_negocioUnificacion._Usuario);
                }
                else
                {
                    textoWeb = _unificacionTextos.TextoBienvenidaFromCentroUsuarios(_negocioUnificacion._Usuario);
                }
            }
            else
            {
                textoWeb = _unificacionTextos.TextoBienvenidaFromMenu();
            }

            // A handler is added on every _Load call and removed after the first completed
            // navigation.
            ewViewBienvenida._NavigationCompleted += EwViewBienvenida__NavigationCompleted;
            ewViewBienvenida.NavigateToString(textoWeb);
            Application.DoEvents();
        }

        private void EwViewBienvenida__NavigationCompleted(string tcUrl, bool tlIsSuccess)
        {

            ewViewBienvenida.Focus();
            // Unsubscribing here means later navigations do not repeat the focus and Tab sequence.
            ewViewBienvenida._NavigationCompleted -= EwViewBienvenida__NavigationCompleted;
            this.FindForm().Activate();
            SendKeys.Send("{TAB}");


        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ewLabelTitulo = new objetos.ewlabel();
            this.ewViewBienvenida = new objetos.WebView();
            this.SuspendLayout();
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.50F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            this.BackColor = System.Drawing.Color.White;
            // 
            // ewViewBienvenida
            // 
            this.ewViewBienvenida._UserDataFolder = "librerias\\WebView2";
            this.ewViewBienvenida.Location = new System.Drawing.Point(13, 28);
            this.ewViewBienvenida.Name = "ewViewBienvenida";
            this.ewViewBienvenida.Size = new System.Drawing.Size(731, 501);
            this.ewViewBienvenida.TabIndex = 20;
            // 
            // AsistenteUnificacionBienvenida
            // 
            this.Controls.Add(this.ewViewBienvenida);
            this.Name = "AsistenteUnificacionBienvenida";
            this.Size = new System.Drawing.Size(773, 553);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
