/*
 * Keeps the analytic-plan lines of an inventory entry: it loads every plan code from the PLAN_D
 * view, splits 100 percent evenly across each plan's codes, checks that each plan adds up to 100,
 * and computes plan and first-level totals for one line. All of these work on the shared _Items
 * list, so _InsertarTodas must run before _RepartirPorcentaje has anything to split. Clave defines
 * the composite key of a line, and PartidaInventarioPlan is the line type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using gardenix.amortiza.DataAccess.Interfaz;
namespace gardenix.amortiza.Negocio.Mantes
{
	public partial class Partidas : ewMante, IGridPlanesAnaliticos
	{

		public partial class PartidasInventarioPlanes : ewManteTRel<gardenix.amortiza.Negocio.Mantes.Partidas.PartidasInventarioPlanes.PartidaInventarioPlan, gardenix.amortiza.Negocio.Mantes.Partidas.PartidasInventarioPlanes.Clave>
		{
		    /// <summary>
		    /// Sets _Porcentaje so each plan totals 100, for every plan when tcPlanCont is blank or
		    /// only for that plan otherwise. The split has two stages: evenly across the distinct
		    /// _Secundaria values of the plan, then evenly across all rows of each _Secundaria.
		    /// </summary>
		    public void _RepartirPorcentaje(string tcPlanCont = "")
		    {
                // Obtener una copia de la lista de elementos que cumplen con los códigos

		        var elementosOrdenados = string.IsNullOrWhiteSpace(tcPlanCont) ? _Items.OrderBy(x => x._Plancont).ThenBy(n => n._Secundaria).ToList() : _Items.Where(y => y._Plancont == tcPlanCont).OrderBy(x => x._Plancont).ThenBy(n => n._Secundaria).ToList();

		        // One pass per distinct plan, in ascending plan order; the computed Count is not
		        // used afterwards.
		        foreach (var line in elementosOrdenados.GroupBy(info => info._Plancont)
		                     .Select(group => new { Plancont = group.Key, Count = group.Count() })
		                     .OrderBy(x => x.Plancont))
		        {

		            // Obtener la lista con los items para ese plan que no tengan distribucion y su numero

		            var elementosSinDistribucion = _Items.Where(x => x._Plancont == line.Plancont && String.IsNullOrWhiteSpace(x._Secnivel2));

		            // Only _Secundaria values that have at least one row with a blank _Secnivel2
		            // get a share. A _Secundaria whose rows all have a second level keeps its
		            // previous percentages.
		            var grupoSinDistribucion = elementosSinDistribucion.GroupBy(info => info._Secundaria)
		                .Select(group => new { Nivel1 = group.Key, Count = group.Count() }).OrderBy(x => x.Nivel1).ToList();

		            // A plan with no blank-second-level rows is left unchanged.
		            if (grupoSinDistribucion.Count == 0)
		            {
		                continue;
		            }

		            // Calcula el valor base de acuerdo a los items del grupo
		            decimal valorBase = _oMascaraTPC.Redondeo(100 / (decimal)grupoSinDistribucion.Count());
		            // Calcula el valor modi si fuera necesario
		            decimal valorModi = 100 - grupoSinDistribucion.Count() * valorBase;

		            int c = 1;
		            foreach (var lineNivel in grupoSinDistribucion)
		            {
		                decimal valorTemp = valorBase;
		                // The last group takes the rounding remainder so the groups add up to
		                // exactly 100. For example, with three groups and Redondeo giving two
		                // decimals, the base is 33.33, the remainder is 0.01 and the third group
		                // gets 33.34.
		                if (c == grupoSinDistribucion.Count())
		                {
		                    valorTemp = valorBase + valorModi;
		                }

		                // Includes every row of this plan and _Secundaria, with or without a
		                // second level. The blank-level row that formed the group is always among
		                // them, so the count is at least 1 and the division below cannot divide by
		                // zero.
		                var nivel2Analiticos =
		                    _Items.Where(x => x._Plancont == line.Plancont && x._Secundaria == lineNivel.Nivel1).OrderBy(x => x._Secnivel2)
		                        .ToList();

		                // The same base-plus-remainder split is applied inside the group. For
		                // example, 33.34 over two rows gives 16.67 each and a remainder of 0.
		                decimal valorBase1 = _oMascaraTPC.Redondeo(valorTemp / nivel2Analiticos.Count);
		                decimal valorModi1 = valorTemp - nivel2Analiticos.Count * valorBase1;

		                int s = 1;
		                foreach (var lineNivel1 in nivel2Analiticos)
		                {
		                    // Only rows accepted by Fila_Plena receive a percentage. However, s
		                    // advances for every row, so list position alone decides which row
		                    // counts as last.
		                    if (lineNivel1.Fila_Plena())
		                    {
		                        if (s == nivel2Analiticos.Count)
		                        {
		                            lineNivel1._Porcentaje = valorBase1 + valorModi1;
		                        }
		                        else
		                        {
		                            lineNivel1._Porcentaje = valorBase1;
		                        }
		                    }
		                    s++;
		                }

                        // The group counter decides which group receives valorModi.
                        c++;
                    }


                }
		    }

		    /// <summary>
		    /// Rebuilds the list with one item per row of the GESTION PLAN_D view, created through
		    /// _NewItem. It then optionally distributes the percentages.
		    /// </summary>
		    public void _InsertarTodas()
		    {
		        // Borra el contenido de la lista antes de insertar
		        _Items.Clear();

		        const string cTabla = "GESTION";
		        const string cVista = "PLAN_D";

		        var filtro = new Dictionary<string, object>();
		        // The view is filtered only on Plancont, with the value "%".
		        filtro.Add("Plancont","%");

		        using (var loVistaDatos = new _Vista(cTabla, cVista, filtro))
		        {
		            foreach (DataRow line in loVistaDatos._DataTable.Rows)
		            {
		                var loFila = this._NewItem();

		                loFila._Plancont = line["Plancont"].ToString();
		                loFila._Secundaria = line["Secnivel1"].ToString();
		                loFila._Secnivel2 = line["Secnivel2"].ToString();
		                // The code is the first level alone when there is no second level, or both
		                // levels joined by a dot. For example, "A1 " and "B" give "A1.B".
		                loFila._CodAnalit = string.IsNullOrEmpty(loFila._Secnivel2)
		                    ? loFila._Secundaria
		                    : loFila._Secundaria.ToString().Trim() + "." + loFila._Secnivel2;
		                // The name is looked up with both levels joined as read. It skips the
		                // trimming and the blank-second-level case used for _CodAnalit.
		                loFila._NomAnalit = FUNCTIONS._AnalitNombre(loFila._Secundaria + "." + loFila._Secnivel2);

		            }
		        }

		        // The distribution runs over all plans only when either global flag converts to
		        // true; otherwise the percentages stay as _NewItem left them.
		        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_repasi")) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec")))
		        {
		            _RepartirPorcentaje();
		        }

		    }

		    public void _BorrarTodas()
		    {
		        // Borra el contenido de la lista 
		        _Items.Clear();
		    }

		    /// <summary>
		    /// Returns true when every plan's full rows add up to exactly 100. Otherwise it returns
		    /// false and puts the first failing plan found into tcPlan. An empty list returns true
		    /// with tcPlan empty.
		    /// </summary>
		    public bool _TotalPorcentajes(out string tcPlan)
		    {

                // Valor de retorno, asume todos los planes a 100%
		        bool lbRetVal = true;

                tcPlan = string.Empty;

                // Diccionario para acumular los porcentajes
                var groupTotals = new Dictionary<string, decimal>();

		        foreach (var line in _Items.OrderBy(x => x._Plancont).ToList())
		        {
		            // Rows rejected by Fila_Plena are not summed, so a plan with no full rows is
		            // never checked.
		            if (line.Fila_Plena())
		            {
		                // Si el grupo ya existe, acumular, si no, inicializar
		                if (groupTotals.ContainsKey(line._Plancont))
		                {
		                    groupTotals[line._Plancont] += line._Porcentaje;
		                }
		                else
		                {
		                    groupTotals.Add(line._Plancont, line._Porcentaje);
		                }
		            }
		        }

		        // Comprobar si algun plan no esta al 100%
		        foreach (var total in groupTotals)
		        {
		            // This is an exact decimal comparison, so a total of 99.99 fails.
		            if (total.Value != 100)
		            {
		                lbRetVal = false;
		                tcPlan = total.Key;
		                break;
		            }
		        }

		        return lbRetVal;

		    }
            
            /// <summary>
            /// Builds the heading for the listing of a plan's analytic codes. It looks up the
            /// plan's NOMBRE in PLANS by CODIGO through the injected IPartidasDA, and a blank code
            /// returns an empty string.
            /// </summary>
            public string _DefinicionPlanAnalitico(string tcCodigo)
		    {
		        if (string.IsNullOrWhiteSpace(tcCodigo))
		        {
		            return string.Empty;
		        }

		        string cRetVal = string.Empty;

		        cRetVal = Convert.ToString(brinoria.@global.DependencyInjection.DependencyInjector.Instance
		                .Retrieve<IPartidasDA>()
		                .SQLValor("PLANS", "CODIGO", tcCodigo, "NOMBRE", "GESTION"))
		            .Trim();

                cRetVal = "Listado de códigos analíticos del plan "  + cRetVal;

		        return cRetVal;
		    }
		    
		    /// <summary>
		    /// Composite key of a line, made of company, account and reference plus the plan and
		    /// its two analytic levels.
		    /// </summary>
		    public class Clave : IClaves
			{
				public ClaveTRel _Empresa { get; set; }
				public ClaveTRel _Cuenta  { get; set; }
				public ClaveTRel _Referencia { get; set; }
                public ClaveTRel _Plancont { get; set; }
                public ClaveTRel _Secundaria { get; set; }
                public ClaveTRel _Secnivel2 { get; set; }

                public Clave() 
				{
					// The first three parts are marked as filters and the plan parts are not. The
					// plan parts start as empty strings.
					_Empresa   = new ClaveTRel() { _EsFiltro = true };
					_Cuenta    = new ClaveTRel() { _EsFiltro = true };
					_Referencia = new ClaveTRel() { _EsFiltro = true };
					_Plancont  = new ClaveTRel() { _EsFiltro = false };
					_Secundaria = new ClaveTRel() { _EsFiltro = false };
					_Secnivel2 = new ClaveTRel() { _EsFiltro = false };

					_Empresa._Valor    = _Empresa;
					_Cuenta._Valor     = "";
					_Referencia._Valor = "";
					_Plancont._Valor   = "";
					_Secundaria._Valor = "";
					_Secnivel2._Valor   = "";
				}
			}

            /// <summary>
            /// Returns the total percentage of plan tcPlan and of its first level tcNivel1. Values
            /// are compared after trimming, and both totals stay 0 when no row matches.
            /// </summary>
            public void _CalcularTotalPorcentajesLinea(ref string tcPlan, ref string tcNivel1, ref string tcNivel2,
                out decimal tpcPlan, out decimal tpcNivel1)
            {
                tpcPlan = 0.0m;
                tpcNivel1 = 0.0m;
                string lcPlan = tcPlan.Trim();
                string lcNivel1 = tcNivel1.Trim();
                string lcNivel2 = tcNivel2.Trim();

                // While loading, no totals are computed. The two outs stay 0, and tcPlan and
                // tcNivel1 are overwritten with "--".
                if (_bIsLoading == false)
                {

                    // The totals read a DataTable built from the items by _ToDataTable, not _Items
                    // directly.
                    var loLista = _ToDataTable();

                    var grupoTotalPlan = loLista.AsEnumerable()
                        .Where(b=> b.Field<string>("_Plancont").Trim() == lcPlan)
                        .GroupBy(b => b.Field<string>("_Plancont").Trim())
                        .Select(g => new
                        {
                            Plancont = g.Key,
                            TotalPorcentaje = g.Sum(x => x.Field<decimal>("_Porcentaje"))
                        }).ToList();


                    // The filter fixes the plan, so there is at most one group.
                    if(grupoTotalPlan != null && grupoTotalPlan.Count > 0)
                        {
                            tpcPlan = Convert.ToDecimal(grupoTotalPlan[0].TotalPorcentaje);
                        }


                        // When the company's _ImputarPor is 0, only rows matching both levels are
                        // summed. Otherwise every row of the first level counts, whatever its
                        // second level.
                        var grupoTotalNivel1 = loLista.AsEnumerable()
                        .Where(b => b.Field<string>("_Plancont").Trim() == lcPlan &&
                                    (EW_GLOBAL._Empresa._ImputarPor == 0 ?
                                    b.Field<string>("_Secundaria").Trim() == lcNivel1 && b.Field<string>("_Secnivel2").Trim() == lcNivel2 :
                                    b.Field<string>("_Secundaria").Trim() == lcNivel1))
                        .GroupBy(b => new { Plancont = b.Field<string>("_Plancont").Trim(), Nivel1 = b.Field<string>("_Secundaria").Trim() })
                        .Select(g => new
                        {
                            Plancont = g.Key.Plancont,
                            Nivel1 = g.Key.Nivel1,
                            TotalPorcentaje = g.Sum(x => x.Field<decimal>("_Porcentaje"))
                        }).ToList();

                    if (grupoTotalNivel1 != null && grupoTotalNivel1.Count > 0)
                    {
                        // Plan and first level are fixed by the filter, so the first group is the
                        // only one.
                        tpcNivel1 = Convert.ToDecimal(grupoTotalNivel1[0].TotalPorcentaje);
                        return;
                    }
                }
                else
                {
                    tcPlan = "--";
                    tcNivel1 = "--";
                }

            }


            public partial class PartidaInventarioPlan : ILinTRel, INivelAnaliticoTRel
		    {
                private decimal _nPorcentaje;
                private decimal _nPorcentaje1;

                #region Atributos

                Partidas.PartidasInventarioPlanes loParent;

                #endregion

                #region Propiedades

                /// <summary>
                /// Pass-through properties over the line's backing fields.
                /// </summary>
                public string _Empresa
                {
                    get { return _cEmpresa; }
                    set { _cEmpresa = value; }
                }
                public string _Cuenta
                {
                    get { return _cCuenta; }
                    set { _cCuenta = value; }
                }
                public string _Referencia
                {
                    get { return _cReferencia; }
                    set { _cReferencia = value; }
                }
                public string _Nombre
                {
                    // Reads return the name trimmed, while the stored value is kept exactly as
                    // set.
                    get { return _cNombre.Trim(); }
                    set { _cNombre = value; }
                }

                #endregion
            }
        }

	}
}
