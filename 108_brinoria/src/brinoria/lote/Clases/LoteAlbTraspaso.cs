/*
 * Records one lot movement for a transfer between warehouses in the LTALBTR table of the LOTES
 * database. _Save inserts the row and stamps FECHA2 with the current time. On success it refreshes
 * stock in the origin warehouse and then in the destination warehouse. If the insert fails, both
 * refreshes are skipped and it returns false.
 */
using brinoria.db;
using brinoria.@global;
using System;
using System.Windows.Forms;

namespace brinoria.lote.Clases
{
    /// <summary>
    /// Clase para gestionar los Lotes sobre ficheros LTALBTR
    /// </summary>
    public class LoteAlbTraspaso : Lote
    {
        public string _Numero { get; set; } = string.Empty;
        /// <summary>
        /// Destination warehouse, written to ALMDEST; the inherited _Almacen is the origin and goes
        /// to ALMORIG.
        /// </summary>
        public string _AlmDest { get; set; } = string.Empty;
        /// <summary>
        /// Destination location, written to UBIDEST; the inherited _Ubicacion fills UBIORIG.
        /// </summary>
        public string _UbiDest { get; set; } = string.Empty;
        /// <summary>
        /// Constructor
        /// </summary>
        public LoteAlbTraspaso() { }
        public override Boolean _Save()
        {
            // Values match the column list by position, so a new column needs its value added at
            // the same place in the sequence.
            if (!DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTALBTR") + "  (EMPRESA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMORIG,CADUCIDAD,ALMDEST,UBIORIG,UBIDEST,FECHA2,PESO,TALLA,COLOR,ASI) VALUES (" +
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
                            DB.SQLString(_AlmDest) + ", " +
                            DB.SQLString(_Ubicacion) + ", " +
                            DB.SQLString(_UbiDest) + ", " +
                            DB.SQLString(DateTime.Now) + ", " +
                            DB.SQLString(_Peso) + ", " +
                            DB.SQLString(_Talla) + ", " +
                            DB.SQLString(_Color) + ", " +
                            DB.SQLString(_Asi) + ") "))
            {
                return false;
            }

            // Both the origin and the destination warehouse stock are refreshed here.
            _Refrescar_Stocks(_Articulo, _Almacen, _Talla, _Color);
            // Whatever _Refrescar_Stocks returns is not checked, so the true below reflects only
            // that the insert succeeded.
            _Refrescar_Stocks(_Articulo, _AlmDest, _Talla, _Color);
            return true;
        }
    }
}
