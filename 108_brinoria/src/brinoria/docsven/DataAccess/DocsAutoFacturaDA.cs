/*
 * Reads and writes supplier invoice and self-invoice records through the DB helper. The
 * renumbering method first looks up the accounting entry linked to the old number in c_albcom,
 * then changes the number in previsions, entries, delivery notes, invoices, VAT, withholding and
 * related tables, plus offline control tables when that module is active. Self-invoice records in
 * autofactur are found by company and number or by guid, always joined to c_factucom, and the
 * create-or-update method uses the number lookup to pick insert or update. Other methods return
 * surcharge and withholding totals, the series flagged for self-invoices and an article's family.
 */
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docscompra;
using brinoria.ewbase.DataAccess;
using brinoria.functions;
using brinoria.global;
using brinoria.global.Diccionarios;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace brinoria.docsven.DataAccess
{
    [ExcludeFromCodeCoverage]
    public class DocsAutoFacturaDA : BaseDA, IDocsAutoFacturaDA, IBaseDA
    {

        /// <summary>
        /// Changes a supplier invoice number wherever it is stored. Nothing is touched and false is
        /// returned when any of the four keys is blank. The old number is matched exactly as
        /// passed, while the new one is trimmed and left-padded to the configured purchase invoice
        /// field length: with a length of 10, " 123 " becomes seven spaces followed by "123".
        /// </summary>
        public bool _CambiarNumeroFacturaCompra(string tcEmpresa, string tcProveedor, string tcOldNumfra, string tcNewNumfra)
        {
            // Starts true and is AND-ed with every statement's result. Execution carries on after
            // a failed statement, so the later tables are still updated.
            bool lbOk = true;

            if (string.IsNullOrWhiteSpace(tcOldNumfra) || string.IsNullOrWhiteSpace(tcNewNumfra))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(tcEmpresa) || string.IsNullOrWhiteSpace(tcProveedor))
            {
                return false;
            }

            // The current exercise year from the global variables limits the previs update and the
            // offline control updates to that year.
            int lnEjercicio = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any"));
            int lnLenFacturaCompra = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra));
            tcNewNumfra = tcNewNumfra.Trim().PadLeft(lnLenFacturaCompra, ' ');

            // One parameter list serves every statement. Later steps append @numeroasiento and the
            // trimmed numbers to it, so each statement that runs after an append receives them
            // too.
            List<DB.QueryParams> lsParams = new List<DB.QueryParams>() {

                new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                new DB.QueryParams("@proveedor", tcProveedor, SqlDbType.Char),
                new DB.QueryParams("@oldfactura", tcOldNumfra, SqlDbType.Char),
                new DB.QueryParams("@newfactura", tcNewNumfra, SqlDbType.Char),
                new DB.QueryParams("@ejercicio", lnEjercicio.ToString().Trim(), SqlDbType.Int)
            };

            int nNumeroAsiento = 0;
            DataTable ldtAsientoCompra = new DataTable();

            // Grouping by the three keys yields at most one row, and max(asi) keeps the highest
            // entry reference among delivery notes carrying the old number.
            lbOk &= DB.SQLExecParams("select empresa, proveedor, factura, max(asi) as asi from " + DB.SQLDatabase(FIX.BBDD_GESTION, "c_albcom") + " where empresa=@empresa and proveedor=@proveedor and factura=@oldfactura group by empresa,proveedor,factura", ref ldtAsientoCompra, lsParams);

            // A row can exist with a null asi; Convert.ToString turns DBNull into an empty string,
            // so that case is skipped and no entry number is used.
            if (ldtAsientoCompra.Rows.Count > 0 && !string.IsNullOrWhiteSpace(Convert.ToString(ldtAsientoCompra.Rows[0]["asi"])))     
            {
                // The entry number is read from an Asientos object built from the stored
                // reference, and only a positive number becomes the @numeroasiento parameter.
                Asientos loAsiento = new Asientos(Convert.ToString(ldtAsientoCompra.Rows[0]["asi"]), eTipoOrigenAsiento.Defecto);
                nNumeroAsiento = loAsiento._Numero;

                if(nNumeroAsiento > 0) {

                    lsParams.Add(new DB.QueryParams("@numeroasiento", nNumeroAsiento.ToString().Trim(), SqlDbType.Int));

                }
            }

            FUNCTIONS._DisposeDatatable(ldtAsientoCompra);

            // Only previsions whose periodo equals the current exercise are renamed; rows of other
            // years keep the old number.
            lbOk &= DB.SQLExecParams("update " + DB.SQLDatabase(FIX.BBDD_COMUNES, "previs") + " set factura=@newfactura where empresa=@empresa and proveedor=@proveedor and factura=@oldfactura and periodo=@ejercicio", lsParams);

            string tcCondicionAsi = string.Empty;

            // With an entry number, entries are matched by company and entry number, so every line
            // of that entry gets the new number, including lines that carry no supplier. Without
            // one, matching falls back to supplier and old invoice number.
            if (nNumeroAsiento != 0)
            {
                tcCondicionAsi += "empresa=@empresa and numero=@numeroasiento";
            }else
            {
                tcCondicionAsi += "empresa=@empresa and proveedor=@proveedor and factura=@oldfactura";
            }

            // The condition text holds only parameter names, so the values still travel as
            // parameters.
            lbOk &= DB.SQLExecParams("update " + DB.SQLDatabase(FIX.BBDD_GESTION, "asientos") + " set factura=@newfactura where " + tcCondicionAsi, lsParams);

            if (nNumeroAsiento != 0)
            {
                //En el asiento de Export, hay que sustituir el numero de factura dentro de la definicion. 
                //Lo hacemos sustituyendo S/ FRA. [numero anterior] por S/ FRA. [numero nuevo]
                lsParams.Add(new DB.QueryParams("@oldfacturatrim", tcOldNumfra.Trim(), SqlDbType.Char));
                lsParams.Add(new DB.QueryParams("@newfacturatrim", tcNewNumfra.Trim(), SqlDbType.Char));

                // Trimmed numbers make the bracketed text match without padding: with old "A1" and
                // a padded new "123", the text "S/ FRA. [A1]" becomes "S/ FRA. [123]". This runs
                // after the factura update, but the condition is the entry number, so that earlier
                // change does not affect which rows match.
                lbOk &= DB.SQLExecParams("update " + DB.SQLDatabase(FIX.BBDD_GESTION, "asientos") + " set definicion=replace(definicion, concat('S/ FRA. [',@oldfacturatrim,']'), concat('S/ FRA. [',@newfacturatrim,']') ) where " + tcCondicionAsi, lsParams);
            }

            // c_albcom is renamed only after the entry lookup above; run first, the lookup by old
            // number would find no row and the entries would fall back to supplier matching.
            lbOk &= DB.SQLExecParams("update " + DB.SQLDatabase(FIX.BBDD_GESTION, "c_albcom") + " set factura=@newfactura where empresa=@empresa and proveedor=@proveedor and factura=@oldfactura", lsParams);

            lbOk &= DB.SQLExecParams("update " + DB.SQLDatabase(FIX.BBDD_GESTION, "c_factcana") + " set factura=@newfactura where empresa=@empresa and proveedor=@proveedor and factura=@oldfactura", lsParams);

            // In c_factucom the invoice number lives in the numero column rather than factura.
            lbOk &= DB.SQLExecParams("update " + DB.SQLDatabase(FIX.BBDD_GESTION, "c_factucom") + " set numero=@newfactura where empresa=@empresa and proveedor=@proveedor and numero=@oldfactura", lsParams);

            // In entre_cl the supplier code is matched against the cliente column.
            lbOk &= DB.SQLExecParams("update " + DB.SQLDatabase(FIX.BBDD_GESTION, "entre_cl") + " set n_factura=@newfactura where empresa=@empresa and cliente=@proveedor and n_factura=@oldfactura", lsParams);

            // Tables keyed by account (eos, ivasopor, iva_exen, retreper) match the supplier code
            // against cuenta. Where a fixed tipo filter is present, rows of other types with the
            // same number are left unchanged.
            lbOk &= DB.SQLExecParams("update " + DB.SQLDatabase(FIX.BBDD_GESTION, "eos") + " set factura=@newfactura where empresa=@empresa and cuenta=@proveedor and factura=@oldfactura and tipo=0", lsParams);

            lbOk &= DB.SQLExecParams("update " + DB.SQLDatabase(FIX.BBDD_GESTION, "gas_alb") + " set factura=@newfactura where empresa=@empresa and proveedor=@proveedor and factura=@oldfactura and tipo=1", lsParams);

            lbOk &= DB.SQLExecParams("update " + DB.SQLDatabase(FIX.BBDD_GESTION, "ivasopor") + " set numfra=@newfactura where empresa=@empresa and cuenta=@proveedor and numfra=@oldfactura", lsParams);

            lbOk &= DB.SQLExecParams("update " + DB.SQLDatabase(FIX.BBDD_GESTION, "iva_exen") + " set factura=@newfactura where empresa=@empresa and cuenta=@proveedor and factura=@oldfactura and tipo=1", lsParams);

            lbOk &= DB.SQLExecParams("update " + DB.SQLDatabase(FIX.BBDD_GESTION, "rep_gas") + " set factura=@newfactura where empresa=@empresa and proveedor=@proveedor and factura=@oldfactura and tipo=1", lsParams);

            lbOk &= DB.SQLExecParams("update " + DB.SQLDatabase(FIX.BBDD_GESTION, "retreper") + " set numfra=@newfactura where empresa=@empresa and cuenta=@proveedor and numfra=@oldfactura", lsParams);

            // Offline control tables are renamed only when the offline module is active.
            // ctrl_prevc is limited by the year of its emision date instead of a period column.
            if (EW_GLOBAL._ModuloActivo(FIX.APLICACION_OFFLINE))
            {
                lbOk &= DB.SQLExecParams("update " + DB.SQLDatabase(FIX.DB_OFFLINE, "ctrl_facc") + " set numero=@newfactura where empresa=@empresa and proveedor=@proveedor and numero=@oldfactura and ejercicio=@ejercicio", lsParams);

                lbOk &= DB.SQLExecParams("update " + DB.SQLDatabase(FIX.DB_OFFLINE, "ctrl_prevc") + " set factura=@newfactura where empresa=@empresa and proveedor=@proveedor and factura=@oldfactura and year(emision)=@ejercicio", lsParams);

            }

            // lbOk is combined with the result of every statement, so the value returned is false
            // when any statement that ran failed.
            return lbOk;

        }



        /// <summary>
        /// Returns every autofactur column for the company and self-invoice number. The inner join
        /// drops records whose idfcfactu has no c_factucom row with that guid_id, so such records
        /// come back as an empty table.
        /// </summary>
        public DataTable _GetAutoFacturaPorNumeroAutofactura(string tcEmpresa,  string tcFactura)
        {
            DataTable ldtAutoFactura = new DataTable();

            List<DB.QueryParams> lsParams = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                new DB.QueryParams("@factura", tcFactura, SqlDbType.Char)
            };

            DB.SQLExecParams("select a.*  from " + DB.SQLDatabase(FIX.BBDD_GESTION, "autofactur") + " a inner join " + DB.SQLDatabase(FIX.BBDD_GESTION, "c_factucom") + " f on a.idfcfactu = f.guid_id where a.empresa=@empresa and a.factura=@factura", ref ldtAutoFactura, lsParams);

            return ldtAutoFactura;

        }

        /// <summary>
        /// Same lookup keyed by the self-invoice guid alone; the result goes through the same
        /// c_factucom join filter.
        /// </summary>
        public DataTable _GetAutoFacturaPorGuidAutofactura(string tcGuidAutoFactura)
        {
            DataTable ldtAutoFactura = new DataTable();

            List<DB.QueryParams> lsParams = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@guidfactura", tcGuidAutoFactura, SqlDbType.Char),
            };

            DB.SQLExecParams("select a.*  from " + DB.SQLDatabase(FIX.BBDD_GESTION, "autofactur") + " a inner join " + DB.SQLDatabase(FIX.BBDD_GESTION, "c_factucom") + " f on a.idfcfactu = f.guid_id where a.guid_id = @guidfactura", ref ldtAutoFactura, lsParams);

            return ldtAutoFactura;
        }


        public bool _CrearActualizarRegistroAutoFactura(string tcEmpresa, string tcFacturaVentaAutoFactura, string tcUsuario, DateTime tdFechaOper, string tcCliente,  string tcIdFcFactu, string tcDetalleJson, string tcPortesJson, string tcDatosAdicionalesJson, string tcSiiframod, string tcSiinumder, int tnOperacion, ewDocCompraFACTURA toDocCompraFactura, out int tnInsertUpdate, out string tcGuid_Id)
        {

            bool lbOk = true;

            tnInsertUpdate = 0;
            tcGuid_Id = string.Empty;

            // The existence check reuses the lookup method, so both methods apply the same
            // matching rule.
            DataTable ldtAutoFactura = this._GetAutoFacturaPorNumeroAutofactura(tcEmpresa, tcFacturaVentaAutoFactura);

            if (ldtAutoFactura.Rows.Count == 0)
            {
                // A new guid is generated as upper-case text and stored in guid_id so the record
                // can later be found by _GetAutoFacturaPorGuidAutofactura.
                tcGuid_Id = Guid.NewGuid().ToString().ToUpper();
                tnInsertUpdate = 1;

                // Values are embedded as literals through DB.SQLString rather than passed as
                // parameters.
                lbOk = DB.SQLExec(@"                   
                        INSERT INTO " + DB.SQLDatabase("gestion", "autofactur") + @"
                        (usuario, empresa, factura, facturacom, proveedor, fecha, fechaoper, cliente, idfcfactu, fpag, operario, divisa, 
                        totaldoc, totaldiv, detalle, portes, datosadici, siiframod, siinumder, operacion, guid_id) 
                        Values(
                        " + DB.SQLString(tcUsuario) + ", " + DB.SQLString(tcEmpresa) + ", " + DB.SQLString(tcFacturaVentaAutoFactura) + @",
                        " + DB.SQLString(toDocCompraFactura._Cabecera._Factura) + ", " + DB.SQLString(toDocCompraFactura._Cabecera._Proveedor) + @", 
                        " + DB.SQLString(toDocCompraFactura._Cabecera._FechaFac) + ", " + DB.SQLString(Convert.ToDateTime(tdFechaOper)) + @",
                        " + DB.SQLString(tcCliente) + "," + DB.SQLString(tcIdFcFactu) + ", " + DB.SQLString(toDocCompraFactura._Cabecera._FormaPago) + @",
                        " + DB.SQLString(toDocCompraFactura._Cabecera._Operario) + ", " + DB.SQLString(toDocCompraFactura._Cabecera._Divisa) + @",
                        " + DB.SQLString(toDocCompraFactura._Pie._TotalImporte) + ", " + DB.SQLString(toDocCompraFactura._Pie._TotalImporteDivisa) + @",
                        " + DB.SQLString(tcDetalleJson) + ", " + DB.SQLString(tcPortesJson) + ", " + DB.SQLString(tcDatosAdicionalesJson) + @",
                        " + DB.SQLString(tcSiiframod) + "," + DB.SQLString(tcSiinumder) + "," + DB.SQLString(tnOperacion) + ", " + DB.SQLString(tcGuid_Id) + " )"
                      );

            }

            else
            {
                // The existing guid is not read back, so callers get an empty string together with
                // code 2.
                tcGuid_Id = string.Empty;
                tnInsertUpdate = 2;

                // The update is keyed on company and self-invoice number, and it leaves empresa,
                // factura and guid_id as they were.
                lbOk = DB.SQLExec(@"                   
                    UPDATE " + DB.SQLDatabase("gestion", "autofactur") + @" 
                    SET usuario = " + DB.SQLString(tcUsuario) + @", 
                    facturacom = " + DB.SQLString(toDocCompraFactura._Cabecera._Factura) + @", 
                    proveedor = " + DB.SQLString(toDocCompraFactura._Cabecera._Proveedor) + @", 
                    fecha = " + DB.SQLString(toDocCompraFactura._Cabecera._FechaFac) + @", 
                    fechaoper = " + DB.SQLString(Convert.ToDateTime(tdFechaOper)) + @", 
                    cliente = " + DB.SQLString(tcCliente) + @", 
                    idfcfactu = " + DB.SQLString(tcIdFcFactu) + @",      
                    fpag = " + DB.SQLString(toDocCompraFactura._Cabecera._FormaPago) + @",
                    operario = " + DB.SQLString(toDocCompraFactura._Cabecera._Operario) + @",
                    divisa = " + DB.SQLString(toDocCompraFactura._Cabecera._Divisa) + @", 
                    totaldoc = " + DB.SQLString(toDocCompraFactura._Pie._TotalImporte) + @", 
                    totaldiv = " + DB.SQLString(toDocCompraFactura._Pie._TotalImporteDivisa) + @", 
                    detalle = " + DB.SQLString(tcDetalleJson) + @", 
                    datosadici = " + DB.SQLString(tcDatosAdicionalesJson) + @", 
                    portes = " + DB.SQLString(tcPortesJson) + @",
                    siiframod = " + DB.SQLString(tcSiiframod) + @",  
                    siinumder = " + DB.SQLString(tcSiinumder) + @", 
                    operacion = " + DB.SQLString(tnOperacion) + @" 
                    WHERE empresa = " + DB.SQLString(tcEmpresa) + " and factura = " + DB.SQLString(tcFacturaVentaAutoFactura)
                    );

            }

            FUNCTIONS._DisposeDatatable(ldtAutoFactura);

            return lbOk;

        }

        /// <summary>
        /// Deletes the self-invoice record. Unlike the lookups, the match also requires the
        /// supplier, so a wrong supplier deletes nothing and still returns the statement's result.
        /// </summary>
        public bool _BorrarRegistroAutoFactura(string tcEmpresa, string tcProveedor, string tcNumeroAutoFactura)
        {
            List<DB.QueryParams> lsParams = new List<DB.QueryParams>() {

                new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                new DB.QueryParams("@proveedor", tcProveedor, SqlDbType.Char),
                new DB.QueryParams("@factura", tcNumeroAutoFactura, SqlDbType.Char)
            };

            bool lbOk = DB.SQLExecParams("delete from " + DB.SQLDatabase("gestion", "autofactur") + " where empresa=@empresa and proveedor=@proveedor and factura=@factura", lsParams);

            lsParams.Clear();

            return lbOk;

        }



        /// <summary>
        /// Returns the familia of the articulo row whose codigo matches. Convert.ToString turns a
        /// null or DBNull result into an empty string.
        /// </summary>
        public string _ObtenerFamiliaArticulo(string tcArticulo)
        {
            object resultadoQuery = DB.SQLValor("articulo", "codigo", tcArticulo, "familia", "GESTION"); 

            return Convert.ToString(resultadoQuery);

        }

        /// <summary>
        /// Makes sure a series row with tipodoc 7 exists for the company and series. The existence
        /// check and the insert run as one batch, and the insert sets only the three keys, so
        /// contador and the other columns take their column defaults.
        /// </summary>
        public void _ControlExistenciaRegContadorAutofra(string tcEmpresa, string tcSerieAutoFactura)
        {
            List<DB.QueryParams> lsParams = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                new DB.QueryParams("@serie", tcSerieAutoFactura, SqlDbType.Char)
            };

            DB.SQLExecParams("IF NOT EXISTS (select contador from " + DB.SQLDatabase("gestion", "series") + " where empresa=@empresa and serie=@serie and tipodoc=7) insert into " + DB.SQLDatabase("gestion", "series") + " (empresa, serie, tipodoc) values (@empresa, @serie, 7)", lsParams);

        }


        /// <summary>
        /// Returns guid_id and keys of the purchase invoice. The number is used as passed, with no
        /// padding, so callers must supply it in stored form.
        /// </summary>
        public DataTable _GetDatosFacturaCompraOrigen(string tcEmpresa, string tcProveedor, string tcFacturaCompra)
        {
            DataTable ldtFacturaCompraOrigen = new DataTable();

            List<DB.QueryParams> lsParams = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                new DB.QueryParams("@proveedor", tcProveedor, SqlDbType.Char),
                new DB.QueryParams("@factura", tcFacturaCompra, SqlDbType.Char)
            };

            DB.SQLExecParams("select c.guid_id, c.empresa, c.proveedor, c.numero from " + DB.SQLDatabase(FIX.BBDD_GESTION, FIX.C_FACTUCOM) + " c where c.empresa=@empresa and c.numero=@factura and c.proveedor=@proveedor ", ref ldtFacturaCompraOrigen, lsParams);

            return ldtFacturaCompraOrigen;

        }


        #region Metodos bajo demanda

        /// <summary>
        /// Checks whether a self-invoice for the company, supplier and number has a linked purchase
        /// invoice.
        /// </summary>
        public bool _FacturaCompraTieneAutoFacturaGenerada(string tcEmpresa, string tcProveedor, string tcNumeroAutoFactura)
        {

            DataTable ldtAutoFactura = new DataTable();
            int lnLenFacturaCompra = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra));
            // Keeps the last 10 characters of the field-length prefix: with a length of 12,
            // characters 2 to 11 are kept. The input must be at least that length, and the length
            // at least 10, or Substring throws.
            tcNumeroAutoFactura = tcNumeroAutoFactura.Substring(lnLenFacturaCompra - 10, 10);

            List<DB.QueryParams> lsParams = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                new DB.QueryParams("@proveedor", tcProveedor, SqlDbType.Char),
                new DB.QueryParams("@autofactura", tcNumeroAutoFactura.Trim(), SqlDbType.Char)

            };

            DB.SQLExecParams(@"select a.empresa, a.factura, a.facturacom, a.proveedor  from " + DB.SQLDatabase(FIX.BBDD_GESTION, FIX.TABLA_AUTOFACTURA) + " a inner join " + DB.SQLDatabase(FIX.BBDD_GESTION, "c_factucom") + " c on a.idfcfactu = c.guid_id where a.empresa=@empresa and a.factura=@autofactura and a.proveedor=@proveedor ", ref ldtAutoFactura, lsParams);

            // True when the join returns at least one row.
            bool lbHayAutoFacturaGenerada = ldtAutoFactura.Rows.Count > 0;

            FUNCTIONS._DisposeDatatable(ldtAutoFactura);

            return lbHayAutoFacturaGenerada;

        }


        /// <summary>
        /// Lists the series in letras whose AUTOFACCOM flag is set, ordered by code.
        /// </summary>
        public DataTable _SeriesDocumentoAutofactura()
        {
            DataTable ldtSerie = new DataTable();

            List<DB.QueryParams> lsParams = new List<DB.QueryParams>() {

                new DB.QueryParams("@AUTOFACCOM", Convert.ToString(true), SqlDbType.Bit)

            };

            // The display name pads the code with two spaces per missing character up to 4: code
            // "A" has LEN 1, so REPLICATE adds six spaces before the name. SQL LEN ignores
            // trailing spaces.
            DB.SQLExecParams(@" SELECT codigo, codigo + REPLICATE('  ',4-LEN(codigo)) + nombre as nombre " + 
                            @" FROM " + DB.SQLDatabase(FIX.BBDD_COMUNES, "letras") + 
                            @" WHERE AUTOFACCOM = @AUTOFACCOM " + 
                            @" ORDER BY codigo", ref ldtSerie, lsParams);

            return ldtSerie;
        }

        /// <summary>
        /// Sums the surcharge of the invoice's VAT lines. The number is padded to the field length
        /// first, so a trimmed number still matches. Grouping returns one row, or an empty table
        /// when there are no lines.
        /// </summary>
        public DataTable _GetRecargoFacturaCompra(string tcEmpresa, string tcProveedor, string tcNumfra)
        {
            int lnLenFacturaCompra = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra));
            string lcNumFactura = tcNumfra.PadLeft(lnLenFacturaCompra, ' ');

            List<DB.QueryParams> lsParams = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                new DB.QueryParams("@proveedor", tcProveedor, SqlDbType.Char),
                new DB.QueryParams("@numfra", lcNumFactura, SqlDbType.Char)
            };

            // Grouping by the filter keys yields a single total row; callers must check for zero
            // rows before reading recargo.
            string lcSQl = "select sum(recargo) as recargo from " + DB.SQLDatabase(FIX.BBDD_GESTION, "ivasopor") + " where empresa=@empresa and cuenta=@proveedor and numfra=@numfra group by empresa, cuenta, numfra";
            DataTable ldtRecargo = new DataTable();

            DB.SQLExecParams(lcSQl, ref ldtRecargo, lsParams);

            return ldtRecargo;
        }

        /// <summary>
        /// Sums withholding for the invoice from retreper, padding the number the same way. The
        /// column is read as retencio and returned as retencion, and the table is empty when
        /// nothing matches.
        /// </summary>
        public DataTable _GetRetencionFacturaCompra(string tcEmpresa, string tcProveedor, string tcNumfra)
        {

            int lnLenFacturaCompra = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra));
            string lcNumFactura = tcNumfra.PadLeft(lnLenFacturaCompra, ' ');

            List<DB.QueryParams> lsParams = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.Char),
                new DB.QueryParams("@proveedor", tcProveedor, SqlDbType.Char),
                new DB.QueryParams("@numfra", lcNumFactura, SqlDbType.Char)
            };

            string lcSQl = "select sum(retencio) as retencion from " + DB.SQLDatabase(FIX.BBDD_GESTION, "retreper") + " where empresa=@empresa and cuenta=@proveedor and numfra=@numfra group by empresa, cuenta, numfra";
            DataTable ldtRetencion = new DataTable();

            DB.SQLExecParams(lcSQl, ref ldtRetencion, lsParams);

            return ldtRetencion;
        }
        #endregion

    }
}
