/*
 * Keeps the VAT register data of one accounting line, either output (Defecto) or input
 * (IVASoportado), and writes it to the Ivareper or Ivasopor table. Values come in through the
 * constructor (from a DataRow, from CargarDatosIva, or later through _Clonar). They are edited
 * through properties, many of which track old and new values in ewCampo holders, and are stored by
 * _Save or removed by _Delete. Both _Save and _Delete then cascade into the owning asiento,
 * reached through _oAsientoLinea._oAsiento, to refresh invoice numbers, the asiento type, dates,
 * SII data and prorrata, so every step depends on that shared owner. Input VAT lines also draw and
 * release sequence numbers through _OrdenSoportado and _RestaNumeroOrdenSoportado, and
 * _RecalcularIva reprices the amounts when the VAT code changes.
 */
using System;
using System.Data;
using brinoria.cliente;
using brinoria.db;
using brinoria.docscompra;
using brinoria.empresa;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.@global.Diccionarios;
using brinoria.functions;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Clase que encapsula toda la fucionalidad de la clase AsientosDatosIva (terminal DatosIva)
    /// </summary>
    public partial class AsientosDatosIva : interficies.IAsientosDatosIva
	{
	    #region Variables privadas
        private DateTime _dFecha = DateTime.Today;
        private ewCampo _ewCampoTipoIva = new ewCampo();
        private int _nTipo = 1;
        private ewCampo _ewCampoOrden = new ewCampo();
        private ewCampo _ewCampoCuenta = new ewCampo();
        /// <summary>
        /// InsertUpdateLinea sets this during _Save. Nothing means there is nothing to write,
        /// Insert runs InsertIVA plus invoice-number and pattern handling, and any other value runs
        /// UpdateIVA.
        /// </summary>
        private eTipoActualizacionAsiento _eInsertUpdate = eTipoActualizacionAsiento.Nothing;
        /// <summary>
        /// Length of purchase invoice numbers, taken from the global field sizes. _Delete left-pads
        /// invoice numbers to this length for the fracee filter, so a length of 10 turns "123" into
        /// seven spaces followed by "123".
        /// </summary>
        private int _nLongFactCompra = Convert.ToInt32(EW_GLOBAL._GetLenCampo(
            KeyDiccionarioLenCampos.wn_factcompra));
        private string _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("WC_MONEDA"));
        private string _cConceptoFacturaCEE = "";
        /// <summary>
        /// Starts empty; the _SerieContadorOrdenSoportado getter replaces a blank value with "00".
        /// </summary>
        private string _cSerieContador = String.Empty;
        private string _cGuid_Id = "";
	    #endregion
	    #region Constructoras de la clase
		/// <summary> 
		/// Constructor de la clase AsientosDatosIva
		/// </summary>
		public AsientosDatosIva()
		{
			InicializarAsientosDatosIva();
		}
        /// <summary>
        /// Constructor de la clase AsientosDatosIva (con valores de cargar el cliente de linea y el primer datatable)
        /// </summary>
        /// <param name="toAsientoLinea">Objeto de AsientosLinea</param>
        /// <param name="tdrIva">DataRow del iva</param>
		public AsientosDatosIva(AsientosLinea toAsientoLinea, DataRow tdrIva = null, bool tlClonar = false)
		{
			InicializarAsientosDatosIva();
		    _oAsientoLinea = toAsientoLinea;
            // When cloning, only the line link is set and no data is loaded, so the fields keep
            // their initial values until _Clonar overwrites them.
            if (tlClonar)
            {
                return;
            }
		    // With a DataRow the values come from Load; otherwise CargarDatosIva supplies them.
		    if (tdrIva != null)
		    {
		        this.Load(tdrIva);
		    }
		    else
		    {
		        CargarDatosIva();
		    }
		}
        #endregion
	    #region Propiedades
        /// <summary>
        /// Reads through _oAsientoLinea, so it needs the line to be set.
        /// </summary>
        public DateTime _FechaAsi
        {
            get { return this._oAsientoLinea._Fecha; }
        }

        public int _Orden
        {
            get
            {
                // A null order is replaced by 0 and stored, so later reads and the ewCampo old/new
                // comparison work with a number.
                if (_ewCampoOrden._NewVal == null)
                {
                    _ewCampoOrden._NewVal = 0;
                }
                return _ewCampoOrden._NewVal == null ? 0 : Convert.ToInt32(_ewCampoOrden._NewVal);
            }
            set
            {
                if (Convert.ToInt64(value) > Int32.MaxValue)
                {
                    if (_oAsientoLinea != null && _oAsientoLinea._oAsiento != null)
                    {
                        _oAsientoLinea._oAsiento._MessageBox("Valor no permitido para el número de orden.",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }

                    return;
                }
                // Keeping the previous value in _OldVal lets _Changed compare it with the new one.
                // CambioOrdenComunitario runs only when the number really changes, so assigning
                // the same order twice has no side effect.
                _ewCampoOrden._OldVal = _ewCampoOrden._NewVal;
                _ewCampoOrden._NewVal = value;
                if (_ewCampoOrden._Changed())
                {
                    CambioOrdenComunitario(value);
                }
            }
        }

	    /// <summary>
	    /// The getter reads the exchange rate from the line, or returns 1 when there is no line.
	    /// The setter stores into _nCambio and calls RecalcularImportesCotizacion only when the
	    /// stored value differs.
	    /// </summary>
	    public decimal _Cambio
	    {
	        get => _oAsientoLinea == null ? 1 : _oAsientoLinea._Cambio;
	        set
	        {
	            var lSeActualiza = this._nCambio != value;
	            _nCambio = value;
	            if (lSeActualiza)
	            {
	                RecalcularImportesCotizacion();
	            }
	        }
	    }

	    public int _FacturaCEE
	    {
	        get => this._nFacturaCEE;
	        set => _nFacturaCEE = value;
	    }

	    public string _ConceptoFacturaCEE
	    {
	        get => this._cConceptoFacturaCEE;
	        set => _cConceptoFacturaCEE = value;
	    }

        public string _SerieContadorOrdenSoportado
        {
            get
            {
                // A blank series is stored back as "00", so callers always get a non-empty series
                // for the order counters.
                if (String.IsNullOrWhiteSpace(this._cSerieContador))
                {
                    this._cSerieContador = "00";
                }
                return _cSerieContador;
            }
            set => _cSerieContador = value;
        }

		/// <summary>
		/// Null when the line has no asiento. The SII data belongs to the asiento, so lines of the
		/// same asiento return the same object.
		/// </summary>
		public interficies.IAsientosSII _DatosSII => this._oAsientoLinea != null && this._oAsientoLinea._oAsiento != null ? this._oAsientoLinea._oAsiento._DatosSII : null;

	    public bool _ProrrataAplicar
	    {
	        get => this._lProrrataAplicar;
	        set => _lProrrataAplicar = value;
	    }

        public bool _ProrrataNoDeducible
        {
            get => this._lProrrataNoDeducible;
            set => _lProrrataNoDeducible = value;
        }

        /// <summary>
        /// Each _Fra property asks the asiento for an invoice-wide total grouped by this line's
        /// _Factura and _Cuenta, passing its own selector to _TotalAgrupado. It yields 0 when there
        /// is no line or no asiento.
        /// </summary>
        public decimal _FraBaseImponible
	    {
	        get
	        {
	            return this._oAsientoLinea != null && _oAsientoLinea._oAsiento != null
	                ? this._oAsientoLinea._oAsiento._TotalAgrupado(
	                    1, this._Factura, this._Cuenta)
	                : 0;
	        }
	    }

	    public decimal _FraCuotaSoportada
	    {
	        get
	        {
	            return this._oAsientoLinea != null && _oAsientoLinea._oAsiento != null
	                ? this._oAsientoLinea._oAsiento._TotalAgrupado(
	                    2, this._Factura, this._Cuenta)
	                : 0;
	        }
	    }
        
        public decimal _FraCuotaRepercutida
	    {
	        get
	        {
	            return this._oAsientoLinea != null && _oAsientoLinea._oAsiento != null
	                ? this._oAsientoLinea._oAsiento._TotalAgrupado(
				        3, this._Factura, this._Cuenta)
	                : 0;
	        }
	    }

        public decimal _FraCuotaRecargo
        {
            get
            {
                return this._oAsientoLinea != null && _oAsientoLinea._oAsiento != null
                    ? this._oAsientoLinea._oAsiento._TotalAgrupado(
				        4, this._Factura, this._Cuenta)
                    : 0;
            }
        }

        public decimal _FraCuotaRetencion
        {
            get
            {
                return this._oAsientoLinea != null && _oAsientoLinea._oAsiento != null
                    ? this._oAsientoLinea._oAsiento._TotalAgrupado(
                        5, this._Factura, this._Cuenta)
                    : 0;
            }
        }

	    public decimal _FraCuotaDeducible
	    {
	        get
	        {
	            return this._oAsientoLinea != null && _oAsientoLinea._oAsiento != null
	                ? this._oAsientoLinea._oAsiento._TotalAgrupado(
	                    6, this._Factura, this._Cuenta)
	                : 0;
	        }
	    }

	    public decimal _FraRecargoFinanciero
	    {
	        get
	        {
	            return this._oAsientoLinea != null && _oAsientoLinea._oAsiento != null
	                ? this._oAsientoLinea._oAsiento._TotalAgrupado(
	                    7, this._Factura, this._Cuenta)
	                : 0;
	        }
	    }

	    public decimal _FraTotal
	    {
	        get
	        {
	            return this._oAsientoLinea != null && _oAsientoLinea._oAsiento != null
	                ? this._oAsientoLinea._oAsiento._TotalAgrupado(
	                    8, this._Factura, this._Cuenta)
	                : 0;
	        }
	    }

	    public DateTime? _FechaRegistro
	    {
	        get
	        {
	            // Only input VAT lines get a default date; for any other line a missing date stays
	            // null.
	            if (!this._dFechaRegistro.HasValue  && _oAsientoLinea != null && _oAsientoLinea._TipoLinea == eTipoCuenta.IVASoportado)
	            {
	                var eTipoFecha = EW_GLOBAL._Empresa._TipoFechaRegistro;
	                // With FechaGrabacion, or with no asiento, the first read stores today's date
	                // even if the asiento is dated earlier; otherwise the asiento date is taken.
	                // The value is cached, so a later change to the asiento date does not move it.
	                if (this._oAsientoLinea._oAsiento == null || eTipoFecha == Empresa.TipoFechaRegistro.FechaGrabacion)
	                {
	                    this._dFechaRegistro = DateTime.Today.Date;
	                }
	                else
	                {
	                    this._dFechaRegistro = this._oAsientoLinea._oAsiento._Fecha;
	                }
	            }
	            return this._dFechaRegistro;
	        }

	        set
	        {
	            // The setter drops the time part, so 10:30 on a given day is stored as that day at
	            // midnight.
	            if (value != null)
	            {
	                var dt = value.Value.Date;
	                value = dt;
	            }

	            this._dFechaRegistro = value;
	        }
	    }
        
        public string _SIIFraMod
        {
            get
            {
				// When _lEsMultifactura is false and the SII data is active, the value lives in
				// _DatosSII. A value held in _cSIIFraMod, as _Clonar writes it, is moved there on
				// the first read and then cleared. Both accessors cast _DatosSII to AsientosSII,
				// so they rely on the line having an asiento.
				if (!this._lEsMultifactura && ((AsientosSII)this._DatosSII)._EsSII)
				{
	                if (this._cSIIFraMod != null)
	                {
	                    _DatosSII._SIIFraMod = this._cSIIFraMod;
	                    this._cSIIFraMod = null;
	                }

					return this._DatosSII._SIIFraMod.Trim();
				}

				// Outside SII the local copy is used, and null reads as an empty string.
				return this._cSIIFraMod == null ? String.Empty : this._cSIIFraMod.Trim();
            }
            set 
			{
				if (!this._lEsMultifactura && ((AsientosSII)this._DatosSII)._EsSII)
				{ 
					this._DatosSII._SIIFraMod = value.Trim();
				}
				else
				{
                    this._cSIIFraMod = value.Trim();
				}
            }
        }

		public string _Guid_Id => this._cGuid_Id;
	    public bool _TrasEjAnt
	    {
	        get => _lTrasEjAnt;
	        set => _lTrasEjAnt = value;
	    }

	    public bool _AsiEjePost
	    {
	        get => _lAsiEjePost;
	        set => _lAsiEjePost = value;
	    }
	    
	    /// <summary>
	    /// Empty string when there is no line or no asiento.
	    /// </summary>
	    public string _GuidFactura => _oAsientoLinea?._oAsiento?._GuidFactura ?? String.Empty;

        #endregion
		/// <summary>
		/// Insertar o aztualizar el registro del IVA y enviar mensaje de error en caso de que el metodo
		/// SQLExec() devuelva False
		/// </summary>
        public bool _Save(bool tlRevisarTodaFactura = true)
        {
            // With a line present, an invalid asiento number aborts with false. If
            // _SaveIVAoRetencion returns false, the method reports success without writing any VAT
            // row.
            if (_oAsientoLinea != null)
            {
                if (!_oAsientoLinea._ValidarNumeroAsiento())
                {
                    return false;
                }

                if (!_oAsientoLinea._SaveIVAoRetencion())
                {
                    return true;
                }
            }

            bool lSave = true;
			// Only output (Defecto) and input (IVASoportado) records are stored, and both need an
			// invoice number and an account. Any other case counts as success with nothing
			// written.
			if ((this._eTipoIVA != eTipoCuenta.Defecto && this._eTipoIVA != eTipoCuenta.IVASoportado) || (String.IsNullOrWhiteSpace(this._Factura) || String.IsNullOrWhiteSpace(this._Cuenta)))
            {
                return true;
            }

            string cSent = string.Empty;
            bool lContarCEE = false;
            DateTime? dOldFechaOper = null;

            // The operation date from the line snapshot is kept so it can be compared with the new
            // _FechaOper after saving.
            if (_dicLineaCopia != null)
            {
                dOldFechaOper =
                    _dicLineaCopia.ContainsKey("_FechaOper") ? (DateTime?)_dicLineaCopia["_FechaOper"] : null;
            }
            // The snapshot reference is kept so it can be put back if validation or the SQL write
            // fails, leaving _dicLineaCopia as it was before this attempt.
            var ldicLineaCopiaPrevia = _dicLineaCopia;
            this.InsertUpdateLinea();
            if (this._eInsertUpdate != eTipoActualizacionAsiento.Nothing)
            {
                // With tlRevisarTodaFactura, the order numbers of the whole purchase invoice are
                // revised before validation.
                if (tlRevisarTodaFactura)
                {
                    this._RevisionOrdenFacturaCompra(true);
                }

                // On failed validation, the asiento's error message is written to the analysis log
                // and nothing is saved.
                if (!this.ValidacionesLineaIVA())
                {
                    _dicLineaCopia = ldicLineaCopiaPrevia;
                    DB.Escribir_En_Log_Analisis(this._oAsientoLinea._oAsiento._Mensaje_Error,
                        DB.Modo_Analisis.ySoloErrores);
                    return false;
                }

                // The line is flagged as VAT before _Tipo_Asiento so the asiento type reflects
                // this record; the sale/purchase checks that follow depend on that type.
                this._oAsientoLinea._llEsIva = true;
                this._oAsientoLinea._oAsiento._Tipo_Asiento();

                // SII rectification data is reviewed only when the record matches the asiento:
                // output VAT in a sales invoice or input VAT in a purchase invoice. Because &&
                // binds tighter than ||, the two pairs are tested separately.
                if (this._oAsientoLinea._oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaVenta
                        && this._eTipoIVA == eTipoCuenta.Defecto ||
                     this._oAsientoLinea._oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra
                     && this._eTipoIVA == eTipoCuenta.IVASoportado)
                {
					this._oAsientoLinea._oAsiento._RevisionSiiRectDatos(this._Factura);
                }

                // Only an insert sets lContarCEE. Later it triggers the invoice-number review on
                // success, or undoes the VAT flag on failure.
                if (this._eInsertUpdate == eTipoActualizacionAsiento.Insert)
                {
                    cSent = this.InsertIVA("GESTION");
                    lContarCEE = true;
                }
                else
                {
                    cSent = this.UpdateIVA("GESTION");
                }
                lSave = DB.SQLExec(cSent);
                if (!lSave)
                    _dicLineaCopia = ldicLineaCopiaPrevia;
                
                // For a saved output record that is not intra-community, not cash-basis and not a
                // rectifying invoice, RevisarDuplicarRegIvaReperEjerAntSegunFechaOper receives
                // both the old and the new operation dates.
                if (lSave && this._eTipoIVA == eTipoCuenta.Defecto && !_Comunitari
                    && !_CritCaja && !CONTABILIDAD._EsNumeroFacturaRectificativa(_Factura))
                {
                    RevisarDuplicarRegIvaReperEjerAntSegunFechaOper(dOldFechaOper, _FechaOper);
                }

                // A failed insert clears the VAT flag and recomputes the asiento type, so the
                // asiento is not typed by a record that was never written. A failed update falls
                // through with nothing else done.
                if (!lSave & lContarCEE)
                {
                    this._oAsientoLinea._llEsIva = false;
                    this._oAsientoLinea._oAsiento._Tipo_Asiento();
                }
                else
                {
                    if (lSave)
                    {
                        // On success the line takes this invoice and, in purchase asientos, this
                        // account as its supplier.
                        if (this._oAsientoLinea._oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
                        {
                            this._oAsientoLinea._Proveedor = this._Cuenta;
                        }

                        this._oAsientoLinea._Factura = this._Factura;

                        if (lContarCEE)
                        {
                            this._oAsientoLinea._oAsiento._RevisarNumerosFacturas(this._oAsientoLinea._Linea);
                        }

                        this.ActualizarOrdenFacturaCompra();
                        this._oAsientoLinea._oAsiento._RevisionClienteProveedor(this._Cuenta, this._oAsientoLinea._Factura, this._oAsientoLinea._Linea);

                        if (this._oAsientoLinea._oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaVenta && this._eTipoIVA == eTipoCuenta.Defecto ||
                            this._oAsientoLinea._oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra && this._eTipoIVA == eTipoCuenta.IVASoportado)
                        {
                            // The invoice date, the operation date (flag true) and the
                            // registration date are checked against the invoice's other lines.
                            // Convert.ToDateTime turns a null _FechaOper or _FechaRegistro into
                            // DateTime.MinValue.
                            this._oAsientoLinea._oAsiento._RevisionFechaFactura((DateTime)this._Fecha, this._Factura, false, this._oAsientoLinea._Linea);
                            this._oAsientoLinea._oAsiento._RevisionFechaFactura(Convert.ToDateTime(this._FechaOper), this._Factura, true, this._oAsientoLinea._Linea);
                            this._oAsientoLinea._oAsiento._RevisionFechaRegistroContable(Convert.ToDateTime(this._FechaRegistro), this._Factura, this._oAsientoLinea._Linea);
                        }

                        if (this._oAsientoLinea._oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaVenta && this._eTipoIVA == eTipoCuenta.Defecto)
                        {
                            this._oAsientoLinea._oAsiento._RevisionSiiFraMod(this._SIIFraMod, this._Factura, this._oAsientoLinea._Linea);
                        }

                        this.ActualizarOtrasLineasAsiento();
                        // New records entered through asiento entry are checked against the
                        // asiento's patterns as output or input VAT, and then get a counterpart
                        // assigned.
                        if (_oAsientoLinea._lEsTipoEntradaAsientos && _eInsertUpdate == eTipoActualizacionAsiento.Insert)
                        {
                            _oAsientoLinea._oAsiento._oPatrones._Validar(
                                _oAsientoLinea._oAsiento, _oAsientoLinea, _eTipoIVA == eTipoCuenta.Defecto
                                    ? eAccionAsientos.IvaRepercutido
                                    : eAccionAsientos.IvaSoportado);

                            _oAsientoLinea._AsignarContrapartidaAsientoManual();
                        }
                        // Runs after the other lines are updated, so the cadastral reference and
                        // prorrata checks see the saved record.
                        this._oAsientoLinea._oAsiento?._RevisarReferenciaCatastral(this._Cuenta);
						RevisarProrrataAsiento();
                    }
                }
            }
            // lSave stays true when InsertUpdateLinea chose Nothing.
            return lSave;
        }

		public void _Clonar(interficies.IAsientosDatosIva toIIva)
		{
			// Setting _OldVal and _NewVal together marks each copied field as unchanged. Writing
			// the fields directly also bypasses the _Orden setter and its CambioOrdenComunitario
			// call.
			this._ewCampoCuenta._OldVal = this._ewCampoCuenta._NewVal = toIIva._Cuenta;
			// The client or supplier object is rebuilt from the copied account; an account that is
			// neither leaves both untouched.
			if (brinoria.functions.FUNCTIONS._Es_Cliente(toIIva._Cuenta))
			{
				this._oCli = new Cliente(toIIva._Cuenta);
			}
			else if (brinoria.functions.FUNCTIONS._Es_Proveedor(toIIva._Cuenta))
			{
				this._oProv = new Proveedor(toIIva._Cuenta);
			}

			this._dFecha = toIIva._Fecha;
			this._nBimpo = toIIva._Bimpo;
			this._ewCampoTipoIva._OldVal = this._ewCampoTipoIva._NewVal = toIIva._TipoIva;
			this._nPorcenIVA = toIIva._PorcenIVA;
			this._nIVA = toIIva._IVA;
			this._nPorcenRec = toIIva._PorcenRec;
			this._nRecargo = toIIva._Recargo;
			this._nLiquidacion = toIIva._Liquidacion;
			this._lComunitari = toIIva._Comunitari;
			this._nBimpoDiv = toIIva._BimpoDiv;
			this._nIVADiv = toIIva._IVADiv;
			this._nRecargoDiv = toIIva._RecargoDiv;
			this._nEjercicioLiquidacion = toIIva._EjerLiq;
			this._dFechaOper = toIIva._FechaOper;
			this._nRegTrans = toIIva._RegTrans;
			this._lVencim = toIIva._Vencim;
			this._lCritCaja = toIIva._CritCaja;
			this._nLiqOp = toIIva._LiqOp;
			this._nEjerliqOp = toIIva._EjerliqOp;
			this._lTotCob = toIIva._TotCob;
			this._dFechaMax = toIIva._FechaMax;
			this._nLiquido = toIIva._Liquido;
			this._nFinan = toIIva._Finan;
			// _nFinandi is filled from the source's currency financial-charge amount.
			this._nFinandi = toIIva._Finandi;
			this._nTipo = toIIva._Tipo;
			this._ewCampoOrden._OldVal = this._ewCampoOrden._NewVal = toIIva._Orden;
			this._nCambio = toIIva._Cambio;
			this._cSerieContador = toIIva._SerieContadorOrdenSoportado;
			this._lProrrataAplicar = toIIva._ProrrataAplicar;
			this._lProrrataNoDeducible = toIIva._ProrrataNoDeducible;
			this._dFechaRegistro = toIIva._FechaRegistro;
			this._cConceptoFacturaCEE = toIIva._ConceptoFacturaCEE;
			this._cSIIFraMod = toIIva._SIIFraMod;
            this._lTrasEjAnt = toIIva._TrasEjAnt;
            this._lAsiEjePost = toIIva._AsiEjePost;
            // The source is cast to AsientosDatosIva to reach its asiento, so any other
            // implementation of the interface would throw here. The invoice-date-changed flag is
            // copied only when the source has an asiento.
            if (((AsientosDatosIva)toIIva)._oAsientoLinea != null && ((AsientosDatosIva)toIIva)._oAsientoLinea._oAsiento != null)
            {
                this._oAsientoLinea._oAsiento._lFechaFacturaChanged = ((AsientosDatosIva)toIIva)._oAsientoLinea._oAsiento._lFechaFacturaChanged;
            }
			// Needs this line's asiento. If that asiento has no SII data yet, one is created with
			// the source asiento's type (AsientoDefecto when the source has none) before the SII
			// values are cloned into it.
			if (this._oAsientoLinea._oAsiento._oDatosSII == null)
			{
				var eTipo = eTipoAsiento.AsientoDefecto;
				if (((AsientosDatosIva)toIIva)._oAsientoLinea != null && ((AsientosDatosIva)toIIva)._oAsientoLinea._oAsiento != null)
				{
					eTipo = ((AsientosDatosIva)toIIva)._oAsientoLinea._oAsiento._eTipoAsiento;
				}
				this._oAsientoLinea._oAsiento._DatosSII = new AsientosSII(eTipo);
            }
			
			this._DatosSII._Clonar(toIIva._DatosSII);
		}

        /// <summary>
        /// Método que elimina el registro de IVA de la línea
        /// </summary>
        /// <param name="tlBorrarLinea">Variable para saber si se esta borrado la línea por completo (True) o si solo estamos cambiando la cuenta (False por defecto)</param>
        ///  <returns>Devuelve True si se ha eliminado. False lo contrario</returns>
        public bool _Delete(bool tlBorrarLinea = false, bool tlDesdeBorrarAsiento=false)
        {
            // Deleting from a whole-asiento delete bypasses both the read-only check and the
            // existing-invoice check below.
            if (!tlDesdeBorrarAsiento && _oAsientoLinea._oAsiento._Solo_Lectura)
            {
                _oAsientoLinea._oAsiento._Mensaje_Error = "El asiento es de solo lectura.";
                return false;
            }
            // When this is the invoice's last VAT record, ExisteFacturaCompraVenta decides whether
            // the deletion is blocked.
            if (!tlDesdeBorrarAsiento && _oAsientoLinea._oAsiento._EsUltimoRegistroIva(_oAsientoLinea._Linea, _oAsientoLinea._Factura))
            {
                if (_oAsientoLinea._oAsiento.ExisteFacturaCompraVenta(true, tlDesdeBorrarAsiento, _Factura, _Cuenta))
                {
                    return false;
                }
            }

            string cTabla = string.Empty;
            // Input VAT lives in Ivasopor; every other type, output VAT included, lives in
            // Ivareper.
            if (this._eTipoIVA != eTipoCuenta.IVASoportado)
            {
                cTabla = "Ivareper";
            }
            else
            {
                cTabla = "Ivasopor";
            }

            // The delete filters by company and asi, the line's own key (AsientosLinea._Asi), so
            // only this line's VAT row is removed.
            string cSent = "Delete from " + DB.SQLDatabase("GESTION", cTabla) 
                + " Where empresa   = " + DB.SQLString(_Empresa)
                + "  and asi    = " + DB.SQLString(_Asi);

            bool lDel = DB.SQLExec(cSent);

            // The follow-up steps run only after the VAT row is gone; a failed delete returns
            // false and leaves the line and the asiento untouched.
            if (lDel)
            {
                // For a non-input record whose account is a supplier, the matching fracee row is
                // removed using the asiento's invoice padded to _nLongFactCompra.
                if (this._eTipoIVA != eTipoCuenta.IVASoportado)
                {
                    if (FUNCTIONS._Es_Proveedor(_Cuenta))
                    {
                        DB.SQLExec("delete from " + DB.SQLDatabase("Gestion", "fracee") + "  Where empresa = " + DB.SQLString(_Empresa)
                            + " and proveedor = " + DB.SQLString(_Cuenta)
                            + " and factura = " + DB.SQLString(_oAsientoLinea._oAsiento._Factura.Trim().PadLeft(_nLongFactCompra)));
                    }

                    // Rows in D_FACTURECT are removed only when the SII data has _SIIRectificar
                    // equal to 2.
                    if (this._oDatosSII != null && this._oDatosSII._SIIRectificar == 2)
                    {
                        DB.SQLExec(
                            "DELETE FROM " + DB.SQLDatabase("GESTION", "D_FACTURECT")
                            + " WHERE EMPRESA = " + DB.SQLString(this._Empresa)  
                            + " AND FACTURA = " + DB.SQLString(_oAsientoLinea._oAsiento._Factura));
                    }

                    // Uses the same conditions under which _Save revises the duplicate output
                    // records, and here also requires an operation date.
                    if (_FechaOper.HasValue && !_Comunitari && !_CritCaja
                        && !CONTABILIDAD._EsNumeroFacturaRectificativa(_Factura))
                    {
                        _oAsientoLinea._oAsiento.BorrarRegIvaReperExenDuplEjerAntSegunFechaOper(_Empresa, _Factura, _Asi,
                            _FechaOper, _TrasEjAnt, 1);
                    }
                }
                // Order number, invoice number, line type, asiento type, other lines and prorrata
                // are refreshed in this order before DescargarDatos, so each step still reads this
                // record's values.
                this._RestaNumeroOrdenSoportado(0);
                _oAsientoLinea._oAsiento._RestarNumeroFactura(_oAsientoLinea._oAsiento._eTipoAsiento, _oAsientoLinea);
                this._oAsientoLinea._llEsIva = false;
                this._oAsientoLinea._TipoCuentaLinea();
                this._oAsientoLinea._oAsiento._Tipo_Asiento();
                this.ActualizarOtrasLineasAsiento();
                this.RevisarProrrataAsiento();
                this.DescargarDatos(tlBorrarLinea);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Método encargado de restar el número de orden de soportado si es la última línea de IVA
        /// </summary>
        public void _RestaNumeroOrdenSoportado(int tnOrden = 0)
        {
            // By default only input VAT releases a number. A zero tnOrden is taken from _Orden for
            // input VAT, or, for a Defecto line in a purchase asiento, from a numeric invoice
            // number, which also enables the release. For example, invoice "45" gives order 45,
            // while a non-numeric invoice leaves 0 and nothing is released.
            var lRestarOrden = this._eTipoIVA == eTipoCuenta.IVASoportado;
            if (tnOrden == 0)
            {
                if (this._eTipoIVA == eTipoCuenta.IVASoportado)
                {
                    tnOrden = this._Orden;
                    }
                else if (this._oAsientoLinea._oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra && this._eTipoIVA == eTipoCuenta.Defecto)
                {
                    lRestarOrden = true;
                    if (_Factura.__IsNumeric())
                    {
                        tnOrden = Convert.ToInt32(this._Factura);
                    }
                }
            }

			// _FacturaCompraComunitaria is called on every path, even when no number is released.
			this._FacturaCompraComunitaria(false, -1, true);
            // Nothing is released for an order of 0 or when the asiento repeats invoices. If
            // _Orden_IVA still returns the same number for this line, the counter is left alone.
            if (lRestarOrden && tnOrden != 0 && !this._oAsientoLinea._oAsiento._llRepeticionFacturas)
            {
                int nOrden = this._oAsientoLinea._oAsiento._Orden_IVA(this._eTipoIVA, this._oAsientoLinea._Linea, this._TipoIva, this._Comunitari, this._Factura);
                if (nOrden == Convert.ToInt32(tnOrden))
                {
                    return;
                }

                // Non-intra-community orders go back to the input-order counter of the line's
                // series; intra-community ones go back to the FRACEE counter.
                if (!this._Comunitari)
                {
                    CONTABILIDAD._Resta_Numero_Orden_Soportado(_Empresa, this._SerieContadorOrdenSoportado, tnOrden);
                }
                else
                {
                    FUNCTIONS._RestaNumero(_Empresa, Convert.ToInt32(tnOrden), "FRACEE");
                }
            }
        }

        /// <summary>
        /// Método encargado de aplicar el número de orden de soportado
        /// </summary>
        /// <param name="tlOrden">(True por defecto) Solo obtenemos el orden para la factura. Si es False se lo aplicamos a la línea en concreto. Solo aplica a facturas de recepción</param>
        /// <param name="tlSinFactura">(False por defecto)Se usa para CEE para que obtenga número de orden aunque no esté informado el número de factura</param>
        /// <param name="tlActConta">True por defecto. Si es false no actualiza la tabla de número de órdenes</param>
        /// <param name="tlObtContador">True por defecto. Si es false y tlSinFactura es False, no obtiene número de orden</param>
        public void _OrdenSoportado(bool tlOrden = false, bool tlSinFactura = false, bool tlActConta = true,
            bool tlObtContador = true)
        {
            // Only input VAT lines attached to an asiento get an order number.
            if (_oAsientoLinea == null || _oAsientoLinea._oAsiento == null || _eTipoIVA != eTipoCuenta.IVASoportado)
            {
                return;
            }

            // With tlOrden false, the current line number is passed to _Orden_IVA; with true, 0 is
            // passed instead.
            var lEnLinea = 0;
            if (!tlOrden)
            {
                lEnLinea = this._oAsientoLinea._Linea;
            }
            int nOrden = this._oAsientoLinea._oAsiento._Orden_IVA(this._eTipoIVA, lEnLinea, this._TipoIva, this._Comunitari, this._Factura);

            // Because | binds tighter than &&, this reads: counter wanted, input VAT, (invoice
            // present or tlSinFactura), and _Orden_IVA found nothing. Otherwise the number found,
            // possibly 0, is stored as it is.
            if (tlObtContador && _eTipoIVA == eTipoCuenta.IVASoportado && !string.IsNullOrWhiteSpace(_Factura) | tlSinFactura && nOrden == 0)
            {
                // With tlActConta, a non-zero current _Orden is taken so it can be released before
                // a new one is drawn. For example, _Orden 12 with no order found makes nOrden 12,
                // releases 12 and then draws the next number.
                if (tlActConta && nOrden == 0 && nOrden != _Orden)
                {
                    nOrden = _Orden;
                }

                // Intra-community records use _FacturaCEE when it is set, otherwise they draw from
                // series "00" with the extra flag. Non-intra-community records release through
                // FRACEE and draw from their own series.
                if (_Comunitari)
                {
                    if (nOrden != 0 && tlActConta)
                    {
                        CONTABILIDAD._Resta_Numero_Orden_Soportado(_Empresa, this._SerieContadorOrdenSoportado, nOrden);
                    }

                    if (_FacturaCEE == 0)
                    {
                        nOrden = CONTABILIDAD._Suma_Numero_Orden_Soportado(_Empresa,"00", true);
                    }
                    else
                    {
                        nOrden = Convert.ToInt32(_FacturaCEE);
                    }
                }
                else
                {
                    if (nOrden != 0 && tlActConta)
                    {
                        FUNCTIONS._RestaNumero(_Empresa, nOrden, "FRACEE");
                    }

                    nOrden = CONTABILIDAD._Suma_Numero_Orden_Soportado(_Empresa, _SerieContadorOrdenSoportado);
                }
            }
            // Old and new are set together, so this assignment is not seen as a change and
            // CambioOrdenComunitario does not run. The concept is refreshed using the same line
            // selection.
            this._ewCampoOrden._OldVal = this._ewCampoOrden._NewVal = nOrden;
            this._cConceptoFacturaCEE = this.ConceptoComunitario(this._eTipoIVA, lEnLinea, this._TipoIva, this._Factura);
        }

        /// <summary>
        /// Metodo para recalcular el IVA cuando se cambie el código de IVA.
        /// Actualizar el valor del recargo
        /// </summary>
        public void _RecalcularIva(string tcCodigo = "")
        {
            // Decimal count for company-currency amounts; multi-currency VAT and surcharge round
            // to the line currency's decimals instead.
            var nDecimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
            bool lRecargo = false;
            // With a code, the rates come from tipo_iva and the amounts are adjusted, and an
            // unknown code changes nothing. Without a code, only the VAT and surcharge are
            // recomputed from the current rate and base.
            if (!String.IsNullOrWhiteSpace(tcCodigo))
            {
                DataTable dt;
                lRecargo = false;
                dt = new DataTable();
                if ((DB.SQLExec("Select codigo, nombre, iva, recarg  FROM " + DB.SQLDatabase("GESTION", "tipo_iva")
                                + " WHERE codigo = " + DB.SQLString(tcCodigo) + " ", ref dt) && dt.Rows.Count > 0))
                {
                    // The previous rate is kept so the VAT amount can be rebuilt from the base
                    // before the new rate is applied.
                    var nPorcenIva = this._PorcenIVA;
                    this._PorcenIVA = Convert.ToDecimal(dt.Rows[0]["iva"]);
                    // The equivalence surcharge follows the client's setting for output VAT and
                    // the supplier's otherwise, and it is never applied while either prorrata flag
                    // is set.
                    if (this._eTipoIVA == eTipoCuenta.Defecto)
                    {
                        lRecargo = this._oCliente._Recargo;
                    }
                    else
                    {
                        lRecargo = this._oProveedor._Recargo;
                    }

                    if (lRecargo && !this._ProrrataAplicar && !this._ProrrataNoDeducible)
                    {
                        var eTipo = this._eTipoIVA;
                        if (eTipo == eTipoCuenta.Defecto)
                        {
                            eTipo = CONTABILIDAD._Tipo_Cuenta(this._oAsientoLinea._Cuenta);
                        }
                        // An input VAT line whose account changed, on a date where prorrata
                        // applies, gets a warning and a zero surcharge rate.
                        if (eTipo == eTipoCuenta.IVASoportado && this._ewCampoCuenta._Changed()
                            && CONTABILIDAD._ProrrataAplicar(this._oAsientoLinea._Fecha))
                        {
                            this._oAsientoLinea._MessageBox(
                                $"La aplicación de la regla de prorrata y la presencia de importes de recargo de equivalencia en la factura son incompatibles. {Environment.NewLine}{Environment.NewLine}Se aplicará la regla de prorrata pero se eliminará el recargo de equivalencia de la factura.",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.OK);
                            this._PorcenRec = 0;
                        }
                        else
                        {
                            this._PorcenRec = Convert.ToDecimal(dt.Rows[0]["recarg"]);
                        }
                    }
                    else
                    {
                        this._PorcenRec = 0;
                    }


                    // When VAT exists and the new rate is non-zero, the VAT amount is kept and the
                    // base is derived from it. For example, base 100 at an old 21% gives VAT 21;
                    // switching to 10% sets the base to round(21*100/10) = 210. With a new rate of
                    // 0, the base stays as it was.
                    if (this._IVA != 0)
                    {
                        var nBimpo = this._oAsientoLinea != null && this._oAsientoLinea._Multidivisa ? this._BimpoDiv : this._Bimpo;
                        if (this._PorcenIVA != 0)
                        {
                            var nIVA = this._oAsientoLinea != null && this._oAsientoLinea._Multidivisa ? this._IVADiv : this._IVA;
                            if (this._Bimpo != 0 && nPorcenIva != 0)
                            {
                                nIVA = (this._oAsientoLinea != null && this._oAsientoLinea._Multidivisa ? this._BimpoDiv : this._Bimpo) * nPorcenIva / 100;
                                if (this._oAsientoLinea != null && this._oAsientoLinea._Multidivisa)
                                {
                                    this._IVADiv = FUNCTIONS._Round(nIVA, this._oAsientoLinea._oDivisa._Decimales); 
                                }
                                else
                                {
                                    this._IVA = FUNCTIONS._Round(nIVA, nDecimales);
                                }
                            }
                            nBimpo = FUNCTIONS._Round(nIVA * 100 / this._PorcenIVA, nDecimales);
                        }                      
                        if (this._oAsientoLinea != null && this._oAsientoLinea._Multidivisa)
                        {
                            this._BimpoDiv = nBimpo;
                        }
                        else
                        {
                            this._Bimpo = nBimpo;
                        }                        
                    }
                    // The surcharge follows the resulting base, so base 210 at 5.2% gives 10.92.
                    // Otherwise only the company-currency _Recargo is set to zero.
                    if (this._PorcenRec > 0 & lRecargo)
                    {
                        if (this._oAsientoLinea != null && this._oAsientoLinea._Multidivisa)
                        {
                            this._RecargoDiv = FUNCTIONS._Round(this._BimpoDiv * this._PorcenRec / 100, this._oAsientoLinea._oDivisa._Decimales);
                        }
                        else
                        {
                            this._Recargo = FUNCTIONS._Round(this._Bimpo * this._PorcenRec / 100, nDecimales);
                        }
                    }
                    else
                    {
                        this._Recargo = 0;
                    }
                }
                dt.Dispose();
            }
            else
            {
                // For example, a rate of 21 on a base of 200 gives VAT 42, rounded to the
                // applicable decimals. CalcularRecargo then updates the surcharge.
                var nIVA = this._PorcenIVA / 100 * (this._oAsientoLinea != null && this._oAsientoLinea._Multidivisa ? this._nBimpoDiv : this._nBimpo);

                if (this._oAsientoLinea != null && this._oAsientoLinea._Multidivisa)
                {
                    this._IVADiv = FUNCTIONS._Round(nIVA, this._oAsientoLinea._oDivisa._Decimales);
                }
                else
                {
                    this._IVA = FUNCTIONS._Round(nIVA, nDecimales);
                }
                CalcularRecargo();
            }
        }
    }
}
