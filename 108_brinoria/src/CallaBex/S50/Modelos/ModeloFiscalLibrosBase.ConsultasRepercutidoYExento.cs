/*
 * Loads invoice VAT lines from the ivareper and iva_exen tables into the shared _dtIVAReper and
 * _dtIVAExen fields of ModeloFiscalLibrosBase. Each method builds one grouped SELECT and adds
 * extra columns and joins from DatosCamposTablas, extra conditions from FiltrosAdicionales, the
 * company filter from EW_GLOBAL._Consolida and the date range from _ConfiguracionFiltros. It then
 * hands the text to _modeloFiscalLibrosBaseDA, which fills the table passed by ref. Both result
 * sets use column names such as factura and bimpo, and an ivaexen bit (0 here, 1 for exempt rows)
 * tells them apart.
 */
using System;
using System.Text;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using brinoria.db;
using brinoria.@global;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.DataAccess.Interfaz;
using CallaBex.S50.Modelos.DataAccess;

namespace CallaBex.S50.Modelos
{
    public partial class ModeloFiscalLibrosBase : IModeloFiscalLibros, IDisposable
    {
        #region Consultas Internas
        /// <summary>
        /// Cargar el DataTable de IVAs Repercutidos
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool ConsultaIVARepercutido()
        {
            // Returns one row per company, invoice number (numfra), VAT type and entry (asi). It
            // sums bimpo, iva, recargo, siicuotaaiem and siicuotacac and takes MAX of every other
            // column, so a value that differs between lines of the same group comes back as its
            // highest value. The constant columns ivaexen=0, tipo=1 and
            // proaplicar/pronodeduc/pronodeduc2=0 give these rows the same layout as the exempt
            // rows.
            var sSQL = new StringBuilder();
            // Stays false unless the data-access call below runs and reports success.
            var llOk = false;
            // Starts each call from a new table, so the shared field does not keep rows from an
            // earlier run when other parts of the class read it.
            _dtIVAReper = new DataTable();
            string sEntidadesCampos, sEntidadesTablas, sEntidadesIVARIrpf_Campos;
            // For the output-VAT model, the column fragment goes into {21}, straight after "AS
            // siiencadep" with no comma, so a non-empty fragment must bring its own leading comma.
            // The table fragment goes into {24}, after the fixed joins and before WHERE. The third
            // output is not read in this method.
            DatosCamposTablas(InformacionModelos.IVARepercutido, out sEntidadesCampos, out sEntidadesTablas,
                out sEntidadesIVARIrpf_Campos);
            string sFiltroAdicionales;
            // Builds the extra conditions against the invoice-number and account columns of
            // ivareper. They land in {28}, after the date and asiejepost conditions, so a
            // non-empty result has to start with its own connector.
            FiltrosAdicionales("iva.numfra", "iva.cuenta", out sFiltroAdicionales);
            // With both flags set, only a trailing T counts: "A123T" gives 'T' and anything else
            // gives 'N'. Otherwise the first non-blank character decides: " R45" gives 'R', "T9"
            // gives 'T' and "F1" gives 'N'. No MAX is needed because numfra is a GROUP BY column.
            var sTipoDoc = _llFactSer && _llSerFact ? DB.SQLIif("RIGHT(iva.numfra,1)='T'", "'T'", "'N'")
                                  : DB.SQLIif("LEFT(ltrim(rtrim(iva.numfra)),1)='R'", "'R'", DB.SQLIif("LEFT(ltrim(rtrim(iva.numfra)),1)='T'", "'T'", "'N'"));

            // Arguments map by position. {0}–{20} are 1/0 or defaulting expressions, {21}/{24} are
            // the entity fragments, and {22}/{23} are the COMUNES paises table, joined once for
            // the customer's country and once for the supplier's. {25} is the company filter,
            // {26}/{27} are inclusive bounds on iva.fecha and {28} holds the extra filters. A
            // stored siidoidec or siidoiope of 0 is reported as 1. For a customer with contado=1,
            // a non-empty iva.cif or iva.nombre overrides the master data, and nombre2 then also
            // takes iva.nombre. siiretarr is 1 when a retsopor row matches the company, account
            // and invoice.
            sSQL.AppendFormat(@"
                  SELECT iva.empresa, iva.numfra as factura, iva.tipo_iva, MAX(iva.fecha) AS fecha, MAX(iva.fechaoper) AS fechaoper, MAX(iva.cuenta) AS cuenta,
                  sum(iva.bimpo) AS bimpo, MAX(iva.porcen_iva) AS porcen_iva, sum(iva.iva) AS iva, MAX(iva.porcen_rec) AS porcen_rec, sum(iva.recargo) AS recargo,
                  MAX(iva.siiestado) as siiestado, MAX(iva.siitipenv) as siitipenv, MAX(iva.siiframod) as siiframod, MAX(iva.siiautoriz) as siiautoriz,MAX(iva.siidescope) as siidescope, 
                  MAX(iva.siiorifra) as siiorifra, MAX(iva.siiorieje) as siiorieje, MAX(iva.siioritip) as siioritip, MAX(iva.siiorimot) as siiorimot, MAX(iva.siiorican) as siiorican, 
                  MAX(iva.siiorifec) AS siiorifec, MAX(iva.siiorifop) AS siiorifop, MAX(iva.siioribas) as siioribas, MAX(iva.siioriiva) as siioriiva, MAX(iva.siiorirec) as siiorirec,
                  MAX(iva.siirectdat) as siirectdat,
                  MAX(iva.siinifsuc) as siinifsuc, MAX(iva.siirazsuc) as siirazsuc,  MAX(iva.tipo) as ivatipocomunitari,                      
                  MAX(cast(iva.siif2 as int)) as siif2, MAX(cast(iva.siif2id as int)) as siif2id, MAX({0}) AS siif1noid,
                  MAX(iva.siinumini) as siinumini, MAX(iva.siinumfin) as siinumfin, MAX(iva.siidoipla) as siidoipla, 
                  MAX({1}) AS siidoidec,
                  MAX({2}) AS siidoiope,  
                  max(iva.siiduaori) as siiduaori, max(iva.siiduafre) as siiduafre,
                  max(iva.siidua599) as siidua599, max(iva.siiduaclc) as siiduaclc, max(iva.siidualc) as siidualc,
                  max(iva.sii412jus) as sii412jus, max(iva.sii412fec) as sii412fec,
                  MAX(iva.siidevfra) as siidevfra, MAX(iva.siidevfec) AS siidevfec, MAX(iva.siidevfop) AS siidevfop, MAX(iva.siideveje) AS siideveje, MAX(iva.siidevbas) as siidevbas,  MAX(iva.siidevtpc) as siidevtpc, MAX(iva.siidevcuo) as siidevcuo, MAX(iva.siidevrec) as siidevrec,
                  MAX(iva.sii25pago) as sii25pago, MAX(iva.sii25tbien) AS sii25tbien, MAX(iva.sii25tdoc) AS sii25tdoc, MAX(iva.sii25prot) AS sii25prot, MAX(iva.sii25nota) AS sii25nota,
                  MAX({3}) AS siiprevio,
                  MAX({4}) AS critcaja,
                  MAX({5}) as comunitario, MAX(iva.asi) as asi, MAX(iva.finan) AS finan, MAX(iva.fecha) AS fecha_asi, cast(0 as bit) as ivaexen, 
                  MAX({6}) AS contado, MAX({7}) AS recargo_clipro, MAX(CONVERT(NVARCHAR(MAX), iva.siiexenta)) as siiexenta,  
                  MAX({8}) AS cif,
                  MAX({9}) AS nombre, 
                  MAX({10}) AS nombre2,   
                  MAX(coalesce(coalesce(con.direccion,coalesce(cli.direccion,pro.direccion)),'')) as direccion, MAX(coalesce(coalesce(con.poblacion,coalesce(cli.poblacion,pro.poblacion)),'')) as poblacion,
                  MAX(coalesce(coalesce(con.provincia,coalesce(cli.provincia,pro.provincia)),'')) as provincia, MAX(coalesce(coalesce(con.codpost,coalesce(cli.codpost,pro.codpost)),'')) as codpost, 
                  MAX(coalesce(coalesce(cli.pais,pro.pais),'')) as cod_pais, MAX(coalesce(coalesce(pais.letra,pais_pro.letra),'')) as letra_pais, MAX(coalesce(coalesce(pais.nombre,pais_pro.nombre),'')) as pais,
                  MAX(coalesce(cli.comunitari,coalesce(pro.comunitari,1))) as comunitario_c, MAX(coalesce(pro.comunitari,1)) as comunitario_pro, 
                  MAX(coalesce(asiento.numero,0)) AS asiento, MAX(coalesce(asiento.operacion,0)) AS operacion, MAX({11}) AS iva_serv, 
                  MAX({12}) AS iva_dedu,
                  MAX({13}) AS iva_cero, MAX({14}) AS iva_tipo,  MAX({15}) AS igic_impli, 
                  MAX(iva.siiframod) as siiframod, MAX(iva.siinumder) as siinumder, MAX(iva.siicasuex) as siicasuex, MAX(iva.siicaseca) as siicaseca, MAX(iva.siicanosu) as siicanosu, MAX(1) as tipo, 
                  cast(0 as bit) as proaplicar, cast(0 as bit) as pronodeduc, cast(0 as bit) as pronodeduc2,
                  {16} as tipodoc, max(iva.modiae) as epigrafe,
                  MAX(iva.guid_id) AS guid_id, MAX(coalesce(idfis.id_fiscal,1)) as idfiscal,
                  MAX({17}) AS siitercero, max(iva.tbtercero) AS tbtercero,
                  MAX({18}) AS siigas, MAX(cast(iva.siirecm as int)) AS siirecm,
                  MAX({19}) as siiretarr,
                  max(iva.siidoides) as siidoides, max(iva.siidoidoc) as siidoidoc,
                  sum(iva.siicuotaaiem) as siicuotaaiem, MAX(iva.siicac) as siicac, sum(iva.siicuotacac) as siicuotacac, CAST(MAX(CAST(iva.siiexencac as int)) AS BIT) as siiexencac, CAST(MAX(CAST(iva.siiregsuscac as int)) AS BIT) as siiregsuscac,
                  CAST(MAX(CAST(tipoiva.b_inv as int)) AS BIT) as bien_inv,                    
                  MAX({20}) AS siiencadep
                  {21}
                  FROM [multiples_ejercicios].dbo.ivareper iva 
                  INNER JOIN [multiples_ejercicios].dbo.cuentas c ON iva.cuenta = c.codigo 
                  LEFT JOIN [multiples_ejercicios].dbo.clientes  cli ON iva.cuenta = cli.codigo
                  LEFT JOIN {22}  pais ON pais.codigo = cli.pais 
                  LEFT JOIN [multiples_ejercicios].dbo.proveed  pro ON iva.cuenta = pro.codigo
                  LEFT JOIN {23}  pais_pro ON pais_pro.codigo = pro.pais 
                  LEFT JOIN [multiples_ejercicios].dbo.tipo_iva tipoiva ON tipoiva.codigo = iva.tipo_iva
                  LEFT JOIN [multiples_ejercicios].dbo.asientos asiento ON asiento.empresa = iva.empresa AND asiento.asi = iva.asi AND asiento.factura = iva.numfra
                  LEFT JOIN (@SEL empresa, factura, max(numero) as numero, max(letra) as letra 
                             From [multiples_ejercicios].dbo.c_albven Group by empresa, factura) as c_albvenagrup on iva.empresa = c_albvenagrup.empresa AND iva.numfra = c_albvenagrup.factura 
                  LEFT JOIN [multiples_ejercicios].dbo.c_albven c_albv ON c_albvenagrup.empresa = c_albv.empresa AND c_albvenagrup.numero = c_albv.numero and c_albvenagrup.letra = c_albv.letra
                  LEFT JOIN [multiples_ejercicios].dbo.contado  con ON c_albv.empresa = con.empresa AND c_albv.numero = con.numero AND c_albv.letra = con.letra AND con.tipo = 1 
                  LEFT JOIN [multiples_ejercicios].dbo.modidfis idfis ON iva.cuenta = idfis.cuenta
                  LEFT JOIN [multiples_ejercicios].dbo.retsopor ret ON iva.empresa = ret.empresa AND iva.cuenta = ret.cuenta AND iva.numfra = ret.numfra
                  {24}
                  WHERE {25}
                  and iva.fecha >= {26} and iva.fecha <= {27}
                  and asiejepost = 0    
                  {28}
                  GROUP BY iva.empresa, iva.numfra, iva.tipo_iva, iva.asi
                  ORDER BY empresa, factura",
                    DB.SQLIif("coalesce(iva.siif1noid, 0) = 1", "1", "0"),
                    DB.SQLIif("iva.siidoidec = 0", "1", "iva.siidoidec"),
                    DB.SQLIif("iva.siidoiope = 0", "1", "iva.siidoiope"),
                    DB.SQLIif("coalesce(iva.siiprevio, 0) = 1", "1", "0"),
                    DB.SQLIif("coalesce(iva.critcaja, 0) = 1", "1", "0"),
                    DB.SQLIif("coalesce(iva.comunitari,1) = 1", "1", "0"),
                    DB.SQLIif("cli.contado = 1", "1", "0"),
                    DB.SQLIif("cli.recargo = 1", "1", "0"),
                    DB.SQLIif("coalesce(cli.contado,0) = 1", DB.SQLIif("coalesce(iva.cif, '') != '' ", "iva.cif", "coalesce(cli.cif, pro.cif)"), "coalesce(cli.cif, pro.cif)"),
                    DB.SQLIif("coalesce(cli.contado,0) = 1", DB.SQLIif("coalesce(iva.nombre, '') != '' ", "iva.nombre", "coalesce(cli.nombre,pro.nombre)"), "coalesce(cli.nombre,pro.nombre)"),
                    DB.SQLIif("coalesce(cli.contado,0) = 1", DB.SQLIif("coalesce(iva.nombre, '') != '' ", "iva.nombre", "coalesce(cli.nombre2,pro.nombre2)"), "coalesce(cli.nombre2,pro.nombre2)"),
                    DB.SQLIif("tipoiva.inmovil = 1", "1", "0"),
                    DB.SQLIif("tipoiva.deduce = 1", "1", "0"),
                    DB.SQLIif("tipoiva.cero = 1", "1", "0"),
                    DB.SQLIif("tipoiva.tipo = 1", "1", "0"),
                    DB.SQLIif("tipoiva.igic_impli = 1", "1", "0"),
                    sTipoDoc,
                    DB.SQLIif("coalesce(iva.siitercero, 0) = 1", "1", "0"),
                    DB.SQLIif("coalesce(iva.siigas, 0) = 1", "1", "0"),
                    DB.SQLIif("coalesce(ret.empresa,'') != ''", "1", "0"),
                    DB.SQLIif("coalesce(iva.siiencadep, 1) = 1", "1", "0"),
                    sEntidadesCampos, 
                    DB.SQLDatabase("COMUNES", "paises"),
                    DB.SQLDatabase("COMUNES", "paises"),
                    sEntidadesTablas, 
                    EW_GLOBAL._Consolida("iva.Empresa", false, false, string.Empty),
                    DB.SQLString(_ConfiguracionFiltros._FechaMin, 0, ' ', false),
                    DB.SQLString(_ConfiguracionFiltros._FechaMax, 0, ' ', false),
                    sFiltroAdicionales);
            if (sSQL.Length > 0)
            {
                // Address fields prefer the contado record, then the customer, then the supplier,
                // and finally ''. The contado record is reached through c_albvenagrup, which
                // reduces an invoice's delivery notes to the highest numero and highest letra. The
                // SQL, the table and the results of _EjerciciosConsulta() and _Pantalla go to the
                // data layer, and its boolean becomes this method's result.
                llOk = _modeloFiscalLibrosBaseDA.ConsultaIVARepercutido(sSQL.ToString(), ref _dtIVAReper, _EjerciciosConsulta(), _Pantalla);
            }
            // Runs whether or not the query succeeded. The key is the current method's name read
            // through reflection, so renaming the method changes the key the captured table is
            // stored under.
            CapturarDatosTestingDataTable(MethodInfo.GetCurrentMethod().Name, _dtIVAReper);
            // Reports only the data-access outcome. The table itself is not checked for rows here.
            return llOk;
        }
        /// <summary>
        /// Consulta para la obtencion del DataTable de FacturasIVA_Exento  
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool ConsultaIVAExento()
        {
            // Returns one row per company, account, invoice, VAT type and entry. The account is
            // part of the grouping here, so one invoice number booked on two accounts yields two
            // rows. importe is summed and exposed as bimpo, alongside sums of iva, recargo and the
            // two cuota columns. Constants ivaexen=1, comunitario=0, critcaja=0 and finan=0 mark
            // these rows, while tipo comes from the data. fecha_asi falls back to fecha when it is
            // null.
            var sSQL = new StringBuilder();
            var llOk = false;
            // Reset for the same reason as _dtIVAReper, so the shared exempt table only holds this
            // run's rows.
            _dtIVAExen = new DataTable();
            string sEntidadesCampos, sEntidadesTablas, sEntidadesIVARIrpf_Campos;
            // Same call as in the output-VAT query but for the exempt model. Its column fragment
            // fills {1} right after siiencadep and its join fragment fills {4}.
            DatosCamposTablas(InformacionModelos.IvaExento, out sEntidadesCampos, out sEntidadesTablas,
                out sEntidadesIVARIrpf_Campos);
            string sFiltroAdicionales;
            // The invoice column of iva_exen is factura, not numfra, so the filters are built
            // against that name.
            FiltrosAdicionales("iva.factura", "iva.cuenta", out sFiltroAdicionales);
            // tipo is not a grouping column, so it is read with MAX, and only groups whose
            // MAX(tipo) is 2 can become 'R' or 'T'. For example, an invoice "R7" gives 'N' with
            // tipo 1 and 'R' with tipo 2. The suffix/prefix choice follows the same flags as the
            // output-VAT query.
            var sTipoDoc = _llFactSer && _llSerFact ? DB.SQLIif("MAX(iva.tipo) = 2 and RIGHT(ltrim(rtrim(iva.factura)),1)='T'", "'T'", "'N'")
                                  : DB.SQLIif("MAX(iva.tipo) = 2 and LEFT(ltrim(rtrim(iva.factura)),1)='R'", "'R'", DB.SQLIif("MAX(iva.tipo) = 2 and LEFT(ltrim(rtrim(iva.factura)),1)='T'", "'T'", "'N'"));
            // The first two characters of wc_cliente set the defaults for siidoidec and siidoiope
            // when they are stored as 0. With "43", account "43000001" gets 1 and "40000001" gets
            // 2. A value shorter than two characters, including a null that Convert.ToString turns
            // into an empty string, makes Substring throw.
            var sWc_Cliente = Convert.ToString(EW_GLOBAL._GetVariable("wc_cliente")).Substring(0, 2);
            // 21/05/2024 - Se pone un filtro mas restrictivo para su uso en el modelo 340 y que trae más registros de los necesario
            var sTipoFecha = @" ( (iva.tipo=1 AND iva.fecha_asi >= " + DB.SQLString(_ConfiguracionFiltros._FechaMin, 0, ' ', false) + " AND iva.fecha_asi <= " + DB.SQLString(_ConfiguracionFiltros._FechaMax, 0, ' ', false) + @") or  (iva.tipo!=1 AND iva.fecha >= " + DB.SQLString(_ConfiguracionFiltros._FechaMin, 0, ' ', false) + " AND iva.fecha <= " + DB.SQLString(_ConfiguracionFiltros._FechaMax, 0, ' ', false) + @") ) ";
            // The SQLIif fragments are joined into the format string itself, so their text passes
            // through AppendFormat parsing and must contain no braces. Placeholders are {0}
            // tipodoc, {1}/{4} entity fragments, {2}/{3} paises, {5} company filter, {6} extra
            // filters and {7} the date test. The WHERE uses {5}, then {7}, then {6}. In the date
            // test, tipo 1 rows are bounded by fecha_asi and all others by fecha, both inclusive.
            // A tipo 1 row with fecha before FechaMin but fecha_asi inside the range is kept.
            sSQL.AppendFormat(@"
                  SELECT iva.empresa, iva.factura as factura, iva.tipo_iva, MAX(iva.fecha) AS fecha, MAX(iva.fechaoper) AS fechaoper, MAX(iva.cuenta) AS cuenta,
                  sum(iva.importe) AS bimpo, MAX(iva.porcen_iva) AS porcen_iva, sum(iva.iva) AS iva, MAX(iva.porcen_rec) AS porcen_rec, sum(iva.recargo) AS recargo,
                  MAX(iva.siiestado) as siiestado, MAX(iva.siitipenv) as siitipenv, MAX(iva.siiframod) as siiframod, MAX(iva.siiautoriz) as siiautoriz,MAX(iva.siidescope) as siidescope,                   
                  MAX(iva.siifregis) as siifregis, max(iva.siidregis) as siidregis,
                  MAX(iva.siiorifra) as siiorifra, MAX(iva.siiorieje) as siiorieje, MAX(iva.siioritip) as siioritip, MAX(iva.siiorimot) as siiorimot, MAX(iva.siiorican) as siiorican, 
                  MAX(iva.siiorifec) AS siiorifec, MAX(iva.siiorifop) AS siiorifop, MAX(iva.siioribas) as siioribas, MAX(iva.siioriiva) as siioriiva, MAX(iva.siiorirec) as siiorirec,
                  MAX(iva.siirectdat) as siirectdat,                  
                  MAX(iva.siinifsuc) as siinifsuc, MAX(iva.siirazsuc) as siirazsuc, MAX(iva.tipo) as ivatipocomunitari,    
                  MAX(cast(iva.siif2 as int)) as siif2, MAX(cast(iva.siif2id as int)) as siif2id, MAX(" + DB.SQLIif("coalesce(iva.siif1noid, 0) = 1", "1", "0") + @") AS siif1noid,
                  MAX(iva.siinumini) as siinumini, MAX(iva.siinumfin) as siinumfin, MAX(0) as critcaja,                  
                  max(" + DB.SQLIif("iva.siidoidec = 0", DB.SQLIif("left(iva.cuenta,2)=" + DB.SQLString(sWc_Cliente, 0, ' ', false), "cast(1 as int)", "cast(2 as int)"), "iva.siidoidec") + @") AS siidoidec,
                  max(" + DB.SQLIif("iva.siidoiope = 0", DB.SQLIif("left(iva.cuenta,2)=" + DB.SQLString(sWc_Cliente, 0, ' ', false), "cast(1 as int)", "cast(2 as int)"), "iva.siidoiope") + @") AS siidoiope,  
                  max(iva.siiduaori) as siiduaori, max(iva.siiduafre) as siiduafre,
                  max(iva.siidua599) as siidua599, max(iva.siiduaclc) as siiduaclc, max(iva.siidualc) as siidualc,
                  max(iva.sii412jus) as sii412jus, max(iva.sii412fec) as sii412fec,
                  MAX(iva.siidevfra) as siidevfra, MAX(iva.siidevfec) AS siidevfec, MAX(iva.siidevfop) AS siidevfop, MAX(iva.siideveje) AS siideveje, MAX(iva.siidevbas) as siidevbas,  MAX(iva.siidevtpc) as siidevtpc, MAX(iva.siidevcuo) as siidevcuo, MAX(iva.siidevrec) as siidevrec,
                  MAX(iva.sii25pago) as sii25pago, MAX(iva.sii25tbien) AS sii25tbien, MAX(iva.sii25tdoc) AS sii25tdoc, MAX(iva.sii25prot) AS sii25prot, MAX(iva.sii25nota) AS sii25nota,
                  MAX(" + DB.SQLIif("coalesce(iva.siiprevio, 0) = 1", "1", "0") + @") AS siiprevio,
                  MAX(0) as comunitario, MAX(iva.asi) as asi, MAX(00000.00000000) AS finan, MAX(coalesce(iva.fecha_asi,iva.fecha)) AS fecha_asi, cast(1 as bit) as ivaexen, 
                  MAX(" + DB.SQLIif("cli.contado = 1", "1", "0") + @") AS contado, MAX(coalesce(cli.cif, pro.cif)) AS cif, MAX(coalesce(cli.nombre,pro.nombre)) AS nombre, MAX(coalesce(cli.nombre2,pro.nombre2)) AS nombre2,
                  MAX(coalesce(coalesce(con.direccion,coalesce(cli.direccion,pro.direccion)),'')) as direccion, MAX(coalesce(coalesce(con.poblacion,coalesce(cli.poblacion,pro.poblacion)),'')) as poblacion, 
                  MAX(coalesce(coalesce(con.provincia,coalesce(cli.provincia,pro.provincia)),'')) as provincia, MAX(coalesce(coalesce(con.codpost,coalesce(cli.codpost,pro.codpost)),'')) as codpost, 
                  MAX(coalesce(coalesce(cli.pais,pro.pais),'')) as cod_pais, MAX(coalesce(coalesce(pais.letra,pais_pro.letra),'')) as letra_pais, MAX(coalesce(coalesce(pais.nombre,pais_pro.nombre),'')) as pais, 
                  MAX(coalesce(cli.comunitari,coalesce(pro.comunitari,1))) as comunitario_c, MAX(coalesce(pro.comunitari,1)) as comunitario_pro, 
                  MAX(coalesce(cli.recargo,coalesce(pro.recargo,0))) as recargo_clipro,
                  MAX(coalesce(asiento.numero,0)) AS asiento, MAX(coalesce(asiento.operacion,0)) AS operacion, MAX(" + DB.SQLIif("tipoiva.inmovil = 1", "1", "0") + @") AS iva_serv,
                  MAX(" + DB.SQLIif("tipoiva.tipo = 1", "1", "0") + @") AS iva_tipo, MAX(" + DB.SQLIif("tipoiva.cero = 1", "1", "0") + @") AS iva_cero,
                  MAX(" + DB.SQLIif("tipoiva.deduce = 1", "1", "0") + @") AS iva_dedu,
                  MAX(iva.siiframod) as siiframod, MAX(iva.siinumder) as siinumder, MAX(iva.siicasuex) as siicasuex, MAX(iva.siicaseca) as siicaseca, MAX(iva.siicanosu) as siicanosu, MAX(iva.tipo) as tipo, 
                  cast(0 as bit) as proaplicar, cast(0 as bit) as pronodeduc, cast(0 as bit) as pronodeduc2,
                  {0} as tipodoc, max(iva.modclave) as modclave, max(" + DB.SQLIif("coalesce(iva.siitransf, 0) = 1", "1", "0") + @") AS siitransf,                   
                  MAX(" + DB.SQLIif("tipoiva.igic_impli = 1", "1", "0") + @") AS igic_impli,
                  max(iva.modiae) as epigrafe,
                  MAX(iva.guid_id) AS guid_id, MAX(coalesce(idfis.id_fiscal,1)) as idfiscal,
                  MAX(" + DB.SQLIif("coalesce(iva.siitercero, 0) = 1", "1", "0") + @") AS siitercero, max(iva.tbtercero) AS tbtercero, 
                  MAX(" + DB.SQLIif("coalesce(iva.siigas, 0) = 1", "1", "0") + @") AS siigas, MAX(cast(iva.siirecm as int)) AS siirecm,
                  max(iva.siidoipla) as siidoipla, max(iva.siidoides) as siidoides, max(iva.siidoidoc) as siidoidoc,
                  sum(iva.siicuotaaiem) as siicuotaaiem, MAX(iva.siicac) as siicac, sum(iva.siicuotacac) as siicuotacac, CAST(MAX(CAST(iva.siiexencac as int)) AS BIT) as siiexencac, CAST(MAX(CAST(iva.siiregsuscac as int)) AS BIT) as siiregsuscac,
                  CAST(MAX(CAST(tipoiva.b_inv as int)) AS BIT) as bien_inv,
                  MAX(" + DB.SQLIif("coalesce(iva.siiencadep, 1) = 1", "1", "0") + @") AS siiencadep
                  {1}
                  FROM [multiples_ejercicios].dbo.iva_exen iva
                  INNER JOIN [multiples_ejercicios].dbo.cuentas c ON iva.cuenta = c.codigo 
                  LEFT JOIN [multiples_ejercicios].dbo.clientes cli ON iva.cuenta = cli.codigo 
                  LEFT JOIN {2} pais ON pais.codigo = cli.pais 
                  LEFT JOIN [multiples_ejercicios].dbo.proveed pro ON iva.cuenta = pro.codigo 
                  LEFT JOIN {3} pais_pro ON pais_pro.codigo = pro.pais 
                  LEFT JOIN [multiples_ejercicios].dbo.tipo_iva tipoiva ON tipoiva.codigo = iva.tipo_iva 
                  LEFT JOIN [multiples_ejercicios].dbo.asientos asiento ON asiento.empresa = iva.empresa AND asiento.asi = iva.asi AND asiento.factura = iva.factura 
                  LEFT JOIN (@SEL empresa, factura, max(numero) as numero, max(letra) as letra 
                             From [multiples_ejercicios].dbo.c_albven Group by empresa, factura) as c_albvenagrup on iva.empresa = c_albvenagrup.empresa AND iva.factura = c_albvenagrup.factura 
                  LEFT JOIN [multiples_ejercicios].dbo.c_albven c_albv ON c_albvenagrup.empresa = c_albv.empresa AND c_albvenagrup.numero = c_albv.numero and c_albvenagrup.letra = c_albv.letra
                  LEFT JOIN [multiples_ejercicios].dbo.contado con ON c_albv.empresa = con.empresa AND c_albv.numero = con.numero AND c_albv.letra = con.letra AND con.tipo = 1 
                  LEFT JOIN [multiples_ejercicios].dbo.modidfis idfis On iva.cuenta = idfis.cuenta
                  {4}
                  WHERE {5}
                  and {7}    
                  {6}
                  GROUP BY iva.empresa, iva.cuenta, iva.factura, iva.tipo_iva, iva.asi 
                  ORDER BY empresa, factura, cuenta", sTipoDoc, sEntidadesCampos, DB.SQLDatabase("COMUNES", "paises"), 
                    DB.SQLDatabase("COMUNES", "paises"), sEntidadesTablas, EW_GLOBAL._Consolida("iva.Empresa", false, false, string.Empty),
                    sFiltroAdicionales, sTipoFecha);
            if (sSQL.Length > 0)
            {
                // Same data-access pattern as the output-VAT query: the table is filled by ref,
                // and the returned boolean is the method's result.
                llOk = _modeloFiscalLibrosBaseDA.ConsultaIVAExento(sSQL.ToString(), ref _dtIVAExen, _EjerciciosConsulta(), _Pantalla);
            }
            // Captured even after a failed query, keyed by this method's name.
            CapturarDatosTestingDataTable(MethodInfo.GetCurrentMethod().Name, _dtIVAExen);
            // Returns the data-access outcome, not whether any exempt rows were found.
            return llOk;
        }
        #endregion
    }
}
