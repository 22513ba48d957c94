/*
 * Holds one client's direct-debit mandate lines (SEPA terms such as SDD-CORE, BIC and IBAN) and,
 * per mandate, the companies it applies to. Each MandatoCliente line reaches its parent
 * MandatosCliente through _Parent, and through it the owning Cliente. Guarded setters and checks
 * report problems by writing to the parent's _Error_Message_LineaMandato or
 * _Warning_Message_LineaMandato. Some guarded setters then return and keep the old value; others
 * assign anyway. Most guards are skipped while the parent's _bIsLoading is true, so values read
 * from storage go in unchecked. EmpresasMandato is loaded lazily per mandate code and is rebuilt
 * when a free mandate code changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;

using System.Windows.Forms;

using brinoria.contabilidad;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.tpv;

namespace brinoria.cliente {
    /// <summary>
    /// Gestionar classe Cliente
    /// </summary>
    public partial class Cliente : ewMante, IDirecciones, ITelefonos, IVacaciones, IDatosContacto, ISageReportsFilterProvider, INotifyPropertyChanged, IEntidadComunicado, ICliente, IMante, IGestionTipoIVA, IDisposable, IManteEntidadComunicados {

        /// <summary>
        /// Gestionar classe MandatosCliente
        /// </summary>
        public partial class MandatosCliente : ewManteTRel<MandatosCliente.MandatoCliente, MandatosCliente.Clave> {

            /// <summary>
            /// Gestionar TRel classe MandatoCliente
            /// </summary>
            public partial class MandatoCliente : ILinTRel {

                /// <summary>Campo _PoblacionFirma amb get i set </summary>
                public String _PoblacionFirma {
                    // Getter returns the stored town as is; the setter below is the guarded part.
                    get { return _cPoblacionFirma; }
                    set {
                        // Blocks a real change only when the line is flagged processed; processed
                        // effects alone do not block here, unlike mandatoProcesado. Values that
                        // differ only by surrounding spaces pass. For example, "Lleida" to "
                        // Lleida " is never blocked. On a block, the error is left on the parent
                        // and the old town is kept.
                        if (loParent != null && !loParent._bIsLoading && _cPoblacionFirma.Trim() != value.Trim() && _Procesado) {
                            _oMandatosCliente._Error_Message_LineaMandato = "Este mandato ya está marcado como procesado.";
                            _oMandatosCliente._Error_Message_LineaMandato += Environment.NewLine + Environment.NewLine + "Imposible modificar población firma de mandato.";
                            return;
                        }
                        // Reached when not loading, when the trimmed value is unchanged, or when
                        // the line is not processed.
                        _cPoblacionFirma = value;
                    }
                }

                /// <summary>Campo _CliBicCtaBancaria amb get i set </summary>
                public String _CliBicCtaBancaria {
                    get { return _cCliBicCtaBancaria; }
                    set {
                        // Only a trimmed change outside loading is compared with the client
                        // record. The record's bank line is the one whose _Linia equals this
                        // mandate's _Banc_Cli.
                        if (loParent != null && !loParent._bIsLoading && _cCliBicCtaBancaria.Trim() != value.Trim()) {
                            DatosBancarios.DatoBancario oOrigen =
                                _oCliente._TRelDatosBancarios._Items
                                    .Where(x => x._Linia == _Banc_Cli).FirstOrDefault();
                            // Only warns, never blocks: the value is stored at the end either way.
                            // With an account Swift of "ABCDESMM", clearing the BIC gives the
                            // removal warning. Typing "WXYZESMM" gives the mismatch warning. No
                            // warning appears when there is no matching bank line or its Swift is
                            // blank.
                            if (oOrigen != null && !string.IsNullOrWhiteSpace(oOrigen._Swift) && value.Trim() != oOrigen._Swift.Trim()) {
                                if (string.IsNullOrWhiteSpace(value.Trim())) {
                                    _oMandatosCliente._Warning_Message_LineaMandato = "!Atención! Ha eliminado el código BIC del mendato cuando en la cuenta bancaria de la ficha del cliente está declarado como '" + oOrigen._Swift.Trim() + "'.";
                                } else {
                                    _oMandatosCliente._Warning_Message_LineaMandato = "!Atención! El código BIC que ha introducido '" + value.Trim() + "', es diferente del declarado en la cuenta bancaria en la ficha del cliente, '" + oOrigen._Swift.Trim() + "'.";
                                }
                            }
                        }
                        // Assigned even after a warning, so the mandate BIC may differ from the
                        // account's.
                        _cCliBicCtaBancaria = value;
                    }
                }
                /// <summary>
                /// Indica segons el tipus de Persona que és a nivell de classe Cliente
                /// </summary>
                public String _PersPago {
                    get {
                        return _cPersPago;
                    }
                    set {
                        // A trimmed change outside loading is refused when mandatoProcesado
                        // reports processed effects or the processed flag. mandatoProcesado writes
                        // the error text itself.
                        if (loParent != null && !loParent._bIsLoading && _cPersPago.Trim() != value.Trim()) {
                            if (loParent != null && !loParent._bIsLoading && mandatoProcesado("persona de pago")) return;
                        }
                        // Unchanged or loading values are stored without a check.
                        _cPersPago = value;
                    }
                }
                /// <summary>Campo _Concepto amb get i set </summary>
                public String _Concepto {
                    get { return _cConcepto; }
                    set {
                        // Keeps the concept name as it was on entry so it can be put back if the
                        // change is refused further down.
                        String cValorHAUX = _cNombreConcepto;
                        if (loParent != null) {
                            // Normalises to at least two digits with left zeros: "5" becomes "05",
                            // and "123" stays "123". Blank values are left as they are. This also
                            // runs during loading, whenever a parent exists.
                            if (!string.IsNullOrWhiteSpace(value)) {
                                value = value.Trim().PadLeft(2, '0');
                            }
                            // A true result from the parent's field validation reverts the value
                            // to the current code. The following processed check then sees no
                            // change.
                            if (value != _cConcepto && loParent.CamposTRel_Validar_Valor("_Concepto", value, this)) {
                                value = _cConcepto;
                            }
                        }
                        // The processed guard only applies outside loading and to a real trimmed
                        // change. It comes after validation, so a refused change restores the
                        // saved name, undoing any change made to it since entry.
                        if (loParent != null && !loParent._bIsLoading && _cConcepto.Trim() != value.Trim()) {
                            if (mandatoProcesado("concepto")) {
                                _cNombreConcepto = cValorHAUX;
                                return;
                            }
                        }
                        _cConcepto = value;
                    }
                }
                //
                /// <summary>Campo _NombreConcepto amb get i set </summary>
                public String _NombreConcepto {
                    // Plain field with no guard: the concept name can change even on a processed
                    // mandate.
                    get { return _cNombreConcepto; }
                    set {
                        _cNombreConcepto = value;
                    }
                }
                //
                /// <summary>Campo _NumEfectos amb get i set </summary>
                public Int32 _NumEfectos {
                    get { return _nNumEfectos; }
                    set {
                        // Changes outside loading are refused in order. A one-off (Único) mandate
                        // is refused first, then a processed one. Only the first failing rule's
                        // message is left. A recurring, unprocessed line accepts any count,
                        // including zero or negative values.
                        if (loParent != null && !loParent._bIsLoading && !(_nNumEfectos == value)) {
                            // The payment type is compared as an integer, so Único matches the
                            // stored value 2.
                            if (_TipoPago == Convert.ToInt32(MandatosTipoPago.Único)) {
                                _oMandatosCliente._Error_Message_LineaMandato = "Este mandato es de tipo 'ÚNICO'.";
                                _oMandatosCliente._Error_Message_LineaMandato += Environment.NewLine + Environment.NewLine + "Imposible modificar nº de efectos.";
                                _oMandatosCliente._Error_Message_LineaMandato += Environment.NewLine + Environment.NewLine + "Cambie el tipo de  mandato a 'RECURRENTE' si fuera necesario.";
                                return;
                            }
                            if (_Procesado) {
                                _oMandatosCliente._Error_Message_LineaMandato = "Este mandato ya está marcado como procesado.";
                                _oMandatosCliente._Error_Message_LineaMandato += Environment.NewLine + Environment.NewLine + "Imposible modificar nº de efectos.";
                                _oMandatosCliente._Error_Message_LineaMandato += Environment.NewLine + Environment.NewLine + "Desmarque la columna 'Procesado' si fuera necesario.";
                                return;
                            }
                        }
                        _nNumEfectos = value;
                    }
                }
                //
                /// <summary>Campo _NumEfectosPro amb get i set </summary>
                public Int32 _NumEfectosPro {
                    // Guarded only by the processed flag. The count of processed effects itself is
                    // what mandatoProcesado uses to block concept, payer and code changes.
                    get { return _nNumEfectosPro; }
                    set {
                        if (loParent != null && !loParent._bIsLoading && !(_nNumEfectosPro == value)) {
                            if (_Procesado) {
                                _oMandatosCliente._Error_Message_LineaMandato = "Este mandato ya está marcado como procesado.";
                                _oMandatosCliente._Error_Message_LineaMandato += Environment.NewLine + Environment.NewLine + "Imposible modificar nº de efectos procesados.";
                                _oMandatosCliente._Error_Message_LineaMandato += Environment.NewLine + Environment.NewLine + "Desmarque la columna 'Procesado' si fuera necesario.";
                                return;
                            }
                        }
                        _nNumEfectosPro = value;
                    }
                }
                //
                /// <summary>Indica si el mandato está marcado como 'Procesado'</summary>
                public Boolean _Procesado {
                    get { return _lProcesado; }
                    set {
                        // Change tracking only runs outside loading, so values read from storage
                        // set no change marker.
                        if (loParent != null && !loParent._bIsLoading) {
                            if (value != _lProcesado) {
                                // The first real change records the value held before it as the
                                // original. A later change back to that original clears the
                                // marker. For example, false→true sets original false and marks a
                                // change; true→false then matches the original and unmarks it.
                                // Repeated equal assignments do nothing.
                                if (!_lCambioProcesado) {
                                    _lProcesadoOriginal = _lProcesado;
                                    _lCambioProcesado = true;
                                } else if (value == _lProcesadoOriginal) {
                                    _lCambioProcesado = false;
                                }
                            }
                        }
                        _lProcesado = value;
                    }
                }
                //
                /// <summary>Indica el estado original del mandato respecto al flag 'Procesado'</summary>
                public Boolean _ProcesadoOriginal {
                    // Exposes the value recorded by the _Procesado setter before the first tracked
                    // change. It can also be set directly.
                    get { return _lProcesadoOriginal; }
                    set { _lProcesadoOriginal = value; }
                }
                //
                /// <summary>Indica si se ha cambiado el estado del mandato respecto al flag 'Procesado'</summary>
                public Boolean _CambioProcesado {
                    // True while _Procesado differs from _ProcesadoOriginal after a tracked
                    // change. It can also be set directly.
                    get { return _lCambioProcesado; }
                    set { _lCambioProcesado = value; }
                }
                //
                /// <summary>Campo _Plantilla amb get i set </summary>
                public String _Plantilla {
                    get { return _cPlantilla; }
                    set {
                        // Unlike the postcode setters, this normalisation and validation also run
                        // during loading. Non-blank codes are left-padded to six digits: "42"
                        // becomes "000042".
                        if (loParent != null) {
                            if (!string.IsNullOrWhiteSpace(value)) {
                                value = value.Trim().PadLeft(6, '0');
                            }
                            // A true validation result keeps the previous template code.
                            if (value != _cPlantilla && loParent.CamposTRel_Validar_Valor("_Plantilla", value, this)) {
                                value = _cPlantilla;
                            }
                        }
                        // Assigns only on a real difference after normalisation.
                        if (_cPlantilla != value) {
                            _cPlantilla = value;
                        }
                    }
                }
                //
                /// <summary>Campo _NombrePlantilla amb get i set </summary>
                public String _NombrePlantilla {
                    // Plain fields with no guard, like the other client name, NIF, address, town
                    // and province fields below.
                    get { return _cNombrePlantilla; }
                    set {
                        _cNombrePlantilla = value;
                    }
                }
                //
                /// <summary>Campo _CliNombre amb get i set </summary>
                public String _CliNombre {
                    get { return _cCliNombre; }
                    set {
                        _cCliNombre = value;
                    }
                }
                //
                /// <summary>Campo _CliNif amb get i set </summary>
                public String _CliNif {
                    get { return _cCliNif; }
                    set {
                        _cCliNif = value;
                    }
                }
                //
                /// <summary>Campo _CliDireccion amb get i set </summary>
                public String _CliDireccion {
                    get { return _cCliDireccion; }
                    set {
                        _cCliDireccion = value;
                    }
                }
                //
                /// <summary>Campo _CliCodPos amb get i set </summary>
                public String _CliCodPos {
                    get { return _cCliCodPos; }
                    set {
                        // Validation is skipped while loading, so stored postcodes are accepted
                        // unchanged. A true result keeps the old postcode.
                        if (loParent != null && !loParent._bIsLoading && value != _cCliCodPos && loParent.CamposTRel_Validar_Valor("_CliCodPos", value, this)) {
                            value = _cCliCodPos;
                        }
                        if (_cCliCodPos != value) {
                            _cCliCodPos = value;
                        }
                    }
                }
                //
                /// <summary>Campo _CliPoblacion amb get i set </summary>
                public String _CliPoblacion {
                    get { return _cCliPoblacion; }
                    set {
                        _cCliPoblacion = value;
                    }
                }
                //
                /// <summary>Campo _CliProvincia amb get i set </summary>
                public String _CliProvincia {
                    get { return _cCliProvincia; }
                    set {
                        _cCliProvincia = value;
                    }
                }
                //
                /// <summary>Campo _CliPais amb get i set </summary>
                public String _CliPais {
                    get { return _cCliPais; }
                    set {
                        // Unlike the postcode, the country is validated even during loading
                        // whenever a parent exists. A true result keeps the old country.
                        if (loParent != null && value != _cCliPais && loParent.CamposTRel_Validar_Valor("_CliPais", value, this)) {
                            value = _cCliPais;
                        }

                        if (_cCliPais != value) {
                            _cCliPais = value;
                        }
                    }
                }
                //
                /// <summary>Campo _NombreCliPais amb get i set </summary>
                public String _NombreCliPais {
                    // Display name for the client country; stored without checks.
                    get { return _cNombreCliPais; }
                    set {
                        _cNombreCliPais = value;
                    }
                }
                //
                /// <summary>Campo _CliIbanCtaBancaria amb get i set </summary>
                public String _CliIbanCtaBancaria {
                    // Plain field: no remittance or processed check runs on the IBAN in this
                    // setter.
                    get { return _cCliIbanCtaBancaria; }
                    set {
                        _cCliIbanCtaBancaria = value;
                    }
                }
                //
                /// <summary>Campo _MandatoOrigen amb get i set </summary>
                public String _MandatoOrigen {
                    // Plain fields for the source mandate code, counter and creation date; none
                    // are validated here.
                    get { return _cMandatoOrigen; }
                    set {
                        _cMandatoOrigen = value;
                    }
                }

                /// <summary>Campo _MandatoContador amb get i set </summary>
                public Int32 _MandatoContador {
                    get { return _nMandatoContador; }
                    set {
                        _nMandatoContador = value;
                    }
                }

                /// <summary>Campo _FechaCreac amb get i set </summary>
                public DateTime? _FechaCreac {
                    get { return _dFechaCreac; }
                    set {
                        _dFechaCreac = value;
                    }
                }

                //
                /// <summary>
                /// Guardar Empresa, on es mostrara el nom de l'empresa
                /// </summary>
                public String _EmpNif {
                    // Company fields of the mandate; the plain ones are stored as given.
                    get { return _cEmpNif; }
                    set { _cEmpNif = value; }
                }
                //
                /// <summary>
                /// Guardar NOM de l'empresa, on es mostrara el nom de l'empresa
                /// </summary>
                public String _EmpNombre {
                    get { return _cEmpNombre; }
                    set { _cEmpNombre = value; }
                }
                //
                /// <summary>
                /// Guardar segon NOM de l'empresa, on es mostrara el nom de l'empresa
                /// </summary>
                public String _EmpNombre2 {
                    get { return _cEmpNombre2; }
                    set { _cEmpNombre2 = value; }
                }
                //
                /// <summary>
                /// Guardar adreça de l'empresa, on es mostrara la adreça de l'empresa
                /// </summary>
                public String _EmpDireccion {
                    get { return _cEmpDireccion; }
                    set { _cEmpDireccion = value; }
                }
                //
                /// <summary>
                /// Guardar codi postal de l'empresa, on es mostrara les poblacions de l'empresa
                /// </summary>
                public String _EmpCodPos {
                    get { return _cEmpCodPos; }
                    set {
                        // Same rule as the client postcode: no check while loading, and a true
                        // validation result keeps the old value.
                        if (loParent != null && !loParent._bIsLoading && value != _cEmpCodPos && loParent.CamposTRel_Validar_Valor("_EmpCodPos", value, this)) {
                            value = _cEmpCodPos;
                        }
                        if (_cEmpCodPos != value) {
                            _cEmpCodPos = value;
                        }
                    }
                }
                //
                /// <summary>
                /// Guardar població de l'empresa, on es mostrara la població de l'empresa
                /// </summary>
                public String _EmpPoblacion {
                    // Plain company town, province and country-name fields.
                    get { return _cEmpPoblacion; }
                    set { _cEmpPoblacion = value; }
                }
                //
                /// <summary>
                /// Guardar provincia de l'empresa, on es mostrara la provincia de l'empresa
                /// </summary>
                public String _EmpProvincia {
                    get { return _cEmpProvincia; }
                    set { _cEmpProvincia = value; }
                }
                //
                /// <summary>
                /// Guardar pais de l'empresa, on es mostrara el pais
                /// </summary>
                public String _EmpPais {
                    get { return _cEmpPais; }
                    set {
                        // Validated even during loading, like the client country; a true result
                        // keeps the old code.
                        if (loParent != null && value != _cEmpPais && loParent.CamposTRel_Validar_Valor("_EmpPais", value, this)) {
                            value = _cEmpPais;
                        }
                        if (_cEmpPais != value) {
                            _cEmpPais = value;
                        }
                    }
                }
                //
                /// <summary>
                /// Guardar nom del pais de l'empresa, on es mostrara el nom del pais
                /// </summary>
                public String _NombreEmpPais {
                    // Display name only; never validated.
                    get { return _cNombreEmpPais; }
                    set { _cNombreEmpPais = value; }
                }
                //
                /// <summary>
                /// (TRel) classe EmpresasMandato, val a dir obtenim el valor de la variable '_oEmpresasMandato'
                /// </summary>
                public EmpresasMandato _TRelEmpresasMandato {
                    get {
                        // Built and loaded on first access using the mandate code at that moment.
                        // A later change of _Mandato does not rebuild it by itself.
                        // mandatoLibreGesRegEmpresasMandato replaces it when a free code changes.
                        if (_oEmpresasMandato == null) {
                            _oEmpresasMandato = new EmpresasMandato(_Mandato);
                            _oEmpresasMandato._Load();
                        }
                        return _oEmpresasMandato;
                    }
                    set {
                        // Replaces the cached collection; a null value makes the next read rebuild
                        // it from the current code.
                        _oEmpresasMandato = value;
                    }
                }
                //
                /// <summary>
                /// Indica si el mandato es de tipo Entrada Libre, es decir, lo ha introducido directamente el usuario, no utilizado los de la entidad principal
                /// </summary>
                public Boolean _MandatoEntradaLibre {
                    // Plain flag for free-entry mandates; no guard.
                    get { return _lMandatoEntradaLibre; }
                    set { _lMandatoEntradaLibre = value; }
                }

                /// <summary>Camp GUID especial utilitzat en visualització TRel, s'instancia a '' en diverses classes de TRel</summary>
                public String _Guid_Id {
                    // A blank identifier is replaced by a new upper-case GUID on first read.
                    // Setting it to blank therefore makes the next read produce a fresh one.
                    get {
                        if (String.IsNullOrWhiteSpace(_cGuid_Id)) {
                            _cGuid_Id = Guid.NewGuid().ToString().ToUpper();
                        }
                        return _cGuid_Id;
                    }
                    set {
                        _cGuid_Id = value;
                    }
                }

                //-----------------------------

                /// <summary>Campo _Parent amb get i set</summary>
                public Object _Parent {
                    // Setter casts to MandatosCliente, so assigning any other type throws
                    // InvalidCastException.
                    get { return this.loParent; }
                    set { this.loParent = (MandatosCliente)value; }
                }
                //
                /// <summary>Instancia privada a la classe 'MandatosCliente'</summary>
                private MandatosCliente _oMandatosCliente {
                    // Alias of the parent used for message reporting; null until _Parent is set.
                    get { return loParent; }
                }

                /// <summary>Guardar fitxa client classe 'Cliente'</summary>
                private Cliente _oCliente {
                    // Requires _Parent to be set; reading it with no parent throws
                    // NullReferenceException.
                    get { return _oMandatosCliente._oCliente; }
                }

                /// <summary>
                /// All text fields start as empty strings rather than null, so the Trim comparisons
                /// in the setters work on new lines.
                /// </summary>
                private String _cCliente = "";
                private String _cMandato = "";
                protected internal String _MandatoOriginalEnLoad = "";
                /// <summary>
                /// New lines default to a recurring SDD-CORE mandate, stored as the enum integer
                /// values.
                /// </summary>
                private Int32 _nTipoPago = Convert.ToInt32(MandatosTipoPago.Recurrente);
                private Int32 _nTipoMandato = Convert.ToInt32(MandatosTipo.SDD_CORE);
                private String _cCarta = "";
                private String _cPoblacionFirma = "";
                private String _cCliBicCtaBancaria = "";
                private String _cPersPago = "";
                private String _cConcepto = "";
                private String _cNombreConcepto = "";
                private String _cPlantilla = "";
                private String _cNombrePlantilla = "";
                private String _cCliNombre = "";
                private String _cCliNif = "";
                private String _cCliDireccion = "";
                private String _cCliCodPos = "";
                private String _cCliPoblacion = "";
                private String _cCliProvincia = "";
                private String _cCliPais = "";
                private String _cNombreCliPais = "";
                private String _cCliIbanCtaBancaria = "";
                private String _cMandatoOrigen = "";

                private String _cEmpNif = "";
                private String _cEmpNombre = "";
                private String _cEmpNombre2 = "";
                private String _cEmpDireccion = "";
                private String _cEmpCodPos = "";
                private String _cEmpPoblacion = "";
                private String _cEmpProvincia = "";
                private String _cEmpPais = "";
                private String _cNombreEmpPais = "";
                private String _cGuid_Id = "";

                /// <summary>
                /// Constructor per defecte de la classe MandatoCliente
                /// </summary>
                public MandatoCliente() { }


                /// <summary>
                /// TRel exemple, indica si s'ha omplert aquest TRel
                /// </summary>
                public Boolean Fila_Plena() {
                    // A line counts as filled only when its mandate code is not blank or
                    // whitespace.
                    return !String.IsNullOrWhiteSpace( _Mandato );
                }
                //
                //
                /// <summary>
                /// Com indica el seu nom, serveix per copiar d'un mandato origen el codi, menys la línia
                /// </summary>
                /// <param name="toMandatoOrigen"></param>
                public void _CopiarDatosDeMandatoOrigen(MandatoCliente toMandatoOrigen) {
                    // Copies through reflection every public property of the source's runtime type
                    // except the companies collection and the line number. This includes _Parent
                    // and _Guid_Id, so the copy shares the source's parent and row GUID.
                    Object oObjeto = null;
                    foreach (PropertyInfo pItem in toMandatoOrigen.GetType().GetProperties()) {
                        // GetValue runs before the name filter, so reading the source's
                        // _TRelEmpresasMandato here loads its companies even though they are not
                        // copied.
                        oObjeto = pItem.GetValue(toMandatoOrigen, null);
                        if (pItem.Name != "_TRelEmpresasMandato" && pItem.Name != "_Linia") {
                            // Each value goes through this line's own setters, so their
                            // validations and processed guards apply. The order follows
                            // GetProperties, which .NET does not guarantee.
                            pItem.SetValue(this, oObjeto, null);
                        }
                    }
                }
                //
                //
                /// <summary>
                /// Indica si hi ha alguna empresa associada per aquest nº de mandato i client
                /// </summary>
                public Boolean _EsMandatoPorEmpresa() {
                    // A blank code returns false without creating or loading the companies
                    // collection.
                    if (string.IsNullOrWhiteSpace(_Mandato)) return false;
                    // Counts every company row, including rows whose _Empresa is blank.
                    return _TRelEmpresasMandato._Items.Count > 0;
                }
                //
                //
                /// <summary>
                /// Funció que controla que no existeixin dos mandatos per la mateixa compte bancaria marcats com a defecte
                /// Controlant també les empreses en acabades
                /// </summary>
                /// <param name="tcMandato"></param>
                /// <param name="tnBan_Cli"></param>
                /// <param name="tnDesde"></param>
                /// <returns></returns>
                public Boolean _ControlMandato_Defecto_Empresas(string tcMandato, int tnBan_Cli, int tnDesde) {
                    // Returns false on a conflict and writes the message chosen by tnDesde.
                    // tnDesde 1, 2 and 3 pick different wording. Any other value still returns
                    // false but leaves the message untouched.
                    Boolean lResultado = true;
                    Boolean lMandatoSinEmpresas = false;
                    Boolean lEmpresasIgualesEnLosMandatos = false;

                    // Mandatos de la misma cuenta bancaria, distintos del mandato indicado
                    // y marcados como mandato por defecto
                    var oMandatosDefecto =
                            _oMandatosCliente._Items.Where(x => x._Banc_Cli == tnBan_Cli
                                                            && !String.IsNullOrWhiteSpace(x._Mandato)
                                                            && x._Mandato != tcMandato
                                                            && x._Defecto == true)
                                                            .ToList();

                    // si no hay mandados marcados por defecto
                    // se podra marca perfectamente
                    if (oMandatosDefecto.Count == 0) {
                        // No other default mandate on this bank line means no conflict, whatever
                        // the companies.
                        oMandatosDefecto = null;
                        return true;
                    }

                    // Empresas asociadas a este mandato
                    var oEmpresasMandato =
                            _TRelEmpresasMandato._Items.Where(x => !String.IsNullOrWhiteSpace(x._Empresa))
                                                        .ToList();

                    // Uses this line's own companies collection, not one looked up by tcMandato.
                    if (oEmpresasMandato.Count == 0) lMandatoSinEmpresas = true;

                    // aqui estoy guardando toda las empresas de todos los mandatos marcados por defecto
                    // cuando son diferentes
                    var oEmpresas = new List<EmpresasMandato.EmpresaMandato>();
                    // Gathers non-blank companies of every other default mandate, whatever its
                    // bank line; the join below narrows them to the same account.
                    foreach (var item in _oMandatosCliente._Items) {
                        if (!String.IsNullOrWhiteSpace(item._Mandato)
                                && item._Mandato != tcMandato
                                && item._Defecto) {
                            oEmpresas.AddRange(item._TRelEmpresasMandato._Items.Where(x => !String.IsNullOrWhiteSpace(x._Empresa))
                                                           .ToList());
                        }
                    }

                    // INNER JOIN entre los mandatos por defecto de la misma cuenta bancaria
                    // y las empresas de los mandatos por defecto
                    var oMandatoEnDefecto = oMandatosDefecto.Join(oEmpresas,
                        m1 => m1._Mandato, m2 => m2._Mandato,
                                    (m1, m2) => new { _Mandato = m1._Mandato, _Empresa = m2._Empresa });

                    // True when none of the same-account default mandates has a company, despite
                    // the variable name. For example, default M1 with no companies gives true.
                    // Default M1 with company 01 gives the pair (M1, 01) and false.
                    lEmpresasIgualesEnLosMandatos = oMandatoEnDefecto.Count() == 0;

                    // Rule one: a company-less default already on this account conflicts with this
                    // line when it also has no companies. The message names the first such mandate
                    // found.
                    if (lEmpresasIgualesEnLosMandatos && lMandatoSinEmpresas) {
                        switch (tnDesde) {
                            case 1:
                                _oMandatosCliente._Error_Message_LineaMandato = "Ya existe otro mandato ("
                                    + oMandatosDefecto[0]._Mandato.Trim() + ") con identica cuenta bancaria marcado como defecto sin empresas asociadas."
                                    + System.Environment.NewLine + System.Environment.NewLine + "No se permite marcar este mandato como mandato por defecto.";
                                break;
                            case 2:
                                _oMandatosCliente._Error_Message_LineaMandato = "Ya existe otro nº de mandato ("
                                    + oMandatosDefecto[0]._Mandato.Trim() + ") marcado como mandato defecto, con la misma cuenta bancaria que la que acaba de seleccionar.";
                                break;
                            case 3:// utilizado en la columna Defecto
                                _oMandatosCliente._Error_Message_LineaMandato = "Ya existe otro nº de mandato ("
                                    + oMandatosDefecto[0]._Mandato.Trim() + ") marcado como mandato defecto, con la misma cuenta bancaria que la del mandato en que está situado."
                                    + System.Environment.NewLine + System.Environment.NewLine + "Se eliminará la marca 'Defecto' del mandato seleccionado";
                                break;
                        }
                        // Mixed cases pass with true: this line has companies but the other
                        // defaults have none, or the reverse.
                        lResultado = false;
                    } else if (!lEmpresasIgualesEnLosMandatos && !lMandatoSinEmpresas) {
                        // INNER JOIN entre las empresas de este mandato y las empresas
                        // de los mandatos por defecto de la misma cuenta bancaria,
                        // debe salirme en 0 para dar por bueno

                        var oMandatoEmpresaEnDefecto = oEmpresasMandato.Join(oMandatoEnDefecto, m1 => m1._Empresa, m2 => m2._Empresa,
                                    (m1, m2) => new { _Mandato = m2._Mandato, _Empresa = m2._Empresa });

                        if (oMandatoEmpresaEnDefecto.Count() > 0) {
                            switch (tnDesde) {
                                case 1:
                                    _oMandatosCliente._Error_Message_LineaMandato = "Ya existe otro mandato ("
                                     + oMandatoEmpresaEnDefecto.First()._Mandato.Trim() + ") con identica cuenta bancaria marcado como defecto con misma empresa asociada."
                                     + System.Environment.NewLine + System.Environment.NewLine + "No se permite marcar este mandato como mandato por defecto.";
                                    break;
                                case 2:
                                    _oMandatosCliente._Error_Message_LineaMandato = "Ya existe otro nº de mandato ("
                                     + oMandatoEmpresaEnDefecto.First()._Mandato.Trim() + ") marcado como mandato defecto, con la misma cuenta bancaria que la que acaba de seleccionar con la misma empresa asociada.";
                                    break;
                                case 3:
                                    _oMandatosCliente._Error_Message_LineaMandato = "Ya existe otro nº de mandato ("
                                    + oMandatoEmpresaEnDefecto.First()._Mandato.Trim() + ") marcado como mandato defecto, con la misma cuenta bancaria que la del mandato en que está situado, y con alguna empresa asociada coincidente con la del mandato."
                                    + System.Environment.NewLine + System.Environment.NewLine + "Se eliminará la marca 'Defecto' del mandato seleccionado.";
                                    break;
                            }
                            // The reported mandate is the first pair of the join, in the order of
                            // this line's companies.
                            lResultado = false;
                        }

                    }
                    // limpiar datos si existen
                    if (oMandatosDefecto != null) {
                        // The joins are deferred queries, but they were already counted and read
                        // above, so clearing these lists no longer changes the result.
                        oMandatosDefecto.Clear();
                        oMandatosDefecto = null;
                    }
                    if (oEmpresasMandato != null) {
                        oEmpresasMandato.Clear();
                        oEmpresasMandato = null;
                    }
                    if (oEmpresas != null) {
                        oEmpresas.Clear();
                        oEmpresas = null;
                    }
                    return lResultado;
                }
                //
                /// <summary>
                /// Controlar mandato lbre, si dona error es restaura amb valor antic
                /// </summary>
                /// <param name="tcMandatoIntroducido"></param>
                /// <returns></returns>
                private Boolean validarMandatoLibre(String tcMandatoIntroducido) {
                    // The processed guard comes first; a processed line cannot change its code at
                    // all.
                    if (mandatoProcesado("código")) return false;
                    // The next two rules only apply when the line already has a code.
                    if (!string.IsNullOrWhiteSpace(_cMandato)) {
                        //Controlar que es pot modificar
                        if (SEPA._MandatoEnAlgunDocumento(_oCliente._Codigo, _cMandato, true)) {
                            // Refused when the current code is reported as used in a document
                            // (delivery note, collection forecast or client fee, per the message).
                            _oMandatosCliente._Error_Message_LineaMandato = "El mandato que está modificando (" + _cMandato.Trim() + ") ya ha sido utilizado en algún documento (albarán de venta, previsión de cobro o cuota de cliente).";
                            _oMandatosCliente._Error_Message_LineaMandato += Environment.NewLine + Environment.NewLine + "Imposible modificar mandato.";
                            return false;
                        }
                        if (string.IsNullOrWhiteSpace(tcMandatoIntroducido)) {
                            // An existing code can be replaced but not cleared; a new line may
                            // still have a blank code.
                            _oMandatosCliente._Error_Message_LineaMandato = "No puede dejar el mandato en blanco.";
                            _oMandatosCliente._Error_Message_LineaMandato += Environment.NewLine + Environment.NewLine + "Imposible modificar mandato.";
                            return false;
                        }
                    }

                    if (!String.IsNullOrWhiteSpace(tcMandatoIntroducido)) {
                        // Duplicate check within this client compares trimmed codes and skips this
                        // line by _Linia. Retyping the same code on the same line is therefore not
                        // a duplicate.
                        if (_oMandatosCliente._Items.Where(x => x._Mandato.Trim() == tcMandatoIntroducido.Trim() && x._Linia != _Linia).FirstOrDefault() != null) {
                            _oMandatosCliente._Error_Message_LineaMandato = "El mandato que está introduciendo ya está declarado en este cliente (" + tcMandatoIntroducido.Trim() + ").";
                            _oMandatosCliente._Error_Message_LineaMandato += Environment.NewLine + Environment.NewLine + "Imposible introducir este mandato.";
                            return false;
                        }
                        String cCliente = "";
                        // Then across clients: cCliente receives the other client's code, which is
                        // shown in the message.
                        if (SEPA._MandatoEnOtroCliente(tcMandatoIntroducido, _oCliente._Codigo, out cCliente)) {
                            _oMandatosCliente._Error_Message_LineaMandato = "El mandato que está introduciendo (" + tcMandatoIntroducido.Trim() + ") ya está declarado en otro cliente (" + cCliente + ").";
                            _oMandatosCliente._Error_Message_LineaMandato += Environment.NewLine + Environment.NewLine + "Imposible introducir este mandato.";
                            return false;
                        }
                    }
                    // True also for a blank code on a line that had none.
                    return true;
                }
                //
                //
                /// <summary>
                /// Gestionar EmpresasMandato
                /// </summary>
                /// <param name="tcMandatoAnterior"></param>
                /// <param name="tcMandatoIntroducido"></param>
                private void mandatoLibreGesRegEmpresasMandato(String tcMandatoAnterior, String tcMandatoIntroducido) {
                    // The existing companies are replaced only when there was a previous code.
                    // With no previous code, the lazy getter loads by the current _Mandato.
                    if (!String.IsNullOrWhiteSpace(tcMandatoAnterior)) {
                        String cEmpresa = _oMandatosCliente._cEmpresa;
                        int nCount = _TRelEmpresasMandato._Items.Where(x => !String.IsNullOrWhiteSpace(x._Empresa)).Count();
                        String cEmprAux = "";
                        // A single company is only worth a warning when it is not the active
                        // company _cEmpresa.
                        if (nCount == 1) {
                            EmpresasMandato.EmpresaMandato oEmprAux = _TRelEmpresasMandato._Items.Where(x => !String.IsNullOrWhiteSpace(x._Empresa)).FirstOrDefault();
                            if (oEmprAux != null) cEmprAux = oEmprAux._Empresa;
                        }
                        // Warns when two or more companies existed, or when the only one differs
                        // from the active company. For example, {01, 03} with active 01 warns,
                        // while {01} alone does not.
                        if (nCount >= 2 || (nCount == 1 && !String.IsNullOrWhiteSpace(cEmprAux) && cEmprAux != cEmpresa)) {
                            _oMandatosCliente._Warning_Message_LineaMandato = "Al cambiar el código de mandato se ha reiniciado las empresas para las que está activo el nuevo mandato introducido dejando únicamente la empresa activa (" + cEmpresa + ")."
                                    + Environment.NewLine + Environment.NewLine + "Realice las modificaciones oportunas si considera que deben haber más empresas. ";
                        }
                        // The new collection is loaded for the new code, so companies already
                        // stored under that code come back with it.
                        _oEmpresasMandato = new EmpresasMandato(tcMandatoIntroducido);
                        _oEmpresasMandato._Load();
                    }
                    // Ensures a row exists for the active company under the new code. If none
                    // matches, a new item is added with only _Empresa set here.
                    if (_TRelEmpresasMandato._Items.Where(x => x._Mandato.Trim() == tcMandatoIntroducido.Trim() && x._Empresa == _oMandatosCliente._cEmpresa).FirstOrDefault() == null) {
                        _TRelEmpresasMandato._NewItem()._Empresa = _oMandatosCliente._cEmpresa;
                    }
                }
                //
                //
                /// <summary>
                /// Controlar previsiones cobro remesadas
                /// </summary>
                /// <param name="tcMandato"></param>
                /// <returns></returns>
                private Boolean existePreviClRemesadaMandato(String tcMandato) {
                    // A blank code returns false without querying.
                    if (string.IsNullOrWhiteSpace(tcMandato)) return false;
                    System.Data.DataTable oTableControl = new System.Data.DataTable();
                    // Looks in previ_cl in the "comunes" database for rows with this mandate code,
                    // remesa above zero and a condition on factura.
                    DB.SQLExec("select mandato from " + DB.SQLDatabase("comunes", "previ_cl") + " where mandato=" + DB.SQLString(tcMandato, 0) + " and remesa>0 and factura!=" + DB.SQLString("", 0, ' ', false), ref oTableControl);
                    // Any row found leaves the error telling that the bank account cannot be
                    // changed.
                    if (oTableControl.Rows.Count > 0) {
                        _oMandatosCliente._Error_Message_LineaMandato = "Este mandato ya ha sido utilizado en una previsión de cobro que está remesada."
                            + System.Environment.NewLine + System.Environment.NewLine + "Imposible modificar cuenta bancaria del mandato.";
                    }
                    // The count is read before the table is disposed on the next line.
                    Boolean lResultado = oTableControl.Rows.Count > 0;
                    FUNCTIONS._DisposeDatatable(oTableControl);
                    return lResultado;
                }
                //
                /// <summary>
                /// Indica si el mandato té efectes processats o està marcat com a processat, i en aquest cas deixa el missatge d'error
                /// </summary>
                /// <param name="tcMensaje"></param>
                /// <returns></returns>
                private Boolean mandatoProcesado(String tcMensaje) {
                    // Processed effects are checked before the processed flag, so their message
                    // wins when both hold. tcMensaje is placed into the text: "concepto" yields
                    // "Imposible modificar concepto de mandato."
                    if (_NumEfectosPro > 0) {
                        _oMandatosCliente._Error_Message_LineaMandato = "Este mandato ya tiene efectos procesados.";
                        _oMandatosCliente._Error_Message_LineaMandato += Environment.NewLine + Environment.NewLine + "Imposible modificar " + tcMensaje + " de mandato.";
                        return true;
                    }
                    if (_Procesado) {
                        _oMandatosCliente._Error_Message_LineaMandato = "Este mandato ya está marcado como procesado.";
                        _oMandatosCliente._Error_Message_LineaMandato += Environment.NewLine + Environment.NewLine + "Imposible modificar " + tcMensaje + " de mandato.";
                        return true;
                    }
                    // False leaves the parent's messages as they were.
                    return false;
                }
                //
            }
            //
            //
            public delegate void _Error_Message_LineaMandato_After_Handler(String tcMissatge);
            /// <summary>
            /// Like the error handler type above, it takes only the message text.
            /// </summary>
            public delegate void _Warning_Message_LineaMandato_After_Handler(String tcMissatge);
            //
            //

            /// <summary>
            /// Formas de creación del mandato
            /// </summary>
            public enum MandatosFormasCreacion {
                /// <summary>
                /// Nuevo mandato
                /// </summary>
                [Description("Nuevo mandato")]
                NuevoMandato = 0,
                /// <summary>
                /// Revisión de mandato origen
                /// </summary>
                [Description("Revisión de mandato origen")]
                RevisionMandatoOrigen = 1,
                /// <summary>
                /// Duplicado de mandato origen 
                /// </summary>
                [Description("Duplicado de mandato origen")]
                DuplicadoMandatoOrigen = 2,
                /// <summary>
                /// Generación masiva
                /// </summary>
                [Description("Generación masiva de mandatos")]
                GeneracionMasivaMandatos = 3
            }
            //
            /// <summary>
            /// Formatos del código del mandato
            /// </summary>
            public enum MandatosFormatosCodigo {
                /// <summary>
                /// Códgo estándar
                /// </summary>
                [Description("Código estándar")]
                CodigoEstandar = 0,
                /// <summary>
                /// Utilizar código de cliente
                /// </summary>
                [Description("Utilizar código de cliente")]
                UtilizarCodCli = 1,
                /// <summary>
                /// Código libre
                /// </summary>
                [Description("Código libre")]
                CodigoLibre = 2
            }

            /// <summary>
            /// Tipos del código del mandato
            /// </summary>
            public enum MandatosTipo {
                /// <summary>
                /// SDD-CORE
                /// </summary>
                [Description("SDD-CORE")]
                SDD_CORE = 1,
                /// <summary>
                /// SDD-B2B
                /// </summary>
                [Description("SDD-B2B")]
                SDD_B2B = 2,
                /// <summary>
                /// COR-1
                /// </summary>
                [Description("COR-1")]
                COR_1 = 3
            }
            //

            /// <summary>
            /// Tipos de pago
            /// </summary>
            public enum MandatosTipoPago {
                /// <summary>
                /// R
                /// </summary>
                [Description("RECURRENTE")]
                Recurrente = 1,
                /// <summary>
                /// O
                /// </summary>
                [Description("ÚNICO")]
                Único = 2
            }

            
        }

        /// <summary>
        /// Gestionar classe EmpreseMandato
        /// </summary>
        public partial class EmpresasMandato : ewManteTRel<EmpresasMandato.EmpresaMandato, EmpresasMandato.Clave> {

            /// <summary>
            /// NOM de la taula
            /// </summary>
            public override String _NombreManteTRel {
                // Fixed table name reported for the companies-per-mandate collection.
                get {
                    return "Mandatos";
                }
            }

            /// <summary>
            /// Constructor per defecte de la classe EmpresasMandato
            /// </summary>
            public EmpresasMandato() {
                // crearEstructura runs first in both constructors; this one leaves the mandate key
                // unset.
                crearEstructura();
            }
            //
            //
            /// <summary>
            /// Constructor per defecte de la classe EmpresasMandato_x mandatos
            /// </summary>
            /// <param name="tcMandato"></param>
            public EmpresasMandato(String tcMandato) {
                // The mandate code becomes the key value before any _Load. That is how
                // _TRelEmpresasMandato and mandatoLibreGesRegEmpresasMandato build and load it.
                crearEstructura();
                this._Claves._Mandato._Valor = tcMandato;
            }
        }
    }
}
