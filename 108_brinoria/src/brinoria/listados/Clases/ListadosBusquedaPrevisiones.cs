/*
 * Builds and runs the query for a list of forecast collections or payments, for clients when the
 * type is "C" and for suppliers otherwise, and returns the rows as a DataTable. Several
 * constructors fill the private filter fields, or one constructor copies them from a
 * ListadosBusquedaPrevisionesParam. _DataTable reads those fields and appends range conditions to
 * a base SELECT, then adds conditions for the chosen state and an ORDER BY. It runs the SQL and
 * copies each nonzero remittance number into num_remesa. The parameter class only carries the same
 * values, including two that no other constructor can pass.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.db;

namespace brinoria.listados.Clases
{
    /// <summary>
    /// Listado Previsiones
    /// </summary>
    public class ListadosBusquedaPrevisiones:Listados
    {
        /// <summary>
        /// Issue-date range. When both ends are null, _DataTable adds no p.emision condition.
        /// </summary>
        private DateTime? dEmisionIni = null;
        private DateTime? dEmisionFin = null;
        /// <summary>
        /// Due-date range, filtered against p.vencim under the same both-null rule as the issue
        /// dates.
        /// </summary>
        private DateTime? dVencimIni = null;
        private DateTime? dVencimFin = null;
        /// <summary>
        /// Currency code. When not empty it filters p.divisa. Comparing it with _lcMonedaEmpresa
        /// picks p.importe or p.importediv for the amount range and for ordering.
        /// </summary>
        private string cDivisa = "";
        /// <summary>
        /// Bank range on p.banco. The condition is added when either end holds non-blank text.
        /// </summary>
        private string cBancoIni = "";
        private string cBancoFin = "";
        /// <summary>
        /// Forecast bank range on p.banco_prev, applied only to client queries.
        /// </summary>
        private string cBancoPrevIni = "";
        private string cBancoPrevFin = "";
        /// <summary>
        /// Account range, matched against p.cliente or p.proveedor depending on cTipoPrv.
        /// </summary>
        private string cCliProIni = "";
        private string cCliProFin = "";
        private string cFacturaIni = "";
        private string cFacturaFin = "";
        /// <summary>
        /// Exactly "C" selects the client query and the client-only filters. Any other value takes
        /// the supplier query, but the supplier SEPA filter and the ordering for the Todas state
        /// are added only when the value is exactly "P".
        /// </summary>
        private string cTipoPrv = "C";
        /// <summary>
        /// Amount range. The filter is skipped only while the start is 0 and the end equals the
        /// mask maximum, so any other pair adds it.
        /// </summary>
        private decimal nImporteIni = 0.00m;
        private decimal nImporteFin = 0.00m;
        /// <summary>
        /// Supplier SEPA choice. Todas adds no condition, SEPA_SCT requires r.csb true, and every
        /// other value requires r.csb false or null.
        /// </summary>
        private contabilidad.TipoEsquemaRemesaSepaPagos eTipoSepaPagos = contabilidad.TipoEsquemaRemesaSepaPagos.Todos;
        /// <summary>
        /// Value matched against p.siiframod for client queries when not empty. Like lRecc, it is
        /// set only from a ListadosBusquedaPrevisionesParam.
        /// </summary>
        private string cNumFraExped = "";
        /// <summary>
        /// Company currency, read from the global variable wc_moneda and trimmed when the instance
        /// is created. A forecast currency equal to it means amounts are compared and sorted on
        /// p.importe, otherwise on p.importediv.
        /// </summary>
        private string _lcMonedaEmpresa = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim();

        //Mascara para los importes
        private ewbase.ewMascara loMascaraImport = new ewbase.ewMascara(global.Diccionarios.KeyDiccionarioMascara.wc_grantotal);

        /// <summary>
        /// State handled by the switch in _DataTable. Pendientes applies when a constructor does
        /// not set it.
        /// </summary>
        private contabilidad.eEstadoPrevisiones eEstado = contabilidad.eEstadoPrevisiones.Pendientes;
        /// <summary>
        /// Client SEPA scheme. Ninguno adds no condition, and any other value requires r.csb true
        /// and a mandate of that scheme.
        /// </summary>
        private contabilidad.TipoEsquemaRemesaSepa eTipoSepa = contabilidad.TipoEsquemaRemesaSepa.Ninguno;
        /// <summary>
        /// Null leaves p.recc unfiltered, while true or false requires that value. Only the
        /// constructor taking a ListadosBusquedaPrevisionesParam sets it.
        /// </summary>
        private bool? lRecc = null;

        /// <summary>
        /// Constructor sin parámetros.
        /// </summary>
        public ListadosBusquedaPrevisiones()
        {
            // Starting the end at the mask maximum, with the start at 0, makes _DataTable skip the
            // amount filter by default.
            nImporteFin = Convert.ToDecimal(loMascaraImport._Rango_Max);
        }

        /// <summary>
        /// Constructor para el listado de previsiones de Clientes. Compatibilidad con versiones antiguas y llamadas desde otros módulos.
        /// </summary>
        /// <param name="tdFechaIni"></param>
        /// <param name="tdFechaFin"></param>
        /// <param name="tcDivisa"></param>
        /// <param name="tcBancoIni"></param>
        /// <param name="tcBancoFin"></param>
        /// <param name="tcCliProIni"></param>
        /// <param name="tcCliProFin"></param>
        /// <param name="teEstado"></param>
        /// <param name="tcTipoPrv"></param>
        public ListadosBusquedaPrevisiones(DateTime? tdFechaIni = null, DateTime? tdFechaFin = null, string tcDivisa = "", string tcBancoIni = "", string tcBancoFin = "", 
            string tcCliProIni = "", string tcCliProFin = "", contabilidad.eEstadoPrevisiones teEstado = contabilidad.eEstadoPrevisiones.Pendientes, string tcTipoPrv = "C")
        {
            // This older form sets only due dates, currency, banks, accounts, state and type.
            // Issue dates and invoices keep their field defaults; the amount range spans 0 to the
            // mask maximum.
            nImporteFin = Convert.ToDecimal(loMascaraImport._Rango_Max);
            dVencimIni = tdFechaIni;
            dVencimFin = tdFechaFin;
            cDivisa = tcDivisa;
            cBancoIni = tcBancoIni;
            cBancoFin = tcBancoFin;
            cCliProIni = tcCliProIni;
            cCliProFin = tcCliProFin;
            eEstado = teEstado;
            cTipoPrv = tcTipoPrv;
        }

        /// <summary>
        /// Constructor para el listado de previsiones de Clientes
        /// </summary>
        /// <param name="tcCliProIni"></param>
        /// <param name="tcCliProFin"></param>
        /// <param name="tcBancoIni"></param>
        /// <param name="tcBancoFin"></param>
        /// <param name="tdEmisionIni"></param>
        /// <param name="tdEmisionFin"></param>
        /// <param name="tdVencimIni"></param>
        /// <param name="tdVencimFin"></param>
        /// <param name="tcFacturaIni"></param>
        /// <param name="tcFacturaFin"></param>
        /// <param name="tnImporteIni"></param>
        /// <param name="tnImporteFin"></param>
        /// <param name="teTipoSepa"></param>
        /// <param name="tcDivisa"></param>
        /// <param name="teEstado"></param>
        /// <param name="tcTipoPrv"></param>
        public ListadosBusquedaPrevisiones(string tcCliProIni = "", string tcCliProFin = "", string tcBancoIni = "", string tcBancoFin = "", DateTime? tdEmisionIni = null,
           DateTime? tdEmisionFin = null, DateTime? tdVencimIni = null, DateTime? tdVencimFin = null, string tcFacturaIni = "", string tcFacturaFin = "", decimal tnImporteIni = 0.00m,
            decimal tnImporteFin = 9999999.99m, contabilidad.TipoEsquemaRemesaSepaPagos teTipoSepa = contabilidad.TipoEsquemaRemesaSepaPagos.Ninguno, string tcDivisa = "",contabilidad.eEstadoPrevisiones teEstado = contabilidad.eEstadoPrevisiones.Pendientes, string tcTipoPrv = "P")
        {
            cCliProIni = tcCliProIni;
            cCliProFin = tcCliProFin;
            cBancoIni = tcBancoIni;
            cBancoFin = tcBancoFin;
            dEmisionIni = tdEmisionIni;
            dEmisionFin = tdEmisionFin;
            dVencimIni = tdVencimIni;
            dVencimFin = tdVencimFin;
            cFacturaIni = tcFacturaIni;
            cFacturaFin = tcFacturaFin;
            nImporteIni = tnImporteIni;
            nImporteFin = tnImporteFin;
            eTipoSepaPagos = teTipoSepa;
            cDivisa = tcDivisa;
            eEstado = teEstado;
            cTipoPrv = tcTipoPrv;
        }


        /// <summary>
        /// Constructor para el listado de previsiones de Clientes
        /// </summary>
        /// <param name="tcCliProIni"></param>
        /// <param name="tcCliProFin"></param>
        /// <param name="tcBancoIni"></param>
        /// <param name="tcBancoFin"></param>
        /// <param name="tcBancoPrevIni"></param>
        /// <param name="tcBancoPrevFin"></param>
        /// <param name="tdEmisionIni"></param>
	/// <param name="tdEmisionFin"></param>
        /// <param name="tdVencimIni"></param>
        /// <param name="tdVencimFin"></param>
        /// <param name="tcFacturaIni"></param>
        /// <param name="tcFacturaFin"></param>
        /// <param name="tnImporteIni"></param>
        /// <param name="tnImporteFin"></param>
        /// <param name="teTipoSepa"></param>
        /// <param name="tcDivisa"></param>
        /// <param name="teEstado"></param>
        /// <param name="tcTipoPrv"></param>
        public ListadosBusquedaPrevisiones(string tcCliProIni = "", string tcCliProFin = "", string tcBancoIni = "", string tcBancoFin = "",
            string tcBancoPrevIni = "", string tcBancoPrevFin = "", DateTime? tdEmisionIni = null,
           DateTime? tdEmisionFin = null, DateTime? tdVencimIni = null, DateTime? tdVencimFin = null, string tcFacturaIni = "", string tcFacturaFin = "", decimal tnImporteIni = 0.00m,
            decimal tnImporteFin = 9999999.99m, contabilidad.TipoEsquemaRemesaSepa teTipoSepa = contabilidad.TipoEsquemaRemesaSepa.Ninguno, string tcDivisa = "", contabilidad.eEstadoPrevisiones teEstado = contabilidad.eEstadoPrevisiones.Pendientes, string tcTipoPrv = "C")
        {     
            cCliProIni = tcCliProIni;
            cCliProFin = tcCliProFin;
            cBancoIni = tcBancoIni;
            cBancoFin = tcBancoFin;
            cBancoPrevIni = tcBancoPrevIni;
            cBancoPrevFin = tcBancoPrevFin;
            dEmisionIni = tdEmisionIni;
            dEmisionFin = tdEmisionFin;
            dVencimIni = tdVencimIni;
            dVencimFin = tdVencimFin;
            cFacturaIni = tcFacturaIni;
            cFacturaFin = tcFacturaFin;
            nImporteIni = tnImporteIni;
            nImporteFin = tnImporteFin;
            eTipoSepa = teTipoSepa;
            cDivisa = tcDivisa;
            eEstado = teEstado;
            cTipoPrv = tcTipoPrv;

        }

        /// <summary>
        /// Constructor para el listado de previsiones de Clientes.
        /// </summary>
        public ListadosBusquedaPrevisiones(ListadosBusquedaPrevisionesParam toParam)
        {
            // Copies every value from toParam, which must not be null, including the recc flag and
            // siiframod value that no other constructor sets. Amounts are taken as given, so the
            // parameter default of 9999999.99 adds an amount filter unless it equals the mask
            // maximum.
            cCliProIni = toParam._CliProIni;
            cCliProFin = toParam._CliProFin;
            cBancoIni = toParam._BancoIni;
            cBancoFin = toParam._BancoFin;
            cBancoPrevIni = toParam._BancoPrevIni;
            cBancoPrevFin = toParam._BancoPrevFin;
            dEmisionIni = toParam._EmisionIni;
            dEmisionFin = toParam._EmisionFin;
            dVencimIni = toParam._VencimIni;
            dVencimFin = toParam._VencimFin;
            cFacturaIni = toParam._FacturaIni;
            cFacturaFin = toParam._FacturaFin;
            nImporteIni = toParam._ImporteIni;
            nImporteFin = toParam._ImporteFin;
            eTipoSepa = toParam._TipoSepa;
            eTipoSepaPagos = toParam._TipoSepaPago;
            cDivisa = toParam._Divisa;
            eEstado = toParam._Estado;
            cTipoPrv = toParam._TipoPrv;
            lRecc = toParam._Recc;
            cNumFraExped = toParam._NumFraExped;
        } //contructor con el objeto que traduce los parametros

        /// <summary>
        /// Crea un DataTable con los datos necesarios para generar lacartera de previsiones de Clientes o Proveedores
        /// </summary>
        /// <returns></returns>
        public override System.Data.DataTable _DataTable()
        {
            // Filters are collected in lcFiltros and appended after the base SELECT, whose WHERE
            // clause comes from _Consolida, so every filter can begin with and. State conditions
            // follow the filters, and ORDER BY comes last because no condition may follow it.
            DataTable ldt_return = new DataTable();
            string lcSql = "";
            string lcFiltros = "";

            // String ranges use both bounds as given once either bound holds non-blank text. For
            // example, codes 430 to 439 give p.cliente >= 430 and p.cliente <= 439, with each
            // value passed through DB.SQLString.
            if (!string.IsNullOrWhiteSpace(String.Concat(cCliProIni, cCliProFin)))
            {
                if (cTipoPrv=="C")
                {
                    lcFiltros += " and p.cliente >= " + DB.SQLString(cCliProIni) + " and p.cliente <=" + DB.SQLString(cCliProFin);
                }
                else
                {
                    lcFiltros += " and p.proveedor >= " + DB.SQLString(cCliProIni) + " and p.proveedor <=" + DB.SQLString(cCliProFin);
                }
            }

            if (!string.IsNullOrWhiteSpace(String.Concat(cBancoIni, cBancoFin)))
            {
                lcFiltros += " and p.banco >= " + DB.SQLString(cBancoIni) + " and p.banco <=" + DB.SQLString(cBancoFin);
            }

            // Only client queries use the forecast bank range; for suppliers it is ignored even
            // when set.
            if (cTipoPrv == "C" && !string.IsNullOrWhiteSpace(String.Concat(cBancoPrevIni, cBancoPrevFin)))
            {
                lcFiltros += " and p.banco_prev >= " + DB.SQLString(cBancoPrevIni) + " and p.banco_prev <=" + DB.SQLString(cBancoPrevFin);
            }

            // Convert.ToString of a null DateTime? returns an empty string, so the date condition
            // is added only when at least one end is set.
            if (!string.IsNullOrWhiteSpace(String.Concat(Convert.ToString(dEmisionIni), Convert.ToString(dEmisionFin))))
            {
                lcFiltros += " and p.emision >= " + DB.SQLString(dEmisionIni) + " and p.emision <=" + DB.SQLString(dEmisionFin);
            }

            if (!string.IsNullOrWhiteSpace(String.Concat(Convert.ToString(dVencimIni), Convert.ToString(dVencimFin))))
            {
                lcFiltros += " and p.vencim >= " + DB.SQLString(dVencimIni) + " and p.vencim <=" + DB.SQLString(dVencimFin);
            }

            if (!string.IsNullOrWhiteSpace(String.Concat(cFacturaIni, cFacturaFin)))
            {
                lcFiltros += " and p.factura >= " + DB.SQLString(cFacturaIni) + " and p.factura <=" + DB.SQLString(cFacturaFin);
            }

            // The amount column follows the currency. When cDivisa equals the company currency,
            // amounts are compared on p.importe, otherwise on p.importediv.
            if (nImporteIni != 0.00m || nImporteFin != loMascaraImport._Rango_Max)
            {
                if (cDivisa == _lcMonedaEmpresa)
                {
                    lcFiltros += " and p.importe >= " + DB.SQLString(nImporteIni) + " and p.importe <=" + DB.SQLString(nImporteFin);
                }
                else
                {
                    lcFiltros += " and p.importediv >= " + DB.SQLString(nImporteIni) + " and p.importediv <=" + DB.SQLString(nImporteFin);
                }
            }

            if (!String.IsNullOrEmpty(cDivisa))
            { 
                lcFiltros +=" and p.divisa = " + DB.SQLString(cDivisa);
            }

            // The client row r must have csb true and the mandate m must be of the chosen scheme,
            // compared by the enum's Int16 value. A forecast with no matching mandate has a null
            // m.tipo and so drops out.
            if ( cTipoPrv=="C" && eTipoSepa != contabilidad.TipoEsquemaRemesaSepa.Ninguno)
            {
                lcFiltros += " and r.csb = " + DB.SQLTrue() + " and m.tipo = " + DB.SQLString(Convert.ToInt16(eTipoSepa));
            }

            // Filters on the csb column of the supplier accounts joined as r. SEPA_SCT keeps rows
            // with csb true, and any other value except Todas keeps rows where csb is false or
            // null.
            if (cTipoPrv == "P" && (eTipoSepaPagos != contabilidad.TipoEsquemaRemesaSepaPagos.Todos))
            {
                if (eTipoSepaPagos == contabilidad.TipoEsquemaRemesaSepaPagos.SEPA_SCT)
                {
                    lcFiltros += " and (r.csb = " + DB.SQLTrue() + ") ";
                }
                else
                {
                    lcFiltros += " and (r.csb = " + DB.SQLFalse() + " or r.csb is null) ";
                }
            }

            //Evaluar si afecta o no a reconocidos.
            if (lRecc != null)
                lcFiltros += " and p.recc = " + ((bool)lRecc ? brinoria.db.DB.SQLTrue() : brinoria.db.DB.SQLFalse());

            //Bug 29347 28/2/2019
            if (cTipoPrv == "C" && !String.IsNullOrEmpty(cNumFraExped))
            {
                lcFiltros += " and p.siiframod = " + DB.SQLString(cNumFraExped);
            }

       
            
                   
            // The client query marks each row unselected in sel and adds working columns. impago
            // is a bit from the S flag. cobrada is true when refundir is set or asiento is 1, or
            // when asiento is 0 with a bank and no refundir. entrega and divisa_entrega start at
            // zero with four decimals, and num_remesa starts empty. nomsepa maps mandate types 1,
            // 2 and 3 to CORE, B2B and CORE1. fnombre joins the payment form code and name when
            // the form exists.
            if (cTipoPrv=="C")
            {
                // para clientes
                lcSql = "SELECT " + DB.SQLFalse() +
                        "as sel, p.empresa, p.periodo, p.cliente, r.nombre, p.factura, p.orden, p.emision, p.vencim, p.banco, p.banco_prev, p.cobro, p.importe, " +
                        "p.divisa, p.importediv as divisa_importe, p.pendiente, p.impagado, p.cambio, p.refundir, " +
                        "(CASE WHEN p.impago='S' THEN cast(1 as bit) ELSE cast(0 as bit) END) AS impago, " +
                        DB.SQLIif("p.refundir != '' OR p.asiento = 1" , DB.SQLTrue(), DB.SQLIif( "p.asiento = 0 and p.banco != '' and p.refundir = ''" , DB.SQLTrue(), DB.SQLFalse())) + 
                        " as cobrada, "+
                        " 000000000000000.0000 as entrega, 000000000000000.0000 as divisa_entrega, p.pagare, p.remesa, '' as num_remesa, " +
                        "isNull(p.f_pago, '') as fpago,  p.mandato, m.tipo as tiposepa, " + DB.SQLIif("m.tipo=1", DB.SQLString("CORE"), DB.SQLIif("m.tipo=2", DB.SQLString("B2B"), DB.SQLIif("m.tipo=3", DB.SQLString("CORE1"), DB.SQLString("")))) + " as nomsepa, "+
                        DB.SQLIif("f.codigo is null", "''", "p.f_pago + ' - ' + f.nombre") + " as fnombre, p.referencia, p.siiframod " +
                        "FROM " + DB.SQLDatabase("COMUNES", "PREVI_CL") + " p " +                        "LEFT JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " r ON p.CLIENTE=r.CODIGO " +

                        "LEFT JOIN " + DB.SQLDatabase("COMUNES", "MANDATOS") + " m ON p.cliente=m.cliente and p.mandato=m.mandato " +
                        "LEFT JOIN " + DB.SQLDatabase("GESTION", "FPAG") + " f ON f.codigo = p.f_pago " +
                        "WHERE " + global.EW_GLOBAL._Consolida("p.EMPRESA", false, false);
                         
            }
            else
            {
                // para proveedores
                 lcSql = "SELECT " + DB.SQLFalse() +
                         " as sel, p.empresa, p.periodo, p.proveedor, r.nombre, p.factura, p.numereb as orden, p.emision, p.vencim, p.banco," +
                         " p.importe, p.divisa, p.importediv as divisa_importe, p.pendiente, p.cambio, p.refundir, " +
                         DB.SQLIif("p.refundir != '' OR p.pagada = 'S'", DB.SQLTrue(), DB.SQLFalse()) + " as pagada,  000000000000000.0000 as entrega, " +
                        "000000000000000.0000 as divisa_entrega, p.num_pag, p.remesa, '' as num_remesa, isNull(tipopag, '') as fpago, " +
                        DB.SQLIif("f.codigo is null", "''", " tipopag + ' - ' + f.nombre") + " as fnombre, p.referencia" + 
                        " FROM " + DB.SQLDatabase("COMUNES", "PREVIS") + " p INNER JOIN " + contabilidad.CONTABILIDAD._CuentasProveedores("codigo,nombre,csb") + " r ON p.PROVEEDOR = r.CODIGO " +
                        "LEFT JOIN " + DB.SQLDatabase("GESTION", "FPAG") + " f ON f.codigo = tipopag " +
                        "WHERE " + global.EW_GLOBAL._Consolida("p.EMPRESA", false, false);
            }
                
            // Filters go straight after the WHERE condition. The supplier query names p.numereb as
            // orden and computes pagada from refundir or the S flag. It uses an inner join with
            // the supplier accounts, so forecasts whose supplier has no account row are left out.
            lcSql += lcFiltros;

            //estado
            switch (eEstado)
            {
                // Todas adds no state condition. For type "P" it sorts by amount, invoice,
                // supplier, numereb and due date; client ordering is added after the switch.
                case contabilidad.eEstadoPrevisiones.Todas:

                    if (cTipoPrv=="P")
                    {
                        if (cDivisa == _lcMonedaEmpresa)
                        {
                            lcSql += " order by p.importe, p.factura, p.proveedor, p.numereb, p.vencim "; 
                        }
                        else
                        {
                            lcSql += " order by p.importediv, p.factura, p.proveedor, p.numereb, p.vencim ";
                         }
                    }
                    break;

                // Client pending rows have empty refundir, asi, banco and pagare, with impagado 0
                // and remesa 0. Supplier pending rows need empty refundir, asi and num_pag, remesa
                // 0, and pagada other than S.
                case contabilidad.eEstadoPrevisiones.Pendientes:
                    
                    if (cTipoPrv == "C")
                    {
                        lcSql += " and p.refundir='' and p.asi='' and p.impagado=0 and p.banco='' and p.pagare='' and p.remesa=0 ";
                    }
                    else
                    {
                        lcSql += " and (p.refundir='' and p.asi='' and p.pagada<>'S' and p.remesa=0 and  p.num_pag='') ";
                        
                        // Supplier ordering is appended right after the conditions, because
                        // nothing else is added for suppliers.
                        if (cDivisa == _lcMonedaEmpresa)
                        {
                            lcSql += " order by p.importe, p.vencim, p.factura, p.numereb";
                        }
                        else
                        {
                            lcSql += " order by p.importediv , p.vencim, p.factura, p.numereb";
                         }
                    }
                    break;

                // Selects rows with a pagare set for clients, or with a num_pag for suppliers.
                case contabilidad.eEstadoPrevisiones.IncluidasPagare:
                    if (cTipoPrv=="C")
                    {
                        lcSql += " and p.pagare<>'' ";
                    }
                    else
                    {
                        lcSql += " and p.num_pag<>'' ";
                    }
                                        
                    break;

                // Any nonzero p.remesa marks the forecast as part of a remittance, for either
                // type.
                case contabilidad.eEstadoPrevisiones.IncluidasRemesa:
                    lcSql += " and p.remesa<>0 ";
                    break;

                // Client rows qualify with refundir or asi set, or with asiento 0, a bank and no
                // refundir. Supplier rows qualify with refundir or asi set, or pagada S.
                case contabilidad.eEstadoPrevisiones.Cobradas:
                    if (cTipoPrv == "C")
                    {
                        lcSql += " and ((p.refundir!='' or p.asi!='') or (p.asiento = 0 and p.banco != '' and p.refundir ='')) ";
                    }
                    else
                    {
                        lcSql += " and (p.refundir!='' or p.asi!='' or p.pagada='S') ";
                        if (cDivisa == _lcMonedaEmpresa)
                        {
                            lcSql += " order by p.importe, p.factura, p.proveedor, p.numereb, p.vencim ";
                        }
                        else
                        {
                            lcSql += " order by p.importediv, p.factura, p.proveedor, p.numereb, p.vencim ";
                         }
                    }
                    break;
            }
            // Client ordering is added here for every state, after any state condition, by amount
            // column, invoice, orden and due date. The supplier states IncluidasPagare and
            // IncluidasRemesa get no ORDER BY.
            if (cTipoPrv=="C")
            {
                if (cDivisa == _lcMonedaEmpresa)
                    {
                        lcSql += " order by p.importe, p.factura, p.orden, p.vencim ";
                    }
                    else
                    {
                        lcSql += " order by p.importediv, p.factura, p.orden, p.vencim ";
                     }
            }

            // The result arrives through the ref parameter, so ldt_return is checked for null and
            // for rows before the loop.
            DB.SQLExec(lcSql, ref ldt_return);

            //crear la columna num_remesa para no tener que volver a buscarla más adelante
            if (ldt_return != null && ldt_return.Rows.Count > 0)
            {
                foreach(DataRow loRow in ldt_return.Rows)
                {
                    // For example, a row with remesa 57 gets num_remesa 57, while remesa 0 keeps
                    // the empty text from the SELECT.
                    Int32 n = Convert.ToInt32(loRow["remesa"]);
                    if (n!=0)
                    {
                        loRow[ "num_remesa" ] = n;
                    }
                }
            }

            return ldt_return;
        }
    }

    /// <summary>
    /// Clase para alojar los múltiples parámetros de las previsiones y poder unificarlos y reducirlos en un constructor.
    /// </summary>
    public class ListadosBusquedaPrevisionesParam
    {
        /// <summary>
        /// These defaults match the list class, except the amount end of 9999999.99. The only
        /// constructor below assigns every property, so these values are always replaced at
        /// construction.
        /// </summary>
        private DateTime? _dEmisionIni = null;
        private DateTime? _dEmisionFin = null;
        private DateTime? _dVencimIni = null;
        private DateTime? _dVencimFin = null;
        private string _cCliProIni = "";
        private string _cCliProFin = "";
        private string _cBancoIni = "";
        private string _cBancoFin = "";
        private string _cBancoPrevIni = "";
        private string _cBancoPrevFin = "";
        private string _cFacturaIni = "";
        private string _cFacturaFin = "";
        private decimal _cImporteIni = 0.00m;
        private decimal _cImporteFin = 9999999.99m;
        private contabilidad.TipoEsquemaRemesaSepa _teTipoSepa = contabilidad.TipoEsquemaRemesaSepa.Ninguno;
        private contabilidad.TipoEsquemaRemesaSepaPagos _teTipoSepaPagos = contabilidad.TipoEsquemaRemesaSepaPagos.Todos;
        private string _cDivisa = "";
        private contabilidad.eEstadoPrevisiones _teEstado = contabilidad.eEstadoPrevisiones.Pendientes;
        private string _cTipoPrv = "C";
        private bool? _lRecc = null;
        private string _cNumFraExped = "";


        /// <summary>
        /// Each property reads and writes its backing field with no checks, so ranges, types and
        /// nulls pass through unchanged to ListadosBusquedaPrevisiones.
        /// </summary>
        public string _CliProIni
        {
            get
            {
                return _cCliProIni;
            }

            set
            {
                _cCliProIni = value;
            }
        }

        public string _CliProFin
        {
            get
            {
                return _cCliProFin;
            }

            set
            {
                _cCliProFin = value;
            }
        }

        public string _BancoIni
        {
            get
            {
                return _cBancoIni;
            }

            set
            {
                _cBancoIni = value;
            }
        }

        public string _BancoFin
        {
            get
            {
                return _cBancoFin;
            }

            set
            {
                _cBancoFin = value;
            }
        }

        public string _BancoPrevIni
        {
            get
            {
                return _cBancoPrevIni;
            }

            set
            {
                _cBancoPrevIni = value;
            }
        }

        public string _BancoPrevFin
        {
            get
            {
                return _cBancoPrevFin;
            }

            set
            {
                _cBancoPrevFin = value;
            }
        }

        public DateTime? _EmisionIni
        {
            get
            {
                return _dEmisionIni;
            }

            set
            {
                _dEmisionIni = value;
            }
        }

        public DateTime? _EmisionFin
        {
            get
            {
                return _dEmisionFin;
            }

            set
            {
                _dEmisionFin = value;
            }
        }

        public DateTime? _VencimIni
        {
            get
            {
                return _dVencimIni;
            }

            set
            {
                _dVencimIni = value;
            }
        }

        public DateTime? _VencimFin
        {
            get
            {
                return _dVencimFin;
            }

            set
            {
                _dVencimFin = value;
            }
        }

        public string _FacturaIni
        {
            get
            {
                return _cFacturaIni;
            }

            set
            {
                _cFacturaIni = value;
            }
        }

        public string _FacturaFin
        {
            get
            {
                return _cFacturaFin;
            }

            set
            {
                _cFacturaFin = value;
            }
        }

        public decimal _ImporteIni
        {
            get
            {
                return _cImporteIni;
            }

            set
            {
                _cImporteIni = value;
            }
        }

        public decimal _ImporteFin
        {
            get
            {
                return _cImporteFin;
            }

            set
            {
                _cImporteFin = value;
            }
        }

        public contabilidad.TipoEsquemaRemesaSepa _TipoSepa
        {
            get
            {
                return _teTipoSepa;
            }

            set
            {
                _teTipoSepa = value;
            }
        }
        /// <summary>
        /// Used only when the type is "P", while _TipoSepa above is used only when the type is "C".
        /// </summary>
        public contabilidad.TipoEsquemaRemesaSepaPagos _TipoSepaPago
        {
            get
            {
                return _teTipoSepaPagos;
            }

            set
            {
                _teTipoSepaPagos = value;
            }
        }

        public string _Divisa
        {
            get
            {
                return _cDivisa;
            }

            set
            {
                _cDivisa = value;
            }
        }

        public contabilidad.eEstadoPrevisiones _Estado
        {
            get
            {
                return _teEstado;
            }

            set
            {
                _teEstado = value;
            }
        }

        public string _TipoPrv
        {
            get
            {
                return _cTipoPrv;
            }

            set
            {
                _cTipoPrv = value;
            }
        }

        /// <summary>
        /// Carried to lRecc, where null means no p.recc filter.
        /// </summary>
        public bool? _Recc
        {
            get
            {
                return _lRecc;
            }

            set
            {
                _lRecc = value;
            }
        }

        /// <summary>
        /// Carried to cNumFraExped and used only for client queries when not empty.
        /// </summary>
        public string _NumFraExped
        {
            get
            {
                return _cNumFraExped;
            }

            set
            {
                _cNumFraExped = value;
            }
        }


        /// <summary>
        /// Constructor que encapsula los parametros del resto de otros constructores.
        /// </summary>
        public ListadosBusquedaPrevisionesParam(string tcCliProIni, string tcCliProFin, string tcBancoIni, string tcBancoFin,
            string tcBancoPrevIni, string tcBancoPrevFin, DateTime? tdEmisionIni, DateTime? tdEmisionFin, DateTime? tdVencimIni,
            DateTime? tdVencimFin, string tcFacturaIni, string tcFacturaFin, decimal dImporteIni,
            decimal dImporteFin, contabilidad.TipoEsquemaRemesaSepa tTipoSepa, contabilidad.TipoEsquemaRemesaSepaPagos tTipoSepaPagos, string tcDivisa,
            contabilidad.eEstadoPrevisiones tEstado, string tcTipoPrv, bool? tlRecc, string tcNumFraExped)
        {
            // All 21 values are required and stored through the properties.
            // ListadosBusquedaPrevisiones(toParam) then reads them back one by one.
            _CliProIni = tcCliProIni;
            _CliProFin = tcCliProFin;
            _BancoIni = tcBancoIni;
            _BancoFin = tcBancoFin;
            _BancoPrevIni = tcBancoPrevIni;
            _BancoPrevFin = tcBancoPrevFin;
            _EmisionIni = tdEmisionIni;
            _EmisionFin = tdEmisionFin;
            _VencimIni = tdVencimIni;
            _VencimFin = tdVencimFin;
            _FacturaIni = tcFacturaIni;
            _FacturaFin = tcFacturaFin;
            _ImporteIni = dImporteIni;
            _ImporteFin = dImporteFin;
            _TipoSepa = tTipoSepa;
            _TipoSepaPago = tTipoSepaPagos;
            _Divisa = tcDivisa;
            _Estado = tEstado;
            _TipoPrv = tcTipoPrv;
            _Recc = tlRecc;
            _NumFraExped = tcNumFraExped;
        }
    }

}
