/*
 * Wizard page that lets the user pick one install mode (program, additional workstation or
 * advanced) and collects the directory paths each mode needs. The chosen mode lives in _nModo, and
 * Controles() turns it into the page's look: which path panel is shown and which other radio
 * buttons get unchecked. Each path is cached in a string field that is refreshed from its
 * directory control on Validated and again when the page is left.
 */
using Instalador.Clases;
using System;
using System.Windows.Forms;
using InstaladorBase = CallaBex.S50.WizardBase.UserControls.WizardBaseUserControl;

namespace Instalador.UserControls
{
    public partial class InstaladorTipo : InstaladorBase
    {
        /// <summary>
        /// Set after the first program click is handled while the mode is still No, so later clicks
        /// take the other branch.
        /// </summary>
        private bool _lSeleccionar = false;
        public string _Rutainstall
        {
            get { return _cRutainstal; }
            // Writes both the control and the cached field, so the getter returns the new value
            // without waiting for Validated.
            set { txtRutaInstal._Text = value;_cRutainstal = value ; }
        }
        public string _Rutaservidor
        {
            get { return _cRutaservidor; }
            set { txtRutaServidor._Text = value; _cRutaservidor = value; }
        }
        public string _Rutaterminal
        {
            get { return _cRutaterminal; }
            set { txtRutaTerminal._Text = value; _cRutaterminal = value; }
        }

        public Functions.OpcionInstal _Modo
        {
            get { return _nModo; }
            set { _nModo = value; }
        }
        string _cRutainstal = "";
        string _cRutaservidor = "";
        string _cRutaterminal = "";
        Functions.OpcionInstal _nModo = Functions.OpcionInstal.No;

        #region  CONSTRUCTOR

        public InstaladorTipo()
        {
            InitializeComponent();
            label2.Text = "Instala todos los componentes necesarios para el funcionamiento de la aplicación. Una vez finalizado el proceso podrás empezar a trabajar con " + Params._NombreProducto + ".";
        }
      
        #endregion

        private void rbServidor_Click(object sender, EventArgs e)
        {
            // On the first click while no mode is set, the mode stays No, so Controles() unchecks
            // every option and collapses both path panels; only later clicks choose Servidor.
            if(_nModo == Functions.OpcionInstal.No && _lSeleccionar == false)
            {   
                Controles();
                _lSeleccionar = true;
            }
             else
            {
                _nModo = Functions.OpcionInstal.Servidor;
                Controles();
                this.txtRutaInstal.Focus();
            }
        }

        private void rbCliente_Click(object sender, EventArgs e)
        {
            _nModo = Functions.OpcionInstal.Terminal;
            Controles();
            this.txtRutaServidor.Focus();
        }

        private void rbAvanzada_Click(object sender, EventArgs e)
        {
            _nModo = Functions.OpcionInstal.Avanzado;
            Controles();
        }

        /// <summary>
        /// Sets the page's look from _nModo; a panel height of 0 hides its path fields.
        /// </summary>
        void Controles()
        {
            if (_nModo == Functions.OpcionInstal.No)
            {
                this.rbAvanzada.Checked = false;
                this.rbCliente.Checked = false;
                this.rbServidor.Checked = false;
                this.panelServidorRuta.Height = 0;
                this.panelTerminalRuta.Height = 0;
            }
            else if (_nModo == Functions.OpcionInstal.Servidor)
            {
                // Only the program's install path is shown here; the workstation panel needs 125
                // because it holds two path fields.
                this.panelServidorRuta.Height = 65;
                this.panelTerminalRuta.Height = 0;
                this.rbAvanzada.Checked = this.rbCliente.Checked  = false;
            }
            else if(_nModo == Functions.OpcionInstal.Terminal)
            { 
                this.panelServidorRuta.Height = 0;
                this.panelTerminalRuta.Height = 125;
                this.rbAvanzada.Checked = this.rbServidor.Checked  = false;
            }
            else
            {
                this.panelServidorRuta.Height = 0;
                this.panelTerminalRuta.Height = 0;
                this.rbCliente.Checked = this.rbServidor.Checked  = false;
            }
        }

        private void txtRutaInstal_Validated(object sender, EventArgs e)
        {
            _cRutainstal = txtRutaInstal._Text;
        }

        private void txtRutaServidor_Validated(object sender, EventArgs e)
        {

            _cRutaservidor = txtRutaServidor._Text;
        }

        private void txtRutaTerminal_Validated(object sender, EventArgs e)
        {
              _cRutaterminal = txtRutaTerminal._Text;
        }

        /// <summary>
        /// Copies all three paths whatever the mode, so the fields match the controls even if a
        /// Validated event never fired.
        /// </summary>
        private void InstaladorTipo_Leave(object sender, EventArgs e)
        {
            _cRutainstal  = txtRutaInstal._Text;
            _cRutaservidor = txtRutaServidor._Text;
            _cRutaterminal = txtRutaTerminal._Text;
        }

        private void InstaladorTipo_Load(object sender, EventArgs e)
        {
            // Applies a mode given through _Modo before the page was loaded.
            Controles();
        }
    }
}
