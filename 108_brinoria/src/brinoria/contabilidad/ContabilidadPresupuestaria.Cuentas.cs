/*
 * Holds the row logic for two grid-backed child collections of the budget accounting form:
 * analytic-plan rows and per-account monthly budget rows. Plan rows work out their position in the
 * parent's _Items list by comparing plan and secondary codes. They also use the row just above
 * them to inherit a plan or level-1 code, or to refuse an insertion. Account rows check a typed
 * account code against the accounts table or a level check, and can spread a typed yearly total
 * over the twelve months. Plan rows need _Parent set before their position checks run, while
 * account rows without a parent accept any code unchecked.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.botones;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public partial class ContabilidadPresupuestaria : ewMante, IGridPlanesAnaliticos
    {
        #region  CONTABILIDADPRESUPUESTARIAPLANES

        public partial class ContabilidadPresupuestariaPlanes : ewManteTRel<ContabilidadPresupuestariaPlanes.ContabilidadPresupuestariaPlan, ContabilidadPresupuestariaPlanes.Clave>
        {
            public partial class ContabilidadPresupuestariaPlan : ILinTRel, INivelAnaliticoTRel
            {
                /// <summary>
                /// Read once per row when the row is created; Convert.ToBoolean turns a null global
                /// variable into false.
                /// </summary>
                private bool _lSoloNivelesDefinidos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solonivdef"));

                private string _cEmpresa = "";
                private string _cPresupuestaria = "";
                private string _cCuenta = "";
                private string _cNombre = "";
                private decimal _nImporte = 0.0m;
                /// <summary>
                /// _cSecnivel1 and _cSecnivel2 are read directly on the previous row by the
                /// insertion check and the two inheritance methods below, so whether they are blank
                /// or filled decides what a new row may inherit or whether it is refused.
                /// </summary>
                private string _cSecnivel1 = "";
                private string _cSecnivel2 = "";
                private string _cNombre2 = "";
                private string _cPlancont = "";
                private string _cNombrePlan = "";
                private string _cCodAnalit="";
                private string _cNomAnalit="";
                /// <summary>
                /// True when this row is the first in the parent list with its plan code and
                /// trimmed secondary code, for example of rows A(P,X) and B(P,X) only A is true.
                /// </summary>
                public bool _PrimeraSecundaria
                {
                    get
                    {
                        if (((ContabilidadPresupuestariaPlanes)_Parent)._Items.Count > 0)
                        {
                            // The secondary codes are trimmed before comparing but the plan codes
                            // are compared as they are, so "P " and "P" count as different plans.
                            var res = ((ContabilidadPresupuestariaPlanes)_Parent)._Items.Where(lin => lin._Plancont == _Plancont && lin._Secundaria.Trim() == _Secundaria.Trim()).ToList();
                            // A row that is not yet in _Items gets -1 from IndexOf and is
                            // therefore not first.
                            return res.IndexOf(this) == 0;
                        }
                        else
                        {
                            // With an empty list, a row counts as first only while its secondary
                            // code is blank.
                            if (string.IsNullOrWhiteSpace(_Secundaria))
                                return true;
                            else
                                return false;
                        }
                    }
                }
                /// <summary>
                /// Same position test as _PrimeraSecundaria but grouped only by plan code, so it
                /// marks the first row of each plan.
                /// </summary>
                public bool _PrimerPlan
                {
                    get
                    {
                        if (((ContabilidadPresupuestariaPlanes)_Parent)._Items.Count > 0)
                        {
                            var res = ((ContabilidadPresupuestariaPlanes)_Parent)._Items.Where(lin => lin._Plancont == _Plancont).ToList();
                            return res.IndexOf(this) == 0;
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(_Plancont))
                                return true;
                            else
                                return false;
                        }
                    }
                }

                /// <summary>
                /// Returns false only in the blocking case checked first; every other path returns
                /// true.
                /// </summary>
                private bool SecundariaValida(string tcSecundaria, string tcNivell, string tcCuenta = "")
                {
                    // Refuses clearing a level-2 secondary code on the first row of its group when
                    // the row still holds a code and the same plan has rows that are not the first
                    // of their own plan.
                    if (string.IsNullOrWhiteSpace(tcSecundaria) && _PrimeraSecundaria && tcNivell == "2" && tcSecundaria.Trim() != Convert.ToString(_Secundaria).Trim() && loParent._Items.Where(lin => lin._Plancont == _Plancont && !lin._PrimerPlan).ToList().Count > 0)
                    {
                        FUNCTIONS._MessageBox("No está permitida la eliminación, existen cuentas de nivel 1, 2 asociadas al mismo plan contable " + _Plancont.Trim(), "Planes analíticos", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }

                    string lcNivel = tcNivell == "1" ? Convert.ToString(_Plancont) : Convert.ToString(_Secundaria).Trim();

                    if (!string.IsNullOrWhiteSpace(tcSecundaria))
                    {
                        if (tcSecundaria.Trim() != lcNivel.Trim())
                            return true;
                    }

                    return true;
                }

                /// <summary>
                /// Refuses a new, still blank row placed directly under a row that has a level-1
                /// code but no level-2 code.
                /// </summary>
                private bool Secnivel2Valida(string tcSecundaria)
                {
                    // Only a row with blank plan and secondary codes that is the first such blank
                    // row is checked, so a second blank row is not tested again.
                    if (string.IsNullOrWhiteSpace(_Plancont) && string.IsNullOrWhiteSpace(_Secundaria) && _PrimeraSecundaria)
                    {
                        int index = loParent._Items.IndexOf(this);
                        // A row at index 0, or one missing from the list (index -1), has no row
                        // above it and passes.
                        if (index > 0)
                        {
                            var item = loParent._Items[index - 1];
                            if (!string.IsNullOrWhiteSpace(item._cSecnivel1) && string.IsNullOrWhiteSpace(item._cSecnivel2))
                            {
                                FUNCTIONS._MessageBox("No está permitida la inserción de una cuenta de nivel 2 ya que existe un registro sin nivel 2 para el mismo plan y cuenta de nivel 1", "Planes analíticos", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }
                    }
                    return true;
                }

                /// <summary>
                /// Gives the first blank-plan row the plan code of the row directly above it, but
                /// only when that row has a level-1 code. Rows at index 0 or not yet listed keep
                /// their blank plan.
                /// </summary>
                protected internal void _AsignarPlanAnalitico()
                {
                    if (string.IsNullOrWhiteSpace(_Plancont) && _PrimerPlan)
                    {
                        int index = loParent._Items.IndexOf(this);
                        if (index > 0)
                        {
                            var item = loParent._Items[index - 1];
                            if (!string.IsNullOrWhiteSpace(item._cSecnivel1))
                                _cPlancont = item._Plancont;
                        }
                    }
                }

                /// <summary>
                /// Fills in both the plan and the level-1 code from the row above when that row has
                /// a level-1 and a level-2 code, so a new line continues the same plan. The row
                /// above's _Secundaria value becomes this row's level-1 code.
                /// </summary>
                protected internal void _AsignarCuentaNivel1YPlan()
                {
                    if (string.IsNullOrWhiteSpace(_Plancont) && string.IsNullOrWhiteSpace(_Secundaria) && _PrimeraSecundaria)
                    {
                        int index = loParent._Items.IndexOf(this);
                        if (index > 0)
                        {
                            var item = loParent._Items[index - 1];
                            if (!string.IsNullOrWhiteSpace(item._cSecnivel1) && !string.IsNullOrWhiteSpace(item._cSecnivel2))
                            {
                                _cPlancont = item._Plancont;
                                _cSecnivel1 = item._Secundaria;
                            }
                        }
                    }
                }

                #region PROPIEDADES
                public object _Parent
                {
                    get { return loParent; }
                    // Casting means any non-null object that is not a
                    // ContabilidadPresupuestariaPlanes throws InvalidCastException.
                    set { loParent = (ContabilidadPresupuestariaPlanes)value; }
                }
                #endregion
                #region FUNCIONES
                /// <summary>
                /// A plan row counts as complete only when both its plan and secondary codes are
                /// non-blank.
                /// </summary>
                public bool Fila_Plena()
                {
                    return (!string.IsNullOrWhiteSpace(_Plancont) && !string.IsNullOrWhiteSpace(_Secundaria));
                }
                #endregion
            }
        }
        #endregion
        #region CONTABILIDADPRESUPUESTARIACUENTAS
        public partial class ContabilidadPresupuestariaCuentas : ewManteTRel<ContabilidadPresupuestariaCuentas.ContabilidadPresupuestariaCuenta, ContabilidadPresupuestariaCuentas.Clave>
        {
            /// <summary>
            /// Key set for the account rows: company is marked as key, the budget code as filter,
            /// and the account as neither.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Presupuestaria { get; set; }
                public ClaveTRel _Cuenta { get; set; }

                public Clave()
                {
                    _Empresa = new ClaveTRel();
                    _Empresa._EsClave = true;
                    _Presupuestaria = new ClaveTRel();
                    _Presupuestaria._EsFiltro = true;
                    _Cuenta = new ClaveTRel();
                    _Cuenta._EsFiltro = false;

                    _Empresa._Valor = "";
                    _Presupuestaria._Valor = "";
                    _Cuenta._Valor = "";
                }
            }
            public partial class ContabilidadPresupuestariaCuenta : ILinTRel
            {
                private string _cPresupuestaria = "";
                /// <summary>
                /// Each new row defaults to the current company from the global variable
                /// wc_empresa; a null value becomes an empty string through Convert.ToString.
                /// </summary>
                private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                private string _cCuenta = "";
                private string _cNombre = "";
                private decimal _nApertura = 0.0m;
                private decimal _nCierre = 0.0m;
                private decimal _nAnual = 0.0m;
                private decimal _nEnero = 0.0m;
                private decimal _nFebrero = 0.0m;
                private decimal _nMarzo = 0.0m;
                private decimal _nAbril = 0.0m;
                private decimal _nMayo = 0.0m;
                private decimal _nJunio = 0.0m;
                private decimal _nJulio = 0.0m;
                private decimal _nAgosto = 0.0m;
                private decimal _nSeptiembre = 0.0m;
                private decimal _nOctubre = 0.0m;
                private decimal _nNoviembre = 0.0m;
                private decimal _nDiciembre = 0.0m;
                /// <summary>
                /// Has no initializer, so it starts at 0.
                /// </summary>
                private int _nMes;
                private decimal _nTotal = 0.0m;
                private ContabilidadPresupuestariaCuentas loParent;
                #region PROPIEDADES
                public string _Presupuestaria { get { return _cPresupuestaria; } set { _cPresupuestaria = value; } }
                public string _Empresa { get { return _cEmpresa; } set { _cEmpresa = value; } }
                /// <summary>
                /// The setter normalises and validates the code before storing it, and on any
                /// rejection it keeps the previous code.
                /// </summary>
                public string _Cuenta
                {
                    get { return _cCuenta; }
                    set
                    {
                        // Saves the name before validation so a rejected long code can put it
                        // back.
                        string lcName = _Nombre;

                        // Without a parent the value is stored as given, with no normalising or
                        // lookup.
                        if (loParent != null)
                        {
                            // A blank value is swapped for the current code, so an attached row
                            // cannot have its account cleared through this setter.
                            if (!string.IsNullOrWhiteSpace(value))
                            {
                                // Runs the code through FUNCTIONS._Punto_Por_Ceros with 0 and
                                // trims it, so the length test below sees the processed code.
                                value = FUNCTIONS._Punto_Por_Ceros(value.ToString(), 0).Trim();
                                // Codes longer than four characters go to the parent's field
                                // validation; four or fewer are treated as level 1 to 4 codes.
                                if (value.Length > 4)
                                {
                                    // A true result from CamposTRel_Validar_Valor keeps the
                                    // previous code and restores the saved name.
                                    if (loParent.CamposTRel_Validar_Valor("_Cuenta", value, this))
                                    {
                                        value = _cCuenta;
                                        _Nombre = lcName;
                                    }
                                }
                                else//cuentas de nivel 1 2 3 i 4
                                {
                                    // On success the name returned by ValidarNivel1234 becomes the
                                    // row name; on failure the old code stays and the grid shows
                                    // an error.
                                    if (ValidarNivel1234(value, out string msgName))
                                        _Nombre = msgName;
                                    else
                                    {
                                        value = _cCuenta;
                                        loParent._ManteGrid._Show_Error_Message("El valor introducido no se corresponde a una cuenta contable o a un nivel");
                                    }
                                }
                            }
                            else
                                value = _cCuenta;

                        }

                        // Assignment happens only on change, so rejected values leave the field
                        // untouched.
                        if (_cCuenta != value)
                        {
                            _cCuenta = value;
                        }
                    }
                }

                /// <summary>
                /// The getter trims, while the setter stores the value as given.
                /// </summary>
                public string _Nombre { get { return _cNombre.Trim(); } set { _cNombre = value; } }
                public decimal _Apertura { get { return _nApertura; } set { _nApertura = value; } }
                public decimal _Cierre { get { return _nCierre; } set { _nCierre = value; } }
                public decimal _Anual { get { return _nAnual; } set { _nAnual = value; } }
                public decimal _Enero { get { return _nEnero; } set { _nEnero = value; } }
                public decimal _Febrero { get { return _nFebrero; } set { _nFebrero = value; } }
                public decimal _Marzo { get { return _nMarzo; } set { _nMarzo = value; } }
                public decimal _Abril { get { return _nAbril; } set { _nAbril = value; } }
                public decimal _Mayo { get { return _nMayo; } set { _nMayo = value; } }
                public decimal _Junio { get { return _nJunio; } set { _nJunio = value; } }
                public decimal _Julio { get { return _nJulio; } set { _nJulio = value; } }
                public decimal _Agosto { get { return _nAgosto; } set { _nAgosto = value; } }
                public decimal _Septiembre { get { return _nSeptiembre; } set { _nSeptiembre = value; } }
                public decimal _Octubre { get { return _nOctubre; } set { _nOctubre = value; } }
                public decimal _Noviembre { get { return _nNoviembre; } set { _nNoviembre = value; } }
                public decimal _Diciembre { get { return _nDiciembre; } set { _nDiciembre = value; } }
                public int _Mes { get { return _nMes; } set { _nMes = value; } }
                public decimal _Total
                {
                    // The getter always sums the twelve months, so a month edited after setting
                    // the total changes the shown total.
                    get { return _Enero + _Febrero + _Marzo + _Abril + _Mayo + _Junio + _Julio + _Agosto + _Septiembre + _Octubre + _Noviembre + _Diciembre; }
                    set
                    {
                        _nTotal = value;
                        decimal lResto = 0.0m;
                        ewMascara oMascara = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal);
                        // The yearly value is divided by 12 and rounded with the wc_grantotal
                        // mask, for example 100 gives 8.33 each month if that mask rounds to two
                        // decimals.
                        lResto = oMascara.Redondeo(value / 12);
                        _nEnero = lResto;
                        _nFebrero = lResto;
                        _nMarzo = lResto;
                        _nAbril = lResto;
                        _nMayo = lResto;
                        _nJunio = lResto;
                        _nJulio = lResto;
                        _nAgosto = lResto;
                        _nSeptiembre = lResto;
                        _nOctubre = lResto;
                        _nNoviembre = lResto;
                        // December takes whatever rounding leaves, so the months add up exactly to
                        // the value: with 8.33 for eleven months, December is 100 - 91.63 = 8.37.
                        _nDiciembre = value - (lResto * 11);
                    }
                }

                /// <summary>
                /// Stores the owning collection; a null parent turns off all checks in the _Cuenta
                /// setter.
                /// </summary>
                public object _Parent { get { return loParent; } set { loParent = (ContabilidadPresupuestariaCuentas)value; } }
                #endregion
                #region FUNCIONES
                /// <summary>
                /// An account row counts as complete only with both a budget code and an account
                /// code.
                /// </summary>
                public bool Fila_Plena() { return (!string.IsNullOrWhiteSpace(_Presupuestaria) && !string.IsNullOrWhiteSpace(_Cuenta)); }
                #endregion
            }
            ewMascara _oMascaraTPC = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc);
            public ContabilidadPresupuestariaCuentas()
            {
                CrearEstructura();
            }

            /// <summary>
            /// Builds the columns first, then sets the company and budget key values that the rows
            /// belong to.
            /// </summary>
            public ContabilidadPresupuestariaCuentas(string tcEmpresa, string tcCodigoContabilidad)
            {
                CrearEstructura();
                _Claves._Empresa._Valor = tcEmpresa;
                _Claves._Presupuestaria._Valor = tcCodigoContabilidad;
            }

            /// <summary>
            /// Declares the Gestion database table Contapre2 and registers each grid column with
            /// its visibility, storage, editing and mask settings.
            /// </summary>
            private void CrearEstructura()
            {
                _DataBase = "Gestion";
                _Tabla = "Contapre2";

                _AddCampoTRel("_Presupuestaria", "Presup", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                _AddCampoTRel("_Empresa", "Empresa", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                // The account column is the only visible editable text column; the settings below
                // attach its lookup, browser and maintenance buttons.
                var _Cuenta = _AddCampoTRel("_Cuenta", "Cuenta", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Cuenta");
                // The same account may not appear twice in the grid.
                _Cuenta._PermiteDuplicados = false;
                // Typed codes are looked up by Codigo in the Cuentas table of Gestion, and the
                // Nombre found is written into _Nombre.
                _Cuenta._Validar_Dato_BaseDatos = "Gestion";
                _Cuenta._Validar_Dato_Tabla = "Cuentas";
                _Cuenta._Validar_Dato_Clave = "Codigo";
                _Cuenta._Validar_Dato_Campos = "Nombre";
                // The lookup also runs while rows are loading, so names are filled in for stored
                // rows.
                _Cuenta._Validar_Asignar_Cargando = true;
                _Cuenta._ExpandirPunto = true;
                _Cuenta._Validar_Dato_CampoTRel_Asignar = "_Nombre";
                _Cuenta._Browser = new btBrowCuenta();
                _Cuenta._Mante = new btManteCuentas();
                _AddCampoTRel("_Nombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre");
                // Each month column is visible, saved and editable, formatted with the wc_total
                // mask and defaulting to zero.
                _AddCampoTRel("_Enero", "Ene", true, true, true, "Enero", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total), Decimal.Zero);
                _AddCampoTRel("_Febrero", "Feb", true, true, true, "Febrero", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total), Decimal.Zero);
                _AddCampoTRel("_Marzo", "Mar", true, true, true, "Marzo", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total), Decimal.Zero);
                _AddCampoTRel("_Abril", "Abr", true, true, true, "Abril", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total), Decimal.Zero);
                _AddCampoTRel("_Mayo", "May", true, true, true, "Mayo", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total), Decimal.Zero);
                _AddCampoTRel("_Junio", "Jun", true, true, true, "Junio", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total), Decimal.Zero);
                _AddCampoTRel("_Julio", "Jul", true, true, true, "Julio", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total), Decimal.Zero);
                _AddCampoTRel("_Agosto", "Ago", true, true, true, "Agosto", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total), Decimal.Zero);
                _AddCampoTRel("_Septiembre", "Sep", true, true, true, "Septiembre", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total), Decimal.Zero);
                _AddCampoTRel("_Octubre", "Oct", true, true, true, "Octubre", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total), Decimal.Zero);
                _AddCampoTRel("_Noviembre", "Nov", true, true, true, "Noviembre", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total), Decimal.Zero);
                _AddCampoTRel("_Diciembre", "Dic", true, true, true, "Diciembre", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total), Decimal.Zero);
                // Opening, closing and yearly amounts are saved and editable but not shown.
                _AddCampoTRel("_Apertura", "Apertura", false, true, true, "Apertura", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total), Decimal.Zero);
                _AddCampoTRel("_Cierre", "Cierre", false, true, true, "Cierre", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total), Decimal.Zero);
                _AddCampoTRel("_Anual", "Anual", false, true, true, "Anual", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total), Decimal.Zero);
                // Total is shown and editable but not saved; typing in it runs the _Total setter,
                // which rewrites the twelve saved month values.
                _AddCampoTRel("_Total", "", true, false, true, "Total", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal), Decimal.Zero);
            }
        }
        #endregion
    }
}
