/*
 * Supports stock-inventory document lines that carry lots. It builds the cost-change dictionary
 * for silent updates, reads a line's lot breakdown from the LTREGUL table, and refuses article,
 * size or colour changes once one is set. A static helper reports whether lots are recorded for a
 * line.
 */
using System;
using System.Data;
using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.interficies;
using brinoria.@global;
using brinoria.db;

namespace brinoria.lote.Clases
{
    public partial class LoteDocStockInventario : Lote, IStockExt, ILinVenDetOperable
    {
        protected override void _Preparar_UpdateSilent_Coste(decimal tnValor, ref System.Collections.Generic.Dictionary<string, System.Object> toDic)
        {
            // One ewCampo instance is added under all three keys. Its old value is the line's
            // current cost, read through dynamic at run time. Add throws if toDic already holds
            // any of these keys.
            ewCampo loCampo = new ewCampo();
            loCampo._OldVal = ((dynamic)_oDocLin)._Coste;
            loCampo._NewVal = tnValor;
            toDic.Add("_nPMStock", loCampo);
            toDic.Add("_nPMCompra", loCampo);
            toDic.Add("_nUltimoCoste", loCampo);
        }

        /// <summary>
        /// Obtiene el detalle de los lotes de un documento
        /// </summary>
        /// <param name="toLinea">Linea del documento</param>
        /// <param name="tdtResultados">Devuelve los datos del detalle</param>
        /// <returns>true si correcto, false si erroneo</returns>
        public Boolean _Obtener_Detalle(IDocStockLinea toLinea, ref DataTable tdtResultados)
        {
            // Every key column of the line (company, warehouse, document, date, real line) is
            // passed through DB.SQLString. The bool from SQLExec is returned as is, and the rows
            // come back through tdtResultados with LOTE renamed CODIGO.
            return DB.SQLExec("SELECT LOTE AS CODIGO, UNIDADES, PESO " +
                              " FROM " + DB.SQLDatabase("LOTES", "LTREGUL") +
                              " WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) +
                              " AND ALMACEN  = " + DB.SQLString(toLinea._Almacen) +
                              " AND DOCUMENTO  = " + DB.SQLString(toLinea._Documento) +
                              " AND FECHA = " + DB.SQLString(toLinea._Fecha) +
                              " AND LINIA    = " + DB.SQLString(toLinea._LineaReal), ref tdtResultados);
        }

        /// <summary>
        /// Operación permitida
        /// </summary>
        /// <param name="toLinea">Linea de stock</param>
        /// <param name="teCampo">Campo que se modifica</param>
        /// <param name="toValue">Nuevo valor</param>
        /// <param name="tcMensajeRespuesta">Devuelve el mensaje si no se permite</param>
        public Boolean _Operacion_Permitida(IDocStockLinea toLinea, eCampoDocumentLinea teCampo, Object toValue, ref String tcMensajeRespuesta)
        {
            // && binds tighter than ||, so a change is refused only when it touches article, size
            // or colour, the current value is non-blank, and the new value differs. For example,
            // "A1" to "A2" is refused, while blank to "A1" is allowed. toValue is cast to String,
            // so any other type throws.
            if (teCampo == eCampoDocumentLinea.Codigo && !String.IsNullOrWhiteSpace(toLinea._Articulo) && String.Compare(toLinea._Articulo, (String)toValue) != 0 ||
                teCampo == eCampoDocumentLinea.Talla && !String.IsNullOrWhiteSpace(toLinea._Talla) && String.Compare(toLinea._Talla, (String)toValue) != 0 ||
                teCampo == eCampoDocumentLinea.Color && !String.IsNullOrWhiteSpace(toLinea._Color) && String.Compare(toLinea._Color, (String)toValue) != 0)
            {
                // The lot term shown in the message comes from the global variable wc_deflote.
                String lcLote = Convert.ToString(EW_GLOBAL._GetVariable("wc_deflote"));
                tcMensajeRespuesta = "No se permite modificar el artículo, trabaja con " + lcLote + ". "
                    + Environment.NewLine + "Pruebe a borrar el artículo e introducir uno de nuevo.";
                // tcMensajeRespuesta is written only on this refusal path and is left untouched
                // when the change is allowed.
                return false;
            }
            else
                return true;
        }

        // ----- STATIC
        // ----------------------------------------------------------------------------------------------------       
        public static bool _ExisteLotesLinea(IDocStockLinea toLinea)
        {
            DataTable ldt = new DataTable();

            // SUM always returns one row, with NULL when nothing matches. The DBNull check
            // therefore decides the result, and lines whose units total zero still count as having
            // lots. Unlike _Obtener_Detalle, this query also filters by ARTICULO.
            return (DB.SQLExec("SELECT SUM(UNIDADES) AS CONTA FROM " + DB.SQLDatabase("LOTES", "LTREGUL") +
                               " WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) +
                               " AND ALMACEN  = " + DB.SQLString(toLinea._Almacen) +
                               " AND FECHA  = " + DB.SQLString(toLinea._Fecha) +
                               " AND DOCUMENTO = " + DB.SQLString(toLinea._Documento) +
                               " AND ARTICULO = " + DB.SQLString(toLinea._Articulo) +
                               " AND LINIA   = " + DB.SQLString(toLinea._LineaReal), ref ldt) && ldt.Rows.Count > 0 && ldt.Rows[0]["CONTA"] != DBNull.Value);
        }
    }
}
