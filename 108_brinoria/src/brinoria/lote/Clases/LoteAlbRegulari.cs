/*
 * Writes one lot movement row for a regularization document into the LTALBRE table of the LOTES
 * database, then refreshes the stock it touches. _Save builds the INSERT from the fields inherited
 * from Lote plus _Numero, and stamps FECHA2 with the current time. Stock is recalculated only
 * after the insert succeeds.
 */
using brinoria.db;
using brinoria.@global;
using System;
using System.Windows.Forms;

namespace brinoria.lote.Clases
{
    /// <summary>
    /// Clase para gestionar los Lotes sobre ficheros LTALBRE
    /// </summary>
    public class LoteAlbRegulari : Lote
    {
        /// <summary>
        /// Goes into the NUMERO column; it defaults to empty instead of null.
        /// </summary>
        public string _Numero { get; set; } = string.Empty;

        public LoteAlbRegulari() { }
        public override Boolean _Save()
        {
            if (!DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTALBRE") + "  (EMPRESA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI) VALUES (" +
                    DB.SQLString(_Empresa) + ", " +
                    DB.SQLString(_Numero) + ", " +
                    DB.SQLString(_Fecha) + ", " +
                    DB.SQLString(_Articulo) + ", " +
                    DB.SQLString(_Linia) + ", " +
                    DB.SQLString(_Codigo) + ", " +
                    DB.SQLString(_Unidades) + ", " +
                    DB.SQLString(_cPeriodo) + ", " +
                    DB.SQLString(_Almacen) + ", " +
                    DB.SQLString(_Caducidad) + ", " +
                    DB.SQLString(_Ubicacion) + ", " +
                    DB.SQLString(DateTime.Now) + ", " +
                    DB.SQLString(_Peso) + ", " +
                    DB.SQLString(_Talla) + ", " +
                    DB.SQLString(_Color) + ", " +
                    DB.SQLString(_Asi) + ") "))
            {
                // A failed insert returns false before the refresh, so stock is recalculated only
                // for rows that were actually written.
                return false;
            }

            // The refresh is keyed by _Articulo, _Almacen, _Talla and _Color.
            _Refrescar_Stocks(_Articulo, _Almacen, _Talla, _Color);
            return true;
        }
    }
}
