/*
 * Each class narrows a list of Referencia candidates to the suppliers that should be used, and all
 * of them share one interface method, so any of them can be used wherever an IBusquedaProveedor is
 * expected. One returns a single reference built from a fixed supplier code, and one returns the
 * list unchanged. The others keep only the references tied for the latest purchase date, the
 * lowest cost, the default flag, or the shortest supplier delivery time.
 */
using gardenix.gaped.Negocio.Interficies;
using static brinoria.articulo.Articulo.Referencias;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace gardenix.gaped.Negocio.Clases
{
    public class BuscarPreguntarProveedorFijo : IBusquedaProveedor
    {
        /// <summary>
        /// Set only by the constructor; a null or empty code makes the class return its input list
        /// unchanged.
        /// </summary>
        string _cProveedor;
        public List<Referencia> _ObtenerReferenciasProveedores(List<Referencia> toListReferencias)
        {

            // With a code set, the input list is ignored and the result is one new Referencia
            // whose only assigned field is _Proveedor.
            if (!string.IsNullOrEmpty(this._cProveedor))
            {
                Referencia oReferencia = new Referencia();
                oReferencia._Proveedor = this._cProveedor;
                var ltReferencias = new List<Referencia>();
                ltReferencias.Add(oReferencia);
                return ltReferencias;
            }
            return toListReferencias;
        }
        public BuscarPreguntarProveedorFijo(string tcProveedor)
        {
            _cProveedor = tcProveedor;
        }
    }

    public class Preguntar : IBusquedaProveedor
    {
        public List<Referencia> _ObtenerReferenciasProveedores(List<Referencia> toListReferencias)
        {
            return toListReferencias;
        }
    }

    public class BuscarUltimaCompra : IBusquedaProveedor
    {
        public List<Referencia> _ObtenerReferenciasProveedores(List<Referencia> toListReferencias)
        {
            // Sorts newest first, groups by date and takes the first group, so all references tied
            // on the latest _Fecha_Ult come back (dates 3rd, 5th, 5th give the two from the 5th);
            // an empty list makes First() throw InvalidOperationException.
            return (from Ref in toListReferencias
                    orderby Ref._Fecha_Ult descending
                    group Ref by Ref._Fecha_Ult into g
                    select new
                    {
                        Dia = g.Key,
                        ReferPro = g.ToList()
                    }).First().ReferPro;

        }
    }

    public class PredeterminadoAction : IBusquedaProveedor
    {
        public List<Referencia> _ObtenerReferenciasProveedores(List<Referencia> toListReferencias)
        {

            // Returns a new list, possibly empty; the caller's list is not modified.
            toListReferencias = toListReferencias.Where(Ref => Ref._Predet == true).ToList();
            return toListReferencias;
        }
    }

    public class BuscarMejorPrecio : IBusquedaProveedor
    {
        public List<Referencia> _ObtenerReferenciasProveedores(List<Referencia> toListReferencias)
        {
            // Same grouping as for the last purchase but ascending on _CosteEuro, so every
            // reference tied at the lowest cost is kept (costs 4, 2, 2 give both at 2); an empty
            // list throws in First().
            return (from Ref in toListReferencias
                    orderby Ref._CosteEuro ascending
                    group Ref by Ref._CosteEuro into g
                    select new
                    {
                        Precio = g.Key,
                        ReferPro = g.ToList()
                    }).First().ReferPro;
        }
    }

    public class BuscarMejorFechaReposicion : IBusquedaProveedor
    {


        public List<Referencia> _ObtenerReferenciasProveedores(List<Referencia> toListReferencias)
        {

            List<string> loListProv = new List<string>();
            List<Referencia> lolistRefSelect = new List<Referencia>();

            // Groups by the supplier's _DiasEntrega, fastest first, and puts _Predet references
            // first within each group; the query is deferred and runs again for Count() and for
            // First().
            var result = (from Ref in toListReferencias
                          orderby Ref._oProveedor._DiasEntrega ascending,
                          Ref._Predet descending
                          group Ref by new { _DiasEntrega = Ref._oProveedor._DiasEntrega } into g
                          select new
                          {
                              KeyField = g.Key,
                              Prov = g.ToList()
                          });

            // comprobacion si tenemos varian con valor 0 de entrega sacaremos temporalmente todos lo proveed a lista
            // y cojeremos de ellos el de menor entrega
            if (result != null && result.Count() > 0)
            {
                // Collects the supplier codes of the fastest group; days 2, 5, 2 yield the two
                // suppliers with 2 days, and an empty input returns an empty list.
                foreach (var oRef in result.First().Prov)
                {
                    loListProv.Add(oRef._Proveedor);
                }
                // Filters the original list, not the sorted groups, so the result is in input
                // order and contains every reference from those suppliers.
                lolistRefSelect = toListReferencias.Where(loRef => loListProv.Contains(loRef._Proveedor)).ToList();
            }
            return lolistRefSelect;
        }

    }
}
