/*
 * Builds and runs the SQL queries that load supported-VAT invoices, EOS expense and income lines,
 * EOS removals, and REAGP (RECC) collections and their removals into the class's DataTable fields.
 * Each query method follows the same steps: it gets extra columns, joins and conditions from
 * DatosCamposTablas for its model, and invoice and account filters from FiltrosAdicionales. It
 * then limits rows to the configured date range and the companies given by EW_GLOBAL._Consolida,
 * and runs the SQL through _modeloFiscalLibrosBaseDA. Finally it hands the result to
 * CapturarDatosTestingDataTable. The RECC collection query chains into the removals query, which
 * merges both row sets and sorts them into _dtCobrosRECC.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;

namespace CallaBex.S50.Modelos
{
    public partial class ModeloFiscalLibrosBase : Interficies.IModeloFiscalLibros, IDisposable
    {
        /// <summary>
        /// Fills _dtIVASopor with one row per company, account, invoice number and VAT type from
        /// ivasopor, and returns the data-access result. The table is replaced before the query
        /// runs, so after a failed query it is a new table rather than the previous result.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool ConsultaIVASoportado()
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            bool llResultado = false;
            // A fresh table is created on every call; the data-access method receives it by ref
            // and may replace it.
            _dtIVASopor = new DataTable();

            // Builds the SQL for the tipodoc column. When both _llFactSer and _llSerFact are set,
            // only a trailing 'T' counts, so "A123T" gives 'T' and "R123" gives 'N'. Otherwise the
            // first character after trimming decides, so " R45 " gives 'R', "T10" gives 'T' and
            // "F10" gives 'N'.
            string IIF_numFra = (this._llFactSer && this._llSerFact) ? DB.SQLIif("RIGHT(iva.numfra,1)='T'", "'T'", "'N'")
                    : DB.SQLIif("LEFT(ltrim(rtrim(iva.numfra)),1)='R'", "'R'", DB.SQLIif("LEFT(ltrim(rtrim(iva.numfra)),1)='T'", "'T'", "'N'"));

            string datosCamposD, datosCamposDJoin, datosCamposWhere;

            // The three outputs are spliced into the SELECT list, after the FROM joins, and into
            // the WHERE clause. They must fit the aliases used here (iva, pro, t and so on).
            DatosCamposTablas(Clases.InformacionModelos.IVASoportado, out datosCamposD, out datosCamposDJoin, out datosCamposWhere);

            string filtrosAdicionales;
            // The invoice and account filters are applied to iva.numfra and iva.cuenta, the same
            // columns the query groups on.
            FiltrosAdicionales("iva.numfra", "iva.cuenta", out filtrosAdicionales);

            // The GROUP BY merges all ivasopor lines that share company, account, invoice and VAT
            // type. Amounts are summed and most other fields go through MAX. For example, two
            // lines with bimpo 100 and 50 give one row with bimpo 150 and n_ivas 2. The name and
            // CIF come from the VAT line when it has a non-empty value, otherwise from the
            // supplier and then the account, and contpro is 1 only in the first case. Zero values
            // of siidoidec and siidoiope become 2. The VAT amount is split into ivadeduc or
            // ivanodeduc by pronodeduc 0 or 1. Because pronodeduc is reported as both MAX and MIN,
            // a group holding both kinds shows proaplicar-independent values 1 and 0. tipodoc is
            // not aggregated, which only works because it depends on numfra, a grouped column.
            s.Append(@"
                SELECT iva.empresa, iva.cuenta, iva.numfra AS factura, iva.tipo_iva, max(iva.asi) AS asi_iva, 
                max('SOPOR') AS tiporegiva, max(1) AS id_fiscal, MAX(0) AS contado, 
                max(" + DB.SQLIif("pro.recargo = 1", "1", "0") + @") AS recargo_clipro,
                max(coalesce(pro.comunitari,1)) AS comuni_c,
                max(coalesce(pro.codpost,space(15))) AS codpost,
                max(" + DB.SQLIif("coalesce(iva.nombre, '') != '' ", "iva.nombre", "coalesce(pro.nombre, cue.nombre)") + @") AS nombre,
                max(" + DB.SQLIif("coalesce(iva.cif, '') != '' ", "iva.cif", "coalesce(pro.cif, cue.cif)") + @") AS cif,
                max(" + DB.SQLIif("coalesce(iva.nombre, '') != ''", "1", "0") + @") AS contpro,
                max(coalesce(pro.nombre,'')) AS nompro, max(iva.fechaoper) AS fechaoper, 
                max(" + DB.SQLIif("coalesce(t.ag_viaje, 0) = 1", "1", "0") + @") AS ag_viaje,
                max(" + DB.SQLIif("coalesce(t.tipo, 0) = 1", "1", "0") + @") AS iva_tipo,
                max('') AS codigo_ref, max(0) AS inmueble, max(space(1)) AS referencia,
                max(coalesce(asi.numero,0)) AS asiento,
                max(coalesce(asi.operacion,0)) AS operacion, iva.numfra AS fact_iva, iva.cuenta AS cuen_iva, 
                max(0) AS seguro, 
                max(" + DB.SQLIif("coalesce(iva.critcaja, 0) = 1", "1", "0") + @") AS critcaja, max(0) AS ivacj,
                max(CAST(0.0 as Decimal(11,5))) AS imprecc,
                max([master].dbo.date()) AS fecharecc,
                max(iva.siiorifra) as siiorifra,
                max(iva.siiorieje) as siiorieje, max(iva.siioritip) as siioritip, max(iva.siiorimot) as siiorimot,
                max(iva.siiorican) as siiorican, max(iva.siiorifec) AS siiorifec, max(iva.siiorifop) AS siiorifop, 
                max(iva.siioribas) as siioribas, max(iva.siioriiva) as siioriiva, max(iva.siiorirec) as siiorirec, 
                MAX(iva.siirectdat) as siirectdat,
                max(iva.siiestado) as siiestado, max(iva.siitipenv) as siitipenv,
                MAX(iva.siicasuex) as siicasuex, MAX(iva.siicaseca) as siicaseca, MAX(iva.siicanosu) as siicanosu, 
                max(cast(iva.siif2 as int)) as siif2, MAX(cast(iva.siif2id as int)) as siif2id,
                max(iva.siiframod) as siiframod, 
                max(iva.siidescope) as siidescope, max(iva.siiautoriz)  as siiautoriz,
                max(iva.siifregis) as siifregis, max(iva.siidregis) as siidregis,
                max(" + DB.SQLIif("coalesce(iva.siitransf, 0) = 1", "1", "0") + @") AS siitransf,
                max(" + DB.SQLIif("coalesce(iva.siif1noid, 0) = 1", "1", "0") + @") AS siif1noid,                
                max(" + DB.SQLIif("coalesce(iva.siigas, 0) = 1", "1", "0") + @") AS siigas,
                max(" + DB.SQLIif("coalesce(iva.siiprevio, 0) = 1", "1", "0") + @") AS siiprevio,
                max(iva.siinifsuc) as siinifsuc, max(iva.siirazsuc) as siirazsuc, 
                max(CONVERT(NVARCHAR(MAX), iva.siiexenta)) as siiexenta,                
                max(iva.siiperiod) as siiperiod, max(iva.siidoipla) as siidoipla, 
                max(iva.siiduaori) as siiduaori, max(iva.siiduafre) as siiduafre,
                max(iva.siidua599) as siidua599, max(iva.siiduaclc) as siiduaclc, max(iva.siidualc) as siidualc,
                max(iva.sii412jus) as sii412jus, max(iva.sii412fec) as sii412fec,
                max(" + DB.SQLIif("iva.siidoidec = 0", "2", "iva.siidoidec") + @") AS siidoidec,
                max(" + DB.SQLIif("iva.siidoiope = 0", "2", "iva.siidoiope") + @") AS siidoiope,             
                MAX(iva.siidevfra) as siidevfra, MAX(iva.siidevfec) AS siidevfec, MAX(iva.siidevfop) AS siidevfop, MAX(iva.siideveje) AS siideveje, 
                MAX(iva.siidevbas) as siidevbas,  MAX(iva.siidevtpc) as siidevtpc, MAX(iva.siidevcuo) as siidevcuo, MAX(iva.siidevrec) as siidevrec,
                MAX(iva.sii25pago) as sii25pago, MAX(iva.sii25tbien) AS sii25tbien, MAX(iva.sii25tdoc) AS sii25tdoc, MAX(iva.sii25prot) AS sii25prot, MAX(iva.sii25nota) AS sii25nota,
                max('R') AS c_libro, max(1) AS n_docs, max(0) AS isp,
                max(0) AS excl_total, max(pro.nombre2) as nombre2, max(pro.direccion) as direccion, max(pro.poblacion) as poblacion,
                max(pro.provincia) as provincia, max(p.letra) AS letra_pais, max(p.nombre) AS pais, 
                max(" + DB.SQLIif("coalesce(iva.comunitari, 0) = 1", "1", "0") + @") AS comunitario,
                max(" + DB.SQLIif("coalesce(cli.comunitari, pro.comunitari) = 1", "1", "0") + @") as comunitario_c, 
                max(coalesce(pro.comunitari, 1)) as comunitario_pro,
                max(0) as ivatipocomunitari,
                cast(0 as bit) as ivaexen,
                max(iva.porcen_iva) as porcen_iva, max(iva.porcen_rec) as porcen_rec,
                count(iva.numfra) AS n_ivas, max(iva.asi) as asi, 
                sum(iva.bimpo) AS bimpo, sum(iva.iva) AS iva, sum(iva.recargo) AS recargo,
                max(iva.fecha) as fecha, max(iva.fecha_asi) as fecha_asi, max(iva.orden) as orden, max(0) AS iva_exen,
                max(" + DB.SQLIif("coalesce(t.inmovil, 0) = 1", "1", "0") + @") AS iva_serv,
                max(" + DB.SQLIif("coalesce(t.cero, 0) = 1", "1", "0") + @") AS iva_cero,
                max(" + DB.SQLIif("coalesce(t.deduce, 0) = 1", "1", "0") + @") AS iva_dedu,
                max(iva.siinumder) as siinumder,
                MAX(cast(iva.siirecm as int)) AS siirecm,
                max(iva.modclave) as modclave,
                max(1) as tipo, 
                " + IIF_numFra + @" as tipodoc,
                sum(" + DB.SQLIif("iva.pronodeduc=0", "iva.iva", "0") + @") AS ivadeduc,
                sum(" + DB.SQLIif("iva.pronodeduc=1", "iva.iva", "0") + @") AS ivanodeduc,
                max(cast(iva.proaplicar as int)) as proaplicar, max(cast(iva.pronodeduc as int)) as pronodeduc,
                min(cast(iva.pronodeduc as int)) as pronodeduc2,
                max(iva.modiae) as epigrafe, 
                MAX(iva.guid_id) AS guid_id, MAX(coalesce(idfis.id_fiscal,1)) as idfiscal, 
                MAX(" + DB.SQLIif("coalesce(ret.empresa,'') != ''", "1", "0") + @") as siiretarr,
                max(iva.siidoides) as siidoides, max(iva.siidoidoc) as siidoidoc,
                sum(iva.siicuotaaiem) as siicuotaaiem, MAX(iva.siicac) as siicac, sum(iva.siicuotacac) as siicuotacac, CAST(MAX(CAST(iva.siiexencac as int)) AS BIT) as siiexencac, CAST(MAX(CAST(iva.siiregsuscac as int)) AS BIT) as siiregsuscac,
                CAST(MAX(CAST(t.b_inv as int)) AS BIT) as bien_inv,
                MAX(" + DB.SQLIif("coalesce(iva.siiencadep, 1) = 1", "1", "0") + @") AS siiencadep,
                MAX(" + DB.SQLIif("ti.igic_impli = 1", "1", "0") + @") AS igic_impli,
                MAX(ti.por_real) as por_real
                " + datosCamposD + @" 
                FROM [multiples_ejercicios].dbo.ivasopor iva  
                left join [multiples_ejercicios].dbo.tipo_iva t on t.codigo = iva.tipo_iva   
                left join [multiples_ejercicios].dbo.proveed pro on pro.codigo = iva.cuenta   
                left join [multiples_ejercicios].dbo.asientos asi on asi.empresa = iva.empresa and asi.asi=iva.asi   
                left join [multiples_ejercicios].dbo.cuentas cue on cue.codigo = iva.cuenta   
                left join [multiples_ejercicios].dbo.clientes cli on cli.codigo = iva.cuenta   
                left join " + DB.SQLDatabase("COMUNES", "paises") + @" p on p.codigo = pro.pais
                left join [multiples_ejercicios].dbo.modidfis idfis On iva.cuenta = idfis.cuenta
                left join [multiples_ejercicios].dbo.retreper ret ON iva.empresa = ret.empresa AND iva.cuenta = ret.cuenta AND iva.numfra = ret.numfra
                left join " + DB.SQLDatabase("comunes", "tiposimp") + @" ti ON ti.codigo = t.tipo_imp 
                " + datosCamposDJoin + @"
                WHERE " + EW_GLOBAL._Consolida("iva.Empresa") + @" and 
                iva.fecha_asi >= " + DB.SQLString(this._ConfiguracionFiltros._FechaMin) + @" and iva.fecha_asi<=" + DB.SQLString(this._ConfiguracionFiltros._FechaMax) + @" 
                " + filtrosAdicionales + " " + datosCamposWhere + @"  
                GROUP BY iva.empresa, iva.cuenta, iva.numfra, iva.tipo_iva
                ORDER BY empresa,orden,factura,cuenta,tipo_iva 
                ");
            if (s.Length > 0)
            {
                // The SQL text, the target table by ref, the exercises to query and the screen
                // reference are passed to the data-access layer, whose boolean becomes the
                // method's result.
                llResultado = _modeloFiscalLibrosBaseDA.ConsultaIVASoportado(s.ToString(), ref _dtIVASopor, this._EjerciciosConsulta(), this._Pantalla);
            }

            // The method name is read by reflection, so it stays "ConsultaIVASoportado" even if a
            // caller renames nothing else; the captured table is whatever the query left in
            // _dtIVASopor.
            CapturarDatosTestingDataTable(MethodBase.GetCurrentMethod().Name, _dtIVASopor);

            return llResultado;
        }

        /// <summary>
        /// Consulta que realiza una búsqueda en la tabla de EOS y recoge los datos de las facturas y gastos que 
        /// tengan estado en eos.excluir a 0.
        /// Este proceso es para Gastos e Ingresos.
        /// </summary>
        private bool ConsultaEOS()
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            bool llResultado = false;
            // Replaced on each call, so a failed query leaves an empty new table in _dtEOS rather
            // than old data.
            _dtEOS = new DataTable();

            string datosCamposD, datosCamposDJoin, datosCamposWhere;

            // Supplies the extra columns, joins and conditions for the EOS model; the joins must
            // fit the eos, asi and cuenpro aliases below.
            DatosCamposTablas(Clases.InformacionModelos.EOS, out datosCamposD, out datosCamposDJoin, out datosCamposWhere);

            string filtrosAdicionales;
            // The account filter targets asi.proveedor, the journal entry's supplier, not
            // eos.cuenta, because the query reports that supplier as the cuenta column.
            FiltrosAdicionales("eos.factura", "asi.proveedor", out filtrosAdicionales);

            // The INNER JOIN on asientos drops EOS lines with no matching journal entry, and all
            // dates (fecha, fechaoper, fecha_asi) come from that entry. Only lines with
            // eos.excluir false are kept. Grouping includes eos.linea, so each EOS line stays a
            // separate row. ivadeduc takes cuotaiva when baseimpde is non-zero, and ivanodeduc
            // when baseimpnd is non-zero. Deductibility and group type fall back to 1 and 0 when
            // no congasing concept matches. eseos is always 1, which marks these rows apart from
            // ivasopor rows.
            s.Append(@"
                    SELECT eos.empresa, asi.proveedor as cuenta, eos.factura AS factura, eos.asi AS asi_iva, eos.codiva AS tipo_iva, eos.linea, 
                    MAX(" + DB.SQLNvl("cuenpro.nombre", "SPACE(30)") + @") as nombre, MAX(asi.fecha) AS fecha, MAX(asi.fecha) AS fechaoper, MAX(asi.fecha) AS fecha_asi,
                    MAX(eos.tipo) AS tipo, MAX(eos.baseimp) AS baseimp, MAX(eos.baseimpde) AS baseimpde, 
                    MAX(eos.baseimpnd) AS baseimpnd, " + DB.SQLBit("eos.excluir") + @" AS excluir, 
                    MAX(eos.modestado) AS siiestado, MAX(eos.modtipenv) AS siitipenv, max(eos.modiae) as epigrafe,
                    MAX(asi.numero) AS asiento, MAX(asi.operacion) AS operacion,
                    MAX(eos.tpciva) as porcen_iva, MAX(eos.modautoriz) as siiautoriz,
                    MAX(" + DB.SQLNvl("cuenpro.cif", "SPACE(15)") + @") as cif, 
                    MAX(eos.tpcrec) as porcen_rec, MAX(eos.baseimpde) AS bimpo, MAX(eos.cuotaiva) AS iva, MAX(eos.cuotarec) AS recargo,
                    " + DB.SQLFalse() + @" AS comunitario, 0 AS comunitario_c, 0 AS comunitario_pro,
                    " + DB.SQLFalse() + @" AS ivaexen, " + DB.SQLFalse() + @" AS iva_serv, " + DB.SQLFalse() + @" AS iva_cero,  " + DB.SQLFalse() + @"  AS contado,
                    '' AS siinumder, '' AS tipodoc,  '' AS siiframod, '' AS siidescope,
                    0 AS siicasuex, 0 as siicanosu, 
                    MAX(" + DB.SQLIif("eos.baseimpde!=0", "eos.cuotaiva", "0") + @") AS ivadeduc,
                    MAX(" + DB.SQLIif("eos.baseimpnd!=0", "eos.cuotaiva", "0") + @") AS ivanodeduc,
                    MAX(eos.guid_id) as guid_id, MAX(eos.concepto) as conceptoeos, 
                    CAST(MAX(" + DB.SQLNvl("con.deducible", "CAST(1 as int)") + @") as bit) as deducibleeos,   
                    MAX(" + DB.SQLNvl("con.tipogrupo", "CAST(0 as int)") + @") as tipogrupoeos, 
                    CAST(1 as bit) as eseos, MAX(eos.cuenta) as cuentaeos, MAX(" + DB.SQLNvl("cueneos.nombre", "SPACE(30)") + @") as nombrecuentaeos,
                    MAX(" + DB.SQLNvl("ap.claveidbie", "SPACE(10)") + @") as claveidbie_partinve,
					MAX(coalesce(eos.claveidbie, '')) as eos_claveidbie  
                    " + datosCamposD + @" 
                    FROM [multiples_ejercicios].dbo.eos eos 
                    INNER JOIN [multiples_ejercicios].dbo.asientos asi ON asi.empresa = eos.empresa AND asi.asi = eos.asi                    
                    LEFT JOIN [multiples_ejercicios].dbo.cuentas cuenpro ON cuenpro.codigo = asi.proveedor 
                    LEFT JOIN [multiples_ejercicios].dbo.cuentas cueneos ON cueneos.codigo = eos.cuenta
                    LEFT JOIN [multiples_ejercicios].dbo.congasing con ON con.codigo = eos.concepto 
                    LEFT JOIN " + DB.SQLDatabase("AMORTIZA", "partinve") + @" ap ON eos.empresa=ap.empresa and eos.cuenta=ap.cuenta 
                    " + datosCamposDJoin + @" 
                    WHERE " + EW_GLOBAL._Consolida("eos.Empresa") + @"
                    AND asi.fecha >= " + DB.SQLString(this._ConfiguracionFiltros._FechaMin) + " and asi.fecha <= " + DB.SQLString(this._ConfiguracionFiltros._FechaMax) + @"
                    AND eos.excluir = " + DB.SQLFalse() + @" 
                    " + datosCamposWhere + @" 
                    " + filtrosAdicionales + @"
                    GROUP BY eos.empresa, eos.factura, asi.proveedor, eos.codiva, eos.linea, eos.asi, eos.excluir
                    ");

            if (s.Length > 0)
            {
                // Same data-access pattern as the supported-VAT query, but the rows are written
                // into _dtEOS.
                llResultado = _modeloFiscalLibrosBaseDA.ConsultaEOS(s.ToString(), ref _dtEOS, _EjerciciosConsulta(), _Pantalla);
            }
            // Captures the EOS result under the name "ConsultaEOS" for testing.
            CapturarDatosTestingDataTable(MethodBase.GetCurrentMethod().Name, _dtEOS);

            return llResultado;
        }

        /// <summary>
        /// Consulta que realiza una búsqueda en la tabla de EOS y recoge los datos de las bajas de las facturas y gastos que 
        /// tengan estado en eos.excluir a 0.
        /// Este proceso es para Gastos e Ingresos.
        /// </summary>
        private bool ConsultaBajasEOS()
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            bool llResultado = false;
            // Replaced on each call; the query result is written into this field.
            _dtBajasEOS = new DataTable();

            string datosCamposD, datosCamposDJoin, datosCamposWhere;

            // For this model the join text also carries the source table itself, because the SQL
            // below has nothing between FROM and datosCamposDJoin. It must therefore supply the
            // table aliased ih.
            DatosCamposTablas(Clases.InformacionModelos.BajasEOS, out datosCamposD, out datosCamposDJoin, out datosCamposWhere);

            string filtrosAdicionales;
            // The filters apply to ih.factura and ih.cuenta, which are both grouping columns here.
            FiltrosAdicionales("ih.factura", "ih.cuenta", out filtrosAdicionales);

            // Produces one row per removed EOS line (grouped by line and entry date), excluding
            // modestado values 3 and 8. When the greatest modtipenv is 3 and the greatest
            // modestado is 1, incidencia says the removal was already notified and siitesig is 4.
            // In every other case the text says the removal will be notified in the next
            // submission and siitesig is 3. For example, modtipenv 3 with modestado 2 gives
            // siitesig 3. eostipo 0 labels the row as an expense entry; any other value labels it
            // as an income entry.
            s.Append(@"
                    SELECT 
                    ih.empresa, 
                    ih.ejercicio, 
                    max(ih.fecha), 
                    ih.factura,
                    max(ih.modestado) as siiestado, 
                    max(ih.modtipenv) as siitipenv, 
                    ih.cuenta as cuentaeos, 
                    ih.eoslin as linea, 
                    ih.fechasi as fechaoper, 
                    ih.fechasi as fecha_asi,
                    ih.eostipo as tipo, 
                    " + DB.SQLIif("max(ih.modtipenv) =  3 and max(ih.modestado) = 1", DB.SQLIif("ih.eostipo = 0", "'Asiento de gasto'", "'Asiento de ingreso'") + @"  + ' eliminado del sistema. Ya se ha notificado la baja.'", DB.SQLIif("ih.eostipo = 0", "'Asiento de gasto'", "'Asiento de ingreso'") + @"  + ' eliminado del sistema. En el próximo envío se notificará de la baja.'") + @" as incidencia, 
                    ih.modiae as epigrafe,
                    cast(1 as bit) as siinofact,
                    " + DB.SQLIif("max(ih.modtipenv) = 3 and max(ih.modestado) = 1", "4", "3") + @" as siitesig,   
                    cast(1 as int) as siidoidec, 
                    cast(1 as int) as siidoiope,
                    max(" + DB.SQLNvl("cueneos.nombre", "SPACE(30)") + @") as nombrecuentaeos
                    FROM
                    " + datosCamposDJoin + @" 
                    LEFT JOIN " + DB.SQLDatabase("GESTION", "cuentas") + @" cueneos ON ih.cuenta = cueneos.codigo 
                    WHERE " + EW_GLOBAL._Consolida("ih.empresa") + @"
                    AND ih.fechasi >= " + DB.SQLString(this._ConfiguracionFiltros._FechaMin) + " and ih.fechasi <= " + DB.SQLString(this._ConfiguracionFiltros._FechaMax) + @" 
                    and ih.modestado != 3 and ih.modestado != 8
                    " + datosCamposWhere + @" 
                    " + filtrosAdicionales + @"
                    GROUP BY ih.empresa, ih.ejercicio, ih.factura, ih.fechasi, ih.cuenta, ih.modiae, ih.eoslin, ih.eostipo
                    ORDER BY ih.fechasi, ih.cuenta, ih.eoslin
                    ");

            if (s.Length > 0)
            {
                // Writes into _dtBajasEOS; the boolean from the data-access layer is the method's
                // result.
                llResultado = _modeloFiscalLibrosBaseDA.ConsultaBajasEOS(s.ToString(), ref _dtBajasEOS, _EjerciciosConsulta(), _Pantalla);
            }
            // Captures the removals table under "ConsultaBajasEOS".
            CapturarDatosTestingDataTable(MethodBase.GetCurrentMethod().Name, _dtBajasEOS);

            return llResultado;
        }

        /// <summary>
        /// Consulta que realiza una búsqueda en la tabla de ivacjreper y recoge los datos de las facturas que 
        /// tengan estado en eos.abono a false
        /// Este proceso es para Cobros REAGP (RECC).
        /// </summary>
        private bool ConsultaCobrosRECC()
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            // Local working table; it collects the collections here and later receives the
            // removals before it is sorted and disposed.
            DataTable dtTemp = new DataTable();

            string datosCamposD, datosCamposDJoin, datosCamposWhere, datosCamposGroupBy;

            // This overload also returns extra GROUP BY text, which is appended after the fixed
            // grouping columns. Any column added through datosCamposD without aggregation must
            // appear there.
            DatosCamposTablas(Clases.InformacionModelos.CobrosRECC, out datosCamposD, out datosCamposDJoin, out datosCamposWhere, out datosCamposGroupBy);

            string filtrosAdicionales;
            // Filters apply to the collection record's invoice and account columns.
            FiltrosAdicionales("icj.factura", "icj.cuenta", out filtrosAdicionales);

            // Groups collections per company, invoice, account, collection date and payment key,
            // so two collections of one invoice on different dates stay separate rows. importeRECC
            // adds base, VAT and surcharge: 100 + 21 + 5.2 gives 126.2. The INNER JOIN to ivareper
            // matches on invoice number and VAT entry, and drops collections with no invoice
            // there. The date range is checked against fechacobro, not the invoice date. abono is
            // set to false on every row so these rows can be told apart from removals after
            // merging.
            s.Append(@"SELECT icj.empresa, icj.factura, icj.cuenta, MAX(icj.orden) AS orden, 
                        SUM(icj.bimpo) AS bimpo, MAX(i.porcen_iva) AS porcen_iva , SUM(icj.iva) AS iva, MAX(i.porcen_rec) AS porcen_rec, SUM(icj.recargo) AS recargo,
                        SUM(icj.bimpo + icj.iva + icj.recargo) AS importeRECC,
                        MAX(i.fecha) as fecha, MAX(i.fechaoper) As fechaoper,
                        MAX(icj.periodo) AS ejercicioRECC, MAX(icj.fechacobro) AS fechaRECC, MAX(icj.clavepago) As medioRECC, MAX(icj.nomclavepg) As CuentaODescripcionMedioRECC, 
                        MAX(cli.cif) AS cif, MAX(cli.nombre) AS nombre, MAX(cli.nombre2) AS nombre2,
                        MAX(" + DB.SQLIif("t.tipo = 1", "1", "0") + @") AS iva_tipo,
                        MAX(i.siiframod) AS siiframod ,
                        '' AS siinumder, '' AS tipodoc, '' AS siidescope,
                        MAX(coalesce(a.numero, 0)) AS asiento,
                        0 AS siicasuex, 0 as siicanosu, 0 as siitesig,
                        cast(0 as bit) as siinofact,                        
                        MAX(coalesce(idfis.id_fiscal,1)) as idfiscal,
                        MAX(coalesce(cli.pais,'')) as cod_pais, 
                        MAX(coalesce(pais.letra,'')) as letra_pais, 
                        MAX(coalesce(pais.nombre,'')) as pais,
                        MAX(icj.guid_id) AS guid_id,
                        " + DB.SQLFalse() + @" AS abono
                        " + datosCamposD + @"
                        FROM " + DB.SQLDatabase("comunes", "ivacjreper") + @" icj 
                        INNER JOIN [multiples_ejercicios].dbo.ivareper i ON icj.empresa = i.empresa AND icj.factura = i.numfra AND icj.asi_iva = i.asi 
                        LEFT JOIN [multiples_ejercicios].dbo.tipo_iva t ON t.codigo = icj.tipo_iva
                        LEFT JOIN [multiples_ejercicios].dbo.clientes cli ON icj.cuenta = cli.codigo
                        LEFT JOIN [multiples_ejercicios].dbo.modidfis idfis On idfis.cuenta = icj.cuenta
                        LEFT JOIN " + DB.SQLDatabase("comunes", "paises") + @" pais ON pais.codigo = cli.pais
                        LEFT JOIN " + DB.SQLDatabase("comunes", "tiposimp") + @" ti ON ti.codigo = t.tipo_imp 
                        LEFT JOIN [multiples_ejercicios].dbo.asientos a ON a.empresa = icj.empresa AND a.asi = icj.asi
                        " + datosCamposDJoin + @"
                        WHERE " + EW_GLOBAL._Consolida("icj.Empresa") + @"
                        AND icj.fechacobro >= " + DB.SQLString(this._ConfiguracionFiltros._FechaMin) + " AND icj.fechacobro <= " + DB.SQLString(this._ConfiguracionFiltros._FechaMax) + @"
                        " + datosCamposWhere + @"
                        " + filtrosAdicionales + @"
                        GROUP BY icj.empresa, icj.factura, icj.cuenta, icj.fechacobro, icj.clavepago " + datosCamposGroupBy);

            // Uses EjerciciosConsultaRECC rather than _EjerciciosConsulta, so the exercises
            // queried for collections can differ from the other queries.
            bool llResultado = _modeloFiscalLibrosBaseDA.ConsultaCobrosRECC(s.ToString(), ref dtTemp, this.EjerciciosConsultaRECC(), this._Pantalla);

            // Captures only the collection rows, before any removals are added.
            CapturarDatosTestingDataTable(MethodBase.GetCurrentMethod().Name, dtTemp);

            // Because of the short-circuit, the removals query, the merge and the assignment to
            // _dtCobrosRECC only run when the collections query returned true. After a failure,
            // _dtCobrosRECC is left as it was.
            return llResultado && ConsultaBajasCobrosRECC(ref dtTemp);
        }

        /// <summary>
        /// Consulta que realiza una búsqueda en la tabla de ivacjreper y recoge los datos de las facturas que 
        /// tengan estado en eos.abono a true
        /// Este proceso es para las Bajas de Cobros REAGP (RECC).
        /// </summary>
        private bool ConsultaBajasCobrosRECC(ref DataTable tdtCobrosRECC)
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            // Holds only the removal rows from this query; they are copied into the table received
            // by ref.
            DataTable dtTemp = new DataTable();

            string datosCamposD, datosCamposDJoin, datosCamposWhere, datosCamposGroupBy;

            // For this model, datosCamposDJoin must open the FROM clause with the table aliased
            // icj, since the SQL has no FROM keyword of its own.
            DatosCamposTablas(Clases.InformacionModelos.AbonosCobrosRECC, out datosCamposD, out datosCamposDJoin, out datosCamposWhere, out datosCamposGroupBy);

            string filtrosAdicionales;
            // Same invoice and account filters as the collections query, on the removal rows' own
            // columns.
            FiltrosAdicionales("icj.factura", "icj.cuenta", out filtrosAdicionales);

            // Selects REAGP rows with abono true whose fechacobpa is in range, grouped per
            // company, invoice and account plus the extra grouping text. importeRECC here is the
            // sum of icj.importe, not base plus taxes. siinofact is 1 on every row.
            s.Append(@"SELECT icj.empresa, icj.factura, icj.cuenta,
                         SUM(icj.importe) AS importeRECC,
                         MAX(icj.fechafra) as fecha, 
                         MAX(icj.periodo) AS ejercicioRECC, MAX(icj.fechacobpa) AS fechaRECC, MAX(icj.clavepago) As medioRECC, MAX(icj.nomclavepg) As CuentaODescripcionMedioRECC, 
                         MAX(cli.cif) AS cif, MAX(cli.nombre) AS nombre, MAX(cli.nombre2) AS nombre2,
                         MAX(icj.siiframod) AS siiframod, 
                         '' AS siinumder, '' AS tipodoc, '' AS siidescope,
                         0 AS siicasuex, 0 as siicanosu,
                         cast(1 as bit) as siinofact,
                         MAX(coalesce(idfis.id_fiscal,1)) as idfiscal,
                         MAX(coalesce(cli.pais,'')) as cod_pais, 
                         MAX(coalesce(pais.letra,'')) as letra_pais, 
                         MAX(coalesce(pais.nombre,'')) as pais,
                         MAX(icj.guid_id) AS guid_id
                         " + datosCamposD + @"
                         " + datosCamposDJoin + @"
                         LEFT JOIN " + DB.SQLDatabase("gestion", "clientes") + @" cli ON icj.cuenta = cli.codigo
                         LEFT JOIN " + DB.SQLDatabase("gestion", "modidfis") + @" idfis On idfis.cuenta = icj.cuenta
                         LEFT JOIN " + DB.SQLDatabase("comunes", "paises") + @" pais ON pais.codigo = cli.pais
                         WHERE " + EW_GLOBAL._Consolida("icj.Empresa") + @"
                         AND icj.abono = " + DB.SQLTrue() + @" 
                         AND icj.fechacobpa >= " + DB.SQLString(this._ConfiguracionFiltros._FechaMin) + @"
                         AND icj.fechacobpa <= " + DB.SQLString(this._ConfiguracionFiltros._FechaMax) + @"
                         " + datosCamposWhere + @"
                         " + filtrosAdicionales + @"
                         GROUP BY icj.empresa, icj.factura, icj.cuenta " + datosCamposGroupBy);

            // Uses the same exercise list as the collections query so both row sets cover the same
            // exercises.
            bool llResultado = _modeloFiscalLibrosBaseDA.ConsultaBajasCobrosRECC(s.ToString(), ref dtTemp, this.EjerciciosConsultaRECC(), this._Pantalla);
            CapturarDatosTestingDataTable(MethodBase.GetCurrentMethod().Name, dtTemp);

            // Rows are merged only when the query succeeded and returned data; otherwise the input
            // table goes on to sorting unchanged.
            if (llResultado && dtTemp.Rows.Count > 0)
            {
                // Each removal row is added to the collections table received by ref, so both
                // kinds end up in one table before sorting.
                foreach (DataRow row in dtTemp.Rows)
                {
                    //El parámetro llEsAbono lo asigno a true ya que esa consulta no se añaden nunca importes positivos para llAbono, pero tampoco me interesa comprobarlo
                    //ya que podría traer información que no es necesaria
                    AddRowBajaRECC(ref tdtCobrosRECC, row, true, 10);
                }
            }

            // Runs even when the removals query failed, so _dtCobrosRECC still receives the sorted
            // collections in that case.
            _dtCobrosRECC = OrdenarInformacionCobrosPagosRECC(ref tdtCobrosRECC);

            // The removals table has been copied into the merged table and is no longer needed.
            FUNCTIONS._DisposeDatatable(ref dtTemp);
            // The merged table received by ref is the local table of ConsultaCobrosRECC. It can be
            // released because the sort returns a new table through DataView.ToTable, so
            // _dtCobrosRECC does not depend on it.
            FUNCTIONS._DisposeDatatable(ref tdtCobrosRECC);

            // Reports only the removals query result; the collections result was checked by the
            // caller.
            return llResultado;
        }

        /// <summary>
        /// Permite ordenar dos datatables que son diferentes pero que tienen la misma estructura por el siguiente orden:
        /// empresa asc, factura asc, cuenta asc, fecharecc asc, mediorecc asc, abono asc
        /// </summary>
        /// <param name="tdtCobrosPagosRECC"></param>
        private DataTable OrdenarInformacionCobrosPagosRECC(ref DataTable tdtCobrosPagosRECC)
        {
            // The new instance is replaced by the result of ToTable, which is the table returned.
            DataTable tdtTemporal = new DataTable();

            // Setting DefaultView.Sort changes only the view, not the row order of the input
            // table. The names fecharecc and mediorecc match the fechaRECC and medioRECC columns,
            // because DataTable column lookup ignores case when there is no exact match. abono is
            // the last key, so it only orders rows that are equal on all the others.
            tdtCobrosPagosRECC.DefaultView.Sort = "empresa asc, factura asc, cuenta asc, fecharecc asc, mediorecc asc, abono asc";
            // ToTable copies the rows in view order into a new DataTable with the same columns.
            tdtTemporal = tdtCobrosPagosRECC.DefaultView.ToTable();

            // The caller owns the returned table; the input table stays separate and can be
            // disposed.
            return tdtTemporal;
        }
    }
}
