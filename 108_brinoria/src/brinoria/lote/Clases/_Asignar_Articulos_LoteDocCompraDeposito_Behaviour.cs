/*
 * Records each lot assigned to a purchase-on-deposit document line as a row in the LTDEPCO table
 * of the LOTES database, adding it only once. The period is read from a global variable when the
 * object is built. The method first looks for a row with the same key and inserts one only if the
 * lookup returns none.
 */
using System;
using brinoria.lote.Clases;

namespace brinoria.lote.Clases

{
    /// <summary>
    /// Implements the lot validator interface so that lot assignment for deposit purchase lines
    /// goes through this check-then-insert step.
    /// </summary>
    public class _Asignar_Articulos_LoteDocCompraDeposito_Behaviour : brinoria.lote.IValidadorLote
    {
        /// <summary>
        /// Read once at construction, so an instance keeps this period even if the global changes
        /// later. The lookup and the insert both use it, so they always agree on the period.
        /// </summary>
        private string _cPeriodo = System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_any"));

        public _Asignar_Articulos_LoteDocCompraDeposito_Behaviour()
        {
        }

        /// <summary>
        /// toLinea must also be an IDocCompraLin, or the casts to read _Proveedor throw
        /// InvalidCastException.
        /// </summary>
        public bool _Asignar_Articulos_Lote(brinoria.lote.Clases.Lote toLote, brinoria.interficies.IDocumentLinea toLinea)
        {
            //Guardar en la tabla LTDEPCO los diferentes lotes de la línea del documento de compra en depósito,
            //si no están guardados ya.
            System.Data.DataTable _dtLotesVentas = new System.Data.DataTable();

            // The key is period, company, supplier, number, line, lot, location, size and colour.
            // ARTICULO and ALMACEN are not part of it, so the same lot in two locations gives two
            // rows.
            brinoria.db.DB.SQLExec(" SELECT 1 FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTDEPCO") 
                + "   WHERE PERIODO = " + brinoria.db.DB.SQLString(this._cPeriodo)
                + " AND EMPRESA = " + brinoria.db.DB.SQLString(toLinea._Empresa)
                + " AND PROVEEDOR = " + brinoria.db.DB.SQLString(((brinoria.interficies.IDocCompraLin)toLinea)._Proveedor)
                + " AND NUMERO = " + brinoria.db.DB.SQLString(toLinea._Numero)
                + " AND LINIA = " + brinoria.db.DB.SQLString(toLinea._LineaReal)
                + " AND LOTE = " + brinoria.db.DB.SQLString(toLote._Lote)
                + " AND UBICA = " + brinoria.db.DB.SQLString(toLote._Ubicacion)
                + " AND TALLA = " + brinoria.db.DB.SQLString(toLinea._Talla)
                + " AND COLOR = " + brinoria.db.DB.SQLString(toLinea._Color), ref _dtLotesVentas);

            // A matching row leaves the table untouched, so calling this twice for one lot adds
            // nothing.
            if (_dtLotesVentas.Rows.Count == 0)
            {
                // FECHA2 takes the current time of the insert, while FECHA comes from the document
                // line.
                brinoria.db.DB.SQLExec("INSERT INTO " + brinoria.db.DB.SQLDatabase("LOTES", "LTDEPCO")
                + "  (EMPRESA" +
                    ",PROVEEDOR" +
                    ",NUMERO" +
                    ",FECHA" +
                    ",ARTICULO" +
                    ",LINIA" +
                    ",LOTE" +
                    ",UNIDADES" +
                    ",PERIODO" +
                    ",ALMACEN" +
                    ",CADUCIDAD" +
                    ",UBICA" +
                    ",FECHA2" +
                    ",PESO" +
                    ",TALLA" +
                    ",COLOR" +
                    ",ASI) VALUES (" +
                    brinoria.db.DB.SQLString(toLinea._Empresa) + ", " +
                    brinoria.db.DB.SQLString(((brinoria.interficies.IDocCompraLin)toLinea)._Proveedor) + ", " +                                                                       
                    brinoria.db.DB.SQLString(toLinea._Numero) + ", " +
                    brinoria.db.DB.SQLString(toLinea._Fecha) + ", " +
                    brinoria.db.DB.SQLString(toLote._Articulo) + ", " +
                    brinoria.db.DB.SQLString(toLinea._LineaReal) + ", " +
                    brinoria.db.DB.SQLString(toLote._Lote) + ", " +
                    brinoria.db.DB.SQLString(toLote._Unidades) + ", " +
                    brinoria.db.DB.SQLString(this._cPeriodo) + ", " +
                    brinoria.db.DB.SQLString(toLinea._Almacen) + ", " +
                    brinoria.db.DB.SQLString(toLote._Caducidad) + ", " +
                    brinoria.db.DB.SQLString(toLote._Ubicacion) + ", " +
                    brinoria.db.DB.SQLString(DateTime.Now) + ", " +
                    brinoria.db.DB.SQLString(toLote._Peso) + ", " +
                    brinoria.db.DB.SQLString(toLinea._Talla) + ", " +
                    brinoria.db.DB.SQLString(toLinea._Color) + ", " +
                    brinoria.db.DB.SQLString(toLote._Asi) +
                    ") ");
            }
             // Returned whether a row was inserted or already existed.
             return true;
        }

    }
}
