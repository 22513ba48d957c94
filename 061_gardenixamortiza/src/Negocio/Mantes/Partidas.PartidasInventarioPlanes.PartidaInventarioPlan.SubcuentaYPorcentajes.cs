/*
 * Validates and stores the level-1 analytic subaccount of an inventory plan line, and exposes the
 * line's own percentage and the total percentage of its subaccount. The _Secundaria setter checks
 * the new code against the plan, the parent's field validation, the account level and the defined
 * levels. It then rebuilds the combined analytic code and name and stores the code. _Porcentaje1
 * is recomputed on each read from the sibling lines held by the parent. A stored change to
 * _Secundaria or _Porcentaje calls loParent._Exportar_Null.
 */
using System;
using System.Linq;
using brinoria.global;
using brinoria.objetos.UserControls;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.functions;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.contabilidad;
using System.Data;
using ReadOnly = System.ComponentModel.ReadOnlyAttribute;
using CallaBex.S50.ValidationsAttribute;

namespace gardenix.amortiza.Negocio.Mantes
{
    public partial class Partidas : ewMante, IGridPlanesAnaliticos
    {
        public partial class PartidasInventarioPlanes : ewManteTRel<Partidas.PartidasInventarioPlanes.PartidaInventarioPlan, Partidas.PartidasInventarioPlanes.Clave>
        {
            public partial class PartidaInventarioPlan : ILinTRel, INivelAnaliticoTRel
            {
                /// <summary>
                /// Key column of at most 20 characters, whose entry is obligatory and tied to
                /// _Plancont.
                /// </summary>
                [nombreFormato("Subcuenta analítica", 20, null, "", "Secnivel1", 3, true, null, false)]
                [KeyProperty(true, false, false)]
                [cEnmascaraR("", null, "20X", -2, false, false, false, null, "")]
                [tipoEntrada(TipoEntrada.Obligatoria, new string[] { "_Plancont" })]
                [nCharactersLimit(20)]
                [FormatExcel(cAlineacion = "Left")]
                public string _Secundaria
                {
                    get { return _cSecnivel1; }
                    set
                    {

                        // Validation runs only for a changed value on a line attached to a parent;
                        // a detached line goes straight to the store step below.
                        if (_cSecnivel1 != value && loParent != null)
                        {
                            // Starts as the typed value and is replaced by the out value of
                            // CamposTRel_Validar_Valor, which the accepted branch stores.
                            var ValorValidacion = (object)value;

                            if (ValorValidacion != null && !string.IsNullOrWhiteSpace(value))
                            {
                                //No dejar asignar el valor de la secundaria si el plan analítico no existe
                                _AsignarPlanAnalitico();

                                // A code rejected here returns at once, so no field, including the
                                // stored subaccount, changes.
                                if (!SecundariaValida(value, "2", _Plancont))
                                {
                                    return;
                                }
                                CuentaSecundaria oCuenta = new CuentaSecundaria(value);
                                var _Nombre_Anterior = _Nombre;
                                // A true result keeps the previous code; with _ImputarPor 0 and no
                                // previous code, the level-2 code and name are also blanked.
                                if (loParent.CamposTRel_Validar_Valor("_Secundaria", value, this, out ValorValidacion))
                                {
                                    //Restauramos el valor anterior
                                    value = _cSecnivel1;

                                    if (EW_GLOBAL._Empresa._ImputarPor == 0 && string.IsNullOrWhiteSpace(_cSecnivel1))
                                    {
                                        _cSecnivel2 = string.Empty;
                                        _cNombre2 = string.Empty;
                                    }
                                }
                                else if (oCuenta._NivelCuenta != CuentaSecundaria.NivelCuenta.Nivel1)
                                {
                                    //Restauramos el valor anterior
                                    value = _cSecnivel1;
                                    // _ImputarPor picks the message: 0 reports an unknown code,
                                    // any other value a wrong level.
                                    loParent._ManteGrid._Show_Error_Message(EW_GLOBAL._Empresa._ImputarPor == 0 ? "El código analítico indicado no existe." : "La cuenta introducida no es de nivel 1.");

                                    // Restores the name as it was before this assignment began.
                                    _Nombre = _Nombre_Anterior;
                                }
                                else if (_lSoloNivelesDefinidos && !loParent._bIsLoading && !string.IsNullOrWhiteSpace(value) && !CONTABILIDAD._ExisteNivelAnaliticoPlan(_Plancont, CuentaSecundaria.NivelCuenta.Nivel1, value))
                                {
                                    //Restauramos el valor anterior
                                    value = _cSecnivel1;

                                    loParent._ManteGrid._Show_Error_Message((EW_GLOBAL._Empresa._ImputarPor == 0 ? "El código" : "El nivel ") + value + " introducido no está definido en el plan analítico " + _Plancont.Trim() + ".");
                                    _Nombre = _Nombre_Anterior;
                                }
                                else
                                {
                                    // Only this branch takes the validated value, which may differ
                                    // from what was typed.
                                    value = ValorValidacion.ToString();
                                }

                                // Every branch above reaches this step, so a kept previous code
                                // also rebuilds the combined code. A dotted form joins both
                                // levels: level 1 "A10" and level 2 "B2" give "A10.B2", and an
                                // empty level 1 gives an empty code.
                                if (_CodAnalit.Contains("."))
                                {
                                    _cCodAnalit = (!string.IsNullOrWhiteSpace(value)) ? value + "." + _Secnivel2 : string.Empty;
                                }
                                else
                                {
                                    _cCodAnalit = value;
                                }

                                // The analytic name is always derived from the combined code, not
                                // from level 1 alone.
                                _cNomAnalit = FUNCTIONS._AnalitNombre(_cCodAnalit);
                            }
                            else
                            {
                                // Null or blank input clears both the code and the name.
                                value = "";
                                _Nombre = "";
                            }
                        }
                        // Only an actual change is stored and reported to the parent.
                        if (_cSecnivel1 != value)
                        {
                            _cSecnivel1 = value;
                            if (loParent != null)
                                loParent._Exportar_Null();
                        }
                    }
                }

                [nombreFormato("% Partida", 20, null, "Menor del valor total.", "Porcentaje", 2, true, null, false)]
                [cEnmascaraR("", null, "XXX.X", -58, false, false, true, null, "")]
                [cColumnaWidth(70)]
                [ReadOnly(true)]
                [ewValidation(ChecksEnum.NotNull)]
                public decimal _Porcentaje1
                {
                    get
                    {
                        // Sums _Porcentaje over every parent line with the same trimmed subaccount
                        // and the same plan, this line included; lines at 30 and 45 on one
                        // subaccount give 75 on both.
                        var Items_Partida = ((PartidasInventarioPlanes)_Parent)._Items.Where(x => x._Secundaria.Trim() == _Secundaria.Trim() && x._Plancont == _Plancont);

                        // Reset before summing so repeated reads do not accumulate; with no
                        // matching line the result is 0.
                        _nPorcentaje1 = 0;
                        foreach(var item in Items_Partida)
                        {
                            _nPorcentaje1 += item._Porcentaje;
                        }

                        return _nPorcentaje1;
                    }
                    // Stores into the cache only; the next read recomputes it and overwrites the
                    // stored value.
                    set
                    {
                        if (value != _nPorcentaje1)
                        {
                            _nPorcentaje1 = value;
                        }
                    }
                }
                public decimal _Porcentaje
                {
                    get { return _nPorcentaje; }
                    set
                    {
                        // A changed share is stored and reported to the parent; sibling totals in
                        // _Porcentaje1 reflect it on their next read.
                        if (value != _nPorcentaje)
                        {
                            _nPorcentaje = value;
                            if (loParent != null)
                                loParent._Exportar_Null();
                        }
                    }
                }
            }
        }
    }
}
