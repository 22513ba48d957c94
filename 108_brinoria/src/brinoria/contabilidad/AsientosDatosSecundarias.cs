/*
 * Keeps one analytic distribution record of an accounting entry line: a level 1 code, an optional
 * level 2 code, their names, a percentage and amounts in both the company currency and the line's
 * currency. The record lives in its parent line's list `_DatosNivelesAnaliticos[_PlanContable]`
 * and works with the other records there. Changing a code validates it against the database and
 * against those sibling records, then updates or deletes the stored OTRASIEN row at once. Changing
 * an amount converts it between the two currencies and pushes the new level 1 total to every
 * sibling with the same level 1 code. `_Save` later chooses insert, update or nothing by comparing
 * a reflected snapshot of the interface properties with the one taken at load or at the previous
 * save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using static brinoria.functions.FUNCTIONS;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Many members cast the parent line to `AsientosLinea`, so those paths need the line to be
    /// that concrete class and need it to be non-null.
    /// </summary>
    public class AsientosDatosSecundarias : IAsientosDatosSecundarias
    {
        /// <summary>
        /// Holds the level 1 code as an old/new pair. Setters copy the current value into `_OldVal`
        /// before writing `_NewVal`, and `_Changed` decides whether SQL is issued. The old value
        /// also serves as the key for finding the stored row.
        /// </summary>
        private ewCampo _ewCampoSecundaria = new ewCampo();
        private string _cNombre = string.Empty;
        /// <summary>
        /// Same old/new pair for the level 2 code. Its old value goes into the WHERE clause when
        /// the row is renamed or deleted.
        /// </summary>
        private ewCampo _ewCampoCuentaNA2 = new ewCampo();
        private string _cNombreNA2 = string.Empty;
        private string _cPlanContable = string.Empty;
        /// <summary>
        /// Configured width for analytic codes, read once per instance. `CodigoSecundaria` uses it
        /// to right-pad shorter codes with spaces.
        /// </summary>
        private int _nLongSecundaria = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_secundarias));
        /// <summary>
        /// Set by `InsertUpdateLinea` at the start of each `_Save`. It selects INSERT, UPDATE or no
        /// statement.
        /// </summary>
        private eTipoActualizacionAsiento _eInsertUpdate = eTipoActualizacionAsiento.Nothing;
        /// <summary>
        /// Level 2 amount in the company currency (`EW_GLOBAL._Moneda`). `_nImporteDiv` holds the
        /// same amount in the line's currency.
        /// </summary>
        private decimal _nImporte;
        /// <summary>
        /// Share of the line's debit plus credit. It is only kept up to date when distribution by
        /// percentage (`_lSecRepPorcentaje`) is on.
        /// </summary>
        private decimal _nPorcentaje;
        /// <summary>
        /// Cached combined "level1.level2" code. `CuentaNA1NA2` fills it only while it is empty,
        /// `SepararCuentaNA1NA2` sets it so validation messages can show what was typed, and
        /// `DescargarDatos` clears it.
        /// </summary>
        private string _cCuentaNA1NA2 = "";
        /// <summary>
        /// Level 1 total in the company currency. `_RecalcularImporteSecundariasNivel` keeps it
        /// equal to the sum of the level 2 amounts of all sibling records that share this level 1
        /// code.
        /// </summary>
        private decimal _nImporteNA1;
        /// <summary>
        /// Cache only: `_PrimeraSecundaria` recomputes it on every read.
        /// </summary>
        private bool _lPrimeraSecundaria;
        private decimal _nImporteDiv;
        private decimal _nImporteDivNA1;
        /// <summary>
        /// Distribution-by-percentage switch, read from the `wl_distsec` variable at construction.
        /// </summary>
        private bool _lSecRepPorcentaje;
        private IAsientosLinea _oAsientoLinea;
        /// <summary>
        /// Snapshot table, built once per instance from the interface's properties. `_drLineaCopia`
        /// is the last snapshot row; null means the record is not known to be stored, so the next
        /// `_Save` inserts.
        /// </summary>
        private DataTable _dtLineaCopia;
        private DataRow _drLineaCopia;

        /// <summary>
        /// Indica si se realizará la conversión de importes a divisa origen
        /// </summary>
        private bool _llConversion
        {
            get
            {
                // With no parent line or no entry to ask, amounts are always converted between
                // currencies. `SepararCuentaNA1NA2` switches the entry's flag off for a moment so
                // that both amounts can be set without one being re-derived from the other.
                if (_oAsientoLinea == null || ((AsientosLinea)_oAsientoLinea)._oAsiento == null)
                {
                    return true;
                }
                else
                {
                    return ((AsientosLinea)_oAsientoLinea)._oAsiento._Conversion;
                }
            }
        }

        /// <summary>
        /// Chooses the database for the account-specific "otras" lookup in
        /// `_CodigoAnaliticoValido`. It is "GESTION" unless the entry is marked as a document of
        /// the previous fiscal year, in which case the entry's own document database is used.
        /// </summary>
        private string DataBase()
        {
            if (_oAsientoLinea == null || ((AsientosLinea)_oAsientoLinea)._oAsiento == null ||
                !((AsientosLinea)_oAsientoLinea)._oAsiento._llDocumentoEjercicioAnterior)
            {
                return "GESTION";
            }
            else
            {
                return ((AsientosLinea)_oAsientoLinea)._oAsiento._DatabaseDocumento;
            }
        }

        /// <summary>
        /// Estructura de datos para    usar si no está vinculada al asiento
        /// </summary>
        /// <param name="toAsientoLinea"></param>
        /// <param name="tdrSecundaria"></param>
        public AsientosDatosSecundarias(IAsientosLinea toAsientoLinea, DataRow tdrSecundaria = null)
        {
            // Initialisation runs first so that the company currency object exists before any
            // amount is touched.
            InicializarAsientosDatosSecundarias();
            // The parent line must be assigned before `Load`, because `Load` reads the line's
            // debit and credit to choose which amount columns to read.
            _oAsientoLinea = toAsientoLinea;
            if (tdrSecundaria != null)
            {
                Load(tdrSecundaria);
            }
        }

        /// <summary>
        /// Estructura de datos para usar si está vinculada al asiento
        /// </summary>
        /// <param name="toAsientoLinea"></param>
        /// <param name="tcPlanContable"></param>
        public AsientosDatosSecundarias(IAsientosLinea toAsientoLinea, string tcPlanContable)
        {
            // No row is loaded here, so `_drLineaCopia` stays null and the first `_Save` of this
            // record issues an INSERT.
            InicializarAsientosDatosSecundarias();
            _oAsientoLinea = toAsientoLinea;
            _PlanContable = tcPlanContable;
        }

        #region IAsientosDatosSecundarias Members

        /// <summary>
        /// Written from its caller, the level 2 amount check of an entry line: the number of the
        /// entry line this analytic data belongs to (0 without a line).
        /// </summary>
        public int _Linea
        {
            get { return _oAsientoLinea != null ? _oAsientoLinea._Linea : 0; }
        }

        public string _Empresa
        {
            get
            {
                // Without a parent line, the company comes from the global variable `wc_empresa`.
                if (_oAsientoLinea != null)
                {
                    return _oAsientoLinea._Empresa;
                }
                else
                {
                    return Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                }
            }
        }

        public string _CuentaNA1
        {
            get
            {
                // A null code is stored back as an empty string, so readers never get null.
                if (_ewCampoSecundaria._NewVal == null)
                {
                    _ewCampoSecundaria._NewVal = "";
                }
                return Convert.ToString(_ewCampoSecundaria._NewVal);
            }
            set
            {
                if (_ewCampoSecundaria._NewVal == null)
                {
                    _ewCampoSecundaria._NewVal = string.Empty;
                }
                // Pads the code to the configured width so that it matches stored codes, which are
                // kept padded.
                value = CodigoSecundaria(value);
                // If validation fails, the setter returns before storing anything, so the previous
                // code and any stored row stay as they were.
                if (!SecundariaValida(value, "1"))
                {
                    value = "";
                    return;
                }
                // The former code is kept so the UPDATE below can still find the stored row under
                // that code.
                _ewCampoSecundaria._OldVal = _ewCampoSecundaria._NewVal;
                _ewCampoSecundaria._NewVal = value;
                if (_ewCampoSecundaria._Changed())
                {
                    string lcSql = "";
                    // The new code is already in `_NewVal`, so `_PrimeraSecundaria` is evaluated
                    // against the new code. When this is the first record for it and `wl_secman`
                    // is on, the whole group is renamed.
                    if (_PrimeraSecundaria && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secman")))
                    {
                        // Records still holding the old code get the new one through
                        // `_ActualizarCuentaNA1`, which writes the field without validation or
                        // SQL. Their stored rows are covered by the UPDATE below, which matches on
                        // SECUNDAR only and not on SECNIVEL2.
                        if (((AsientosLinea)_oAsientoLinea)._ExisteNivelAnaliticoAsiento(_PlanContable) && !string.IsNullOrWhiteSpace(_ewCampoSecundaria._OldVal.ToString()))
                        {
                            ((AsientosLinea)_oAsientoLinea)._DatosNivelesAnaliticos[_PlanContable].Where(lin => lin._CuentaNA1 == _ewCampoSecundaria._OldVal.ToString()).ToList().ForEach(lin =>
                            {
                                ((AsientosDatosSecundarias)lin)._ActualizarCuentaNA1(value);
                            });
                        }
                        lcSql = "UPDATE " + DB.SQLDatabase("GESTION", "OTRASIEN") +
                                "  SET SECUNDAR = " + DB.SQLString(value) +
                                ", MODIFIED = " + DB.SQLString(DateTime.Now) +
                                " WHERE EMPRESA = " + DB.SQLString(_Empresa) +
                                " AND ASI = " + DB.SQLString(_Asi) +
                                " AND SECUNDAR = " + DB.SQLString(_ewCampoSecundaria._OldVal) +
                                " AND PLANCONT = " + DB.SQLString(_PlanContable) +
                                "";
                    }
                    else
                    {
                        // Otherwise only this record's own row is renamed, keyed also by its
                        // current level 2 code. The statement text is built before the level 2
                        // code is cleared, so the WHERE clause still holds the former level 2
                        // value.
                        lcSql = "UPDATE " + DB.SQLDatabase("GESTION", "OTRASIEN") +
                        "  SET SECUNDAR = " + DB.SQLString(value) +
                        ", MODIFIED = " + DB.SQLString(DateTime.Now) +
                        " WHERE EMPRESA = " + DB.SQLString(_Empresa) +
                        " AND ASI = " + DB.SQLString(_Asi) +
                        " AND SECUNDAR = " + DB.SQLString(_ewCampoSecundaria._OldVal) +
                        " AND SECNIVEL2 = " + DB.SQLString(_CuentaNA2) +
                        " AND PLANCONT = " + DB.SQLString(_PlanContable) +
                        "";
                        // These assignments go through the property setters, so their validation,
                        // conversion, recalculation and possible SQL run before the UPDATE built
                        // above is executed.
                        _CuentaNA2 = "";
                        _ImporteNA2 = 0;
                    }
                    DB.SQLExec(lcSql);
                }
            }
        }

        public string _NombreNA1
        {
            get { return _cNombre; }
            set { _cNombre = value; }
        }

        public string _Cuenta
        {
            get
            {
                if (_oAsientoLinea != null)
                {
                    return _oAsientoLinea._Cuenta;
                }
                else
                {
                    return "";
                }
            }
        }

        public DateTime _Fecha
        {
            get
            {
                if (_oAsientoLinea != null)
                {
                    return _oAsientoLinea._Fecha;
                }
                else
                {
                    // Without a parent line, the record's date falls back to today.
                    return DateTime.Today.Date;
                }
            }
        }

        public string _Asi
        {
            get
            {
                if (_oAsientoLinea != null)
                {
                    return _oAsientoLinea._Asi;
                }
                else
                {
                    // An empty entry number makes `_Save` return at once without writing anything.
                    return "";
                }
            }
        }

        public string _Divisa
        {
            get
            {
                if (_oAsientoLinea != null)
                {
                    return _oAsientoLinea._Divisa;
                }
                else
                {
                    return "";
                }
            }
        }

        public decimal _ImporteNA2
        {
            get
            {
                return _nImporte;
            }
            set
            {
                // Only a real change triggers conversion and recalculation. This guard is also
                // what stops the mutual calls between the `_ImporteNA1` and `_ImporteNA2` setters
                // once the values agree.
                bool llChange = _nImporte != value;
                _nImporte = value;
                if (llChange)
                {
                    // The company-currency amount is converted into the line's currency using the
                    // line's exchange rate. When there is no line, the line uses the company
                    // currency, or the line currency is blank, the amount is copied as it is:
                    // setting 100 gives `_nImporteDiv` = 100.
                    if (_llConversion)
                    {
                        dynamic ldDivisa = (_oAsientoLinea == null || _Divisa == EW_GLOBAL._Moneda._Codigo);
                        if (ldDivisa || string.IsNullOrWhiteSpace(_Divisa))
                        {
                            _nImporteDiv = value;
                        }
                        else
                        {
                            _nImporteDiv = ewbase.Divisa._Convertir_Importe_Moneda(value, EW_GLOBAL._Moneda._Codigo, _Divisa, _oAsientoLinea._Cambio);
                        }
                    }
                    // Pushes the new company-currency level 1 total to every record that shares
                    // this level 1 code. Line-currency totals are not recalculated on this path.
                    _RecalcularImporteSecundariasNivel();
                }
            }
        }

        public decimal _ImporteDivNA2
        {
            get
            {
                return _nImporteDiv;
            }
            set
            {
                // Setting the line-currency amount runs the conversion the other way round, from
                // the line's currency into the company currency, in `CalcularImporteNA2`.
                bool llChange = _nImporteDiv != value;
                _nImporteDiv = value;
                if (llChange)
                {
                    CalcularImporteNA2(value);
                }
            }
        }

        public decimal _Porcentaje
        {
            get
            {
                return _nPorcentaje;
            }
            set
            {
                // The percentage is stored first. Redistribution only happens when distribution by
                // percentage is on, and it needs a parent line.
                _nPorcentaje = value;
                if (_lSecRepPorcentaje)
                {
                    ((AsientosLinea)_oAsientoLinea)._RepartirSecundarias(_PlanContable, false, this);
                    // Once the percentages of all records on the plan add up to exactly 100, the
                    // summed level 1 and level 2 amounts are compared with the line's debit plus
                    // credit. Example: percentages 60 and 40 on a line of 200 with level 2 amounts
                    // 120 and 79.99 give 199.99, which differs from 200, so the line is
                    // redistributed again without passing this record.
                    if (((AsientosLinea)_oAsientoLinea)._DatosNivelesAnaliticos[_PlanContable].Where(lin => true).Sum(lin => lin._Porcentaje) == 100)
                    {
                        AsientosLinea loAsi = (AsientosLinea)_oAsientoLinea;
                        decimal lnSumNivel1 = loAsi._DatosNivelesAnaliticos[_PlanContable].Where(lin => true).Sum(lin => lin._ImporteNA1);
                        decimal lnSumNivel2 = loAsi._DatosNivelesAnaliticos[_PlanContable].Where(lin => true).Sum(lin => lin._ImporteNA2);
                        decimal lnVarLineaFinal = (loAsi._Debe + loAsi._Haber);
                        if (lnSumNivel2 != lnVarLineaFinal || lnSumNivel1 != lnVarLineaFinal)
                        {
                            ((AsientosLinea)_oAsientoLinea)._RepartirSecundarias(_PlanContable, false);
                        }
                    }
                }
            }
        }

        public string _CuentaNA2
        {
            get
            {
                if (_ewCampoCuentaNA2._NewVal == null)
                {
                    _ewCampoCuentaNA2._NewVal = "";
                }
                return Convert.ToString(_ewCampoCuentaNA2._NewVal);
            }
            set
            {
                // As for level 1, a null code is turned into an empty string before it is
                // compared.
                if (_ewCampoCuentaNA2._NewVal == null)
                {
                    _ewCampoCuentaNA2._NewVal = string.Empty;
                }
                value = CodigoSecundaria(value);
                // Runs before validation so that a level 1 code inherited from the previous record
                // is already in place when `SecundariaValida` checks this level 2 code against
                // `_CuentaNA1`.
                ValidarSecundariaPrincipal(Convert.ToString(_ewCampoCuentaNA2._NewVal), value);
                // Validates the level 2 code against the current level 1 code. On failure the
                // setter returns and the stored level 2 code does not change.
                if (!SecundariaValida(value, "2", _CuentaNA1))
                {
                    value = "";
                    return;
                }
                _ewCampoCuentaNA2._OldVal = _ewCampoCuentaNA2._NewVal;
                _ewCampoCuentaNA2._NewVal = value;
                if (_ewCampoCuentaNA2._Changed())
                {
                    // Shared WHERE clause for this record's stored row. It uses the current level
                    // 1 code and the former level 2 code.
                    string lcSql = " WHERE EMPRESA = " + DB.SQLString(_Empresa) +
                                  " AND ASI = " + DB.SQLString(_Asi) +
                                  " AND SECUNDAR = " + DB.SQLString(_CuentaNA1) +
                                  " AND SECNIVEL2 = " + DB.SQLString(_ewCampoCuentaNA2._OldVal) +
                                  " AND PLANCONT = " + DB.SQLString(_PlanContable) +
                                  "";
                    // Clearing the level 2 code on a record that is not the first for its level 1
                    // code removes the record entirely. Its stored row is deleted and its level 1
                    // data is wiped.
                    if (string.IsNullOrWhiteSpace(Convert.ToString(value)) && !_PrimeraSecundaria)
                    {
                        // The amount is zeroed while the level 1 code is still set, so the
                        // recalculation lowers the total of the right group before the code is
                        // cleared below.
                        _ImporteNA2 = 0;
                        _cNombreNA2 = "";
                        _ewCampoSecundaria._OldVal = _ewCampoSecundaria._NewVal = "";
                        _cNombre = "";
                        _nImporteNA1 = default(decimal);

                        lcSql = "DELETE FROM " + DB.SQLDatabase("GESTION", "OTRASIEN") + "  " + lcSql;
                        if (DB.SQLExec(lcSql))
                        {
                            // After a successful delete, the snapshot is dropped so that a later
                            // `_Save` inserts the record again instead of updating it.
                            _drLineaCopia = null;
                        }
                    }
                    else
                    {
                        // Any other change renames the stored row's level 2 code. Both currency
                        // totals of the level 1 group are then recalculated, because the record
                        // may now belong to a different pair.
                        lcSql = "UPDATE " + DB.SQLDatabase("GESTION", "OTRASIEN") +
                                " SET SECNIVEL2 = " + DB.SQLString(value) +
                                ", MODIFIED = " + DB.SQLString(DateTime.Now) +
                                " " + lcSql;
                        DB.SQLExec(lcSql);
                        _RecalcularImporteSecundariasNivel(false);
                        _RecalcularImporteSecundariasNivel(true);
                    }
                }
            }
        }

        public string _NombreNA2
        {
            get { return _cNombreNA2; }
            set { _cNombreNA2 = value; }
        }

        public decimal _ImporteNA1
        {
            get
            {
                return _nImporteNA1;
            }
            set
            {
                bool llChange = _nImporteNA1 != value;
                _nImporteNA1 = value;
                if (llChange)
                {
                    // Same conversion rule as `_ImporteNA2`, from the company currency into the
                    // line's currency.
                    if (_llConversion)
                    {
                        dynamic ldDivisa = _oAsientoLinea == null || _Divisa == EW_GLOBAL._Moneda._Codigo;
                        if (ldDivisa || string.IsNullOrWhiteSpace(_Divisa))
                        {
                            _nImporteDivNA1 = value;
                        }
                        else
                        {
                            _nImporteDivNA1 = ewbase.Divisa._Convertir_Importe_Moneda(value, EW_GLOBAL._Moneda._Codigo, _Divisa, _oAsientoLinea._Cambio);
                        }
                    }
                    // A level 1 record without a level 2 code that is the first for its code, and
                    // is not followed in the list by another record with the same code, stands
                    // alone. Its level 2 amount then mirrors the level 1 total, so `_Save` writes
                    // the same figure to both columns.
                    if (_oAsientoLinea != null && string.IsNullOrWhiteSpace(_CuentaNA2) && _PrimeraSecundaria && ((AsientosLinea)_oAsientoLinea)._ExisteNivelAnaliticoAsiento(_PlanContable))
                    {
                        int idx = _oAsientoLinea._DatosNivelesAnaliticos[_PlanContable].IndexOf(this);
                        var count = (_oAsientoLinea._DatosNivelesAnaliticos[_PlanContable].Count);
                        // Example: the list is [A, B] and A has no level 2 code. Setting A's level
                        // 1 amount to 50 sets A's level 2 amount to 50, because the next record's
                        // code differs. The recalculation that follows gives A the total 50 again,
                        // which is no change, so the calls stop.
                        if (count <= 0 || idx + 1 >= count || _oAsientoLinea._DatosNivelesAnaliticos[_PlanContable][idx + 1]._CuentaNA1 != _CuentaNA1)
                        {
                            _ImporteNA2 = value;
                        }
                    }
                }
            }
        }

        public decimal _ImporteDivNA1
        {
            get
            {
                return _nImporteDivNA1;
            }
            set
            {
                // Only a real change converts the amount into the company currency and may mirror
                // it into the line-currency level 2 amount.
                bool llChange = _nImporteDivNA1 != value;
                _nImporteDivNA1 = value;
                if (llChange)
                {
                    CalcularImporteNA1(value);
                }
            }
        }

        public string _PlanContable
        {
            get
            {
                return _cPlanContable;
            }
            set
            {
                // Plain assignment with no side effects. The value is the key into the parent
                // line's `_DatosNivelesAnaliticos`, so it must be set before any code or amount
                // logic that looks at siblings.
                _cPlanContable = value;
            }
        }

        public bool _PrimeraSecundaria
        {
            get
            {
                // A record is only ever "first" when it has a parent line, a non-blank plan, and
                // the line holds records for that plan.
                if (_oAsientoLinea != null && !string.IsNullOrWhiteSpace(_PlanContable) && ((AsientosLinea)_oAsientoLinea)._ExisteNivelAnaliticoAsiento(_PlanContable))
                {
                    // When the level 1 code is empty but a former code exists, the former code is
                    // used, so a record whose level 1 code was just cleared is still judged within
                    // its old group.
                    string lcCuentaNA1 = (!string.IsNullOrWhiteSpace(_CuentaNA1) || _ewCampoSecundaria._OldVal == null) ? _CuentaNA1 : Convert.ToString(_ewCampoSecundaria._OldVal);
                    // Position is by list order among records with that code. Example: with [X(A),
                    // Y(B), Z(A)], X is first for A and Z is not.
                    _lPrimeraSecundaria =
                        _oAsientoLinea._DatosNivelesAnaliticos[_PlanContable].Where(lin => lin._CuentaNA1 == lcCuentaNA1).ToList().IndexOf(this) == 0;
                }
                else
                {
                    _lPrimeraSecundaria = false;
                }
                return _lPrimeraSecundaria;
            }
        }

        public string _CuentaNA1NA2
        {
            get
            {
                return CuentaNA1NA2();
            }
            set
            {
                // The incoming value is normalised with `_NoNullValue` before it is trimmed and
                // compared.
                value = _NoNullValue(value, null);
                // Splitting and validation only run when the trimmed value differs from the cached
                // combined code.
                if (_cCuentaNA1NA2.Trim() != value.Trim())
                {
                    SepararCuentaNA1NA2(value);
                }
            }
        }

        public string _NombreNA1NA2
        {
            get
            {
                return NombreNA1NA2();
            }
        }

        #endregion IAsientosDatosSecundarias Members
        #region Metodos

        /// <summary>
        /// Funcion que realiza la actualización o inserción de la secundaría en las tablas del sistema
        /// </summary>
        /// <returns></returns>
        public bool _Save()
        {
            bool llReturn = true;
            // Nothing is written, and the result is success, when the `wl_secundar` variable is
            // off, the parent line does not use analytic data, or the entry has no number yet.
            // This check needs a parent line.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) || !_oAsientoLinea._Secundaria || string.IsNullOrWhiteSpace(_Asi))
            {
                return true;
            }
            // Takes a new snapshot and chooses the statement kind. The snapshot is replaced before
            // the SQL runs, so after a failed statement the next save compares against the already
            // updated snapshot.
            InsertUpdateLinea();
            if (_eInsertUpdate != eTipoActualizacionAsiento.Nothing)
            {
                string lcSql = string.Empty;
                // The level 1 total goes on the same side as the line's own amount, and the other
                // side gets 0. Example: a line with debit 100 and credit 0, and a level 1 total of
                // 100, gives DEBEAGRUP 100 and HABERAGRUP 0. The line-currency columns follow the
                // line's debit and credit in its own currency.
                decimal lnDebe = default(decimal), lnHaber = default(decimal), lnDebeDiv = default(decimal), lnHaberDiv = default(decimal), lnDebeAgrup = (_oAsientoLinea._Debe == 0 ? 0 : _ImporteNA1), lnHaberAgrup = (_oAsientoLinea._Haber == 0 ? 0 : _ImporteNA1), lnDebeAgrupDiv = (_oAsientoLinea._DebeDiv == 0 ? 0 : _ImporteDivNA1), lnHaberAgrupDiv = (_oAsientoLinea._HaberDiv == 0 ? 0 : _ImporteDivNA1);

                // Without a level 2 code, the level 1 total is also written as the row's own debit
                // or credit. With a level 2 code, the level 2 amount is written there.
                if (string.IsNullOrWhiteSpace(_CuentaNA2))
                {
                    lnDebe = lnDebeAgrup;
                    lnHaber = lnHaberAgrup;

                    lnDebeDiv = lnDebeAgrupDiv;
                    lnHaberDiv = lnHaberAgrupDiv;
                }
                else
                {
                    lnDebe = (_oAsientoLinea._Debe == 0 ? 0 : _ImporteNA2);
                    lnHaber = (_oAsientoLinea._Haber == 0 ? 0 : _ImporteNA2);

                    lnDebeDiv = (_oAsientoLinea._DebeDiv == 0 ? 0 : _ImporteDivNA2);
                    lnHaberDiv = (_oAsientoLinea._HaberDiv == 0 ? 0 : _ImporteDivNA2);
                }

                if (_eInsertUpdate == eTipoActualizacionAsiento.Insert)
                {
                    // Inserts a new row that carries both codes, the plan, and the amounts in both
                    // currencies.
                    lcSql = "Insert Into " + DB.SQLDatabase("GESTION", "OTRASIEN") + "(EMPRESA, SECUNDAR, CODCUEN, FECHA, DEBE, HABER, ASI, DIVISA,SECNIVEL2,PLANCONT,DEBEAGRUP,HABERAGRUP, DEBEDIV, HABERDIV,DEBEAGRUPDIV,HABERAGRUPDIV) " +
                            "Values(" +
                                DB.SQLString(_Empresa) +
                                ", " +
                                DB.SQLString(_CuentaNA1) +
                                ", " +
                                DB.SQLString(_Cuenta) +
                                ", " +
                                DB.SQLString(_Fecha) +
                                ", " +
                                DB.SQLString(lnDebe) +
                                ", " +
                                DB.SQLString(lnHaber) +
                                ", " +
                                DB.SQLString(_Asi) +
                                ", " +
                                DB.SQLString(_Divisa) +
                                ", " +
                                DB.SQLString(_CuentaNA2) +
                                ", " +
                                DB.SQLString(_PlanContable) +
                                ", " +
                                DB.SQLString(lnDebeAgrup) +
                                ", " +
                                DB.SQLString(lnHaberAgrup) +
                                ", " +
                                DB.SQLString(lnDebeDiv) +
                                ", " +
                                DB.SQLString(lnHaberDiv) +
                                ", " +
                                DB.SQLString(lnDebeAgrupDiv) +
                                ", " +
                                DB.SQLString(lnHaberAgrupDiv) +
                            ")";
                }
                else
                {
                    // Updates the row found by company, entry, both codes and plan. This only
                    // finds it if the codes in the database already match, which the code setters
                    // ensure by renaming rows as they change.
                    lcSql = "UPDATE " + DB.SQLDatabase("GESTION", "OTRASIEN") +
                            "  SET CODCUEN = " + DB.SQLString(_Cuenta) +
                            ", FECHA = " + DB.SQLString(_Fecha) +
                            ", ASI = " + DB.SQLString(_Asi) +
                            ", DEBE = " + DB.SQLString(lnDebe) +
                            ", HABER = " + DB.SQLString(lnHaber) +
                            ", DIVISA = " + DB.SQLString(_Divisa) +
                            ", DEBEAGRUP =" + DB.SQLString(lnDebeAgrup) +
                            ", HABERAGRUP = " + DB.SQLString(lnHaberAgrup) +
                            ", DEBEDIV = " + DB.SQLString(lnDebeDiv) +
                            ", HABERDIV = " + DB.SQLString(lnHaberDiv) +
                            ", DEBEAGRUPDIV =" + DB.SQLString(lnDebeAgrupDiv) +
                            ", HABERAGRUPDIV = " + DB.SQLString(lnHaberAgrupDiv) +
                            ", MODIFIED = " + DB.SQLString(DateTime.Now) +
                            " WHERE EMPRESA = " + DB.SQLString(_Empresa) +
                            " AND ASI = " + DB.SQLString(_Asi) +
                            " AND SECUNDAR = " + DB.SQLString(_CuentaNA1) +
                            " AND SECNIVEL2 = " + DB.SQLString(_CuentaNA2) +
                            " AND PLANCONT = " + DB.SQLString(_PlanContable);
                }

                // The result of the statement becomes the result of the save.
                llReturn = DB.SQLExec(lcSql);
            }
            return llReturn;
        }

        public void _Clonar(IAsientosDatosSecundarias toSecundarias)
        {
            // Copies straight into the fields, so no validation, conversion, recalculation or SQL
            // runs. The level 2 code, the line-currency amounts and the level 1 total are not
            // copied.
            _ewCampoSecundaria._OldVal = _ewCampoSecundaria._NewVal = toSecundarias._CuentaNA1;
            _cNombre = toSecundarias._NombreNA1;
            _nImporte = toSecundarias._ImporteNA2;
            _nPorcentaje = toSecundarias._Porcentaje;
        }

        public bool _Delete(bool tlRemove = true)
        {
            // Deletes the stored row found by this record's current codes and plan.
            if (DB.SQLExec("Delete from " + DB.SQLDatabase("GESTION", "OTRASIEN") +
                        " Where empresa   = " + DB.SQLString(_Empresa) +
                        "  and asi    = " + DB.SQLString(_Asi) +
                        "  and secundar = " + DB.SQLString(_CuentaNA1) +
                        "  and secnivel2 = " + DB.SQLString(_CuentaNA2) +
                        "  and plancont = " + DB.SQLString(_PlanContable)))
            {
                // Once the row is gone, the snapshot is dropped so that a later save inserts
                // again.
                _drLineaCopia = null;
                if (tlRemove)
                {
                    // The amount is zeroed while the level 1 code is still set, so the group total
                    // is reduced before `DescargarDatos` clears the code. After that the record is
                    // taken out of the parent's list.
                    _ImporteNA2 = 0;
                    DescargarDatos();
                    if (_oAsientoLinea != null && ((AsientosLinea)_oAsientoLinea)._ExisteNivelAnaliticoAsiento(_PlanContable))
                    {
                        _oAsientoLinea._DatosNivelesAnaliticos[_PlanContable].Remove(this);
                    }
                }
                return true;
            }

            return false;
        }

        protected internal string _SqlDelete()
        {
            // Returns the same DELETE that `_Delete` runs, for the caller to execute. The snapshot
            // is dropped immediately, whether or not the caller ever runs the statement.
            string lcSql = "Delete from " + DB.SQLDatabase("GESTION", "OTRASIEN") +
                                " Where empresa   = " + DB.SQLString(_Empresa) +
                                "  and asi    = " + DB.SQLString(_Asi) +
                                "  and secundar = " + DB.SQLString(_CuentaNA1) +
                                "  and secnivel2 = " + DB.SQLString(_CuentaNA2) +
                                "  and plancont = " + DB.SQLString(_PlanContable);
            _drLineaCopia = null;
            return lcSql;
        }

        protected internal void _CalcularPorcentaje(decimal tnPorcentaje = 0)
        {
            // Does nothing unless distribution by percentage is on. It also stops when the line
            // has neither debit nor credit, which avoids dividing by zero below.
            if (!_lSecRepPorcentaje || (_oAsientoLinea._Debe == 0 && _oAsientoLinea._Haber == 0))
            {
                return;
            }
            if (tnPorcentaje == 0)
            {
                // Percentage is the level 2 amount over the line's debit plus credit. Example: 25
                // on a line of 200 gives 12.5.
                decimal lnPorcent = _ImporteNA2 / (_oAsientoLinea._Debe + _oAsientoLinea._Haber) * 100;

                // The computed value only replaces the stored one when they differ by more than
                // 0.05 points. Example: a stored 33.3333 next to a computed 33.33 is kept.
                if (Math.Abs(lnPorcent - _nPorcentaje) > 0.05M)
                {
                    _nPorcentaje = lnPorcent;
                }
            }
            else
            {
                // A non-zero argument is added to the current percentage instead of recalculating
                // it.
                _nPorcentaje += tnPorcentaje;
            }
        }
        #endregion Fin Metodos

        #region Metodos Privados

        private void InicializarAsientosDatosSecundarias()
        {
            // Reads the percentage distribution switch.
            _lSecRepPorcentaje = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec"));
            // Creates the shared company currency object from `wc_moneda` if none exists yet,
            // because the amount setters compare the line's currency with its code. This changes
            // global state for every caller.
            if (EW_GLOBAL._Moneda == null)
            {
                EW_GLOBAL._Moneda = new ewbase.Divisa();
                EW_GLOBAL._Moneda._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            }
        }

        /// <summary>
        /// Funcion que carga los valores de la DataTable en las propiedades de la Clase AsientosDatosSecundarias
        /// </summary>
        /// <param name="tdrSecundaria">DataRow con los datos para cargar las secundarías</param>
        private void Load(DataRow tdrSecundaria)
        {
            // All values go straight into the fields, so loading runs no validation, conversion,
            // recalculation or SQL. The row must have every column read here.
            _ewCampoSecundaria._OldVal = _ewCampoSecundaria._NewVal = Convert.ToString(tdrSecundaria["secundaria"]);
            _cNombre = Convert.ToString(tdrSecundaria["nombre"]);
            _nPorcentaje = Convert.ToDecimal(tdrSecundaria["porcentaje"]);
            // The debit columns are used when the line has a debit, otherwise the credit columns.
            // If the line has neither, all four amounts stay at zero.
            if (_oAsientoLinea._Debe != 0)
            {
                _nImporte = Convert.ToDecimal(tdrSecundaria["debe"]);
                _nImporteNA1 = Convert.ToDecimal(tdrSecundaria["debeagrup"]);
                _nImporteDiv = Convert.ToDecimal(tdrSecundaria["debediv"]);
                _nImporteDivNA1 = Convert.ToDecimal(tdrSecundaria["debeagrupdiv"]);
            }
            else if (_oAsientoLinea._Haber != 0)
            {
                _nImporte = Convert.ToDecimal(tdrSecundaria["haber"]);
                _nImporteNA1 = Convert.ToDecimal(tdrSecundaria["haberagrup"]);
                _nImporteDiv = Convert.ToDecimal(tdrSecundaria["haberdiv"]);
                _nImporteDivNA1 = Convert.ToDecimal(tdrSecundaria["haberagrupdiv"]);
            }
            // Old and new values are set equal, so the loaded codes do not count as changed.
            _ewCampoCuentaNA2._OldVal = _ewCampoCuentaNA2._NewVal = Convert.ToString(tdrSecundaria["secnivel2"]);
            _cNombreNA2 = Convert.ToString(tdrSecundaria["nombreNA2"]);
            // The plan is set before the snapshot is taken, because several snapshot properties
            // look up sibling records by plan.
            _PlanContable = Convert.ToString(tdrSecundaria["plancont"]);
            // An `exis` value of 1 marks a row that is already stored. The snapshot taken here
            // makes the next save update the row or skip it, instead of inserting. Any other value
            // leaves the snapshot null, so the next save inserts.
            if (Convert.ToInt32(tdrSecundaria["exis"]) == 1)
            {
                _drLineaCopia = DataRowLinea();
            }
        }

        private void DescargarDatos()
        {
            // Clears the level 1 code, the company-currency level 2 amount and the cached combined
            // code. The level 2 code, the names and the other amounts stay as they are.
            _ewCampoSecundaria._OldVal = _ewCampoSecundaria._NewVal = string.Empty;
            _nImporte = default(decimal);
            _cCuentaNA1NA2 = "";
        }

        private DataRow DataRowLinea()
        {
            // `_PrimeraSecundaria` depends on the record's position among its siblings, and
            // leaving it out of the snapshot means a change of position alone never causes an
            // UPDATE.
            List<string> lstIgnore = new List<string>
            {
                "_PrimeraSecundaria"
            };
            // Only properties declared on the interface are read, and only those whose names begin
            // with an underscore become snapshot columns.
            PropertyDescriptorCollection properties = TypeDescriptor.
                GetProperties(typeof(IAsientosDatosSecundarias));
            // Columns are created once per instance, typed from each property with any nullable
            // wrapper removed.
            if (_dtLineaCopia == null)
            {
                _dtLineaCopia = new DataTable();
                foreach (PropertyDescriptor prop in properties)
                {
                    if (!string.IsNullOrWhiteSpace(prop.Name) && prop.Name.Substring(0, 1) == "_" && !lstIgnore.Contains(prop.Name))
                    {
                        _dtLineaCopia.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
                    }
                }
            }

            DataRow lrLineaCopia = _dtLineaCopia.NewRow();
            foreach (PropertyDescriptor prop in properties)
            {
                if (!string.IsNullOrWhiteSpace(prop.Name) && prop.Name.Substring(0, 1) == "_" && !lstIgnore.Contains(prop.Name))
                {
                    try
                    {
                        // Null values become `DBNull`. Strings are trimmed, so padded and unpadded
                        // forms of a code compare equal.
                        lrLineaCopia[prop.Name] = prop.GetValue(this) ?? DBNull.Value;
                        if (lrLineaCopia[prop.Name] is string)
                        {
                            lrLineaCopia[prop.Name] = lrLineaCopia[prop.Name].ToString().Trim();
                        }
                    }
                    catch (Exception)
                    {
                        // If a getter throws, that column is stored as `DBNull` instead of
                        // stopping the snapshot.
                        lrLineaCopia[prop.Name] = DBNull.Value;
                    }
                }
            }

            return lrLineaCopia;
        }

        private void InsertUpdateLinea()
        {
            // `DataRowComparer` compares the two rows field by field. With no earlier snapshot the
            // result is Insert, with any difference it is Update, and with equal rows it is
            // Nothing.
            DataRow lrRowLinea = DataRowLinea();
            if (_drLineaCopia != null)
            {
                if (!DataRowComparer.Default.Equals(_drLineaCopia, lrRowLinea))
                {
                    _eInsertUpdate = eTipoActualizacionAsiento.Update;
                }
                else
                {
                    _eInsertUpdate = eTipoActualizacionAsiento.Nothing;
                }
            }
            else
            {
                _eInsertUpdate = eTipoActualizacionAsiento.Insert;
            }
            _drLineaCopia = null;
            // The fresh row becomes the baseline for the next save.
            _drLineaCopia = lrRowLinea;
        }

        /// <summary>
        /// Función que revisa que los códigos analíticos son válidos y existen en la taula de Plan Analítico.
        /// </summary>
        /// <param name="tcSecundaria"></param>
        /// <param name="tcNivell"></param>
        /// <param name="tcCuentaNA1NA2"></param>
        /// <returns></returns>
        protected internal bool _CodigoAnaliticoValido(string tcSecundaria, string tcNivell, string tcCuentaNA1NA2)
        {
            // Checking against the analytic plan only happens for companies that use the complete
            // plan. For all other companies every code passes here.
            if (!((AsientosLinea)_oAsientoLinea)._EmpresaPlanAnaliticoCompleto)
            {
                return true;
            }

            string lcSql = string.Empty;
            string lcDataBase = DataBase();
            DataTable ldt = new DataTable();
            bool llValido = true;

            // For level 1, the code may come from the account-specific "otras" table in the
            // database chosen by `DataBase` or from the plan detail table "plan_d". `UNION ALL`
            // keeps both sources, and the `origen` column tells them apart.
            if (tcNivell == "1")
            {
                // When the combined code differs from the level 1 code alone, a level 2 part was
                // given, so any level 2 value is allowed. Otherwise only rows with an empty level
                // 2 count. Example: "A.B" against "A" allows any level 2, while "A" against "A"
                // requires an empty one.
                bool llRegistro = tcCuentaNA1NA2.Trim() != tcSecundaria.Trim();
                lcSql = " Select secundaria as codigo, secnivel2, 'o' as origen " +
                    " From " + DB.SQLDatabase(lcDataBase, "otras") + " where codigo= " + DB.SQLString(_Cuenta) + " and  plancont= " + DB.SQLString(_PlanContable) +
                    " and secundaria =" + DB.SQLString(tcSecundaria) +
                    (!llRegistro ? " and secnivel2 = " + DB.SQLString("") : "") +
                    " union all " +
                    " Select secnivel1 as codigo, secnivel2, 'p' as origen " +
                    " From " + DB.SQLDatabase("gestion", "plan_d") + " where plancont= " + DB.SQLString(_PlanContable) +
                    " and secnivel1 =" + DB.SQLString(tcSecundaria) +
                    (!llRegistro ? " and secnivel2 = " + DB.SQLString("") : "");
            }
            else if (tcNivell == "2")
            {
                // For level 2, the exact pair of the current level 1 code and the candidate level
                // 2 code must exist.
                lcSql = " Select secundaria as codigo, secnivel2, 'o' as origen " +
                    " From " + DB.SQLDatabase(lcDataBase, "otras") + " where codigo= " + DB.SQLString(_Cuenta) + " and  plancont= " + DB.SQLString(_PlanContable) +
                    " and secundaria =" + DB.SQLString(_CuentaNA1) +
                    "  and secnivel2 = " + DB.SQLString(tcSecundaria) +
                    " union all " +
                    " Select secnivel1 as codigo, secnivel2, 'p' as origen " +
                    " From " + DB.SQLDatabase("gestion", "plan_d") + " where plancont= " + DB.SQLString(_PlanContable) +
                    " and secnivel1 =" + DB.SQLString(_CuentaNA1) +
                    " and secnivel2 = " + DB.SQLString(tcSecundaria);
            }

            // Any level other than "1" or "2" produces no query and is treated as valid.
            if (!string.IsNullOrWhiteSpace(lcSql))
            {
                bool llSoloNivPlan = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solonivdef"));
                // With `wl_solonivdef` on, only rows from the plan detail table count. A failed
                // query also makes the code invalid.
                llValido = DB.SQLExec(lcSql, ref ldt) && ldt != null && ldt.AsEnumerable().Where(c => llSoloNivPlan ? c.Field<string>("origen") == "p" : true).ToList().Count > 0;
                if (!llValido)
                {
                    _oAsientoLinea._MessageBox("El código analítico " + tcCuentaNA1NA2.Trim() +
                                                  " introducido no está definido en el plan analítico " + ((AsientosLinea)_oAsientoLinea)._NombreCodigoPlanAnalitico(_PlanContable).Trim() + ".",
                                                  MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }

            // The table is disposed on every path before the result is returned.
            _DisposeDatatable(ref ldt);
            return llValido;
        }

        private bool SecundariaValida(string tcSecundaria, string tcNivell, string tcCuenta = "")
        {
            // The first block only applies when a code is being emptied on the first record of its
            // group, and the company does not use the complete plan.
            bool llEmpresaCompleta = ((AsientosLinea)_oAsientoLinea)._EmpresaPlanAnaliticoCompleto;
            if (string.IsNullOrWhiteSpace(tcSecundaria) && _PrimeraSecundaria && !llEmpresaCompleta)
            {
                // Emptying a level 2 code that is currently set is refused while other records
                // under the same level 1 code exist.
                if (tcNivell == "2" && tcSecundaria.Trim() != Convert.ToString(_ewCampoCuentaNA2._NewVal).Trim() &&
                    ((AsientosLinea)_oAsientoLinea)._ExisteNivelAnaliticoAsiento(_PlanContable) &&
                    _oAsientoLinea._DatosNivelesAnaliticos[_PlanContable].Where(lin => lin._CuentaNA1 == _CuentaNA1 && !lin._PrimeraSecundaria).ToList().Count > 0)
                {
                    _oAsientoLinea._MessageBox("No está permitida la eliminación, existen cuentas de nivel 2 asociadas a la misma cuenta de nivel 1 " + _CuentaNA1.Trim(),
                                                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
                else if (tcNivell == "1" && tcSecundaria.Trim() != Convert.ToString(_ewCampoSecundaria._NewVal).Trim() &&
                    !string.IsNullOrWhiteSpace(_CuentaNA2) && string.IsNullOrWhiteSpace(tcSecundaria))
                {
                    _oAsientoLinea._MessageBox("El registro que está editando tiene cuentas analíticas de nivel 2 declaradas, no está permitido eliminar la cuenta analítica de nivel 1 de este registro.",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
            }

            string lcValorActual = tcNivell == "1" ? Convert.ToString(_ewCampoSecundaria._NewVal) : Convert.ToString(_ewCampoCuentaNA2._NewVal).Trim();
            // An empty code or an unchanged code passes without any lookup, and the stored names
            // are left as they are.
            if (string.IsNullOrWhiteSpace(tcSecundaria) || tcSecundaria.Trim() == lcValorActual.Trim())
            {
                return true;
            }

            // The name comes from the SECUNDAR table. An empty result is treated as a code that
            // does not exist.
            string lcDescripcion = Convert.ToString(DB.SQLValor("SECUNDAR", "CODIGO", tcSecundaria, "NOMBRE", "GESTION"));
            if (string.IsNullOrWhiteSpace(lcDescripcion))
            {
                if (llEmpresaCompleta)
                {
                    _oAsientoLinea._MessageBox("El código analítico " + _cCuentaNA1NA2.Trim() + " no existe.",
                                                  MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                else
                {
                    _oAsientoLinea._MessageBox("El nivel analítico " + tcSecundaria.Trim() + " no existe.",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                return false;
            }

            // All further checks need `wl_secman` on, a parent line, and a plan.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secman")) && _oAsientoLinea != null && !string.IsNullOrWhiteSpace(_PlanContable))
            {
                //Validar niveles contra el plan analítico
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solonivdef")))
                {
                    // With `wl_solonivdef` on, the code must also be defined at this level in the
                    // plan itself.
                    if (!CONTABILIDAD._ExisteNivelAnaliticoPlan
                        (_PlanContable, (tcNivell == "1" ? CuentaSecundaria.NivelCuenta.Nivel1 : CuentaSecundaria.NivelCuenta.Nivel2), tcSecundaria))
                    {
                        if (llEmpresaCompleta)
                        {
                            _oAsientoLinea._MessageBox("El código analítico " + _cCuentaNA1NA2.Trim() +
                                                          " introducido no está definido en el plan analítico " + _PlanContable.Trim() + ".",
                                                          MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        }
                        else
                        {
                            _oAsientoLinea._MessageBox("El nivel introducido no está definido en el plan analítico " + _PlanContable.Trim() + ".",
                                                          MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        }
                        return false;
                    }
                }

                // Complete-plan companies also check the combined code against the account and the
                // plan.
                if (llEmpresaCompleta && !_CodigoAnaliticoValido(tcSecundaria, tcNivell, _cCuentaNA1NA2))
                {
                    return false;
                }
                //Validar que cuando estamos en la primera secundaria, solo entran las cuentas de nivel 1 de la división
                DataTable ldt = _oAsientoLinea._SecundariasCuentaLinea(_PlanContable, tcNivell, tcCuenta);
                if (ldt.Rows.Count > 0 && ldt.Select("codigo = '" + tcSecundaria.Replace("'", "''") + "'").Count() == 0)
                {
                    string lcTipoSecundaria = tcNivell == "1" ? "2" : "1";
                    ldt = _oAsientoLinea._SecundariasCuentaLinea(_PlanContable, lcTipoSecundaria, tcCuenta);
                    if (ldt.Rows.Count <= 0 || ldt.Select("codigo = '" + tcSecundaria.Replace("'", "''") + "'").Count() != 0)
                    {
                        _oAsientoLinea._MessageBox("No está permitida la entrada de cuentas de nivel " + lcTipoSecundaria.Trim() +
                            " en la columna 'Cuenta de nivel " + tcNivell.Trim() + "'.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        // The table is disposed before the early return, and again after the check
                        // on the normal path.
                        _DisposeDatatable(ref ldt);
                        return false;
                    }
                }
                _DisposeDatatable(ref ldt);
                //Validar que no se puede introducir el mismo codigo de Nivel1 varias veces
                if (((AsientosLinea)_oAsientoLinea)._ExisteNivelAnaliticoAsiento(_PlanContable) && _oAsientoLinea._DatosNivelesAnaliticos[_PlanContable].Count > 0 && tcNivell == "1")
                {
                    if (!((AsientosLinea)_oAsientoLinea)._EmpresaPlanAnaliticoCompleto
                        && _oAsientoLinea._DatosNivelesAnaliticos[_PlanContable].Count > 1
                        && _oAsientoLinea._DatosNivelesAnaliticos[_PlanContable].Where(lin => lin._CuentaNA1.Trim() == tcSecundaria.Trim() && lin._PrimeraSecundaria).Count() > 0)
                    {
                        string lcMsg = "La cuenta de nivel 1 " + tcSecundaria.Trim() + " ya ha sido introducida.";
                        if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Secunico")))
                        {
                            lcMsg += (Environment.NewLine + Environment.NewLine + "Si lo que desea es añadir otra cuenta de nivel 2 a la " + Environment.NewLine + "cuenta " + tcSecundaria.Trim()
                                + ", sitúese en el registro de la cuenta " + tcSecundaria.Trim() + Environment.NewLine + " pulse 'Insertar', y declare la cuenta de nivel 2 en el "
                                + Environment.NewLine + "registro en blanco que aparecerá a continuación.");
                        }
                        _oAsientoLinea._MessageBox(lcMsg,
                                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return false;
                    }
                }
                else if (((AsientosLinea)_oAsientoLinea)._ExisteNivelAnaliticoAsiento(_PlanContable) && _oAsientoLinea._DatosNivelesAnaliticos[_PlanContable].Count > 0 &&
                    _oAsientoLinea._DatosNivelesAnaliticos[_PlanContable].Where(lin => lin._CuentaNA1.Trim() == tcCuenta.Trim() && tcNivell == "2" && lin._CuentaNA2.Trim() == tcSecundaria.Trim()).Count() > 0)
                {
                    if (llEmpresaCompleta)
                    {
                        //Reemplazar esta validación para analíticas completas. Si el usuario introducía la secundaria a 2 niveles no 
                        //se ejecutaba ningún mensaje y se introducía datos duplicados en la tabla de secundarias
                        _oAsientoLinea._MessageBox("Este registro de código analítico " + _cCuentaNA1NA2.Trim() + " ya ha sido introducido.",
                                                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                    else
                    {
                        _oAsientoLinea._MessageBox("Este registro de nivel analítico (Nivel1 = " + tcCuenta.Trim() + Environment.NewLine + ", Nivel2 = " + tcSecundaria.Trim() + ") ya ha sido introducido.",
                                                       MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                    return false;
                }
            }

            // This check does not depend on `wl_secman`: a level 2 code always needs a level 1
            // code.
            if (tcNivell == "2" && string.IsNullOrWhiteSpace(tcCuenta))
            {
                _oAsientoLinea._MessageBox("Para insertar un nuevo registro de nivel 2 debe estar situado previamente en un registro con nivel 2 declarado o asociar a este un registro de nivel 1.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            // Level 1 calls pass no `tcCuenta`, so their name goes to the level 1 name. Level 2
            // calls pass the level 1 code, so their name goes to the level 2 name.
            if (string.IsNullOrWhiteSpace(tcCuenta))
            {
                _cNombre = lcDescripcion;
            }
            else
            {
                _cNombreNA2 = lcDescripcion;
            }

            return true;
        }

        private void ValidarSecundariaPrincipal(string tcNAanterior, string tcNAactual)
        {
            // Only a real change to a non-empty level 2 code, with `wl_secman` on, tries to
            // inherit a level 1 code from the previous record.
            if (tcNAanterior.Trim() != tcNAactual.Trim()
                && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secman"))
                && !string.IsNullOrWhiteSpace(tcNAactual))
            {
                _AsignarNivelAnalitico1();
            }
        }

        protected internal void _RecalcularImporteSecundariasNivel(bool tlDivisa = false)
        {
            // Sums the level 2 amounts of the group, in the company currency or in the line's
            // currency, and writes the sum as the level 1 total of every member. Example: a group
            // with level 2 amounts 30 and 70 gives both records a level 1 total of 100.
            if (_oAsientoLinea != null && ((AsientosLinea)_oAsientoLinea)._ExisteNivelAnaliticoAsiento(_PlanContable))
            {
                decimal lnSumaNivel2 = default(decimal);
                // A record without a level 1 code sums over every record that has one. The total
                // is then written to the records whose code is also empty.
                if (string.IsNullOrWhiteSpace(_CuentaNA1))
                {
                    lnSumaNivel2 = tlDivisa ? _oAsientoLinea._DatosNivelesAnaliticos[_PlanContable].Where(lin => !string.IsNullOrWhiteSpace(lin._CuentaNA1))
                                                                                                   .Sum(lin => lin._ImporteDivNA2)
                                            : _oAsientoLinea._DatosNivelesAnaliticos[_PlanContable].Where(lin => !string.IsNullOrWhiteSpace(lin._CuentaNA1))
                                                                                                   .Sum(lin => lin._ImporteNA2);
                }
                else
                {
                    lnSumaNivel2 = tlDivisa ? _oAsientoLinea._DatosNivelesAnaliticos[_PlanContable].Where(lin => lin._CuentaNA1 == _CuentaNA1).Sum(lin => lin._ImporteDivNA2)
                                            : _oAsientoLinea._DatosNivelesAnaliticos[_PlanContable].Where(lin => lin._CuentaNA1 == _CuentaNA1).Sum(lin => lin._ImporteNA2);
                }
                if (!tlDivisa)
                {
                    // Each assignment goes through the setter, which may convert the amount and
                    // mirror it into a lone record's level 2 amount. The change check in the
                    // setters ends the chain once the values agree.
                    _oAsientoLinea._DatosNivelesAnaliticos[_PlanContable].Where(lin => lin._CuentaNA1 == _CuentaNA1).ToList().ForEach(lin =>
                    {
                        lin._ImporteNA1 = lnSumaNivel2;
                    });
                }
                else
                {
                    _oAsientoLinea._DatosNivelesAnaliticos[_PlanContable].Where(lin => lin._CuentaNA1 == _CuentaNA1).ToList().ForEach(lin =>
                    {
                        lin._ImporteDivNA1 = lnSumaNivel2;
                    });
                }
                // Only this record's own percentage is refreshed afterwards.
                if (_lSecRepPorcentaje)
                {
                    _CalcularPorcentaje(0);
                }
            }
        }

        /// <summary>
        /// Función que devuelve codigo secundaría con padding.
        /// </summary>
        /// <param name="tcSecundaria"></param>
        /// <returns></returns>
        private string CodigoSecundaria(string tcSecundaria)
        {
            // Null becomes an empty string. Blank values and codes already as long as the
            // configured width are returned unchanged. Example: with a width of 6, "AB" becomes
            // "AB" followed by four spaces.
            string lcValor = tcSecundaria == null ? "" : tcSecundaria;
            if (!string.IsNullOrWhiteSpace(lcValor) && lcValor.Length < _nLongSecundaria)
            {
                lcValor = lcValor.PadRight(_nLongSecundaria, ' ');
            }
            return lcValor;
        }

        /// <summary>
        /// Asigna el Nivel Analítico 1 del registro anterior al actual
        /// </summary>
        protected internal void _AsignarNivelAnalitico1()
        {
            // Applies only with `wl_secman` on, to a record that is first for its (empty) level 1
            // code and has none yet.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secman"))
                && string.IsNullOrWhiteSpace(_CuentaNA1) && _PrimeraSecundaria)
            {
                // A position of 0, or a record not found in the list, leaves the record unchanged,
                // because there is no previous record to copy from.
                int lnPos = ((AsientosLinea)_oAsientoLinea)._ExisteNivelAnaliticoAsiento(_PlanContable) ? _oAsientoLinea._DatosNivelesAnaliticos[_PlanContable].ToList().IndexOf(this) : 0;
                if (lnPos > 0)
                {
                    IAsientosDatosSecundarias loSecundariaAnte = _oAsientoLinea._DatosNivelesAnaliticos[_PlanContable][lnPos - 1];
                    // The level 1 code and name are copied only when the previous record has a
                    // level 2 code. They are written straight into the fields, without validation
                    // or SQL.
                    if (!string.IsNullOrWhiteSpace(loSecundariaAnte._CuentaNA2))
                    {
                        _ewCampoSecundaria._OldVal = _ewCampoSecundaria._NewVal = loSecundariaAnte._CuentaNA1;
                        _cNombre = loSecundariaAnte._NombreNA1;
                    }
                    loSecundariaAnte = null;
                }
            }
        }

        private void CalcularImporteNA2(decimal tnImporteDivNA2)
        {
            // Converts the line-currency amount into the company currency, the opposite direction
            // to the `_ImporteNA2` setter. The field is written directly, so the company-currency
            // level 1 totals are not recalculated here.
            if (_llConversion)
            {
                dynamic ldDivisa = (_oAsientoLinea == null || _Divisa == EW_GLOBAL._Moneda._Codigo);
                if (ldDivisa || string.IsNullOrWhiteSpace(_Divisa))
                {
                    _nImporte = tnImporteDivNA2;
                }
                else
                {
                    _nImporte = ewbase.Divisa._Convertir_Importe_Moneda(tnImporteDivNA2, _Divisa, EW_GLOBAL._Moneda._Codigo, _oAsientoLinea._Cambio);
                }
            }
            // Recalculates the line-currency level 1 totals of the group.
            _RecalcularImporteSecundariasNivel(true);
        }

        private void CalcularImporteNA1(decimal tnImporteDivNA1)
        {
            // Converts the line-currency level 1 total into the company currency, written directly
            // to the field.
            if (_llConversion)
            {
                dynamic ldDivisa = _oAsientoLinea == null || _Divisa == EW_GLOBAL._Moneda._Codigo;
                if (ldDivisa || string.IsNullOrWhiteSpace(_Divisa))
                {
                    _nImporteNA1 = tnImporteDivNA1;
                }
                else
                {
                    _nImporteNA1 = ewbase.Divisa._Convertir_Importe_Moneda(tnImporteDivNA1, _Divisa, EW_GLOBAL._Moneda._Codigo, _oAsientoLinea._Cambio);
                }
            }

            // Same lone-record rule as the `_ImporteNA1` setter, applied to the line-currency
            // amounts.
            if (_oAsientoLinea != null && string.IsNullOrWhiteSpace(_CuentaNA2) && _PrimeraSecundaria && ((AsientosLinea)_oAsientoLinea)._ExisteNivelAnaliticoAsiento(_PlanContable))
            {
                int idx = _oAsientoLinea._DatosNivelesAnaliticos[_PlanContable].IndexOf(this);
                var count = (_oAsientoLinea._DatosNivelesAnaliticos[_PlanContable].Count);
                if (count <= 0 || idx + 1 >= count || _oAsientoLinea._DatosNivelesAnaliticos[_PlanContable][idx + 1]._CuentaNA1 != _CuentaNA1)
                {
                    _ImporteDivNA2 = tnImporteDivNA1;
                }
            }
        }

        /// <summary>
        /// Construye el Código Analítico
        /// </summary>
        /// <returns></returns>
        private string CuentaNA1NA2()
        {
            // The level 1 code is trimmed, and the level 2 code is appended after a dot. Example:
            // "AB" and "CD", each padded with spaces, give "AB.CD" after the final trim.
            string lcCodigoAnalitico = string.Empty;
            if (!string.IsNullOrWhiteSpace(_CuentaNA1))
            {
                lcCodigoAnalitico = _CuentaNA1.Trim();
            }
            if (!string.IsNullOrWhiteSpace(_CuentaNA2))
            {
                if (!string.IsNullOrWhiteSpace(lcCodigoAnalitico))
                {
                    lcCodigoAnalitico += ".";
                }
                lcCodigoAnalitico += _CuentaNA2;
            }
            // The cache is filled only when empty, so it keeps the first combined code built until
            // it is cleared or overwritten.
            if (string.IsNullOrWhiteSpace(_cCuentaNA1NA2))
            {
                _cCuentaNA1NA2 = lcCodigoAnalitico;
            }
            return lcCodigoAnalitico.Trim();
        }

        private void SepararCuentaNA1NA2(string tcCuenta)
        {
            if (string.IsNullOrWhiteSpace(tcCuenta))
            {
                return;
            }
            // Only the first two parts are used. Example: "A.B.C" gives level 1 "A" and level 2
            // "B", and "C" is ignored.
            string[] laCuentas = tcCuenta.Split('.');
            if (laCuentas != null && laCuentas.Count() > 0)
            {
                string lcNA1 = laCuentas.First();
                string lcNA2 = string.Empty;
                if (laCuentas.Count() > 1)
                {
                    lcNA2 = laCuentas[1];
                }
                // An empty level 1 part ends the method with nothing changed.
                if (!string.IsNullOrWhiteSpace(lcNA1))
                {
                    string lcCuentaOld = _cCuentaNA1NA2;
                    _cCuentaNA1NA2 = tcCuenta; //Necesario para validar en CodigoSecundariaValida
                    // A temporary record on the same line and plan runs the normal level 1 setter.
                    // The object initialiser sets the plan and the cache before the code, which
                    // the setter needs. The temporary record is never added to the line's list.
                    AsientosDatosSecundarias loSecundaria = new AsientosDatosSecundarias(_oAsientoLinea) { _PlanContable = _PlanContable, _cCuentaNA1NA2 = tcCuenta, _CuentaNA1 = lcNA1 };
                    // Proceeds only if the level 1 code was kept by the setter and the level 2
                    // code passes the pair checks, with this record left out of the comparison.
                    if (loSecundaria._CuentaNA1.Trim() == lcNA1.Trim() && loSecundaria.ValidarCuentaNA2Completo(lcNA2, this))
                    {
                        loSecundaria._CuentaNA2 = lcNA2;
                        // The temporary record's combined code equals the input only if both codes
                        // were accepted.
                        if (loSecundaria._CuentaNA1NA2.Trim() == tcCuenta.Trim())
                        {
                            decimal lnImporteNA2 = new decimal(0.00);
                            decimal lnImporteDivNA2 = new decimal(0.00);
                            // The current amounts are saved and zeroed first, so that clearing and
                            // reassigning the codes below recalculates group totals without this
                            // record. In multi-currency entries both amounts are saved, and the
                            // line-currency ones are zeroed.
                            if (((AsientosLinea)_oAsientoLinea)._oAsiento._Multidivisa)
                            {
                                lnImporteDivNA2 = _ImporteDivNA2;
                                lnImporteNA2 = _ImporteNA2;
                                _ImporteDivNA2 = new decimal(0.00);
                                _ImporteDivNA1 = new decimal(0.00);
                            }
                            else
                            {
                                lnImporteNA2 = _ImporteNA2;
                                _ImporteNA2 = new decimal(0.00);
                                _ImporteNA1 = new decimal(0.00);
                            }
                            //Reseteo los valores para que puese recalcular importes de divisa.
                            _CuentaNA2 = string.Empty;
                            // The codes go through their setters, which validate them, update or
                            // delete the stored rows, and recalculate totals under the new codes.
                            _CuentaNA1 = string.Empty;
                            _CuentaNA1 = lcNA1;
                            _CuentaNA2 = lcNA2;
                            // Conversion is switched off while both saved amounts are restored, so
                            // each keeps its own value instead of being derived from the other.
                            // The entry's previous flag is put back afterwards.
                            if (((AsientosLinea)_oAsientoLinea)._oAsiento._Multidivisa)
                            {
                                bool llConv = ((AsientosLinea)_oAsientoLinea)._oAsiento._Conversion;
                                ((AsientosLinea)_oAsientoLinea)._oAsiento._Conversion = false;
                                _ImporteNA2 = lnImporteNA2;
                                _ImporteDivNA2 = lnImporteDivNA2;
                                ((AsientosLinea)_oAsientoLinea)._oAsiento._Conversion = llConv;
                            }
                            else
                            {
                                // With a single currency, the setter derives the line-currency
                                // amount from the restored company-currency amount.
                                _ImporteNA2 = lnImporteNA2;
                            }
                        }
                        else
                        {
                            // When the combined result does not match the input, the previous
                            // cached code is restored.
                            _cCuentaNA1NA2 = lcCuentaOld;
                        }
                    }
                    else
                    {
                        _cCuentaNA1NA2 = lcCuentaOld;
                    }
                    loSecundaria = null;
                }
            }
        }

        /// <summary>
        /// Devuelve la concatenación de los nombre de los niveles 1 + . + nivel 2
        /// </summary>
        /// <returns></returns>
        private string NombreNA1NA2()
        {
            // Both names are trimmed and joined with a dot. If only one of them is present, it is
            // returned on its own.
            string lcNombre = string.Empty;
            if (!string.IsNullOrWhiteSpace(_NombreNA1))
            {
                lcNombre = _NombreNA1.Trim();
            }
            if (!string.IsNullOrWhiteSpace(_NombreNA2))
            {
                if (!string.IsNullOrWhiteSpace(lcNombre))
                {
                    lcNombre += ".";
                }
                lcNombre += _NombreNA2.Trim();
            }
            return lcNombre.Trim();
        }

        private bool ValidarCuentaNA2Completo(string tcNA2, AsientosDatosSecundarias toSecund)
        {
            // Runs the complete-plan pair check using this record's level 1 code and the cached
            // combined code.
            bool llValido = _CodigoAnaliticoValido(tcNA2, "2", _cCuentaNA1NA2);
            if (llValido && ((AsientosLinea)_oAsientoLinea)._ExisteNivelAnaliticoAsiento(_PlanContable) && _oAsientoLinea._DatosNivelesAnaliticos[_PlanContable].Count > 0)
            {
                // Collects the records sharing the level 1 code, leaving out `toSecund`, the
                // record being edited. The query is lazy and is evaluated again on each `Count`.
                IEnumerable<IAsientosDatosSecundarias> loDatosNivel2 = _oAsientoLinea._DatosNivelesAnaliticos[_PlanContable].Where(lin => lin._CuentaNA1.Trim() == _CuentaNA1.Trim() && lin != toSecund);
                if (loDatosNivel2 != null && loDatosNivel2.Count() > 0)
                {
                    // Two records in the same level 1 group that both have an empty level 2 code
                    // count as a duplicate.
                    if (string.IsNullOrWhiteSpace(tcNA2) && loDatosNivel2.Where(l => string.IsNullOrWhiteSpace(l._CuentaNA2)).Count() > 0)
                    {
                        llValido = false;
                        _oAsientoLinea._MessageBox("Este registro de código analítico " + _cCuentaNA1NA2.Trim() + " ya ha sido introducido.",
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                    else if ((!string.IsNullOrWhiteSpace(tcNA2) && loDatosNivel2.Where(l => string.IsNullOrWhiteSpace(l._CuentaNA2)).Count() > 0)
                        || (string.IsNullOrWhiteSpace(tcNA2) && loDatosNivel2.Where(l => !string.IsNullOrWhiteSpace(l._CuentaNA2)).Count() > 0))
                    {
                        llValido = false;
                        _oAsientoLinea._MessageBox("No se puede añadir un código analítico si ya existe otro con el mismo nivel y uno de ellos tiene nivel 2 vacío.",
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }
            }
            return llValido;
        }

        protected internal void _RecalcularImportesCotizacion()
        {
            // Re-derives both company-currency amounts from the stored line-currency amounts using
            // the line's current rate, level 1 first and then level 2.
            CalcularImporteNA1(_ImporteDivNA1);
            CalcularImporteNA2(_ImporteDivNA2);
        }

        protected void _ActualizarCuentaNA1(string tcCuenta)
        {
            // Writes the level 1 code to both old and new values without validation, a name update
            // or SQL. The `_CuentaNA1` setter uses it for sibling records whose stored rows its
            // own UPDATE already renames.
            _ewCampoSecundaria._OldVal = _ewCampoSecundaria._NewVal = tcCuenta;
        }

        #endregion Fin Metodos Privados
    }
}
