/*
 * Holds the analytic breakdown of one predefined-entry line. Each nested Secundaria row has a
 * plan, a level-1 code, an optional level-2 code, a percent and two derived amounts, stored in
 * ASIDEFAN under the Clave code, entry and order. Load reads those rows or, unless entry is manual
 * only, falls back to the account's OTRAS rows, then fills up to two plan slots. Changing a slot
 * drops that plan's rows and may refill and spread them. Row setters validate codes through the
 * collection and keep the old value on failure. Saving deletes the key's rows and rewrites the
 * complete ones when they differ from the account default or entry is manual only.
 */
using brinoria.empresa;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.db;
using brinoria.functions;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System;
using System.Windows.Forms;
using brinoria.formul;

namespace brinoria.contabilidad.Predefinidos
{
    #region Class Secundarias

    /// <summary>
    /// Collection of analytic rows for one predefined-entry line. The Clave filters hold its code,
    /// entry and order. _parent is the line whose account, edit state and GetValueOfDebe plus
    /// GetValueOfHaber total drive loading, messages and spreading.
    /// </summary>
    public class SecundariasPredefinidos : ewManteTRel<SecundariasPredefinidos.Secundaria, SecundariasPredefinidos.Clave>
    {
        #region Class Secundaria

        /// <summary>
        /// One analytic row. Code setters validate through the owning collection and keep the
        /// previous code when a check fails. Amounts are kept in step within a group of rows
        /// sharing plan and level-1 code (_Secundaria); the first row of that group in collection
        /// order is the one _PrimeraSecundaria reports.
        /// </summary>
        public class Secundaria : ILinTRel, INivelAnaliticoTRel
        {
            #region Private variables.

            private decimal _nPorcentaje;
            /// <summary>
            /// Level-1 amount of the group; _RecalcularImporteSecundariasNivel and _RepartirImporte
            /// write the same value to every row of a plan and level-1 group.
            /// </summary>
            private decimal _nImporteNA1;
            /// <summary>
            /// Cache only: the _Porcentaje1 getter recomputes it from the group on every read, and
            /// the setter compares against whatever the last read left here.
            /// </summary>
            private decimal _nPorcentaje1;
            private decimal _nImporteNA2;
            /// <summary>
            /// Cache for _PrimeraSecundaria, recomputed on each read.
            /// </summary>
            private bool _lPrimeraSecundaria;

            private SecundariasPredefinidos _parent;

            /// <summary>
            /// Captured once when the row is created; SecundariaValida and
            /// NivelAnaliticoDefinidoValido read the same global variable afresh instead.
            /// </summary>
            private readonly bool _lSoloNivelesDefinidos = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_solonivdef"));

            #endregion Private variables.

            #region Public properties.
            /// <summary>
            /// Key values copied from the parent's Clave or from a loaded row. With private
            /// setters, only the constructors write them; _Save and _Delete use them in their WHERE
            /// clauses.
            /// </summary>
            public string _Codigo { get; private set; } = string.Empty;
            public int _Asiento { get; private set; }
            public int _Orden { get; private set; }

            /// <summary>
            /// True only while _Save builds and runs its statement.
            /// </summary>
            internal bool IsSaving { get; set; }
            public string _Cuenta { get; set; } = string.Empty;

            /// <summary>
            /// Backing field that row loaders, _AsignarCuentaNivel1YPlan and
            /// _AsignarNivelAnalitico1 write directly, placing a code without running the
            /// property's validation.
            /// </summary>
            internal string _cSecundaria = "";
            public string _Secundaria
            {
                get { return _cSecundaria; }
                set
                {
                    // Validation runs only for a changed value on a row attached to a collection;
                    // otherwise the value goes straight to the assignment at the end.
                    if (_cSecundaria != value && _parent != null)
                    {
                        // Starts as the typed text and is replaced by the out value of
                        // CamposTRel_Validar_Valor when that call accepts it.
                        object Valor_Retorno = value;

                        if (Valor_Retorno != null && !string.IsNullOrWhiteSpace(value))
                        {
                            // Trailing blanks are removed so the code compares equal to stored
                            // codes, which loaders trim the same way.
                            value = value.TrimEnd();

                            // A row with no plan first takes the plan of the previous row, so the
                            // checks below see that plan.
                            _AsignarPlanAnalitico();

                            // On success SecundariaValida also stores the SECUNDAR name in
                            // _cNombre. On failure it has already set an error message, and the
                            // old code stays.
                            if (!SecundariaValida(value, "1"))
                            {
                                return;
                            }

                            CuentaSecundaria cuentaSecundaria = new CuentaSecundaria(value);
                            // Kept so the name can be restored if a later check rejects the code.
                            string lcNANombreAntiguo = _Nombre;

                            // A true result from the column validator counts as rejection, and the
                            // old code is kept. On false, Valor_Retorno holds the value to store.
                            if (_parent.CamposTRel_Validar_Valor("_Secnivel1", value, this, out Valor_Retorno))
                            {
                                value = _cSecundaria;
                            }
                            else if (cuentaSecundaria._NivelCuenta != CuentaSecundaria.NivelCuenta.Nivel1)
                            {
                                // A code whose CuentaSecundaria level isn't Nivel1 is refused for
                                // this column.
                                value = _cSecundaria;
                                _parent.SetErrorMessage("La cuenta introducida no es de nivel 1.");
                            }
                            else if (_lSoloNivelesDefinidos && !_parent._bIsLoading && !string.IsNullOrWhiteSpace(value) &&
                                    !CONTABILIDAD._ExisteNivelAnaliticoPlan(_Plancont, CuentaSecundaria.NivelCuenta.Nivel1, value))
                            {
                                
                                // Reached when _lSoloNivelesDefinidos is set, the collection isn't
                                // loading and the plan has no such level-1 entry; the old code and
                                // name are restored.
                                value = _cSecundaria;
                                _parent.SetErrorMessage("El nivel " + value + " introducido no está definido en el plan analítico " + _Plancont.Trim() + ".");
                                _Nombre = lcNANombreAntiguo;
                            }
                            else
                            {
                                // Accepted: the validator's returned value replaces the typed one.
                                value = Valor_Retorno.ToString();
                            }
                        }
                        else
                        {
                            // Clearing is checked too. Outside full-code mode SecundariaValida
                            // refuses it while this row still has a level-2 code and is the first
                            // of its group.
                            if (!SecundariaValida("", "1"))
                            {
                                return;
                            }
                            // An accepted clear also empties the name.
                            value = "";
                            _Nombre = "";
                        }
                    }

                    // Accepted, restored and unvalidated values all reach this point. The parent
                    // is told through _Exportar_Null only when the stored code really changes.
                    if (_cSecundaria != value)
                    {
                        _cSecundaria = value;
                        _parent._Exportar_Null();
                    }
                }
            }

            private string _cNombre = "";
            /// <summary>
            /// The getter trims both ends, while the setter stores the value as given.
            /// </summary>
            public string _Nombre
            {
                get { return _cNombre.Trim(); }
                set { _cNombre = value; }
            }

            /// <summary>
            /// Percent of this row. The row constructor also goes through this setter, so _parent
            /// must be set before it; a change calls the parent's _Exportar_Null.
            /// </summary>
            public decimal _Porcentaje
            {
                get { return _nPorcentaje; }
                set
                {
                    if (value != _nPorcentaje)
                    {
                        _nPorcentaje = value;
                        _parent._Exportar_Null();
                    }
                }
            }

            /// <summary>
            /// Stores the value. When it changed and no row of this plan and level-1 group has a
            /// level-2 code, it copies the value to _ImporteNA2, which keeps both amounts equal in
            /// a level-1-only group. Example: a lone row A with no level 2 set to 50 also gets NA2
            /// 50. That setter then recomputes NA1 as the group's NA2 sum, which is 50 and
            /// unchanged, so the chain stops.
            /// </summary>
            public decimal _ImporteNA1 
            { 
                get { return _nImporteNA1; }
                set 
                { 
                    bool lbImporteNA1Cambio = value != _nImporteNA1;
                    _nImporteNA1 = value;
                    if (lbImporteNA1Cambio)
                    {
                        SecundariasPredefinidos lParentDos = (SecundariasPredefinidos)this._Parent;
                        // Counts the whole group and the group rows without level 2; equal counts
                        // mean no row of the group has a level-2 code.
                        int numLinAnalitica = lParentDos._Items.Where(x => x._Secundaria == this._Secundaria && x._Plancont == this._Plancont).Count();
                        int numLineAnaliticaNA1 = lParentDos._Items.Where(x => x._Secundaria == this._Secundaria && string.IsNullOrWhiteSpace(x._Secnivel2) && x._Plancont == this._Plancont).Count();

                        if (string.IsNullOrWhiteSpace(this._Secnivel2) && numLinAnalitica.Equals(numLineAnaliticaNA1))
                        {
                            this._ImporteNA2 = value;
                        }
                    }
                    
                }
            }

            /// <summary>
            /// Sets the level-1 amount of every row in this row's plan and level-1 group to the sum
            /// of their level-2 amounts; for example, rows with NA2 30 and 20 both get NA1 50.
            /// Nothing happens while the plan has no rows in the collection.
            /// </summary>
            protected internal void _RecalcularImporteSecundariasNivel()
            {
                if (this._Parent != null && ((SecundariasPredefinidos)this._Parent)._ExisteNivelAnaliticoAsiento(this._Plancont))
                {
                    decimal lnSumaNivel2 = 0M;
                    SecundariasPredefinidos lParent = ((SecundariasPredefinidos)this._Parent);
                    if (string.IsNullOrWhiteSpace(this._Secundaria))
                    {
                        // For a row with a blank level-1 code, NA2 is summed over the plan's rows
                        // that do have a level-1 code, but the result still goes only to the
                        // blank-code rows matched below.
                        lnSumaNivel2 = lParent._Items.Where(x => x._Plancont == _Plancont && !string.IsNullOrWhiteSpace(x._Secundaria)).Sum(lin => lin._ImporteNA2);
                    }
                    else
                    {
                        lnSumaNivel2 = lParent._Items.Where(x => x._Secundaria == _Secundaria && x._Plancont == _Plancont).Sum(lin => lin._ImporteNA2);
                    }
                    lParent._Items.Where(x => x._Secundaria == _Secundaria && x._Plancont == _Plancont).ToList().ForEach(lin => lin._ImporteNA1 = lnSumaNivel2);
                }
            }
            /// <summary>
            /// Percent of the whole level-1 group: the sum of _Porcentaje over the rows sharing
            /// plan and level-1 code, so 40 and 35 give 75. It is computed on every read.
            /// </summary>
            public decimal _Porcentaje1 
            { 
                get
                {
                    IEnumerable<Secundaria> linesN1 = ((SecundariasPredefinidos)this._Parent)._Items.Where(x => x._Secundaria == this._Secundaria && x._Plancont == this._Plancont);
                    this._nPorcentaje1 = 0M;
                    foreach (Secundaria line in linesN1)
                    {
                        this._nPorcentaje1 += line._Porcentaje;
                    }
                    return this._nPorcentaje1;
                }
                set
                {
                    if (value != this._nPorcentaje1)
                    {
                        SecundariasPredefinidos lParentDos = (SecundariasPredefinidos)this._Parent;
                        int numLinAnalitica = lParentDos._Items.Where(x => x._Secundaria == this._Secundaria && x._Plancont == this._Plancont).Count();
                        int numLineAnaliticaNA1 = lParentDos._Items.Where(x => x._Secundaria == this._Secundaria && string.IsNullOrWhiteSpace(this._Secnivel2) && x._Plancont == this._Plancont).Count();

                        // When this row has no level-2 code, the value is also written to the
                        // _Porcentaje backing field, which bypasses that property's _Exportar_Null
                        // notification.
                        if (string.IsNullOrWhiteSpace(this._Secnivel2) && numLinAnalitica.Equals(numLineAnaliticaNA1))
                        {
                            this._nPorcentaje = value;
                        }
                        this._nPorcentaje1 = value;
                    }
                }
            }

            /// <summary>
            /// Stores the value and, on change, rewrites the group's level-1 amount as the sum of
            /// its level-2 amounts. Setting NA2 on one row therefore moves NA1 on all rows of its
            /// group.
            /// </summary>
            public decimal _ImporteNA2
            {
                get { return _nImporteNA2; }
                set 
                { 
                    bool lbNA2Cambio = value != _nImporteNA2;
                    _nImporteNA2 = value;
                    if (lbNA2Cambio)
                    {
                        this._RecalcularImporteSecundariasNivel();
                    }
                }
            }

            internal string _cSecnivel2 = "";
            /// <summary>
            /// Level-2 code. It follows the same accept, reject and restore flow as _Secundaria,
            /// with extra steps that may first fill the plan or the level-1 code from neighbouring
            /// rows.
            /// </summary>
            public string _Secnivel2
            {
                get { return _cSecnivel2; }
                set
                {
                    if (this._cSecnivel2 != value  && _parent != null)
                    {
                        object Valor_Retorno = value;

                        if (Valor_Retorno != null && !string.IsNullOrWhiteSpace(value))
                        {
                            value = value.TrimEnd();

                            // When the company's _ImputarPor equals 1, an empty plan and level-1
                            // code are copied from the previous row, provided that row has both
                            // levels set.
                            if (brinoria.global.EW_GLOBAL._Empresa._ImputarPor == 1)
                            {
                                this._AsignarCuentaNivel1YPlan();
                            }

                            // Under manual entry, a newly typed level-2 code on a row with no
                            // level-1 code may take the level-1 code and name of the previous row
                            // of the same plan.
                            ValidarSecundariaPrincipal(Convert.ToString(this._cSecnivel2), value);

                            // The current level-1 code goes in as tcCuenta. SecundariaValida
                            // refuses a level-2 code when it is empty; when it is set, the
                            // looked-up name goes to _cNombre2.
                            if (!SecundariaValida(value, "2", this._Secundaria))
                            {
                                return;
                            }

                            CuentaSecundaria cuentaSecundaria = new CuentaSecundaria(value);
                            string lcNANombreAntiguo = this._Nombre2;

                            // Same column-validator rule as level 1, here for the _Secnivel2
                            // column.
                            if (_parent.CamposTRel_Validar_Valor("_Secnivel2", value, this, out Valor_Retorno))
                            {
                                value = _cSecnivel2;
                            }
                            else if (cuentaSecundaria._NivelCuenta != CuentaSecundaria.NivelCuenta.Nivel2)
                            {
                                value = _cSecnivel2;
                                _parent.SetErrorMessage("El nivel introducido no es de nivel 2.");
                                this._Nombre2 = lcNANombreAntiguo;
                            }
                            else if (_lSoloNivelesDefinidos && !_parent._bIsLoading && !string.IsNullOrWhiteSpace(value)
                                    && !CONTABILIDAD._ExisteNivelAnaliticoPlan(_Plancont, CuentaSecundaria.NivelCuenta.Nivel2, value))
                            {
                                // Reached when _lSoloNivelesDefinidos is set, the collection isn't
                                // loading and the plan has no such level-2 entry.
                                value = _cSecnivel2;
                                _parent.SetErrorMessage("El nivel introducido no está definido en el plan analítico " + _Plancont.Trim() + ".");
                                this._Nombre2 = lcNANombreAntiguo;
                            }
                            else
                            {
                                value = Valor_Retorno.ToString();
                            }
                        }
                        else
                        {
                            if (!SecundariaValida("", "2", this._Secundaria))
                            {
                                return;
                            }
                            value = "";
                            this._Nombre2 = "";

                            // A row that isn't the first of its group has its amounts and percent
                            // zeroed when its level-2 code is removed; the first row keeps them.
                            if (!this._PrimeraSecundaria)
                            {
                                // The chained assignment sets _ImporteNA2 first, whose setter
                                // recomputes the group's NA1, and only then sets this row's NA1 to
                                // 0.
                                this._ImporteNA1 = this._ImporteNA2 = 0M;
                                this._Porcentaje = 0M;
                            }
                        }
                    }

                    // As in _Secundaria, only a real change is stored and reported.
                    if (_cSecnivel2 != value)
                    {
                        _cSecnivel2 = value;
                        _parent._Exportar_Null();
                    }
                }
            }

            private string _cNombre2 = "";
            public string _Nombre2
            {
                get { return _cNombre2.TrimEnd(); }
                set { _cNombre2 = value.TrimEnd(); }
            }

            private string _cPlancont = "";
            /// <summary>
            /// Plan setter. With a parent, the column validator decides the stored value, and an
            /// empty value also clears the plan name.
            /// </summary>
            public string _Plancont
            {
                get { return _cPlancont; }
                set
                {
                    if (_parent != null)
                    {
                        if (!PlanValido(value, "1"))
                        {
                            return;
                        }

                        object Valor_Retorno = value;

                        if (Valor_Retorno != null && !string.IsNullOrWhiteSpace(value))
                        {
                            string lcNombrePlanAntiguo = _NombrePlan;

                            // If the validator rejects the plan, the old plan and its name are
                            // kept.
                            if (_parent.CamposTRel_Validar_Valor("_Plan", value, this, out Valor_Retorno))
                            {
                                value = _cPlancont;
                                _NombrePlan = lcNombrePlanAntiguo;
                            }
                            else
                            {
                                value = Valor_Retorno.ToString();
                            }
                        }
                        else
                        {
                            value = "";
                            _NombrePlan = "";
                        }
                    }

                    // A change is stored and reported. When a plan is set, the level browsers are
                    // also reset to their level filters.
                    if (value != _cPlancont)
                    {
                        _cPlancont = value;
                        _parent._Exportar_Null();

                        if (!string.IsNullOrWhiteSpace(_cPlancont))
                        {
                            // Keeps the level-1 and level-2 browsers limited to nivel 1 and nivel
                            // 2 codes, the same filters CrearEstructura gives them.
                            _parent._ListDefCampos["_Secnivel1"]._Browser._Condicion = " nivel = 1 ";
                            _parent._ListDefCampos["_Secnivel2"]._Browser._Condicion = " nivel = 2 ";
                        }
                    }
                }
            }

            private string _cNombrePlan = "";
            public string _NombrePlan
            {
                get { return _cNombrePlan.Trim(); }
                set { _cNombrePlan = value; }
            }

            private string _cCuentaNA1NA2 = "";
            /// <summary>
            /// Composite code 'level1.level2'. The getter rebuilds it from the current codes. The
            /// setter treats null as empty and only splits and applies a value whose trimmed text
            /// differs from the cached one.
            /// </summary>
            public string _CuentaNA1NA2
            {
                get { return CuentaNA1NA2(); }
                set
                {
                    if (value == null)
                        value = string.Empty;

                    if (_cCuentaNA1NA2.Trim() != value.Trim())
                    {
                        SepararCuentaNA1NA2(value);
                    }
                }
            }

            public string _NombreNA1NA2
            {
                get { return NombreNA1NA2(); }
            }

            /// <summary>
            /// True when this row is the first, in collection order, of the rows with the same plan
            /// and level-1 code. It is false without a parent, with a blank plan, or when the plan
            /// has no rows. Example: rows P/A/x then P/A/y give true, then false.
            /// </summary>
            public bool _PrimeraSecundaria
            {
                get
                {
                    if (_parent != null && !string.IsNullOrWhiteSpace(this._Plancont) && _parent._ExisteNivelAnaliticoAsiento(this._Plancont))
                    {
                        _lPrimeraSecundaria = _parent._Items.Where(lin => lin._Plancont == this._Plancont && lin._Secundaria == this._Secundaria).ToList().IndexOf(this) == 0;
                    }
                    else
                    {
                        _lPrimeraSecundaria = false;
                    }
                    return _lPrimeraSecundaria;
                }
            }

            /// <summary>
            /// True when this row is the first row of its plan in collection order. With an empty
            /// collection it is true only for a blank plan. A row not held in a non-empty
            /// collection gets false, because IndexOf returns -1.
            /// </summary>
            public bool _PrimerPlan
            {
                get
                {
                    bool esPrimerPlan;
                    if (((SecundariasPredefinidos)this._Parent)._Items.Count > 0)
                    {
                        esPrimerPlan = ((SecundariasPredefinidos)this._Parent)._Items
                            .Where(lin => lin._Plancont == this._Plancont).ToList().IndexOf(this) == 0;
                    }                    
                    else if (string.IsNullOrWhiteSpace(_Plancont))
                    {
                        esPrimerPlan = true;
                    }
                    else
                        esPrimerPlan = false;

                    return esPrimerPlan;
                }
            }

            #endregion Public properties.

            #region Constructors.
            /// <summary>
            /// Leaves _parent null. SepararCuentaNA1NA2 sets _Parent first in its initializer
            /// because the validated setters use it.
            /// </summary>
            public Secundaria() { }

            /// <summary>
            /// New rows take code, entry and order from the parent's Clave, so they share its
            /// delete and save key.
            /// </summary>
            public Secundaria(SecundariasPredefinidos parent) : this()
            {
                _parent = parent;
                if (parent != null)
                {
                    this._Codigo = Convert.ToString(_parent._Claves._Codigo._Valor).TrimEnd();
                    this._Asiento = Convert.ToInt32(_parent._Claves._Asiento._Valor);
                    this._Orden = Convert.ToInt32(_parent._Claves._Orden._Valor);
                }
            }

            /// <summary>
            /// Builds a row from a query result whose columns match the SELECTs of the
            /// GetQueryObtenerAnalitica queries. Codes and plan go to backing fields, so no
            /// validation or browser change runs; only _Porcentaje goes through a notifying setter.
            /// </summary>
            public Secundaria(SecundariasPredefinidos parent, System.Data.DataRow row) : this()
            {
                _parent = parent;
                if (row != null)
                {
                    this._Codigo = Convert.ToString(row["CODIGO"]).TrimEnd();
                    this._Asiento = Convert.ToInt32(row["ASIENTO"]);
                    this._Orden = Convert.ToInt32(row["ORDEN"]);
                    this._Cuenta = Convert.ToString(row["CUENTA"]).TrimEnd();
                    this._cPlancont = Convert.ToString(row["PLAN"]).TrimEnd();
                    this._cSecundaria = Convert.ToString(row["SECNIVEL1"]).TrimEnd();
                    this._cSecnivel2 = Convert.ToString(row["SECNIVEL2"]).TrimEnd();
                    this._Porcentaje = Convert.ToDecimal(row["PORCENTAJE"]);
                    this._NombrePlan = Convert.ToString(row["NOMBREPLAN"]).TrimEnd();
                    this._Nombre = Convert.ToString(row["NOMBRENA1"]).TrimEnd();
                    this._Nombre2 = Convert.ToString(row["NOMBRENA2"]).TrimEnd();
                }
            }

            #endregion Constructors.

            #region Validations

            /// <summary>
            /// Refuses only one case: a level-2 call with a blank plan, on the first row of its
            /// group, when the row has a level-1 code and the plan has rows that aren't first of
            /// their plan. That case shows an error box and returns false; every other call returns
            /// true.
            /// </summary>
            private bool PlanValido(string plan, string tcNivell, string tcCuenta = "")
            {
                if (string.IsNullOrWhiteSpace(plan) && this._PrimeraSecundaria && tcNivell == "2"
                    && plan.Trim() != Convert.ToString(this._Secundaria).Trim()
                    && this._parent._Items.Where(lin => lin._Plancont == this._Plancont && !lin._PrimerPlan).ToList().Count > 0)
                {
                    FUNCTIONS._MessageBox("No está permitida la eliminación, existen cuentas de nivel 1, 2 asociadas al mismo plan contable " 
                        + _Plancont.Trim(), "Planes analíticos", MessageBoxButtons.OK, MessageBoxIcon.Error, null);
                    return false;
                }

                string lcPlanAnalitico = tcNivell == "1" ? Convert.ToString(_Plancont) : Convert.ToString(_Secundaria).Trim();
                if (!string.IsNullOrWhiteSpace(plan))
                {
                    if (plan.Trim() == lcPlanAnalitico.Trim())
                    {
                        return true;
                    }
                }
                return true;
            }

            /// <summary>
            /// Checks a candidate code for level tcNivell ('1' or '2'); on level-2 calls tcCuenta
            /// carries the level-1 code. On success it stores the SECUNDAR name. Checks run in this
            /// order: removal guards, the unchanged-or-empty shortcut and existence in SECUNDAR.
            /// Then, under manual entry with a plan, it runs the defined-level, full-code,
            /// column-level and duplicate checks. The level-2 needs-level-1 rule comes last. Each
            /// refusal sets an error message and returns false.
            /// </summary>
            private bool SecundariaValida(string tcSecundaria, string tcNivell, string tcCuenta = "")
            {
                bool lUsarPlanAnaliticoCompleto = SecundariasPredefinidos._UsarPlanAnaliticoCompleto;
                // The removal guards apply only when clearing the first row of a group outside
                // full-code mode.
                if (string.IsNullOrWhiteSpace(tcSecundaria) && this._PrimeraSecundaria && !lUsarPlanAnaliticoCompleto) 
                {
                    // Clearing level 2 on the first row is refused while other rows of the plan
                    // share its level-1 code.
                    if (tcNivell == "2" && tcSecundaria.Trim() != Convert.ToString(this._cSecnivel2).Trim() && _parent._ExisteNivelAnaliticoAsiento(this._Plancont) 
                        && this._parent.GetLineasPlan(_Plancont).Where(lin => lin._Secundaria == _Secundaria && !lin._PrimeraSecundaria).ToList().Count > 0)
                    {
                        _parent.SetErrorMessage("No está permitida la eliminación, existen cuentas de nivel 2 asociadas a la misma cuenta de nivel 1 " + _Secundaria.Trim());
                        return false;
                    }
                    
                    // Clearing level 1 is refused while this row still has a level-2 code.
                    if (tcNivell == "1" && tcSecundaria.Trim() != Convert.ToString(this._cSecundaria).Trim() && !string.IsNullOrWhiteSpace(this._Secnivel2) && string.IsNullOrWhiteSpace(tcSecundaria))
                    {
                        _parent.SetErrorMessage("El registro que está editando tiene cuentas analíticas de nivel 2 declaradas, no está permitido eliminar la cuenta analítica de nivel 1 de este registro.");
                        return false;
                    }
                }

                // Stored code used for comparison: the level-1 backing field as is, the level-2
                // one trimmed.
                string lcSecundariaBBDD = tcNivell == "1" ? Convert.ToString(_cSecundaria) : Convert.ToString(_cSecnivel2).Trim();

                string lcNombre = string.Empty;
                string lcCampo = "NOMBRE";
                string lcTabla = "SECUNDAR";
                string lcBaseDatos = "GESTION";

                // An empty or unchanged code passes at once. No lookup is made and the stored name
                // stays as it is.
                if (string.IsNullOrWhiteSpace(tcSecundaria) || tcSecundaria.Trim() == lcSecundariaBBDD.Trim())
                {
                    return true;
                }

                // Looks up the name by CODIGO in SECUNDAR of the GESTION database; an empty result
                // is taken to mean the code doesn't exist.
                lcNombre = Convert.ToString(brinoria.db.DB.SQLValor(lcTabla, "CODIGO", tcSecundaria, lcCampo, lcBaseDatos));
                
                if (string.IsNullOrWhiteSpace(lcNombre))
                {
                    // In full-code mode the message quotes the cached composite code; otherwise it
                    // quotes the typed level.
                    if (lUsarPlanAnaliticoCompleto)
                    {
                        _parent.SetErrorMessage("El código analítico " + this._cCuentaNA1NA2.Trim() + " no existe.");
                    }
                    else {
                        _parent.SetErrorMessage("El nivel analítico " + tcSecundaria.Trim() + " no existe.");

                    }
                    return false;
                }
                
                // The remaining plan checks run only under manual entry, with a parent and a plan
                // set.
                if (SecundariasPredefinidos._IntroduccionManualDeSecundarias && _parent != null && !string.IsNullOrWhiteSpace(_Plancont))
                {
                    if (System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_solonivdef")))
                    {
                        // Same global variable as _lSoloNivelesDefinidos, read afresh. When it is
                        // set, the code must be defined for this plan at the matching level.
                        if (!CONTABILIDAD._ExisteNivelAnaliticoPlan(_Plancont, (tcNivell == "1") ? CuentaSecundaria.NivelCuenta.Nivel1 : CuentaSecundaria.NivelCuenta.Nivel2, tcSecundaria))
                        {
                            if (lUsarPlanAnaliticoCompleto)
                            {
                                _parent.SetErrorMessage("El código analítico " + this._cCuentaNA1NA2.Trim() + " introducido no está definido en el plan analítico " + _Plancont.Trim() + ".");

                            }
                            else {
                                this._parent.SetErrorMessage("El nivel introducido no está definido en el plan analítico " + _NombrePlan.Trim() + ".");

                            }
                            return false;
                        }
                    }

                    // Full-code mode also requires the code, alone or paired with the current
                    // level-1 code, to appear in OTRAS for this account or in PLAN_D for the plan.
                    if (lUsarPlanAnaliticoCompleto && !this.CodigoAnaliticoValido(tcSecundaria, tcNivell))
                    {
                        return false;
                    }

                    // Single quotes are doubled for the DataTable.Select filter expression.
                    string lcFiltroCodigo = tcSecundaria.Replace("'", "''");
                    // Given a level, _SecundariasCuentaLinea lists every SECUNDAR code of that
                    // nivel, whatever plan or account is passed.
                    System.Data.DataTable ldt = this._parent._SecundariasCuentaLinea(this._Plancont, tcNivell, tcCuenta);
                    // A code absent from this level's list is looked up in the other level's list.
                    // If it is found there, or if that list is empty, the entry is refused as
                    // belonging to the wrong column. A code in neither list passes.
                    if (ldt.Rows.Count > 0 && ldt.Select(String.Format("codigo = '{0}'", lcFiltroCodigo)).Count() == 0)
                    {
                        string lcContraNivel = (tcNivell == "1") ? "2" : "1";
                        ldt = this._parent._SecundariasCuentaLinea(this._Plancont, lcContraNivel, tcCuenta);
                        if (ldt.Rows.Count <= 0 || ldt.Select(String.Format("codigo = '{0}'", lcFiltroCodigo)).Count() != 0)
                        {
                            this._parent.SetErrorMessage("No está permitida la entrada de cuentas de nivel " + lcContraNivel.Trim() + " en la columna 'Cuenta de nivel " + tcNivell.Trim() + "'.");
                            return false;
                        }
                    }

                    if (this._parent._ExisteNivelAnaliticoAsiento(this._Plancont) && this._parent.GetLineasPlan(_Plancont).Count > 0 && tcNivell == "1")
                    {
                        // Outside full-code mode, when the plan has more than one row, a level-1
                        // code that already heads a group is refused. The message adds insertion
                        // guidance unless the single-level global is on.
                        if (!SecundariasPredefinidos._UsarPlanAnaliticoCompleto && this._parent.GetLineasPlan(_Plancont).Count > 1 && this._parent.GetLineasPlan(_Plancont).Where(lin => lin._Secundaria.Trim() == tcSecundaria.Trim() && lin._PrimeraSecundaria).Count() > 0)
                        {
                            string lcErrorMessage = "La cuenta de nivel 1 " + tcSecundaria.Trim() + " ya ha sido introducida.";
                            if (!SecundariasPredefinidos._TrabajarConUnUnicoNivelAnalitico)
                            {
                                lcErrorMessage += Environment.NewLine + Environment.NewLine + "Si lo que desea es añadir otra cuenta de nivel 2 a la " + Environment.NewLine
                                            + "cuenta " + tcSecundaria.Trim() + ", sitúese en el registro de la cuenta " + tcSecundaria.Trim() + Environment.NewLine
                                            + " pulse 'Insertar', y declare la cuenta de nivel 2 en el " + Environment.NewLine + "registro en blanco que aparecerá a continuación.";
                            }
                            this._parent.SetErrorMessage(lcErrorMessage);
                            return false;
                        }
                        else if (this._parent.GetLineasPlan(_Plancont).Where(lin => lin._Secundaria.Trim() == tcSecundaria.Trim() && lin._Secnivel2.Trim() == this._Secnivel2.Trim()).Count() > 0)
                        {
                            // Otherwise, the plan must not already hold this level-1 code paired
                            // with this row's current level-2 code. Example: the plan holds A/x
                            // and this row has level 2 x, so typing A as level 1 is refused.
                            string lcErrorMessage = "";
                            if (lUsarPlanAnaliticoCompleto)
                            {
                                lcErrorMessage = "Este registro de código analítico " + this._cCuentaNA1NA2.Trim() + " ya ha sido introducido.";
                            }
                            else
                            {
                                lcErrorMessage = "El nivel analítico ya ha sido introducido previamente.";
                            }
                            this._parent.SetErrorMessage(lcErrorMessage);
                            return false;
                        }
                    }
                    else if (this._parent._ExisteNivelAnaliticoAsiento(this._Plancont) && this._parent.GetLineasPlan(this._Plancont).Count > 0
                        && this._parent.GetLineasPlan(this._Plancont).Where(lin => lin._Secundaria.Trim() == tcCuenta.Trim() && tcNivell == "2" && lin._Secnivel2.Trim() == tcSecundaria.Trim()).Count() > 0)
                    {
                        // Level-2 duplicate: some row of the plan already pairs tcCuenta as level
                        // 1 with this code as level 2.
                        string lcErrorMessage = "";
                        if (lUsarPlanAnaliticoCompleto)
                        {
                            lcErrorMessage = "Este registro de código analítico " + this._cCuentaNA1NA2.Trim() + " ya ha sido introducido.";

                        }
                        else
                        {
                            lcErrorMessage = "Este registro de nivel analítico (Nivel1 = " + tcCuenta.Trim() + Environment.NewLine + ", Nivel2 = " + tcSecundaria.Trim() + ") ya ha sido introducido.";
                        }
                        this._parent.SetErrorMessage(lcErrorMessage);
                        return false;
                    }
                }

                //Aqui le metemos la descripcion al nivel contable correspondiente
                if (tcNivell == "2" && string.IsNullOrWhiteSpace(tcCuenta))
                {
                    // A level-2 code needs a level-1 code. This rule runs after the lookups, so an
                    // unknown code is reported first.
                    this._parent.SetErrorMessage("Para insertar un nuevo registro de nivel 2 debe estar situado previamente en un registro con nivel 2 declarado o asociar a este un registro de nivel 1.");
                    return false;
                }

                // Which name field gets filled depends on tcCuenta rather than tcNivell. Level-1
                // calls pass no tcCuenta and fill _cNombre.
                if (string.IsNullOrWhiteSpace(tcCuenta))
                {
                    this._cNombre = lcNombre;
                }
                else
                {
                    this._cNombre2 = lcNombre;
                }

                return true;
            }

            /// <summary>
            /// Full-code mode only. The code counts as defined when a UNION ALL over OTRAS rows of
            /// this account and plan and PLAN_D rows of the plan returns at least one row.
            /// </summary>
            private bool CodigoAnaliticoValido(string tcSecundaria, string tcNivell)
            {
                if (!SecundariasPredefinidos._UsarPlanAnaliticoCompleto)
                {
                    return true;
                }

                string query = string.Empty;
                string lcBaseDatos = "GESTION";
                DataTable loDt = new DataTable();

                if (tcNivell == "1")
                {
                    // When the typed code equals the cached composite code, only rows with an
                    // empty secnivel2 count.
                    bool lbEditandoCodigoNA1 = this._cCuentaNA1NA2.Trim() != tcSecundaria.Trim();
                    query = " Select secundaria as codigo, secnivel2  From " + DB.SQLDatabase(lcBaseDatos, "otras") + " where codigo= " + DB.SQLString(this._Cuenta) + " and  plancont= " + DB.SQLString(this._Plancont) + " and secundaria =" + DB.SQLString(tcSecundaria) + (!lbEditandoCodigoNA1 ? (" and secnivel2 = " + DB.SQLString("")) : "")
                        + " union all  Select secnivel1 as codigo, secnivel2  From " + DB.SQLDatabase("gestion", "plan_d") + " where plancont= " + DB.SQLString(this._Plancont) + " and secnivel1 =" + DB.SQLString(tcSecundaria)
                            + (!lbEditandoCodigoNA1 ? (" and secnivel2 = " + DB.SQLString("")) : "");
                }
                else if (tcNivell == "2")
                {
                    // Level 2 is checked as a pair with the row's current level-1 code.
                    query = " Select secundaria as codigo, secnivel2  From " + DB.SQLDatabase(lcBaseDatos, "otras") + " where codigo= " + DB.SQLString(this._Cuenta) + " and  plancont= " + DB.SQLString(this._Plancont) + " and secundaria =" + DB.SQLString(this._Secundaria)
                        + "  and secnivel2 = " + DB.SQLString(tcSecundaria)
                        + " union all  Select secnivel1 as codigo, secnivel2  From " + DB.SQLDatabase("gestion", "plan_d") + " where plancont= " + DB.SQLString(this._Plancont) + " and secnivel1 =" + DB.SQLString(this._Secundaria) + " and secnivel2 = " + DB.SQLString(tcSecundaria);
                }

                if (!string.IsNullOrWhiteSpace(query))
                {
                    // A failed query and an empty result are treated alike, as an undefined code.
                    if (!(DB.SQLExec(query, ref loDt) && loDt != null && loDt.Rows.Count > 0))
                    {
                        this._parent.SetErrorMessage("El código analítico " + this._cCuentaNA1NA2.Trim() + " introducido no está definido.");
                        return false;
                    }
                }

                return true;
            }

            #endregion

            #region Methods.

            /// <summary>
            /// A row with a blank plan that is the first blank-plan row takes the plan of the row
            /// just before it, if that row has a level-1 code. It writes the backing field, so no
            /// validation, notification or browser change runs.
            /// </summary>
            protected internal void _AsignarPlanAnalitico()
            {
                if (string.IsNullOrWhiteSpace(this._Plancont) && this._PrimerPlan)
                {
                    int liIndice = this._parent._Items.IndexOf(this);
                    if (liIndice > 0)
                    {
                        Secundaria lineaPlanPrevio = this._parent._Items[liIndice - 1];
                        if (!string.IsNullOrWhiteSpace(lineaPlanPrevio._cSecundaria))
                        {
                            this._cPlancont = lineaPlanPrevio._Plancont;
                        }
                        lineaPlanPrevio = null;
                    }
                }
            }

            /// <summary>
            /// Like _AsignarPlanAnalitico, but for a row with neither plan nor level-1 code. It
            /// copies both, and only when the previous row has both levels set.
            /// </summary>
            protected internal void _AsignarCuentaNivel1YPlan()
            {
                if (string.IsNullOrWhiteSpace(this._Plancont) && string.IsNullOrWhiteSpace(this._Secundaria) && this._PrimeraSecundaria)
                {
                    int liIndice = this._parent._Items.IndexOf(this);
                    if (liIndice > 0)
                    {
                        Secundaria lineaPlanPrevio = this._parent._Items[liIndice - 1];
                        if (!string.IsNullOrWhiteSpace(lineaPlanPrevio._cSecundaria) && !string.IsNullOrWhiteSpace(lineaPlanPrevio._cSecnivel2))
                        {
                            this._cPlancont = lineaPlanPrevio._Plancont;
                            this._cSecundaria = lineaPlanPrevio._Secundaria;
                        }
                        lineaPlanPrevio = null;
                    }
                }
            }

            /// <summary>
            /// A complete row has a plan and a level-1 code, plus either a level-2 code or first
            /// place in its group. _Save drops incomplete rows, and _RepartirPorcentaje and
            /// _TotalPorcentajes skip them.
            /// </summary>
            public bool Fila_Plena()
            {
                return !string.IsNullOrWhiteSpace(this._Secundaria) && !string.IsNullOrWhiteSpace(this._Plancont)
                        && (!string.IsNullOrEmpty(this._Secnivel2) || (string.IsNullOrEmpty(this._Secnivel2) && this._PrimeraSecundaria));
            }

            /// <summary>
            /// Untyped access for the interface. The setter casts, so a value of any other type
            /// throws InvalidCastException.
            /// </summary>
            public object _Parent
            {
                get { return _parent; }
                set { _parent = (SecundariasPredefinidos)value; }
            }

            /// <summary>
            /// Deletes the single ASIDEFAN row matching the full key, including plan and both level
            /// codes.
            /// </summary>
            public bool _Delete()
            {
                return brinoria.db.DB.SQLExec("DELETE FROM " + brinoria.db.DB.SQLDatabase("GESTION", "ASIDEFAN") + "  " + Environment.NewLine +
                                             "    WHERE CODIGO = " + brinoria.db.DB.SQLString(this._Codigo) + " AND " + Environment.NewLine +
                                             "    ASIENTO = " + brinoria.db.DB.SQLString(this._Asiento) + " AND " + Environment.NewLine +
                                             "    ORDEN = " + brinoria.db.DB.SQLString(this._Orden) + " AND " + Environment.NewLine +
                                             "    [PLAN] = " + brinoria.db.DB.SQLString(this._Plancont) + " AND " + Environment.NewLine +
                                             "    SECNIVEL1 = " + brinoria.db.DB.SQLString(this._Secundaria) + " AND " + Environment.NewLine +
                                             "    SECNIVEL2 = " + brinoria.db.DB.SQLString(this._Secnivel2) + Environment.NewLine);
            }

            /// <summary>
            /// Writes this row in one batch: an UPDATE when a row with the same code, entry, order,
            /// plan and levels exists, an INSERT otherwise. Those columns are also the WHERE key,
            /// so an update in effect changes only CUENTA and PORCENTAJE.
            /// </summary>
            public bool _Save(bool forzado = false)
            {
                string lcSave;
                string lcWhere;
                bool lbGrabado = false;

                IsSaving = true;

                lcSave = "";
                lcWhere = " WHERE CODIGO = " + brinoria.db.DB.SQLString(this._Codigo) +
                            " AND ASIENTO = " + brinoria.db.DB.SQLString(this._Asiento) +
                            " AND ORDEN = " + brinoria.db.DB.SQLString(this._Orden) +
                            " AND [PLAN] = " + brinoria.db.DB.SQLString(this._Plancont) +
                            " AND SECNIVEL1 = " + brinoria.db.DB.SQLString(this._Secundaria) +
                            " AND SECNIVEL2 = " + brinoria.db.DB.SQLString(this._Secnivel2);

                lcSave += " IF EXISTS " + Environment.NewLine +
                        " ( SELECT CODIGO FROM " + brinoria.db.DB.SQLDatabase("GESTION", "ASIDEFAN") + lcWhere + " ) " + Environment.NewLine +
                        " BEGIN " + Environment.NewLine +
                        " Update " + brinoria.db.DB.SQLDatabase("GESTION", "ASIDEFAN") +
                        " Set CODIGO = " + brinoria.db.DB.SQLString(this._Codigo) +
                        ",  ASIENTO = " + brinoria.db.DB.SQLString(this._Asiento) +
                        ",  ORDEN = " + brinoria.db.DB.SQLString(this._Orden) +
                        ",  CUENTA = " + brinoria.db.DB.SQLString(this._Cuenta) +
                        ",  SECNIVEL1 = " + brinoria.db.DB.SQLString(this._Secundaria) +
                        ",  SECNIVEL2 = " + brinoria.db.DB.SQLString(this._Secnivel2) +
                        ",  [PLAN] = " + brinoria.db.DB.SQLString(this._Plancont) +
                        ",  PORCENTAJE = " + brinoria.db.DB.SQLString(this._Porcentaje) + " " + lcWhere + Environment.NewLine +
                        " END " + Environment.NewLine + " ELSE " + Environment.NewLine + " BEGIN" + Environment.NewLine +
                        "Insert Into " + brinoria.db.DB.SQLDatabase("GESTION", "ASIDEFAN") + "(CODIGO, ASIENTO, ORDEN, CUENTA, SECNIVEL1, SECNIVEL2, [PLAN], PORCENTAJE) " +
                        "Values(" + brinoria.db.DB.SQLString(this._Codigo) + ", " + brinoria.db.DB.SQLString(this._Asiento) + ", " + brinoria.db.DB.SQLString(this._Orden) +
                        ", " + brinoria.db.DB.SQLString(this._Cuenta) + ", " + brinoria.db.DB.SQLString(this._Secundaria) + ", " + brinoria.db.DB.SQLString(this._Secnivel2) + ", "
                        + brinoria.db.DB.SQLString(this._Plancont) + ", " + brinoria.db.DB.SQLString(this._Porcentaje) + ") END " + Environment.NewLine;

                // On failure the database error text is passed to the owning line's message and
                // false is returned.
                if (brinoria.db.DB.SQLExec(lcSave))
                {
                    lbGrabado = true;
                }
                else
                {
                    _parent.SetErrorMessage(brinoria.db.DB.Error_Message);
                    lbGrabado = false;
                }

                IsSaving = false;
                return lbGrabado;
            }

            /// <summary>
            /// Compares key, account, codes, plan and percent field by field; names and amounts are
            /// ignored. NoEsAnaliticaPorDefecto and EsPrimeraSecundaria use it.
            /// </summary>
            public bool Equals(Secundaria other)
            {
                bool retorno = false;

                if (this._Codigo.Equals(other._Codigo))
                {
                    if (this._Asiento.Equals(other._Asiento))
                    {
                        if (this._Orden.Equals(other._Orden) && this._Cuenta.Equals(other._Cuenta) && this._Secundaria.Equals(other._Secundaria)
                            && this._Secnivel2.Equals(other._Secnivel2) && this._Plancont.Equals(other._Plancont) && this._Porcentaje.Equals(other._Porcentaje))
                        {
                            retorno = true;
                        }
                    }
                }
                return retorno;
            }

            public bool PerteneceLineaCuadre()
            {
                return this._parent != null && this._parent.PerteneceLineaCuadre();
            }

            internal bool NivelAnaliticoDefinidoValido(out string mensajeError)
            {
                bool resultado = true;
                mensajeError = "";
                // Runs only when the global wl_solonivdef is set. Level 1 is checked first and
                // level 2 only if level 1 passed, so the message names the first failure.
                if (System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_solonivdef")))
                {
                    string lcLinResultado = this._Secundaria;
                    if (!string.IsNullOrWhiteSpace(lcLinResultado))
                    {
                        if (!CONTABILIDAD._ExisteNivelAnaliticoPlan(_Plancont, CuentaSecundaria.NivelCuenta.Nivel1, lcLinResultado))
                        {
                            resultado = false;

                            if (SecundariasPredefinidos._UsarPlanAnaliticoCompleto)
                            {
                                mensajeError = "El código analítico " + this._CuentaNA1NA2 + " no está definido en el plan analítico " + NombreDelPlan(this._Plancont) + ".";
                            }
                            else
                            {
                                mensajeError = "El nivel " + lcLinResultado + " introducido no está definido en el plan analítico " + this._Plancont + ".";

                            }
                        }
                    }
                    string lcLinResultadoDos = this._Secnivel2;
                    if (resultado && !string.IsNullOrWhiteSpace(lcLinResultadoDos) && !CONTABILIDAD._ExisteNivelAnaliticoPlan(_Plancont, CuentaSecundaria.NivelCuenta.Nivel2, lcLinResultadoDos))
                    {
                        if (SecundariasPredefinidos._UsarPlanAnaliticoCompleto)
                        {
                            mensajeError = "El código analítico " + this._CuentaNA1NA2 + " no está definido en el plan analítico " + NombreDelPlan(this._Plancont) + ".";
                            resultado = false;

                        }
                        else
                        {
                            mensajeError = "El nivel " + lcLinResultadoDos + " no está definido en el plan analítico " + this._Plancont + ".";
                            resultado = false;
                        }
                    }
                }
                return resultado;
            }

            /// <summary>
            /// Returns the company plan 1 name when the code matches plan 1, and the plan 2 name
            /// for any other code.
            /// </summary>
            private string NombreDelPlan(string codigoPlan)
            {
                if (codigoPlan.Trim().Equals(SecundariasPredefinidos._EmpresaPlanAnalitico1))
                {
                    return SecundariasPredefinidos._EmpresaNombrePlanAnalitico1;
                }

                return SecundariasPredefinidos._EmpresaNombrePlanAnalitico2;

            }

            /// <summary>
            /// Calls _AsignarNivelAnalitico1 only for a changed, non-empty level-2 code under
            /// manual entry.
            /// </summary>
            private void ValidarSecundariaPrincipal(string tcNAanterior, string tcNAactual)
            {
                if (tcNAanterior.Trim() != tcNAactual.Trim() && SecundariasPredefinidos._IntroduccionManualDeSecundarias && !string.IsNullOrWhiteSpace(tcNAactual))
                {
                    this._AsignarNivelAnalitico1();
                }
            }

            /// <summary>
            /// Under manual entry, a row with an empty level-1 code that is first of its blank
            /// group takes the level-1 code and name of the previous row of the same plan. Nothing
            /// is copied when the row is first in its plan or the previous row has no level-1 code.
            /// </summary>
            protected internal void _AsignarNivelAnalitico1()
            {
                if (SecundariasPredefinidos._IntroduccionManualDeSecundarias && string.IsNullOrWhiteSpace(this._Secundaria) && this._PrimeraSecundaria)
                {
                    int liIndex = this._parent._ExisteNivelAnaliticoAsiento(this._Plancont) ? this._parent.GetLineasPlan(this._Plancont).ToList().IndexOf(this) : 0;
                    if (liIndex > 0)
                    {
                        Secundaria lineaNiveAnaliticoPrevia = this._parent.GetLineasPlan(this._Plancont).ToList()[liIndex - 1];
                        if (!string.IsNullOrWhiteSpace(lineaNiveAnaliticoPrevia._Secundaria))
                        {
                            this._cSecundaria = lineaNiveAnaliticoPrevia._Secundaria;
                            this._cNombre = lineaNiveAnaliticoPrevia._Nombre;
                        }
                        lineaNiveAnaliticoPrevia = null;
                    }
                }
            }

            /// <summary>
            /// Joins the trimmed level-1 code and the level-2 code with a dot: A and x give 'A.x',
            /// A alone gives 'A', x alone gives 'x'. A blank cache is seeded with the result.
            /// </summary>
            private string CuentaNA1NA2()
            {
                string result = string.Empty;
                if (!string.IsNullOrWhiteSpace(this._Secundaria))
                {
                    result = this._Secundaria.Trim();
                }
                if (!string.IsNullOrWhiteSpace(this._Secnivel2))
                {
                    if (!string.IsNullOrWhiteSpace(result))
                    {
                        result += ".";
                    }
                    result += this._Secnivel2;
                }

                //Por si en este campo recibimos un código concreto
                if (string.IsNullOrWhiteSpace(_cCuentaNA1NA2))
                {
                    _cCuentaNA1NA2 = result;
                }

                return result;
            }

            /// <summary>
            /// Splits a composite code at dots, so 'A.x' gives A and x. It applies the split only
            /// if a trial row on the same parent and plan accepts both codes and rebuilds the same
            /// composite. With 'A.x.y' the part after the second dot is dropped and the trial
            /// rebuilds 'A.x', which doesn't match. The cache is then restored and the row is left
            /// as it was.
            /// </summary>
            private void SepararCuentaNA1NA2(string cuenta)
            {
                if (string.IsNullOrWhiteSpace(cuenta))
                    return;

                string[] cuentas = cuenta.Split('.');
                if (cuentas != null && cuentas.Count() > 0)
                {
                    string cuenta1 = cuentas.First();
                    string cuenta2 = string.Empty;
                    if (cuentas.Count() > 1)
                    {
                        cuenta2 = cuentas[1];
                    }

                    if (!string.IsNullOrWhiteSpace(cuenta1))
                    {
                        string lcSecundariaPrevia = this._cCuentaNA1NA2;

                        // The cache takes the new text before the setters below run; both else
                        // branches restore the previous text.
                        this._cCuentaNA1NA2 = cuenta;

                        // Trial row: _Parent is set first in the initializer because the _Plancont
                        // and _Secundaria setters use it. Its setters run the full validation
                        // without changing this row's codes.
                        SecundariasPredefinidos.Secundaria sec = new SecundariasPredefinidos.Secundaria() { _Parent = this._parent, _Plancont = this._Plancont, _cCuentaNA1NA2 = cuenta, _Secundaria = cuenta1 };
                        // The trial row keeps its old value on rejection, so an unchanged code
                        // means level 1 was refused.
                        if (sec._Secundaria.Trim() == cuenta1.Trim())
                        {
                            sec._Secnivel2 = cuenta2;
                            if (sec._CuentaNA1NA2.Trim() == cuenta.Trim())
                            {
                                // Saves the level-2 amount and zeroes both amounts. Codes are
                                // cleared level 2 first, because clearing level 1 may be refused
                                // while level 2 is set. They are set level 1 first, because
                                // level-2 validation needs it. Restoring the level-2 amount
                                // finally recomputes the group's NA1.
                                decimal lnImporteNA2 = new decimal(0, 0, 0, false, 2);
                                lnImporteNA2 = this._ImporteNA2;

                                this._ImporteNA2 = new decimal(0, 0, 0, false, 2);
                                this._ImporteNA1 = new decimal(0, 0, 0, false, 2);

                                this._Secnivel2 = string.Empty;
                                this._Secundaria = string.Empty;

                                this._Secundaria = cuenta1;
                                this._Secnivel2 = cuenta2;

                                this._ImporteNA2 = lnImporteNA2;
                            }
                            else
                            {
                                this._cCuentaNA1NA2 = lcSecundariaPrevia;
                            }
                        }
                        else
                        {
                            this._cCuentaNA1NA2 = lcSecundariaPrevia;
                        }
                        sec = null;
                    }
                }
            }

            /// <summary>
            /// Joins the names the same way CuentaNA1NA2 joins the codes, without caching.
            /// </summary>
            private string NombreNA1NA2()
            {
                string result = string.Empty;
                if (!string.IsNullOrWhiteSpace(this._Nombre))
                {
                    result = this._Nombre.Trim();
                }
                if (!string.IsNullOrWhiteSpace(this._Nombre2))
                {
                    if (!string.IsNullOrWhiteSpace(result))
                    {
                        result += ".";
                    }
                    result += this._Nombre2.Trim();
                }

                return result;
            }
            #endregion Methods.
        }
        #endregion Class Secundaria.

        #region Class Clave

        /// <summary>
        /// Key of the collection. Code, entry and order are filters (_EsFiltro true) with '' and 0
        /// as defaults; plan and level codes are present but are not filters.
        /// </summary>
        public class Clave : IClaves
        {
            public ClaveTRel _Codigo { get; set; }
            public ClaveTRel _Asiento { get; set; }
            public ClaveTRel _Orden { get; set; }
            public ClaveTRel _Plan { get; set; }
            public ClaveTRel _Secnivel1 { get; set; }
            public ClaveTRel _Secnivel2 { get; set; }
            public Clave()
            {
                this._Codigo = new ClaveTRel();
                this._Codigo._EsFiltro = true;
                this._Codigo._Valor = "";

                this._Asiento = new ClaveTRel();
                this._Asiento._EsFiltro = true;
                this._Asiento._Valor = 0;

                this._Orden = new ClaveTRel();
                this._Orden._EsFiltro = true;
                this._Orden._Valor = 0;

                this._Plan = new ClaveTRel();
                this._Plan._EsFiltro = false;
                this._Plan._Valor = "";

                this._Secnivel1 = new ClaveTRel();
                this._Secnivel1._EsFiltro = false;
                this._Secnivel1._Valor = "";

                this._Secnivel2 = new ClaveTRel();
                this._Secnivel2._EsFiltro = false;
                this._Secnivel2._Valor = "";
            }
        }
        #endregion Class Clave

        #region Private properties.

        /// <summary>
        /// Mask that _RepartirPorcentaje uses to round each share through Redondeo.
        /// </summary>
        private brinoria.ewbase.ewMascara _oMascaraTPC = new brinoria.ewbase.ewMascara("999.99");
        private readonly string _cEmpresa = System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Inverse of the wl_Secunico global, read once per instance. It decides whether the
        /// level-2 and %C.NA1 columns are visible.
        /// </summary>
        private readonly bool _ColumnaNivel2Visible = !Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_Secunico"));
        /// <summary>
        /// Length returned by _GetLenCampo for wn_digitos; CuentaCompleta compares trimmed account
        /// codes against it.
        /// </summary>
        private readonly int _nLongCuenta = System.Convert.ToInt32(brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        /// <summary>
        /// Backing fields of the two plan slots. Load, NivelesDefinidosCorrectos,
        /// TratamientoAnaliticaCodigoManual and _Clear write them directly, skipping the validation
        /// and reloading the properties do.
        /// </summary>
        private string _cCodigoPlan1 = string.Empty;
        private string _cCodigoPlan2 = string.Empty;
        /// <summary>
        /// Owning predefined-entry line, which supplies the account, amounts, edit state, _Cuadre
        /// flag and message display. It is null after the parameterless constructor.
        /// </summary>
        private AsientoPredefinido.LineaAsientoPredefinido _parent;
        /// <summary>
        /// True while CargarSecundariasLineaAsiento runs. NombreCompletoPlanContable checks it so
        /// that it doesn't clear a plan slot mid-load.
        /// </summary>
        private bool llCargandoSecundarias;
        #endregion Private properties.

        #region Controls of access to databases parameters

        /// <summary>
        /// These flags call EW_GLOBAL._GetVariable on every access, so they follow the current
        /// global values rather than a snapshot.
        /// </summary>
        internal static bool _PermitirAnaliticaEnTodasLasCuentas
        {
            get { return Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_todacuen")); }
        }

        internal static bool _TrabajarConUnUnicoNivelAnalitico
        {
            get { return Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_Secunico")); }
        }

        internal static bool _RepartoAutomaticoLineal
        {
            get { return Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_repasi")); }
        }
        internal static bool _RepartoAutomaticoPorcentual
        {
            get { return Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_distsec")); }
        }
        internal static bool _IntroduccionManualDeSecundarias
        {
            get { return Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_secman")); }
        }
        /// <summary>
        /// Code-manual mode: full-code mode with manual entry on and the company's _AnaliticaCuenta
        /// off.
        /// </summary>
        internal static bool _EmpresaAnaliticaCodigoManual
        {
            get
            {
                return _UsarPlanAnaliticoCompleto && _IntroduccionManualDeSecundarias && !brinoria.global.EW_GLOBAL._Empresa._AnaliticaCuenta;
            }
        }
        /// <summary>
        /// Full-code mode holds when the company's _ImputarPor equals 0.
        /// </summary>
        internal static bool _UsarPlanAnaliticoCompleto
        {
            get { return brinoria.global.EW_GLOBAL._Empresa._ImputarPor == 0; }
        }

        internal static string _EmpresaPlanAnalitico1
        {
            get { return ((empresa.Empresa)brinoria.global.EW_GLOBAL._Empresa)._PlanAnalitico1; }
        }

        /// <summary>
        /// The name is looked up once and kept in a static field shared by all instances; an empty
        /// company plan code caches an empty name. Nothing in this class resets it.
        /// </summary>
        internal static string _EmpresaNombrePlanAnalitico1
        {
            get
            {
                if (_cNombrePlanAnalitico1 == null)
                {
                    if (!string.IsNullOrWhiteSpace(_EmpresaPlanAnalitico1))
                    {
                        _cNombrePlanAnalitico1 = _DefinicionPlanAnalitico(_EmpresaPlanAnalitico1);
                    }
                    else
                    {
                        _cNombrePlanAnalitico1 = string.Empty;
                    }
                }
                return Convert.ToString(_cNombrePlanAnalitico1).Trim();
            }
        }

        internal static string _EmpresaPlanAnalitico2
        {
            get { return ((empresa.Empresa)brinoria.global.EW_GLOBAL._Empresa)._PlanAnalitico2; }
        }
        internal static string _EmpresaNombrePlanAnalitico2
        {
            get
            {
                if (_cNombrePlanAnalitico2 == null)
                {
                    if (!string.IsNullOrWhiteSpace(_EmpresaPlanAnalitico2))
                    {
                        _cNombrePlanAnalitico2 = _DefinicionPlanAnalitico(_EmpresaPlanAnalitico2);
                    }
                    else
                    {
                        _cNombrePlanAnalitico2 = string.Empty;
                    }
                }
                return Convert.ToString(_cNombrePlanAnalitico2).Trim();
            }
        }

        #endregion Controls of access to databases parameters.

        #region Properties about BBDD elements.
        /// <summary>
        /// Result of the last Load run by _Load; it keeps its value when _Load skips loading.
        /// </summary>
        public bool IsLoaded { get; private set; }

        /// <summary>
        /// Plan slot 1. The new code is refused, and the old one kept, when the account can't take
        /// plans, when ValidarPlanContable fails, or when reloading for it fails. Clearing passes
        /// both checks. A real change removes the old plan's rows and may load the new plan's rows.
        /// </summary>
        public string _CodigoPlan1
        {
            get { return this._cCodigoPlan1; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }

                // Only a non-empty code needs the account to accept plans.
                if(!string.IsNullOrWhiteSpace(value) && !this.PuedeAsignarPlanes(out string msg))
                {
                    SetErrorMessage(msg);
                    value = this._cCodigoPlan1;
                }
                else if (!ValidarPlanContable(value, "1"))
                {
                    value = this._cCodigoPlan1;
                }

                // Reloading runs only on a real change, before the new code is stored.
                if (value != this._cCodigoPlan1)
                {
                    if (!this.CargarSecundariasLineaAsiento(value, this._cCodigoPlan1))
                    {
                        value = this._cCodigoPlan1;
                    }
                }
                this._cCodigoPlan1 = value;
            }
        }

        

        /// <summary>
        /// A complete account qualifies when the parent line's _Secundaria flag is set; an
        /// incomplete one qualifies only when the all-accounts global is on. A complete account
        /// without the flag fails even with that global on.
        /// </summary>
        private bool LineaValidaParaSecundarias()
        {
            bool lbCuentaConPlan = this._parent._Secundaria;
            bool lbCuentaCompleta = this.CuentaCompleta(this._Cuenta);

            return (lbCuentaCompleta && lbCuentaConPlan) || (!lbCuentaCompleta && SecundariasPredefinidos._PermitirAnaliticaEnTodasLasCuentas);
        }

        /// <summary>
        /// Drops the rows of the previous plan first. It then may refill from the account's OTRAS
        /// rows or from the plan definition, when wl_secundar is on, the line qualifies, a new plan
        /// is given and entry isn't manual only. An editing line asks the user. Outside edit mode,
        /// existing OTRAS rows are used without asking unless code-manual mode is on, and with no
        /// OTRAS rows nothing is loaded.
        /// </summary>
        private bool CargarSecundariasLineaAsiento(string nuevoPlan, string planAnterior)
        {
            this.llCargandoSecundarias = true;
            bool lSont = true;
            if (!string.IsNullOrWhiteSpace(planAnterior))
            {
                this._BorrarTodas(planAnterior); //hay plan anterior
            }

            // Manual-only mode: manual entry on and neither automatic spread on. Loading is
            // skipped in this mode.
            bool lbModifManual = SecundariasPredefinidos._IntroduccionManualDeSecundarias && !SecundariasPredefinidos._RepartoAutomaticoLineal && !SecundariasPredefinidos._RepartoAutomaticoPorcentual;
            if (!System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_secundar"))
                            || !LineaValidaParaSecundarias()
                            || string.IsNullOrWhiteSpace(nuevoPlan) || lbModifManual)
            {
                this.llCargandoSecundarias = false;
                return true;
            }

            bool lbEditandoAsientos = false;
            bool lbInsertar = false;
            bool lbExisteRelacionAnaliticaEnOtrasCuentas = false;
            DialogResult resDialog = DialogResult.None;
            if ((this._parent != null && this._parent.ElMantenimientoEstaEnEdicion()) || (!(this._parent != null && this._parent.ElMantenimientoEstaEnEdicion()) && !SecundariasPredefinidos._EmpresaAnaliticaCodigoManual))
            {
                // If OTRAS holds rows for this account and plan, the account's own breakdown
                // becomes the source.
                if (this.TengoDatosDelPlanEnCuentas(this._Cuenta, nuevoPlan))
                {
                    lbExisteRelacionAnaliticaEnOtrasCuentas = true;
                    resDialog = this._parent != null && this._parent.ElMantenimientoEstaEnEdicion() ? brinoria.functions.FUNCTIONS._MessageBox("¿Desea añadir los registros del plan analítico de esta cuenta?", "Plan analítico", MessageBoxButtons.YesNo, MessageBoxIcon.Question, null) : DialogResult.Yes;
                }
                else if (this._parent != null && this._parent.ElMantenimientoEstaEnEdicion())
                {
                    // Without OTRAS rows, only an editing line offers to load the plan definition.
                    resDialog = brinoria.functions.FUNCTIONS._MessageBox("¿Desea añadir los registros de este plan analítico?", "Plan analítico", MessageBoxButtons.YesNo, MessageBoxIcon.Question, null);
                }
                lbEditandoAsientos = resDialog == DialogResult.Yes;
            }
            // A Yes answer inserts from OTRAS when rows exist there, otherwise from PLAN_D.
            if (lbEditandoAsientos)
            {
                lSont = this._InsertarTodas(nuevoPlan, lbExisteRelacionAnaliticaEnOtrasCuentas);
            }

            this.llCargandoSecundarias = false;
            // A false result makes the plan setters keep their previous code.
            return lSont;
        }

        /// <summary>
        /// Returns the parent line's _Cuadre flag, or false without a parent.
        /// </summary>
        internal bool PerteneceLineaCuadre()
        {
            return this._parent != null ? this._parent._Cuadre : false;
        }
        internal bool CuentaCompleta() 
        {
            return CuentaCompleta(this._Cuenta); 
        }

        /// <summary>
        /// True when OTRAS holds at least one row for the account and plan; a failed query gives
        /// false.
        /// </summary>
        internal bool TengoDatosDelPlanEnCuentas(string codigoCuenta, string codigoPlan)
        {
            bool result = false;
            string query = GetQueryContarElementosAnaliticaPorCuentaYPlan(codigoCuenta, codigoPlan);
            var loDt = new DataTable();

            if (brinoria.db.DB.SQLExec(query, ref loDt) && loDt.Rows.Count > 0)
                result = Convert.ToInt32(loDt.Rows[0]["CONTA"]) > 0;
            return result;
        }

        /// <summary>
        /// Without a level, it returns this account's OTRAS rows with SECUNDAR names and zeroed
        /// amount columns; the inner join drops rows whose level-1 code has no SECUNDAR entry. With
        /// a level, it returns every SECUNDAR code and name of that nivel, ordered by code. In that
        /// case tcNivell must be numeric for Convert.ToInt32.
        /// </summary>
        public DataTable _SecundariasCuentaLinea(string tcPlan = "", string tcNivell = "", string tcCuenta = "")
        {
            string query = string.Empty;
            string lcBaseDatos = "GESTION";
            DataTable ldt = new DataTable();

            if (string.IsNullOrWhiteSpace(tcNivell))
            {
                query = "Select o.secundaria, s.nombre, o.porcentaje, 00000.0000 as debe, 00000.0000 as haber, o.secnivel2, " +
                        DB.SQLNvl("s2.nombre", DB.SQLString("") ) + " as nombreNA2, o.plancont, 00000.0000 as debeagrup, 00000.0000 as haberagrup, " +
                        "00000.0000 as debediv, 00000.0000 as haberdiv, 00000.0000 as debeagrupdiv, 00000.0000 as haberagrupdiv, 0 as exis " +
                " From " + DB.SQLDatabase(lcBaseDatos, "otras") + " o " +
                    " Inner Join " + DB.SQLDatabase("gestion", "secundar") + " s On o.secundaria = s.codigo " +
                    " Left Join " + DB.SQLDatabase(lcBaseDatos, "secundar") + " s2 On o.secnivel2 = s2.codigo " +
                    " where o.codigo= " + DB.SQLString(this._Cuenta) +
                    " order by 1";                
            }
            else
            {
                query = "Select  s.codigo, s.nombre  From " + DB.SQLDatabase(lcBaseDatos, "secundar") +
                        " s " +
                    " Where s.nivel = " + DB.SQLString(Convert.ToInt32(tcNivell)) +
                    " order by 1 ";
            }

            DB.SQLExec(query, ref ldt);
            return ldt;
        }

        /// <summary>
        /// Plan slot 2, validated and reloaded exactly as slot 1 with the slot numbers swapped.
        /// </summary>
        public string _CodigoPlan2
        {
            get { return this._cCodigoPlan2; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }

                if (!string.IsNullOrWhiteSpace(value) && !this.PuedeAsignarPlanes(out string msg))
                {
                    SetErrorMessage(msg);
                    value = this._cCodigoPlan2;
                }
                else if (!ValidarPlanContable(value, "2"))
                {
                    value = this._cCodigoPlan2;
                }

                if (value != this._cCodigoPlan2)
                {
                    if (!this.CargarSecundariasLineaAsiento(value, this._cCodigoPlan2))
                    {
                        value = this._cCodigoPlan2;
                    }
                }
                this._cCodigoPlan2 = value;
            }
        }

        /// <summary>
        /// When the all-accounts global is off, the account must be complete and its Cuenta
        /// record's _Secundaria must be 'S' or 'T'. Otherwise the message names a 'código
        /// analítico' in full-code mode, or a 'plan'.
        /// </summary>
        private bool PuedeAsignarPlanes(out string mensaje)
        {
            mensaje = string.Empty;
            if (!SecundariasPredefinidos._PermitirAnaliticaEnTodasLasCuentas)
            {
                bool lCuentaNoPuedeAsignarPlan = false;
                if (!this.CuentaCompleta(this._Cuenta))
                {
                    lCuentaNoPuedeAsignarPlan = true;
                }
                else
                {
                    // The Cuenta object is disposed once the flag is read.
                    using (Cuenta loCuenta = new Cuenta(this._Cuenta))
                    {
                        lCuentaNoPuedeAsignarPlan = loCuenta._Secundaria != "S" && loCuenta._Secundaria != "T";
                    }
                }

                if (lCuentaNoPuedeAsignarPlan)
                {
                    var lcImputarPor = SecundariasPredefinidos._UsarPlanAnaliticoCompleto ? "código analítico" : "plan";
                    mensaje = $"Para poder informar un {lcImputarPor} la cuenta ha de tener planes analíticos asociados o bien en " + Environment.NewLine +
                        "Empresa/Contabilidad/Analítica ha seleccionado el campo: " + Environment.NewLine +
                        "Permitir asignación analítica en todas las cuentas contables";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Account of the parent line without trailing blanks; empty without a parent.
        /// </summary>
        public string _Cuenta
        {
            get
            {
                if (this._parent != null) { return this._parent._Cuenta.TrimEnd(); } else { return ""; }
            }
        }

        public int NumeroDeCuentasPlan1
        {
            get { return this.GetNumeroCuentas(this._CodigoPlan1); }
        }

        public string DescripcionPlanAnalitico1
        {
            get { return _DefinicionPlanAnalitico(this._CodigoPlan1); }
        }

        public int NumeroDeCuentasPlan2
        {
            get { return this.GetNumeroCuentas(this._CodigoPlan2); }
        }

        public string DescripcionPlanAnalitico2
        {
            get { return _DefinicionPlanAnalitico(this._CodigoPlan2); }
        }

        /// <summary>
        /// Composite code shown for plan 1. Reading it can clear _CodigoPlan1, and so remove its
        /// rows, when no row of the plan has a level-1 code. Writing a non-empty value first checks
        /// the account. The text is applied only when it differs from the current composite, or in
        /// code-manual mode.
        /// </summary>
        public string _PlanContable1Completo
        {
            get { return this.NombreCompletoPlanContable(this._CodigoPlan1, 1); }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }

                if (!string.IsNullOrWhiteSpace(value) && !this.PuedeAsignarPlanes(out string msg))
                {
                    SetErrorMessage(msg);
                    value = "";
                    return;
                }

                if (this.NombreCompletoPlanContable(this._CodigoPlan1, 1).Trim() != value.Trim() || SecundariasPredefinidos._EmpresaAnaliticaCodigoManual)
                    this.ValidarPlanContableDefinicion(value, SecundariasPredefinidos._EmpresaPlanAnalitico1, 1);
            }
        }

        public string _PlanContable2Completo
        {
            get { return this.NombreCompletoPlanContable(this._CodigoPlan2, 2); }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }

                if (!string.IsNullOrWhiteSpace(value) && !this.PuedeAsignarPlanes(out string msg))
                {
                    SetErrorMessage(msg);
                    value = "";
                    return;
                }

                if (this.NombreCompletoPlanContable(this._CodigoPlan2, 2).Trim() != value.Trim() || SecundariasPredefinidos._EmpresaAnaliticaCodigoManual)
                    this.ValidarPlanContableDefinicion(value, SecundariasPredefinidos._EmpresaPlanAnalitico2, 2);
            }
        }

        /// <summary>
        /// Acts only for slot 1 or 2, with wl_secundar on and a company plan code, when the text is
        /// empty or the line qualifies. Empty text clears the slot, which removes that plan's rows.
        /// Otherwise 'A.x' splits into A and x ('A' alone gives an empty level 2) and goes to
        /// AddCuentaAnalitica.
        /// </summary>
        private void ValidarPlanContableDefinicion(string tcPlanContableDefinicion, string tcPlanAnalitico, int tnPlan)
        {
            if ((tnPlan == 1 || tnPlan == 2) && Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_secundar"))
                            && (string.IsNullOrWhiteSpace(tcPlanContableDefinicion) || this.LineaValidaParaSecundarias()) && !string.IsNullOrWhiteSpace(tcPlanAnalitico))
            {
                //El campo de estar vacio es inválido, porque enseguida podemos dejar de tener datos.
                if (string.IsNullOrWhiteSpace(tcPlanContableDefinicion))
                {
                    if (tnPlan == 1)
                        this._CodigoPlan1 = "";
                    else
                        this._CodigoPlan2 = "";
                    return;
                }
                string[] cuentas = tcPlanContableDefinicion.Split('.');
                if (cuentas != null && cuentas.Count() > 0)
                {
                    string lcNA1 = cuentas.First().Trim();
                    string lcNA2 = string.Empty;
                    if (cuentas.Count() > 1)
                    {
                        lcNA2 = cuentas[1].Trim();
                    }
                    this.AddCuentaAnalitica(tcPlanContableDefinicion, tcPlanAnalitico, tnPlan, lcNA1, lcNA2);
                }
            }
        }

        /// <summary>
        /// Returns the first plan row's composite code when any row of the plan has a level-1 code.
        /// Otherwise, unless loading, a non-empty slot is cleared through its property, which
        /// removes the plan's rows, and an empty string is returned.
        /// </summary>
        private string NombreCompletoPlanContable(string tcPlanContable, int tnPlan)
        {
            string lcNombreCompletoNA1NA2 = string.Empty;
            if (!string.IsNullOrWhiteSpace(tcPlanContable) && this._ExisteNivelAnaliticoAsiento(tcPlanContable) && this.GetLineasPlan(tcPlanContable).Count > 0)
            {
                BindingList<Secundaria> lineaPlan = this.GetLineasPlan(tcPlanContable);
                if (lineaPlan != null)
                    if (lineaPlan.Where(l => !string.IsNullOrWhiteSpace(l._Secundaria)).Count() > 0)
                        lcNombreCompletoNA1NA2 = lineaPlan.First()._CuentaNA1NA2;
            }

            if (string.IsNullOrWhiteSpace(lcNombreCompletoNA1NA2) && !llCargandoSecundarias)
            {
                if (tnPlan == 1 && !string.IsNullOrWhiteSpace(this._CodigoPlan1))
                {
                    this._CodigoPlan1 = "";
                }
                if (tnPlan == 2 && !string.IsNullOrWhiteSpace(this._CodigoPlan2))
                {
                    this._CodigoPlan2 = "";
                }
            }
            return lcNombreCompletoNA1NA2;
        }

        /// <summary>
        /// A non-empty plan must differ from the other slot's code, exist in PLANS and, with the
        /// all-accounts global off, be declared for this account in OTRAS. An empty plan or slot
        /// number passes.
        /// </summary>
        private bool ValidarPlanContable(string tcPlan, string tcNumeroPlan)
        {
            if (!string.IsNullOrWhiteSpace(tcPlan) && !string.IsNullOrWhiteSpace(tcNumeroPlan))
            {
                bool lbCodigoPlanIncorrecto;
                string lcNumeroPlanOtro = "";
                if (tcNumeroPlan == "1")
                {
                    // Example: with slot 2 holding P2, setting slot 1 to P2 is refused. Codes are
                    // compared untrimmed.
                    lbCodigoPlanIncorrecto = tcPlan == this._CodigoPlan2;
                    lcNumeroPlanOtro = "2";
                }
                else
                {
                    lbCodigoPlanIncorrecto = tcPlan == this._CodigoPlan1;
                    lcNumeroPlanOtro = "1";
                }

                if (lbCodigoPlanIncorrecto)
                {
                    this._parent.SetErrorMessage("El plan analítico " + tcPlan.Trim() + " está asignado al plan contable " + lcNumeroPlanOtro.Trim() + ". ");
                    return false;
                }

                string lcNombrePlan = Convert.ToString(brinoria.db.DB.SQLValor("PLANS", "CODIGO", tcPlan, "NOMBRE", "GESTION"));

                if (string.IsNullOrWhiteSpace(lcNombrePlan))
                {
                    this._parent.SetErrorMessage("El plan analítico " + tcPlan.Trim() + " introducido no existe. ");
                    return false;
                }

                // Same global as _PermitirAnaliticaEnTodasLasCuentas, read directly.
                if (!System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_todacuen")))
                {
                    string nombretabla = "OTRAS";
                    string[] campos = new string[] { "CODIGO", "PLANCONT" };
                    object[] valores = new object[] { this._Cuenta, tcPlan };

                    lcNombrePlan = Convert.ToString(brinoria.db.DB.SQLValor(nombretabla, campos, valores, "CODIGO", "GESTION"));

                    if (string.IsNullOrWhiteSpace(lcNombrePlan))
                    {
                        this._parent.SetErrorMessage("El plan analítico " + tcNumeroPlan.Trim() + " introducido no figura en la lista de planes analíticos declarados en la cuenta " + this._Cuenta + ". ");
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Outside code-manual mode it returns true at once. Otherwise a trial row on a detached
        /// collection checks the composite code; that collection has no parent line, so messages
        /// from the trial are dropped. If the code round-trips, existing rows of the plan are
        /// removed. When there are none, the plan is validated and written straight to the slot's
        /// backing field, without loading.
        /// </summary>
        private bool TratamientoAnaliticaCodigoManual(string tcPlanContableDefinicion, string tcPlanAnalitico, int tnPlan)
        {
            bool resultado = true;
            if (!SecundariasPredefinidos._EmpresaAnaliticaCodigoManual)
            {
                return resultado;
            }

            Secundaria sec = new Secundaria(new SecundariasPredefinidos()) { _Plancont = tcPlanAnalitico, _Cuenta = this._Cuenta, _CuentaNA1NA2 = tcPlanContableDefinicion };

            if (sec._CuentaNA1NA2.Trim() == tcPlanContableDefinicion.Trim())
            {
                var loLineasPlan = this.GetLineasPlan(tcPlanAnalitico);
                if (loLineasPlan != null && loLineasPlan.Count() > 0)
                {
                    //Limpiamos el plan anterior y seguimos dentro de la función
                    this.GetLineasPlan(tcPlanAnalitico).ToList().ForEach(l => _Items.Remove(l));
                }
                else
                {
                    resultado = this.ValidarPlanContable(tcPlanAnalitico, Convert.ToString(tnPlan));
                    if (resultado)
                    {
                        if (tnPlan == 1)
                        {
                            this._cCodigoPlan1 = tcPlanAnalitico;
                        }
                        else
                        {
                            this._cCodigoPlan2 = tcPlanAnalitico;
                        }
                    }
                }
            }
            else
            {
                resultado = false;
            }
            return resultado;
        }

        /// <summary>
        /// Adds one analytic row for the composite code. It notes whether the slot was empty, runs
        /// TratamientoAnaliticaCodigoManual and checks the code on a trial row of this collection.
        /// It then sets the slot and stops if the slot refuses the plan. Under manual entry, a pair
        /// not yet in the plan is added and replaces a trailing blank row; without manual entry an
        /// error box is shown.
        /// </summary>
        private void AddCuentaAnalitica(string tcPlanContableDefinicion, string tcPlanAnalitico, int tnPlan, string lcNA1, string lcNA2)
        {
            bool lcUnicaLineaNuevoPlan = tnPlan == 1 ?
                string.IsNullOrWhiteSpace(this._CodigoPlan1)
                : string.IsNullOrWhiteSpace(this._CodigoPlan2);

            // Cuando tratamos código manual, la carga se hace desde la propia función.
            if (!this.TratamientoAnaliticaCodigoManual(tcPlanContableDefinicion, tcPlanAnalitico, tnPlan))
                return;

            Secundaria sec = new Secundaria(this) { _Plancont = tcPlanAnalitico, _Cuenta = this._Cuenta, _CuentaNA1NA2 = tcPlanContableDefinicion };

            if (sec._CuentaNA1NA2.Trim() == tcPlanContableDefinicion.Trim())
            {

                if (tnPlan == 1)
                {
                    this._CodigoPlan1 = tcPlanAnalitico;
                    if(this._CodigoPlan1.Trim() != tcPlanAnalitico.Trim())
                    {
                        return;
                    }

                }
                else
                {
                    this._CodigoPlan2 = tcPlanAnalitico;
                    if (this._CodigoPlan2.Trim() != tcPlanAnalitico.Trim())
                    {
                        return;
                    }
                }

                var linesByPlan = this.GetLineasPlan(tcPlanAnalitico).Where(l => l._Secundaria.Trim() == lcNA1.Trim() && l._Secnivel2.Trim() == lcNA2.Trim());
                if (linesByPlan != null && linesByPlan.Count() == 0)
                {
                    if (_IntroduccionManualDeSecundarias)
                    {
                        Secundaria lnivelVaciosNA2 = this.GetLineasPlan(tcPlanAnalitico).LastOrDefault();
                        if (lnivelVaciosNA2 != null && string.IsNullOrWhiteSpace(lnivelVaciosNA2._Secundaria) && string.IsNullOrWhiteSpace(lnivelVaciosNA2._Secnivel2))
                        {
                            _Items.Remove(lnivelVaciosNA2);
                        }
                        if (lcUnicaLineaNuevoPlan)
                        {
                            sec._Plancont = tcPlanAnalitico;
                        }
                        _Items.Add(sec);
                        if (this.GetLineasPlan(tcPlanAnalitico).Count() == 1)
                        {
                            // The only row of a plan takes the whole line total, so GetValueOfDebe
                            // 0 and GetValueOfHaber 250 give 250. Under percentage spreading it
                            // also gets 100 percent. NA2 is set first in the chain.
                            sec._ImporteNA1 = sec._ImporteNA2 = this.TotalLineaPredefinido();
                            if (_RepartoAutomaticoPorcentual)
                            {
                                sec._Porcentaje = 100;
                            }
                        }
                    }
                    else
                    {
                        FUNCTIONS._MessageBox("Tiene desactivada la introducción manual de la asignación analítica." + System.Environment.NewLine + System.Environment.NewLine
                            + "El código analítico " + tcPlanContableDefinicion.Trim() + " no se puede utilizar desvinculado del plan. ", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1
                            , DialogResult.OK, true, "");
                    }
                }
            }
        }

        #endregion // Properties about BBDD elements.

        #region Constructors.

        /// <summary>
        /// Every instance starts with the ASIDEFAN column set from CrearEstructura.
        /// </summary>
        public SecundariasPredefinidos()
        {
            this.CrearEstructura();
        }

        /// <summary>
        /// Fills the filter keys that Load, _Delete and the queries use.
        /// </summary>
        public SecundariasPredefinidos(string codigo, int asiento, int orden) : this()
        {
            this._Claves._Codigo._Valor = codigo;
            this._Claves._Asiento._Valor = asiento;
            this._Claves._Orden._Valor = orden;
        }

        /// <summary>
        /// Also links the owning line, without which _Load does nothing.
        /// </summary>
        public SecundariasPredefinidos(AsientoPredefinido.LineaAsientoPredefinido linea) : this(linea._Codigo, linea._Asiento, linea._Orden)
        {
            this._parent = linea;
        }

        /// <summary>
        /// Loads only with a parent, and only when the account is complete or the all-accounts
        /// global is on. _bIsLoading is raised during Load; the code setters and
        /// _CalcularTotalPorcentajesLinea read it.
        /// </summary>
        public override void _Load()
        {
            if (_parent != null)
            {
                if (SecundariasPredefinidos._PermitirAnaliticaEnTodasLasCuentas || this.CuentaCompleta(this._parent._Cuenta))
                {
                    this._bIsLoading = true;
                    this.IsLoaded = Load(this._parent._Cuenta.TrimEnd());
                    this._bIsLoading = false;
                }
            }
        }

        /// <summary>
        /// Checks every row with NivelAnaliticoDefinidoValido and joins their messages. With
        /// eliminarInvalidos, every row of a plan that has any invalid row is removed, and the
        /// slots are recomputed from the plans left. Example: P1 valid and P2 with one bad row
        /// leaves only P1 rows; outside full-code mode, slot 1 becomes P1 and slot 2 empty.
        /// </summary>
        public bool NivelesDefinidosCorrectos(bool mostrarMensaje, bool eliminarInvalidos)
        {
            bool resultado = true;
            if (this._Items.Count > 0)
            {
                string lcCubo = string.Empty;
                var errores = new System.Collections.Generic.List<Secundaria>();

                foreach (Secundaria linea in this._Items)
                {
                    string lcLinResultado;
                    if (!linea.NivelAnaliticoDefinidoValido(out lcLinResultado))
                    {
                        errores.Add(linea);
                        lcCubo += lcLinResultado;
                    }
                }                
                if (errores.Any())
                {
                    resultado = false;

                    if (eliminarInvalidos)
                    {
                        foreach (string planError in errores.Select(i => i._Plancont).Distinct().ToList())
                        {
                            this.GetLineasPlan(planError).ToList().ForEach(l => _Items.Remove(l));
                        }
                        var lcPlanesDisponibles = this._Items.OrderBy(e => e._Plancont).Select(e => e._Plancont).Distinct().ToList();

                        string lcPlan1;
                        string lcPlan2;
                        // More than two remaining plans make DeterminarAsignacionDePlanes throw.
                        this.DeterminarAsignacionDePlanes(lcPlanesDisponibles, out lcPlan1, out lcPlan2);
                        this._cCodigoPlan1 = lcPlan1;
                        this._cCodigoPlan2 = lcPlan2;
                    }

                    if (mostrarMensaje)
                    {
                        this.SetErrorMessage(lcCubo);
                    }
                }

            }
            return resultado;
        }
        /// <summary>
        /// Returns true, with that row's message, at the first row whose defined levels fail.
        /// Returns false when all rows pass or there are none.
        /// </summary>
        public bool MensajePrimerNivelDefinidoIncorrecto(out string mensajeError)
        {

            bool resultado = false;
            mensajeError = "";
            if (this._Items.Count > 0)
            {
                string lcCabecera = string.Empty;

                foreach (Secundaria linea in this._Items)
                {
                    string lcNACabecera;
                    if (!linea.NivelAnaliticoDefinidoValido(out lcNACabecera))
                    {
                        mensajeError += lcNACabecera;
                        return true;
                    }
                }
            }
            return resultado;
        }

        /// <summary>
        /// Returns false when, within a plan, one level-1 code has rows both with and without a
        /// level-2 code, such as A with no level 2 next to A/x. A message line is added per such
        /// code.
        /// </summary>
        public bool SecundariasSinNivel2InformadoDesinformadoSimultaneamente(out string mensajeError)
        {
            bool resultado = true;
            mensajeError = string.Empty;
            if (this._Items != null)
            {
                foreach (string candidato in GetPlanes())
                {
                    // With an empty collection, GetPlanes yields a null plan, which matches no
                    // rows.
                    var lineasNivel1 = this.GetLineasPlan(candidato).Select(p => p._Secundaria).Distinct();
                    foreach (string nivel1 in lineasNivel1)
                    {
                        var lineasDelPlan = this.GetLineasPlan(candidato).Where(x => x._Secundaria.Trim() == nivel1.Trim());
                        if (lineasDelPlan != null)
                        {
                            int conNivel2 = lineasDelPlan.Where(x => string.IsNullOrWhiteSpace(x._Secnivel2)).Count();
                            int sinNivel2 = lineasDelPlan.Where(x => !string.IsNullOrWhiteSpace(x._Secnivel2)).Count();
                            if (conNivel2 > 0 && sinNivel2 > 0)
                            {
                                resultado = false;
                                if (SecundariasPredefinidos._UsarPlanAnaliticoCompleto)
                                {
                                    mensajeError += "Los códigos analíticos del plan " + _DefinicionPlanAnalitico(candidato) + " con clave " + nivel1 + " presenta un desglose no válido." + Environment.NewLine;

                                }
                                else
                                {
                                    mensajeError += "El nivel " + nivel1 + " del plan " + candidato + " presenta un desglose no válido." + Environment.NewLine;
                                }
                            }
                        }
                    }
                }
            }
            return resultado;
        }

        
        /// <summary>
        /// _Save()
        /// </summary>
        /// <returns>Devuelve true si todo es correcto</returns>
        public override bool _Save()
        {
            // Rewrites the key's rows. It deletes all of them, removes incomplete rows from the
            // list itself, then writes only when the rows differ from the account's OTRAS default
            // or entry is manual only. When nothing is written, Load in non-manual mode finds no
            // ASIDEFAN rows and falls back to OTRAS.
            this._Delete();

            List<Secundaria> lineasDuplicadas = this._Items.Where(l => !l.Fila_Plena()).ToList();

            if (lineasDuplicadas.Any()) lineasDuplicadas.ForEach(l => this._Items.Remove(l));

            bool lbModifManual = SecundariasPredefinidos._IntroduccionManualDeSecundarias && !SecundariasPredefinidos._RepartoAutomaticoLineal && !SecundariasPredefinidos._RepartoAutomaticoPorcentual;
            if (this.NoEsAnaliticaPorDefecto(this._Items, this.ObtenerAnaliticaDefecto(this._parent._Cuenta)) || lbModifManual)
            {
                bool resultado = true;
                foreach (Secundaria line in this._Items)
                {
                    // Each row is saved even after an earlier failure, because the save call comes
                    // before the && test.
                    resultado = line._Save(true) && resultado;
                }

                return resultado;
            }

            return true;
        }

        /// <summary>
        /// Deletes all rows of the key, whatever their account, plan or level.
        /// </summary>
        public override bool _Delete()
        {
            return brinoria.db.DB.SQLExec("DELETE FROM " + brinoria.db.DB.SQLDatabase("GESTION", "ASIDEFAN") +
                                               " WHERE CODIGO = " + brinoria.db.DB.SQLString(this._Claves._Codigo._Valor) +
                                               " AND ASIENTO = " + brinoria.db.DB.SQLString(this._Claves._Asiento._Valor) +
                                               " AND ORDEN = " + brinoria.db.DB.SQLString(this._Claves._Orden._Valor) +
                                               " ");
        }

        public override bool _SaveItem(Secundaria item)
        {
            return item._Save(false);
        }

        /// <summary>
        /// Also empties both plan slots, without reloading.
        /// </summary>
        public override void _Clear()
        {
            base._Clear();
            this._cCodigoPlan1 = "";
            this._cCodigoPlan2 = "";
        }

        #endregion Constructors.

        #region Methods From Controls of access to databases parameters

        /// <summary>
        /// Outside full-code mode, defers to CONTABILIDAD._DosPlanesAnaliticos. In full-code mode
        /// it is true when the company has a plan 2 code. &amp;&amp; binds tighter than ||, which
        /// gives that grouping.
        /// </summary>
        public static bool _DosPlanesAnaliticos()
        {
            return !SecundariasPredefinidos._UsarPlanAnaliticoCompleto 
                && CONTABILIDAD._DosPlanesAnaliticos() 
                || (SecundariasPredefinidos._UsarPlanAnaliticoCompleto && !string.IsNullOrWhiteSpace(_EmpresaPlanAnalitico2.Trim()));
        }

        /// <summary>
        /// Static cache from plan code to PLANS name, shared by all instances. Codes are used as
        /// keys as given, so 'P1' and 'P1 ' are looked up separately.
        /// </summary>
        private static Dictionary<string, string> _loDefinicionPA = new Dictionary<string, string>();
        private static string _cNombrePlanAnalitico1 = null;
        private static string _cNombrePlanAnalitico2 = null;
        /// <summary>
        /// A blank code returns empty without a lookup.
        /// </summary>
        public static string _DefinicionPlanAnalitico(string tcCodigo)
        {
            if (string.IsNullOrWhiteSpace(tcCodigo)) return string.Empty;

            if (!_loDefinicionPA.ContainsKey(tcCodigo))
            {
                _loDefinicionPA.Add(tcCodigo, Convert.ToString(brinoria.db.DB.SQLValor("PLANS", "CODIGO", tcCodigo, "NOMBRE", "GESTION")));
            }
            return _loDefinicionPA[tcCodigo].Trim();
        }

        #endregion Methods about BBDD Predefinidos.

        #region Methods about BBDD Predefinidos.

        /// <summary>
        /// Spreads 100 percent per plan. Each level-1 group gets an equal share, with the rounding
        /// remainder on the last group. Each group's share is then split equally over its rows,
        /// again with the remainder on the last row. Example, if Redondeo gives 33.33 for three
        /// groups: 33.33, 33.33 and 33.34, and a two-row group with 33.34 gives 16.67 to each row.
        /// </summary>
        public void _RepartirPorcentaje(string plan = "")
        {
            List<Secundaria> lineasDeredondeo;
            if (string.IsNullOrWhiteSpace(plan))
            {
                lineasDeredondeo = this._Items.OrderBy(x => x._Plancont).ThenBy(n => n._Secundaria).ToList<Secundaria>();
            }
            else
            {
                lineasDeredondeo = this._Items.Where(y => y._Plancont == plan).OrderBy(x => x._Plancont).ThenBy(n => n._Secundaria).ToList<Secundaria>();
            }

            foreach (var line in lineasDeredondeo.GroupBy(info => info._Plancont).Select(group => new { Plancont = group.Key, PlanCount = group.Count() }).OrderBy(x => x.Plancont))
            {
                var linesByNivel1 = lineasDeredondeo.Where(x => x._Plancont == line.Plancont).GroupBy(info => info._Secundaria).Select(group => new { Nivel1 = group.Key, PlanCount = group.Count() }).OrderBy(x => x.Nivel1);
                decimal lnRestoPlan = 100;
                // Equal share per group, rounded through the mask.
                decimal lnPorcelor = _oMascaraTPC.Redondeo(lnRestoPlan / linesByNivel1.Count());
                // Remainder left by rounding, for example 100 - 3 × 33.33 = 0.01, which is added
                // to the last group.
                decimal lnParteRedondeoPlan = lnRestoPlan - linesByNivel1.Count() * lnPorcelor;
                int lcont = 1;
                foreach (var lineNivel in linesByNivel1)
                {
                    decimal lnPorcelorAgrupado = lnPorcelor;
                    if (lcont == linesByNivel1.Count())
                    {
                        lnPorcelorAgrupado = lnPorcelor + lnParteRedondeoPlan;
                    }
                    var lineasSinNivel2 = this._Items.Where(x => x._Plancont == line.Plancont && x._Secundaria == lineNivel.Nivel1).OrderBy(x => x._Secnivel2).ToList();
                    // Rows of the group sorted by level-2 code; the last one takes the group's
                    // remainder.
                    decimal lnPorcelorAgrupado2NoUsatanto = _oMascaraTPC.Redondeo(lnPorcelorAgrupado / lineasSinNivel2.Count);
                    var parteRedondeoPlanNivel1 = lnPorcelorAgrupado - lineasSinNivel2.Count * lnPorcelorAgrupado2NoUsatanto;

                    int lcont2 = 1;
                    foreach (var lin2NoUsatanto in lineasSinNivel2)
                    {
                        // Rows that aren't complete keep their percent, though they still count in
                        // the division.
                        if (lin2NoUsatanto.Fila_Plena())
                        {
                            if (lcont2 == lineasSinNivel2.Count)
                            {
                                lin2NoUsatanto._Porcentaje = lnPorcelorAgrupado2NoUsatanto + parteRedondeoPlanNivel1;
                            }
                            else
                            {
                                lin2NoUsatanto._Porcentaje = lnPorcelorAgrupado2NoUsatanto;
                            }
                        }
                        lcont2++;
                    }
                    lcont++;
                }
            }
        }

        /// <summary>
        /// Método que autocompleta los importes y porcentajes en los niveles 1
        /// </summary>
        /// <param name="plan">Plan para el que se recalculan los porcentajes.</param>
        /// <param name="tlBotonReparto"><code>true</code> si se recalcula por el botón de recalcular.</param>
        /// <returns><code>true</code> si se ha repartido correctamente.</returns>
        public bool _RepartirImporte(string plan, bool tlBotonReparto = false)
        {
            // Spreads the line total over the level-1 groups of the plan, then over each group's
            // level-2 rows. It needs wl_secundar on, a qualifying line, and an automatic spread
            // mode or the button; otherwise it returns false.
            bool lbRepartir = SecundariasPredefinidos._RepartoAutomaticoLineal || SecundariasPredefinidos._RepartoAutomaticoPorcentual || tlBotonReparto;
            bool lPorcentajeCargado = false;

            if (!System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_secundar")) || !LineaValidaParaSecundarias() || !lbRepartir)
            {
                return false;
            }

            List<Secundaria> lineasDeredondeo;

            if (string.IsNullOrWhiteSpace(plan))
            {
                lineasDeredondeo = this._Items.OrderBy(x => x._Plancont).ThenBy(n => n._Secundaria).ToList<Secundaria>();
            }
            else
            {
                lineasDeredondeo = this._Items.Where(y => y._Plancont == plan).OrderBy(x => x._Plancont).ThenBy(n => n._Secundaria).ToList<Secundaria>();
            }

            foreach (var line in lineasDeredondeo.GroupBy(info => info._Plancont).Select(group => new { Plancont = group.Key, PlanCount = group.Count() }).OrderBy(x => x.Plancont))
            {
                var linesByNivel1 = LinqSecundariasPredefinidos.DescartarLineasIncorrectas(this._Items.Where(x => x._Plancont == line.Plancont)).ToList().GroupBy(info => info._Secundaria).Select(group => new { Nivel1 = group.Key, PlanCount = group.Count() }).OrderBy(x => x.Nivel1);
            }

            // Level-1 groups in order of first appearance. When the plan has no rows there are
            // none, and nothing is spread.
            var lineasPlanExiste = this._ExisteNivelAnaliticoAsiento(plan) 
                ? this.GetLineasPlan(plan).GroupBy(lin => lin._Secundaria).ToList() 
                : null;

            int lnN1TotalCont = lineasPlanExiste == null ? 0 : lineasPlanExiste.Count();

            int nDecimales = System.Convert.ToInt32(brinoria.global.EW_GLOBAL._GetVariable("wn_decimales"));
            decimal lnTotalImporte = this.TotalLineaPredefinido();

            decimal porcNA1 = 0M;
            decimal impDivN1 = 0M;
            decimal lnRestoPlan = 0M;
            decimal lnImporteAgrupado = 0M;

            int lcont = 0;      //contador para saber, si estamos actualizando la última fila del grid
            if (lnN1TotalCont > 0)
            {
                // Equal percent per group; three groups give 100/3 each.
                porcNA1 = Convert.ToDecimal(100M / lnN1TotalCont);
            }

            // Percentage mode (automatic percentual, and not the button) spreads by stored
            // percents; otherwise the split is equal.
            if (SecundariasPredefinidos._RepartoAutomaticoPorcentual && !tlBotonReparto)
            {
                lnRestoPlan = lnTotalImporte;
            }
            else
            {
                // Example with total 100.00, three groups and 2 decimals: each group gets 33.33,
                // and the rest of 0.01 goes to the last group, which ends at 33.34.
                impDivN1 = FUNCTIONS._Round(lnTotalImporte * porcNA1 / 100M, nDecimales);

                lnRestoPlan = lnTotalImporte - (impDivN1 * lnN1TotalCont);
            }

            decimal loImporteNivel1;
            loImporteNivel1 = 0M;
            if (lineasPlanExiste != null)
            {
                foreach (var loNivel1 in lineasPlanExiste)
                {
                    var loSecundaria = this.GetLineasPlan(plan).Where(lin => lin._Secundaria == loNivel1.Key).First();

                    // Group amount = total × sum of the group's percents / 100, so total 200 with
                    // 30 and 20 gives 100.00. The rest shrinks by each amount.
                    if (SecundariasPredefinidos._RepartoAutomaticoPorcentual && !tlBotonReparto)
                    {
                        loImporteNivel1 = this.GetLineasPlan(plan).Where(lin => lin._Secundaria == loNivel1.Key).Sum(lin => lin._Porcentaje);
                        if (!lPorcentajeCargado && loImporteNivel1 != 0M)
                        {
                            lPorcentajeCargado = true;
                        }
                        loSecundaria._ImporteNA1 = FUNCTIONS._Round(lnTotalImporte * loImporteNivel1 / 100M, nDecimales);
                        lnRestoPlan -= loSecundaria._ImporteNA1;
                    }
                    else
                    {
                        lPorcentajeCargado = true;
                        if (lcont <= lnN1TotalCont - 1)
                        {
                            loSecundaria._ImporteNA1 = impDivN1;
                        }
                    }

                    // In percentage mode, the last group gets the remainder only once some group
                    // has had a non-zero percent.
                    if (lPorcentajeCargado)
                    { 
                        if (lcont == lnN1TotalCont - 1)
                        {
                            if (lnRestoPlan != 0M || lnImporteAgrupado != 0M)
                            {
                                loSecundaria._ImporteNA1 = loSecundaria._ImporteNA1 + lnRestoPlan;
                            }
                        }
                    }

                    // Copies the group amount to all its rows, then spreads it over level 2.
                    this.GetLineasPlan(plan).Where(lin => lin._Secundaria == loSecundaria._Secundaria).ToList().ForEach(lin => lin._ImporteNA1 = loSecundaria._ImporteNA1);

                    this.RepartirSecundariasNivel2(plan, loSecundaria._Secundaria, tlBotonReparto);

                    loSecundaria = null;

                    lcont++;
                }
            }
            return true;
        }

        /// <summary>
        /// Level-2 spread within one level-1 group. Equal mode divides the group's NA1, read from
        /// its first row, over the group, with the remainder on the last row. Percentage mode gives
        /// each row total line amount × its percent / 100, so a total of 200 and 30 percent give
        /// 60; the last row absorbs what is left of NA1.
        /// </summary>
        private bool RepartirSecundariasNivel2(string tcPlanContable, string tcCuentaNA, bool tlBotonReparto = false)
        {
            bool lbRepartir = SecundariasPredefinidos._RepartoAutomaticoLineal || SecundariasPredefinidos._RepartoAutomaticoPorcentual || tlBotonReparto;
            bool lPorcentajeCargado = false;

            if (!System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_secundar")) || !LineaValidaParaSecundarias() || !lbRepartir)
            {
                return false;
            }

            var lineasPlanExiste = this._ExisteNivelAnaliticoAsiento(tcPlanContable) 
                ? this.GetLineasPlan(tcPlanContable).Where(lin => lin._Secundaria == tcCuentaNA).AsEnumerable().GroupBy(lin => lin._Secnivel2) 
                : null;

            int lnN2TotalCont = lineasPlanExiste == null ? 0 : lineasPlanExiste.Count();

            int nDecimales = System.Convert.ToInt32(brinoria.global.EW_GLOBAL._GetVariable("wn_decimales"));
            int nMascaraImporteNA2 = System.Convert.ToInt32(brinoria.global.EW_GLOBAL._GetVariable("wn_decimales"));
            decimal lnTotalImporte = this.TotalLineaPredefinido();
            decimal lnImporteNA1 = lnN2TotalCont > 0 ? this.GetLineasPlan(tcPlanContable).Where(lin => lin._Secundaria == tcCuentaNA).First()._ImporteNA1 : 0M;

            decimal porcNA2 = 0M;
            decimal impDivN2 = 0M;
            decimal lnRestoPlan = 0M;

            int lcont = 0;      //contador para saber, si estamos actualizando la última fila del grid
            if (lnN2TotalCont > 0)
            {
                porcNA2 = Convert.ToDecimal(100M / lnN2TotalCont);
            }

            if (SecundariasPredefinidos._RepartoAutomaticoPorcentual && !tlBotonReparto)
            {
                lnRestoPlan = lnImporteNA1;
            }
            else
            {
                impDivN2 = FUNCTIONS._Round(lnImporteNA1 * porcNA2 / 100M, nDecimales);

                lnRestoPlan = lnImporteNA1 - (impDivN2 * lnN2TotalCont);
            }

            decimal lnImporteNA2 = 0M;
            if (this._ExisteNivelAnaliticoAsiento(tcPlanContable))
            {
                foreach (var loLinea in this.GetLineasPlan(tcPlanContable).Where(lin => lin._Secundaria == tcCuentaNA))
                {
                    if (SecundariasPredefinidos._RepartoAutomaticoPorcentual && !tlBotonReparto)
                    {
                        if (!lPorcentajeCargado  && loLinea._Porcentaje != 0M)
                        {
                            lPorcentajeCargado = true;
                        }
                        lnImporteNA2 = loLinea._Porcentaje;
                        loLinea._ImporteNA2 = FUNCTIONS._Round(lnTotalImporte * lnImporteNA2 / 100M, nDecimales);
                        lnRestoPlan -= loLinea._ImporteNA2;
                    }
                    else
                    {
                        lPorcentajeCargado = true;
                        if (lcont <= lnN2TotalCont - 1)
                        {
                            loLinea._ImporteNA2 = impDivN2;
                        }
                    }

                    // Each NA2 assignment recomputes the group's NA1 as the sum of its level-2
                    // amounts.
                    if (lPorcentajeCargado)
                    {
                        if (lcont == lnN2TotalCont - 1)
                        {
                            if (lnRestoPlan != 0M)
                            {
                                loLinea._ImporteNA2 = loLinea._ImporteNA2 + lnRestoPlan;
                            }
                        }
                    }

                    lcont++;
                }
            }

            return true;
        }

        /// <summary>
        /// Replaces the plan's rows with those from OTRAS (usarDatosDeCuentas) or from PLAN_D. With
        /// an automatic spread mode it then spreads percents, and also amounts when the parent line
        /// exists and isn't in edit.
        /// </summary>
        public bool _InsertarTodas(string plan = "", bool usarDatosDeCuentas = false)
        {
            this._BorrarTodas(plan);

            bool resultado = true;
            if (usarDatosDeCuentas)
            {
                resultado = this._InsertarTodasDesdeCuentas(plan, false, false);
            }
            else
            {
                resultado = this._InsertarTodasDesdePlan(plan, false, false);
            }

            if (SecundariasPredefinidos._RepartoAutomaticoLineal || SecundariasPredefinidos._RepartoAutomaticoPorcentual)
            {
                this._RepartirPorcentaje(plan);
                if (this._parent != null && !this._parent.ElMantenimientoEstaEnEdicion())
                {
                    this._RepartirImporte(plan);
                }
            }

            return resultado;
        }

        /// <summary>
        /// Loads the rows of one plan from the PLAN_D view, opened with Plancont '%'. Rows are kept
        /// when their trimmed Plancont equals plan exactly. Returns true in every case.
        /// </summary>
        private bool _InsertarTodasDesdePlan(string plan, bool borrarDatosPrevios = true, bool realizarReparto = true)
        {
            if (borrarDatosPrevios) this._BorrarTodas(plan);

            bool resultado = true;

            //variables de agrupación tabla PLAN_D
            string lc_Tabla = "GESTION";
            string lc_Vista = "PLAN_D";
            var param = new Dictionary<string, object>
            {
                { "Plancont", "%" },
            };

            using (var loPlan_d = new brinoria.db._Vista(lc_Tabla, lc_Vista, param))
            {
                foreach (DataRow ldrPlan_d in loPlan_d._DataTable.Rows)
                {
                    if (ldrPlan_d["Plancont"].ToString().TrimEnd().Equals(plan))
                    {
                        Secundaria lineaSecundaria = this._NewItem(-1);
                        lineaSecundaria._Plancont = ldrPlan_d["Plancont"].ToString().TrimEnd();
                        // Level 1 goes to the backing field before level 2 goes through its
                        // setter, so level-2 validation already sees the level-1 code. A blank
                        // level 2 is no change and skips validation.
                        lineaSecundaria._cSecundaria = ldrPlan_d["Secnivel1"].ToString().TrimEnd();
                        lineaSecundaria._Secnivel2 = ldrPlan_d["Secnivel2"].ToString().TrimEnd();

                        lineaSecundaria._Cuenta = this._parent._Cuenta.TrimEnd();

                        if (!string.IsNullOrWhiteSpace(lineaSecundaria._cSecundaria))
                        {
                            // Name read from SECUNDAR; a blank level-1 code gets an empty name.
                            lineaSecundaria._Nombre = Convert.ToString(brinoria.db.DB.SQLValor("SECUNDAR", "CODIGO", lineaSecundaria._cSecundaria, "NOMBRE", "GESTION"));
                        }
                        else
                        {
                            lineaSecundaria._Nombre = "";
                        }

                        lineaSecundaria = null;
                    }
                }
            }

            if (realizarReparto)
            {
                if (SecundariasPredefinidos._RepartoAutomaticoLineal || SecundariasPredefinidos._RepartoAutomaticoPorcentual)
                {
                    this._RepartirPorcentaje(plan);
                }
            }

            return resultado;
        }

        /// <summary>
        /// Loads the account's OTRAS rows for the plan, putting codes and names straight into the
        /// backing fields. It then runs NivelesDefinidosCorrectos with messages and removal.
        /// Returns false when the query fails, finds nothing, or any plan had invalid levels.
        /// </summary>
        public bool _InsertarTodasDesdeCuentas(string plan, bool borrarDatosPrevios = true, bool realizarReparto = true)
        {
            if (borrarDatosPrevios) this._BorrarTodas(plan);

            bool resultado = false;

            string query = GetQueryObtenerAnaliticaPorCuentaYPlan(this._Cuenta, plan);
            var ldt = new DataTable();

            if (brinoria.db.DB.SQLExec(query, ref ldt) && ldt.Rows.Count > 0)
            {
                foreach (DataRow row in ldt.Rows)
                {
                    Secundaria lineaSecundaria = this._NewItem(-1);
                    lineaSecundaria._Plancont = row["PLAN"].ToString().TrimEnd();
                    lineaSecundaria._cSecundaria = row["SECNIVEL1"].ToString().TrimEnd();
                    lineaSecundaria._cSecnivel2 = row["SECNIVEL2"].ToString().TrimEnd();
                    lineaSecundaria._NombrePlan = row["NOMBREPLAN"].ToString().TrimEnd();
                    lineaSecundaria._Nombre = row["NOMBRENA1"].ToString().TrimEnd();
                    lineaSecundaria._Nombre2 = row["NOMBRENA2"].ToString().TrimEnd();

                    lineaSecundaria._Cuenta = this._Cuenta.TrimEnd();

                }
                resultado = this.NivelesDefinidosCorrectos(true, true);

            }

            if (realizarReparto)
            {
                if (SecundariasPredefinidos._RepartoAutomaticoLineal || SecundariasPredefinidos._RepartoAutomaticoPorcentual)
                {
                    this._RepartirPorcentaje(plan);
                }
            }

            return resultado;
        }

        /// <summary>
        /// Adds only the OTRAS pairs the plan doesn't hold yet. After a successful levels check,
        /// blank rows that existed before are removed, and so are level-1-only rows whose group now
        /// has a level-2 row. _Items then becomes a new BindingList sorted by plan, level 1 and
        /// level 2.
        /// </summary>
        public bool _InsertarRestoDesdeCuentas(string plan)
        {
            bool resultado = false;

            string query = GetQueryObtenerAnaliticaPorCuentaYPlan(this._Cuenta, plan);
            var ldt = new DataTable();

            // Both flags describe the rows as they were before insertion.
            bool lbExisteLineaPlanNivel1 = this.GetLineasPlan(plan).Any(l => !string.IsNullOrWhiteSpace(l._Secundaria) && string.IsNullOrWhiteSpace(l._Secnivel2));
            bool lbExisteLineaPlanNivelVacios = this.GetLineasPlan(plan).Any(l => string.IsNullOrWhiteSpace(l._Secundaria) && string.IsNullOrWhiteSpace(l._Secnivel2));

            if (brinoria.db.DB.SQLExec(query, ref ldt) && ldt.Rows.Count > 0)
            {
                foreach (DataRow row in ldt.Rows)
                {
                    string lcNivel1 = row["SECNIVEL1"].ToString().TrimEnd();
                    string lcNivel2 = row["SECNIVEL2"].ToString().TrimEnd();
                    
                    if (this._Items == null || !this._Items.Any(s => s._Plancont.Equals(plan) && s._Secundaria.TrimEnd().Equals(lcNivel1) && s._Secnivel2.TrimEnd().Equals(lcNivel2)))
                    {
                        Secundaria lineaSecundaria = this._NewItem(-1);
                        lineaSecundaria._Plancont = plan;
                        lineaSecundaria._cSecundaria = lcNivel1;
                        lineaSecundaria._cSecnivel2 = lcNivel2;
                        lineaSecundaria._NombrePlan = row["NOMBREPLAN"].ToString().TrimEnd();
                        lineaSecundaria._Nombre = row["NOMBRENA1"].ToString().TrimEnd();
                        lineaSecundaria._Nombre2 = row["NOMBRENA2"].ToString().TrimEnd();

                        lineaSecundaria._Cuenta = this._Cuenta.TrimEnd();
                    }
                }
                resultado = this.NivelesDefinidosCorrectos(true, true);

                if (resultado)
                {
                    if (lbExisteLineaPlanNivelVacios)
                    {
                        this.GetLineasPlan(plan).Where(l => string.IsNullOrWhiteSpace(l._Secundaria) && string.IsNullOrWhiteSpace(l._Secnivel2)).ToList().ForEach(lv => _Items.Remove(lv));

                    }
                    // Removing rows inside the loop works because GetLineasPlan returns a new
                    // list.
                    if (lbExisteLineaPlanNivel1)
                    {
                        foreach (Secundaria nivel2vacio in this.GetLineasPlan(plan).Where(l => !string.IsNullOrWhiteSpace(l._Secundaria) && string.IsNullOrWhiteSpace(l._Secnivel2)))
                        {
                            if (this._Items.Any(i => i._Plancont.Equals(nivel2vacio._Plancont) && i._Secundaria.Equals(nivel2vacio._Secundaria) && !string.IsNullOrWhiteSpace(i._Secnivel2)))
                            {
                                this._Items.Remove(nivel2vacio);
                            }
                        }
                    }

                    _Items = new BindingList<Secundaria>(this._Items.OrderBy(l => l._Plancont).ThenBy(l => l._Secundaria.TrimEnd()).ThenBy(l => l._Secnivel2.TrimEnd()).ToList());
                    
                }
            }

            return resultado;
        }

        /// <summary>
        /// A blank plan empties the whole collection; otherwise only rows whose plan equals it
        /// exactly are removed.
        /// </summary>
        public void _BorrarTodas(string plan = "")
        {
            if (string.IsNullOrWhiteSpace(plan))
            {
                this._Items.Clear();
            }
            else
            {
                this._Items.Where(l => l._Plancont == plan).ToList().ForEach(l => _Items.Remove(l));
            }
        }

        /// <summary>
        /// Adds an empty row for a plan. With -1 it appends only when the plan has no rows or its
        /// last row has a level-1 code, so repeated calls don't stack blank rows. Any other number
        /// is a position among the plan's rows and is turned into a collection index; a position
        /// past the end is passed on as is. The new row may take its level-1 code from the previous
        /// plan row.
        /// </summary>
        public void _AddSecundaria(string plan, int parentLineNumber)
        {
            if (string.IsNullOrWhiteSpace(plan))
            {
                return;
            }

            var linasPlan = this.GetLineasPlan(plan);
            if (parentLineNumber == -1)
            {
                bool lbUltimaLineaLlena = false;
                if (linasPlan.LastOrDefault() == null)
                {
                    lbUltimaLineaLlena = true;
                }
                else if (linasPlan.Last() != null && !string.IsNullOrWhiteSpace(linasPlan.Last()._Secundaria))
                {
                    lbUltimaLineaLlena = true;
                }

                if (lbUltimaLineaLlena)
                {
                    Secundaria newLin = this._NewItem(-1);
                    newLin._Plancont = plan;
                    newLin._Cuenta = this._Cuenta;
                }
            }
            else
            {
                int ln_index = parentLineNumber;
                Secundaria linByLineNumber = linasPlan.Count() > parentLineNumber ? linasPlan[parentLineNumber] : null;

                if (linByLineNumber != null)
                {
                    ln_index = this._Items.IndexOf(linByLineNumber);
                }

                Secundaria newLin = this._NewItem(ln_index);
                newLin._Plancont = plan;
                newLin._Cuenta = this._Cuenta;
                newLin._AsignarNivelAnalitico1();
            }
        }

        #endregion Methods about BBDD Predefinidos.

        /// <summary>
        /// Opens the plan tree dialog. The predefined id is the code followed by entry and order,
        /// each padded left to 4 characters, so ABC, 12 and 3 give 'ABC  12   3'.
        /// </summary>
        public void _VerDesglose(string plan, bool accionDeUsuario = false)
        {
            frmArbolPlanesContables form = new frmArbolPlanesContables();
            form._PlanContable = plan;
            form._Predefinido = this._Claves._Codigo._Valor + this._Claves._Asiento._Valor.ToString().PadLeft(4) + this._Claves._Orden._Valor.ToString().PadLeft(4);
            form._PredefinidoCuenta = this._Cuenta;
            form._ShowDialog();
        }

        /// <summary>
        /// Sums percents per plan over complete rows; each total must be 100 or 0. On failure it
        /// returns false and the failing plan met first while enumerating the dictionary. Example:
        /// P1 at 60 + 40 passes, and P2 at 50 is reported.
        /// </summary>
        public bool _TotalPorcentajes(out string primerPlanErroneo)
        {
            bool resultado = true;
            primerPlanErroneo = string.Empty;

            var planes = new Dictionary<string, decimal>();

            //Obtenemos la suma de porcentajes por cada plan
            foreach (Secundaria linea in this._Items.OrderBy(x => x._Plancont).ToList())
            {
                if (linea.Fila_Plena())
                {
                    if (planes.ContainsKey(linea._Plancont))
                    {
                        planes[linea._Plancont] += linea._Porcentaje;
                    }
                    else
                    {
                        planes.Add(linea._Plancont, linea._Porcentaje);
                    }
                }
            }

            //Itreramos cada plan y verficamos su suma == 100%
            foreach (KeyValuePair<string, decimal> plan in planes)
            {
                if (plan.Value != 100 && plan.Value != 0)
                {
                    resultado = false;
                    primerPlanErroneo = plan.Key;
                    break;
                }
            }

            return resultado;
        }

        /// <summary>
        /// Sums percents from _ToDataTable: tpcPlan for the plan, tpcNivel1 for rows matching plan,
        /// level 1 and level 2. Level codes are first padded with blanks to the secundarias field
        /// length, so 'A1' becomes 'A1    ' for length 6. While loading, both totals stay 0 and the
        /// plan and level-1 arguments become '--'.
        /// </summary>
        public void _CalcularTotalPorcentajesLinea(ref string tcPlan, ref string tcNivel1, ref string tcNivel2, out decimal tpcPlan, out decimal tpcNivel1)
        {
            int nTamanio = System.Convert.ToInt32(brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_secundarias));

            tpcPlan = 0.0M;
            tpcNivel1 = 0.0M;

            string planSelected = tcPlan;
            string nivel1Selected = tcNivel1.PadRight(nTamanio, ' ');
            string nivel2Selected = tcNivel2.PadRight(nTamanio, ' ');

            if (!this._bIsLoading)
            {
                var dt = this._ToDataTable();

                var lineasPlan = from a in dt.AsEnumerable()
                                 where a.Field<string>("_Plancont") == planSelected
                                 group a by a.Field<string>("_Plancont") into g
                                 select new
                                 {
                                     PlanCont = g.Key,
                                     Fpor = g.Sum(x => x.Field<decimal>("_Porcentaje"))
                                 };

                if (lineasPlan != null && lineasPlan.Count() > 0)
                {
                    tpcPlan = Convert.ToDecimal(lineasPlan.ElementAt(0).Fpor);
                }

                var lineasNivel1 = from a in dt.AsEnumerable()
                                   where a.Field<string>("_Plancont") == planSelected && a.Field<string>("_Secundaria") == nivel1Selected && a.Field<string>("_Secnivel2") == nivel2Selected
                                   group a by new { PlanCont = a.Field<string>("_Plancont"), Nivel1 = a.Field<string>("_Secundaria") } into g
                                   select new
                                   {
                                       PlanCont = g.Key.PlanCont,
                                       Nivel1 = g.Key.Nivel1,
                                       Fpor = g.Sum(x => x.Field<decimal>("_Porcentaje"))
                                   };

                if (lineasNivel1 != null && lineasNivel1.Count() > 0)
                {
                    tpcNivel1 = Convert.ToDecimal(lineasNivel1.ElementAt(0).Fpor);
                }

            }
            else
            {
                tcPlan = "--";
                tcNivel1 = "--";
            }
        }

        /// <summary>
        /// Returns a new BindingList with the rows of that plan, compared exactly, or an empty one.
        /// Adding to or removing from it leaves _Items alone, while the row objects themselves are
        /// shared.
        /// </summary>
        public BindingList<Secundaria> GetLineasPlan(string plan)
        {
            if (this._Items.Count > 0)
            {
                var lineasDelPlan = this._Items.Where(l => l._Plancont == plan);
                if (lineasDelPlan.Any())
                {
                    return new BindingList<Secundaria>(lineasDelPlan.ToList());
                }
            }
            return new BindingList<Secundaria>();
        }

        /// <summary>
        /// Line total: the parent's GetValueOfDebe plus GetValueOfHaber, so 0 and 250 give 250. It
        /// is 0 without a parent.
        /// </summary>
        public decimal TotalLineaPredefinido()
        {
            return this._parent != null ? (this._parent.GetValueOfDebe() + this._parent.GetValueOfHaber()) : 0M;
        }

        /// <summary>
        /// Counts only each group's first row, because NA1 is written to every row of a group.
        /// Group A with two rows at 60 and group B at 40 give 100, not 160.
        /// </summary>
        public decimal TotalN1(string plan)
        {
            var lineasPlan = this.GetLineasPlan(plan);
            if (lineasPlan.Any())
            {
                return lineasPlan.Where(l => l._PrimeraSecundaria).Sum(l => l._ImporteNA1);
            }
            return 0M;
        }

        /// <summary>
        /// Adds _Porcentaje1 once per run of equal level-1 codes in list order, so a group whose
        /// rows aren't adjacent is added once per run.
        /// </summary>
        public decimal TotalPorcentajeN1(string plan)
        {
            decimal porcentajeN1;

            porcentajeN1 = 0;

            var lineasPlan = this.GetLineasPlan(plan);
            if (lineasPlan.Any())
            {
                string nA1Previo = string.Empty;
                foreach (Secundaria lineaSec in lineasPlan)
                {
                    if (!nA1Previo.Equals(lineaSec._Secundaria))
                    {
                        nA1Previo = lineaSec._Secundaria;
                        porcentajeN1 += lineaSec._Porcentaje1;
                    }
                }
            }

            return porcentajeN1;
        }

        /// <summary>
        /// Rows without level 2 contribute their NA1, the others their NA2.
        /// </summary>
        public decimal TotalN2(string plan)
        {
            var lineasDelPlan = this.GetLineasPlan(plan);
            if (lineasDelPlan.Any())
            {
                return lineasDelPlan.Sum(l => this.GetImporteNA2orNA1(l));
            }
            return 0M;
        }

        private decimal GetImporteNA2orNA1(Secundaria sec)
        {
            if (string.IsNullOrWhiteSpace(sec._Secnivel2))
            {
                return sec._ImporteNA1;
            }
            return sec._ImporteNA2;
        }

        public decimal TotalPorcentajeN2(string plan)
        {
            var lineasDelPlan = this.GetLineasPlan(plan);
            if (lineasDelPlan.Any())
            {
                return lineasDelPlan.Sum(l => l._Porcentaje);
            }
            return 0M;
        }

        /// <summary>
        /// Every plan's level-1 and level-2 totals must equal the line amount. Zero totals pass
        /// only when there are no rows; GetPlanes then yields a null plan whose totals are 0.
        /// </summary>
        internal bool ValidarImportes()
        {
            return this.ImporteSecundariasCorrecto(this._parent.GetImporteLinea(), this._Items.Count < 1);
        }

        /// <summary>
        /// Sets the account on every row, without validation.
        /// </summary>
        internal void ActualizarCuenta(string value)
        {
            if (this._Items != null && this._Items.Count > 0)
            {
                foreach (Secundaria sec in this._Items)
                {
                    sec._Cuenta = value;
                }
            }
        }

        /// <summary>
        /// Messages go to the owning line and are dropped when there is none.
        /// </summary>
        internal void SetErrorMessage(string mensaje)
        {
            this._parent?.SetErrorMessage(mensaje);
        }

        /// <summary>
        /// True when the first row with the same plan and level-1 code equals the candidate. The
        /// comparison uses Secundaria.Equals, field by field, not reference identity.
        /// </summary>
        internal bool EsPrimeraSecundaria(Secundaria candidata)
        {
            if (candidata != null && this._Items != null  && this._Items.Count > 0)
            {
                var nivelBuscado = candidata._Secundaria;
                var planBuscado = candidata._Plancont;
                Secundaria primeroCoincidencia = 
                    this._Items.Where(l => l._Plancont.Equals(planBuscado) && l._Secundaria.Equals(nivelBuscado))
                    .FirstOrDefault();
                if (primeroCoincidencia != null)
                {
                    return primeroCoincidencia.Equals(candidata);
                }
            }
            return false;
        }

        private int GetNumeroCuentas(string plan)
        {
            var lineasPlan = this.GetLineasPlan(plan);
            if (lineasPlan.Any())
            {
                return lineasPlan.Count();
            }
            return 0;
        }

        /// <summary>
        /// Clears the rows and reloads them. Manual-only mode reads the ASIDEFAN rows for key and
        /// account. Otherwise one batch returns those rows when any exist, and the account's OTRAS
        /// rows when none do. Plan slots are then derived from the distinct, sorted plans. Returns
        /// false only when the query fails, leaving the rows empty.
        /// </summary>
        private bool Load(string codigoCuenta)
        {
            this._Items.Clear();

            string lcCodigo = DB.SQLString(this._Claves._Codigo._Valor);
            string lcAsiento = DB.SQLString(this._Claves._Asiento._Valor);
            string lcOrden = DB.SQLString(this._Claves._Orden._Valor);
            string lcCuenta = DB.SQLString(codigoCuenta);

            var loDt = new DataTable();
            bool lbManual = SecundariasPredefinidos._IntroduccionManualDeSecundarias && !SecundariasPredefinidos._RepartoAutomaticoLineal && !SecundariasPredefinidos._RepartoAutomaticoPorcentual;
            string lcQuery = string.Empty;
            if (lbManual)
            {
                lcQuery = GetQueryObtenerAnaliticaPredefinido(codigoCuenta);
            }
            else
            {
                lcQuery = 
                    "IF(0 < (" + GetQueryContarElementosAnaliticaPredefinido(codigoCuenta) + "))" + Environment.NewLine +
                    "BEGIN " + Environment.NewLine +
                    GetQueryObtenerAnaliticaPredefinido(codigoCuenta) + Environment.NewLine +
                    "END ELSE BEGIN " + Environment.NewLine +
                    GetQueryObtenerAnaliticaPorCuenta(codigoCuenta) + Environment.NewLine +
                    "END ";  
            }

            if (DB.SQLExec(lcQuery, ref loDt))
            {
                foreach (DataRow row in loDt.Rows)
                {
                    Secundaria line = new Secundaria(this, row);
                    this._Items.Add(line);
                }
                
                var lcPlanesDisponibles = this._Items.OrderBy(e => e._Plancont).Select(e => e._Plancont).Distinct().ToList();

                string plan1;
                string plan2;
                // More than two plans make this throw NotSupportedException.
                this.DeterminarAsignacionDePlanes(lcPlanesDisponibles, out plan1, out plan2);
                this._cCodigoPlan1 = plan1;
                this._cCodigoPlan2 = plan2;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps up to two plans to slots. One plan: full-code mode puts it in slot 1 when it equals
        /// company plan 1 and in slot 2 otherwise; the other mode puts it in slot 1. Two plans: the
        /// other mode keeps their order. Full-code mode keeps the order when the first equals
        /// company plan 1, swaps when the first equals plan 2, and otherwise leaves both slots
        /// empty. No plans leave both empty; more than two throw.
        /// </summary>
        private void DeterminarAsignacionDePlanes(IEnumerable<string> planes, out string plan1, out string plan2)
        {
            plan1 = "";
            plan2 = "";
            switch (planes.Count())
            {
                case 1:
                    if (_UsarPlanAnaliticoCompleto)
                    {
                        var loPlan = planes.First();
                        if(_EmpresaPlanAnalitico1.Equals(loPlan))
                        {
                            plan1 = loPlan;
                        }
                        else
                        {
                            plan2 = loPlan;
                        }
                    }
                    else
                    {
                        plan1 = planes.First();
                        plan2 = "";
                    }
                    break;
                case 2:
                    if (_UsarPlanAnaliticoCompleto)
                    {
                        var loPlan1 = planes.First();
                        var loPlan2 = planes.Last();

                        if (_EmpresaPlanAnalitico1.Equals(loPlan1))
                        {
                            plan1 = loPlan1;
                            plan2 = loPlan2;
                        }
                        else if (_EmpresaPlanAnalitico2.Equals(loPlan1))
                        {
                            // Example: with company plan 1 B and plan 2 A, plans [A, B] give slot
                            // 1 B and slot 2 A.
                            plan2 = loPlan1;
                            plan1 = loPlan2;

                        }
                    }
                    else
                    {
                        plan1 = planes.First();
                        plan2 = planes.Last();
                    }
                    break;
                case 0: break;
                default: throw new NotSupportedException(string.Format("No se contempla trabajar con {0} planes analíticos", planes.Count()));
            }
        }

        /// <summary>
        /// Builds the account's OTRAS default as detached rows; they point to this collection but
        /// aren't added to it.
        /// </summary>
        private IEnumerable<Secundaria> ObtenerAnaliticaDefecto(string codigoCuenta)
        {
            var lineas = new List<Secundaria>();
            string query = GetQueryObtenerAnaliticaPorCuenta(codigoCuenta);
            var loDt = new DataTable();
            if (brinoria.db.DB.SQLExec(query, ref loDt) && loDt.Rows.Count > 0)
            {
                foreach (DataRow row in loDt.Rows)
                {
                    Secundaria line = new Secundaria(this, row);
                    lineas.Add(line);
                }
            }
            return lineas;
        }

        /// <summary>
        /// True when the predefined rows differ from the account default. Both empty gives false;
        /// one empty, or different counts, gives true. Otherwise both lists are sorted by plan,
        /// level 1 and level 2 and compared pair by pair with Secundaria.Equals, which includes the
        /// percent.
        /// </summary>
        private bool NoEsAnaliticaPorDefecto(IEnumerable<Secundaria> predefinido, IEnumerable<Secundaria> estandar)
        {
            if (predefinido.Any() && estandar.Any())
            {
                if (predefinido.Count().Equals(estandar.Count()))
                {
                    List<Secundaria> listaPredefinido = predefinido.ToList().OrderBy(l => l._Plancont).ThenBy(l => l._Secundaria).ThenBy(l => l._Secnivel2).ToList();
                    List<Secundaria> listaEstandar = estandar.ToList().OrderBy(l => l._Plancont).ThenBy(l => l._Secundaria).ThenBy(l => l._Secnivel2).ToList();
                    int lnContador = listaPredefinido.Count;
                    for (int i = 0; i < lnContador; i++)
                    {
                        if (!this.SonIguales(listaPredefinido[i], listaEstandar[i]))
                        {
                            return true;
                        }
                    }
                    return false;
                }
                return true;
            }


            if (!predefinido.Any() && !estandar.Any())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies this breakdown to a journal-entry line. The line's existing analytic data is
        /// deleted row by row and its plans removed, the slots are set from this collection's
        /// plans, and the data is cleared again. Then one analytic row per Secundaria is added with
        /// codes, names and amounts. With an empty collection GetPlanes yields one null plan, so
        /// the slots are still assigned from it.
        /// </summary>
        internal void _ToAsientoAnalitica(brinoria.interficies.IAsientosLinea lineaAsiento)
        {
            if(lineaAsiento == null)
            {
                return;
            }

            if (((AsientosLinea)lineaAsiento)._DatosNivelesAnaliticos != null && ((AsientosLinea)lineaAsiento)._DatosNivelesAnaliticos.Count > 0)
            {
                // Se borra la información del plan que no coincide con el del predefinido
                foreach (string plan in ((AsientosLinea)lineaAsiento)._DatosNivelesAnaliticos.Keys)
                {
                    if (((AsientosLinea)lineaAsiento)._ExisteNivelAnaliticoAsiento(plan))
                    {
                        lineaAsiento._DatosNivelesAnaliticos[plan].ToList().ForEach(lin => lin._Delete(true));
                        lineaAsiento._DatosNivelesAnaliticos[plan].Clear();
                    }
                }
                ((AsientosLinea)lineaAsiento)._DatosNivelesAnaliticos.Keys.ToList().ForEach(p => ((AsientosLinea)lineaAsiento)._DatosNivelesAnaliticos.Remove(p));
            }

            var lcPlanesDisponibles = this.GetPlanes();
            if (lcPlanesDisponibles != null && lcPlanesDisponibles.Any())
            {
                string plan1;
                string plan2;
                this.DeterminarAsignacionDePlanes(lcPlanesDisponibles, out plan1, out plan2);
                lineaAsiento._PlanContable1 = plan1;
                lineaAsiento._PlanContable2 = plan2;

                // Borramos la información que desborde el plan actual, si esa misma linea tenía un plan anterior distinto por el
                // que el usuario ha cambiado o ha detallado el código analítico al completo.
                foreach (string plan in ((AsientosLinea)lineaAsiento)._DatosNivelesAnaliticos.Keys)
                {
                    if (((AsientosLinea)lineaAsiento)._ExisteNivelAnaliticoAsiento(plan))
                    {
                        lineaAsiento._DatosNivelesAnaliticos[plan].ToList().ForEach(lin => lin._Delete(true));
                        lineaAsiento._DatosNivelesAnaliticos[plan].Clear();
                    }
                }
                ((AsientosLinea)lineaAsiento)._DatosNivelesAnaliticos.Keys.ToList().ForEach(p => ((AsientosLinea)lineaAsiento)._DatosNivelesAnaliticos.Remove(p));

                foreach (string plan in lcPlanesDisponibles)
                {
                    foreach (var lineaPlan in this.GetLineasPlan(plan))
                    {
                        var datosNA = lineaAsiento._AddSecundaria(plan);
                        datosNA._CuentaNA1 = lineaPlan._Secundaria;
                        datosNA._NombreNA1 = lineaPlan._Nombre;
                        datosNA._CuentaNA2 = lineaPlan._Secnivel2;
                        datosNA._NombreNA2 = lineaPlan._Nombre2;
                        // The chained assignments give NA1 and its Div field the same value, and
                        // likewise for NA2.
                        datosNA._ImporteNA1 = datosNA._ImporteDivNA1 = lineaPlan._ImporteNA1;
                        datosNA._ImporteNA2 = datosNA._ImporteDivNA2 = lineaPlan._ImporteNA2;
                    }
                }
            }
        }

        #region Métodos privados.

        private bool SonIguales(Secundaria origen, Secundaria other)
        {
            return origen.Equals(other);
        }

        /// <summary>
        /// Complete means the trimmed length equals _nLongCuenta. With 8 digits, '4300001 ' trims
        /// to 7 characters and isn't complete.
        /// </summary>
        private bool CuentaCompleta(string candidato)
        {
            return candidato.TrimEnd().Length.Equals(this._nLongCuenta);
        }

        /// <summary>
        /// Same account rule as PuedeAsignarPlanes, applied only when some slot holds a plan. False
        /// means the account may not carry them.
        /// </summary>
        internal bool ValidarFlagAsignarAnaliticaEnTodasLasCuentas()
        {
            bool result = true;

            if (!SecundariasPredefinidos._PermitirAnaliticaEnTodasLasCuentas)
            {
                if (!string.IsNullOrWhiteSpace(this._CodigoPlan1) || !string.IsNullOrWhiteSpace(this._CodigoPlan2))
                {
                    if (!this.CuentaCompleta(this._Cuenta))
                    {
                        result = false;
                    }
                    else
                    {
                        using (Cuenta loCuenta = new Cuenta(this._Cuenta))
                        {
                            result = loCuenta._Secundaria == "S" || loCuenta._Secundaria == "T";
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Account default from OTRAS, shaped like ASIDEFAN rows. The collection's code, entry and
        /// order are selected as literals, OTRAS columns are renamed, and missing names become ''.
        /// Secundaria's row constructor reads these column names.
        /// </summary>
        private string GetQueryObtenerAnaliticaPorCuenta(string codigoCuenta)
        {
            string lcCodigo = DB.SQLString(this._Claves._Codigo._Valor);
            string lcAsiento = DB.SQLString(this._Claves._Asiento._Valor);
            string lcOrden = DB.SQLString(this._Claves._Orden._Valor);
            string lcCuenta = DB.SQLString(codigoCuenta); 

            return 
                "SELECT " + lcCodigo + " AS [CODIGO], " + lcAsiento + " AS [ASIENTO], " + lcOrden + " AS [ORDEN], DATOS.CODIGO as [CUENTA],    DATOS.PLANCONT as [PLAN], DATOS.SECUNDARIA as [SECNIVEL1], DATOS.SECNIVEL2, DATOS.PORCENTAJE," + Environment.NewLine +
                "   COALESCE(PLANS.NOMBRE, '') AS NOMBREPLAN, COALESCE(SECUNDAR1.NOMBRE, '') AS NOMBRENA1, COALESCE(SECUNDAR2.NOMBRE, '') AS NOMBRENA2, " + Environment.NewLine + 
                "  'OTRAS' AS ORIGENDATOS " + Environment.NewLine + 
                "FROM " + brinoria.db.DB.SQLDatabase("GESTION", "OTRAS") + " DATOS " + Environment.NewLine + 
                "LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "PLANS") + " PLANS ON DATOS.PLANCONT = PLANS.CODIGO " + Environment.NewLine + 
                "LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "SECUNDAR") + " SECUNDAR1 ON DATOS.SECUNDARIA = SECUNDAR1.CODIGO " + Environment.NewLine + 
                "LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "SECUNDAR") + " SECUNDAR2 ON DATOS.SECNIVEL2  = SECUNDAR2.CODIGO " + Environment.NewLine +
                "WHERE DATOS.CODIGO = " + lcCuenta + " " + Environment.NewLine;            
        }

        /// <summary>
        /// Same shape, limited to one plan.
        /// </summary>
        private string GetQueryObtenerAnaliticaPorCuentaYPlan(string codigoCuenta, string codigoPlan)
        {
            string lcCodigo = DB.SQLString(this._Claves._Codigo._Valor);
            string lcAsiento = DB.SQLString(this._Claves._Asiento._Valor);
            string lcOrden = DB.SQLString(this._Claves._Orden._Valor);
            string lcCuenta = DB.SQLString(codigoCuenta);
            string lcPlan = DB.SQLString(codigoPlan);

            return 
                "SELECT " + lcCodigo + " AS [CODIGO], " + lcAsiento + " AS [ASIENTO], " + lcOrden + " AS [ORDEN], DATOS.CODIGO as [CUENTA],    DATOS.PLANCONT as [PLAN], DATOS.SECUNDARIA as [SECNIVEL1], DATOS.SECNIVEL2, DATOS.PORCENTAJE," + Environment.NewLine +
                "   COALESCE(PLANS.NOMBRE, '') AS NOMBREPLAN, COALESCE(SECUNDAR1.NOMBRE, '') AS NOMBRENA1, COALESCE(SECUNDAR2.NOMBRE, '') AS NOMBRENA2, " + Environment.NewLine +
                "  'OTRAS' AS ORIGENDATOS " + Environment.NewLine +
                "FROM " + brinoria.db.DB.SQLDatabase("GESTION", "OTRAS") + " DATOS " + Environment.NewLine +
                "LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "PLANS") + " PLANS ON DATOS.PLANCONT = PLANS.CODIGO " + Environment.NewLine +
                "LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "SECUNDAR") + " SECUNDAR1 ON DATOS.SECUNDARIA = SECUNDAR1.CODIGO " + Environment.NewLine +
                "LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "SECUNDAR") + " SECUNDAR2 ON DATOS.SECNIVEL2  = SECUNDAR2.CODIGO " + Environment.NewLine +
                "WHERE DATOS.CODIGO = " + lcCuenta + " AND DATOS.PLANCONT = " + lcPlan + " " + Environment.NewLine;
        }
        /// <summary>
        /// Count aliased CONTA, the column TengoDatosDelPlanEnCuentas reads.
        /// </summary>
        private string GetQueryContarElementosAnaliticaPorCuentaYPlan(string codigoCuenta, string codigoPlan)
        {
            string lcCuenta = DB.SQLString(codigoCuenta);
            string lcPlan = DB.SQLString(codigoPlan);
            return
                "SELECT COUNT(*) AS CONTA FROM " + brinoria.db.DB.SQLDatabase("GESTION", "OTRAS") + " " + Environment.NewLine +
                "WHERE CODIGO = " + lcCuenta + " AND PLANCONT = " + lcPlan + " " + Environment.NewLine;
        }
        

        /// <summary>
        /// Stored rows for key and account, with their plan and level names.
        /// </summary>
        private string GetQueryObtenerAnaliticaPredefinido(string codigoCuenta)
        {
            string lcCodigo = DB.SQLString(this._Claves._Codigo._Valor);
            string lcAsiento = DB.SQLString(this._Claves._Asiento._Valor);
            string lcOrden = DB.SQLString(this._Claves._Orden._Valor);
            string lcCuenta = DB.SQLString(codigoCuenta);
            return
                "SELECT DATOS.CODIGO, DATOS.ASIENTO, DATOS.ORDEN, DATOS.CUENTA, DATOS.[PLAN], DATOS.SECNIVEL1, DATOS.SECNIVEL2, DATOS.PORCENTAJE, " + Environment.NewLine +
                "COALESCE(PLANS.NOMBRE, '') AS NOMBREPLAN, COALESCE(SECUNDAR1.NOMBRE, '') AS NOMBRENA1, COALESCE(SECUNDAR2.NOMBRE, '') AS NOMBRENA2, " + Environment.NewLine +
                "'ASIDEFAN' as ORIGENDATOS " + Environment.NewLine +
                "FROM " + brinoria.db.DB.SQLDatabase("GESTION", "ASIDEFAN") + " DATOS " + Environment.NewLine +
                "LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "PLANS") + " PLANS ON DATOS.[PLAN] = PLANS.CODIGO " + Environment.NewLine +
                "LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "SECUNDAR") + " SECUNDAR1 ON DATOS.SECNIVEL1 = SECUNDAR1.CODIGO " + Environment.NewLine +
                "LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "SECUNDAR") + " SECUNDAR2 ON DATOS.SECNIVEL2 = SECUNDAR2.CODIGO " + Environment.NewLine +
                "WHERE DATOS.CODIGO = " + lcCodigo + " AND DATOS.ASIENTO = " + lcAsiento + " AND DATOS.ORDEN = " + lcOrden + " AND DATOS.CUENTA = " + lcCuenta + " " + Environment.NewLine;
        }

        /// <summary>
        /// Unaliased count, used inside the IF (0 &lt; ...) test of Load's batch.
        /// </summary>
        private string GetQueryContarElementosAnaliticaPredefinido(string codigoCuenta)
        {
            string lcCodigo = DB.SQLString(this._Claves._Codigo._Valor);
            string lcAsiento = DB.SQLString(this._Claves._Asiento._Valor);
            string lcOrden = DB.SQLString(this._Claves._Orden._Valor);
            string lcCuenta = DB.SQLString(codigoCuenta);
            return
                "SELECT COUNT(*) FROM " + brinoria.db.DB.SQLDatabase("GESTION", "ASIDEFAN") + " " + Environment.NewLine +
                "WHERE CODIGO = " + lcCodigo + " AND ASIENTO = " + lcAsiento + " AND ORDEN = " + lcOrden + " AND CUENTA = " + lcCuenta + " " + Environment.NewLine;
        }

        #endregion Métodos privados.

        #region Métodos de la interface.

        /// <summary>
        /// Sets table, database and order for the base class and registers the grid columns. _Plan,
        /// _Secnivel1 and _Secnivel2 get validators that read Nombre from Plans or Secundar and
        /// assign it to the matching name column. The row setters pass these column names to
        /// CamposTRel_Validar_Valor.
        /// </summary>
        private void CrearEstructura()
        {
            this._DataBase = "Gestion";
            this._Tabla = "ASIDEFAN";
            this._Condicion = "";
            this._OrdenarPor = " plan, secnivel1, secnivel2 ";

            bool lbAnaliticaPorCodigo = _UsarPlanAnaliticoCompleto;
            brinoria.ewbase.ewCampoTRel pl;
            pl = this._AddCampoTRel("_Plan", "Plan", ewbase.ewCampoTRel.Visible.Si, ewbase.ewCampoTRel.Updatable.Si, ewbase.ewCampoTRel.Editable.Si, "Plan", ewbase.gridColumnsTypes.Texto, null, decimal.Zero, null);
            pl._Validar_Dato_BaseDatos = "Gestion";
            pl._Validar_Dato_Tabla = "Plans";
            pl._Validar_Dato_Clave = "Codigo";
            pl._Validar_Dato_Campos = "Nombre";
            pl._Validar_Dato_CampoTRel_Asignar = "_NombrePlan";
            pl._Error_Validar_Dato = "El plan analítico indicado no existe.";
            pl._PermiteDuplicados = true;
            pl._Validar_Asignar_Cargando = true;
            pl._Browser = new brinoria.botones.btBrowPlanes();
            pl._Mante = new brinoria.botones.btMantePlanes();
            pl._Relleno = '0';

            this._AddCampoTRel("_NombrePlan", "", ewbase.ewCampoTRel.Visible.Si, ewbase.ewCampoTRel.Updatable.No, ewbase.ewCampoTRel.Editable.No, "Nombre", ewbase.gridColumnsTypes.Texto, null, decimal.Zero, null);
            this._AddCampoTRel("_Codigo", "Codigo", false, true, false, "", ewbase.gridColumnsTypes.Texto, null, decimal.Zero, null);
            this._AddCampoTRel("_Asiento", "Asiento", false, true, false, "", ewbase.gridColumnsTypes.Texto, null, decimal.Zero, null);
            this._AddCampoTRel("_Orden", "Orden", false, true, false, "", ewbase.gridColumnsTypes.Texto, null, decimal.Zero, null);

            brinoria.ewbase.ewCampoTRel sec1;
            
            sec1 = this._AddCampoTRel("_Secnivel1", "Secnivel1", ewbase.ewCampoTRel.Visible.Si, ewbase.ewCampoTRel.Updatable.Si, ewbase.ewCampoTRel.Editable.Si, "C.NA1", ewbase.gridColumnsTypes.Texto, null, decimal.Zero, null);
            sec1._Validar_Dato_BaseDatos = "Gestion";
            sec1._Validar_Dato_Tabla = "Secundar";
            sec1._Validar_Dato_Clave = "Codigo";
            sec1._Validar_Dato_Campos = "Nombre";
            sec1._Validar_Dato_CampoTRel_Asignar = "_Nombre";            
            sec1._Error_Validar_Dato = (lbAnaliticaPorCodigo ? "El código" : "El nivel ") + "analítico indicado no existe.";
            sec1._PermiteDuplicados = true;
            sec1._Validar_Asignar_Cargando = true;
            // The level-1 browser starts filtered to nivel 1, and the _Plancont setter resets it
            // the same way.
            sec1._Browser = new brinoria.botones.btBrowSecundar() { _Condicion = " nivel = 1" };
            sec1._Mante = new brinoria.botones.btManteSecundar();

            this._AddCampoTRel("_Nombre", "", ewbase.ewCampoTRel.Visible.Si, ewbase.ewCampoTRel.Updatable.No, ewbase.ewCampoTRel.Editable.No, "Nombre", ewbase.gridColumnsTypes.Texto, null, decimal.Zero, null);

            // The %C.NA1 column is shown only outside full-code mode, with percentage spreading
            // and a visible level 2; its minimum is 0.
            this._AddCampoTRel("_Porcentaje1", "", (!lbAnaliticaPorCodigo && _RepartoAutomaticoPorcentual && _ColumnaNivel2Visible), false, false, "%C.NA1", ewbase.gridColumnsTypes.Número, new brinoria.ewbase.ewMascara("999.99"), decimal.Zero, null)._Mascara._Rango_Min = new decimal(0, 0, 0, false, 2);

            brinoria.ewbase.ewCampoTRel sec2;

            // The level-2 column and its name are visible unless the single-level global is on.
            sec2 = this._AddCampoTRel("_Secnivel2", "Secnivel2",_ColumnaNivel2Visible, true, true, "C.NA2", ewbase.gridColumnsTypes.Texto, null, decimal.Zero, null);
            sec2._Validar_Dato_BaseDatos = "Gestion";
            sec2._Validar_Dato_Tabla = "Secundar";
            sec2._Validar_Dato_Clave = "Codigo";
            sec2._Validar_Dato_Campos = "Nombre";
            sec2._Validar_Dato_CampoTRel_Asignar = "_Nombre2";
            sec2._Error_Validar_Dato = (lbAnaliticaPorCodigo ? "El código" : "El nivel ") + "analítico indicado no existe.";
            sec2._PermiteDuplicados = true;
            sec2._Validar_Asignar_Cargando = true;
            sec2._Browser = new brinoria.botones.btBrowSecundar() { _Condicion = " nivel = 2" };
            sec2._Mante = new brinoria.botones.btManteSecundar();

            this._AddCampoTRel("_Nombre2", "", _ColumnaNivel2Visible, false, false, "Nombre", ewbase.gridColumnsTypes.Texto, null, decimal.Zero, null);

            // %NA1 %NA2 o NA
            this._AddCampoTRel("_Porcentaje", "Porcentaje", SecundariasPredefinidos._RepartoAutomaticoPorcentual, true, true, lbAnaliticaPorCodigo ? "%Código analitico" : (_ColumnaNivel2Visible ? "%C.NA2" : "%C.NA1"), ewbase.gridColumnsTypes.Número, new brinoria.ewbase.ewMascara("999.99"), decimal.Zero, null)._Mascara._Rango_Min = new decimal(0, 0, 0, false, 2);

        }

        #endregion Métodos de la interface.

        #region Métodos privados.


        /// <summary>
        /// Método que comprueba si existen niveles analíticos validos en el plan analítico.
        /// </summary>
        private bool _ExisteNivelAnaliticoAsiento(string plan)
        {
            // Only the argument's trailing blanks are removed, so a row plan with trailing blanks
            // won't match.
            return _Items != null && _Items.Count > 0 && _Items.Any(s => s._Plancont.Equals(plan.TrimEnd()));
        }

        /// <summary>
        /// True when, for every plan, the level-1 and level-2 totals equal the line amount, or are
        /// 0 when zeroEsValido allows it.
        /// </summary>
        internal bool ImporteSecundariasCorrecto(decimal importeLinea, bool zeroEsValido = true)
        {
            bool resultado = true;
            foreach (string candidato in this.GetPlanes())
            {
                bool n1 = this.TotalN1(candidato).Equals(importeLinea) || (zeroEsValido && this.TotalN1(candidato).Equals(0M));
                bool n2 = this.TotalN2(candidato).Equals(importeLinea) || (zeroEsValido && this.TotalN2(candidato).Equals(0M));
                resultado = resultado && n1 && n2;
            }
            return resultado;
        }

        /// <summary>
        /// Distinct plans in sorted order, produced lazily on each enumeration.
        /// </summary>
        internal IEnumerable<string> GetPlanes()
        {
            IEnumerable<string> lcPlanesDisponibles = this._Items.OrderBy(e => e._Plancont).Select(e => e._Plancont).Distinct();

            if (lcPlanesDisponibles.Any())
            {
                foreach(string loPlan in lcPlanesDisponibles)
                {
                    yield return loPlan;
                }
            }
            else
            {
                // An empty collection yields a single null, so callers' loops still run once.
                yield return null;
            }
        }

        #endregion Métodos privados.
    }
    #endregion Class Secundarias
}
