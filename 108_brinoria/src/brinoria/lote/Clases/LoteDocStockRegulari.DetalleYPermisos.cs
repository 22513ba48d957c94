/*
 * Lists the lots recorded against a stock document line and stops the line's article, size or
 * colour from being changed once set. The lot query is keyed by the line's company, number and
 * real line plus this object's period. The permission check compares only the line's stored value
 * with the proposed one.
 */
using System;
using brinoria.db;
using brinoria.interficies;
using brinoria.@global;
using System.Data;
using brinoria;
using brinoria.lote.Clases;

namespace brinoria.lote.Clases
{
    public partial class LoteDocStockRegulari : Lote,
        brinoria.interficies.IStockExt,
        ILinVenDetOperable
    {
        /// <summary>
        /// obtener detalle
        /// </summary>
        public bool _Obtener_Detalle(brinoria.interficies.IDocStockLinea toLinea, ref System.Data.DataTable tdtResultados)
        {
            string _SQL;
            _SQL = String.Empty;
            // Each value passes through DB.SQLString before concatenation, and the lot comes back
            // under the name CODIGO.
            _SQL = "SELECT LOTE AS CODIGO, UNIDADES, PESO FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTALBRE") +
                 " WHERE EMPRESA = " + brinoria.db.DB.SQLString(toLinea._Empresa) +
                 " AND NUMERO  = " + brinoria.db.DB.SQLString(toLinea._Numero) +
                 " AND LINIA    = " + brinoria.db.DB.SQLString(toLinea._LineaReal) +
                 " AND PERIODO = " + brinoria.db.DB.SQLString(this._cPeriodo);
            // Fills the caller's table and returns SQLExec's result.
            return brinoria.db.DB.SQLExec(_SQL, ref tdtResultados);
        }
        /// <summary>
        /// operacion permitida
        /// </summary>
        public bool _Operacion_Permitida(brinoria.interficies.IDocStockLinea toLinea, brinoria.interficies.eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeRespuesta)
        {
            // Since && binds tighter than ||, this tests three alternatives, each refusing only a
            // non-blank stored value that differs, e.g. Talla "M" to "L".
            if (teCampo == brinoria.interficies.eCampoDocumentLinea.Articulo && !string.IsNullOrWhiteSpace(toLinea._Articulo) && string.Compare(toLinea._Articulo, (string)toValue) != 0 || (teCampo == brinoria.interficies.eCampoDocumentLinea.Talla && !string.IsNullOrWhiteSpace(toLinea._Talla) && string.Compare(toLinea._Talla, (string)toValue) != 0) || (teCampo == eCampoDocumentLinea.Color && !string.IsNullOrWhiteSpace(toLinea._Color) && string.Compare(toLinea._Color, (string)toValue) != 0))
            {
                string ncDefLote = Convert.ToString(EW_GLOBAL._GetVariable("wc_deflote"));
                tcMensajeRespuesta = "No se permite modificar el artículo, trabaja con " + ncDefLote + ". " +
                                     Environment.NewLine +
                                     "Pruebe a borrar el artículo e introducir uno de nuevo.";
                return false;
            }
            // Other fields, first assignments and unchanged values pass.
            return true;
        }
    }
}
