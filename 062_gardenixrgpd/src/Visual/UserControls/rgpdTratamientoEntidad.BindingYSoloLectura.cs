/*
 * Binds the widgets of the personal-data treatment control to the entity held in _RgpdEntidad,
 * builds its activity-log grid and decides which parts can be edited. _Binding links each control
 * property to an entity property, copies the maintenance code into the entity and the code filter,
 * hands the entity to the file controls, then refreshes the summary images and rebuilds the log
 * grid. _BloquearControles handles locking and unlocking. It locks the form, rebinds only while
 * the maintenance waits for a code, and enables the tab pages according to whether treatment is
 * active. It then sets each block's read-only state from the flag and from whether the maintenance
 * is editing or entering a new record. Most helpers cast _RgpdEntidad._Mante to ewMante and read
 * its _Estado.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.ewbase;
using brinoria.formul;

namespace gardenix.rgpd.Visual.UserControls
{
    public partial class rgpdTratamientoEntidad : UserControl, brinoria.interficies.ITabMante
    {
        /// <summary>
        /// Rebuilds the activity-log grid from nothing on every call, declaring seven read-only
        /// text columns. Each column reads the underscore-named property of the items in
        /// _RgpdEntidad._RegistroActividad. _Binding calls it last, so every rebind redoes the
        /// columns.
        /// </summary>
        private void ConfigurarRegistroActividad()
        {
            Trace.WriteLineIf(Debugger.IsAttached, "Control rgpdTratamientoEntidad => Invocación del método ConfigurarRegistroActividad");

            // _Binding can run more than once, for example from _BloquearControles, so without
            // this clear each run would append another seven columns.
            _oGridRegistroActividad.Columns.Clear();
            // With auto generation on, the DataGridView would add a column for each public
            // property of the bound items on top of the ones declared here.
            _oGridRegistroActividad.AutoGenerateColumns = false;

            var FechaGridColum = new ewDataGridViewTextBoxColumn();
            FechaGridColum.Name = "Fecha";
            FechaGridColum.DataPropertyName = "_Fecha";
            FechaGridColum.HeaderText = "Fecha";
            FechaGridColum.ValueType = typeof(string);
            FechaGridColum.DefaultCellStyle.Format = "dd/MM/yyyy HH:mm:ss";
            FechaGridColum.Visible = true;
            FechaGridColum._NoParar = true;
            FechaGridColum.ReadOnly = true;
            FechaGridColum.Width = 110;
            FechaGridColum.ToolTipText = "Fecha";
            FechaGridColum.Resizable = DataGridViewTriState.True;
            _oGridRegistroActividad.Columns.Add(FechaGridColum);


            var DescripcionGridColum = new ewDataGridViewTextBoxColumn();
            DescripcionGridColum.Name = "Descripcion";
            DescripcionGridColum.DataPropertyName = "_Descripcion";
            DescripcionGridColum.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            DescripcionGridColum.HeaderText = "Descripción";
            DescripcionGridColum.ValueType = typeof(string);
            DescripcionGridColum.Visible = true;
            DescripcionGridColum._NoParar = true;
            DescripcionGridColum.ReadOnly = true;
            DescripcionGridColum.ToolTipText = "Descripción";
            DescripcionGridColum.MinimumWidth = 230;
            // The fixed-width columns take 110+140+80+90+85+85 = 590 pixels. Descripcion fills the
            // rest but never shrinks below 230, so it only grows once the grid is wider than 820
            // pixels.
            DescripcionGridColum.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            DescripcionGridColum.Resizable = DataGridViewTriState.True;
            _oGridRegistroActividad.Columns.Add(DescripcionGridColum);

            var AccionGridColum = new ewDataGridViewTextBoxColumn();
            // The column is named and bound as "Grupo" but headed "Acción". Lookups by column name
            // must use "Grupo".
            AccionGridColum.Name = "Grupo";
            AccionGridColum.DataPropertyName = "_Grupo";
            AccionGridColum.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            AccionGridColum.HeaderText = "Acción";
            AccionGridColum.ValueType = typeof(string);
            AccionGridColum.Visible = true;
            AccionGridColum._NoParar = true;
            AccionGridColum.ReadOnly = true;
            AccionGridColum.ToolTipText = "Acción";
            AccionGridColum.Width = 140;
            AccionGridColum.Resizable = DataGridViewTriState.True;
            _oGridRegistroActividad.Columns.Add(AccionGridColum);

            var UsuarioGridColum = new ewDataGridViewTextBoxColumn();
            UsuarioGridColum.Name = "Usuario";
            UsuarioGridColum.DataPropertyName = "_Usuario";
            UsuarioGridColum.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            UsuarioGridColum.HeaderText = "Usuario";
            UsuarioGridColum.ValueType = typeof(string);
            UsuarioGridColum.Visible = true;
            UsuarioGridColum._NoParar = true;
            UsuarioGridColum.ReadOnly = true;
            UsuarioGridColum.ToolTipText = "Usuario";
            UsuarioGridColum.Width = 80;
            UsuarioGridColum.Resizable = DataGridViewTriState.True;
            _oGridRegistroActividad.Columns.Add(UsuarioGridColum);

            var TipoMovGridColum = new ewDataGridViewTextBoxColumn();
            TipoMovGridColum.Name = "DescripcionTipoMov";
            TipoMovGridColum.DataPropertyName = "_DescripcionTipoMov";
            TipoMovGridColum.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            TipoMovGridColum.HeaderText = "Movimiento";
            TipoMovGridColum.ValueType = typeof(string);
            TipoMovGridColum.Visible = true;
            TipoMovGridColum._NoParar = true;
            TipoMovGridColum.ReadOnly = true;
            TipoMovGridColum.ToolTipText = "Tipo de movimiento";
            TipoMovGridColum.Width = 90;
            TipoMovGridColum.Resizable = DataGridViewTriState.True;
            _oGridRegistroActividad.Columns.Add(TipoMovGridColum);

            var OldColum = new ewDataGridViewTextBoxColumn();
            OldColum.Name = "ValorAnt";
            OldColum.DataPropertyName = "_ValorAnt";
            OldColum.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            OldColum.HeaderText = "Valor anterior";
            OldColum.ValueType = typeof(string);
            OldColum.Visible = true;
            OldColum._NoParar = true;
            OldColum.ReadOnly = true;
            OldColum.ToolTipText = "Valor anterior";
            OldColum.Width = 85;
            OldColum.Resizable = DataGridViewTriState.True;
            _oGridRegistroActividad.Columns.Add(OldColum);


            var NewColum = new ewDataGridViewTextBoxColumn();
            NewColum.Name = "ValorAct";
            NewColum.DataPropertyName = "_ValorAct";
            NewColum.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            NewColum.HeaderText = "Valor actual";
            NewColum.ValueType = typeof(string);
            NewColum.Visible = true;
            NewColum._NoParar = true;
            NewColum.ReadOnly = true;
            NewColum.ToolTipText = "Valor actual";
            NewColum.Width = 85;
            NewColum.Resizable = DataGridViewTriState.True;
            _oGridRegistroActividad.Columns.Add(NewColum);

            // DataSource is assigned after the columns exist, so the grid matches them to the
            // items by DataPropertyName instead of generating its own.
            _oGridRegistroActividad.DataSource = _RgpdEntidad._RegistroActividad;
        }

        /// <summary>
        /// Wires every control to the entity and refreshes the screen. On the first call each
        /// helper call adds a binding; on later calls it only re-reads the value, so this method
        /// can be repeated after the entity's data changes.
        /// </summary>
        public void _Binding()
        {
            Trace.WriteLineIf(Debugger.IsAttached, "Control rgpdTratamientoEntidad => Invocación del método _Binding");
            BindearControlPropiedadTratamientoEntidad(this.FiltroEntidad, "_Codigo", "_CodigoEntidad");
            // Chained assignment: the maintenance's _Codigo is written to _FiltroCodigo._Codigo,
            // and that same value goes to _CodigoInstancia, so filter and entity hold one code. A
            // null _Mante throws here.
            _RgpdEntidad._CodigoInstancia = _FiltroCodigo._Codigo = _RgpdEntidad._Mante._Codigo;
            // The file controls get the entity before their _IdFichero bindings below are made or
            // re-read.
            entablecerEntidadInstaciaControlesDeFicheros();
            // Page enabling depends on the entity's _TratamientoActivo, not on the checkbox bound
            // on the next line.
            bloqueoDePaginasCompletas();
            BindearControlPropiedadTratamientoEntidad(this.chkTratamiento, "Checked", "_TratamientoActivo");
            BindearControlPropiedadTratamientoEntidad(this.txtInteresado, "Text", "_Interesado");
            BindearControlPropiedadTratamientoEntidad(this.gestdocRgpdFileIDFSOL, "_IdFichero", "_IdFicheroSolicitudConsentimiento");
            BindearControlPropiedadTratamientoEntidad(this.gestdocRgpdFileIDFCONS, "_IdFichero", "_IdFicheroConsentimiento");

            //Bloque Consentimiento recibido
            BindearControlPropiedadTratamientoEntidad(this.txtorigenDatos, "_Codigo", "_CodigoOrigenDeDatos");
            BindearControlPropiedadTratamientoEntidad(this.ewcheckboxPUBLICIDrgpd, "Checked", "_EnvioPublicidad");
            BindearControlPropiedadTratamientoEntidad(this.chkAutorizaCesionDatos, "Checked", "_CesionDeDatos");
            BindearControlPropiedadTratamientoEntidad(this.txtAutorizaCesionDatos, "Text", "_DestinatarioCesionDeDatos");
            BindearControlPropiedadTratamientoEntidad(this.chkTransferenciaInternacional, "Checked", "_TransferenciaInternacional");
            BindearControlPropiedadTratamientoEntidad(this.txtTransferenciaInternacional, "Text", "_DestinatarioInternacional");

            //Bloque Supresión solicitada
            BindearControlPropiedadTratamientoEntidad(this.FiltroMotivoSupresion, "_Codigo", "_CodigoMotivoSupresion");
            BindearControlPropiedadTratamientoEntidad(this.gestdocRgpdFileIDFSOLSU, "_IdFichero", "_IdFicheroSolicitudSupresion");

            //Bloque Bloqueo de datos
            BindearControlPropiedadTratamientoEntidad(this.chkNoEnviarComunicados, "Checked", "_NoEnviarComunicados");


            //Bloque Solicitud portabilidad
            BindearControlPropiedadTratamientoEntidad(this.gestdocRgpdFileIDFPORTA, "_IdFichero", "_IdFicheroSolicitudPortabilidad");

            //Bloque Emisión portabilidad
            BindearControlPropiedadTratamientoEntidad(this.gestdocRgpdFileIDFEMIPO, "_IdFichero", "_IdFicheroComunicadoEmisionPortabilidad");

            BindearControlPropiedadTratamientoEntidad(this.chkDatosSuprimidos, "Checked", "_DatosSuprimidos");

            //Bloque Solicitud acceso
            BindearControlPropiedadTratamientoEntidad(this.gestdocRgpdFileIDFSOLAC, "_IdFichero", "_IdFicheroSolicitudAcceso");

            //Bloque Emisión  acceso
            BindearControlPropiedadTratamientoEntidad(this.gestdocRgpdFileIDFCONAC, "_IdFichero", "_IdFicheroConcesionAcceso");

            BindearControlPropiedadTratamientoEntidad(this.gestdocRgpdFileIDFRECSO, "_IdFichero", "_IdFicheroAcuseReciboSolicitudSupresion");

            // Date pickers bind their Value. The helper passes formattingEnabled true for these as
            // for every binding it creates.
            BindearControlPropiedadTratamientoEntidad(this._oFechaSolicitud, "Value", "_FechaSolicitudConsentimiento");
            BindearControlPropiedadTratamientoEntidad(this._oFechaConsentimiento, "Value", "_FechaRecepcionConsentimiento");
            BindearControlPropiedadTratamientoEntidad(this._oFechaLimiteConsentimiento, "Value", "_FechaLimiteConsentimiento");
            BindearControlPropiedadTratamientoEntidad(this._oFechaEmisionPortabilidad, "Value", "_FechaEmisionPortabilidad");
            BindearControlPropiedadTratamientoEntidad(this._oFechaSolicitudPortabilidad, "Value", "_FechaSolicitudPortabilidad");
            BindearControlPropiedadTratamientoEntidad(this._oFechaInicioBloqueo, "Value", "_FechaInicioBloqueo");
            BindearControlPropiedadTratamientoEntidad(this._oFechaSolicitudSupresion, "Value", "_FechaSolicitudSupresion");
            BindearControlPropiedadTratamientoEntidad(this._oFechaSolicitudAcceso, "Value", "_FechaSolicitudAcceso");
            BindearControlPropiedadTratamientoEntidad(this._oFechaEmisionAcceso, "Value", "_FechaConcesionAcceso");
            BindearControlPropiedadTratamientoEntidad(this._oFechaAcuseReciboSolicitudSupresion, "Value", "_FechaAcuseReciboSolicitudSupresion");
            BindearControlPropiedadTratamientoEntidad(this._oFechaPropuestaAnonimizacion, "Value", "_FechaPropuestaParaLaSupresion");
            BindearControlPropiedadTratamientoEntidad(this._oFechaAutorizacionTratamiento, "Value", "_FechaAutorizacionTratamiento");


            // Runs after all the bindings exist, so the summary refresh happens with the controls
            // already showing the entity's values.
            actualizarImagenesResumenRgpd();

            // Rebuilding the log grid last points it at whatever _RegistroActividad the entity
            // holds after this rebind.
            ConfigurarRegistroActividad();
        }
        /// <summary>
        /// Sets _OrigenLlamada of nine file controls to the same entity.
        /// gestdocRgpdFileConsentimiento is among them, although _Binding binds no property of it.
        /// </summary>
        private void entablecerEntidadInstaciaControlesDeFicheros()
        {
            Trace.WriteLineIf(Debugger.IsAttached, "Control rgpdTratamientoEntidad => Invocación del método entablecerEntidadInstaciaControlesDeFicheros");
            this.gestdocRgpdFileConsentimiento._OrigenLlamada = this._RgpdEntidad;
            this.gestdocRgpdFileIDFCONS._OrigenLlamada = this._RgpdEntidad;
            this.gestdocRgpdFileIDFEMIPO._OrigenLlamada = this._RgpdEntidad;
            this.gestdocRgpdFileIDFPORTA._OrigenLlamada = this._RgpdEntidad;
            this.gestdocRgpdFileIDFSOL._OrigenLlamada = this._RgpdEntidad;
            this.gestdocRgpdFileIDFSOLSU._OrigenLlamada = this._RgpdEntidad;
            this.gestdocRgpdFileIDFSOLAC._OrigenLlamada = this._RgpdEntidad;
            this.gestdocRgpdFileIDFCONAC._OrigenLlamada = this._RgpdEntidad;
            this.gestdocRgpdFileIDFRECSO._OrigenLlamada = this._RgpdEntidad;
        }

        /// <summary>
        /// Applies a read-only flag to the whole control. The flag alone governs the two filters
        /// and the treatment checkbox. The remaining blocks also become read-only whenever the
        /// maintenance is neither editing nor entering a new record.
        /// </summary>
        public void _BloquearControles(bool tlReadOnly)
        {
            Trace.WriteLineIf(Debugger.IsAttached, "Control rgpdTratamientoEntidad => Invocación del método _BloquearControles");

            // The form is locked only when the control is visible and hosted by a FormBase. The
            // same test at the end decides whether to unlock.
            if (Visible && this.FindForm() is FormBase)
            {
                (this.FindForm() as FormBase)._LockScreen(true);
            }

            // The values are cleared and rebound only while the screen waits for a code (no record
            // shown); a record shown, edited or new keeps the values its load gave.
            if (_RgpdEntidad != null && _RgpdEntidad._Mante != null && ((ewMante)_RgpdEntidad._Mante)._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                // Data is unloaded before _Binding so that the rebind reads the emptied values
                // into the controls. A null entity or null _Mante skips both steps.
                _RgpdEntidad._DescargarDatos();
                this._Binding();
            }

            // The two filters follow only tlReadOnly, whatever the maintenance state.
            this.FiltroEntidad._ReadOnly = tlReadOnly;
            this._FiltroCodigo._ReadOnly = tlReadOnly;

            // Re-evaluated here because _DescargarDatos above may have changed _TratamientoActivo.
            bloqueoDePaginasCompletas();

            // The treatment checkbox is enabled whenever tlReadOnly is false, even outside edit
            // mode.
            this.chkTratamiento.Enabled = !tlReadOnly;

            // Example: with tlReadOnly false, treatment active and state EditandoRegistro,
            // txtInteresado is editable. With treatment inactive, or in EsperandoCodigo, it is
            // read-only.
            this.establecerReadOnlyControlesTratamiento(tlReadOnly || this.readOnlyDatosBloqueTratamiento());

            this.EstablecerReadOnlyControlesFecha(tlReadOnly);

            actualizarImagenesResumenRgpd();

            if (Visible && this.FindForm() is FormBase)
            {
                (this.FindForm() as FormBase)._LockScreen(false);
            }
        }

        /// <summary>
        /// Every block receives the same value, tlReadOnly OR not in edit mode. The per-block
        /// readOnlyDatosBloque predicates are not consulted, so each block opens as soon as the
        /// maintenance is editing or entering new and the flag is false.
        /// </summary>
        private void EstablecerReadOnlyControlesFecha(bool tlReadOnly)
        {
            this.establecerReadOnlyControlesSolicitudConsentimiento(tlReadOnly || !mantenimientoEnModoEdicion());

            this.establecerReadOnlyControlesBloqueConsentimientoRecibido(tlReadOnly || !mantenimientoEnModoEdicion());

            this.establecerReadOnlyControlesBloqueSupresionSolicitada(tlReadOnly || !mantenimientoEnModoEdicion());

            this.establecerReadOnlyControlesBloqueBloqueoDeDatos(tlReadOnly || !mantenimientoEnModoEdicion());

            this.establecerReadOnlyControlesSolicitudPortabilidad(tlReadOnly || !mantenimientoEnModoEdicion());

            this.establecerReadOnlyControlesEmisionPortabilidad(tlReadOnly || !mantenimientoEnModoEdicion());

            this.establecerReadOnlyControlesSolicitudAcceso(tlReadOnly || !mantenimientoEnModoEdicion());

            this.establecerReadOnlyControlesEmisionAcceso(tlReadOnly || !mantenimientoEnModoEdicion());
        }
        /// <summary>
        /// Enables or disables the whole pages of the treatment area. Without an entity it behaves
        /// as if treatment were inactive: the instructions label shows, the title panel and summary
        /// grid hide, and every child page except tpDatosPersonales is disabled.
        /// </summary>
        private void bloqueoDePaginasCompletas()
        {
            Trace.WriteLineIf(Debugger.IsAttached, "Control rgpdTratamientoEntidad => Invocación del método bloqueoDePaginasCompletas");

            var lbPaginasConInformacion = _RgpdEntidad != null ? _RgpdEntidad._TratamientoActivo : false;
            this.lblInstrucciones.Visible = !lbPaginasConInformacion;

            foreach (var lcControl in this.tpTratamientoEntidad.Controls)
            {
                // Children are enumerated as object and cast to Control. tpDatosPersonales is
                // skipped, so it stays usable while the other pages are off.
                if (lcControl != this.tpDatosPersonales)
                    (lcControl as Control).Enabled = lbPaginasConInformacion;
            }
            this.ewPanelTitulo1.Visible = lbPaginasConInformacion;
            this._oGridResumen.Visible = lbPaginasConInformacion;
        }
        private void establecerReadOnlyControlesTratamiento(bool tlReadOnly)
        {
            Trace.WriteLineIf(Debugger.IsAttached, "Control rgpdTratamientoEntidad => Invocación del método establecerReadOnlyControlesTratamiento");

            this.txtInteresado.ReadOnly = tlReadOnly;
        }
        /// <summary>
        /// Clears both the text box and the entity's _Interesado, so the two agree at once without
        /// waiting for the binding to push the change.
        /// </summary>
        private void limpriarControlesBloqueTratamiento()
        {
            Trace.WriteLineIf(Debugger.IsAttached, "Control rgpdTratamientoEntidad => Invocación del método limpriarControlesBloqueTratamiento");
            this.txtInteresado.Text = string.Empty;
            if (_RgpdEntidad != null)
                _RgpdEntidad._Interesado = string.Empty;
        }
        private void establecerReadOnlyControlesSolicitudConsentimiento(bool tlReadOnly)
        {
            Trace.WriteLineIf(Debugger.IsAttached, "Control rgpdTratamientoEntidad => Invocación del método establecerReadOnlyControlesSolicitudConsentimiento");

            // Date pickers are switched through Enabled, while file and filter controls use their
            // own _ReadOnly property.
            this._oFechaSolicitud.Enabled = !tlReadOnly;
            this.gestdocRgpdFileIDFSOL._ReadOnly = tlReadOnly;
        }
        private void establecerReadOnlyControlesBloqueConsentimientoRecibido(bool tlReadOnly)
        {
            Trace.WriteLineIf(Debugger.IsAttached, "Control rgpdTratamientoEntidad => Invocación del método establecerReadOnlyControlesBloqueConsentimientoRecibido");

            this._oFechaConsentimiento.Enabled = !tlReadOnly;
            this._oFechaAutorizacionTratamiento.Enabled = !tlReadOnly;
            this._oFechaLimiteConsentimiento.Enabled = !tlReadOnly;
            this.gestdocRgpdFileIDFCONS._ReadOnly = tlReadOnly;

            this.txtorigenDatos._ReadOnly = tlReadOnly;
            this.ewcheckboxPUBLICIDrgpd.Enabled = !tlReadOnly;
            this.chkAutorizaCesionDatos.Enabled = !tlReadOnly;
            this.txtAutorizaCesionDatos.ReadOnly = tlReadOnly;
            this.chkTransferenciaInternacional.Enabled = !tlReadOnly;
            this.txtTransferenciaInternacional.ReadOnly = tlReadOnly;
        }
        private void establecerReadOnlyControlesBloqueSupresionSolicitada(bool tlReadOnly)
        {
            Trace.WriteLineIf(Debugger.IsAttached, "Control rgpdTratamientoEntidad => Invocación del método establecerReadOnlyControlesBloqueSupresionSolicitada");

            this.FiltroMotivoSupresion._ReadOnly = tlReadOnly;

            this._oFechaSolicitudSupresion.Enabled = !tlReadOnly;
            this.gestdocRgpdFileIDFSOLSU._ReadOnly = tlReadOnly;
            // Unlike the other controls, this button ignores tlReadOnly. It is enabled only when
            // the maintenance is not editing or entering new, so it is usable when viewing a
            // record and disabled while editing.
            this.btRealizarSupresion.Enabled = !mantenimientoEnModoEdicion();

            this._oFechaAcuseReciboSolicitudSupresion.Enabled = !tlReadOnly;
            this.establecerReadOnlyControlRgpdFileIDFRECSO(tlReadOnly);

        }
        /// <summary>
        /// Wraps the single read-only assignment for the acknowledgement file control.
        /// </summary>
        private void establecerReadOnlyControlRgpdFileIDFRECSO(bool tlReadOnly)
        {
            this.gestdocRgpdFileIDFRECSO._ReadOnly = tlReadOnly;
        }
        private void establecerReadOnlyControlesBloqueBloqueoDeDatos(bool tlReadOnly)
        {
            Trace.WriteLineIf(Debugger.IsAttached, "Control rgpdTratamientoEntidad => Invocación del método establecerReadOnlyControlesBloqueBloqueoDeDatos");

            this._oFechaInicioBloqueo.Enabled = !tlReadOnly;
            this.chkNoEnviarComunicados.Enabled = !tlReadOnly;
            this.chkDatosSuprimidos.Enabled = !tlReadOnly;

        }
        private void establecerReadOnlyControlesSolicitudPortabilidad(bool tlReadOnly)
        {
            Trace.WriteLineIf(Debugger.IsAttached, "Control rgpdTratamientoEntidad => Invocación del método establecerReadOnlyControlesBloqueBloqueoDeDatos");

            this._oFechaSolicitudPortabilidad.Enabled = !tlReadOnly;
            this.gestdocRgpdFileIDFPORTA._ReadOnly = tlReadOnly;
        }
        private void establecerReadOnlyControlesEmisionPortabilidad(bool tlReadOnly)
        {
            Trace.WriteLineIf(Debugger.IsAttached, "Control rgpdTratamientoEntidad => Invocación del método establecerReadOnlyControlesEmisionPortabilidad");

            this._oFechaEmisionPortabilidad.Enabled = !tlReadOnly;
            this.gestdocRgpdFileIDFEMIPO._ReadOnly = tlReadOnly;
            this._oFechaPropuestaAnonimizacion.Enabled = !tlReadOnly;
        }
        private void establecerReadOnlyControlesSolicitudAcceso(bool tlReadOnly)
        {
            Trace.WriteLineIf(Debugger.IsAttached, "Control rgpdTratamientoEntidad => Invocación del método establecerReadOnlyControlesSolicitudAcceso");

            this._oFechaSolicitudAcceso.Enabled = !tlReadOnly;
            this.gestdocRgpdFileIDFSOLAC._ReadOnly = tlReadOnly;
        }
        private void establecerReadOnlyControlesEmisionAcceso(bool tlReadOnly)
        {
            Trace.WriteLineIf(Debugger.IsAttached, "Control rgpdTratamientoEntidad => Invocación del método establecerReadOnlyControlesEmisionAcceso");

            this._oFechaEmisionAcceso.Enabled = !tlReadOnly;
            this.gestdocRgpdFileIDFCONAC._ReadOnly = tlReadOnly;
        }


        /// <summary>
        /// When the control already has a binding for tcPropiedadControl, it refreshes the control
        /// from its first binding (index 0) instead of adding another. WinForms throws
        /// ArgumentException when a second binding targets the same property.
        /// </summary>
        protected void BindearControlPropiedadTratamientoEntidad(Control toControl, string tcPropiedadControl, string tcPropiedadNegocio)
        {
            if (toControl.DataBindings[tcPropiedadControl] != null)
            {
                toControl.DataBindings[0].ReadValue();
            }
            else
            {
                // The data source is the entity object itself. If _RgpdEntidad is later replaced,
                // an existing binding keeps reading the old instance, because the branch above
                // only calls ReadValue.
                toControl.DataBindings.Add(tcPropiedadControl, this._RgpdEntidad, tcPropiedadNegocio, true);
            }
        }

        /// <summary>
        /// Same pattern as the helper above, except that new bindings point at _RgpdEntidad._Mante
        /// instead of the entity.
        /// </summary>
        protected void BindearControlPropiedadManteBaseTratamientoEntidad(Control toControl, string tcPropiedadControl, string tcPropiedadNegocio)
        {
            if (toControl.DataBindings[tcPropiedadControl] != null)
            {
                toControl.DataBindings[0].ReadValue();
            }
            else
            {
                toControl.DataBindings.Add(tcPropiedadControl, this._RgpdEntidad._Mante, tcPropiedadNegocio, true);
            }
        }

        /// <summary>
        /// Pulls the entity value into the control through its first binding. A control with no
        /// bindings is left unchanged.
        /// </summary>
        private void actualizarControlVisualConValorDeNegocio(Control toControl)
        {
            if (toControl.DataBindings.Count > 0)
            {
                toControl.DataBindings[0].ReadValue();
            }
        }

        /// <summary>
        /// Pushes the control's current value into the entity through its first binding, without
        /// waiting for the binding's own update moment. Controls with no bindings are skipped.
        /// </summary>
        private void actualizarNegocioConValorControlVisual(Control toControl)
        {
            if (toControl.DataBindings.Count > 0)
            {
                toControl.DataBindings[0].WriteValue();
            }
        }

        /// <summary>
        /// Each of these predicates returns true when the entity exists but its block is not
        /// started, or when the maintenance is not editing or entering new. Here, not started means
        /// a null request date; in the others it means the block's flag is false. With a null
        /// entity the first part is false and mantenimientoEnModoEdicion returns false, so the
        /// result is true.
        /// </summary>
        private bool readOnlyDatosBloqueSolicitudConsentimiento()
        {
            return ((this._RgpdEntidad != null && this._RgpdEntidad._FechaSolicitudConsentimiento == null) || !mantenimientoEnModoEdicion());
        }
        private bool readOnlyDatosBloqueTratamiento()
        {
            return ((this._RgpdEntidad != null && !this._RgpdEntidad._TratamientoActivo) || !mantenimientoEnModoEdicion());
        }
        private bool readOnlyDatosBloqueConsentimientoRecibido()
        {
            return ((this._RgpdEntidad != null && !this._RgpdEntidad._ConsentimientoRecibido) || !mantenimientoEnModoEdicion());
        }
        private bool readOnlyDatosBloqueBloqueoDeDatos()
        {
            return ((this._RgpdEntidad != null && !this._RgpdEntidad._SolicitudDeBloqueo) || !mantenimientoEnModoEdicion());
        }
        private bool readOnlyDatosBloqueSupresionSolicitada()
        {
            return ((this._RgpdEntidad != null && !this._RgpdEntidad._SupresionSolicitada) || !mantenimientoEnModoEdicion());
        }
        private bool readOnlyDatosBloqueSolicitudPortabilidad()
        {
            return ((this._RgpdEntidad != null && !this._RgpdEntidad._SolicitudPortabilidad) || !mantenimientoEnModoEdicion());
        }
        private bool readOnlyDatosBloqueEmisionPortabilidad()
        {
            return ((this._RgpdEntidad != null && !this._RgpdEntidad._EmisionPortabilidad) || !mantenimientoEnModoEdicion());
        }
        private bool readOnlyDatosBloqueSolicitudAcceso()
        {
            return ((this._RgpdEntidad != null && !this._RgpdEntidad._SolicitudAcceso) || !mantenimientoEnModoEdicion());
        }
        private bool readOnlyDatosBloqueEmisionAcceso()
        {
            return ((this._RgpdEntidad != null && !this._RgpdEntidad._EmisionAcceso) || !mantenimientoEnModoEdicion());
        }

        /// <summary>
        /// The methods here read state from _RgpdEntidad._Mante, not from this property.
        /// </summary>
        public ewMante _ewMante
        {
            get;
            set;
        }

        /// <summary>
        /// With no entity this returns false. An entity without _Mante throws
        /// NullReferenceException.
        /// </summary>
        private bool estadeReadOnlyDelMantenimiento()
        {
            // The cast throws InvalidCastException if _Mante is not an ewMante.
            return _RgpdEntidad != null && ((ewMante)_RgpdEntidad._Mante)._ReadOnly;
        }

        /// <summary>
        /// True only for EditandoRegistro or EntrandoNuevo. Any other state, such as
        /// EsperandoCodigo, gives false, as does a null entity. An entity whose _Mante is null
        /// throws NullReferenceException on reading _Estado.
        /// </summary>
        private bool mantenimientoEnModoEdicion()
        {
            if (_RgpdEntidad == null)
                return false;
            
            return ((ewMante)_RgpdEntidad._Mante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || ((ewMante)_RgpdEntidad._Mante)._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo;
        }
    }
}
