/*
 * Saves one inventory-adjustment lot row in the LOTES LTREGUL table by replacing it. The existing
 * row's CREATED stamp is read first, then the row with the same full key is deleted, and a fresh
 * row is inserted with the current values. Every column comes from the inherited lot fields except
 * the document, which this subclass adds. After the write, the stocks for the article, warehouse,
 * size and colour are recalculated.
 */
using System;
using brinoria.db;
using brinoria.@global;
using brinoria.lote.Clases;

namespace brinoria.lote.Clases
{
    public class LoteInventario : Lote
    {
        public string _Documento { get; set; } = string.Empty;

        public LoteInventario() : base()
        {
        }

        public override bool _Save()
        {
            // The key clause starts with AND so it can follow "1=1" in both the lookup and the
            // delete, and the same eight columns pick out the row in each.
            string cWhere = " AND EMPRESA = " + DB.SQLString(_Empresa) +
                            "  AND DOCUMENTO = " + DB.SQLString(_Documento) +
                            "  AND FECHA = " + DB.SQLString(_Fecha) +
                            " AND LINIA = " + DB.SQLString(_Linia) +
                            "  AND LOTE = " + DB.SQLString(_Codigo) +
                            "  AND UBICA = " + DB.SQLString(_Ubicacion) +
                            "  AND TALLA = " + DB.SQLString(_Talla) +
                            "  AND COLOR = " + DB.SQLString(_Color) + " ";

            // This read has to run before the delete, because once the row is deleted its original
            // creation stamp can no longer be read.
            _dOldCreated = Convert.ToDateTime(DB.SQLValor("LTREGUL", "1=1 " + cWhere + " AND '' ", "", "CREATED", "LOTES"));

            string cSQL = "DELETE FROM " + DB.SQLDatabase("LOTES", "LTREGUL") + " WHERE 1=1 " + cWhere;

            DB.SQLExec(cSQL);

            // When the read gave DateTime.MinValue, CREATED is left out of both the column list
            // and the values, so an earlier stamp is carried over only when one was read.
            cSQL = "INSERT INTO " + DB.SQLDatabase("LOTES", "LTREGUL") +
                          "  (EMPRESA,ALMACEN,FECHA,LINIA,DOCUMENTO,ARTICULO,LOTE,UNIDADES,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI" + (_dOldCreated == DateTime.MinValue ? "" : ",CREATED") + ") VALUES (" +
                          DB.SQLString(_Empresa) + ", " +
                          DB.SQLString(_Almacen) + ", " +
                          DB.SQLString(_Fecha) + ", " +
                          DB.SQLString(_Linia) + ", " +
                          DB.SQLString(_Documento) + ", " +
                          DB.SQLString(_Articulo) + ", " +
                          DB.SQLString(_Codigo) + ", " +
                          DB.SQLString(_Unidades) + ", " +
                          DB.SQLString(_Caducidad) + ", " +
                          DB.SQLString(_Ubicacion) + ", " +
                          DB.SQLString(DateTime.Now) + ", " +
                          DB.SQLString(_Peso) + ", " +
                          DB.SQLString(_Talla) + ", " +
                          DB.SQLString(_Color) + ", " +
                          DB.SQLString(_Asi) + " " + (_dOldCreated == DateTime.MinValue ? "" : ", " + DB.SQLString(_dOldCreated)) + ") ";

            DB.SQLExec(cSQL);

            _Refrescar_Stocks(_Articulo, _Almacen, _Talla, _Color);

            // Returns true on every path, since nothing here checks whether the delete or the
            // insert took effect.
            return true;
        }
    }
}
