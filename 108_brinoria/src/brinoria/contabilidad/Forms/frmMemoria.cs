/*
 * Maintains one memory record (a Memoria entity held in the base form's _ewMante): its origin and
 * destination files, a territory flag and a list of formula variables shown in a grid. OnLoad
 * wires the entity's message events and the grid and button handlers, then sets
 * lFormularioCargado, which the Generate and Export actions require before they run. Every add,
 * delete or clear on _Formulacion is followed by rebinding the grid to a new ToList copy, so grid
 * row order always matches list order. _BloquearControles enables menu items and editing from the
 * maintenance state and from whether the record is a system record. Errors from entity calls are
 * read back from _Error_Message, shown, then cleared.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using brinoria.contabilidad;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.global;
using System.Linq;
using brinoria.objetos;

namespace brinoria.contabilidad.Forms
{
    /// <summary>
    /// Realiza el mantenimiento de los datos de la clase "Memoria"
    /// </summary>
    public class frmMemoria : brinoria.formul.Forms.FormMante
    {
		#region Atributos

        // ToolStripItems
        private System.Windows.Forms.ToolStripItem toolStripItemDuplicar;
        /// <summary>
        /// These menu items are kept from _PrepararMenu so that _BloquearControles can switch their
        /// Enabled state for each maintenance state.
        /// </summary>
        private System.Windows.Forms.ToolStripItem toolStripItemGenerar;
        private System.Windows.Forms.ToolStripItem toolStripItemEditarOrigen;
        private System.Windows.Forms.ToolStripItem toolStripItemEditarDestino;
        /// <summary>
        /// Becomes true only at the end of OnLoad. Generate and Export refuse to run while it is
        /// false and report that they cannot be used from the preview list.
        /// </summary>
        private bool lFormularioCargado = false;

		#endregion

        #region Constructor
        
        /// <summary>
        /// Constructor
        /// </summary>
        public frmMemoria() : base()
        {
            InitializeComponent();
            _Pantalla = "MEM_NPC";
        }

        #endregion

		#region Propiedades

        /// <summary>
        /// Obtiene la clase en sí.
        /// </summary>
        public Memoria _Memoria
        {
            // The stored entity is exposed as a Memoria. The cast throws InvalidCastException if
            // _ewMante holds another entity type, and returns null when _ewMante is null.
            get { return (Memoria)this._ewMante; }
            set { this._ewMante = value; }
        }

        #endregion

        #region Métodos

		#region M: _Show

        public override void _Show()
        {
            // When the global variable converts to false, the consolidated-company message is
            // shown, the form closes and base._Show is not reached.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
            {
                FUNCTIONS._MessageBox("En una empresa consolidada no se puede acceder al mantenimiento de memoria." + Environment.NewLine + Environment.NewLine
                    + "Opción no disponible.", "Memoria", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Close();
                return;
            }
            base._Show();
        }

		#endregion

        #region M: OnLoad

        /// <summary>
        /// Realiza la inicializacion de los valores de formulario y sus objetos.
        /// </summary>
        /// <param name="e">Objeto de tipo System.EventArgs que contendrá los parámetros del evento.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The message handlers are attached only when an entity exists. Both handlers stay
            // silent while the record is being edited or entered.
            if (this._ewMante != null)
            {
                this._ewMante._Info_Message_After += new ewbase.ewEntidad._Info_Message_After_Handler(this._ewMante__Info_Message_After);
                this._ewMante._Error_Message_After += new ewbase.ewEntidad._Error_Message_After_Handler(this._ewMante__Error_Message_After);
            }

            if (!this.DesignMode)
            {
                // Hidden at run time here. _Binding then shows it only for system records.
                this.lblPlantilla.Visible = false;
            }

            mantegridFormulacion._DataSource_Row_New_Event += MantegridFormulacion__DataSource_Row_New_Event;
            mantegridFormulacion._DataSource_Row_Delete_Event += MantegridFormulacion__DataSource_Row_Delete_Event;
            ewbuttonNinguna.Click += new EventHandler(EwbuttonNinguna_Click);
            ewbuttonEvaluar.Click += new EventHandler(EwbuttonEvaluar_Click);
            ewtextboxBuscar.Leave += new EventHandler(EwtextboxBuscar_Leave);
            // Replaces the grid's columns with the two bound columns, which EwbuttonEvaluar_Click
            // reads by the names "Codigo" and "Nombre".
            ConfigurarGrid();
            lFormularioCargado = true;
        }

        /// <summary>
        /// Searches for the typed variable when the box loses focus. The text is trimmed and
        /// lowercased, then compared for an exact match against each trimmed, lowercased _Codigo.
        /// The item's position in the list is used as the grid row index. For example, with codes
        /// "A1" and "b2", typing " B2 " becomes "b2", matches the second item at lnI = 1, and
        /// selects row 1, column 0.
        /// </summary>
        private void EwtextboxBuscar_Leave(object sender, EventArgs e)
        {
            string lcBuscar = ewtextboxBuscar.Text.Trim().ToLower();
            int lnI = 0;
            bool llEncontrado = false;

            if (!string.IsNullOrWhiteSpace(lcBuscar))
            {
                foreach (Formulacion loItem in _Memoria._Formulacion)
                {
                    if (loItem._Codigo.Trim().ToLower() == lcBuscar)
                    {
                        // The list index can be used as a grid row index only because the grid is
                        // bound to a copy of _Formulacion in the same order.
                        this.mantegridFormulacion._Grid.CurrentCell = this.mantegridFormulacion._Grid.Rows[lnI].Cells[0];
                        llEncontrado = true;
                        break;
                    }

                    lnI++;
                }

                // A warning is shown only when a non-blank search finds no match. Blank input is
                // ignored silently.
                if (!llEncontrado)
                {
                    FUNCTIONS._MessageBox("No se ha encontrado la variable: " + lcBuscar, "Buscar variable", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }

            // The box is cleared in every case, so leaving it again does not repeat the search.
            ewtextboxBuscar.Text = string.Empty;
        }

        #endregion

        /// <summary>
        /// Evaluates the formula in the current row: the "Nombre" cell holds the formula and the
        /// "Codigo" cell holds the variable name. Nothing happens when the list is empty.
        /// </summary>
        private void EwbuttonEvaluar_Click(object sender, EventArgs e)
        {
            if (_Memoria._Formulacion.Count > 0)
            {
                var lcVariable = mantegridFormulacion._Grid.CurrentRow.Cells["Codigo"].Value.ToString();
                var lcFormula = mantegridFormulacion._Grid.CurrentRow.Cells["Nombre"].Value.ToString();
                string lcResultado = string.Empty;

                try
                {
                    // The result and any exception message are both shown with a "variable =
                    // formula" header. A formula error is shown in an error dialog and does not
                    // propagate.
                    lcResultado = _Memoria.EvaluarVariable(lcFormula);
                    FUNCTIONS._MessageBox(lcVariable + " = " + lcFormula + Environment.NewLine + Environment.NewLine + lcResultado
                                                            , "Resultado de la variable", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception ex)
                {
                    FUNCTIONS._MessageBox(lcVariable + " = " + lcFormula + Environment.NewLine + Environment.NewLine + ex.Message
                                                            , "Error en fórmula", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void EwbuttonNinguna_Click(object sender, EventArgs e)
        {
            if (_Memoria._Formulacion.Count > 0 )
            {
                // Confirmation defaults to No, so pressing Enter does not wipe the list.
                if (_MessageBox("¿Desea eliminar todos los registros?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
                {
                    _Memoria._Formulacion.Clear();
                    // The grid holds a copy, so changes to the list appear only after it is
                    // rebound to a new snapshot like this.
                    mantegridFormulacion._Grid.DataSource = _Memoria._Formulacion.ToList();
                    mantegridFormulacion._Grid.Refresh();
                }
            }
        }

        // formulación
        private void MantegridFormulacion__DataSource_Row_New_Event(int tnInsertLinea)
        {
            // A new variable with an empty code and formula is appended at the end of the list,
            // and the grid is rebound to show it.
            _Memoria._Formulacion.Add(new Formulacion("", ""));
            mantegridFormulacion._Grid.DataSource = _Memoria._Formulacion.ToList();
            mantegridFormulacion._Grid.Refresh();
        }

        private void MantegridFormulacion__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            if (_Memoria._Formulacion.Count > 0)
            {
                if (_MessageBox("¿Desea borrar el registro actual?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
                {
                    // The grid row index is used as the list index, which is valid because each
                    // rebind keeps the snapshot in list order.
                    _Memoria._Formulacion.RemoveAt(trRowDelete.Index);
                    mantegridFormulacion._Grid.DataSource = _Memoria._Formulacion.ToList();
                    mantegridFormulacion._Grid.Refresh();
                }
            }
        }

        // mensajes

        private void _ewMante__Error_Message_After(string tcMissatge)
        {
            // The message is shown only outside editing or new entry. It is cleared after showing
            // so it does not appear twice; while editing it is left in place.
            if (!string.IsNullOrWhiteSpace(tcMissatge) && !this.MantenimientoEnEdicion())
            {
                _MessageBox(tcMissatge, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ewMante._Error_Message = "";
            }
        }

        private void _ewMante__Info_Message_After(object sender, ewbase.MessageEventArgs e)
        {
            // Same guard as the error handler, plus a non-null sender. Info messages are not
            // cleared afterwards.
            if ((sender != null) && !string.IsNullOrWhiteSpace(e._Mensaje) && !this.MantenimientoEnEdicion())
            {
                _MessageBox(e._Mensaje, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// True only when an entity exists and its state is EditandoRegistro or EntrandoNuevo.
        /// </summary>
        private bool MantenimientoEnEdicion()
        {
            return (this._ewMante != null) && ((this._ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro)
                || (this._ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo));
        }

        

        /// <summary>
        /// Añade al menú las opciones para hacer las acciones especiales como Duplicar la memoria
        /// </summary>
        /// <param name="toMenuStrip">Objeto del menú en el que se añadiran las opciones</param>
        protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
        {
            // The base items are added first, so these options follow them in the menu.
            base._PrepararMenu(toMenuStrip);

            toMenuStrip.Items.Add("Duplicar memoria");
            // Each Add appends, so Count - 1 always indexes the item just added.
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "Duplicar";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(Evento_Duplicar_Click);
            toolStripItemDuplicar = toMenuStrip.Items[toMenuStrip.Items.Count - 1];


            toMenuStrip.Items.Add("Generar memoria");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "Generar";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(Evento_Generar_Click);
            toolStripItemGenerar = toMenuStrip.Items[toMenuStrip.Items.Count - 1];

            // Export is not stored in a field, so _BloquearControles never changes its Enabled
            // state.
            toMenuStrip.Items.Add("Exportar memoria a otros grupos de empresa");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "Exportar";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.Evento_Exportar_Click);

            #region ToolStripItems: Editar origen y destino

            // Both edit items start disabled and hidden. _BloquearControles later changes only
            // their Enabled state.
            toMenuStrip.Items.Add("Editar memoria origen");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "EditarMemoriaOrigen";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Enabled = false;
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = false;
            toolStripItemEditarOrigen = toMenuStrip.Items[toMenuStrip.Items.Count - 1];

            toMenuStrip.Items.Add("Editar memoria destino");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "EditarMemoriaDestino";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Enabled = false;
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = false;
            toolStripItemEditarDestino = toMenuStrip.Items[toMenuStrip.Items.Count - 1];

            #endregion
        }

        /// <summary>
        /// Evento producido al querer exportar a otro grupo el diseño de memoria actual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Evento_Exportar_Click(object sender, EventArgs e)
        {
            // Before loading, only the preview-list error is set. After loading,
            // EsUnRegistroNormal(true) reports through _Error_Message, and Exportar runs only if
            // no message was left.
            if (!lFormularioCargado)
            {
                _Memoria._Error_Message = "Este mantenimiento no permite generar desde su 'Lista Previa'." + Environment.NewLine + Environment.NewLine +
                            "Entre y ejecute la acción de generar desde el mantenimiento asociado al registro.";
            }
            else
            {
                ((Memoria)this._ewMante).EsUnRegistroNormal(true);
                // A message from the normal-record check is cleared here, so the closing block
                // does not display it.
                if (string.IsNullOrWhiteSpace(((Memoria)this._ewMante)._Error_Message))
                {
                    _Memoria.Exportar();
                }
                else
                {
                    ((Memoria)this._ewMante)._Error_Message = string.Empty;
                }
            }

            // Any remaining message, from the preview-list check or from Exportar, is shown under
            // the maintenance title and then cleared so it is not shown again later.
            if (!string.IsNullOrWhiteSpace(_Memoria._Error_Message))
            {
                FUNCTIONS._MessageBox(_Memoria._Error_Message, _Memoria._TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _Memoria._Error_Message = string.Empty;
            }
        }

        /// <summary>
        /// Evento producido al querer generar un nuevo diseño de memoria
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Evento_Generar_Click(object sender, EventArgs e)
        {
            // Follows the same preview-list guard as Export. Generation runs only when
            // ValidacionesPrevias returns true.
            if (!lFormularioCargado)
            {
                _Memoria._Error_Message = "Este mantenimiento no permite generar desde su 'Lista Previa'." + Environment.NewLine + Environment.NewLine +
                            "Entre y ejecute la acción de generar desde el mantenimiento asociado al registro.";
            }
            else
            {
                if (_Memoria.ValidacionesPrevias())
                {
                    // Progress reports from ExportarFichero reach Memoria__ActualizarEstado, which
                    // updates the status text and progress bar.
                    this._Memoria._ActualizarEstado += Memoria__ActualizarEstado;
                    Application.DoEvents();

                    // The form is disabled while the file is produced, so user input is blocked
                    // until ExportarFichero returns. The DoEvents calls around this let pending
                    // painting run first.
                    this.Enabled = false;

                    this._Memoria.ExportarFichero();

                    this.Enabled = true;
                    Application.DoEvents();
                }
            }


            // Messages left by ValidacionesPrevias or ExportarFichero are shown and cleared here.
            if (!string.IsNullOrWhiteSpace(_Memoria._Error_Message))
            {
                FUNCTIONS._MessageBox(_Memoria._Error_Message, _Memoria._TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _Memoria._Error_Message = string.Empty;
            }
        }

        /// <summary>
        /// Maps each progress report to the form's status fields. The text is right-padded to at
        /// least 50 characters: "Leyendo" (7 characters) gets 43 spaces, while longer text is
        /// unchanged. A positive percentage shows the bar with that value and hides the control
        /// box. Zero or a negative value resets the bar to 0 and hides it, but leaves ControlBox as
        /// it is.
        /// </summary>
        private void Memoria__ActualizarEstado(string tcEstado, int tnPorcentaje)
        {
            this._Estado = tcEstado.PadRight(50, ' ');

            if (tnPorcentaje > 0)
            {
                this._Progreso = tnPorcentaje;
                this._Progreso_visible = true;
                this.ControlBox = false;
            }
            else
            {
                this._Progreso = 0;
                this._Progreso_visible = false;
            }
        }

        /// <summary>
        /// Evento producido al querer duplicar el mantenimiento actual y crear otra memoria con los datos del actual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Evento_Duplicar_Click(object sender, EventArgs e)
        {
            // Users with read-only access are stopped before the duplication dialog opens.
            if (this._NivelAcceso == brinoria.formul._TiposAccesosPantalla.SoloLectura)
            {
                FUNCTIONS._MessageBox("No es posible realizar esta acción por que el usuario sólo tiene acceso de 'Sólo Lectura' a la pantalla de 'Memoria'", "Memoria", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }


            // The dialog receives the current entity, a caption, the lookup control type and the
            // current code. It reports the new code in lcNewCodigo and any failure text in
            // lcMsgError.
            frmDuplicarMante frmDup = new frmDuplicarMante(this._ewMante, "Memoria", typeof(txtbox.UserControls.txtMemoria), _Memoria._Codigo, false);
            frmDup._ShowDialog();

            if (DialogResult.Yes == frmDup.DialogResult)
            {
                string lcMsgConfirm = "Se ha creado la memoria " + frmDup.lcNewCodigo + ".";
                // When the preview-list setting is off (its default is false) or there is no
                // browser tab, the user is asked whether to open the copy here. Otherwise the copy
                // is selected in the browser tab.
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_LISTASPREVM", false)) || (_BrowserTabMante == null))
                {
                    lcMsgConfirm += Environment.NewLine + "¿Desea ver la memoria duplicada? ";
                    this.DialogResult = FUNCTIONS._MessageBox(lcMsgConfirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);
                    if (this.DialogResult == DialogResult.Yes)
                    {
                        _Memoria._Codigo = frmDup.lcNewCodigo;
                        // Items are removed from the end so the remaining indexes stay valid. The
                        // menu is then rebuilt by _PrepararMenu, which also repoints the
                        // toolStripItem fields at the new items.
                        for (int i = _MenuContext_OpcProc.Items.Count - 1; i >= 0; i--)
                            _MenuContext_OpcProc.Items.RemoveAt(i);

                        this._PrepararMenu(_MenuContext_OpcProc);

                        // Reloads the form with the duplicated code, going through the same
                        // consolidated-company check as the first show.
                        this._Show();
                    }
                }
                else
                {
                    _Memoria._Codigo = frmDup.lcNewCodigo;
                    _BrowserTabMante._SeleccionarLinea(_Memoria._Codigo);
                }
            }
            else
            {
                string lcMsg = "No se ha podido ejecutar la duplicación.";
                if (!string.IsNullOrWhiteSpace(frmDup.lcMsgError))
                {
                    lcMsg = frmDup.lcMsgError;
                }
                // DialogResult is reset to None right after the message, since a non-None
                // DialogResult closes a form that is shown modally.
                this.DialogResult = FUNCTIONS._MessageBox(lcMsg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Returns false after warning the user when the form is read-only, and true otherwise.
        /// </summary>
        private bool Formulario_ComprobacionSoloLectura()
        {
            if (this._ReadOnly)
            {
                _MessageBox("No se puede ejecutar la acción ya que el mantenimiento es de \"Solo lectura\".",
                       this.Text,
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Asterisk,
                       MessageBoxDefaultButton.Button1);
                return false;
            }
            return true;
        }

        #region M: _Binding

		/// <summary>
		/// Enlazar los datos a la clase y de la clase a los datos.
		/// </summary>
        protected override void _Binding()
        {
            base._Binding();

            // Controls are bound to entity properties by name strings, so renaming a property is
            // not caught at compile time.
            BindearControlPropiedadMante(txtSelFicheroOrigen, "_Text", "_Fichero_Original");
            BindearControlPropiedadMante(txtSelFicheroDestino, "_Text", "_Fichero_Destino");
            BindearControlPropiedadMante(ewchkTerritorioCanarias, "Checked", "_Canarias");
            //  para hacer uso de la funcion _GetEnumDescription el enum debe heredar de System.Enum
            //  no es posible usar el enu EnumeradoSelec
            lbltituloTipoBalance.Visible = true;
            // _Tipo_Informe is an int compared with the enum values. Any value other than the
            // three listed leaves the label empty.
            switch (_Memoria._Tipo_Informe)
            {
                case ((int)DisenoBalances.TipoInforme.Normal):
                    this.lblTipoDiseno.Text = brinoria.functions.FUNCTIONS._GetEnumDescription(DisenoBalances.TipoInforme.Normal);
                    break;
                case ((int)DisenoBalances.TipoInforme.Abreviado):
                    this.lblTipoDiseno.Text = brinoria.functions.FUNCTIONS._GetEnumDescription(DisenoBalances.TipoInforme.Abreviado);
                    break;
                case ((int)DisenoBalances.TipoInforme.PYME):
                    this.lblTipoDiseno.Text = brinoria.functions.FUNCTIONS._GetEnumDescription(DisenoBalances.TipoInforme.PYME);
                    break;
                default:
                    this.lblTipoDiseno.Text = "";
                    break;
            }

            // The "Plantilla base" label is shown only for system records.
            lblPlantilla.Visible = _Memoria.EsUnRegistroDeSistema();

            // bindear directamente la información a la tabla

            this.mantegridFormulacion._Grid.DataSource = _Memoria._Formulacion.ToList();
        }

		#endregion

        #region M: _BloquearControles

		/// <summary>
		/// Activar/desactivar los controles y itemmenus en función del estado en que se encuentra el mantenimiento.
		/// </summary>
        protected override void _BloquearControles()
        {
            // The base state handling runs first, and this override then adjusts the form's own
            // items and controls.
            base._BloquearControles();

            bool llEsRegistroSistema = _Memoria.EsUnRegistroDeSistema();

            // States not listed here leave the four menu items unchanged.
            switch (_ewMante._Estado)
            {
                case (ewbase.ewMante._EstadosMantenimiento.EditandoRegistro):
                    {
                        toolStripItemDuplicar.Enabled = false;
                        toolStripItemGenerar.Enabled = false;
                        // While editing, the origin item needs a non-system, writable record. The
                        // destination item needs only a writable form.
                        toolStripItemEditarOrigen.Enabled = !llEsRegistroSistema && !this._ReadOnly;
                        toolStripItemEditarDestino.Enabled = !this._ReadOnly;
                        break;
                    }
                case (ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo):
                    {
                        toolStripItemDuplicar.Enabled = false;
                        toolStripItemGenerar.Enabled = false;
                        toolStripItemEditarOrigen.Enabled = false;
                        toolStripItemEditarDestino.Enabled = false;
                        break;
                    }
                case (ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo):
                case (ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro):
                    {
                        // Duplicate and Generate are available only outside editing and entry, and
                        // only when the form is not read-only.
                        toolStripItemDuplicar.Enabled = !this._ReadOnly;
                        toolStripItemGenerar.Enabled = !this._ReadOnly;
                        toolStripItemEditarOrigen.Enabled = false;
                        toolStripItemEditarDestino.Enabled = false;
                        break;
                    }
            }

            // The name box's ReadOnly is used as the form's general read-only signal. System
            // records additionally lock the origin file and the formula grid.
            txtSelFicheroOrigen._ReadOnly = llEsRegistroSistema || ewtextboxNombre.ReadOnly;
            txtSelFicheroDestino._ReadOnly = ewtextboxNombre.ReadOnly;
            ewchkTerritorioCanarias.Enabled = !ewtextboxNombre.ReadOnly;

            // Both the wrapper and its inner grid are locked, so cells cannot be edited directly
            // either.
            mantegridFormulacion._ReadOnly = llEsRegistroSistema || ewtextboxNombre.ReadOnly;
            mantegridFormulacion._Grid.ReadOnly = llEsRegistroSistema || ewtextboxNombre.ReadOnly;
            // Clearing all rows is allowed only where the grid itself is editable.
            ewbuttonNinguna.Enabled = !llEsRegistroSistema && !ewtextboxNombre.ReadOnly;
        }

		#endregion

        /// <summary>
        /// Añadir las imagenes de los tabs a un diccionario.
        /// </summary>
        protected override void _PrepararImagenesOpciones()
        {
            // Tab images are keyed by tab page name and are added before the base method runs.
            this._ImagenesOpciones.Add("tpGeneral", global::brinoria.images.Properties.Resources.general);
            this._ImagenesOpciones.Add("tpFormulacion", global::brinoria.images.Properties.Resources.journal_entry_24x24);
            base._PrepararImagenesOpciones();
        }

        /// <summary>
        /// Builds the formula grid by hand with two text columns bound through DataPropertyName to
        /// _Codigo and _Nombre. Automatic columns are turned off so only these two appear.
        /// </summary>
        private void ConfigurarGrid()
        {
            var lonColCodigo = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();

            lonColCodigo.Name = "Codigo";
            lonColCodigo.DataPropertyName = "_Codigo";
            lonColCodigo.HeaderText = "Variable";
            lonColCodigo.Width = 200;
            lonColCodigo.Visible = true;
            lonColCodigo.ReadOnly = false;
            lonColCodigo._NoParar = false;
            lonColCodigo.ValueType = typeof(String);
            lonColCodigo.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            var lonColNombre = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();

            lonColNombre.Name = "Nombre";
            lonColNombre.DataPropertyName = "_Nombre";
            lonColNombre.HeaderText = "Fórmula";
            lonColNombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            lonColNombre.Visible = true;
            lonColNombre.ReadOnly = false;
            lonColNombre._NoParar = false;
            lonColNombre.ValueType = typeof(String);
            lonColNombre.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            mantegridFormulacion._Grid.AutoGenerateColumns = false;
            // User add and delete are disabled, so rows change only through the row events and the
            // clear button, each of which edits _Formulacion and rebinds.
            mantegridFormulacion._Grid.AllowUserToAddRows = false;
            mantegridFormulacion._Grid.AllowUserToDeleteRows = false;
            mantegridFormulacion._Grid.AllowUserToOrderColumns = false;
            mantegridFormulacion._Grid.AllowUserToResizeRows = false;
            mantegridFormulacion._Grid.AllowUserToResizeColumns = false;
            mantegridFormulacion._Grid.ScrollBars = ScrollBars.Vertical;

            // Existing columns are cleared first so a repeated call does not duplicate them.
            mantegridFormulacion._Grid.Columns.Clear();
            mantegridFormulacion._Grid.Columns.Add(lonColCodigo);
            mantegridFormulacion._Grid.Columns.Add(lonColNombre);
        }

        /// <summary>
        /// Deletion goes ahead only when EsUnRegistroNormal(true) leaves no message. Otherwise the
        /// message is cleared and false cancels the delete.
        /// </summary>
        protected override bool _Eliminar_Before()
        {
            ((Memoria)this._ewMante).EsUnRegistroNormal(true);
            if (string.IsNullOrWhiteSpace(((Memoria)this._ewMante)._Error_Message))
            {
                return base._Eliminar_Before();
            }
            else
            {
                ((Memoria)this._ewMante)._Error_Message = string.Empty;
                return false;
            }
        }


        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // InitializeComponent does not create components, so it can still be null here, and
            // the null check covers that case.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
            this.tpFormulacion = new System.Windows.Forms.TabPage();
            this.ewbuttonNinguna = new brinoria.objetos.ewbutton();
            this.ewbuttonEvaluar = new brinoria.objetos.ewbutton();
            this.ewlblBuscar = new brinoria.objetos.ewlabel();
            this.ewtextboxBuscar = new brinoria.objetos.ewtextbox();
            this.mantegridFormulacion = new brinoria.objetos.UserControls.Mantegrid();
            this.ewlabelDestino = new brinoria.objetos.ewlabel();
            this.txtSelFicheroDestino = new brinoria.txtbox.UserControls.txtSelFichero();
            this.lblPlantilla = new brinoria.objetos.ewlabel();
            this.lbltituloTipoBalance = new brinoria.objetos.ewlabel();
            this.lblTipoDiseno = new brinoria.objetos.ewlabel();
            this.ewFlowLayoutPanelGeneral = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowPanelGeneralesFicheros = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelGeneralesFicheros = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelFicheroOrigen = new brinoria.objetos.ewpanel();
            this.txtSelFicheroOrigen = new brinoria.txtbox.UserControls.txtSelFichero();
            this.ewlabelOrigen = new brinoria.objetos.ewlabel();
            this.ewpanelFicheroDestino = new brinoria.objetos.ewpanel();
            this.ewpanelTerritorioCanarias = new brinoria.objetos.ewpanel();
            this.ewchkTerritorioCanarias = new brinoria.objetos.ewcheckbox();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.tpFormulacion.SuspendLayout();
            this.ewFlowLayoutPanelGeneral.SuspendLayout();
            this.ewFlowPanelGeneralesFicheros.SuspendLayout();
            this.ewPanelGeneralesFicheros.SuspendLayout();
            this.ewpanelFicheroOrigen.SuspendLayout();
            this.ewpanelFicheroDestino.SuspendLayout();
            this.ewpanelTerritorioCanarias.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(784, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Controls.Add(this.lblPlantilla);
            this.tabPageCodigoNombre.Controls.Add(this.lbltituloTipoBalance);
            this.tabPageCodigoNombre.Controls.Add(this.lblTipoDiseno);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(776, 88);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelNombre, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelCodigo, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxNombre, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxCodigo, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewPanelTituloLineaDetalles, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewLinea1, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.lblTipoDiseno, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.lbltituloTipoBalance, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.lblPlantilla, 0);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Controls.Add(this.tpFormulacion);
            this.ewtcPaginas.Size = new System.Drawing.Size(784, 366);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpFormulacion, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewFlowLayoutPanelGeneral);
            this.tpGeneral.Size = new System.Drawing.Size(776, 334);
            this.tpGeneral.Text = "General";
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(784, 538);
            this._oToolStripContainer.Size = new System.Drawing.Size(784, 538);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(4164, 17);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(4164, 17);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(4178, 1);
            // 
            // tpFormulacion
            // 
            this.tpFormulacion.BackColor = System.Drawing.SystemColors.Control;
            this.tpFormulacion.Controls.Add(this.ewbuttonNinguna);
            this.tpFormulacion.Controls.Add(this.ewbuttonEvaluar);
            this.tpFormulacion.Controls.Add(this.ewlblBuscar);
            this.tpFormulacion.Controls.Add(this.ewtextboxBuscar);
            this.tpFormulacion.Controls.Add(this.mantegridFormulacion);
            this.tpFormulacion.Location = new System.Drawing.Point(4, 28);
            this.tpFormulacion.Name = "tpFormulacion";
            this.tpFormulacion.Size = new System.Drawing.Size(629, 197);
            this.tpFormulacion.TabIndex = 1;
            this.tpFormulacion.Text = "Formulación";
            // 
            // ewbuttonNinguna
            // 
            this.ewbuttonNinguna._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonNinguna._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonNinguna._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonNinguna._Tooltip = "";
            this.ewbuttonNinguna.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonNinguna.Location = new System.Drawing.Point(157, 4);
            this.ewbuttonNinguna.Name = "ewbuttonNinguna";
            this.ewbuttonNinguna.Size = new System.Drawing.Size(98, 25);
            this.ewbuttonNinguna.TabIndex = 15;
            this.ewbuttonNinguna.Text = "Borrar to&das";
            this.ewbuttonNinguna.UseVisualStyleBackColor = true;
            // 
            // ewbuttonEvaluar
            // 
            this.ewbuttonEvaluar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonEvaluar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonEvaluar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonEvaluar._Tooltip = "";
            this.ewbuttonEvaluar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonEvaluar.Location = new System.Drawing.Point(261, 4);
            this.ewbuttonEvaluar.Name = "ewbuttonEvaluar";
            this.ewbuttonEvaluar.Size = new System.Drawing.Size(108, 25);
            this.ewbuttonEvaluar.TabIndex = 14;
            this.ewbuttonEvaluar.Text = "&Evaluar variable";
            this.ewbuttonEvaluar.UseVisualStyleBackColor = true;
            // 
            // ewlblBuscar
            // 
            this.ewlblBuscar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblBuscar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblBuscar.AutoSize = true;
            this.ewlblBuscar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblBuscar.Location = new System.Drawing.Point(402, 7);
            this.ewlblBuscar.Name = "ewlblBuscar";
            this.ewlblBuscar.Size = new System.Drawing.Size(99, 17);
            this.ewlblBuscar.TabIndex = 17;
            this.ewlblBuscar.Text = "Buscar variable:";
            // 
            // ewtextboxBuscar
            // 
            this.ewtextboxBuscar._CanChangeStyle = false;
            this.ewtextboxBuscar._ErrorValidation = false;
            this.ewtextboxBuscar._NoMostrarTecladoTactil = false;
            this.ewtextboxBuscar._PasswordChar = '\0';
            this.ewtextboxBuscar._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxBuscar._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxBuscar._SoloNumeros = false;
            this.ewtextboxBuscar._Tactil_Teclat_Numeric = false;
            this.ewtextboxBuscar._Tooltip = "";
            this.ewtextboxBuscar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxBuscar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxBuscar.Location = new System.Drawing.Point(507, 4);
            this.ewtextboxBuscar.Name = "ewtextboxBuscar";
            this.ewtextboxBuscar.Size = new System.Drawing.Size(119, 24);
            this.ewtextboxBuscar.TabIndex = 16;
            // 
            // mantegridFormulacion
            // 
            this.mantegridFormulacion._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantegridFormulacion._Anadir_Text = "Añadir";
            this.mantegridFormulacion._Anadir_Tooltip = "";
            this.mantegridFormulacion._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegridFormulacion._Borrar_Text = "Borrar";
            this.mantegridFormulacion._Borrar_Tooltip = "";
            this.mantegridFormulacion._CurrentCel = null;
            this.mantegridFormulacion._Insertar_Text = "Insertar";
            this.mantegridFormulacion._Insertar_Tooltip = "";
            this.mantegridFormulacion._InsertarConIntro = true;
            this.mantegridFormulacion._ManteTRel = null;
            this.mantegridFormulacion._MostrarBrowMante = true;
            this.mantegridFormulacion._ReadOnly = false;
            this.mantegridFormulacion._RecuadroVisible = false;
            this.mantegridFormulacion._Tactil = false;
            this.mantegridFormulacion._Texto_Borrar_Registro = "";
            this.mantegridFormulacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mantegridFormulacion.Location = new System.Drawing.Point(0, 0);
            this.mantegridFormulacion.Name = "mantegridFormulacion";
            this.mantegridFormulacion.Size = new System.Drawing.Size(629, 197);
            this.mantegridFormulacion.TabIndex = 11;
            // 
            // ewlabelDestino
            // 
            this.ewlabelDestino._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelDestino.AutoSize = true;
            this.ewlabelDestino.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelDestino.Location = new System.Drawing.Point(28, 10);
            this.ewlabelDestino.Name = "ewlabelDestino";
            this.ewlabelDestino.Size = new System.Drawing.Size(100, 17);
            this.ewlabelDestino.TabIndex = 2;
            this.ewlabelDestino.Text = "Fichero destino:";
            // 
            // txtSelFicheroDestino
            // 
            this.txtSelFicheroDestino._EsconderBotonBorrar = true;
            this.txtSelFicheroDestino._EsconderBotonVisualizar = false;
            this.txtSelFicheroDestino._FromDialog = false;
            this.txtSelFicheroDestino._PathDestino = null;
            this.txtSelFicheroDestino._ShowPath = true;
            this.txtSelFicheroDestino._Tipo_Archivos = brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.word;
            this.txtSelFicheroDestino._TipoDialog = brinoria.txtbox.UserControls.txtSelFichero.eTiposDialog.Save;
            this.txtSelFicheroDestino.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtSelFicheroDestino.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSelFicheroDestino.Location = new System.Drawing.Point(140, 5);
            this.txtSelFicheroDestino.Margin = new System.Windows.Forms.Padding(6);
            this.txtSelFicheroDestino.Name = "txtSelFicheroDestino";
            this.txtSelFicheroDestino.Padding = new System.Windows.Forms.Padding(6);
            this.txtSelFicheroDestino.Size = new System.Drawing.Size(618, 26);
            this.txtSelFicheroDestino.TabIndex = 3;
            // 
            // lblPlantilla
            // 
            this.lblPlantilla._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPlantilla.AutoSize = true;
            this.lblPlantilla.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold);
            this.lblPlantilla.ForeColor = System.Drawing.Color.Red;
            this.lblPlantilla.Location = new System.Drawing.Point(651, 42);
            this.lblPlantilla.Name = "lblPlantilla";
            this.lblPlantilla.Size = new System.Drawing.Size(91, 17);
            this.lblPlantilla.TabIndex = 12;
            this.lblPlantilla.Text = "Plantilla base";
            // 
            // lbltituloTipoBalance
            // 
            this.lbltituloTipoBalance._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lbltituloTipoBalance.AutoSize = true;
            this.lbltituloTipoBalance.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lbltituloTipoBalance.Location = new System.Drawing.Point(443, 42);
            this.lbltituloTipoBalance.Name = "lbltituloTipoBalance";
            this.lbltituloTipoBalance.Size = new System.Drawing.Size(105, 17);
            this.lbltituloTipoBalance.TabIndex = 11;
            this.lbltituloTipoBalance.Text = "Tipo de informe:";
            // 
            // lblTipoDiseno
            // 
            this.lblTipoDiseno._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTipoDiseno.AutoSize = true;
            this.lblTipoDiseno.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTipoDiseno.Location = new System.Drawing.Point(554, 42);
            this.lblTipoDiseno.Name = "lblTipoDiseno";
            this.lblTipoDiseno.Size = new System.Drawing.Size(38, 17);
            this.lblTipoDiseno.TabIndex = 10;
            this.lblTipoDiseno.Text = "Tipo ";
            // 
            // ewFlowLayoutPanelGeneral
            // 
            this.ewFlowLayoutPanelGeneral.Controls.Add(this.ewFlowPanelGeneralesFicheros);
            this.ewFlowLayoutPanelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanelGeneral.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanelGeneral.Location = new System.Drawing.Point(3, 3);
            this.ewFlowLayoutPanelGeneral.Name = "ewFlowLayoutPanelGeneral";
            this.ewFlowLayoutPanelGeneral.Size = new System.Drawing.Size(770, 328);
            this.ewFlowLayoutPanelGeneral.TabIndex = 2;
            // 
            // ewFlowPanelGeneralesFicheros
            // 
            this.ewFlowPanelGeneralesFicheros.AutoSize = true;
            this.ewFlowPanelGeneralesFicheros.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelGeneralesFicheros.Controls.Add(this.ewPanelGeneralesFicheros);
            this.ewFlowPanelGeneralesFicheros.Controls.Add(this.ewpanelFicheroOrigen);
            this.ewFlowPanelGeneralesFicheros.Controls.Add(this.ewpanelFicheroDestino);
            this.ewFlowPanelGeneralesFicheros.Controls.Add(this.ewpanelTerritorioCanarias);
            this.ewFlowPanelGeneralesFicheros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelGeneralesFicheros.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelGeneralesFicheros.Location = new System.Drawing.Point(3, 3);
            this.ewFlowPanelGeneralesFicheros.Name = "ewFlowPanelGeneralesFicheros";
            this.ewFlowPanelGeneralesFicheros.Size = new System.Drawing.Size(885, 151);
            this.ewFlowPanelGeneralesFicheros.TabIndex = 10;
            // 
            // ewPanelGeneralesFicheros
            // 
            this.ewPanelGeneralesFicheros._Panel.AllowDrop = true;
            this.ewPanelGeneralesFicheros._Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelGeneralesFicheros._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelGeneralesFicheros._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelGeneralesFicheros._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelGeneralesFicheros._Panel.Name = "_Panel";
            this.ewPanelGeneralesFicheros._Panel.Size = new System.Drawing.Size(885, 65535);
            this.ewPanelGeneralesFicheros._Panel.TabIndex = 1;
            this.ewPanelGeneralesFicheros._Titulo = "Ficheros";
            this.ewPanelGeneralesFicheros.AllowDrop = true;
            this.ewPanelGeneralesFicheros.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelGeneralesFicheros.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelGeneralesFicheros.Location = new System.Drawing.Point(0, 0);
            this.ewPanelGeneralesFicheros.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelGeneralesFicheros.Name = "ewPanelGeneralesFicheros";
            this.ewPanelGeneralesFicheros.Size = new System.Drawing.Size(885, 25);
            this.ewPanelGeneralesFicheros.TabIndex = 0;
            this.ewPanelGeneralesFicheros.TabStop = false;
            // 
            // ewpanelFicheroOrigen
            // 
            this.ewpanelFicheroOrigen.AutoSize = true;
            this.ewpanelFicheroOrigen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelFicheroOrigen.Controls.Add(this.txtSelFicheroOrigen);
            this.ewpanelFicheroOrigen.Controls.Add(this.ewlabelOrigen);
            this.ewpanelFicheroOrigen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFicheroOrigen.Location = new System.Drawing.Point(3, 28);
            this.ewpanelFicheroOrigen.Name = "ewpanelFicheroOrigen";
            this.ewpanelFicheroOrigen.Size = new System.Drawing.Size(764, 37);
            this.ewpanelFicheroOrigen.TabIndex = 2;
            // 
            // txtSelFicheroOrigen
            // 
            this.txtSelFicheroOrigen._EsconderBotonBorrar = true;
            this.txtSelFicheroOrigen._EsconderBotonVisualizar = false;
            this.txtSelFicheroOrigen._FromDialog = false;
            this.txtSelFicheroOrigen._PathDestino = null;
            this.txtSelFicheroOrigen._ShowPath = true;
            this.txtSelFicheroOrigen._Tipo_Archivos = brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.word;
            this.txtSelFicheroOrigen._TipoDialog = brinoria.txtbox.UserControls.txtSelFichero.eTiposDialog.Save;
            this.txtSelFicheroOrigen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtSelFicheroOrigen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSelFicheroOrigen.Location = new System.Drawing.Point(140, 5);
            this.txtSelFicheroOrigen.Margin = new System.Windows.Forms.Padding(6);
            this.txtSelFicheroOrigen.Name = "txtSelFicheroOrigen";
            this.txtSelFicheroOrigen.Padding = new System.Windows.Forms.Padding(6);
            this.txtSelFicheroOrigen.Size = new System.Drawing.Size(618, 26);
            this.txtSelFicheroOrigen.TabIndex = 17;
            // 
            // ewlabelOrigen
            // 
            this.ewlabelOrigen._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelOrigen.AutoSize = true;
            this.ewlabelOrigen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelOrigen.Location = new System.Drawing.Point(28, 10);
            this.ewlabelOrigen.Name = "ewlabelOrigen";
            this.ewlabelOrigen.Size = new System.Drawing.Size(95, 17);
            this.ewlabelOrigen.TabIndex = 16;
            this.ewlabelOrigen.Text = "Fichero origen:";
            // 
            // ewpanelFicheroDestino
            // 
            this.ewpanelFicheroDestino.AutoSize = true;
            this.ewpanelFicheroDestino.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelFicheroDestino.Controls.Add(this.ewlabelDestino);
            this.ewpanelFicheroDestino.Controls.Add(this.txtSelFicheroDestino);
            this.ewpanelFicheroDestino.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFicheroDestino.Location = new System.Drawing.Point(3, 71);
            this.ewpanelFicheroDestino.Name = "ewpanelFicheroDestino";
            this.ewpanelFicheroDestino.Size = new System.Drawing.Size(764, 37);
            this.ewpanelFicheroDestino.TabIndex = 2;
            // 
            // ewpanelTerritorioCanarias
            // 
            this.ewpanelTerritorioCanarias.AutoSize = true;
            this.ewpanelTerritorioCanarias.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTerritorioCanarias.Controls.Add(this.ewchkTerritorioCanarias);
            this.ewpanelTerritorioCanarias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTerritorioCanarias.Location = new System.Drawing.Point(3, 114);
            this.ewpanelTerritorioCanarias.Name = "ewpanelTerritorioCanarias";
            this.ewpanelTerritorioCanarias.Size = new System.Drawing.Size(248, 34);
            this.ewpanelTerritorioCanarias.TabIndex = 11;
            // 
            // ewchkTerritorioCanarias
            // 
            this.ewchkTerritorioCanarias._GuardarEnSettings = false;
            this.ewchkTerritorioCanarias._OpcionConfiguracion = "";
            this.ewchkTerritorioCanarias._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkTerritorioCanarias._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkTerritorioCanarias.AutoSize = true;
            this.ewchkTerritorioCanarias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkTerritorioCanarias.Location = new System.Drawing.Point(34, 10);
            this.ewchkTerritorioCanarias.Name = "ewchkTerritorioCanarias";
            this.ewchkTerritorioCanarias.Size = new System.Drawing.Size(211, 21);
            this.ewchkTerritorioCanarias.TabIndex = 3;
            this.ewchkTerritorioCanarias.Text = "Presentación territorio Canarias";
            this.ewchkTerritorioCanarias.UseVisualStyleBackColor = true;
            // 
            // frmMemoria
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(784, 571);
            this.Name = "frmMemoria";
            this.Text = "frmMemoria";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.tpFormulacion.ResumeLayout(false);
            this.tpFormulacion.PerformLayout();
            this.ewFlowLayoutPanelGeneral.ResumeLayout(false);
            this.ewFlowLayoutPanelGeneral.PerformLayout();
            this.ewFlowPanelGeneralesFicheros.ResumeLayout(false);
            this.ewFlowPanelGeneralesFicheros.PerformLayout();
            this.ewPanelGeneralesFicheros.ResumeLayout(false);
            this.ewpanelFicheroOrigen.ResumeLayout(false);
            this.ewpanelFicheroOrigen.PerformLayout();
            this.ewpanelFicheroDestino.ResumeLayout(false);
            this.ewpanelFicheroDestino.PerformLayout();
            this.ewpanelTerritorioCanarias.ResumeLayout(false);
            this.ewpanelTerritorioCanarias.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Designer container for disposable components, released in Dispose when not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabPage tpFormulacion;
        private brinoria.objetos.ewlabel ewlabelDestino;
        private brinoria.txtbox.UserControls.txtSelFichero txtSelFicheroDestino;
        private brinoria.objetos.ewlabel lblPlantilla;
        private brinoria.objetos.ewlabel lbltituloTipoBalance;
        private brinoria.objetos.ewlabel lblTipoDiseno;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanelGeneral;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelGeneralesFicheros;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelGeneralesFicheros;
        private brinoria.objetos.ewpanel ewpanelFicheroOrigen;
        private brinoria.txtbox.UserControls.txtSelFichero txtSelFicheroOrigen;
        private brinoria.objetos.ewlabel ewlabelOrigen;
        private brinoria.objetos.ewpanel ewpanelFicheroDestino;
        private brinoria.objetos.UserControls.Mantegrid mantegridFormulacion;
        private brinoria.objetos.ewbutton ewbuttonNinguna;
        private brinoria.objetos.ewbutton ewbuttonEvaluar;
        private brinoria.objetos.ewpanel ewpanelTerritorioCanarias;
        private brinoria.objetos.ewcheckbox ewchkTerritorioCanarias;
        private brinoria.objetos.ewlabel ewlblBuscar;
        private brinoria.objetos.ewtextbox ewtextboxBuscar;
	}
}
