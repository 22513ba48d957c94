/*
 * Base for finding suppliers by earliest pending delivery: subclasses build the query in _GetSql,
 * and _ObtenerReferenciasProveedores runs it and keeps the given referencias whose supplier
 * appears at the earliest ENTREGA.
 */
using static brinoria.articulo.Articulo.Referencias;
using brinoria.db;
using brinoria.interficies;
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using gardenix.gaped.Negocio.Interficies;
namespace gardenix.gaped.Negocio.Clases
{
   public abstract class BuscarMejorFechaReposicionBase : IBusquedaProveedor
   {
      private IDocumentLinea _oLineaDoc;

      public IDocumentLinea _LineaDocumento { get { return _oLineaDoc; } }


      public virtual List<Referencia> _ObtenerReferenciasProveedores(List<Referencia> toListReferencias)
      {
         DataTable loDatosSql = new DataTable();

         List<string> loListProv = new List<string>();

         List<Referencia> loListReferenciasSeleccionadas = new List<Referencia>();

         if (toListReferencias.Count > 0)
         {
            // The query runs only when there are referencias to filter; otherwise an empty list is
            // returned.
            DB.SQLExec(_GetSql(), ref loDatosSql);
            if (loDatosSql.Rows.Count > 0)
            {
               // Rows are sorted by ENTREGA and grouped by date, and First() takes the earliest
               // group. Example: rows P1 and P2 at the earliest date and P3 later give the
               // supplier list P1, P2.
               foreach (DataRow loProv in loDatosSql.AsEnumerable()
                     .OrderBy(loRef => loRef.Field<DateTime>("ENTREGA"))
                     .GroupBy(loRef => new { ENTREGA = loRef.Field<DateTime>("ENTREGA") },
                              (k, g) => new { Key = k, Val = g.ToList() }).First().Val)
               {
                  loListProv.Add(Convert.ToString(loProv["PROVEEDOR"]));
               }
               // Referencias whose supplier is not in that earliest group are dropped; the input
               // order is preserved.
               loListReferenciasSeleccionadas = toListReferencias.Where(loRef => loListProv.Contains(loRef._Proveedor)).ToList();
            }
         }
         return loListReferenciasSeleccionadas;

      }

      public BuscarMejorFechaReposicionBase(IDocumentLinea toLineaDocumento)
      {
         _oLineaDoc = toLineaDocumento;
      }

      protected abstract string _GetSql();
     
   }
}
