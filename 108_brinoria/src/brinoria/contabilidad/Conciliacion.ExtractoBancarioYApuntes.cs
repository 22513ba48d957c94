 /*
  * Holds two nested row types used to reconcile bank statement lines against accounting entries.
  * ExtractoBancario wraps one statement row: each tracked value lives in an ewCampo with an old
  * and a new value, and most setters call _Save as soon as the field reports a change, which
  * writes to the CONCILIA table. _Save does not trust those flags alone; it compares a DataRow
  * snapshot built by reflection over the class's properties to decide between insert, update and
  * doing nothing. ApuntesContables wraps one accounting entry and reads most values from an
  * attached asiento line when one is present. A statement line and its entries are linked when the
  * entry's _Linea equals the line's _Orden, and the parent Conciliacion supplies the shared lists,
  * the rule list, the amount filter and the selected-amount recalculation.
  */
 using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using brinoria.contabilidad;
using brinoria.functions;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using System.Windows.Forms;
using brinoria.listados.Clases;
using brinoria.listados;
using brinoria.@global;
using brinoria.interficies;
using System.ComponentModel;
using Diccionarios = brinoria.@global.Diccionarios;


namespace brinoria.contabilidad
{
    public partial class Conciliacion : brinoria.listados.Clases.Procesos, INotifyPropertyChanged
    {
        #region Clases públicas
        /// <summary>
        /// Clase para utilizar en los Bindings de la Grid de Extracto Bancario.        
        /// </summary>
        public partial class ExtractoBancario
        {

            public string _Cuenta
            {
                get
                {
                    // A null value is replaced with an empty string before reading, so the getter
                    // never returns null and the stored field stops being null after the first
                    // read.
                    if (_cCuenta._NewVal == null) { _cCuenta._NewVal = string.Empty; }
                    return Convert.ToString(_cCuenta._NewVal).Trim();
                }
                set
                {
                    // Old receives the current new value before the assignment, so _Changed can
                    // compare them, and a save is only attempted when the field reports a
                    // difference.
                    if (_cCuenta._NewVal == null) { _cCuenta._NewVal = string.Empty; }
                    _cCuenta._OldVal = _cCuenta._NewVal;
                    _cCuenta._NewVal = value;
                    if (_cCuenta._Changed()) { _Save(); }
                }
            }

            public DateTime _Fecha
            {
                get
                {
                    // A missing date defaults to today's date and is stored, so later reads return
                    // that same day rather than a fresh DateTime.Today.
                    if (_dFecha._NewVal == null) { _dFecha._NewVal = DateTime.Today.Date; }
                    return Convert.ToDateTime(_dFecha._NewVal);
                }
                set
                {
                    if (_dFecha._NewVal == null) { _dFecha._NewVal = DateTime.Today.Date; }
                    _dFecha._OldVal = _dFecha._NewVal;
                    _dFecha._NewVal = value;
                    if (_dFecha._Changed()) { _Save(); }
                }
            }

            public string _Referencia
            {
                get
                {
                    if (_cReferencia._NewVal == null) { _cReferencia._NewVal = string.Empty; }
                    return Convert.ToString(_cReferencia._NewVal).Trim();
                }
                set
                {
                    if (_cReferencia._NewVal == null) { _cReferencia._NewVal = string.Empty; }
                    _cReferencia._OldVal = _cReferencia._NewVal;
                    _cReferencia._NewVal = value;
                    if (_cReferencia._Changed()) { _Save(); }
                }
            }

            public string _Concepto
            {
                get
                {
                    if (_cConcepto._NewVal == null) { _cConcepto._NewVal = string.Empty; }
                    return Convert.ToString(_cConcepto._NewVal).Trim();
                }
                set
                {
                    if (_cConcepto._NewVal == null) { _cConcepto._NewVal = string.Empty; }
                    _cConcepto._OldVal = _cConcepto._NewVal;
                    _cConcepto._NewVal = value;
                    if (_cConcepto._Changed()) {_Save(); }
                }
            }

            /// <summary>
            /// Statement amount on the debit side; setting it also keeps the line one-sided and
            /// refreshes the parent's selected total.
            /// </summary>
            public decimal _Debe
            {
                get
                {
                    if (_nDebe._NewVal == null) { _nDebe._NewVal = 0.0M; }
                    return Convert.ToDecimal(_nDebe._NewVal);
                }
                set
                {
                    if (_nDebe._NewVal == null) { _nDebe._NewVal = 0.0M; }
                    _nDebe._OldVal = _nDebe._NewVal;
                    _nDebe._NewVal = value;
                    if (_nDebe._Changed())
                    {
                        // Debit and credit are kept exclusive: a nonzero debit zeroes a nonzero
                        // credit. The credit's old and new values are both set to 0, so this is
                        // not seen as a separate credit change; the new amounts still reach the
                        // table because _Save compares the whole snapshot. Example: Haber 50, then
                        // Debe set to 30 gives Debe 30, Haber 0.
                        if (Convert.ToDecimal(_nDebe._NewVal) != 0 && this._Haber != 0)
                        { _nHaber._OldVal = _nHaber._NewVal = 0; }
                        // The parent recalculates its selected statement total before the save, so
                        // the total reflects the new amounts even if the database write fails.
                        _oConciliacion._ImporteSeleccionadoExtracto();
                        _Save();
                    }
                }
            }

            public decimal _Haber
            {
                get
                {
                    if (_nHaber._NewVal == null) { _nHaber._NewVal = 0.0M; }
                    return Convert.ToDecimal(_nHaber._NewVal);
                }
                set
                {
                    if (_nHaber._NewVal == null) { _nHaber._NewVal = 0.0M; }
                    _nHaber._OldVal = _nHaber._NewVal;
                    _nHaber._NewVal = value;
                    if (_nHaber._Changed())
                    {
                        // Mirror of the debit rule: a nonzero credit clears a nonzero debit
                        // without flagging that as a separate change.
                        if (Convert.ToDecimal(_nHaber._NewVal) != 0 && this._Debe != 0)
                        { _nDebe._OldVal = _nDebe._NewVal = 0; }
                        _oConciliacion._ImporteSeleccionadoExtracto();
                        _Save();
                    }
                }
            }

            /// <summary>
            /// Unlike the other amounts, setting Importe never saves and never refreshes the parent
            /// total; it only updates the stored field.
            /// </summary>
            public decimal _Importe
            {
                get
                {
                    if (_nImporte._NewVal == null) { _nImporte._NewVal = 0.0M; }
                    return Convert.ToDecimal(_nImporte._NewVal);
                }
                set
                {
                    if (_nImporte._NewVal == null) { _nImporte._NewVal = 0.0M; }
                    _nImporte._OldVal = _nImporte._NewVal;
                    _nImporte._NewVal = value;
                }
            }

            /// <summary>
            /// Plain flags with no change tracking; assigning them does not save, so callers such
            /// as _DesConciliar must call _Save themselves.
            /// </summary>
            public bool _Conciliado
            {
                get
                {
                    return _lConciliado;
                }
                set
                {
                    _lConciliado = value;
                }
            }

            public bool _ConciliadoAsiento
            {
                get
                {
                    return _lConciliadoAsiento;
                }
                set
                {
                    _lConciliadoAsiento = value;
                }
            }

            public bool _Importar
            {
                get { return _lImportar; }
                set { _lImportar = value; }
            }

            public bool _ExisteFichero
            {
                get { return _lExisteFichero; }
                set { _lExisteFichero = value; }
            }

            public bool _ExisteConcilia
            {
                get { return _lExisteConcilia; }
                set { _lExisteConcilia = value; }
            }

            private bool _lGuardarTabla = true;
            /// <summary>Se utilizará para desactivar el guardado en la tabla cuando Trabajando en Backgroung Worker</summary>
            public bool _GuardarTabla
            {
                get { return _lGuardarTabla; }
                set
                {
                    _lGuardarTabla = value;

                }
            }

            private ewCampo _cContrapartida = new ewCampo();
            /// <summary>
            /// Offsetting account for the statement line. The setter validates the account, then
            /// clears any rule assignment when the value changes.
            /// </summary>
            public string _Contrapartida
            {
                get
                {
                    if (_cContrapartida._NewVal == null) { _cContrapartida._NewVal = string.Empty; }
                    return Convert.ToString(_cContrapartida._NewVal).Trim();
                }
                set
                {
                    if (_cContrapartida._NewVal == null) { _cContrapartida._NewVal = string.Empty; }
                    // The value is normalised by FUNCTIONS._Punto_Por_Ceros before it is validated
                    // and stored, so the stored code can differ from what was typed.
                    string lcCuenta = FUNCTIONS._Punto_Por_Ceros(value, 0);
                    if (!string.IsNullOrWhiteSpace(lcCuenta))
                    {
                        // A non-blank account must have exactly _nDigitos characters and exist in
                        // the chart of accounts. Otherwise an error box is shown and the setter
                        // returns with the old value kept. A blank value skips validation and is
                        // accepted, which clears the account.
                        if (lcCuenta.Trim().Length != _nDigitos || !CONTABILIDAD._Cuenta_Existe(lcCuenta))
                        {
                            FUNCTIONS._MessageBox("La cuenta " + lcCuenta.Trim() + " no existe en cuentas contables.",
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                                DialogResult.OK, true, "");
                            return;
                        }
                    }
                    _cContrapartida._OldVal = _cContrapartida._NewVal;
                    _cContrapartida._NewVal = lcCuenta;
                    if (_cContrapartida._Changed())
                    {
                        // A manually chosen account replaces whatever a rule produced, so the rule
                        // code and the cached rule object are dropped before saving.
                        _Regla = "";
                        _loReglasMovi = null;
                        _Save();
                    }
                }
            }

            private ewCampo _cCampoConceptoComun = new ewCampo();
            private string _cNombreConceptoComun = string.Empty;
            /// <summary>
            /// Code of a common concept. Its display name is looked up in the CONCEPCOMU table.
            /// </summary>
            public string _ConceptoComun
            {
                get
                {
                    if (_cCampoConceptoComun._NewVal == null) { _cCampoConceptoComun._NewVal = ""; }
                    return Convert.ToString(_cCampoConceptoComun._NewVal);
                }
                set
                {
                    if (value == null) { value = string.Empty; }
                    if (_cCampoConceptoComun._NewVal == null) { _cCampoConceptoComun._NewVal = string.Empty; }
#pragma warning disable S4136 // Method overloads should be grouped together
                    // The name is looked up before anything is stored, so an invalid code can be
                    // rejected without touching the field.
                    var lcNombre = Convert.ToString(DB.SQLValor("CONCEPCOMU", "CODIGO", value, "NOMBRE", "COMUNES"));
#pragma warning restore S4136 // Method overloads should be grouped together
                    // A non-blank code with no matching name is silently ignored; there is no
                    // message here, unlike the account setter. A blank code is always accepted and
                    // clears the concept.
                    if (!string.IsNullOrWhiteSpace(value) && string.IsNullOrWhiteSpace(lcNombre))
                    { return; }
                    _cCampoConceptoComun._OldVal = _cCampoConceptoComun._NewVal;
                    _cCampoConceptoComun._NewVal = value;
                    if (_cCampoConceptoComun._Changed())
                    {
                        // The cached name is refreshed only when the code actually changes, and it
                        // is never persisted; Load reads it back from the nombreconcepcomu column.
                        _cNombreConceptoComun = lcNombre;
                        _Save();
                    }
                }
            }

            public string _NombreConceptoComun
            {
                get
                {
                    return _cNombreConceptoComun.Trim();
                }
            }

            private ewCampo _cCampoRegla = new ewCampo();
            public string _Regla
            {
                get
                {
                    if (_cCampoRegla._NewVal == null) { _cCampoRegla._NewVal = ""; }
                    return Convert.ToString(_cCampoRegla._NewVal);
                }
                set
                {
                    if (value == null) { value = string.Empty; }
                    if (_cCampoRegla._NewVal == null) { _cCampoRegla._NewVal = string.Empty; }

                    _cCampoRegla._OldVal = _cCampoConceptoComun._NewVal;
                    _cCampoRegla._NewVal = value;

                    if (_cCampoRegla._Changed())
                    {
                        _Save();
                    }
                }
            }

            /// <summary>
            /// Rule applied to this line. The getter creates an empty rule object lazily, so it
            /// never returns null.
            /// </summary>
            public ConciliacionReglasMovimientos _oReglasMovimientos
            {
                get
                {
                    if (_loReglasMovi == null)
                    { _loReglasMovi = new ConciliacionReglasMovimientos(); }
                    return _loReglasMovi;
                }
                set
                {

                    if (_loReglasMovi == null)
                    { _loReglasMovi = new ConciliacionReglasMovimientos(); }

                    // Assignments whose rule has a blank code are ignored entirely. That leaves
                    // the current rule, account and saved row untouched.
                    if (!string.IsNullOrWhiteSpace(value._Codigo))
                    {
                        _loReglasMovi = value;
                        // The account comes from the rule side that matches the line's amount:
                        // CtaDebe for a debit line, CtaHaber for a credit line, and blank when
                        // both amounts are zero. Old and new are set together, bypassing the
                        // account setter's validation and its clearing of the rule.
                        if (this._Debe != 0)
                        {
                            _cContrapartida._OldVal = _cContrapartida._NewVal = _loReglasMovi._CtaDebe;
                        }
                        else if (this._Haber != 0)
                        {
                            _cContrapartida._OldVal = _cContrapartida._NewVal = _loReglasMovi._CtaHaber;
                        }
                        else
                        {
                            _cContrapartida._OldVal = _cContrapartida._NewVal = string.Empty;
                        }

                        //Si después del cálculo anterior la contrapartida es en blanco, se limpia la regla
                        if (!string.IsNullOrWhiteSpace(this._Contrapartida))
                        {
                            // The rule code is stored only when the rule produced an account. For
                            // a line with both amounts at zero, the account becomes blank and the
                            // cached rule is dropped, although the earlier rule code stays in the
                            // field.
                            _cCampoRegla._OldVal = _cCampoRegla._NewVal = _loReglasMovi._Codigo;
                        }
                        else { _loReglasMovi = null; }

                        // This saves even though no field reports a change; the snapshot
                        // comparison in _Save finds the new account and rule.
                        _Save();
                    }
                }
            }

            public string _Asi
            {
                get
                {
                    if (_cAsi._NewVal == null) { _cAsi._NewVal = string.Empty; }
                    return Convert.ToString(_cAsi._NewVal).Trim();
                }
                // Sets the entry reference without saving; it is written on the next _Save
                // triggered by another change.
                set
                {
                    if (_cAsi._NewVal == null) { _cAsi._NewVal = string.Empty; }
                    _cAsi._OldVal = _cAsi._NewVal;
                    _cAsi._NewVal = value;
                }
            }

            // *****************************************

            private ewCampo _cEmpresa = new ewCampo();
            private ewCampo _nOrden = new ewCampo();
            private ewCampo _dFecha = new ewCampo();
            private ewCampo _cCuenta = new ewCampo();
            private ewCampo _cReferencia = new ewCampo();
            private ewCampo _cConcepto = new ewCampo();
            private ewCampo _nDebe = new ewCampo();
            private ewCampo _nHaber = new ewCampo();
            private ewCampo _nImporte = new ewCampo();
            private ewCampo _cAsi = new ewCampo();

            eTipoActualizacionAsiento _eInsertUpdate = eTipoActualizacionAsiento.Nothing;

            /// <summary>
            /// Number of digits a valid account code must have, read from the global field-length
            /// dictionary when the object is created; the _Contrapartida setter checks against it.
            /// </summary>
            int _nDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

            #region Métodos privados

            /// <summary>
            /// Fills every tracked field from a CONCILIA-shaped row with old equal to new, so
            /// loaded values count as unchanged. It ends by taking the snapshot that later saves
            /// are compared against.
            /// </summary>
            private void Load(DataRow tdrExtracto)
            {
                _cEmpresa._OldVal = _cEmpresa._NewVal = tdrExtracto["empresa"].ToString();
                _nOrden._OldVal = _nOrden._NewVal = Convert.ToInt32(tdrExtracto["linia"]);
                _cCuenta._OldVal = _cCuenta._NewVal = tdrExtracto["cuenta"].ToString();
                _dFecha._OldVal = _dFecha._NewVal = Convert.ToDateTime(tdrExtracto["fecha"]);
                _cReferencia._OldVal = _cReferencia._NewVal = tdrExtracto["referencia"].ToString();
                _cConcepto._OldVal = _cConcepto._NewVal = tdrExtracto["concepto"].ToString();
                _nDebe._OldVal = _nDebe._NewVal = Convert.ToDecimal(tdrExtracto["debe"]);
                _nHaber._OldVal = _nHaber._NewVal = Convert.ToDecimal(tdrExtracto["haber"]);
                _lConciliado = Convert.ToBoolean(tdrExtracto["conciliado"]);
                // Both reconciliation flags come from the same conciliado column, so a freshly
                // loaded line always has them equal.
                _ConciliadoAsiento = Convert.ToBoolean(tdrExtracto["conciliado"]);
                _cCampoConceptoComun._OldVal = _cCampoConceptoComun._NewVal = tdrExtracto["concepcomu"].ToString();
                _cNombreConceptoComun = tdrExtracto["nombreconcepcomu"].ToString();
                _cContrapartida._OldVal = _cContrapartida._NewVal = tdrExtracto["contrapartida"].ToString();
                _cCampoRegla._OldVal = _cCampoRegla._NewVal = tdrExtracto["regla"].ToString();
                _cAsi._OldVal = _cAsi._NewVal = tdrExtracto["asi"].ToString().Trim();

                // Al reiniciar el cálculo de Importe Seleccionado a 0,00, las contrapartidas de los apuntes vuelven a asignarse a la cuenta contable,
                // y no se puede continuar trabajando con la regla del extracto. Para solucionarlo, hay que cargar la regla, tanto al cargar el extracto como al cambiar a la pestaña de Extracto
                if (this._oConciliacion != null && !string.IsNullOrWhiteSpace(_Regla))
                { _loReglasMovi = _oConciliacion._lstReglas.Where(l => l._Codigo == this._Regla).FirstOrDefault(); }

                _drLineaCopia = DataRowLinea();
            }

            #region Data Row Copia
            /// <summary>
            /// Builds a DataRow holding the current value of every property whose name starts with
            /// an underscore and is not in the exclusion list. Comparing two such rows is how
            /// changes are detected.
            /// </summary>
            private DataRow DataRowLinea()
            {
                // 1. Recogemos todas las propiedades que tiene la clase
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(ExtractoBancario));

                List<string> llstExclusiones = new List<string>
                {
                    "_oConciliacion, _Conciliado"
                };
                // 2. Revisamos si la tabla donde meteremos el registro copia se ha creado y sino lo creamos.
                if (_dtLineaCopia == null)
                {
                    _dtLineaCopia = new DataTable();
                    // The column layout is built only on the first call and reused afterwards.
                    // Nullable property types are unwrapped because DataColumn cannot take
                    // Nullable<T>.
                    foreach (PropertyDescriptor descriptor in properties)
                    {
                        // 3. Comprobamos que la variable es de la clase y que no se debe excluir
                        if (!string.IsNullOrWhiteSpace(descriptor.Name))
                        {
                            if (descriptor.Name.Substring(0, 1) == "_" && !llstExclusiones.Contains(descriptor.Name))
                            {
                                _dtLineaCopia.Columns.Add(descriptor.Name, Nullable.GetUnderlyingType(descriptor.PropertyType) ?? descriptor.PropertyType);
                            }
                        }
                    }
                }

                DataRow dr = _dtLineaCopia.NewRow();
                foreach (PropertyDescriptor descriptor in properties)
                {
                    // 3. Comprobamos que la variable es de la clase y que no se debe excluir                    
                    if (!string.IsNullOrWhiteSpace(descriptor.Name))
                    {
                        if (descriptor.Name.Substring(0, 1) == "_" && !llstExclusiones.Contains(descriptor.Name))
                        {
                            try
                            {
                                // Getters run here through reflection, so lazy defaults such as
                                // today's date or the empty rule object get stored as a side
                                // effect. A getter that throws is recorded as DBNull instead of
                                // aborting the snapshot.
                                dr[descriptor.Name] = descriptor.GetValue(this) ?? DBNull.Value;
                            }
                            catch (Exception)
                            {
                                dr[descriptor.Name] = DBNull.Value;
                            }
                        }
                    }
                }

                return dr;
            }

            /// <summary>
            /// Sets _eInsertUpdate from the snapshot. With no previous snapshot it inserts. A
            /// snapshot that differs in any column causes an update, and an identical one does
            /// nothing. The new row then becomes the snapshot, so each change is reported only
            /// once.
            /// </summary>
            private void InsertUpdateLinea()
            {
                DataRow drNueva = DataRowLinea();

                if (_drLineaCopia != null)
                {
                    // DataRowComparer.Default compares the rows column by column by value, so a
                    // change to any snapshot property, even one not written to the table, still
                    // causes an update.
                    if (!DataRowComparer.Default.Equals(_drLineaCopia, drNueva))
                    { _eInsertUpdate = eTipoActualizacionAsiento.Update;}
                    else
                    { _eInsertUpdate = eTipoActualizacionAsiento.Nothing; }
                }
                else
                {
                    _eInsertUpdate = eTipoActualizacionAsiento.Insert;
                }

                if (!_GuardarTabla) { _eInsertUpdate = eTipoActualizacionAsiento.Nothing; }

                _drLineaCopia = null;
                _drLineaCopia = drNueva;
            }           

           
            #endregion
            #endregion Métodos Privados
            #region Métodos Públicos
            /// <summary>
            /// Constructor de la clase ExtractoBancario
            /// </summary>
            public ExtractoBancario(Conciliacion toConciliacion)
            {
                _oConciliacion = toConciliacion;
            }
            /// <summary>
            /// Loads from a table row, so the snapshot exists and the first save is an update or
            /// nothing. The other constructor takes no snapshot, so its first save of a line with a
            /// nonzero order inserts.
            /// </summary>
            public ExtractoBancario(DataRow tdrExtracto, Conciliacion toConciliacion)
            {
                _oConciliacion = toConciliacion;
                Load(tdrExtracto);
            }


            /// <summary>
            /// Persists the line and returns the database result; it returns true when there is
            /// nothing to write. The order matters: the snapshot must be compared before the SQL is
            /// built.
            /// </summary>
            public bool _Save()
            {
                // A line with order 0 is never written and its snapshot is not refreshed; this
                // also keeps setters from writing while the object is still being filled.
                if(_Orden == 0) { return true; }
                bool lxResult = true;
                string lcSQL = string.Empty;

                InsertUpdateLinea();

                if (_eInsertUpdate != eTipoActualizacionAsiento.Nothing)
                {
                    if (_eInsertUpdate == eTipoActualizacionAsiento.Insert)
                    {
                        // All values are formatted through DB.SQLString and concatenated. The
                        // conciliado column takes _ConciliadoAsiento, not _Conciliado.
                        lcSQL = "Insert Into " + DB.SQLDatabase("GESTION", "CONCILIA") +
                            "(EMPRESA, LINIA, CONCEPTO, CONCILIADO, CUENTA, FECHA, DEBE, HABER, REFERENCIA,CONCEPCOMU,CONTRAPARTIDA,REGLA,ASI)" +
                            " Values(" +
                            DB.SQLString(_Empresa) + ", " +
                                DB.SQLString(_Orden) + ", " +
                                DB.SQLString(_Concepto) + ", " +
                                DB.SQLString(_ConciliadoAsiento) + ", " +
                                DB.SQLString(_Cuenta) + ", " +
                                DB.SQLString(_Fecha) + ", " +
                                DB.SQLString(_Debe) + ", " +
                                DB.SQLString(_Haber) + ", " +
                                DB.SQLString(_Referencia) + ", " +
                                DB.SQLString(_ConceptoComun) + ", " +
                                DB.SQLString(_Contrapartida) + ", " +
                                DB.SQLString(_Regla) + ", " +
                                DB.SQLString(_Asi) + ")";
                    }
                    else
                    {
                        // The row is located by company and line number; both are left out of the
                        // SET list, so the key never changes through an update.
                        lcSQL = "UPDATE " + DB.SQLDatabase("Gestion", "CONCILIA") +
                            "  SET  Concepto = " + DB.SQLString(_Concepto) +
                            ", conciliado = " + DB.SQLString(_ConciliadoAsiento) +
                            ",  Cuenta = " + DB.SQLString(_Cuenta) +
                            ", Fecha = " + DB.SQLString(_Fecha) +
                            ",  Debe = " + DB.SQLString(_Debe) +
                            ", Haber = " + DB.SQLString(_Haber) +
                            ", Referencia = " + DB.SQLString(_Referencia) +
                            ",  Concepcomu = " + DB.SQLString(_ConceptoComun) +
                            ", Contrapartida = " + DB.SQLString(_Contrapartida) +
                            ", Regla = " + DB.SQLString(_Regla) +
                            ", Asi = " + DB.SQLString(_Asi) +
                            " Where empresa = " + DB.SQLString(_Empresa) +
                            " and linia = " + DB.SQLString(_Orden);
                    }
                    lxResult = DB.SQLExec(lcSQL);
                }        

                return lxResult;
            }

            /// <summary>
            /// Deletes the table row for this company and line, then refreshes the parent's
            /// selected total. The object stays in the parent's list, and the total is refreshed
            /// even if the delete fails.
            /// </summary>
            public bool _Delete()
            {   
                var lxResult = DB.SQLExec(
                      "Delete from " + DB.SQLDatabase("GESTION", "CONCILIA") +
                                " WHERE EMPRESA = " + DB.SQLString(_Empresa) +
                                "  AND LINIA = " + DB.SQLString(_Orden));

                _oConciliacion._ImporteSeleccionadoExtracto();
                return lxResult;
            }
            /// <summary>
            /// Pasa el traspaso de un parámetro tipo EXTRACTOBANCARIO a otra instancia de EXTRACTOBANCARIO
            /// </summary>
            /// <param name="toExtractoBancario">Este parámetro será el origen de los datos</param>

            public void _Clonar(ExtractoBancario toExtractoBancario)
            {
                _cEmpresa._OldVal = _cEmpresa._NewVal = toExtractoBancario._Empresa;
                _nOrden._OldVal = _nOrden._NewVal = toExtractoBancario._Orden;
                _cCuenta._OldVal = _cCuenta._NewVal = toExtractoBancario._Cuenta;
                _dFecha._OldVal = _dFecha._NewVal = toExtractoBancario._Fecha;
                _cReferencia._OldVal = _cReferencia._NewVal = toExtractoBancario._Referencia;
                _cConcepto._OldVal = _cConcepto._NewVal = toExtractoBancario._Concepto;
                _nDebe._OldVal = _nDebe._NewVal = toExtractoBancario._Debe;
                _nHaber._OldVal = _nHaber._NewVal = toExtractoBancario._Haber;
                _nImporte._OldVal = _nImporte._NewVal = toExtractoBancario._Importe;
                _lConciliado = toExtractoBancario._Conciliado;
                _ConciliadoAsiento = toExtractoBancario._Conciliado;
            }

            /// <summary>
            /// Relaciona los apuntes contables que se han de correlacionar con el extracto
            /// </summary>
            public BindingList<ApuntesContables> _ApuntesContables()
            {
                List<ApuntesContables> llstApuntes = new List<ApuntesContables>();
                
                if (_oConciliacion != null && _oConciliacion._LineasApuntesContables != null)
                {                    
                    if (_oConciliacion._Conciliado == 1)
                    {
                        llstApuntes = _oConciliacion._LineasApuntesContables
                            .Where(lin => lin._Linea == _Orden).ToList();
                    }
                    else
                    {
                        // Debe plus Haber gives the line's amount because only one side is
                        // nonzero. Example: Haber 150 gives 150, which matches an entry with Debe
                        // 150 and Haber 0.
                        decimal lnSaldo = _Debe + _Haber;
                        //Por defecto no conciliado
                        llstApuntes = _oConciliacion._LineasApuntesContables
                            .Where(lin => (lin._oAsientoLinea != null ? lin._oAsientoLinea._Punteo == false : lin._lPunteoAsiento == false)
                            && (_oConciliacion._FiltrarImporte ? lin._Debe + lin._Haber == lnSaldo : true)).ToList();
                    }
                }
                // The result is a new BindingList each call, so adding to or removing from it does
                // not change the parent's entry list.
                return new BindingList<ApuntesContables>(llstApuntes);
            }

            /// <summary>
            /// Deconcilia los movimientos asociados a un aspunte, dejándolos disponibles para poder volver a conciliarlos
            /// </summary>
            public void _DesConciliar()
            {
                List<ApuntesContables> llstApuntes = _oConciliacion._LineasApuntesContables.Where(lin => lin._Linea == _Orden).ToList();
                if (llstApuntes.Count > 0)
                {

                    // Asiento reference and line number come from the first linked entry only;
                    // related lines are searched by that one value.
                    string lcAsi = llstApuntes.First()._Asi;
                    int lnLinea = llstApuntes.First()._Linea;

                    // Deconciliamos el apunte conciliado
                    llstApuntes.ForEach(lin =>lin._DesConciliar());
                    // Deconciliamos el extracto del apunte conciliado
                    _ConciliadoAsiento = _Conciliado = false;
                    // The related lines are processed only if this line saved; on failure the
                    // linked entries are already undone but related lines keep their state.
                    if (_Save())
                    {
                        // Deconciliamos los apuntes con el mismo asiento -relacionados mediante partida doble-
                        if (!string.IsNullOrWhiteSpace(lcAsi) && lnLinea != 0)
                        {
                            // Lines on the same asiento but under a different line number are the
                            // other side of the double entry; ToList takes a copy because the loop
                            // changes entries from that list.
                            foreach (var loApunte in _oConciliacion._LineasApuntesContables.Where(lin => lin._Asi == lcAsi && lin._Linea != lnLinea).ToList())
                            {
                                // Deconciliamos el extracto de los apuntes relacionados
                                List<ExtractoBancario> llstExtr = _oConciliacion._LineasExtractoBancario.Where(lin => lin._Orden == loApunte._Linea).ToList();
                                // An entry is undone only when a statement line with its number
                                // exists; entries without one keep their reconciliation. Save
                                // results in this loop are not checked.
                                if (llstExtr != null && llstExtr.Count() > 0)
                                {
                                    llstExtr.ForEach(lin => lin._ConciliadoAsiento = false);
                                    llstExtr.ForEach(lin => lin._Conciliado = false);
                                    llstExtr.ForEach(lin => lin._Save());

                                    // Deconciliamos apunte contable relacionado
                                    loApunte._DesConciliar();
                                }
                            }
                        }                    
                    }
                }
            }
            #endregion Métodos Públicos
        }

        /// <summary>
        /// Clase para utilizar en los Bindings de la Grid de Apuntes Contables.        
        /// </summary>
        public partial class ApuntesContables
        {
            #region Inicializar clase            
            /// <summary>
            /// Constructor de la clase ApuntesContables
            /// </summary>
            public ApuntesContables()
            { }

            /// <summary>
            /// Shares the caller's asiento dictionary instance rather than a copy, then fills the
            /// fields from the row.
            /// </summary>
            public ApuntesContables(DataRow tdrDatos, ref Dictionary<int, IAsientos> toDicAsientos)
            {
                _dicAsientosConciliacionAsientos = toDicAsientos;
                Load(tdrDatos);
            }
            #endregion Inicializar clase

            public string _Empresa
            {
                get
                {
                    // This getter and the ones that follow read from the attached asiento line
                    // when present, so edits there show up immediately. The local fields are used
                    // only when no line is attached.
                    if (_oAsientoLinea != null)
                    { return _oAsientoLinea._Empresa; }
                    else { return _cEmpresa; }
                }
            }

            private int _nLinea = 0;
            public int _Linea
            { get { return _nLinea; } set { _nLinea = value; } }

            public string _Asi
            {
                get
                {
                    if (_oAsientoLinea != null)
                    { return _oAsientoLinea._Asi; }
                    { return _cAsi.Trim(); }
                }
            }

            private ewCampo _cCampoConceptoConciliacion = new ewCampo();
            private string _cNombreConceptoConciliacion = string.Empty;
            private string _cContrapartida = string.Empty;
            private string _cReferenciaExtracto = string.Empty;
            private Dictionary<int, IAsientos> _dicAsientosConciliacionAsientos = new Dictionary<int, IAsientos>();
            #region Copia de fila de data row para comprobar si hay cambios
            DataTable _dtLineaCopia = null;
            DataRow _drLineaCopia = null;
            #endregion Copia de filas de data row para compobar si hay cambios
            eTipoActualizacionAsiento _eInsertUpdate = eTipoActualizacionAsiento.Nothing;

            private string _cEmpresa = string.Empty;
            private string _cAsi = string.Empty;
            private int _nAsiento = 0;
            private string _cDefinicion = string.Empty;
            private decimal _nDebe = 0.0M;
            private decimal _nHaber = 0.0M;
            private DateTime? _dFecha = null;
            private bool _lPunteo = false;
            protected internal IAsientosLinea _oAsientoLinea = null;
            protected internal bool _lPunteoAsiento = false;

            protected internal FormBase _oForm = null;

            #region Métodos Públicos

            public int _Asiento
            {
                get
                {
                    if (_oAsientoLinea != null)
                    { return _oAsientoLinea._Numero; }
                    else { return _nAsiento; }
                }
            }

            public DateTime? _Fecha
            {
                get
                {
                    if (_oAsientoLinea != null)
                    { return _oAsientoLinea._Fecha; }
                    { return _dFecha; }
                }
            }

            public string _Definicion
            {
                get
                {
                    if (_oAsientoLinea != null)
                    { return _oAsientoLinea._Definicion; }
                    else { return _cDefinicion; }
                }
            }

            public decimal _Debe
            {
                get
                {
                    if (_oAsientoLinea != null)
                    { return _oAsientoLinea._Debe; }
                    else { return _nDebe; }
                }
            }

            public decimal _Haber
            {
                get
                {
                    if (_oAsientoLinea != null)
                    { return _oAsientoLinea._Haber; }
                    else { return _nHaber; }
                }
            }

            /// <summary>
            /// Conciliation class code for the entry, validated against the CLASCONCIL table and
            /// copied through to the asiento line.
            /// </summary>
            public string _ConceptoConciliacion
            {
                get
                {
                    if (_cCampoConceptoConciliacion._NewVal == null) { _cCampoConceptoConciliacion._NewVal = ""; }
                    return Convert.ToString(_cCampoConceptoConciliacion._NewVal);
                }
                set
                {
                    if (value == null) { value = string.Empty; }
                    if (_cCampoConceptoConciliacion._NewVal == null) { _cCampoConceptoConciliacion._NewVal = string.Empty; }
                    var lcNombre = Convert.ToString(DB.SQLValor("CLASCONCIL ", "CODIGO", value, "NOMBRE", "COMUNES"));
                    // As with the common concept, an unknown non-blank code is ignored without a
                    // message, and a blank code is accepted.
                    if (!string.IsNullOrWhiteSpace(value) && string.IsNullOrWhiteSpace(lcNombre))
                    { return; }
                    _cCampoConceptoConciliacion._OldVal = _cCampoConceptoConciliacion._NewVal;
                    _cCampoConceptoConciliacion._NewVal = value;
                    if (_cCampoConceptoConciliacion._Changed())
                    {
                        // CargarAsiento runs before the line is checked, so whether the new code
                        // is written through depends on the line attached after that call.
                        CargarAsiento();
                        _cNombreConceptoConciliacion = lcNombre;

                        if (_oAsientoLinea != null)
                        {
                            // The code is written to the asiento line and saved there, not in
                            // CONCILIA; without an attached line it lives only in this object.
                            _oAsientoLinea._ConceptoConciliacion = value;
                            _oAsientoLinea._Save();
                        }

                    }
                }
            }

            public string _NombreConceptoConciliacion
            {
                get
                {
                    return _cNombreConceptoConciliacion.Trim();
                }
            }

            /// <summary>
            /// Local tick flag for the grid; it is separate from the asiento line's _Punteo and
            /// from _lPunteoAsiento, which _ApuntesContables filters on.
            /// </summary>
            public bool _Punteo
            {
                get { return _lPunteo; }
                set { _lPunteo = value; }
            }

            public string _Contrapartida
            {
                get
                {
                    return _cContrapartida;
                }
                set
                {
                    _cContrapartida = value;
                }
            }
            /// <summary>
            /// Display value for the account column: a blank account is shown as "Múltiples
            /// contrapartidas".
            /// </summary>
            public string _ContrapartidaVirtual
            {
                get
                {
                    return (!string.IsNullOrWhiteSpace(_Contrapartida) ? _Contrapartida : "Múltiples contrapartidas");
                }
            }

            public string _ReferenciaExtracto
            {
                get
                {
                    return _cReferenciaExtracto;
                }
                set
                {
                    _cReferenciaExtracto = value;
                }
            }

            #endregion Métodos Públicos
        }
        #endregion
    }
}
