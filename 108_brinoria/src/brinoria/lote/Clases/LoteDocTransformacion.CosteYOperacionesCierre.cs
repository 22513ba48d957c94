/*
 * Works out a manufacturing line's cost from the costs of the lots it uses and reads the lot rows
 * stored for the current document line. `_ObtenerCosteLinea` takes its lot detail from
 * `_Obtener_Detalle` and its per-lot costs from `_Coste_Articulo_Lote`. `_Coste_Obtener_Datos`
 * selects rows by the period and by the company, number and line of `_oDocLin`, so these must be
 * set first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.interficies;

namespace brinoria.lote.Clases
{
    public partial class LoteDocTransformacion : Lote, IFabricacionExtendidas
    {
        /// <summary>
        /// Obtiene el nombre de artículo para mostrar por pantalla
        /// </summary>
        #region _Obtener_Nombre_Articulo
        protected override string _Obtener_Nombre_Articulo()
        {
            return _oDocLin._NombreArticulo;
        }
        #endregion

        #region _ObtenerCosteLinea
        public bool _ObtenerCosteLinea(IDocLineaFabricacion toLinea)
        {
            // Costs come from lots only when the lot configuration enables it; otherwise the
            // method returns false and leaves `_Coste` untouched.
            if (_oLotesConfig._Coste_Lote)
            {
                DataTable loDtCostes = new DataTable();
                if (_Obtener_Detalle(toLinea, ref loDtCostes) && loDtCostes.Rows.Count > 0)
                {
                    decimal lnTotalCoste = 0.0M;
                    // Se recogen los lotes con el código no vacio
                    List<DataRow> loCodigos = loDtCostes.AsEnumerable().Where(loEle => !string.IsNullOrWhiteSpace(loEle.Field<string>("CODIGO"))).ToList();
                    // Solo se actualizan aquellos componentes que tienen información sobre lote

                    if (loCodigos.Any())
                    {
                        decimal lnUnidades = 0.0M;

                        foreach (DataRow loRow in loCodigos)
                        {
                            string lcCodigo = loRow.Field<string>("CODIGO").TrimEnd();
                            decimal lnUd = loRow.Field<decimal>("UNIDADES");
                            // Each lot's cost is looked up for the line's article, date, size and
                            // colour, then weighted by that lot's units.
                            decimal lnCoste = _Coste_Articulo_Lote(toLinea._Articulo, lcCodigo, toLinea._Fecha, toLinea._Talla, toLinea._Color);
                            lnUnidades += lnUd;
                            lnTotalCoste += lnCoste * lnUd;                           
                        }

                        // Sólo se actualiza el coste si es distinto de 0.0
                        if (lnTotalCoste != 0.0M)
                        {
                            // This gives a unit-weighted average: 2 units at 10 plus 3 units at 20
                            // gives 80 / 5 = 16. If the units sum to zero, it divides by 1
                            // instead.
                            toLinea._Coste = lnTotalCoste / (lnUnidades != 0.0M ? lnUnidades : 1.0M);                            
                            return true;
                        }

                       
                    }
                }
            }
            // False means no cost was set: costing is disabled, there are no detail rows or no lot
            // codes, or the total cost is zero.
            return false;
        }
        #endregion

        #region _OperacionesDeCierre
        public bool _OperacionesDeCierre(IDocLineaFabricacion toLinea, bool deshacerCierre = false)
        {
            // No se realiza ninguna operación en el cierre de línea
            return true;
        }
        #endregion

        #region _Coste_Obtener_Datos
        /// <summary>
        /// Obtiene los datos de consumo/producción inicial
        /// </summary>
        protected override DataTable _Coste_Obtener_Datos(string lcConsulta)
        {
            DataTable loTabla = new DataTable();
            // `lcConsulta` is appended straight after `LOTE`, so it must start with a comma. The
            // line number is compared as an absolute value, so negative `_LineaReal` values match
            // the same rows.
            DB.SQLExec("SELECT ARTICULO,LOTE" + lcConsulta + " FROM " + DB.SQLDatabase("LOTES", "LTDTRAN") + " WHERE PERIODO = " + DB.SQLString(_cPeriodo, 0, ' ', false) + "  AND EMPRESA   = " + DB.SQLString(_oDocLin._Empresa) + " AND NUMERO    = " + DB.SQLString(_oDocLin._Numero) + " AND LINIA = " + DB.SQLString(Math.Abs(_oDocLin._LineaReal)) + " AND LOTE!='' ", ref loTabla);
            return loTabla;
        }
        #endregion
    }
}
