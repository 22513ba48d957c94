/*
 * Moves analytic assignments from one pair of analytic values to another across several accounting
 * tables, as a filtered batch process run from a form of option checkboxes and range filters.
 * _SetDefaultValues wires up and shows the form controls, and _Valid checks the entered filters.
 * _Process then copies the form state into a shared OpcionesMoverAnalitica object through
 * InicializarFiltros, and Realizar_Cambios runs one UPDATE per selected table inside a single
 * database transaction. Each UPDATE rewrites the level-1 and level-2 columns from the current pair
 * to the new one. It skips rows whose key already holds the target values, and in several branches
 * it also requires the key to have exactly one row under the current level 1. A company setting
 * read at construction decides whether the user enters whole analytic codes or separate level 1
 * and level 2 values, and that choice drives control visibility, validation, value parsing and the
 * failure wording.
 */
using brinoria.@global;
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad.Procesos
{
    /// <summary>
    /// The attribute excludes this class from code-coverage measurement. It derives from the
    /// listados Procesos base, which supplies the members used here: _Filtros, _Opcion_Logico,
    /// _Filtro_String, _Filtro_Fecha, _lisObservadores, the two control dictionaries and the
    /// message fields.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class MoverAnalitica : brinoria.listados.Clases.Procesos
    {
        /// <summary>
        /// True when the IMPUTAR_AN column of the CONTACNF row for the company in the global
        /// wc_empresa variable converts to 0. The query runs once, when the object is built, so a
        /// later change to that setting is seen only by a new instance. True selects code mode:
        /// CodigoAnalitico filters, with dotted codes split in InicializarFiltros. False selects
        /// level mode, with separate level 1 and level 2 filters.
        /// </summary>
        private readonly bool _lImputarPorCodigoAnalitico = Convert.ToInt32(DB.SQLValor("CONTACNF", 
                                                                                    "EMPRESA", 
                                                                                    Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")),
                                                                                    "IMPUTAR_AN",
                                                                                    "GESTION")) == 0;
        /// <summary>
        /// Global flag read once at construction. _SetDefaultValues uses it to show the warehouse
        /// range filter and the chAlmacenes option, and to pre-check that option.
        /// </summary>
        private readonly bool _lAnaliticaPorAlmacen = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_SecVenAlm"));
        /// <summary>
        /// Global flag read once at construction. It governs the reference range filter and the
        /// chAmortizaciones option the same way: both are shown only when the flag is set, and the
        /// option is then pre-checked.
        /// </summary>
        private readonly bool _lAnaliticaEnInventario = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Amor_Sec"));
        /// <summary>
        /// True when the global wn_TipoProd, read with a fallback argument of 0, converts to a
        /// number greater than 1. It shows the budget range filter and the chContabilidadpresup
        /// option, and checks that option.
        /// </summary>
        private readonly bool _lContabilidadPresupuestaria = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd", 0)) > 1;
        /// <summary>
        /// Shared state between the steps. InicializarFiltros fills in the plan, the six table
        /// options and the four level values, and every Realizar_Cambio_* method builds its SQL
        /// from them. The object lives as long as the instance, so any value InicializarFiltros
        /// does not reassign keeps what an earlier call stored.
        /// </summary>
        private OpcionesMoverAnalitica _opcionesMoverAnalitica = new OpcionesMoverAnalitica();

        /// <summary>
        /// Entry point of the run. It clears the close flag and both messages, refreshes the
        /// options from the form, and touches the database only when at least one table option is
        /// checked. It returns true on success or when nothing was selected. It returns false when
        /// Realizar_Cambios fails, with _Error_Message naming the table that blocked the change.
        /// </summary>
        public override bool _Process()
        {
            bool ret = false;

            _CerrarForm = false;
            _cProcessSuccessful_Message = string.Empty;
            _Error_Message = string.Empty;

            // Must run before the option test below, because the six booleans are copied from the
            // form only here. Without this call the test would see whatever an earlier call, or
            // the default object, left behind.
            InicializarFiltros();

            // The same six options that NumeroCambios counts. Any one of them being checked is
            // enough to start the transactional run.
            if (_opcionesMoverAnalitica.Cuentas
                || _opcionesMoverAnalitica.Asientos
                || _opcionesMoverAnalitica.AsientosPredefinidos
                || _opcionesMoverAnalitica.ContabilidadPresupuestaria
                || _opcionesMoverAnalitica.Amortizaciones
                || _opcionesMoverAnalitica.Almacenes)
            {
                string nameTableError = string.Empty;
                // nameTableError comes back empty only when Realizar_Cambios counted zero options,
                // and that produces the "no option" message. Otherwise it holds the table label of
                // the first failing update, and the message wording depends on whether codes or
                // levels were being moved.
                if (Realizar_Cambios(ref nameTableError))
                {
                    _cProcessSuccessful_Message = "El proceso ha finalizado correctamente.";
                    // Success is reported only after Realizar_Cambios has committed the
                    // transaction.
                    ret = true;
                }
                else
                    if(string.IsNullOrEmpty(nameTableError))
                        _Error_Message = "No ha marcado ninguna opción, no se realizará el proceso.";
                    else
                        if(_lImputarPorCodigoAnalitico)
                            _Error_Message = $"El código analítico nuevo genera incidencias con la integración referencial de las bases de datos en {nameTableError}.";
                        else
                            _Error_Message = $"Los niveles analíticos nuevos generan incidencias con la integración referencial de las bases de datos en {nameTableError}.";
            }
            else
            {
                // With no option checked, the process reports success without a message and
                // without opening a transaction.
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Runs when the form is set up. After the base defaults, it hooks event handlers and sets
        /// the visibility of filters and options from the four flags read at construction. Each
        /// control is looked up by key and skipped when absent, so a form lacking some control
        /// still loads. The block runs only when the options dictionary is given, and it then also
        /// reads controls from the filter dictionary.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null,
                                               Dictionary<string, object> toControlsOpciones = null)
        {
            // The base defaults are applied first, so the visibility and checked states set below
            // override whatever the base assigned.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            if (toControlsOpciones != null)
            {
                // A change to the plan range must clear the analytic values chosen under the
                // previous plan and narrow the code lookup to the new plan. The Validated event
                // and the two _Codigo_Cambiado events carry those reactions.
                if(toControlsFiltros.ContainsKey("txtPlanAnaliticoDesdeHasta"))
                {
                    var controlPlan = (txtbox.UserControls.txtPlanAnaliticoDesdeHasta)toControlsFiltros["txtPlanAnaliticoDesdeHasta"];

                    controlPlan.Validated += ControlPlanAnalitico_Validated;

                    // Detaching before attaching keeps a single subscription per event when this
                    // method runs more than once on the same controls. Without it,
                    // ResetearFiltros_NivelesAnaliticos would run several times per change.
                    controlPlan._oFiltroDesde._Codigo_Cambiado -= ResetearFiltros_NivelesAnaliticos;
                    controlPlan._oFiltroHasta._Codigo_Cambiado -= ResetearFiltros_NivelesAnaliticos;

                    controlPlan._oFiltroDesde._Codigo_Cambiado += ResetearFiltros_NivelesAnaliticos;
                    controlPlan._oFiltroHasta._Codigo_Cambiado += ResetearFiltros_NivelesAnaliticos;
                }
                if (toControlsFiltros.ContainsKey("txtCodAnaliticoDesdeHasta"))
                {
                    var control = (txtbox.UserControls.txtCodAnaliticoDesdeHasta)toControlsFiltros["txtCodAnaliticoDesdeHasta"];
                    // The two code range controls are shown only in code mode, and the four level
                    // range controls only in level mode. These match the filter keys that _Valid
                    // and InicializarFiltros read in each mode.
                    control.Visible = _lImputarPorCodigoAnalitico;

                    // Only the "Hasta" side gets this message, the same side whose lookup
                    // ControlPlanAnalitico_Validated later restricts to the selected plan.
                    control._oFiltroHasta._Mensaje_No_Existe = "El código analítico no existe en el plan seleccionado.";
                }

                if (toControlsFiltros.ContainsKey("txtCodAnaliticoDesdeHasta1"))
                {
                    var control = (txtbox.UserControls.txtCodAnaliticoDesdeHasta)toControlsFiltros["txtCodAnaliticoDesdeHasta1"];

                    control.Visible = _lImputarPorCodigoAnalitico;
                    control._oFiltroHasta._Mensaje_No_Existe = "El código analítico no existe en el plan seleccionado.";
                }

                if (toControlsFiltros.ContainsKey("txtAnaliticaNivel1DesdeHasta"))
                {
                    var control = (txtbox.UserControls.txtAnaliticaNivel1DesdeHasta)toControlsFiltros["txtAnaliticaNivel1DesdeHasta"];
                    control.Visible = !_lImputarPorCodigoAnalitico;
                    // Both level-1 controls share one _VariableFiltro value, and both level-2
                    // controls below share another.
                    control._VariableFiltro = "txtAnalitica1Nivel";
                }

                if (toControlsFiltros.ContainsKey("txtAnaliticaNivel1DesdeHasta1"))
                {
                    var control = (txtbox.UserControls.txtAnaliticaNivel1DesdeHasta)toControlsFiltros["txtAnaliticaNivel1DesdeHasta1"];
                    control.Visible = !_lImputarPorCodigoAnalitico;
                    control._VariableFiltro = "txtAnalitica1Nivel";
                }

                if (toControlsFiltros.ContainsKey("txtAnaliticaNivel2DesdeHasta"))
                {
                    var control = (txtbox.UserControls.txtAnaliticaNivel2DesdeHasta)toControlsFiltros["txtAnaliticaNivel2DesdeHasta"];
                    control.Visible = !_lImputarPorCodigoAnalitico;
                    control._VariableFiltro = "txtAnalitica2Nivel";
                }

                if (toControlsFiltros.ContainsKey("txtAnaliticaNivel2DesdeHasta1"))
                {
                    var control = (txtbox.UserControls.txtAnaliticaNivel2DesdeHasta)toControlsFiltros["txtAnaliticaNivel2DesdeHasta1"];
                    control.Visible = !_lImputarPorCodigoAnalitico;
                    control._VariableFiltro = "txtAnalitica2Nivel";
                }

                // The warehouse, budget and reference range filters follow the same flags as their
                // option checkboxes, so each of these filters is hidden whenever its table option
                // is hidden.
                if (toControlsFiltros.ContainsKey("txtAlmacenDesdeHasta"))
                {
                    var control = (txtbox.UserControls.txtAlmacenDesdeHasta)toControlsFiltros["txtAlmacenDesdeHasta"];
                    control.Visible = _lAnaliticaPorAlmacen;
                }

                if (toControlsFiltros.ContainsKey("txtPresupuestoContableDesdeHasta"))
                {
                    var control = (txtbox.UserControls.txtPresupuestoContableDesdeHasta)toControlsFiltros["txtPresupuestoContableDesdeHasta"];
                    control.Visible = _lContabilidadPresupuestaria;
                }

                if (toControlsFiltros.ContainsKey("txtReferenciaDesdeHasta"))
                {
                    var control = (txtbox.UserControls.txtReferenciaDesdeHasta)toControlsFiltros["txtReferenciaDesdeHasta"];
                    control.Visible = _lAnaliticaEnInventario;
                }

                // Each of the six option checkboxes routes its Click to CheckControl_Click. That
                // handler enables, or clears, the filters used by the tables that are checked.
                if (toControlsOpciones.ContainsKey("chCuentas"))
                {
                    var control = (objetos.ewcheckbox)toControlsOpciones["chCuentas"];
                    control.Click += CheckControl_Click;
                }
                if (toControlsOpciones.ContainsKey("chAsientos"))
                {
                    var control = (objetos.ewcheckbox)toControlsOpciones["chAsientos"];
                    control.Click += CheckControl_Click;
                }
                if (toControlsOpciones.ContainsKey("chContabilidadpresup"))
                {
                    var control = (objetos.ewcheckbox)toControlsOpciones["chContabilidadpresup"];
                    // Visible and Checked both follow the budget flag. With budget accounting
                    // active this table update is preselected; without it the option stays hidden
                    // and unchecked.
                    control.Visible = _lContabilidadPresupuestaria;
                    control.Checked = _lContabilidadPresupuestaria;
                    control.Click += CheckControl_Click;
                }
                if (toControlsOpciones.ContainsKey("chAsientospredefinid"))
                {
                    var control = (objetos.ewcheckbox)toControlsOpciones["chAsientospredefinid"];

                    control.Click += CheckControl_Click;
                }
                if (toControlsOpciones.ContainsKey("chAlmacenes"))
                {
                    var control = (objetos.ewcheckbox)toControlsOpciones["chAlmacenes"];

                    control.Visible = _lAnaliticaPorAlmacen;
                    // As with the budget option, the warehouse update is preselected exactly when
                    // the warehouse flag makes it visible.
                    control.Checked = _lAnaliticaPorAlmacen;
                    control.Click += CheckControl_Click;
                }
                if (toControlsOpciones.ContainsKey("chAmortizaciones"))
                {
                    var control = (objetos.ewcheckbox)toControlsOpciones["chAmortizaciones"];

                    control.Visible = _lAnaliticaEnInventario;
                    control.Checked = _lAnaliticaEnInventario;
                    control.Click += CheckControl_Click;
                }
                if (toControlsOpciones.ContainsKey("ewbutton"))
                {
                    var control = (objetos.ewbutton)toControlsOpciones["ewbutton"];

                    // The button gets an info icon on its left and a fixed width of 100, and opens
                    // the help page through Ewbutton_Click.
                    control.Image = images.Properties.Resources.info_16;
                    control.ImageAlign = ContentAlignment.MiddleLeft;
                    control.Width = 100;
                    control.Click += Ewbutton_Click;
                }
            }
        }

        /// <summary>
        /// Checks the filters before the run and sets _Error_Message for the first rule broken. In
        /// level mode it first refreshes the options so the two level-1 values can be compared; in
        /// code mode it reads _Filtros directly. The rules, in order: each current value needs its
        /// new counterpart and the reverse, any value needs a plan, a plan is needed in every case,
        /// and a current value must be given. Only then does the base validation run.
        /// </summary>
        public override bool _Valid()
        {
            if (!_lImputarPorCodigoAnalitico)
            {
                // Needed so that the Nivel1Actual and Nivel1Nuevo comparison below sees this
                // form's values rather than those of an earlier call.
                InicializarFiltros();

                // Level-1 keys: txtAnalitica1NivelUnico holds the current value and
                // txtAnalitica1Nivel1Unico the new one, as the messages and InicializarFiltros
                // show. Each must come with the other.
                if (_Filtros.ContainsKey("txtAnalitica1Nivel1Unico") && !_Filtros.ContainsKey("txtAnalitica1NivelUnico"))
                {
                    _Error_Message = "Es necesario informar analítica N1 actual para poder moverla a analítica N1 nueva.";
                    return false;
                }

                if (_Filtros.ContainsKey("txtAnalitica1NivelUnico") && !_Filtros.ContainsKey("txtAnalitica1Nivel1Unico"))
                {
                    _Error_Message = "Debe informar analítica N1 nueva.";
                    return false;
                }

                // The level-2 pair is checked only when the two level-1 values differ. When only
                // level 2 is entered, InicializarFiltros leaves both level-1 values empty, so they
                // compare equal and these two checks are skipped.
                if (_opcionesMoverAnalitica.Nivel1Actual != _opcionesMoverAnalitica.Nivel1Nuevo)
                {
                    if (_Filtros.ContainsKey("txtAnalitica2Nivel2Unico") && !_Filtros.ContainsKey("txtAnalitica2NivelUnico"))
                    {
                        _Error_Message = "Es necesario informar analítica N2 actual para poder moverla a analítica N2 nueva.";
                        return false;
                    }
                    if (_Filtros.ContainsKey("txtAnalitica2NivelUnico") && !_Filtros.ContainsKey("txtAnalitica2Nivel2Unico"))
                    {
                        _Error_Message = "Debe informar analítica N2 nueva.";
                        return false;
                    }
                }
                // These four checks give the same message: any of the tested level keys present
                // without a plan stops the run before the general plan check further down.
                if (!_Filtros.ContainsKey("PlanAnaliticoUnico") && _Filtros.ContainsKey("txtAnalitica1NivelUnico"))
                {
                    _Error_Message = "Es necesario informar un plan analítico para poder mover niveles.";
                    return false;
                }
                if (!_Filtros.ContainsKey("PlanAnaliticoUnico") && _Filtros.ContainsKey("txtAnalitica1Nivel1Unico"))
                {
                    _Error_Message = "Es necesario informar un plan analítico para poder mover niveles.";
                    return false;
                }
                if (!_Filtros.ContainsKey("PlanAnaliticoUnico") && _Filtros.ContainsKey("txtAnalitica2NivelUnico"))
                {
                    _Error_Message = "Es necesario informar un plan analítico para poder mover niveles.";
                    return false;
                }
                if (!_Filtros.ContainsKey("PlanAnaliticoUnico") && _Filtros.ContainsKey("txtAnalitica2Nivel1Unico"))
                {
                    _Error_Message = "Es necesario informar un plan analítico para poder mover niveles.";
                    return false;
                }

            }
            else
             {
                 // Code mode: CodigoAnaliticoUnico is the current code and CodigoAnalitico1Unico
                 // the new one, the same keys InicializarFiltros splits into levels. Each needs
                 // the other, and both need a plan.
                 if (_Filtros.ContainsKey("CodigoAnalitico1Unico") && !_Filtros.ContainsKey("CodigoAnaliticoUnico"))
                 {
                     _Error_Message = "Debe informar el código analítico actual.";
                     return false;
                 }
                 if (_Filtros.ContainsKey("CodigoAnaliticoUnico") && !_Filtros.ContainsKey("CodigoAnalitico1Unico"))
                 {
                     _Error_Message = "Debe informar el código analítico nuevo.";
                     return false;
                 }
                 if (!_Filtros.ContainsKey("PlanAnaliticoUnico") && _Filtros.ContainsKey("CodigoAnaliticoUnico"))
                 {
                     _Error_Message = "Es necesario informar un plan analítico para poder mover códigos analíticos.";
                     return false;
                 }
                 if (!_Filtros.ContainsKey("PlanAnaliticoUnico") && _Filtros.ContainsKey("CodigoAnalitico1Unico"))
                 {
                     _Error_Message = "Es necesario informar un plan analítico para poder mover códigos analíticos.";
                     return false;
                 }
             }

             // Apart from the paired checks, a plan is always required, even when no analytic
             // value was entered.
             if (!_Filtros.ContainsKey("PlanAnaliticoUnico"))
             {
                 _Error_Message = "Debe informar un plan analítico.";
                 return false;
             }

             // In level mode at least one current value, level 1 or level 2, must be given. In
             // code mode the current code must be given, and the pair check above then guarantees
             // the new code as well.
             if (!_lImputarPorCodigoAnalitico)
             {
                 if (!_Filtros.ContainsKey("txtAnalitica1NivelUnico") && !_Filtros.ContainsKey("txtAnalitica2NivelUnico"))
                 {
                     _Error_Message = "Es necesario informar una analítica N1 o N2 actual y una analítica N1 o N2 nueva para poder mover niveles.";
                     return false;
                 }
             }
             else
                 if (!_Filtros.ContainsKey("CodigoAnaliticoUnico"))
                 {
                     _Error_Message = "Es necesario informar un código analítico para poder mover códigos analíticos.";
                     return false;
                 }

            // Reached only when every rule in this method passes; the base validation decides the
            // final result.
            return base._Valid();
        }

        /// <summary>
        /// Runs the selected table updates in a fixed order inside one transaction and reports
        /// progress to every observer. nameTableError is cleared first and then set to the label of
        /// the table that failed. Once one update fails, the later ones are skipped but still
        /// advance the progress bar. The transaction is then rolled back, so either every selected
        /// table changes or none does.
        /// </summary>
        private bool Realizar_Cambios(ref string nameTableError)
        {
            bool ret = true;
            nameTableError = string.Empty;
            int progres = 0;
            int iCountCamb = 0;
            decimal iNumCambios;
            decimal iPercent;

            iNumCambios = NumeroCambios();
            // Returning false with an empty table name makes _Process show the "no option"
            // message. It also prevents a division by zero on the next line.
            if (iNumCambios == 0) return false;
            // Progress is spread over 99 points. With four tables each step adds 24.75, and
            // Convert.ToInt32 rounds 24.75, 49.5, 74.25 and 99 to 25, 50, 74 and 99, with halves
            // going to the even integer. The earlier report of 1 marks the start before any update
            // runs.
            iPercent = 99.0m / iNumCambios;
            _lisObservadores.ForEach(delegate (interficies.IProgresoObserver<ewbase.ProgresoProceso> loEle)
            {
                loEle.OnStart();
            });
            _lisObservadores.ForEach(delegate (interficies.IProgresoObserver<ewbase.ProgresoProceso> loEle)
            {
                loEle.OnNext(new ewbase.ProgresoProceso(this, "", 1, ""));
            });
            // Begun after the start notifications and before the first update, so every SQLExec
            // below belongs to this transaction until the commit or rollback at the end.
            DB.SQLBegin();
            // Accounts come first, so no earlier failure is possible and ret is not tested here.
            // Every later step tests ret before running its update.
            if (_opcionesMoverAnalitica.Cuentas)
            {
                iCountCamb++;
                // Progress is reported before the update runs, so the bar shows the step being
                // worked on, not the step just finished.
                progres = Convert.ToInt32(iCountCamb * iPercent);
                _lisObservadores.ForEach(delegate (interficies.IProgresoObserver<ewbase.ProgresoProceso> loEle)
                {
                    loEle.OnNext(new ewbase.ProgresoProceso(this, "", progres, ""));
                });
                if (!Realizar_Cambio_Cuentas())
                {
                    ret = false;
                    // These labels are inserted into the error message built by _Process, so they
                    // are user-facing text.
                    nameTableError = "cuentas";
                }
            }
            if (_opcionesMoverAnalitica.Asientos)
            {
                iCountCamb++;
                progres = Convert.ToInt32(iCountCamb * iPercent);
                _lisObservadores.ForEach(delegate (interficies.IProgresoObserver<ewbase.ProgresoProceso> loEle)
                {
                    loEle.OnNext(new ewbase.ProgresoProceso(this, "", progres, ""));
                });
                // The counter and progress still advance when ret is already false, so a failed
                // run still reaches 99 before OnCompleted.
                if (ret && !Realizar_Cambio_Asientos())
                {
                    ret = false;
                    nameTableError = "asientos";
                }
            }
            if (_opcionesMoverAnalitica.AsientosPredefinidos)
            {
                iCountCamb++;
                progres = Convert.ToInt32(iCountCamb * iPercent);
                _lisObservadores.ForEach(delegate (interficies.IProgresoObserver<ewbase.ProgresoProceso> loEle)
                {
                    loEle.OnNext(new ewbase.ProgresoProceso(this, "", progres, ""));
                });
                if (ret && !Realizar_Cambio_AsientosPredefinidos())
                {
                    ret = false;
                    nameTableError = "asientos predefinidos";
                }
            }
            if (_opcionesMoverAnalitica.ContabilidadPresupuestaria)
            {
                iCountCamb++;
                progres = Convert.ToInt32(iCountCamb * iPercent);
                _lisObservadores.ForEach(delegate (interficies.IProgresoObserver<ewbase.ProgresoProceso> loEle)
                {
                    loEle.OnNext(new ewbase.ProgresoProceso(this, "", progres, ""));
                });
                if (ret && !Realizar_Cambio_ContabilidadPresupuestaria())
                {
                    ret = false;
                    nameTableError = "contabilidad presupestaria";
                }
            }
            if (_opcionesMoverAnalitica.Amortizaciones)
            {
                iCountCamb++;
                progres = Convert.ToInt32(iCountCamb * iPercent);
                _lisObservadores.ForEach(delegate (interficies.IProgresoObserver<ewbase.ProgresoProceso> loEle)
                {
                    loEle.OnNext(new ewbase.ProgresoProceso(this, "", progres, ""));
                });
                if (ret && !Realizar_Cambio_Amortizaciones())
                {
                    ret = false;
                    nameTableError = "amortizaciones";
                }
            }
            if (_opcionesMoverAnalitica.Almacenes)
            {
                iCountCamb++;
                progres = Convert.ToInt32(iCountCamb * iPercent);
                _lisObservadores.ForEach(delegate (interficies.IProgresoObserver<ewbase.ProgresoProceso> loEle)
                {
                    loEle.OnNext(new ewbase.ProgresoProceso(this, "", progres, ""));
                });
                if (ret && !Realizar_Cambio_Alamacenes())
                {
                    ret = false;
                    nameTableError = "almacenes";
                }
            }
            // Observers are told the run is complete before the transaction ends, whether it
            // succeeded or not.
            _lisObservadores.ForEach(delegate (interficies.IProgresoObserver<ewbase.ProgresoProceso> loEle)
                {
                    loEle.OnCompleted();
                });
            // Commits only when every selected update returned true; otherwise all changes made in
            // this run are undone.
            if (ret)
                DB.SQLCommit();
            else
                DB.SQLRollback();
            return ret;
        }

        /// <summary>
        /// Counts the checked table options, from 0 to 6. Realizar_Cambios uses the count both to
        /// size each progress step and to detect that nothing was selected. It is a decimal so the
        /// division there is done in decimal, and the order of the tests does not matter.
        /// </summary>
        private decimal NumeroCambios()
        {
            decimal NumeroCambios = 0;
            if (_opcionesMoverAnalitica.Almacenes)
                NumeroCambios++;
            if (_opcionesMoverAnalitica.Amortizaciones)
                NumeroCambios++;
            if (_opcionesMoverAnalitica.Asientos)
                NumeroCambios++;
            if (_opcionesMoverAnalitica.AsientosPredefinidos)
                NumeroCambios++;
            if (_opcionesMoverAnalitica.ContabilidadPresupuestaria)
                NumeroCambios++;
            if (_opcionesMoverAnalitica.Cuentas)
                NumeroCambios++;
            return NumeroCambios;
        }

        /// <summary>
        /// Rewrites both analytic levels in the GESTION ALMA_ANALI rows that hold the current pair,
        /// limited by the warehouse and plan filters. The NOT EXISTS subquery looks for another row
        /// of the same warehouse and plan that already holds the new level 1, and the branches
        /// below decide which of those rows block the move. Returns the result of DB.SQLExec.
        /// </summary>
        private bool Realizar_Cambio_Alamacenes()
        {
            string sSQLString = string.Empty;
            string sSQLStringAux = string.Empty;

            //Objetos para la Query
            sSQLString = " UPDATE " + DB.SQLDatabase("GESTION", "ALMA_ANALI") + " SET secnivel1 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Nuevo) + ", "
                        + "secnivel2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Nuevo);

            //Objetos donde se busca
            sSQLStringAux = " WHERE secnivel1 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Actual) + " \r\n"
                         + "                            AND secnivel2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Actual) + " \r\n"
                         + "                            AND NOT EXISTS(SELECT alma_analiAux.ALMACEN,\r\n"
                         + "\t\t\t\t\t\t                          alma_analiAux.SECNIVEL1,\r\n"
                         + "                                                  alma_analiAux.SECNIVEL2,\r\n"
                         + "                                                  alma_analiAux.PLANCONT\r\n"
                         + "\t\t\t\t\t                       FROM " + DB.SQLDatabase("GESTION", "ALMA_ANALI") + " alma_analiAux\r\n"
                         + "\t\t\t\t\t                       WHERE alma_analiAux.SECNIVEL1 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Nuevo) + "\r\n"
                         + "                                                 AND alma_analiAux.PLANCONT = " + DB.SQLString(_opcionesMoverAnalitica.PlanAnalitico) + "\r\n"
                         + "\t\t\t\t\t\t                         AND alma_analiAux.ALMACEN = alma_anali.ALMACEN ";

            // When level 1 changes, whether an existing row blocks the move depends on the level 2
            // values.
            if(_opcionesMoverAnalitica.Nivel1Actual != _opcionesMoverAnalitica.Nivel1Nuevo)
            {
                // With no level 2 on either side, the OR clauses accept any existing row that has
                // the new level 1 and a non-null level 2. The move is then blocked if the
                // warehouse already has the new level 1 in any form.
                if(_opcionesMoverAnalitica.Nivel2Actual == "" && _opcionesMoverAnalitica.Nivel2Nuevo == "")
                {
                    sSQLStringAux += "AND (alma_analiAux.SECNIVEL2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Nuevo)
                                        + " OR (alma_analiAux.SECNIVEL1 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Nuevo)
                                        + " AND alma_analiAux.SECNIVEL2 = '')  OR alma_analiAux.SECNIVEL2 != '')) ";
                }
                else
                {
                    // Otherwise a warehouse blocks the move if it already has the exact new pair,
                    // or the new level 1 with an empty level 2. The closing parentheses end both
                    // the OR group and the NOT EXISTS.
                    sSQLStringAux += "AND (alma_analiAux.SECNIVEL2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Nuevo)
                                        + " OR (alma_analiAux.SECNIVEL1 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Nuevo)
                                        + " AND alma_analiAux.SECNIVEL2 = ''))) ";
                }

                sSQLStringAux += Environment.NewLine;
                // The warehouse must also have exactly one row with the current level 1 in the
                // plan. If it holds two or more, for example the current level 1 under two
                // different level 2 values, none of them is moved.
                sSQLStringAux += "AND(SELECT COUNT(*)\r\n"
                                 + "                                 FROM " + DB.SQLDatabase("GESTION", "ALMA_ANALI") + " alma_analiAux2\r\n"
                                 + "                                 WHERE alma_analiAux2.SECNIVEL1 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Actual) + "\r\n"
                                 + "                                        AND alma_analiAux2.PLANCONT = " + DB.SQLString(_opcionesMoverAnalitica.PlanAnalitico) + "\r\n"
                                 + "                                        AND alma_analiAux2.ALMACEN = alma_anali.ALMACEN) = 1 ";
            }
            else
            {
                // When level 1 stays the same, a row blocks the move only if it already has the
                // new level 2 under that level 1.
                sSQLStringAux += "AND alma_analiAux.SECNIVEL2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Nuevo) + ") ";
                // Clearing a non-empty level 2 is allowed only when the warehouse has a single row
                // under the current level 1. A warehouse that holds the level 1 under two level 2
                // values keeps both rows unchanged.
                if(_opcionesMoverAnalitica.Nivel2Actual != "" && _opcionesMoverAnalitica.Nivel2Nuevo =="")
                {
                    sSQLStringAux += Environment.NewLine;
                    sSQLStringAux += @"           AND (SELECT COUNT(*)
                                                 FROM " + DB.SQLDatabase("GESTION", "ALMA_ANALI") + @" alma_analiAux2
                                                 WHERE alma_analiAux2.SECNIVEL1 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Actual) + @"
                                                 AND alma_analiAux2.PLANCONT = " + DB.SQLString(_opcionesMoverAnalitica.PlanAnalitico) + @"
                                                 AND alma_analiAux2.ALMACEN = alma_anali.ALMACEN) = 1 ";
                }
            }

            sSQLStringAux += Environment.NewLine;

            // The user's warehouse and plan ranges are appended as extra AND conditions on the
            // outer rows. The subqueries use PlanAnalitico directly rather than these ranges.
            sSQLStringAux += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Almacen,
                         "alma_anali", "almacen",
                        brinoria.listados.Clases.Listados._Operador_Condicional.And);

            sSQLStringAux += Environment.NewLine;

            sSQLStringAux += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.PlanAnalitico,
                          "alma_anali", "plancont",
                         brinoria.listados.Clases.Listados._Operador_Condicional.And);

            sSQLString += Environment.NewLine;
            sSQLString += sSQLStringAux;

            // A false result makes Realizar_Cambios label the failure "almacenes" and roll back
            // everything done so far.
            return DB.SQLExec(sSQLString);
        }

        /// <summary>
        /// Same scheme on the AMORTIZA PI_SECUN table, where the level-1 column is secun and a row
        /// is identified by account and reference. Every query level also applies the company
        /// condition from EW_GLOBAL._Consolida. Account, plan and reference ranges narrow the rows
        /// that are updated.
        /// </summary>
        private bool Realizar_Cambio_Amortizaciones()
        {
            string sSQLString = string.Empty;
            string sSQLStringAux = string.Empty;

            //Objetos para la Query
            sSQLString = " UPDATE " + DB.SQLDatabase("AMORTIZA", "PI_SECUN") + " SET secun = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Nuevo) + ", "
                        + "secnivel2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Nuevo);


            //Objetos donde se busca
            sSQLStringAux = " WHERE secun = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Actual) + " \r\n"
                         + "                            AND secnivel2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Actual) + " \r\n"
                         + "                            AND " + EW_GLOBAL._Consolida("empresa") + "\r\n"
                         + "\t                        AND NOT EXISTS(SELECT pi_secunAux.CUENTA,\r\n"
                         + "\t\t\t\t\t                              pi_secunAux.REFERENCIA,\r\n"
                         + "\t\t\t\t\t                              pi_secunAux.SECUN,\r\n"
                         + "\t\t\t\t\t                              pi_secunAux.SECNIVEL2,\r\n"
                         + "\t\t\t\t\t                              pi_secunAux.PLANCONT\r\n"
                         + "\t\t\t                        FROM " + DB.SQLDatabase("AMORTIZA", "PI_SECUN") + " pi_secunAux\r\n"
                         + "\t\t\t                        WHERE pi_secunAux.SECUN = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Nuevo) + "\r\n"
                         + "\t\t\t\t\t                        AND pi_secunAux.PLANCONT = " + DB.SQLString(_opcionesMoverAnalitica.PlanAnalitico) + "\r\n"
                         + "\t\t\t\t\t                        AND " + EW_GLOBAL._Consolida("empresa") + "\r\n"
                         + "\t\t\t\t\t                        AND pi_secunAux.CUENTA = pi_secun.CUENTA\r\n"
                         + "\t\t\t\t\t                        AND pi_secunAux.REFERENCIA = pi_secun.REFERENCIA ";

            // Branch logic mirrors Realizar_Cambio_Alamacenes. With level 1 changing, an existing
            // row with the new level 1 blocks the move under the level-2 rules, and the account
            // and reference pair must have exactly one row under the current level 1.
            if (_opcionesMoverAnalitica.Nivel1Actual != _opcionesMoverAnalitica.Nivel1Nuevo)
            {
                if (_opcionesMoverAnalitica.Nivel2Actual == "" && _opcionesMoverAnalitica.Nivel2Nuevo == "")
                {
                    sSQLStringAux += "AND (pi_secunAux.SECNIVEL2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Nuevo)
                                        + " OR (pi_secunAux.SECUN = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Nuevo)
                                        + " AND pi_secunAux.SECNIVEL2 = '')  OR pi_secunAux.SECNIVEL2 != '')) ";
                }
                else
                {
                    sSQLStringAux += "AND (pi_secunAux.SECNIVEL2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Nuevo)
                                        + " OR (pi_secunAux.SECUN = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Nuevo)
                                        + " AND pi_secunAux.SECNIVEL2 = ''))) ";
                }

                sSQLStringAux += Environment.NewLine;
                sSQLStringAux += @"AND(SELECT COUNT(*)
                                 FROM " + DB.SQLDatabase("AMORTIZA", "PI_SECUN") + @" pi_secunAux2
                                 WHERE pi_secunAux2.SECUN = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Actual) + @"
                                        AND pi_secunAux2.PLANCONT = " + DB.SQLString(_opcionesMoverAnalitica.PlanAnalitico) + @"
					                    AND " + EW_GLOBAL._Consolida("empresa") + @"
					                    AND pi_secunAux2.CUENTA = pi_secun.CUENTA
					                    AND pi_secunAux2.REFERENCIA = pi_secun.REFERENCIA) = 1";
            }
            else
            {
                // With level 1 unchanged, only an existing row with the new level 2 for the same
                // account and reference blocks the move.
                sSQLStringAux += "AND pi_secunAux.SECNIVEL2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Nuevo) + ") ";
                if (_opcionesMoverAnalitica.Nivel2Actual != "" && _opcionesMoverAnalitica.Nivel2Nuevo == "")
                {
                    sSQLStringAux += Environment.NewLine;
                    sSQLStringAux += @"           AND (SELECT COUNT(*)
                                                 FROM " + DB.SQLDatabase("AMORTIZA", "PI_SECUN") + @" pi_secunAux2
                                                 WHERE pi_secunAux2.SECUN = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Actual) + @"
                                                    AND pi_secunAux2.PLANCONT = " + DB.SQLString(_opcionesMoverAnalitica.PlanAnalitico) + @"
					                                AND " + EW_GLOBAL._Consolida("empresa") + @"
                                                    AND pi_secunAux2.CUENTA = pi_secun.CUENTA
                                                    AND pi_secunAux2.REFERENCIA = pi_secun.REFERENCIA) = 1";
                }
            }
            sSQLStringAux += Environment.NewLine;

            // These three range filters apply to the outer pi_secun rows only. CheckControl_Click
            // enables the account and reference ranges while amortizations are checked.
            sSQLStringAux += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Cuenta,
                                "pi_secun", "cuenta",
                               brinoria.listados.Clases.Listados._Operador_Condicional.And);

            sSQLStringAux += Environment.NewLine;

            sSQLStringAux += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.PlanAnalitico,
                              "pi_secun", "plancont",
                             brinoria.listados.Clases.Listados._Operador_Condicional.And);

            sSQLStringAux += Environment.NewLine;

            sSQLStringAux += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Referencia,
                          "pi_secun", "referencia",
                         brinoria.listados.Clases.Listados._Operador_Condicional.And);

            sSQLString += Environment.NewLine;
            sSQLString += sSQLStringAux;

            return DB.SQLExec(sSQLString);
        }

        /// <summary>
        /// Same scheme on the GESTION CONTAPRE3 table, with level 1 in secundaria and rows keyed by
        /// budget, account and month, scoped by the company condition. It also limits the rows by
        /// month when a date filter is present, and narrows them by the account, plan and budget
        /// ranges.
        /// </summary>
        private bool Realizar_Cambio_ContabilidadPresupuestaria()
        {
            string sSQLString = string.Empty;
            string sSQLStringAux = string.Empty;

            //Objetos para la Query
            sSQLString = " UPDATE " + DB.SQLDatabase("GESTION", "CONTAPRE3") + " SET secundaria = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Nuevo) + ", "
                        + "secnivel2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Nuevo);


            //Objetos donde se busca
            sSQLStringAux = " WHERE secundaria = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Actual) + " \r\n"
                         + "                                AND secnivel2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Actual) + " \r\n"
                         + "                                AND " + EW_GLOBAL._Consolida("empresa") + " ";


            //Filtros Especiales para Contabilidad Presupuestaria
            if (_Filtros.ContainsKey("FechaLista") || _Filtros.ContainsKey("FechaHasta"))
            {
                // Only the month numbers of the date filter are used. iMesDesde starts at 99 and
                // iMesHasta at 0, so the first date in a list replaces both.
                int iMesCalc = 0;
                int iMesDesde = 99;
                int iMesHasta = 0;

                // When FechaHasta is present, FechaDesde is read as well and must be present too.
                // Only the months of those two dates are used.
                if (_Filtros.ContainsKey("FechaHasta"))
                {
                    iMesDesde = Convert.ToDateTime(_Filtros["FechaDesde"]).Month;
                    iMesHasta = Convert.ToDateTime(_Filtros["FechaHasta"]).Month;
                }
                else
                {
                    // A list filter is scanned for its lowest and highest month, so dates in
                    // March, June and November give a mes range of 3 to 11. An empty list leaves
                    // the bounds at 99 and 0, which no month satisfies.
                    foreach (string fecha in ((List<String>)_Filtros["FechaLista"]).ToArray())
                    {
                        iMesCalc = Convert.ToDateTime(fecha).Month;
                        if (iMesCalc < iMesDesde)
                            iMesDesde = Convert.ToDateTime(fecha).Month;
                        if (iMesCalc > iMesHasta)
                            iMesHasta = iMesCalc;
                    }
                }
                // Both month bounds are inclusive and are tested against the mes column of the
                // outer rows.
                sSQLStringAux += " AND mes >= " + iMesDesde + " AND mes <= " + iMesHasta + " ";
                sSQLStringAux += Environment.NewLine;
            }
            // The existence test is appended after the optional month condition. A budget, account
            // and month triple blocks the move if it already carries the new level 1, under the
            // level-2 rules below.
            sSQLStringAux += " AND NOT EXISTS(SELECT contapre3Aux.PRESUP,\r\n"
                             + "\t\t\t\t\t\t                        contapre3Aux.CUENTA,\r\n"
                             + "\t\t\t\t\t\t                        contapre3Aux.MES,\r\n"
                             + "\t\t\t\t\t\t                        contapre3Aux.SECUNDARIA,\r\n"
                             + "\t\t\t\t\t\t                        contapre3Aux.SECNIVEL2,\r\n"
                             + "\t\t\t\t\t\t                        contapre3Aux.PLANCONT\r\n"
                             + "\t\t\t\t                FROM " + DB.SQLDatabase("GESTION", "CONTAPRE3") + " contapre3Aux\r\n"
                             + "\t\t\t\t                WHERE contapre3Aux.SECUNDARIA = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Nuevo) + "\r\n"
                             + "\t\t\t\t\t\t                AND contapre3Aux.PLANCONT = " + DB.SQLString(_opcionesMoverAnalitica.PlanAnalitico) + "\r\n"
                             + "\t\t\t\t\t\t                AND " + EW_GLOBAL._Consolida("empresa") + "\r\n"
                             + "\t\t\t\t\t\t                AND contapre3Aux.PRESUP = contapre3.PRESUP\r\n"
                             + "\t\t\t\t\t\t                AND contapre3Aux.CUENTA = contapre3.CUENTA\r\n"
                             + "\t\t\t\t\t\t                AND contapre3Aux.MES = contapre3.MES ";

            // Same three cases as the other tables. A changing level 1 needs the triple to have a
            // single row under the current level 1. An unchanged level 1 adds that count only when
            // a non-empty level 2 is being cleared.
            if (_opcionesMoverAnalitica.Nivel1Actual != _opcionesMoverAnalitica.Nivel1Nuevo)
            {
                if (_opcionesMoverAnalitica.Nivel2Actual == "" && _opcionesMoverAnalitica.Nivel2Nuevo == "")
                {
                    sSQLStringAux += "AND (contapre3Aux.SECNIVEL2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Nuevo)
                                        + " OR (contapre3Aux.SECUNDARIA = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Nuevo)
                                        + " AND contapre3Aux.SECNIVEL2 = '')  OR contapre3Aux.SECNIVEL2 != '')) ";
                }
                else
                {
                    sSQLStringAux += "AND (contapre3Aux.SECNIVEL2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Nuevo)
                                        + " OR (contapre3Aux.SECUNDARIA = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Nuevo)
                                        + " AND contapre3Aux.SECNIVEL2 = ''))) ";
                }

                sSQLStringAux += Environment.NewLine;
                sSQLStringAux += @"AND(SELECT COUNT(*)
                                 FROM " + DB.SQLDatabase("GESTION", "CONTAPRE3") + @" contapre3Aux2
                                 WHERE contapre3Aux2.SECUNDARIA = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Actual) + @"
                                        AND contapre3Aux2.PLANCONT = " + DB.SQLString(_opcionesMoverAnalitica.PlanAnalitico) + @"
					                    AND " + EW_GLOBAL._Consolida("empresa") + @"
						                AND contapre3Aux2.PRESUP = contapre3.PRESUP
						                AND contapre3Aux2.CUENTA = contapre3.CUENTA
						                AND contapre3Aux2.MES = contapre3.MES) = 1";
            }
            else
            {
                sSQLStringAux += "AND contapre3Aux.SECNIVEL2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Nuevo) + ") ";
                if (_opcionesMoverAnalitica.Nivel2Actual != "" && _opcionesMoverAnalitica.Nivel2Nuevo == "")
                {
                    sSQLStringAux += Environment.NewLine;
                    sSQLStringAux += @"           AND (SELECT COUNT(*)
                                                 FROM " + DB.SQLDatabase("GESTION", "CONTAPRE3") + @" contapre3Aux2
                                                 WHERE contapre3Aux2.SECUNDARIA = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Actual) + @"
                                                        AND contapre3Aux2.PLANCONT = " + DB.SQLString(_opcionesMoverAnalitica.PlanAnalitico) + @"
                                                        AND " + EW_GLOBAL._Consolida("empresa") + @"
                                                        AND contapre3Aux2.PRESUP = contapre3.PRESUP
                                                        AND contapre3Aux2.CUENTA = contapre3.CUENTA
                                                        AND contapre3Aux2.MES = contapre3.MES) = 1 ";
                }
            }

            sSQLStringAux += Environment.NewLine;

            sSQLStringAux += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Cuenta,
                                "contapre3", "cuenta",
                               brinoria.listados.Clases.Listados._Operador_Condicional.And);

            sSQLStringAux += Environment.NewLine;

            sSQLStringAux += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.PlanAnalitico,
                              "contapre3", "plancont",
                             brinoria.listados.Clases.Listados._Operador_Condicional.And);

            sSQLStringAux += Environment.NewLine;

            // The budget range matches on the presup column, the same column the subqueries
            // correlate on.
            sSQLStringAux += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.PresupuestoContable,
                          "contapre3", "presup",
                         brinoria.listados.Clases.Listados._Operador_Condicional.And);

            sSQLString += Environment.NewLine;
            sSQLString += sSQLStringAux;

            return DB.SQLExec(sSQLString);
        }

        /// <summary>
        /// Same scheme on the GESTION ASIDEFAN table, with rows keyed by code, entry and order and
        /// no company condition. Account, plan and predefined-entry ranges narrow the rows that are
        /// updated.
        /// </summary>
        private bool Realizar_Cambio_AsientosPredefinidos()
        {
            string sSQLString = string.Empty;
            string sSQLStringAux = string.Empty;

            //Objetos para la Query
            sSQLString = " UPDATE " + DB.SQLDatabase("GESTION","ASIDEFAN") + " SET secnivel1 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Nuevo) + ", "
                        + "secnivel2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Nuevo);


            //Objetos donde se busca
            sSQLStringAux = " WHERE secnivel1 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Actual) + " \r\n"
                         + "                                AND secnivel2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Actual) + "\r\n"
                         + "                                AND NOT EXISTS(SELECT asidefanAux.CODIGO,\r\n"
                         + "\t\t\t\t\t\t\t                          asidefanAux.ASIENTO,\r\n"
                         + "\t\t\t\t\t\t\t                          asidefanAux.ORDEN,\r\n"
                         + "\t\t\t\t\t\t                              asidefanAux.SECNIVEL1,\r\n"
                         + "                                                      asidefanAux.SECNIVEL2,\r\n"
                         + "                                                      asidefanAux.[PLAN]\r\n"
                         + "\t\t\t\t\t                    FROM " + DB.SQLDatabase("GESTION", "ASIDEFAN") + " asidefanAux\r\n"
                         + "\t\t\t\t\t                    WHERE asidefanAux.SECNIVEL1 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Nuevo) + "\r\n"
                         + "\t\t\t\t\t\t\t                    AND asidefanAux.[PLAN] = " + DB.SQLString(_opcionesMoverAnalitica.PlanAnalitico) + "\r\n"
                         + "\t\t\t\t\t\t\t                    AND asidefanAux.CODIGO = asidefan.CODIGO\r\n"
                         + "\t\t\t\t\t\t\t                    AND asidefanAux.ASIENTO = asidefan.ASIENTO\r\n"
                         + "\t\t\t\t\t\t\t                    AND asidefanAux.ORDEN = asidefan.ORDEN ";

            // As in the other tables, a changing level 1 requires the code, entry and order to
            // have exactly one row under the current level 1 in the plan, in addition to the NOT
            // EXISTS test.
            if (_opcionesMoverAnalitica.Nivel1Actual != _opcionesMoverAnalitica.Nivel1Nuevo)
            {
                if (_opcionesMoverAnalitica.Nivel2Actual == "" && _opcionesMoverAnalitica.Nivel2Nuevo == "")
                {
                    sSQLStringAux += "AND (asidefanAux.SECNIVEL2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Nuevo)
                                        + " OR (asidefanAux.SECNIVEL1 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Nuevo)
                                        + " AND asidefanAux.SECNIVEL2 = '')  OR asidefanAux.SECNIVEL2 != '')) ";
                }
                else
                {
                    sSQLStringAux += "AND (asidefanAux.SECNIVEL2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Nuevo)
                                        + " OR (asidefanAux.SECNIVEL1 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Nuevo)
                                        + " AND asidefanAux.SECNIVEL2 = ''))) ";
                }

                sSQLStringAux += Environment.NewLine;
                sSQLStringAux += @"AND(SELECT COUNT(*)
                                 FROM " + DB.SQLDatabase("GESTION", "ASIDEFAN") + @" asidefanAux2
                                 WHERE asidefanAux2.SECNIVEL1 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Actual) + @"
                                        AND asidefanAux2.[PLAN] = " + DB.SQLString(_opcionesMoverAnalitica.PlanAnalitico) + @"
							            AND asidefanAux2.CODIGO = asidefan.CODIGO
							            AND asidefanAux2.ASIENTO = asidefan.ASIENTO
							            AND asidefanAux2.ORDEN = asidefan.ORDEN) = 1";
            }
            else
            {
                sSQLStringAux += "AND asidefanAux.SECNIVEL2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Nuevo) + ") ";
                if (_opcionesMoverAnalitica.Nivel2Actual != "" && _opcionesMoverAnalitica.Nivel2Nuevo == "")
                {
                    sSQLStringAux += Environment.NewLine;
                    sSQLStringAux += @"           AND (SELECT COUNT(*)
                                                 FROM " + DB.SQLDatabase("GESTION", "ASIDEFAN") + @" asidefanAux2
                                                 WHERE asidefanAux2.SECNIVEL1 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Actual) + @"
                                                        AND asidefanAux2.[PLAN] = " + DB.SQLString(_opcionesMoverAnalitica.PlanAnalitico) + @"
                                                        AND asidefanAux2.ASIENTO = asidefan.ASIENTO
                                                        AND asidefanAux2.ORDEN = asidefan.ORDEN
                                                        AND asidefanAux2.CODIGO = asidefan.CODIGO) = 1 ";
                }
            }

            sSQLStringAux += Environment.NewLine;

            sSQLStringAux += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Cuenta,
                                "asidefan", "cuenta",
                               brinoria.listados.Clases.Listados._Operador_Condicional.And);

            sSQLStringAux += Environment.NewLine;

            // The plan column here is named PLAN and is written in square brackets, because PLAN
            // is a reserved word in T-SQL.
            sSQLStringAux += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.PlanAnalitico,
                              "asidefan", "[plan]",
                             brinoria.listados.Clases.Listados._Operador_Condicional.And);

            sSQLStringAux += Environment.NewLine;

            sSQLStringAux += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.AsientoPredefinido,
                          "asidefan", "codigo",
                         brinoria.listados.Clases.Listados._Operador_Condicional.And);

            sSQLString += Environment.NewLine;
            sSQLString += sSQLStringAux;

            return DB.SQLExec(sSQLString);
        }

        /// <summary>
        /// Updates OTRASIEN rows through the alias oasien, using an UPDATE ... FROM with an inner
        /// join to ASIENTOS so the entry-number range can filter on the joined asi.numero. Rows are
        /// keyed by entry and account code (ASI, CODCUEN) and scoped by the company condition.
        /// Date, entry, account and plan ranges are appended.
        /// </summary>
        private bool Realizar_Cambio_Asientos()
        {
            string sSQLString = string.Empty;
            string sSQLStringAux = string.Empty;

            //Objetos para la Query
            sSQLString = " UPDATE oasien SET oasien.secundar = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Nuevo) + ", "
                        + "oasien.secnivel2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Nuevo) + "\r\n"
                        + "                        FROM " + DB.SQLDatabase("GESTION", "OTRASIEN") + " oasien \r\n"
                        + "                        INNER JOIN " + DB.SQLDatabase("GESTION", "ASIENTOS") + " asi ON oasien.ASI = asi.ASI ";


            //Objetos donde se busca
            sSQLStringAux = " WHERE oasien.secundar = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Actual) + " \r\n"
                         + "                                 AND oasien.secnivel2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Actual) + " \r\n"
                         + "                                 AND " + EW_GLOBAL._Consolida("oasien.empresa") + "\r\n"
                         + "                                 AND NOT EXISTS(SELECT oasienAux.ASI,\r\n"
                         + "\t\t\t\t\t\t                               oasienAux.SECUNDAR,\r\n"
                         + "                                                       oasienAux.SECNIVEL2,\r\n"
                         + "                                                       oasienAux.PLANCONT\r\n"
                         + "\t\t\t\t\t                            FROM " + DB.SQLDatabase("GESTION", "OTRASIEN") + " oasienAux\t\t\r\n"
                         + "\t\t\t\t\t                            WHERE " + EW_GLOBAL._Consolida("oasienAux.empresa") + "\r\n"
                         + "\t\t\t\t\t\t                              AND oasienAux.SECUNDAR = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Nuevo) + "\r\n"
                         + "                                                      AND oasienAux.PLANCONT = " + DB.SQLString(_opcionesMoverAnalitica.PlanAnalitico) + "\r\n"
                         + "\t\t\t\t\t\t                              AND oasienAux.ASI = oasien.ASI\r\n"
                         + "                                                      AND oasienAux.CODCUEN = oasien.CODCUEN ";

            // Level-2 blocking rules are the same as for the other tables. The difference comes in
            // the count tests added below.
            if (_opcionesMoverAnalitica.Nivel1Actual != _opcionesMoverAnalitica.Nivel1Nuevo)
            {
                if (_opcionesMoverAnalitica.Nivel2Actual == "" && _opcionesMoverAnalitica.Nivel2Nuevo == "")
                {
                    sSQLStringAux += "AND (oasienAux.SECNIVEL2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Nuevo)
                                        + " OR (oasienAux.SECUNDAR = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Nuevo)
                                        + " AND oasienAux.SECNIVEL2 = '')  OR oasienAux.SECNIVEL2 != '')) ";
                }
                else
                {
                    sSQLStringAux += "AND (oasienAux.SECNIVEL2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Nuevo)
                                        + " OR (oasienAux.SECUNDAR = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Nuevo)
                                        + " AND oasienAux.SECNIVEL2 = ''))) ";
                }

                sSQLStringAux += Environment.NewLine;
                // Unlike the other tables, a changing level 1 here also requires that the entry
                // and account have no row with the new level 1 in the plan (the count of 0). This
                // comes on top of the NOT EXISTS test and the single-row count under the current
                // level 1.
                sSQLStringAux += @"AND (SELECT COUNT(*)
                                  FROM " + DB.SQLDatabase("GESTION", "OTRASIEN") + @" oasienAux2
                                  WHERE oasienAux2.SECUNDAR = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Actual) + @"
                                         AND oasienAux2.PLANCONT = " + DB.SQLString(_opcionesMoverAnalitica.PlanAnalitico) + @"
					                     AND " + EW_GLOBAL._Consolida("empresa") + @"
						                 AND oasienAux2.ASI = oasien.ASI
                                         AND oasienAux2.CODCUEN = oasien.CODCUEN) = 1
                             AND (SELECT COUNT(*)
                                  FROM " + DB.SQLDatabase("GESTION", "OTRASIEN") + @" oasienAux3
                                  WHERE oasienAux3.SECUNDAR = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Nuevo) + @"
                                         AND oasienAux3.PLANCONT = " + DB.SQLString(_opcionesMoverAnalitica.PlanAnalitico) + @"
					                     AND " + EW_GLOBAL._Consolida("empresa") + @"
                                         AND oasienAux3.ASI = oasien.ASI
                                         AND oasienAux3.CODCUEN = oasien.CODCUEN) = 0 ";
            }
            else
            {
                // With level 1 unchanged, only an existing line with the new level 2 for the same
                // entry and account blocks the move.
                sSQLStringAux += "AND oasienAux.SECNIVEL2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Nuevo) + ") ";
                if (_opcionesMoverAnalitica.Nivel2Actual != "" && _opcionesMoverAnalitica.Nivel2Nuevo == "")
                {
                    sSQLStringAux += Environment.NewLine;
                    sSQLStringAux += @"           AND (SELECT COUNT(*)
                                                 FROM " + DB.SQLDatabase("GESTION", "OTRASIEN") + @" oasienAux2
                                                 WHERE oasienAux2.SECUNDAR = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Actual) + @"
                                                        AND oasienAux2.PLANCONT = " + DB.SQLString(_opcionesMoverAnalitica.PlanAnalitico) + @"
                                                        AND oasienAux2.ASI = oasien.ASI
					                                    AND " + EW_GLOBAL._Consolida("empresa") + @"
                                                        AND oasienAux2.CODCUEN = oasien.CODCUEN) = 1 ";
                }
            }

            sSQLStringAux += Environment.NewLine;

            // _Filtro_Fecha adds the date range on oasien.fecha. Among these updates only this one
            // uses it, which is why CheckControl_Click enables the date filter when entries are
            // checked.
            sSQLStringAux += _Filtro_Fecha(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha,
                               "oasien", "fecha",
                              brinoria.listados.Clases.Listados._Operador_Condicional.And);

            sSQLStringAux += Environment.NewLine;

            // The entry range filters on the joined ASIENTOS alias, not on OTRASIEN.
            sSQLStringAux += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Asiento,
                          "asi", "numero",
                         brinoria.listados.Clases.Listados._Operador_Condicional.And);

            sSQLStringAux += Environment.NewLine;

            sSQLStringAux += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Cuenta,
                                "oasien", "codcuen",
                               brinoria.listados.Clases.Listados._Operador_Condicional.And);

            sSQLStringAux += Environment.NewLine;

            sSQLStringAux += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.PlanAnalitico,
                               "oasien", "plancont",
                              brinoria.listados.Clases.Listados._Operador_Condicional.And);

            sSQLString += Environment.NewLine;
            sSQLString += sSQLStringAux;

            return DB.SQLExec(sSQLString);
        }

        /// <summary>
        /// Updates the GESTION OTRAS table, keyed by CODIGO, with level 1 in secundaria and no
        /// company condition; account and plan ranges narrow the rows. Unlike the other builders,
        /// the plan and key conditions of the NOT EXISTS subquery are added inside each branch
        /// after the level-2 test, and that group closes the subquery.
        /// </summary>
        private bool Realizar_Cambio_Cuentas()
        {
            string sSQLString = string.Empty;
            string sSQLStringAux = string.Empty;

            //Objetos para la Query
            sSQLString = " UPDATE " + DB.SQLDatabase("GESTION", "OTRAS") + " SET secundaria = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Nuevo) + ", "
                        + "secnivel2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Nuevo);


            //Objetos donde se busca
            sSQLStringAux = " WHERE secundaria = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Actual) + " \r\n"
                         + "                               AND secnivel2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Actual) + " \r\n"
                         + "                               AND NOT EXISTS(SELECT otrasAux.SECUNDARIA,\r\n"
                         + "                                                      otrasAux.SECNIVEL2,\r\n"
                         + "                                                      otrasAux.PLANCONT\r\n"
                         + "\t\t\t\t\t\t\t\t\t\t\t   FROM " + DB.SQLDatabase("GESTION", "OTRAS") + " otrasAux\t\t\r\n"
                         + "\t\t\t\t\t\t\t\t\t\t\t   WHERE otrasAux.SECUNDARIA = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Nuevo) + " ";


            // Changing level 1: the usual level-2 blocking rules apply. Then the plan and account
            // conditions close the subquery, and the account must hold exactly one row under the
            // current level 1 in the plan.
            if (_opcionesMoverAnalitica.Nivel1Actual != _opcionesMoverAnalitica.Nivel1Nuevo)
            {
                if (_opcionesMoverAnalitica.Nivel2Actual == "" && _opcionesMoverAnalitica.Nivel2Nuevo == "")
                {
                    sSQLStringAux += "AND (otrasAux.SECNIVEL2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Nuevo)
                                        + " OR (otrasAux.SECUNDARIA = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Nuevo)
                                        + " AND otrasAux.SECNIVEL2 = '')  OR otrasAux.SECNIVEL2 != '') ";
                }
                else
                {
                    sSQLStringAux += "AND (otrasAux.SECNIVEL2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Nuevo)
                                        + " OR (otrasAux.SECUNDARIA = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Nuevo)
                                        + " AND otrasAux.SECNIVEL2 = '')) ";
                }
                sSQLStringAux += "AND otrasAux.PLANCONT = " + DB.SQLString(_opcionesMoverAnalitica.PlanAnalitico) + @"
                                                    AND otrasAux.CODIGO = otras.CODIGO ) ";

                sSQLStringAux += "AND (SELECT COUNT(*)\r\n"
                                 + "                                  FROM " + DB.SQLDatabase("GESTION", "OTRAS") + " otrasAux2\r\n"
                                 + "                                  WHERE otrasAux2.SECUNDARIA = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Actual) + "\r\n"
                                 + "                                        AND otrasAux2.PLANCONT = " + DB.SQLString(_opcionesMoverAnalitica.PlanAnalitico) + "\r\n"
                                 + "                                        AND otrasAux2.CODIGO = otras.CODIGO) = 1 ";
            }
            else
            {
                // With level 1 unchanged, only a row with the same level 1 and the new level 2 for
                // that account and plan blocks the move.
                sSQLStringAux += "AND otrasAux.SECNIVEL2 = " + DB.SQLString(_opcionesMoverAnalitica.Nivel2Nuevo) + "  \r\n"
                             + "                             AND otrasAux.PLANCONT = " + DB.SQLString(_opcionesMoverAnalitica.PlanAnalitico) + "\r\n"
                             + "                             AND otrasAux.CODIGO = otras.CODIGO ) ";

                // Clearing a non-empty level 2 adds the single-row count under the current level
                // 1, as in the other tables.
                if (_opcionesMoverAnalitica.Nivel2Actual != "" && _opcionesMoverAnalitica.Nivel2Nuevo == "")
                {
                    sSQLStringAux += Environment.NewLine;
                    sSQLStringAux += @"           AND (SELECT COUNT(*)
                                                 FROM " + DB.SQLDatabase("GESTION", "OTRAS") + @" otrasAux2
                                                 WHERE otrasAux2.SECUNDARIA = " + DB.SQLString(_opcionesMoverAnalitica.Nivel1Actual) + @"
                                                    AND otrasAux2.PLANCONT = " + DB.SQLString(_opcionesMoverAnalitica.PlanAnalitico) + @"
                                                    AND otrasAux2.CODIGO = otras.CODIGO) = 1 ";
                }

            }
            sSQLStringAux += Environment.NewLine;

            // The account range matches on codigo, the same column that identifies a row in the
            // subqueries.
            sSQLStringAux += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Cuenta,
                                "otras", "codigo",
                               brinoria.listados.Clases.Listados._Operador_Condicional.And);

            sSQLStringAux += Environment.NewLine;

            sSQLStringAux += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.PlanAnalitico,
                               "otras", "plancont",
                              brinoria.listados.Clases.Listados._Operador_Condicional.And);

            sSQLString += Environment.NewLine;
            sSQLString += sSQLStringAux;

            return DB.SQLExec(sSQLString);
        }

        /// <summary>
        /// Copies the form state into _opcionesMoverAnalitica: the plan, the six table options, and
        /// the current and new level values. _Process calls it before any update, and _Valid calls
        /// it in level mode. Values it does not reassign keep what an earlier call stored. This
        /// applies to the plan when PlanAnaliticoUnico is absent, and to all four levels in code
        /// mode when either code key is absent.
        /// </summary>
        private void InicializarFiltros()
        {
            if (_Filtros.ContainsKey("PlanAnaliticoUnico"))
                _opcionesMoverAnalitica.PlanAnalitico = _Filtros["PlanAnaliticoUnico"].ToString();

            // These options are read through the lXxx keys of _Opcion_Logico, not the chXxx
            // checkbox keys used by the event handlers.
            _opcionesMoverAnalitica.Almacenes = _Opcion_Logico("lAlmacenes");
            _opcionesMoverAnalitica.Amortizaciones = _Opcion_Logico("lAmortizaciones");
            _opcionesMoverAnalitica.Cuentas = _Opcion_Logico("lCuentas");
            _opcionesMoverAnalitica.Asientos = _Opcion_Logico("lAsientos");
            _opcionesMoverAnalitica.ContabilidadPresupuestaria = _Opcion_Logico("lContabilidadpresup");
            _opcionesMoverAnalitica.AsientosPredefinidos = _Opcion_Logico("lAsientospredefinid");
            
            if (_lImputarPorCodigoAnalitico)
            {
                // Both codes are parsed only when the current and the new code are both present,
                // the same pairing _Valid requires.
                if((_Filtros.ContainsKey("CodigoAnaliticoUnico") && _Filtros.ContainsKey("CodigoAnalitico1Unico")))
                {
                    string cod = string.Empty;
                    int iPunto = 0;
                    // Level values are padded with spaces to the configured width of analytic
                    // fields, read through the wn_secundarias length entry. PadRight leaves longer
                    // values unchanged.
                    int iLongitudNiveles = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_secundarias));

                    cod = _Filtros["CodigoAnaliticoUnico"].ToString();
                    // A code is split at its first dot into level 1 and level 2. With a width of
                    // 5, "AB.CD" gives "AB   " and "CD   ".
                    iPunto = cod.IndexOf(".");
                    if (iPunto < 0)
                    {
                        // Without a dot, the code's trailing spaces mark the end of level 1, and
                        // whatever starts one position later becomes level 2. With a width of 5,
                        // "ABC" gives level 1 "ABC  " and, because Math.Min keeps the start at 3,
                        // an empty level 2 padded to five spaces. "AB   " gives level 1 "AB   "
                        // and a level 2 of five spaces.
                        _opcionesMoverAnalitica.Nivel1Actual = cod.Substring(0, cod.TrimEnd().Length).PadRight(iLongitudNiveles, ' ');
                        _opcionesMoverAnalitica.Nivel2Actual = cod.Substring(Math.Min(cod.TrimEnd().Length + 1, cod.Length)).PadRight(iLongitudNiveles, ' ');
                    }
                    else
                    {
                        _opcionesMoverAnalitica.Nivel1Actual = cod.Substring(0, iPunto).PadRight(iLongitudNiveles, ' ');
                        _opcionesMoverAnalitica.Nivel2Actual = cod.Substring(iPunto + 1).PadRight(iLongitudNiveles, ' ');
                    }
                    // The new code goes through the same split to produce Nivel1Nuevo and
                    // Nivel2Nuevo.
                    cod = _Filtros["CodigoAnalitico1Unico"].ToString();
                    iPunto = cod.IndexOf(".");
                    if (iPunto < 0)
                    {
                        _opcionesMoverAnalitica.Nivel1Nuevo = cod.Substring(0, cod.TrimEnd().Length).PadRight(iLongitudNiveles, ' ');
                        _opcionesMoverAnalitica.Nivel2Nuevo = cod.Substring(Math.Min(cod.TrimEnd().Length + 1, cod.Length)).PadRight(iLongitudNiveles, ' ');
                    }
                    else
                    {
                        _opcionesMoverAnalitica.Nivel1Nuevo = cod.Substring(0, iPunto).PadRight(iLongitudNiveles, ' ');
                        _opcionesMoverAnalitica.Nivel2Nuevo = cod.Substring(iPunto + 1).PadRight(iLongitudNiveles, ' ');
                    }
                }
            }
            else
            {
                // Level mode takes the raw filter values without padding. The level-1 pair is used
                // only when both current and new are present; otherwise both become empty, so they
                // compare equal in _Valid and in the builders.
                if (_Filtros.ContainsKey("txtAnalitica1NivelUnico") && _Filtros.ContainsKey("txtAnalitica1Nivel1Unico"))
                {
                    _opcionesMoverAnalitica.Nivel1Actual = _Filtros["txtAnalitica1NivelUnico"].ToString();
                    _opcionesMoverAnalitica.Nivel1Nuevo = _Filtros["txtAnalitica1Nivel1Unico"].ToString();
                }
                else
                {
                    _opcionesMoverAnalitica.Nivel1Actual = string.Empty;
                    _opcionesMoverAnalitica.Nivel1Nuevo = string.Empty;
                }
                // Level 2 starts empty and each side is filled in on its own. A current level 2
                // without a new one leaves Nivel2Nuevo empty, and the update then writes that
                // empty value as the new level 2.
                _opcionesMoverAnalitica.Nivel2Actual = string.Empty;
                _opcionesMoverAnalitica.Nivel2Nuevo = string.Empty;

                if (_Filtros.ContainsKey("txtAnalitica2NivelUnico") || _Filtros.ContainsKey("txtAnalitica2Nivel2Unico"))
                {
                    if (_Filtros.ContainsKey("txtAnalitica2NivelUnico"))
                    {
                        _opcionesMoverAnalitica.Nivel2Actual = _Filtros["txtAnalitica2NivelUnico"].ToString();
                    }
                    if (_Filtros.ContainsKey("txtAnalitica2Nivel2Unico"))
                    {
                        _opcionesMoverAnalitica.Nivel2Nuevo = _Filtros["txtAnalitica2Nivel2Unico"].ToString();
                    }

                }
            }
        }

        //Controles de Opciones que Controlan la visibilidad de Filtros
        private void CheckControl_Click(object sender, EventArgs e)
        {
            // Runs on every option checkbox click and recomputes, from the state of all six
            // checkboxes, which range filters are enabled. A filter that no checked table uses is
            // disabled, emptied on both sides and set to _Todos, so limits left over from a
            // deselected table are cleared. The date filter is reset to the period start and end
            // from the globals instead, with today as the fallback. Each control is read by direct
            // indexing, so every key must exist in the dictionaries.
            if (((objetos.ewcheckbox)diccionarioControlesOpciones["chAsientos"]).Checked ||
                ((objetos.ewcheckbox)diccionarioControlesOpciones["chContabilidadpresup"]).Checked)
            {
                ((txtbox.UserControls.txtFechaDesdeHasta)diccionarioControlesFiltros["txtFechaDesdeHasta"]).Enabled = true;
            }
            else
            {
                ((txtbox.UserControls.txtFechaDesdeHasta)diccionarioControlesFiltros["txtFechaDesdeHasta"]).Enabled = false;
                ((txtbox.UserControls.txtFechaDesdeHasta)diccionarioControlesFiltros["txtFechaDesdeHasta"])._Desde = ((DateTime)EW_GLOBAL._GetVariable("wd_periodoini", DateTime.Today)).ToString(EW_GLOBAL._CustomFormatDate);
                ((txtbox.UserControls.txtFechaDesdeHasta)diccionarioControlesFiltros["txtFechaDesdeHasta"])._Hasta = ((DateTime)EW_GLOBAL._GetVariable("wd_periodofin", DateTime.Today)).ToString(EW_GLOBAL._CustomFormatDate);
                ((txtbox.UserControls.txtFechaDesdeHasta)diccionarioControlesFiltros["txtFechaDesdeHasta"])._oFiltroDesde._Codigo = ((DateTime)EW_GLOBAL._GetVariable("wd_periodoini", DateTime.Today)).ToString(EW_GLOBAL._CustomFormatDate);
                ((txtbox.UserControls.txtFechaDesdeHasta)diccionarioControlesFiltros["txtFechaDesdeHasta"])._oFiltroHasta._Codigo = ((DateTime)EW_GLOBAL._GetVariable("wd_periodofin", DateTime.Today)).ToString(EW_GLOBAL._CustomFormatDate);
                // _Todos is written only when it is currently false.
                if (!((txtbox.UserControls.txtFechaDesdeHasta)diccionarioControlesFiltros["txtFechaDesdeHasta"])._Todos)
                    ((txtbox.UserControls.txtFechaDesdeHasta)diccionarioControlesFiltros["txtFechaDesdeHasta"])._Todos = true;
            }

            // The entry range is used only by the OTRASIEN update, through the join in
            // Realizar_Cambio_Asientos.
            if (((objetos.ewcheckbox)diccionarioControlesOpciones["chAsientos"]).Checked)
            {
                ((txtbox.UserControls.txtAsientoDesdeHasta)diccionarioControlesFiltros["txtAsientoDesdeHasta"]).Enabled = true;
            }
            else
            {
                ((txtbox.UserControls.txtAsientoDesdeHasta)diccionarioControlesFiltros["txtAsientoDesdeHasta"]).Enabled = false;
                ((txtbox.UserControls.txtAsientoDesdeHasta)diccionarioControlesFiltros["txtAsientoDesdeHasta"])._Desde = "";
                ((txtbox.UserControls.txtAsientoDesdeHasta)diccionarioControlesFiltros["txtAsientoDesdeHasta"])._Hasta = "";
                ((txtbox.UserControls.txtAsientoDesdeHasta)diccionarioControlesFiltros["txtAsientoDesdeHasta"])._oFiltroDesde._Codigo = "";
                ((txtbox.UserControls.txtAsientoDesdeHasta)diccionarioControlesFiltros["txtAsientoDesdeHasta"])._oFiltroHasta._Codigo = "";
                if (!((txtbox.UserControls.txtAsientoDesdeHasta)diccionarioControlesFiltros["txtAsientoDesdeHasta"])._Todos)
                    ((txtbox.UserControls.txtAsientoDesdeHasta)diccionarioControlesFiltros["txtAsientoDesdeHasta"])._Todos = true;
            }

            // The warehouse range is used only by the ALMA_ANALI update.
            if (((objetos.ewcheckbox)diccionarioControlesOpciones["chAlmacenes"]).Checked)
            {
                ((txtbox.UserControls.txtAlmacenDesdeHasta)diccionarioControlesFiltros["txtAlmacenDesdeHasta"]).Enabled = true;
            }
            else
            {
                ((txtbox.UserControls.txtAlmacenDesdeHasta)diccionarioControlesFiltros["txtAlmacenDesdeHasta"]).Enabled = false;
                ((txtbox.UserControls.txtAlmacenDesdeHasta)diccionarioControlesFiltros["txtAlmacenDesdeHasta"])._Desde = "";
                ((txtbox.UserControls.txtAlmacenDesdeHasta)diccionarioControlesFiltros["txtAlmacenDesdeHasta"])._Hasta = "";
                ((txtbox.UserControls.txtAlmacenDesdeHasta)diccionarioControlesFiltros["txtAlmacenDesdeHasta"])._oFiltroDesde._Codigo = "";
                ((txtbox.UserControls.txtAlmacenDesdeHasta)diccionarioControlesFiltros["txtAlmacenDesdeHasta"])._oFiltroHasta._Codigo = "";
                if (!((txtbox.UserControls.txtAlmacenDesdeHasta)diccionarioControlesFiltros["txtAlmacenDesdeHasta"])._Todos)
                    ((txtbox.UserControls.txtAlmacenDesdeHasta)diccionarioControlesFiltros["txtAlmacenDesdeHasta"])._Todos = true;
            }


            // The account range is used by five of the six updates. The ALMA_ANALI update is the
            // only one without it, so checking chAlmacenes alone does not enable it.
            if (((objetos.ewcheckbox)diccionarioControlesOpciones["chCuentas"]).Checked ||
                ((objetos.ewcheckbox)diccionarioControlesOpciones["chAsientos"]).Checked ||
                ((objetos.ewcheckbox)diccionarioControlesOpciones["chAsientospredefinid"]).Checked ||
                ((objetos.ewcheckbox)diccionarioControlesOpciones["chAmortizaciones"]).Checked ||
                ((objetos.ewcheckbox)diccionarioControlesOpciones["chContabilidadpresup"]).Checked)
            {
                ((txtbox.UserControls.txtCuentaDesdeHasta)diccionarioControlesFiltros["txtCuentaDesdeHasta"]).Enabled = true;
            }
            else
            {
                ((txtbox.UserControls.txtCuentaDesdeHasta)diccionarioControlesFiltros["txtCuentaDesdeHasta"]).Enabled = false;
                ((txtbox.UserControls.txtCuentaDesdeHasta)diccionarioControlesFiltros["txtCuentaDesdeHasta"])._Desde = "";
                ((txtbox.UserControls.txtCuentaDesdeHasta)diccionarioControlesFiltros["txtCuentaDesdeHasta"])._Hasta = "";
                ((txtbox.UserControls.txtCuentaDesdeHasta)diccionarioControlesFiltros["txtCuentaDesdeHasta"])._oFiltroDesde._Codigo = "";
                ((txtbox.UserControls.txtCuentaDesdeHasta)diccionarioControlesFiltros["txtCuentaDesdeHasta"])._oFiltroHasta._Codigo = "";
                if (!((txtbox.UserControls.txtCuentaDesdeHasta)diccionarioControlesFiltros["txtCuentaDesdeHasta"])._Todos)
                    ((txtbox.UserControls.txtCuentaDesdeHasta)diccionarioControlesFiltros["txtCuentaDesdeHasta"])._Todos = true;
            }

            // The budget range is used only by the CONTAPRE3 update, through its presup column.
            if (((objetos.ewcheckbox)diccionarioControlesOpciones["chContabilidadpresup"]).Checked)
            {
                ((txtbox.UserControls.txtPresupuestoContableDesdeHasta)diccionarioControlesFiltros["txtPresupuestoContableDesdeHasta"]).Enabled = true;
            }
            else
            {
                ((txtbox.UserControls.txtPresupuestoContableDesdeHasta)diccionarioControlesFiltros["txtPresupuestoContableDesdeHasta"]).Enabled = false;
                ((txtbox.UserControls.txtPresupuestoContableDesdeHasta)diccionarioControlesFiltros["txtPresupuestoContableDesdeHasta"])._Desde = "";
                ((txtbox.UserControls.txtPresupuestoContableDesdeHasta)diccionarioControlesFiltros["txtPresupuestoContableDesdeHasta"])._Hasta = "";
                ((txtbox.UserControls.txtPresupuestoContableDesdeHasta)diccionarioControlesFiltros["txtPresupuestoContableDesdeHasta"])._oFiltroDesde._Codigo = "";
                ((txtbox.UserControls.txtPresupuestoContableDesdeHasta)diccionarioControlesFiltros["txtPresupuestoContableDesdeHasta"])._oFiltroHasta._Codigo = "";
                if (!((txtbox.UserControls.txtPresupuestoContableDesdeHasta)diccionarioControlesFiltros["txtPresupuestoContableDesdeHasta"])._Todos)
                    ((txtbox.UserControls.txtPresupuestoContableDesdeHasta)diccionarioControlesFiltros["txtPresupuestoContableDesdeHasta"])._Todos = true;
            }

            // The reference range is used only by the PI_SECUN update.
            if (((objetos.ewcheckbox)diccionarioControlesOpciones["chAmortizaciones"]).Checked)
            {
                ((txtbox.UserControls.txtReferenciaDesdeHasta)diccionarioControlesFiltros["txtReferenciaDesdeHasta"]).Enabled = true;
            }
            else
            {
                ((txtbox.UserControls.txtReferenciaDesdeHasta)diccionarioControlesFiltros["txtReferenciaDesdeHasta"]).Enabled = false;
                ((txtbox.UserControls.txtReferenciaDesdeHasta)diccionarioControlesFiltros["txtReferenciaDesdeHasta"])._Desde = "";
                ((txtbox.UserControls.txtReferenciaDesdeHasta)diccionarioControlesFiltros["txtReferenciaDesdeHasta"])._Hasta = "";
                ((txtbox.UserControls.txtReferenciaDesdeHasta)diccionarioControlesFiltros["txtReferenciaDesdeHasta"])._oFiltroDesde._Codigo = "";
                ((txtbox.UserControls.txtReferenciaDesdeHasta)diccionarioControlesFiltros["txtReferenciaDesdeHasta"])._oFiltroHasta._Codigo = "";
                if (!((txtbox.UserControls.txtReferenciaDesdeHasta)diccionarioControlesFiltros["txtReferenciaDesdeHasta"])._Todos)
                    ((txtbox.UserControls.txtReferenciaDesdeHasta)diccionarioControlesFiltros["txtReferenciaDesdeHasta"])._Todos = true;
            }


            // The predefined-entry range is used only by the ASIDEFAN update, through its codigo
            // column.
            if (((objetos.ewcheckbox)diccionarioControlesOpciones["chAsientospredefinid"]).Checked)
            {
                ((txtbox.UserControls.txtPredefinidoDesdeHasta)diccionarioControlesFiltros["txtPredefinidoDesdeHasta"]).Enabled = true;
            }
            else
            {
                ((txtbox.UserControls.txtPredefinidoDesdeHasta)diccionarioControlesFiltros["txtPredefinidoDesdeHasta"]).Enabled = false;
                ((txtbox.UserControls.txtPredefinidoDesdeHasta)diccionarioControlesFiltros["txtPredefinidoDesdeHasta"])._Desde = "";
                ((txtbox.UserControls.txtPredefinidoDesdeHasta)diccionarioControlesFiltros["txtPredefinidoDesdeHasta"])._Hasta = "";
                ((txtbox.UserControls.txtPredefinidoDesdeHasta)diccionarioControlesFiltros["txtPredefinidoDesdeHasta"])._oFiltroDesde._Codigo = "";
                ((txtbox.UserControls.txtPredefinidoDesdeHasta)diccionarioControlesFiltros["txtPredefinidoDesdeHasta"])._oFiltroHasta._Codigo = "";
                if (!((txtbox.UserControls.txtPredefinidoDesdeHasta)diccionarioControlesFiltros["txtPredefinidoDesdeHasta"])._Todos)
                    ((txtbox.UserControls.txtPredefinidoDesdeHasta)diccionarioControlesFiltros["txtPredefinidoDesdeHasta"])._Todos = true;
            }
        }

        /// <summary>
        /// Opens a modal informational form on the help page for this process. The page address is
        /// built from a base address held in a global variable plus a fixed relative path.
        /// </summary>
        private void Ewbutton_Click(object sender, EventArgs e)
        {
            new formul.Forms.frmInformativo(true)
            {
                _Web = EW_GLOBAL._GetVariable("wc_DescargasSage50").ToString() + "help/mover_analitica.html"
            }.ShowDialog();
        }

        /// <summary>
        /// Called when either side of the plan range changes its code, so values picked under the
        /// old plan are cleared. In code mode both code range controls are emptied; in level mode
        /// only the level controls whose keys end in 1 are emptied. Each control is checked for
        /// presence first.
        /// </summary>
        private void ResetearFiltros_NivelesAnaliticos()
        {
            if (_lImputarPorCodigoAnalitico)
            {
                if (diccionarioControlesFiltros.ContainsKey("txtCodAnaliticoDesdeHasta"))
                {
                    ((txtbox.UserControls.txtCodAnaliticoDesdeHasta)diccionarioControlesFiltros["txtCodAnaliticoDesdeHasta"])._oFiltroDesde._Codigo = string.Empty;
                    ((txtbox.UserControls.txtCodAnaliticoDesdeHasta)diccionarioControlesFiltros["txtCodAnaliticoDesdeHasta"])._oFiltroHasta._Codigo = string.Empty;
                    ((txtbox.UserControls.txtCodAnaliticoDesdeHasta)diccionarioControlesFiltros["txtCodAnaliticoDesdeHasta"])._Desde = string.Empty;
                    ((txtbox.UserControls.txtCodAnaliticoDesdeHasta)diccionarioControlesFiltros["txtCodAnaliticoDesdeHasta"])._Hasta = string.Empty;
                }
                if (diccionarioControlesFiltros.ContainsKey("txtCodAnaliticoDesdeHasta1"))
                {
                    ((txtbox.UserControls.txtCodAnaliticoDesdeHasta)diccionarioControlesFiltros["txtCodAnaliticoDesdeHasta1"])._oFiltroDesde._Codigo = string.Empty;
                    ((txtbox.UserControls.txtCodAnaliticoDesdeHasta)diccionarioControlesFiltros["txtCodAnaliticoDesdeHasta1"])._oFiltroHasta._Codigo = string.Empty;
                    ((txtbox.UserControls.txtCodAnaliticoDesdeHasta)diccionarioControlesFiltros["txtCodAnaliticoDesdeHasta1"])._Desde = string.Empty;
                    ((txtbox.UserControls.txtCodAnaliticoDesdeHasta)diccionarioControlesFiltros["txtCodAnaliticoDesdeHasta1"])._Hasta = string.Empty;

                }
            }
            else
            {
                // The level controls without the trailing 1 keep their values when the plan
                // changes.
                if (diccionarioControlesFiltros.ContainsKey("txtAnaliticaNivel1DesdeHasta1"))
                {
                    ((txtbox.UserControls.txtAnaliticaNivel1DesdeHasta)diccionarioControlesFiltros["txtAnaliticaNivel1DesdeHasta1"])._oFiltroDesde._Codigo = string.Empty;
                    ((txtbox.UserControls.txtAnaliticaNivel1DesdeHasta)diccionarioControlesFiltros["txtAnaliticaNivel1DesdeHasta1"])._oFiltroHasta._Codigo = string.Empty;
                    ((txtbox.UserControls.txtAnaliticaNivel1DesdeHasta)diccionarioControlesFiltros["txtAnaliticaNivel1DesdeHasta1"])._Desde = string.Empty;
                    ((txtbox.UserControls.txtAnaliticaNivel1DesdeHasta)diccionarioControlesFiltros["txtAnaliticaNivel1DesdeHasta1"])._Hasta = string.Empty;
                }
                if (diccionarioControlesFiltros.ContainsKey("txtAnaliticaNivel2DesdeHasta1"))
                {
                    ((txtbox.UserControls.txtAnaliticaNivel2DesdeHasta)diccionarioControlesFiltros["txtAnaliticaNivel2DesdeHasta1"])._oFiltroDesde._Codigo = string.Empty;
                    ((txtbox.UserControls.txtAnaliticaNivel2DesdeHasta)diccionarioControlesFiltros["txtAnaliticaNivel2DesdeHasta1"])._oFiltroHasta._Codigo = string.Empty;
                    ((txtbox.UserControls.txtAnaliticaNivel2DesdeHasta)diccionarioControlesFiltros["txtAnaliticaNivel2DesdeHasta1"])._Desde = string.Empty;
                    ((txtbox.UserControls.txtAnaliticaNivel2DesdeHasta)diccionarioControlesFiltros["txtAnaliticaNivel2DesdeHasta1"])._Hasta = string.Empty;
                }
            }
        }

        /// <summary>
        /// Runs after the plan range has been validated. In code mode it limits the code lookup on
        /// the "Hasta" side of both code controls to the plan on the "Desde" side, then refreshes
        /// them. In level mode it does nothing.
        /// </summary>
        private void ControlPlanAnalitico_Validated(object sender, EventArgs e)
        {
            if (diccionarioControlesFiltros.ContainsKey("txtPlanAnaliticoDesdeHasta"))
            {
                var controlPlan = (txtbox.UserControls.txtPlanAnaliticoDesdeHasta)diccionarioControlesFiltros["txtPlanAnaliticoDesdeHasta"];
                // Single quotes are doubled so that a plan code containing one stays a valid
                // literal; for a plan X'Y the condition becomes p.codigo = 'X''Y'.
                string codBusq = $"p.codigo = '{controlPlan._Desde?.Replace("'", "''")}'";

                // With no plan entered, the lookup condition is cleared, so codes from any plan
                // can be chosen.
                if(string.IsNullOrEmpty(controlPlan._Desde))
                {
                    codBusq = string.Empty;
                }

                // Only the code controls take a plan-bound lookup here; the level controls are
                // cleared by ResetearFiltros_NivelesAnaliticos instead.
                if (_lImputarPorCodigoAnalitico)
                {
                    if (diccionarioControlesFiltros.ContainsKey("txtCodAnaliticoDesdeHasta"))
                    {
                        ((txtbox.UserControls.txtCodAnaliticoDesdeHasta)diccionarioControlesFiltros["txtCodAnaliticoDesdeHasta"])._oFiltroHasta._Browser_Condicion = codBusq;
                        ((txtbox.UserControls.txtCodAnaliticoDesdeHasta)diccionarioControlesFiltros["txtCodAnaliticoDesdeHasta"])._oFiltroHasta._Mensaje_No_Existe = "El código analítico no existe en el plan seleccionado.";
                        ((txtbox.UserControls.txtCodAnaliticoDesdeHasta)diccionarioControlesFiltros["txtCodAnaliticoDesdeHasta"])._oFiltroHasta.Refresh();
                    }
                    if (diccionarioControlesFiltros.ContainsKey("txtCodAnaliticoDesdeHasta1"))
                    {
                        ((txtbox.UserControls.txtCodAnaliticoDesdeHasta)diccionarioControlesFiltros["txtCodAnaliticoDesdeHasta1"])._oFiltroHasta._Browser_Condicion = codBusq;
                        ((txtbox.UserControls.txtCodAnaliticoDesdeHasta)diccionarioControlesFiltros["txtCodAnaliticoDesdeHasta1"])._oFiltroHasta._Mensaje_No_Existe = "El código analítico no existe en el plan seleccionado.";
                        ((txtbox.UserControls.txtCodAnaliticoDesdeHasta)diccionarioControlesFiltros["txtCodAnaliticoDesdeHasta1"])._oFiltroHasta.Refresh();
                    }
                }
            }
        }
    }
}
