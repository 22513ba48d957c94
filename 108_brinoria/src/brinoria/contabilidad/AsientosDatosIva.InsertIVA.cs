/*
 * Builds the T-SQL text that inserts one VAT record of an accounting entry into either the
 * output-VAT table or the input-VAT table, choosing the table and its trailing columns from
 * _eTipoIVA. For the GESTION database it also serialises the SII exemption breakdown into XML. For
 * GESTION it may also put an IF EXISTS guard on the entry header in front of the insert, and it
 * clears the lValidarExisteLineaAsiento flag that requests this guard. The command is built in two
 * halves, a shared block and a table-specific tail, and their column and value orders must stay
 * aligned. The method only returns text and executes nothing.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using brinoria.db;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Contiene las propiedades de la clase <see cref="AsientosDatosIva"/> que centraliza la lógica de las frases de inserción en las tablas IVAREPER y IVASOPOR
    /// </summary>
    public partial class AsientosDatosIva : IAsientosDatosIva
    {
        #region Métodos privados

        /// <summary>
        /// Devuelve un comando IVA a ejecutar  para actualizar los datos de <see cref="AsientosDatosIva" />
        /// </summary>
        [ExcludeFromCodeCoverage]
        private string InsertIVA(string tcDatabase = "GESTION")
        {
            // lcDatabase receives the target table name and lcCamposAdicionales the table-specific
            // column tail, both set by the branch below.
            string lcDatabase = string.Empty;
            string lcCamposAdicionales = string.Empty;
            StringBuilder lcComandoInsertar = new StringBuilder();

            // Normalising lets a caller pass "gestion" or " Gestion " and still match the two
            // GESTION checks below; tcDatabase must not be null, since Trim is called on it.
            tcDatabase = tcDatabase.Trim().ToUpper();

            if (tcDatabase == "GESTION")
            {
                // Only the GESTION path serialises the exemption breakdown. The result is stored
                // in _DatosSII._SIIExenta, which is later written to the siiexenta column, so
                // other databases receive whatever value _SIIExenta already holds.
                _DatosSII._SIIExenta = ExencionesSIIToXml(_DatosSII._SIIDesgloseExenciones);
            }

            // Input VAT goes to Ivasopor; any other type (a sales line's is Defecto) goes to
            // Ivareper.
            if (_eTipoIVA != eTipoCuenta.IVASoportado)
            {
                lcDatabase = "Ivareper";
                // The tail starts with a comma because the shared column list ends at invoiceid.
                // It ends with the closing parenthesis of the column list. Its 11 columns must
                // match, in order, the 11 values appended for this type further down.
                lcCamposAdicionales = ",siitercero,tbtercero,siinumini,siinumfin,bimpodiv,finan,finandi,tipo,trasejant,asiejepost,siiencadep) ";
            }
            else
            {
                lcDatabase = "Ivasopor";
                // These 8 columns pair in order with the 8 values of the input-VAT tail; basediv
                // receives _BimpoDiv, the same value that bimpodiv gets on the other table.
                lcCamposAdicionales = ",basediv,orden,fecha_asi,cambio,siitransf,proaplicar,pronodeduc,siifregis) ";
            }

            // Left empty, no guard is emitted and the insert runs unconditionally.
            string lcValidacionAsientoDescuadrado = string.Empty;

            if (tcDatabase == "GESTION")
            {
                // Sólo si el asiento está cuadrado, en caso de pasarle un saldo != 0, insertará la línea
                if (this.lValidarExisteLineaAsiento)
                {
                    // When the entry is balanced, the insert is prefixed with an IF EXISTS test on
                    // the ASIENTOS row for this empresa and asi. In T-SQL such an IF without
                    // BEGIN/END governs only the single statement that follows, here the Insert.
                    if(!_oAsientoLinea._oAsiento._Asiento_Descuadrado())
                    {
                        lcValidacionAsientoDescuadrado = @"IF EXISTS(SELECT * FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + @"
                         where empresa = " + DB.SQLString(_Empresa) + @" and asi = " + DB.SQLString(_Asi) + ")";
                    }
                    else
                    {
                        // For an unbalanced entry no guard is added, so the line is inserted
                        // unconditionally, and the entry's error message is cleared.
                        _oAsientoLinea._oAsiento._Mensaje_Error = "";
                    }
                }

                // The flag is consumed on every GESTION build, so a guard is produced at most once
                // per time the flag is set. Calls for other databases leave it untouched.
                this.lValidarExisteLineaAsiento = false;
            }

            // The values must follow the column list position by position; moving or adding a
            // field in one list without the other shifts every later value into the wrong column.
            // The shared values end with a trailing comma after _GuidFactura, which is why each
            // tail begins directly with a value.
            lcComandoInsertar.Append($@"
                         {lcValidacionAsientoDescuadrado} 
                         Insert Into {DB.SQLDatabase(tcDatabase, lcDatabase)}
                            (Empresa,Cuenta,Fecha,Numfra,bimpo,tipo_iva,porcen_iva,iva,porcen_rec,recargo,asi,liquidacio,divisa,comunitari,ivadiv,
                             recdiv,ejer_liq,fechaoper,regtrans,vencim,critcaja,cif, nombre, liq_op, ejerliq_op, totcob, fecmax, liquido, siiframod,
                             siioritip,siiorican,siiorifra,siiorifec,siiorifop,siiorieje,siioribas,siioriiva,siiorirec,siiorimot,siidescope,feorirazco,feorirazde,
                             feoritipde,feultfra,siif1noid,siif2,siif2id,siigas,siiprevio,siinifsuc,siirazsuc,siiexenta,siiduaori,siiduafre,siinumder,
                             sii25pago,sii25tbien,sii25tdoc,sii25prot,sii25nota,siirecm,sii412jus,sii412fec,sii424jus,sii424fec,siidua599,siiduaclc,siidualc, 
                             siidevfra,siidevfec,siidevfop,siideveje,siidevbas,siidevtpc,siidevcuo,siidevrec,siiperiod,siicasuex,siicaseca,siicanosu,siidoiope,siidoidec,
                             siidoipla,siidoides,siidoidoc,siitipenv,siirectdat,siiautoriz, siicuotaaiem, siicac, siicuotacac, siiexencac, siiregsuscac, invoiceid 
                             {lcCamposAdicionales}
                         Values( 
                            {DB.SQLString(_Empresa)} , {DB.SQLString(_Cuenta)} , {DB.SQLString(_Fecha)} , {DB.SQLString(_Factura)} ,
                            {DB.SQLString(_Bimpo)} , {DB.SQLString(_TipoIva)} , {DB.SQLString(_PorcenIVA)} , {DB.SQLString(_IVA)} ,
                            {DB.SQLString(_PorcenRec)} , {DB.SQLString(_Recargo)} , {DB.SQLString(_Asi)} , {DB.SQLString(_Liquidacion)} ,
                            {DB.SQLString(_Divisa)} , {DB.SQLString(_Comunitari)} , {DB.SQLString(_IVADiv)} , {DB.SQLString(_RecargoDiv)} ,
                            {DB.SQLString(_EjerLiq)} , {DB.SQLString(_FechaOper)} , {DB.SQLString(_RegTrans)} , {DB.SQLString(_Vencim)} , 
                            {DB.SQLString(_CritCaja)} , {DB.SQLString(_Cif)} , {DB.SQLString(_Nombre)} , {DB.SQLString(_LiqOp)} ,
                            {DB.SQLString(_EjerliqOp)} , {DB.SQLString(_TotCob)} , {DB.SQLString(_FechaMax)} , {DB.SQLString(_Liquido)} , 
                            {DB.SQLString(_SIIFraMod)} , {DB.SQLString(_DatosSII._SIITipo)} , {DB.SQLString(_DatosSII._SIIRectificar)} , 
                            {DB.SQLString(_DatosSII._SIIFactura)} , {DB.SQLString(_DatosSII._SIIFechaRecti)} , {DB.SQLString(_DatosSII._SIIFechaOperRecti)} , 
                            {DB.SQLString(_DatosSII._SIIEjercicio)} , {DB.SQLString(_DatosSII._SIIBase)} , {DB.SQLString(_DatosSII._SIIIVA)} ,
                            {DB.SQLString(_DatosSII._SIIRecargo)} , {DB.SQLString(_DatosSII._SIIMotivo)} , {DB.SQLString(_DatosSII._SIIDescOpe)} ,
                            {DB.SQLString(_DatosSII._FEOriRazCo)} , {DB.SQLString(_DatosSII._FEOriRazDe)} , {DB.SQLString(_DatosSII._FEOriTipDe)} , 
                            {DB.SQLString(_DatosSII._FEUltFra)} , {DB.SQLString(_DatosSII._SIIF1NoId)} , {DB.SQLString(_DatosSII._SIIF2)} ,
                            {DB.SQLString(_DatosSII._SIIF2Id)} , {DB.SQLString(_DatosSII._SIIGas)} , {DB.SQLString(_DatosSII._SIIPrevio)} , 
                            {DB.SQLString(_DatosSII._SIINifSuc)} , {DB.SQLString(_DatosSII._SIIRazSuc)} , {DB.SQLString(_DatosSII._SIIExenta)} , 
                            {DB.SQLString(_DatosSII._SIIDuaOri)} , {DB.SQLString(_DatosSII._SIIDuaFRe)} , {DB.SQLString(_DatosSII._SIINumDER)} , 
                            {DB.SQLString(_DatosSII._SII25Pago)} , {DB.SQLString(_DatosSII._SII25TBien)} , {DB.SQLString(_DatosSII._SII25TDoc)} , 
                            {DB.SQLString(_DatosSII._SII25Prot)} , {DB.SQLString(_DatosSII._SII25Nota)} , {DB.SQLString(_DatosSII._SIIRECM)} , 
                            {DB.SQLString(_DatosSII._SII412Jus)} , {DB.SQLString(_DatosSII._SII412Fec)} , {DB.SQLString(_DatosSII._SII424Jus)} , 
                            {DB.SQLString(_DatosSII._SII424Fec)} , {DB.SQLString(_DatosSII._SIIDua599)} , {DB.SQLString(_DatosSII._SIIDuaCLC)} , 
                            {DB.SQLString(_DatosSII._SIIDuaLC)} , {DB.SQLString(_DatosSII._SIIDevengoFraIni)} , {DB.SQLString(_DatosSII._SIIDevengoFechaIni)} , 
                            {DB.SQLString(_DatosSII._SIIDevengoFechaOper)} , {DB.SQLString(_DatosSII._SIIDevengoEjerIni)} , {DB.SQLString(_DatosSII._SIIDevengoBase)} , 
                            {DB.SQLString(_DatosSII._SIIDevengoTPCIva)} , {DB.SQLString(_DatosSII._SIIDevengoCuota)} , {DB.SQLString(_DatosSII._SIIDevengoRecargo)} , 
                            {DB.SQLString(_DatosSII._SIIPeriod)} , {DB.SQLString(_DatosSII._SIICausaExencion)} , {DB.SQLString(_DatosSII._SIICausaExencionCanarias)} , 
                            {DB.SQLString(_DatosSII._SIICausaNoSujeta)} , {DB.SQLString(_DatosSII._SIIDOIOpe)} , {DB.SQLString(_DatosSII._SIIDOIDec)} ,  
                            {DB.SQLString(_DatosSII._SIIDOIPla)} , {DB.SQLString(_DatosSII._SIIDOIDes)} , {DB.SQLString(_DatosSII._SIIDOIDoc)} , 
                            {DB.SQLString(_DatosSII._SIITipEnv)} , {DB.SQLString(Convert.ToInt32(_DatosSII._SIIRectificativaDatos))} , {DB.SQLString(_DatosSII._SIIAutoriz)} ,
                            {DB.SQLString(_DatosSII._SIICuotaAIEM)} , {DB.SQLString(_DatosSII._SIICAC)} , {DB.SQLString(_DatosSII._SIICuotaCAC)} , 
                            {DB.SQLString(_DatosSII._SIIExenCAC)} , {DB.SQLString(_DatosSII._SIIRegSusCAC)} , 
                            {DB.SQLString(_GuidFactura)}, 
                         ");

            // This repeats the table choice made above. That keeps the value tail consistent with
            // the column tail: output VAT, or any type other than IVASoportado, gets 11 values,
            // and input VAT gets 8.
            if (_eTipoIVA != eTipoCuenta.IVASoportado)
            {
                // The closing parenthesis here ends the Values list, matching the one that ends
                // the column tail.
                lcComandoInsertar.Append($@"
                             {DB.SQLString(_DatosSII._SIITercero)} , {DB.SQLString(_DatosSII._TBTercero)} , {DB.SQLString(_DatosSII._SIINumIni)} , 
                             {DB.SQLString(_DatosSII._SIINumFin)} , {DB.SQLString(_BimpoDiv)} , {DB.SQLString(_Finan)} , {DB.SQLString(_Finandi)} , 
                             {DB.SQLString(_Tipo)},{DB.SQLString(_TrasEjAnt)}, {DB.SQLString(_AsiEjePost)}, {DB.SQLString(_DatosSII._SIIEnCaDep)} ) 
                             ");
            }
            else
            {
                lcComandoInsertar.Append($@"
                             {DB.SQLString(_BimpoDiv)} , {DB.SQLString(_Orden)} , {DB.SQLString(_FechaAsi)} , {DB.SQLString(_Cambio)} ,
                             {DB.SQLString(_DatosSII._SIITransfer)} , {DB.SQLString(_ProrrataAplicar)} , {DB.SQLString(_ProrrataNoDeducible)} , 
                             {DB.SQLString(_FechaRegistro)} )
                             ");
            }
            // Callers receive only the SQL text and are responsible for executing it.
            return lcComandoInsertar.ToString();
        }
        #endregion
    }
}
