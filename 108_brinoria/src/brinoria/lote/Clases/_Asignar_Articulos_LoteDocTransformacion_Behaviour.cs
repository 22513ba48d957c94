/*
 * Records a lot assignment for a transformation document line in the LTCTRAN table of the LOTES
 * database. A row is inserted only if no row already matches the same period, company, number,
 * line, lot, location, size and colour. The period is read from a global variable when the object
 * is built, and the line number is stored without its sign.
 */
using System;
using brinoria.interficies;
using brinoria.db;
using System.Data;

namespace brinoria.lote.Clases
{
    /// <summary>
    /// Clase que implementa el comportamiento para asignar articulos en docs de transformación más allá de lo que realiza por defecto el motor
    /// </summary>
    public class _Asignar_Articulos_LoteDocTransformacion_Behaviour: IValidadorLote      
    {
        /// <summary>
        /// Read once when the instance is created, so a later change to the global value does not
        /// reach an existing instance.
        /// </summary>
        private string _cPeriodo = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_any"));
        
        /// <summary>
        /// Constructor de la clase
        /// </summary>        
        public _Asignar_Articulos_LoteDocTransformacion_Behaviour()
        {            
        }

        /// <summary>
        /// Método que asigna artículos con su lote en documentos de transformación de base de datos
        /// </summary>
        /// <param name="toLote">Objeto lote de la clase LOTE</param>
        /// <param name="toLinea">Linea de documento sobre el que se asignan los lotes</param>
        public bool _Asignar_Articulos_Lote(Lote toLote, IDocumentLinea toLinea)
        {            
            DataTable dt = new DataTable();

            // A negative line number is flipped to positive, for example -7 becomes 7, so lines
            // stored with either sign match the same rows.
            int nLineaSinSigno = toLinea._LineaReal < 0 ? toLinea._LineaReal * -1 : toLinea._LineaReal;

            // Existence check on the row's key columns; any matching rows are loaded into dt
            // through the ref argument.
            DB.SQLExec(" SELECT 1 FROM " + DB.SQLDatabase("LOTES", "LTCTRAN") +
                    "   WHERE PERIODO = " + DB.SQLString(_cPeriodo) +
                    " AND EMPRESA = " + DB.SQLString(toLinea._Empresa) +
                    " AND NUMERO = " + DB.SQLString(toLinea._Numero) +
                    " AND LINIA = " + DB.SQLString(nLineaSinSigno) +
                    " AND LOTE = " + DB.SQLString(toLote._Lote) +
                    " AND UBICA = " + DB.SQLString(toLote._Ubicacion) +
                    " AND TALLA = " + DB.SQLString(toLinea._Talla) +
                    " AND COLOR = " + DB.SQLString(toLinea._Color)
                    , ref dt);

            // Only a missing row is inserted, so repeating the call for the same lot and line adds
            // nothing and leaves the existing units unchanged.
            if (dt.Rows.Count == 0)
            {
                // FECHA2 gets the current time, while FECHA keeps the document line's date.
                DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTCTRAN") +
                    "  (EMPRESA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI) VALUES (" +
                    DB.SQLString(toLinea._Empresa) + ", " +
                    DB.SQLString(toLinea._Numero) + ", " +
                    DB.SQLString(toLinea._Fecha) + ", " +
                    DB.SQLString(toLote._Articulo) + ", " +
                    DB.SQLString(nLineaSinSigno) + ", " +
                    DB.SQLString(toLote._Lote) + ", " +
                    DB.SQLString(toLote._Unidades) + ", " +
                    DB.SQLString(_cPeriodo) + ", " +
                    DB.SQLString(toLinea._Almacen) + ", " +
                    DB.SQLString(toLote._Caducidad) + ", " +
                    DB.SQLString(toLote._Ubicacion) + ", " +
                    DB.SQLString(System.DateTime.Now) + ", " +
                    DB.SQLString(toLote._Peso) + ", " +
                    DB.SQLString(toLinea._Talla) + ", " +
                    DB.SQLString(toLinea._Color) + ", " +
                    DB.SQLString(toLote._Asi) + ") ");
            }

            // Returns true whether or not a row was inserted.
            return true;
        }

    }
}
