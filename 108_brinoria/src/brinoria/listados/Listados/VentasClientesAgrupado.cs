/*
 * Builds the customer sales listing from delivery-note headers and lines, with one query shape for
 * screen and another for printing. It first turns the optional document-type, reservation and
 * comment filters from _Filtros into WHERE fragments. It then picks VAT-included or VAT-excluded
 * amount columns from a global setting and writes the SQL. On screen each document becomes one row
 * with summed amounts; when printing, every line is listed. The fragments must be built before the
 * SQL because they are pasted into it. The query runs across years through SQLExecEjer when
 * _Ejercicios has entries, otherwise through SQLExec.
 */
using System;
using System.Data;
using brinoria.db;
using brinoria.@global;
using brinoria.ewbase;

namespace brinoria.listados.Listados {
    public class VentasClientesAgrupado : brinoria.listados.Clases.Listados {
        // Written from its caller (_DataTable): the name of the listing's table in the dataset.
        private const string wsTabla = "VentasClientesAgrupado";

        /// <summary>
        /// Returns a table named wsTabla, filled by whichever of the two queries the lImpresion
        /// option selects.
        /// </summary>
        public override DataTable _DataTable() {
            DataTable _DataTable = new DataTable();
            String sSQL = string.Empty;
            string sWhereTipoDocFiltro = string.Empty;
            string sWhereReserva = string.Empty;
            string sWhereComentarios = string.Empty;

            //// Parametros de filtro
            bool _FiltroReserva = false;
            // Holds the value of each filter lookup in turn, and is set back to null after each
            // filter is used.
            object _ValorFiltro = null;
            int iTipoDocumentoFiltro = 0;

            /// /////////////////////////
            /// TIPO DE DOCUMENTO FILTRO
            /// /////////////////////////
            ///
            _Filtros.TryGetValue("TipoDocumentoUnico", out _ValorFiltro);
            // The value maps to a fragment. 1 gives "And ct.Tipo_doc = " plus 1 formatted by
            // DB.SQLString. 2 keeps documents whose factura or asi is empty. Any other value, such
            // as 0 or 3, keeps documents where both are filled.
            if (_ValorFiltro != null) {
                iTipoDocumentoFiltro = Convert.ToInt32(_ValorFiltro);
                switch (iTipoDocumentoFiltro) {
                    case 1:
                        // ct is a LEFT JOIN, so documents with no matching TPV header have a null
                        // Tipo_doc, fail this equality and drop out.
                        sWhereTipoDocFiltro = "And ct.Tipo_doc = " + DB.SQLString(iTipoDocumentoFiltro);
                        break;
                    case 2:
                        sWhereTipoDocFiltro = "And (c.factura = ''  or c.asi = '')  ";
                        break;
                    default:
                        sWhereTipoDocFiltro = "And (c.factura != '' AND c.asi != '') ";
                        break;
                }
                _ValorFiltro = null;
            }

            /// ///////////////////
            /// RESERVAR FILTRO
            /// ///////////////////
            ///
            _Filtros.TryGetValue("ReservaUnico", out _ValorFiltro);
            if (_ValorFiltro != null) {
                _FiltroReserva = Convert.ToBoolean(_ValorFiltro);
                // Like the document-type case, this compares a column of the LEFT JOINed ct, so
                // documents without a TPV header for the year are excluded whenever this filter is
                // given.
                sWhereReserva = "And ct.Reservar = " + DB.SQLString(_FiltroReserva);
                _ValorFiltro = null;
            }

            // By default a line is kept if it has a VAT type, or if its VAT type is empty and its
            // amount is zero. With ComentariosUnico false, only lines with a VAT type remain.
            sWhereComentarios = " And ( (d.tipo_iva <> '') OR (d.tipo_iva='' AND d.importe=0) ) ";
            //// NORMAL -> Se reagrupan todos los albaranes de una misma factura.
            _DataTable.TableName = wsTabla; // Nombre dataset

            /// ////////////////////////
            /// Consideracion IVA
            /// ////////////////////////
            ///
            _Filtros.TryGetValue("ComentariosUnico", out _ValorFiltro);
            if (_ValorFiltro != null) {
                if (!Convert.ToBoolean(_ValorFiltro)) {
                    sWhereComentarios = " And d.tipo_iva <> " + DB.SQLString("");
                }
                _ValorFiltro = null;
            }

            // These hold column names, not values, and are concatenated into the SELECT and SUM
            // expressions below.
            string sIMPORTE, sIMPORTEDIV, sPRECIO, sPRECIODIV;
            sIMPORTE = string.Empty;
            sIMPORTEDIV = string.Empty;
            sPRECIO = string.Empty;
            sPRECIODIV = string.Empty;

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ListIVAInc"))) {
                // Importes con iva
                sIMPORTE = "D.IMPORTEIVA";
                sIMPORTEDIV = "D.IMPDIVIVA";
                sPRECIO = "D.PRECIOIVA";
                sPRECIODIV = "D.PREDIVIVA";
            }
            else {
                // Importes sin iva
                sIMPORTE = "D.IMPORTE";
                sIMPORTEDIV = "D.IMPORTEDIV";
                sPRECIO = "D.PRECIO";
                sPRECIODIV = "D.PRECIODIV";
            }

            // lImpresion defaults to false, so a listing without that option gets the grouped
            // screen query.
            if (!_Opcion_Logico("lImpresion", false)) {
                /// O PANTALLA
                sSQL = "SELECT c.letra, c.numero as documento, MIN(c.fecha) as fecha, "
                    + (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) ? " MIN(cli.clienteerp) " : " MIN(cli.codigo) ") + " as cliente, "
                    + DB.SQLNvl("MIN(con.nombre)", "MIN(cli.nombre)") + " as nomcontado, MIN(c.factura) as factura, MIN(c.obra) as obra, SUM(" + sIMPORTE + ") as importe, SUM(" + sIMPORTEDIV + ") as divisa_importe, CASE MIN(m.simbolo) when '' then MIN(m.ABREV) else MIN(m.simbolo) end AS divisa "
                    + "FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c "
                    + "INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d "
                    + "On c.Empresa=d.Empresa And c.Numero=d.Numero And c.Letra=d.Letra "
                    + "INNER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " AS cli ON cli.codigo = c.cliente "
                    + "LEFT JOIN " + DB.SQLDatabase("GESTION", "CONTADO") + " con ON c.Empresa=con.Empresa AND c.Numero=con.Numero AND c.Letra=con.Letra AND con.Tipo=1 "
                    + "LEFT JOIN " + DB.SQLDatabase("TPV", "C_ALBVEN") + " ct On c.Empresa=ct.Empresa And c.Numero=ct.Numero And c.Letra=ct.Letra And ct.ejercicio = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_any")) + " "
                    + "LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " m ON c.divisa = m.codigo "
                    + "WHERE " + EW_GLOBAL._Consolida("c.Empresa", false) + " ";
                /// Filtros
                sSQL = sSQL + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Cliente, "c", "cliente", brinoria.listados.Clases.Listados._Operador_Condicional.And, false) + " ";
                // Each fragment starts with "And" and may be empty, so it can be appended after
                // the consolidation condition in any order.
                sSQL = sSQL + sWhereTipoDocFiltro + " ";
                sSQL = sSQL + sWhereReserva + " ";
                sSQL = sSQL + _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");
                // The screen query writes the default comment condition literally, so
                // ComentariosUnico only changes the printed query.
                sSQL = sSQL + "And ( (d.tipo_iva <> '') OR (d.tipo_iva='' AND d.importe=0) ) ";
                /// Agrupación
                sSQL = sSQL + "GROUP BY c.letra,c.numero, divisa ";
                /// Orden
                sSQL = sSQL + " ORDER BY c.letra,c.numero";
            }
            else {
                /// impresión
                sSQL = "SELECT c.letra, c.numero as documento, c.fecha as fecha, ";
                // The printed query has no GROUP BY and takes amounts per line, so a document with
                // three lines gives three rows.
                sSQL += "d.articulo, d.definicion, d.talla, c.letra as serie, d.color, d.peso, d.codagrup, d.cajas, d.uniagrup, d.unidades, ";
                sSQL += Divisa._ObtenerSqlDivisa("m", "divisa") + ", " + sPRECIO + " as precio, " + sPRECIODIV + " as divisa_precio, d.dto1, d.dto2, " + sIMPORTE + " as importe, " + sIMPORTEDIV + " as divisa_importe, d.tipo_iva ";
                sSQL += ", c.factura as factura, ";
                sSQL += (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) ? " cli.clienteerp " : " cli.codigo ") + " as clie, ";
                sSQL += DB.SQLNvl("con.nombre", "cli.nombre") + " as nomcontado, c.obra as obra ";
                sSQL += "FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c ";
                sSQL += string.Format(" INNER JOIN {0} d On c.Empresa=d.Empresa And c.Numero=d.Numero And c.Letra=d.Letra ", DB.SQLDatabase("GESTION", "D_ALBVEN"));
                sSQL += string.Format(" INNER JOIN {0} AS cli ON cli.codigo = c.cliente ", DB.SQLDatabase("GESTION", "CLIENTES"));
                sSQL += string.Format(" LEFT JOIN {0} con ON c.Empresa=con.Empresa AND c.Numero=con.Numero AND c.Letra=con.Letra AND con.Tipo=1 ", DB.SQLDatabase("GESTION", "CONTADO"));
                // The TPV header is matched only in the year held in wc_any.
                sSQL += string.Format(" LEFT JOIN {0} ct On c.Empresa=ct.Empresa And c.Numero=ct.Numero And c.Letra=ct.Letra And ct.ejercicio = {1} ", DB.SQLDatabase("TPV", "C_ALBVEN"), DB.SQLString(EW_GLOBAL._GetVariable("wc_any")));
                sSQL += "LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " m ON c.divisa = m.codigo ";
                sSQL += string.Format(" WHERE {0} ", EW_GLOBAL._Consolida("c.Empresa", false));
                /// Filtros
                sSQL = sSQL + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Cliente, "c", "cliente", brinoria.listados.Clases.Listados._Operador_Condicional.And, false) + " ";
                sSQL = sSQL + _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");
                // Ordering by d.linia at the end keeps each document's lines in their stored
                // sequence.
                sSQL = sSQL + sWhereTipoDocFiltro + " ";
                sSQL = sSQL + sWhereReserva + " ";
                sSQL = sSQL + sWhereComentarios + " ";
                /// Orden
                sSQL = sSQL + " ORDER BY c.letra,c.numero, d.linia";
            }

            // Any non-empty _Ejercicios sends the same SQL through SQLExecEjer with those years. A
            // null or empty array runs it once with SQLExec.
            if (_Ejercicios != null && _Ejercicios.Length != 0) {
                DB.SQLExecEjer(sSQL, ref _DataTable, _Ejercicios);
            }
            else {
                DB.SQLExec(sSQL, ref _DataTable);
            }

            return _DataTable;
        }
    }
}
