/*
 * Maintains the cash-basis VAT (RECC) history when a collection or payment forecast is saved,
 * working on the sales or purchase tables as the criterion object says. _SaveAbonosHistorico is
 * called once before and once after saving. The Before call loads the history rows linked to the
 * forecast's status entry, keeps them in _dtHistIVACJ and deletes the matching status rows. The
 * After call reuses that same table and, for states 1 or 2, inserts a credit (abono) row into the
 * history, then disposes the table. The After phase therefore depends on a prior Before call on
 * the same instance; without it, no history row is written.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Data;
using System.Windows.Forms;

namespace gardenix.factucert.Negocio.Documentos
{
    /// <summary>
    /// <para>
    ///    Clase que extiende la funcionalidad de <see cref="brinoria.ewbase._ExtensionCriterioCaja"/>
    /// </para>
    /// </summary>
    public class ExtensionCriterioCaja : brinoria.ewbase._ExtensionCriterioCaja
    {
        #region Clases y enumeraciones
        #endregion

        #region Campos de instancia
        // inicializamos las variables con su valor
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Company and user are read from global variables once, when the instance is built, and
        /// are used in every filter and insert.
        /// </summary>
        private string _cUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));

        private string _cGuid_id = "";

        /// <summary>
        /// Shared between the Before and After calls of _SaveAbonosHistorico. It is filled in
        /// Before and disposed in After, or immediately when it is empty.
        /// </summary>
        private DataTable _dtHistIVACJ;

        /// <summary>
        /// Set from _Documento on every call of _SaveAbonosHistorico. Its _EsVentas flag selects
        /// the sales or purchase variant of every table, column and filter below.
        /// </summary>
        private brinoria.contabilidad.CriterioCaja _oCriterioCaja;

        private brinoria.interficies.IPrevisionRECC _oPrevisionRECC;
        /// <summary>
        /// Only the interface that matches the runtime type of the forecast is assigned. The sales
        /// and purchase getters below read the one chosen by _EsVentas.
        /// </summary>
        private brinoria.interficies.IPrevisionCobroRECC _oPrevisionCobroRECC;
        private brinoria.interficies.IPrevisionPagoRECC _oPrevisionPagoRECC;
        /// <summary>
        /// The account used in filters is the customer for sales and the supplier for purchases.
        /// </summary>
        private string _cCuenta
        {
            get
            {
                if (_oCriterioCaja._EsVentas)
                {
                    return _oPrevisionCobroRECC._Cliente;
                }
                return _oPrevisionPagoRECC._Proveedor;
            }
        }
        /// <summary>
        /// These three getters pick the sales table name when _EsVentas is true and the purchase
        /// name otherwise. The IVACJ table is read from the COMUNES database; the history and
        /// status tables are read from FACTUCERT.
        /// </summary>
        private string _cTablaIVACJ
        {
            get
            {
                if (_oCriterioCaja._EsVentas)
                {
                    return "IVACJREPER";
                }
                return "IVACJSOPOR";
            }
        }
        private string _cTablaHistIVACJ
        {
            get
            {
                if (_oCriterioCaja._EsVentas)
                {
                    return "HISIVACJRE";
                }
                return "HISIVACJSO";
            }
        }
        private string _cTablaEstIVACJ
        {
            get
            {
                if (_oCriterioCaja._EsVentas)
                {
                    return "ESTIVACJRE";
                }
                return "ESTIVACJSO";
            }
        }
        /// <summary>
        /// The collection date for sales and the payment date for purchases, converted with
        /// Convert.ToDateTime.
        /// </summary>
        private DateTime _dFechaCobPa
        {
            get
            {
                if (_oCriterioCaja._EsVentas)
                {
                    return Convert.ToDateTime(_oPrevisionCobroRECC._Fecha_Cobro);
                }
                return Convert.ToDateTime(_oPrevisionPagoRECC._Fecha_Pago);
            }
        }

        #endregion

        #region Propiedades de clase
        #endregion

        #region Propiedades de instancia
        #endregion

        #region Constructores de instancia
        #endregion

        #region Métodos de clase
        #endregion

        #region Métodos de instancia



        /// <summary>
        /// Joins the status table to the history table on company and guid_hist. It keeps the
        /// history rows for the current company, forecast invoice and account whose status id
        /// equals the guid_id of the given IVACJ row. A sales query adds the numder column and a
        /// purchase query adds concepto. When nothing matches, the table comes back with no rows.
        /// </summary>
        private DataTable LoadHistorialCJ(DataRow tdrIVACJ)
        {
            string cGuid_id = Convert.ToString(tdrIVACJ["guid_id"]);
            string casirecc = Convert.ToString(tdrIVACJ["asirecc"]);

            DataTable dtIVACJ = new DataTable();

            System.Text.StringBuilder tsbSQL = new System.Text.StringBuilder();

            tsbSQL.Append(
                "SELECT his.ejercicio, his.usuario, his.empresa, his.factura, his.cuenta, his.fecha, his.fechacobpa, his.fechaabono, his.abono, his.linea, his.modelo, his.guid_id, " + Environment.NewLine +
                "his.estado, his.tipoenvio," + Environment.NewLine +
                "his.importe ,his.clavepago, his.nomclavepg, " + Environment.NewLine +
                "his.siiframod " + (_oCriterioCaja._EsVentas ? ",numder" : ",concepto") + Environment.NewLine +
                "FROM " + DB.SQLDatabase("FACTUCERT", _cTablaEstIVACJ) + " est INNER JOIN " + DB.SQLDatabase("FACTUCERT", _cTablaHistIVACJ) + " his ON est.empresa = his.empresa AND est.guid_hist = his.guid_id " + Environment.NewLine +
                "WHERE his.empresa = " + DB.SQLString(_cEmpresa) + " and his.factura = " + DB.SQLString(_oPrevisionRECC._Factura) + " AND his.cuenta = " + DB.SQLString(_cCuenta) + " " + Environment.NewLine +
                "AND est.id = " + DB.SQLString(cGuid_id)
                );
            DB.SQLExec(tsbSQL.ToString(), ref dtIVACJ);

            tsbSQL = null;

            return dtIVACJ;
        }
        /// <summary>
        /// Builds extra filter clauses that start with AND, so they can be appended to an existing
        /// WHERE. Sales match on orden, impagado and pendiente; purchases match on numereb and
        /// pendiente.
        /// </summary>
        private string Where()
        {
            string cWhere = string.Empty;

            if (_oCriterioCaja._EsVentas)
            {
                cWhere = " AND orden = " + DB.SQLString(_oPrevisionCobroRECC._Orden) + Environment.NewLine +
                                                 " AND impagado = " + DB.SQLString(_oPrevisionCobroRECC._Impagado) + Environment.NewLine +
                                                 " AND pendiente = " + DB.SQLString(_oPrevisionCobroRECC._Pendiente);
            }
            else
            {
                cWhere = " AND numereb = " + DB.SQLString(_oPrevisionPagoRECC._Numereb) + Environment.NewLine +
                                                 " AND pendiente = " + DB.SQLString(_oPrevisionPagoRECC._Pendiente);
            }

            return cWhere;
        }
        /// <summary>
        /// Requires at least one row in tdtHistIVACJ; the caller checks this. It deletes the status
        /// rows for the company, model and year of the first history row. The ids deleted are the
        /// guid_id values of IVACJ rows that share company, period, invoice, pendiente and asi,
        /// plus orden and impagado for sales or numereb for purchases, with the row whose asirecc
        /// matches the given one.
        /// </summary>
        private bool DeleteEstadosCJ(DataTable tdtHistIVACJ, DataRow tdrIVACJ)
        {
            bool bCorrecto = false;


            System.Text.StringBuilder tsbSQL = new System.Text.StringBuilder();
            DataRow drIVACJ = tdtHistIVACJ.Rows[0];
            string guid_hist = Convert.ToString(drIVACJ["guid_id"]).Trim();
            string cModelo = Convert.ToString(drIVACJ["modelo"]);

            //datos EstIVA
            string cEjercicio = Convert.ToString(drIVACJ["ejercicio"]);
            string cFactura = Convert.ToString(drIVACJ["factura"]);
            string cAsirecc = Convert.ToString(tdrIVACJ["asirecc"]);
            string cWhere = string.Empty;
            //dependiendo de si es venta o compra
            if (_oCriterioCaja._EsVentas)
            {
                cWhere = "AND i.orden = f.orden AND i.impagado = f.impagado ";
            }
            else
            {
                cWhere = "AND i.numereb = f.numereb";
            }

            //---------------------------------------------------------------------
            //- ELIMINAMOS EL ESTADO DE LA TABLA
            //---------------------------------------------------------------------
            tsbSQL.Append(
                @"                   
                    DELETE FROM " + DB.SQLDatabase("FACTUCERT", _cTablaEstIVACJ) + @"                    
                    WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " and modelo = " + DB.SQLString(cModelo) + @"                                      
                            and ejercicio = " + DB.SQLString(cEjercicio) + @" and 
                            id IN (
                            Select f.guid_id
                            FROM " + DB.SQLDatabase("COMUNES", _cTablaIVACJ) + @" i INNER JOIN " + DB.SQLDatabase("COMUNES", _cTablaIVACJ) + @" f 
                            On i.empresa=f.empresa and i.periodo=f.periodo and i.factura = f.factura " + cWhere + @" and i.pendiente = f.pendiente and  i.asi = f.asi 
                            WHERE i.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @" and i.asirecc = " + DB.SQLString(cAsirecc) + @")                    
                    ;");
            bCorrecto = DB.SQLExec(tsbSQL.ToString());
            tsbSQL = null;

            //-----------------------------------------------------
            if (!bCorrecto)
            {
                // The failure text goes to the criterion object together with the database error,
                // and false is returned.
                _oCriterioCaja._Mensaje_Error = "No se ha podido eliminar el estado de RECC de la factura " + cFactura.Trim() + "." + Environment.NewLine + DB.Error_Message;
            }

            return bCorrecto;

        }
        /// <returns>Devuelve el valor de la fecha de la factura.</returns>
        private DateTime FechaFra(DataRow tdrIVACJ, ref DateTime? tdFechaFra)
        {
            DateTime dFechaFra;
            if (!tdFechaFra.HasValue)
            {
                dFechaFra = _oCriterioCaja._EsVentas ? Convert.ToDateTime(tdrIVACJ["fechacobpa"]) : Convert.ToDateTime(tdrIVACJ["fechafra"]);
                dFechaFra = Convert.ToDateTime(_oCriterioCaja._IVAFechaFra(new DateTime?(dFechaFra)));
            }
            else
            {
                dFechaFra = Convert.ToDateTime(tdFechaFra);
            }

            return dFechaFra;
        }
        private string LineaMax()
        {
            return "(SELECT coalesce( MAX(linea), 0) + 1 as linea FROM " + DB.SQLDatabase("FACTUCERT", _cTablaHistIVACJ) + " WHERE EMPRESA = " + DB.SQLString(_cEmpresa) + " and FACTURA = " + DB.SQLString(_oPrevisionRECC._Factura) + " AND CUENTA = " + DB.SQLString(_cCuenta) + ")";
        }
        /// <summary>
        /// Invoice, account, period, amount, payment keys and siiframod come from the IVACJ row.
        /// Year, model and numder or concepto come from the first history row.
        /// </summary>
        private bool InsertAbonosHistorico(DataTable tdtHistIVACJ, DataRow tdrIVACJ, ref DateTime? tdFechaFra)
        {
            bool bCorrecto = false;

            //COGEMOS LOS VALORES DE LA TABLA ORIGINAL
            string cModelo = string.Empty;
            DateTime dHoy = System.DateTime.Now.Date;
            DateTime dAhora = System.DateTime.Now;
            DateTime dFechafra = FechaFra(tdrIVACJ, ref tdFechaFra);

            DataRow drIVACJ = tdtHistIVACJ.Rows[0];


            string cFactura = Convert.ToString(tdrIVACJ["factura"]);
            string cCuenta = Convert.ToString(tdrIVACJ["cuenta"]);
            int iPeriodo = Convert.ToInt16(tdrIVACJ["periodo"]);
            int iEjercicio = Convert.ToInt16(drIVACJ["ejercicio"]);

            string cLineaMax = LineaMax();


            System.Text.StringBuilder tsbInsert = new System.Text.StringBuilder();
            // The new row has estado and tipoenvio set to 0 and abono set to true. Its fecha is
            // the current date and time, and its fechaabono is today's date without the time.
            tsbInsert.Append(
                "INSERT INTO " + DB.SQLDatabase("FACTUCERT", _cTablaHistIVACJ) + Environment.NewLine +
                "(usuario, ejercicio, empresa, factura, cuenta, fecha, fechacobpa, estado, tipoenvio, periodo, importe, clavepago, nomclavepg, " + Environment.NewLine +
                (_oCriterioCaja._EsVentas ? "numder," : "concepto,") + Environment.NewLine +
                "abono, fechaabono, siiframod, modelo, linea, fechafra) " + Environment.NewLine +
                "VALUES(" + Environment.NewLine +
                DB.SQLString(_cUsuario) + "," + DB.SQLString(iEjercicio) + "," + DB.SQLString(_cEmpresa) + "," + DB.SQLString(cFactura) + "," + Environment.NewLine +
                DB.SQLString(cCuenta) + "," + DB.SQLString(Convert.ToDateTime(dAhora)) + "," + DB.SQLString(Convert.ToDateTime(tdrIVACJ["fechacobpa"])) + "," + Environment.NewLine +
                 DB.SQLString(0) + "," + DB.SQLString(0) + "," + DB.SQLString(iPeriodo) + "," + DB.SQLString(Convert.ToDecimal(tdrIVACJ["importe"])) + "," + Environment.NewLine +
                 DB.SQLString(Convert.ToString(tdrIVACJ["clavepago"])) + "," + DB.SQLString(Convert.ToString(tdrIVACJ["nomclavepg"])) + "," + Environment.NewLine +
                (_oCriterioCaja._EsVentas ? DB.SQLString(Convert.ToString(drIVACJ["numder"])) : DB.SQLString(Convert.ToString(drIVACJ["concepto"]))) + "," + Environment.NewLine +
                DB.SQLTrue() + "," + DB.SQLString(dHoy) + "," + Environment.NewLine +
                DB.SQLString(Convert.ToString(tdrIVACJ["siiframod"])) + "," + DB.SQLString(Convert.ToString(drIVACJ["modelo"])) +
                "," + cLineaMax + "," + Environment.NewLine + DB.SQLString(Convert.ToString(dFechafra)) +
                ")");
            bCorrecto = DB.SQLExec(tsbInsert.ToString());
            tsbInsert = null;

            //-----------------------------------------------------
            if (!bCorrecto)
            {
                _oCriterioCaja._Mensaje_Error = "No se ha podido añadir el abono de RECC de la factura " + cFactura.Trim() + "." + Environment.NewLine + DB.Error_Message;
            }
            return bCorrecto;
        }
        #endregion

        #region Implementación de métodos de interfaces
        /// <summary>
        /// The forecast's runtime type decides whether it is stored as the collection or the
        /// payment interface. The casts assume that a collection forecast comes with a sales
        /// criterion, and a payment forecast with a purchase criterion.
        /// </summary>
        public override bool _SaveAbonosHistorico(brinoria.interficies.IPrevisionRECC toPrevisionRECC, DataRow tdrIVACJ, ref DateTime? tdFechaFra)
        {
            bool bCorrecto = true;

            _oCriterioCaja = (brinoria.contabilidad.CriterioCaja)_Documento;

            _oPrevisionRECC = toPrevisionRECC;
            if (toPrevisionRECC is brinoria.interficies.IPrevisionCobroRECC)
            {
                _oPrevisionCobroRECC = (brinoria.interficies.IPrevisionCobroRECC)toPrevisionRECC;
            }
            else
            {
                _oPrevisionPagoRECC = (brinoria.interficies.IPrevisionPagoRECC)toPrevisionRECC;
            }

            // Only the Before call queries the history. The After call works from what Before left
            // in the field.
            if (_eBeforeAfter == TipoExecute.Before)
            {
                _dtHistIVACJ = LoadHistorialCJ(tdrIVACJ);
            }

            if (_dtHistIVACJ != null && _dtHistIVACJ.Rows.Count > 0)
            {

                // The state is read from the first history row only.
                int iEstado = Convert.ToInt16(_dtHistIVACJ.Rows[0]["estado"]);

                //DespuéS de grabar
                if (_eBeforeAfter == TipoExecute.After)
                {
                    if (iEstado == 1 || iEstado == 2)//Solo abonos aceptados o pendientes
                    {
                        //Añadimos el regisro de abono al HIS
                        InsertAbonosHistorico(_dtHistIVACJ, tdrIVACJ, ref tdFechaFra);
                    }

                    // Disposed after use so that a later After call without a new Before finds no
                    // rows.
                    brinoria.functions.FUNCTIONS._DisposeDatatable(ref _dtHistIVACJ);

                    return bCorrecto;
                }
                else
                {
                    //Antes de grabar
                    //Ya no lo tenemos en Cobro/pago, así que eliminamos el estado.
                    DeleteEstadosCJ(_dtHistIVACJ, tdrIVACJ);

                    return bCorrecto;
                }
            }
            else
            {
                // Nothing was found, so the table is released and the method returns true.
                brinoria.functions.FUNCTIONS._DisposeDatatable(ref _dtHistIVACJ);

                return bCorrecto;
            }
        }
        #endregion




    }
}
