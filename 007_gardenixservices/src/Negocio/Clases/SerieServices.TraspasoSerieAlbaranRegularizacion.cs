/*
 * Builds one SQL script that moves a series from a source line to a stock regularization document
 * and runs it. The sign of the current line's units picks a purchase write-off (Baja) plus
 * regularization history, or a purchase entry (Alta) plus negative regularization history.
 * Matching service series rows are then copied into the regularization link table.
 */
using System;
using System.Linq;
using brinoria.db;
using brinoria.interficies;

namespace gardenix.services.Negocio.Clases
{
    public partial class SerieServices : brinoria.serie.Serie
    {
        public bool _Traspasar_Serie_AAlbarán(gardenix.services.Negocio.Clases.ServiceMateriales.Linia fromLinea, global::velnetor.StockAlbRegulari.ArticuloStockAlbRegulari toLinea = null)
        {
            string script = string.Empty;

            var serieDoc = new brinoria.serie.SerieDocStockRegulari(_Serie, toLinea);
            // This overwrites the shared _oDocLin field, so later calls on this instance work on
            // the regularization line.
            if (toLinea != null) _oDocLin = toLinea;

            // The current document line is used here, so a null toLinea falls back to it. Zero units
            // takes the positive branch.
            if (_oDocLin._Unidades >= 0)
            {
                script += serieDoc.ObtenerQueryCompras_public(brinoria.serie.eOperacionesCompras.Baja);
                script += ObtenerQueryHisserie(brinoria.serie.eOperacionesHisserie.Stock_Crear_Regularizacion, 0, "", "", false);
            }
            else
            {
                script += serieDoc.ObtenerQueryCompras_public(brinoria.serie.eOperacionesCompras.Alta);
                script += ObtenerQueryHisserie(brinoria.serie.eOperacionesHisserie.Stock_Crear_Regularizacion_Negativa, 0, "", "", false);
            }

            script += string.Concat(
                "INSERT INTO ", DB.SQLDatabase("GESTION", "REGUSER"), "  (EMPRESA, ALBARAN,ARTICULO,LINEA,SERIE,NUMERO) Select EMPRESA,"
                , DB.SQLString(_oDocLin._Numero.ToString().TrimEnd().PadLeft(10)), ", "
                , "ARTICULO,"
                , DB.SQLString(_oDocLin._Linea), ", "
                , "SERIE,NUMERO"
                , " FROM ", DB.SQLDatabase("SERVICES", "SERSER"), " SER "
                , "WHERE "
                , " SER.SERIE = ", DB.SQLString(_Serie)
                , " AND "
                , " SER.ALBARAN = ", DB.SQLString(fromLinea._Numero)
                , " AND "
                , " SER.LETRA = ", DB.SQLString(fromLinea._Letra)
                );

            // All statements go in one call, and its boolean result is returned unchanged.
            return DB.SQLExec(script);
        }
    }
}
