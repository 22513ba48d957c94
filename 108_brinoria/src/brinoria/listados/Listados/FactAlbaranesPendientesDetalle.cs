/*
 * Builds and runs one SQL query that returns a row per C_ALBVEN header of the active company that
 * has facturable = 1 and an empty factura column. Each row carries its summed D_ALBVEN amounts and
 * data taken from the customer, payment, mandate, PORTES and currency tables. The rows are grouped
 * by note, so the header-level columns are wrapped in MIN or MAX, and several of them choose in
 * SQL between the note's clifinal, the customer's clifinal and the customer itself. Report options
 * and _Filtros decide the extra filters, the join conditions and the sort keys.
 * FactAlbaranesPendientesAgrupado regroups this table by customer.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using brinoria.ewbase;
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.listados.Forms;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Fills the listing with one query. _cSql keeps the query text as it stands before the user
    /// filters are appended.
    /// </summary>
    public class FactAlbaranesPendientesDetalle : Clases.Listados
    {
        /// InicioVariables
        protected internal string _cSql = string.Empty;
        /// FinVariables

        #region  _DataTable
        /// <summary>
        /// Método que nos devuelve un DataTable que llenaremos con todos los datos de nuestro informe
        /// </summary>
        /// <returns></returns>
        /// InicioCodFun
        [ExcludeFromCodeCoverage]
        public override DataTable _DataTable()
        {
            DataTable ldtAlbaranesSinFacturar = new DataTable();
            string lcSqlFiltro = string.Empty;
            string lcSql01 = string.Empty;
            string lcSqlSelectFrom = string.Empty;
            // When this option is 1, the customer filter is applied to cli.clifinal instead of
            // c.cliente, and notes are kept only if the note or its customer has a clifinal.
            int lnfacturarCliClifinal = _Opcion_Entero("nClienteClientefac", 0);
            // When this option is 1, fecha is left out of the ORDER BY; any other value sorts by
            // fecha after divisa.
            int lnOrdenGeneracion = _Opcion_Entero("nFechadealbaranNum", 0);
            // Picks the customer code in this order: the note's clifinal, then the customer's
            // clifinal, then the code returned by _Codigo_Cliente. MIN is needed because this
            // expression is not in the GROUP BY.
            string lcIdentificadorCliente = "MIN(" + DB.SQLIif("c.clifinal!=''", "c.clifinal", DB.SQLIif("cli.clifinal!=''", "cli.clifinal", _Codigo_Cliente("c", "cliente"))) + ")";
            // The name comes from clifinalb when the note has a clifinal, from cli when the
            // customer's clifinal is null or empty, and otherwise from cliNom, which is the
            // customer's clifinal row. The email and both letdef fields follow the same rule.
            string lcCampoNombre = "MIN(" + DB.SQLIif("c.clifinal!=''", "clifinalb.nombre", DB.SQLIif("coalesce(cli.clifinal,'') = ''", "cli.nombre", "cliNom.nombre")) + ")";
            string lcCampoEmail = "MIN(" + DB.SQLIif("c.clifinal!=''", "clifinalb.email_f", DB.SQLIif("coalesce(cli.clifinal,'') = ''", "cli.email_f", "cliNom.email_f")) + ")";
            string lcCampoLeyendaDeCliente = "MIN(" + DB.SQLIif("c.clifinal!=''", "clifinalb.letdefven", DB.SQLIif("coalesce(cli.clifinal,'') = ''", "cli.letdefven", "cliNom.letdefven")) + ")";
            string lcCampoLeyendaDeClienteR = "MIN(" + DB.SQLIif("c.clifinal!=''", "clifinalb.letdefrect", DB.SQLIif("coalesce(cli.clifinal,'') = ''", "cli.letdefrect", "cliNom.letdefrect")) + ")";
            string lcCampoIvaInc = "MIN(" + DB.SQLIif("c.iva_inc = 1", "'S'", "'N'") + ")";
            string lcCampoRecc = "MIN(" + DB.SQLIif("coalesce(c.recc,0) = 1", "'1'", "'0'") + ")";
            string lcCampoEstProMandato = "MIN(" + DB.SQLIif("coalesce(Mand.estpro,0) = 1", "1", "0") + ")";
            // When p.inc_pp is null, the default is 0 if the carriage or note is marked iva_inc =
            // 1, and 1 otherwise. The result is then inverted into text. Example: with no PORTES
            // row and c.iva_inc = 1, the default is 0, so p_pronto is '1'.
            string lcIncppPortes = "MIN(" + DB.SQLIif("coalesce(p.inc_pp," + DB.SQLIif("coalesce(p.iva_inc,c.iva_inc) = 1", "0", "1") + ") = 1", "'0'", "'1'") + ")";
            string lcIvaIncPortes = "MIN(" + DB.SQLIif("coalesce(p.iva_inc,c.iva_inc) = 1", "'S'", "'N'") + ")";   // si por defecto del porte está marcado Iva incluido o el albarán está marcado Iva incluido
            string lcPorteRetGirMesCompensado = "MIN(" + DB.SQLIif("coalesce(c.girmescomp,0) = 1", "'1'", "'0'") + ")";
            string lcIncFraPortes = "MIN(" + DB.SQLIif("coalesce(p.inc_fra,0) = 1", "'1'", "'0'") + ")";
            string lcTriangularPortes = "MIN(" + DB.SQLIif("coalesce(p.triangular,0) = 1", "'1'", "'0'") + ")";
            string lcCampoAgrupar = string.Empty;            
            // Each line amount is summed twice, so both the plain names and the c_ names start
            // with the same totals.
            lcCampoAgrupar = "SUM(D.IMPORTE) AS importe, SUM(D.IMPORTEDIV) AS importediv, SUM(D.IMPORTE) AS c_importe, SUM(D.IMPORTEDIV) AS c_importediv";

            // The note lines and the customer are inner joins, so a note with no lines or no
            // CLIENTES row is dropped. Every other table is left-joined and yields nulls when it
            // has no match. The TPV header is matched only within the exercise wc_any. The mandate
            // is looked up under the customer's clifinal when one is set.
            lcSqlSelectFrom += "From " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c " +
                               "Inner Join " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d " +
                               "On c.Empresa=d.Empresa And c.Numero=d.Numero And c.Letra=d.Letra " +
                               "Inner Join " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli " +
                               " On c.cliente = cli.codigo " +
                               "Left Join " + DB.SQLDatabase("GESTION", "CLIENTES") + " cliNom " +
                               " On cli.clifinal = cliNom.codigo " +
                               "Left Join " + DB.SQLDatabase("GESTION", "CLIENTES") + " clifinalb " +
                               " On c.clifinal = clifinalb.codigo " +
                               "Left Join " + DB.SQLDatabase("TPV", "C_ALBVEN") + " tc " +
                               " On c.empresa = tc.empresa And c.numero = tc.numero And c.letra = tc.letra " +
                               " And tc.ejercicio = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")), 0, ' ', false) + " " +
                               "Left Join " + DB.SQLDatabase("GESTION", "PORTES") + " p " +
                               "On c.Empresa = p.Empresa And c.Numero = p.Albaran And c.Letra = p.Letra " +
                               "Left Join " + DB.SQLDatabase("COMUNES", "OBRA") + " o On o.codigo = c.obra " +
                               "Left Join " + DB.SQLDatabase("GESTION", "FPAG") + " fp On c.fpag = fp.codigo " +
                               "Left Join " + DB.SQLDatabase("COMUNES", "MANDATOS") + " Mand On " + DB.SQLIif("cli.clifinal!=''", "cli.clifinal", "c.cliente") + "= Mand.cliente And c.mandato = Mand.mandato " +
                               "Left Join " + DB.SQLDatabase("GESTION", "BANC_CLI") + " Banc On Banc.cliente = c.cliente and Banc.codigo = c.banc_cli " +
                               "Left Join " + DB.SQLDatabase("TPV", "CANALES") + " Can ON c.canal = Can.Codigo ";

            // This condition attaches to the ON clause of the CANALES join, so it must be appended
            // right after that join and before the next one.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                lcSqlSelectFrom += "AND c.empresa = Can.empresa ";
            }

            // The WHERE clause starts here. Filters added later extend it with AND.
            lcSqlSelectFrom +=  "Left Join " + DB.SQLDatabase("GESTION", "CONTADO") + " con " +
                                "On con.tipo = 1 and con.Empresa = c.Empresa And con.Numero = c.Numero And con.Letra = c.Letra " +
                                "Left Join " + DB.SQLDatabase("GESTION", "MONEDA") + " m " +
                                " ON c.divisa = m.codigo WHERE c.empresa = " +
                                DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), 0, ' ', false) +
                                " And c.facturable = 1 ";

            // grupo is the constant 999 and Sel is always true. cifcontado is read from CONTADO
            // only for customers with contado = 1, and is empty otherwise.
            lcSql01 = "Select c.empresa, c.letra, c.numero, MIN(c.fecha) as fecha, MIN(c.asi) as asi, " + 
                      lcIdentificadorCliente + " as cliente, " + 
                      lcCampoNombre + " as nomcli," +
                      lcCampoAgrupar +", " + 
                      "MIN(c.keycopy) AS keycopy, MIN(c.banc_cli) as banc_cli, MIN(c.fpag) as fpag, " + 
                      "coalesce(min(fp.nombre),'') as nombre_fpag, MIN(c.pronto) as pronto, " + 
                      lcCampoIvaInc + " as iva_inc," +                
                      "MIN(c.finan) as finan, " + lcIncppPortes + " as p_pronto, " + 
                      "coalesce(min(p.tipo_iva),'') as iva_portes, " +
                      lcIncFraPortes + " as portes_incfra, " + 
                      lcTriangularPortes + "as portes_triangular, " + 
                      "MIN(c.mandato) as mandato, " + 
                      lcCampoRecc + " as recc, " + DB.SQLBit("cli.albafra") + " as albafra, " + DB.SQLBit("cli.fraped") + " as fraped, " +
                      "MIN(c.obra) as obra,  MIN(c.divisa) as divisa, " +
                      "MIN(c.cambio) as cambio, MIN(c.cambio) as c_cambio, " +
                      "MAX(" + Divisa._ObtenerSqlDivisa("m", "") + ") as divisaabrev, MIN(c.calculo) as calculo, " +
                      "MIN(m.total) as mtotal, min('') as mascara, " +
                      "MIN(Mand.fecha_fin) as FechaFinMandato, " +
                      lcCampoEstProMandato + " as EstProMandato, " +
                      lcCampoEmail + " as email_f, " +
                      "coalesce(min(Banc.banco),'') as banco, " +
                      "MIN(c.pedido) as pedido, " +
                      lcIvaIncPortes + " as ivaincportes," +
                      "MIN(" + DB.SQLIif("coalesce(cli.contado,0) = 1", "coalesce(con.cif,'')", "''") + ") as cifcontado, " +
                      "MIN(c.almacen) as almacen, " + 
                      "MIN(c.porcen_ret) as porcen_ret, MIN(c.modo_ret) as modo_ret, " + 
                      "MIN(c.tpcretnofi) as tpcretnofi, " + 
                      lcCampoLeyendaDeCliente + " as letdefven," + 
                      lcCampoLeyendaDeClienteR + " as letdefrect, " +
                      lcPorteRetGirMesCompensado + " as girmescomp, 999 as grupo, cast(1 as bit) as Sel ";

            lcSql01 += lcSqlSelectFrom;

            // Saved at this point, the text includes the company and facturable conditions but no
            // user filters, grouping or ordering.
            this._cSql = lcSql01;
            
            lcSqlFiltro += _Filtro_Fecha(this._Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha", Clases.Listados._Operador_Condicional.And);
            lcSqlFiltro += _Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Letra, "c", "letra", Clases.Listados._Operador_Condicional.And, false);
            // The customer filter goes on cli.clifinal or on c.cliente, matching the choice made
            // by lnfacturarCliClifinal above.
            if (lnfacturarCliClifinal == 1)
            {
                lcSqlFiltro += _Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Cliente, "cli", "clifinal", Clases.Listados._Operador_Condicional.And, false);
            }
            else
            {
                lcSqlFiltro += _Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Cliente, "c", "cliente", Clases.Listados._Operador_Condicional.And, false);
            }
            lcSqlFiltro += _Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Vendedor, "c", "vendedor", Clases.Listados._Operador_Condicional.And, false);
            lcSqlFiltro += _Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Obra, "c", "obra", Clases.Listados._Operador_Condicional.And, false);
            lcSqlFiltro += _Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.FPago, "c", "fpag", Clases.Listados._Operador_Condicional.And, false);
            lcSqlFiltro += _Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.Canal, "c", "canal", Clases.Listados._Operador_Condicional.And, false);
            lcSqlFiltro += _Filtro_String(this._Filtros, Clases.Listados._Tipo_Filtro_String.TipoFacturacion, "cli", "tipofac", Clases.Listados._Operador_Condicional.And, false);
            lcSqlFiltro += _Filtro_Cliente_Delegacion("cli");
            lcSqlFiltro += this._DivisaConfig.ObtenerFiltroDivisa("divisa", "c");
            lcSql01 += lcSqlFiltro;

            // Notes without an obra have a null o.terminada, which becomes 0, so this option also
            // excludes them.
            if (_Opcion_Logico("lFacturarsoloobrast", false))
            {
                lcSql01 += " And coalesce(o.terminada,0) = 1 ";
            }
            // A note with no TPV header passes as tipo_doc 2. TPV headers with tipo_doc below 2
            // are excluded.
            lcSql01 += " And coalesce(tc.tipo_doc,2) >=2 ";
            lcSql01 += " And c.factura = '' ";
            if (lnfacturarCliClifinal == 1)
            {
                // Together with the clifinal-based customer filter, this keeps only notes that
                // resolve to a clifinal.
                lcSql01 += " And (cli.clifinal != '' or c.clifinal != '') ";
            }
            // cli.albafra and cli.fraped are grouped so that DB.SQLBit can select them without an
            // aggregate.
            lcSql01 += " GROUP BY c.empresa, c.letra, c.numero, cli.albafra, cli.fraped ";
            // Example: with option 1 the clause reads "ORDER BY divisa,  c.empresa, c.letra,
            // c.numero". With any other value, fecha comes right after divisa.
            string lcCampoGrupo = lnOrdenGeneracion == 1 ? ""
                                    : "fecha,";
            lcSql01 += " ORDER BY divisa, " + lcCampoGrupo + " c.empresa, c.letra, c.numero";

            DB.SQLExec(lcSql01, ref ldtAlbaranesSinFacturar);
            return ldtAlbaranesSinFacturar;
        }
        /// FinCodFun
        #endregion
    }
}
