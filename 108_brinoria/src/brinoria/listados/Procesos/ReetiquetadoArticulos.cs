/*
 * Reads rows of the CMBPVP table with their old and new PVP values and their article data,
 * filtered by the process filters, into _dtDades. _Process reads three options into fields and
 * builds the WHERE fragment in _prepararFiltros. It then runs the query in _consultarDatos, which
 * appends that fragment, so the two must be called in that order.
 */
using brinoria.articulo;
using brinoria.db;
using brinoria.listados.Clases;
using System.Data;

namespace brinoria.listados.Procesos
{
    public class ReetiquetadoArticulos : brinoria.listados.Clases.Procesos
    {
        string _cFiltro = string.Empty;
        DataTable _dtDades = new DataTable();
        Articulo _oArticulo = new Articulo();
        bool _lMostrarArticulosConStock;
        bool _lNoMostrarArticulosRepetidos;
        bool _lIncluirArticulosSinMarca;

        public override bool _Process()
        {
            _lMostrarArticulosConStock = _Opcion_Logico("lMostrararticulosco", false);
            _lNoMostrarArticulosRepetidos = _Opcion_Logico("lNomostrararticulos", false);
            _lIncluirArticulosSinMarca = _Opcion_Logico("lIncluirarticulossi", false);

            _prepararFiltros();
            _consultarDatos();

            _cProcessSuccessful_Message = "El proceso ha finalizado correctamente.";
            _CerrarForm = false;
            return true;
        }

        void _prepararFiltros()
        {
            // Reset first so a second run on the same instance does not append to the previous
            // conditions. Date, tariff, size, color and warehouse conditions apply to the CMBPVP
            // rows (alias P), and family, subfamily, brand and article conditions apply to the
            // article (alias A).
            _cFiltro = string.Empty;
            _cFiltro += _Filtro_Fecha(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha, "P", "fecha", brinoria.listados.Clases.Listados._Operador_Condicional.And);
            _cFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Tarifa, "P", "tarifa", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            _cFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia, "A", "familia", brinoria.listados.Clases.Listados._Operador_Condicional.And, true);
            _cFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia, "A", "subfamilia", brinoria.listados.Clases.Listados._Operador_Condicional.And, true);
            _cFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca, "A", "marca", brinoria.listados.Clases.Listados._Operador_Condicional.And, true);
            _cFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "A", "codigo", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            _cFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Talla, "P", "TALLA", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            _cFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Color, "P", "COLOR", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            _cFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Almacen, "P", "ALMACEN", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
        }

        void _consultarDatos()
        {
            // CMBPVP rows come first and the article is left-joined, but a condition on A in the
            // WHERE fragment drops rows whose article is missing. For articles with LCOLOR set and
            // actua_colo 1, every ART_COLO row pairs with every ART_TALL row, so 2 colors and 3
            // sizes give 6 rows per CMBPVP row, and coalesce prefers those values over P's own
            // TALLA and COLOR. SELPANT is always true, STOCK is the constant 0, and rows are
            // ordered by date and article.
            DB.SQLExec("SELECT A.ARTICULO,coalesce(T.TALLA,P.TALLA) AS TALLA ,coalesce(C.COLOR,P.COLOR) AS COLOR, " +
                       " P.FECHA, P.PVPANTER, P.PVPNUEVO, P.TARIFA, " +
                       " A.NOMBRE, A.FAMILIA, A.MARCA, A.LCOLOR, cast(1 as bit) AS SELPANT, A.TIPO_IVA, " +
                       " 000000.00 AS STOCK, A.REPORTETIQ " +
                       " FROM " + DB.SQLDatabase("GESTION", "CMBPVP") + " P " +
                       " LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " A ON P.ARTICULO = A.CODIGO " +
                       " LEFT JOIN " + DB.SQLDatabase("COMUNES", "ART_COLO") + " C ON P.ARTICULO = C.ARTICULO AND A.LCOLOR AND A.actua_colo = 1 " +
                       " LEFT JOIN " + DB.SQLDatabase("COMUNES", "ART_TALL") + " T ON P.ARTICULO = T.ARTICULO AND A.LCOLOR AND A.actua_colo = 1 " +
                       " WHERE 1=1 " +_cFiltro + 
                       " ORDER BY P.FECHA, P.ARTICULO ", ref _dtDades);
        }
    }
}
