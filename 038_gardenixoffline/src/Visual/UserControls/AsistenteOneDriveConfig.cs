/*
 * Builds a OneDrive login control from a global factory and adds it to the designer-built panel,
 * set up for offline communications, and switches it between editable and read-only. The
 * constructor calls InitializeComponent first and adds the login control only outside design mode,
 * so _BloquearControles, _Binding and the _ReadOnly setter need that control to exist first. The
 * same control is kept in two fields: one typed as UserControl for layout, one dynamic for its own
 * members. _Binding later swaps the help page set at creation.
 */
using brinoria;
using brinoria.enumerations;
using brinoria.objetos.UserControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.offline.Visual.UserControls
{
    public partial class AsistenteOneDriveConfig : UserControl
    {
        public AsistenteOfflineConfigConexion _Negocio; // Esto no deberia estar aquí ¿Verdad ?
        private UserControl oOneDriveLogin;
        bool _lReadOnly = false;
        /// <summary>
        /// Members such as _Empresa, _IsConnected or _SetUser are bound at run time, so a wrong
        /// name fails only when that line runs.
        /// </summary>
        private dynamic ControlO365Login;

        public bool _ReadOnly { 
            get { return this._lReadOnly; }
            set { this._lReadOnly = value; SetReadOnlyTo(value); }
        }

        public AsistenteOneDriveConfig()
        {
            this.InitializeComponent();
            // This was here only because Designer won't allow it
            if (!this.DesignMode)
            {
                this.ewpanelOneDrive.Controls.Add(this.ObtenerControlO365Login());
            }
        }

        private UserControl ObtenerControlO365Login()
        {
            // Poner a 0 el Id de la cuenta de office
            if ( Convert.ToInt32(brinoria.global.EW_GLOBAL._GetVariable("wn_offlineIdConf365", -1) ) < 0)
            {
                // An unset variable reads as the fallback -1, so any negative value becomes 0,
                // while 0 or more is kept.
                brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wn_offlineIdConf365", 0);
            }

            oOneDriveLogin = brinoria.global.EW_GLOBAL.O365Factory._NewO365Login();
            oOneDriveLogin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            oOneDriveLogin.Location = new System.Drawing.Point(19, 29);
            oOneDriveLogin.Name = "oOneDriveLogin";
            oOneDriveLogin.Padding = new System.Windows.Forms.Padding(0, 28, 0, 0);
            oOneDriveLogin.TabIndex = 5;
            this.ControlO365Login = oOneDriveLogin;
            this.ControlO365Login._Empresa = "";
            this.ControlO365Login._Tipo = TipoConexion.OneDrive;
            this.ControlO365Login._TipoOneDrive = TipoOneDrive.ComunicacionesOffline;
            // The page name is appended straight to the global base value, with no separator
            // added.
            this.ControlO365Login._WebInfo = brinoria.global.EW_GLOBAL._GetVariable("wc_DescargasSage50").ToString() + "help/onedrive_empresa.html";

            return oOneDriveLogin;
        }

        public void _BloquearControles(bool llReadOnlyPaginas)
        {
            this._lReadOnly = llReadOnlyPaginas;
            this.ControlO365Login.Enabled = !llReadOnlyPaginas;
            if (llReadOnlyPaginas)
            {
                // On locking, a typed user is cleared only while not connected, so a live session
                // keeps its user.
                if (!this.ControlO365Login._IsConnected() && !string.IsNullOrWhiteSpace(this.ControlO365Login._GetUser()))
                {
                    this.ControlO365Login._SetUser("");
                }
            }
        }

        public void _Binding()
        {
            this.ControlO365Login._WebInfo = brinoria.global.EW_GLOBAL._GetVariable("wc_DescargasSage50").ToString() + "help/onedrive_normal.html";  
        }

        private void SetReadOnlyTo(bool valor)
        {
            this.oOneDriveLogin.Enabled = !valor;
        }

        protected void _ShowMessage(string message)
        {
        }
    }
}
