/*
 * Reads the lot rows recorded for one document line from the LTPEDVE table and turns them into lot
 * transfer objects, and writes such objects as new rows into the LTALBVE and LTDEPVE lot tables
 * for a destination line. _Obtener_Datos overrides the base LoteTraspaso hook that supplies the
 * lots to transfer. The two private writers share the same column layout and the current period
 * _cPeriodo. The LTALBVE writer stores units and weight as given, while the LTDEPVE writer stores
 * them negated and adds a transfer number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.interficies;
using brinoria.@global;

namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoDepVenta : LoteTraspaso
    {
        //-----------------------------------------------------------
        // Traspasamos los lotes y caducidades desde las Lineas de Deposito
        // hasta las Lineas de Venta
        //-----------------------------------------------------------
        protected override List<oLotesDepositoTraspaso> _Obtener_Datos(IDocumentLinea toLinea)
        {
            List<oLotesDepositoTraspaso> laRetorno = new List<oLotesDepositoTraspaso>();
            string lcSql = string.Empty;
            DataTable loDttDatos = new DataTable();
            // Rows are matched on the line's company, number, letter and real line number, each
            // value formatted through DB.SQLString. The extra computed columns are zero, blank or
            // false placeholders added to every row.
            DB.SQLExec("SELECT *,   0.00000000000 AS UNIASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PESASIG, 0.00000000000 AS PES2, space(20) as ASI,  cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE " + " FROM " + DB.SQLDatabase("LOTES", "LTPEDVE") + "  WHERE EMPRESA   = " + DB.SQLString(toLinea._Empresa) + " AND NUMERO    = " + DB.SQLString(toLinea._Numero) + " AND LETRA     = " + DB.SQLString(toLinea._Letra) + " AND LINIA     = " + DB.SQLString(toLinea._LineaReal), ref loDttDatos);
            // Acopiamos las lineas resultado del proceso
            if (loDttDatos.Rows.Count > 0)
            {
                foreach (DataRow loRow in loDttDatos.Rows)
                {
                    oLotesDepositoTraspaso loLote = new oLotesDepositoTraspaso();
                    // Trailing spaces are trimmed so the lot code carries no padding from the
                    // column.
                    loLote._Codigo = loRow.Field<string>("lote").TrimEnd();
                    // When the lot configuration disables expiry dates, _Caducidad is left at
                    // whatever the new object starts with.
                    if (!(_oLotesConfig._Sin_Caducidad))
                    {
                        loLote._Caducidad = loRow.Field<DateTime?>("caducidad");
                    }
                    loLote._Unidades = loRow.Field<decimal>("unidades");
                    // Si gestionamos Peso para el Lote...
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso")))
                    {
                        loLote._Peso = loRow.Field<decimal>("peso");
                    }
                    laRetorno.Add(loLote);
                }
            }
            // When the query returns no rows, the list comes back empty rather than null.
            return laRetorno;
        }
        // Escribimos los datos definitivos en la LTALBVE
        private void _TraspasoLotes_Ltalbve(IDocumentLinea toLineaDestino, oLotesDepositoTraspaso toLoteTraspaso, string tcAsi)
        {
            // FECHA2 is stamped with the current time, while FECHA comes from the destination
            // line. Units and weight are written with their sign unchanged.
            DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTALBVE") + " " + " (EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI) " + " VALUES " + " (" + DB.SQLString(toLineaDestino._Empresa) + ", " + DB.SQLString(toLineaDestino._Letra) + ", " + DB.SQLString(toLineaDestino._Numero) + ", " + DB.SQLString(toLineaDestino._Fecha) + ", " + DB.SQLString(toLineaDestino._Articulo) + ", " + DB.SQLString(toLineaDestino._LineaReal) + ", " + DB.SQLString(toLoteTraspaso._Codigo) + ", " + DB.SQLString(toLoteTraspaso._Unidades) + ", " + DB.SQLString(_cPeriodo) + ", " + DB.SQLString(toLineaDestino._Almacen) + ", " + DB.SQLString(toLoteTraspaso._Caducidad) + ", " + DB.SQLString(toLoteTraspaso._Ubicacion) + ", " + DB.SQLString(DateTime.Now) + ", " + DB.SQLString(toLoteTraspaso._Peso) + ", " + DB.SQLString(toLineaDestino._Talla) + ", " + DB.SQLString(toLineaDestino._Color) + ", " + DB.SQLString(tcAsi) + ") ");
        }
        // Escribimos los datos definitivos en la LTDEPVE
        private void _TraspasoLotes_Ltdepve(IDocumentLinea toLineaDestino, oLotesDepositoTraspaso toLoteTraspaso, string tcAsi, int tnTraspas)
        {
            // Units and weight are negated before insertion, so a lot of 5 units and weight 2.5 is
            // stored as -5 and -2.5. The extra TRASPAS column receives tnTraspas. All other
            // columns match the LTALBVE insert.
            DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTDEPVE") + " " + " (EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI,TRASPAS) " + " VALUES " + " (" + DB.SQLString(toLineaDestino._Empresa) + ", " + DB.SQLString(toLineaDestino._Letra) + ", " + DB.SQLString(toLineaDestino._Numero) + ", " + DB.SQLString(toLineaDestino._Fecha) + ", " + DB.SQLString(toLineaDestino._Articulo) + ", " + DB.SQLString(toLineaDestino._LineaReal) + ", " + DB.SQLString(toLoteTraspaso._Codigo) + ", " + DB.SQLString(toLoteTraspaso._Unidades * (-1)) + ", " + DB.SQLString(_cPeriodo) + ", " + DB.SQLString(toLineaDestino._Almacen) + ", " + DB.SQLString(toLoteTraspaso._Caducidad) + ", " + DB.SQLString(toLoteTraspaso._Ubicacion) + ", " + DB.SQLString(DateTime.Now) + ", " + DB.SQLString(toLoteTraspaso._Peso * (-1)) + ", " + DB.SQLString(toLineaDestino._Talla) + ", " + DB.SQLString(toLineaDestino._Color) + ", " + DB.SQLString(tcAsi) + ", " + DB.SQLString(tnTraspas) + ") ");
        }
    }
}
