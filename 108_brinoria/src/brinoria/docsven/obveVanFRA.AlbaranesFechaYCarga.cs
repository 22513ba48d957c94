/*
 * Finds the delivery notes tied to a sales invoice and reads invoice data from them.
 * _Albaranes_Factura runs one SQL query that joins delivery-note headers to their lines, to the
 * TPV header and line tables, to the client delivery addresses and to the invoice header, filtered
 * by company and invoice number. It can also reduce the result to distinct letra/numero pairs.
 * _GetFechaFactura calls it to read the invoice date from the first row. The two-argument _Load
 * splits a serial-prefixed number into letter and number before passing them on.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.docsven.Clases;
using brinoria;
using brinoria.functions;
using brinoria.db;
using brinoria.global;
using brinoria.interficies;
using brinoria.listados;
using brinoria.listados.Clases;
using brinoria.objetos.Clases;
using brinoria.objetos;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docsven
{
    public partial class obveVanFRA : Docsven.obveVan<obveVanCabFRA, obveVanLinFRA, obveVanPieFRA>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IDocumentoMarcas, IGridPlanesAnaliticos
    {

        /// <summary>
        /// Returns every header-line row for the delivery notes whose factura equals tcFactura. If
        /// the query fails, it returns an empty table. tlAgrupado reduces the result to one row per
        /// note, and tlLeftJoin keeps headers that have no lines.
        /// </summary>
        private static DataTable _Albaranes_Factura(string tcEmpresa, string tcFactura, string tcAny, bool tlAgrupado = false, string tcEjercicio = "GESTION", bool tlLeftJoin = false)
        {
            DataTable loFactura = new DataTable();
            string lcOrderBy = string.Empty;
            string lcEjercicio = tcEjercicio;

            // A named exercise other than GESTION replaces tcAny, so the TPV joins below match
            // rows by that exercise. GESTION, blank or equal values leave tcAny unchanged.
            if (!string.IsNullOrWhiteSpace(lcEjercicio) && lcEjercicio.Trim() != "GESTION" && lcEjercicio.Trim() != tcAny.Trim())
            {
                tcAny = lcEjercicio;
            }

            // When wl_fImpFe is set, date becomes the first sort key. The field list ends with a
            // comma so the keys below can be appended.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_fImpFe")))
            {
                lcOrderBy = " fecha,";
            }

            // With both flags set the clause becomes " fecha, letra,obra,numero,linia". With
            // neither it is " letra,numero,linia".
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra")))
            {
                lcOrderBy += " letra,numero,linia";
            }
            else
            {
                lcOrderBy += " letra,obra,numero,linia";
            }

            // Configured field widths pad the coalesce defaults with spaces. For example, an
            // article width of 15 gives 15 spaces, so rows without a matching line still return
            // strings of the usual width.
            int lnFamilia = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_familia));
            int lnArticulo = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo));
            int lnTalla = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla));
            int lnColor = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color));
            int lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            int lnNombreArticulo = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_nombrearticulo));
            int lnVendedor = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_vendedor));
            int lnSerie = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_serie));

            // An inner join drops headers that have no lines. A left join keeps them, and their
            // detail columns then come from the coalesce defaults.
            string lcSqlInner = !tlLeftJoin ? "Inner" : "left";

            // cliente is CliFinal when that is non-empty and the header client otherwise, and the
            // same choice picks the type-2 delivery address. env_cli_fac takes that address line
            // only when the invoice's env_cli is 0 or missing. TPV rows are matched on tcAny as
            // the exercise. ExisteCABTPV and ExisteLINTPV are 1 when the TPV header or line
            // exists.
            if (DB.SQLExec($@"Select {DB.SQLIif($"c.CliFinal != '' ", "c.CliFinal", "c.cliente")} as cliente, c.cliente as cliente_alb, c.fecha, c.vendedor, c.operario, c.almacen, c.fpag, c.divisa, c.pronto, c.iva_inc, c.finan, c.peso as pesocab, c.cambio, c.comms, c.env_cli, c.impdivisa, c.litros, c.obra, c.observacio, c.ruta, c.stock_coef, c.factura,c.importe as importecab, c.exportar, c.asi, c.recc, c.mandato, c.clienteerp, c.impreso as Imprimir_Albaran, c.clifinal, c.descfac, c.facturable, c.coste as coste_cab, c.puntos as puntos_cab, c.cot_punt, c.banc_cli, c.codpost, c.tpcretnofi, c.recequiv, c.canal, c.traspasado as traspejer,  c.guid_id as guid_idcab, c.created as createdcab, c.modified as modifiedcab, c.empresa, c.fradirecta, c.porcen_ret,  c.modo_ret,  c.girmescomp, c.trasperp, c.pedido, c.certific, c.presup,   coalesce(d.linia, 0) as linia, coalesce(d.articulo, '{new string(' ', lnArticulo)}') as articulo,  coalesce(d.cuenta, '{new string(' ', lnDigitos)}') as cuenta,  coalesce(d.definicion, '{new string(' ', lnNombreArticulo)}') as definicion,  coalesce(d.familia, '{new string(' ', lnFamilia)}') as familia,  coalesce(d.cajas, 0.00) as cajas, coalesce(d.unidades, 0.000000) as unidades,  coalesce(d.peso, 0.0000) as peso,  coalesce(d.talla, '{new string(' ', lnTalla)}') as talla,  coalesce(d.color, '{new string(' ', lnColor)}') as color,  coalesce(d.precio, 0.000000) as precio, coalesce(d.precioiva, 0.000000) as precioiva,  coalesce(cfac.impreso, 0) as impreso,  coalesce(d.preciodiv, 0.000000) as preciodiv, coalesce(d.prediviva, 0.000000) as prediviva,  coalesce(d.tipo_iva,space(2)) as tipo_iva, coalesce(d.coste, 0.000000) as coste, coalesce(d.dto1, 0.00) as dto1, coalesce(d.dto2, 0.00) as dto2,  coalesce(d.importe, 0.000000) as importe, coalesce(d.importeiva, 0.000000) as importeiva,  coalesce(d.importediv, 0.000000) as importediv, coalesce(d.impdiviva, 0.000000) as impdiviva,  coalesce(d.comision, 0.000000) as comision,  coalesce(d.imp_com, 0.000000) as imp_com, coalesce(d.pverde, 0.0000) as pverde,  c.keycopy, coalesce(d.escandal,space(30)) as escandal, coalesce(d.tipoprec,0) as tipoprec,  coalesce(d.vendedor, '{new string(' ', lnVendedor)}') as vendLin,  coalesce(d.puntos, 0.0000) as puntos,  coalesce(d.doc, 0) as doc, coalesce(d.doc_lin, 0) as doc_lin, coalesce(d.doc_num, space(12)) as doc_num,  coalesce(d.doc_unid, 0.000000) as doc_unid, coalesce(d.doc_caja, 0.00) as doc_caja,  coalesce(d.tipo, 0) as tipo, coalesce(d.ejealbori,0) as ejealbori, coalesce(d.letalbori,space(2)) as letalbori,  coalesce(d.numalbori, space(10)) as numalbori,  coalesce(d.ventaser, {DB.SQLFalse()}) as ventaser, c.numero, c.letra, c.fecha_fac,  coalesce(d.serie, '{new string(' ', lnSerie)}') as serie,  coalesce(d.codagrup, space(10)) as codagrup,  coalesce(d.uniagrup, 0.0000) as uniagrup, coalesce(d.lote,{DB.SQLFalse()}) as lote,  coalesce(d.tipo_ivav,space(2)) as tipo_ivav,  coalesce(d.proveedor, '{new string(' ', lnDigitos)}') as proveedor,  coalesce(d.facturable, {DB.SQLTrue()}) as lineafacturable,{DB.SQLNvl("tc.caja", DB.SQLString("", 0))} as caja, {DB.SQLNvl("tc.tarifa", DB.SQLString("", 0))} as tarifa, {DB.SQLNvl("tc.arqueo", 0)} as arqueo, {DB.SQLNvl("tc.tipo_doc", 3)} as tipo_doc, {DB.SQLNvl("tc.impaparcad", 0)} as impaparcad, {DB.SQLNvl("tc.aparcado", false)} as aparcado, {DB.SQLNvl("tc.reservar", false)} as reservar, {DB.SQLNvl("tc.impreso", false)}  as Imprimir_Tiquet,{DB.SQLNvl("tc.hora", DateTime.Now.Date)} as hora, {DB.SQLNvl("tc.ejercicio", DB.SQLString("", 0))} as ejercicio, {DB.SQLNvl("tc.tfactura", DB.SQLString("", 0))} as tfactura, {DB.SQLIif(DB._DBIsnull("tc.numero"), "0", "1")} as ExisteCABTPV, {DB.SQLNvl("td.traspaso", DB.SQLString("", 0))} as traspaso, {DB.SQLNvl("td.almacen", DB.SQLString("", 0))} as almacen_tpv, {DB.SQLNvl("td.reservado", false)}  as reservado,{DB.SQLNvl("td.entregado", false)}  as entregado,{DB.SQLNvl("td.consumo", false)}  as consumo, {DB.SQLNvl("td.invita", false)}  as invita,{DB.SQLIif(DB._DBIsnull("tD.numero"), "0", "1")} as ExisteLINTPV, c.calculo, coalesce(d.suplido, {DB.SQLFalse()}) as suplido, {DB.SQLIif("ENV_CLI.LINEA != '' ", "ENV_CLI.LINEA", "c.env_cli")} as env_cli_alb, {DB.SQLIif("ENV_CLI.LINEA != '' and " + DB.SQLNvl("cfac.env_cli", 0) + " = 0 ", "ENV_CLI.LINEA", DB.SQLNvl("cfac.env_cli", 0))}  as env_cli_fac ,{DB.SQLNvl("cfac.siiframod", DB.SQLString("", 0))} as siiframod, {DB.SQLNvl("cfac.referencia", DB.SQLString("", 0))} as referencia, coalesce(d.guid_id, space(50)) as guid_iddet, coalesce(d.created, getdate()) as createddet, coalesce(d.modified, getdate()) as modifieddet, coalesce(cfac.invoiceid, space(50)) as invoiceid, {DB.SQLIif("d.linia != null", DB.SQLTrue(), DB.SQLFalse())} as haylineas  From {DB.SQLDatabase(tcEjercicio, "c_albven")} c  {lcSqlInner} Join {DB.SQLDatabase(tcEjercicio, "d_albven")} d On d.empresa = c.empresa and d.numero = c.numero and d.letra = c.letra  Left Join {DB.SQLDatabase("TPV", "C_ALBVEN")} tc On tc.empresa = c.empresa and tc.numero = c.numero and tc.letra = c.letra and tc.ejercicio = {DB.SQLString(tcAny, 0)}  Left Join {DB.SQLDatabase("TPV", "D_ALBVEN")} td On td.empresa = d.empresa and td.numero = d.numero and td.letra = d.letra and td.linea = d.linia and td.ejercicio = {DB.SQLString(tcAny, 0)}  LEFT JOIN {DB.SQLDatabase(tcEjercicio, "env_cli")} ENV_CLI ON {DB.SQLIif("c.CliFinal != '' ", "c.CliFinal", "c.cliente")} = ENV_CLI.CLIENTE AND ENV_CLI.TIPO = 2  left join {DB.SQLDatabase(tcEjercicio, "c_factuven")} cfac on cfac.empresa=c.empresa and cfac.numero=c.factura  where c.empresa={DB.SQLString(tcEmpresa, 0)}  and c.factura={DB.SQLString(tcFactura, 0)} order by {lcOrderBy}", ref loFactura))
            {
                // Grouping keeps only the letra and numero columns, one row per delivery note. All
                // line and TPV data is dropped from the returned table.
                if (tlAgrupado)
                {
                    loFactura = loFactura
                        .AsEnumerable()
                        .GroupBy(item => new { letra = item.Field<string>("letra"), numero = item.Field<string>("numero") })
                        .Select(g => new { g.Key.letra, g.Key.numero })
                        .__CopyToDataTable();
                }

                // Runs on whichever table is returned, grouped or not, and only when the query
                // succeeded.
                RevisarValoresDefecto(ref loFactura);
            }

            // When SQLExec fails, this is the empty table created at the start.
            return loFactura;
        }

        /// <summary>
        /// Returns true and sets toDate when the invoice's delivery notes exist and the first row's
        /// FECHA_FAC parses as a date. A blank tcNumero returns false and leaves toDate untouched.
        /// </summary>
        public static bool _GetFechaFactura(ref DateTime toDate, string tcEmpresa, string tcNumero, string tcLetra = "")
        {
            bool llRetorno = false;

            if (!string.IsNullOrWhiteSpace(tcNumero))
            {
                // A blank company falls back to the global wc_empresa value.
                tcEmpresa = string.IsNullOrWhiteSpace(tcEmpresa) ? EW_GLOBAL._GetVariable("wc_empresa").ToString() : tcEmpresa;
                // The invoice key is the letter followed by the number, matched against the header
                // factura column. The exercise defaults to GESTION and tcAny comes from wc_any.
                DataTable loDatos = _Albaranes_Factura(tcEmpresa, tcLetra + tcNumero, Convert.ToString(EW_GLOBAL._GetVariable("wc_any")));

                // Only the first row is read. Every row of one invoice carries the same fecha_fac
                // from its headers. With no rows the short-circuit skips TryParse, but a failed
                // parse sets toDate to DateTime.MinValue.
                if
                (
                    loDatos.Rows.Count > 0
                    &&
                    DateTime.TryParse(Convert.ToString(loDatos.Rows[0]["FECHA_FAC"]), out toDate)
                )
                {
                    // The table is disposed on both branches, since it is only needed for this
                    // single read.
                    FUNCTIONS._DisposeDatatable(ref loDatos);
                    llRetorno = true;
                }
                else
                {
                    // The table is disposed here too, before returning false.
                    FUNCTIONS._DisposeDatatable(ref loDatos);
                }
            }

            return llRetorno;
        }

        /// <summary>
        /// Overload that splits a combined number into letter and number when serial invoicing is
        /// on. It then loads the invoice from the GESTION exercise.
        /// </summary>
        public bool _Load(string tcEmpresa, string tcNumero)
        {
            string lcNumero = string.Empty;
            string lcLetra = string.Empty;

            // With _ll_SerFact on, "AB12345678" becomes letter "AB" and number "12345678". Any
            // other length, or the flag off, keeps the whole string as the number with an empty
            // letter.
            if (tcNumero.Length == 10 && this._ll_SerFact)
            {
                lcLetra = tcNumero.Substring(0, 2);
                lcNumero = tcNumero.Substring(2);
            }
            else
            {
                lcNumero = tcNumero;
            }

            // The exercise is fixed to GESTION, so this overload never loads from another
            // exercise.
            return _Load(tcEmpresa, lcNumero, lcLetra, "GESTION");
        }
    }
}
