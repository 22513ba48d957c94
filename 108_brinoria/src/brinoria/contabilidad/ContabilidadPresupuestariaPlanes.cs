/*
 * Holds one row of a budget plan grid: its level 1 analytic code, its percentage, and a total over
 * matching rows. When the row has a parent, the code setter validates input through that parent
 * and reports errors on the parent's grid. An accepted code is used to rebuild the combined
 * analytic code and its name. Any stored change calls loParent._Exportar_Null. _Porcentaje1 is
 * recomputed from the parent's _Items on every read, so it tracks the other rows without stored
 * state.
 */
using System;
using System.Linq;
using System.Data;
using brinoria.db;
using brinoria.ewbase;
using d = brinoria.@global;
using brinoria.functions;
using brinoria.objetos.UserControls;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public partial class ContabilidadPresupuestaria
    {
        public partial class ContabilidadPresupuestariaPlanes : ewManteTRel<ContabilidadPresupuestariaPlanes.ContabilidadPresupuestariaPlan, ContabilidadPresupuestariaPlanes.Clave>
        { 
            public partial class ContabilidadPresupuestariaPlan : interficies.ILinTRel, interficies.INivelAnaliticoTRel
            {
                /// <summary>
                /// Written from its caller, the plan's level 1 codes with their names: the name of
                /// the level 1 analytic code (SECUNDAR).
                /// </summary>
                public string _NombreSecundaria
                {
                    // Computed on every read from the current level 1 code, so it always matches
                    // _Secundaria and is never stored.
                    get { return brinoria.functions.FUNCTIONS._AnalitNombre(_Secundaria); }
                }


                /// <summary>
                /// Rejected input leaves _cSecnivel1 unchanged, either by returning early or by
                /// resetting value to the old code before the final compare.
                /// </summary>
                public string _Secundaria
                {
                    get
                    {                       
                        return _cSecnivel1;
                    }
                    set
                    {
                        // Rows without a parent skip all validation and go straight to the
                        // assignment below.
                        if (_cSecnivel1 != value && loParent != null)
                        {
                            object oCtas;

                            if (value != null && !String.IsNullOrWhiteSpace(value))
                            {
                               
                                // Runs before the SecundariaValida check. If that check fails, the
                                // setter returns and nothing is assigned.
                                _AsignarPlanAnalitico();
                                //Comprobar el código secundario1
                                if (!SecundariaValida(value, "2", _Plancont)) return;

                                CuentaSecundaria loSecundariaIntroducida = new CuentaSecundaria(value);
                                // Saved so the displayed name can be restored when the input is
                                // rejected below.
                                string lcNombreActual = _Nombre;

                                 // When the parent's check returns true, the typed value is
                                 // replaced by the current code. If _ImputarPor is 0 and that code
                                 // is blank, the level 2 code and its name are cleared.
                                 if (loParent.CamposTRel_Validar_Valor("_Secundaria", value, this, out oCtas))
                                 {
                                     value = _cSecnivel1;
                                     if (d.EW_GLOBAL._Empresa._ImputarPor == 0 && string.IsNullOrWhiteSpace(_cSecnivel1)){
                                         _cSecnivel2 = string.Empty;
                                         _cNombre2 = string.Empty;
                                     } 
                                 }else{
                                     // Only level 1 accounts are accepted. The message depends on
                                     // _ImputarPor: 0 reports a missing code, any other value
                                     // reports a wrong level.
                                     if (loSecundariaIntroducida._NivelCuenta != CuentaSecundaria.NivelCuenta.Nivel1)
                                     {

                                         value = _cSecnivel1;
                                         loParent._ManteGrid._Show_Error_Message((d.EW_GLOBAL._Empresa._ImputarPor == 0 ? "El código analítico indicado no existe." : "La cuenta introducida no es de nivel 1."));
                                         _Nombre = lcNombreActual;
                                     }

                                     else
                                     {
                                         // The plan-definition check is skipped while the parent
                                         // is loading, so stored rows are not rejected during
                                         // load.
                                         if (_lSoloNivelesDefinidos && !loParent._bIsLoading && !String.IsNullOrWhiteSpace(value) && !CONTABILIDAD._ExisteNivelAnaliticoPlan(_Plancont, CuentaSecundaria.NivelCuenta.Nivel1, value))
                                         {
                                             value = _cSecnivel1;
                                             loParent._ManteGrid._Show_Error_Message((d.EW_GLOBAL._Empresa._ImputarPor == 0 ? "El código" : "El nivel ") + value + " introducido no está definido en el plan analítico " + _Plancont.Trim() + ".");
                                             _Nombre = lcNombreActual;

                                         } else
                                         {
                                            // The accepted code comes from the out value of
                                            // CamposTRel_Validar_Valor, not from the raw input.
                                            value = oCtas.ToString();
                                         }
                                     }


                                 }
                                 

                                // Keeps the existing format of the combined code. For example,
                                // level 1 "A1" with _Secnivel2 "B2" gives "A1.B2", and a blank
                                // level 1 gives an empty code. Without a dot, the code is the
                                // level 1 value alone.
                                if (_CodAnalit.Contains("."))
                                {
                                    _cCodAnalit = !String.IsNullOrWhiteSpace(value)
                                                  ? value + "." + _Secnivel2
                                                  : String.Empty;
                                }
                                else
                                {
                                    _cCodAnalit = value;
                                }

                                _cNomAnalit = FUNCTIONS._AnalitNombre(_cCodAnalit);

                                 


                            }
                            else
                            {
                                // Blank or null input still goes through SecundariaValida, using
                                // an empty string. If that passes, the code and the name are both
                                // stored as empty.
                                if (!SecundariaValida(value ?? "", "2", _Plancont)) return;
                                value = "";
                                _Nombre = "";
                            }
                           
                        }

                        // Assigning only on a real change keeps _Exportar_Null from firing on
                        // repeated or rejected values.
                        if (_cSecnivel1 != value)
                        {
                            
                            _cSecnivel1 = value;
                            if (loParent != null) loParent._Exportar_Null();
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
                        if (value != _nPorcentaje)
                        {
                            _nPorcentaje = value;
                            if (loParent != null) loParent._Exportar_Null();
                        }
                    }
                }

                public decimal _Porcentaje1
                {
                    get
                    {
                        // Adds up _Porcentaje over every parent item with the same trimmed level 1
                        // code and the same plan, this row included. For example, rows at 30 and
                        // 20 under "A1" in one plan both show 50.
                        var query = ((ContabilidadPresupuestariaPlanes)_Parent)._Items
                            .Where(x => x._Secundaria.Trim() == this._Secundaria.Trim() &&
                                    x._Plancont == _Plancont);

                        _nPorcentaje1 = 0;
                        foreach (var item in query)
                        {
                            _nPorcentaje1 += item._Porcentaje;
                        }

                        return _nPorcentaje1;
                    }
                    // Any value set here is overwritten on the next read. Unlike _Porcentaje, it
                    // does not notify the parent.
                    set
                    {
                        if (value != _nPorcentaje1)
                        {
                            _nPorcentaje1 = value;
                        }
                    }
                }

            }

        }             
    }
}
