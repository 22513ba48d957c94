using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Data;

namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoPedVenta : LoteTraspaso
    {
        /// <summary>
        /// Rellena la lista de lotes de origen del traspaso
        /// </summary>
        protected override System.Collections.Generic.List<oLotesDepositoTraspaso> _Obtener_Datos(IDocumentLinea toLinea)
        {
            System.Collections.Generic.List<oLotesDepositoTraspaso> oResult;
            System.Data.DataTable loDatos = new System.Data.DataTable();
            string result = string.Empty;

            oResult = new System.Collections.Generic.List<oLotesDepositoTraspaso>();

            //obtenemos los lotes que están definidos en la línea
            DB.SQLExec("SELECT *,   0.00000000000 AS UNIASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PESASIG, 0.00000000000 AS PES2, space(20) as ASI,  cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE FROM "
                + DB.SQLDatabase("LOTES", "LTPEDVE") +
                "  WHERE EMPRESA   = " + DB.SQLString(toLinea._Empresa, 0) +
                " AND NUMERO    = " + DB.SQLString(toLinea._Numero, 0) +
                " AND LETRA     = " + DB.SQLString(toLinea._Letra, 0) +
                " AND LINIA     = " + DB.SQLString(toLinea._LineaReal, 0), ref loDatos);


            if (loDatos.Rows.Count > 0)
            {
                foreach (System.Data.DataRow loRow in loDatos.Rows)
                {
                    oLotesDepositoTraspaso oLote = new oLotesDepositoTraspaso();
                    oLote._Codigo = loRow.Field<string>("lote").TrimEnd();
                    oLote._Ubicacion = Convert.ToString(loRow["ubica"]).TrimEnd();

                    //Si el deposito NO se controlan las caducidades en el documento.Para los albaranes de venta se copia la que está en la línea de pedido, que se haya copiado del stock MANUALMENTE.
                    if (!_oLotesConfig._Sin_Caducidad)
                    {
                        oLote._Caducidad = loRow.Field<DateTime?>("caducidad");
                    }

                    oLote._Unidades = loRow.Field<decimal>("unidades");

                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso")))
                    {
                        oLote._Peso = loRow.Field<decimal>("peso");
                    }

                    oResult.Add(oLote);
                }
            }

            if (Convert.ToInt32(EW_GLOBAL._GetVariable("DecimalesPesoLote")) != 6)
            {
                string tcPeso = Convert.ToString(EW_GLOBAL._GetVariable("DecimalesPesoLote"));
                int lnPesoLote = Convert.ToInt32(tcPeso);
                foreach (oLotesDepositoTraspaso item in oResult)
                {
                    item._Peso = Math.Round(item._Peso, lnPesoLote);
                }
            }

            return oResult;
        }

        private void _TraspasoLotes_Ltalbve(IDocumentLinea toLineaDestino, oLotesDepositoTraspaso toLoteTraspaso, string tcAsi = "")
        {
            string tcSql = "INSERT INTO " + DB.SQLDatabase("LOTES", "LTALBVE") +
                                "  (EMPRESA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI,LETRA) " +
                                "VALUES (" + DB.SQLString(toLineaDestino._Empresa, 0) +
                                ", " + DB.SQLString(toLineaDestino._Numero, 0) +
                                ", " + DB.SQLString(toLineaDestino._Fecha, 0) +
                                ", " + DB.SQLString(toLineaDestino._Articulo, 0) +
                                ", " + DB.SQLString(toLineaDestino._LineaReal, 0) +
                                ", " + DB.SQLString(toLoteTraspaso._Codigo, 0) +
                                ", " + DB.SQLString(toLoteTraspaso._Unidades, 0) +
                                ", " + DB.SQLString(_cPeriodo, 0) +
                                ", " + DB.SQLString(toLineaDestino._Almacen, 0) +
                                ", " + DB.SQLString(toLoteTraspaso._Caducidad, 0) +
                                ", " + DB.SQLString(toLoteTraspaso._Ubicacion, 0) +
                                ", " + DB.SQLString(System.DateTime.Now, 0) +
                                ", " + DB.SQLString(toLoteTraspaso._Peso, 0) +
                                ", " + DB.SQLString(toLineaDestino._Talla, 0) +
                                ", " + DB.SQLString(toLineaDestino._Color, 0) +
                                ", " + DB.SQLString(tcAsi, 0) +
                                ", " + DB.SQLString(toLineaDestino._Letra, 0) +
                                ") ";

#if DEBUG
            EW_GLOBAL._Trace("LoteTraspasoPedVenta._TraspasoLotes_Ltalbve", tcSql);
#endif

            DB.SQLExec(tcSql);
        }

        private void _TraspasoLotes_Ltdepve(IDocumentLinea toLineaDestino, oLotesDepositoTraspaso toLoteTraspaso)
        {
            string tcSql = "INSERT INTO " + DB.SQLDatabase("LOTES", "LTDEPVE") +
                                "  (EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI,TRASPAS) " +
                                "VALUES (" + DB.SQLString(toLineaDestino._Empresa, 0) +
                                ", " + DB.SQLString(toLineaDestino._Letra, 0) +
                                ", " + DB.SQLString(toLineaDestino._Numero, 0) +
                                ", " + DB.SQLString(toLineaDestino._Fecha, 0) +
                                ", " + DB.SQLString(toLineaDestino._Articulo, 0) +
                                ", " + DB.SQLString(toLineaDestino._LineaReal, 0) +
                                ", " + DB.SQLString(toLoteTraspaso._Codigo, 0) +
                                ", " + DB.SQLString(toLoteTraspaso._Unidades, 0) +
                                ", " + DB.SQLString(_cPeriodo, 0) +
                                ", " + DB.SQLString(toLineaDestino._Almacen, 0) +
                                ", " + DB.SQLString(toLoteTraspaso._Caducidad, 0) +
                                ", " + DB.SQLString(toLoteTraspaso._Ubicacion, 0) +
                                ", " + DB.SQLString(System.DateTime.Now, 0) +
                                ", " + DB.SQLString(toLoteTraspaso._Peso, 0) +
                                ", " + DB.SQLString(toLineaDestino._Talla, 0) +
                                ", " + DB.SQLString(toLineaDestino._Color, 0) +
                                ", " + DB.SQLString(string.Empty, 0) +
                                ", " + DB.SQLString(0, 0) +
                                ") ";

#if DEBUG
            EW_GLOBAL._Trace("LoteTraspasoPedVenta._TraspasoLotes_Ltdepve", tcSql);
#endif

            DB.SQLExec(tcSql);
        }

    }
}
