/*
 * Prepares per-albaran data for an invoice and builds text for the albaran header.
 * LoadInformacionAdicionalAlbaran takes the document, giros and portes tables that this invoice
 * object already holds. Through DatosAlbaran, GirosAlbaran and PortesAlbaran, it hands a TPV
 * document only the rows of one albaran. _ConsultaCabeceraAlbaran reads albaran headers from the
 * gestion database, joined with TPV headers and delivery addresses. RevisarValoresDefecto gives
 * the columns of such a table fixed defaults, so rows added later start filled.
 * evaluarMensajeFacturacio turns a configured message into header text, either literally or by
 * calling a static method in a DLL through ejecutarExpresionCabecera.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies.Diccionario;
using DB = brinoria.db.DB;
using EW_GLOBAL = brinoria.@global.EW_GLOBAL;

namespace brinoria.docsven
{
    public partial class obveVanFRA : Docsven.obveVan<obveVanCabFRA, obveVanLinFRA, obveVanPieFRA>,
        brinoria.interficies.IDocumentoImprimible, brinoria.interficies.ISageReportsFilterProvider, brinoria.interficies.ISageReportsDataProvider, brinoria.interficies.IDocumentoImprimibleVFP, brinoria.interficies.IDocumentoMarcas, brinoria.interficies.IGridPlanesAnaliticos
    {
        /// <summary>
        /// Fills the three _dtLoad tables of toAlbaran with the subsets that belong to one albaran.
        /// The company filter is this object's _Empresa, combined with tcNumero and tcLetra.
        /// </summary>
        private void LoadInformacionAdicionalAlbaran(string tcEmpresa, string tcNumero, string tcLetra, brinoria.docventatpv.obveVanTPV toAlbaran)
        {
            // Each assignment gives toAlbaran a newly built table, so later edits on toAlbaran's
            // rows do not reach this object's source tables.
            toAlbaran._dtLoadDocumento = DatosAlbaran(tcEmpresa: _Empresa, tcNumero: tcNumero, tcLetra: tcLetra);
            toAlbaran._dtLoadGiros = GirosAlbaran(tcEmpresa: _Empresa, tcNumero: tcNumero, tcLetra: tcLetra);
            toAlbaran._dtLoadPortes = PortesAlbaran(tcEmpresa: _Empresa, tcNumero: tcNumero, tcLetra: tcLetra);
        }
        /// <summary>
        /// Unlike the other two filters, this one matches the albaran number against the column
        /// albaran rather than numero. When the source table is null, empty or has no matching row,
        /// the result is a new DataTable with no columns. Example: source rows for 100/A and 101/A
        /// with tcNumero "100" and tcLetra "A" give a table holding only the 100/A rows.
        /// </summary>
        private DataTable PortesAlbaran(string tcEmpresa, string tcNumero, string tcLetra)
        {
            DataTable ldtPortes = new DataTable();
            if (this._dtLoadPortes != null && this._dtLoadPortes.Rows.Count > 0)
            {
                // The comparisons are exact, ordinal string equality, so keys with different
                // padding or casing do not match.
                var ldrPortes = this._dtLoadPortes.AsEnumerable().Where(l => l.Field<string>("empresa") == tcEmpresa && l.Field<string>("albaran") == tcNumero && l.Field<string>("letra") == tcLetra).ToList();
                if (ldrPortes != null && ldrPortes.Count > 0)
                {
                    // CopyToDataTable throws on an empty sequence, which the Count check above
                    // prevents; the copy takes its columns from the source table.
                    ldtPortes = ldrPortes.CopyToDataTable();
                }
            }
            if (ldtPortes != null)
                return ldtPortes;
            return null;
        }
        /// <summary>
        /// Returns the document rows of one albaran, matched on empresa, numero and letra, with
        /// cliente overwritten by cliente_alb in each copied row. Example: a source row with
        /// cliente "C2" and cliente_alb "C1" comes back with cliente "C1", while the row in
        /// _dtLoadDocumento still holds "C2". No match gives an empty table without columns.
        /// </summary>
        private DataTable DatosAlbaran(string tcEmpresa, string tcNumero, string tcLetra)
        {
            DataTable ldtDatosAlbaran = new DataTable();
            if (this._dtLoadDocumento != null && this._dtLoadDocumento.Rows.Count > 0)
            {
                var ldrDatosAlbaran = this._dtLoadDocumento.AsEnumerable().Where(l => l.Field<string>("empresa") == tcEmpresa && l.Field<string>("numero") == tcNumero && l.Field<string>("letra") == tcLetra).ToList();
                if (ldrDatosAlbaran != null && ldrDatosAlbaran.Count > 0)
                {
                    ldtDatosAlbaran = ldrDatosAlbaran.CopyToDataTable();
                    ldtDatosAlbaran.AsEnumerable().ToList().ForEach(lin =>
                    {
                        // Both columns must exist in the source table or the indexer throws; only
                        // the copy is written here.
                        lin["cliente"] = lin["cliente_alb"];
                    });

                }
            }
            if (ldtDatosAlbaran != null)
                return ldtDatosAlbaran;
            return null;
        }

        /// <summary>
        /// Uses the same empresa, numero and letra filter as DatosAlbaran, over _dtLoadGiros, and
        /// returns the matching rows unchanged in a new table. With no match it returns an empty
        /// table without columns.
        /// </summary>
        private DataTable GirosAlbaran(string tcEmpresa, string tcNumero, string tcLetra)
        {
            DataTable ldtGirosAlbaran = new DataTable();
            if (this._dtLoadGiros != null && this._dtLoadGiros.Rows.Count > 0)
            {
                var ldrGirosAlbaran = this._dtLoadGiros.AsEnumerable().Where(l => l.Field<string>("empresa") == tcEmpresa && l.Field<string>("numero") == tcNumero && l.Field<string>("letra") == tcLetra).ToList();
                if (ldrGirosAlbaran != null && ldrGirosAlbaran.Count > 0)
                {
                    ldtGirosAlbaran = ldrGirosAlbaran.CopyToDataTable();
                }
            }
            if (ldtGirosAlbaran != null)
                return ldtGirosAlbaran;
            return null;
        }

        /// <summary>
        /// Sets one column's default and whether it accepts DBNull, then marks it with
        /// ValorDefinido so the debugger check in RevisarValoresDefecto does not report it. A name
        /// that is not a column of the table is skipped silently, so one list of names can serve
        /// tables that lack some of those columns.
        /// </summary>
        private static void AsignarDefaultValueColumna(ref DataTable tdtAlbaranes, string tcColumnName, Type toTipoCol, object toValue, bool tlAllowNull = false)
        {
            if (!tdtAlbaranes.Columns.Contains(tcColumnName)) return;
            tdtAlbaranes.Columns[tcColumnName].DefaultValue = toValue;
            // With tlAllowNull false the column rejects DBNull from here on, and the setter throws
            // a DataException if the column already holds DBNull values. Only exportar, fecha_fac
            // and lineafacturable are set up with true.
            tdtAlbaranes.Columns[tcColumnName].AllowDBNull = tlAllowNull;
            tdtAlbaranes.Columns[tcColumnName].__SetValue("ValorDefinido", true);
        }

        /// <summary>
        /// Gives each known albaran column a default, so rows added to the table afterwards start
        /// with usable values instead of DBNull. A null table or one without columns is left
        /// untouched.
        /// </summary>
        private static void RevisarValoresDefecto(ref DataTable ldtAlbaranes)
        {
            if (ldtAlbaranes == null || ldtAlbaranes.Columns.Count == 0) return;

            AsignarDefaultValueColumna(ref ldtAlbaranes, "cliente", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "cliente_alb", typeof(string), "");
            // DateTime.Now is read once per call, so every row added later gets the date of this
            // call rather than of its own insertion.
            AsignarDefaultValueColumna(ref ldtAlbaranes, "fecha", typeof(DateTime), DateTime.Now.Date);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "vendedor", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "operario", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "almacen", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "fpag", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "divisa", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "pronto", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "iva_inc", typeof(bool), false);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "finan", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "pesocab", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "cambio", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "comms", typeof(bool), false);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "env_cli", typeof(int), 0);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "impdivisa", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "litros", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "obra", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "observacio", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "ruta", typeof(string), "");
            // stock_coef defaults to 1, while the other numeric columns in this list default to
            // zero.
            AsignarDefaultValueColumna(ref ldtAlbaranes, "stock_coef", typeof(int), 1);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "factura", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "importecab", typeof(decimal), 0.0m);
            // exportar gets no default and keeps accepting DBNull, so new rows leave it empty.
            AsignarDefaultValueColumna(ref ldtAlbaranes, "exportar", typeof(DateTime), null, true);

            AsignarDefaultValueColumna(ref ldtAlbaranes, "asi", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "recc", typeof(bool), false);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "mandato", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "clienteerp", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "Imprimir_Albaran", typeof(bool), false);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "clifinal", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "descfac", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "facturable", typeof(bool), true);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "coste_cab", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "puntos_cab", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "cot_punt", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "banc_cli", typeof(int), 0);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "codpost", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "tpcretnofi", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "recequiv", typeof(bool), false);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "canal", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "traspejer", typeof(bool), false);
            // NewGuid runs once here, so every row added before the next call shares this
            // upper-case GUID as its guid_idcab default; the same holds for guid_iddet and the
            // created and modified timestamps.
            AsignarDefaultValueColumna(ref ldtAlbaranes, "guid_idcab", typeof(string), Guid.NewGuid().ToString().ToUpper());
            AsignarDefaultValueColumna(ref ldtAlbaranes, "createdcab", typeof(DateTime), DateTime.Now);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "modifiedcab", typeof(DateTime), DateTime.Now);

            AsignarDefaultValueColumna(ref ldtAlbaranes, "empresa", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "fradirecta", typeof(bool), false);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "porcen_ret", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "modo_ret", typeof(int), 0);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "girmescomp", typeof(int), 0);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "trasperp", typeof(bool), true);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "pedido", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "certific", typeof(int), 0);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "presup", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "linia", typeof(int), 0);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "articulo", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "tipo_iva", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "cuenta", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "definicion", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "familia", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "cajas", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "unidades", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "peso", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "talla", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "color", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "precio", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "precioiva", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "impreso", typeof(bool), false);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "preciodiv", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "prediviva", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "coste", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "dto1", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "dto2", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "importe", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "importeiva", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "importediv", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "impdiviva", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "comision", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "imp_com", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "pverde", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "keycopy", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "escandal", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "tipoprec", typeof(int), 0);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "vendLin", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "puntos", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "doc", typeof(int), 0);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "doc_lin", typeof(int), 0);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "doc_num", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "doc_unid", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "doc_caja", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "tipo", typeof(int), 0);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "ejealbori", typeof(int), 0);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "letalbori", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "numalbori", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "ventaser", typeof(bool), false);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "numero", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "letra", typeof(string), "");
            // Like exportar, fecha_fac stays nullable with no default.
            AsignarDefaultValueColumna(ref ldtAlbaranes, "fecha_fac", typeof(DateTime), null, true);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "serie", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "codagrup", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "uniagrup", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "lote", typeof(bool), false);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "tipo_ivav", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "proveedor", typeof(string), "");
            // lineafacturable is the only column given both a non-null default (true) and
            // permission to hold DBNull.
            AsignarDefaultValueColumna(ref ldtAlbaranes, "lineafacturable", typeof(bool), true, true);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "caja", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "tarifa", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "arqueo", typeof(int), 0);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "tipo_doc", typeof(int), 0);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "impaparcad", typeof(decimal), 0.0m);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "aparcado", typeof(bool), false);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "reservar", typeof(bool), false);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "Imprimir_Tiquet", typeof(bool), false);
            // .Date drops the time part, so hora defaults to midnight of the current day.
            AsignarDefaultValueColumna(ref ldtAlbaranes, "hora", typeof(DateTime), DateTime.Now.Date);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "ejercicio", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "ExisteCABTPV", typeof(bool), false);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "traspaso", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "almacen_tpv", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "reservado", typeof(bool), false);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "entregado", typeof(bool), false);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "consumo", typeof(bool), false);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "invita", typeof(bool), false);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "ExisteLINTPV", typeof(bool), false);

            AsignarDefaultValueColumna(ref ldtAlbaranes, "calculo", typeof(int), 0);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "suplido", typeof(bool), false);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "env_cli_alb", typeof(int), 0);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "env_cli_fac", typeof(int), 0);

            AsignarDefaultValueColumna(ref ldtAlbaranes, "siiframod", typeof(string), "");

            AsignarDefaultValueColumna(ref ldtAlbaranes, "referencia", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "tfactura", typeof(string), "");
            AsignarDefaultValueColumna(ref ldtAlbaranes, "guid_iddet", typeof(string), Guid.NewGuid().ToString().ToUpper());
            AsignarDefaultValueColumna(ref ldtAlbaranes, "createddet", typeof(DateTime), DateTime.Now);
            AsignarDefaultValueColumna(ref ldtAlbaranes, "modifieddet", typeof(DateTime), DateTime.Now);

            AsignarDefaultValueColumna(ref ldtAlbaranes, "haylineas", typeof(bool), true);

            AsignarDefaultValueColumna(ref ldtAlbaranes, "invoiceid", typeof(string), "");

            // The check runs only while a debugger is attached. Each column's ValorDefinido marker
            // is read, with the column's DefaultValue as the fallback, and every column whose
            // result is DBNull raises its own message naming it. A column returned by a query but
            // never set up in the list above keeps DBNull as its DefaultValue, so it triggers this
            // warning.
            if (System.Diagnostics.Debugger.IsAttached)
            {
                for (int lnCol = 0; lnCol < ldtAlbaranes.Columns.Count; lnCol++)
                {
                    if (ldtAlbaranes.Columns[lnCol].__GetValue("ValorDefinido", ldtAlbaranes.Columns[lnCol].DefaultValue) is DBNull)
                    {
                        FUNCTIONS._MessageBox("Todos los campos del Datatable (albaranes de la factura) deben tener un valor por defecto. " + Environment.NewLine + Environment.NewLine +
                            "El campo '" + ldtAlbaranes.Columns[lnCol].ColumnName.ToString().ToUpper() + "' no lo tiene asignado. " + Environment.NewLine + Environment.NewLine +
                            "Es necesario que se asigne este valor en el metodo RevisarValoresDefecto."
                            , MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    }
                }
            }
        }
        /// <summary>
        /// Runs one SELECT over the c_albven headers of this object's _Empresa and returns the
        /// result in a new table. tcWhere is appended verbatim after the company condition, so it
        /// must be empty or start with a connector such as and. The TPV header is joined for the
        /// exercise in _lcAny, and delivery addresses of type 2 for the header's cliente. A cliente
        /// with several such addresses yields one row per address.
        /// </summary>
        private DataTable _ConsultaCabeceraAlbaran(string tcWhere)
        {
            DataTable ldtAlbaranes = new DataTable();
            // cliente takes CliFinal when that is not empty and the header's cliente otherwise;
            // env_cli likewise prefers ENV_CLI.LINEA over c.env_cli. TPV columns are given
            // fallbacks because the left join leaves them null when no TPV header matches. In that
            // case ExisteCABTPV is 0, and it is 1 otherwise. The hora fallback is today's date,
            // fixed when the statement is built. Every alias here appears in
            // RevisarValoresDefecto's list.
            DB.SQLExec("Select " +
            DB.SQLIif("c.CliFinal != '' ", "c.CliFinal", "c.cliente") + " as cliente," +
            "c.fecha, c.vendedor, c.operario, c.almacen, c.fpag, c.divisa, c.pronto, c.iva_inc, c.finan, c.peso as pesocab, c.cambio, c.comms, " +
            $"{DB.SQLIif("ENV_CLI.LINEA != '' ", "ENV_CLI.LINEA", "c.env_cli")} as env_cli, c.impdivisa, c.litros, c.obra, c.observacio, c.ruta, c.stock_coef, c.factura," +
            "c.importe as importecab, c.exportar, c.asi, c.recc, c.mandato, c.clienteerp, c.impreso as Imprimir_Albaran, c.clifinal, c.descfac, c.facturable, c.coste as coste_cab, c.puntos as puntos_cab, " +
            "c.cot_punt, c.banc_cli, c.codpost, c.recequiv, c.canal, c.traspasado as traspejer,  " +
            $"c.guid_id as guid_idcab, c.created as createdcab, c.modified as modifiedcab, c.empresa, {DB.SQLNvl("tc.caja", DB.SQLString(""))} as caja, {DB.SQLNvl("tc.tarifa", DB.SQLString(""))} as tarifa, {DB.SQLNvl("tc.arqueo", 0)} as arqueo, " +
            $"{DB.SQLNvl("tc.tipo_doc", 0)} as tipo_doc, {DB.SQLNvl("tc.impaparcad", 0)} as impaparcad, {DB.SQLNvl("tc.aparcado", false)} as aparcado, {DB.SQLNvl("tc.reservar", false)} as reservar, " +
            $"{DB.SQLNvl("tc.impreso", false)}  as Imprimir_Tiquet,{DB.SQLNvl("tc.hora", DateTime.Now.Date)} as hora, {DB.SQLNvl("tc.ejercicio", DB.SQLString(""))} as ejercicio, " +
            $"{DB.SQLNvl("tc.tfactura", DB.SQLString(""))} as tfactura, {DB.SQLIif(DB._DBIsnull("tc.numero"), "0", "1")} as ExisteCABTPV, " +
            "c.calculo " +
            $" From {DB.SQLDatabase("gestion", "c_albven")} c  " +
            $"Left Join {DB.SQLDatabase("TPV", "C_ALBVEN")} tc On tc.empresa = c.empresa and tc.numero = c.numero and tc.letra = c.letra and tc.ejercicio = {DB.SQLString(_lcAny)} " +
            " LEFT JOIN " + DB.SQLDatabase("GESTION", "env_cli") + " ENV_CLI ON C.CLIENTE = ENV_CLI.CLIENTE AND ENV_CLI.TIPO = 2 " +
            $" where c.empresa={DB.SQLString(_Empresa)} {tcWhere}", ref ldtAlbaranes);
            return ldtAlbaranes;
        }

        /// <summary>
        /// Returns false and leaves tcResultadoExpresion untouched when the facturation config has
        /// no non-blank mensaje entry; otherwise it fills tcResultadoExpresion and returns true. A
        /// value with exactly three parts separated by '|' is treated as DLL|class|method and
        /// replaced by that method's result for tdrDatos. Any other value is used as the text
        /// itself. Example: "Ext.dll|Ext.Cabecera|Texto" calls Texto from Ext.dll, while
        /// "Gracias|por" has two parts and is returned literally, pipe included.
        /// </summary>
        private bool evaluarMensajeFacturacio(DataRow tdrDatos, ref string tcResultadoExpresion)
        {
            if (EW_GLOBAL._diccionarioCfgFact.ContainsKey("mensaje") && !string.IsNullOrWhiteSpace(Convert.ToString( EW_GLOBAL._diccionarioCfgFact.GetValue("mensaje")).TrimEnd()))
            {
                var lcExpresion = Convert.ToString( EW_GLOBAL._diccionarioCfgFact.GetValue("mensaje"));
                var larrExpresion = lcExpresion.Split('|');
                if (larrExpresion.Count()==3)
                {
                    // Only trailing spaces are trimmed from each part, so a leading space stays
                    // part of the name used for the lookup.
                    tcResultadoExpresion = ejecutarExpresionCabecera(larrExpresion[0].TrimEnd(), larrExpresion[1].TrimEnd(), larrExpresion[2].TrimEnd(),tdrDatos);
                }
                else { 
                    tcResultadoExpresion = lcExpresion; 
                }
                // True is returned even when the external call produced an empty string.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Ejecuta un metodo externo con el siguiente formato: NombreDLL|NombreClase|NombreMetodo y devuelve el resultado del mismo en un string.
        /// </summary>
        private string ejecutarExpresionCabecera(string tcNombreDll, string tcNombreClase, string tcMetodo, DataRow tdrDatos)
        {
            // A DLL name containing any of these words, in any case, is refused with a fixed text
            // instead of being loaded. The test is a substring match, so a name such as
            // "Brinoria.Global.Ext.dll" is refused too.
            if (new List<string>() { "BRINORIA.EMPRESA", "BRINORIA.GLOBAL", "BRINORIA.FUNCTIONS", "BRINORIA.LICENSE", "BRINORIA.USUARIOS", "BRINORIA.LIC" }
                .Any(lcWord => tcNombreDll.ToUpper().Contains(lcWord.ToUpper())))
            {
                return "Operación no permitida";
            }

            string ldrutaemitir = "";
            // The DLL is looked up relative to the application's base directory; a missing file
            // yields an empty string with no message.
            ldrutaemitir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, tcNombreDll);
            if (File.Exists(ldrutaemitir))
            {
                try
                {
                    // Exceptions from loading, type lookup or the invoked method are caught below,
                    // logged and shown, and the result is then an empty string.
                    Assembly _Plugin = Assembly.LoadFile(ldrutaemitir);
                    if (_Plugin != null)
                    {
                        // tcNombreClase must be the namespace-qualified type name; if the type is
                        // not found, the result is an empty string with no message.
                        Type _PluginType = _Plugin.GetType(tcNombreClase);
                        if (_PluginType != null)
                        {
                            object resultPlugin = null;
                            // This lookup finds only a public method whose sole parameter is a
                            // DataRow.
                            MethodInfo method = _PluginType.GetMethod(tcMetodo, new Type[] { typeof(DataRow) });
                            if (method == null)
                            {
                                FUNCTIONS._MessageBox("No se ha encontrado el método o no tiene la firma de parámetros requerida", "Expresión para la cabecera de los albaranes", null);
                                return "";
                            }
                            if (method.GetParameters().Length == 0)
                            {
                                resultPlugin = method.Invoke(_PluginType, null);
                            }
                            else
                            {
                                // The null target means the method must be static; an instance
                                // method invoked this way throws and ends in the catch block.
                                resultPlugin = method.Invoke(null, new object[] { tdrDatos });
                            }
                            // A null result falls through to the empty string returned at the end.
                            if (resultPlugin != null)
                                return resultPlugin.ToString();
                        }
                    }

                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                    FUNCTIONS._MessageBox(ex.Message, "Expresión para la cabecera de los albaranes", null);
                }
            }
            return "";
        }
    }
}
