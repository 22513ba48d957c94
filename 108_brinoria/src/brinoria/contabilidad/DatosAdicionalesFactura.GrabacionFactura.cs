/*
 * Writes the SII and electronic-invoice fields of a sales invoice into the additional-data table,
 * and propagates a corrected SIIFraMod onto the accounting-entry lines of one invoice. SaveFactura
 * picks the target table from _cTabla, then runs the UPDATE built by UpdateDatosAdi. If the count
 * returned through its out parameter is zero, it runs the INSERT built by InsertDatosAdi instead.
 * It then copies the invoice description onto the delivery notes carrying that invoice number.
 * RevisionSiiFraMod changes only line objects in _oAsiento and issues no SQL, setting the given
 * value on repercussion IVA lines and on type-2 exempt lines of the matching invoice.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Transactions;
using brinoria;
using brinoria.db;
using brinoria.reports;
using brinoria.images;
using brinoria.interficies;
using brinoria.docsven;
using brinoria.docscompra;
using CallaBex.SII.Interfaces;
using brinoria.contabilidad;
using CallaBex.FaceB2B.Interfaces;
using CallaBex.FaceB2B;

namespace brinoria.contabilidad
{
    public partial class DatosAdicionalesFactura: IDatosAdicionalesFactura
    {
        // Verificación del SIIFraMod, en función de la agrupación. Nos interesa únicamente tipo IVA = 0
        private void RevisionSiiFraMod(string tcSiiFraMod, string tcFactura)
        {
            // SIIIVA - Tipo normal
            _oAsiento._Lineas.Where(lin => lin._EsIva && lin._DatosIva != null &&
                                           lin._DatosIva._Factura == tcFactura &&
                                           lin._DatosIva._eTipoIVA == eTipoCuenta.IVARepercutido &&
                                           !string.IsNullOrWhiteSpace(lin._DatosIva._TipoIva) &&
                                           lin._DatosIva._SIIFraMod != tcSiiFraMod).ToList().ForEach(lin => lin._DatosIva._SIIFraMod = tcSiiFraMod);
            // SIIEXENTO
            _oAsiento._Lineas.Where(lin => lin._EsIvaExento && lin._DatosIvaExento != null &&
                                           lin._DatosIvaExento._Tipo == 2 && lin._DatosIvaExento._Factura == tcFactura &&
                                           lin._DatosIvaExento._SIIFraMod != tcSiiFraMod).ToList().ForEach(lin => lin._DatosIvaExento._SIIFraMod = tcSiiFraMod);
        }
        /// <summary>
        /// Returns true when there is nothing to write or when the last statement run succeeded; on
        /// failure the database error text is left in _cMensajeError.
        /// </summary>
        private bool SaveFactura()
        {
            string cString = string.Empty;
            bool lReturn = true;
            bool lErrorUpdate = false;
            int oNuWarning = 0;
            // Sales table by default; IVASOPOR, or IVA_EXEN when _lIvaExentoVentas is false,
            // switches to the purchase table.
            string lcTabla = "C_FACTUVEN";
            if ((_cTabla == "IVASOPOR") || (_cTabla == "IVA_EXEN" && _lIvaExentoVentas == false))
                lcTabla = "C_FACTUCOM";
            // For the purchase table the method stops here and reports success, so only C_FACTUVEN
            // rows are ever written from this path.
            if (lcTabla == "C_FACTUCOM")
                return true;
            // Both company and number must be blank to skip; a blank number with a company set
            // still goes on to the UPDATE.
            if (string.IsNullOrWhiteSpace(_Empresa) && string.IsNullOrWhiteSpace(_Numero))
                return true;
            // Any operation code of 1000 or more is stored as 0, for example 1500 becomes 0,
            // before it is used in either statement.
            if (_DatosGenerales._Operacion >= 1000)
                _DatosGenerales._Operacion = 0;
            // The out value is the count the DB layer reports for the UPDATE; the success flag and
            // the count are tested separately below.
            lReturn = DB.SQLExec(UpdateDatosAdi(lcTabla), out oNuWarning);
            // Zero means the UPDATE matched nothing, so a row is inserted; a nonzero count means
            // an existing row was updated.
            lErrorUpdate = (oNuWarning == 0);
            if (!lReturn)
                _cMensajeError = DB.Error_Message;
            // The INSERT is tried whenever the count is zero, even after a failed UPDATE. Its
            // result then replaces lReturn, and a new error message replaces _cMensajeError.
            if (lErrorUpdate)
            {               
                lReturn = DB.SQLExec(InsertDatosAdi(lcTabla));
                if (!lReturn)
                    _cMensajeError = DB.Error_Message;
            }
            // Runs whatever the outcome of the save; its own result is not checked and does not
            // change the return value.
            UpdateDescripcionFactura();
            return lReturn;
        }
        /// <summary>
        /// Copies _DatosGenerales._DescFac into descfac of every C_ALBVEN row in the GESTION
        /// database whose empresa matches and whose factura equals the invoice number. With a blank
        /// number it does nothing.
        /// </summary>
        private void UpdateDescripcionFactura()
        {
            if (!string.IsNullOrWhiteSpace(_Numero))
            {
                DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "C_ALBVEN") + 
                           " SET descfac = " + DB.SQLString(_DatosGenerales._DescFac) +
                           " WHERE empresa = " + DB.SQLString(_Empresa) + 
                           " and factura = " + DB.SQLString(_Numero));
            }
        }

        /// <summary>
        /// Builds one UPDATE that rewrites every SII column of the row keyed by company and invoice
        /// number, passing each value through DB.SQLString. Its SET list and InsertDatosAdi's
        /// column list cover the same SII fields, so a new field has to be added to both.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private string UpdateDatosAdi(string tcTabla)
        {
            StringBuilder oSQLBuilder = new StringBuilder();
            string cOpcional = string.Empty;
            // refer_cat and siiencadep exist only on the sales table. The fragment starts with its
            // own comma so it can follow siinumfin, the last fixed assignment.
            if (tcTabla == "C_FACTUVEN")
            {
                cOpcional = ", refer_cat = " + DB.SQLString(_DatosReferenciasCatastrales._Refer_cat);
                cOpcional += ", siiencadep = " + DB.SQLString(_DatosGenerales._SIIEnCaDep);
            }
            oSQLBuilder.Append(@"
                Update " + DB.SQLDatabase("Gestion", tcTabla) + @" 
                Set 
                    usuario = " + DB.SQLString(_cUsuarioS50) + @",
                    operacion = " + DB.SQLString(_DatosGenerales._Operacion) + @",
                    fecha_oper = " + DB.SQLString(_DatosGenerales._FechaOperacion) + @",
                    siiframod = " + DB.SQLString(_DatosGenerales._SIIFraMod) + @",
                    siiorifra = " + DB.SQLString(_DatosRectificativa._SIIFactura) + @",
                    siiorifec = " + DB.SQLString(_DatosRectificativa._SIIFechaRecti) + @",
                    siiorifop = " + DB.SQLString(_DatosRectificativa._SIIFechaOperRecti) + @",
                    siiorieje = " + DB.SQLString(_DatosRectificativa._SIIEjercicio) + @",
                    siioritip = " + DB.SQLString(_DatosRectificativa._SIITipo) + @",
                    siiorican = " + DB.SQLString(_DatosRectificativa._SIIRectificar) + @",
                    siioribas = " + DB.SQLString(_DatosRectificativa._SIIBase) + @",
                    siioriiva = " + DB.SQLString(_DatosRectificativa._SIIIVA) + @",
                    siiorirec = " + DB.SQLString(_DatosRectificativa._SIIRecargo) + @",
                    siiorimot = " + DB.SQLString(_DatosRectificativa._SIIMotivo) + @",
                    feorirazco = " + DB.SQLString(_DatosRectificativa._FEOriRazCo) + @",
                    feultfra = " + DB.SQLString(_DatosRectificativa._FEUltFra) + @",
                    siicasuex = " + DB.SQLString(_DatosExenta._SIICausaExencion) + @",
                    siicaseca = " + DB.SQLString(_DatosExenta._SIICausaExencionCanarias) + @",
                    siiexenta = " + DB.SQLString(_DatosExenta._SIIExenta) + @",
                    siicanosu = " + DB.SQLString(_SIICausaNoSujeta) + @",
                    siitercero = " + DB.SQLString(_DatosGenerales._SIITercero) + @",
                    tbtercero = " + DB.SQLString(_DatosGenerales._TBTercero) + @",
                    siigas = " + DB.SQLString(_DatosGenerales._SIIGas) + @",
                    siif1noid = " + DB.SQLString(_DatosGenerales._SIIF1NoId) + @",
                    siirecm = " + DB.SQLString(_DatosGenerales._SIIRECM) + @",
                    siinifsuc = " + DB.SQLString(_DatosGenerales._SIINifSuc) + @",
                    siirazsuc = " + DB.SQLString(_DatosGenerales._SIIRazSuc) + @",
                    siidevfra = " + DB.SQLString(_DatosDevengo._SIIDevengoFraIni) + @",
                    siideveje = " + DB.SQLString(_DatosDevengo._SIIDevengoEjerIni) + @",
                    siidevfec = " + DB.SQLString(_DatosDevengo._SIIDevengoFechaIni) + @",
                    siidevfop = " + DB.SQLString(_DatosDevengo._SIIDevengoFechaOper) + @",
                    siidevbas = " + DB.SQLString(_DatosDevengo._SIIDevengoBase) + @",
                    siidevcuo = " + DB.SQLString(_DatosDevengo._SIIDevengoCuota) + @",
                    siidevtpc = " + DB.SQLString(_DatosDevengo._SIIDevengoTPCIva) + @",
                    siidevrec = " + DB.SQLString(_DatosDevengo._SIIDevengoRecargo) + @",
                    sii25pago = " + DB.SQLString(_DatosArt25._SII25Pago) + @",
                    sii25tbien = " + DB.SQLString(_DatosArt25._SII25TBien) + @",
                    sii25tdoc = " + DB.SQLString(_DatosArt25._SII25TDoc) + @",
                    sii25prot = " + DB.SQLString(_DatosArt25._SII25Prot) + @",
                    sii25nota = " + DB.SQLString(_DatosArt25._SII25Nota) + @",
                    siidoiope = " + DB.SQLString(_DatosDOI._SIIDOIOpe) + @",
                    siidoidec = " + DB.SQLString(_DatosDOI._SIIDOIDec) + @",
                    siidoipla = " + DB.SQLString(_DatosDOI._SIIDOIPla) + @",
                    siidoides = " + DB.SQLString(_DatosDOI._SIIDOIDes) + @",
                    siidoidoc = " + DB.SQLString(_DatosDOI._SIIDOIDoc) + @",                    
                    siinumder = " + DB.SQLString(_SIINumDER) + @",
                    siinumini = " + DB.SQLString(_SIINumIni) + @",
                    siinumfin = " + DB.SQLString(_SIINumFin) + @"
                    " + cOpcional + @"
                Where empresa = " + DB.SQLString(_Empresa) + @" and numero = " + DB.SQLString(_Numero) + @"
                    ");
            // For the purchase table the key also includes the supplier account, compared against
            // the proveedor column.
            if (tcTabla == "C_FACTUCOM")
            {
                oSQLBuilder.Append(" and proveedor = " + DB.SQLString(_Cuenta));
            }            
            return oSQLBuilder.ToString();
        }

        /// <summary>
        /// Builds the INSERT used when no row exists yet. The fixed column list and the Values list
        /// are positional, so the order of names here must match the order of values below,
        /// including the optional tail of invoiceid and then refer_cat/siiencadep or cuenta.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private string InsertDatosAdi(string tcTabla)
        {
            StringBuilder oSQLBuilder = new StringBuilder();
            string cColumnInvoiceId = string.Empty;
            string cInvoiceId = string.Empty;
            // The case-insensitive test adds the invoiceid column for both invoice tables.
            if (tcTabla.ToUpper() == "C_FACTUVEN" || tcTabla.ToUpper() == "C_FACTUCOM")
            {
                cColumnInvoiceId = "invoiceid";
                // The GUID is read only from the two document types named here, through dynamic;
                // for any other document or none, cInvoiceId stays empty and is still written.
                if ((_oFactura != null) && (_oFactura is obveVanFRA || _oFactura is ewDocCompraFACTURA))
                {
                    cInvoiceId = ((dynamic)_oFactura)._GuidFactura; 
                }
            }

            oSQLBuilder.Append(@"
            Insert Into " + DB.SQLDatabase("Gestion", tcTabla) + @"
                (usuario,empresa,numero,operacion,fecha_oper,siiframod,siicasuex,siicaseca,siicanosu,siiexenta,siitercero,tbtercero,siigas,siif1noid,siirecm,siinifsuc,
                siirazsuc,siidevfra,siideveje,siidevfec,siidevfop,siidevbas,siidevcuo,siidevtpc,siidevrec,sii25pago,sii25tbien,sii25tdoc,sii25prot,sii25nota,siinumder,
                siinumini,siinumfin,siiorifra,siiorifec,siiorifop,siiorieje,siioritip,siiorican,siioribas,siioriiva,siiorirec,siiorimot,feorirazco,feultfra,
                siidoiope, siidoidec, siidoipla, siidoides, siidoidoc");
            // Kept in the same position in both lists: right after siidoidoc here and right after
            // its value below.
            if (!string.IsNullOrWhiteSpace(cColumnInvoiceId))
                oSQLBuilder.Append("," + cColumnInvoiceId);            
            // This test is case-sensitive, unlike the one above. Any other spelling of the sales
            // table name takes the cuenta branch.
            if (tcTabla == "C_FACTUVEN")
            {
                oSQLBuilder.Append(", refer_cat");
                oSQLBuilder.Append(", siiencadep");
            }
            else
            {
                oSQLBuilder.Append(", cuenta");
            }
            // Values follow the column list one for one. For example, the fifth value is the
            // operation date for fecha_oper, and the sixth is SIIFraMod for siiframod.
            oSQLBuilder.Append(@"
                )
                Values(
                    " + DB.SQLString(_cUsuarioS50) + @", " + DB.SQLString(_Empresa) + @", " + DB.SQLString(_Numero) + @", " + DB.SQLString(_DatosGenerales._Operacion) + @", " + DB.SQLString(_DatosGenerales._FechaOperacion) + @",
                    " + DB.SQLString(_DatosGenerales._SIIFraMod) + @", " + DB.SQLString(_DatosExenta._SIICausaExencion) + @", 
                    " + DB.SQLString(_DatosExenta._SIICausaExencionCanarias) + @", " + DB.SQLString(_SIICausaNoSujeta) + @", " + DB.SQLString(_DatosExenta._SIIExenta) + @",
                    " + DB.SQLString(_DatosGenerales._SIITercero) + @", " + DB.SQLString(_DatosGenerales._TBTercero) + @", " + DB.SQLString(_DatosGenerales._SIIGas) + @",
                    " + DB.SQLString(_DatosGenerales._SIIF1NoId) + @", " + DB.SQLString(_DatosGenerales._SIIRECM) + @", " + DB.SQLString(_DatosGenerales._SIINifSuc) + @",
                    " + DB.SQLString(_DatosGenerales._SIIRazSuc) + @", " + DB.SQLString(_DatosDevengo._SIIDevengoFraIni) + @", " + DB.SQLString(_DatosDevengo._SIIDevengoEjerIni) + @",
                    " + DB.SQLString(_DatosDevengo._SIIDevengoFechaIni) + @", " + DB.SQLString(_DatosDevengo._SIIDevengoFechaOper) + @", " + DB.SQLString(_DatosDevengo._SIIDevengoBase) + @",
                    " + DB.SQLString(_DatosDevengo._SIIDevengoCuota) + @", " + DB.SQLString(_DatosDevengo._SIIDevengoTPCIva) + @",
                    " + DB.SQLString(_DatosDevengo._SIIDevengoRecargo) + @", " + DB.SQLString(_DatosArt25._SII25Pago) + @", " + DB.SQLString(_DatosArt25._SII25TBien) + @",
                    " + DB.SQLString(_DatosArt25._SII25TDoc) + @", " + DB.SQLString(_DatosArt25._SII25Prot) + @", " + DB.SQLString(_DatosArt25._SII25Nota) + @",
                    " + DB.SQLString(_SIINumDER) + @", " + DB.SQLString(_SIINumIni) + @", " + DB.SQLString(_SIINumFin) + @", " + DB.SQLString(_DatosRectificativa._SIIFactura) + @",
                    " + DB.SQLString(_DatosRectificativa._SIIFechaRecti) + "," + DB.SQLString(_DatosRectificativa._SIIFechaOperRecti) + @", " + DB.SQLString(_DatosRectificativa._SIIEjercicio) + @",
                    " + DB.SQLString(_DatosRectificativa._SIITipo) + @", " + DB.SQLString(_DatosRectificativa._SIIRectificar) + @",
                    " + DB.SQLString(_DatosRectificativa._SIIBase) + @", " + DB.SQLString(_DatosRectificativa._SIIIVA) + @",
                    " + DB.SQLString(_DatosRectificativa._SIIRecargo) + @", " + DB.SQLString(_DatosRectificativa._SIIMotivo) + @",
                    " + DB.SQLString(_DatosRectificativa._FEOriRazCo) + @", " + DB.SQLString(_DatosRectificativa._FEUltFra) + @",
                    " + DB.SQLString(_DatosDOI._SIIDOIOpe) + @", " + DB.SQLString(_DatosDOI._SIIDOIDec) + @", " + DB.SQLString(_DatosDOI._SIIDOIPla) + @",
                    " + DB.SQLString(_DatosDOI._SIIDOIDes) + @", " + DB.SQLString(_DatosDOI._SIIDOIDoc) + @" 
                ");
            // Appends the GUID, or the empty string, to match the invoiceid column added above.
            if (!string.IsNullOrWhiteSpace(cColumnInvoiceId))
                oSQLBuilder.Append("," + DB.SQLString(cInvoiceId));
            // Each branch closes the Values parenthesis itself, so the statement is only complete
            // once one of them has run.
            if (tcTabla == "C_FACTUVEN")
            {
                oSQLBuilder.Append(", " + DB.SQLString(_DatosReferenciasCatastrales._Refer_cat));
                oSQLBuilder.Append(", " + DB.SQLString(_DatosGenerales._SIIEnCaDep));
                oSQLBuilder.Append(")");
            }
            else
            {
                // For purchase rows the account is stored in the cuenta column, while
                // UpdateDatosAdi keys on proveedor.
                oSQLBuilder.Append(", " + DB.SQLString(_Cuenta) + " )");
            }

            return oSQLBuilder.ToString();
        }

    }
}
