/*
 * Validates and applies user edits to the plan, the level-2 code and the derived analytic fields
 * of one row in an asset item's analytic plan grid. Each setter first checks the new value against
 * the owning grid (loParent) through CamposTRel_Validar_Valor and the level and plan rules. When a
 * check fails, it keeps the stored value and, for some checks, shows a message. Accepted changes
 * go into the backing fields and are followed by loParent._Exportar_Null(). The company-wide
 * _ImputarPor mode selects between analytic-code and account-level wording and behaviour. The
 * first-row properties guard against blanking the first level-1 entry of a plan.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using brinoria.contabilidad;
using brinoria.ewbase;
using static brinoria.functions.FUNCTIONS;
using static brinoria.@global.EW_GLOBAL;
using brinoria.interficies;
using System.Windows.Forms;

namespace gardenix.amortiza.Negocio.Mantes
{
    public partial class Partidas : ewMante, IGridPlanesAnaliticos
    {
        public partial class PartidasInventarioPlanes : ewManteTRel<PartidasInventarioPlanes.PartidaInventarioPlan, PartidasInventarioPlanes.Clave>
        {
            public partial class PartidaInventarioPlan : ILinTRel, INivelAnaliticoTRel
            {
                // loParent, the backing fields, _Empresa, _Secundaria and _Parent stand once in the fuller
                // pieces: Partidas_InventarioPlanes.cs, Partidas.PartidasInventarioPlanes.PartidaInventarioPlan.SubcuentaYPorcentajes.cs and Partidas.PartidasInventarioPlanes.PartidaInventarioPlan.CamposYAsignacionPlan.cs.

                public String _Secnivel2 {
                    get { return _cSecnivel2; }
                    set {
                        // Checks run only when the value changes and the row belongs to a grid;
                        // without a parent the value is stored exactly as given.
                        if (_cSecnivel2 != value && loParent != null)
                        {

                            object nuevoValor = value;

                            if (value != null && !string.IsNullOrWhiteSpace(value))
                            {

                                // In mode 1 the level-1 account and the plan are assigned before
                                // the level-2 value is checked.
                                if (((dynamic)brinoria.@global.EW_GLOBAL._Empresa)._ImputarPor == 1)
                                {
                                    _AsignarCuentaNivel1YPlan();
                                }

                                // A rejected value leaves every field untouched, because the
                                // setter returns before anything is stored.
                                if (!this.Secnivel2Valida(value))
                                {
                                    return;
                                }

                                var loCuentaSec = new CuentaSecundaria(value);

                                // Kept so the displayed name can be restored when the new code is
                                // refused.
                                var cAnalitOriginal = this._Nombre2;

                              
                                // When this call returns true, the entered value is dropped and
                                // the current _cSecnivel2 is kept.
                                if (loParent.CamposTRel_Validar_Valor("_Secnivel2", value, this, out nuevoValor))
                                {
                                    value = this._cSecnivel2;

                                    // In mode 0, if no level-2 code was set before, the level-1
                                    // code and its name are cleared as well.
                                    if (((dynamic)brinoria.@global.EW_GLOBAL._Empresa)._ImputarPor == 0 && string.IsNullOrWhiteSpace(_cSecnivel2))
                                    {
                                        _cSecnivel1 = string.Empty;
                                        _cNombre = string.Empty;
                                    }

                                }                                
                                else if (loCuentaSec._NivelCuenta != CuentaSecundaria.NivelCuenta.Nivel2)
                                {
                                    // A code whose level is not 2 is refused the same way, with
                                    // the message worded for analytic codes in mode 0 and for
                                    // accounts in any other mode.
                                    value = this._cSecnivel2;

                                    if (((dynamic)brinoria.@global.EW_GLOBAL._Empresa)._ImputarPor == 0 && string.IsNullOrWhiteSpace(_cSecnivel2))
                                    {
                                        _cSecnivel1 = string.Empty;
                                        _cNombre = string.Empty;
                                    }

                                    loParent._ManteGrid._Show_Error_Message(((dynamic)brinoria.@global.EW_GLOBAL._Empresa)._ImputarPor == 0 ? "El código analítico indicado no existe."
                                                                                     : "La cuenta introducida no es de nivel 2.");
                                    this._Nombre2 = cAnalitOriginal;
                                }
                                //Comprueba si el valor introducido de secundaria existe en el plan sin pulsar intro
                                else if (_lSoloNivelesDefinidos && !loParent._bIsLoading && !string.IsNullOrWhiteSpace(value) && !(CONTABILIDAD._ExisteNivelAnaliticoPlan(_Plancont, CuentaSecundaria.NivelCuenta.Nivel2, value)))
                                {
                                    // Reached only when _lSoloNivelesDefinidos is set and the grid
                                    // is not loading: a level-2 value missing from plan _Plancont
                                    // is refused, and the previous value and name are restored.
                                    loParent._ManteGrid._Show_Error_Message((((dynamic)brinoria.@global.EW_GLOBAL._Empresa)._ImputarPor == 0 ? "El código" : "El nivel ") + value + " introducido no está definido en el plan analítico " + _Plancont.Trim() + ".");
                                    value = this._cSecnivel2;
                                    this._Nombre2 = cAnalitOriginal;
                                }
                                else
                                {
                                    // Every check passed, so the value returned by the validation
                                    // call is taken.
                                    value = nuevoValor.ToString();
                                }

                                // Builds the combined code from the trimmed _Secundaria and the
                                // level-2 value. For _Secundaria "100" and value "20" it becomes
                                // "100.20"; with an empty value it is _Secundaria alone. Its name
                                // is then looked up from that code.
                                this._cCodAnalit = !string.IsNullOrEmpty(value) ? _Secundaria.ToString().Trim() + "." + value : _Secundaria.ToString();
                                this._cNomAnalit = _AnalitNombre(this._cCodAnalit);

                            }
                            else
                            {
                                // Blank input clears both the level-2 code and its name.
                                value = "";
                                this._Nombre2 = "";
                            }
                        }

                        // Storing and notifying happen only on a real change, so a reverted value
                        // triggers no _Exportar_Null call.
                        if (_cSecnivel2 != value) 
                        {
                            _cSecnivel2 = value;
                            loParent?._Exportar_Null();
                        }
                    }
                }

                public String _Nombre2
                {
                    get { return _cNombre2.Trim(); }
                    set { this._cNombre2 = value; }
                }

                public String _Plancont
                {
                    get { return _cPlancont; }
                    set
                    {
                        if (loParent != null)
                        {
                            // Called with level "1", so the removal guard in SecundariaValida,
                            // which acts only for level "2", never blocks here.
                            if (!this.SecundariaValida(value, "1"))
                            {
                                return;
                            }

                            object nuevoValor = value;
                            if (value != null && !string.IsNullOrWhiteSpace(value))
                            {

                                string cNombrePlanOriginal = this._NombrePlan;

                                // As with the level-2 code, a true result keeps the current plan
                                // and restores its name.
                                if (loParent.CamposTRel_Validar_Valor("_Plancont", value, this, out nuevoValor))
                                {
                                    value = this._cPlancont;
                                    this._NombrePlan = cNombrePlanOriginal;
                                }
                                else
                                {
                                    value = nuevoValor.ToString();
                                }

                            }
                            else
                            {
                                // Blank input clears the plan and its name.
                                value = "";
                                this._NombrePlan = "";
                            }
                        }

                        if (value != _cPlancont)
                        {
                            _cPlancont = value;
                            loParent?._Exportar_Null();

                            // Once a plan is set, the grid's lookup browsers are restricted: the
                            // _Secundaria column offers level-1 entries and the _Secnivel2 column
                            // offers level-2 entries.
                            if (!string.IsNullOrWhiteSpace(_cPlancont) && loParent != null)
                            {
                                loParent._ListDefCampos["_Secundaria"]._Browser._Condicion = " nivel = 1 ";
                                loParent._ListDefCampos["_Secnivel2"]._Browser._Condicion = " nivel = 2 ";
                            }
                        }
                    }
                }

                public String _NombrePlan
                {
                    get { return _cNombrePlan.Trim(); }
                    set { _cNombrePlan = value; }
                }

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

                public bool _PrimeraSecundaria
                {
                    get
                    {
                        var loInventarioPlanes = (PartidasInventarioPlanes)_Parent;

                        // True when this row is the first among rows sharing its plan and trimmed
                        // _Secundaria. For rows A and B, both with plan P and secundaria "100", A
                        // gives true and B gives false. A row missing from the list gets index -1
                        // and so false. With no rows at all, the result is true only for a blank
                        // _Secundaria.
                        return loInventarioPlanes._Items.Count > 0 ? loInventarioPlanes._Items.Where(lin => lin._Plancont == this._Plancont && lin._Secundaria.Trim() == this._Secundaria.Trim()).ToList().IndexOf(this) == 0
                                                                    : String.IsNullOrWhiteSpace(_Secundaria) ? true : false;
                    }
                }

                public bool _PrimerPlan
                {
                    get
                    {
                        var loInventarioPlanes = (PartidasInventarioPlanes)_Parent;

                        // Applies the same rule keyed on the plan alone, so it is true only for
                        // the first row of each plan.
                        return loInventarioPlanes._Items.Count > 0 ? loInventarioPlanes._Items.Where(lin => lin._Plancont == this._Plancont).ToList().IndexOf(this) == 0
                                                                    : String.IsNullOrWhiteSpace(_Plancont) ? true : false;
                    }
                }


                /// <summary>
                /// Returns false, after a warning, only when all of these hold: the first level-1
                /// entry of a plan is being blanked, the level is "2", it currently holds a value,
                /// and other rows of that plan follow its first row. Every other call passes.
                /// </summary>
                private bool SecundariaValida(string tcSecundaria, string tcNivell, string tcCuenta = "")
                {
                    //Comprobamos que no se puede eliminar la primera cuenta secundaria de la lista en los planes analíticos si existe alguna de nivel 2
                    if (string.IsNullOrWhiteSpace(tcSecundaria)
                        && this._PrimeraSecundaria
                        && tcNivell == "2"
                        && (tcSecundaria.Trim() != Convert.ToString(this._Secundaria).Trim())
                        && loParent._Items.Where(lin => lin._Plancont == this._Plancont && lin._PrimerPlan == false).ToList().Count > 0)
                    {
                        _MessageBox("No está permitida la eliminación, existen cuentas de nivel 1, 2 asociadas al mismo plan contable " + this._Plancont.Trim(), "Planes analíticos", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }

                    return true;

                }

            }
        }
    }
}
