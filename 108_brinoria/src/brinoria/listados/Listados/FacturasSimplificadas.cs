/*
 * Builds a sales report with one row per point-of-sale document, pairing each document's amount
 * totals with the cash handed over for it, and plugs into the Ventas report base through
 * overridden members. _DataTable adds default options, then _DataTableBaseEspecial runs three
 * queries: per-document amount totals, per-document cash delivered from ticket rows, and
 * deliveries booked against orders. The order deliveries are added into the cash delivered, and
 * both per-document result sets are left-joined by document key to derive an outstanding credit.
 * _DataTable then sorts the rows and either groups them by currency with relabelled totals or
 * appends a single grand total. _ReportColumns, _SetColumnCaptions, _SetColumnWidth and
 * _SetColumnMasks pick the shown columns and their presentation through a similar currency test on
 * _DivisaConfig, and _Navigate opens the document behind a chosen row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Linq.Expressions;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.global;
using brinoria.db;
using brinoria.ewbase;

namespace brinoria.listados.Listados
{
    using Listados = brinoria.listados.Clases.Listados;

    /// <summary>
    /// Entidad: FacturasSimplificadas
    /// Fecha Creación: 13/08/2019
    /// Observaciones: Listado de Entidad de Negocio
    /// </summary>
    public class FacturasSimplificadas : Ventas
    {
        /// <summary>
        /// Fichero de dise¤o del listado.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                // Returns a fixed layout file name that does not depend on filters, options or
                // currency settings.
                return "list_facturas_simplificadas.report";
            }
        }

        /// <summary>
        /// Datatable especialmente diseado para este listado con datos de Ventas y Ventas en Divisa
        /// </summary>
        /// <returns></returns>
        private DataTable _DataTableBaseEspecial()
        {
            // ldtRegistros receives the per-document totals, ldtPedidos the per-document cash
            // delivered and order reference, and ldtEntregas the deliveries booked against orders;
            // each is filled by one of the three queries below.
            DataTable ldtRegistros = new DataTable();
            DataTable ldtEntregas = new DataTable();
            DataTable ldtPedidos = new DataTable();

            string lcSQL = string.Empty;
            string lcFiltro = string.Empty;
            string lcFiltroOperario = string.Empty;
            // lcLetra gathers the document-type condition built from the lTicket, lAlbaran and
            // lFactura options; it stays empty when none of them is set, so no type restriction is
            // added.
            string lcLetra = string.Empty;
            string lcPedidoClis = string.Empty;
            List<int> laTipos = new List<int>();
            int lnAcreditosAparcados = 0;
            // The current year variable, quoted by DB.SQLString, is compared with each
            // point-of-sale header's year; a header with a null year counts as the current year
            // through the coalesce in both queries.
            string _any = DB.SQLString(EW_GLOBAL._GetVariable("wc_any"));
            // When VAT-inclusive pricing applies through either flag, the importe and
            // divisa_importe totals and the zero-amount filter use the VAT-inclusive line columns;
            // otherwise they use the net columns.
            string lcCampoImporte = (_AplicarIVAIncluido || _lIvaIncluido ? "importeiva" : "importe");
            string lcCampoImporteDiv = (_AplicarIVAIncluido || _lIvaIncluido ? "impdiviva" : "importediv");

            // _FiltroArqueo may fill lcFiltro by reference; the date range from _Filtros is added
            // only when it returns false, so the two conditions never combine.
            if (!_FiltroArqueo(ref lcFiltro))
            {
                lcFiltro += _Filtro_Fecha(_Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "Gc", "fecha", Listados._Operador_Condicional.And);
            }
            // Each helper returns an AND clause for the given alias and column that is simply
            // concatenated; Gc is the management header, Tc the point-of-sale header and Ar the
            // article, matching the aliases in the queries below.
            lcFiltro += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Vendedor, "Gc", "vendedor", Listados._Operador_Condicional.And, false);
            lcFiltro += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Familia, "Ar", "familia", Listados._Operador_Condicional.And);
            lcFiltro += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Subfamilia, "Ar", "subfamilia", Listados._Operador_Condicional.And);
            lcFiltro += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Marca, "Ar", "marca", Listados._Operador_Condicional.And);
            lcFiltro += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Operario, "Gc", "operario", Listados._Operador_Condicional.And, false);
            lcFiltro += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Caja, "Tc", "caja", Listados._Operador_Condicional.And, false);
            lcFiltro += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Cliente, "Gc", "cliente", Listados._Operador_Condicional.And, false);
            lcFiltro += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Letra, "Tc", "letra", Listados._Operador_Condicional.And, false);
            lcFiltro += _Filtro_Cliente_Delegacion("Cl");
            lcFiltro += _DivisaConfig.ObtenerFiltroDivisa("divisa", "Gc");

            // Every condition built inside this block needs _Opciones; when it is null no
            // document-type, parked-state, article or zero-amount condition is added, and
            // lcPedidoClis stays empty.
            if (_Opciones != null)
            {
                // Seeds nAcreditoAparcados from the _nAcreditoAparcados member when the caller did
                // not supply it, so the read further down uses that member's value rather than the
                // 0 fallback.
                if (!_Opciones.ContainsKey("nAcreditoAparcados")) { _Opciones.Add("nAcreditoAparcados", _nAcreditoAparcados); }

                // Each document-type option maps to one tipo_doc value: lTicket to 1, lAlbaran to
                // 2 and lFactura to 3; an option that is absent or false contributes nothing.
                if (_Opciones.ContainsKey("lTicket") && _Opcion_Logico("lTicket", false))
                {
                    laTipos.Add(1);
                }
                if (_Opciones.ContainsKey("lAlbaran") && _Opcion_Logico("lAlbaran", false))
                {
                    laTipos.Add(2);
                }
                if (_Opciones.ContainsKey("lFactura") && _Opcion_Logico("lFactura", false))
                {
                    laTipos.Add(3);
                }

                // Each selected type is appended as an equality followed by a trailing OR, so with
                // lTicket and lFactura set the string holds two such terms, each ending in the
                // four characters of ' OR '.
                foreach (var llnTipo in laTipos)
                {
                    lcLetra += "Tc.tipo_doc = " + DB.SQLString(llnTipo) + " OR ";
                }

                if (!string.IsNullOrWhiteSpace(lcLetra))
                {
                    // Substring removes exactly the last ' OR ' (four characters) and the terms
                    // are wrapped in parentheses, so the OR stays grouped against the AND
                    // conditions already in the WHERE clause.
                    lcLetra = " AND (" + lcLetra.Substring(0, lcLetra.Length - 4) + ") ";
                }
                // The value selects the parked state: 1 keeps only parked headers, 0 keeps
                // unparked headers whose invoice reference is empty, and any other value adds no
                // condition at all.
                lnAcreditosAparcados = _Opcion_Entero("nAcreditoAparcados", 0);
                if (lnAcreditosAparcados == 1)
                {
                    lcFiltro += " AND Tc.aparcado = 1 ";
                }
                else if (lnAcreditosAparcados == 0)
                {
                    lcFiltro += " AND Tc.aparcado = 0 AND Gc.factura = '' ";
                }
                // The filter is copied before the article and zero-amount conditions on line alias
                // Gd are added, because the cash-delivered query below has no Gd join and uses
                // lcPedidoClis instead of lcFiltro.
                lcPedidoClis = lcFiltro;
                lcFiltro += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Articulo, "Gd", "articulo", Listados._Operador_Condicional.And, false);

                // With lNoImporteCero set, lines whose chosen amount column is zero are excluded
                // before grouping, so they no longer count toward a document's totals.
                if (_Opciones.ContainsKey("lNoImporteCero") && _Opcion_Logico("lNoImporteCero", false))
                {
                    lcFiltro += $" AND Gd.{lcCampoImporte} != 0";
                }
            }

            //TORBETRO
            string campoDocumento = (System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) ?
                "cl.clienteerp" : "cl.codigo ");

            // One row per document, grouped by header date, company, number, series and currency;
            // header-level columns use Max since they do not vary within a group. Blank or missing
            // cash desk and operator become fixed placeholder text through NULLIF and coalesce.
            // The customer name prefers the cash-sale record, then a non-blank point-of-sale name,
            // then the customer master. Each amount is the line sum minus the header
            // prompt-payment percentage, rounded to 2 decimals; lines summing 200 with PRONTO 5
            // give 200 - 10 = 190.
            lcSQL = "SELECT " +
                    " Max(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.TPVCAB.EMPRESA) + ") as empresa, " +
                    " Max(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.TPVCAB.NUMERO) + ") as documento, " +
                    " Max(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.TPVCAB.LETRA) + ") as serie, " +
                    " Max(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.GESCAB.FECHA) + ") as fecha, " +
                    Divisa._ObtenerSqlDivisa("m", "divisa") + ", " +
                    " Max(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.GESCAB.FACTURA) + ") as factura, " +
                    " coalesce(Max(NULLIF(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.TPVCAB.CAJA) + ",'')),'SIN CAJA') as caja, " +
                    " coalesce(Max(NULLIF(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.CAJA.NOMBRE) + ",'')),'SIN CAJA') as nombrecaja, " +
                    " coalesce(Max(NULLIF(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.GESCAB.OPERARIO) + ",'')),'SIN OPERARIO') as operario, " +
                    " coalesce(Max(NULLIF(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.OPERARIO.NOMBRE) + ",'')),'SIN OPERARIO') as nombreoperario, " +
                    " Max(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.GESCAB.VENDEDOR) + ") as vendedor, " +
                    " Max(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.VENDEDOR.NOMBRE) + ") as nombrevendedor, " +
                    " Max(" + DB.SQLNvl(campoDocumento, "''") + ") as cliente, " +
                    " coalesce(Max(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.GESCONT.NOMBRE) + "), coalesce(Max(NULLIF(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.TPVCAB.NOMCLI, "") + ",'')),Max(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.CLIENTES.NOMBRE) + "))) as nombrecliente, " +
                    DB.SQLRound("Sum(Gd." + lcCampoImporte + ")-Sum(Gd." + lcCampoImporte + "*(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.GESCAB.PRONTO) + "/100))", 2) + " as importe, " +
                    DB.SQLRound("Sum(Gd." + lcCampoImporteDiv + ")-Sum(Gd." + lcCampoImporteDiv + "*(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.GESCAB.PRONTO) + "/100))", 2) + " as divisa_importe, " +
                    DB.SQLRound("Sum(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.GESDET.IMPORTEIVA) + ") - Sum(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.GESDET.IMPORTEIVA) + "*(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.GESCAB.PRONTO) + "/100))", 2) + "  as importeiva, " +
                    DB.SQLRound("Sum(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.GESDET.IMPDIVIVA) + ") - Sum(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.GESDET.IMPDIVIVA) + "*(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.GESCAB.PRONTO) + "/100))", 2) + "  as divisa_importeiva, " +
                    DB.SQLRound("Sum(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.GESDET.IMPORTE) + ")- Sum(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.GESDET.IMPORTE) + "*(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.GESCAB.PRONTO) + "/100))", 2) + "  as importesiniva, " +
                    DB.SQLRound("Sum(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.GESDET.IMPORTEDIV) + ")- Sum(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.GESDET.IMPORTEDIV) + "*(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.GESCAB.PRONTO) + "/100))", 2) + "  as divisa_importesiniva " +
                    " FROM " +
                    EntidadNegocio.GestSQLDatabase(EntidadNegocio.DBWork.TPV, EntidadNegocio.TABLA.c_albven) + " Tc " +
                    " INNER JOIN " + EntidadNegocio.GestSQLDatabase(EntidadNegocio.DBWork.GESTION, EntidadNegocio.TABLA.c_albven) + " Gc ON (Tc.empresa=Gc.empresa AND Tc.numero=Gc.numero AND Tc.letra=Gc.letra) " +
                    " INNER JOIN " + EntidadNegocio.GestSQLDatabase(EntidadNegocio.DBWork.GESTION, EntidadNegocio.TABLA.d_albven) + " Gd ON (Tc.empresa=Gd.empresa AND Tc.numero=Gd.numero AND Tc.letra=Gd.letra) " +
                    " LEFT JOIN " + EntidadNegocio.GestSQLDatabase(EntidadNegocio.DBWork.COMUNES, EntidadNegocio.TABLA.operario) + " Toperario ON " + EntidadNegocio.RelacionGestionEntidadToEntidad(EntidadNegocio.EWCOL.GESCAB.OPERARIO, EntidadNegocio.EWCOL.OPERARIO.CODIGO) +
                    " LEFT JOIN " + EntidadNegocio.GestSQLDatabase(EntidadNegocio.DBWork.TPV, EntidadNegocio.TABLA.CAJAS) + " Cj ON " + EntidadNegocio.RelacionGestionEntidadToEntidad(EntidadNegocio.EWCOL.TPVCAB.CAJA, EntidadNegocio.EWCOL.CAJA.CODIGO) +
                    " LEFT JOIN " + EntidadNegocio.GestSQLDatabase(EntidadNegocio.DBWork.GESTION, EntidadNegocio.TABLA.vendedor) + " Vd ON " + EntidadNegocio.RelacionGestionEntidadToEntidad(EntidadNegocio.EWCOL.GESCAB.VENDEDOR, EntidadNegocio.EWCOL.VENDEDOR.CODIGO) +
                    " LEFT JOIN " + EntidadNegocio.GestSQLDatabase(EntidadNegocio.DBWork.GESTION, EntidadNegocio.TABLA.articulo) + " Ar ON " + EntidadNegocio.RelacionGestionEntidadToEntidad(EntidadNegocio.EWCOL.GESDET.ARTICULO, EntidadNegocio.EWCOL.ARTICULO.CODIGO) +
                    " LEFT JOIN " + EntidadNegocio.GestSQLDatabase(EntidadNegocio.DBWork.GESTION, EntidadNegocio.TABLA.clientes) + " Cl ON " + EntidadNegocio.RelacionGestionEntidadToEntidad(EntidadNegocio.EWCOL.GESCAB.CLIENTE, EntidadNegocio.EWCOL.CLIENTES.CODIGO) +
                    " LEFT JOIN " + EntidadNegocio.GestSQLDatabase(EntidadNegocio.DBWork.GESTION, EntidadNegocio.TABLA.contado) + " con ON " + EntidadNegocio.RelacionGestionEntidadToEntidad(EntidadNegocio.EWCOL.GESCAB.EMPRESA, EntidadNegocio.EWCOL.GESCONT.EMPRESA) +
                    " AND " + EntidadNegocio.RelacionGestionEntidadToEntidad(EntidadNegocio.EWCOL.GESCAB.NUMERO, EntidadNegocio.EWCOL.GESCONT.NUMERO) +
                    " AND " + EntidadNegocio.RelacionGestionEntidadToEntidad(EntidadNegocio.EWCOL.GESCAB.LETRA, EntidadNegocio.EWCOL.GESCONT.LETRA) +
                    " AND " + EntidadNegocio.RelacionGestionEntidadToEntidad(EntidadNegocio.EWCOL.GESCONT.TIPO, EntidadNegocio.EWCOL.GESCONT.TIPO, EntidadNegocio.DBWork.EMPTY, EntidadNegocio.DBWork.EMPTY, 1) +
                    " LEFT JOIN " + EntidadNegocio.GestSQLDatabase(EntidadNegocio.DBWork.GESTION, EntidadNegocio.TABLA.moneda) + " m ON " + EntidadNegocio.RelacionGestionEntidadToEntidad(EntidadNegocio.EWCOL.GESCAB.DIVISA, EntidadNegocio.EWCOL.MONEDA.CODIGO) +
                    " WHERE " +
                    EW_GLOBAL._Consolida(EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.TPVCAB.EMPRESA)) +
                    " AND coalesce(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.TPVCAB.EJERCICIO) + "," + _any + ") = " + _any +
                    lcFiltro +
                    lcLetra +
                    lcFiltroOperario +
                    " GROUP BY " +
                    EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.GESCAB.FECHA) + ", " +
                    EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.TPVCAB.EMPRESA) + ", " +
                    EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.TPVCAB.NUMERO) + ", " +
                    EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.TPVCAB.LETRA) + "," +
                    Divisa._ObtenerSqlDivisa("m", "") +
                    " ORDER BY " +
                    EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.GESCAB.FECHA) + ", " +
                    EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.TPVCAB.EMPRESA) + ", " +
                    EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.TPVCAB.NUMERO) + ", " +
                    EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.TPVCAB.LETRA);

            // With a non-empty _Ejercicios list the query is run through DB.SQLExecEjer with those
            // years; otherwise DB.SQLExec runs it once.
            if (_Ejercicios != null && _Ejercicios.Length > 0)
            {
                DB.SQLExecEjer(lcSQL, ref ldtRegistros, _Ejercicios);
            }
            else
            {
                DB.SQLExec(lcSQL, ref ldtRegistros, 0);
            }


            // Same document grouping as the first query but without detail lines, so each ticket
            // row is counted once instead of once per line. entrega sums amount handed over minus
            // change from ticket rows of types 1, 2 and 10; a document with no matching ticket row
            // gets 0 through the coalesce. pedido carries the order reference used to match
            // deliveries below.
            lcSQL = "SELECT " +
                    " Max(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.TPVCAB.EMPRESA) + ") as empresa, " +
                    " Max(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.GESCAB.PEDIDO) + ") as pedido, " +
                    " Max(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.TPVCAB.NUMERO) + ") as documento, " +
                    " Max(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.TPVCAB.LETRA) + ") as serie, " +
                    " Max(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.GESCAB.FECHA) + ") as fecha, " +
                    Divisa._ObtenerSqlDivisa("m", "divisa") + ", " +
                    " Count(1) as regs, " +
                    " Sum(coalesce(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.TIKET.ENTREGA) + ",0) - coalesce(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.TIKET.CAMBIO_E) + ",0)) as entrega  " +
                    " FROM " +
                    EntidadNegocio.GestSQLDatabase(EntidadNegocio.DBWork.TPV, EntidadNegocio.TABLA.c_albven) + " Tc " +
                    " INNER JOIN " + EntidadNegocio.GestSQLDatabase(EntidadNegocio.DBWork.GESTION, EntidadNegocio.TABLA.c_albven) + " Gc ON (Tc.empresa=Gc.empresa AND Tc.numero=Gc.numero AND Tc.letra=Gc.letra) " +
                    " LEFT JOIN " + EntidadNegocio.GestSQLDatabase(EntidadNegocio.DBWork.COMUNES, EntidadNegocio.TABLA.operario) + " Toperario ON " + EntidadNegocio.RelacionGestionEntidadToEntidad(EntidadNegocio.EWCOL.GESCAB.OPERARIO, EntidadNegocio.EWCOL.OPERARIO.CODIGO) +
                    " LEFT JOIN " + EntidadNegocio.GestSQLDatabase(EntidadNegocio.DBWork.TPV, EntidadNegocio.TABLA.CAJAS) + " Cj ON " + EntidadNegocio.RelacionGestionEntidadToEntidad(EntidadNegocio.EWCOL.TPVCAB.CAJA, EntidadNegocio.EWCOL.CAJA.CODIGO) +
                    " LEFT JOIN " + EntidadNegocio.GestSQLDatabase(EntidadNegocio.DBWork.GESTION, EntidadNegocio.TABLA.vendedor) + " Vd ON " + EntidadNegocio.RelacionGestionEntidadToEntidad(EntidadNegocio.EWCOL.GESCAB.VENDEDOR, EntidadNegocio.EWCOL.VENDEDOR.CODIGO) +
                    " LEFT JOIN " + EntidadNegocio.GestSQLDatabase(EntidadNegocio.DBWork.GESTION, EntidadNegocio.TABLA.clientes) + " Cl ON " + EntidadNegocio.RelacionGestionEntidadToEntidad(EntidadNegocio.EWCOL.GESCAB.CLIENTE, EntidadNegocio.EWCOL.CLIENTES.CODIGO) +
                    " LEFT JOIN " + EntidadNegocio.GestSQLDatabase(EntidadNegocio.DBWork.GESTION, EntidadNegocio.TABLA.moneda) + " m ON " + EntidadNegocio.RelacionGestionEntidadToEntidad(EntidadNegocio.EWCOL.GESCAB.DIVISA, EntidadNegocio.EWCOL.MONEDA.CODIGO) +
                    " LEFT JOIN " + EntidadNegocio.GestSQLDatabase(EntidadNegocio.DBWork.TPV, EntidadNegocio.TABLA.TIKETS) + " Tk ON " + EntidadNegocio.RelacionGestionEntidadToEntidad(EntidadNegocio.EWCOL.TPVCAB.EJERCICIO, EntidadNegocio.EWCOL.TIKET.EJERCICIO) +
                    " AND " + EntidadNegocio.RelacionGestionEntidadToEntidad(EntidadNegocio.EWCOL.TPVCAB.EMPRESA, EntidadNegocio.EWCOL.TIKET.EMPRESA) +
                    " AND " + EntidadNegocio.RelacionGestionEntidadToEntidad(EntidadNegocio.EWCOL.TPVCAB.LETRA, EntidadNegocio.EWCOL.TIKET.LETRA) +
                    " AND " + EntidadNegocio.RelacionGestionEntidadToEntidad(EntidadNegocio.EWCOL.TPVCAB.NUMERO, EntidadNegocio.EWCOL.TIKET.NUMERO) +
                    " AND" + EntidadNegocio.FiltroEntidadCondicionValorMultiOR(EntidadNegocio.EWCOL.TIKET.TIPO, 1, 2, 10) +
                    " WHERE " +
                    EW_GLOBAL._Consolida(EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.TPVCAB.EMPRESA)) +
                    " AND coalesce(" + EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.TPVCAB.EJERCICIO) + "," + _any + ") = " + _any +
                    lcPedidoClis +
                    lcLetra +
                    lcFiltroOperario +
                    " GROUP BY " +
                    EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.GESCAB.FECHA) + "," +
                    EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.TPVCAB.EMPRESA) + ", " +
                    EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.TPVCAB.NUMERO) + ", " +
                    EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.TPVCAB.LETRA) + "," +
                    Divisa._ObtenerSqlDivisa("m", "") +
                    " ORDER BY " +
                    EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.GESCAB.FECHA) + ", " +
                    EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.TPVCAB.EMPRESA) + ", " +
                    EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.TPVCAB.NUMERO) + ", " +
                    EntidadNegocio.GetQueryColumn((Int64)EntidadNegocio.EWCOL.TPVCAB.LETRA);

            if (_Ejercicios != null && _Ejercicios.Length > 0)
            {
                // Run with the same fiscal-year choice as the first query, so both result sets
                // cover the same years.
                DB.SQLExecEjer(lcSQL, ref ldtPedidos, _Ejercicios);
            }
            else
            {
                DB.SQLExec(lcSQL, ref ldtPedidos, 0);
            }

            // Reads deliveries linked to an order, grouped by delivery date, company, order
            // number, order series and currency, with null amounts summed as 0. pedido
            // concatenates order number and series and is the key looked up against each
            // document's pedido. Rows with a null or empty order number or series are left out, so
            // a single order can still yield several rows, one per delivery date.
            lcSQL =
                "SELECT " +
                " Max(e.empresa) as empresa, " +
                " SUM(" + DB.SQLNvl("E.IMPORTE", 0) + ") as importe, " +
                " SUM(" + DB.SQLNvl("E.IMPORTEDIV", 0) + ") as importediv, " +
                " e.ped_num, " +
                " e.ped_letra, " +
                " Max(e.PED_NUM" + "+e.PED_LETRA) as pedido, " +
                Divisa._ObtenerSqlDivisa("m", "divisa") +
                " FROM " + EntidadNegocio.GestSQLDatabase(EntidadNegocio.DBWork.GESTION, EntidadNegocio.TABLA.c_albven) + " c " +
                " INNER JOIN " + EntidadNegocio.GestSQLDatabase(EntidadNegocio.DBWork.GESTION, EntidadNegocio.TABLA.ENTREGAS) + " e " +
                " ON e.empresa=c.empresa AND e.albaran=c.numero AND e.letra=c.letra" +
                " LEFT JOIN " + EntidadNegocio.GestSQLDatabase(EntidadNegocio.DBWork.GESTION, EntidadNegocio.TABLA.moneda) + " m ON m.codigo = c.divisa " +
                " WHERE " +
                EW_GLOBAL._Consolida("e.Empresa") +
                " AND Not " + DB._DBIsnull("E.PED_NUM") +
                " AND E.PED_NUM <>  '' " +
                " AND Not " + DB._DBIsnull("E.PED_LETRA") +
                " AND E.PED_LETRA <>  '' " +
                " GROUP BY " +
                " e.Fecha," +
                " e.EMPRESA,  " +
                " e.ped_num," +
                " e.ped_letra," +
                Divisa._ObtenerSqlDivisa("m", "") +
                " ORDER BY " +
                " e.fecha, " +
                " e.EMPRESA,   " +
                " e.ped_num," +
                " e.ped_letra";

            DB.SQLExec(lcSQL, ref ldtEntregas);

            // Matching runs only when both tables have rows; otherwise every document keeps the
            // entrega computed from its ticket rows.
            if (ldtEntregas.Rows.Count > 0 && ldtPedidos.Rows.Count > 0)
            {
                // Each document row is updated in place, so the join at the end already sees the
                // increased entrega values.
                foreach (DataRow rl_rowlist in ldtPedidos.Rows)
                {
                    // Documents with a null or blank order reference receive nothing from order
                    // deliveries.
                    if (rl_rowlist["pedido"] != DBNull.Value && rl_rowlist["pedido"].ToString().Trim() != String.Empty)
                    {
                        // Single quotes are doubled so that an order key holding a quote does not
                        // break the Select expression. All matching delivery rows are added.
                        DataRow[] LocalEntrega = ldtEntregas.Select("pedido = '" + rl_rowlist["pedido"].ToString().Replace("'", "''") + "'");

                        if (LocalEntrega.Length > 0)
                        {
                            // Delivery amounts are taken in currency when a currency other than
                            // wc_moneda or all currencies are selected, and in local amounts
                            // otherwise; for example ticket entrega 50 plus matched deliveries of
                            // 30 and 20 gives 100.
                            if (_DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim() || _DivisaConfig._DivisaTodas)
                            {
                                rl_rowlist["entrega"] = Convert.ToDecimal(rl_rowlist["entrega"]) + LocalEntrega.Sum(r => Convert.ToDecimal(r["importediv"]));
                            }
                            else
                            {
                                rl_rowlist["entrega"] = Convert.ToDecimal(rl_rowlist["entrega"]) + LocalEntrega.Sum(r => Convert.ToDecimal(r["importe"]));
                            }
                        }
                    }
                }
            }


            //Union de los datos de las dos consultas realizadas.
            return (from a in ldtRegistros.AsEnumerable().AsParallel()
                    join b in ldtPedidos.AsEnumerable().AsParallel()
                        on new { empresa = a.Field<string>("empresa"), documento = a.Field<string>("documento"), serie = a.Field<string>("serie"), fecha = a.Field<DateTime>("fecha"), divisa = a.Field<string>("divisa") }
                        equals new { empresa = b.Field<string>("empresa"), documento = b.Field<string>("documento"), serie = b.Field<string>("serie"), fecha = b.Field<DateTime>("fecha"), divisa = b.Field<string>("divisa") }
                        into conjunto
                    from item in conjunto.DefaultIfEmpty()

                    select new
                    {
                        // Every totals row is kept: the join on company, number, series, date and
                        // currency becomes a left join through DefaultIfEmpty, so a document
                        // without a cash-delivered row gets entrega 0. credito is set only when
                        // the invoice reference is blank, as VAT-inclusive total minus entrega,
                        // e.g. 121 - 100 = 21; invoiced documents get 0. divisa_credito subtracts
                        // the same entrega from the currency VAT-inclusive total. The parallel
                        // query does not guarantee row order, and _DataTable sorts afterwards.
                        empresa = a.Field<string>("empresa"),
                        serie = a.Field<string>("serie"),
                        documento = a.Field<string>("documento"),
                        fecha = a.Field<DateTime>("fecha"),
                        divisa = a.Field<string>("divisa"),
                        cliente = a.Field<string>("cliente"),
                        nombrecliente = a.Field<string>("nombrecliente"),
                        caja = a.Field<string>("caja"),
                        nombrecaja = a.Field<string>("nombrecaja"),
                        operario = a.Field<string>("operario"),
                        nombreoperario = a.Field<string>("nombreoperario"),
                        vendedor = a.Field<string>("vendedor"),
                        nombrevendedor = a.Field<string>("nombrevendedor"),
                        factura = a.Field<string>("factura"),
                        importe = a.Field<decimal>("importe"),
                        divisa_importe = a.Field<decimal>("divisa_importe"),
                        entrega = item == null ? 0.0M : item.Field<decimal>("entrega"),
                        credito = string.IsNullOrWhiteSpace(a.Field<string>("factura")) ? a.Field<decimal>("importeiva") - (item == null ? 0.0M : item.Field<decimal>("entrega")) : 0.0M,
                        divisa_credito = string.IsNullOrWhiteSpace(a.Field<string>("factura")) ? a.Field<decimal>("divisa_importeiva") - (item == null ? 0.0M : item.Field<decimal>("entrega")) : 0.0M
                    }).__CopyToDataTable();
        }

        /// <summary>
        /// Carga de datos del listado especial.
        /// </summary>
        /// <returns></returns>
        public override DataTable _DataTable()
        {
            // The two defaults below are added only when the key is missing, so values set by the
            // caller win; they must be in place before _DataTableBaseEspecial reads the options.
            DataTable _datatable = new DataTable();

            //Los creditos siempre incluidos en este listado especial
            if (!_Opciones.ContainsKey("lTicket")) { _Opciones.Add("lTicket", true); }
            if (!_Opciones.ContainsKey("lNoImporteCero")) { _Opciones.Add("lNoImporteCero", false); }

            //Se obtiene los datos del listado con la consulta especialmente definida.
            _datatable = _DataTableBaseEspecial();

            // Rows are ordered by series and then document, with currency first when all
            // currencies are shown, so rows of one currency sit next to each other before
            // grouping.
            _datatable.DefaultView.Sort = (_DivisaConfig._DivisaTodas ? "divisa ASC, " : "") +
                                          " serie ASC, documento ASC ";
            // ToTable copies the rows in the view's sorted order into a new table, fixing that
            // order for the grouping and totals below.
            _datatable = _datatable.DefaultView.ToTable();

            // importe and entrega are totalled in both modes; the currency branch then adds the
            // currency columns, while the local branch adds credito.
            List<string> laCampoTotaliza = new List<string>() { "importe" };
            laCampoTotaliza.Add("entrega");

            // Currency mode covers all currencies or a selected currency other than the company
            // currency; this branch groups by currency, relabels the totals and returns on its
            // own, so the grand total at the end is never added here.
            if (_DivisaConfig._DivisaTodas || _DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo)
            {
                laCampoTotaliza.Add("divisa_importe");
                laCampoTotaliza.Add("divisa_credito");

                // The rows are grouped by divisa over the listed columns; the loops below read the
                // total labels that end up in nombrecliente.
                _datatable = _datatable.__Agrupar("divisa", "nombrecliente", laCampoTotaliza, false, true);

                //Una vez realizada la operacion queda en la divisa seleccionada en la opcion por lo que recorremos las líneas para asignarlo
                string lcDivTmp = "";

                // Fills blank currency cells with the nearest non-blank currency above, so rows
                // produced by grouping carry the currency of the block they follow; a blank at the
                // very top stays blank.
                foreach (DataRow r in _datatable.Rows)
                {
                    if (r["divisa"].ToString().Trim() != string.Empty)
                        lcDivTmp = r["divisa"].ToString().Trim();

                    if (r["divisa"].ToString().Trim() == string.Empty && lcDivTmp != string.Empty)
                        r["divisa"] = lcDivTmp;
                }

                // i is not incremented after Delete, so the loop relies on Delete taking the row
                // out of Rows at once and the next row moving into index i.
                for (int i = 0; i < _datatable.Rows.Count;)
                {
                    DataRow row = _datatable.Rows[i];

                    string lcVal = "";
                    lcVal = row["nombrecliente"].ToString().Trim();

                    // Rows whose label does not contain TOTAL FINAL are data or subtotal rows; the
                    // final total rows are handled by the two branches further down.
                    if (!(lcVal.Contains("TOTAL FINAL")))
                    {
                        // A row whose importe, divisa_importe and entrega are all empty carries no
                        // amounts and is removed.
                        if (row["importe"].ToString().Trim() == string.Empty && row["divisa_importe"].ToString().Trim() == string.Empty && row["entrega"].ToString().Trim() == string.Empty)
                        {
                            _datatable.Rows[i].Delete();
                        }
                        else
                        {
                            if (_DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim() || _DivisaConfig._DivisaTodas)
                            {
                                // A subtotal row whose label contains TOTAL is relabelled with its
                                // currency, e.g. 'TOTAL FINAL (X)' for currency X, and its
                                // currency cell is then cleared so the code appears only in the
                                // label.
                                if (lcVal.Contains("TOTAL"))
                                {
                                    row["nombrecliente"] = "TOTAL FINAL (" + row["divisa"]?.ToString() + ")";
                                    row["divisa"] = string.Empty;
                                }
                            }

                            // The index advances only for rows that stay in the table.
                            i++;
                        }
                    }
                    else if (_DivisaConfig._DivisaTodas)
                    {
                        // With all currencies selected, the overall TOTAL FINAL row is deleted,
                        // leaving only the per-currency total rows relabelled above.
                        _datatable.Rows[i].Delete();
                    }
                    else
                    {
                        // For a single selected currency the final total stays and, when that
                        // currency differs from wc_moneda, gets the currency code in its label.
                        if (_DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim() || _DivisaConfig._DivisaTodas)
                        {
                            row["nombrecliente"] = "TOTAL FINAL (" + row["divisa"]?.ToString() + ")";
                        }

                        row["divisa"] = string.Empty;

                        i++;
                    }
                }

                // AcceptChanges commits the edits and deletions, so the returned table holds no
                // pending row states.
                _datatable.AcceptChanges();
                return _datatable;
            }

            // Local mode: credito joins the totalled columns and __Totalizar adds totals labelled
            // TOTAL FINAL, summing each listed column.
            laCampoTotaliza.Add("credito");
            _datatable.__Totalizar(laCampoTotaliza, 6, "TOTAL FINAL", Listados._Operacion_Calculo.Suma);

            return _datatable;
        }

        #region Apartados comunes de todos los Listados Especiales

        /// <summary>
        /// Ajusta las mascaras para mostrar segun las configuracion de la divisa 
        /// </summary>
        public override void _SetColumnMasks()
        {
            // Does nothing until _Resultados has been set.
            if (_Resultados == null)
            {
                return;
            }

            // divisa_credito always gets the currency amount mask; entrega gets it only in
            // currency mode and otherwise keeps whatever the base assigns. ExtendedProperties.Add
            // throws when a Mascara key is already present on a column, so these columns must not
            // already carry one when this runs.
            foreach (DataColumn dc in _Resultados.Columns)
            {
                string columnName = dc.ColumnName.ToString().Trim();

                switch (columnName)
                {
                    case "divisa_credito":
                        dc.ExtendedProperties.Add("Mascara", _DivisaConfig._DivisaMascaraImporte);
                        break;
                    case "entrega":
                        if (!(_DivisaConfig._DivisaTodas || _DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo)) break;
                        dc.ExtendedProperties.Add("Mascara", _DivisaConfig._DivisaMascaraImporte);
                        break;
                }
            }

            // The base masks are applied after the report-specific ones above.
            base._SetColumnMasks();
        }

        /// <summary>
        /// Obtiene los strings a devolver desde el Sql con la ruta de las columnas de los campos del reporte
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> columns = new List<string>();

                // Each read of this property also replaces _dicDefEntidades, mapping columns to
                // the entity and field they reference; documento is related to serie through
                // _Relacion, and serie and documento have _Empresa set.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>
                {
                    { "caja", new DefEntidad { _DB = "TPV", _Tabla ="CAJAS",_Campo = "CODIGO", _Relacion = "", _Empresa = false } },
                    { "cliente", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false } },
                    { "serie", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN",_Campo = "LETRA", _Relacion = "", _Empresa = true } },
                    { "documento", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN",_Campo = "NUMERO", _Relacion = "serie", _Empresa = true } }
                };


                // Currency mode (all currencies, or a selection other than wc_moneda) shows divisa
                // with the currency amount and credit columns; local mode shows importe and
                // credito instead.
                if (_DivisaConfig._DivisaTodas || _DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim())
                {
                    columns = new List<string>() {
                    "serie", "documento", "fecha", "caja",
                    "cliente",  "nombrecliente", "divisa", "entrega",
                    "divisa_importe", "divisa_credito"
                    };
                }
                else
                {
                    columns = new List<string>() { "serie", "documento", "fecha", "caja",
                    "cliente", "nombrecliente", "entrega",
                    "importe", "credito"
                    };
                }

                return columns;
            }
        }

        /// <summary>
        /// Traduce las columnas del resultado del datatable para utilizarlas
        /// posteriormente como headers en la exportacion de Excel, PDF, Impresion.
        /// </summary>    
        /// <param name="tldTranslate">Relación de columnas y traducción</param>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The Importe caption is attached to divisa_importe or importe under the same currency
            // test used by _ReportColumns, so only the amount column actually shown is captioned;
            // both credit columns share the same caption.
            var dict = new Dictionary<string, string>
            { 
                { "caja", "Caja" },
                { "cliente", "Cliente" },
                { "entrega", "Entrega" },
                { _DivisaConfig._DivisaTodas || _DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim() ? "divisa_importe" : "importe", "Importe" },
                { "nombrecliente", "Nombre cliente" },
                { "credito", "Crédito" },
                { "divisa_credito", "Crédito" },
                { "BOLD", "bold" },
            };
            base._SetColumnCaptions(dict);
        }

        /// <summary>
        /// Define el ancho de las columnas para los resultados.
        /// </summary>
        /// <param name="tldTranslate">Relación de columnas y dimensiones</param>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            // Only the listed columns receive fixed widths from the base; the two credit columns
            // get equal widths so either mode lays out alike.
            var dict = new Dictionary<string, int>
            { 
                { "serie", 40 },
                { "caja", 60 },
                { "cliente", 80 },
                { "entrega", 90 },
                { "credito", 90 },
                { "divisa_credito", 90 },
                { "nombrecliente", 200 }
            };
            base._SetColumnWidth(dict);
        }
        #endregion

        /// <summary>
        /// Definición de navegaciones: "Ver documento" abre el documento de la fila de la lista.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // The key Ticket is the value _Navigate checks, so renaming it here would stop the
                // button from opening anything.
                return new Dictionary<string, string> { { "Ticket", "&Ver documento" } };
            }
            set { base._NavigateButtons = value; }
        }

        /// <summary>
        /// Alta el navegador para la navegación de las celdas.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRowList)
        {
            // Navigation happens only for the Ticket key and a row whose documento is not empty.
            if (tcKeyNavigate == "Ticket" && (!String.IsNullOrEmpty(trRowList["documento"].ToString())))
            {
                // The company comes from the wc_empresa variable rather than from the row's
                // empresa column, so the document is opened in the current company.
                string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                string letra = trRowList["serie"].ToString();
                string numero = trRowList["documento"].ToString();

                // A blank company or number stops navigation; a blank series is still passed on.
                if (!string.IsNullOrWhiteSpace(empresa) && !string.IsNullOrWhiteSpace(numero))
                {
                    // The document screen receives its key as company, number and series, in that
                    // order.
                    _Navegar(Listados.Pantalla.AlbaVen, new List<string> { empresa, numero, letra }, null);
                }
            }

        }
    }
}
