/*
 * Provides a Windows Forms tool strip for record maintenance screens, with action buttons (new,
 * edit, save, cancel, delete, print, search, graph, options, exit) and four record-navigation
 * buttons. Assigning _Estado goes through _EstadoBotones, which picks either the read-only layout
 * (_Set_Read_Only) or the normal per-state layout (_EstableceEstado). Both only act once the
 * control has been created, so OnCreateControl applies whatever state was set beforehand. Action
 * clicks are relayed to the host as events. Navigation clicks pass through a vetoable Before
 * event, then a _GoTo call on the btNavegacion object, then an After event carrying _GoTo's
 * result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.objetos;


namespace brinoria.botones.UserControls
{
    public class btToolStripMantenimientos : objetos.ewtoolstrip
    {

        //TActil
        private bool _lTactil = false;
        /// <summary>
        /// When true, read-only is ignored everywhere: _EstadoBotones and OnCreateControl use the
        /// normal layout, and _Set_Read_Only returns at once.
        /// </summary>
        private bool _lSkipReadOnly = false;
        /// <summary>
        /// Backing flags for _MostrarOpciones and _MostrarGrafica. While a flag is false,
        /// _EstableceEstado leaves that button's Enabled alone in most states.
        /// </summary>
        private bool _bOpcionesVisible = false;
        private bool _bGraficaOpcionesVisible = false;

        /// <summary>
        /// Nothing in this class assigns this field, so the disposal branch below only runs if
        /// something else sets it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripButton tsbNuevo;
        private System.Windows.Forms.ToolStripButton tsbEditar;
        private System.Windows.Forms.ToolStripButton tsbGuardar;
        private System.Windows.Forms.ToolStripButton tsbCancelar;
        private System.Windows.Forms.ToolStripButton tsbEliminar;
        private System.Windows.Forms.ToolStripButton tsbImprimir;
        private System.Windows.Forms.ToolStripButton tsbBuscar;
        private System.Windows.Forms.ToolStripButton tsbSalir;
        private System.Windows.Forms.ToolStripButton tsbGrafica;
        private System.Windows.Forms.ToolStripButton tsbOpcProc;
        private System.Windows.Forms.ToolStripButton tsbPrimero;
        private System.Windows.Forms.ToolStripButton tsbAnterior;
        private System.Windows.Forms.ToolStripButton tsbSiguiente;
        private System.Windows.Forms.ToolStripButton tsbUltimo;

        //TActil
        [DefaultValue(false)]
        public bool _Tactil
        {
            // Setting this to true only changes the look if the control already exists.
            // ConfigurarTactil is called from this setter alone, so a value set before creation is
            // never applied.
            get { return this._lTactil; }
            set
            {
                this._lTactil = value;
                ConfigurarTactil();
            }
        }


        [DefaultValue(false)]
        [Browsable(false)]
        public bool _Evitar_ReadOnly
        {
            get { return this._lSkipReadOnly; }
            set
            {
                // Only stores the flag and redraws nothing; the next _Estado or _ReadOnly
                // assignment picks it up.
                this._lSkipReadOnly = value;
            }
        }

        public bool _MostrarOpciones
        {
            get { return _bOpcionesVisible; }
            set
            {
                _bOpcionesVisible = value;
                // The designer leaves tsbOpcProc visible, so the options button shows until this
                // property is first set to false.
                tsbOpcProc.Visible = value;
            }
        }

        public bool _MostrarGrafica
        {
            get { return _bGraficaOpcionesVisible; }
            set
            {
                _bGraficaOpcionesVisible = value;
                // Like _MostrarOpciones, this both records the flag and shows or hides the graph
                // button right away.
                tsbGrafica.Visible = value;
            }
        }


        private bool _lPermitir_borrado = true;
        [DefaultValue(true)]
        [Browsable(false)]
        public bool _Permitir_borrado
        {
            get { return this._lPermitir_borrado; }
            // Read only in the MostrandoRegistro branch of _EstableceEstado, so a change takes
            // effect the next time that state is applied.
            set { this._lPermitir_borrado = value; }
        }

        private bool _lPermitir_edicion = true;
        [DefaultValue(true)]
        [Browsable(false)]
        public bool _Permitir_edicion
        {
            get { return this._lPermitir_edicion; }
            // Same rule as _Permitir_borrado, but for the Edit button.
            set { this._lPermitir_edicion = value; }
        }

        //Estado
        private ewbase.ewMante._EstadosMantenimiento _eEstado;
        public ewbase.ewMante._EstadosMantenimiento _Estado
        {
            get { return this._eEstado; }
            set
            {
                // The button layout is recomputed even when the same value is assigned again, so
                // reassigning the current state refreshes the strip after other flags change.
                this._eEstado = value;
                _EstadoBotones(this._eEstado);
            }
        }

        private bool _lReadOnly = false;

        [DefaultValue(false)]
        public bool _ReadOnly
        {
            get { return _lReadOnly; }
            set
            {
                _lReadOnly = value;

                // True applies only the state-independent read-only settings, because no state is
                // passed. False re-applies the normal layout for the current _Estado without
                // checking Created.
                if (value)
                {
                    this._Set_Read_Only();
                }
                else
                {
                    _EstableceEstado(this._Estado);
                }
            }
        }

        // estado
        private void _EstadoBotones(ewbase.ewMante._EstadosMantenimiento teEstado)
        {
            // Before creation nothing happens here; OnCreateControl applies the stored _eEstado
            // later.
            if (this.Created)
            {
                if (_ReadOnly && !_lSkipReadOnly)
                {
                    _Set_Read_Only(teEstado);
                }
                else
                {
                    _EstableceEstado(teEstado);
                }
            }
        }

        // habilita y muestra los botones según el estado del mantenimiento
        private void _EstableceEstado(ewbase.ewMante._EstadosMantenimiento teEstado)
        {
            // Edit and Delete are hidden rather than disabled while editing or entering a new
            // record, and Save and Cancel take their place. Any other enum value reaches default
            // and leaves every button as it was.
            switch (teEstado)
            {
                case ewbase.ewMante._EstadosMantenimiento.EditandoRegistro:
                    tsbBuscar.Enabled = false;
                    tsbNuevo.Enabled = true;
                    tsbGuardar.Enabled = true;
                    tsbCancelar.Enabled = true;
                    tsbSalir.Enabled = false;
                    if (_MostrarGrafica)
                        tsbGrafica.Enabled = true;
                    if (_MostrarOpciones)
                        tsbOpcProc.Enabled = tsbOpcProc.Visible;
                    tsbEditar.Visible = false;
                    tsbEliminar.Visible = false;
                    tsbGuardar.Visible = true;
                    tsbCancelar.Visible = true;
                    // Navigation is blocked while a record is being edited, so unsaved changes
                    // can't be left by moving to another record.
                    tsbPrimero.Enabled = false;
                    tsbAnterior.Enabled = false;
                    tsbSiguiente.Enabled = false;
                    tsbUltimo.Enabled = false;
                    break;

                case ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo:
                    tsbBuscar.Enabled = false;
                    tsbNuevo.Enabled = true;
                    tsbSalir.Enabled = false;
                    if (_MostrarGrafica)
                        tsbGrafica.Enabled = false;
                    if (_MostrarOpciones)
                        tsbOpcProc.Enabled = true;
                    tsbEliminar.Visible = false;
                    tsbEditar.Visible = false;
                    tsbCancelar.Visible = true;
                    tsbGuardar.Visible = true;
                    tsbGuardar.Enabled = true;
                    tsbCancelar.Enabled = true;
                    tsbPrimero.Enabled = false;
                    tsbAnterior.Enabled = false;
                    tsbSiguiente.Enabled = false;
                    tsbUltimo.Enabled = false;
                    break;

                // Waiting for a code: only First and Last can be used, since there is no current
                // record to step from. Options is disabled here even when _MostrarOpciones is
                // false.
                case ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo:
                    tsbBuscar.Enabled = true;
                    tsbNuevo.Enabled = false;
                    tsbEditar.Enabled = false;
                    tsbEliminar.Enabled = false;
                    tsbSalir.Enabled = true;
                    if (_MostrarGrafica)
                        tsbGrafica.Enabled = false;
                    tsbOpcProc.Enabled = false;
                    tsbGuardar.Visible = false;
                    tsbCancelar.Visible = false;
                    tsbEliminar.Visible = true;
                    tsbEditar.Visible = true;
                    tsbPrimero.Enabled = true;
                    tsbAnterior.Enabled = false;
                    tsbSiguiente.Enabled = false;
                    tsbUltimo.Enabled = true;
                    break;

                case ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro:
                    tsbBuscar.Enabled = true;
                    tsbNuevo.Enabled = true;
                    tsbEditar.Visible = true;
                    tsbEliminar.Visible = true;
                    tsbGuardar.Visible = false;
                    tsbCancelar.Visible = false;
                    // Edit and Delete follow the permission flags only in this state. For example,
                    // with _Permitir_borrado false, Delete stays visible but disabled.
                    tsbEditar.Enabled = _lPermitir_edicion;
                    tsbEliminar.Enabled = _lPermitir_borrado;
                    tsbSalir.Enabled = true;
                    if (_MostrarGrafica)
                        tsbGrafica.Enabled = true;
                    if (_MostrarOpciones)
                        tsbOpcProc.Enabled = true;
                    tsbPrimero.Enabled = true;
                    tsbAnterior.Enabled = true;
                    tsbSiguiente.Enabled = true;
                    tsbUltimo.Enabled = true;
                    break;

                // No record loaded: New and Search stay usable, and navigation matches
                // EsperandoCodigo (First and Last on, Previous and Next off).
                case ewbase.ewMante._EstadosMantenimiento.SinRegistro:
                    tsbBuscar.Enabled = true;
                    tsbNuevo.Enabled = true;
                    tsbEditar.Enabled = false;
                    tsbEliminar.Enabled = false;
                    tsbSalir.Enabled = true;
                    if (_MostrarGrafica)
                        tsbGrafica.Enabled = false;
                    if (_MostrarOpciones)
                        tsbOpcProc.Enabled = false;
                    tsbGuardar.Visible = false;
                    tsbCancelar.Visible = false;
                    tsbEditar.Visible = true;
                    tsbEliminar.Visible = true;
                    tsbPrimero.Enabled = true;
                    tsbAnterior.Enabled = false;
                    tsbSiguiente.Enabled = false;
                    tsbUltimo.Enabled = true;
                    break;

                default:
                    break;
            }
        }

        // deja la botonera en modo solo lectura
        private void _Set_Read_Only(ewbase.ewMante._EstadosMantenimiento? teEstado = null)
        {
            // Returns without changes before creation or when _Evitar_ReadOnly is set.
            if (!this.Created || _lSkipReadOnly)
                return;

            // These settings apply to every state: saving, cancelling, editing and deleting are
            // blocked, while search, new and exit stay available.
            tsbGuardar.Visible = false;
            tsbCancelar.Visible = false;
            tsbBuscar.Enabled = true;
            tsbNuevo.Enabled = true;
            tsbEditar.Enabled = false;
            tsbGuardar.Enabled = false;
            tsbCancelar.Enabled = false;
            tsbEliminar.Enabled = false;
            tsbSalir.Enabled = true;

            // Called with no state (from the _ReadOnly setter), navigation, graph and options
            // buttons keep their current Enabled values.
            if (!teEstado.HasValue)
                return;

            // Only two states adjust navigation; any other value leaves the navigation buttons as
            // they were.
            switch (teEstado.Value)
            {
                case ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo:
                    tsbAnterior.Enabled = false;
                    tsbSiguiente.Enabled = false;
                    tsbPrimero.Enabled = true;
                    tsbUltimo.Enabled = true;
                    break;

                case ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro:
                    tsbAnterior.Enabled = true;
                    tsbSiguiente.Enabled = true;
                    tsbPrimero.Enabled = true;
                    tsbUltimo.Enabled = true;
                    if (_MostrarGrafica)
                        tsbGrafica.Enabled = true;
                    if (_MostrarOpciones)
                        tsbOpcProc.Enabled = true;
                    // Read-only mode keeps Delete disabled, as it does Edit.
                    tsbEliminar.Enabled = false;
                    break;
            }
        }

        // configuración para pantallas táctiles
        private void ConfigurarTactil()
        {
            // AutoSize is switched off while the size and 32×32 images are set, then switched back
            // on so the strip lays itself out again. Width is doubled from its current value, so a
            // 400-pixel strip becomes 800 before the re-layout.
            if (this.Created && _Tactil)
            {
                this.AutoSize = false;
                this.Height = 32;
                this.Width *= 2;
                this.ImageScalingSize = new Size(32, 32);

                this.tsbNuevo.Image = brinoria.images.Properties.Resources.mant_new;
                this.tsbCancelar.Image = brinoria.images.Properties.Resources.mant_undo;
                this.tsbEliminar.Image = brinoria.images.Properties.Resources.mant_delete;
                this.tsbGuardar.Image = brinoria.images.Properties.Resources.mant_accept;
                this.tsbSalir.Image = brinoria.images.Properties.Resources.exit;
                this.tsbBuscar.Image = brinoria.images.Properties.Resources.search;
                this.tsbEditar.Image = brinoria.images.Properties.Resources.mant_edit;
                this.tsbGrafica.Image = brinoria.images.Properties.Resources.mant_graph;
                this.tsbOpcProc.Image = brinoria.images.Properties.Resources.columns;

                this.AutoSize = true;
            }
        }


        /// <summary>
        /// Each action event is raised with the clicked ToolStripButton as sender; a click with no
        /// subscriber does nothing except for Exit.
        /// </summary>
        public delegate void _btToolStripMantenimientos_Buscar_Handler(object sender, EventArgs e);
        public event _btToolStripMantenimientos_Buscar_Handler _btToolStripMantenimientos_Buscar;

        public delegate void _btToolStripMantenimientos_Nuevo_Handler(object sender, EventArgs e);
        public event _btToolStripMantenimientos_Nuevo_Handler _btToolStripMantenimientos_Nuevo;


        public delegate void _btToolStripMantenimientos_Editar_Handler(object sender, EventArgs e);
        public event _btToolStripMantenimientos_Editar_Handler _btToolStripMantenimientos_Editar;

        public delegate void _btToolStripMantenimientos_Guardar_Handler(object sender, EventArgs e);
        public event _btToolStripMantenimientos_Guardar_Handler _btToolStripMantenimientos_Guardar;

        public delegate void _btToolStripMantenimientos_Cancelar_Handler(object sender, EventArgs e);
        public event _btToolStripMantenimientos_Cancelar_Handler _btToolStripMantenimientos_Cancelar;

        public delegate void _btToolStripMantenimientos_Eliminar_Handler(object sender, EventArgs e);
        public event _btToolStripMantenimientos_Eliminar_Handler _btToolStripMantenimientos_Eliminar;

        public delegate void _btToolStripMantenimientos_Imprimir_Handler(object sender, EventArgs e);
        public event _btToolStripMantenimientos_Imprimir_Handler _btToolStripMantenimientos_Imprimir;

        public delegate void _btToolStripMantenimientos_Salir_Handler(object sender, EventArgs e);
        public event _btToolStripMantenimientos_Salir_Handler _btToolStripMantenimientos_Salir;

        public delegate void _btToolStripMantenimientos_Grafica_Handler(object sender, EventArgs e);
        public event _btToolStripMantenimientos_Grafica_Handler _btToolStripMantenimientos_Grafica;

        public delegate void _btToolStripMantenimientos_OpcProc_Handler(object sender, EventArgs e);
        public event _btToolStripMantenimientos_OpcProc_Handler _btToolStripMantenimientos_OpcProc;

        /// <summary>
        /// Raised before navigation; a handler can set tlOk to false to cancel both the _GoTo call
        /// and the After event.
        /// </summary>
        public delegate void _btToolStripMantenimientos_Navegacion_Click_Before_Handler(global.EW_GLOBAL._AccionsBotonera teAccion, ref bool tlOk);
        public event _btToolStripMantenimientos_Navegacion_Click_Before_Handler _Navegacion_Click_Before;

        /// <summary>
        /// toClave receives the dictionary returned by _GoTo, or an empty dictionary if the move
        /// was skipped.
        /// </summary>
        public delegate void _btToolStripMantenimientos_Navegacion_Click_After_Handler(global.EW_GLOBAL._AccionsBotonera teAccion, object toClave);
        public event _btToolStripMantenimientos_Navegacion_Click_After_Handler _Navegacion_Click_After;

        /// <summary>
        /// Public and created with the control; the navigation handlers call its _Navegacion._GoTo.
        /// </summary>
        public btNavegacion _oBtNavegacion = new btNavegacion();
        public btToolStripMantenimientos()
        {
            InitializeComponent();
            // Print starts hidden, and nothing in this class makes it visible again.
            this.tsbImprimir.Visible = false;
        }


        /// <summary>
        /// The designer images are replaced here by the 16-pixel resources. Click handlers for the
        /// ten action buttons are attached here, while the navigation buttons are wired in
        /// InitializeComponent.
        /// </summary>
        protected override void OnCreateControl()
        {


            this.tsbNuevo.Image = brinoria.images.Properties.Resources.mant_new_16;
            this.tsbCancelar.Image = brinoria.images.Properties.Resources.mant_undo_16;
            this.tsbEliminar.Image = brinoria.images.Properties.Resources.mant_delete_16;
            this.tsbBuscar.Image = brinoria.images.Properties.Resources.search_16;
            this.tsbEditar.Image = brinoria.images.Properties.Resources.editar_16x16;
            this.tsbGuardar.Image = brinoria.images.Properties.Resources.mant_accept_16;
            this.tsbImprimir.Image = brinoria.images.Properties.Resources.doc_print_16;
            this.tsbGrafica.Image = brinoria.images.Properties.Resources.mant_graph_16;
            this.tsbOpcProc.Image = brinoria.images.Properties.Resources.columns_16;
            this.tsbSalir.Image = brinoria.images.Properties.Resources.salir_24x24;

            // Navegación
            this.tsbPrimero.Image = brinoria.images.Properties.Resources.move_first_16;
            this.tsbAnterior.Image = brinoria.images.Properties.Resources.move_previous_16;
            this.tsbSiguiente.Image = brinoria.images.Properties.Resources.move_next_16;
            this.tsbUltimo.Image = brinoria.images.Properties.Resources.move_last_16;

            this.tsbBuscar.Click += new System.EventHandler(this.Buscar_Click);
            this.tsbNuevo.Click += new System.EventHandler(this.Nuevo_Click);
            this.tsbEditar.Click += new System.EventHandler(this.Editar_Click);
            this.tsbGuardar.Click += new System.EventHandler(this.Guardar_Click);
            this.tsbCancelar.Click += new System.EventHandler(this.Cancelar_Click);
            this.tsbEliminar.Click += new System.EventHandler(this.Eliminar_Click);
            this.tsbImprimir.Click += new System.EventHandler(this.Imprimir_Click);
            this.tsbOpcProc.Click += new System.EventHandler(this.OpcProc_Click);
            this.tsbSalir.Click += new System.EventHandler(this.Salir_Click);
            this.tsbGrafica.Click += new System.EventHandler(this.Grafica_Click);

            // Applies the state stored before creation, using the same read-only choice as
            // _EstadoBotones.
            if (this._ReadOnly && !_lSkipReadOnly)
            {
                _Set_Read_Only(this._eEstado);
            }
            else
            {
                _EstableceEstado(this._eEstado);
            }

        }


        private void Buscar_Click(object sender, EventArgs e)
        {
            _btToolStripMantenimientos_Buscar?.Invoke(sender, e);
        }

        private void Imprimir_Click(object sender, EventArgs e)
        {
            _btToolStripMantenimientos_Imprimir?.Invoke(sender, e);
        }

        private void Eliminar_Click(object sender, EventArgs e)
        {
            _btToolStripMantenimientos_Eliminar?.Invoke(sender, e);
        }

        private void Cancelar_Click(object sender, EventArgs e)
        {
            _btToolStripMantenimientos_Cancelar?.Invoke(sender, e);
        }

        private void Guardar_Click(object sender, EventArgs e)
        {
            _btToolStripMantenimientos_Guardar?.Invoke(sender, e);
        }

        private void Editar_Click(object sender, EventArgs e)
        {
            _btToolStripMantenimientos_Editar?.Invoke(sender, e);
        }

        private void Nuevo_Click(object sender, EventArgs e)
        {
            _btToolStripMantenimientos_Nuevo?.Invoke(sender, e);
        }

        private void Grafica_Click(object sender, EventArgs e)
        {
            _btToolStripMantenimientos_Grafica?.Invoke(sender, e);
        }

        private void OpcProc_Click(object sender, EventArgs e)
        {
            _btToolStripMantenimientos_OpcProc?.Invoke(sender, e);
        }

        private void Salir_Click(object sender, EventArgs e)
        {
            // Subscribers run first, then the containing form is closed whether or not anyone
            // subscribed.
            _btToolStripMantenimientos_Salir?.Invoke(sender, e);

            this.FindForm().Close();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }


        #region ToolStripItemClicked

        /// <summary>
        /// Any item click makes the form validate its active control, so a value still being edited
        /// passes its validation before the strip acts on it.
        /// </summary>
        private void ToolStripMantenimientos_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            this.FindForm().Validate();
        }

        #endregion

        #region llamalementos que debería tener que ver con el navegador





        // se obtiene el control navegador
        public btNavegacion _Obtener_BtNavegacion()
        {
            return this._oBtNavegacion;
        }

        // devuelve el ancho total de los elementos
        public int _Ancho_Total_Elementos()
        {
            // Adds up the widths of the visible items only. For example, six visible 80-pixel
            // buttons plus four 23-pixel navigation buttons give 480 + 92 = 572.
            int liResultado = 0;
            foreach (ToolStripItem item in this.Items)
            {
                if (item.Visible)
                {
                    liResultado += item.Width;
                }
            }
            return liResultado;
        }


        /// <summary>
        /// Replaces the designer's tooltip for New; other buttons keep their fixed text.
        /// </summary>
        public void SetTooltipToBtNuevo(string tooltip)
        {
            tsbNuevo.ToolTipText = tooltip;
        }

        #endregion


        #region Definición de funciones

        // clic en las acciones del botón
        private void Primero_Click(object sender, EventArgs e)
        {

            // llOk starts true, so with no Before subscriber the navigation always proceeds.
            bool llOk = true;
            Dictionary<string, object> loParametrosRelaciones = new Dictionary<string, object>();
            // se pasa por el evento
            if (this._Navegacion_Click_Before != null)
            {
                this._Navegacion_Click_Before(global.EW_GLOBAL._AccionsBotonera.Primero, ref llOk);
            }
            // If the Before handler vetoes, nothing moves and the After event is not raised.
            if (llOk)
            {
                // se va al registro correspondiente
                if (this._oBtNavegacion != null && this.tsbPrimero.Enabled)
                    loParametrosRelaciones = this._oBtNavegacion._Navegacion._GoTo(global.EW_GLOBAL._AccionsBotonera.Primero);
                // si hay llamada en el evento
                if (this._Navegacion_Click_After != null)
                {
                    this._Navegacion_Click_After(global.EW_GLOBAL._AccionsBotonera.Primero, loParametrosRelaciones);
                }
            }
        }

        // clic en las acciones del botón
        private void Anterior_Click(object sender, EventArgs e)
        {

            // Same flow as Primero_Click with the Anterior action: Before event, _GoTo only if the
            // button is enabled, then After with the result.
            bool llOk = true;
            Dictionary<string, object> loParametrosRelaciones = new Dictionary<string, object>();
            // se pasa por el evento
            if (this._Navegacion_Click_Before != null)
            {
                this._Navegacion_Click_Before(global.EW_GLOBAL._AccionsBotonera.Anterior, ref llOk);
            }
            // A disabled Previous button skips _GoTo, but After still fires with the empty
            // dictionary created above.
            if (llOk)
            {
                // se va al registro correspondiente
                if (this._oBtNavegacion != null && this.tsbAnterior.Enabled)
                    loParametrosRelaciones = this._oBtNavegacion._Navegacion._GoTo(global.EW_GLOBAL._AccionsBotonera.Anterior);
                // si hay llamada en el evento
                if (this._Navegacion_Click_After != null)
                {
                    this._Navegacion_Click_After(global.EW_GLOBAL._AccionsBotonera.Anterior, loParametrosRelaciones);
                }
            }
        }


        // clic en las acciones del botón
        private void Siguiente_Click(object sender, EventArgs e)
        {

            // Same flow as Primero_Click with the Siguiente action; the Enabled check ties the
            // move to the layout set by _EstableceEstado or _Set_Read_Only.
            bool llOk = true;
            Dictionary<string, object> loParametrosRelaciones = new Dictionary<string, object>();
            // se pasa por el evento
            if (this._Navegacion_Click_Before != null)
            {
                this._Navegacion_Click_Before(global.EW_GLOBAL._AccionsBotonera.Siguiente, ref llOk);
            }
            if (llOk)
            {
                // se va al registro correspondiente
                if (this._oBtNavegacion != null && this.tsbSiguiente.Enabled)
                    loParametrosRelaciones = this._oBtNavegacion._Navegacion._GoTo(global.EW_GLOBAL._AccionsBotonera.Siguiente);
                // si hay llamada en el evento
                if (this._Navegacion_Click_After != null)
                {
                    this._Navegacion_Click_After(global.EW_GLOBAL._AccionsBotonera.Siguiente, loParametrosRelaciones);
                }
            }
        }


        // clic en las acciones del botón
        private void Ultimo_Click(object sender, EventArgs e)
        {

            // Same flow as Primero_Click with the Ultimo action; for instance, in EsperandoCodigo
            // Last is enabled, so _GoTo runs even though Previous and Next are off.
            bool llOk = true;
            Dictionary<string, object> loParametrosRelaciones = new Dictionary<string, object>();
            // se pasa por el evento
            if (this._Navegacion_Click_Before != null)
            {
                this._Navegacion_Click_Before(global.EW_GLOBAL._AccionsBotonera.Ultimo, ref llOk);
            }
            if (llOk)
            {
                // se va al registro correspondiente
                if (this._oBtNavegacion != null && this.tsbUltimo.Enabled)
                    loParametrosRelaciones = this._oBtNavegacion._Navegacion._GoTo(global.EW_GLOBAL._AccionsBotonera.Ultimo);
                // si hay llamada en el evento
                if (this._Navegacion_Click_After != null)
                {
                    this._Navegacion_Click_After(global.EW_GLOBAL._AccionsBotonera.Ultimo, loParametrosRelaciones);
                }
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Action buttons get a fixed 80×24 size with text and an access key; navigation buttons
        /// are 23×20 and show only an image. The AddRange order sets the on-screen order, with Exit
        /// last. tsbOpcProc gets no designer image and receives one only in OnCreateControl or
        /// ConfigurarTactil.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(btToolStripMantenimientos));
            this.tsbNuevo = new System.Windows.Forms.ToolStripButton();
            this.tsbEditar = new System.Windows.Forms.ToolStripButton();
            this.tsbGuardar = new System.Windows.Forms.ToolStripButton();
            this.tsbCancelar = new System.Windows.Forms.ToolStripButton();
            this.tsbEliminar = new System.Windows.Forms.ToolStripButton();
            this.tsbImprimir = new System.Windows.Forms.ToolStripButton();
            this.tsbBuscar = new System.Windows.Forms.ToolStripButton();
            this.tsbSalir = new System.Windows.Forms.ToolStripButton();
            this.tsbGrafica = new System.Windows.Forms.ToolStripButton();
            this.tsbOpcProc = new System.Windows.Forms.ToolStripButton();
            this.tsbPrimero = new System.Windows.Forms.ToolStripButton();
            this.tsbAnterior = new System.Windows.Forms.ToolStripButton();
            this.tsbSiguiente = new System.Windows.Forms.ToolStripButton();
            this.tsbUltimo = new System.Windows.Forms.ToolStripButton();
            this.SuspendLayout();
            // 
            // tsbNuevo
            // 
            this.tsbNuevo.AutoSize = false;
            this.tsbNuevo.Image = ((System.Drawing.Image)(resources.GetObject("tsbNuevo.Image")));
            this.tsbNuevo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNuevo.Name = "tsbNuevo";
            this.tsbNuevo.Size = new System.Drawing.Size(80, 24);
            this.tsbNuevo.Text = "&Nuevo";
            this.tsbNuevo.ToolTipText = "Crea un nuevo registro";
            // 
            // tsbEditar
            // 
            this.tsbEditar.AutoSize = false;
            this.tsbEditar.Image = ((System.Drawing.Image)(resources.GetObject("tsbEditar.Image")));
            this.tsbEditar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEditar.Name = "tsbEditar";
            this.tsbEditar.Size = new System.Drawing.Size(80, 24);
            this.tsbEditar.Text = "&Editar";
            this.tsbEditar.ToolTipText = "Edita el registro actual";
            // 
            // tsbGuardar
            // 
            this.tsbGuardar.AutoSize = false;
            this.tsbGuardar.Image = ((System.Drawing.Image)(resources.GetObject("tsbGuardar.Image")));
            this.tsbGuardar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGuardar.Name = "tsbGuardar";
            this.tsbGuardar.Size = new System.Drawing.Size(80, 24);
            this.tsbGuardar.Text = "&Aceptar";
            this.tsbGuardar.ToolTipText = "Guarda los cambios en el registro";
            // 
            // tsbCancelar
            // 
            this.tsbCancelar.AutoSize = false;
            this.tsbCancelar.Image = ((System.Drawing.Image)(resources.GetObject("tsbCancelar.Image")));
            this.tsbCancelar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCancelar.Name = "tsbCancelar";
            this.tsbCancelar.Size = new System.Drawing.Size(80, 24);
            this.tsbCancelar.Text = "&Cancelar";
            this.tsbCancelar.ToolTipText = "Cancela los cambios pendientes en el registro actual";
            // 
            // tsbEliminar
            // 
            this.tsbEliminar.AutoSize = false;
            this.tsbEliminar.Image = ((System.Drawing.Image)(resources.GetObject("tsbEliminar.Image")));
            this.tsbEliminar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEliminar.Name = "tsbEliminar";
            this.tsbEliminar.Size = new System.Drawing.Size(80, 24);
            this.tsbEliminar.Text = "E&liminar";
            this.tsbEliminar.ToolTipText = "Elimina el registro actual";
            // 
            // tsbImprimir
            // 
            this.tsbImprimir.AutoSize = false;
            this.tsbImprimir.Image = ((System.Drawing.Image)(resources.GetObject("tsbImprimir.Image")));
            this.tsbImprimir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbImprimir.Name = "tsbImprimir";
            this.tsbImprimir.Size = new System.Drawing.Size(80, 24);
            this.tsbImprimir.Text = "&Imprimir";
            this.tsbImprimir.ToolTipText = "Imprime la lista de registros";
            // 
            // tsbBuscar
            // 
            this.tsbBuscar.AutoSize = false;
            this.tsbBuscar.Image = ((System.Drawing.Image)(resources.GetObject("tsbBuscar.Image")));
            this.tsbBuscar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBuscar.Name = "tsbBuscar";
            this.tsbBuscar.Size = new System.Drawing.Size(80, 24);
            this.tsbBuscar.Text = "L&ocalizar";
            this.tsbBuscar.ToolTipText = "Muestra el cuadro de dialogo para buscar entre los registros (F4)";
            // 
            // tsbSalir
            // 
            this.tsbSalir.AutoSize = false;
            this.tsbSalir.Image = ((System.Drawing.Image)(resources.GetObject("tsbSalir.Image")));
            this.tsbSalir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSalir.Name = "tsbSalir";
            this.tsbSalir.Size = new System.Drawing.Size(80, 24);
            this.tsbSalir.Text = "&Salir";
            this.tsbSalir.ToolTipText = "Salir del mantenimiento";
            // 
            // tsbGrafica
            // 
            this.tsbGrafica.AutoSize = false;
            this.tsbGrafica.Image = ((System.Drawing.Image)(resources.GetObject("tsbGrafica.Image")));
            this.tsbGrafica.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGrafica.Name = "tsbGrafica";
            this.tsbGrafica.Size = new System.Drawing.Size(80, 24);
            this.tsbGrafica.Text = "&Gráfica";
            this.tsbGrafica.ToolTipText = "Muestra la gráfica asociada";
            // 
            // tsbOpcProc
            // 
            this.tsbOpcProc.AutoSize = false;
            this.tsbOpcProc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpcProc.Name = "tsbOpcProc";
            this.tsbOpcProc.Size = new System.Drawing.Size(80, 24);
            this.tsbOpcProc.Text = "O&pciones";
            this.tsbOpcProc.ToolTipText = "Muestra opciones especiales y procesos";
            // 
            // tsbPrimero
            // 
            this.tsbPrimero.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrimero.Image = ((System.Drawing.Image)(resources.GetObject("tsbPrimero.Image")));
            this.tsbPrimero.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrimero.Name = "tsbPrimero";
            this.tsbPrimero.Size = new System.Drawing.Size(23, 20);
            this.tsbPrimero.Text = "&Primero";
            this.tsbPrimero.ToolTipText = "Navega al primer registro (Shift+F7)";
            this.tsbPrimero.Click += new System.EventHandler(this.Primero_Click);
            // 
            // tsbAnterior
            // 
            this.tsbAnterior.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAnterior.Image = ((System.Drawing.Image)(resources.GetObject("tsbAnterior.Image")));
            this.tsbAnterior.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAnterior.Name = "tsbAnterior";
            this.tsbAnterior.Size = new System.Drawing.Size(23, 20);
            this.tsbAnterior.Text = "A&nterior";
            this.tsbAnterior.ToolTipText = "Retrocede un registro (F7)";
            this.tsbAnterior.Click += new System.EventHandler(this.Anterior_Click);
            // 
            // tsbSiguiente
            // 
            this.tsbSiguiente.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSiguiente.Image = ((System.Drawing.Image)(resources.GetObject("tsbSiguiente.Image")));
            this.tsbSiguiente.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSiguiente.Name = "tsbSiguiente";
            this.tsbSiguiente.Size = new System.Drawing.Size(23, 20);
            this.tsbSiguiente.Text = "Si&guiente";
            this.tsbSiguiente.ToolTipText = "Avanza un registro (F8)";
            this.tsbSiguiente.Click += new System.EventHandler(this.Siguiente_Click);
            // 
            // tsbUltimo
            // 
            this.tsbUltimo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUltimo.Image = ((System.Drawing.Image)(resources.GetObject("tsbUltimo.Image")));
            this.tsbUltimo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUltimo.Name = "tsbUltimo";
            this.tsbUltimo.Size = new System.Drawing.Size(23, 20);
            this.tsbUltimo.Text = "&Último";
            this.tsbUltimo.ToolTipText = "Navega al último registro (Shift+F8)";
            this.tsbUltimo.Click += new System.EventHandler(this.Ultimo_Click);
            // 
            // btToolStripMantenimientos
            // 
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNuevo,
            this.tsbEditar,
            this.tsbGuardar,
            this.tsbCancelar,
            this.tsbEliminar,
            this.tsbImprimir,
            this.tsbBuscar,
            this.tsbGrafica,
            this.tsbOpcProc,
            this.tsbPrimero,
            this.tsbAnterior,
            this.tsbSiguiente,
            this.tsbUltimo,
            this.tsbSalir});
            this.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ToolStripMantenimientos_ItemClicked);
            this.ResumeLayout(false);
        }
    }
}
