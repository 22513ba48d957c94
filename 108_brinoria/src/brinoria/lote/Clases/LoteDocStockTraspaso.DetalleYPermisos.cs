/*
 * Reads the lot breakdown of a transfer document line and uses it to decide whether an edit to
 * that line may go ahead. _Operacion_Permitida blocks changes to an article, size or colour that
 * is already set. When units are lowered, it calls _Se_Puede_Modificar, which fetches the line's
 * lots through _Obtener_Detalle and checks each lot's stock in the destination warehouse.
 * Rejection text comes back through the ref message parameter.
 */
using System;
using System.Data;
using System.Drawing;
using Microsoft.VisualBasic;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.lote.Clases;
using System.Data.SQLite;
using System.Data.SqlClient;
using brinoria.lote;

namespace brinoria.lote.Clases
{
    public partial class LoteDocStockTraspaso : Lote, IStockExt, ILinVenDetOperable
    {
        public bool _Obtener_Detalle(IDocStockLinea toLinea, ref DataTable tdtResultados)
        {
            string lcTable = DB.SQLDatabase("LOTES", "LTALBTR");
            // Filters by company, number, real line and this object's period. LOTE is aliased to
            // CODIGO, the column _Se_Puede_Modificar reads.
            return DB.SQLExec(
                "SELECT LOTE AS CODIGO, UNIDADES, PESO FROM " + lcTable + 
                " WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) + 
                " AND NUMERO  = " + DB.SQLString(toLinea._Numero) + 
                " AND LINIA    = " + DB.SQLString(toLinea._LineaReal) + 
                " AND PERIODO = " + DB.SQLString(_cPeriodo),
                ref tdtResultados);
        }

        public bool _Operacion_Permitida(IDocStockLinea toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeRespuesta)
        {
            // A change is blocked only when the field already holds a non-blank value that differs
            // from the new one, so blank fields can still be filled.
            if ((teCampo == eCampoDocumentLinea.Articulo && !string.IsNullOrWhiteSpace(toLinea._Articulo) && string.Compare(toLinea._Articulo, (string)toValue) != 0)
                || (teCampo == eCampoDocumentLinea.Talla && !string.IsNullOrWhiteSpace(toLinea._Talla) && string.Compare(toLinea._Talla, (string)toValue) != 0)
                || (teCampo == eCampoDocumentLinea.Color && !string.IsNullOrWhiteSpace(toLinea._Color) && string.Compare(toLinea._Color, (string)toValue) != 0))
            {
                string lcDefLote = Convert.ToString(EW_GLOBAL._GetVariable("wc_deflote"));
                tcMensajeRespuesta = "No se permite modificar el artículo, trabaja con " + lcDefLote + ". " + Environment.NewLine + "Pruebe a borrar el artículo e introducir uno de nuevo.";
                return false;
            }

            if (teCampo == eCampoDocumentLinea.Unidades)
            {
                // Raising or keeping the quantity needs no stock check. For example, going from 5
                // units to 7 returns true, while going from 5 to 3 falls through to the lot check.
                if (toLinea._Unidades >= 0
                    && (decimal)toValue >= toLinea._Unidades)
                {
                    return true;
                }
                else if (!_Se_Puede_Modificar(toLinea, toValue))
                {
                    tcMensajeRespuesta = "No se puede realizar la modificación porque resultaría en stock negativo para el artículo";
                    return false;
                }
            }

            return true;
        }

        protected bool _Se_Puede_Modificar(IDocStockLinea toLinea, object tnValue)
        {

            DataTable dtLotes = new DataTable();
            bool puedeModificar = true;

            // If the query fails or finds no lots, the result stays true.
            if (_Obtener_Detalle(toLinea, ref dtLotes))
            {
                foreach (DataRow row in dtLotes.Rows)
                {
                    string codigoLote = Convert.ToString(row["CODIGO"]);

                    decimal[] lotestock = _Stocklote(toLinea._Articulo, codigoLote, _dDataIni, _dDataFin, toLinea._AlmacenDestino, toLinea._Talla, toLinea._Color, "");

                    // Every lot must pass. With lot stock 4, a value of 3 passes because 4 - 3 =
                    // 1, while a value of 5 fails.
                    puedeModificar = puedeModificar &&
                                     lotestock[0] >= 0 &&
                                     (lotestock[0] - (decimal)tnValue) >= 0;
                }
            }

            return puedeModificar;
        }
    }
}
