// Written from its caller (RecalculoUltimoCoste.cs): the process that recalculates the last
// purchase cost of the items' last-cost records (GESTION.ART_ULTCOS) chosen by the process
// filters, the way a purchase document does it when its warehouse changes (DocsCompraCab.cs):
// each record's cost is worked out by Articulo._Coste_Ultimo and written back through
// Articulo._Actualizar_Coste_TablaUltimosCostes.
using brinoria.articulo;
using brinoria.articulo.DataAccess.Clases;
using brinoria.db;
using brinoria.@global;
using System;
using System.Data;

namespace brinoria.listados.Procesos
{
    public class UltimosCostesActualizar
    {
        /// <summary>
        /// Recalculates the last costs. tcFiltro holds the conditions on ART_ULTCOS (alias ultcos)
        /// and ARTICULO (alias art). With tlInsertarNuevos the missing records of tcArticulo (all
        /// items when blank) are added first and the leftover ones removed
        /// (UltimosCostesDA.InsertarUltimosCostes). tcFiltroArticulos and tcFiltroArticulo repeat
        /// the item conditions for a "datos" alias and are not needed here, since tcFiltro already
        /// holds them. Returns false when a query or an update fails.
        /// </summary>
        public bool ActualizarUltimosCostesProceso(string tcFiltro, bool tlInsertarNuevos, string tcArticulo, string tcFiltroArticulos, string tcFiltroArticulo)
        {
            bool llOk = true;

            if (tlInsertarNuevos)
            {
                UltimosCostesDA loUltimosCostesDA = new UltimosCostesDA();
                llOk = loUltimosCostesDA.InsertarUltimosCostes(tcArticulo ?? "");
            }

            DataTable ldtUltimosCostes = new DataTable();
            string lcSql = "SELECT ultcos.articulo, ultcos.almacen, ultcos.talla, ultcos.color FROM " + DB.SQLDatabase("GESTION", "ART_ULTCOS") + " ultcos " +
                           " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " art ON art.codigo = ultcos.articulo " +
                           " WHERE 1 = 1 " + tcFiltro;
            if (!DB.SQLExec(lcSql, ref ldtUltimosCostes))
                return false;

            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string lcMoneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            foreach (DataRow ldrUltimoCoste in ldtUltimosCostes.Rows)
            {
                string lcArticulo = Convert.ToString(ldrUltimoCoste["articulo"]);
                string lcTalla = Convert.ToString(ldrUltimoCoste["talla"]);
                string lcColor = Convert.ToString(ldrUltimoCoste["color"]);
                using (Articulo loArticulo = new Articulo(lcArticulo, lcTalla, lcColor))
                {
                    DatosCalculoCosteUltimoDto loDatosCalculo = new DatosCalculoCosteUltimoDto()
                    {
                        _Articulo = lcArticulo,
                        _Almacen = Convert.ToString(ldrUltimoCoste["almacen"]),
                        _Talla = lcTalla,
                        _Color = lcColor,
                        _Moneda = lcMoneda,
                        _Divisa = lcMoneda,
                        _Fecha = DateTime.Today,
                        _Con_TallasyColores = !string.IsNullOrWhiteSpace(lcTalla) && !string.IsNullOrWhiteSpace(lcColor),
                        _Actua_Colo = Convert.ToInt32(loArticulo._Campo("ACTUA_COLO")),
                        _Cost_Ult1 = Convert.ToDecimal(loArticulo._Campo("COST_ULT1")),
                        _Empresa = lcEmpresa
                    };
                    decimal lnGastos;
                    decimal lnCoste = loArticulo._Coste_Ultimo(out lnGastos, loDatosCalculo, false, false, false);
                    llOk = loArticulo._Actualizar_Coste_TablaUltimosCostes(lnCoste, loDatosCalculo._Almacen) && llOk;
                }
            }

            brinoria.functions.FUNCTIONS._DisposeDatatable(ldtUltimosCostes);
            return llOk;
        }
    }
}
