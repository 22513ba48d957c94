/*
 * Reads the lots recorded against a purchase-order line and writes lots into the purchase
 * delivery-note lot table for a destination line. _Obtener_Datos queries LTPEDCO by company,
 * number and real line number, and turns each row into an oLotesDepositoTraspaso.
 * _TraspasoLotes_Ltalbco inserts one such entry as an LTALBCO row. That row takes its document
 * fields from the destination line, its lot fields from the entry, and its period from the
 * inherited _cPeriodo.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using brinoria.lote.Clases;
using brinoria.db;
using brinoria.global;
using brinoria.interficies;
using System.Data;
namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoPropuCompra : LoteTraspaso
    {
        /// <summary>
        /// Builds one entry per matching LTPEDCO row, in query order. It returns an empty list when
        /// the line has no lots.
        /// </summary>
        protected override List<oLotesDepositoTraspaso> _Obtener_Datos(IDocumentLinea toLinea)
        {
            List<oLotesDepositoTraspaso> _Obtener_Datos = new List<oLotesDepositoTraspaso>();
            DataTable LT = new DataTable();
			DB.SQLExec("SELECT *,   0.00000000000 AS UNIASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PESASIG, 0.00000000000 AS PES2, space(20) as ASI,  cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE FROM " +
                       DB.SQLDatabase("LOTES", "LTPEDCO") + "  WHERE EMPRESA   = " + DB.SQLString(toLinea._Empresa) +
                       " AND NUMERO    = " + DB.SQLString(toLinea._Numero) +
                       " AND LINIA     = " + DB.SQLString(toLinea._LineaReal),
                       ref LT);

            if (LT.Rows.Count > 0)
            {
                foreach (DataRow dr in LT.Rows)
                {
                    oLotesDepositoTraspaso dep = new oLotesDepositoTraspaso();
                    // The lot code is trimmed at the end so that trailing padding from the column
                    // does not reach later code that compares or writes codes.
                    dep._Codigo = dr.Field<string>("lote").TrimEnd();
                    // When the lot configuration says lots have no expiry, _Caducidad keeps its
                    // default value instead of the row's date.
                    if (!_oLotesConfig._Sin_Caducidad)
                    {
                        dep._Caducidad = dr.Field<DateTime?>("caducidad");
                    }
                    dep._Unidades = dr.Field<decimal>("unidades");
                    // Weight is copied only when the global wl_peso variable converts to true;
                    // otherwise _Peso keeps its default.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso")))
                    {
                        dep._Peso = dr.Field<decimal>("peso");
                    }
                    _Obtener_Datos.Add(dep);
                }
            }
               
            return _Obtener_Datos;
        }

        /// <summary>
        /// The destination line must implement IDocCompraLin, because the cast to read _Proveedor
        /// throws otherwise. tcAsi goes into ASI and defaults to empty.
        /// </summary>
        private void _TraspasoLotes_Ltalbco(IDocumentLinea toLineaDestino, oLotesDepositoTraspaso toLoteTraspaso, string tcAsi = "")
        {
            // FECHA2 is stamped with the current local time of the insert, not the document date
            // held in FECHA.
            DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTALBCO") +
                       "  (EMPRESA,PROVEEDOR,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI,LETRA) " +
                       "VALUES (" + DB.SQLString(toLineaDestino._Empresa) +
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
        }
    }
}
