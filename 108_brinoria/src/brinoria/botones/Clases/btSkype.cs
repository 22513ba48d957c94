/*
 * A Windows Forms button that collects Skype names and phone numbers from a supplier, customer or
 * prospective-customer object and offers them as a drop-down menu. Choosing an entry passes it to
 * `SkypePlugin.Instance._Call` and records the call. `_Refresh(entity)` stores the entity and
 * fills `_Users` and `_Telephones` through `_RefreshDatos`. It then enables the button with the
 * "on" image only when `_ValidContacts` is non-empty. Each click reloads the same dictionaries,
 * builds one menu item per valid contact tagged with its `TipoContacto`, and the item handler
 * turns the chosen label back into a callable string.
 */
namespace brinoria.botones.Clases
{
    using brinoria.functions;
    using brinoria.@global;
    using brinoria.images.Properties;
    using brinoria.objetos;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class btSkype : ewbutton
    {
        /// <summary>
        /// Default images come from the resources and can be replaced through the designer-visible
        /// properties below; `_Refresh` picks one of them based on whether any valid contact
        /// exists.
        /// </summary>
        private Image _iImage_On = Resources.skype_32;
        private Image _iImage_Off = Resources.skype_gray_32;

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("Varios EW"), DisplayName("Imagen del boton activo"), DefaultValue(""), Description("Obtiene o establece la imagen del botón cuando esta activo."), Localizable(false)]
        public Image _Image_On
        {
            get { return _iImage_On; }
            set { _iImage_On = value; }
        }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("Varios EW"), DisplayName("Imagen del boton inactivo"), DefaultValue(""), Description("Obtiene o establece la imagen del botón cuando esta inactivo."), Localizable(false)]
        public Image _Image_Off
        {
            get { return _iImage_Off; }
            set { _iImage_Off = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public dynamic _oEntidad;
        /// <summary>
        /// Set by `_Clear` and reset at the end of `_RefreshDatos`, so `_Refresh` reloads data even
        /// when it receives the same entity again after a `_Clear`.
        /// </summary>
        private bool _lCleared;
        /// <summary>
        /// Cache for `_PrefijoTelefonico`; empty means the prefix has not been fetched yet.
        /// </summary>
        private string _lcPrefijoTelefonico = "";

        /// <summary>
        /// Key is the Skype name or phone number to call; value is the display name shown in
        /// parentheses in the menu.
        /// </summary>
        public System.Collections.Generic.Dictionary<System.String, System.String> _Users = new System.Collections.Generic.Dictionary<string, string>();
        public System.Collections.Generic.Dictionary<System.String, System.String> _Telephones = new System.Collections.Generic.Dictionary<string, string>();

        public btSkype()
        {
            #region InitializationComponents

            this.BackgroundImageLayout = ImageLayout.Center;
            ContextMenuStrip _ContextMenuStrip = new ContextMenuStrip();

            // Both the menu opening and a click on the menu bring the button to the front.
            _ContextMenuStrip.Opened += new EventHandler(this.ContextMenuStrip_Click);
            _ContextMenuStrip.Click += new EventHandler(this.ContextMenuStrip_Click);
            _ContextMenuStrip.ItemClicked += new ToolStripItemClickedEventHandler(this.ContextMenuStrip_ItemClicked);

            this.ContextMenuStrip = _ContextMenuStrip;

            this.Click += new EventHandler(this.ewbtSkype_Click);

            #endregion

            // With no argument `_oEntidad` stays null and both dictionaries are empty, so a new
            // button starts disabled with the "off" image.
            _Refresh();
        }

        private void ewbtSkype_Click(object sender, EventArgs e)
        {
            // Reloads from the entity on every click so edits made since the last `_Refresh` are
            // listed; with a null `_oEntidad` the dictionaries are left as they are.
            _RefreshDatos();

            if (_ValidContacts.Count > 0)
            {
                ToolStripMenuItem _ToolStripMenuItem = null;
                // Cleared first so repeated clicks do not pile up duplicate items.
                this.ContextMenuStrip.Items.Clear();

                foreach (var _Contact in _ValidContacts)
                {
                    _ToolStripMenuItem = new ToolStripMenuItem();
                    _ToolStripMenuItem.Text = _Contact.Key;
                    // The `TipoContacto` stored in `Tag` is what `ContextMenuStrip_ItemClicked`
                    // switches on.
                    _ToolStripMenuItem.Tag = _Contact.Value;
                    _ToolStripMenuItem.Image = (_Contact.Value == TipoContacto.User) ? Resources.user32_sage50_black : Resources.telefono_16x16;

                    this.ContextMenuStrip.Items.Add(_ToolStripMenuItem);
                }

                Button _Button = (Button)sender;
                // Opens the menu at the button's bottom-left corner, converted to screen
                // coordinates.
                Point _Point = new Point(0, _Button.Height);
                _Point = _Button.PointToScreen(_Point);
                this.ContextMenuStrip.Show(_Point);
            }
            else
            {
                FUNCTIONS._MessageBox("Debe haber declarado al menos un número de teléfono" +
                    " válido para realizar la llamada Skype.", "Llamada Skype",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void _ShowSkype(string tcContact = "")
        {
            // A blank contact neither calls nor writes a log entry.
            if (!string.IsNullOrWhiteSpace(tcContact))
            {
                brinoria.skype.SkypePlugin.Instance._Call(tcContact);
                _GuardarLogLlamadaSkype(tcContact);
            }
        }

        private void _GuardarLogLlamadaSkype(string tcContact)
        {
            string _cContacto = string.Empty;
            string _Nombre = string.Empty;
            string _cCodigo = string.Empty;
            // Keeps only the text before any '(', e.g. "600111222 (Ana)" becomes "600111222".
            _cContacto = tcContact.Split(new char[] { '(' })[0].Trim();

            brinoria.usuario.Usuario _oUser = brinoria.usuario.Usuario._This;

            // A customer's code goes into the name argument of the log and a supplier's into the
            // code argument; a `FuturoCliente` leaves both empty.
            if (_oEntidad is brinoria.cliente.Cliente)
            {
                _Nombre = _oEntidad._Codigo;
            }
            else if (_oEntidad is brinoria.docscompra.Proveedor)
            {
                _cCodigo = _oEntidad._Codigo;
            }

            // Logs the current user, the called contact and the company taken from the global
            // variable "wc_empresa", with the text "Llamada por Skype".
            FUNCTIONS.GuardarLogEnvioEmail(_oUser._Codigo,
                "",
                _cContacto,
                "",
                Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")),
                _Nombre,
                _cCodigo,
                "",
                null,
                "Llamada por Skype");
        }

        private void ContextMenuStrip_Click(object sender, EventArgs e)
        {
            this.BringToFront();
        }

        private void ContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Drops the " (name)" label added by `_ValidContacts`, e.g. "+34600111222 (Ana)"
            // becomes "+34600111222".
            string _cTexto = e.ClickedItem.Text.ToString().Split(new char[] { '(' })[0].Trim();

            // Every item added by `ewbtSkype_Click` carries a `TipoContacto` in `Tag`, so this
            // cast matches how the menu is built.
            switch ((TipoContacto)e.ClickedItem.Tag)
            {
                case TipoContacto.User:
                    _ShowSkype(_cTexto);
                    break;
                case TipoContacto.Telephone:
                    // Adds the company dialling prefix only when the text does not already start
                    // with '+'. The text is the menu label without its " (name)" suffix.
                    if (_cTexto.IndexOf('+') != 0)
                    {
                        // For example, a label "600111222" with prefix "+34" is dialled as
                        // "+34600111222"; a number already starting with '+' is left alone.
                        _cTexto = _PrefijoTelefonico + _cTexto;
                    }
                    _ShowSkype(_cTexto);
                    break;
            }
        }

        public void _Clear()
        {
            // Public so callers can empty the contacts; the next `_Refresh` with any non-null
            // object then reloads, even the same one.
            _Users.Clear();
            _Telephones.Clear();

            _lCleared = true;
        }

        /// <summary>
        /// Built anew on every read from both dictionaries: each label is the trimmed key plus "
        /// (value)" when the value is not blank, e.g. `_Users["ana.sk"]="Ana"` gives "ana.sk
        /// (Ana)". Entries with blank keys are skipped. Users are added before telephones, so a
        /// telephone whose label equals an existing one is dropped.
        /// </summary>
        private System.Collections.Generic.Dictionary<System.String, TipoContacto> _ValidContacts
        {
            get
            {
                string _cText = "";
                System.Collections.Generic.Dictionary<System.String, TipoContacto> _ValidContactos = new System.Collections.Generic.Dictionary<string, TipoContacto>();

                if (_Users != null)
                {
                    foreach (var _User in _Users)
                    {
                        _cText = _User.Key.Trim() + (string.IsNullOrWhiteSpace(_User.Value) ? "" : " (" + _User.Value + ")");

                        if (!string.IsNullOrWhiteSpace(_User.Key) && !_ValidContactos.ContainsKey(_cText))
                        {
                            _ValidContactos.Add(_cText, TipoContacto.User);
                        }
                    }
                }

                if (_Telephones != null)
                {
                    foreach (var _Telephone in _Telephones)
                    {
                        _cText = _Telephone.Key.Trim() + (string.IsNullOrWhiteSpace(_Telephone.Value) ? "" : " (" + _Telephone.Value + ")");

                        if (!string.IsNullOrWhiteSpace(_Telephone.Key) && !_ValidContactos.ContainsKey(_cText))
                        {
                            _ValidContactos.Add(_cText, TipoContacto.Telephone);
                        }
                    }
                }

                return _ValidContactos;
            }
        }

        /// <summary>
        /// Fetched lazily through `FUNCTIONS._GetPrefix("")` and asked again on each read while the
        /// cached value is still blank.
        /// </summary>
        public string _PrefijoTelefonico
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_lcPrefijoTelefonico))
                {
                    _lcPrefijoTelefonico = FUNCTIONS._GetPrefix("");
                }

                return _lcPrefijoTelefonico;
            }
        }

        protected void _RefreshDatos()
        {
            if (_oEntidad != null)
            {
                // Cleared first so contacts of a previous entity never remain when the entity
                // changes.
                _Clear();

                string _cTelef = "";

                if (_oEntidad is brinoria.docscompra.Proveedor)
                {
                    brinoria.docscompra.Proveedor _oProveedor = (brinoria.docscompra.Proveedor)_oEntidad;

                    // The entity's own Skype name comes first, labelled with the entity name;
                    // later duplicates are skipped, so the first label for a name wins.
                    if (!string.IsNullOrWhiteSpace(_oProveedor._Skype) && !_Users.ContainsKey(_oProveedor._Skype))
                    {
                        _Users.Add(_oProveedor._Skype, _oProveedor._Nombre);
                    }

                    // Contacts are ordered by `_Predet` descending, so default contacts are added,
                    // and thus listed, before the others.
                    foreach (brinoria.docscompra.Proveedor.ContacTelefs.ContacTelef _ContacTelef in _oProveedor._TRelContacTelefs._Items.ToList().OrderByDescending(o => o._Predet).ToList())
                    {
                        if (!string.IsNullOrWhiteSpace(_ContacTelef._Skype) && !_Users.ContainsKey(_ContacTelef._Skype))
                        {
                            _Users.Add(_ContacTelef._Skype, _ContacTelef._Persona.Trim());
                        }
                    }

                    foreach (brinoria.docscompra.Proveedor.ContacTelefs.ContacTelef _ContacTelef in _oProveedor._TRelContacTelefs._Items.ToList().OrderByDescending(o => o._Predet).ToList())
                    {
                        // The key combines the entity's own prefix with the raw number, while the
                        // blank check below looks only at the raw number.
                        _cTelef = _oProveedor._PrefijoTelefonico + _ContacTelef._Telefono;

                        if (!string.IsNullOrWhiteSpace(_ContacTelef._Telefono) && !_Telephones.ContainsKey(_cTelef))
                        {
                            // The label is the contact person when present, otherwise the entity
                            // name.
                            _Telephones.Add(_oProveedor._PrefijoTelefonico + _ContacTelef._Telefono, (!string.IsNullOrWhiteSpace(_ContacTelef._Persona) ? _ContacTelef._Persona.Trim() : _oProveedor._Nombre));
                        }
                    }
                }
                else if (_oEntidad is brinoria.cliente.Cliente)
                {
                    brinoria.cliente.Cliente _oCliente = (brinoria.cliente.Cliente)_oEntidad;

                    if (!string.IsNullOrWhiteSpace(_oCliente._Skype) && !_Users.ContainsKey(_oCliente._Skype))
                    {
                        _Users.Add(_oCliente._Skype, _oCliente._Nombre);
                    }

                    foreach (brinoria.cliente.Cliente.ContacTelefs.ContacTelef _ContacTelef in _oCliente._TRelContacTelefs._Items.ToList().OrderByDescending(o => o._Predet).ToList())
                    {
                        if (!string.IsNullOrWhiteSpace(_ContacTelef._Skype) && !_Users.ContainsKey(_ContacTelef._Skype))
                        {
                            _Users.Add(_ContacTelef._Skype, _ContacTelef._Persona.Trim());
                        }
                    }

                    foreach (brinoria.cliente.Cliente.ContacTelefs.ContacTelef _ContacTelef in _oCliente._TRelContacTelefs._Items.ToList().OrderByDescending(o => o._Predet).ToList())
                    {
                        _cTelef = _oCliente._PrefijoTelefonico + _ContacTelef._Telefono;

                        if (!string.IsNullOrWhiteSpace(_ContacTelef._Telefono) && !_Telephones.ContainsKey(_cTelef))
                        {
                            _Telephones.Add(_oCliente._PrefijoTelefonico + _ContacTelef._Telefono, (!string.IsNullOrWhiteSpace(_ContacTelef._Persona) ? _ContacTelef._Persona.Trim() : _oCliente._Nombre));
                        }
                    }
                }
                else if (_oEntidad is brinoria.cliente.FuturoCliente)
                {
                    brinoria.cliente.FuturoCliente _oFuturoCliente = (brinoria.cliente.FuturoCliente)_oEntidad;

                    // A prospective customer has no contact list or prefix: up to three numbers
                    // are added as they are, labelled "Móvil", "Teléfono" and "Fax", and a
                    // repeated number keeps its first label.
                    if (!string.IsNullOrWhiteSpace(_oFuturoCliente._Mobil) && !_Telephones.ContainsKey(_oFuturoCliente._Mobil))
                    {
                        _Telephones.Add(_oFuturoCliente._Mobil, "Móvil");
                    }

                    if (!string.IsNullOrWhiteSpace(_oFuturoCliente._Telefono) && !_Telephones.ContainsKey(_oFuturoCliente._Telefono))
                    {
                        _Telephones.Add(_oFuturoCliente._Telefono, "Teléfono");
                    }

                    if (!string.IsNullOrWhiteSpace(_oFuturoCliente._Fax) && !_Telephones.ContainsKey(_oFuturoCliente._Fax))
                    {
                        _Telephones.Add(_oFuturoCliente._Fax, "Fax");
                    }
                }

                _lCleared = false;
            }
        }

        public virtual void _Refresh(dynamic toObject = null)
        {
            // Reloads only for a different object or after `_Clear`; calling with null, or with
            // the same object, just updates the image and enabled state from the current
            // dictionaries.
            if (toObject != null && (_oEntidad != toObject || _lCleared))
            {
                _oEntidad = toObject;

                _RefreshDatos();
            }

            // The button is usable only when at least one menu entry could be produced.
            if (_ValidContacts.Count > 0)
            {
                this.BackgroundImage = _Image_On;
                this.Enabled = true;
            }
            else
            {
                this.BackgroundImage = _Image_Off;
                this.Enabled = false;
            }
        }
    }
}
