/*
 * Collects imported stock lines into one inventory document per warehouse. Each document is loaded
 * the first time its warehouse appears. Save then stores all of them.
 */
using System;
using System.Collections.Generic;
using brinoria.@global;
using velnetor;

namespace gardenix.idatos.Negocio.Clases
{
  public class InventarioDocumento
  {
#pragma warning disable SG0029
    protected string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

    /// <summary>
    /// Keyed by warehouse code. Each entry holds the document that later lines for that warehouse
    /// are added to.
    /// </summary>
    Dictionary<string, StockInventario> lsInventario = new Dictionary<string, StockInventario>();

#pragma warning restore SG0029
    public InventarioDocumento()
    {
    }

    public void InsertLinea(string lcAlmacen, string lcCodigo, decimal unidades, string lcTalla, string lcColor, decimal cajas)
    {
      StockInventario oStock = null;
      StockInventario.ArticuloStockInventario oLinea;

      if (lsInventario.ContainsKey(lcAlmacen))
      {
        oStock = lsInventario[lcAlmacen];
      }
      else
      {
        // A new document is dated the day before today.
        DateTime ldFecha = DateTime.Today - new TimeSpan(1, 0, 0, 0);

        oStock = new StockInventario();
        oStock._Empresa = _cEmpresa;
        oStock._Almacen = lcAlmacen;
        oStock._Fecha = ldFecha;
        oStock._Documento = "IMPORTADO CSV";

        oStock._Load();
        lsInventario.Add(lcAlmacen, oStock);
      }

      oLinea = new StockInventario.ArticuloStockInventario(oStock);
      oLinea._Add(lcCodigo, unidades, lcTalla, lcColor, cajas, 0);
      oStock._AddLinea(oLinea, -1);
    }

    public void Save()
    {

      foreach (StockInventario oStock in lsInventario.Values)
      {
        oStock._Save();
        // _Bloquear_Documento(false) is called on each document only after its save.
        oStock._Bloquear_Documento(false);
      }
    }
  }
}
