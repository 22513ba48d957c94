/*
 * Gives a base Windows Forms form its keyboard shortcuts, per-user option persistence, screen
 * access checks and pop-up notices. Capturar_TeclesRapides walks the control tree and fills
 * ldicBotons with controls keyed by their shortcut text. FormBase_KeyUp builds the same kind of
 * key text from each key release and clicks or focuses the matching control. The user-option
 * methods share dicAllConfigUserOptions, dicNoConfigUserOptions and listConfigUserOptionsDisabled,
 * which ConfigUserOptionsGetDictionaries rebuilds, and read or write them through ConfigUserForm
 * objects while add-ons are told of each load and save. Constructor_Privado sets the access level,
 * read-only flag and title suffix before the form loads; FormBase_Load then captures the
 * shortcuts, binds add-ons and records the form as open.
 */
using brinoria.db;
using brinoria.ewbase.Clases;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.usuario;
using brinoria.functions;
using brinoria.perfiles.Forms;
using brinoria.formul.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using brinoria.@global;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic.PowerPacks;
using brinoria.formul.Forms;
using CallaBex.S50.Addons;

namespace brinoria.formul
{
    public partial class FormBase : Form, brinoria.interficies.IFormBase
    {
        #region Metodes

        /// <summary>
        /// Does nothing while profile editing is active. Two specific form types send Ctrl
        /// shortcuts to the first Menu50 widget of the desktop controller. Every other form turns
        /// the key into a name and looks it up in ldicBotons, so a shortcut only works after
        /// Capturar_TeclesRapides has run.
        /// </summary>
        private void FormBase_KeyUp(object sender, KeyEventArgs e)
        {
            if (EW_GLOBAL._EdicionPerfiles) { return; }

            string lcKeyName = "";

            // Esta instrucción gestiona las teclas rápidas para los menús Google
            if (sender.GetType().ToString() == "brinoria.formul.Forms.frmListasPrevias" || sender.GetType().ToString() == "sage._50.Forms.frmPrincipal")
            {
                // Only Ctrl without Alt reaches the menu widget. If no controller or no Menu50 is
                // found, the method ends without trying the button dictionary, because that lookup
                // is in the else branch.
                if (e.Control && !e.Alt)
                {
                    var lo = (ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");
                    if (lo != null)
                    {
                        var loMenuGoogleMenu50 = lo._GetWidgets()
                                .AsEnumerable()
                                .Where(c => c.GetType() == typeof(Menu50))
                                .ToList();

                        if (loMenuGoogleMenu50.Count > 0)
                        {
                            var oMenu = (Menu50)loMenuGoogleMenu50[0];
                            // Keypad digits are turned into top-row digits first, so Ctrl+NumPad3
                            // reaches the menu as Ctrl+D3.
                            Keys keyData = VerificarTeclaNumerica(e.KeyData);
                            oMenu.ShortCutKeysFormul(keyData);
                            return;
                        }
                    }
                }
            }
            else
            {
                // Control de que no pote ser un doble evento
                if (e.KeyData == (Keys.Shift | Keys.Control | Keys.G) || e.KeyData == (Keys.Shift | Keys.Control | Keys.T))
                {
                    // These two combinations end the handler before F1 help or any button lookup.
                    return;
                }

                if (e.KeyCode == Keys.F1)
                {
                    // F1 is not in the list below, so plain F1 only shows help. Ctrl+F1 also falls
                    // into the Control branch and becomes "Control_F1", which can click a button
                    // as well.
                    _MostrarAyudaPantalla();
                }

                if (e.KeyCode == Keys.F2 || e.KeyCode == Keys.F3 || e.KeyCode == Keys.F4 || e.KeyCode == Keys.F5 || e.KeyCode == Keys.F6 || e.KeyCode == Keys.F7 || e.KeyCode == Keys.F8 || e.KeyCode == Keys.F9 || e.KeyCode == Keys.Escape)
                {
                    // Modifiers are checked in the order Shift, Control, Alt, and only the first
                    // one held is used. Shift+F5 gives "Shift_F5", Ctrl+Shift+F5 also gives
                    // "Shift_F5", and plain Escape gives "Escape".
                    if (e.Shift) lcKeyName = "Shift_" + e.KeyCode.ToString();
                    else if (e.Control) lcKeyName = "Control_" + e.KeyCode.ToString();
                    else if (e.Alt) lcKeyName = "Alt_" + e.KeyCode.ToString();
                    else lcKeyName = e.KeyCode.ToString();
                }
                else if (e.Control && !e.Alt)
                {
                    // Any other key counts only with Ctrl and no Alt, for example Ctrl+S becomes
                    // "Control_S". Keys without Ctrl leave the name empty, so no lookup is made.
                    lcKeyName = "Control_" + e.KeyCode.ToString();
                }

                if (!string.IsNullOrWhiteSpace(lcKeyName))
                {
                    if (ldicBotons.ContainsKey(lcKeyName))
                    {
                        object loControl = ldicBotons[lcKeyName];
                        if (loControl is ctBusCodBarras)
                        {
                            ((ctBusCodBarras)loControl)._Focus();
                        }
                        else
                        {
                            // Any entry that is not a ctBusCodBarras is cast to ewbutton, so
                            // ldicBotons must hold only those two kinds of control or this cast
                            // throws.
                            var loButton = ((ewbutton)ldicBotons[lcKeyName]);
                            loButton._ClickFrom = ewbutton.ClickFrom.TeclaFuncion; //Controlamos que el evento no se ejecute 2 veces debido a algunos botones propagan los eventos 
                            loButton.PerformClick();
                            // Puts the origin back to MouseClick after the click, so later clicks
                            // that do not come through this path are not treated as key-triggered.
                            loButton._ClickFrom = ewbutton.ClickFrom.MouseClick;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the modifier bits and swaps only the key code when it is NumPad0 to NumPad9. Every
        /// other key is returned unchanged. For example, Shift|NumPad7 masks to NumPad7, maps to
        /// D7, and gives Shift|D7.
        /// </summary>
        private Keys VerificarTeclaNumerica(Keys tecla)
        {
            Keys key = tecla & Keys.KeyCode; // Extraer el Key sin modificadores

            Dictionary<Keys, Keys> conversiones = new Dictionary<Keys, Keys>
            {
                { Keys.NumPad0, Keys.D0 },
                { Keys.NumPad1, Keys.D1 },
                { Keys.NumPad2, Keys.D2 },
                { Keys.NumPad3, Keys.D3 },
                { Keys.NumPad4, Keys.D4 },
                { Keys.NumPad5, Keys.D5 },
                { Keys.NumPad6, Keys.D6 },
                { Keys.NumPad7, Keys.D7 },
                { Keys.NumPad8, Keys.D8 },
                { Keys.NumPad9, Keys.D9 }
            };

            if (conversiones.TryGetValue(key, out Keys nuevaTecla))
            {
                tecla = (tecla & Keys.Modifiers) | nuevaTecla; // Mantener modificadores y cambiar la tecla
            }

            return tecla;
        }

        /// <summary>
        /// Busca en el formulari els controls que tenen teclas rapides per a captura amb el teclat i ho guarda al diccionari ldicBotons
        /// </summary>
        /// <param name="toCtrl"></param>
        public void Capturar_TeclesRapides(Control toCtrl, bool tlBuidar)
        {
            try
            {
                if (tlBuidar) ldicBotons.Clear();

                foreach (Control loCtrl in toCtrl.Controls)
                {
                    // Only leaf controls are checked. A control that has child controls is never
                    // registered itself, even if it exposes a shortcut property.
                    if (loCtrl.Controls.Count > 0)
                    {
                        Capturar_TeclesRapides(loCtrl, false);
                    }
                    else
                    {
                        // Reflection finds the property by name, so any control type with a
                        // _TeclaRapida or _TeclaFuncion property takes part whatever its class.
                        PropertyInfo loProp = loCtrl.GetType().GetProperty("_TeclaRapida");
                        if (loProp != null)
                        {
                            object loTeclaRapida = loProp.GetValue(loCtrl, null);
                            if (loTeclaRapida != null)
                            {
                                string lcTeclaRapida = loTeclaRapida.ToString();
                                //Revisamos que no sea la tecla ninguna
                                if (lcTeclaRapida != TeclasRapidas.ninguna.ToString() && !ldicBotons.ContainsKey(loTeclaRapida.ToString()))
                                {
                                    ldicBotons.Add(loTeclaRapida.ToString(), loCtrl);
                                    if (_ToolTip != null)
                                    {
                                        string tip = _ToolTip.GetToolTip(loCtrl);
                                        if (!string.IsNullOrWhiteSpace(tip))
                                        {
                                            string lcPatronKey = " (" + lcTeclaRapida.Trim().Replace("Control_", "Ctrl+") + ")";
                                            // The hint is added only if the tooltip does not
                                            // already end with it, so scanning again does not
                                            // repeat it. Example: tip "Guardar" with key Control_S
                                            // becomes "Guardar (Ctrl+S)", and a second scan leaves
                                            // it as it is. Tooltips that are blank get no hint.
                                            if (tip.Length <= lcPatronKey.Length || tip.Substring(tip.Length - lcPatronKey.Length) != lcPatronKey)
                                            {
                                                tip = tip + " (" + lcTeclaRapida.Trim().Replace("Control_", "Ctrl+") + ")";
                                                _ToolTip.SetToolTip(loCtrl, tip);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        loProp = loCtrl.GetType().GetProperty("_TeclaFuncion");
                        if (loProp != null)
                        {
                            object loTeclaFuncion = loProp.GetValue(loCtrl, null);
                            if (loTeclaFuncion != null)
                            {
                                string lcTeclaFuncion = loTeclaFuncion.ToString();
                                //Revisamos que no sea la tecla ninguna
                                if (lcTeclaFuncion != TeclasFuncion.ninguna.ToString() && !ldicBotons.ContainsKey(loTeclaFuncion.ToString()))
                                {
                                    ldicBotons.Add(loTeclaFuncion.ToString(), loCtrl);
                                    if (_ToolTip != null)
                                    {
                                        string tip = _ToolTip.GetToolTip(loCtrl);
                                        if (!string.IsNullOrWhiteSpace(tip))
                                        {
                                            // Function-key text is made readable before the suffix
                                            // check. "Shift_F5" becomes " (Mayús. + F5)" and
                                            // "Control_F2" becomes " (Ctrl + F2)". This spacing
                                            // differs from the quick-key hint above.
                                            string _lcPatronKey = " (" + lcTeclaFuncion.Trim() + ")";
                                            _lcPatronKey = _lcPatronKey.Replace("Control_", "Ctrl + ");
                                            _lcPatronKey = _lcPatronKey.Replace("Shift_", "Mayús. + ");
                                            _lcPatronKey = _lcPatronKey.Replace("Alt_", "Alt + ");
                                            if (tip.Length <= _lcPatronKey.Length || tip.Substring((tip.Length - _lcPatronKey.Length)) != _lcPatronKey)
                                            {
                                                tip = tip + _lcPatronKey;
                                                _ToolTip.SetToolTip(loCtrl, tip);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception loEx)
            {
                // The error is logged and then rethrown, so the form load that called this scan
                // also sees the failure.
                DB.Registrar_Error(loEx);
                throw;
            }
        }

        /// <summary>
        /// Derived forms can override this. The base version just reports the read-only flag set by
        /// Constructor_Privado.
        /// </summary>
        public virtual Boolean _Controles_En_Formulario_De_Solo_Lectura()
        {
            return _ReadOnly;
        }

        public virtual void _CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView gridView = (DataGridView)sender;
            // Commits the edited cell right away, so a change made by clicking, such as ticking a
            // check box cell, reaches the cell's value without waiting for the cell to lose focus.
            gridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        protected virtual void FormBase_Load(object sender, System.EventArgs e)
        {
            // The order matters: shortcuts are captured before add-ons bind, and the form is
            // pushed onto the open-forms stack before extensions load.
            FUNCTIONS._GarbageCollect();

            if (EW_GLOBAL._EsEjecutable)
            {
                // Shortcut capture runs only when running as the executable, matching the early
                // return in Constructor_Privado.
                Load_Privado();
            }
            if (!(this is frmGestionPerfil))
            {
                // The profile-management form is not bound to add-ons.
                _Addons_BindForms();
            }
            EW_GLOBAL._OpenForms.Push(this);
            AddonsExtensions._LoadExtensions(this);
        }

        protected virtual string ConfigUserOptionsGetPantalla()
        {
            // A screen name stored by ConfigUserOptionsLoad takes priority over _Pantalla, so one
            // form can keep options under a different key.
            return !string.IsNullOrEmpty(_cConfigUserOptionsPantalla) ? _cConfigUserOptionsPantalla : _Pantalla;
        }

        /// <summary>
        /// Rebuilds the defaults object for this user and screen. When not in edit mode, it
        /// refreshes the control dictionaries and stores the controls' current values as the
        /// defaults. _ConfigUserOptionsLoad reads _oConfigUserFormPredet without a null check, so
        /// this object has to exist before options are applied.
        /// </summary>
        private void ConfigUserOptionsUpdatePredet()
        {
            if (_ConfigUserOptionsAllowed)
            {
                _oConfigUserFormPredet = new ConfigUserForm(Usuario._This._Codigo, ConfigUserOptionsGetPantalla(), ConfigUserForm.ConfigUserType.PredetValuesConfig.__GetDescription());
                if (!_ConfigUserOptionsEditing)
                {
                    ConfigUserOptionsGetDictionaries();
                    var dicCurrentUserOptions = _ConfigUserOptionsGetCurrent();
                    _oConfigUserFormPredet._Save(dicCurrentUserOptions, true, true);
                }
            }
        }

        private void ConfigUserOptionsUpdateLastValues()
        {
            // No es guarda res enlloc si s'està en l'acte d'editar les opcions d'usuari
            if (!_ConfigUserOptionsAllowed || _ConfigUserOptionsEditing)
            {
                return;
            }

            // Stores the current values as last-used values, with both flags false where the
            // defaults save passes true, true. The control dictionary is not rebuilt here, so it
            // relies on an earlier ConfigUserOptionsGetDictionaries.
            var lastValuesconfigUserForm = new ConfigUserForm(Usuario._This._Codigo, ConfigUserOptionsGetPantalla(), ConfigUserForm.ConfigUserType.LastValuesConfig.__GetDescription());
            var dicCurrentUserOptions = _ConfigUserOptionsGetCurrent();
            lastValuesconfigUserForm._Save(dicCurrentUserOptions, false, false);
        }

        // En el elements marcats com a PermitirConfigUser per als que es pot tiornar a la configuració predeterminada
        protected virtual void ConfigUserOptionsLoad(string tcPantalla)
        {
            if (!_ConfigUserOptionsAllowed)
            {
                return;
            }

            // Remembering the screen name here changes what ConfigUserOptionsGetPantalla returns
            // for every later defaults or last-values save.
            _cConfigUserOptionsPantalla = tcPantalla;

            // The dictionaries are rebuilt before loading, so controls added since the last scan
            // get their saved values.
            ConfigUserOptionsGetDictionaries();

            _oConfigUserForm = new ConfigUserForm(Usuario._This._Codigo, tcPantalla, "");

            _ConfigUserOptionsLoad(_oConfigUserForm._dicOpciones);
        }

        /// <summary>
        /// Always replaces the list. Names returned by the form's override come first, then names
        /// from add-ons. A null or empty result from either source adds nothing.
        /// </summary>
        private void ConfigUserOptionsDisabled(List<string> listOptionsDisabled)
        {
            listConfigUserOptionsDisabled = new List<string>();

            if (listOptionsDisabled != null && listOptionsDisabled.Count > 0)
            {
                listConfigUserOptionsDisabled = listConfigUserOptionsDisabled.Concat(listOptionsDisabled).ToList();
            }

            var listOptionsDisabledAddOns = AddonsController.Instance.Methods.ConfigUserOptionsDisabled(this);
            if(listOptionsDisabledAddOns != null && listOptionsDisabledAddOns.Count > 0)
            {
                listConfigUserOptionsDisabled = listConfigUserOptionsDisabled.Concat(listOptionsDisabledAddOns).ToList();
            }
        }

        private void ConfigUserOptionsGetDictionaries()
        {
            // The disabled list has to exist before the scan, because ConfigUserOptionsGetAll uses
            // it to skip controls.
            ConfigUserOptionsDisabled(_ConfigUserOptionsDisabled());

            dicAllConfigUserOptions = new Dictionary<string, IConfigUserOption>();
            dicNoConfigUserOptions = new Dictionary<string, Control>();
            ConfigUserOptionsGetAll(this);
        }

        /// <summary>
        /// Derived forms return the names of controls or tab pages to keep out of user options. The
        /// base version returns null, which ConfigUserOptionsDisabled treats as none.
        /// </summary>
        public virtual List<string> _ConfigUserOptionsDisabled()
        {
            return null;
        }
        public virtual void _ConfigUserOptionsLoad(Dictionary<string, ConfigUserOption> dicUserOptions)
        {
            if (!_ConfigUserOptionsAllowed)
            {
                return;
            }

            if (dicUserOptions == null)
            {
                return;
            }

            // While this flag is set, FormBase_OnConfigUserValueChanged ignores value changes, so
            // setting values here never asks the user anything.
            _ConfigUserOptionsLoading = true;

            Dictionary<string, ConfigUserOption> dicPredetOptions = _oConfigUserFormPredet._dicOpciones;

            // Assignem a tots els controls els valors guardats 
            foreach (var userOption in dicUserOptions)
            {
                try
                {
                    IConfigUserOption loControl;
                    // Saved keys with no matching control are skipped. Controls with no saved key
                    // keep their current value.
                    if (dicAllConfigUserOptions.TryGetValue(userOption.Key, out loControl))
                    {
                        ConfigUserOption loUserOption = userOption.Value;

                        // Si és la primera vegada que carreguem les opcions de l'usuari, en alguns controls cal aplicar els valors predeterminats, 
                        // ja que no tenen opcio de configurar l'usuari (treure el tick de Impremta configurada, Control de Comandes, etc.)
                        if ((_ConfigUserForm._Tipo == ConfigUserForm.ConfigUserType.UserValuesConfig) && loControl._EsOpcionalConfigUser && !loUserOption.UserOptionalValue)
                        {
                            loUserOption = dicPredetOptions[userOption.Key];
                        }

                        loControl._SetValueUserOption(loUserOption.Value);
                        loControl._UsuarioPermiteConfigUser = loUserOption.UserOptionalValue;
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one option is logged and the loop goes on, so the other
                    // controls still get their values.
                    DB.Registrar_Error(ex);
                }
            }

            // Add-ons get a plain name-to-value map built from each option's own Key and Value.
            // The dictionary keys of the input are not used for this.
            var addOnsDictionary = dicUserOptions.Values
                .Select(loOption => loOption)
                .ToDictionary(f => f.Key, f => f.Value);

            AddonsController.Instance.Methods.ConfigUserFormLoad(this,  addOnsDictionary);

            _ConfigUserOptionsLoading = false;
        }

        protected bool IsConfigUserOptionsLoadedValues()
        {
            // True when options are not used at all, or when they are used and a user
            // configuration object is present.
            return !_ConfigUserOptionsAllowed || (_ConfigUserOptionsAllowed && _ConfigUserForm != null);
        }

        /// <summary>
        /// Restores one control to its saved value, matched by the control's Name. If nothing is
        /// saved for that name, the control keeps its current value. The argument must be a
        /// Control, or the cast throws.
        /// </summary>
        public virtual void _ConfigUserOptionsLoad(IConfigUserOption toConfigUserOption)
        {
            var lcControl = ((Control)toConfigUserOption).Name;
            if (_ConfigUserForm._dicOpciones.ContainsKey(lcControl))
            {
                var loUserOption = _ConfigUserForm._dicOpciones[lcControl];
                toConfigUserOption._SetValueUserOption(loUserOption.Value);
            }
        }

        /// <summary>
        /// Tots els forms amb opcions de Configuració d'usuari, es reetiquena aquella per a que li el carregi de nou la configuració
        /// </summary>
        /// <param name="tcPantalla"></param>
        protected void _ConfigUserOptionsReLoad(string tcPantalla)
        {
            // Exists so derived forms can call the protected load again under another screen name.
            // It rebuilds the dictionaries and applies the stored values.
            ConfigUserOptionsLoad(tcPantalla);
        }

        /// <summary>
        /// Writes through _oConfigUserForm, which ConfigUserOptionsLoad creates, so options must
        /// have been loaded before they can be saved. Add-ons are told only after the save.
        /// </summary>
        public virtual void _ConfigUserOptionsSave(Dictionary<string, ConfigUserOption> dicUserOptions)
        {
            if (!_ConfigUserOptionsAllowed)
            {
                return;
            }

            //Guardem les configuracions del usuari
            _oConfigUserForm._Save(dicUserOptions, false, true);

            var addOnsDictionary = dicUserOptions.Values
                .Select(loOption => loOption)
                .ToDictionary(f => f.Key, f => f.Value);

            AddonsController.Instance.Methods.ConfigUserFormSave(this, addOnsDictionary);
        }

        public void _ConfigUserOptionsSaveCurrent()
        {
            if (_ConfigUserOptionsAllowed)
            {
                _ConfigUserOptionsSave(_ConfigUserOptionsGetCurrent());
            }
        }

        /// <summary>
        /// Takes a snapshot of every collected option control: its value and whether the user lets
        /// it be configured. If no controls were collected, the result is an empty dictionary.
        /// </summary>
        public Dictionary<string, ConfigUserOption> _ConfigUserOptionsGetCurrent()
        {
            var allOption = new Dictionary<string, ConfigUserOption>();

            ConfigUserOption loConfigUserOption;
            foreach (var loconfigUserOption in dicAllConfigUserOptions)
            {
                var loControl = loconfigUserOption.Value;
                loConfigUserOption = new ConfigUserOption(loconfigUserOption.Key, loControl._GetValueUserOption(), loControl._UsuarioPermiteConfigUser);
                allOption.Add(loconfigUserOption.Key, loConfigUserOption);
            }

            return allOption;
        }

        public virtual void _ConfigUserOptionsEdit(bool tlEditar)
        {
            if (!_ConfigUserOptionsAllowed)
            {
                return;
            }

            // The editing flag also stops the defaults and last-values saves while it is set.
            _ConfigUserOptionsEditing = tlEditar;
            foreach (var loConfigUserOptions in dicAllConfigUserOptions.Values)
            {
                // Edit mode reaches controls that allow user configuration, and also other
                // controls that carry an error description.
                if (loConfigUserOptions._PermitirConfigUser)
                {
                    loConfigUserOptions._EditMode = tlEditar;
                }
                if (!loConfigUserOptions._PermitirConfigUser)
                {
                    if (!string.IsNullOrWhiteSpace(loConfigUserOptions._DescripcionError))
                    {
                        loConfigUserOptions._EditMode = tlEditar;
                    }
                }
            }

            if (tlEditar)
            {
                // Handlers are attached only when entering edit mode. Leaving edit mode does not
                // detach them in this method.
                _SubcripcionEventosEdicionOpcionesUsuario();
            }
        }

        /// <summary>
        /// Each handler is removed before it is added, so calling this again does not stack
        /// handlers. Passing false only removes them. If two disabled pages share a TabControl, the
        /// second page's -= then += still leaves exactly one Selecting handler.
        /// </summary>
        private void _SubcripcionEventosEdicionOpcionesUsuario(bool tbSubscribirse = true)
        {
            if (_ConfigUserOptionsAllowed)
            {
                foreach (var loControl in dicNoConfigUserOptions.Values)
                {
                    if (loControl is ewbutton)
                    {
                        ((ewbutton)loControl).OnClickInvalidate -= FormBase_OnClickInvalidate;
                        if (tbSubscribirse)
                        {
                            ((ewbutton)loControl).OnClickInvalidate += FormBase_OnClickInvalidate;
                        }
                    }

                    if (loControl is TabPage)
                    {
                        Control loContainer = ((TabPage)loControl).Parent;
                        if (loContainer is TabControl)
                        {
                            ((TabControl)loContainer).Selecting -= FormBase_SelectingTabPage;
                            if (tbSubscribirse)
                            {
                                ((TabControl)loContainer).Selecting += FormBase_SelectingTabPage;
                            }
                        }
                    }

                    if (loControl is ewcombobox)
                    {
                        ((ewcombobox)loControl).DropDown -= FormBase_DropDownComboBox;
                        if (tbSubscribirse)
                        {
                            ((ewcombobox)loControl).DropDown += FormBase_DropDownComboBox;
                        }
                    }
                }

                // Only optional options get the value-changed prompt. ToList takes a copy of the
                // selection before the loop.
                foreach (IConfigUserOption oConfigUserOption in dicAllConfigUserOptions.Values
                             .Where(loConfigUser => loConfigUser._EsOpcionalConfigUser)
                             .ToList())
                {
                    oConfigUserOption.OnConfigUserValueChanged -= FormBase_OnConfigUserValueChanged;

                    if (tbSubscribirse)
                    {
                        oConfigUserOption.OnConfigUserValueChanged += FormBase_OnConfigUserValueChanged;
                    }
                }
            }
        }

        private void FormBase_OnConfigUserValueChanged(object sender, EventArgs e)
        {
            // The Yes/No answer, with No as the default, decides whether the user may configure
            // the option.
            if (sender is IConfigUserOption && !_ConfigUserOptionsLoading)
            {
                IConfigUserOption loOption = (IConfigUserOption)sender;
                loOption._UsuarioPermiteConfigUser = DialogResult.Yes == _MessageBox(loOption._DescripcionOpcional, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No);

                // The loading flag is set around the reload, so putting back the stored value does
                // not raise this prompt again.
                _ConfigUserOptionsLoading = true;
                if (!loOption._UsuarioPermiteConfigUser)
                {
                    _ConfigUserOptionsLoad(loOption);
                }
                 _ConfigUserOptionsLoading = false;
            }
        }

        private void FormBase_DropDownComboBox(object sender, EventArgs e)
        {
            _MessageBox("Control no operativo en modo edición.", "Configuraciones de usuario", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

            ((ewcombobox)sender).DropDownHeight = 1;
            ((ewcombobox)sender).Enabled = false;
        }

        private void FormBase_SelectingTabPage(object sender, TabControlCancelEventArgs e)
        {
            // Only tabs named in the disabled list are blocked. Other tabs can still be selected
            // during editing.
            if (listConfigUserOptionsDisabled.Contains(e.TabPage.Name))
            {
                _MessageBox("Página no operativa en modo edición.", "Configuraciones de usuario", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                e.Cancel = true;
            }           
        }

        private void FormBase_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            _MessageBox("Control no operativo en modo edición.", "Configuraciones de usuario", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            tlCancel = true;
        }

        /// <summary>
        /// Walks the tree of child controls. Buttons and disabled names go into
        /// dicNoConfigUserOptions, which edit mode later blocks. Option controls that are not
        /// disabled go into dicAllConfigUserOptions, and the first control with a given name wins.
        /// The search does not go inside option controls or disabled controls, so their children
        /// are never collected.
        /// </summary>
        private void ConfigUserOptionsGetAll(Control toContainer)
        {
            var lcControlName = "";
            foreach (Control loControl in toContainer.Controls)
            {
                lcControlName = loControl.Name;
                if (loControl is ewbutton || listConfigUserOptionsDisabled.Contains(lcControlName))
                {
                    if (!dicNoConfigUserOptions.ContainsKey(lcControlName))
                    {
                        dicNoConfigUserOptions.Add(lcControlName, loControl);
                    }
                }
                if (!(loControl is IConfigUserOption) && !listConfigUserOptionsDisabled.Contains(lcControlName))
                {
                    ConfigUserOptionsGetAll(loControl);
                }
                if (loControl is IConfigUserOption && !dicAllConfigUserOptions.ContainsKey(lcControlName) && !listConfigUserOptionsDisabled.Contains(lcControlName))
                {
                    dicAllConfigUserOptions.Add(lcControlName, (IConfigUserOption)loControl);
                }
            }
        }

        public void _Addons_BindForms()
        {
            // The two binding methods differ only in the last argument: false here for binding at
            // load, true in the deferred variant.
            AddonsController.Instance.Methods.BindForm(this,
                this.Name,
                _AddonsExtVisualCreacionAplazada,
                false);
        }

        public void _Addons_BindForms_CargaAplazada()
        {
            AddonsController.Instance.Methods.BindForm(this,
                this.Name,
                _AddonsExtVisualCreacionAplazada,
                    true);
        }

        public void _AddBindFormClass(IDisposable toClass)
        {
            // The same instance is not registered twice. Each entry gets a new GUID as its key,
            // and any exception from Add is ignored.
            if (!_dictBindForm.ContainsValue(toClass))
            {
                try
                {
                    _dictBindForm.Add(Guid.NewGuid().ToString(), toClass);
                }
                catch (Exception)
                {
                }
            }
        }


        #endregion Metodes

        #region Metodes_Privats

        private void Load_Privado()
        {
            // Passes true so the shortcut dictionary is cleared and rebuilt from the whole form.
            Capturar_TeclesRapides(this,true);
        }

        /// <summary>
        /// Runs only in the executable. With a screen name, it looks up the user's access level and
        /// either closes a denied form or marks a limited one as read-only. Any exception is logged
        /// and rethrown.
        /// </summary>
        private void Constructor_Privado()
        {
            if (!EW_GLOBAL._EsEjecutable)
            {
                return;
            }

            try
            {
                if (!String.IsNullOrEmpty(_Pantalla))
                {
                    determinarNivelAccesoDelUsuario();

                    if (tengoElAccesoDenegadoParaEstaPantalla())
                    {
                        String lcDescripcionPantalla = Usuario._This._Descripcion_Pantalla(_Pantalla, "");
                        // The denial message is shown only once per form instance, controlled by
                        // _lMensajeAccesoMostrado. An account code is added to the user's name
                        // only when it is not blank.
                        if (!_lMensajeAccesoMostrado)
                        {
                            string loNAvision = Usuario._This.ObtenerCuentaSage().Trim();
                            FUNCTIONS._MessageBox(string.Format("El usuario {0}  no tiene acceso a {1}. Consulte con su supervisor.", Usuario._This._Nombre + (!string.IsNullOrWhiteSpace(loNAvision) ? " - " + loNAvision : ""), lcDescripcionPantalla),
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Error,
                                                    MessageBoxDefaultButton.Button1,
                                                    DialogResult.OK,
                                                    true,
                                                    "");
                            _lMensajeAccesoMostrado = true;
                        }

                        // The form closes itself as soon as its Load event fires, and the method
                        // returns before any read-only handling.
                        Load += (s, e) => this.Close();

                        AccesoListasPrevias = false;
                        return;
                    }

                    // The Contains check adds each suffix once, even if this runs again. Both
                    // levels mark the form read-only and refresh the title. Because each check
                    // compares _NivelAcceso with a single value, at most one suffix is added per
                    // call.
                    if (!_cSufijo.Contains("(Sólo lectura)") && tengoElAccesoDeSoloLecturaParaEstaPantalla())
                    {
                        _cSufijo += " (Sólo lectura)";
                        Revisar_Titulo_Formulario();
                        _ReadOnly = true;
                    }

                    if (!_cSufijo.Contains("(Baja suscripción)") && tengoElAccesoEnBajaSuscripcionParaEstaPantalla())
                    {
                        _cSufijo += " (Baja suscripción)";
                        Revisar_Titulo_Formulario();
                        _ReadOnly = true;
                    }
                    
                    AccesoListasPrevias = true;
                }
                else
                {
                    // A form with no screen name, when permissions are managed, turns read-only when
                    // the form it sits in (its parent's form, else its owner) is read-only and
                    // otherwise keeps its own state; unmanaged, it is editable.
                    if (!_Gestionar_permisos)
                    {
                        _ReadOnly = false;
                    }
                    else
                    {
                        // If the form found is not a FormBase, the form falls back to itself, so
                        // the OR leaves its own flag as it was.
                        FormBase lo = (this.Parent != null ? this.Parent.FindForm() : this.Owner) as FormBase ?? this;
                        if (lo != null)
                        {
                            _ReadOnly = lo._ReadOnly || _ReadOnly;
                        }
                        else
                        {
                            _ReadOnly = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                throw;
            }
        }

        private bool tengoElAccesoEnBajaSuscripcionParaEstaPantalla()
        {
            return _NivelAcceso == _TiposAccesosPantalla.BajaSuscripcion;
        }
        private bool tengoElAccesoDeSoloLecturaParaEstaPantalla()
        {
            return _NivelAcceso == _TiposAccesosPantalla.SoloLectura;
        }

        private bool tengoElAccesoDenegadoParaEstaPantalla()
        {
            return _NivelAcceso == _TiposAccesosPantalla.Denegado;
        }

        /// <summary>
        /// The screen name is trimmed and upper-cased before the lookup, so " ventas " is checked
        /// as "VENTAS". In the designer, full access is assumed without asking the user object.
        /// </summary>
        private void determinarNivelAccesoDelUsuario()
        {
            if (!this.DesignMode)
            {
                _NivelAcceso = Usuario._This._Acceso(_Pantalla.Trim().ToUpper(), false);
            }
            else
            {
                _NivelAcceso = _TiposAccesosPantalla.Completo;
            }
        }

        /// <summary>
        /// A name starting with "#" is read as an HTML hex color, for example "#FF0000"; anything
        /// else is looked up as a color name. The string must not be empty, or Substring throws.
        /// </summary>
        private Color Name_To_Color(String tcNomColor)
        {
            Color loColor;

            //SI el color es se expresa en Hexadecimal a RGB
            if (tcNomColor.Substring(0, 1) == "#")
            {
                loColor = System.Drawing.ColorTranslator.FromHtml(tcNomColor);
            }
            //Si el color se expresa con su nombre de color
            else
            {
                loColor = Color.FromName(tcNomColor);
            }

            return loColor;
        }

        public void _ShowMessageBoxAutomatic(PanelAvisoRespAuto.TipoAviso toTipoAviso, string tcTitulo, string tcPregunta, string tcRespuesta, string tcId, int tnSegundos = 15, int tnAnchoMaxCampoPregunta = 600)
        {
            try
            {
                Form loForm = this.FindForm();
                if (loForm != null)
                {
                    PanelAvisoRespAuto loMensajePopUp;
                    // Each form has one notice panel, found by name anywhere in its control tree.
                    // A second call updates that panel's text, id and timing instead of adding
                    // another one.
                    var loControl = loForm.__FindControlRecursive("oMensajePopUpAvisoRespAuto");
                    if (loControl == null)
                    {
                        loMensajePopUp = new PanelAvisoRespAuto(toTipoAviso, tcTitulo, tcPregunta, tcRespuesta, tcId, tnSegundos, tnAnchoMaxCampoPregunta);
                        loMensajePopUp.Name = "oMensajePopUpAvisoRespAuto";
                        loForm.Controls.Add(loMensajePopUp);
                    }
                    else
                    {
                        loMensajePopUp = (PanelAvisoRespAuto)loControl;
                        loMensajePopUp._TipoAviso = toTipoAviso;
                        loMensajePopUp._TextoTitulo = tcTitulo;
                        loMensajePopUp._TextoPregunta = tcPregunta;
                        loMensajePopUp._TextoRespuesta = tcRespuesta;
                        loMensajePopUp._IdPregunta = tcId;
                        loMensajePopUp._Segundos = tnSegundos;
                        loMensajePopUp._AnchoMaxPregunta = tnAnchoMaxCampoPregunta;
                    }

                    // Places the panel at the top right, 25 pixels from the right edge and 10 from
                    // the top. For example, a 1000-pixel-wide form with a 300-pixel panel puts it
                    // at x = 675.
                    loMensajePopUp.Location = new System.Drawing.Point(this.Width - loMensajePopUp.Width - 25, 10);
                    loMensajePopUp.Visible = true;
                    loMensajePopUp.BringToFront();
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failed notice does not stop the caller.
                DB.Registrar_Error(ex);
            }
        }

        public System.Windows.Forms.DialogResult _MessageBox(string tcMensaje, System.Windows.Forms.MessageBoxButtons toBotones, System.Windows.Forms.MessageBoxIcon toIcono,
                                                             System.Windows.Forms.MessageBoxDefaultButton toBotonDefecto, DialogResult toResultadoDefecte)
        {
            // Each call creates a new MessageBoxAutomatico and passes it to the overload that
            // takes one, along with the default result used for the dialog.
            MessageBoxAutomatico _MessageBoxAutomatico = new MessageBoxAutomatico();
            return this._MessageBox(tcMensaje, toBotones, toIcono, toBotonDefecto, toResultadoDefecte, _MessageBoxAutomatico);
        }
        #endregion Metodes_Privats
    }
}
