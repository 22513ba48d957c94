/*
 * Builds the text of one SQL UPDATE that writes an accounting entry line's VAT data, including its
 * SII fields, back to its row; the text is returned, not run. UpdateIVA puts together a SET clause
 * of columns shared by both VAT tables, then the columns only one table has, then a WHERE on
 * company and line key. The table and the extra-column branch both depend on whether the line is
 * input VAT. For the GESTION database, ExencionesSIIToXml first turns the exemption breakdown list
 * into a string and stores it in _DatosSII._SIIExenta, so the SET clause then writes that fresh
 * value into siiexenta.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    #region AsientosDatosIva
    public partial class AsientosDatosIva : IAsientosDatosIva
    {
        #region Private Methods

        [ExcludeFromCodeCoverage]
        private string UpdateIVA(string tcDatabase = "GESTION")
        {
            StringBuilder oSB = new StringBuilder();
            // Trimming and upper-casing come first so that an argument such as " gestion " still
            // passes the GESTION test below. A null argument throws here, before any SQL is built.
            tcDatabase = tcDatabase.Trim().ToUpper();

            // The exemption column is recomputed only for GESTION. For any other database,
            // siiexenta gets whatever _SIIExenta already holds, which may be stale or empty.
            if (tcDatabase == "GESTION")
            {
                // This must run before the SET text is built, because the siiexenta assignment
                // below reads _SIIExenta at the moment of concatenation.
                _DatosSII._SIIExenta = ExencionesSIIToXml(_DatosSII._SIIDesgloseExenciones);
            }

            // Input VAT goes to Ivasopor and every other type (a sales line's is Defecto) to
            // Ivareper; the branch below must use the same test so the extra columns match the
            // chosen table.
            string SIVAIVALocal = _eTipoIVA != eTipoCuenta.IVASoportado ? "Ivareper" : "Ivasopor";

            // Each value goes through DB.SQLString on its own, so quoting and formatting are left
            // to that helper. MODIFIED takes DateTime.Now at the time the string is built, not
            // when it runs, so a statement held back and run later records the earlier time. The
            // siirectdat value goes through Convert.ToInt32 so that it is written as a number. The
            // block ends with a comma after invoiceid, so each branch below starts straight with
            // its first column and needs no leading comma.
            oSB.Append(@"                        
                         UPDATE " + DB.SQLDatabase(tcDatabase, SIVAIVALocal) + @" 
                         SET 
                             empresa = " + DB.SQLString(_Empresa) + " , cuenta = " + DB.SQLString(_Cuenta) + " , fecha = " + DB.SQLString(_Fecha) + @" , 
                             numfra = " + DB.SQLString(_Factura) + " , bimpo = " + DB.SQLString(_Bimpo) + " , tipo_iva = " + DB.SQLString(_TipoIva) + @" , 
                             porcen_iva = " + DB.SQLString(_PorcenIVA) + " , iva = " + DB.SQLString(_IVA) + " , porcen_rec = " + DB.SQLString(_PorcenRec) + @" ,
                             recargo = " + DB.SQLString(_Recargo) + " , asi = " + DB.SQLString(_Asi) + " , liquidacio = " + DB.SQLString(_Liquidacion) + @" , 
                             divisa = " + DB.SQLString(_Divisa) + " , comunitari = " + DB.SQLString(_Comunitari) + " , ivadiv = " + DB.SQLString(_IVADiv) + @" , 
                             recdiv = " + DB.SQLString(_RecargoDiv) + " , ejer_liq = " + DB.SQLString(_EjerLiq) + " , fechaoper = " + DB.SQLString(_FechaOper) + @" , 
                             regtrans = " + DB.SQLString(_RegTrans) + " , vencim = " + DB.SQLString(_Vencim) + " , critcaja = " + DB.SQLString(_CritCaja) + @" , 
                             cif = " + DB.SQLString(_Cif) + " , nombre = " + DB.SQLString(_Nombre) + " , liq_op = " + DB.SQLString(_LiqOp) + @" , 
                             ejerliq_op = " + DB.SQLString(_EjerliqOp) + " , totcob = " + DB.SQLString(_TotCob) + " , fecmax = " + DB.SQLString(_FechaMax) + @" , 
                             liquido = " + DB.SQLString(_Liquido) + " , siiframod = " + DB.SQLString(_SIIFraMod) + " , siiestado = " + DB.SQLString(_DatosSII._SIIEstado) + @" ,
                             siioritip = " + DB.SQLString(_DatosSII._SIITipo) + " , siiorican = " + DB.SQLString(_DatosSII._SIIRectificar) + @" ,
                             siiorifra = " + DB.SQLString(_DatosSII._SIIFactura) + " , siiorifec = " + DB.SQLString(_DatosSII._SIIFechaRecti) + @" , 
                             siiorifop = " + DB.SQLString(_DatosSII._SIIFechaOperRecti) + @" , 
                             siiorieje = " + DB.SQLString(_DatosSII._SIIEjercicio) + " , siioribas = " + DB.SQLString(_DatosSII._SIIBase) + @" , 
                             siioriiva = " + DB.SQLString(_DatosSII._SIIIVA) + " , siiorirec = " + DB.SQLString(_DatosSII._SIIRecargo) + @" , 
                             siiorimot = " + DB.SQLString(_DatosSII._SIIMotivo) + " , siidescope = " + DB.SQLString(_DatosSII._SIIDescOpe) + @" ,
                             feorirazco = " + DB.SQLString(_DatosSII._FEOriRazCo) + " , feorirazde = " + DB.SQLString(_DatosSII._FEOriRazDe) + @" ,
                             feoritipde = " + DB.SQLString(_DatosSII._FEOriTipDe) + " , feultfra = " + DB.SQLString(_DatosSII._FEUltFra) + @" , 
                             siif1noid = " + DB.SQLString(_DatosSII._SIIF1NoId) + " , siif2 = " + DB.SQLString(_DatosSII._SIIF2) + @" ,
                             siif2id = " + DB.SQLString(_DatosSII._SIIF2Id) + " , siigas = " + DB.SQLString(_DatosSII._SIIGas) + @" ,
                             siiprevio = " + DB.SQLString(_DatosSII._SIIPrevio) + " , siinifsuc = " + DB.SQLString(_DatosSII._SIINifSuc) + @" ,
                             siirazsuc = " + DB.SQLString(_DatosSII._SIIRazSuc) + " , siiexenta = " + DB.SQLString(_DatosSII._SIIExenta) + @" ,
                             siiduaori = " + DB.SQLString(_DatosSII._SIIDuaOri) + " , siiduafre = " + DB.SQLString(_DatosSII._SIIDuaFRe) + @" ,
                             siinumder = " + DB.SQLString(_DatosSII._SIINumDER) + " , sii25pago = " + DB.SQLString(_DatosSII._SII25Pago) + @" ,
                             sii25tbien = " + DB.SQLString(_DatosSII._SII25TBien) + " , sii25tdoc = " + DB.SQLString(_DatosSII._SII25TDoc) + @" ,
                             sii25prot = " + DB.SQLString(_DatosSII._SII25Prot) + " , sii25nota = " + DB.SQLString(_DatosSII._SII25Nota) + @" ,
                             siirecm = " + DB.SQLString(_DatosSII._SIIRECM) + " , sii412jus = " + DB.SQLString(_DatosSII._SII412Jus) + @" ,
                             sii412fec = " + DB.SQLString(_DatosSII._SII412Fec) + " , sii424jus = " + DB.SQLString(_DatosSII._SII424Jus) + @" ,
                             sii424fec = " + DB.SQLString(_DatosSII._SII424Fec) + " , siidua599 = " + DB.SQLString(_DatosSII._SIIDua599) + @" ,
                             siiduaclc = " + DB.SQLString(_DatosSII._SIIDuaCLC) + " , siidualc = " + DB.SQLString(_DatosSII._SIIDuaLC) + @" , 
                             siidevfra = " + DB.SQLString(_DatosSII._SIIDevengoFraIni) + " , siidevfec = " + DB.SQLString(_DatosSII._SIIDevengoFechaIni) + @" ,
                             siidevfop = " + DB.SQLString(_DatosSII._SIIDevengoFechaOper) + @" ,
                             siideveje = " + DB.SQLString(_DatosSII._SIIDevengoEjerIni) + " , siidevbas = " + DB.SQLString(_DatosSII._SIIDevengoBase) + @" ,
                             siidevtpc = " + DB.SQLString(_DatosSII._SIIDevengoTPCIva) + " , siidevcuo = " + DB.SQLString(_DatosSII._SIIDevengoCuota) + @" , 
                             siidevrec = " + DB.SQLString(_DatosSII._SIIDevengoRecargo) + " , siiperiod = " + DB.SQLString(_DatosSII._SIIPeriod) + @" , 
                             siicasuex = " + DB.SQLString(_DatosSII._SIICausaExencion) + " , siicaseca = " + DB.SQLString(_DatosSII._SIICausaExencionCanarias) + @" ,
                             siicanosu = " + DB.SQLString(_DatosSII._SIICausaNoSujeta) + " , siidoiope = " + DB.SQLString(_DatosSII._SIIDOIOpe) + @" , 
                             siidoidec = " + DB.SQLString(_DatosSII._SIIDOIDec) + " , siidoipla = " + DB.SQLString(_DatosSII._SIIDOIPla) + @" ,
                             siidoides = " + DB.SQLString(_DatosSII._SIIDOIDes) + " , siidoidoc = " + DB.SQLString(_DatosSII._SIIDOIDoc) + @" ,
                             siitipenv = " + DB.SQLString(_DatosSII._SIITipEnv) + " , siiautoriz = " + DB.SQLString(_DatosSII._SIIAutoriz) + @" ,
                             siirectdat = " + DB.SQLString(Convert.ToInt32(_DatosSII._SIIRectificativaDatos)) + @", MODIFIED = " + DB.SQLString(System.DateTime.Now) + @" , 
                             siicuotaaiem = " + DB.SQLString(_DatosSII._SIICuotaAIEM) + @", siicac = " + DB.SQLString(_DatosSII._SIICAC) + @", siicuotacac = " + DB.SQLString(_DatosSII._SIICuotaCAC) + @",
                             siiexencac = " + DB.SQLString(_DatosSII._SIIExenCAC) + @", siiregsuscac = " + DB.SQLString(_DatosSII._SIIRegSusCAC) + @",
                             invoiceid = " + DB.SQLString(_GuidFactura) + @",
                        ");

            // This branch adds the columns only the Ivareper table has: financing, type,
            // third-party and numbering fields, and the prior and later fiscal-year links.
            if (_eTipoIVA != eTipoCuenta.IVASoportado)
            {
                // _BimpoDiv is written here as bimpodiv, while the input-VAT branch writes the
                // same field to a column named basediv. The two tables name the foreign-currency
                // base differently.
                oSB.Append(@"
                             bimpodiv = " + DB.SQLString(_BimpoDiv) + ", finan = " + DB.SQLString(_Finan) + " , finandi = " + DB.SQLString(_Finandi) + @" ,
                             tipo = " + DB.SQLString(_Tipo) + " , siitercero = " + DB.SQLString(_DatosSII._SIITercero) + @" , 
                             tbtercero = " + DB.SQLString(_DatosSII._TBTercero) + " , siinumini = " + DB.SQLString(_DatosSII._SIINumIni) + @" , 
                             siinumfin = " + DB.SQLString(_DatosSII._SIINumFin) + ", trasejant = " + DB.SQLString(_TrasEjAnt) + @", 
                             asiejepost = " + DB.SQLString(_AsiEjePost) + ", siiencadep = " + DB.SQLString(_DatosSII._SIIEnCaDep));
            }
            else
            {
                // This branch adds the Ivasopor columns: order, entry date, exchange rate, prorata
                // to apply and non-deductible prorata, SII registration date and transfer flag.
                oSB.Append(@"
                             basediv = " + DB.SQLString(_BimpoDiv) + @" , orden = " + DB.SQLString(_Orden) + @" , fecha_asi = " + DB.SQLString(_FechaAsi) + @" ,
                             cambio = " + DB.SQLString(_Cambio) + @" , proaplicar = " + DB.SQLString(_ProrrataAplicar) + @" ,
                             pronodeduc = " + DB.SQLString(_ProrrataNoDeducible) + " , siifregis = " + DB.SQLString(_FechaRegistro) + @" ,
                             siitransf = " + DB.SQLString(_DatosSII._SIITransfer));
            }


            // Both branches end without a trailing comma, so this WHERE follows directly after the
            // last assigned column; adding a column at the end of either branch needs its own
            // leading comma. Only empresa and asi pick the row; asi is the line's own key
            // (AsientosLinea._Asi), so only this line's VAT row gets these values.
            oSB.Append(@"
                         WHERE empresa = " + DB.SQLString(_Empresa) + " and asi = " + DB.SQLString(_Asi) + @"
                        ");


            // The result is one statement, so running it changes only the row or rows matching the
            // WHERE. If no row matches, it updates nothing and adds nothing.
            return oSB.ToString();
        }

        /// <summary>
        /// Builds a two-column table (causa, base) with one row per exemption and turns it into a
        /// string with FUNCTIONS.SerializeTableToString; that helper decides the format. An empty
        /// list gives an empty string, and a null list throws at the Count check. For example,
        /// entries (causa 1, base 100.00) and (causa 2, base 50.00) give a two-row table in list
        /// order.
        /// </summary>
        private string ExencionesSIIToXml(BindingList<IExencionesSII> toExencionesSII)
        { 
            // Starting from an empty string means a line with no exemptions clears siiexenta when
            // written, rather than leaving a serialized empty table.
            string vsValor = "";
            if (toExencionesSII.Count > 0)
            {
                DataTable dtExenciones = new DataTable();
                dtExenciones.Columns.Add("causa", typeof(int));
                dtExenciones.Columns.Add("base", typeof(decimal));

                // The loop variable is the concrete ExencionesSII type, so each IExencionesSII
                // element is cast. An element of any other type that implements the interface
                // throws InvalidCastException.
                foreach (ExencionesSII oExenciones in toExencionesSII)
                {
                    DataRow drExenciones = dtExenciones.NewRow();
                    drExenciones["causa"] = oExenciones._Causa;
                    drExenciones["base"] = oExenciones._Base;
                    dtExenciones.Rows.Add(drExenciones);
                }

                // The table is disposed only after it has been serialized, because the returned
                // string keeps its content and the table is no longer needed.
                vsValor = FUNCTIONS.SerializeTableToString(dtExenciones);
                FUNCTIONS._DisposeDatatable(ref dtExenciones);
            }
           

            return vsValor;
        }

        #endregion Private Methods
    }
    #endregion AsientosDatosIva
}
