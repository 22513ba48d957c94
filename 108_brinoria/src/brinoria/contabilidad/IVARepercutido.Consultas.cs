// Written from its callers: IVARepercutido._DataTable (ConsultarIVA, ConsultarIVAExento,
// ConsultarIVACJ) and the official cash-basis pass in IVARepercutido.cs (ConsultarIVA_Impl,
// ConsultarIVAExento_Impl, ConsultarIVACJOficial_Consulta). The queries mirror the input VAT
// book's (IVASoportado.cs) on the output tables: IVAREPER, IVA_EXEN and IVACJREPER (collections,
// dated by FECHACOBRO). They give the columns the later steps of this book read (the grouping in
// AgruparSumarAsiRecc and the ticket ordering in IVARepercutido.TicketsFacturasOrdenacionNormal.cs), with the aliases the
// book's filters use: i (the VAT table), a (entries), c (accounts), p (the customer or supplier
// of the line), t (VAT types), i_sop (the input VAT record of the same entry, whose entry date
// dates the self-charged records in _FiltroRevisar) and pr (the supplier, which the internal book
// reads in _CamposExtra).
using System;
using System.Data;
using brinoria.db;
using brinoria.@global;

namespace brinoria.contabilidad
{
    public partial class IVARepercutido : IVA
    {
        /// <summary>Customer or supplier of the line: both tables give the fields read here.</summary>
        private const string TERCEROS =
            "(SELECT codigo, pais, comunitari, recargo, contado FROM [multiples_ejercicios].dbo.clientes " +
            "UNION ALL SELECT codigo, pais, comunitari, recargo, CAST(0 as bit) AS contado FROM [multiples_ejercicios].dbo.proveed) p ";

        private string JoinCatastral(string tcCampoFactura)
        {
            return "LEFT JOIN (" +
                   "   " + DB.SQLSel + "mod347i.EMPRESA, mod347i.NUMFRA, mod347i.CUENTA, CAST(modrefec.SITUACION as varchar) as SITUACION, modrefec.REFERENCIA, modrefec.CPOSTAL, mod347i.asiret " +
                   "   FROM [multiples_ejercicios].dbo.mod347i mod347i " +
                   "   INNER JOIN " + DB.SQLDatabase("COMUNES", "modrefec") + " modrefec on modrefec.CODIGO = mod347i.CODIGO " +
                   ") as rc on " + tcCampoFactura + " = rc.NUMFRA and i.EMPRESA = rc.EMPRESA and i.CUENTA = rc.CUENTA ";
        }

        /// <summary>
        /// The VAT type's row of model 303 in MODTIPO (its TIPO, e.g. DEV_IS, which the official book
        /// reads as tipoivamod303), one per company and VAT type.
        /// </summary>
        private string JoinModTipo303(string tcAlias)
        {
            return "LEFT JOIN (" + DB.SQLSel + "mt.empresa, mt.tipo_iva, MAX(mt.tipo) AS tipo FROM [multiples_ejercicios].dbo.modtipo mt WHERE mt.modelo = '303' GROUP BY mt.empresa, mt.tipo_iva) " +
                   "as mt303 on mt303.empresa = " + tcAlias + ".empresa and mt303.tipo_iva = " + tcAlias + ".tipo_iva ";
        }

        protected internal bool ConsultarIVA(ref DataTable tdtResult)
        {
            return ConsultarIVA_Impl(ref tdtResult, () => this._cEjercicios, () => _WhereFiltros("i", false, false));
        }

        private bool ConsultarIVA_Impl(ref DataTable tdtResult, Func<string[]> selectorEjercicios, Func<string> whereClauseGenerator)
        {
            string whereClause = whereClauseGenerator();
            string[] ejercicios = selectorEjercicios();

            bool llRetorno = DB.SQLExecEjer(
                "SELECT i.empresa, i.numfra, i.orden, i.cuenta, i.liquidacio, i.fecha as fechafact, " +
                DB.SQLNvl("a.fecha", "i.fecha") + " as siifregis, " +
                DB.SQLNvl("i.fechaoper", "i.fecha") + " as fechaoper, " +
                "c.cif, c.nombre, i.cif As cif_cont, i.nombre AS nombre_cont, i.tipo_iva, i.bimpo, i.porcen_iva, i.iva As iva, i.porcen_rec, i.recargo As recargo, " +
                "(CASE WHEN i.porcen_rec <> 0 THEN i.bimpo ELSE 0 END) as bimporec, " +
                "i.critcaja AS recc, i.comunitari, i.bimpo + i.iva + i.recargo as imptotal, a.numero, a.fecha as fechaasi, a.referencia, a.asi, " +
                "space(2) as medio, space(50) as descripmed, cast(0 as bit) as ivacj, " +
                "CAST(COALESCE(p.comunitari, 0) as numeric(2,0)) AS tipo, COALESCE(p.recargo, CAST(0 as bit)) AS tercero_recargo, COALESCE(p.contado, CAST(0 as bit)) AS clicontado, " +
                "t.nombre As nombre_iva, t.cero AS cero_sujeto, (CASE WHEN t.deduce = 0 THEN CAST(1 AS BIT) ELSE CAST(0 AS BIT) END) As no_deducible, COALESCE(t.inmovil, CAST(0 as bit)) AS servicio, " +
                "a.operacion as asieoper, year(i.fecha) as ejercicio_liq, i.fechaoper as fechaoficial, 0 as periodo_liq, i.siiorimot AS tipo_factura, '' AS tiporeg, " +
                "i.siioritip, i.siiorifra, i.siiorieje, i.siiorifec, i.siinumini, i.siinumfin, i.siiframod, " +
                "Coalesce(i.siif2, CAST(0 AS BIT)) AS siif2, Coalesce(a.operacion, 0) as operacion, Coalesce(t.tipo,0) as iva_igic, " +
                "COALESCE(CAST(i.siiexenta as varchar(max)), '') as siiexenta, COALESCE(i.siicasuex, 0) as siicasuex, COALESCE(i.siicanosu, CAST(0 as int)) as siicanosu, " +
                "COALESCE(retsopor.numfra, '') as retsopornumfra, " +
                "COALESCE(rc.SITUACION,'') as situacion, COALESCE(rc.REFERENCIA,'') as referenciacatastral, COALESCE(rc.CPOSTAL,'') as cpostal, COALESCE(rc.ASIRET,'') as asiret, " +
                "modfis.id_fiscal, COALESCE(mt303.tipo, '') AS tipoivamod303, CAST(YEAR(a.fecha) as varchar(4)) AS ejercicioasiento " +
                _CamposExtra() +
                "FROM [multiples_ejercicios].dbo.ivareper i " +
                "left join [multiples_ejercicios].dbo.asientos a on a.asi = i.asi AND a.empresa = i.empresa " +
                "left join [multiples_ejercicios].dbo.cuentas c on c.codigo = i.cuenta " +
                "left join " + TERCEROS + "on p.codigo = i.cuenta " +
                "left join [multiples_ejercicios].dbo.ivasopor i_sop on i_sop.empresa = i.empresa AND i_sop.asi = i.asi AND i_sop.tipo_iva = i.tipo_iva " +
                "left join [multiples_ejercicios].dbo.proveed pr on pr.codigo = " + DB.SQLNvl("i_sop.cuenta", "i.cuenta") + " " +
                "left join [multiples_ejercicios].dbo.tipo_iva t on t.codigo = i.tipo_iva " +
                "left join [multiples_ejercicios].dbo.modidfis modfis on modfis.cuenta = i.cuenta " +
                "left join [multiples_ejercicios].dbo.retsopor retsopor on retsopor.empresa = i.empresa and retsopor.numfra = i.numfra " +
                JoinCatastral("i.NUMFRA") +
                JoinModTipo303("i") +
                _JoinsExtra() +
                whereClause,
                ref tdtResult, ejercicios);

            if (llRetorno)
            {
                _FiltrarTipoIvaIgic(ref tdtResult);
                // As in the input book, cash-basis rows bring fecharecc and imprecc, so the table
                // has them even when none is merged.
                if (!tdtResult.Columns.Contains("fecharecc"))
                    tdtResult.Columns.Add(new DataColumn("fecharecc", typeof(DateTime)));
                if (!tdtResult.Columns.Contains("imprecc"))
                {
                    tdtResult.Columns.Add(new DataColumn("imprecc", typeof(decimal)));
                    tdtResult.Columns["imprecc"].DefaultValue = 0;
                }
            }

            return llRetorno;
        }

        protected internal bool ConsultarIVAExento(ref DataTable tdtResult)
        {
            return ConsultarIVAExento_Impl(ref tdtResult, () => this._cEjercicios, () => _WhereFiltrosExen("i"));
        }

        /// <summary>
        /// The exempt rows of the output book are the IVA_EXEN rows of Tipo 2, as the income book
        /// reads them; they are merged into tdtResult.
        /// </summary>
        private bool ConsultarIVAExento_Impl(ref DataTable tdtResult, Func<string[]> selectorEjercicios, Func<string> whereClauseGenerator)
        {
            string whereClause = whereClauseGenerator();
            string[] ejercicios = selectorEjercicios();
            DataTable tdtResultMerge = new DataTable();

            bool llRetorno = DB.SQLExecEjer(
                "SELECT i.empresa, i.FACTURA as numfra, CAST(0 as numeric) as orden, i.cuenta, i.liquidacio, " +
                DB.SQLNvl("a.fecha", "i.fecha") + " as siifregis, " +
                DB.SQLNvl("i.fechaoper", "i.fecha") + " as fechaoper, " +
                "i.fecha as fechafact, c.cif, c.nombre, '' As cif_cont, '' AS nombre_cont, i.tipo_iva, i.IMPORTE as bimpo, " +
                "CAST(0 as numeric) as porcen_iva, CAST(0 as numeric) As iva, CAST(0 as numeric) as porcen_rec, CAST(0 as numeric) As recargo, CAST(0 as numeric) as bimporec, " +
                "CAST(0 as bit) AS recc, CAST(0 as bit) AS comunitari, i.IMPORTE as imptotal, a.numero, a.fecha as fechaasi, a.referencia, a.asi, " +
                "space(2) as medio, space(50) as descripmed, cast(0 as bit) as ivacj, " +
                "CAST(COALESCE(p.comunitari, 0) as numeric(2,0)) AS tipo, COALESCE(p.recargo, CAST(0 as bit)) AS tercero_recargo, COALESCE(p.contado, CAST(0 as bit)) AS clicontado, " +
                "t.nombre As nombre_iva, t.cero AS cero_sujeto, CAST(0 as bit) As no_deducible, COALESCE(t.inmovil, CAST(0 as bit)) AS servicio, " +
                "a.operacion as asieoper, year(i.fecha) as ejercicio_liq, i.fechaoper as fechaoficial, 0 as periodo_liq, i.siiorimot AS tipo_factura, '' AS tiporeg, " +
                "i.siioritip, i.siiorifra, i.siiorieje, i.siiorifec, i.siinumini, i.siinumfin, i.siiframod, " +
                "Coalesce(i.siif2, CAST(0 AS BIT)) AS siif2, Coalesce(a.operacion, 0) as operacion, Coalesce(t.tipo,0) as iva_igic, " +
                "COALESCE(CAST(i.siiexenta as varchar(max)), '') as siiexenta, COALESCE(i.siicasuex, 0) as siicasuex, COALESCE(i.siicanosu, CAST(0 as int)) as siicanosu, " +
                "'' as retsopornumfra, " +
                "COALESCE(rc.SITUACION,'') as situacion, COALESCE(rc.REFERENCIA,'') as referenciacatastral, COALESCE(rc.CPOSTAL,'') as cpostal, COALESCE(rc.ASIRET,'') as asiret, " +
                "modfis.id_fiscal, COALESCE(mt303.tipo, '') AS tipoivamod303, CAST(YEAR(a.fecha) as varchar(4)) AS ejercicioasiento " +
                _CamposExtra() +
                "FROM [multiples_ejercicios].dbo.iva_exen i " +
                "left join [multiples_ejercicios].dbo.asientos a on a.asi = i.asi AND a.empresa = i.empresa " +
                "left join [multiples_ejercicios].dbo.cuentas c on c.codigo = i.cuenta " +
                "left join " + TERCEROS + "on p.codigo = i.cuenta " +
                "left join [multiples_ejercicios].dbo.ivasopor i_sop on i_sop.empresa = i.empresa AND i_sop.asi = i.asi AND i_sop.tipo_iva = i.tipo_iva " +
                "left join [multiples_ejercicios].dbo.proveed pr on pr.codigo = " + DB.SQLNvl("i_sop.cuenta", "i.cuenta") + " " +
                "left join [multiples_ejercicios].dbo.tipo_iva t on t.codigo = i.tipo_iva " +
                "left join [multiples_ejercicios].dbo.modidfis modfis on modfis.cuenta = i.cuenta " +
                JoinCatastral("i.FACTURA") +
                JoinModTipo303("i") +
                _JoinsExtra() +
                whereClause,
                ref tdtResultMerge, ejercicios);

            if (llRetorno && tdtResultMerge.Rows.Count > 0)
            {
                _FiltrarTipoIvaIgic(ref tdtResultMerge);
                tdtResult.Merge(tdtResultMerge);
            }

            return llRetorno;
        }

        /// <summary>
        /// The exempt rows of this book are IVA_EXEN's of Tipo 2 (Tipo 1 are the input book's).
        /// </summary>
        protected internal string _WhereFiltrosExen(string tcAliasIva)
        {
            string lcChain = base._WhereFiltros(tcAliasIva, false, true);
            lcChain = (String.IsNullOrWhiteSpace(lcChain)) ? " WHERE " + tcAliasIva + ".Tipo = 2" : lcChain + " AND " + tcAliasIva + ".Tipo = 2";
            return lcChain;
        }

        /// <summary>
        /// Cash-basis collections (IVACJREPER) of national invoices, dated by their collection.
        /// </summary>
        private bool ConsultarIVACJ(ref DataTable tdtResult)
        {
            if (!this._lIVANacional)
                return true;

            if (TipoDeListadoOficial())
                return this.ConsultarIVACJOficial_Impl(ref tdtResult);

            DataTable ldtResult = new DataTable();
            bool llRetorno = DB.SQLExecEjer("SELECT "
                + "icj.empresa, icj.cuenta, icj.factura AS numfra, icj.tipo_iva, "
                + "SUM(icj.bimpo) AS bimpo, SUM(icj.iva) AS iva, SUM(icj.recargo) AS recargo, "
                + "SUM(icj.bimpodiv) AS bimpodiv, SUM(icj.ivadiv) AS ivadiv, SUM(icj.recdiv) AS recdiv, "
                + "icj.clavepago AS medio, icj.nomclavepg AS descripmed, "
                + "SUM(icj.bimpo + icj.iva + icj.recargo) AS imptotal, SUM(icj.bimpo + icj.iva + icj.recargo) AS imprecc, "
                + "MAX(icj.asi) AS asicrecc, "
                + "MAX(i.cif) As cif_cont, MAX(i.nombre) AS nombre_cont, MAX(i.orden) AS orden, "
                + "MAX(c.cif) as cif, MAX(c.nombre) as nombre, "
                + "CAST(MAX(COALESCE(p.comunitari, 0)) as numeric(2,0)) as tipo, "
                + "(" + DB.SQLSel + "MAX(a2.numero) FROM [multiples_ejercicios].dbo.asientos a2 WHERE a2.asi = icj.asi) AS numero, "
                + "(" + DB.SQLSel + "MAX(a3.referencia) FROM [multiples_ejercicios].dbo.asientos a3 WHERE a3.asi = icj.asi) AS referencia, "
                + "cast(0 as bit) as recc, cast(1 as bit) as ivacj, cast(0 as bit) as comunitari, "
                + "MAX(t.nombre) As nombre_iva, MAX(t.iva) As porcen_iva, MAX(t.recargo) As porcen_rec, "
                + "CAST(0 as bit) As no_deducible, "
                + "MAX(icj.fechacobro) AS fecharecc, MAX(icj.fechacobro) AS fecha, MAX(icj.fechacobro) AS fechaasi, MAX(icj.fechacobro) AS fechaoper, MAX(icj.fechacobro) AS fechafact, "
                + "MAX(icj.fechacobro) AS siifregis, "
                + "(" + DB.SQLSel + "MAX(a4.operacion) FROM [multiples_ejercicios].dbo.asientos a4 WHERE a4.asi = icj.asi) AS asieoper, '' AS tiporeg "
                + "FROM " + DB.SQLDatabase("comunes", "ivacjreper") + " icj "
                + "LEFT JOIN [multiples_ejercicios].dbo.ivareper i ON i.empresa=icj.empresa AND i.numfra=icj.factura AND i.asi=icj.asi_iva "
                + "INNER JOIN [multiples_ejercicios].dbo.asientos a ON a.empresa = icj.empresa AND a.asi = icj.asirecc "
                + "INNER JOIN [multiples_ejercicios].dbo.cuentas c ON c.codigo=icj.cuenta "
                + "LEFT JOIN " + TERCEROS + "on p.codigo = icj.cuenta "
                + "LEFT JOIN [multiples_ejercicios].dbo.tipo_iva t on t.codigo = icj.tipo_iva "
                + this._WhereFiltros("icj", true, false)
                + "GROUP BY icj.empresa,icj.cuenta,icj.factura,icj.tipo_iva,icj.linea,icj.asirecc,icj.asi,icj.clavepago,icj.nomclavepg,icj.numereb "
                , ref ldtResult, this._cEjercicios);

            if (llRetorno && ldtResult.Rows.Count > 0)
            {
                _FiltrarTipoIvaIgic(ref ldtResult);
                tdtResult.Merge(ldtResult);
            }
            return llRetorno;
        }

        /// <summary>
        /// Cash-basis query of the official format, as the input book's: every collection of an
        /// invoice that matches tcWhereFiltroCriterio, grouped per collection entry, with the
        /// invoice's own data; tcWhereFiltroIcj applies to the grouped rows. The columns are the
        /// ones AgruparSumarAsiRecc groups (ejerfra and asi_iva included).
        /// </summary>
        private string ConsultarIVACJOficial_Consulta(string tcWhereFiltroCriterio, string tcWhereFiltroIcj)
        {
            return "SELECT " +
                   "icj.ejerfra, icj.asi_iva, icj.empresa, icj.cuenta, icj.factura AS numfra, '' AS tipo_iva, " +
                   "SUM(icj.bimpo) AS bimpo, SUM(icj.iva) AS iva, SUM(icj.recargo) AS recargo, " +
                   "SUM(icj.bimpodiv) AS bimpodiv, SUM(icj.ivadiv) AS ivadiv, SUM(icj.recdiv) AS recdiv, " +
                   "icj.clavepago AS medio, icj.nomclavepg AS descripmed, " +
                   "SUM(icj.bimpo + icj.iva + icj.recargo) AS imptotal, " +
                   "CAST(0 as numeric) AS porcen_iva, CAST(0 as numeric) AS porcen_rec, " +
                   "MAX(icj.asi) AS asicrecc, MAX(i.cif) As cif_cont, MAX(i.nombre) AS nombre_cont, MAX(i.orden) AS orden, " +
                   "MAX(c.cif) as cif, MAX(c.nombre) as nombre, " +
                   "CAST(MAX(COALESCE(p.comunitari, 0)) as numeric(2,0)) as tipo, " +
                   "CAST(MAX(CAST(COALESCE(p.contado, 0) as int)) as bit) AS clicontado, " +
                   "(" + DB.SQLSel + "MAX(a2.numero) FROM [multiples_ejercicios].dbo.asientos a2 WHERE a2.asi = icj.asi) AS numero, " +
                   "(" + DB.SQLSel + "MAX(a3.referencia) FROM [multiples_ejercicios].dbo.asientos a3 WHERE a3.asi = icj.asi) AS referencia, " +
                   "cast(0 as bit) as recc, cast(1 as bit) as ivacj, cast(0 as bit) as comunitari, " +
                   "'' AS nombre_iva, CAST(0 as bit) As no_deducible, " +
                   "MAX(icj.fechacobro) AS fecharecc, MAX(icj.fechacobro) AS fecha, " +
                   "MAX(COALESCE(pcl.emision, icj.fechacobro)) AS fechaasi, MAX(COALESCE(pcl.fec_oper, icj.fechacobro)) AS fechaoper, " +
                   "MAX(COALESCE(pcl.emision, icj.fechacobro)) AS fechafact, MAX(icj.fechacobro) AS siifregis, " +
                   "year(MAX(i.fecha)) as ejercicio_liq, MAX(i.fechaoper) as fechaoficial, 0 as periodo_liq, MAX(i.siiorimot) AS tipo_factura, '' AS tiporeg, " +
                   "MAX(i.siioritip) AS siioritip, MAX(i.siiorifra) AS siiorifra, MAX(i.siiorieje) AS siiorieje, MAX(i.siinumini) AS siinumini, MAX(i.siinumfin) AS siinumfin, " +
                   "Coalesce(MAX(a.operacion), 0) as operacion, MAX(modfis.id_fiscal) AS id_fiscal, " +
                   "COALESCE(MAX(CAST(i.siiexenta as varchar(max))), '') as siiexenta, COALESCE(MAX(i.siicasuex), 0) as siicasuex, COALESCE(MAX(i.siicanosu), 0) as siicanosu, " +
                   "'' as retsopornumfra, " +
                   "MAX(COALESCE(rc.SITUACION,'')) as situacion, MAX(COALESCE(rc.REFERENCIA,'')) as referenciacatastral, MAX(COALESCE(rc.CPOSTAL,'')) as cpostal, " +
                   "COALESCE(MAX(mt303.tipo), '') AS tipoivamod303, CAST(YEAR(MAX(a.fecha)) as varchar(4)) AS ejercicioasiento " +
                   "FROM (" +
                   "   " + DB.SQLSel + "datosicj.EJERCICIO as ejerfra, " +
                   "                   datosicj.empresa, datosicj.cuenta, datosicj.factura, datosicj.tipo_iva, " +
                   "                   datosicj.ejercicio, datosicj.linea, datosicj.asi, datosicj.asirecc, " +
                   "                   datosicj.clavepago, datosicj.nomclavepg, datosicj.numereb, " +
                   "                   datosicj.pendiente, datosicj.emision, " +
                   "                   SUM(datosicj.bimpo) AS bimpo, SUM(datosicj.iva) AS iva, SUM(datosicj.recargo) AS recargo, " +
                   "                   SUM(datosicj.bimpodiv) AS bimpodiv, SUM(datosicj.ivadiv) AS ivadiv, SUM(datosicj.recdiv) AS recdiv, " +
                   "                   MAX(datosicj.asi_iva) AS asi_iva, MAX(datosicj.fechacobro) AS fechacobro, MAX(datosicj.liquidacio) as liquidacio, " +
                   "                   datosicj.ejercj_liq " +
                   "   FROM (" +
                   "       " + DB.SQLSel + "* FROM " + DB.SQLDatabase("comunes", "ivacjreper") + " datos " +
                   "       WHERE datos.empresa + datos.factura + datos.cuenta IN (" +
                   "           " + DB.SQLSel + " criterio.empresa + criterio.factura + criterio.cuenta FROM " + DB.SQLDatabase("comunes", "ivacjreper") + " criterio " +
                               tcWhereFiltroCriterio +
                   "       )" +
                   "   ) datosicj " +
                   "GROUP BY datosicj.empresa, datosicj.cuenta, datosicj.factura, datosicj.tipo_iva, " +
                   "datosicj.EJERCICIO, datosicj.linea, datosicj.asi, datosicj.asirecc, " +
                   "datosicj.clavepago, datosicj.nomclavepg, datosicj.ejercj_liq, " +
                   "datosicj.numereb, datosicj.pendiente, datosicj.emision " +
                   ") icj " +
                   "LEFT JOIN [multiples_ejercicios].dbo.ivareper i ON i.empresa=icj.empresa AND i.numfra=icj.factura AND i.asi=icj.asi_iva " +
                   "INNER JOIN [multiples_ejercicios].dbo.asientos a ON a.empresa = icj.empresa AND a.asi = icj.asirecc " +
                   "INNER JOIN [multiples_ejercicios].dbo.cuentas c ON c.codigo=icj.cuenta " +
                   "LEFT JOIN " + TERCEROS + "on p.codigo = icj.cuenta " +
                   "left join [multiples_ejercicios].dbo.modidfis modfis on modfis.cuenta = icj.cuenta " +
                   JoinModTipo303("icj") +
                   "LEFT JOIN " + DB.SQLDatabase("COMUNES", "PREVI_CL") + " pcl ON pcl.empresa = icj.empresa AND pcl.cliente = icj.cuenta AND pcl.factura = icj.factura " +
                   "AND pcl.pendiente = icj.pendiente AND pcl.emision = icj.emision " +
                   "LEFT JOIN (" +
                   "   " + DB.SQLSel + "mod347i.EMPRESA, mod347i.NUMFRA, mod347i.CUENTA, CAST(modrefec.SITUACION as varchar) as SITUACION, modrefec.REFERENCIA, modrefec.CPOSTAL, mod347i.asiret " +
                   "   FROM [multiples_ejercicios].dbo.mod347i mod347i " +
                   "   INNER JOIN " + DB.SQLDatabase("COMUNES", "modrefec") + " modrefec on modrefec.CODIGO = mod347i.CODIGO " +
                   ") as rc on icj.factura = rc.NUMFRA and icj.EMPRESA = rc.EMPRESA and icj.CUENTA = rc.CUENTA " +
                   tcWhereFiltroIcj +
                   " AND " + EW_GLOBAL._Consolida("icj.empresa", false, false, "") + " " +
                   "GROUP BY icj.empresa, icj.cuenta, icj.factura, icj.asi, icj.clavepago, icj.nomclavepg, icj.numereb, icj.ejerfra, icj.asi_iva ";
        }
    }
}
