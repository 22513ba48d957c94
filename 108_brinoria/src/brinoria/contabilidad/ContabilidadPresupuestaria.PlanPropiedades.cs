/*
 * Keeps the second-level analytic code and the analytic plan of one grid line consistent with the
 * parent grid. The setters check each new value through the parent's field validation and the
 * company's imputation mode. They then accept the value, take the value the parent returns, or
 * keep the stored value and restore the previous name. Accepted second-level codes rebuild the
 * combined analytic code and its name, and any change to either field calls the parent's
 * _Exportar_Null. Without a parent, both setters store the value unchecked.
 */
using System;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.@global;
using System.Data.Common;

namespace brinoria.contabilidad
{
    public partial class ContabilidadPresupuestaria : ewMante, IGridPlanesAnaliticos
    {
         public partial class ContabilidadPresupuestariaPlanes : ewManteTRel<ContabilidadPresupuestariaPlanes.ContabilidadPresupuestariaPlan, ContabilidadPresupuestariaPlanes.Clave>
        {
            public partial class ContabilidadPresupuestariaPlan : ILinTRel, INivelAnaliticoTRel
            {
                public string _Secnivel2
                {
                    get { return _cSecnivel2; }
                    set
                    {
                        // Validation runs only when the value differs and a parent exists;
                        // otherwise control falls through to the plain assignment at the end of
                        // the setter.
                        if (_cSecnivel2 != value && loParent != null)
                        {
                            object lVal = value;
                            if (lVal != null && !string.IsNullOrWhiteSpace(value))
                            {
                                // When _ImputarPor is 1, the level-1 account and plan are assigned
                                // before the level-2 value is checked.
                                if (EW_GLOBAL._Empresa._ImputarPor == 1)
                                    _AsignarCuentaNivel1YPlan();

                                // Returning here skips the final assignment, so _cSecnivel2 keeps
                                // its old value.
                                if (!Secnivel2Valida(value))
                                    return;

                                CuentaSecundaria lSecnivel2 = new CuentaSecundaria(value);
                                // The previous second-level name is saved so it can be put back
                                // when the new code is refused.
                                string cNombreAnt = _Nombre2;
                                // A true result is treated as refusal: the stored code is kept. In
                                // mode 0, if no code is stored, level 1 and the name are also
                                // cleared.
                                if (loParent.CamposTRel_Validar_Valor("_Secnivel2", value, this, out lVal))
                                {
                                    value = _cSecnivel2;
                                    if (EW_GLOBAL._Empresa._ImputarPor == 0 && string.IsNullOrWhiteSpace(_cSecnivel2))
                                    {
                                        _cSecnivel1 = string.Empty;
                                        _cNombre = string.Empty;
                                    }
                                }
                                else if (lSecnivel2._NivelCuenta != CuentaSecundaria.NivelCuenta.Nivel2)
                                {
                                    value = _cSecnivel2;
                                    if (EW_GLOBAL._Empresa._ImputarPor == 0 && string.IsNullOrWhiteSpace(_cSecnivel2))
                                    {
                                        _cSecnivel1 = string.Empty;
                                        _cNombre = string.Empty;
                                    }
                                    loParent._ManteGrid._Show_Error_Message(EW_GLOBAL._Empresa._ImputarPor == 0 ? "El código analítico indicado no existe." : "La cuenta introducida no es de nivel 2.");
                                    _Nombre2 = cNombreAnt;
                                }
                                else if (_lSoloNivelesDefinidos && !loParent._bIsLoading && !string.IsNullOrWhiteSpace(value) &&
                                            !CONTABILIDAD._ExisteNivelAnaliticoPlan(_Plancont, CuentaSecundaria.NivelCuenta.Nivel2, value))
                                {
                                    loParent._ManteGrid._Show_Error_Message((EW_GLOBAL._Empresa._ImputarPor == 0 ? "El código " : "El nivel ") +
                                                                            value + " introducido no está definido en el plan analítico " + _Plancont.Trim() + ".");
                                    value = _cSecnivel2;
                                    _Nombre2 = cNombreAnt;
                                }
                                else
                                {
                                    // On acceptance, the value returned by the parent validation
                                    // is used instead of the typed one.
                                    value = lVal.ToString();
                                }
                                // For example, _Secundaria 600 and value 01 give "600.01", and an
                                // empty value leaves only the secondary account. This also runs on
                                // the refused paths, using the restored code.
                                _cCodAnalit = !string.IsNullOrEmpty(value) ? _Secundaria.ToString().Trim() + "." + value : _Secundaria.ToString();
                                _cNomAnalit = FUNCTIONS._AnalitNombre(_cCodAnalit);
                            }
                            else
                            {
                                // Blank or whitespace input clears both the code and its name.
                                value = "";
                                _Nombre2 = "";
                            }
                        }
                        // On the refused paths, value was reset to the stored code, so this
                        // comparison fails and _Exportar_Null is not called.
                        if (_cSecnivel2 != value)
                        {
                            _cSecnivel2 = value;
                            if (loParent != null)
                                loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// The getter trims, while the stored field keeps whatever was assigned;
                /// _NombrePlan, _CodAnalit and _NomAnalit follow the same pattern.
                /// </summary>
                public string _Nombre2 { get { return _cNombre2.Trim(); } set { _cNombre2 = value; } }
                public string _Plancont
                {
                    get
                    {
                        return _cPlancont;
                    }
                    set
                    {
                        if (loParent != null)
                        {
                            // SecundariaValida is checked with "1" and an empty string before
                            // anything else, and failure leaves the plan unchanged.
                            if (!SecundariaValida(value, "1", ""))
                                return;

                            object lVal = value;
                            if (lVal != null && !string.IsNullOrWhiteSpace(value))
                            {
                                string cNombrePlanAnt = _NombrePlan;
                                // The convention matches _Secnivel2: true keeps the old plan and
                                // restores its name, while false takes the parent's returned
                                // value.
                                if (loParent.CamposTRel_Validar_Valor("_Plancont", value, this, out lVal))
                                {
                                    value = _cPlancont;
                                    _NombrePlan = cNombrePlanAnt;
                                }
                                else
                                {
                                    value = lVal.ToString();
                                }
                            }
                            else
                            {
                                value = "";
                                _NombrePlan = "";
                            }
                        }
                        if (value != _cPlancont)
                        {
                            _cPlancont = value;
                            // loParent is used here only when present, as in the guard above.
                            if (loParent != null)
                                loParent._Exportar_Null();
                            // Once a non-blank plan is set, the lookup browsers for _Secundaria
                            // and _Secnivel2 are limited to levels 1 and 2. Clearing the plan
                            // leaves the earlier conditions in place.
                            if (loParent != null && !string.IsNullOrWhiteSpace(_cPlancont))
                            {
                                loParent._ListDefCampos["_Secundaria"]._Browser._Condicion = " nivel = 1 ";
                                loParent._ListDefCampos["_Secnivel2"]._Browser._Condicion = " nivel = 2 ";
                            }
                        }
                    }
                }
                public string _NombrePlan { get { return _cNombrePlan.Trim(); } set { _cNombrePlan = value; } }

                public string _CodAnalit
                {
                    get { return _cCodAnalit.Trim(); }
                    set { _cCodAnalit = value; }
                }

                public string _NomAnalit
                {
                    get { return _cNomAnalit.Trim(); }
                    set { _cNomAnalit = value; }
                }
            }
        }
    }
}
