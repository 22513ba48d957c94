/*
 * Recalculates the last costs of articles through UltimosCostesActualizar, limited by the article,
 * brand, family and subfamily filters, plus size and color filters when wl_color is on. The same
 * selections are rendered into SQL conditions against different aliases: ultcos and art in
 * Filters, and datos in FiltersArticulo and in the article-only condition. All three conditions
 * are passed to ActualizarUltimosCostesProceso. Its boolean result chooses between the success and
 * error messages and is the value returned.
 */
using brinoria.articulo;
using brinoria.listados.Clases;
using brinoria.@global;
using System;

namespace brinoria.listados.Procesos
{
    public class RecalculoUltimoCoste : brinoria.listados.Clases.Procesos
    {
        public override bool _Process() 
        {
            // Result and messages are cleared first, so nothing from an earlier run on this
            // instance carries over into this one.
            bool lResult = false;
            _CerrarForm = false;
            _cProcessSuccessful_Message = string.Empty;
            _Error_Message = string.Empty;

            string filtro = Filters();
            UltimosCostesActualizar uActularUltimoCosteLis = new UltimosCostesActualizar();

            // Holds only the article condition on alias datos, the same text as the first part of
            // FiltersArticulo.
            string cFiltroArticulos = _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "datos", "articulo", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);

            string filtroArticulo = FiltersArticulo();
            if (uActularUltimoCosteLis.ActualizarUltimosCostesProceso(filtro, true, string.Empty, cFiltroArticulos, filtroArticulo))
            {
                _cProcessSuccessful_Message = "El proceso ha finalizado correctamente.";
                lResult = true;
            }
            else
            {
                _Error_Message = "El proceso ha finalizado con errores.";
            }
            return lResult;
        }

        private string Filters()
        {
            string filter = string.Empty;
            // Article, size and color conditions use alias ultcos, while brand, family and
            // subfamily use alias art; for example a family selection adds a condition on
            // art.familia. With wl_color false, any size or color selection is ignored.
            filter += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "ultcos", "articulo", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            filter += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca, "art", "marca", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            filter += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia, "art", "familia", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            filter += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia, "art", "subfamilia", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
            {
                filter += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Talla, "ultcos", "talla", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
                filter += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Color, "ultcos", "color", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            }
            return filter;
        }

        private string FiltersArticulo()
        {
            string filter = string.Empty;
            // Same selections as Filters, but all on alias datos, so the SQL that receives this
            // condition must name its source datos.
            filter += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "datos", "articulo", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            filter += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca, "datos", "marca", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            filter += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia, "datos", "familia", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            filter += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia, "datos", "subfamilia", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
            {
                filter += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Talla, "datos", "talla", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
                filter += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Color, "datos", "color", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            }
            return filter;
        }
    }
}
