/*
 * A Windows Forms user control that links an account to OneDrive or O365 file storage, lets the
 * user choose a default folder and later release the account. The _Empresa, _Tipo and
 * _TipoOneDrive properties each rebuild the shared FileConsumer through _InitializeFileConsumer
 * when their value changes. That method loads the consumer's stored state and calls _Refresh,
 * which copies the consumer's user and default path into the text boxes and sets which buttons are
 * enabled. The button handlers call the consumer's _Login, _Logout and _Save, then apply the same
 * enabled states that _Refresh would compute. A consumer is only built for the OneDrive and O365
 * connection types.
 */
using brinoria.enumerations;
using brinoria.functions;
using brinoria.images;
using brinoria.interficies;
using brinoria.o365.Clases;
using brinoria.objetos;
using System;
using System.Windows.Forms;

namespace brinoria.o365.UserControls
{
    public partial class O365Login : UserControl, IO365LoginUC
    {
        #region VARIABLES PRIVADAS
        /// <summary>
        /// Starts as OneDrive, so the constructor takes its three-argument branch and builds a
        /// consumer with the Exportacion mode.
        /// </summary>
        private TipoConexion _oTipo = TipoConexion.OneDrive;
        private TipoOneDrive _oTipoOneDrive = TipoOneDrive.Exportacion;
        private FileConsumer _oFileConsumer = null;
        private string _cWebInfo = string.Empty;
        /// <summary>
        /// Read once, when the control is created, from a global variable and converted to a
        /// string.
        /// </summary>
        private string _cEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("WC_EMPRESA"));
        #endregion

        #region ATRIBUTOS
        [System.ComponentModel.Browsable(false)]
        public string _Empresa
        {
            get
            {
                return _cEmpresa;
            }
            set
            {
                if (value != _cEmpresa || _oTipo != _Tipo || _oTipoOneDrive != _TipoOneDrive)
                {
                    // A blank or whitespace-only value is ignored, so the previous company and
                    // consumer stay in place.
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        _cEmpresa = value;
                        _InitializeFileConsumer(_Tipo, value, _TipoOneDrive);
                    }
                }
            }
        }

        public TipoConexion _Tipo
        {
            get
            {
                return _oTipo;
            }
            set
            {
                if (value != _oTipo || _cEmpresa != _Empresa || _oTipoOneDrive != _TipoOneDrive)
                {
                    // For OneDrive, a mode still at its default value becomes Exportacion before
                    // the consumer is rebuilt. Any other type forces the mode to Nodeclarado.
                    _oTipo = value;
                    if (value.Equals(TipoConexion.OneDrive))
                    {
                        if (_TipoOneDrive.Equals(default(TipoOneDrive)))
                        {
                            _TipoOneDrive = TipoOneDrive.Exportacion;
                        }

                        _InitializeFileConsumer(value, _Empresa, _TipoOneDrive);
                    }
                    else
                    {
                        // Going through the property rebuilds the consumer once here. The call
                        // below rebuilds it again with that same mode.
                        _TipoOneDrive = TipoOneDrive.Nodeclarado;
                        _InitializeFileConsumer(value, _Empresa, _TipoOneDrive);
                    }
                }
            }
        }

        public TipoOneDrive _TipoOneDrive
        {
            get
            {
                return _oTipoOneDrive;
            }
            set
            {
                if (value != _oTipoOneDrive || _cEmpresa != _Empresa || _oTipo != _Tipo)
                {
                    // Only OneDrive and O365 keep the requested mode. Any other type resets the
                    // mode to Nodeclarado, and the initializer call then does nothing, because it
                    // only acts on those two types.
                    if (_Tipo.Equals(TipoConexion.OneDrive) || _Tipo.Equals(TipoConexion.O365))
                    {
                        _oTipoOneDrive = value;
                        _InitializeFileConsumer(_Tipo, _Empresa, value);
                    }
                    else
                    {
                        _oTipoOneDrive = TipoOneDrive.Nodeclarado;
                        _InitializeFileConsumer(_Tipo, _Empresa);
                    }
                }
            }
        }

        public string _WebInfo
        {
            get
            {
                return _cWebInfo;
            }
            set
            {
                if (_cWebInfo != value)
                {
                    _cWebInfo = value;

                    // The info button's web link and its more-information link both point to the
                    // same address.
                    _obtInfo._UrlWeb = _obtInfo._UrlMasInformacion = _cWebInfo;
                }
            }
        }
        #endregion

        public O365Login()
        {
            InitializeComponent();

            if (_Tipo == TipoConexion.OneDrive)
            {
                this._InitializeFileConsumer(_Tipo, _Empresa, _TipoOneDrive);
            }
            else
            {
                this._InitializeFileConsumer(_Tipo, _Empresa);
            }

            // Called after InitializeComponent and after the consumer is built, so the scaling
            // change applies to controls that already exist.
            FUNCTIONS._Cambiar_AutoScaleMode(this, AutoScaleMode.None, true);

            // Keeps MinimumSize large enough to hold the preferred size plus any padding set
            // later.
            this.PaddingChanged += new System.EventHandler(RecorderSharedCalendar_PaddingChanged);
        }

        /// <summary>
        /// Each call replaces the consumer, loads its stored state, swaps the folder button's "..."
        /// text for an icon and refreshes the UI. For any other connection type nothing changes,
        /// and the previous consumer, if there is one, stays.
        /// </summary>
        private void _InitializeFileConsumer(TipoConexion toTipo, string tcEmpresa, TipoOneDrive toTipoOneDrive = TipoOneDrive.Exportacion)
        {
            if (toTipo.Equals(TipoConexion.O365) || toTipo.Equals(TipoConexion.OneDrive))
            {
                if (toTipo.Equals(TipoConexion.OneDrive) || toTipo.Equals(TipoConexion.O365))
                {
                    _oFileConsumer = new FileConsumer(toTipo, tcEmpresa, toTipoOneDrive);
                }
                else
                {
                    _oFileConsumer = new FileConsumer(toTipo, tcEmpresa);
                }
                _oFileConsumer._Load();
                btFolderO365.Text = "";
                btFolderO365.Image = images.Properties.Resources.open_folder;

                this._Refresh();
            }
        }

        private void btFolderO365_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog gets the same mode and connection type as the consumer, so browsing
                // uses the same storage that the chosen path is saved to.
                using (FileDialog365 ofrmO365 = new FileDialog365(_TipoOneDrive))
                {
                    ofrmO365._Tipo = this._Tipo;
                    if (ofrmO365._GetPathFolder("Seleccione la ruta por defecto") == System.Windows.Forms.DialogResult.OK)
                    {
                        txtPathO365.Text = ofrmO365._Path;
                        // The chosen path is stored on the consumer and saved at once. Cancelling
                        // the dialog leaves the text box and the consumer unchanged.
                        _oFileConsumer._DefaultPath = ofrmO365._Path;
                        _oFileConsumer._Save();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void btObtenerCredenciales_Click(object sender, EventArgs e)
        {
            // An empty account shows a warning. A failed _Login leaves every control as it was.
            if (!string.IsNullOrEmpty(txtUserO365.Text))
            {
                if (_oFileConsumer._Login(txtUserO365.Text) == true)
                {
                    txtUserO365.ReadOnly = true;
                    btFolderO365.Enabled = true;
                    btObtenerCredenciales.Enabled = false;
                    btLimpiarCredenciales.Enabled = true;
                }
            }
            else
            {
                FUNCTIONS._MessageBox("Debe introducir la cuenta de OneDrive", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btLimpiarCredenciales_Click(object sender, EventArgs e)
        {
            // Only a successful logout clears both text boxes, unlocks the account box and saves
            // the cleared state. A failed logout changes nothing.
            if (_oFileConsumer._Logout() == true)
            {
                txtUserO365.Text = txtPathO365.Text = "";
                txtUserO365.ReadOnly = false;
                btFolderO365.Enabled = false;
                btObtenerCredenciales.Enabled = true;
                btLimpiarCredenciales.Enabled = false;
                _oFileConsumer._Save();
            }
        }

        /// <summary>
        /// The ComunicacionesOffline mode reloads stored state first, and other modes use what the
        /// consumer already holds. The account counts as linked when both the user and the refresh
        /// token are non-empty. The buttons that would be enabled follow this.Enabled, so a
        /// disabled control keeps them off.
        /// </summary>
        public void _Refresh()
        {
            // Gets the fresh Login and its Path into the User Control.
            if (_TipoOneDrive.Equals(TipoOneDrive.ComunicacionesOffline))
            {
                this._oFileConsumer._Load();
            }

            if (!string.IsNullOrEmpty(this._oFileConsumer._User) && !string.IsNullOrEmpty(this._oFileConsumer._RefreshToken))
            {
                txtUserO365.ReadOnly = true;
                btObtenerCredenciales.Enabled = false;
                btLimpiarCredenciales.Enabled = this.Enabled;
                btFolderO365.Enabled = this.Enabled;
            }
            else
            {
                txtUserO365.ReadOnly = false;
                btObtenerCredenciales.Enabled = this.Enabled;
                btLimpiarCredenciales.Enabled = false;
                btFolderO365.Enabled = false;
            }

            txtUserO365.Text = this._oFileConsumer._User;
            txtPathO365.Text = this._oFileConsumer._DefaultPath;
        }

        public void _SetUser(string usuarioOneDrive)
        {
            txtUserO365.Text = usuarioOneDrive;
        }

        public string _GetUser()
        {
            // The value is trimmed here, but _SetUser stores its text as given.
            return txtUserO365.Text.Trim();
        }

        public bool _IsConnected()
        {
            // Uses whitespace checks, so a user made only of spaces counts as disconnected here,
            // while _Refresh still treats it as linked.
            return !string.IsNullOrWhiteSpace(this._oFileConsumer._User) && !string.IsNullOrWhiteSpace(this._oFileConsumer._RefreshToken);
        }

        public void _Desconectar()
        {
            // Runs the release handler through PerformClick, so the outcome matches a user click,
            // including the logout and the save. Nothing happens when the account box is empty or
            // the release button is disabled.
            if (btLimpiarCredenciales.Enabled && !string.IsNullOrWhiteSpace(txtUserO365.Text))
            {
                btLimpiarCredenciales.PerformClick();
            }
        }

        private void RecorderSharedCalendar_PaddingChanged(object sender, EventArgs e)
        {
            // For example, a preferred size of 525x147 with 10 pixels of padding on every side
            // gives a minimum size of 545x167.
            this.MinimumSize = new System.Drawing.Size(this.PreferredSize.Width + this.Padding.Left + this.Padding.Right,
                                                        this.PreferredSize.Height + this.Padding.Top + this.Padding.Bottom);
        }
    }
}
