/*
 * Builds the rows of the input-VAT (received invoices) book for the selected fiscal years into one
 * DataTable. The main query reads invoice lines from ivasopor and shapes the table; exempt
 * operations from iva_exen and payment rows from the comunes ivacjsopor table are shaped into the
 * same column set and appended with DataTable.Merge. Fiscal years and WHERE filters come from
 * state and helpers of the base IVA class, read through small delegate providers, so each query
 * can be rerun with the same filter. Subclasses can add columns and joins through two virtual
 * hooks. For the official listing, a separate query text gathers every payment row of any invoice
 * that has a row matching a criterion.
 */
using brinoria.db;
using brinoria.global;
using System;
using System.Data;
using System.Linq;
using Diccionarios = brinoria.@global.Diccionarios;
using static brinoria.contabilidad.IVARepercutido;
namespace brinoria.contabilidad
{
    public partial class IVASoportado : IVA
    {
        protected internal bool _lOrdenFecha = false;
        private bool lContadoresOrdenSoportado = false;
        private DataTable dtContadoresOrdenSoportado;
        private bool lFactSer;
        private bool lSerFact;
        private bool lMiAsesoria;
        private bool _lImprimirVertical;
        /// <summary>
        /// Spanish user message: the official-format received-invoices book must be exported to CSV
        /// or XLS, the formats the tax agency accepts for electronic filing.
        /// </summary>
        private const string EXPLICACION_MODO_OFICIAL = "Para una correcta exportación del Libro de facturas recibidas en formato oficial, deberá exportar la información a CSV(Excel) o XLS(Excel), ya que dichos formatos son los aceptados por la agencia tributaria para la presentación electrónica de dicho libro.";
        private eTipoListadoIva _tipoListadoIva = eTipoListadoIva.Normal;
        /// <summary>
        /// The initializer value of 10 is always replaced in the constructor by the configured
        /// field length; a readonly field may still be assigned there.
        /// </summary>
        private readonly int _longitudFacturaCompra = 10;
        private bool lIncluirExentos = true;

        /// <summary>
        /// Reads the company-wide switches and the invoice-number length before calling
        /// ContadoresOrdenSoportado, so anything that method reads from these fields is already
        /// set.
        /// </summary>
        public IVASoportado()
        {
            this.VerImportes0 = true;
            // Convert.ToBoolean throws if the stored value is text that is not a boolean literal.
            this.lFactSer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser"));
            this.lSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
            // ConsultarIVACJ compares this key with "soportadoISPCEE", so a different value set
            // later changes whether payment rows are loaded.
            this._cLibro = "soportado";
            // Names the payment-date field, which is also the only source of every date column in
            // the payment-row queries below.
            this._cCampoFechaCJ = "fechapago";
            _longitudFacturaCompra =
                Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
            ContadoresOrdenSoportado();
            
        }

        /// <summary>
        /// Entry point for the invoice lines: uses the current fiscal years and the default filter
        /// on alias "i".
        /// </summary>
        protected internal bool ConsultarIVA(ref DataTable tdtResult)
        {
            return ConsultarIVA_Impl(ref tdtResult, GetDefaultEjercicios, GetDefaultFiltroWhereIva);
        }

        /// <summary>
        /// Runs the main query, then, if it succeeds, post-processes the same table in place:
        /// prorrata fix-up, IVA/IGIC filtering, and adding the two columns the payment rows carry.
        /// Returns the query's success flag, so a failed query leaves the table untouched by the
        /// later steps.
        /// </summary>
        private bool ConsultarIVA_Impl(ref DataTable tdtResult, System.Func<string[]> selectorEjercicios, System.Func<string> whereClauseGenerator)
        {
            var whereClause = whereClauseGenerator();
            var ejercicios = selectorEjercicios();

            // Notes on the columns: siifregis falls back from i.siifregis to the entry date and
            // then to i.fecha_asi. no_deducible is forced true when the VAT type does not deduct,
            // otherwise it copies pronodeduc. deducible_factura is pronodeduc XOR 1, so 0 becomes
            // 1 and 1 becomes 0. medio and descripmed are blank placeholders of 2 and 50
            // characters, and ivacj is false, so these rows line up with the payment rows merged
            // later. _CamposExtra is placed right before FROM and _JoinsExtra right before the
            // WHERE text.
            bool llRetorno = DB.SQLExecEjer(
                                                    tcSql: "SELECT i.empresa,i.numfra,i.orden,i.cuenta,i.liquidacio,i.fecha as fechafact, " +
                                                                    DB.SQLNvl(DB.SQLNvl("i.siifregis", "a.fecha"), "i.fecha_asi") + " as siifregis, " +
                                                                    DB.SQLNvl("i.fechaoper", "i.fecha") + " as fechaoper, " +
                                                                    "c.cif, c.nombre, i.cif As cif_cont, i.nombre AS nombre_cont,i.tipo_iva, i.bimpo,  i.porcen_iva, i.iva As iva, i.porcen_rec, i.recargo As recargo, i.critcaja AS recc, i.comunitari, i.bimpo + i.iva + i.recargo as imptotal, a.numero, a.fecha as fechaasi, a.referencia, a.asi, space(2) as medio, space(50) as descripmed, cast(0 as bit) as ivacj, p.comunitari AS tipo, p.recargo AS tercero_recargo, t.nombre As nombre_iva, t.cero AS cero_sujeto, t.inmovil, (CASE WHEN t.deduce = 0 THEN CAST(1 AS BIT) ELSE i.pronodeduc END) As no_deducible, " +
                                                                    "a.operacion as asieoper, " +
                                                                    "year(i.fecha) as ejercicio_liq, i.fechaoper as fechaoficial, 0 as periodo_liq, i.siiorimot AS tipo_factura, i.siioritip, i.siiorifra, i.siiorieje, " +
                                                                    "Coalesce(i.siif2, CAST(0 AS BIT)) AS siif2, i.siiduaori, i.siidua599, i.siiduaclc, i.siidualc, " +
                                                                    "Coalesce(a.operacion, 0) as operacion, Coalesce(t.tipo,0) as iva_igic, " +
                                                                    "CAST (i.orden as char(20)) AS numrec, " +
                                                                    "SPACE(20) AS numrecfinal, " +
                                                                    "COALESCE(rc.SITUACION,'') as situacion, COALESCE(rc.REFERENCIA,'') as referenciacatastral, COALESCE(rc.CPOSTAL,'') as cpostal, " +
                                                                    "modfis.id_fiscal, " +
                                                                    "COALESCE(rc.ASIRET,'') as asiret, " +
                                                                    "CAST(i.pronodeduc ^ 1 AS BIT) As deducible_factura " +
                                                                    _CamposExtra()             +
                                                                    "FROM [multiples_ejercicios].dbo.ivasopor i " +
                                                                    "left join [multiples_ejercicios].dbo.asientos a on a.asi = i.asi AND a.empresa = i.empresa " +
                                                                    "left join [multiples_ejercicios].dbo.cuentas c on c.codigo = i.cuenta " +
                                                                    "left join [multiples_ejercicios].dbo.proveed p on p.codigo = i.cuenta " +
                                                                    "left join [multiples_ejercicios].dbo.tipo_iva t on t.codigo = i.tipo_iva " +
                                                                    "left join [multiples_ejercicios].dbo.modidfis modfis on modfis.cuenta = i.cuenta " +
                                                                    " " +
                                                                    "LEFT JOIN (" +
                                                                    "   " + DB.SQLSel + "mod347i.EMPRESA, mod347i.NUMFRA, mod347i.CUENTA, CAST(modrefec.SITUACION as varchar) as SITUACION, modrefec.REFERENCIA, modrefec.CPOSTAL, mod347i.asiret " +
                                                                    "   FROM [multiples_ejercicios].dbo.mod347i mod347i " +
                                                                    "   INNER JOIN " + DB.SQLDatabase("COMUNES", "modrefec") + " modrefec on modrefec.CODIGO = mod347i.CODIGO " +
                                                                    ") as rc on i.NUMFRA = rc.NUMFRA and i.EMPRESA = rc.EMPRESA and i.CUENTA = rc.CUENTA " +
                                                                    _JoinsExtra() +
                                                                    whereClause,
                                                    dtTabla: ref tdtResult,
                                                    tcEjercicios: ejercicios);
            
            if (llRetorno)
            {
                // Only under prorrata is deducible_factura spread across lines of the same invoice
                // key; otherwise each row keeps its own XOR value.
                if (this._lProrrataAplicar)
                {
                    this.ActualizarCampoDeducibleFactura(ref tdtResult, selectorEjercicios, whereClauseGenerator);
                }
                // Filtering runs after the prorrata step, so the update can still match rows that
                // this filter removes afterwards.
                _FiltrarTipoIvaIgic(ref tdtResult);
                // fecharecc is added empty when the query did not return it; the payment queries
                // fill a column with this name.
                if (!tdtResult.Columns.Contains("fecharecc"))
                    tdtResult.Columns.Add(new DataColumn("fecharecc", typeof(DateTime)));

                if (!tdtResult.Columns.Contains("imprecc"))
                {
                    // The default of 0 is set on the column after it is added to the table.
                    tdtResult.Columns.Add(new DataColumn("imprecc", typeof(decimal)));
                    tdtResult.Columns["imprecc"].DefaultValue = 0;
                }

            }

            return llRetorno;
        }

        /// <summary>
        /// Marks a whole invoice key as deductible when at least one of its lines is. A second
        /// query groups ivasopor by empresa, numfra, orden, cuenta, fecha and tipo_iva, and
        /// self-joins lines with the same key whose pronodeduc is 0. Example: two lines of invoice
        /// F1, one with pronodeduc 1 and one with 0; both find the deductible twin, so the group
        /// yields deducible_factura 1. The loop then switches the first line's value in the result
        /// table from 0 to 1.
        /// </summary>
        private void ActualizarCampoDeducibleFactura(ref DataTable tdtResult, System.Func<string[]> selectorEjercicios, System.Func<string> whereClauseGenerator)
        {
            var tdtResultDeducibles = new DataTable();
            // The filter and fiscal years are regenerated from the same providers, so this query
            // covers the same rows as the main one.
            var whereClause = whereClauseGenerator();
            var ejercicios = selectorEjercicios();

            // i2.pronodeduc is in the GROUP BY, so a key can yield one row without a match (0) and
            // one with a match (1); only the rows with 1 are used below.
            var llResult = DB.SQLExecEjer("SELECT i.empresa,i.numfra,i.orden,i.cuenta,i.fecha as fechafact,i.tipo_iva, " +
                "(CASE WHEN i2.pronodeduc IS NULL THEN cast(0 as bit) ELSE cast(1 as bit) END) As deducible_factura " +
                "FROM [multiples_ejercicios].dbo.ivasopor i " +
                "left join [multiples_ejercicios].dbo.proveed p on p.codigo = i.cuenta " +
                "left join [multiples_ejercicios].dbo.tipo_iva t on t.codigo = i.tipo_iva " +
                "left join [multiples_ejercicios].dbo.ivasopor i2 on i2.pronodeduc = 0 AND i2.numfra = i.numfra AND i2.cuenta = i.cuenta AND i2.empresa = i.empresa AND i2.fecha = i.fecha AND i2.tipo_iva = i.tipo_iva AND i2.orden = i.orden " +
                whereClause +
                " group by i.empresa, i.numfra, i.orden, i.cuenta, i.fecha, i.tipo_iva, i2.pronodeduc",
                dtTabla: ref tdtResultDeducibles,
                tcEjercicios: ejercicios);

            // An empty or failed query changes nothing and raises no error.
            if (llResult && tdtResultDeducibles != null && tdtResultDeducibles.Rows.Count > 0)
            {
                foreach (DataRow drResultDeducible in tdtResultDeducibles.Select("deducible_factura = " + DB.SQLString(true)))
                {

                    // Only rows still marked not deductible are rewritten; values come through
                    // DB.SQLString so they are written into the filter expression as literals.
                    foreach (DataRow drResult in tdtResult.Select("empresa = " + DB.SQLString(drResultDeducible["empresa"]) +
                        " AND numfra = " + DB.SQLString(drResultDeducible["numfra"]) +
                        " AND orden = " + DB.SQLString(drResultDeducible["orden"]) +
                        " AND cuenta = " + DB.SQLString(drResultDeducible["cuenta"]) +
                        " AND fechafact = " + DB.SQLString(drResultDeducible["fechafact"]) +
                        " AND tipo_iva = " + DB.SQLString(drResultDeducible["tipo_iva"]) +
                        "AND deducible_factura = " + DB.SQLString(false)))
                    {
                        drResult["deducible_factura"] = drResultDeducible["deducible_factura"];
                    }
                }
            }
        }

        /// <summary>
        /// Entry point for exempt operations; the rows are appended to the table passed in, not
        /// placed in a new one.
        /// </summary>
        protected internal bool ConsultarIVAExento(ref DataTable tdtResult)
        {
            return ConsultarIVAExento_Impl(ref tdtResult, GetDefaultEjercicios, GetDefaultFiltroWhereIvaExen);
        }

        /// <summary>
        /// Each exempt row carries zero VAT, zero surcharge, orden 0, numrec "0", and bimpo and
        /// imptotal both equal to IMPORTE. no_deducible and deducible_factura are both false, so
        /// these rows are not touched by the prorrata step.
        /// </summary>
        private bool ConsultarIVAExento_Impl(ref DataTable tdtResult, System.Func<string[]> selectorEjercicios, System.Func<string> whereClauseGenerator)
        {
            var whereClause = whereClauseGenerator();
            var ejercicios = selectorEjercicios();

            // A separate table receives the query so the caller's rows are not overwritten; it is
            // merged in only when it has rows.
            var tdtResultMerge = new DataTable(); 

            bool llRetorno = DB.SQLExecEjer(
                                        "SELECT i.empresa,i.FACTURA as numfra, CAST (0 as numeric) as orden,i.cuenta,i.liquidacio, " +
                                                                        DB.SQLNvl(DB.SQLNvl("i.siifregis", "a.fecha"), "i.fecha_asi") + " as siifregis, " +
                                                                        DB.SQLNvl("i.fechaoper", "i.fecha") + " as fechaoper, " +
                                                                        "i.fecha as fechafact, c.cif, c.nombre, " +
                                                                        "'' As cif_cont, " +
                                                                        "'' AS nombre_cont, " +
                                                                        "i.tipo_iva, i.IMPORTE as bimpo, " +
                                                                        "CAST(0 as numeric) as porcen_iva, " +
                                                                        "CAST(0 as numeric) As iva, " +
                                                                        "CAST (0 as numeric) as porcen_rec, " +
                                                                        "CAST(0 as numeric) As recargo, " +
                                                                        "CAST (0 as bit) AS recc, " +
                                                                        "CAST (0 as bit) AS comunitari, " +
                                                                        "i.IMPORTE as imptotal, " +
                                                                        "a.numero, a.fecha as fechaasi, a.referencia, " +
                                                                        "a.asi, space(2) as medio, " +
                                                                        "space(50) as descripmed, " +
                                                                        "cast(0 as bit) as ivacj, " +
                                                                        "p.comunitari AS tipo, " +
                                                                        "t.nombre As nombre_iva, t.cero AS cero_sujeto, " +
                                                                        "p.recargo AS tercero_recargo, t.inmovil, " +
                                                                        "CAST(0 as bit) As no_deducible, " +
                                                                        "a.operacion as asieoper, year(i.fecha) as ejercicio_liq, " +
                                                                        "i.fechaoper as fechaoficial,  0 as periodo_liq, i.siiorimot AS tipo_factura, i.siioritip, i.siiorifra, i.siiorieje,  " +
                                                                        "i.siif2, i.siiduaori, i.siidua599, i.siiduaclc, i.siidualc, " +
                                                                        "Coalesce(a.operacion, 0) as operacion, Coalesce(t.tipo,0) as iva_igic, " +
                                                                        "CAST (0 as CHAR(20)) AS numrec, " +
                                                                        "SPACE(20) AS numrecfinal, " +
                                                                        "COALESCE(rc.SITUACION,'') as situacion, COALESCE(rc.REFERENCIA,'') as referenciacatastral, COALESCE(rc.CPOSTAL,'') as cpostal, " +
                                                                        "COALESCE(rc.ASIRET,'') as asiret, " +
                                                                        "CAST(0 as bit) As deducible_factura " +
                                                                        _CamposExtra() +
                                                                        "FROM [multiples_ejercicios].dbo.iva_exen i " +
                                                                        "left join [multiples_ejercicios].dbo.asientos a on a.asi = i.asi AND a.empresa = i.empresa " +
                                                                        "left join [multiples_ejercicios].dbo.cuentas c on c.codigo = i.cuenta " +
                                                                        "left join [multiples_ejercicios].dbo.proveed p on p.codigo = i.cuenta " +
                                                                        "left join [multiples_ejercicios].dbo.tipo_iva t on t.codigo = i.tipo_iva " +
                                                                        " " +
                                                                        "LEFT JOIN (" +
                                                                        "   " + DB.SQLSel + "mod347i.EMPRESA, mod347i.NUMFRA, mod347i.CUENTA, CAST(modrefec.SITUACION as varchar) as SITUACION, modrefec.REFERENCIA, modrefec.CPOSTAL, mod347i.asiret " +
                                                                        "   FROM [multiples_ejercicios].dbo.mod347i mod347i " +
                                                                        "   INNER JOIN " + DB.SQLDatabase("COMUNES", "modrefec") + " modrefec on modrefec.CODIGO = mod347i.CODIGO " +
                                                                        ") as rc on i.FACTURA = rc.NUMFRA and i.EMPRESA = rc.EMPRESA and i.CUENTA = rc.CUENTA " +
                                                                        _JoinsExtra() +
                                                                        whereClause,
                                                dtTabla: ref tdtResultMerge,
                tcEjercicios: ejercicios);

            // When the query succeeds but returns no rows, it still returns true and the caller's
            // table stays as it was.
            if (llRetorno && tdtResultMerge.Rows.Count > 0)
            {
                // The same IVA/IGIC filter as the main query is applied before merging, so both
                // kinds of rows follow one rule.
                _FiltrarTipoIvaIgic(ref tdtResultMerge);
                tdtResult.Merge(tdtResultMerge);
            }

            return llRetorno;
        }

        /// <summary>
        /// Providers passed as delegates to the _Impl methods; each call reads the current
        /// base-class state, not a value captured earlier.
        /// </summary>
        private string[] GetDefaultEjercicios()
        {
            return this._cEjercicios;
        }

        private string GetDefaultFiltroWhereIvaExen()
        {
            return _WhereFiltrosExen("i");
        }

        private string GetDefaultFiltroWhereIva()
        {
            return _WhereFiltros("i", false, false);
        }

        /// <summary>
        /// Takes the base filter with its third flag set to true and limits it to rows with Tipo =
        /// 1. Example: a blank base filter gives " WHERE i.Tipo = 1"; a filter " WHERE i.empresa =
        /// '01'" gives " WHERE i.empresa = '01' AND i.Tipo = 1".
        /// </summary>
        protected internal string _WhereFiltrosExen(string tcAliasIva)
        {
            string lcChain = base._WhereFiltros(tcAliasIva, false, true);
            lcChain = (String.IsNullOrWhiteSpace(lcChain))?" WHERE " + tcAliasIva + ".Tipo = 1" : lcChain + " AND " + tcAliasIva + ".Tipo = 1";
            return lcChain;
        }

        /// <summary>
        /// Hook for subclasses; returned text lands right after the deducible_factura column and
        /// before FROM, so it must begin with a comma and end with a space.
        /// </summary>
        protected internal virtual string _CamposExtra()
        {
            return "";
        }

        /// <summary>
        /// Hook for subclasses; returned text lands after the last join and before the WHERE text,
        /// so it must supply its own surrounding spaces.
        /// </summary>
        protected internal virtual string _JoinsExtra()
        {
            return "";
        }

        /// <summary>
        /// Loads payment rows into the table, or returns true without querying for the
        /// "soportadoISPCEE" book or when _lIVANacional is false. The official listing type goes to
        /// ConsultarIVACJOficial_Impl; any other type uses the plain query below.
        /// </summary>
        private bool ConsultarIVACJ(ref DataTable tdtResult)
        {
            if(this._cLibro == "soportadoISPCEE")
                return true;

            if (!this._lIVANacional)
                return true;

            if (TipoDeListadoOficial())
            {
                return this.ConsultarIVACJOficial_Impl(ref tdtResult);
            }

            return ConsultarIVACJ_Impl(ref tdtResult);
        }

        /// <summary>
        /// Sums the amounts of ivacjsopor rows grouped by invoice, VAT type, line, the entries
        /// involved, payment key, numereb and pronodeduc, so each payment line stays a separate
        /// row. Every date column is set to MAX(fechapago), so the row is dated by its payment, not
        /// by its invoice. Rows whose asirecc has no matching entry, or whose cuenta is not in
        /// cuentas, are dropped by the inner joins. proveed is joined through the ivasopor line, so
        /// tipo and tercero_recargo are null when no invoice line matches. deducible_factura
        /// follows the same XOR rule as the main query, and the non-deductible filter for VAT alias
        /// "t" is appended after the WHERE text.
        /// </summary>
        private bool ConsultarIVACJ_Impl(ref DataTable tdtResult)
        {
            DataTable ldtResult = new DataTable();
            bool llRetorno = DB.SQLExecEjer( "SELECT "
                + "icj.empresa, icj.cuenta, icj.factura AS numfra, icj.tipo_iva,"
                + "SUM(icj.bimpo) AS bimpo, SUM(icj.iva) AS iva, SUM(icj.recargo) AS recargo, "
                + "SUM(icj.bimpodiv) AS bimpodiv, SUM(icj.ivadiv) AS ivadiv, SUM(icj.recdiv) AS recdiv, "
                + "icj.clavepago AS medio, icj.nomclavepg AS descripmed,"
                + "SUM(icj.bimpo + icj.iva + icj.recargo) AS imptotal,"
                + "MAX(icj.asi) AS asicrecc,"
                + "MAX(i.cif) As cif_cont, MAX(i.nombre) AS nombre_cont,"
                + "MAX(i.orden) AS orden,"
                + "MAX(c.cif) as cif, MAX(c.nombre) as nombre, "
                + "MAX(p.comunitari) as tipo, "
                + "CAST(MAX(p.recargo+0) as bit) AS tercero_recargo, "
                + "(" + DB.SQLSel + "MAX(a2.numero) FROM [multiples_ejercicios].dbo.asientos a2 WHERE a2.asi = icj.asi) AS numero, "
                + "(" + DB.SQLSel + "MAX(a3.referencia) FROM [multiples_ejercicios].dbo.asientos a3 WHERE a3.asi = icj.asi) AS referencia, "
                + "cast(0 as bit) as recc,"
                + "cast(1 as bit) as ivacj,"
                + "cast(0 as bit) as comunitari,"
                + "MAX(t.nombre) As nombre_iva, CAST(MAX(t.cero+0) as bit) AS cero_sujeto, CAST(MAX(t.inmovil+0) as bit) AS inmovil, "
                + "MAX(t.iva) As porcen_iva, CASE WHEN MAX(icj.pronodeduc+0) = 1 THEN cast(1 as bit) ELSE cast(0 as bit) END As no_deducible, "
                + "MAX(icj.fechapago) AS fecharecc,MAX(icj.fechapago) AS fecha,MAX(icj.fechapago) AS fechaasi,MAX(icj.fechapago) AS fechaoper,MAX(icj.fechapago) AS fechafact, "
                + "MAX(icj.fechapago) AS siifregis , " 
                + "(" + DB.SQLSel + "MAX(a4.operacion) FROM [multiples_ejercicios].dbo.asientos a4 WHERE a4.asi = icj.asi) AS asieoper, "
                + "CAST(icj.pronodeduc ^ 1 AS BIT) As deducible_factura "
                + "FROM " + DB.SQLDatabase("comunes", "ivacjsopor") + " icj "
                + "LEFT JOIN [multiples_ejercicios].dbo.ivasopor i ON i.empresa=icj.empresa AND i.numfra=icj.factura AND i.asi=icj.asi_iva "
                + "INNER JOIN [multiples_ejercicios].dbo.asientos a ON a.empresa = icj.empresa AND a.asi = icj.asirecc "
                + "INNER JOIN [multiples_ejercicios].dbo.cuentas c ON c.codigo=icj.cuenta "
                + "LEFT JOIN [multiples_ejercicios].dbo.proveed p on p.codigo = i.cuenta "
                + "LEFT JOIN [multiples_ejercicios].dbo.tipo_iva t on t.codigo = icj.tipo_iva "
                + this._WhereFiltros("icj", true, false)
                + this._FiltroIVANoDeducible("t", false)
                + "GROUP BY icj.empresa,icj.cuenta,icj.factura,icj.tipo_iva,icj.linea,icj.asirecc,icj.asi,icj.clavepago,icj.nomclavepg,icj.numereb,icj.pronodeduc "
                , ref ldtResult, this._cEjercicios );
                // Merged into the caller's table only when rows came back; a successful empty
                // result still returns true.
                if(llRetorno && ldtResult.Rows.Count > 0)
                {
                    _FiltrarTipoIvaIgic(ref ldtResult);
                    tdtResult.Merge(ldtResult);
                }
                return llRetorno;

        }

        /// <summary>
        /// Builds the SQL text for the official payment listing; it runs nothing itself. The
        /// innermost query keeps every ivacjsopor row whose empresa + factura + cuenta string
        /// equals that of some row passing tcWhereFiltroCriterio, so all payments of a matching
        /// invoice are read, not only those inside the filter. The middle level sums per line and
        /// payment. The outer level groups without tipo_iva or linea, so lines of different VAT
        /// types for one payment become a single row with tipo_iva and nombre_iva blank.
        /// </summary>
        private string ConsultarIVACJOficial_Consulta(string tcWhereFiltroCriterio, string tcWhereFiltroIcj)
        {
            // fechaasi and fechafact take the PREVIS issue date (emision) and fechaoper its
            // fec_oper when a PREVIS row matches on company, supplier, invoice, numereb, pendiente
            // and emision; otherwise all three fall back to fechapago. tcWhereFiltroIcj is
            // followed directly by " AND " and the _Consolida condition, so it must already hold a
            // non-empty WHERE clause, or the text is invalid SQL.
            return  "SELECT " +
                    "icj.ejerfra, "+
                    "icj.asi_iva, "+
                    "icj.empresa, " +
                    "icj.cuenta, " +
                    "icj.factura AS numfra, " +
                    "'' AS tipo_iva, " +
                    "SUM(icj.bimpo) AS bimpo, " +
                    "SUM(icj.iva) AS iva, " +
                    "SUM(icj.recargo) AS recargo, " +
                    "SUM(icj.bimpodiv) AS bimpodiv, " +
                    "SUM(icj.ivadiv) AS ivadiv, " +
                    "SUM(icj.recdiv) AS recdiv, " +
                    "icj.clavepago AS medio, " +
                    "icj.nomclavepg AS descripmed," +
                    "SUM(icj.bimpo + icj.iva + icj.recargo) AS imptotal," +
                    "MAX(icj.asi) AS asicrecc," +
                    "MAX(i.cif) As cif_cont, " +
                    "MAX(i.nombre) AS nombre_cont," +
                    "MAX(i.orden) AS orden," +
                    "MAX(c.cif) as cif, " +
                    "MAX(c.nombre) as nombre, " +
                    "MAX(p.comunitari) as tipo, " +
                    "CAST(0 as bit) AS tercero_recargo, "+
                    "(" + DB.SQLSel + "MAX(a2.numero) FROM [multiples_ejercicios].dbo.asientos a2 WHERE a2.asi = icj.asi) AS numero, " +
                    "(" + DB.SQLSel + "MAX(a3.referencia) FROM [multiples_ejercicios].dbo.asientos a3 WHERE a3.asi = icj.asi) AS referencia, " +
                    "cast(0 as bit) as recc,"+
                    "cast(1 as bit) as ivacj,"+
                    "cast(0 as bit) as comunitari,"+
                    "'' AS nombre_iva, 0 AS cero_sujeto, 0 AS inmovil, " +
                    "CASE WHEN MAX(icj.pronodeduc+0) = 1 THEN cast(1 as bit) ELSE cast(0 as bit) END As no_deducible, " +
                    "MAX(icj.fechapago) AS fecharecc, "+
                    "MAX(icj.fechapago) AS fecha, "+
                    "MAX(COALESCE(pcl.emision, icj.fechapago)) AS fechaasi, "+
                    "MAX(COALESCE(pcl.fec_oper, icj.fechapago)) AS fechaoper, "+
                    "MAX(COALESCE(pcl.emision, icj.fechapago)) AS fechafact, "+
                    "MAX(icj.fechapago) AS siifregis , "+
                    "(" + DB.SQLSel + "MAX(a4.operacion) FROM [multiples_ejercicios].dbo.asientos a4 WHERE a4.asi = icj.asi) AS asieoper, " +
                    "year(MAX(i.fecha)) as ejercicio_liq, MAX(i.fechaoper) as fechaoficial, 0 as periodo_liq, MAX(i.siiorimot) AS tipo_factura, MAX(i.siioritip) AS siioritip, MAX(i.siiorifra) AS siiorifra, "+
                    "MAX(i.siiorieje) AS siiorieje, " +
                    "CAST(MAX(CAST(i.siif2 as INT)) AS BIT) AS siif2, MAX(i.siiduaori) AS siiduaori, MAX(i.siidua599) AS siidua599, MAX(i.siiduaclc) AS siiduaclc, MAX(i.siidualc) AS siidualc, " +
                    "Coalesce(MAX(a.operacion), 0) as operacion, Coalesce(MAX(t.tipo),0) as iva_igic, " +
                    "CAST(MAX(i.orden) AS CHAR(20)) AS numrec, " +
                    "SPACE(20) AS numrecfinal, " +
                    "MAX(COALESCE(rc.SITUACION,'')) as situacion, MAX(COALESCE(rc.REFERENCIA,'')) as referenciacatastral, MAX(COALESCE(rc.CPOSTAL,'')) as cpostal, " +
                    "MAX(COALESCE(rc.ASIRET,'')) as asiret, " +
                    "MAX(modfis.id_fiscal) AS id_fiscal, " +
                    "cast(0 as bit) As deducible_factura " +
                    "FROM (" +
                    "   " + DB.SQLSel + "datosicj.EJERCICIO as ejerfra, "+
                    "                   datosicj.empresa,datosicj.cuenta,datosicj.factura,datosicj.tipo_iva, "+
                    "                   datosicj.ejercicio,datosicj.linea,datosicj.asi,datosicj.asirecc, "+
                    "                   datosicj.clavepago, datosicj.nomclavepg, datosicj.numereb, "+
                    "                   datosicj.pendiente, datosicj.emision, datosicj.pronodeduc, "+
                    "                   SUM(datosicj.bimpo) AS bimpo, "+
                    "                   SUM(datosicj.iva) AS iva, "+
                    "                   SUM(datosicj.recargo) AS recargo, "+
                    "                   SUM(datosicj.bimpodiv) AS bimpodiv, "+
                    "                   SUM(datosicj.ivadiv) AS ivadiv, "+
                    "                   SUM(datosicj.recdiv) AS recdiv, "+
                    "                   datosicj.clavepago AS medio, "+
                    "                   datosicj.nomclavepg AS descripmed,"+
                    "                   SUM(datosicj.bimpo + datosicj.iva + datosicj.recargo) AS imptotal,"+
                    "                   MAX(datosicj.asi_iva) AS asi_iva, "+
                    "                   MAX(datosicj.FECHAPAGO) AS fechapago, "+
                    "                   MAX(datosicj.liquidacio) as liquidacio, "+
                    "                   datosicj.ejercj_liq " +
                    "   FROM (" +
                //Tabla intormedia que contiene los datos de las facturas del libro
                    "       " + DB.SQLSel + "* FROM " + DB.SQLDatabase("comunes", "ivacjsopor") + " datos " +
                    "       WHERE datos.empresa + datos.factura + datos.cuenta IN (" +
                    "           " + DB.SQLSel + " criterio.empresa + criterio.factura + criterio.cuenta FROM " + DB.SQLDatabase("comunes", "ivacjsopor") + " criterio " +
                                tcWhereFiltroCriterio +
                    "       )" +
                    "   ) datosicj " +
                    "GROUP BY datosicj.empresa,datosicj.cuenta,datosicj.factura,datosicj.tipo_iva, "+
                    "datosicj.EJERCICIO,datosicj.linea,datosicj.asi,datosicj.asirecc, "+
                    "datosicj.clavepago, datosicj.nomclavepg, datosicj.pronodeduc, datosicj.ejercj_liq, "+
                    "datosicj.numereb, datosicj.pendiente, datosicj.emision " +
                    ") icj " +
                    "LEFT JOIN [multiples_ejercicios].dbo.ivasopor i ON i.empresa=icj.empresa AND i.numfra=icj.factura AND i.asi=icj.asi_iva " +
                    "INNER JOIN [multiples_ejercicios].dbo.asientos a ON a.empresa = icj.empresa AND a.asi = icj.asirecc " +
                    "INNER JOIN [multiples_ejercicios].dbo.cuentas c ON c.codigo=icj.cuenta " +
                    "LEFT JOIN [multiples_ejercicios].dbo.proveed p on p.codigo = i.cuenta " +
                    "LEFT JOIN [multiples_ejercicios].dbo.tipo_iva t on t.codigo = icj.tipo_iva " +
                    "left join [multiples_ejercicios].dbo.modidfis modfis on modfis.cuenta = icj.cuenta " +
                    "LEFT JOIN " + DB.SQLDatabase("COMUNES","PREVIS") + " pcl ON pcl.empresa = icj.empresa AND pcl.proveedor = icj.cuenta AND pcl.factura = icj.factura " +
                        "AND pcl.numereb = icj.numereb AND pcl.pendiente = icj.pendiente AND pcl.emision = icj.emision" +
                    " LEFT JOIN (" +
                    "   " + DB.SQLSel + "mod347i.EMPRESA, mod347i.NUMFRA, mod347i.CUENTA, CAST(modrefec.SITUACION as varchar) as SITUACION, modrefec.REFERENCIA, modrefec.CPOSTAL, mod347i.asiret " +
                    "    " +
                    "   FROM [multiples_ejercicios].dbo.mod347i mod347i " +
                    "   INNER JOIN " + DB.SQLDatabase("COMUNES", "modrefec") + " modrefec on modrefec.CODIGO = mod347i.CODIGO " +
                    ") as rc on icj.factura = rc.NUMFRA and icj.EMPRESA = rc.EMPRESA and icj.CUENTA = rc.CUENTA " +
                    tcWhereFiltroIcj +
                    " AND "+ EW_GLOBAL._Consolida("icj.empresa", false, false, "") + " " +
                    this._FiltroIVANoDeducible("t", false) +
                    "GROUP BY icj.empresa,icj.cuenta,icj.factura,icj.asi,icj.clavepago,icj.nomclavepg,icj.numereb, icj.ejerfra, icj.asi_iva ";
        }
    
    }
}
