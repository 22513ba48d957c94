/*
 * Loads, reloads, saves and cancels the current record of a maintenance entity, and passes each
 * step on to the related child maintenances in _ListewManteTRel. _Load either rebuilds empty
 * fields when _Codigo is blank, or copies the stored row from _dicRegCodigo into each field's old
 * and new values and then loads the children. _Save validates, builds an insert or update with
 * CreateSQL, runs it, tries to carry the record into the next exercise, and saves the children.
 * Addon hooks run before and after load and save, and a Before hook returning false stops the
 * operation. With lActivoLogController on, a property snapshot taken at load is compared with the
 * current properties at save for logging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Newtonsoft.Json;
using brinoria.interficies;
using brinoria.db;
using brinoria.functions;
using brinoria.enumerations;
using System.ComponentModel.DataAnnotations;

namespace brinoria.ewbase {
    public partial class ewMante : ewEntidad, IMante, IDisposable, IGestionDocumental {

        /// <summary>
        /// Carga el registro indicado en la propiedad _Codigo.
        /// </summary>
        public override void _Load() {
            // A Before addon that returns false stops the load before any field is touched.
            if (!_Addons_Load(TipoExecute.Before)) return;
            _Obtener_Propiedades_Grafica("");
            _DescargarDatos();
            // With no code there is no row to read, so fields are rebuilt with _CrearCampos(true)
            // and every child is cleared; the After addon runs only when fields exist.
            if (String.IsNullOrEmpty(_Codigo)) {
                if (this._lisCampos.Count > 0) {
                    this._CrearCampos(true);
                    foreach (IManteTRel mante in _ListewManteTRel) {
                        mante._Clear();
                    }
                    _Addons_Load(TipoExecute.After);
                }
                if (this._FormMante != null) {
                    // The form is refreshed only when _lRefresh is false.
                    if (!_lRefresh) if (this._FormMante != null) ((dynamic)this._FormMante)._Refresh();
                }
                if (ewMante.lActivoLogController && _Estado != _EstadosMantenimiento.EntrandoNuevo) {
                    this._dicGetPropiedadesInicio = (String.IsNullOrWhiteSpace(this._Codigo)) ? null : this._GetPropiedades();
                } else {
                    this._dicGetPropiedadesInicio = null;
                }
            } else {
                this._lTodos = true;
                // Fields are created only if none exist yet, so field objects that already exist
                // are reused and overwritten in place.
                if (this._lisCampos.Count == 0) this._CrearCampos(true);
                this.ObtenerRegistroClave();
                foreach (var loCampo in this._dicRegCodigo) {
                    ewCampo loEWCampo = null;
                    // Column keys are matched upper-cased, and columns with no matching field are
                    // ignored.
                    if (this._lisCampos.ContainsKey(loCampo.Key.ToUpper())) {
                        loEWCampo = this._lisCampos[loCampo.Key.ToUpper()];
                        Boolean lbCanRaise = false;
                        lbCanRaise = loEWCampo._CanRaiseEvents;
                        // Event raising is switched off while old and new values are set, then
                        // restored to its previous setting, so the assignments made by the load
                        // raise no events.
                        loEWCampo._CanRaiseEvents = false;
                        // Values of char fields are right-trimmed, so "ABC   " becomes "ABC", and
                        // new and old values start out equal.
                        if (loEWCampo._Tipo == "char") loEWCampo._OldVal = loCampo.Value.ToString().TrimEnd(); else loEWCampo._OldVal = loCampo.Value;
                        loEWCampo._NewVal = loEWCampo._OldVal;
                        loEWCampo._CanRaiseEvents = lbCanRaise;
                    }
                }
                _Addons_Load(TipoExecute.After);
                foreach (IManteTRel mante in _ListewManteTRel) {
                    mante._Load();
                }
                // In the new-entry state the loaded record feeds _New(""), and no log baseline is
                // kept.
                if (_Estado == _EstadosMantenimiento.EntrandoNuevo) {
                    _New("");
                    this._dicGetPropiedadesInicio = null;
                } else if (ewMante.lActivoLogController) {
                    //activamos los dicionarios de propiedades para funciones de LOG
                    this._dicGetPropiedadesInicio = (String.IsNullOrWhiteSpace(this._Codigo)) ? null : this._GetPropiedades();
                }
            }
        }
        /// <summary>
        /// Recarga el registro activo en mantenimiento.
        /// </summary>
        public virtual void _Reload() {
            // A blank code does nothing. Otherwise the code is cleared and set back before
            // loading, so the setter sees two real assignments instead of the same value again.
            if (!string.IsNullOrEmpty(this._Codigo)) {
                string lcCodigo = this._Codigo;
                this._Codigo = "";
                this._Codigo = lcCodigo;
                this._Load();
            }
        }
        /// <summary>
        /// Validation runs only when _oValidation exists and the record is being edited or entered,
        /// and it passes only if Validate returns no results.
        /// </summary>
        public virtual bool _Save_Before() {
            if (_oValidation != null) {
                if (_Estado == _EstadosMantenimiento.EditandoRegistro || _Estado == _EstadosMantenimiento.EntrandoNuevo)
                    return Validate().Count() == 0;
            }
            return true;
        }
        public virtual void _Save_After(bool tlOk) { }
        public virtual void _Cancel() {
            foreach (IManteTRel mante in _ListewManteTRel) {
                mante._Cancel();
            }
            _Addons_Cancel(TipoExecute.Before);
        }

        /// <summary>
        /// Guarda los datos del registro, lo inserta si no existe o hace un update si ya existe.
        /// </summary>
        /// <returns>true -> Guardado correcto del registro. </returns>
        public override bool _Save() {
            string lcEjercicioSiguiente = "";
            bool llOk = false;
            // These columns are written on every update even when they have not changed.
            List<string> loCamposIncluir = new List<string> { "MODIFIED", "COM_FECHA", "COM_ESTADO", "GUID_ID", "VALIDCHECK"};
            // Reset first so the early returns below leave _bIsNew false.
            this._bIsNew = false;
            if (this._lisCampos.Count == 0)
                return false;
            if (string.IsNullOrWhiteSpace(_Codigo)) {
                _Error_Message = "No se está mostrando ningún registro.";
                return false;
            }
            if (!_Addons_Save(TipoExecute.Before))
                return false;
            if ((this._Estado == _EstadosMantenimiento.EntrandoNuevo || this._Estado == _EstadosMantenimiento.EditandoRegistro)) {
                // A missing name fails the save unless the form uses data-annotation validation.
                // In that case the save goes on and the check is left to the annotations.
                if (ValidarCampoNombre && string.IsNullOrWhiteSpace(_Nombre)) {
                    _Error_Message = "Es obligatorio cumplimentar el campo Nombre.";
                    if (_FormMante != null && !((dynamic)_FormMante)._ActivateValidationDataAnnotation)
                        ((dynamic)_FormMante)._SetError_OnControl("_Nombre", _Error_Message);
                    if (_FormMante == null || !((dynamic)_FormMante)._ActivateValidationDataAnnotation)
                        return false;
                }
            }
            // Reset on each save, so that a failed save does not report the transfer of an earlier
            // one.
            _ResultadoTraspasoSiguienteEjercicio = ResultadoTraspasoSiguienteEjercicio.NoTraspasado;
            if (!this._Save_Before()) return false;
            //lLog
            if (ewMante.lActivoLogController && _Estado != _EstadosMantenimiento.EntrandoNuevo && this._lLog == null) //Si no existia, se guarda y se marca como null.
            {
                // Logged only while _lLog is null, comparing the load baseline with the current
                // properties; the baseline then becomes the current state so later comparisons
                // start from this save.
                this._lLog = FUNCTIONS._LogController()?._Log(this, this._dicGetPropiedadesInicio, (String.IsNullOrWhiteSpace(this._Codigo)) ? null : this._GetPropiedades());
                //Si no existía, con el dato guardado hara un update.
                this._dicGetPropiedadesInicio = this._GetPropiedades();
            }
            // Insert or update is chosen by whether the row exists in the database, not by
            // _Estado.
            this._bIsNew = !_Existe_Registro();
            // An insert writes every field. An update writes only changed fields plus those in
            // loCamposIncluir.
            List<KeyValuePair<string, ewCampo>> loCampos = _bIsNew
                    ? this._lisCampos.ToList()
                    : this._lisCampos.Where(f => f.Value._Changed() || loCamposIncluir.Contains(f.Value._Key.ToUpper())).ToList();
            if (llOk = DB.SQLExec(this.CreateSQL(this._bIsNew, loCampos, DB.Ejercicio_EW))) {
                // The next exercise is the current one plus one, so "10" becomes "11". A
                // non-numeric exercise makes Convert.ToInt32 throw.
                lcEjercicioSiguiente = Convert.ToString(Convert.ToInt32(DB.Ejercicio_EW) + 1);
                this._ResultadoTraspasoSiguienteEjercicio = this.TraspasarSiguienteEjercicio(this._bIsNew || this._Estado == _EstadosMantenimiento.EntrandoNuevo, lcEjercicioSiguiente);
                // After a successful write, old values take the new ones, so these fields no
                // longer count as changed.
                loCampos.ForEach(f => { f.Value._OldVal = f.Value._NewVal; });
            } else {
                // The database error is kept, but the children are still saved below.
                _Error_Message = DB.Error_Message;
            }
            foreach (IManteTRel mante in _ListewManteTRel) {
                AccionTraspasoUltimoEjercicio accionTraspaso = AccionTraspasoUltimoEjercicio.Nada;
                // A child gets a transfer action only if the parent has one and the parent's own
                // transfer came back NoProcesado or NoTraspasado; otherwise the child gets Nada.
                if (this._TraspasoUltimoEjercicio != AccionTraspasoUltimoEjercicio.Nada) {
                    if (_ResultadoTraspasoSiguienteEjercicio == ResultadoTraspasoSiguienteEjercicio.NoProcesado ||
                        _ResultadoTraspasoSiguienteEjercicio == ResultadoTraspasoSiguienteEjercicio.NoTraspasado) {
                        accionTraspaso = GetAccionTraspasoSiguienteEjercicio(this._bIsNew || this._Estado == _EstadosMantenimiento.EntrandoNuevo, mante);
                    }
                }

                // The parent reference and the action are set on each child before its own _Save.
                mante._ewMantePrincipal = this;
                mante._TraspasoUltimoEjercicio = accionTraspaso;
                mante._Save();
            }
            // Skipped in the new-entry state, so here the first argument is just _bIsNew.
            if (this._Estado != _EstadosMantenimiento.EntrandoNuevo) {
                InfoTraspaso(this._bIsNew || this._Estado == _EstadosMantenimiento.EntrandoNuevo, lcEjercicioSiguiente);
            }
            _Save_After(llOk);
            // A failing After addon turns the result into failure even though the database write
            // has already happened.
            if (!_Addons_Save(TipoExecute.After)) llOk = false;
            if (llOk) {
                this.HayCambios = true;
                // On success the stored row is dropped, so a later load must read it again.
                _dicRegCodigo = new Dictionary<string, object>();
            }
            this._bIsNew = false;
            return llOk;
        }

        /// <summary>
        /// Checks that a field's value exists as key tcClave in table tcTabla of exercise
        /// tcEjercicio. Empty, unknown or unchanged fields of an existing record return true
        /// without a query. A query that succeeds with no rows records the field in
        /// _CamposNoIncluidosTraspaso, without duplicates, and returns false. A found value or a
        /// failed query removes the field from that list and returns true.
        /// </summary>
        protected bool ValidaRelacionTraspaso(string tcEjercicio, string tcCampo, string tcTabla, string tcClave, bool tbIsNew) {
            string lcValor;
            ewCampo loCampo;
            DataTable laRs = new DataTable();
            loCampo = _lisCampos.Where((KeyValuePair<string, ewCampo> loKeyCampo) => loKeyCampo.Key.ToUpper() == tcCampo.ToUpper()).Select((KeyValuePair<string, ewCampo> loKeyCampo) => loKeyCampo.Value).FirstOrDefault();
            if (loCampo != null) {
                lcValor = Convert.ToString(loCampo._NewVal).Trim();
                if (!string.IsNullOrEmpty(lcValor)) {
                    if (loCampo._Changed() || tbIsNew) {
                        if (DB.SQLExec("SELECT " + tcClave + " FROM " + DB.SQLDatabase(tcEjercicio, tcTabla) + " WHERE " + tcClave + " = " + DB.SQLString(lcValor), ref laRs) && laRs.Rows.Count == 0) {
                            if (!_CamposNoIncluidosTraspaso.Contains(tcCampo))
                                _CamposNoIncluidosTraspaso.Add(tcCampo);
                            return false;
                        } else {
                            if (_CamposNoIncluidosTraspaso.Contains(tcCampo))
                                _CamposNoIncluidosTraspaso.Remove(tcCampo);
                        }
                    }
                }
            }
            return true;
        }
    }
}
