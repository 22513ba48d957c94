/*
 * Shows the welcome page of a new-user wizard in a web view. _Load needs _Negocio set first; it
 * picks first-run or new-user text, navigates to it, then checks groups for "SUPERVISOR". When
 * navigation completes, a one-shot handler focuses the view, activates the host form and sends
 * Tab.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.usuario.Clases;
using brinoria.usuario.interficies;

namespace brinoria.usuario.UserControls
{
    public class AsistenteNuevoUsuarioBienvenidaUC : UserControl, INuevoUsuarioUC
    {
        private NuevoUsuarioTextosBU _textosNuevoUsuario { get; set; } = new NuevoUsuarioTextosBU();

        private IContainer components;
        private WebView ewViewBienvenida;

        #region Publicas
        public AsistenteNuevoUsuarioBienvenidaUC()
        {
            InitializeComponent();
        }
        public NuevoUsuarioBU _Negocio { get; set; }
        public string _Error_Message { get; set; }

        /// <summary>
        /// Returns true without calling the callback and leaves _Error_Message unchanged.
        /// </summary>
        public bool _IsValid(Action<string> callback)
        {
            // Esta página no necesita validar nada
            return true;
        }

        public void _Load()
        {
            string bienvenidaText = string.Empty;

            if (_Negocio._PrimeraEjecucion)
            {
                bienvenidaText = _textosNuevoUsuario.TextoBienvenidaPrimeraEjecucion();
            }
            else
            {
                bienvenidaText = _textosNuevoUsuario.TextoBienvenidaAltaNuevoUsuario();
            }

            // The handler is attached before NavigateToString, so a completion raised from that
            // call reaches it. Because the handler detaches itself, each _Load call runs it once.
            ewViewBienvenida._NavigationCompleted += EwViewBienvenida__NavigationCompleted;
            this.ewViewBienvenida.NavigateToString(bienvenidaText);

            var lUnificacionUsuarios = new UnificacionUsuarios();
            lUnificacionUsuarios.ComprobarGruposNoActualizados("SUPERVISOR", false);

            // Como la actualización de grupos invoca a la pantalla nuevamente llamamos a Application.DoEvents para que se actualice la pantalla
            // y no se muestren los temas que se actualizan por defecto
            Application.DoEvents();
        }

        private void EwViewBienvenida__NavigationCompleted(string tcUrl, bool tlIsSuccess)
        {
            this.ewViewBienvenida.Focus();

            // Detaching here stops later navigations from refocusing the view and sending Tab
            // again.
            ewViewBienvenida._NavigationCompleted -= EwViewBienvenida__NavigationCompleted;

            this.FindForm().Activate();
            SendKeys.Send("{TAB}");
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Diseñador
        private void InitializeComponent()
        {
            this.ewViewBienvenida = new WebView();
            this.SuspendLayout();
            // 
            // ewViewBienvenida
            // 
            this.ewViewBienvenida.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ewViewBienvenida.Location = new Point(21, 26);
            this.ewViewBienvenida.Name = "ewViewBienvenida";
            this.ewViewBienvenida.Size = new Size(658, 448);
            this.ewViewBienvenida.TabIndex = 21;
            this.ewViewBienvenida.TabStop = false;
            // 
            // AsistenteNuevoUsuarioBienvenidaUC
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.ewViewBienvenida);
            this.Name = "AsistenteNuevoUsuarioBienvenidaUC";
            this.Size = new Size(700, 500);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
