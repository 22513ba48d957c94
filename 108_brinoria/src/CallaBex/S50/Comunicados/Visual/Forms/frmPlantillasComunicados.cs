/*
 * Maintenance form for communication templates, built on the shared FormMante base, whose
 * maintenance object `_ewMante` is read here as a PlantillasComunicados. The constructor fills
 * three combos from enum values and hooks the editor's preview guard. OnLoad resizes the window
 * and hooks the remaining handlers, which need `_oPlantilla` to be available by then; OnClosed
 * unhooks every one of them. `_Binding` ties the subject, recipient type, group, template type and
 * send type to the object. The HTML body lives only in the editor control and is copied into
 * `_Cuerpo` before saving and back out after loading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using CallaBex.S50.Comunicados.Negocio.Clases;
using CallaBex.S50.Comunicados.Visual.UserControls;

namespace CallaBex.S50.Comunicados.Visual.Forms
{
    /// <summary>
    /// Adds template-specific checks, layout and menu options to the generic maintenance screen;
    /// most state lives in the base form and in `_ewMante`.
    /// </summary>
    public class frmPlantillasComunicados : FormMante
    {
        #region Propiedades

        private IContainer components;
        private ewcombobox ewcomboTipoEnvio;
        private ewlabel ewlblTipoEnvio;
        private ewcombobox ewcomboTipoPlantilla;
        private ewlabel ewLblTipoPlantilla;
        private ewtextbox ewtxtAsunto;
        private ewlabel ewlblAsunto;
        private ewlabel ewlblTipoDestinatario;
        private ewcombobox ewcomboTipoDestinatarios;
        private ewlabel ewlblGrupo;
        private txtGrupoDestinatarios txtGrupoDestinatarios;
        /// <summary>
        /// Editor control whose `_CkEditor._HtmlTexto` holds the template body; its preview and
        /// expression-builder hooks can be vetoed by this form's handlers returning false.
        /// </summary>
        private ConfiguracionPlantillaComunicado ewGeneradorPlantilla;
        private ewtablelayoutpanelPages ewtablelayoutpanelPages1;
        private ewpanel ewpanel1;

        /// <summary>
        /// Explicit cast on every access, so a `_ewMante` of another type throws
        /// InvalidCastException, while a null one passes through as null, which the preview guard
        /// tests for.
        /// </summary>
        private PlantillasComunicados _oPlantilla
        {
            get { return (PlantillasComunicados)_ewMante; }
        }

        #endregion

        public frmPlantillasComunicados()
        {
            this.InitializeComponent();

            // Runtime setup is skipped when the form is hosted by the designer, so combos and
            // handlers are not built there.
            if (!DesignMode)
            {
                this.constructorVarios();
            }
        }

        private void constructorVarios()
        {
            this._Pantalla = "PLTCOMU";
            this._Relleno = '0';
            _Pregunta_Borrar = "¿Está seguro de querer eliminar la plantilla?";

            // Each combo gets a table of (enum int, enum description) rows with ValueMember "id",
            // so SelectedValue is the int that `_Binding` ties to the `_n...` properties; an enum
            // member with value 2 becomes the row (2, its description).
            DataTable loDatatipoDest = new DataTable();
            loDatatipoDest.Columns.Add("id", typeof(int));
            loDatatipoDest.Columns.Add("nombre", typeof(string));
            foreach (TipoDestinatarios item in Enum.GetValues(typeof(TipoDestinatarios)))
            {
                loDatatipoDest.Rows.Add(new object[] { (int)item, FUNCTIONS._GetEnumDescription(item) });
            }
            ewcomboTipoDestinatarios.DataSource = loDatatipoDest;
            ewcomboTipoDestinatarios.ValueMember = "id";
            ewcomboTipoDestinatarios.DisplayMember = "nombre";

            DataTable loTipoEnvio = new DataTable();
            loTipoEnvio.Columns.Add("id", typeof(int));
            loTipoEnvio.Columns.Add("nombre", typeof(string));
            foreach (TipoEnvioPlantillas item in Enum.GetValues(typeof(TipoEnvioPlantillas)))
            {
                loTipoEnvio.Rows.Add(new object[] { (int)item, FUNCTIONS._GetEnumDescription(item) });
            }
            ewcomboTipoEnvio.DataSource = loTipoEnvio;
            ewcomboTipoEnvio.ValueMember = "id";
            ewcomboTipoEnvio.DisplayMember = "nombre";

            DataTable loTipoPlantilla = new DataTable();
            loTipoPlantilla.Columns.Add("id", typeof(int));
            loTipoPlantilla.Columns.Add("nombre", typeof(string));
            foreach (TipoPlantillaComunicados item in Enum.GetValues(typeof(TipoPlantillaComunicados)))
            {
                loTipoPlantilla.Rows.Add(new object[] { (int)item, FUNCTIONS._GetEnumDescription(item) });
            }
            ewcomboTipoPlantilla.DataSource = loTipoPlantilla;
            ewcomboTipoPlantilla.ValueMember = "id";
            ewcomboTipoPlantilla.DisplayMember = "nombre";

            // Only the preview guard is hooked in the constructor; the others wait for OnLoad.
            // OnClosed removes both groups.
            ewGeneradorPlantilla._OnPreviewBefore += EwGeneradorPlantilla__OnPreviewBefore;
        }

        /// <summary>
        /// Called from OnLoad; each subscription here has a matching removal in OnClosed, so a
        /// handler added here must also be removed there.
        /// </summary>
        private void eventos()
        {
            _oPlantilla._Save_Before_Event += _oPlantilla__Save_Before_Event;
            _oPlantilla._Load_After_Event += _oPlantilla__Load_After_Event;
            _oPlantilla._DescargarDatos_Event += new PlantillasComunicados._DescargarDatos_EventHandler(_oPlantilla__DescargarDatos_Event);
            this.ewtextboxCodigo.KeyPress += ewtextboxCodigo_KeyPress;
            this.ewcomboTipoDestinatarios.SelectedIndexChanged += ewcomboTipoDestinatarios_SelectedIndexChanged;
            this.txtGrupoDestinatarios._Codigo_Cambiado_Before_Extended += txtGrupoDestinatarios__Codigo_Cambiado_Before_Extended;
            ewGeneradorPlantilla._OnGeneradorExpresionesBeforeOpen += EwGeneradorPlantilla__OnGeneradorExpresionesBeforeOpen;
        }

        /// <summary>
        /// Items are added after the base menu, and each new item is named through Items[Count - 1]
        /// so it can later be found by key in the Items collection.
        /// </summary>
        protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
        {
            base._PrepararMenu(toMenuStrip);

            toMenuStrip.Items.Add("Duplicar plantilla");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "duplicarplantilla";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += duplicar_plantilla;
            toMenuStrip.Items.Add(new ToolStripSeparator());

            toMenuStrip.Items.Add("Simular");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "simularplantilla";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += Simular_Click;
        }

        /// <summary>
        /// Runs the editor preview; EwGeneradorPlantilla__OnPreviewBefore can cancel it before
        /// anything is rendered.
        /// </summary>
        private void Simular_Click(object sender, EventArgs e)
        {
            ewGeneradorPlantilla._Preview(false);
        }

        /// <summary>
        /// Reloads only when a code is already set, then sets control states for whatever
        /// maintenance state results.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!String.IsNullOrWhiteSpace(_ewMante._Codigo))
            {
                _Refresh();
            }
            _BloquearControles();
        }

        /// <summary>
        /// When the screen is wider than the form, each dimension grows by a third of the gap
        /// (integer division) and the form is centred. Example: screen 1920x1080, form 1024x768
        /// gives gaps 896 and 312, new size 1322x872, location (299, 104). A screen shorter than
        /// the form gives a negative third, which shrinks the height.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Screen.PrimaryScreen.Bounds.Width > Size.Width)
            {
                var deltaWidth = Screen.PrimaryScreen.Bounds.Width - Size.Width;
                var deltaHeight = Screen.PrimaryScreen.Bounds.Height - Size.Height;
                Size = new Size(Size.Width + Convert.ToInt32(deltaWidth / 3),
                                Size.Height + Convert.ToInt32(deltaHeight / 3));
                var positionX = Screen.PrimaryScreen.Bounds.Width / 2 - Size.Width / 2;
                var positionY = Screen.PrimaryScreen.Bounds.Height / 2 - Size.Height / 2;
                Location = new Point(positionX, positionY);
            }
            eventos();
        }

        /// <summary>
        /// Checks run in order and only the first failing message is shown. The result is true only
        /// when a template object exists and no check failed; a null object returns false without
        /// any message.
        /// </summary>
        private bool EwGeneradorPlantilla__OnPreviewBefore(object sender)
        {
            string lcMensajeError = "";
            if (this._oPlantilla != null)
            {
                if (_NivelAcceso == _TiposAccesosPantalla.SoloLectura)
                {
                    lcMensajeError = "No es posible realizar esta acción por que el usuario sólo tiene acceso de 'Sólo Lectura' a la pantalla de 'Plantillas'";
                }
                else if (_EnUso)
                {
                    lcMensajeError = "No es posible realizar esta acción por que la plantilla está en uso.";
                }
                else if (string.IsNullOrEmpty(ewGeneradorPlantilla._CkEditor._HtmlTexto))
                {
                    lcMensajeError = "No se ha definido el cuerpo de la plantilla.";
                }
                else if (_oPlantilla._TipoDestinatarios == TipoDestinatarios.NoDefinido)
                {
                    lcMensajeError = "No se puede simular la plantilla, es necesario tener un tipo de destinatarios seleccionado.";
                }
                else if (_oPlantilla._TipoDestinatarios == TipoDestinatarios.FicheroExterno && String.IsNullOrEmpty(_oPlantilla._GrupoDest))
                {
                    lcMensajeError = "No se puede simular la plantilla, es necesario que esté informado el grupo de destinatarios.";
                }
                if (!String.IsNullOrEmpty(lcMensajeError))
                {
                    _MessageBox(lcMensajeError, "Comunicados", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Lets the expression builder open only once a recipient type is chosen and, for
        /// FicheroExterno, a group is set. It returns only true or false, never null.
        /// </summary>
        private bool? EwGeneradorPlantilla__OnGeneradorExpresionesBeforeOpen(object sender)
        {
            string mensaje = "";
            if(_oPlantilla._TipoDestinatarios == TipoDestinatarios.NoDefinido)
            {
                mensaje = "Para poder acceder a añadir expresiones ha de informar previamente el tipo de destinatario.";
            }else if(_oPlantilla._TipoDestinatarios == TipoDestinatarios.FicheroExterno && string.IsNullOrEmpty(_oPlantilla._GrupoDest))
            {
                mensaje = "Para poder acceder a añadir expresiones ha de informar previamente el grupo de destinatario.";
            }
            
            if (!String.IsNullOrEmpty(mensaje))
            {
                _MessageBox(mensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Unhooks every handler from eventos plus the constructor's preview guard before the base
        /// close runs.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            _oPlantilla._Save_Before_Event -= _oPlantilla__Save_Before_Event;
            _oPlantilla._Load_After_Event -= _oPlantilla__Load_After_Event;
            _oPlantilla._DescargarDatos_Event -= new PlantillasComunicados._DescargarDatos_EventHandler(_oPlantilla__DescargarDatos_Event);
            this.ewtextboxCodigo.KeyPress -= ewtextboxCodigo_KeyPress;
            this.ewcomboTipoDestinatarios.SelectedIndexChanged -= ewcomboTipoDestinatarios_SelectedIndexChanged;
            this.txtGrupoDestinatarios._Codigo_Cambiado_Before_Extended -= txtGrupoDestinatarios__Codigo_Cambiado_Before_Extended;
            ewGeneradorPlantilla._OnGeneradorExpresionesBeforeOpen -= EwGeneradorPlantilla__OnGeneradorExpresionesBeforeOpen;
            ewGeneradorPlantilla._OnPreviewBefore -= EwGeneradorPlantilla__OnPreviewBefore;
            base.OnClosed(e);
        }

        /// <summary>
        /// New and edit states unlock the fields, with the group box enabled only for
        /// FicheroExterno. Showing a record and waiting for a code lock everything and make the
        /// editor read-only. Any other state keeps whatever the base method set.
        /// </summary>
        protected override void _BloquearControles()
        {
            base._BloquearControles();

            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    ewcomboTipoPlantilla.Enabled = true;
                    ewcomboTipoEnvio.Enabled = true;
                    ewcomboTipoDestinatarios.Enabled = true;
                    txtGrupoDestinatarios.Enabled = (_oPlantilla._TipoDestinatarios == TipoDestinatarios.FicheroExterno);
                    ewGeneradorPlantilla._ReadOnly = false;
                    ewtxtAsunto.Enabled = true;
                    break;
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                    ewcomboTipoEnvio.Enabled = false;
                    ewcomboTipoPlantilla.Enabled = false;
                    ewcomboTipoDestinatarios.Enabled = false;
                    txtGrupoDestinatarios.Enabled = false;
                    ewtxtAsunto.Enabled = false;
                    ewGeneradorPlantilla._ReadOnly = true;
                    break;
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                    ewcomboTipoEnvio.Enabled = false;
                    ewcomboTipoPlantilla.Enabled = false;
                    ewcomboTipoDestinatarios.Enabled = false;
                    txtGrupoDestinatarios.Enabled = false;
                    ewtxtAsunto.Enabled = false;
                    ewGeneradorPlantilla._ReadOnly = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Does nothing when no item has that key, so callers need not check first.
        /// </summary>
        private void enableOpcionMenu(string tckey, bool tbEnabled)
        {
            if (_MenuContext_Opciones.Items.ContainsKey(tckey))
            {
                _MenuContext_Opciones.Items[tckey].Enabled = tbEnabled;
            }
        }

        /// <summary>
        /// For each control, an existing binding is re-read and a missing one is added with
        /// OnPropertyChanged, so repeated calls do not stack bindings. The re-read uses
        /// DataBindings[0], so the named binding has to be the control's first one.
        /// </summary>
        protected override void _Binding()
        {
            base._Binding();

            if (ewtxtAsunto.DataBindings["Text"] != null)
                ewtxtAsunto.DataBindings[0].ReadValue();
            else
                ewtxtAsunto.DataBindings.Add("Text", _ewMante, "_Asunto", true, DataSourceUpdateMode.OnPropertyChanged);

            if (ewcomboTipoDestinatarios.DataBindings["SelectedValue"] != null)
                ewcomboTipoDestinatarios.DataBindings[0].ReadValue();
            else
                ewcomboTipoDestinatarios.DataBindings.Add("SelectedValue", _ewMante, "_nTipoDestinatarios", true, DataSourceUpdateMode.OnPropertyChanged);

            // The editor's bindings are cleared and rebuilt on each call instead of re-read, so
            // they always point at the current `_ewMante`.
            this.ewGeneradorPlantilla.DataBindings.Clear();
            this.ewGeneradorPlantilla.DataBindings.Add("_TipoDestinatarios", this._ewMante, "_TipoDestinatarios");
            this.ewGeneradorPlantilla.DataBindings.Add("_GrupoDestinatarios", this._ewMante, "_GrupoDest");
            // Runs before the group textbox binding so that the layout and visibility match the
            // loaded recipient type.
            visibilidadGrupo(_oPlantilla._TipoDestinatarios == TipoDestinatarios.FicheroExterno);

            if (txtGrupoDestinatarios.DataBindings["_Codigo"] != null)
                txtGrupoDestinatarios.DataBindings[0].ReadValue();
            else
                txtGrupoDestinatarios.DataBindings.Add("_Codigo", _ewMante, "_GrupoDest", true, DataSourceUpdateMode.OnPropertyChanged);

            if (ewcomboTipoPlantilla.DataBindings["SelectedValue"] != null)
                ewcomboTipoPlantilla.DataBindings[0].ReadValue();
            else
                ewcomboTipoPlantilla.DataBindings.Add("SelectedValue", _ewMante, "_nTipoPlantilla", true, DataSourceUpdateMode.OnPropertyChanged);

            if (ewcomboTipoEnvio.DataBindings["SelectedValue"] != null)
                ewcomboTipoEnvio.DataBindings[0].ReadValue();
            else
                ewcomboTipoEnvio.DataBindings.Add("SelectedValue", _ewMante, "_nTipoEnvio", true, DataSourceUpdateMode.OnPropertyChanged);

            // Set last, after the bindings; the `as` cast gives null when `_ewMante` does not
            // implement IConfiguracionComunicadosListados.
            this.ewGeneradorPlantilla._Mante = _ewMante as IConfiguracionComunicadosListados;
        }

        /// <summary>
        /// Empties the editor when the object unloads its data, so a previous body does not linger
        /// on screen.
        /// </summary>
        void _oPlantilla__DescargarDatos_Event()
        {
            this.ewGeneradorPlantilla._CkEditor._HtmlTexto = "";
        }

        /// <summary>
        /// The body is not data-bound, so it is pushed into the editor by hand after each load.
        /// </summary>
        void _oPlantilla__Load_After_Event()
        {
            this.ewGeneradorPlantilla._CkEditor._HtmlTexto = _oPlantilla._Cuerpo;
        }

        /// <summary>
        /// Copies the editor HTML into `_Cuerpo` unless a record is only being shown, so a save in
        /// that state does not overwrite the stored body.
        /// </summary>
        void _oPlantilla__Save_Before_Event()
        {
            if (_oPlantilla._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                _oPlantilla._Cuerpo = this.ewGeneradorPlantilla._CkEditor._HtmlTexto;
            }
        }

        /// <summary>
        /// The expression configuration is validated first. Only a valid one reaches the base save;
        /// otherwise focus moves to the expressions, the validator's message is shown, and false is
        /// returned.
        /// </summary>
        protected override bool _Guardar()
        {
            if (_oPlantilla._ConfiguracionComunicadosListados._Validate())
            {
                return base._Guardar();
            }

            ewGeneradorPlantilla._SetFocusExpresiones();
            _MessageBox(_oPlantilla._ConfiguracionComunicadosListados._ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);

            return false;
        }

        /// <summary>
        /// Refused for read-only access, for a template in use, and while creating or editing a
        /// record. Otherwise the duplication dialog runs, and a Yes result means a new code is
        /// available in lcNewCodigo.
        /// </summary>
        private void duplicar_plantilla(object sender, EventArgs e)
        {
            if (_NivelAcceso == _TiposAccesosPantalla.SoloLectura)
            {
                FUNCTIONS._MessageBox("No es posible realizar esta acción por que el usuario sólo tiene acceso de 'Sólo Lectura' a la pantalla de 'Plantillas de comunicados'", "Plantillas de comunicados", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (_EnUso)
            {
                FUNCTIONS._MessageBox("No es posible realizar esta acción por que el comunicado está en uso.", "Plantillas de comunicados", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (_oPlantilla._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo || _oPlantilla._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                FUNCTIONS._MessageBox("Para realizar esta acción es necesario no estar en modo edición.", "Plantillas de comunicados", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            frmDuplicarMante laDupli = new frmDuplicarMante(_oPlantilla, "Plantilla", typeof(txtPlantillasComunicados), _oPlantilla._Codigo, true);
            laDupli._ShowDialog();

            if (DialogResult.Yes == laDupli.DialogResult)
            {
                String lcMensaje = $"Se ha creado la plantilla {laDupli.lcNewCodigo}.";

                // With the global WL_LISTASPREVM on and a browser tab present, the tab simply
                // selects the new code; otherwise the user is asked whether to open the copy.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_LISTASPREVM", false)) && _BrowserTabMante != null)
                {
                    _oPlantilla._Codigo = laDupli.lcNewCodigo;
                    this._BrowserTabMante._SeleccionarLinea(_oPlantilla._Codigo);
                }
                else
                {
                    lcMensaje += Environment.NewLine + "¿Desea ver la plantilla duplicada? ";
                    this.DialogResult = _MessageBox(lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);
                    if (this.DialogResult == DialogResult.Yes)
                    {
                        _oPlantilla._Codigo = laDupli.lcNewCodigo;

                        // Removing from the last index down keeps the remaining indices valid
                        // while emptying the menu, which is then rebuilt for the duplicated
                        // record.
                        for (int li_cont = _MenuContext_OpcProc.Items.Count - 1; li_cont >= 0; li_cont--)
                        {
                            _MenuContext_OpcProc.Items.RemoveAt(li_cont);
                        }
                        _PrepararMenu(_MenuContext_OpcProc);
                        this.Text = _oPlantilla._TituloMantenimiento;
                        _ewMante._FormMante._Refresh();
                        this._Show();
                    }
                }
            }
            else
            {
                string lcMensajeDefecto = "No se ha podido ejecutar la duplicación.";
                if (!String.IsNullOrWhiteSpace(laDupli.lcMsgError))
                {
                    lcMensajeDefecto = laDupli.lcMsgError;
                }
                // The form's DialogResult is reset to None right after the message, so the
                // message's answer is not left as the form's result.
                this.DialogResult = _MessageBox(lcMensajeDefecto, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.None);
                this.DialogResult = DialogResult.None;
            }

        }

        private void versiones_plantilla(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enter (char 13) on an empty code field fills in a new code. Only Completo access may do
        /// this. Each try asks for a fresh code and accepts it when it is non-blank and not already
        /// in use.
        /// </summary>
        private void ewtextboxCodigo_KeyPress(object sender, KeyPressEventArgs e)
        {
            ewtextbox txtCodigo = (ewtextbox)sender;
            if (e.KeyChar == (char)13 && string.IsNullOrWhiteSpace(txtCodigo.Text))
            {
                if (_NivelAcceso != _TiposAccesosPantalla.Completo)
                {
                    this._MessageBox("Acceso de sólo lectura en la pantalla de plantillas de comunicados. Imposible crear plantillas nuevas.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                    return;
                }
                string valorNuevo = "";
                int entra = 0;
                // The do-while runs while entra <= 300, so it makes at most 301 tries; if none
                // succeeds, entra ends at 301 and the error path clears the field.
                do
                {
                    valorNuevo = _oPlantilla._ObtenerCodigoNuevo("");
                    if (!string.IsNullOrWhiteSpace(valorNuevo) && !_oPlantilla._ExisteCodigo(valorNuevo))
                    {
                        txtCodigo.Text = valorNuevo;
                        break;
                    }
                    entra++;
                    //Se acota por si se crea un bucle infinito
                } while (entra <= 300);

                if (entra >= 300)
                {
                    this._MessageBox("No ha sido posible asignar un nuevo número de plantilla.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                    txtCodigo.Text = "";
                }
            }
        }

        /// <summary>
        /// Blank candidates and changes outside new or edit states are accepted without checks.
        /// Otherwise the group is loaded, and any group whose type is not FicheroExterno is
        /// rejected by setting tlOk to false.
        /// </summary>
        private void txtGrupoDestinatarios__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            if (string.IsNullOrWhiteSpace(tcValorCandidato))
            {
                return;
            }
            if (_oPlantilla._Estado != ewMante._EstadosMantenimiento.EditandoRegistro && _oPlantilla._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                return;
            }
            GrupoDestComunicados oGrupo = new GrupoDestComunicados(tcValorCandidato);
            if (oGrupo._TipoDestinatarios != TipoDestinatarios.FicheroExterno)
            {
                _MessageBox("El grupo de destinatarios seleccionado no es del tipo 'Fichero externo'", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.None);
                tlOk = false;
            }
        }

        /// <summary>
        /// Only reacts while creating or editing. Choosing any type other than FicheroExterno
        /// clears `_GrupoDest` and re-reads the group binding so the textbox shows the empty value
        /// too.
        /// </summary>
        private void ewcomboTipoDestinatarios_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_oPlantilla._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && _oPlantilla._Estado != ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                return;
            }
            ewcombobox combo = (ewcombobox)sender;
            visibilidadGrupo(Convert.ToInt32(combo.SelectedValue) == (int)TipoDestinatarios.FicheroExterno);
            if (Convert.ToInt32(combo.SelectedValue) != (int)TipoDestinatarios.FicheroExterno)
            {
                _oPlantilla._GrupoDest = "";
                if (txtGrupoDestinatarios.DataBindings.Count > 0)
                {
                    txtGrupoDestinatarios.DataBindings[0].ReadValue();
                }
            }
        }

        /// <summary>
        /// Shifts the template-type label and combo to fill the group's space. Hidden group: label
        /// at the group label's Left. Shown group: label at 541 + 77 + 10 = 628, combo at 628 + 86
        /// + 10 = 724. This method only enables the group box; disabling is left to
        /// _BloquearControles.
        /// </summary>
        private void visibilidadGrupo(bool tlEsTipoDestFicheroExterno)
        {
            ewlblGrupo.Visible = tlEsTipoDestFicheroExterno;
            txtGrupoDestinatarios.Visible = tlEsTipoDestFicheroExterno;
            if (!tlEsTipoDestFicheroExterno)
            {
                ewLblTipoPlantilla.Left = ewlblGrupo.Left;
            }
            else
            {
                ewLblTipoPlantilla.Left = txtGrupoDestinatarios.Left + txtGrupoDestinatarios.Width + 10;
            }
            ewcomboTipoPlantilla.Left = ewLblTipoPlantilla.Left + ewLblTipoPlantilla.Width + 10;

            if (tlEsTipoDestFicheroExterno)
            {
                if (_oPlantilla._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _oPlantilla._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    txtGrupoDestinatarios.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Disposes the designer component container, when present, before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Builds a two-row table: an auto-sized panel with the subject, recipient, group and type
        /// fields on top, and the template editor filling the rest. The combos and subject start
        /// disabled and the group label starts hidden, until _BloquearControles and
        /// visibilidadGrupo change them.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmPlantillasComunicados));
            this.ewcomboTipoEnvio = new ewcombobox();
            this.ewlblTipoEnvio = new ewlabel();
            this.ewcomboTipoPlantilla = new ewcombobox();
            this.ewLblTipoPlantilla = new ewlabel();
            this.ewlblAsunto = new ewlabel();
            this.ewtxtAsunto = new ewtextbox();
            this.ewlblTipoDestinatario = new ewlabel();
            this.ewcomboTipoDestinatarios = new ewcombobox();
            this.ewlblGrupo = new ewlabel();
            this.ewtablelayoutpanelPages1 = new ewtablelayoutpanelPages();
            this.ewpanel1 = new ewpanel();
            this.txtGrupoDestinatarios = new CallaBex.S50.Comunicados.Visual.UserControls.txtGrupoDestinatarios();
            this.ewGeneradorPlantilla = new CallaBex.S50.Comunicados.Visual.UserControls.ConfiguracionPlantillaComunicado();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanelPages1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNombre.Size = new System.Drawing.Size(774, 24);
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(1008, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(1000, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Size = new System.Drawing.Size(1008, 499);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewtablelayoutpanelPages1);
            this.tpGeneral.Size = new System.Drawing.Size(1000, 467);
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(1008, 671);
            this._oToolStripContainer.Size = new System.Drawing.Size(1008, 696);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(994, 22);
            this.ewPanelTituloLineaDetalles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPanelTituloLineaDetalles.Dock = DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(994, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(21143, 1);
            // 
            // ewcomboTipoEnvio
            // 
            this.ewcomboTipoEnvio._DescripcionError = "";
            this.ewcomboTipoEnvio._DescripcionOpcional = null;
            this.ewcomboTipoEnvio._EditMode = false;
            this.ewcomboTipoEnvio._ErrorValidation = false;
            this.ewcomboTipoEnvio._EsOpcionalConfigUser = false;
            this.ewcomboTipoEnvio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboTipoEnvio._PermitirConfigUser = true;
            this.ewcomboTipoEnvio._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboTipoEnvio._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboTipoEnvio._UsuarioPermiteConfigUser = false;
            this.ewcomboTipoEnvio.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboTipoEnvio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboTipoEnvio.Enabled = false;
            this.ewcomboTipoEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboTipoEnvio.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboTipoEnvio.Location = new System.Drawing.Point(137, 75);
            this.ewcomboTipoEnvio.Name = "ewcomboTipoEnvio";
            this.ewcomboTipoEnvio.Size = new System.Drawing.Size(265, 24);
            this.ewcomboTipoEnvio.TabIndex = 4;
            // 
            // ewlblTipoEnvio
            // 
            this.ewlblTipoEnvio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTipoEnvio.AutoSize = true;
            this.ewlblTipoEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTipoEnvio.Location = new System.Drawing.Point(20, 79);
            this.ewlblTipoEnvio.Name = "ewlblTipoEnvio";
            this.ewlblTipoEnvio.Size = new System.Drawing.Size(72, 17);
            this.ewlblTipoEnvio.TabIndex = 4;
            this.ewlblTipoEnvio.Text = "Tipo envío:";
            // 
            // ewcomboTipoPlantilla
            // 
            this.ewcomboTipoPlantilla._DescripcionError = "";
            this.ewcomboTipoPlantilla._DescripcionOpcional = null;
            this.ewcomboTipoPlantilla._EditMode = false;
            this.ewcomboTipoPlantilla._ErrorValidation = false;
            this.ewcomboTipoPlantilla._EsOpcionalConfigUser = false;
            this.ewcomboTipoPlantilla._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboTipoPlantilla._PermitirConfigUser = true;
            this.ewcomboTipoPlantilla._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboTipoPlantilla._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboTipoPlantilla._UsuarioPermiteConfigUser = false;
            this.ewcomboTipoPlantilla.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewcomboTipoPlantilla.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboTipoPlantilla.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboTipoPlantilla.Enabled = false;
            this.ewcomboTipoPlantilla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboTipoPlantilla.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboTipoPlantilla.Location = new System.Drawing.Point(723, 41);
            this.ewcomboTipoPlantilla.Name = "ewcomboTipoPlantilla";
            this.ewcomboTipoPlantilla.Size = new System.Drawing.Size(265, 24);
            this.ewcomboTipoPlantilla.TabIndex = 3;
            // 
            // ewLblTipoPlantilla
            // 
            this.ewLblTipoPlantilla._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblTipoPlantilla.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewLblTipoPlantilla.AutoSize = true;
            this.ewLblTipoPlantilla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblTipoPlantilla.Location = new System.Drawing.Point(634, 45);
            this.ewLblTipoPlantilla.Name = "ewLblTipoPlantilla";
            this.ewLblTipoPlantilla.Size = new System.Drawing.Size(86, 17);
            this.ewLblTipoPlantilla.TabIndex = 9;
            this.ewLblTipoPlantilla.Text = "Tipo plantilla:";
            // 
            // ewlblAsunto
            // 
            this.ewlblAsunto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblAsunto.AutoSize = true;
            this.ewlblAsunto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblAsunto.Location = new System.Drawing.Point(20, 9);
            this.ewlblAsunto.Name = "ewlblAsunto";
            this.ewlblAsunto.Size = new System.Drawing.Size(51, 17);
            this.ewlblAsunto.TabIndex = 10;
            this.ewlblAsunto.Text = "Asunto:";
            // 
            // ewtxtAsunto
            // 
            this.ewtxtAsunto._CanChangeStyle = false;
            this.ewtxtAsunto._DescripcionError = "";
            this.ewtxtAsunto._DescripcionOpcional = null;
            this.ewtxtAsunto._EditMode = false;
            this.ewtxtAsunto._ErrorValidation = false;
            this.ewtxtAsunto._EsOpcionalConfigUser = false;
            this.ewtxtAsunto._NoMostrarTecladoTactil = false;
            this.ewtxtAsunto._PasswordChar = '\0';
            this.ewtxtAsunto._PermitirConfigUser = true;
            this.ewtxtAsunto._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtAsunto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtAsunto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtAsunto._SoloNumeros = false;
            this.ewtxtAsunto._Tactil_Teclat_Numeric = false;
            this.ewtxtAsunto._Tooltip = "";
            this.ewtxtAsunto._UsuarioPermiteConfigUser = false;
            this.ewtxtAsunto.Enabled = false;
            this.ewtxtAsunto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtAsunto.Location = new System.Drawing.Point(137, 6);
            this.ewtxtAsunto.Name = "ewtxtAsunto";
            this.ewtxtAsunto.Size = new System.Drawing.Size(733, 24);
            this.ewtxtAsunto.TabIndex = 0;
            // 
            // ewlblTipoDestinatario
            // 
            this.ewlblTipoDestinatario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTipoDestinatario.AutoSize = true;
            this.ewlblTipoDestinatario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTipoDestinatario.Location = new System.Drawing.Point(20, 45);
            this.ewlblTipoDestinatario.Name = "ewlblTipoDestinatario";
            this.ewlblTipoDestinatario.Size = new System.Drawing.Size(116, 17);
            this.ewlblTipoDestinatario.TabIndex = 14;
            this.ewlblTipoDestinatario.Text = "Tipo destinatarios:";
            // 
            // ewcomboTipoDestinatarios
            // 
            this.ewcomboTipoDestinatarios._DescripcionError = "";
            this.ewcomboTipoDestinatarios._DescripcionOpcional = null;
            this.ewcomboTipoDestinatarios._EditMode = false;
            this.ewcomboTipoDestinatarios._ErrorValidation = false;
            this.ewcomboTipoDestinatarios._EsOpcionalConfigUser = false;
            this.ewcomboTipoDestinatarios._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboTipoDestinatarios._PermitirConfigUser = true;
            this.ewcomboTipoDestinatarios._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboTipoDestinatarios._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboTipoDestinatarios._UsuarioPermiteConfigUser = false;
            this.ewcomboTipoDestinatarios.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboTipoDestinatarios.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboTipoDestinatarios.Enabled = false;
            this.ewcomboTipoDestinatarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboTipoDestinatarios.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboTipoDestinatarios.Location = new System.Drawing.Point(137, 41);
            this.ewcomboTipoDestinatarios.Name = "ewcomboTipoDestinatarios";
            this.ewcomboTipoDestinatarios.Size = new System.Drawing.Size(265, 24);
            this.ewcomboTipoDestinatarios.TabIndex = 1;
            // 
            // ewlblGrupo
            // 
            this.ewlblGrupo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblGrupo.AutoSize = true;
            this.ewlblGrupo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblGrupo.Location = new System.Drawing.Point(409, 45);
            this.ewlblGrupo.Name = "ewlblGrupo";
            this.ewlblGrupo.Size = new System.Drawing.Size(127, 17);
            this.ewlblGrupo.TabIndex = 15;
            this.ewlblGrupo.Text = "Grupo destinatarios:";
            this.ewlblGrupo.Visible = false;
            // 
            // ewtablelayoutpanelPages1
            // 
            this.ewtablelayoutpanelPages1.ColumnCount = 1;
            this.ewtablelayoutpanelPages1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelPages1.Controls.Add(this.ewpanel1, 0, 0);
            this.ewtablelayoutpanelPages1.Controls.Add(this.ewGeneradorPlantilla, 0, 1);
            this.ewtablelayoutpanelPages1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelPages1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelPages1.Location = new System.Drawing.Point(3, 3);
            this.ewtablelayoutpanelPages1.Name = "ewtablelayoutpanelPages1";
            this.ewtablelayoutpanelPages1.RowCount = 2;
            this.ewtablelayoutpanelPages1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelPages1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelPages1.Size = new System.Drawing.Size(994, 461);
            this.ewtablelayoutpanelPages1.TabIndex = 20;
            // 
            // ewpanel1
            // 
            this.ewpanel1.AutoSize = true;
            this.ewpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel1.Controls.Add(this.ewcomboTipoDestinatarios);
            this.ewpanel1.Controls.Add(this.ewlblAsunto);
            this.ewpanel1.Controls.Add(this.txtGrupoDestinatarios);
            this.ewpanel1.Controls.Add(this.ewtxtAsunto);
            this.ewpanel1.Controls.Add(this.ewlblGrupo);
            this.ewpanel1.Controls.Add(this.ewlblTipoDestinatario);
            this.ewpanel1.Controls.Add(this.ewcomboTipoPlantilla);
            this.ewpanel1.Controls.Add(this.ewLblTipoPlantilla);
            this.ewpanel1.Controls.Add(this.ewlblTipoEnvio);
            this.ewpanel1.Controls.Add(this.ewcomboTipoEnvio);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.ewpanel1.Size = new System.Drawing.Size(994, 107);
            this.ewpanel1.TabIndex = 0;
            // 
            // txtGrupoDestinatarios
            // 
            this.txtGrupoDestinatarios._Alto_Despleg_Combo = 106;
            this.txtGrupoDestinatarios._Ancho_Despleg_Combo = 197;
            this.txtGrupoDestinatarios._AnchoCombo = 0;
            this.txtGrupoDestinatarios._Autoload_Mante_FirstValue = false;
            this.txtGrupoDestinatarios._Browser_Condicion = "TIPO=5";
            this.txtGrupoDestinatarios._CaracterAncho = ' ';
            this.txtGrupoDestinatarios._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtGrupoDestinatarios._ColumnasMultiLine")));
            this.txtGrupoDestinatarios._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtGrupoDestinatarios._CrearManteSiCodigoNoExiste = true;
            this.txtGrupoDestinatarios._DescripcionError = "";
            this.txtGrupoDestinatarios._DescripcionOpcional = null;
            this.txtGrupoDestinatarios._EditMode = false;
            this.txtGrupoDestinatarios._EsOpcionalConfigUser = false;
            this.txtGrupoDestinatarios._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtGrupoDestinatarios._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtGrupoDestinatarios._ListaTodosCodigos")));
            this.txtGrupoDestinatarios._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtGrupoDestinatarios._Mostrar_Mensaje = true;
            this.txtGrupoDestinatarios._PermitirConfigUser = true;
            this.txtGrupoDestinatarios._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtGrupoDestinatarios._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtGrupoDestinatarios._UsuarioPermiteConfigUser = false;
            this.txtGrupoDestinatarios.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtGrupoDestinatarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtGrupoDestinatarios.Location = new System.Drawing.Point(541, 41);
            this.txtGrupoDestinatarios.Margin = new System.Windows.Forms.Padding(2);
            this.txtGrupoDestinatarios.Name = "txtGrupoDestinatarios";
            this.txtGrupoDestinatarios.Size = new System.Drawing.Size(77, 25);
            this.txtGrupoDestinatarios.TabIndex = 18;
            // 
            // ewGeneradorPlantilla
            // 
            this.ewGeneradorPlantilla._DesdeListado = false;
            this.ewGeneradorPlantilla._ForzarMaximizar = false;
            this.ewGeneradorPlantilla._GrupoDestinatarios = null;
            this.ewGeneradorPlantilla._Mante = null;
            this.ewGeneradorPlantilla._ReadOnly = false;
            this.ewGeneradorPlantilla._ShowButtonMaximixar = true;
            this.ewGeneradorPlantilla.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewGeneradorPlantilla.Location = new System.Drawing.Point(0, 107);
            this.ewGeneradorPlantilla.Margin = new System.Windows.Forms.Padding(0);
            this.ewGeneradorPlantilla.Name = "ewGeneradorPlantilla";
            this.ewGeneradorPlantilla.Size = new System.Drawing.Size(994, 354);
            this.ewGeneradorPlantilla.TabIndex = 19;
            // 
            // frmPlantillasComunicados
            // 
            this._Pantalla = "PLTCOMU";
            this._TituloCabecera = "Plantillas de comunicados";
            this._TituloMenu = "Plantillas de comunicados";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "frmPlantillasComunicados";
            this.Text = " ";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanelPages1.ResumeLayout(false);
            this.ewtablelayoutpanelPages1.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
