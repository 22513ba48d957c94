/*
 * Edits the COVID answers held by a DepositoCuentas entity through the controls laid out in the
 * designer part: ERTE labour measures, ICO guarantees, rentals, public aid and other relief
 * options. The constructor keeps the entity's COVID and InsP sub-objects, hooks the ERTE combo and
 * fills each option combo from its enum's descriptions. The hosting maintenance then calls
 * _Binding to tie the controls to the COVID sub-object, _BloquearControles to set what can be
 * edited, and _Cancelar to revert. GestionControlesCOVID runs from the ERTE combo or from locking,
 * and enables or clears the fields that depend on the ERTE answer. While bindings are rebuilt,
 * _IsBinding keeps it idle.
 */
using brinoria.ewbase;
using brinoria.formul;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad.UserControls
{
    /// <summary>Página de depositos de cuentas proceso Desescalada</summary>
    public partial class DepositoCuentasCOVID : brinoria.formul.UserControls.PaginaManteBase, interficies.ITabMante
    {
        /// <summary>
        /// COVID sub-object whose properties the controls are bound to; _Binding reassigns it so it
        /// follows whatever entity _ewMante currently holds.
        /// </summary>
        DepositoCuentas_COVID _oDepositoCuentas_COVID;

        /// <summary>
        /// Sub-object whose _COVID flag decides in _BloquearControles whether this page can be
        /// edited at all; it is read only in the constructor.
        /// </summary>
        DepositoCuentas_InsP _oDepositoCuentas_InsP;
        /// <summary>
        /// True only while _Binding rebuilds the bindings; GestionControlesCOVID does nothing while
        /// it is set, so value changes caused by rebinding cannot wipe entity data.
        /// </summary>
        public bool _IsBinding { get; private set; }

        /// <summary>Propiedad entidad de negocio dummy casteada</summary>
        public DepositoCuentas _oDeposito { get { return (DepositoCuentas)_ewMante; } }

        /// <summary>Constructor para el diseñador</summary>
        public DepositoCuentasCOVID() : base()
        {
            // This path attaches no entity and fills no combo, so the page shows only the designer
            // layout.
            InitializeComponent();
        }

        /// <summary>Constructor de la página de depositos de cuentas</summary>
        /// <param name="toDepositoCuentas">entidad dummy asociada a la página de datos generales</param>
        /// <param name="loForm">Formulario base a la que pertenece la página de datos generales</param>
        public DepositoCuentasCOVID(ewMante toDepositoCuentas, FormBase loForm = null)
            : base()
        {
            // The layout is built before anything else so that the combos and pickers exist when
            // handlers are attached and lists are filled.
            this.InitializeComponent();
            // Skipped in the designer, where there is no real entity to cast to DepositoCuentas.
            if (!this.DesignMode)
            {
                // The ERTE handler is attached before _PreparaFormulario fills the combos, so
                // filling them can already raise SelectedValueChanged. That is why _ewMante is set
                // before constructorVarios: GestionControlesCOVID reads its _Estado.
                this.eventosControles();
                _ewMante = toDepositoCuentas;
                _oForm = loForm;
                // Both casts need toDepositoCuentas to be a DepositoCuentas; any other ewMante
                // throws InvalidCastException here.
                _oDepositoCuentas_COVID = ((DepositoCuentas)toDepositoCuentas)._DepositoCuentas_COVID;
                _oDepositoCuentas_InsP = ((DepositoCuentas)toDepositoCuentas)._DepositoCuentas_InsP;
                constructorVarios();
            }
        }

        /// <summary>Métodos de eventos de controles de la página</summary>
        protected override void eventosControles()
        {
            // The base wiring runs first, and this page's own ERTE handler is added on top of it.
            base.eventosControles();
            this.ewcmbERTE.SelectedValueChanged += new System.EventHandler(this.EwcmbERTE_SelectedValueChanged);
        }

        /// <summary>
        /// Any change of the ERTE selection, whether from the user or from code, comes through
        /// here.
        /// </summary>
        private void EwcmbERTE_SelectedValueChanged(object sender, EventArgs e)
        {
            // Passing true makes the newly selected combo value decide the outcome, rather than
            // the _SolicitudERTE already stored in the entity.
            GestionControlesCOVID(true);
        }

        /// <summary>Método para la gestión de los controles de la página</summary>
        private void GestionControlesCOVID(bool llChanged = false)
        {
            // Skipped during _Binding, when combo values change only because bindings are being
            // recreated.
            if (!this._IsBinding)
            {
                // SelectedValue is null while the combo has no data source, for example after
                // _PreparaFormulario sets DataSource to null.
                if (ewcmbERTE.SelectedValue != null)
                {
                    // Only the editing and display states act; in any other maintenance state
                    // every control is left untouched.
                    if (this._ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || this._ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
                    {
                        DepositoCuentas_COVID.ERTE? loERTE;
                        // The combo value is used for a user change; the entity value is used when
                        // called from _BloquearControles, where the combo may not yet reflect the
                        // entity.
                        if (llChanged)
                            loERTE = (DepositoCuentas_COVID.ERTE?)ewcmbERTE.SelectedValue;
                        else
                            loERTE = _oDepositoCuentas_COVID._SolicitudERTE;
                        // While editing, SI opens the ERTE detail fields, and any other answer
                        // clears them both on screen and in the entity.
                        if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
                        {
                            // SI: enables the motive, determination, headcount and date controls.
                            if (loERTE == DepositoCuentas_COVID.ERTE.SI)
                            {
                                this.ewcmbMotivado.Enabled = true;
                                this.ewcmbDeterminado.Enabled = true;
                                this.ewnumPlantilla.Enabled = true;
                                this.ewnumTrabajadores.Enabled = true;
                                this.ewdateFechaInicio.Enabled = true;
                                // Restores the date format, which a previous non-SI pass may have
                                // blanked with SetCustomFormatEmpty.
                                this.ewdateFechaInicio.SetCustomFormat(ewdatetimebase.TypeFormat.DATE);
                                // A missing start date becomes today in both the picker and the
                                // entity, so an ERTE marked SI never keeps a null date. A date
                                // already stored is kept as is.
                                if (!_oDepositoCuentas_COVID._FechaInicio.HasValue)
                                {
                                    this.ewdateFechaInicio.Value = DateTime.Today;
                                    this._oDepositoCuentas_COVID._FechaInicio = DateTime.Today;
                                }
                                this.ewdateFechaInicio.Refresh();
                                this.ewdateFechaFin.Enabled = true;
                                this.ewdateFechaFin.SetCustomFormat(ewdatetimebase.TypeFormat.DATE);
                                // Same defaulting for the end date; for a new record, both dates
                                // start as today.
                                if (!_oDepositoCuentas_COVID._FechaFin.HasValue)
                                {
                                    this.ewdateFechaFin.Value = DateTime.Today;
                                    this._oDepositoCuentas_COVID._FechaFin = DateTime.Today;
                                }
                                this.ewdateFechaFin.Refresh();
                            }
                            else
                            {
                                // Any answer other than SI while editing is written to the entity
                                // and the combo. Then every ERTE detail is wiped and the six
                                // relief answers are forced to NO. Example: switching from SI to
                                // NO leaves _Plantilla 0, _Trabajadores 0 and both dates null.
                                // _AlquieresTerceros, the permit and leave numbers, the ICO
                                // amounts and the aid text keep their values.
                                _oDepositoCuentas_COVID._SolicitudERTE = loERTE.Value;
                                this.ewcmbERTE.SelectedValue = loERTE.Value;
                                this.ewcmbMotivado.Enabled = false;
                                this.ewcmbDeterminado.Enabled = false;
                                // Each reset is applied to the entity and to its control, so the
                                // screen matches the stored value straight away.
                                this._oDepositoCuentas_COVID._MotivoERTE = DepositoCuentas_COVID.Motivado.Vacio;
                                this._oDepositoCuentas_COVID._DeterminadoERTE = DepositoCuentas_COVID.Determinado.Vacio;
                                this.ewcmbMotivado.SelectedValue = DepositoCuentas_COVID.Motivado.Vacio;
                                this.ewcmbDeterminado.SelectedValue = DepositoCuentas_COVID.Determinado.Vacio;
                                this.ewnumPlantilla.Enabled = false;
                                this.ewnumTrabajadores.Enabled = false;
                                this._oDepositoCuentas_COVID._Plantilla = 0;
                                this._oDepositoCuentas_COVID._Trabajadores = 0;
                                this.ewnumPlantilla.Value = 0;
                                this.ewnumTrabajadores.Value = 0;
                                this.ewdateFechaInicio.Enabled = false;
                                // Blanks the picker display; the entity dates are set to null a
                                // few steps later.
                                this.ewdateFechaInicio.SetCustomFormatEmpty();
                                this.ewdateFechaInicio.Refresh();
                                this.ewdateFechaFin.Enabled = false;
                                this.ewdateFechaFin.SetCustomFormatEmpty();
                                this.ewdateFechaFin.Refresh();
                                this._oDepositoCuentas_COVID._FechaInicio = null;
                                this._oDepositoCuentas_COVID._FechaFin = null;
                                // The six relief answers are forced to NO in the entity here and
                                // in the combos just after.
                                this._oDepositoCuentas_COVID._PequenyosArrendadores = DepositoCuentas_COVID.Arrendadores.NO;
                                this._oDepositoCuentas_COVID._AyudasFinancieras = DepositoCuentas_COVID.Financieras.NO;
                                this._oDepositoCuentas_COVID._MoratoriaHipotecaria = DepositoCuentas_COVID.Moratoria.NO;
                                this._oDepositoCuentas_COVID._MoratoriaNoHipotecaria = DepositoCuentas_COVID.NoHipotecaria.NO;
                                this._oDepositoCuentas_COVID._SuspensionSuministros = DepositoCuentas_COVID.Suministros.NO;
                                this._oDepositoCuentas_COVID._ApoyoTurismo = DepositoCuentas_COVID.Turismo.NO;
                                this.ewcmbArrendadores.SelectedValue = DepositoCuentas_COVID.Arrendadores.NO;
                                this.ewcmbFinancieras.SelectedValue = DepositoCuentas_COVID.Financieras.NO;
                                this.ewcmbMoratoria.SelectedValue = DepositoCuentas_COVID.Moratoria.NO;
                                this.ewcmbNoHipotecaria.SelectedValue = DepositoCuentas_COVID.NoHipotecaria.NO;
                                this.ewcmbSuministros.SelectedValue = DepositoCuentas_COVID.Suministros.NO;
                                this.ewcmbTurismo.SelectedValue = DepositoCuentas_COVID.Turismo.NO;
                            }
                        }
                        else if (loERTE == DepositoCuentas_COVID.ERTE.Vacio)
                        {
                            // Display mode with an empty ERTE answer resets only the controls to
                            // empty, zero and NO. Unlike the editing branch, nothing is written to
                            // the entity. In display mode, SI or NO changes nothing.
                            this.ewcmbERTE.SelectedValue = DepositoCuentas_COVID.ERTE.Vacio;
                            this.ewcmbMotivado.Enabled = false;
                            this.ewcmbDeterminado.Enabled = false;
                            this.ewcmbMotivado.SelectedValue = DepositoCuentas_COVID.Motivado.Vacio;
                            this.ewcmbDeterminado.SelectedValue = DepositoCuentas_COVID.Determinado.Vacio;
                            this.ewnumPlantilla.Enabled = false;
                            this.ewnumTrabajadores.Enabled = false;
                            this.ewnumPlantilla.Value = 0;
                            this.ewnumTrabajadores.Value = 0;
                            this.ewdateFechaInicio.Enabled = false;
                            this.ewdateFechaInicio.SetCustomFormatEmpty();
                            this.ewdateFechaInicio.Refresh();
                            this.ewdateFechaFin.Enabled = false;
                            this.ewdateFechaFin.SetCustomFormatEmpty();
                            this.ewdateFechaFin.Refresh();
                            this.ewcmbArrendadores.SelectedValue = DepositoCuentas_COVID.Arrendadores.NO;
                            this.ewcmbFinancieras.SelectedValue = DepositoCuentas_COVID.Financieras.NO;
                            this.ewcmbMoratoria.SelectedValue = DepositoCuentas_COVID.Moratoria.NO;
                            this.ewcmbNoHipotecaria.SelectedValue = DepositoCuentas_COVID.NoHipotecaria.NO;
                            this.ewcmbSuministros.SelectedValue = DepositoCuentas_COVID.Suministros.NO;
                            this.ewcmbTurismo.SelectedValue = DepositoCuentas_COVID.Turismo.NO;
                        }
                    }
                }
            }
        }

        /// <summary>Método que bloquea los controles del mantenimiento</summary>
        /// <param name="llReadOnlyPaginas">Si es readOlny</param>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            // Without the InsP _COVID flag the page is always read-only, whatever the caller asked
            // for.
            if (!this._oDepositoCuentas_InsP._COVID)
                llReadOnlyPaginas = true;
            // Every input first gets the same state; the ERTE-dependent controls are refined by
            // the call at the end.
            this.ewcmbERTE.Enabled = !llReadOnlyPaginas;
            this.ewcmbMotivado.Enabled = !llReadOnlyPaginas;
            this.ewcmbDeterminado.Enabled = !llReadOnlyPaginas;
            this.ewnumPlantilla.Enabled = !llReadOnlyPaginas;
            this.ewnumTrabajadores.Enabled = !llReadOnlyPaginas;
            this.ewdateFechaInicio.Enabled = !llReadOnlyPaginas;
            this.ewdateFechaFin.Enabled = !llReadOnlyPaginas;
            this.ewnumPorcentajePermiso.Enabled = !llReadOnlyPaginas;
            this.ewnumDias.Enabled = !llReadOnlyPaginas;
            this.ewnumPorcentajeBaja.Enabled = !llReadOnlyPaginas;
            this.ewcmbAlquileres.Enabled = !llReadOnlyPaginas;
            this.ewcmbArrendadores.Enabled = !llReadOnlyPaginas;
            this.ewcmbFinancieras.Enabled = !llReadOnlyPaginas;
            this.ewnumCantidad.Enabled = !llReadOnlyPaginas;
            this.ewnumPorcentajeCantidad.Enabled = !llReadOnlyPaginas;
            this.txtAyudasPublicas.Enabled = !llReadOnlyPaginas;
            this.ewcmbMoratoria.Enabled = !llReadOnlyPaginas;
            this.ewcmbNoHipotecaria.Enabled = !llReadOnlyPaginas;
            this.ewcmbSuministros.Enabled = !llReadOnlyPaginas;
            this.ewcmbTurismo.Enabled = !llReadOnlyPaginas;
            // Runs last so that, while editing with a stored ERTE answer other than SI, the detail
            // controls enabled above are disabled again. In that case it also resets the entity
            // fields as described in GestionControlesCOVID.
            GestionControlesCOVID();
        }

        /// <summary>Método para bindear el control</summary>
        public override void _Binding()
        {
            // Raised before any rebinding so that the SelectedValueChanged events it triggers
            // leave GestionControlesCOVID idle.
            _IsBinding = true;
            // Re-read from _ewMante because the entity or its COVID sub-object may have been
            // replaced since the constructor ran.
            _oDepositoCuentas_COVID = ((DepositoCuentas)_ewMante)._DepositoCuentas_COVID;
            // Combos bind SelectedValue to an enum property, so the entity value must match one of
            // the Value entries filled in _PreparaFormulario.
            ReBindearControlPropiedadMante(ewcmbERTE, this._oDepositoCuentas_COVID, nameof(ewcombobox.SelectedValue), nameof(this._oDepositoCuentas_COVID._SolicitudERTE));
            ReBindearControlPropiedadMante(ewcmbMotivado, this._oDepositoCuentas_COVID, nameof(ewcombobox.SelectedValue), nameof(this._oDepositoCuentas_COVID._MotivoERTE));
            ReBindearControlPropiedadMante(ewcmbDeterminado, this._oDepositoCuentas_COVID, nameof(ewcombobox.SelectedValue), nameof(this._oDepositoCuentas_COVID._DeterminadoERTE));
            // Numeric controls bind through Text, not Value, so the entity property receives and
            // supplies the value in text form.
            ReBindearControlPropiedadMante(ewnumPlantilla, this._oDepositoCuentas_COVID, nameof(ewnumericupdown.Text), nameof(this._oDepositoCuentas_COVID._Plantilla));
            ReBindearControlPropiedadMante(ewnumTrabajadores, this._oDepositoCuentas_COVID, nameof(ewnumericupdown.Text), nameof(this._oDepositoCuentas_COVID._Trabajadores));
            ReBindearControlPropiedadMante(ewdateFechaInicio, this._oDepositoCuentas_COVID, nameof(ewdate.Value), nameof(this._oDepositoCuentas_COVID._FechaInicio));
            ReBindearControlPropiedadMante(ewdateFechaFin, this._oDepositoCuentas_COVID, nameof(ewdate.Value), nameof(this._oDepositoCuentas_COVID._FechaFin));
            ReBindearControlPropiedadMante(ewnumPorcentajePermiso, this._oDepositoCuentas_COVID, nameof(ewnumericupdown.Text), nameof(this._oDepositoCuentas_COVID._PorcentajePermiso));
            ReBindearControlPropiedadMante(ewnumDias, this._oDepositoCuentas_COVID, nameof(ewnumericupdown.Text), nameof(this._oDepositoCuentas_COVID._DuracionPermiso));
            ReBindearControlPropiedadMante(ewnumPorcentajeBaja, this._oDepositoCuentas_COVID, nameof(ewnumericupdown.Text), nameof(this._oDepositoCuentas_COVID._PorcentajeBaja));
            ReBindearControlPropiedadMante(ewcmbAlquileres, this._oDepositoCuentas_COVID, nameof(ewcombobox.SelectedValue), nameof(this._oDepositoCuentas_COVID._AlquieresTerceros));
            ReBindearControlPropiedadMante(ewcmbArrendadores, this._oDepositoCuentas_COVID, nameof(ewcombobox.SelectedValue), nameof(this._oDepositoCuentas_COVID._PequenyosArrendadores));
            ReBindearControlPropiedadMante(ewcmbFinancieras, this._oDepositoCuentas_COVID, nameof(ewcombobox.SelectedValue), nameof(this._oDepositoCuentas_COVID._AyudasFinancieras));
            ReBindearControlPropiedadMante(ewnumCantidad, this._oDepositoCuentas_COVID, nameof(ewnumericupdown.Text), nameof(this._oDepositoCuentas_COVID._Cantidad));
            ReBindearControlPropiedadMante(ewnumPorcentajeCantidad, this._oDepositoCuentas_COVID, nameof(ewnumericupdown.Text), nameof(this._oDepositoCuentas_COVID._PorcentajeCantidad));
            // The free-text aid description binds Text directly to _AyudasPublicas.
            ReBindearControlPropiedadMante(txtAyudasPublicas, this._oDepositoCuentas_COVID, nameof(ewtextbox.Text), nameof(this._oDepositoCuentas_COVID._AyudasPublicas));
            ReBindearControlPropiedadMante(ewcmbMoratoria, this._oDepositoCuentas_COVID, nameof(ewcombobox.SelectedValue), nameof(this._oDepositoCuentas_COVID._MoratoriaHipotecaria));
            ReBindearControlPropiedadMante(ewcmbNoHipotecaria, this._oDepositoCuentas_COVID, nameof(ewcombobox.SelectedValue), nameof(this._oDepositoCuentas_COVID._MoratoriaNoHipotecaria));
            ReBindearControlPropiedadMante(ewcmbSuministros, this._oDepositoCuentas_COVID, nameof(ewcombobox.SelectedValue), nameof(this._oDepositoCuentas_COVID._SuspensionSuministros));
            ReBindearControlPropiedadMante(ewcmbTurismo, this._oDepositoCuentas_COVID, nameof(ewcombobox.SelectedValue), nameof(this._oDepositoCuentas_COVID._ApoyoTurismo));
            // Each combo is redrawn so it shows the display text for the newly bound value.
            ewcmbERTE.Refresh();
            ewcmbMotivado.Refresh();
            ewcmbDeterminado.Refresh();
            ewcmbAlquileres.Refresh();
            ewcmbArrendadores.Refresh();
            ewcmbFinancieras.Refresh();
            ewcmbMoratoria.Refresh();
            ewcmbNoHipotecaria.Refresh();
            ewcmbSuministros.Refresh();
            ewcmbTurismo.Refresh();
            // Cleared again; this method does not re-evaluate which controls are enabled, which is
            // left to _BloquearControles.
            _IsBinding = false;
        }

        /// <summary>Método público para cancelar los cambios realizados al cancelar un mantenimiento de alta o edición</summary>
        public void _Cancelar()
        {
            // The COVID sub-object reverts its own changes first; rebinding then makes the
            // controls show the reverted values.
            _oDepositoCuentas_COVID._Cancel();
            _Binding();
        }

        /// <summary>Método para generar varios</summary>
        void constructorVarios()
        {
            // Only combo preparation happens here; bindings are created later by _Binding.
            _PreparaFormulario();
        }

        /// <summary>Método que contruyen los recursos que use la página creados en tiempo de ejecución</summary>
        private void _PreparaFormulario()
        {
            // Old bindings and lists are dropped from each combo before new lists are assigned;
            // _Binding re-creates the bindings afterwards.
            ewcmbERTE.DataBindings.Clear();
            ewcmbERTE.DataSource = null;
            ewcmbMotivado.DataBindings.Clear();
            ewcmbMotivado.DataSource = null;
            ewcmbDeterminado.DataBindings.Clear();
            ewcmbDeterminado.DataSource = null;
            ewcmbAlquileres.DataBindings.Clear();
            ewcmbAlquileres.DataSource = null;
            ewcmbArrendadores.DataBindings.Clear();
            ewcmbArrendadores.DataSource = null;
            ewcmbFinancieras.DataBindings.Clear();
            ewcmbFinancieras.DataSource = null;
            ewcmbMoratoria.DataBindings.Clear();
            ewcmbMoratoria.DataSource = null;
            ewcmbNoHipotecaria.DataBindings.Clear();
            ewcmbNoHipotecaria.DataSource = null;
            ewcmbSuministros.DataBindings.Clear();
            ewcmbSuministros.DataSource = null;
            ewcmbTurismo.DataBindings.Clear();
            ewcmbTurismo.DataSource = null;
            // Each dictionary maps an enum member's description, shown to the user, to the member
            // stored in the entity.
            Dictionary<String, DepositoCuentas_COVID.ERTE> loDiccionarioERTE = new Dictionary<string, DepositoCuentas_COVID.ERTE>();
            Dictionary<String, DepositoCuentas_COVID.Motivado> loDiccionarioMotivado = new Dictionary<string, DepositoCuentas_COVID.Motivado>();
            Dictionary<String, DepositoCuentas_COVID.Determinado> loDiccionarioDeterminado = new Dictionary<string, DepositoCuentas_COVID.Determinado>();
            Dictionary<String, DepositoCuentas_COVID.Alquileres> loDiccionarioAlquileres = new Dictionary<string, DepositoCuentas_COVID.Alquileres>();
            Dictionary<String, DepositoCuentas_COVID.Arrendadores> loDiccionarioArrendadores = new Dictionary<string, DepositoCuentas_COVID.Arrendadores>();
            Dictionary<String, DepositoCuentas_COVID.Financieras> loDiccionarioFinancieras = new Dictionary<string, DepositoCuentas_COVID.Financieras>();
            Dictionary<String, DepositoCuentas_COVID.Moratoria> loDiccionarioMoratoria = new Dictionary<string, DepositoCuentas_COVID.Moratoria>();
            Dictionary<String, DepositoCuentas_COVID.NoHipotecaria> loDiccionarioNoHipotecaria = new Dictionary<string, DepositoCuentas_COVID.NoHipotecaria>();
            Dictionary<String, DepositoCuentas_COVID.Suministros> loDiccionarioSuministros = new Dictionary<string, DepositoCuentas_COVID.Suministros>();
            Dictionary<String, DepositoCuentas_COVID.Turismo> loDiccionarioTurismo = new Dictionary<string, DepositoCuentas_COVID.Turismo>();
            // Enum.GetValues returns members in ascending numeric order, so list positions follow
            // the enum values. Dictionary.Add throws ArgumentException if two members share a
            // description.
            foreach (DepositoCuentas_COVID.ERTE loItem in Enum.GetValues(typeof(DepositoCuentas_COVID.ERTE)))
                loDiccionarioERTE.Add(loItem.__GetDescription(), loItem);
            foreach (DepositoCuentas_COVID.Motivado loItem in Enum.GetValues(typeof(DepositoCuentas_COVID.Motivado)))
                loDiccionarioMotivado.Add(loItem.__GetDescription(), loItem);
            foreach (DepositoCuentas_COVID.Determinado loItem in Enum.GetValues(typeof(DepositoCuentas_COVID.Determinado)))
                loDiccionarioDeterminado.Add(loItem.__GetDescription(), loItem);
            foreach (DepositoCuentas_COVID.Alquileres loItem in Enum.GetValues(typeof(DepositoCuentas_COVID.Alquileres)))
                loDiccionarioAlquileres.Add(loItem.__GetDescription(), loItem);
            foreach (DepositoCuentas_COVID.Arrendadores loItem in Enum.GetValues(typeof(DepositoCuentas_COVID.Arrendadores)))
                loDiccionarioArrendadores.Add(loItem.__GetDescription(), loItem);
            foreach (DepositoCuentas_COVID.Financieras loItem in Enum.GetValues(typeof(DepositoCuentas_COVID.Financieras)))
                loDiccionarioFinancieras.Add(loItem.__GetDescription(), loItem);
            foreach (DepositoCuentas_COVID.Moratoria loItem in Enum.GetValues(typeof(DepositoCuentas_COVID.Moratoria)))
                loDiccionarioMoratoria.Add(loItem.__GetDescription(), loItem);
            foreach (DepositoCuentas_COVID.NoHipotecaria loItem in Enum.GetValues(typeof(DepositoCuentas_COVID.NoHipotecaria)))
                loDiccionarioNoHipotecaria.Add(loItem.__GetDescription(), loItem);
            foreach (DepositoCuentas_COVID.Suministros loItem in Enum.GetValues(typeof(DepositoCuentas_COVID.Suministros)))
                loDiccionarioSuministros.Add(loItem.__GetDescription(), loItem);
            foreach (DepositoCuentas_COVID.Turismo loItem in Enum.GetValues(typeof(DepositoCuentas_COVID.Turismo)))
                loDiccionarioTurismo.Add(loItem.__GetDescription(), loItem);
            // Key is the description shown; Value is the enum member passed through SelectedValue
            // to the binding.
            ewcmbERTE.DisplayMember = "Key";
            ewcmbERTE.ValueMember = "Value";
            // ToList turns the dictionary into KeyValuePair items, whose Key and Value properties
            // are the ones DisplayMember and ValueMember name.
            ewcmbERTE.DataSource = loDiccionarioERTE.ToList();
            // Index 2 is the third member by value, so this enum needs at least three members. The
            // assignment can raise SelectedValueChanged and run GestionControlesCOVID.
            ewcmbERTE.SelectedIndex = 2;
            ewcmbMotivado.DisplayMember = "Key";
            ewcmbMotivado.ValueMember = "Value";
            ewcmbMotivado.DataSource = loDiccionarioMotivado.ToList();
            // Motivado, Determinado and Alquileres start on their first member instead of the
            // third.
            ewcmbMotivado.SelectedIndex = 0;
            ewcmbDeterminado.DisplayMember = "Key";
            ewcmbDeterminado.ValueMember = "Value";
            ewcmbDeterminado.DataSource = loDiccionarioDeterminado.ToList();
            ewcmbDeterminado.SelectedIndex = 0;
            ewcmbAlquileres.DisplayMember = "Key";
            ewcmbAlquileres.ValueMember = "Value";
            ewcmbAlquileres.DataSource = loDiccionarioAlquileres.ToList();
            ewcmbAlquileres.SelectedIndex = 0;
            // Only the third-party rentals combo gets a hover tooltip.
            ewcmbAlquileres.MouseHover += new EventHandler(EwcmbAlquileres_MouseHover);
            ewcmbArrendadores.DisplayMember = "Key";
            ewcmbArrendadores.ValueMember = "Value";
            ewcmbArrendadores.DataSource = loDiccionarioArrendadores.ToList();
            ewcmbArrendadores.SelectedIndex = 2;
            ewcmbFinancieras.DisplayMember = "Key";
            ewcmbFinancieras.ValueMember = "Value";
            ewcmbFinancieras.DataSource = loDiccionarioFinancieras.ToList();
            ewcmbFinancieras.SelectedIndex = 2;
            ewcmbMoratoria.DisplayMember = "Key";
            ewcmbMoratoria.ValueMember = "Value";
            ewcmbMoratoria.DataSource = loDiccionarioMoratoria.ToList();
            ewcmbMoratoria.SelectedIndex = 2;
            ewcmbNoHipotecaria.DisplayMember = "Key";
            ewcmbNoHipotecaria.ValueMember = "Value";
            ewcmbNoHipotecaria.DataSource = loDiccionarioNoHipotecaria.ToList();
            ewcmbNoHipotecaria.SelectedIndex = 2;
            ewcmbSuministros.DisplayMember = "Key";
            ewcmbSuministros.ValueMember = "Value";
            ewcmbSuministros.DataSource = loDiccionarioSuministros.ToList();
            ewcmbSuministros.SelectedIndex = 2;
            ewcmbTurismo.DisplayMember = "Key";
            ewcmbTurismo.ValueMember = "Value";
            ewcmbTurismo.DataSource = loDiccionarioTurismo.ToList();
            ewcmbTurismo.SelectedIndex = 2;
        }

        private void EwcmbAlquileres_MouseHover(object sender, System.EventArgs e)
        {
            // Each hover creates a ToolTip that carries the selected item's current display text.
            ToolTip loToolTip = new ToolTip();
            loToolTip.SetToolTip(this.ewcmbAlquileres, this.ewcmbAlquileres.Text);
        }
    }
}
