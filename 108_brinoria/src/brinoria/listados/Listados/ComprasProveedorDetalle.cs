/*
 * Lists purchase delivery-note lines with their headers for a supplier report. One SQL query joins
 * headers, lines and the currency table, then gets header filters for date, number and supplier,
 * line filters for article, size and colour, and a currency filter. It runs either across the
 * selected fiscal years or against the GESTION database, and the rows then pass through a comment
 * filter.
 */
#region Uses

using System;
using System.Data;

using brinoria.listados.Clases;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.db;

#endregion

namespace brinoria.listados.Listados
{
    public class ComprasProveedorDetalle: ComprasDetalle
    {
        public override DataTable _DataTable()
        {
            DataTable _Datos = new DataTable();

            string _Sql = String.Empty;
            string _FiltroFacet = String.Empty;
            string _FiltroDocumento = String.Empty;
            string _FiltroDetalle = String.Empty;
            string _Gestion = String.Empty;

            string _DocumentoDevolucion = String.Empty;
            string _Formato = String.Empty;

            // With fiscal years given, DB.SQLDatabase gets an empty prefix and the query later
            // goes through SQLExecEjer; otherwise every table is qualified with GESTION.
            if ((_Ejercicios != null) && (_Ejercicios.Length > 0))
            {
                _Gestion = "";
            }
            else
            {
                _Gestion = "GESTION";
            }

            // Header and line rows must match on company, number and supplier together. The LEFT
            // JOIN keeps lines whose currency has no MONEDA row. Later filter fragments are
            // concatenated straight after the consolidation condition.
            _Sql = "SELECT c.numero as documento, c.fecha, c.almacen, " + Divisa._ObtenerSqlDivisa("m", "divisa") + 
                ", d.articulo, d.definicion, d.talla, d.color, d.peso, d.cajas, d.coste, d.unidades, d.precio, d.preciodiv as divisa_precio, d.dto1, d.dto2, d.dto4, d.dto5, d.dto6, d.dto7, d.importe, d.importediv as divisa_importe, d.tipo_iva " +
                "FROM " + DB.SQLDatabase(_Gestion, "C_ALBCOM") + " c " +
                "INNER JOIN " + DB.SQLDatabase(_Gestion, "D_ALBCOM") + " d " +
                " On c.Empresa=d.Empresa And c.Numero=d.Numero And c.proveedor=d.proveedor " +
                " LEFT JOIN " + DB.SQLDatabase(_Gestion, "MONEDA") + " AS m ON c.divisa = m.codigo " +
                "WHERE " + @global.EW_GLOBAL._Consolida("c.Empresa");

            _Sql += _Filtro_Fecha(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha");
            _Sql += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Numero, "c", "numero");
            _Sql += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Proveedor, "c", "proveedor");


            // These line-alias filters are collected apart and reach the SQL only through
            // _MostrarComentarios.
            _FiltroDetalle += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "d", "articulo");
            _FiltroDetalle += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Talla, "d", "talla");
            _FiltroDetalle += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Color, "d", "color");

            _Sql += _MostrarComentarios(_FiltroDetalle);

            _Sql += _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");

            // This repeats the earlier check, so the table prefix and the executor always agree.
            if ((_Ejercicios != null) && (_Ejercicios.Length > 0))
            {
                DB.SQLExecEjer(_Sql, ref _Datos, _Ejercicios);
            }
            else
            {
                DB.SQLExec(_Sql, ref _Datos);
            }

            _Datos = _FiltrarComentarios(_Datos);

            return _Datos;
        }
    }
}
