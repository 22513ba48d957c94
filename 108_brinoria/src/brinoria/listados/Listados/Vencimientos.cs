/*
 * Lists rows of PREVIS together with their supplier, payment-method, currency and bank names.
 * _DataTable builds the base query, then appends the AND conditions from _FiltrosListado and after
 * them the ORDER BY from _OrdenListado. That order is required because the ORDER BY must close the
 * statement.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data;

using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;

namespace brinoria.listados.Listados
{
    public class Vencimientos : Clases.Listados
    {
        public override DataTable _DataTable()
        {
            DataTable ldt = new DataTable();
            string sql = string.Empty;
            string ls_filtro = string.Empty;

            // Suppliers and currencies are inner joins, so a row whose proveedor or divisa has no
            // match is dropped. Payment method and bank are left joins, so a missing match gives
            // null names. The factura column combines the trimmed invoice and numereb as
            // invoice/numereb, while the raw invoice stays in num_fac. obra is selected only when
            // wl_VersionObras is true, and only rows with an empty refundir are kept.
            sql = "SELECT p.empresa,p.vencim,p.vencim2,p.emision,p.fec_oper,p.proveedor,prov.nombre as nomprov, p.periodo, p.factura as num_fac, p.banco,c.nombre as nombanc,p.tipopag,f.nombre as nomfpag, p.importe," +
                "(LTRIM(RTRIM(p.FACTURA)) + '/' + LTRIM(RTRIM(p.numereb))) as factura,p.num_pag,p.divisa ,p.importediv,p.cambio,m.abrev,m.grantotal,p.remesa " +
                (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_VersionObras")) ? ",p.obra " : "") +
                 "FROM ((((" + DB.SQLDatabase("COMUNES", "PREVIS") +
                 " p INNER JOIN " + DB.SQLDatabase("GESTION", "PROVEED") + " prov ON p.proveedor=prov.codigo) " +
                 " LEFT JOIN " + DB.SQLDatabase("GESTION", "FPAG") + " f ON p.tipopag=f.codigo) " +
                 " INNER JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " m ON p.divisa=m.codigo) " +
                 " LEFT JOIN " + DB.SQLDatabase("GESTION", "CUENTAS") + " c ON p.banco=c.codigo) WHERE " + EW_GLOBAL._Consolida("p.empresa", false, false, "") + "AND p.refundir='' ";

            ls_filtro = _FiltrosListado();
            if (!string.IsNullOrWhiteSpace(ls_filtro))
            {
                sql += ls_filtro;
            }

            ls_filtro = _OrdenListado();
            if (!string.IsNullOrWhiteSpace(ls_filtro))
            {
                sql += ls_filtro;
            }

            DB.SQLExec(sql, ref ldt);

            // Marks the loaded rows as unchanged, so the table's change tracking does not report
            // them as added.
            ldt.AcceptChanges();

            return ldt;
        }

        /// <summary>
        /// Returns AND conditions to append after the base WHERE. The supplier, bank and
        /// payment-method filters come first, then the date filter and the paid condition.
        /// </summary>
        private string _FiltrosListado()
        {
            string filtros = string.Empty;

            #region " _Filtros "
            filtros += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Proveedor, "p", "proveedor");

            filtros += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Banco, "p", "banco");

            filtros += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.FPago, "p", "tipopag");

            // nTipoData chooses which date the period filter applies to: 1 uses emision, 2 uses
            // fec_oper, and any other value uses the due date vencim.
            int ln_tipodata = _Opcion_Entero("nTipoData", 0);
            switch (ln_tipodata)
            {
                case 1: //Mostrar por fecha de emisión
                    filtros += _Filtro_Fecha(_Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "p", "emision");
                    break;
                case 2: //Mostrar por fecha de operación
                    filtros += _Filtro_Fecha(_Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "p", "fec_oper");
                    break;
                default:
                    filtros += _Filtro_Fecha(_Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "p", "vencim");
                    break;
            }
            #endregion

            // With nOpcion 1 only rows whose pagada is 'S' are kept, and with 2 all other rows are
            // kept. Any other value adds no condition.
            int ln_opcion = _Opcion_Entero("nOpcion", 0);
            switch (ln_opcion)
            {
                case 1: // Sólo las ya impagadas/pagadas
                    filtros += " AND p.pagada = " + DB.SQLString("S");
                    break;
                case 2: // Sólo las no impagadas/pagadas
                    filtros += " AND p.pagada <> " + DB.SQLString("S");
                    break;
            }

            return filtros;
        }

        /// <summary>
        /// nOrden values 1 to 5 each pick a column list, and 1 and 4 give the same list. Any other
        /// value leaves the string empty, so no ORDER BY is appended and row order is left to the
        /// database.
        /// </summary>
        private string _OrdenListado()
        {
            string ordenado = "";
            switch (_Opcion_Entero("nOrden", 0))
            {
                case 1: // Por fecha, proveedor e id.
                    ordenado += "p.vencim,p.proveedor,p.factura";
                    break;
                case 2: // Por proveedor, fecha e id.
                    ordenado += "p.proveedor,p.vencim,p.factura";
                    break;
                case 3: // Por banco, fecha y proveedor.
                    ordenado += "p.banco,p.vencim,p.proveedor,p.factura";
                    break;
                case 4: // Por vencimiento (p.vencim), proveedor e id.
                    ordenado += "p.vencim,p.proveedor,p.factura";
                    break;
                case 5: // Por vencimiento (p.vencim), banco y proveedor.
                    ordenado += "p.vencim,p.banco,p.proveedor";
                    break;
            }
            if (!string.IsNullOrWhiteSpace(ordenado))
            {
                ordenado = " ORDER BY " + ordenado;
            }
            return ordenado;
        }
    }
}
