/*
 * Records RECC cash-basis VAT transfers when a collection or payment is saved, and reverses them
 * on delete. _Save and _Delete validate the prevision and expand grouped receipts into
 * _lstPrevisionesRECC. Then, for each prevision, they read its open VAT book lines, scale them to
 * the amount paid, write ivacjreper or ivacjsopor rows and a transfer entry, and set or clear
 * totcob. A separate liquidation entry point moves what is pending on listed invoices into one
 * summarised entry and undoes its writes on failure. Per-call state lives in fields that
 * Inicializar resets, so an instance serves one call at a time; addons run around each save and
 * delete.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using brinoria.functions;
using brinoria.db;
using brinoria.interficies;
using brinoria.@global;
using brinoria.cliente;
using brinoria.ewbase;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Implements ICriterioCaja for the accounting side and IAddons so the extension objects held
    /// in _Addons are called before and after each save and delete. Every public entry point
    /// replaces or resets the shared per-call fields before it uses them, so results of an earlier
    /// call do not carry into the next one.
    /// </summary>
    public class CriterioCaja : ICriterioCaja, IAddons
    {
        /// <summary>
        /// Tipos de previsión RECC
        /// </summary>
        private enum eTipoPrevisionRECC
        {
            /// <summary>
            /// Kind of prevision being processed. Normal is the default restored by Inicializar.
            /// AgrupacionDeRecibos is set by AgrupacionRecibos when a grouped receipt expands into
            /// its members. In that case DatatableDeleteIVACJ drops the per-receipt filter, and
            /// ConsultarInformacionPrevision ignores rows already flagged cobroagrup when it looks
            /// for pending previsions.
            /// </summary>
            [Description("Normal")]
            Normal = 1,
            [Description("Agrupación de recibos")]
            AgrupacionDeRecibos = 2,
            [Description("Remesa")]
            Remesa = 3,
            [Description("Pagaré")]
            Pagare = 4
        }

        /// <summary>
        /// Running sum of Bimpo+IVA+Recargo of the records computed for the current prevision.
        /// RevisarDescuadre compares it with the prevision amount on the last record. Save resets
        /// it to 0 at the start of each prevision, not per ticket coefficient, so it spans all
        /// coefficients of that prevision.
        /// </summary>
        private decimal _nImporteCobroAcumulado = 0;
        /// <summary>
        /// Invoice total used as the divisor in CalcularCoeficiente when a VAT record has no liquid
        /// amount; TotalFactura sets it from the first record's liquid amount or from the sum of
        /// all records.
        /// </summary>
        private decimal _nTotalFactura = 0;
        /// <summary>
        /// Date stamped on journal lines and on the fechacobro/fechapago column of inserted CJ
        /// rows: the collection or payment date on the save path, the liquidation date on the
        /// liquidation path.
        /// </summary>
        private DateTime _dFecha = DateTime.Today;
        /// <summary>
        /// Line number the next ivacj row is written with. BuscarLineaMAXCJ seeds it with
        /// MAX(linea)+1 for the invoice and SaveIVACJ increments it after each insert. The
        /// liquidation path sets it per VAT line from its own max lookup.
        /// </summary>
        private int _nLineaCJ = 0;
        /// <summary>
        /// Countdown of CJ rows still to be written for the current prevision, equal to ticket
        /// coefficients times VAT records. The value 1 marks the last record, where
        /// RevisarDescuadre pushes any leftover cents into the base.
        /// </summary>
        private int _nRegistrosPendientes = 0;
        /// <summary>
        /// _lPendientes says other unposted previsions exist for the invoice; _lCobroAgrup holds
        /// EsCobroAgrup; _lParcial is the partial flag passed to _Save; _lSII and _lTPV are company
        /// options read at construction; _lLiquidacion marks an instance built for the VAT
        /// liquidation path.
        /// </summary>
        private bool _lPendientes = false,
                     _lCobroAgrup = false,
                     _lParcial = false, _lSII = false,
                     _lTPV = false,
                     _lLiquidacion = false,
                     _lSeriesFacturacionVentas = false;
        /// <summary>
        /// Journal entry under construction for one ticket coefficient. Save nulls it before each
        /// coefficient, AddLineasAsiento creates it on first use, and SaveAsiento saves it; AsiRecc
        /// reads its number for the CJ rows.
        /// </summary>
        private Asientos _oAsiento = null;
        /// <summary>
        /// DataRow con la información de la previsión a traspasar.
        /// </summary>
        private DataRow _drInformacionPrevision;
        /// <summary>
        /// Per-account debit and credit totals collected by liqIvaPrepRegAsi during liquidation.
        /// Each account appears once in the list, and liqIvaGenerarAsientoTraspasoSaldos turns the
        /// accounts that do not net to zero into entry lines.
        /// </summary>
        private List<LiqIvaLinAsiTraspSaldos> _lstLiqIvaLinAsiTraspSaldos = new List<LiqIvaLinAsiTraspSaldos>();
        /// <summary>
        /// Date of the liquidation entry. It is also copied into _dFecha before each liquidation CJ
        /// insert, so those rows carry it as their collection or payment date.
        /// </summary>
        private DateTime _dLiqIvaFechaAsiLiq = DateTime.Today;
        /// <summary>
        /// _cLiqIvaAsiTempRecc is written as asirecc on every liquidation CJ row and is the key
        /// liqIvaDeshacerCambios deletes by. _cLiqIvaAsiDefinicion is appended to the text of each
        /// line of the liquidation entry.
        /// </summary>
        private string _cLiqIvaAsiTempRecc = "", _cLiqIvaAsiDefinicion = "";
        /// <summary>
        /// Supplies the payment key and description written to each CJ row. It is bound to this
        /// instance for collections and payments, or built with fixed liquidation values when the
        /// instance is constructed for liquidation.
        /// </summary>
        private ClavePagoCobro _oClavePagoCobro = null;
        /// <summary>
        /// Backing field of _oPrevisionRECC. The liquidation path writes it directly, which skips
        /// the setter and therefore AsignarEjercicio.
        /// </summary>
        private IPrevisionRECC _oPrevision = null;
        /// <summary>
        /// Typed views of the same prevision, filled by the _oPrevisionRECC setter. Assigning null
        /// or an object of the other kind does not clear them, which is why Inicializar and the
        /// liquidation reset null them separately.
        /// </summary>
        private IPrevisionCobroRECC _oPrevisionCobro = null;
        private IPrevisionPagoRECC _oPrevisionPago = null;
        /// <summary>
        /// Interficie general del Cobro/Pago con la que se está trabajando
        /// </summary>
        private IPrevisionRECC _oPrevisionRECC
        {
            get { return this._oPrevision; }
            set
            {
                this._oPrevision = value;
                if (value != null)
                {
                    // Keeps the typed field in step with the general one, so members that branch
                    // on _lEsVentas can read collection-only or payment-only fields.
                    if (this._oPrevision is IPrevisionCobroRECC)
                        this._oPrevisionCobro = (IPrevisionCobroRECC)value;
                    else if (this._oPrevision is IPrevisionPagoRECC)
                        this._oPrevisionPago = (IPrevisionPagoRECC)value;
                    // Runs only for non-null values. It points _cEjercicios at the exercise of the
                    // new prevision before any SQLExecEjer call uses it.
                    this.AsignarEjercicio();
                }
            }
        }
        /// <summary>
        /// Previsions that Save and Delete iterate over: the prevision passed in, or the members of
        /// a grouped receipt as found by AgrupacionRecibos. Inicializar clears it at the start of
        /// every call.
        /// </summary>
        private List<IPrevisionRECC> _lstPrevisionesRECC = new List<IPrevisionRECC>();
        private eTipoPrevisionRECC _oTipoPrevisionRECC = eTipoPrevisionRECC.Normal;

        #region "Añadidos para campos tipo addon"

        /// <summary>
        /// Addons
        /// </summary>
        public Dictionary<string, object> _Addons { get; } = new Dictionary<string, object>();

        #endregion "Añadidos para campos tipo addon"

        /// <summary>
        /// Variables de empresa
        /// </summary>
        private int _lnDecimalesEmpresa = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
        /// <summary>
        /// Company options read once per instance from global variables. _lRecc decides whether
        /// liquidation skips sales invoices without RECC previsions. _lEjerPartido makes the
        /// liquidation period come from the year of the invoice date.
        /// </summary>
        private bool _lFactSer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")),
                     _lSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact")),
                     _lRecc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recc")),
                     _lEjerPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));
        /// <summary>
        /// _cDigitosCaja holds the first three characters of the company cash account.
        /// ClavePagoCobro compares it with the bank prefix to describe a payment as cash.
        /// </summary>
        private string _cEmpresa = string.Empty, _cUsuario = string.Empty, _cAny = string.Empty, _cDigitosCaja = string.Empty;
        /// <summary>
        /// _nDigitos is the account length used to blank-pad missing bank accounts in the NVL
        /// defaults of the queries; _nDecimales is the precision used by Redondear.
        /// </summary>
        private int _nDigitos = 8, _nDecimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));

        /// <summary>
        /// Variables de cálculo
        /// </summary>
        private string _cMensaje_Error = string.Empty, _cAsiPrevisionDelete = string.Empty, _cAsiPrevision = string.Empty;
        /// <summary>
        /// Array de ejercicios del IVA con el que se está trabajando y que existan en el diccionario _oAliasDBEjer
        /// </summary>
        private string[] _cEjercicios = new string[0];

        /// <summary>
        /// Información del criterio de caja
        /// </summary>
        public bool _EsVentas
        {
            // True when the current prevision is a collection; false for a payment and also when
            // no prevision is set.
            get { return this._lEsVentas; }
        }

        /// <summary>
        /// Mensaje de error en el caso que se cancele la ejecución del addon
        /// </summary>
        public string _Mensaje_Error
        {
            get { return this._cMensaje_Error; }
            set { this._cMensaje_Error = value; }
        }

        /// <summary>
        /// Variables para el tipo de ejecución (llamada antes/después del core) para el addon
        /// </summary>
        public TipoExecute _eBeforeAfter { get; set; }

        /// <summary>
        /// Campos auxiliares de private bool
        /// </summary>
        private bool _lEsPagare
        {
            // A pagaré exists when the trimmed pagaré (collections) or Num_Pag (payments) is not
            // blank; ClavePagoCobro uses this to pick and describe the payment key.
            get { return !string.IsNullOrWhiteSpace(this._cPagare); }
        }
        private bool _lEsVentas
        {
            // Chooses between sales/collections and purchases/payments for every table name and
            // SQL branch. With no prevision set it is false, so the purchase branch is the one
            // taken.
            get { return this._oPrevisionRECC is IPrevisionCobroRECC; }
        }
        private bool _lEsDelete
        {
            // Delete mode is signalled only by the non-blank entry given to _Delete. It makes
            // SaveIVATotCob clear totcob instead of setting it, makes SaveCobroAgrup clear the
            // grouped flag, and turns off EsCobroAgrup and the ticket lookup.
            get { return !string.IsNullOrWhiteSpace(this._cAsiPrevisionDelete); }
        }

        #region "Campos acceso BBDD variable tabla <_lEsVentas>"

        /// <summary>
        /// Campos auxiliares de private string de acceso a BBDD en función de Ventas/Compras
        /// </summary>
        private decimal _nImporte
        {
            get { return this._oPrevisionRECC._Importe; }
        }
        private string _cFactura
        {
            get { return this._oPrevisionRECC._Factura; }
        }
        private string _cCuenta
        {
            get
            {
                // Customer code for collections, supplier code for payments; used as the cuenta
                // filter of the VAT book queries and as the supplier filter on purchase CJ rows.
                if (this._oPrevisionRECC is IPrevisionCobroRECC)
                    return this._oPrevisionCobro._Cliente;
                else
                    return this._oPrevisionPago._Proveedor;
            }
        }
        private int _nPeriodo
        {
            get
            {
                // Exercise of the prevision, used as the periodo filter when reading previsions
                // and as the ticket exercise in the TPV lookup.
                if (_lEsVentas)
                    return this._oPrevisionCobro._Ejercicio;
                return this._oPrevisionPago._Ejercicio;
            }
        }
        /// <summary>
        /// Purchases never count. With sales invoice series active, the ticket mark is the last
        /// character of the trimmed invoice number, otherwise the first; e.g. with series on,
        /// '00012T' gives true. A blank invoice number makes Substring throw.
        /// </summary>
        private bool EsFacturaVentaTicket(string tcFactura)
        {
            var lEsTicket = false;
            if (_lEsVentas)
            {
                var lcFactura = tcFactura.Trim();
                if (_lSeriesFacturacionVentas)
                    lEsTicket = lcFactura.Substring(lcFactura.Length - 1, 1) == "T";
                else
                    lEsTicket = lcFactura.Substring(0, 1) == "T";
            }
            return lEsTicket;
        }
        private string _cPagare
        {
            get
            {
                if (_lEsVentas)
                    return this._oPrevisionCobro._Pagare.Trim();
                return this._oPrevisionPago._Num_Pag.Trim();
            }
        }
        /// <summary>
        /// The VAT books (ivareper/ivasopor) are per exercise and reached through SQLExecEjer. The
        /// CJ tables (ivacjreper/ivacjsopor) and the SII credit tables live in COMUNES. Each
        /// property returns the sales or purchase name depending on _lEsVentas.
        /// </summary>
        private string _cTablaIVA
        {
            get
            {
                if (!_lEsVentas)
                    return "ivasopor";
                return "ivareper";
            }
        }
        private string _cTablaIVACJ
        {
            get
            {
                if (!_lEsVentas)
                    return "ivacjsopor";
                return "ivacjreper";
            }
        }
        private string _cTablaCJSII
        {
            get
            {
                if (!_lEsVentas)
                    return "ivacjsosii";
                return "ivacjresii";
            }
        }

        #endregion "Campos acceso BBDD variable tabla <_lEsVentas>"

        /// <summary>
        /// Signatura para ser llamada como addon
        /// </summary>
        public DateTime? _IVAFechaFra(DateTime? tdFecha) { return IVAFechaFra(tdFecha); }
        
        /// <summary>
        /// Builds an instance for collection and payment processing; its ClavePagoCobro is bound to
        /// this instance so it can read the current prevision.
        /// </summary>
        public CriterioCaja()
        {
            ConstructorPrivado(false);
        }

        /// <summary>
        /// Passing true builds an instance for the VAT liquidation path, whose ClavePagoCobro
        /// carries the fixed liquidation key and never reloads.
        /// </summary>
        public CriterioCaja(bool tlLiquidacionIva)
        {            
            ConstructorPrivado(tlLiquidacionIva);
        }

        /// <summary>
        /// Reads user, company, account length, current exercise and module options from the
        /// globals once. Later changes to those globals are not seen by this instance.
        /// </summary>
        private void ConstructorPrivado(bool tlLiquidacionIva)
        {
            this._lLiquidacion = tlLiquidacionIva;
            this._cUsuario = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario"));
            this._cEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
            this._nDigitos = brinoria.@global.EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos);
            this._cAny = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_any"));
            this._lTPV = brinoria.@global.EW_GLOBAL._ModuloActivo("TPV");
            this._lSII = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_sii"));
            // Sales invoice series count as active only when both series variables are true;
            // EsFacturaVentaTicket then looks for the ticket mark at the end of the number.
            this._lSeriesFacturacionVentas = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("Wl_SerFact")) && Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("Wl_FactSer"));
            var lcCajaEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_Caja"));
            // Falls back to the literal '570' when the configured cash account is blank or shorter
            // than three characters; e.g. '5700001' gives '570', and '57' also gives '570'.
            this._cDigitosCaja = string.IsNullOrWhiteSpace(lcCajaEmpresa) || lcCajaEmpresa.Length < 3
                                    ? "570"
                                    : lcCajaEmpresa.Substring(0, 3);
            // The bool constructor of ClavePagoCobro throws for false, so it is only used with
            // true, on the liquidation path.
            if (!tlLiquidacionIva)
                this._oClavePagoCobro = new ClavePagoCobro(this);
            else
                this._oClavePagoCobro = new ClavePagoCobro(true);
            // Lets the addon controller fill _Addons with extensions for this instance before any
            // save or delete.
            _Addons_Cargar();
        }

        /// <summary>
        /// Liquidation entry point. Each row of the two tables needs empresa, numfra, cuenta,
        /// ejercicio and fecha. For each row it writes the remaining cash-basis balance as CJ rows
        /// tagged with tcAsiTempRecc, marks the VAT lines collected, and posts one transfer entry
        /// dated tdFechaAsiLiqIva, returned in tcAsiRecc. On failure it returns false with
        /// tcMensajeError set, after undoing.
        /// </summary>
        public bool _LiqIva_GenerarIvaCjAsiTraspSaldos(DataTable tdtReper,
                                                       DataTable tdtSopor,
                                                       DateTime tdFechaAsiLiqIva,
                                                       string tcDefinicion,
                                                       string tcAsiTempRecc,
                                                       out string tcAsiRecc,
                                                       out string tcMensajeError)
        {
            tcAsiRecc = string.Empty;
            tcMensajeError = string.Empty;
            bool lRet = true;
            try
            {
                // Clears everything a previous call may have left, so previsions, lines or
                // accumulated accounts of another run cannot leak into this one.
                this._cAsiPrevision = string.Empty;
                this._cLiqIvaAsiTempRecc = string.Empty;
                this._cLiqIvaAsiDefinicion = string.Empty;
                this._dFecha = DateTime.Today.Date;
                this._dLiqIvaFechaAsiLiq = DateTime.Today.Date;
                this._oPrevisionCobro = null;
                this._oPrevisionPago = null;
                this._oPrevision = null;
                this._oPrevisionRECC = null;
                this._nLineaCJ = 0;
                this._lstLiqIvaLinAsiTraspSaldos = null;

                this._dLiqIvaFechaAsiLiq = tdFechaAsiLiqIva;
                this._cLiqIvaAsiDefinicion = tcDefinicion;
                this._cLiqIvaAsiTempRecc = tcAsiTempRecc;
                this._lstLiqIvaLinAsiTraspSaldos = new List<LiqIvaLinAsiTraspSaldos>();
                                
                /// Generamos los registros de criterio de caja
                liqIvaProcesarRegistrosFacturas(true, tdtReper);
                // Purchases run after sales, and both passes feed the same
                // _lstLiqIvaLinAsiTraspSaldos, so one entry covers both books.
                liqIvaProcesarRegistrosFacturas(false, tdtSopor);

                // Any exception from either pass jumps to the catch, so the entry is only built
                // once every CJ insert has succeeded.
                lRet = liqIvaGenerarAsientoTraspasoSaldos(out tcAsiRecc, out tcMensajeError);

            }
            catch(Exception ex)
            {
                tcMensajeError = ex.Message;
                lRet = false;
            }
            // Runs for a false result and for an exception alike. It deletes the CJ rows written
            // under the temporary key and resets totcob on every invoice and account of both input
            // tables.
            if (!lRet)
                liqIvaDeshacerCambios(tdtReper, tdtSopor, tcAsiTempRecc);
            return lRet;
        }

        /// <summary>
        /// Posts the transfer for one collection or payment. Order matters: Inicializar clears the
        /// last call, assigning the prevision selects the exercise and the sales/purchase mode,
        /// then validation, the before-addons, the save itself and the after-addons. Returns false
        /// with _Mensaje_Error on validation or save failure; the after-addons still run when the
        /// save fails.
        /// </summary>
        public bool _Save(IPrevisionRECC toPrevisionRECC, bool tlParcial = false)
        {
            this.Inicializar();
            this._oPrevisionRECC = toPrevisionRECC;
            // A partial collection is never treated as the last one, so it neither absorbs
            // rounding remainders nor sets totcob.
            this._lParcial = tlParcial;
            if (!ValidacionesPrevias())
                return false;
            bool lRet = true;
            this._Addons_Save(TipoExecute.Before);
            if (this._lEsVentas)
                lRet = SaveCobro(toPrevisionRECC);
            else
                lRet = SavePago(toPrevisionRECC);
            this._Addons_Save(TipoExecute.After);
            return lRet;
        }

        /// <summary>
        /// Removes the CJ rows linked to a journal entry being deleted, matched by asirecc.
        /// Movement type 8 (set by AsientoTipoMovimiento for sales) maps to ivacjreper and 9 to
        /// ivacjsopor. Other types, entry number 0 or a blank asi do nothing and return true. The
        /// argument must be an AsientosLinea or the cast throws.
        /// </summary>
        public bool _Delete(IAsientosLinea toIAsientosLinea)
        {
            bool lRet = true;
            var lcIVA = string.Empty;
            var lcTabla = string.Empty;
            var toAsientosLinea = (AsientosLinea)toIAsientosLinea;
            if ((toAsientosLinea._Numero > 0) && !string.IsNullOrWhiteSpace(toAsientosLinea._Asi))
            {
                switch (toAsientosLinea._oAsiento._Tipo_mov)
                {
                    case 8:
                        lcTabla = "ivacjreper";
                        break;
                    case 9:
                        lcTabla = "ivacjsopor";
                        break;
                }
                // Addons are only called when a CJ table applies, so entries of other types do not
                // reach them.
                if (!string.IsNullOrEmpty(lcTabla))
                {
                    this._Addons_Delete(TipoExecute.Before, toIAsientosLinea);
                    lRet = DB.SQLExec("Delete From " + DB.SQLDatabase("COMUNES", lcTabla) +
                             " Where empresa = " + DB.SQLString(toIAsientosLinea._Empresa) +
                              " and asirecc = " + DB.SQLString(toIAsientosLinea._Asi));
                    this._Addons_Delete(TipoExecute.After, toIAsientosLinea);
                }
            }
            return lRet;
        }

        /// <summary>
        /// Reverses the transfer of a collection or payment. tcAsiDelete selects the CJ rows by
        /// their asi and puts the class in delete mode before AgrupacionRecibos runs. Validation
        /// runs first, so a blank tcAsiDelete is only reported for a prevision that passes
        /// validation.
        /// </summary>
        public bool _Delete(IPrevisionRECC toPrevisionRECC, string tcAsiDelete = "")
        {
            this.Inicializar();
            this._oPrevisionRECC = toPrevisionRECC;
            this._cAsiPrevisionDelete = tcAsiDelete;
            if (!ValidacionesPrevias())
                return false;
            if (string.IsNullOrWhiteSpace(tcAsiDelete))
            {
                this._Mensaje_Error = "No se puede borrar el traspaso de saldos de RECC si no existe una relación con el asiento contable.";
                return false;
            }
            this._Addons_Delete(TipoExecute.Before, tcAsiDelete);
            bool lRet;
            if (this._lEsVentas)
                lRet = DeleteCobro(toPrevisionRECC);
            else
                lRet = DeletePago(toPrevisionRECC);
            this._Addons_Delete(TipoExecute.After, tcAsiDelete);
            return lRet;
        }
       
        /// <summary>
        /// Inicializar todos los campos, propiedades y variables de 
        /// la clase CriterioCaja
        /// </summary>
        private void Inicializar()
        {
            // Must run at the start of every public save or delete because the instance is reused.
            // The typed previsions are nulled explicitly because the property setter leaves them
            // as they are when given null.
            this._oTipoPrevisionRECC = eTipoPrevisionRECC.Normal;
            _Mensaje_Error = string.Empty;
            this._cAsiPrevisionDelete = string.Empty;
            if (_oPrevisionRECC != null) _oPrevisionRECC = null;
            if (_oPrevisionCobro != null) _oPrevisionCobro = null;
            if (_oPrevisionPago != null) _oPrevisionPago = null;
            this._lstPrevisionesRECC.Clear();
        }

        /// <summary>
        /// Asignamos el Ejercicio de los datos para el DB.SQLExecEjer.
        /// Hay que validar si el ejercicio lo tenemos en el Map de Ejercicios
        /// Si no está lo tenemos que asignar el actual
        /// </summary>
        private void AsignarEjercicio()
        {   
            // Creates the single slot on first use; after that the same array is reused, and
            // SQLExecEjerIVA may also overwrite its slot.
            if (_cEjercicios.Count() == 0)   
                _cEjercicios = new string[1]; 
            // Uses the prevision's exercise when DB._oAliasDBEjer has a key for it, otherwise the
            // current exercise _cAny; e.g. exercise 2023 with no alias entry leaves _cAny. Nothing
            // changes when the value already matches.
            var lcEjercicio = Convert.ToString(_oPrevisionRECC._Ejercicio);
            var loEjerRIR = DB._oAliasDBEjer.Where(kvp => kvp.Key == lcEjercicio)
                                            .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
            if (lcEjercicio != _cEjercicios[0])
            {
                if (loEjerRIR.Count > 0)
                    this._cEjercicios[0] = lcEjercicio;
                else
                    this._cEjercicios[0] = this._cAny;
            }
        }

        /// <summary>
        /// Guardarmos el Cobro/Pago con la misma sintaxis para dos filtros diferentes
        /// 1. Cobros          _Orden, _Impagado, _Pendiente
        /// 2. Pagos                       _Numereb, _Pendiente
        /// 
        /// Si soy VENTAS entonces _oPrevisionCobro != null && _oPrevisionPago = null
        /// Si soy COMPRAS  entonces _oPrevisionCobro = null && _oPrevisionPago != null
        /// </summary>
        /// <param name="toPrevisionCobro"></param>
        /// <returns></returns>
        private bool SaveCobro(IPrevisionRECC toPrevisionCobro)
        {
            // The collection date and the entry linked to the prevision are kept for the CJ rows
            // before AgrupacionRecibos builds the list that Save iterates.
            var loCobro = (IPrevisionCobroRECC)toPrevisionCobro;
            this._dFecha = Convert.ToDateTime(loCobro._Fecha_Cobro);
            this._cAsiPrevision = Convert.ToString(loCobro._Asi);
            AgrupacionRecibos(loCobro._Empresa, loCobro._Factura, loCobro._Cliente, loCobro._Orden, loCobro._Pendiente, loCobro._Impagado, loCobro._Ejercicio,
                              loCobro._Importe, loCobro._Asi, false);
            return Save();
        }

        private bool SavePago(IPrevisionRECC toPrevisionPago)
        {
            var loPago = (IPrevisionPagoRECC)toPrevisionPago;
            this._dFecha = Convert.ToDateTime(loPago._Fecha_Pago);
            this._cAsiPrevision = Convert.ToString(loPago._Asi);
            // Payments have no unpaid counter, so 0 is passed as impagado, as in the payment
            // grouping query.
            AgrupacionRecibos(loPago._Empresa, loPago._Factura, loPago._Proveedor, loPago._Numereb, loPago._Pendiente, 0, loPago._Ejercicio,
                              loPago._Importe, loPago._Asi, false);
            return Save();
        }

        private bool DeleteCobro(IPrevisionRECC toPrevisionCobro)
        {
            var loCobro = (IPrevisionCobroRECC)toPrevisionCobro;
            // Builds the same list as the save path, so a grouped receipt is reversed member by
            // member.
            AgrupacionRecibos(loCobro._Empresa, loCobro._Factura, loCobro._Cliente, loCobro._Orden, loCobro._Pendiente, loCobro._Impagado, loCobro._Ejercicio,
                              loCobro._Importe, loCobro._Asi, false);
            return Delete();
        }

        private bool DeletePago(IPrevisionRECC toPrevisionPago)
        {
            var loPago = (IPrevisionPagoRECC)toPrevisionPago;
            AgrupacionRecibos(loPago._Empresa, loPago._Factura, loPago._Proveedor, loPago._Numereb, loPago._Pendiente, 0, loPago._Ejercicio,
                              loPago._Importe, loPago._Asi, false);
            return Delete();
        }

        /// <summary>
        /// Rejects consolidated companies (wl_normal false), previsions of another company and
        /// previsions not under RECC, each with its own _Mensaje_Error. It requires a non-null
        /// prevision.
        /// </summary>
        private bool ValidacionesPrevias()
        {
            if (!Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_normal")))
            {
                _Mensaje_Error = "No se puede realizar cobros/pagos de RECC en una empresa consolidada.";
                return false;
            }
            if (this._oPrevisionRECC._Empresa != _cEmpresa)
            {
                _Mensaje_Error = "No se puede realizar cobros/pagos de RECC de una empresa diferente a la actual.";
                return false;
            }
            if (!this._oPrevisionRECC._Recc)
            {
                _Mensaje_Error = "No se puede realizar el traspaso de saldos de una previsión que no está acogida al régimen de RECC.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills _lstPrevisionesRECC. For an invoice starting with 'A', outside liquidation, it
        /// finds RECC previsions whose refundir is this invoice and that share the group with entry
        /// tcAsi. Each hit is expanded again with tlAgrupacion true, so nested groups are
        /// flattened. A top-level prevision with no members adds itself; a member is reloaded from
        /// its keys and added only when it loads with an invoice number.
        /// </summary>
        private void AgrupacionRecibos(string tcEmpresa, string tcFactura, string tcCuenta, int tnOrden, int tnPendiente, int tnImpagado,
                                       int tnPeriodo, decimal tnImporte, string tcAsi, bool tlAgrupacion = false)
        {
            var ldt = new DataTable();
            var lSqlExec = true;
            // Other invoices skip the query and keep the empty table, so they fall into the
            // no-rows branch below.
            if (PosibleAgrupacionRecibos(tcFactura))
                lSqlExec = DB.SQLExecEjer(SQLAgrupaciones(tcEmpresa, tcFactura, tcCuenta, tnOrden, tnPendiente,
                                                      tnImpagado, tnImporte, tcAsi), ref ldt, _cEjercicios);
            // When the query fails, the else branch runs with no rows: the type becomes
            // AgrupacionDeRecibos but nothing is added, so Save and Delete process no previsions.
            if (lSqlExec && ldt.Rows.Count == 0)
            {
                /// Si es una agrupación los datos de la previsión traída por SQL no exite en las tablas
                /// lo buscamos por la propia previsión
                if (tlAgrupacion)
                {
                    IPrevisionRECC loPrevision = null;
                    if (this._lEsVentas)
                        loPrevision = new brinoria.cliente.PrevisionCobro(tcEmpresa, tnPeriodo, tcFactura, tnOrden, tnImpagado, tnPendiente);
                    else
                        loPrevision = new brinoria.docscompra.PrevisionPago(tcEmpresa, tcCuenta, tcFactura, tnOrden, tnPendiente, tnPeriodo, "");
                    if (!string.IsNullOrWhiteSpace(loPrevision._Factura))
                        this._lstPrevisionesRECC.Add(loPrevision);
                }
                else
                    this._lstPrevisionesRECC.Add(this._oPrevisionRECC);
            }                
            else
            {
                // The member rows carry their own keys, amount and period; the group's entry tcAsi
                // is passed down unchanged.
                this._oTipoPrevisionRECC = eTipoPrevisionRECC.AgrupacionDeRecibos;
                ldt.AsEnumerable().ToList().ForEach(row =>
                {
                    this.AgrupacionRecibos(Convert.ToString(row["empresa"]),
                                    Convert.ToString(row["factura"]),
                                    Convert.ToString(row["cuenta"]),
                                    Convert.ToInt32(row["orden"]),
                                    Convert.ToInt32(row["pendiente"]),
                                    Convert.ToInt32(row["impagado"]),
                                    Convert.ToInt16(row["periodo"]),
                                    Convert.ToDecimal(row["importe"]),
                                    tcAsi,
                                    true);
                });
            }
            // Evaluated at every recursion level, always from the current _oPrevisionRECC, which
            // this recursion does not change.
            this._lCobroAgrup = EsCobroAgrup();
            FUNCTIONS._DisposeDatatable(ldt);
        }

        private bool PosibleAgrupacionRecibos(string tcFactura)
        {
            // Liquidation never groups. Substring throws for a blank invoice number.
            return !_lLiquidacion
                   && tcFactura.Trim().Substring(0, 1) == "A";
        }

        private string SQLAgrupaciones(string tcEmpresa, string tcFactura, string tcCuenta, int tnOrden, int tnPendiente,
                                       int tnImpagado, decimal tnImporte, string tcAsi)
        {
            if (this._lEsVentas)
                return this.SQLAgrupacionesCobro(tcEmpresa, tcFactura, tcCuenta, tnOrden, tnPendiente, tnImpagado, tnImporte, tcAsi);
            return this.SQLAgrupacionesPago(tcEmpresa, tcFactura, tcCuenta, tnOrden, tnPendiente, tnImpagado, tnImporte, tcAsi);
        }

        /// <summary>
        /// Selects the customer previsions grouped into invoice tcFactura for the same customer,
        /// along with bank, remittance and payment-method data. NVL defaults replace missing joined
        /// values with false or blank-padded strings of the column widths. The column names match
        /// those AgrupacionRecibos reads.
        /// </summary>
        private string SQLAgrupacionesCobro(string tcEmpresa, string tcFactura, string tcCuenta, int tnOrden,
                                       int tnPendiente, int tnImpagado, decimal tnImporte, string tcAsi)
        {
            string lcSQL = "SELECT p.empresa, p.factura, p.cliente As cuenta, p.remesa, p.banco, p.asi, p.orden, p.pendiente, p.impagado, p.periodo, p.importe, " + Environment.NewLine;
            lcSQL += "p.f_pago AS formapago, " + Environment.NewLine;
            lcSQL += DB.SQLNvl("r.efecdto", DB.SQLFalse()) + " AS efecdto, " + Environment.NewLine;
            lcSQL += DB.SQLNvl("b.cuenta", DB.SQLString(new string(' ', _nDigitos))) + " AS cuentabanco, " + Environment.NewLine;
            lcSQL += DB.SQLNvl("b.tipocta", DB.SQLString(new string(' ', 4))) + " AS tipocta, " + Environment.NewLine;
            lcSQL += DB.SQLNvl("b.iban", DB.SQLString(new string(' ', 4))) + " AS iban, " + Environment.NewLine;
            lcSQL += DB.SQLNvl("b.cuentaiban", DB.SQLString(new string(' ', 50))) + " AS cuentaiban, " + Environment.NewLine;
            lcSQL += DB.SQLNvl("b.ctabanco", DB.SQLString(new string(' ', 4))) + " AS ctabanco, " + Environment.NewLine;
            lcSQL += DB.SQLNvl("b.ctasucur", DB.SQLString(new string(' ', 4))) + " AS ctasucur, " + Environment.NewLine;
            lcSQL += DB.SQLNvl("b.digcon", DB.SQLString(new string(' ', 2))) + " AS digcon, " + Environment.NewLine;
            lcSQL += DB.SQLNvl("b.ctacuenta", DB.SQLString(new string(' ', 30))) + " AS ctacuenta, " + Environment.NewLine;
            lcSQL += DB.SQLNvl("f.domibanc", DB.SQLFalse()) + " AS domibanc " + Environment.NewLine;
            lcSQL += " FROM " + DB.SQLDatabase("COMUNES", "previ_cl") + " p " + Environment.NewLine;
            // The self join keeps only the group that contains a prevision carrying the collection
            // entry tcAsi.
            lcSQL += " INNER JOIN " + DB.SQLDatabase("COMUNES", "previ_cl") + " pa ON p.empresa = pa.empresa AND p.refundir = pa.factura AND p.cliente = pa.cliente AND pa.asi = " + DB.SQLString(Convert.ToString(tcAsi)) + Environment.NewLine;
            // These joins use the [multiples_ejercicios] prefix, which is why the statement is run
            // through SQLExecEjer with _cEjercicios.
            lcSQL += " LEFT JOIN [multiples_ejercicios].dbo.remesa r ON r.empresa = p.empresa AND r.numero = p.remesa " + Environment.NewLine;
            lcSQL += " LEFT JOIN [multiples_ejercicios].dbo.bancos b ON b.cuenta = p.banco" + Environment.NewLine;
            lcSQL += " LEFT JOIN [multiples_ejercicios].dbo.fpag f ON f.codigo = p.f_pago" + Environment.NewLine;
            lcSQL += " WHERE p.empresa = " + DB.SQLString(Convert.ToString(tcEmpresa)) + Environment.NewLine;
            lcSQL += " AND p.refundir = " + DB.SQLString(tcFactura) + Environment.NewLine;
            lcSQL += " AND p.cliente = " + DB.SQLString(tcCuenta) + Environment.NewLine;
            lcSQL += " AND p.recc = " + DB.SQLTrue();
            return lcSQL;
        }

        private string SQLAgrupacionesPago(string tcEmpresa, string tcFactura, string tcCuenta, int tnOrden,
                                       int tnPendiente, int tnImpagado, decimal tnImporte, string tcAsi)
        {
            // Supplier counterpart: it reads previs, exposes proveedor as cuenta and numereb as
            // orden, and returns 0 as impagado, so both queries yield the same column set.
            string lcSQL = "SELECT p.empresa, p.factura, p.proveedor As cuenta, p.remesa, p.banco, p.asi, p.numereb AS orden, p.pendiente, 00 AS impagado, p.periodo, p.importe, " + Environment.NewLine;
            lcSQL += "p.tipopag AS formapago, " + Environment.NewLine;
            lcSQL += DB.SQLNvl("r.efecdto", DB.SQLFalse()) + " AS efecdto, " + Environment.NewLine;
            lcSQL += DB.SQLNvl("b.cuenta", DB.SQLString(new string(' ', _nDigitos))) + " AS cuentabanco, " + Environment.NewLine;
            lcSQL += DB.SQLNvl("b.tipocta", DB.SQLString(new string(' ', 4))) + " AS tipocta, " + Environment.NewLine;
            lcSQL += DB.SQLNvl("b.iban", DB.SQLString(new string(' ', 4))) + " AS iban, " + Environment.NewLine;
            lcSQL += DB.SQLNvl("b.cuentaiban", DB.SQLString(new string(' ', 50))) + " AS cuentaiban, " + Environment.NewLine;
            lcSQL += DB.SQLNvl("b.ctabanco", DB.SQLString(new string(' ', 4))) + " AS ctabanco, " + Environment.NewLine;
            lcSQL += DB.SQLNvl("b.ctasucur", DB.SQLString(new string(' ', 4))) + " AS ctasucur, " + Environment.NewLine;
            lcSQL += DB.SQLNvl("b.digcon", DB.SQLString(new string(' ', 2))) + " AS digcon, " + Environment.NewLine;
            lcSQL += DB.SQLNvl("b.ctacuenta", DB.SQLString(new string(' ', 30))) + " AS ctacuenta, " + Environment.NewLine;
            lcSQL += DB.SQLNvl("f.domibanc", DB.SQLFalse()) + " AS domibanc " + Environment.NewLine;
            lcSQL += " FROM " + DB.SQLDatabase("COMUNES", "previs") + " p " + Environment.NewLine;
            lcSQL += " INNER JOIN " + DB.SQLDatabase("COMUNES", "previs") + " pa ON p.empresa = pa.empresa AND p.refundir = pa.factura AND p.proveedor = pa.proveedor AND pa.asi = " + DB.SQLString(Convert.ToString(tcAsi)) + Environment.NewLine;
            lcSQL += " LEFT JOIN [multiples_ejercicios].dbo.remesa r ON r.empresa = p.empresa AND r.numero = p.remesa " + Environment.NewLine;
            lcSQL += " LEFT JOIN [multiples_ejercicios].dbo.bancos b ON b.cuenta = p.banco" + Environment.NewLine;
            lcSQL += " LEFT JOIN [multiples_ejercicios].dbo.fpag f ON f.codigo = p.tipopag" + Environment.NewLine;
            lcSQL += " WHERE p.empresa = " + DB.SQLString(Convert.ToString(tcEmpresa)) + Environment.NewLine;
            lcSQL += " AND p.refundir = " + DB.SQLString(tcFactura) + Environment.NewLine;
            lcSQL += " AND p.proveedor = " + DB.SQLString(tcCuenta) + Environment.NewLine;
            lcSQL += " AND p.recc = " + DB.SQLTrue();
            return lcSQL;
        }

        #region "Delete"

        /// <summary>
        /// For each prevision in the list it clears totcob and reads the CJ rows per asirecc. For
        /// each row it deletes the linked transfer entry and, with SII active, records an SII
        /// credit row; then it removes the CJ rows and clears the grouped flag. A failure skips the
        /// remaining steps of that prevision, but later previsions are still visited, and the
        /// result is that of the last one.
        /// </summary>
        private bool Delete()
        {
            var lRet = true;
            var lcSQL = string.Empty;
            var ldtIVACJDelete = new DataTable();
            foreach (IPrevisionRECC loPrevisionIterator in this._lstPrevisionesRECC)
            {
                this._oPrevisionRECC = loPrevisionIterator;
                // In delete mode this sets totcob back to false on the VAT book lines that were
                // marked collected.
                lRet = SaveIVATotCob();
                ldtIVACJDelete = this.DatatableDeleteIVACJ();
                if (lRet && ldtIVACJDelete != null && ldtIVACJDelete.Rows.Count > 0)
                {
                    // Shared by ref across the rows of one prevision, so an addon can supply the
                    // invoice date; SaveAbonosHistoricoSII only reads it.
                    DateTime? ldFechaFra = null;
                    foreach (DataRow ldrIVACJ in ldtIVACJDelete.Rows)
                    {
                        this._Addons_SaveAbonosHistorico(TipoExecute.Before, ldrIVACJ, ref ldFechaFra);
                        // The entry is deleted per asirecc before the CJ rows go, because the
                        // grouped row is what names the entry.
                        lRet = lRet && this.DeleteAsientosTraspasoSaldos(ldrIVACJ);
                        if (_lSII)
                            lRet = lRet && this.SaveAbonosHistoricoSII(ldrIVACJ, ref ldFechaFra);
                        if (lRet)
                            this._Addons_SaveAbonosHistorico(TipoExecute.After, ldrIVACJ, ref ldFechaFra);
                    }
                }
                FUNCTIONS._DisposeDatatable(ldtIVACJDelete);
                // Always filtered by invoice and receipt keys, even for grouped receipts, because
                // Delete runs it once for each member prevision.
                lRet = lRet && this.DeleteIVACJ();
                if (lRet)
                    this.SaveCobroAgrup();
            }
            return lRet;
        }

        private bool DeleteIVACJ()
        {
            var lcSQL = string.Empty;
            var lnAffecteds = 0;
            lcSQL += "DELETE " + this.SQLFromWhereDeleteIVACJ();
            return DB.SQLExec(lcSQL, out lnAffecteds);
        }

        /// <summary>
        /// Returns one row per asirecc with the summed amount (bimpo+iva+recargo) and the SII
        /// fields. fechacobpa is the collection date for sales and the payment date for purchases;
        /// purchases also return the emission date as fechafra. For grouped receipts the invoice
        /// filter is dropped, so every row under the deleted entry is returned.
        /// </summary>
        private DataTable DatatableDeleteIVACJ()
        {
            var lcSQL = string.Empty;
            var ldt = new DataTable();
            lcSQL = "SELECT MAX(empresa) AS empresa, MAX(factura) AS factura, MAX(cuenta) AS cuenta, MAX(periodo) AS periodo, MAX(asirecc) AS asirecc," + Environment.NewLine;
            lcSQL += " SUM(bimpo + iva + recargo) AS importe, MAX(clavepago) AS clavepago, MAX(nomclavepg) AS nomclavepg, MAX(siiestado) AS siiestado, MAX(siiframod) AS siiframod, " + Environment.NewLine;
            lcSQL += " MAX(guid_id) AS guid_id " + Environment.NewLine;        
            lcSQL += this._lEsVentas ? ", MAX(fechacobro)" : ", MAX(emision) AS fechafra, MAX(fechapago)";
            lcSQL += " AS fechacobpa " + Environment.NewLine;
            lcSQL += this.SQLFromWhereDeleteIVACJ(this._oTipoPrevisionRECC != eTipoPrevisionRECC.AgrupacionDeRecibos) + Environment.NewLine;
            lcSQL += " GROUP BY asirecc";
            DB.SQLExec(lcSQL, ref ldt);
            return ldt;
        }

        /// <summary>
        /// Loads the transfer entry named in asirecc for the current company and deletes it. A
        /// blank asirecc or an entry that does not load counts as success; a failed delete adds the
        /// entry number and its error to _Mensaje_Error.
        /// </summary>
        private bool DeleteAsientosTraspasoSaldos(DataRow ldrDelete)
        {
            var lRet = true;
            var lcSQL = string.Empty;
            var lcAsiTraspasoCJ = string.Empty;
            var loAsientos = new brinoria.contabilidad.Asientos();

            lcAsiTraspasoCJ = Convert.ToString(ldrDelete["asirecc"]);
            if (!string.IsNullOrWhiteSpace(lcAsiTraspasoCJ))
            {
                loAsientos._Empresa = this._cEmpresa;
                if (loAsientos._Load(lcAsiTraspasoCJ))
                {
                    lRet = loAsientos._Delete();
                    if (!lRet)
                        this._Mensaje_Error = string.Format("No se ha podido borrar el asiento Nº  {0} del traspaso de saldos de RECC.", loAsientos._Numero) + Environment.NewLine +
                                              loAsientos._Mensaje_Error;
                }
            }
            loAsientos = null;
            return lRet;
        }

        /// <summary>
        /// Rows are selected by company and the entry being deleted. With tlWhereFactura, the
        /// invoice and the receipt keys of the current prevision (orden/impagado/pendiente for
        /// sales, numereb/pendiente for purchases) narrow them to a single receipt.
        /// </summary>
        private string SQLFromWhereDeleteIVACJ(bool tlWhereFactura = true)
        {
            var lcSQL = string.Empty;
            if (this._lEsVentas)
            {
                lcSQL = " FROM " + DB.SQLDatabase("COMUNES", "ivacjreper") + Environment.NewLine +
                        " WHERE empresa = " + DB.SQLString(this._cEmpresa) + Environment.NewLine +
                        " AND asi = " + DB.SQLString(this._cAsiPrevisionDelete) + Environment.NewLine;
                if (tlWhereFactura)
                    lcSQL += " AND factura = " + DB.SQLString(this._cFactura) + Environment.NewLine +
                             " AND orden = " + DB.SQLString(this._oPrevisionCobro._Orden) + Environment.NewLine +
                             " AND impagado = " + DB.SQLString(this._oPrevisionCobro._Impagado) + Environment.NewLine +
                             " AND pendiente = " + DB.SQLString(this._oPrevisionCobro._Pendiente);
            }
            else
            {
                lcSQL = " FROM " + DB.SQLDatabase("COMUNES", "ivacjsopor") + Environment.NewLine +
                        " WHERE empresa = " + DB.SQLString(this._cEmpresa) + Environment.NewLine +
                        " AND asi = " + DB.SQLString(this._cAsiPrevisionDelete) + Environment.NewLine;
                if (tlWhereFactura)
                    lcSQL += " AND factura = " + DB.SQLString(this._cFactura) + Environment.NewLine +                    
                             " AND numereb = " + DB.SQLString(this._oPrevisionPago._Numereb) + Environment.NewLine +
                             " AND pendiente = " + DB.SQLString(this._oPrevisionPago._Pendiente);
            }
            return lcSQL;
        }

        #endregion "Delete"

        #region "Save"

        /// <summary>
        /// The outer loop runs over previsions, the middle one over ticket coefficients, the inner
        /// one over VAT records. Each coefficient yields one journal entry; each record yields its
        /// entry lines and one CJ row. A failed line build breaks the inner loop and skips that
        /// entry. Returns the result of the last prevision, or false for an empty list.
        /// </summary>
        private bool Save()
        {
            var lRet = false;
            var lPosibleSave = false;
            foreach (IPrevisionRECC loPrevisionIterator in this._lstPrevisionesRECC)
            {
                this._nImporteCobroAcumulado = 0;
                lPosibleSave = false;
                this._oPrevisionRECC = loPrevisionIterator;
                // Only VAT lines with critcaja true and totcob false are read, so an invoice that
                // is already fully collected gives an empty list and nothing is written.
                var lstRegistrosIVA = this.ConsultarIVA();
                if (lstRegistrosIVA.Count > 0)
                {
                    /// Un problema importante es cuando nos pagan/cobran anticipadamente sin tener las facturas traspasadas
                    /// Ya que de no ser así podemos perder o ganar céntimos
                    /// La solución más fácil es - buscar el anticipo y coger el líquido
                    /// al cual, si hubiese, aplicaremos el coeficiente
                    /// Si no lo hay, empleamos la siguiente solución compleja.                
                    this.TotalFactura(lstRegistrosIVA);
                    this.PrevisionesCobroAgrup();
                    // Runs after TotalFactura and PrevisionesCobroAgrup. For a sales ticket
                    // invoice it yields one coefficient per payment kind; otherwise a single
                    // coefficient of importe/importe (1, or 0 when the amount is 0).
                    List<ImporteCoeficiente> loImportesCoeficientes = this.ImporteTickets();
                    // Also loads the payment key for the CJ rows from the row of the current
                    // receipt.
                    this._lPendientes = this.ConsultarInformacionPrevision();
                    // Seeds _nLineaCJ from the entry of the first VAT record.
                    this.BuscarLineaMAXCJ(lstRegistrosIVA);
                    // E.g. 2 ticket coefficients and 3 VAT records give 6. SaveIVACJ counts it
                    // down, so the last write sees 1.
                    this._nRegistrosPendientes = loImportesCoeficientes.Count * lstRegistrosIVA.Count;
                    foreach (ImporteCoeficiente loImporteCoeficiente in loImportesCoeficientes)
                    {
                        this._oAsiento = null;
                        foreach (RegistroIVA loRegistroIvaIterator in lstRegistrosIVA)
                        {
                            // The computation overwrites the amounts, so it works on a clone; the
                            // list entry stays intact for the next coefficient.
                            var loRegistroIva = this.ClonarRegistroIVACJ(loRegistroIvaIterator);
                            // Evaluated per record, but it depends only on state fixed before the
                            // loop.
                            lPosibleSave = this.UltimoCobro();
                            this.CalcularImportesIVACJ(loRegistroIva, loImporteCoeficiente, lPosibleSave);
                            lRet = this.AddLineasAsiento(loRegistroIva);
                            if (!lRet)
                                break;
                            lRet = lRet && this.SaveIVACJ(loRegistroIva, loImporteCoeficiente);                        
                        }
                        lRet = lRet && this.SaveAsiento();
                        // totcob is only set for the last collection; with several coefficients
                        // the update runs once per coefficient, and only the first finds lines to
                        // change.
                        if (lRet & lPosibleSave)
                            lRet = this.SaveIVATotCob();
                    }
                }
                // Each failing prevision prefixes its invoice to the message. When the first
                // prevision has no open VAT lines, lRet is still false and this message is
                // produced as well.
                if (!lRet)
                    _Mensaje_Error = "No se ha podido realizar el traspaso de saldo de RECC de la factura " + this._cFactura.Trim() + "." + Environment.NewLine + this._Mensaje_Error;
            }
            return lRet;
        }

        /// <summary>
        /// Net result: true only when the call is not partial and ConsultarInformacionPrevision
        /// found no other unposted prevision of the invoice. The second clause holds only when the
        /// first already does.
        /// </summary>
        private bool UltimoCobro()
        {
            if (this._lParcial)
                return false;
            else if ((!this._lPendientes) ||
                     /// Parcial o No      
                     (!this._lParcial && !this._lPendientes &&
                      /// No hay pendientes y en la primera iteración ya calculo el bimpo, iva y irpf
                      this._nRegistrosPendientes == 1))
                return true;
            return false;
        }

        private void TotalFactura(List<RegistroIVA> tlstRegistrosIVA)
        {
            // Uses the first record's liquid amount when non-zero; otherwise it adds
            // bimpo+iva+recargo over all records. E.g. records 100+21+0 and 50+5+0 with liquid 0
            // give 176. The list must not be empty.
            this._nTotalFactura = tlstRegistrosIVA[0]._Liquido != 0
                                     ? tlstRegistrosIVA[0]._Liquido
                                     : Convert.ToDecimal(tlstRegistrosIVA.AsEnumerable()
                                                                  .Sum(r => r._Bimpo +
                                                                            r._IVA +
                                                                            r._Recargo));
        }

        /// <summary>
        /// Dependiendo de si estamos pagando/cobrando una factura repercutido o soportada debemos
        /// de coger la última línea de la tabla IVACJREPER o IVACJSOPOR en función que estemos cobrando o pagando
        /// </summary>
        private void BuscarLineaMAXCJ(List<RegistroIVA> lstRegistrosIVA)
        {
            int lnLinea = 1;
            DataTable ldt = new DataTable();
            RegistroIVA loRegistroIVA = lstRegistrosIVA.First();
            // Purchases also filter by supplier. With no earlier rows, or a NULL maximum, the next
            // line is 1.
            DB.SQLExec("SELECT MAX(i.linea) AS linea " + Environment.NewLine +
                        " FROM   " + DB.SQLDatabase("COMUNES", _cTablaIVACJ) + " i" + Environment.NewLine +
                        " WHERE i.empresa = " + DB.SQLString(_cEmpresa) + Environment.NewLine +
                        " AND i.factura = " + DB.SQLString(_cFactura) + Environment.NewLine +
                        (_lEsVentas ? "" : " AND i.proveedor = " + DB.SQLString(_cCuenta)) + Environment.NewLine +
                        " AND i.asi = " + DB.SQLString(loRegistroIVA._Asi), ref ldt);

            if (ldt != null && ldt.Rows.Count > 0 && ldt.Rows[0]["linea"] != DBNull.Value)
                lnLinea = Convert.ToInt32(ldt.Rows[0]["linea"]) + 1;
            this._nLineaCJ = lnLinea;
            FUNCTIONS._DisposeDatatable(ldt);
        }

        /// <summary>
        /// Next line for the SII credit table: MAX(linea)+1 for company, invoice and period (and
        /// account for purchases), or 1 when there are none.
        /// </summary>
        private int BuscarLineaMAXCJSII(string tcEmpresa, string tcFactura, string tcCuenta, int tnPeriodo = 0)
        {
            int lnLinea = 1;
            DataTable ldt = new DataTable();
            DB.SQLExec("SELECT MAX(linea) AS linea " + Environment.NewLine +
                        " FROM  " + DB.SQLDatabase("COMUNES", _cTablaCJSII) + Environment.NewLine +
                        " WHERE empresa = " + DB.SQLString(tcEmpresa) + Environment.NewLine +
                        " AND factura = " + DB.SQLString(tcFactura) + Environment.NewLine +
                        (_lEsVentas ? "" : " AND cuenta = " + DB.SQLString(tcCuenta)) + Environment.NewLine +
                        " AND periodo = " + DB.SQLString(tnPeriodo), ref ldt);
            if (ldt != null && ldt.Rows.Count > 0 && ldt.Rows[0]["linea"] != DBNull.Value)
                lnLinea = Convert.ToInt32(ldt.Rows[0]["linea"]) + 1;
            FUNCTIONS._DisposeDatatable(ldt);
            return lnLinea;
        }

        /// <summary>
        /// Sales rows also record whether the ticket coefficient was cash. Whatever the insert
        /// result, the pending counter drops and the line number advances.
        /// </summary>
        private bool SaveIVACJ(RegistroIVA toRegistroIVA, ImporteCoeficiente toImporteCoeficiente)
        {
            var lRet = true;
            if (this._lEsVentas)
                lRet = lRet && this.SaveIVACJReper(toRegistroIVA, toImporteCoeficiente._EfectivoTickets);
            else
                lRet = lRet && this.SaveIVACJSopor(toRegistroIVA);
            this._nRegistrosPendientes--;
            this._nLineaCJ++;
            return lRet;
        }

        /// <summary>
        /// Mirar si es un EFECTIVO en TIKETS, además de calcular el COEFICIENTE de cálculo
        /// para cada ticket que coge en la factura
        /// </summary>
        private List<ImporteCoeficiente> ImporteTickets()
        {
            List<ImporteCoeficiente> lstImportes = new List<ImporteCoeficiente>();            
            // A grouped collection skips the ticket split and is handled as a single amount.
            var ldt = this._lCobroAgrup
                        ? null
                        : /// Si no es un cobro agrupado buscamos todos los tickets de
                          /// esa factura y generamos un ImporteCoeficiente por cada uno
                          this.EsFacturaVentaCobroTickets();
            // Each ticket row becomes one coefficient, its cobro divided by the total of all rows;
            // e.g. 30 and 70 give 0.3 and 0.7.
            if (ldt != null && ldt.Rows.Count > 0)
                ldt.AsEnumerable().ToList().ForEach(row => lstImportes.Add(new ImporteCoeficiente(row)));
            else
                lstImportes.Add(new ImporteCoeficiente(_oPrevisionRECC._Importe, _oPrevisionRECC._Importe));
            FUNCTIONS._DisposeDatatable(ldt);
            return lstImportes;
        }

        private RegistroIVA ClonarRegistroIVACJ(RegistroIVA toRegistroIVA)
        {
            RegistroIVA loRegistroIVACJ = new RegistroIVA();
            loRegistroIVACJ._Clonar(toRegistroIVA);
            return loRegistroIVACJ;
        }
        
        /// <summary>
        /// For grouped receipts, the member prevision is flagged as grouped before its amounts are
        /// computed.
        /// </summary>
        private void PrevisionesCobroAgrup()
        {
            if (_oTipoPrevisionRECC == eTipoPrevisionRECC.AgrupacionDeRecibos)
                this.SaveCobroAgrup();
        }

        /// <summary>
        /// Sets the prevision's CobroAgrup to true on save and false in delete mode, saving the
        /// prevision only when the value changes; returns that save result, or true when nothing
        /// changed.
        /// </summary>
        private bool SaveCobroAgrup()
        {
            var lRet = true;
            bool lcSiiInd = !_lEsDelete;
            if (this._oPrevisionRECC._CobroAgrup != lcSiiInd)
            {
                this._oPrevisionRECC._CobroAgrup = lcSiiInd;
                lRet = this._oPrevisionRECC._Save();
            }
            return lRet;
        }

        /// <summary>
        /// Flips totcob on the VAT book lines of the invoice (and supplier for purchases) under
        /// critcaja: false to true on save, true to false in delete mode. Lines already in the
        /// target state are left out. Runs through SQLExecEjer in _cEjercicios.
        /// </summary>
        private bool SaveIVATotCob()
        {
            string lcSQL = string.Empty;
            return DB.SQLExecEjer("UPDATE [multiples_ejercicios].dbo." + _cTablaIVA + Environment.NewLine +
                                " SET totcob = " + (_lEsDelete ? DB.SQLFalse() : DB.SQLTrue()) + Environment.NewLine +
                                " WHERE empresa = " + DB.SQLString(_cEmpresa) + Environment.NewLine +
                                " AND numfra = " + DB.SQLString(_cFactura) + Environment.NewLine +
                                (_lEsVentas ? "" : " AND cuenta = " + DB.SQLString(_cCuenta) + Environment.NewLine) +
                                " AND critcaja = " + DB.SQLTrue() + Environment.NewLine +
                                " AND totcob = " + (_lEsDelete ? DB.SQLTrue() : DB.SQLFalse()),
                                _cEjercicios);
        }

        /// <summary>
        /// Returns the VAT book date of the current invoice (first row found), or tdFecha when the
        /// query fails or finds nothing. Addons reach it through _IVAFechaFra.
        /// </summary>
        private DateTime? IVAFechaFra(DateTime? tdFecha)
        {
            string lcSQL = string.Empty;
            var ldFecha = default(DateTime?);
            DataTable ldt = new DataTable();
            if (DB.SQLExecEjer("SELECT fecha  " + Environment.NewLine +
                                " FROM [multiples_ejercicios].dbo." + this._cTablaIVA + Environment.NewLine +
                                " WHERE empresa = " + DB.SQLString(this._cEmpresa) + Environment.NewLine +
                                " AND numfra = " + DB.SQLString(this._cFactura) + Environment.NewLine +
                                " AND critcaja = " + DB.SQLTrue() + Environment.NewLine +
                                (this._lEsVentas ? "" : " AND cuenta = " + DB.SQLString(this._cCuenta)), ref ldt, _cEjercicios) && ldt.Rows.Count > 0)
            {
                ldFecha = Convert.ToDateTime(ldt.Rows[0]["fecha"]);
            }
            else
                ldFecha = tdFecha;
            FUNCTIONS._DisposeDatatable(ldt);
            return ldFecha;
        }

        /// <summary>
        /// A collection or payment counts as grouped when it has a pagaré or num_pag, a refundir
        /// target or a remittance; this never applies in liquidation or delete mode. When true,
        /// ImporteTickets skips the ticket split.
        /// </summary>
        private bool EsCobroAgrup()
        {
            if (this._lLiquidacion)
                return false;
            var lRet = false;
            ///Impagos/Cancelaciones de recibo
            if (!this._lEsDelete)
            {
                lRet = this._lEsVentas
                           /// Cobro
                           ? !string.IsNullOrWhiteSpace(this._oPrevisionCobro._Pagare) ||
                             !string.IsNullOrWhiteSpace(this._oPrevisionCobro._Refundir) ||
                             this._oPrevisionCobro._Remesa != 0
                           /// Pagar
                           : !string.IsNullOrWhiteSpace(this._oPrevisionPago._Num_Pag) ||
                             !string.IsNullOrWhiteSpace(this._oPrevisionPago._Refundir) ||
                             this._oPrevisionPago._Remesa != 0;
            }
            return lRet;
        }

        /// <summary>
        /// Calculamos los importes oportunos
        /// </summary>
        /// <param name="toRegistroIVA"></param>
        private void CalcularImportesIVACJ(RegistroIVA toRegistroIVA, ImporteCoeficiente toImporteCoeficiente, bool tlUltimoCobro)
        {
            decimal lnCoeficiente = default(decimal);
            var lHayProducto = false;
            // On the last collection the record becomes the invoice VAT minus everything already
            // in the CJ table, so the rounding differences of earlier collections are absorbed.
            if (tlUltimoCobro)
            {
                /// En el último cobro/pago se restan los importes ya traspasados
                RestarCobrosPagosCJRealizados(toRegistroIVA);
            }
            else
            {
                // Otherwise every amount is scaled and rounded; e.g. base 100, IVA 21, coefficient
                // 0.5 and 2 decimals give 50.00 and 10.50.
                lnCoeficiente = this.CalcularCoeficiente(toRegistroIVA, _nTotalFactura, toImporteCoeficiente);
                toRegistroIVA._Bimpo = this.Redondear(toRegistroIVA._Bimpo * lnCoeficiente);
                toRegistroIVA._IVA = this.Redondear(toRegistroIVA._IVA * lnCoeficiente);
                toRegistroIVA._Recargo = this.Redondear(toRegistroIVA._Recargo * lnCoeficiente);
                toRegistroIVA._BimpoDiv = this.Redondear(toRegistroIVA._BimpoDiv * lnCoeficiente);
                toRegistroIVA._IVADiv = this.Redondear(toRegistroIVA._IVADiv * lnCoeficiente);
                toRegistroIVA._RecargoDiv = this.Redondear(toRegistroIVA._RecargoDiv * lnCoeficiente);

                // Loads the record's original entry to check whether any of its lines is marked as
                // suplido.
                var loAsiento = new Asientos(toRegistroIVA._Asi, eTipoOrigenAsiento.Defecto);                
                if (loAsiento != null)
                {
                    if (loAsiento._Lineas.Any(l => l._Suplido))
                        lHayProducto = true;
                }

                // Records with withholding or with suplido lines skip RevisarDescuadre and keep
                // the plain rounded amounts.
                if (!toRegistroIVA._Retencion && !lHayProducto)
                    this.RevisarDescuadre(toRegistroIVA);
            }
        }

        /// <summary>
        /// Si el IVA calculado es menor o mayor a el LIQUIDO de la factura entonces sumamos o restamos el importe
        /// Tenemos el caso de productos que son (0% o No IVA) y en las lineas de asiento tienen el Suplido = .t.
        /// no siendo de ninguna cuantía en la linea de lineas de asiento suplidos y NO tienen retención
        /// </summary>
        /// <param name="toRegistroIVA"></param>
        private void RevisarDescuadre(RegistroIVA toRegistroIVA)
        {
            // Accumulates every record of the prevision. On the last record (counter at 1), any
            // gap to the prevision amount goes into Bimpo and BimpoDiv; e.g. amount 60.50 with
            // 60.49 accumulated adds 0.01 to the last base.
            this._nImporteCobroAcumulado = (this._nImporteCobroAcumulado + toRegistroIVA._Bimpo + toRegistroIVA._IVA + toRegistroIVA._Recargo);
            if (this._nRegistrosPendientes == 1)
            {
                var lnDiferencia = this._nImporte - this._nImporteCobroAcumulado;
                if (lnDiferencia != 0)
                {
                    toRegistroIVA._Bimpo += lnDiferencia;
                    toRegistroIVA._BimpoDiv += lnDiferencia;
                }
            }
        }

        /// <summary>
        /// Automáticamente busca los abonos al histórico de SII pendientes de enviar a AEAT.
        /// Y lo registra para las API posteriores
        /// </summary>
        /// <param name="tdrIVACJ"></param>
        /// <returns></returns>
        private bool SaveAbonosHistoricoSII(DataRow tdrIVACJ, ref DateTime? tdFechaFra)
        {
            var lRet = true;
            // Only rows whose SII state is above zero get a credit row; the others return true
            // untouched.
            if (Convert.ToInt16(tdrIVACJ["siiestado"]) > 0)
            {
                var lcSQL = string.Empty;
                var ldHoy = DateTime.Now.Date;
                var ldFecha = DateTime.Now;
                var ldFechaFra = default(DateTime);
                // Without a date from an addon, the row's date (collection date for sales,
                // emission date for purchases) is replaced by the VAT book date whenever
                // IVAFechaFra finds one.
                if (!tdFechaFra.HasValue)
                {
                    /// Recuperamos la fecha real de la factura del libro de IVA
                    ldFechaFra = this._lEsVentas ? Convert.ToDateTime(tdrIVACJ["fechacobpa"]) :
                                                   Convert.ToDateTime(tdrIVACJ["fechafra"]);
                    ldFechaFra = Convert.ToDateTime(this.IVAFechaFra(ldFechaFra));
                }
                else
                    ldFechaFra = Convert.ToDateTime(tdFechaFra);
                // The invoice number is left-padded to 75 characters, and that padded value is
                // both stored and used for the next-line lookup.
                var lcFactura = Convert.ToString(tdrIVACJ["factura"]).PadLeft(75);
                var lcCuenta = Convert.ToString(tdrIVACJ["cuenta"]);
                var lcPeriodo = Convert.ToInt16(tdrIVACJ["periodo"]);
                var lnLineaCJSII = BuscarLineaMAXCJSII(this._cEmpresa, lcFactura, lcCuenta, lcPeriodo);
                // Inserted with state 0, abono true and today as fechaabono; fecha carries the
                // current time and fechacobpa the date from the CJ row.
                lRet = DB.SQLExec("INSERT INTO " + DB.SQLDatabase("COMUNES", _cTablaCJSII) + Environment.NewLine +
                                  "(usuario, empresa, factura, cuenta, fecha, fechacobpa, estado, periodo, importe, clavepago, " + Environment.NewLine +
                                  "nomclavepg, abono, fechaabono, siiframod, linea " + Environment.NewLine +
                                  ", fechafra" + Environment.NewLine +
                                  ") " + Environment.NewLine +
                    "VALUES(" + Environment.NewLine +
                               DB.SQLString(_cUsuario) + "," + DB.SQLString(_cEmpresa) + "," + DB.SQLString(lcFactura) + "," + Environment.NewLine +
                               DB.SQLString(lcCuenta) + "," + DB.SQLString(Convert.ToDateTime(ldFecha)) + "," + DB.SQLString(Convert.ToDateTime(tdrIVACJ["fechacobpa"])) + "," + Environment.NewLine +
                               DB.SQLString(0) + "," + DB.SQLString(lcPeriodo) + "," + DB.SQLString(Convert.ToDecimal(tdrIVACJ["importe"])) + "," + Environment.NewLine +
                               DB.SQLString(Convert.ToString(tdrIVACJ["clavepago"])) + "," + DB.SQLString(Convert.ToString(tdrIVACJ["nomclavepg"])) + "," + Environment.NewLine +
                               DB.SQLTrue() + "," + DB.SQLString(ldHoy) + "," + Environment.NewLine +
                               DB.SQLString(Convert.ToString(tdrIVACJ["siiframod"])) + "," + DB.SQLString(lnLineaCJSII) + "," + Environment.NewLine +
                               DB.SQLString(Convert.ToString(ldFechaFra)) + ")");
                if (!lRet)
                    _Mensaje_Error = "No se ha podido añadir el abono del SII de la factura " + lcFactura.Trim() + "." + Environment.NewLine + DB.Error_Message;
            }
            return lRet;
        }

        private bool SaveAsiento()
        {
            // No entry exists when no line was added, and that counts as failure.
            if (this._oAsiento == null)
                return false;
            // Movement type 8 or 9 is what _Delete(IAsientosLinea) later uses to find the CJ table
            // of the entry.
            AsientoTipoMovimiento();
            var lRet = this._oAsiento._Save();
            if (!lRet)
                _Mensaje_Error = "No se ha podido guardar el asiento del traspaso de saldo de RECC." + Environment.NewLine + this._oAsiento._Mensaje_Error;
            /// Hay que volver a recargar el DataRow para que nos refresque el Nº Asi ya que se almacena
            /// tras crear el NASI
            this._oAsiento._DescargarDatos();
            return lRet;
        }

        private void AsientoTipoMovimiento()
        {
            if (this._oAsiento != null)
                this._oAsiento._Tipo_mov = this._lEsVentas ? 8 : 9;
        }


        #endregion "Save"

        /// <summary>
        /// Returns true when another prevision of the invoice has no entry yet; for grouped
        /// receipts, only those not already grouped count. The query also returns the current
        /// receipt, which FiltrarPrevisionActual picks out so the payment key can load; with no
        /// match the key keeps its default.
        /// </summary>
        private bool ConsultarInformacionPrevision()
        {
            var lcSQL = string.Empty;
            var ldt = new DataTable();
            bool lPendientes = false;
            if (this._lEsVentas)
                lcSQL += SQLPrevisionesCobro();
            else
                lcSQL += SQLPrevisionesPago();
            DB.SQLExecEjer(lcSQL, ref ldt, _cEjercicios);
            if (ldt != null)
            {
                lPendientes = ldt.AsEnumerable().Where(row => string.IsNullOrWhiteSpace(Convert.ToString(row["asi"])) &&
                (_oTipoPrevisionRECC == eTipoPrevisionRECC.AgrupacionDeRecibos ? !Convert.ToBoolean(row["cobroagrup"]) : true)).ToList().Count > 0;
            }
            FiltrarPrevisionActual(ldt);
            this._oClavePagoCobro._Load(this._drInformacionPrevision);
            FUNCTIONS._DisposeDatatable(ldt);
            return lPendientes;
        }
        private string SQLPrevisionesCobro()
        {
            var lcSQL = string.Empty;
            // Reads the invoice's RECC previsions that are unposted or are the current receipt,
            // with the bank, remittance and payment-method columns ClavePagoCobro reads. Inside
            // the OR, AND binds tighter, so the three key tests go together.
            lcSQL = "SELECT p.empresa, p.factura, p.remesa, p.banco, p.asi, p.orden, p.pendiente, p.impagado, p.f_pago AS formapago, " + Environment.NewLine +
                    "p.cobroagrup, p.cheque, " + Environment.NewLine +
                    DB.SQLNvl("r.efecdto", DB.SQLFalse()) + " AS efecdto, " + Environment.NewLine +
                    DB.SQLNvl("b.cuenta", DB.SQLString(new string(' ', _nDigitos))) + " AS cuentabanco, " + Environment.NewLine +
                    DB.SQLNvl("b.tipocta", DB.SQLString(new string(' ', 4))) + " AS tipocta, " + Environment.NewLine +
                    DB.SQLNvl("b.iban", DB.SQLString(new string(' ', 4))) + " AS iban, " + Environment.NewLine +
                    DB.SQLNvl("b.cuentaiban", DB.SQLString(new string(' ', 50))) + " AS cuentaiban, " + Environment.NewLine +
                    DB.SQLNvl("b.ctabanco", DB.SQLString(new string(' ', 4))) + " AS ctabanco, " + Environment.NewLine +
                    DB.SQLNvl("b.ctasucur", DB.SQLString(new string(' ', 4))) + " AS ctasucur, " + Environment.NewLine +
                    DB.SQLNvl("b.digcon", DB.SQLString(new string(' ', 2))) + " AS digcon, " + Environment.NewLine +
                    DB.SQLNvl("b.ctacuenta", DB.SQLString(new string(' ', 30))) + " AS ctacuenta, " + Environment.NewLine +
                    DB.SQLNvl("f.domibanc", DB.SQLFalse()) + " AS domibanc " + Environment.NewLine +
                    " FROM " + DB.SQLDatabase("COMUNES", "previ_cl") + " p " + Environment.NewLine +
                    " LEFT JOIN [multiples_ejercicios].dbo.remesa r ON r.empresa = p.empresa AND r.numero = p.remesa " + Environment.NewLine +
                    " LEFT JOIN [multiples_ejercicios].dbo.bancos b ON b.cuenta = p.banco" + Environment.NewLine +
                    " LEFT JOIN [multiples_ejercicios].dbo.fpag f ON f.codigo = p.f_pago" + Environment.NewLine +
                    " WHERE p.empresa = " + DB.SQLString(_cEmpresa) + Environment.NewLine +
                    " AND p.periodo = " + DB.SQLString(this._nPeriodo) + Environment.NewLine +
                    " AND p.factura = " + DB.SQLString(this._cFactura) + Environment.NewLine +
                    " AND p.cliente = " + DB.SQLString(this._cCuenta) + Environment.NewLine +
                    " AND p.recc = " + DB.SQLTrue() + Environment.NewLine +
                    " AND ( asi = ''  OR " + Environment.NewLine +
                    " orden = " + DB.SQLString(this._oPrevisionCobro._Orden) + Environment.NewLine +
                    " AND impagado = " + DB.SQLString(this._oPrevisionCobro._Impagado) + Environment.NewLine +
                    " AND pendiente = " + DB.SQLString(this._oPrevisionCobro._Pendiente) + ")";
            return lcSQL;
        }

        private string SQLPrevisionesPago()
        {
            var lcSQL = string.Empty;
            // Purchase counterpart, keyed by numereb and pendiente, exposing numereb as orden and
            // 0 as impagado so FiltrarPrevisionActual can read the same columns.
            lcSQL = "SELECT p.empresa, p.factura, p.remesa, p.banco, p.asi, p.numereb AS orden, p.pendiente, 0 AS impagado, p.tipopag AS formapago, " + Environment.NewLine +
                    "p.cobroagrup, p.cheque, " + Environment.NewLine +
                    DB.SQLNvl("r.efecdto", DB.SQLFalse()) + " AS efecdto, " + Environment.NewLine +
                    DB.SQLNvl("b.cuenta", DB.SQLString(new string(' ', _nDigitos))) + " AS cuentabanco, " + Environment.NewLine +
                    DB.SQLNvl("b.tipocta", DB.SQLString(new string(' ', 4))) + " AS tipocta, " + Environment.NewLine +
                    DB.SQLNvl("b.iban", DB.SQLString(new string(' ', 4))) + " AS iban, " + Environment.NewLine +
                    DB.SQLNvl("b.cuentaiban", DB.SQLString(new string(' ', 50))) + " AS cuentaiban, " + Environment.NewLine +
                    DB.SQLNvl("b.ctabanco", DB.SQLString(new string(' ', 4))) + " AS ctabanco, " + Environment.NewLine +
                    DB.SQLNvl("b.ctasucur", DB.SQLString(new string(' ', 4))) + " AS ctasucur, " + Environment.NewLine +
                    DB.SQLNvl("b.digcon", DB.SQLString(new string(' ', 2))) + " AS digcon, " + Environment.NewLine +
                    DB.SQLNvl("b.ctacuenta", DB.SQLString(new string(' ', 30))) + " AS ctacuenta, " + Environment.NewLine +
                    DB.SQLNvl("f.domibanc", DB.SQLFalse()) + " AS domibanc " + Environment.NewLine +
                    " FROM " + DB.SQLDatabase("COMUNES", "previs") + " p " + Environment.NewLine +
                    " LEFT JOIN [multiples_ejercicios].dbo.remesa r ON r.empresa = p.empresa AND r.numero = p.remesa " + Environment.NewLine +
                    " LEFT JOIN [multiples_ejercicios].dbo.bancos b ON b.cuenta = p.banco" + Environment.NewLine +
                    " LEFT JOIN [multiples_ejercicios].dbo.fpag f ON f.codigo = p.tipopag" + Environment.NewLine +
                    " WHERE p.empresa = " + DB.SQLString(_cEmpresa) + Environment.NewLine +
                    " AND p.periodo = " + DB.SQLString(this._nPeriodo) + Environment.NewLine +
                    " AND p.factura = " + DB.SQLString(this._cFactura) + Environment.NewLine +
                    " AND p.proveedor = " + DB.SQLString(this._cCuenta) + Environment.NewLine +
                    " AND p.recc = " + DB.SQLTrue() + Environment.NewLine +
                    " AND ( asi = ''  OR " + Environment.NewLine +
                    " numereb = " + DB.SQLString(this._oPrevisionPago._Numereb) + Environment.NewLine +
                    " AND pendiente = " + DB.SQLString(this._oPrevisionPago._Pendiente) + ")";
            return lcSQL;
        }

        private DataTable EsFacturaVentaCobroTickets()
        {
            DataTable ldt = new DataTable();
            // Returns the empty table it created unless TPV is active, the call is not a delete,
            // it is a sale and the invoice is a ticket invoice.
            if (!this._lTPV || _lEsDelete || !this._lEsVentas || !this.EsFacturaVentaTicket(this._oPrevisionCobro._Factura))
                return ldt;
            var lcSQL = string.Empty;
            // Matches the width of the ticket exercise column, which is compared as a 15-character
            // string.
            var lcPeriodo = Convert.ToString(_nPeriodo).TrimEnd().PadRight(15, ' ');
            // Sums delivered minus change of type-1 tickets per cash or non-cash payment method
            // over the delivery notes of the invoice; delivery-note numbers get 10 trailing spaces
            // to match the ticket number column.
            DB.SQLExecEjer("SELECT SUM(t.entrega - t.cambio_e) AS cobro, f.efectivo, 000000000000000.000000 As totalcobro " + Environment.NewLine +
                                " FROM [multiples_ejercicios].dbo.c_albven c " + Environment.NewLine +
                                " LEFT JOIN " + DB.SQLDatabase("TPV", "tikets") + " t ON c.empresa = t.empresa AND c.numero + SPACE(10) = t.numero " +
                                " AND c.letra = t.letra AND t.ejercicio = " + DB.SQLString(lcPeriodo) + " AND t.tipo = 1 " + Environment.NewLine +
                                " LEFT JOIN " + DB.SQLDatabase("TPV", "f_cobros") + " f ON f.codigo = t.forma_cob " + Environment.NewLine +
                                " WHERE c.empresa = " + DB.SQLString(_cEmpresa) + Environment.NewLine +
                                " AND c.factura = " + DB.SQLString(_cFactura) + Environment.NewLine +
                                " AND (t.entrega - t.cambio_e) > 0 " + Environment.NewLine +
                                " GROUP BY f.efectivo", ref ldt, _cEjercicios);
            if (ldt != null && ldt.Rows.Count > 0)
            {
                // The overall sum is copied into totalcobro of each row so that ImporteCoeficiente
                // can divide each amount by it.
                var lnTotalCobro = Convert.ToDecimal(ldt.Compute("Sum(cobro)", ""));
                ldt.AsEnumerable().ToList().ForEach(row => row["totalcobro"] = lnTotalCobro);
            }
            return ldt;
        }

        private List<RegistroIVA> ConsultarIVA()
        {
            var lstRegistrosIVA = new List<RegistroIVA>();
            if (_lEsVentas)
                lstRegistrosIVA = ConsultarIVAReper();
            else
                lstRegistrosIVA = ConsultarIVASopor();                            
            return lstRegistrosIVA;
        }

        /// <summary>
        /// Adds one line dated _dFecha to the entry, on the debit side when tlDebe and on the
        /// credit side otherwise. A blank account stops with false and takes the entry's error
        /// message; the prevision reference is copied when present.
        /// </summary>
        private bool AddLineaAsiento(string tcCuenta, string tcDefinicion, decimal tnImporte, bool tlDebe = false)
        {
            bool lRet = true;
            AsientosLinea loAsientoLinea = new AsientosLinea(this._oAsiento);
            loAsientoLinea._Fecha = this._dFecha;
            loAsientoLinea._Cuenta = tcCuenta;
            if (string.IsNullOrWhiteSpace(loAsientoLinea._Cuenta))
            {
                this._Mensaje_Error = this._oAsiento._Mensaje_Error;
                return false;
            }            
            loAsientoLinea._Definicion = tcDefinicion;            
            if (tlDebe)
                loAsientoLinea._Debe = tnImporte;
            else
                loAsientoLinea._Haber = tnImporte;
            var lcReferencia = this._lEsVentas ? this._oPrevisionCobro._Referencia : this._oPrevisionPago._Referencia;
            if (!string.IsNullOrWhiteSpace(lcReferencia))
                loAsientoLinea._Referencia = lcReferencia;
            this._oAsiento._AddLinea(loAsientoLinea);
            return lRet;
        }

        /// <summary>
        /// Builds the transfer pair for one VAT record: IVA between the origin and destination
        /// accounts, and the same for recargo when it is non-zero. Sales debit the destination and
        /// credit the origin; purchases do the reverse. Purchases with the non-deductible prorrata
        /// flag use the prorrata accounts instead.
        /// </summary>
        private bool AddLineasAsiento(RegistroIVA toRegistroIVA)
        {
            bool lRet = true;
            if (this._oAsiento == null)
                this._oAsiento = new Asientos();
            var lnOrden = this._lEsVentas ? this._oPrevisionCobro._Orden : this._oPrevisionPago._Numereb;
            var lcCuentaDestino = string.Empty;
            var lcCuentaOrigen = string.Empty;
            // E.g. invoice 'F100' and order 2 give 'TRASPASO SALDO FRA. F100/2'; only the
            // destination line adds the account name.
            var lcDefinicion = "TRASPASO SALDO FRA. " + Convert.ToString(this._cFactura).Trim() + "/" + Convert.ToString(lnOrden).Trim();
            var lcNombreCuenta = toRegistroIVA._NombreCuenta;
            if (!this._lEsVentas && toRegistroIVA._Pronodeduc)
            {
                lcCuentaDestino = toRegistroIVA._CuentaDestinoProrrata;
                lcCuentaOrigen = toRegistroIVA._CuentaOrigenProrrata;
            }
            else
            {
                lcCuentaDestino = toRegistroIVA._CuentaDestino;
                lcCuentaOrigen = toRegistroIVA._CuentaOrigen;
            }            
            lRet = AddLineaAsiento(lcCuentaDestino, lcDefinicion + " " + lcNombreCuenta, toRegistroIVA._IVA, this._lEsVentas);
            lRet = lRet && AddLineaAsiento(lcCuentaOrigen, lcDefinicion, toRegistroIVA._IVA, !this._lEsVentas);
            if (lRet && toRegistroIVA._Recargo != 0)
            {
                lRet = lRet && AddLineaAsiento(toRegistroIVA._CuentaDestinoRecargo, lcDefinicion, toRegistroIVA._Recargo, this._lEsVentas);
                lRet = lRet && AddLineaAsiento(toRegistroIVA._CuentaOrigenRecargo, lcDefinicion, toRegistroIVA._Recargo, !this._lEsVentas);
            }

            return lRet;
        }

        private List<RegistroIVA> ConsultarIVAReper()
        {
            var ldt = new DataTable();
            var lcSQL = string.Empty;
            // Reads open cash-basis lines of the sales VAT book for the invoice and customer, with
            // transfer accounts from the VAT type and withholding from retsopor. Fixed false sopor
            // and prorrata flags and blank prorrata accounts complete the column set RegistroIVA
            // reads.
            lcSQL = "SELECT i.empresa, i.numfra, i.cuenta, i.tipo_iva, i.asi, " + Environment.NewLine +
                    "i.bimpo, i.porcen_iva, i.iva, i.porcen_rec, i.recargo, i.bimpodiv, i.ivadiv, i.recdiv," + Environment.NewLine +
                    "i.fecmax, i.totcob, i.liquido, " + Environment.NewLine +
                    "t.pendevrep AS cta_dest, t.cta_iv_rep AS cta_ori,t.recrepcdev AS cta_dest_r,t.cta_re_rep AS cta_ori_r, '' AS cta_dest_p, '' AS cta_ori_p, c.nombre AS nombrecuen," + Environment.NewLine +
                    DB.SQLNvl("r.retencio", 0d) + " AS retencion, " + Environment.NewLine +
                    DB.SQLFalse() + " AS sopor, " + DB.SQLFalse() + " AS proaplicar," + DB.SQLFalse() + " AS pronodeduc, " + Environment.NewLine +
                    "i.siiframod, i.divisa  FROM [multiples_ejercicios].dbo.ivareper i " + Environment.NewLine +
                    " LEFT JOIN [multiples_ejercicios].dbo.tipo_iva t ON t.codigo = i.tipo_iva" + Environment.NewLine +
                    " LEFT JOIN [multiples_ejercicios].dbo.cuentas c ON i.cuenta = c.codigo" + Environment.NewLine +
                    " LEFT JOIN [multiples_ejercicios].dbo.retsopor r ON r.empresa = i.empresa AND r.numfra = i.numfra " + Environment.NewLine +
                    " WHERE i.empresa = " + DB.SQLString(_cEmpresa) + Environment.NewLine +
                    " AND i.numfra = " + DB.SQLString(_cFactura) + Environment.NewLine +
                    " AND i.critcaja = " + DB.SQLTrue() + Environment.NewLine +
                    " AND i.totcob = " + DB.SQLFalse() + Environment.NewLine +
                    " AND i.cuenta = " + DB.SQLString(_cCuenta);
            SQLExecEjerIVA(lcSQL, ref ldt);
            return this._DataTableToRegistrosIVA(ldt);
        }

        private List<RegistroIVA> ConsultarIVASopor()
        {
            var ldt = new DataTable();
            var lcSQL = string.Empty;
            // Purchase counterpart: basediv is exposed as bimpodiv, the prorrata flags come from
            // the line and the prorrata accounts from the VAT type, and withholding from retreper.
            lcSQL = "SELECT i.empresa, i.numfra, i.cuenta, i.tipo_iva, i.asi, " + Environment.NewLine +
                    "i.bimpo, i.porcen_iva, i.iva, i.porcen_rec, i.recargo, i.basediv AS bimpodiv, i.ivadiv, i.recdiv," + Environment.NewLine +
                    "i.fecmax, i.totcob, i.liquido, " + Environment.NewLine +
                    "t.pendedsop AS cta_dest, t.cta_iv_sop AS cta_ori,t.recsopcdev AS cta_dest_r,t.cta_re_sop AS cta_ori_r, t.prtivsndpd AS cta_dest_p, t.prtivsopnd AS cta_ori_p, c.nombre AS nombrecuen," + Environment.NewLine +
                    DB.SQLNvl("r.retencio", 0d) + " AS retencion, " + Environment.NewLine +
                    DB.SQLTrue() + " AS sopor, i.proaplicar, i.pronodeduc, i.divisa " + Environment.NewLine +
                    " FROM [multiples_ejercicios].dbo.ivasopor i " + Environment.NewLine +
                    " LEFT JOIN [multiples_ejercicios].dbo.tipo_iva t ON t.codigo = i.tipo_iva" + Environment.NewLine +
                    " LEFT JOIN [multiples_ejercicios].dbo.cuentas c ON i.cuenta = c.codigo" + Environment.NewLine +
                    " LEFT JOIN [multiples_ejercicios].dbo.retreper r ON r.empresa = i.empresa AND r.numfra = i.numfra AND r.cuenta = i.cuenta " + Environment.NewLine +
                    " WHERE i.empresa = " + DB.SQLString(_cEmpresa) + Environment.NewLine +
                    " AND i.numfra = " + DB.SQLString(_cFactura) + Environment.NewLine +
                    " AND i.critcaja = " + DB.SQLTrue() + Environment.NewLine +
                    " AND i.totcob = " + DB.SQLFalse() + Environment.NewLine +
                    " AND i.cuenta = " + DB.SQLString(_cCuenta);
            SQLExecEjerIVA(lcSQL, ref ldt);
            return this._DataTableToRegistrosIVA(ldt);
        }

        private bool SQLExecEjerIVA(string tcSql, ref DataTable tdtIVA)
        {
            bool lRet = true;
            // First tries the exercise chosen by AsignarEjercicio.
            lRet = DB.SQLExecEjer(tcSql, ref tdtIVA, _cEjercicios);
            /// Da igual el ejercicio. El registro de ventas o compras cae por su propio peso
            /// para un mismo ejercicio y empresa
            if (lRet && tdtIVA != null && tdtIVA.Rows.Count == 0 && this._cEjercicios[0] != this._cAny)
            {
                // With no rows in a non-current exercise it retries in _cAny, keeping _cAny if
                // rows are found and restoring the old exercise otherwise. Later queries of the
                // same call therefore use whichever exercise held the VAT lines.
                var lcEjercicioPartido = this._cEjercicios[0];
                this._cEjercicios[0] = this._cAny;
                lRet = DB.SQLExecEjer(tcSql, ref tdtIVA, _cEjercicios);
                if ((!lRet) || tdtIVA == null || tdtIVA.Rows.Count <= 0)
                    this._cEjercicios[0] = lcEjercicioPartido;
            }
            return lRet;
        }

        private List<RegistroIVA> _DataTableToRegistrosIVA(DataTable tdtIVA)
        {
            List<RegistroIVA> lstRegistrosIVA = new List<RegistroIVA>();
            // Gives an empty list for a null or empty table.
            if (tdtIVA != null && tdtIVA.Rows.Count > 0)
                tdtIVA.AsEnumerable().ToList().ForEach(myrow => lstRegistrosIVA.Add(new RegistroIVA(myrow)));
            return lstRegistrosIVA;
        }

        /// <summary>
        /// Entry number written as asirecc on the CJ row, read from the first line of the entry
        /// under construction; blank when no entry exists.
        /// </summary>
        private string AsiRecc()
        {
            if (this._oAsiento == null)
                return "";
            return this._oAsiento._Asi_Primera_Linea();
        }

        /// <summary>
        /// nCoeficiente: es para restar los importes realizados sobre la factura
        /// de traspaso a la contabilidad para poder averiguar el importe a aplicar
        /// de la prevision actual. Normalmente es un tanto por uno, pero no tiene
        /// porqué.
        /// </summary>
        /// <param name="toRegistroIva"></param>
        /// <param name="tnTotalFactura"></param>
        /// <returns></returns>
        private decimal CalcularCoeficiente(RegistroIVA toRegistroIva, decimal tnTotalFactura, ImporteCoeficiente toImporteCoeficiente)
        {
            // E.g. a prevision of 88 over a liquid amount or total of 176 gives 0.5, and a ticket
            // coefficient of 0.3 then makes it 0.15. A ticket coefficient of 0 gives 0; a zero
            // divisor makes decimal division throw DivideByZeroException.
            decimal lnCoeficiente = default(decimal);
            ///Liquido = 0 -> Proactiva
            if (toRegistroIva._Liquido == 0)
                lnCoeficiente = this._nImporte / tnTotalFactura;
            ///Original
            else
                lnCoeficiente = this._nImporte / toRegistroIva._Liquido;
            ///Si existe coeficiente
            if (toImporteCoeficiente._Coeficiente != 1)
                lnCoeficiente *= toImporteCoeficiente._Coeficiente;
            return lnCoeficiente;
        }

        private decimal Redondear(decimal tnImporte)
        {
            return FUNCTIONS._Round(tnImporte, this._nDecimales);
        }

        /// <summary>
        /// Subtracts the rounded sums of every CJ row already written for this invoice, period and
        /// VAT type (and, for purchases, supplier and prorrata flags) from the record, leaving only
        /// the balance.
        /// </summary>
        private void RestarCobrosPagosCJRealizados(RegistroIVA toRegistroIVA)
        {
            DataTable ldt = new DataTable();
            DB.SQLExec("SELECT SUM(bimpo) AS bimpo, SUM(iva) AS iva, SUM(recargo) AS recargo, " + Environment.NewLine +
                       " SUM(bimpodiv) AS bimpodiv, SUM(ivadiv) AS ivadiv, SUM(recdiv) AS recdiv, MAX(linea) AS linea " + Environment.NewLine +
                       " FROM " + DB.SQLDatabase("COMUNES", this._cTablaIVACJ) + Environment.NewLine +
                       " WHERE empresa = " + DB.SQLString(this._cEmpresa) + Environment.NewLine +
                       " AND factura = " + DB.SQLString(this._cFactura) + Environment.NewLine +
                       (_lEsVentas ? "" : "AND proveedor = " + DB.SQLString(this._cCuenta) + " AND proaplicar = " + DB.SQLString(toRegistroIVA._Proaplicar) + "  AND pronodeduc = " + DB.SQLString(toRegistroIVA._Pronodeduc)) + Environment.NewLine +
                       " AND periodo = " + this._oPrevisionRECC._Ejercicio.ToString() + Environment.NewLine +
                       " AND tipo_iva = " + DB.SQLString(toRegistroIVA._Tipo_IVA), ref ldt);
            // SUM returns one row even when nothing matches, so the NULL test on bimpo is what
            // tells that no earlier rows exist.
            if (ldt != null && ldt.AsEnumerable().Any() && ldt.Rows[0]["bimpo"] != DBNull.Value)
            {
                toRegistroIVA._Bimpo -= this.Redondear(Convert.ToDecimal(ldt.Rows[0]["bimpo"]));
                toRegistroIVA._IVA -= this.Redondear(Convert.ToDecimal(ldt.Rows[0]["iva"]));
                toRegistroIVA._Recargo -= this.Redondear(Convert.ToDecimal(ldt.Rows[0]["recargo"]));
                toRegistroIVA._BimpoDiv -= this.Redondear(Convert.ToDecimal(ldt.Rows[0]["bimpodiv"]));
                toRegistroIVA._IVADiv -= this.Redondear(Convert.ToDecimal(ldt.Rows[0]["ivadiv"]));
                toRegistroIVA._RecargoDiv -= this.Redondear(Convert.ToDecimal(ldt.Rows[0]["recdiv"]));
            }
            FUNCTIONS._DisposeDatatable(ldt);
        }

        /// <summary>
        /// Inserts one ivacjreper row from the current collection, date, entry and computed record,
        /// with linea taken from _nLineaCJ.
        /// </summary>
        private bool SaveIVACJReper(RegistroIVA toRegistroIVA, bool tlEfectivoTickets)
        {
            var lcSQL = string.Empty;
            var lcAsiRecc = string.Empty;
            // asirecc is the number of the entry being built, or the temporary liquidation key.
            if (!this._lLiquidacion)
                lcAsiRecc = AsiRecc();
            else
                lcAsiRecc = this._cLiqIvaAsiTempRecc;
            var lcClavePagoDescripcion = string.Empty;
            // Outside liquidation, cash ticket coefficients are described as 'Efectivo' instead of
            // with the payment-key text.
            if (!this._lLiquidacion)
            {
                if (tlEfectivoTickets)
                    lcClavePagoDescripcion = "Efectivo";
                else
                    lcClavePagoDescripcion = this._oClavePagoCobro._Descripcion;
            }
            else
                lcClavePagoDescripcion = this._oClavePagoCobro._Descripcion;
            return DB.SQLExec("INSERT INTO " + DB.SQLDatabase("COMUNES", "ivacjreper") + Environment.NewLine +
                              "(empresa,periodo,cliente,factura,orden,impagado,pendiente,vencim,fechacobro,asi, " + Environment.NewLine +
                              "cuenta,fecmax,tipo_iva,bimpo,iva,recargo,bimpodiv,ivadiv,recdiv,asi_iva," + Environment.NewLine +
                              "siiframod,clavepago,nomclavepg,asirecc,linea,ejercicio) " + Environment.NewLine +
                              "VALUES(" + Environment.NewLine +
                              DB.SQLString(this._oPrevisionCobro._Empresa) + "," + DB.SQLString(this._oPrevisionCobro._Ejercicio) + "," +
                              DB.SQLString(this._oPrevisionCobro._Cliente) + "," + DB.SQLString(this._oPrevisionCobro._Factura) + "," + Environment.NewLine +
                              DB.SQLString(this._oPrevisionCobro._Orden) + "," + DB.SQLString(this._oPrevisionCobro._Impagado) + "," +
                              DB.SQLString(this._oPrevisionCobro._Pendiente) + "," + DB.SQLString(this._oPrevisionCobro._Fecha_Vencim) + "," + Environment.NewLine +
                              DB.SQLString(this._dFecha) + "," + DB.SQLString(this._cAsiPrevision) + "," + Environment.NewLine +
                              DB.SQLString(toRegistroIVA._Cuenta) + "," + DB.SQLString(toRegistroIVA._FecMax) + "," + DB.SQLString(toRegistroIVA._Tipo_IVA) + "," + Environment.NewLine +
                              DB.SQLString(toRegistroIVA._Bimpo) + "," + DB.SQLString(toRegistroIVA._IVA) + "," + DB.SQLString(toRegistroIVA._Recargo) + "," + Environment.NewLine +
                              DB.SQLString(toRegistroIVA._BimpoDiv) + "," + DB.SQLString(toRegistroIVA._IVADiv) + "," + DB.SQLString(toRegistroIVA._RecargoDiv) + "," + Environment.NewLine +
                              DB.SQLString(toRegistroIVA._Asi) + "," + Environment.NewLine +
                              DB.SQLString(toRegistroIVA._SIIFramod) + "," + Environment.NewLine +
                              DB.SQLString(this._oClavePagoCobro._Clave) + "," + DB.SQLString(lcClavePagoDescripcion) + ","  + DB.SQLString(lcAsiRecc) + "," + DB.SQLString(this._nLineaCJ) + "," + 
                              DB.SQLString(toRegistroIVA._Ejercicio) + ")");
        }

        /// <summary>
        /// Purchase row: adds the emission date and the prorrata flags; the description always
        /// comes from the payment key.
        /// </summary>
        private bool SaveIVACJSopor(RegistroIVA toRegistroIVA)
        {
            var lcSQL = string.Empty;
            var lcAsiRecc = string.Empty;
            if (!this._lLiquidacion)
                lcAsiRecc = AsiRecc();
            else
                lcAsiRecc = this._cLiqIvaAsiTempRecc;
            var lcClavePagoDescripcion = this._oClavePagoCobro._Descripcion;
            return DB.SQLExec("INSERT INTO " + DB.SQLDatabase("COMUNES", "ivacjsopor") + Environment.NewLine +
                              "(empresa,periodo,proveedor,factura,numereb,pendiente,emision,vencim,fechapago,asi, " + Environment.NewLine +
                              "cuenta,fecmax,tipo_iva,bimpo,iva,recargo,bimpodiv,ivadiv,recdiv,asi_iva," + Environment.NewLine +
                              "proaplicar,pronodeduc,clavepago,nomclavepg,asirecc,linea,ejercicio) " + Environment.NewLine +
                              "VALUES(" + Environment.NewLine +
                              DB.SQLString(this._oPrevisionPago._Empresa) + "," + DB.SQLString(this._oPrevisionPago._Ejercicio) + "," +
                              DB.SQLString(this._oPrevisionPago._Proveedor) + "," + DB.SQLString(this._oPrevisionPago._Factura) + "," + Environment.NewLine +
                              DB.SQLString(this._oPrevisionPago._Numereb) + "," + DB.SQLString(this._oPrevisionPago._Pendiente) + "," +
                              DB.SQLString(this._oPrevisionPago._Fecha_Emision) + "," + DB.SQLString(this._oPrevisionPago._Fecha_Vencim) + "," + Environment.NewLine +
                              DB.SQLString(this._dFecha) + "," + DB.SQLString(this._cAsiPrevision) + "," + Environment.NewLine +
                              DB.SQLString(toRegistroIVA._Cuenta) + "," + DB.SQLString(toRegistroIVA._FecMax) + "," + DB.SQLString(toRegistroIVA._Tipo_IVA) + "," + Environment.NewLine +
                              DB.SQLString(toRegistroIVA._Bimpo) + "," + DB.SQLString(toRegistroIVA._IVA) + "," + DB.SQLString(toRegistroIVA._Recargo) + "," + Environment.NewLine +
                              DB.SQLString(toRegistroIVA._BimpoDiv) + "," + DB.SQLString(toRegistroIVA._IVADiv) + "," + DB.SQLString(toRegistroIVA._RecargoDiv) + "," + Environment.NewLine +
                              DB.SQLString(toRegistroIVA._Asi) + "," + Environment.NewLine +
                              DB.SQLString(toRegistroIVA._Proaplicar) + ", " + DB.SQLString(toRegistroIVA._Pronodeduc) + "," +
                              DB.SQLString(this._oClavePagoCobro._Clave) + "," + DB.SQLString(lcClavePagoDescripcion) + "," + DB.SQLString(lcAsiRecc) + "," + DB.SQLString(_nLineaCJ) + "," +
                              DB.SQLString(toRegistroIVA._Ejercicio) + ")");
        }

        /// <summary>
        /// Picks the first row whose keys and asi equal those of the current prevision, or null
        /// when none match. It works on a copy, so the kept row belongs to a table the caller does
        /// not dispose.
        /// </summary>
        private void FiltrarPrevisionActual(DataTable tdtPrevisiones)
        {
            var lPrevisiones = new List<DataRow>();
            DataRow ldrPrevision = null;
            if (tdtPrevisiones != null && tdtPrevisiones.Rows.Count > 0)
            {
                DataTable ldtCopy = tdtPrevisiones.Copy();
                if (this._lEsVentas)
                {
                    lPrevisiones = ldtCopy.AsEnumerable().Where(row => Convert.ToInt32(row["orden"]) == this._oPrevisionCobro._Orden &&
                                                                       Convert.ToInt32(row["impagado"]) == this._oPrevisionCobro._Impagado &&
                                                                       Convert.ToInt32(row["pendiente"]) == this._oPrevisionCobro._Pendiente &&
                                                                       Convert.ToString(row["asi"]) == this._oPrevisionCobro._Asi).ToList();

                }
                else
                {
                    lPrevisiones = ldtCopy.AsEnumerable().Where(row => Convert.ToInt32(row["orden"]) == this._oPrevisionPago._Numereb &&
                                                                       Convert.ToInt32(row["pendiente"]) == this._oPrevisionPago._Pendiente &&
                                                                       Convert.ToString(row["asi"]) == this._oPrevisionPago._Asi).ToList();
                }
                if (lPrevisiones != null && lPrevisiones.Count > 0)
                    ldrPrevision = lPrevisiones.First();
            }
            this._drInformacionPrevision = ldrPrevision;
        }

        private void liqIvaProcesarRegistrosFacturas(bool tlVentas, DataTable dtRegistrosFacturas)
        {
            var lcEmpresa = string.Empty;
            var lcCuenta = string.Empty;
            var lcFactura = string.Empty;
            var lcEjercicio = string.Empty;
            int lnPeriodo = 0;
            foreach (DataRow ldrIVA in dtRegistrosFacturas.Rows)
            {                
                // With split exercises the period is the year of fecha, otherwise the trimmed
                // ejercicio read as a number; e.g. fecha 15/03/2024 gives 2024.
                lnPeriodo = _lEjerPartido ? Convert.ToDateTime(ldrIVA["fecha"]).Year : Convert.ToInt32(Convert.ToString(ldrIVA["ejercicio"]).Trim());
                lcEmpresa = Convert.ToString(ldrIVA["empresa"]);
                // A repeated invoice row finds its VAT lines already marked totcob by the first
                // pass and writes nothing more.
                lcFactura = Convert.ToString(ldrIVA["numfra"]);
                lcCuenta = Convert.ToString(ldrIVA["cuenta"]);
                lcEjercicio = Convert.ToString(ldrIVA["ejercicio"]);

                /// Traspaso de saldos Factura Máximo

                liqIvaGenerarRegCriCajaFacturaFMax(tlVentas, lcEmpresa, lcCuenta, lcFactura, lnPeriodo, lcEjercicio);
            }
        }

        /// <summary>
        /// Los registros de Cri.Caja se van a registrar en la empresa donde tengamos el IVA, ya que el resto está absolutamente relacionado.
        /// </summary>
        /// <param name="tlVentas"></param>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcCuenta"></param>
        /// <param name="tcFactura"></param>
        /// <param name="tnPeriodo"></param>
        /// <param name="tcEjercicio"></param>
        private void liqIvaGenerarRegCriCajaFacturaFMax(bool tlVentas, string tcEmpresa, string tcCuenta, string tcFactura, int tnPeriodo, string tcEjercicio)
        {

            // Lines of the current exercise are read from GESTION, those of any other exercise
            // from GESTION-1.
            var lcGestionEjercicio = tcEjercicio.Trim() == _cAny.Trim() ? "GESTION" : "GESTION-1";
            var ldtFras = new DataTable();
            var ldtCurIva = new DataTable();

            // Applies when the company is not under RECC: sales invoices without a RECC prevision
            // that is not unpaid are skipped entirely.
            if (tlVentas && !this._lRecc)
            {
                /// Hay facturas que exigen la no aplicación de RECC en el desglose del IVA y por tanto no se deben incluir en las previsiones de Cobro/Pago.
                DataTable ldtExist = new DataTable();
                DB.SQLExec("select factura from " + DB.SQLDatabase("comunes", "previ_cl") + " where empresa=" + DB.SQLString(tcEmpresa) + " and periodo=" + DB.SQLString(tnPeriodo)
                    + " and cliente=" + DB.SQLString(tcCuenta) + " and factura=" + DB.SQLString(tcFactura) + " and (impago='N' or impago=' ') and recc=" + DB.SQLTrue(), ref ldtExist);
                if (ldtExist.Rows.Count == 0)
                {
                    FUNCTIONS._DisposeDatatable(ldtExist);
                    return;
                }
                FUNCTIONS._DisposeDatatable(ldtExist);
            }

            /// Traspaso de saldos de cobros y pagos RECC	
            ldtFras = new DataTable();
            // The first prevision by order or receipt number supplies the receipt data written on
            // the CJ rows.
            if (tlVentas)
                DB.SQLExec("select * from " + DB.SQLDatabase("comunes", "previ_cl") + " where empresa=" + DB.SQLString(tcEmpresa) + " and periodo=" + DB.SQLString(tnPeriodo)
                    + " and factura=" + DB.SQLString(tcFactura) + " and cliente=" + DB.SQLString(tcCuenta) + " and (impago='N' or impago=' ') and recc=" + DB.SQLTrue() + " order by orden", ref ldtFras);
            else
                DB.SQLExec("select * from " + DB.SQLDatabase("comunes", "previs") + " where empresa=" + DB.SQLString(tcEmpresa) + " and periodo=" + DB.SQLString(tnPeriodo)
                    + " and factura=" + DB.SQLString(tcFactura) + " and proveedor=" + DB.SQLString(tcCuenta) + " and recc=" + DB.SQLTrue() + " order by numereb", ref ldtFras);

            if (tlVentas)
            {
                if (ldtFras.Rows.Count > 0)
                    this._oPrevisionCobro = new brinoria.cliente.PrevisionCobro(ldtFras.Rows[0]);
                else
                {
                    // With no prevision, a LiqIvaPrevisionCobro is filled from the invoice keys,
                    // with order 1 and due date 2 January of the period.
                    this._oPrevisionCobro = new LiqIvaPrevisionCobro();
                    this._oPrevisionCobro._Empresa = tcEmpresa;
                    this._oPrevisionCobro._Ejercicio = tnPeriodo;
                    this._oPrevisionCobro._Factura = tcFactura;
                    this._oPrevisionCobro._Cliente = tcCuenta;
                    this._oPrevisionCobro._Orden = 1;
                    this._oPrevisionCobro._Impagado = 0;
                    this._oPrevisionCobro._Pendiente = 0;
                    this._oPrevisionCobro._Fecha_Vencim = new DateTime(tnPeriodo, 1, 2);
                }
                // Assigned to the backing field, so AsignarEjercicio does not run and _lEsVentas
                // follows this object.
                this._oPrevision = this._oPrevisionCobro;
            }
            else
            {
                if (ldtFras.Rows.Count > 0)
                    this._oPrevisionPago = new brinoria.docscompra.PrevisionPago(ldtFras.Rows[0]);
                else
                {
                    // Purchase counterpart with receipt number 1 and both emission and due date on
                    // 2 January of the period.
                    this._oPrevisionPago = new LiqIvaPrevisionPago();
                    this._oPrevisionPago._Empresa = tcEmpresa;
                    this._oPrevisionPago._Ejercicio = tnPeriodo;
                    this._oPrevisionPago._Factura = tcFactura;
                    this._oPrevisionPago._Proveedor = tcCuenta;
                    this._oPrevisionPago._Numereb = 1;
                    this._oPrevisionPago._Pendiente = 0;
                    this._oPrevisionPago._Fecha_Emision = new DateTime(tnPeriodo, 1, 2);
                    this._oPrevisionPago._Fecha_Vencim = new DateTime(tnPeriodo, 1, 2);
                }
                this._oPrevision = this._oPrevisionPago;
            }

            ldtCurIva = new DataTable();
            // Reads the open cash-basis VAT lines from the exercise database with their transfer
            // accounts. The literal ejercicio column lets RegistroIVA and
            // liqIvaUpdateTotCobFactura pick the database again.
            if (tlVentas)
                DB.SQLExec("select i.*, t.cta_iv_rep AS cta_ori, t.pendevrep AS cta_dest, t.cta_re_rep AS cta_ori_r, t.recrepcdev AS cta_dest_r, SPACE(" + this._nDigitos + ") as cta_ori_p, SPACE(" + _nDigitos + ") as cta_dest_p, " +
                            "c.nombre AS nombrecuen, " + DB.SQLFalse() + " as sopor, " + DB.SQLFalse() + " as proaplicar, " + DB.SQLFalse() + " AS pronodeduc, i.siiframod, i.liquido, " + DB.SQLNvl("r.retencio", 0d) + " AS retencion, "  + DB.SQLString(tcEjercicio) + " as ejercicio " +
                            " from " + DB.SQLDatabase(lcGestionEjercicio, "ivareper") + " i left join " + DB.SQLDatabase(lcGestionEjercicio, "tipo_iva") + " t on i.tipo_iva = t.codigo left join " + DB.SQLDatabase(lcGestionEjercicio, "cuentas") + " c on c.codigo = i.cuenta left join " + DB.SQLDatabase(lcGestionEjercicio, "retsopor") + " r ON r.empresa = i.empresa AND r.numfra = i.numfra AND r.cuenta = i.cuenta where i.empresa=" + DB.SQLString(tcEmpresa) + " and i.numfra=" + DB.SQLString(tcFactura) +
                            " and i.cuenta=" + DB.SQLString(tcCuenta) + " and i.critcaja=" + DB.SQLTrue() + " and i.totcob=" + DB.SQLFalse(), ref ldtCurIva);
            else
                DB.SQLExec("select i.*, t.cta_iv_sop AS cta_ori, t.pendedsop AS cta_dest, t.cta_re_sop AS cta_ori_r, t.recsopcdev AS cta_dest_r, t.prtivsopnd AS cta_ori_p, t.prtivsndpd AS cta_dest_p, " +
                            "c.nombre AS nombrecuen, " + DB.SQLTrue() + " as sopor, i.proaplicar, i.pronodeduc, i.siiframod, i.liquido, " + DB.SQLNvl("r.retencio", 0d) + " AS retencion, i.basediv AS bimpodiv, " + DB.SQLString(tcEjercicio) + " as ejercicio " +
                            " from " + DB.SQLDatabase(lcGestionEjercicio, "ivasopor") + " i left join " + DB.SQLDatabase(lcGestionEjercicio, "tipo_iva") + " t on i.tipo_iva = t.codigo left join " + DB.SQLDatabase(lcGestionEjercicio, "cuentas") + " c on c.codigo = i.cuenta left join " + DB.SQLDatabase(lcGestionEjercicio, "retreper") + " r ON r.empresa = i.empresa AND r.numfra = i.numfra AND r.cuenta = i.cuenta where i.empresa=" + DB.SQLString(tcEmpresa) + " and i.numfra=" + DB.SQLString(tcFactura) +
                            " and i.cuenta=" + DB.SQLString(tcCuenta) + " and i.critcaja=" + DB.SQLTrue() + " and i.totcob=" + DB.SQLFalse(), ref ldtCurIva);

            // Blank destination accounts are filled from codcom before the rows become
            // RegistroIVA, whose constructor falls back further to global variables.
            liqIvaRevisarCuentasCriterioVaciasTiposiva(tlVentas, ldtCurIva);

            foreach (RegistroIVA registroIVA in this._DataTableToRegistrosIVA(ldtCurIva))
            {            
                liqIvaGenerarRegistroIvaCJ(tlVentas, registroIVA);
            }

            FUNCTIONS._DisposeDatatable(ldtFras);
            FUNCTIONS._DisposeDatatable(ldtCurIva);
        }

        /// <summary>
        /// Computes what is still untransferred for one VAT line: its amounts minus the sums of CJ
        /// rows for the same company, period, invoice, account and VAT type (plus prorrata flags
        /// for purchases). E.g. base 100 and IVA 21 with 60 and 12.60 already posted leave 40 and
        /// 8.40.
        /// </summary>
        private void liqIvaGenerarRegistroIvaCJ(bool tlVentas, RegistroIVA toRegistroIva)
        {
            var lnLinea = 0;
            var lcCuenta = tlVentas ? this._oPrevisionCobro._Cliente : this._oPrevisionPago._Proveedor;
            // The sign is taken before subtracting, so a credit note (negative base) is judged
            // against its own direction.
            bool lEsNegat = toRegistroIva._Bimpo < 0;
            var ldt = new DataTable();
            var lcPronodeduc = string.Empty;
            if (!tlVentas)
                lcPronodeduc = " and proaplicar=" + (toRegistroIva._Proaplicar ? DB.SQLTrue() : DB.SQLFalse()) +
                               "  and pronodeduc=" + (toRegistroIva._Pronodeduc ? DB.SQLTrue() : DB.SQLFalse());

            DB.SQLExec("select empresa, periodo, factura, cuenta, tipo_iva, sum(bimpo) as bimpo, sum(iva) as iva, sum(recargo) as recargo, sum(bimpodiv) as bimpodiv, sum(ivadiv) as ivadiv, sum(recdiv) as recdiv, max(linea) as linea " +
                        " from " + DB.SQLDatabase("comunes", tlVentas ? "ivacjreper" : "ivacjsopor") +
                        " where empresa=" + DB.SQLString(this._oPrevision._Empresa) + " and periodo=" + DB.SQLString(this._oPrevision._Ejercicio) + " and factura=" + DB.SQLString(this._oPrevision._Factura) + " and cuenta=" + DB.SQLString(lcCuenta) +
                        " and tipo_iva=" + DB.SQLString(toRegistroIva._Tipo_IVA) + " " + lcPronodeduc + " group by empresa, periodo, factura, cuenta, tipo_iva", ref ldt);
                                    
            if (ldt.Rows.Count > 0)
            {
                toRegistroIva._Bimpo -= Convert.ToDecimal(ldt.Rows[0]["bimpo"]);
                toRegistroIva._IVA -= Convert.ToDecimal(ldt.Rows[0]["iva"]);
                toRegistroIva._Recargo -= Convert.ToDecimal(ldt.Rows[0]["recargo"]);
                toRegistroIva._BimpoDiv -= Convert.ToDecimal(ldt.Rows[0]["bimpodiv"]);
                toRegistroIva._IVADiv -= Convert.ToDecimal(ldt.Rows[0]["ivadiv"]);
                toRegistroIva._RecargoDiv -= Convert.ToDecimal(ldt.Rows[0]["recdiv"]);
                toRegistroIva._Bimpo = FUNCTIONS._Round(toRegistroIva._Bimpo, this._lnDecimalesEmpresa);
                toRegistroIva._IVA = FUNCTIONS._Round(toRegistroIva._IVA, this._lnDecimalesEmpresa);
                toRegistroIva._Recargo = FUNCTIONS._Round(toRegistroIva._Recargo, this._lnDecimalesEmpresa);
                int lnDivisaDecimales = this._lnDecimalesEmpresa;
                // Currency amounts round to the decimals of their own currency when it differs
                // from the company currency.
                if (toRegistroIva._Divisa != EW_GLOBAL._Moneda._Codigo)
                {
                    var loDivisa = new Divisa(toRegistroIva._Divisa);
                    lnDivisaDecimales = loDivisa._Decimales;
                }
                toRegistroIva._BimpoDiv = FUNCTIONS._Round(toRegistroIva._BimpoDiv, lnDivisaDecimales);
                toRegistroIva._IVADiv = FUNCTIONS._Round(toRegistroIva._IVADiv, lnDivisaDecimales);
                toRegistroIva._RecargoDiv = FUNCTIONS._Round(toRegistroIva._RecargoDiv, lnDivisaDecimales);
                lnLinea = Convert.ToInt32(ldt.Rows[0]["linea"]);
            }

            // Nothing is written when the remainder is zero or has changed sign from the original
            // (e.g. base 100 with 120 posted leaves -20); the line is only marked collected.
            if (toRegistroIva._Bimpo == 0
                    ||
                (!lEsNegat && toRegistroIva._Bimpo < 0)
                    ||
                (lEsNegat && toRegistroIva._Bimpo > 0))
            {
                liqIvaUpdateTotCobFactura(tlVentas, toRegistroIva);
                return;
            }

            liqIvaPrepLinAsiTraspSaldos(tlVentas, toRegistroIva);
            // Liquidation CJ rows carry the liquidation date and a blank asi, which together with
            // the temporary key is what liqIvaDeshacerCambios deletes by.
            this._dFecha = this._dLiqIvaFechaAsiLiq;
            this._cAsiPrevision = "";
            // The line after the highest existing one, or 1 when there are none.
            this._nLineaCJ = ++lnLinea;
            bool lRet;
            if (tlVentas)           
                lRet = this.SaveIVACJReper(toRegistroIva, false);
            else
                lRet = this.SaveIVACJSopor(toRegistroIva);
            // Throwing makes the outer try undo everything written so far.
            if (!lRet)
                throw new Exception("No se ha podido añadir el registro de criterio de caja de la factura " + Convert.ToString(toRegistroIva._Factura).Trim() + "." + Environment.NewLine + DB.Error_Message);

            liqIvaUpdateTotCobFactura(tlVentas, toRegistroIva);

            FUNCTIONS._DisposeDatatable(ldt);
        }

        private void liqIvaUpdateTotCobFactura(bool tlVentas, RegistroIVA toRegistroIva)
        {
            // Marks the VAT line collected in the database of its exercise, keyed by company,
            // invoice, account and VAT type.
            var lcGestionEjercicio = toRegistroIva._Ejercicio.Trim() == _cAny.Trim() ? "GESTION" : "GESTION-1";
            DB.SQLExec("update " + DB.SQLDatabase(lcGestionEjercicio, tlVentas ? "ivareper" : "ivasopor") + " set totcob = " + DB.SQLTrue() + 
                       " where empresa=" + DB.SQLString(toRegistroIva._Empresa) + " and numfra=" + DB.SQLString(toRegistroIva._Factura) + 
                       " and cuenta=" + DB.SQLString(toRegistroIva._Cuenta) + " and tipo_iva=" + DB.SQLString(toRegistroIva._Tipo_IVA));
        }

        private void liqIvaPrepLinAsiTraspSaldos(bool tlVentas, RegistroIVA toRegistroIva)
        {
            // Si la cuenta destino coincide con la de origen o no existe no se prepara la línea de traspaso
            if (toRegistroIva._CuentaDestino == toRegistroIva._CuentaOrigen || string.IsNullOrWhiteSpace(toRegistroIva._CuentaDestino))
                return;
            var lcCuentaDestino = string.Empty;
            var lcCuentaOrigen = string.Empty;
            // The check above looks only at the standard accounts, even when the prorrata accounts
            // are the ones used below.
            if (!tlVentas && toRegistroIva._Pronodeduc)
            {
                lcCuentaDestino = toRegistroIva._CuentaDestinoProrrata;
                lcCuentaOrigen = toRegistroIva._CuentaOrigenProrrata;
            }
            else
            {
                lcCuentaDestino = toRegistroIva._CuentaDestino;
                lcCuentaOrigen = toRegistroIva._CuentaOrigen;
            }

            // Sales put IVA on the destination's debit and the origin's credit, purchases the
            // reverse; recargo follows the same rule when it is non-zero, its accounts differ and
            // its destination is set.
            liqIvaPrepRegAsi(lcCuentaDestino, toRegistroIva._IVA, tlVentas ? true : false);
            liqIvaPrepRegAsi(lcCuentaOrigen, toRegistroIva._IVA, tlVentas ? false : true);
            if (toRegistroIva._Recargo != 0 && toRegistroIva._CuentaDestinoRecargo != toRegistroIva._CuentaOrigenRecargo && !string.IsNullOrWhiteSpace(toRegistroIva._CuentaDestinoRecargo))
            {
                liqIvaPrepRegAsi(toRegistroIva._CuentaDestinoRecargo, toRegistroIva._Recargo, tlVentas ? true : false);
                liqIvaPrepRegAsi(toRegistroIva._CuentaOrigenRecargo, toRegistroIva._Recargo, tlVentas ? false : true);
            }
        }

        /// <summary>
        /// Keeps one accumulator per account; e.g. a destination debited 21 and then 10.50 holds
        /// debe 31.50. Amounts are added as given, so negative ones reduce their side.
        /// </summary>
        private void liqIvaPrepRegAsi(string tcCuenta, decimal tnImporte, bool tlDebe)
        {
            bool lcNuevaCuenta = false;
            var loAsiTemp = this._lstLiqIvaLinAsiTraspSaldos.Where(x => x._Cuenta == tcCuenta).FirstOrDefault();
            if (loAsiTemp == null)
            {
                loAsiTemp = new LiqIvaLinAsiTraspSaldos();
                loAsiTemp._Cuenta = tcCuenta;
                lcNuevaCuenta = true;
            }
            if (tlDebe)
                loAsiTemp._Debe += tnImporte;
            else
                loAsiTemp._Haber += tnImporte;
            if (lcNuevaCuenta)
                this._lstLiqIvaLinAsiTraspSaldos.Add(loAsiTemp);
        }

        private void liqIvaRevisarCuentasCriterioVaciasTiposiva(bool tlVentas, DataTable tdtCurIva)
        {
            // Only rows with a blank destination (or recargo or prorrata destination for
            // purchases) are touched.
            string lcFiltro = tlVentas ? "cta_dest='' or cta_dest_r=''" : "cta_dest='' or cta_dest_r='' or cta_dest_p=''";
            DataRow[] ldrFiltered = tdtCurIva.Select(lcFiltro);
            if (ldrFiltered.Count() == 0)
                return;
            DataTable ldtCODCOM = new DataTable();
            DB.SQLExec("SELECT pendedsop, recsopcdev, pendevrep, recrepcdev, prtivsnode, prtivsndpd from " + DB.SQLDatabase("comunes", "codcom"), ref ldtCODCOM);
            // Each blank field is filled from the first codcom row; purchases also fill the
            // prorrata origin. Nothing changes when codcom is empty.
            if (ldtCODCOM.Rows.Count > 0)
            {
                foreach (DataRow ldrRow in ldrFiltered)
                {
                    if (tlVentas)
                    {
                        if (string.IsNullOrWhiteSpace(Convert.ToString(ldrRow["cta_dest"])))
                            ldrRow["cta_dest"] = Convert.ToString(ldtCODCOM.Rows[0]["pendevrep"]);
                        if (string.IsNullOrWhiteSpace(Convert.ToString(ldrRow["cta_dest_r"])))
                            ldrRow["cta_dest_r"] = Convert.ToString(ldtCODCOM.Rows[0]["recrepcdev"]);
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(Convert.ToString(ldrRow["cta_dest"])))
                            ldrRow["cta_dest"] = Convert.ToString(ldtCODCOM.Rows[0]["pendedsop"]);
                        if (string.IsNullOrWhiteSpace(Convert.ToString(ldrRow["cta_dest_r"])))
                            ldrRow["cta_dest_r"] = Convert.ToString(ldtCODCOM.Rows[0]["recsopcdev"]);
                        if (string.IsNullOrWhiteSpace(Convert.ToString(ldrRow["cta_ori_p"])))
                            ldrRow["cta_ori_p"] = Convert.ToString(ldtCODCOM.Rows[0]["prtivsnode"]);
                        if (string.IsNullOrWhiteSpace(Convert.ToString(ldrRow["cta_dest_p"])))
                            ldrRow["cta_dest_p"] = Convert.ToString(ldtCODCOM.Rows[0]["prtivsndpd"]);
                    }
                }
            }
            FUNCTIONS._DisposeDatatable(ldtCODCOM);
        }

        /// <summary>
        /// Collects each distinct account that does not load into a Cuenta record and reports them
        /// comma-separated. Blank accounts give a second message, which is used only when every
        /// named account exists.
        /// </summary>
        private bool liqIvaValidarCuentasAsiento(List<LiqIvaLinAsiTraspSaldos> tlstLineasAsiento, out string tcMensajeError)
        {
            var lcCuentasNoExisten = "";
            var lcCuentasIncorrectas = false;
            var llstCuentas = new List<string>();
            tcMensajeError = "";
            foreach (LiqIvaLinAsiTraspSaldos loLinAsiTemp in tlstLineasAsiento)
            {
                if (!string.IsNullOrWhiteSpace(loLinAsiTemp._Cuenta))
                {
                    using (var controlCuentas = new Cuenta())
                    {
                        controlCuentas._Codigo = loLinAsiTemp._Cuenta;
                        if (controlCuentas._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro && !llstCuentas.Contains(controlCuentas._Codigo))
                        {
                            llstCuentas.Add(controlCuentas._Codigo);
                            lcCuentasNoExisten += controlCuentas._Codigo + ", ";
                        }
                    }
                }
                else
                    lcCuentasIncorrectas = true;
            }
            if (!string.IsNullOrWhiteSpace(lcCuentasNoExisten))
            {
                // Removes the trailing ', ' left by the loop.
                lcCuentasNoExisten = lcCuentasNoExisten.Substring(0, lcCuentasNoExisten.Length - 2);
                tcMensajeError = "Alguna de las cuentas a utilizar en el asiento de traspaso de saldos de criterio de caja no existe: " + Environment.NewLine + Environment.NewLine + lcCuentasNoExisten;
                return false;
            }
            else if (lcCuentasIncorrectas)
            {
                tcMensajeError = "Alguna de las lineas del asiento de traspaso de saldos de criterio de caja no tienen cuenta declarada.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true with a blank entry when nothing was accumulated. Accounts whose debit and
        /// credit are equal and non-zero cancel out and are left out; the rest become one line each
        /// with the net amount, sorted by account.
        /// </summary>
        private bool liqIvaGenerarAsientoTraspasoSaldos(out string tcAsiRecc, out string tcMensajeError)
        {
            tcAsiRecc = string.Empty;
            tcMensajeError = string.Empty;
            if (this._lstLiqIvaLinAsiTraspSaldos.Count == 0)
                return true;
                
            var llstLinTempNoCuadradas = this._lstLiqIvaLinAsiTraspSaldos.Where(x => x._Debe != x._Haber || (x._Debe == 0 && x._Haber == 0) )
                                                                         .OrderBy(x => x._Cuenta)
                                                                         .ToList();
            /// Revisamos que todas las cuentas del asiento existan.
            if (!liqIvaValidarCuentasAsiento(llstLinTempNoCuadradas, out tcMensajeError))
                return false;
            
            var loAsi = new Asientos();
            loAsi._New(this._cEmpresa, eTipoOrigenAsiento.Defecto);
            loAsi._Fecha = this._dLiqIvaFechaAsiLiq;
            loAsi._Divisa = EW_GLOBAL._Moneda._Codigo;
            loAsi._Cambio = 1;
            // Type 32 is not one of the types _Delete(IAsientosLinea) maps, so deleting this entry
            // leaves the CJ rows in place.
            loAsi._Tipo_mov = 32;
            var lcCuenta = string.Empty;
            var lnDebe = 0M;
            var lnHaber = 0M;
            decimal lnImporte = 0M;

            foreach (var loLinAsiTemp in llstLinTempNoCuadradas)
            {
                lcCuenta = loLinAsiTemp._Cuenta;
                lnDebe = loLinAsiTemp._Debe;
                lnHaber = loLinAsiTemp._Haber;                
                lnImporte = lnDebe - lnHaber;
                
                var loAsienLinea = new AsientosLinea(loAsi);
                // Line numbers continue from the highest line already in the entry.
                loAsienLinea._Linea = loAsi._MaxLinea + 1;
                loAsienLinea._Cuenta = lcCuenta;
                loAsienLinea._Definicion = "TRASPASO SALDO " + this._cLiqIvaAsiDefinicion;
                loAsienLinea._Cambio = 1;
                // E.g. debe 31.50 and haber 0 give a debit of 31.50; debe 10 and haber 25 give a
                // credit of 15; both 0 give a line with 0 on each side.
                loAsienLinea._Debe = lnImporte > 0 ? lnImporte : 0;
                loAsienLinea._Haber = lnImporte > 0 ? 0 : -lnImporte;
                
                loAsi._AddLinea(loAsienLinea);
            }
                        
            var lRet = loAsi._Save();
            if (!lRet)
            {
                tcMensajeError = loAsi._Mensaje_Error;
                return lRet;
            }

            // Returned as tcAsiRecc; the CJ rows keep the temporary key the caller supplied.
            tcAsiRecc = loAsi._Asi_Primera_Linea();

            return lRet;
        }

        private void liqIvaDeshacerCambios(DataTable tdtReper, DataTable tdtSopor, string tcAsiTempRecc)
        {
            // Only rows with a blank asi and the temporary key are removed, which are the rows
            // liquidation writes.
            DB.SQLExec("delete from " + DB.SQLDatabase("comunes", "ivacjreper") + " where empresa = " + DB.SQLString(this._cEmpresa) + " and asi='' and asirecc=" + DB.SQLString(_cLiqIvaAsiTempRecc));
            DB.SQLExec("delete from " + DB.SQLDatabase("comunes", "ivacjsopor") + " where empresa = " + DB.SQLString(this._cEmpresa) + " and asi='' and asirecc=" + DB.SQLString(_cLiqIvaAsiTempRecc));
            liqIvaDeshacerCambiosIvareperSopor(true, tdtReper);
            liqIvaDeshacerCambiosIvareperSopor(false, tdtSopor);
        }

        /// <summary>
        /// Clears totcob for every VAT type of each invoice and account in its exercise database.
        /// </summary>
        private void liqIvaDeshacerCambiosIvareperSopor(bool tlVentas, DataTable ldtTabla)
        {
            var lcEmpresa = string.Empty;
            var lcFactura = string.Empty;
            var lcCuenta = string.Empty;
            var lcSQL = string.Empty;
            foreach (DataRow ldrIVA in ldtTabla.Rows)
            {
                lcEmpresa = Convert.ToString(ldrIVA["empresa"]);
                lcFactura = Convert.ToString(ldrIVA["numfra"]);
                lcCuenta = Convert.ToString(ldrIVA["cuenta"]);
                var lcGestionEjercicio = Convert.ToString(ldrIVA["ejercicio"]).Trim() == _cAny.Trim() ? "GESTION" : "GESTION-1";
                DB.SQLExec("update " + DB.SQLDatabase(lcGestionEjercicio, tlVentas ? "ivareper" : "ivasopor") + " set totcob = " + DB.SQLFalse() +
                               " where empresa=" + DB.SQLString(lcEmpresa) + " and numfra=" + DB.SQLString(lcFactura) +
                               " and cuenta=" + DB.SQLString(lcCuenta));
            }
        }

        #region "Compatibilidad _Addons_?"

        /// <summary>
        /// Añadidos - ADDONS
        /// </summary>
        private void _Addons_Cargar()
        {
            CallaBex.S50.Addons.AddonsController.Instance.Commands.CargarExtensionesCriterioCaja(this);
        }

        /// <summary>
        /// Calls _Save on each extension with the current prevision and the timing. An exception
        /// only records its message in _Mensaje_Error, where the last one wins, and the loop goes
        /// on. It always returns true, so addons cannot stop the save.
        /// </summary>
        protected internal bool _Addons_Save(TipoExecute teBeforeAfter)
        {
            foreach (var loAddon in this._Addons)
            {
                try
                {
                    _ExtensionCriterioCaja loAddonInterface = (_ExtensionCriterioCaja)loAddon.Value;
                    loAddonInterface._eBeforeAfter = teBeforeAfter;
                    loAddonInterface._Save(_oPrevisionRECC);                    
                }
                catch (Exception ex)
                {
                    this._Addons_Messagebox(loAddon.Key, "Save", ex.Message);
                }
            }
            return true;
        }
        
        /// <summary>
        /// Runs only with addons and a row that belongs to a non-empty table. It returns false at
        /// the first extension that returns false, while exceptions are recorded and skipped.
        /// tdFechaFra is passed by ref so an extension can supply the invoice date.
        /// </summary>
        protected internal bool _Addons_SaveAbonosHistorico(TipoExecute teBeforeAfter, DataRow tdrIVACJ, ref DateTime? tdFechaFra)
        {
            if (this._Addons.Count > 0 && tdrIVACJ != null && tdrIVACJ.Table != null && tdrIVACJ.Table.Rows.Count > 0)
            {                
                foreach (var loAddon in this._Addons)
                {
                    try
                    {
                        _ExtensionCriterioCaja loAddonInterface = (_ExtensionCriterioCaja)loAddon.Value;
                        loAddonInterface._eBeforeAfter = teBeforeAfter;
                        if (!loAddonInterface._SaveAbonosHistorico(_oPrevisionRECC, tdrIVACJ, ref tdFechaFra))
                            return false;
                    }
                    catch (Exception ex)
                    {
                        this._Addons_Messagebox(loAddon.Key, "SaveAbonosHistorico", ex.Message);
                    }
                }
            }
            return true;
        }
             
        /// <summary>
        /// Notifies extensions of a journal-entry deletion; errors are recorded in _Mensaje_Error
        /// and the result is always true.
        /// </summary>
        protected internal bool _Addons_Delete(TipoExecute teBeforeAfter, IAsientosLinea toIAsientosLinea)
        {
            foreach (var loAddon in this._Addons)
            {
                try
                {
                    _ExtensionCriterioCaja loAddonInterface = (_ExtensionCriterioCaja)loAddon.Value;
                    loAddonInterface._eBeforeAfter = teBeforeAfter;
                    loAddonInterface._Delete(toIAsientosLinea);
                }
                catch (Exception ex)
                {
                    this._Addons_Messagebox(loAddon.Key, "Delete", ex.Message);
                }
            }
            return true;
        }
        
        /// <summary>
        /// Notifies extensions of a prevision deletion with the entry being removed; errors are
        /// recorded and the result is always true.
        /// </summary>
        protected internal bool _Addons_Delete(TipoExecute teBeforeAfter, string tcAsiDelete)
        {
            foreach (var loAddon in this._Addons)
            {
                try
                {
                    _ExtensionCriterioCaja loAddonInterface = (_ExtensionCriterioCaja)loAddon.Value;
                    loAddonInterface._eBeforeAfter = teBeforeAfter;
                    loAddonInterface._Delete(_oPrevisionRECC, tcAsiDelete);
                }
                catch (Exception ex)
                {
                    this._Addons_Messagebox(loAddon.Key, "Delete", ex.Message);
                }
            }
            return true;
        }
        
        /// <summary>
        /// Overwrites any earlier error with the addon name, the method and the message.
        /// </summary>
        protected internal void _Addons_Messagebox(string tcAddon, string tcMetodo, string tcMessage)
        {
            _cMensaje_Error = "Se ha producido la siguiente incidencia en la ejecución del método " + tcMetodo + " del addon " + tcAddon + ": " + Environment.NewLine + Environment.NewLine + tcMessage;
        }

        #endregion "Compatibilidad _Addons_?"

        /// <summary>
        /// Clase auxiliar para guardar en BBDD la sintaxis de clave y nombre de todos los tipos de cobros/pagos
        /// </summary>
        private class ClavePagoCobro
        {
            /// <summary>
            /// Key and description are computed by Load from the current prevision and its row, or
            /// fixed by the liquidation constructor.
            /// </summary>
            public string _Clave { get { return this._cClave; } }
            public string _Descripcion { get { return this._cDescripcion; } }
            private DataRow _drInformacionPrevision = null;
            private string _cClave = string.Empty, _cDescripcion = string.Empty;
            /// <summary>
            /// Owning instance whose prevision and mode drive the key; it stays null with the
            /// liquidation constructor, whose values never reload.
            /// </summary>
            private CriterioCaja _oCriterioCaja = null;

            public ClavePagoCobro(CriterioCaja toCriterioCaja)
            {
                this._oCriterioCaja = toCriterioCaja;
            }

            public ClavePagoCobro(bool tlLiquidacionIva)
            {
                if (tlLiquidacionIva)
                {
                    // Fixed liquidation key and description; any call with false throws.
                    this._cClave = "03";
                    this._cDescripcion = "Devengo 31/12";
                }
                else
                    throw new Exception("No está permitido llamar al constructor de ClavePagoCobro con parámetro tlLiquidacionIva=false");
            }

            /// <summary>
            /// Returns whether a prevision row was supplied; the key is recomputed either way.
            /// </summary>
            public bool _Load(DataRow tdrInformacionPrevision)
            {
                this._drInformacionPrevision = tdrInformacionPrevision;
                return this.Load();
            }

            private bool EsCheque()
            {
                return this._oCriterioCaja._oPrevisionRECC._Cheque;
            }
            /// <summary>
            /// Liquidation gives '03'. Otherwise the default is '04', and with a row: a sales
            /// remittance gives '01' only when it is discounted (efecdto) and otherwise stays '04';
            /// a cheque gives '02'; a bank, no pagaré and a known bank account give '05' with
            /// direct debit (domibanc), else '01'.
            /// </summary>
            private bool Load()
            {
                if (this._oCriterioCaja._lLiquidacion)
                    this._cClave = "03";
                else
                {
                    this._cClave = "04";
                    if (this._drInformacionPrevision != null)
                    {
                        if (this._oCriterioCaja._lEsVentas && this._oCriterioCaja._oPrevisionRECC._Remesa > 0)
                        {
                            if (this._drInformacionPrevision != null && this.ConvertToBoolean("efecdto"))
                                this._cClave = "01";
                        }
                        else if (this.EsCheque())
                            this._cClave = "02";
                        else if (!string.IsNullOrWhiteSpace(this._oCriterioCaja._oPrevisionRECC._Banco) &&
                                 !this._oCriterioCaja._lEsPagare && this._drInformacionPrevision != null &&
                                 !string.IsNullOrWhiteSpace(this.ConvertToString("cuentabanco", false)))
                        {
                            if (Convert.ToBoolean(this._drInformacionPrevision["domibanc"]))
                                this._cClave = "05";
                            else
                                this._cClave = "01";
                        }
                    }
                }
                this.BuscarDescripcion();
                return this._drInformacionPrevision != null;
            }

            /// <summary>
            /// '03' or liquidation gets the fixed accrual text; without a row the text is 'Otros
            /// medios de cobro'. '01' and '05' get the bank account text, '02' the pagaré number,
            /// and '04' gets 'Pagaré n' when a pagaré exists or 'Metálico' when the bank starts
            /// with the cash prefix.
            /// </summary>
            private void BuscarDescripcion()
            {
                if (this._oCriterioCaja._lLiquidacion || this._cClave == "03")
                {
                    this._cDescripcion = "Devengo a 31/12";
                    return;
                }
                this._cDescripcion = "Otros medios de cobro";
                if (this._drInformacionPrevision == null)
                    return;
                switch (this._cClave)
                {
                    /// Transferencia
                    case "01":
                    case "05":
                        this._cDescripcion = this.DescripcioCuentaBancaria();
                        break;
                    /// Cheques
                    case "02":
                        this._cDescripcion = this._oCriterioCaja._cPagare;
                        break;
                    /// Efectivo
                    case "04":
                        // The bank must be longer than three characters for its prefix to count as
                        // the cash account; otherwise the default text stays.
                        if (this._oCriterioCaja._lEsPagare)
                            this._cDescripcion = "Pagaré " + this._oCriterioCaja._cPagare;
                        else if (!string.IsNullOrWhiteSpace(this._oCriterioCaja._oPrevisionRECC._Banco) && this._oCriterioCaja._oPrevisionRECC._Banco.Length > 3 &&
                                  this._oCriterioCaja._oPrevisionRECC._Banco.Substring(0, 3) == this._oCriterioCaja._cDigitosCaja)
                            this._cDescripcion = "Metálico";
                        break;
                }
            }

            /// <summary>
            /// IBAN accounts give iban + cuentaiban; others give bank + branch + check digits +
            /// account, all trimmed. The result is empty when no bank account was found, because
            /// the NVL default is blanks.
            /// </summary>
            private string DescripcioCuentaBancaria()
            {
                var lcDescripcion = string.Empty;
                if (this._drInformacionPrevision != null && !string.IsNullOrWhiteSpace(this.ConvertToString("cuentabanco", false)))
                {
                    if (this.ConvertToString("tipocta", true) == "IBAN")
                        lcDescripcion = this.ConvertToString("iban", true) + this.ConvertToString("cuentaiban", true);
                    else
                        lcDescripcion = this.ConvertToString("ctabanco", true) + this.ConvertToString("ctasucur", true) + this.ConvertToString("digcon", true) + this.ConvertToString("ctacuenta", true);
                }
                return lcDescripcion;
            }

            private bool ConvertToBoolean(string tcField)
            {
                return Convert.ToBoolean(this._drInformacionPrevision[tcField]);
            }
            private string ConvertToString(string tcField, bool tlTrim = false)
            {
                var lcReturn = Convert.ToString(this._drInformacionPrevision[tcField]);
                if (tlTrim)
                    lcReturn = lcReturn.Trim();
                return lcReturn;
            }
        }

        /// <summary>
        /// Clase auxiliar para guardar los importes coeficientes de cada uno para el cálculo final
        /// </summary>
        private class ImporteCoeficiente
        {
            /// <summary>
            /// One amount of a collection with its share of the total. _EfectivoTickets is true
            /// when the ticket payment method is cash, and SaveIVACJReper then writes 'Efectivo' as
            /// the description.
            /// </summary>
            public bool _EfectivoTickets { get; set; } = false;
            public decimal _Importe { get; set; } = 0;
            /// <summary>
            /// Share of the total this amount represents; CalcularCoeficiente multiplies the base
            /// coefficient by it unless it is 1.
            /// </summary>
            public decimal _Coeficiente { get; set; } = 0;

            /// <summary>
            /// Constructor para cobros/pagos que no son de Tickets
            /// </summary>
            /// <param name="tnImporte"></param>
            /// <param name="tnImporteTotal"></param>
            public ImporteCoeficiente(decimal tnImporte, decimal tnImporteTotal)
            {
                // Non-ticket callers pass the prevision amount twice, giving 1, or 0 when the
                // amount is 0.
                this._Importe = tnImporte;
                this.CalcularCoeficiente(tnImporteTotal);
            }

            /// <summary>
            /// Constructor de cobro de Tickets
            /// </summary>
            /// <param name="tdrImporteCobro"></param>
            public ImporteCoeficiente(DataRow tdrImporteCobro)
            {
                // Ticket row: cobro is the amount of one payment kind and totalcobro the sum over
                // all rows.
                this._Importe = Convert.ToDecimal(tdrImporteCobro["cobro"]);
                this._EfectivoTickets = Convert.ToBoolean(tdrImporteCobro["efectivo"]);
                this.CalcularCoeficiente(Convert.ToDecimal(tdrImporteCobro["totalcobro"]));
            }

            /// <summary>
            /// Calculamos el coeficiente en función que el total
            /// </summary>
            /// <param name="tnImporteTotal"></param>
            private void CalcularCoeficiente(decimal tnImporteTotal)
            {
                // A zero total gives 0 instead of dividing; e.g. 30 of 100 gives 0.3.
                if (tnImporteTotal == 0)
                    this._Coeficiente = 0;
                else
                    this._Coeficiente = Convert.ToDecimal(this._Importe / tnImporteTotal);
            }
        }

        /// <summary>
        /// Clase auxiliar para guardar los registros del libro de IVA a traspasar
        /// </summary>
        private class RegistroIVA
        {
            public string _Empresa
            {
                get { return this._cEmpresa; }
                set { this._cEmpresa = value; }
            }
            public string _Factura
            {
                get { return this._cFactura; }
                set { this._cFactura = value; }
            }
            public string _Divisa
            {
                get { return this._cDivisa; }
                set { this._cDivisa = value; }
            }
            public string _Cuenta
            {
                get { return this._cCuenta; }
                set { this._cCuenta = value; }
            }
            public string _NombreCuenta
            {
                get { return this._cNombreCuenta; }
                set { this._cNombreCuenta = value; }
            }
            public DateTime _FecMax
            {
                get { return this._dFecMax; }
                set { this._dFecMax = value; }
            }
            public string _Tipo_IVA
            {
                get { return this._cTipo_IVA; }
                set { this._cTipo_IVA = value; }
            }
            public string _Asi
            {
                get { return this._cAsi; }
                set { this._cAsi = value; }
            }
            public decimal _Bimpo
            {
                get { return this._nBimpo; }
                set { this._nBimpo = value; }
            }
            public decimal _IVA
            {
                get { return this._nIVA; }
                set { this._nIVA = value; }
            }
            public decimal _Recargo
            {
                get { return this._nRecargo; }
                set { this._nRecargo = value; }
            }
            public decimal _BimpoDiv
            {
                get { return this._nBimpoDiv; }
                set { this._nBimpoDiv = value; }
            }
            public decimal _IVADiv
            {
                get { return this._nIVADiv; }
                set { this._nIVADiv = value; }
            }
            public decimal _RecargoDiv
            {
                get { return this._nRecargoDiv; }
                set { this._nRecargoDiv = value; }
            }
            public decimal _Liquido
            {
                get { return this._nLiquido; }
                set { this._nLiquido = value; }
            }
            public string _CuentaDestino
            {
                get { return this._cCuentaDestino; }
                set { this._cCuentaDestino = value; }
            }
            public string _CuentaOrigen
            {
                get { return this._cCuentaOrigen; }
                set { this._cCuentaOrigen = value; }
            }
            public string _CuentaDestinoRecargo
            {
                get { return this._cCuentaDestinoRecargo; }
                set { this._cCuentaDestinoRecargo = value; }
            }
            public string _CuentaOrigenRecargo
            {
                get { return this._cCuentaOrigenRecargo; }
                set { this._cCuentaOrigenRecargo = value; }
            }
            public string _CuentaDestinoProrrata
            {
                get { return this._cCuentaDestinoProrrata; }
                set { this._cCuentaDestinoProrrata = value; }
            }
            public string _CuentaOrigenProrrata
            {
                get { return this._cCuentaOrigenProrrata; }
                set { this._cCuentaOrigenProrrata = value; }
            }
            public bool _Proaplicar
            {
                get { return this._lProaplicar; }
                set { this._lProaplicar = value; }
            }
            public bool _Pronodeduc
            {
                get { return this._lPronodeduc; }
                set { this._lPronodeduc = value; }
            }
            public string _SIIFramod
            {
                get { return this._cSIIFramod; }
                set { this._cSIIFramod = value; }
            }
            /// <summary>
            /// True when the line's withholding is present and non-zero; read-only, set by the
            /// constructor or by _Clonar.
            /// </summary>
            public bool _Retencion
            {
                get { return this._lRetencion; }
            }
            /// <summary>
            /// Exercise text used to choose GESTION or GESTION-1 and written to the ejercicio
            /// column of CJ rows.
            /// </summary>
            public string _Ejercicio
            {
                get { return this._cEjercicio; }
            }

            /// <summary>
            /// Datos formato tabla _Registro
            /// </summary>
            private string _cFactura = string.Empty, _cEmpresa = string.Empty, _cEjercicio = string.Empty, _cCuenta = string.Empty, _cNombreCuenta = string.Empty, _cCuentaDestino = string.Empty,
                           _cCuentaOrigen = string.Empty, _cCuentaDestinoRecargo = string.Empty, _cCuentaOrigenRecargo = string.Empty, _cCuentaDestinoProrrata = string.Empty, _cCuentaOrigenProrrata = string.Empty,
                           _cDivisa = string.Empty, _cTipo_IVA = string.Empty, _cSIIFramod = string.Empty, _cAsi = string.Empty;
            private DateTime _dFecMax;
            private decimal _nBimpo = 0, _nIVA = 0, _nRecargo = 0, _nBimpoDiv = 0, _nIVADiv = 0, _nRecargoDiv = 0, _nLiquido = 0;
            /// <summary>
            /// _lSopor marks purchase lines and chooses which default accounts RevisarCuentasCODCOM
            /// uses.
            /// </summary>
            private bool _lProaplicar = false, _lPronodeduc = false, _lSopor = false, _lRetencion = false;

            public RegistroIVA()
            { }
            /// <summary>
            /// Constructor a partir del DataRow del registro de IVA
            /// </summary>
            /// <param name="tdrIVA"></param>
            public RegistroIVA(DataRow tdrIVA)
            {
                // Every column read here must exist in the row, except ejercicio and siiframod,
                // which fall back to the current exercise and a blank.
                this._lSopor = Convert.ToBoolean(tdrIVA["sopor"]);
                this._cEmpresa = Convert.ToString(tdrIVA["empresa"]);
                this._cFactura = Convert.ToString(tdrIVA["numfra"]);
                this._cEjercicio = tdrIVA.Table.Columns.Contains("ejercicio") ? Convert.ToString(tdrIVA["ejercicio"]) : Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
                this._cCuenta = Convert.ToString(tdrIVA["cuenta"]);
                this._cDivisa = Convert.ToString(tdrIVA["divisa"]);
                this._cNombreCuenta = Convert.ToString(tdrIVA["nombrecuen"]);
                this._dFecMax = Convert.ToDateTime(tdrIVA["fecmax"]);
                this._cTipo_IVA = Convert.ToString(tdrIVA["tipo_iva"]);
                this._cAsi = Convert.ToString(tdrIVA["asi"]);
                this._nBimpo = Convert.ToDecimal(tdrIVA["bimpo"]);
                this._nIVA = Convert.ToDecimal(tdrIVA["iva"]);
                this._nRecargo = Convert.ToDecimal(tdrIVA["recargo"]);
                this._nBimpoDiv = Convert.ToDecimal(tdrIVA["bimpodiv"]);
                this._nIVADiv = Convert.ToDecimal(tdrIVA["ivadiv"]);
                this._nRecargoDiv = Convert.ToDecimal(tdrIVA["recdiv"]);
                this._cCuentaDestino = Convert.ToString(tdrIVA["cta_dest"]);
                this._cCuentaOrigen = Convert.ToString(tdrIVA["cta_ori"]);
                this._cCuentaDestinoRecargo = Convert.ToString(tdrIVA["cta_dest_r"]);
                this._cCuentaOrigenRecargo = Convert.ToString(tdrIVA["cta_ori_r"]);
                this._cCuentaDestinoProrrata = Convert.ToString(tdrIVA["cta_dest_p"]);
                this._cCuentaOrigenProrrata = Convert.ToString(tdrIVA["cta_ori_p"]);
                this._lProaplicar = Convert.ToBoolean(tdrIVA["proaplicar"]);
                this._lPronodeduc = Convert.ToBoolean(tdrIVA["pronodeduc"]);
                this._cSIIFramod = tdrIVA.Table.Columns.Contains("siiframod") ? Convert.ToString(tdrIVA["siiframod"]) : "";
                this._nLiquido = Convert.ToDecimal(tdrIVA["liquido"]);
                // NULL and zero both mean no withholding.
                this._lRetencion = tdrIVA["retencion"] != DBNull.Value && Convert.ToDecimal(tdrIVA["retencion"]) != 0;
                // Runs last so the defaults see the sopor flag already read.
                this.RevisarCuentasCODCOM();
            }

            /// <summary>
            /// Fills blank destination, recargo and (for purchases) prorrata accounts from company
            /// variables; the recargo origin takes the same variable as the recargo destination.
            /// The IVA origin account is not filled.
            /// </summary>
            private void RevisarCuentasCODCOM()
            {
                /// Revisamos las cuentas destino si están vacias
                /// sacandolas de las cuentas por defecto
                if (string.IsNullOrWhiteSpace(this._cCuentaDestino))
                    this._cCuentaDestino = this._lSopor ? this.Variable("wc_pendedsop") : this.Variable("wc_pendevrep");
                if (string.IsNullOrWhiteSpace(this._cCuentaDestinoRecargo))
                    this._cCuentaDestinoRecargo = this._lSopor ? this.Variable("wc_recsopcdev") : this.Variable("wc_recrepcdev");
                if (string.IsNullOrWhiteSpace(this._cCuentaOrigenRecargo))
                    this._cCuentaOrigenRecargo = this._lSopor ? this.Variable("wc_recsopcdev") : this.Variable("wc_recrepcdev");
                if (this._lSopor)
                {
                    if (string.IsNullOrWhiteSpace(this._cCuentaDestinoProrrata))
                        this._cCuentaDestinoProrrata = this.Variable("wc_prtivsndpd");
                    if (string.IsNullOrWhiteSpace(this._cCuentaOrigenProrrata))
                        this._cCuentaOrigenProrrata = this.Variable("wc_prtivsopnd");
                }
            }

            private string Variable(string tcVariable)
            {
                return Convert.ToString(EW_GLOBAL._GetVariable(tcVariable));
            }

            /// <summary>
            /// Clonamos el '_Registro' para poderlo actualizar en el addon.
            /// </summary>
            /// <param name="toRegistroIVACJ"></param>
            public void _Clonar(RegistroIVA toRegistroIVACJ)
            {
                // Copies every field except _nLiquido and _lSopor, so a clone keeps Liquido at 0
                // and sopor at false.
                this._cEmpresa = toRegistroIVACJ._Empresa;
                this._cFactura = toRegistroIVACJ._Factura;
                this._cDivisa = toRegistroIVACJ._Divisa;
                this._cCuenta = toRegistroIVACJ._Cuenta;
                this._cNombreCuenta = toRegistroIVACJ._NombreCuenta;
                this._dFecMax = toRegistroIVACJ._FecMax;
                this._cTipo_IVA = toRegistroIVACJ._Tipo_IVA;
                this._cAsi = toRegistroIVACJ._Asi;
                this._nBimpo = toRegistroIVACJ._Bimpo;
                this._nIVA = toRegistroIVACJ._IVA;
                this._nRecargo = toRegistroIVACJ._Recargo;
                this._nBimpoDiv = toRegistroIVACJ._BimpoDiv;
                this._nIVADiv = toRegistroIVACJ._IVADiv;
                this._nRecargoDiv = toRegistroIVACJ._RecargoDiv;
                this._cCuentaDestino = toRegistroIVACJ._CuentaDestino;
                this._cCuentaOrigen = toRegistroIVACJ._CuentaOrigen;
                this._cCuentaDestinoRecargo = toRegistroIVACJ._CuentaDestinoRecargo;
                this._cCuentaOrigenRecargo = toRegistroIVACJ._cCuentaOrigenRecargo;
                this._cCuentaDestinoProrrata = toRegistroIVACJ._CuentaDestinoProrrata;
                this._cCuentaOrigenProrrata = toRegistroIVACJ._cCuentaOrigenProrrata;
                this._lProaplicar = toRegistroIVACJ._Proaplicar;
                this._lPronodeduc = toRegistroIVACJ._Pronodeduc;
                this._cSIIFramod = toRegistroIVACJ._cSIIFramod;
                this._lRetencion = toRegistroIVACJ._Retencion;
                this._cEjercicio = toRegistroIVACJ._Ejercicio;
            }
        }

        /// <summary>
        /// Debit and credit accumulator for one account of the liquidation entry; liqIvaPrepRegAsi
        /// keeps at most one per account.
        /// </summary>
        private class LiqIvaLinAsiTraspSaldos
        {                                    
            public decimal _Debe { get; set; }            
            public decimal _Haber { get; set; }            
            public string _Cuenta { get; set; } = "";                                    
        }

        /// <summary>
        /// In-memory IPrevisionRECC used by the liquidation path; RECC defaults to true and no
        /// receipt keys are loaded unless a subclass does it.
        /// </summary>
        private class LiqIvaPrevision : IPrevisionRECC
        {
            public string _Empresa { get; set; } = "";
            public string _Factura { get; set; } = "";
            public int _Ejercicio { get; set; } = 0;
            public int _Pendiente { get; set; } = 0;
            public decimal _Importe { get; set; } = 0;
            public DateTime? _Fecha_Vencim { get; set; } = null;
            public string _Banco { get; set; } = "";
            public string _Refundir { get; set; } = "";
            public bool _CobroAgrup { get; set; } = false;
            public string _Referencia { get; set; } = "";
            public string _Asi { get; set; } = "";
            public bool _Recc { get; set; } = true;
            public int _Remesa { get; set; } = 0;
            public bool _Cheque { get; set; } = false;

            public LiqIvaPrevision()
            { }

            /// <summary>
            /// Reads the prevision table columns; CobroAgrup always starts false regardless of the
            /// row.
            /// </summary>
            public LiqIvaPrevision(DataRow tdrPrevision)
            {
                this._Empresa = Convert.ToString(tdrPrevision["empresa"]);
                this._Ejercicio = Convert.ToInt32(tdrPrevision["periodo"]);
                this._Factura = Convert.ToString(tdrPrevision["factura"]);
                this._Pendiente = Convert.ToInt32(tdrPrevision["pendiente"]);
                this._Importe = Convert.ToDecimal(tdrPrevision["importe"]);
                if (tdrPrevision["vencim"] == null || tdrPrevision["vencim"] == DBNull.Value)
                    this._Fecha_Vencim = null;
                else
                    this._Fecha_Vencim = Convert.ToDateTime(tdrPrevision["vencim"]);
                this._Banco = Convert.ToString(tdrPrevision["banco"]);
                this._Refundir = Convert.ToString(tdrPrevision["refundir"]);                
                this._CobroAgrup = false;
                this._Referencia = Convert.ToString(tdrPrevision["referencia"]);
                this._Asi = Convert.ToString(tdrPrevision["asi"]);
                this._Recc = Convert.ToBoolean(tdrPrevision["recc"]);
                this._Remesa = Convert.ToInt32(tdrPrevision["remesa"]);
                this._Cheque = Convert.ToBoolean(tdrPrevision["cheque"]);
            }

            /// <summary>
            /// Nothing is persisted, so SaveCobroAgrup on this type always reports success.
            /// </summary>
            public bool _Save()
            {
                return true;
            }
        }

        /// <summary>
        /// Collection variant adding customer, order, unpaid counter, collection date and pagaré.
        /// </summary>
        private class LiqIvaPrevisionCobro : LiqIvaPrevision, IPrevisionCobroRECC
        {      
            public string _Cliente { get; set; } = string.Empty;
            public int _Orden { get; set; } = 0;
            public int _Impagado { get; set; } = 0;
            public DateTime? _Fecha_Cobro { get; set; } = null;
            public string _Pagare { get; set; } = string.Empty;

            public LiqIvaPrevisionCobro()
            { }

            public LiqIvaPrevisionCobro(DataRow tdrPrevision)
                : base(tdrPrevision)
            {
                this._Orden = Convert.ToInt32(tdrPrevision["orden"]);
                this._Impagado = Convert.ToInt32(tdrPrevision["impagado"]);
                this._Cliente = Convert.ToString(tdrPrevision["cliente"]);
                this._Pagare = Convert.ToString(tdrPrevision["pagare"]);
            }
        }

        /// <summary>
        /// Payment variant adding supplier, receipt number, payment and emission dates and pagaré
        /// number.
        /// </summary>
        private class LiqIvaPrevisionPago : LiqIvaPrevision, IPrevisionPagoRECC
        {
            public string _Proveedor { get; set; } = string.Empty;
            public int _Numereb { get; set; } = 0;
            public DateTime? _Fecha_Pago { get; set; } = null;
            public DateTime? _Fecha_Emision { get; set; } = null;
            public string _Num_Pag { get; set; } = string.Empty;

            public LiqIvaPrevisionPago()
            { }

            public LiqIvaPrevisionPago(DataRow tdrPrevision)
                : base(tdrPrevision)
            {
                this._Numereb = Convert.ToInt32(tdrPrevision["numereb"]);
                this._Proveedor = Convert.ToString(tdrPrevision["cliente"]);
                this._Num_Pag = Convert.ToString(tdrPrevision["num_pag"]);
            }
        }
    }
}
