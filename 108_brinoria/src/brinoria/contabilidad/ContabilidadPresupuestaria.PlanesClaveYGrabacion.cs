/*
 * Holds the key and line types for the analytic plan lines of a budget account, plus the totals
 * and checks used around saving. The four company, budget, account and month keys are marked as
 * filters, and the three analytic-level keys are not. _CalcularTotalImportesLinea reads the
 * current lines through _ToDataTable and sums _Importe for a plan and for a level-1 entry within
 * it. _Save runs the amount check, and the percentage check when wl_distsec is set, only when
 * wl_secundar is on and the lines have a positive total. It then calls the base save in every
 * case.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

using brinoria.interficies;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public partial class ContabilidadPresupuestaria : ewMante, IGridPlanesAnaliticos
    {
        public partial class ContabilidadPresupuestariaPlanes : ewManteTRel<ContabilidadPresupuestariaPlanes.ContabilidadPresupuestariaPlan, ContabilidadPresupuestariaPlanes.Clave>
        {
            public class Clave : IClaves
            {
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Presupuestaria { get; set; }
                public ClaveTRel _Cuenta { get; set; }
                public ClaveTRel _Mes { get; set; }

                public ClaveTRel _Plancont { get; set; }
                public ClaveTRel _Secundaria { get; set; }
                public ClaveTRel _Secnivel2 { get; set; }

                /// <summary>
                /// Every key starts empty. _Mes starts at 0 rather than an empty string because
                /// _Save casts it to int when it builds its error messages.
                /// </summary>
                public Clave()
                {
                    _Empresa = new ClaveTRel { _EsFiltro = true };
                    _Presupuestaria = new ClaveTRel { _EsFiltro = true };
                    _Cuenta = new ClaveTRel { _EsFiltro = true };
                    _Mes = new ClaveTRel { _EsFiltro = true };

                    _Plancont = new ClaveTRel { _EsFiltro = false };
                    _Secundaria = new ClaveTRel { _EsFiltro = false };
                    _Secnivel2 = new ClaveTRel { _EsFiltro = false };

                    _Empresa._Valor = "";
                    _Presupuestaria._Valor = "";
                    _Cuenta._Valor = "";
                    _Mes._Valor = 0;

                    _Plancont._Valor = "";
                    _Secundaria._Valor = "";
                    _Secnivel2._Valor = "";
                }
            }

            public partial class ContabilidadPresupuestariaPlan : ILinTRel, INivelAnaliticoTRel
            {
                private int _nMes = 0;
                private decimal _nPorcentaje = 0;
                private decimal _nPorcentaje1 = 0;
                private ContabilidadPresupuestariaPlanes loParent;

                public string _Empresa
                {
                    get { return _cEmpresa; }
                    set { _cEmpresa = value; }
                }
                public string _Presupuestaria
                {
                    get { return _cPresupuestaria; }
                    set { _cPresupuestaria = value; }
                }
                public string _Cuenta
                {
                    get { return _cCuenta; }
                    set { _cCuenta = value; }
                }
                public string _Nombre
                {
                    // Only the getter trims; the setter stores the name exactly as given.
                    get { return _cNombre.Trim(); }
                    set { _cNombre = value; }
                }
                public decimal _Importe
                {
                    get { return _nImporte; }
                    set { _nImporte = value; }
                }
                public int _Mes
                {
                    get { return _nMes; }
                    set { _nMes = value; }
                }
            }

            /// <summary>
            /// The inputs are trimmed and compared with trimmed table values. For example, with
            /// rows (P1, A, 30) and (P1, B, 20) and plan "P1": tpcPlan is 50, and level 1 "A" gives
            /// tpcNivel1 30 when _ImputarPor is not 0.
            /// </summary>
            public void _CalcularTotalImportesLinea(ref string tcPlan, ref string tcNivel1, ref string tcNivel2, out decimal tpcPlan, out decimal tpcNivel1)
            {
                int lnLenVarSec = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_secundarias));

                tpcPlan = 0.0M;
                tpcNivel1 = 0.0M;
                string lcPlan = tcPlan.Trim();
                string lcNivel1 = tcNivel1.Trim();
                string lcNivel2 = tcNivel2.Trim();

                // The trimmed inputs are already kept in locals, so the caller's plan and level-1
                // strings always come back as "--", whether or not any row matches.
                tcPlan = "--";
                tcNivel1 = "--";

                var t = _ToDataTable();
                //Total por plan analítico
                var f = (t.AsEnumerable().Where(b => (b.Field<string>("_Plancont").Trim() == lcPlan)).GroupBy(b => b.Field<string>("_Plancont").Trim()).Select(g => new { Plan = g.Key, Percent = g.Sum(x => x.Field<decimal>("_Importe")) })).ToList();
                // The rows are filtered to a single plan, so there is at most one group. If no row
                // matches, tpcPlan stays 0.
                if ((f != null) && (f.Count > 0))
                {
                    tpcPlan = Convert.ToDecimal(f[0].Percent);
                }

                //Total por nivel 1 
                var e = (t.AsEnumerable().Where(b => (b.Field<string>("_Plancont").Trim() == lcPlan && 
                    (EW_GLOBAL._Empresa._ImputarPor == 0 ? (b.Field<string>("_Secundaria").Trim() == lcNivel1 && b.Field<string>("_Secnivel2").Trim() == lcNivel2) : b.Field<string>("_Secundaria").Trim() == lcNivel1)
                    )).GroupBy(b => new { c1 = b.Field<string>("_Plancont").Trim(), c2 = b.Field<string>("_Secundaria").Trim() }).Select(g => new { Plan = g.Key.c1, Nivel1 = g.Key.c2, Percent = g.Sum(x => x.Field<decimal>("_Importe")) }))
                    .ToList();

                // When _ImputarPor is 0, a row must match both level 1 and level 2; otherwise
                // level 1 alone decides. With rows (P1, A, X, 10) and (P1, A, Y, 5) and level 2
                // "X", the total is 10 in the first mode and 15 in the second.
                if ((e != null) && (e.Count > 0))
                {
                    tpcNivel1 = Convert.ToDecimal(e[0].Percent);
                }
            }

            /// <summary>
            /// Runs the plan checks before saving. The base save always runs, even when a check
            /// fails (the lines of the cell left are kept; cancelling puts back those read at
            /// load); the return value reports whether the checks and the save succeeded.
            /// </summary>
            public override bool _Save()
            {
                bool lbOk = true;

                // The analytic checks apply only when wl_secundar is on and there is at least one
                // line.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) && _Items.Count > 0)
                {
                    // A zero or negative total over the lines skips both checks, so such a save is
                    // not validated here.
                    if (_Items.Sum(x => x._Importe) > 0)
                    {
                        string cMsgError = string.Empty;

                        //Control análitico
                        if (_TotalImportes(out cMsgError) == false)
                        {
                            // cMsgError fills in the plan part of the message, which ends with the
                            // expected _Importe. If the percentage check also fails, its message
                            // replaces this one, because both write the same property.
                            _ewMantePrincipal._Error_Message = "La suma del importe del plan analítico " + cMsgError + " para la cuenta " + _Claves._Cuenta._Valor?.ToString() + " y el mes " + FUNCTIONS._Month_Name((int)_Claves._Mes._Valor).ToLower() + " debe ser " + Convert.ToString(_Importe);
                            lbOk = false;
                        }

                        // The percentage check is a further step that runs only under wl_distsec.
                        // cMsgError is reset first, so text from the amount check is not carried
                        // over.
                        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec")))
                        {
                            cMsgError = string.Empty;

                            //Control análitico : porcentaje
                            if (_TotalPorcentajes(out cMsgError) == false)
                            {
                                _ewMantePrincipal._Error_Message = "La suma del porcentaje del plan analítico " + cMsgError + " para la cuenta " + _Claves._Cuenta._Valor?.ToString() + " y el mes " + FUNCTIONS._Month_Name((int)_Claves._Mes._Valor).ToLower() + " debe ser 100.";
                                lbOk = false;
                            }
                        }
                    }
                }

                // A failed base save also makes the result false, even when every analytic check
                // passed.
                if (!base._Save())
                    lbOk = false;

                return lbOk;
            }
        }
    }
}
