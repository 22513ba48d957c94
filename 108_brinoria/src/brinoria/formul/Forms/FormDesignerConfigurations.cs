/*
 * Hosts another FormBase as an MDI child and lets the user pick, create, save and delete named
 * option configurations for it. FormMdi must be assigned before Load, which styles the buttons,
 * fills the list through _RefreshList and puts the hosted form into option-edit mode. Picking an
 * entry goes through _SelectedConfig, which pushes that configuration's options into the hosted
 * form and stores a snapshot string in _cHash. _HayCambios compares that snapshot with one built
 * from the form's live state, to decide whether to warn before switching or closing. The
 * _bChanging flag stops list updates made in code from re-entering the selection handler.
 */
using brinoria.ewbase.Clases;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public partial class FormDesignerConfigurations : FormBase
    {
        #region Variables
        string _cUsuario = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_usuario")).Trim();
        /// <summary>
        /// Snapshot of the selected configuration as built by _CreaHash; it is set to an empty
        /// string when the user starts a new configuration.
        /// </summary>
        string _cHash;
        /// <summary>
        /// Screen key copied from the configuration given to RefreshConfigUserForm, and written
        /// into the hosted form's configuration on save.
        /// </summary>
        string _cConfig;
        FormBase _oForm;
        /// <summary>
        /// While true, ewlistboxBuscar_SelectedIndexChanged returns at once, so rebinding or
        /// reselecting in code does not run the change prompt.
        /// </summary>
        bool _bChanging;
        FormBorderStyle _oFormBorderStyle;
        ConfigUserForm _oRefreshConfigUserForm;
        ConfigUserForm _oConfigUserFormSelected;
        /// <summary>
        /// Configurations visible to the current user, keyed by their trimmed _Config name.
        /// </summary>
        Dictionary<string, ConfigUserForm> _oList;

        #endregion

        public FormDesignerConfigurations()
        {
            InitializeComponent();
            // Kept hidden until the Shown handler has centered the window, so it does not appear
            // first at its default position.
            Visible = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarAccesoFavoritos = false;
            _Pantalla = "DESIGNCONF";
        }

        public ConfigUserForm ConfigUserFormSelected
        {
            set { _oConfigUserFormSelected = value; }
            get { return _oConfigUserFormSelected; }
        }
        /// <summary>
        /// Setting this also makes the value the current selection and takes its _Pantalla as the
        /// screen key, or an empty string for null. After closing, the getter returns the
        /// configuration the user chose to load, or null.
        /// </summary>
        public ConfigUserForm RefreshConfigUserForm 
        {
            set
            {
                _oRefreshConfigUserForm = value;
                _oConfigUserFormSelected = value;
                _cConfig = value!=null? value._Pantalla : string.Empty;
            }
            get { return _oRefreshConfigUserForm; }
        }
        /// <summary>
        /// Null is ignored. Unless access is denied, the form is embedded borderless as an MDI
        /// child and shown, and its previous border style is kept in _oFormBorderStyle.
        /// </summary>
        public FormBase FormMdi
        {
            set
            {
                if (value != null)
                {
                    _oForm = value;
                    if (_NivelAcceso != _TiposAccesosPantalla.Denegado) {
                        _oForm.MdiParent = this;
                        _oFormBorderStyle = _oForm.FormBorderStyle;
                        _oForm.FormBorderStyle = FormBorderStyle.None;
                        _oForm.Show();
                    }
                }
                
            }
            get { return _oForm; }
        }

        /// <summary>
        /// Everything here uses _oForm, so FormMdi has to be assigned before the form loads.
        /// </summary>
        private void FormDesignerConfigurations_Load(object sender, System.EventArgs e)
        {
            if (_NivelAcceso != _TiposAccesosPantalla.Denegado)
            {
                btBuscarBorrar.Image = brinoria.images.Properties.Resources.mant_delete_16;
                btBuscarBorrar._PropiedadesDeEstilos._AplicarEstilos = false;
                btBuscarBorrar.FlatStyle = FlatStyle.Flat;
                btBuscarBorrar.FlatAppearance.BorderSize = 0;

                btBuscarLimpiar.Image = brinoria.images.Properties.Resources.mant_new_16;
                btBuscarLimpiar._PropiedadesDeEstilos._AplicarEstilos = false;
                btBuscarLimpiar.FlatStyle = FlatStyle.Flat;
                btBuscarLimpiar.FlatAppearance.BorderSize = 0;

                btBuscarGuardar.Image = brinoria.images.Properties.Resources.mant_accept_16;
                btBuscarGuardar._PropiedadesDeEstilos._AplicarEstilos = false;
                btBuscarGuardar.FlatStyle = FlatStyle.Flat;
                btBuscarGuardar.FlatAppearance.BorderSize = 0;
                // Overrides the MaxLength of 50 set at design time.
                ewTxtNombreConfig.MaxLength = 30;

                ewCkTodos.Visible = brinoria.usuario.Usuario._This._IsSuperUser;
                _oForm.FormBorderStyle = FormBorderStyle.None;
                this.Text = String.Format("Diseñador de configuraciones: MODO EDICIÓN - {0}", _oForm._ObtenerText(false));                
                // The list is filled before the hosted form enters option-edit mode, so the
                // selected configuration's options are already loaded into it when editing starts.
                _RefreshList();
                _oForm._ConfigUserOptionsEdit(true);
               
                _Resize();
            }
        }

        private void _RefreshList()
        {
            // Starts from the explicit selection, or else from the configuration the hosted form
            // already holds.
            var loConfigUserFormToLoad = _oConfigUserFormSelected != null ? _oConfigUserFormSelected : _oForm._ConfigUserForm;

            if (loConfigUserFormToLoad != null)
            {
                // Keeps the current user's own entries and every entry whose type is not
                // UserValuesConfig. Two kept entries with the same trimmed name make ToDictionary
                // throw.
                _oList = loConfigUserFormToLoad._ListaConfiguraciones()
                        .Where(loConfigUser => loConfigUser._Usuario.Trim() == brinoria.usuario.Usuario._This._Codigo || loConfigUser._Tipo != ConfigUserForm.ConfigUserType.UserValuesConfig)
                        .ToDictionary(f => f._Config.Trim());

                _bChanging = true;
                // The source is cleared before DisplayMember and ValueMember change, then rebound
                // as KeyValuePair items, so each item shows the name and holds the ConfigUserForm
                // as its value.
                ewlistboxBuscar.DataSource = null;
                ewlistboxBuscar.DisplayMember = "Key";
                ewlistboxBuscar.ValueMember = "Value";            
                ewlistboxBuscar.DataSource = _oList.ToList();
                var loConfigUserForm = _oList.Where(loConfigUserForm => loConfigUserForm.Key == loConfigUserFormToLoad._Config.Trim())
                    .Select(loConfigUserForm => loConfigUserForm.Value)
                    .FirstOrDefault();
                // Falls back to the first entry when the previous name is gone, for example after
                // a delete; First throws if the filtered list is empty.
                _SelectedConfig(loConfigUserForm!=null? loConfigUserForm : _oList.First().Value);
                _bChanging = false;
            }
        }

        /// <summary>
        /// Fills the controls from the configuration, selects it in the list, snapshots it and
        /// loads its options into the hosted form. The name box is locked, so an existing entry
        /// keeps its name when saved.
        /// </summary>
        private void _SelectedConfig(ConfigUserForm toConfigUserForm)
        {
            ewCkDefecto.Checked = toConfigUserForm._Defecto;
            // Only user-value configurations can be public, so for the other types the box is
            // cleared and disabled.
            ewCkTodos.Checked = toConfigUserForm._Tipo == ConfigUserForm.ConfigUserType.UserValuesConfig ? toConfigUserForm._Publico : false;
            ewCkTodos.Enabled = toConfigUserForm._Tipo == ConfigUserForm.ConfigUserType.UserValuesConfig;
            ewTxtNombreConfig.Text = toConfigUserForm._Config;
            ewTxtNombreConfig.Enabled = false;

            _bChanging = true; 
            ewlistboxBuscar.SelectedValue = toConfigUserForm;
            _oConfigUserFormSelected = toConfigUserForm;

            // The snapshot comes from the stored values, not the controls, so the later comparison
            // in _HayCambios measures edits made after this load.
            _cHash = _CreaHash(_oConfigUserFormSelected);
            _oForm._ConfigUserForm = toConfigUserForm;
            _oForm._ConfigUserOptionsLoad(toConfigUserForm._dicOpciones);

            ewLabelNueva.Text = "Configuración seleccionada";
            _bChanging = false;
        }

        private void btBuscarGuardar_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ewTxtNombreConfig.Text))
            {
                _MessageBox("Debe indicar una descripción para la configuración.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                ewTxtNombreConfig.Focus();
                return;
            }
            // The duplicate-name check runs only for a new configuration; saving an existing one
            // keeps its locked name.
            if (_oConfigUserFormSelected == null && !_ValidaNombre(ewTxtNombreConfig.Text))
            {
                _MessageBox("Ya existe una configuración con esa descripción.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                ewTxtNombreConfig.Focus();
                return;
            }

            // The options string is kept from before saving, to check whether the save changed it.
            var lcOriginalOptions = _oForm._ConfigUserForm._Opciones;
            _oForm._ConfigUserForm._Pantalla = _cConfig;
            _oForm._ConfigUserForm._Config = ewTxtNombreConfig.Text;
            _oForm._ConfigUserForm._Defecto = ewCkDefecto.Checked;
            _oForm._ConfigUserForm._Publico = ewCkTodos.Checked;
            // Copies the hosted form's current option values into its configuration.
            _oForm._ConfigUserOptionsSaveCurrent();

            // Solo puede tener la marca por defecto (que no puede estar desmarcada) para informar al usuario
            if (_oConfigUserFormSelected!=null && _oConfigUserFormSelected._Tipo == ConfigUserForm.ConfigUserType.PredetValuesConfig)
            {
                var lcNewOptions = _oForm._ConfigUserForm._Opciones;
                // _Opciones is a string, so this compares its contents.
                if (lcOriginalOptions != lcNewOptions)
                {
                    var lcInfoMsg = $"En '{_oConfigUserFormSelected._Tipo.__GetDescription().Trim()}' únicamente se podrá marcar o desmarcar 'Configuración por defecto' en las opciones.";
                    _MessageBox(lcInfoMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
            // Rebuilding reselects the saved entry by name, which resets _cHash so the form no
            // longer counts as changed.
            _RefreshList();
        }

        private bool _ValidaNombre(string tcNombre)
        {
            // The name is trimmed to match the trimmed dictionary keys: " Ventas " collides with
            // an existing "Ventas".
            return !_oList.ContainsKey(tcNombre.Trim());
        }

        private void btBuscarBorrar_Click(object sender, EventArgs e)
        {
        }

        private void btBuscarLimpiar_Click(object sender, EventArgs e)
        {
            ewTxtNombreConfig.Text = "";
            ewTxtNombreConfig.Enabled = true;
            ewCkTodos.Checked = ewCkDefecto.Checked = false;
            ewCkTodos.Enabled = true;
            ewlistboxBuscar.SelectedIndex = -1;
            // An empty snapshot never equals a built one, which always holds two underscores, so a
            // new configuration counts as changed until it is saved.
            _cHash = "";
            _oConfigUserFormSelected = null;
            ewLabelNueva.Text = "Nueva configuración";
            // A new configuration starts from the options of the first PredetValuesConfig entry
            // when the list holds one.
            var loConfigUserFormDefault = _oList.Where(loConf => loConf.Value._Tipo == ConfigUserForm.ConfigUserType.PredetValuesConfig).Select(loConf=>loConf.Value).FirstOrDefault();
            _oForm._ConfigUserForm._Tipo = ConfigUserForm.ConfigUserType.UserValuesConfig;
            if (loConfigUserFormDefault != null) { _oForm._ConfigUserOptionsLoad(loConfigUserFormDefault._dicOpciones); }
            ewTxtNombreConfig.Focus();
        }

        private void ewlistboxBuscar_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_bChanging)
            {
                return;
            }
            // Clearing the selection gives no ConfigUserForm value, so a SelectedIndex of -1 does
            // nothing here.
            if (ewlistboxBuscar.SelectedValue is ConfigUserForm)
            {
                var lbHayCambios = _HayCambios();
                if (lbHayCambios && DialogResult.Yes != this._MessageBox($"Hay cambios sin guardar, si continua se perderán los cambios ¿Desea continuar? ", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No))
                {
                    _bChanging = true;
                    // Declining puts the previous selection back, under the guard so that this
                    // handler is not run again.
                    ewlistboxBuscar.SelectedValue = _oConfigUserFormSelected;
                    _bChanging = false;
                }
                else
                {
                    _SelectedConfig(ewlistboxBuscar.SelectedValue as ConfigUserForm);
                }
            }
        }

        private void FormDesignerConfigurations_FormClosing(object sender, FormClosingEventArgs e)
        {
            
            if (_NivelAcceso != _TiposAccesosPantalla.Denegado)
            {
                // If the user answers No, closing is cancelled and the code below is skipped.
                if (_HayCambios() && DialogResult.No == this._MessageBox($"Hay cambios sin guardar ¿Está seguro de querer salir?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No))
                {
                    e.Cancel = true;
                }

                if (!e.Cancel) {
                    // Closes the embedded form, then compares names to find out whether the user
                    // ended on a different configuration than the one passed in.
                    _oForm?.Close();
                    if (_oRefreshConfigUserForm?._Config != _oConfigUserFormSelected?._Config && DialogResult.Yes == this._MessageBox($"¿Desea cargar la configuración seleccionada?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No))
                    {
                        _oRefreshConfigUserForm = _oConfigUserFormSelected;
                    }
                    else
                    {
                        _oRefreshConfigUserForm = null;
                    }
                }
            }            
        }
        private bool _HayCambios()
        {
            // La configuración predeterminada nunca se considera modificada
            if (_oConfigUserFormSelected != null && _oConfigUserFormSelected._Tipo == ConfigUserForm.ConfigUserType.PredetValuesConfig)
            {
                return false;
            }

            // Without an argument, _CreaHash builds the snapshot from the hosted form's live
            // options and the two check boxes.
            string lcHash = _CreaHash();
            return _cHash != lcHash;          
        }

        private string _CreaHash(ConfigUserForm toConfigUserFormSelected = null)
        {
            string lcOptions;
            bool lbTodos, lbDefecto;
            if (toConfigUserFormSelected != null)
            {
                lcOptions = toConfigUserFormSelected._Opciones;
                lbTodos = toConfigUserFormSelected._Publico;
                lbDefecto = toConfigUserFormSelected._Defecto;
            }
            else
            {
                /* Atención, cualquier cambio que haya en el serializador o en las opciones supondrá dar como cambios */
                lcOptions = new JavaScriptSerializer().Serialize(_oForm._ConfigUserOptionsGetCurrent());
                lbTodos = ewCkTodos.Checked;
                lbDefecto = ewCkDefecto.Checked;
            }

            // For example, options {"a":1} with default checked and public unchecked give
            // {"a":1}_True_False.
            return String.Format("{0}_{1}_{2}", lcOptions, lbDefecto, lbTodos);
        }

        private void FormDesignerConfigurations_Shown(object sender, EventArgs e)
        {
            if (_NivelAcceso != _TiposAccesosPantalla.Denegado)
            {
                var loScreen = Screen.FromControl(this);
                StartPosition = FormStartPosition.Manual;
                // Centers on the full screen bounds: a 650-wide window on a 1920-wide screen gets
                // Left = (1920 - 650) / 2 = 635.
                Top = (loScreen.Bounds.Height - Height) / 2;
                Left = (loScreen.Bounds.Width - Width) / 2;
                Visible = true;
            }
        }

        /// <summary>
        /// Sizes this window to fit the hosted form with a 25-pixel gap on every side, plus the
        /// right-hand panel. With a 275 panel, an 800x600 form and borders of 16 and 39, the size
        /// is 1141x689; results below 650x545 are raised to that minimum.
        /// </summary>
        private void _Resize()
        {
            int lnAncho, lnAlto;
            int lnBordeAncho = this.Size.Width - this.ClientSize.Width;
            int lnBordeAlto = this.Size.Height - this.ClientSize.Height;

            lnAncho = ewPanelGuardar.Width + 50 + _oForm.Size.Width + lnBordeAncho; // Ancho de la ventana el ancho del panel del guardar + 50 + ancho del Form sin márgenes
            lnAlto = _oForm.Size.Height + 50 + lnBordeAlto;     // Alto con espacio de 25 por el arriba y el abajo

            if (lnAncho < this.MinimumSize.Width) { lnAncho = this.MinimumSize.Width; }
            if (lnAlto < this.MinimumSize.Height) { lnAlto = this.MinimumSize.Height; }

            this.Size = new System.Drawing.Size(lnAncho, lnAlto);

            // The hosted form sits at 25,25, inside the margin added to the width and height
            // above.
            _oForm.Location = new System.Drawing.Point(25, 25);
        }

        /// <summary>
        /// Handles clicks on btBuscarBorrar; LastValuesConfig and PredetValuesConfig entries are
        /// refused, and any other selected entry is deleted after a Yes and the list is rebuilt.
        /// </summary>
        private void ewbutton1_Click(object sender, EventArgs e)
        {
            if(_oConfigUserFormSelected == null)
            {
                _MessageBox($"No ha seleccionado ninguna configuración para eliminar.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            if (_oConfigUserFormSelected._Tipo == ConfigUserForm.ConfigUserType.LastValuesConfig || _oConfigUserFormSelected._Tipo == ConfigUserForm.ConfigUserType.PredetValuesConfig)
            {
                _MessageBox($"La configuración \"{ewTxtNombreConfig.Text}\" no se puede eliminar.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            if (DialogResult.Yes == this._MessageBox($"¿Está seguro de querer eliminar la configuración \"{ewTxtNombreConfig.Text}\"?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No))
            {
                _oConfigUserFormSelected._Delete();
                _RefreshList();
            }
        }

        private void ewBtClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape goes through Close, so the FormClosing prompts still run.
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
