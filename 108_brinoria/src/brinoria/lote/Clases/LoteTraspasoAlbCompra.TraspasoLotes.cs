/*
 * Supplies the purchase delivery note side of a lot transfer by overriding LoteTraspaso hooks.
 * Four hooks decide the value to carry over, the units, cancellation and barcode assignment. Two
 * more read the units and weight of the shared _oDocLin line. _Obtener_Datos loads the lots
 * recorded for a source line from LTALBCO and turns them into oLotesDepositoTraspaso objects.
 * _TraspasoLotes_Ltalbve writes one such lot onto a destination line in LTALBVE by deleting any
 * matching row and then inserting a fresh one.
 */
#nullable disable // Enables ignoring nullable warnings non projectwide
#pragma warning disable CS1591 //Enables ignoring warnings about methods/classes not commented
#pragma warning disable CS0162 //Enables ignoring warnings about unreachable code


using System;
using System.Collections.Generic;
using brinoria.db;
using brinoria.interficies;
using System.Data;
using brinoria.articulo;
using brinoria.@global;
//////${INICIO DE LA CARPETA PERSONALIZA}
using System.Windows.Forms;
using brinoria.lote;
////${FIN DE LA CARPETA PERSONALIZA}
namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoAlbCompra :  LoteTraspaso
    {

        /// <summary>
        /// Hands back the proposed value untouched, so the value carried over always equals
        /// lnValor.
        /// </summary>
        protected override decimal TraspasoLotes_Valor_Traspaso(IDocumentLinea toLinea, decimal lnValor)
        {
            //////${INICIO DE LA CARPETA PERSONALIZA}
            return lnValor;
            ////${FIN DE LA CARPETA PERSONALIZA}
        }

        /// <summary>
        /// A delivery note line has no pending amount of its own: the whole line is carried over.
        /// </summary>
        protected override decimal TraspasoLotes_Unidades_Traspaso(IDocumentLinea toLinea)
        {
            // Unlike _Get_Unidades_Linea, boxes are ignored here: a line with 3 boxes and 24 units
            // transfers 24.
            return toLinea._Unidades;
        }

        /// <summary>
        /// Returns true for every line, whatever its contents.
        /// </summary>
        protected override Boolean TraspasoLotes_Cancelar(IDocumentLinea toLinea)
        {
            //////${INICIO DE LA CARPETA PERSONALIZA}
            return true;
            ////${FIN DE LA CARPETA PERSONALIZA}
        }

        /// <summary>
        /// Accepts the assignment unconditionally; neither the line nor toBarras is examined.
        /// </summary>
        protected override bool TraspasoLotes_Asignacion128(IDocumentLinea toLinea, BuscarPorBarras toBarras)
        {
            //////${INICIO DE LA CARPETA PERSONALIZA}
            return true;
            ////${FIN DE LA CARPETA PERSONALIZA}
        }

        /// <summary>
        /// Boxes take precedence over units whenever they are non-zero: 3 boxes and 24 units gives
        /// 3, while 0 boxes and 24 units gives 24.
        /// </summary>
        protected override decimal _Get_Unidades_Linea()
        {
            //////${INICIO DE LA CARPETA PERSONALIZA}
            if ((_oDocLin._Cajas != 0))
                return _oDocLin._Cajas;
            else
                return _oDocLin._Unidades;
            ////${FIN DE LA CARPETA PERSONALIZA}
        }

        /// <summary>
        /// Weight comes straight from the line, with no box-based alternative.
        /// </summary>
        protected override decimal _Get_Peso_Linea()
        {
            //////${INICIO DE LA CARPETA PERSONALIZA}
            return _oDocLin._Peso;
            ////${FIN DE LA CARPETA PERSONALIZA}
        }

        protected override List<oLotesDepositoTraspaso> _Obtener_Datos(IDocumentLinea toLinea)
        {
            List<oLotesDepositoTraspaso> loLotes = new List<oLotesDepositoTraspaso>();
            string sql = String.Empty;
            DataTable loTabla = new DataTable();
            // The extra literal columns (UNIASIG through COSTE) only add zeroed or blank columns
            // to the table. Rows are filtered by period, company, supplier, document number and
            // real line. The cast to IDocCompraLin throws InvalidCastException if toLinea is not a
            // purchase line.
            DB.SQLExec("SELECT *,  " +
                    "       0.00000000000 AS UNIASIG, " +
                    "       0.00000000000 AS UNI2, " +
                    "       0.00000000000 AS PESASIG, " +
                    "       0.00000000000 AS PES2, " +
                    "       space(20) as ASI,  " +
                    "       cast(0 as bit) as SEL, " +
                    "       cast(0 as bit) as AJENO, " +
                    "       cast(0 as bit) as REGULA, " +
                    "       space(80) as ORIGEN, " +
                    "       0.00000000000 AS COSTE " +
                  " FROM " + DB.SQLDatabase("LOTES", "LTALBCO") +
                  "  WHERE PERIODO = " + DB.SQLString(_cPeriodo) +
                  "  AND EMPRESA   = " + DB.SQLString(toLinea._Empresa) +
                  " AND PROVEEDOR = " + DB.SQLString(((IDocCompraLin)toLinea)._Proveedor) +
                  " AND NUMERO    = " + DB.SQLString(toLinea._Numero) +
                  " AND LINIA     = " + DB.SQLString(toLinea._LineaReal), ref loTabla);

            // With no matching rows the loop is skipped and an empty list is returned.
            if (loTabla.Rows.Count > 0)
            {

                foreach (DataRow dr in loTabla.Rows)
                {
                    oLotesDepositoTraspaso loLote = new oLotesDepositoTraspaso();
                    // TrimEnd strips trailing padding so codes compare equal to unpadded values.
                    loLote._Codigo = dr.Field<string>("lote").TrimEnd();

                    // When lots are configured without expiry, _Caducidad keeps its default and
                    // the stored date is ignored.
                    if (!_oLotesConfig._Sin_Caducidad)
                    {
                        // Read as nullable so a NULL expiry in the table becomes null instead of
                        // throwing.
                        loLote._Caducidad = dr.Field<DateTime?>("caducidad");
                    }

                    loLote._Unidades = dr.Field<decimal>("unidades");

                    // Weight is copied only when the global wl_peso converts to true; otherwise
                    // _Peso keeps its default.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso")))
                        loLote._Peso = dr.Field<decimal>("peso");

                    loLotes.Add(loLote);
                }
            }
            return loLotes;
        }

        //${INICIO DE LA CARPETA PERSONALIZA}
        private void _TraspasoLotes_Ltalbve(IDocumentLinea toLineaDestino, oLotesDepositoTraspaso toLoteTraspaso)
        {
            // Removes any row with the same period, company, number, letter, real line, lot,
            // location, size and colour. The insert that follows therefore replaces the lot's
            // entry instead of adding a duplicate.
            brinoria.db.DB.SQLExec("DELETE FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTALBVE") +
                        "   WHERE PERIODO = " + brinoria.db.DB.SQLString(_cPeriodo) +
                        "  AND EMPRESA = " + brinoria.db.DB.SQLString(toLineaDestino._Empresa) +
                        "  AND NUMERO = " + brinoria.db.DB.SQLString(toLineaDestino._Numero) +
                        "  AND LETRA = " + brinoria.db.DB.SQLString(toLineaDestino._Letra) +
                        "  AND LINIA = " + brinoria.db.DB.SQLString(toLineaDestino._LineaReal) +
                        "  AND LOTE = " + brinoria.db.DB.SQLString(toLoteTraspaso._Codigo) +
                        "  AND UBICA = " + brinoria.db.DB.SQLString(toLoteTraspaso._Ubicacion) +
                        "  AND TALLA = " + brinoria.db.DB.SQLString(toLineaDestino._Talla) +
                        "  AND COLOR = " + brinoria.db.DB.SQLString(toLineaDestino._Color)
                        );

            // Must run after the delete above. Document fields and warehouse, size and colour come
            // from the destination line. Units, expiry, location and weight come from the lot.
            // FECHA2 takes the current time and ASI is written empty.
            brinoria.db.DB.SQLExec("INSERT INTO " + brinoria.db.DB.SQLDatabase("LOTES", "LTALBVE") +
                "  (EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI) VALUES (" +
                brinoria.db.DB.SQLString(toLineaDestino._Empresa) + ", " +
                brinoria.db.DB.SQLString(toLineaDestino._Letra) + ", " +
                brinoria.db.DB.SQLString(toLineaDestino._Numero) + ", " +
                brinoria.db.DB.SQLString(toLineaDestino._Fecha) + ", " +
                brinoria.db.DB.SQLString(toLineaDestino._Articulo) + ", " +
                brinoria.db.DB.SQLString(toLineaDestino._LineaReal) + ", " +
                brinoria.db.DB.SQLString(toLoteTraspaso._Codigo) + ", " +
                brinoria.db.DB.SQLString(toLoteTraspaso._Unidades) + ", " +
                brinoria.db.DB.SQLString(_cPeriodo) + ", " +
                brinoria.db.DB.SQLString(toLineaDestino._Almacen) + ", " +
                brinoria.db.DB.SQLString(toLoteTraspaso._Caducidad) + ", " +
                brinoria.db.DB.SQLString(toLoteTraspaso._Ubicacion) + ", " +
                brinoria.db.DB.SQLString(DateTime.Now) + ", " +
                brinoria.db.DB.SQLString(toLoteTraspaso._Peso) + ", " +
                brinoria.db.DB.SQLString(toLineaDestino._Talla) + ", " +
                brinoria.db.DB.SQLString(toLineaDestino._Color) + ", " +
                brinoria.db.DB.SQLString(string.Empty) + ") ");

 
        }

       
        //${FIN DE LA CARPETA PERSONALIZA}
    }
}
