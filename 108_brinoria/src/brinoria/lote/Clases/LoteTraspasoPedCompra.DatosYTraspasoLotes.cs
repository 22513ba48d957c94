/*
 * Reads the lots recorded against a purchase order line and writes lots onto a destination
 * purchase document line. _Obtener_Datos queries LTPEDCO by company, number and real line number,
 * and maps each row to an oLotesDepositoTraspaso. The two private methods each insert one lot into
 * LTALBCO or LTDEPCO, combining the destination line's fields with the lot's code, units, expiry,
 * location and weight. Each insert then recalculates that line's cost. Both casts require the
 * destination line to implement IDocCompraLin.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.@global;
using brinoria.db;
using brinoria.interficies;

namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoPedCompra : LoteTraspaso
    {

        /// <summary>
        /// Returns one transfer object per matching LTPEDCO row, in the order the query returns
        /// them, or an empty list when nothing matches.
        /// </summary>
        protected override List<oLotesDepositoTraspaso> _Obtener_Datos(IDocumentLinea toLinea)
        {
            List<oLotesDepositoTraspaso> loResult = new List<oLotesDepositoTraspaso>();
            string lcSql = string.Empty;
            DataTable oDt = new DataTable();

            // The three WHERE values are taken from the source line, so the query only returns
            // lots stored under that exact company, document number and real line number.
            DB.SQLExec("SELECT *,   0.00000000000 AS UNIASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PESASIG, 0.00000000000 AS PES2, space(20) as ASI,  cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA," +
                       " space(80) as ORIGEN, 0.00000000000 AS COSTE FROM " + DB.SQLDatabase("LOTES", "LTPEDCO") +
                       "  WHERE EMPRESA   = " + DB.SQLString(toLinea._Empresa) +
                       " AND NUMERO    = " + DB.SQLString(toLinea._Numero) +
                       " AND LINIA     = " + DB.SQLString(toLinea._LineaReal), ref oDt);
            if (oDt.Rows.Count > 0)
            {
                foreach (DataRow oRow in oDt.Rows)
                {
                    oLotesDepositoTraspaso oLote = new oLotesDepositoTraspaso();
                    // Trailing padding is trimmed from the lot code. Location is read with
                    // Convert.ToString, which turns a DBNull location into an empty string rather
                    // than failing.
                    oLote._Codigo = oRow.Field<string>("lote").TrimEnd();
                    oLote._Ubicacion = Convert.ToString(oRow["ubica"]).TrimEnd();
                    // When the lot configuration has no expiry dates, _Caducidad keeps its default
                    // value and is not read from the row.
                    if (!_oLotesConfig._Sin_Caducidad)
                    {
                        oLote._Caducidad = oRow.Field<DateTime?>("caducidad");
                    }
                    oLote._Unidades = oRow.Field<decimal>("unidades");
                    // Weight is only copied when the global wl_peso variable converts to true.
                    // Otherwise _Peso stays at its default, which is what the inserts below then
                    // write.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso")))
                    {
                        oLote._Peso = oRow.Field<decimal>("peso");
                    }
                    loResult.Add(oLote);
                }
            }


            return loResult;
        }

        /// <summary>
        /// Writes one LTALBCO row for one lot. tcAsi fills ASI and defaults to empty, and LETRA
        /// comes from the destination line. PERIODO uses the instance's _cPeriodo and FECHA2 the
        /// current time.
        /// </summary>
        private void _TraspasoLotes_Ltalbco(IDocumentLinea toLineaDestino, oLotesDepositoTraspaso toLoteTraspaso, string tcAsi = "")
        {
            // Insertar registros en Ltalbco
            DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTALBCO") +
                       "(" +
                       "EMPRESA,PROVEEDOR,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI,LETRA" +
                       ")" +
                       " VALUES " +
                       "(" +
                       DB.SQLString(toLineaDestino._Empresa) +
                       ", " + DB.SQLString(((IDocCompraLin)toLineaDestino)._Proveedor) +
                       ", " + DB.SQLString(toLineaDestino._Numero) +
                       ", " + DB.SQLString(toLineaDestino._Fecha) +
                       ", " + DB.SQLString(toLineaDestino._Articulo) +
                       ", " + DB.SQLString(toLineaDestino._LineaReal) +
                       ", " + DB.SQLString(toLoteTraspaso._Codigo) +
                       ", " + DB.SQLString(toLoteTraspaso._Unidades) +
                       ", " + DB.SQLString(_cPeriodo) +
                       ", " + DB.SQLString(toLineaDestino._Almacen) +
                       ", " + DB.SQLString(toLoteTraspaso._Caducidad) +
                       ", " + DB.SQLString(toLoteTraspaso._Ubicacion) +
                       ", " + DB.SQLString(DateTime.Now) +
                       ", " + DB.SQLString(toLoteTraspaso._Peso) +
                       ", " + DB.SQLString(toLineaDestino._Talla) +
                       ", " + DB.SQLString(toLineaDestino._Color) +
                       ", " + DB.SQLString(tcAsi) +
                       ", " + DB.SQLString(toLineaDestino._Letra) +
                       ") ");

            // The cost refresh runs once per inserted lot. Transferring three lots to one line
            // therefore recalculates that line's cost three times.
            _Coste_Actualizar_Linea((IDocCompraLin)toLineaDestino);
        }

        /// <summary>
        /// Works like the LTALBCO insert but writes to LTDEPCO. ASI is always empty, TRASPAS is
        /// always 0, and there is no LETRA column.
        /// </summary>
        private void _TraspasoLotes_Ltdepco(IDocumentLinea toLineaDestino, oLotesDepositoTraspaso toLoteTraspaso)
        {
            // Insertar registros en Ltdepco
            DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTDEPCO") +
                       "(" +
                       "EMPRESA,PROVEEDOR,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI,TRASPAS" +
                       ")" +
                       " VALUES " +
                       "(" +
                       DB.SQLString(toLineaDestino._Empresa) +
                       ", " + DB.SQLString(((IDocCompraLin)toLineaDestino)._Proveedor) +
                       ", " + DB.SQLString(toLineaDestino._Numero) +
                       ", " + DB.SQLString(toLineaDestino._Fecha) +
                       ", " + DB.SQLString(toLineaDestino._Articulo) +
                       ", " + DB.SQLString(toLineaDestino._LineaReal) +
                       ", " + DB.SQLString(toLoteTraspaso._Codigo) +
                       ", " + DB.SQLString(toLoteTraspaso._Unidades) +
                       ", " + DB.SQLString(_cPeriodo) +
                       ", " + DB.SQLString(toLineaDestino._Almacen) +
                       ", " + DB.SQLString(toLoteTraspaso._Caducidad) +
                       ", " + DB.SQLString(toLoteTraspaso._Ubicacion) +
                       ", " + DB.SQLString(DateTime.Now) +
                       ", " + DB.SQLString(toLoteTraspaso._Peso) +
                       ", " + DB.SQLString(toLineaDestino._Talla) +
                       ", " + DB.SQLString(toLineaDestino._Color) +
                       ", " + DB.SQLString(string.Empty) +
                       ", " + DB.SQLString(0) +
                       ") ");

            // The cost is refreshed after the insert, so the recalculation can see the newly
            // written lot row.
            _Coste_Actualizar_Linea((IDocCompraLin)toLineaDestino);
        }
    }
}
