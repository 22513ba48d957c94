/*
 * Lists delivery-note lines for customers with their product data: article, size, colour, weight,
 * units, prices, discounts and amounts. When _Ejercicios has entries, the tables are addressed
 * with an empty database name and the query runs through SQLExecEjer; otherwise it uses GESTION
 * and SQLExec. Date, number, letter, customer and currency filters go straight into the WHERE
 * clause. The article, size and colour filters are first collected into one string and passed to
 * the inherited _MostrarComentarios, which supplies the fragment that is appended. After the
 * query, _FiltrarComentarios processes the resulting rows in memory.
 */
using System;
using System.Data;
using brinoria.db;
using brinoria.@global;
using brinoria.ewbase;

namespace brinoria.listados.Listados {
    // Listado de detalle de los albaranes a los clientes, datos de producto.
    // ---------------------------------------------------------------------
    public class VentasClientesDetalle : VentasDetalle {
        // Written from its caller (_DataTable): the name of the listing's table in the dataset.
        private const string wsTabla = "VentasClientesDetalle";
        /// <summary>
        /// When true, adds d.escandal to the SELECT. It has to be set before _DataTable is called.
        /// </summary>
        public Boolean IncluirCampoEscandallo { get; set; } = false;

        public override DataTable _DataTable() {
            DataTable _DataTable = new DataTable();
            String sSQL = string.Empty;
            String _Filtro_Sql_String = string.Empty;
            string sBaseDatos = string.Empty;
            _DataTable.TableName = wsTabla; // Nombre dataset

            // The database name passed to SQLDatabase for the header and line tables depends on
            // this check. MONEDA is always read from GESTION.
            if ((_Ejercicios != null) && (_Ejercicios.Length != 0)) {
                sBaseDatos = "";
            }
            else {
                sBaseDatos = "GESTION";
            }

            // Mostrar el importe con Iva
            string sPRECIO, sIMPORTE, sPRECIODIV, sIMPORTEDIV;
            sPRECIO = string.Empty;
            sIMPORTE = string.Empty;
            sPRECIODIV = string.Empty;
            sIMPORTEDIV = string.Empty;
            // The VAT choice comes from the inherited _AplicarIVAIncluido, not from a global
            // variable read here.
            if (_AplicarIVAIncluido) {
                // Importes con iva
                sPRECIO = "D.PRECIOIVA";
                sIMPORTE = "D.IMPORTEIVA";
                sPRECIODIV = "D.PREDIVIVA";
                sIMPORTEDIV = "D.IMPDIVIVA";
            }
            else {
                // Importes sin iva
                sPRECIO = "D.PRECIO";
                sIMPORTE = "D.IMPORTE";
                sPRECIODIV = "D.PRECIODIV";
                sIMPORTEDIV = "D.IMPORTEDIV";
            }
            sSQL = "SELECT c.empresa, c.letra, c.numero as documento, c.fecha, d.articulo, d.definicion, d.talla, c.letra as serie, " + Environment.NewLine
                 + "       d.color, d.peso, d.codagrup, d.cajas, d.uniagrup, d.unidades, " + sPRECIO + " as precio, " + Environment.NewLine
                 + sPRECIODIV + " as divisa_precio, d.dto1, d.dto2, " + sIMPORTE + " as importe, " + Environment.NewLine
                 + sIMPORTEDIV + " as divisa_importe, d.tipo_iva, " + Environment.NewLine
                 + (Convert.ToBoolean(IncluirCampoEscandallo) ? "d.escandal," : Environment.NewLine);
            sSQL += Divisa._ObtenerSqlDivisa("m", "divisa") + " " + Environment.NewLine;
            sSQL += "FROM " + DB.SQLDatabase(sBaseDatos, "C_ALBVEN") + " c " + Environment.NewLine;
            sSQL += "INNER JOIN " + DB.SQLDatabase(sBaseDatos, "D_ALBVEN") + " d " + Environment.NewLine;
            sSQL += " On c.Empresa=d.Empresa And c.Numero=d.Numero And c.Letra=d.Letra "
                 + "LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " m ON c.divisa = m.codigo " + Environment.NewLine
                 + "WHERE " + EW_GLOBAL._Consolida("c.Empresa", false);
            // Filtros
            sSQL = sSQL + _Filtro_Fecha(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha", brinoria.listados.Clases.Listados._Operador_Condicional.And);
            sSQL = sSQL + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Numero, "c", "numero", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            sSQL = sSQL + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Letra, "c", "letra", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            sSQL = sSQL + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Cliente, "c", "cliente", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            sSQL = sSQL + _DivisaConfig.ObtenerFiltroDivisa("DIVISA", "c");
            // The line filters are collected separately rather than appended to sSQL.
            // _MostrarComentarios decides how they are combined with the comment condition.
            _Filtro_Sql_String = _Filtro_Sql_String +
                _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "d", "articulo", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            _Filtro_Sql_String = _Filtro_Sql_String +
                _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Talla, "d", "talla", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            _Filtro_Sql_String = _Filtro_Sql_String +
                _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Color, "d", "color", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            // Consideración de comentarios
            sSQL = sSQL + _MostrarComentarios(_Filtro_Sql_String);

            // Selección de datos
            if ((_Ejercicios != null) && (_Ejercicios.Length != 0)) {
                DB.SQLExecEjer(sSQL, ref _DataTable, _Ejercicios);
            }
            else {
                DB.SQLExec(sSQL, ref _DataTable);
            }

            // Filtrar comentarios en memoria
            _DataTable = _FiltrarComentarios(_DataTable);

            return _DataTable;
        }
    }
}
