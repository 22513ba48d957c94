using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using brinoria.functions;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.db;
using Diccionarios = brinoria.@global.Diccionarios;
namespace brinoria.contabilidad
{
    public partial class ContabilidadPresupuestaria : ewMante, interficies.IGridPlanesAnaliticos
    {
		/// <summary>
		/// Clase para gestionar las líneas de planes analíticos de la ficha de la contabilidad presupuestaria
		/// </summary>
		public partial class ContabilidadPresupuestariaPlanes : ewManteTRel<ContabilidadPresupuestariaPlanes.ContabilidadPresupuestariaPlan, ContabilidadPresupuestariaPlanes.Clave>
        {
            #region Repartir Porcentaje

            /// <summary>
            /// Para el reparto del porcentaje importe.
            /// Para repartirlo si hay varias lineas con el mismo plan contable.
            /// Se reparte el porcentaje entre la cantidad de esquemas que haya.
            /// </summary>
            public void _RepartirPorcentaje()
            {
                // Cogemos las lieneas por plancont
                foreach (var line in _Items.OrderBy(x => x._Plancont).ThenBy(n => n._Secundaria).GroupBy(info => info._Plancont).Select(group => new { Plancont = group.Key, Count = group.Count() }).OrderBy(x => x.Plancont))
                {
                    // Cogemos la cantidad de nivel1 que hay
                    var gruponivel1 = _Items.Where(x => x._Plancont == line.Plancont).ToList().OrderBy(info => info._Secundaria).GroupBy(info => info._Secundaria).Select(group => new { Nivel1 = group.Key, Count = group.Count() }).OrderBy(x => x.Nivel1);

                    decimal d100 = 100;
                    // Each secondary code of the plan gets an equal rounded share of 100, and the
                    // rounding leftover goes to the last one. Example: 3 codes give 33.33 each and
                    // a leftover of 0.01, so the last code gets 33.34.
                    decimal coefpcg = _oMascaraTPC.Redondeo(d100 / gruponivel1.Count());
                    decimal coefimp = _oMascaraImporte.Redondeo(_Importe / gruponivel1.Count());
                    // This can be negative when the rounding went up. For example, 2/3 rounded to
                    // 0.67 leaves a remainder of -0.01, so the totals still come to exactly 100
                    // and exactly _Importe.
                    decimal totaltemppcg = d100 - (gruponivel1.Count() * coefpcg);
                    decimal totaltempimp = _Importe - (gruponivel1.Count() * coefimp);
                    
                    int contador = 1;
                    foreach (var lineNivel in gruponivel1)
                    {
                        decimal vpcg = coefpcg;
                        decimal vimp = coefimp;
                        // Only the last secondary code in order takes the leftover. This is why
                        // gruponivel1 is sorted by _Secundaria and the remainder always lands on
                        // the same code.
                        if (contador == gruponivel1.Count())
                        {
                            vpcg = coefpcg + totaltemppcg;
                            vimp = coefimp + totaltempimp;
                        }

                        // Cogemos todas las lineas de a nivel1
                        var linenivel2 = _Items.Where(x => x._Plancont == line.Plancont && x._Secundaria == lineNivel.Nivel1).ToList().OrderBy(x => x._Secnivel2).ToList();
                        // The share of the secondary code is split again among its level-2 lines
                        // in the same way, with the last line in _Secnivel2 order taking the
                        // remainder.
                        decimal coefpcg2 = _oMascaraTPC.Redondeo(vpcg / linenivel2.Count);
                        decimal coefimp2 = _oMascaraImporte.Redondeo(vimp / linenivel2.Count);
                        decimal totaltemppcg2 = vpcg - (linenivel2.Count * coefpcg2);
                        decimal totaltempimp2 = vimp - (linenivel2.Count * coefimp2);
                        
                        int contador2 = 1;
                        foreach (var l in linenivel2)
                        {
                            // Lines that are not full get no percentage or amount, but they still
                            // count in linenivel2.Count and still advance contador2. If the last
                            // line is not full, the remainder is not assigned anywhere.
                            if (l.Fila_Plena())
                            {
                                if (contador2 == linenivel2.Count)
                                {
                                    // ultima linea de por el nivel 2
                                    l._Porcentaje = coefpcg2 + totaltemppcg2;
                                    l._Importe = coefimp2 + totaltempimp2;
                                }
                                else
                                {
                                    l._Porcentaje = coefpcg2;
                                    l._Importe = coefimp2;
                                }
                            }
                            contador2++;
                        }

                        contador++;
                    }



                }

            }

            #endregion

            #region Inserts y borrados del dataset

            /// <summary>
            /// This replaces every line with one line per analytic code of every plan, so lines the
            /// user entered earlier are discarded.
            /// </summary>
            public void _InsertarTodas()
            {
                _Items.Clear();
                // Determino el numero de líneas necesarias = los datos que tiene el plan en sus niveles secundarios (titulos aparte)        

                string lcEmpresa1 = "GESTION";
                string lcTabla1 = "PLAN_D";
                Dictionary<string, object> ldtKeys1 = new Dictionary<string, object>();
                // The "%" value is meant to match every plan, so codes are loaded for all plans
                // and not for a single one.
                ldtKeys1.Add("Plancont", "%");

                using (_Vista lview = new _Vista(lcEmpresa1, lcTabla1, ldtKeys1, false, true))
                {
                    foreach (System.Data.DataRow r in lview._DataTable.Rows)
                    {
                        // _NewItem adds the item to _Items. The loop keeps no reference to the
                        // item and relies on that.
                        ContabilidadPresupuestariaPlan item = _NewItem(); // se crea el nuevo por la línea -1 porque no tiene Pk

                        item._Plancont = r["Plancont"].ToString();
                        item._Secundaria = r["Secnivel1"].ToString();
                        item._Secnivel2  = r["Secnivel2"].ToString();
                        // When there is no level 2, the code is just the secondary code. Otherwise
                        // it is the trimmed secondary code, a dot, and level 2.
                        item._CodAnalit = string.IsNullOrEmpty(item._Secnivel2) ? item._Secundaria : item._Secundaria.ToString().Trim() + "." + item._Secnivel2;
                        // The name lookup always gets "secundaria.secnivel2", even when level 2 is
                        // empty and _CodAnalit has no dot.
                        item._NomAnalit = FUNCTIONS._AnalitNombre(item._Secundaria + "." + item._Secnivel2);
                    }
                }




                // si wl_repasi o wl_distsec estan a SI entonces hay que partir los porcentajes
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_repasi")) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec")))
                {
                    // The spread is only done when one of these global settings is on. Otherwise
                    // the new lines keep their default percentage and amount.
                    _RepartirPorcentaje();
                }
            }

            public void _BorrarTodas()
            {
                _Items.Clear();
            }



            /// <summary>
            /// Comprueba que el total de porcentajes de las filas por cada plancont=100
            /// </summary>
            /// <returns></returns>
            public  bool _TotalPorcentajes(out string tcPlan)
            {
                bool llTodoOk = true;
                tcPlan = string.Empty;
                
                Dictionary<string, decimal> cTotales = new Dictionary<string, decimal>();

                // Only full lines are added up, per plan. Plans with no full line do not appear in
                // cTotales at all, so they never fail the check.
                foreach (ContabilidadPresupuestariaPlan r in _Items.OrderBy(x => x._Plancont).ToList())
                {
                    if (r.Fila_Plena())
                    {
                        if (cTotales.ContainsKey(r._Plancont))
                        {
                            cTotales[r._Plancont] += r._Porcentaje;
                        }
                        else
                        {
                            cTotales.Add(r._Plancont, r._Porcentaje);
                        }
                    }
                }

                foreach (var k in cTotales)
                {
                    // A total of 0 is accepted, so a plan whose lines are all at 0% passes. Any
                    // other value has to be exactly 100, with no rounding tolerance.
                    if ((k.Value != 100) && (k.Value != 0))
                    {
                        llTodoOk = false;
                        // Only the first plan found that fails is reported in tcPlan. When
                        // everything passes, tcPlan stays empty.
                        tcPlan = k.Key;
                        break;
                    } 
                }

                return llTodoOk;
            }


            /// <summary>
            /// Comprueba que el total de importe de las filas por cada plancont=Importe total
            /// </summary>
            /// <returns></returns>
            public bool _TotalImportes(out string tcPlan)
            {
                bool llTodoOk = true;
                tcPlan = string.Empty;

                Dictionary<string, decimal> cTotales = new Dictionary<string, decimal>();

                foreach (ContabilidadPresupuestariaPlan r in _Items.OrderBy(x => x._Plancont).ToList())
                {
                    if (r.Fila_Plena())
                    {
                        if (cTotales.ContainsKey(r._Plancont))
                        {
                            cTotales[r._Plancont] += r._Importe;
                        }
                        else
                        {
                            cTotales.Add(r._Plancont, r._Importe);
                        }
                    }
                }

                foreach (var k in cTotales)
                {
                    // Unlike the percentage check, a total of zero is not accepted here. Each plan
                    // with full lines has to add up exactly to _Importe.
                    if (k.Value != _Importe)
                    {
                        llTodoOk = false;
                        tcPlan = k.Key;
                        break;
                    }
                }

                return llTodoOk;
            }


			#endregion

			/// <summary>
			/// Método para obtener la descripción que se mostrará para las celdas del grid cuando se agrega por un popup con la clase QueryPopup
			/// y la condición a ejecutar está recogida en la función _bPopupsAdicionales
			/// </summary>
			/// <param name="tcCodigo">Código del plan</param>
			/// <returns>La descripción que corresponda</returns>
			public string _DefinicionPlanAnalitico(string tcCodigo)
            {
                // A blank code gives an empty description and skips the database lookup.
                if (String.IsNullOrWhiteSpace(tcCodigo))
                {
                    return string.Empty;
                }
                else
                {
                    string lcResultado = string.Empty.Trim();

                    lcResultado = Convert.ToString(DB.SQLValor("PLANS", "CODIGO", tcCodigo, "NOMBRE", "GESTION")).Trim();

                    return "Listado de códigos analíticos del plan " + lcResultado;
                }
            }

            #region Métodos para calcular porcentajes asociados de un registro en el grid

            /// <summary>
            /// Método para calcular el porcentaje devengado por los niveles 1 y 2
            /// </summary>
            /// <param name="tcPlan">Código del plan</param>
            /// <param name="tcNivel1">Nivel 1</param>
            /// <param name="tcNivel2">Nivel2</param>
            /// <param name="tpcPlan">Porcentaje del Plan</param>
            /// <param name="tpcNivel1">Porcentaje del nivel 1CA</param>
            public void _CalcularTotalPorcentajesLinea(ref string tcPlan, ref string tcNivel1, ref string tcNivel2, out decimal tpcPlan, out decimal tpcNivel1)
            {
				// This value is read here, but nothing below uses it.
				int lnLenSecundarias = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_secundarias));

                tpcPlan = Decimal.Zero;
                tpcNivel1 = Decimal.Zero;

                string lcPlan = tcPlan.Trim();
                string lcNivel1 = tcNivel1.Trim();
                string lcNivel2 = tcNivel2.Trim();

                // The caller's plan and level-1 values are replaced with "--" as soon as their
                // trimmed copies have been taken. The out percentages start at 0 and stay at 0
                // when no row matches.
                tcPlan = "--";
                tcNivel1 = "--";


                // The sums are worked out from a DataTable snapshot of the lines, and they include
                // lines that are not full.
                DataTable ldtDataTable = _ToDataTable();

                // Obtenemos la suma total por plan
                var collTotalPlan = from q in
                                        ldtDataTable.AsEnumerable().Where(b => b.Field<string>("_Plancont").Trim() == lcPlan)
                                    group q by
                                       q.Field<string>("_Plancont").Trim() into g
                                    select new { Plan = g.Key, Percent = g.Sum(x => x.Field<decimal>("_Porcentaje")) };

                if (collTotalPlan != null && collTotalPlan.Count() > 0)
                {
                    tpcPlan = Convert.ToDecimal(collTotalPlan.ToList()[0].Percent);
                }

                // Obtenemos el porcentaje total del nivel1 o nivel2 dependiendo de las secundarias que esten habilitadas
                var collTotalSecundaria = from q in
                                    ldtDataTable.AsEnumerable().Where(b => (b.Field<string>("_Plancont").Trim() == lcPlan) && ( EW_GLOBAL._Empresa._ImputarPor == 0 ? (b.Field<string>("_Secundaria").Trim() == lcNivel1) : (b.Field<string>("_Secundaria").Trim() == lcNivel1 && b.Field<string>("_Secnivel2").Trim() == lcNivel2 ) ))
                                group q by
                                   new { c1 = q.Field<string>("_Plancont").Trim(), c2 = q.Field<string>("_Secundaria").Trim() } into g
                                select new { Plan = g.Key.c1, Nivel1 = g.Key.c2, Percent = g.Sum(x => x.Field<decimal>("_Porcentaje")) };


                if (collTotalSecundaria != null && collTotalSecundaria.Count() > 0)
                {
                    tpcNivel1 = Convert.ToDecimal(collTotalSecundaria.ToList()[0].Percent);
                }
            }

			#endregion
		}

	}
}
