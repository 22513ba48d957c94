/*
 * Keeps one row of an inventory item's analytic-plan grid, and fills it in or checks it from the
 * row just above it in the parent's _Items list. These steps run only while this row is still
 * blank and its first-entry flag is true. If the row above has a level-1 account, its plan is
 * passed on. If it has both levels, its level-1 account is passed on as well. If it has level 1
 * but no level 2, a new level-2 entry is refused.
 */
using System;
using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.@global;

namespace gardenix.amortiza.Negocio.Mantes
{
    public partial class Partidas : brinoria.ewbase.ewMante, IGridPlanesAnaliticos
    {
        public partial class PartidasInventarioPlanes : ewManteTRel<PartidasInventarioPlanes.PartidaInventarioPlan, PartidasInventarioPlanes.Clave>
        {
            
            public partial class PartidaInventarioPlan : ILinTRel, INivelAnaliticoTRel
            {
                /// <summary>
                /// Both flags are read from global variables once, when the row object is created,
                /// so a later change to those variables does not reach existing rows.
                /// </summary>
                private readonly bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
                private readonly bool _lSoloNivelesDefinidos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solonivdef"));
                private string _cEmpresa = "";
                private string _cCuenta = "";
                private string _cReferencia = "";
                private string _cNombre = "";
                private string _cSecnivel1 = "";
                private string _cSecnivel2 = "";
                private string _cNombre2 = "";
                private string _cPlancont = "";
                private string _cNombrePlan = "";
                private string _cCodAnalit = "";
                private string _cNomAnalit = "";
                /// <summary>
                /// The setter casts to PartidasInventarioPlanes, so assigning an object of another
                /// type throws InvalidCastException.
                /// </summary>
                public Object _Parent { get { return loParent; } set { loParent = (PartidasInventarioPlanes)value; } }

                /// <summary>
                /// Returns false and shows a warning when this row is a blank first secondary entry
                /// and the row above holds a level-1 account without a level-2 account; in every
                /// other case it returns true.
                /// </summary>
                private bool Secnivel2Valida(string tcSecundaria)
                {
                    if (String.IsNullOrWhiteSpace(_Plancont) && String.IsNullOrWhiteSpace(_Secundaria) && _PrimeraSecundaria == true)
                    {
                        int posActual = loParent._Items.IndexOf(this);
                        // Index 0 has no previous row, so the first row passes unchecked; the
                        // guard also keeps posActual - 1 in range.
                        if (posActual > 0)
                        {
                            var posAnterior = loParent._Items[posActual - 1];
                            if (!String.IsNullOrWhiteSpace(posAnterior._cSecnivel1) && String.IsNullOrWhiteSpace(posAnterior._cSecnivel2))
                            {
                                FUNCTIONS._MessageBox("No está permitida la inserción de una cuenta de nivel 2 ya que existe un registro sin nivel 2 para el mismo plan y cuenta de nivel 1",
                                    "Planes analíticos",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                                return false;
                            }
                        }
                    }

                    return true;
                }

                protected internal void _AsignarPlanAnalitico()
                {
                    // Example: the row above has plan P1 and a level-1 account, and this row has
                    // no plan with _PrimerPlan true, so this row takes P1; if the row above has no
                    // level-1 account, nothing changes.
                    if (String.IsNullOrWhiteSpace(_Plancont) && _PrimerPlan == true)
                    {
                        int posActual = loParent._Items.IndexOf(this);
                        if (posActual > 0)
                        {
                            var posAnterior = loParent._Items[posActual - 1];
                            if (!String.IsNullOrWhiteSpace(posAnterior._cSecnivel1))
                            {
                                _cPlancont = posAnterior._Plancont;
                            }
                        }
                    }
                }

                protected internal void _AsignarCuentaNivel1YPlan()
                {
                    if (String.IsNullOrWhiteSpace(_Plancont) && String.IsNullOrWhiteSpace(_Secundaria) && _PrimeraSecundaria == true)
                    {
                        int posActual = loParent._Items.IndexOf(this);
                        if (posActual > 0)
                        {
                            var posAnterior = loParent._Items[posActual - 1];
                            // Copies only when the row above has both levels; that row's
                            // _Secundaria becomes this row's level-1 account, so the new row
                            // continues under the same plan and level-1 branch.
                            if (!String.IsNullOrWhiteSpace(posAnterior._cSecnivel1) && !String.IsNullOrWhiteSpace(posAnterior._cSecnivel2))
                            {
                                _cPlancont = posAnterior._Plancont;
                                _cSecnivel1 = posAnterior._Secundaria;
                            }
                        }
                    }
                }

                /// <summary>
                /// True only when both plan and secondary account are non-blank; whitespace-only
                /// values count as empty.
                /// </summary>
                public bool Fila_Plena() => !String.IsNullOrWhiteSpace(_Plancont) && !String.IsNullOrWhiteSpace(_Secundaria);

            }
        }
    }
}
