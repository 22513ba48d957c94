/*
 * Records a lot assigned to a purchase document line by inserting one row into the LTALBCO table
 * of the LOTES database, taking document, warehouse and line data from the line and article,
 * units, expiry, location and variant data from the lot.
 */
using System;
using brinoria.db;
using brinoria.interficies;
using brinoria.lote.Clases;
using brinoria.@global;

namespace brinoria.lote.Clases
{
  public class _Asignar_Articulos_LoteDocCompra_Behaviour : IValidadorLote
  {
    /// <summary>
    /// Read once when the instance is created, so later changes to "wc_any" do not affect rows this
    /// instance writes.
    /// </summary>
    private string _cPeriodo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

    public bool _Asignar_Articulos_Lote(Lote toLote, IDocumentLinea toLinea)
    {
      // The line must also implement IDocCompraLin, or the supplier cast throws. FECHA2 gets the
      // current local time. The result is SQLExec's own return value.
      return DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTALBCO") + "  (EMPRESA,PROVEEDOR,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI,LETRA) VALUES (" + DB.SQLString((object) toLinea._Empresa) + ", " + DB.SQLString((object) ((IDocCompraLin) toLinea)._Proveedor) + ", " + DB.SQLString((object) toLinea._Numero) + ", " + DB.SQLString((object) toLinea._Fecha) + ", " + DB.SQLString((object) toLote._Articulo) + ", " + DB.SQLString((object) toLinea._LineaReal) + ", " + DB.SQLString((object) toLote._Lote) + ", " + DB.SQLString((object) toLote._Unidades) + ", " + DB.SQLString((object) this._cPeriodo) + ", " + DB.SQLString((object) toLinea._Almacen) + ", " + DB.SQLString((object) toLote._Caducidad) + ", " + DB.SQLString((object) toLote._Ubicacion) + ", " + DB.SQLString((object) DateTime.Now) + ", " + DB.SQLString((object) toLote._Peso) + ", " + DB.SQLString((object) toLote._Talla) + ", " + DB.SQLString((object) toLote._Color) + ", " + DB.SQLString((object) toLote._Asi) + ", " + DB.SQLString((object) toLinea._Letra) + ") ");
    }
  }
}
