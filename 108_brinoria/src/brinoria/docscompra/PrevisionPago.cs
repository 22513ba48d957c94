/*
 * Holds one supplier payment forecast row of COMUNES.PREVIS, keyed by company, period, supplier,
 * invoice, order number (NUMEREB) and pending sequence (PENDIENTE), and exposes its fields as
 * properties whose setters keep IMPORTE and IMPORTEDIV in line with the currency. The constructors
 * set the key layout and the browser SQL, then load the row, and the _New overloads insert a
 * missing row and reload it. _Contabilizar validates a payment, builds or extends a bank/supplier
 * journal entry and marks the forecast paid; on a partial payment it saves the paid part and
 * inserts the rest as a new forecast. _Save also upserts the PREVIOBS observation and syncs the
 * RECC history when ASI changes, and most public operations call extension hooks before and after.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docscompra.DataAccess;
using brinoria.docscompra.Forms;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.netvfp;
using static brinoria.@global.EW_GLOBAL;
using brinoria.global.Diccionarios;

namespace brinoria.docscompra
{
	/// <summary>
	/// Many fields below are initialised from session variables when the instance is created. An
	/// object therefore keeps the company, year, user and currency that were in force at that
	/// moment, even if the session changes later.
	/// </summary>
	public class PrevisionPago : ewMante, IDivisaOperable, IDivisaOperableTipoCambio, IPrevisionPagoRECC, IPrevisionRECC
	{
		/// <summary>
		/// Optional due-date bounds, read only by Consultar_Previsiones. A null bound leaves that
		/// side of the VENCIM range open, so with both null every due date matches.
		/// </summary>
		internal DateTime? _dFechaIni;
		internal DateTime? _dFechaFin;
		/// <summary>
		/// Period bounds captured at construction. Contabilizar_Comprobacion and
		/// GestionarAsientoFueraEjercicio declare locals with the same names and read the variables
		/// again, so those methods do not use these fields.
		/// </summary>
		private DateTime ldFechaIni = Convert.ToDateTime(_GetVariable("wd_periodoini"));
		private DateTime ldFechaFin = Convert.ToDateTime(_GetVariable("wd_periodofin"));
		/// <summary>
		/// True only inside the partial-payment branch of Contabilizar_Duplicar_Prevision, around
		/// the _Save of the paid part and the search for the next order number. SaveCriterioCaja
		/// passes it to CriterioCaja._Save, so that save is recorded as partial. It is reset to
		/// false before that branch ends.
		/// </summary>
		private bool _lPagoParcial;
		/// <summary>
		/// Gates the dialogs in Gestionar_Pregunta and Gestionar_Mensaje. When it is false,
		/// questions answer OK without being shown and errors only reach _Error_Message. Several
		/// methods switch it on for one message and then set it to false, not back to its earlier
		/// value.
		/// </summary>
		public bool _Mostrar_Mensajes;
		/// <summary>
		/// Data-access object. Within this class only its FechasEjercicio is used, by
		/// GestionarAsientoFueraEjercicio, to read the end date of the last exercise when exercises
		/// are partitioned.
		/// </summary>
		private IPrevisionPagoDA _previsionPagoDA;

		/// <summary>
		/// Maps INVOICEID. When it is blank after a load, Comprobar_GuidFactura fills it from the
		/// purchase invoice, from the journal entries or with a new GUID.
		/// </summary>
		public string _GuidFactura
		{
			get { return Convert.ToString(_Campo("INVOICEID")); }
			set { _Campo("INVOICEID", value); }
		}

		#region Declaración campos propios
		[DefaultValue("")]
		public string _Usuario
		{
			get { return Convert.ToString(_Campo("USUARIO")); }
			set { _Campo("USUARIO", value); }
		}
		/// <summary>
		/// User stamp written to USUARIO on insert: the session user code and the machine name in
		/// upper case plus the operating-system user name, joined by '#'. For user code 'u1' on
		/// machine 'ws1' run by OS user 'op' it gives 'U1#WS1#op'. newPrev, the _New override and
		/// the PREVIOBS insert fallback all use it.
		/// </summary>
		internal string _lcUsuario = Convert.ToString(_GetVariable("wc_usuario")).Trim().ToUpper() + "#" + Environment.MachineName.Trim().ToUpper() + "#" + Environment.UserName.Trim();


		[DefaultValue("")]
		public string _Empresa
		{
			get { return Convert.ToString(_Campo("EMPRESA")); }
			set { _Campo("EMPRESA", value); }
		}
		/// <summary>
		/// Session company, read once at construction. It filters the browser and the navigation,
		/// stands in for a blank _Empresa in Consultar_Previsiones, and the _Factura setter copies
		/// it into EMPRESA.
		/// </summary>
		internal string _lcEmpresa = Convert.ToString(_GetVariable("wc_empresa"));
		internal string _lcCajaTpv = Convert.ToString(_GetVariable("wc_cajatpv"));
		/// <summary>
		/// Session year as text. _Permite_Delete_Prevision compares a payment year against it, and
		/// _Contabilizar uses it to open the ASIENTOS view.
		/// </summary>
		internal string _lcAny = Convert.ToString(_GetVariable("wc_any"));
		/// <summary>
		/// Company currency code. The amount setters, _Dividir and generarVencimientos treat a
		/// forecast whose DIVISA is blank or equal to this code as company currency.
		/// </summary>
		internal string _lcMonedaEmpresa = Convert.ToString(_GetVariable("wc_moneda"));
		/// <summary>
		/// Bank range for Consultar_Previsiones. The filter applies only when the two codes joined
		/// are not blank, and then both bounds are used, so setting only _cBancoIni compares BANCO
		/// against an empty upper bound.
		/// </summary>
		internal string _cBancoIni = string.Empty;
		internal string _cBancoFin = string.Empty;
		/// <summary>
		/// Foreign-currency purchases switch. When it is false, both amount setters write the same
		/// value to IMPORTE and IMPORTEDIV, whatever DIVISA holds.
		/// </summary>
		private bool _llDivisaCompras = Convert.ToBoolean(_GetVariable(KeyDiccionarioVariables.wl_divisacompra));
		/// <summary>
		/// Company currency object. Its importe mask gives the decimals used when a foreign amount
		/// is converted into IMPORTE and when the company-currency remainder of a partial payment
		/// is rounded.
		/// </summary>
		private Divisa _loDivMonedaEmpresa = new Divisa(Convert.ToString(_GetVariable("wc_moneda")));

		
		private Proveedor _oPro = null;
		/// <summary>
		/// Objeto Proveedor. Utilícelo para obtener o asignar datos a nivel de proveedor
		/// Es auto-instanciable desde la asignación de los datos _Proveedor
		/// ó bien desde _Load() si cambia de proveedor.
		/// </summary>
		public Proveedor _oProveedor
		{
			get { return _oPro; }
			set { _oPro = value; }
		}
		
		[DefaultValue("")]
		public string _Proveedor
		{
			get { return Convert.ToString(_Campo("PROVEEDOR")); }
			// The Proveedor object gets the code after FUNCTIONS._Punto_Por_Ceros, while the
			// PROVEEDOR field keeps the value exactly as given. The object is created on the first
			// assignment; later assignments change its code only when it differs.
			set
			{
				string lcProveedor = "";
				lcProveedor = brinoria.functions.FUNCTIONS._Punto_Por_Ceros(value, 0);
				if (_oPro == null)
				{
					_oPro = new Proveedor(lcProveedor);
				}
				else
				{
					if (lcProveedor != _oPro._Codigo)
					{
						_oPro._Codigo = lcProveedor;
					}
				}

				_Campo("PROVEEDOR", value);
			}
		}
		[DefaultValue("")]
		public string _Factura
		{
			get { return Convert.ToString(_Campo("FACTURA")); }
			set
			{
				// Setting the invoice also stamps EMPRESA with the session company, so after this
				// setter EMPRESA equals _lcEmpresa whatever _Empresa held. Callers that set
				// _Empresa first, as the constructors and newPrev do, end with the session company
				// in EMPRESA.
				_Campo("FACTURA", value);
				_Campo("EMPRESA", _lcEmpresa);
			}
		}
		[DefaultValue(1)]
		public int _Numereb
		{
			// Order number of the instalment within the invoice. Together with PENDIENTE it tells
			// apart rows of the same invoice, and _MultiClave_Completa requires it to be above
			// zero.
			get { return Convert.ToInt32(_Campo("NUMEREB")); }
			set { _Campo("NUMEREB", value); }
		}
		[DefaultValue(0)]
		public int _Ejercicio
		{
			get { return Convert.ToInt32(_Campo("PERIODO")); }
			set { _Campo("PERIODO", value); }
		}
		[DefaultValue(0)]
		public int _Pendiente
		{
			// Sequence within one order number. The paid part of a partial payment and each part
			// made by _Dividir take the stored maximum plus one onwards. _MultiClave_Completa
			// accepts zero here, unlike PERIODO and NUMEREB.
			get { return Convert.ToInt32(_Campo("PENDIENTE")); }
			set { _Campo("PENDIENTE", value); }
		}
		[DefaultValue(null)]
		public DateTime? _Fecha_Emision
		{
			get
			{
				// Reading has a side effect: a stored value with a time part is written back as
				// the date alone before it is returned. DBNull or null gives null. VENCIM, PAGO,
				// FECREME and VENCIM2 follow the same pattern.
				object ldEmision = _Campo("EMISION");
				if (ldEmision != DBNull.Value && ldEmision != null)
				{
					_Campo("EMISION", ((DateTime)ldEmision).Date);
					return (((DateTime)ldEmision).Date);
				}
				else
					return null;
			}
			set { _Campo("EMISION", value); }
		}
		
		[DefaultValue(null)]
		public DateTime _Fecha
		{
			// Non-null view of EMISION that gives today's date when no emission date is stored;
			// assigning it writes EMISION.
			get { return (_Fecha_Emision == null) ? (DateTime.Today) : ((DateTime)_Fecha_Emision); }
			set { _Fecha_Emision = value; }
		}

		
		[DefaultValue(0d)]
		public decimal _Importe
		{
			get { return Convert.ToDecimal(_Campo("IMPORTE")); }
			// In company currency (switch off, DIVISA blank or equal to the company code), IMPORTE
			// and IMPORTEDIV both take the value. Callers must therefore set _Divisa before any
			// amount, because the branch is chosen from the DIVISA stored at that moment.
			set
			{
				// Caso previsión: NO usa divisas o usa divisas de empresa.
				if (!_llDivisaCompras || string.IsNullOrWhiteSpace(_Divisa) || _Divisa == _lcMonedaEmpresa)
				{
					//SE GRABAN LOS DOS CAMPOS PARA QUE TENGAN EL MISMO VALOR PORQUE NO ESTÁ LA GESTIÓN DE DIVISAS ACTIVA.
					//ASI AL DESACTIVARLA Y VOLVERLA A ACTIVAR EN UN FUTURO NO HABRÁ PROBLEMAS
					_Campo("IMPORTE", value);
					_Campo("IMPORTEDIV", value); 
				}
				// Caso previsión: usa divisas
				// Si existe diferencia entre lo recibido por parámetro y el campo IMPORTE devaluar el campo IMPORTE (moneda de la empresa) y mostrar mensaje.
				else if (value != Convert.ToDecimal(_Campo("IMPORTE")))
				{
					_Error_Message = "La previsión se generó en moneda diferente a la de la empresa, imposible modificar el importe en moneda de la empresa directamente, debe modificar el importe en divisa.";
					_Campo("IMPORTE", value);
				}
			}
		}
		[DefaultValue(0d)]
		public decimal _ImporteDiv
		{
			get { return Convert.ToDecimal(_Campo("IMPORTEDIV")); }
			set
			{
				// Caso previsión: NO usa divisas o usa divisas empresa.
				if (!_llDivisaCompras || string.IsNullOrWhiteSpace(_Divisa) || _Divisa == _lcMonedaEmpresa)
				{
					_Campo("IMPORTEDIV", value);
					_Campo("IMPORTE", value);
				}
				else
				{
					// Caso previsión: usa divisas. El cambio no se modifica.
					// 1Asignar valor recibido al campo IMPORTEDIV (moneda extranjera)
					// 2Calcular valor para el campo IMPORTE aplicando el cambio (moneda empresas)
					_Campo("IMPORTEDIV", value);
					// The conversion uses the stored CAMBIO and the company mask decimals. _Cambio
					// must hold the intended rate before IMPORTEDIV is assigned, because changing
					// _Cambio afterwards does not recompute IMPORTE.
					decimal lnNewImporte = Divisa._Convertir_Importe_Moneda(value, _Divisa, _lcMonedaEmpresa, _Cambio, _loDivMonedaEmpresa._MascaraImporte._Num_Decimales); //campo Importe en moneda empresa
					_Campo("IMPORTE", lnNewImporte); 
				}
			}
		}
		[DefaultValue(null)]
		public DateTime? _Fecha_Vencim
		{
			get
			{
				object ldVencim = _Campo("VENCIM");
				if (ldVencim != DBNull.Value && ldVencim != null)
				{
					_Campo("VENCIM", ((DateTime)ldVencim).Date);
					return (((DateTime)ldVencim).Date);
				}
				else
					return null;
			}
			set { _Campo("VENCIM", value); }
		}
		[DefaultValue("")]
		public string _Banco
		{
			get { return Convert.ToString(_Campo("BANCO")); }
			set { _Campo("BANCO", value); }
		}
		[DefaultValue("")]
		public string _Forma_Pago
		{
			get { return Convert.ToString(_Campo("TIPOPAG")); }
			set { _Campo("TIPOPAG", value); }
		}
		[DefaultValue("")]
		public string _Num_Pag
		{
			get { return Convert.ToString(_Campo("NUM_PAG")); }
			set { _Campo("NUM_PAG", value); }
		}
		[DefaultValue(0d)]
		public decimal _Imppagare
		{
			get { return Convert.ToDecimal(_Campo("IMPPAGARE")); }
			set { _Campo("IMPPAGARE", value); }
		}
		[DefaultValue("")]
		public string _Concepto
		{
			get { return Convert.ToString(_Campo("CONCEPTO")); }
			set { _Campo("CONCEPTO", value); }
		}
		[DefaultValue("")]
		public string _Refundir
		{
			get { return Convert.ToString(_Campo("REFUNDIR")); }
			set { _Campo("REFUNDIR", value); }
		}
		[DefaultValue("")]
		public string _Divisa
		{
			get { return Convert.ToString(_Campo("DIVISA")); }
			set
			{
				// A blank code is ignored, so an existing DIVISA cannot be cleared through this
				// property.
				if (string.IsNullOrWhiteSpace(value))
					return;

				_Campo("DIVISA", value);
				// _oDivisa follows the code; generarVencimientos rounds each instalment with its
				// mask.
				_loDivisa._Codigo = value;

				// Si se ha declarado la divisa y el cambio no ha sido declarado 
				// se procede a calcular, pero únicamente en el caso de que las
				// propiedades: Proveedor y Fecha estén declaradas.
				if ((_Cambio == 0) && (_oPro != null))
				{
					eTipoCambio leTipo = eTipoCambio.Indeterminado;
					decimal lnCambio = _oPro._CambioPactado(_Divisa, (_Fecha_Emision != null) ? (_Fecha_Emision.Value) : (DateTime.Today), out leTipo);
					_TipoCambio = leTipo;
					_Cambio = lnCambio;
				}
			}
		}
		private Divisa _loDivisa = new Divisa();
		public Divisa _oDivisa
		{
			get { return _loDivisa; }
			set { _loDivisa = value; }
		}


		[DefaultValue(0d)]
		public decimal _Cambio
		{
			get { return Convert.ToDecimal(_Campo("CAMBIO")); }
			set { _Campo("CAMBIO", value); }
		}

		/// <summary>
		/// Rate type kept only in memory and set from _CambioPactado when _Divisa computes a rate;
		/// it is not a PREVIS field.
		/// </summary>
		private eTipoCambio leTipoCambio = eTipoCambio.Indeterminado;
		public eTipoCambio _TipoCambio
		{
			get { return leTipoCambio; }
			set { leTipoCambio = value; }
		}

		private string _cMensaje_Info_Cambio = string.Empty;
		public string _Mensaje_Info_Cambio
		{
			get { return _cMensaje_Info_Cambio; }
			set { _cMensaje_Info_Cambio = value; }
		}

		[DefaultValue("")]
		public string _Asi
		{
			get { return Convert.ToString(_Campo("ASI")); }
			set { _Campo("ASI", value); }
		}

		[DefaultValue("N")]
		public string _Pagada
		{
			get { return Convert.ToString(_Campo("PAGADA")); }
			set { _Campo("PAGADA", value); }
		}
		/// <summary>
		/// Always allows the change and returns an empty message, without checking the candidate
		/// value.
		/// </summary>
		public bool _PermitirCambioValor(object sender, string tcValorCandidato, out string tcMensaje)
		{
			tcMensaje = "";
			return true;
		}
		[DefaultValue(null)]
		public DateTime? _Fecha_Pago
		{
			get
			{
				object ldFPago = _Campo("PAGO");
				if (ldFPago != DBNull.Value && ldFPago != null)
				{
					_Campo("PAGO", ((DateTime)ldFPago).Date);
					return (((DateTime)ldFPago).Date);
				}
				else
					return null;
			}
			set { _Campo("PAGO", value); }
		}
		[DefaultValue(0)]
		public int _Remesa
		{
			get { return Convert.ToInt32(_Campo("REMESA")); }
			set { _Campo("REMESA", value); }
		}
		[DefaultValue(null)]
		public DateTime? _Fecha_Remesa
		{
			get
			{
				object ldFRemesa = _Campo("FECREME");
				if (ldFRemesa != DBNull.Value && ldFRemesa != null)
				{
					_Campo("FECREME", ((DateTime)ldFRemesa).Date);
					return (((DateTime)ldFRemesa).Date);
				}
				else
					return null;
			}
			set { _Campo("FECREME", value); }
		}
		[DefaultValue(0)]
		public int _Num_Banco
		{
			get { return Convert.ToInt32(_Campo("NUM_BANCO")); }
			set { _Campo("NUM_BANCO", value); }
		}
		[DefaultValue(false)]
		public bool _Asiento
		{
			get { return Convert.ToBoolean(_Campo("ASIENTO")); }
			set { _Campo("ASIENTO", value); }
		}
		[DefaultValue(false)]
		public bool _Recc
		{
			get { return Convert.ToBoolean(_Campo("RECC")); }
			set { _Campo("RECC", value); }
		}
		[DefaultValue(false)]
		public bool _Cheque
		{
			get { return Convert.ToBoolean(_Campo("CHEQUE")); }
			set { _Campo("CHEQUE", value); }
		}
		[DefaultValue(false)]
		public bool _CobroAgrup
		{
			get { return Convert.ToBoolean(_Campo("COBROAGRUP")); }
			set { _Campo("COBROAGRUP", value); }
		}

		/// <summary>
		/// Selection mark kept only in memory; _Clonar copies it, but no record field holds it.
		/// </summary>
		private bool _lSel = false;
		[DefaultValue(false)]
		public bool _Sel
		{
			get { return _lSel; }
			set { _lSel = value; }
		}

		[DefaultValue(null)]
		public DateTime? _Fecha_Operacion
		{
			get
			{
				object ldFechaOperacion = _Campo("FEC_OPER");
				if (ldFechaOperacion != DBNull.Value && ldFechaOperacion != null)
				{
					// A FEC_OPER equal to the fixed date in this comparison is returned as null,
					// and in that case the stored value is not normalised.
					if (Convert.ToDateTime(ldFechaOperacion) != Convert.ToDateTime("01/01/2001"))
					{
						_Campo("FEC_OPER", ((DateTime)ldFechaOperacion).Date);
						return (((DateTime)ldFechaOperacion).Date);
					}
					else
						return null;
				}
				else
					return null;
			}
			set { _Campo("FEC_OPER", value); }
		}
		[DefaultValue(null)]
		public DateTime? _Fecha_Vencim2
		{
			get
			{
				object ldFechaOperacion = _Campo("VENCIM2");
				if (ldFechaOperacion != DBNull.Value && ldFechaOperacion != null)
				{
					_Campo("VENCIM2", ((DateTime)ldFechaOperacion).Date);
					return (((DateTime)ldFechaOperacion).Date);
				}
				else
					return null;
			}
			set { _Campo("VENCIM2", value); }
		}
		/// <summary>
		/// Display name kept only in memory. It starts as the text NOMBRE and is copied by _Clonar.
		/// </summary>
		private string _cNombre = "NOMBRE";
		public override string _Nombre
		{
			get { return _cNombre; }
			set { _cNombre = value; }
		}

		/// <summary>
		/// Observation text kept in memory. _Load reads it from COMUNES.PREVIOBS and _Save writes
		/// it back there, keyed by the same six values as the forecast.
		/// </summary>
		private string _cObservacion = "";
		[DefaultValue("")]
		public string _Observacion
		{
			get { return _cObservacion; }
			set { _cObservacion = value; }
		}

		#region SOLO PARA MANTENIMIENTO
		/// <summary>
		/// ASI as it was at the last _Load or the last criterion sync. SaveCriterioCaja compares it
		/// with the current ASI to decide whether the RECC history must change.
		/// </summary>
		private string _cOldAsi = string.Empty;

		/// <summary>
		/// Payment in company currency, kept in memory only. For a foreign forecast, the ASI
		/// overload of _Contabilizar recomputes it from _EntregaDiv times _Cambio.
		/// </summary>
		private decimal _nEntrega = 0;
		[DefaultValue(0d)]
		public decimal _Entrega
		{
			get { return _nEntrega; }
			set
			{
				_nEntrega = value;
			}
		}

		private decimal _nEntregaDiv = 0;
		[DefaultValue(0d)]
		public decimal _EntregaDiv
		{
			// When DIVISA equals the company currency, the two payment figures are the same
			// number: reading copies _nEntrega into _nEntregaDiv, and writing copies the value
			// into _nEntrega. For example, with _Entrega set to 25, reading _EntregaDiv gives 25.
			// In another currency the two are independent.
			get
			{
				if (_Divisa == EW_GLOBAL._Empresa._Moneda)
				{
					_nEntregaDiv = _nEntrega;
				}
				return _nEntregaDiv;
			}
			set
			{
				_nEntregaDiv = value;
				if (_Divisa == EW_GLOBAL._Empresa._Moneda)
				{
					_nEntrega = value;
				}
			}
		}

		#endregion

		/// <summary>
		/// Passed as tlForzar to _GeneraDiferenciasCambio after an entry that this class saves
		/// itself, so true posts rate differences without asking.
		/// </summary>
		public bool _GenerarDiferenciasPago { get; set; }

		[DefaultValue("")]
		public string _Referencia
		{
			get { return Convert.ToString(_Campo("REFERENCIA")); }
			set { _Campo("REFERENCIA", value); }
		}

		[DefaultValue("")]
		public string _SiiFraMod
		{
			get { return Convert.ToString(_Campo("SIIFRAMOD")); }
			set { _Campo("SIIFRAMOD", value); }
		}

		[DefaultValue(0d)]
		public decimal _CambioDivisaPago
		{
			// Payment rate read from the journal entry. For any PAGADA other than 'N', the entry
			// named by ASI is loaded, its _Cambio is returned and the entry is disposed; an unpaid
			// forecast gives 0.
			get
			{
				decimal lnCambio = 0;
				if (_Pagada != "N")
				{
					Asientos loAsiento = new Asientos(_Asi);
					if (loAsiento != null)
					{
						lnCambio = loAsiento._Cambio;
					}
					loAsiento.Dispose();
				}
				return lnCambio;
			}
		}

		/// <summary>
		/// SQL fragments built once in the constructor and joined into _Browser_Campos. Their
		/// trailing commas and spaces are part of that join, so edit the fragments and the join
		/// together.
		/// </summary>
		protected internal string lcCampoMoneda = string.Empty;
		protected internal string lcCamposMoneda = string.Empty;
		protected internal string lcEstado = string.Empty;
		protected internal string lcAgrupacion = string.Empty;
		protected internal string lcRemesa = string.Empty;
        #endregion

        #region declaracion de variables locales y constructor manual

        /// <summary>
        /// Constructor de gestión de previsiones
        /// </summary>
		public PrevisionPago() : this((IPrevisionPagoDA)null)
		{
            // The chained data-access constructor has already set the browser SQL and the key and
            // run the first _Load with its own new PrevisionPagoDA; this body replaces that object
            // with another new PrevisionPagoDA.
            _previsionPagoDA = new PrevisionPagoDA();
        }



        /// <summary>
        /// Constructor de gestión de previsiones por clave de previsión
        /// </summary>
        /// <param name="tcEmpresa">Empresa a la que pertenece la previsión</param>
        /// <param name="tcProveedor">Proveedor(Cuenta de cliente o proveedor)</param>
        /// <param name="tcFactura">Numero de factura</param>
        /// <param name="tnNumeReb">Numero de REB</param>
        /// <param name="tnPendiente">Pendiente</param>
        /// <param name="tnEjercicio">Ejercicio fiscal</param>
        /// <param name="tcdivisa">Divisa a la que pertenece la Prevision</param>
        public PrevisionPago(string tcEmpresa = "", string tcProveedor = "", string tcFactura = "", int tnNumeReb = 0, int tnPendiente = 0, int tnEjercicio = 0, string tcdivisa = "") : this((IPrevisionPagoDA)null)
        {
            // Company, period, invoice and supplier are required. If any is missing, the error is
            // recorded and the object stays as the chained constructor left it. Otherwise the key
            // fields are assigned with _Factura last, which also stamps EMPRESA, and _Load reads
            // the row.
            if (string.IsNullOrWhiteSpace(tcEmpresa) || tnEjercicio == 0 || string.IsNullOrWhiteSpace(tcFactura) || string.IsNullOrWhiteSpace(tcProveedor))
            {
                this.Gestionar_Mensaje("Parámetros incorrectos.", "Constructor");
                return;
            }

            this.Establecer_Clave();
            _Pendiente = tnPendiente;
            this._Empresa = tcEmpresa;
            this._Proveedor = tcProveedor;
            this._Ejercicio = tnEjercicio;
            this._Numereb = tnNumeReb;
            this._Factura = tcFactura;

            this._Load();
        }

        /// <summary>
        /// Reads the key from the row's empresa, proveedor, factura, numereb, pendiente and periodo
        /// columns. A missing column, or DBNull in a numeric one, throws during conversion, before
        /// the same checks and load as the keyed constructor.
        /// </summary>
        public PrevisionPago(DataRow loRow) : this((IPrevisionPagoDA)null)
        {
            string tcEmpresa = Convert.ToString(loRow["empresa"]);
            string tcProveedor = Convert.ToString(loRow["proveedor"]);
            string tcFactura = Convert.ToString(loRow["factura"]);
            int tnNumeReb = Convert.ToInt32(loRow["numereb"]);
            int tnPendiente = Convert.ToInt32(loRow["pendiente"]);
            int tnEjercicio = Convert.ToInt32(loRow["periodo"]);

            if (string.IsNullOrWhiteSpace(tcEmpresa) || tnEjercicio == 0 || string.IsNullOrWhiteSpace(tcFactura) || string.IsNullOrWhiteSpace(tcProveedor))
            {
                this.Gestionar_Mensaje("Parámetros incorrectos.", "Constructor");
                return;
            }

            this.Establecer_Clave();
            _Pendiente = tnPendiente;
            this._Empresa = tcEmpresa;
            this._Proveedor = tcProveedor;
            this._Ejercicio = tnEjercicio;
            this._Numereb = tnNumeReb;
            this._Factura = tcFactura;

            this._Load();
        }

        public PrevisionPago(IPrevisionPagoDA dataAccess)
        {
            // A null data-access object is replaced by a new PrevisionPagoDA, so the constructors
            // that pass null still get one.
            _previsionPagoDA = dataAccess ?? new PrevisionPagoDA();

			// The 20 titles match, one by one, the 20 columns of _Browser_Campos. Add or move a
			// column only together with its title.
			this._Browser_Titulos_Campos = "Ejercicio, Estado, Factura, Orden, F.Emisión, F.Vencimiento, F.Pago, Importe, Importe divisa, Divisa, Proveedor, Nombre, Remesa, Pagaré, Agrupación, F.Pago, Nombre F.Pago, Banco pago, Concepto, Referencia ";

			// Currency label: the trimmed name followed by the symbol in brackets, or the
			// abbreviation when there is no symbol, or nothing. A currency named Yen with symbol ¥
			// shows as 'Yen (¥)'.
			this.lcCampoMoneda = "RTRIM(LTRIM(m.nombre)) + (case when m.SIMBOLO <> '' then ' (' + RTRIM(LTRIM(m.SIMBOLO)) + ')' else (case when m.ABREV <> '' then ' (' + RTRIM(LTRIM(m.ABREV)) + ')' else '' end) end) as DIVISA";
			this.lcCamposMoneda = " p.IMPORTEDIV, " + lcCampoMoneda;
			// Status column: 'Agrupada' when REFUNDIR is set; 'Pendiente' when unpaid with no
			// payment date; 'Pagada' when PAGADA is 'S', with or without a payment date; otherwise
			// empty, for example PAGADA 'N' with a payment date set.
			this.lcEstado = DB.SQLIif("p.refundir != ''", "'Agrupada'", DB.SQLIif("p.pago IS NULL AND p.pagada = 'N' AND p.refundir = ''", "'Pendiente'", DB.SQLIif("((p.pago IS NOT NULL AND p.pagada = 'S' AND p.refundir = '') OR (p.pago IS NULL AND p.pagada = 'S' AND p.refundir = ''))", "'Pagada'", "''"))) + "as estado, ";
			// A NULL REFUNDIR shows as an empty string. In the next fragment a REMESA of 0 shows
			// as empty text instead of a zero.
			this.lcAgrupacion = DB.SQLNvl("p.refundir", "''") + " as agrupacion, ";
			this.lcRemesa = DB.SQLIif("p.REMESA= 0", "CAST('' AS nvarchar)", "CAST(p.remesa AS nvarchar)") + " as remesa, ";

			// The supplier name comes from the supplier table, then from the accounts table, then
			// falls back to empty, because the join to either table may find nothing.
			this._Browser_Campos = "p.PERIODO, " + this.lcEstado + "p.FACTURA,p.NUMEREB,CAST(p.emision as date) as emision,CAST(p.VENCIM as date) as vencim,CAST(p.pago as date) as pago,p.IMPORTE, " + this.lcCamposMoneda + ",p.PROVEEDOR," + DB.SQLNvl("c.nombre", DB.SQLNvl("cu.nombre", "''")) + " as nombre, " + lcRemesa + " p.NUM_PAG, " + lcAgrupacion + "p.tipopag," + DB.SQLNvl("f.nombre", "''") + " as nomfpag, p.banco, p.concepto, p.referencia ";
			this._Browser_Campo_Predet = "FACTURA";

			// Hidden columns: the key parts EMPRESA and PENDIENTE, plus the currency code and mask
			// aliased with a ___ prefix.
			this._Browser_Campos_No_Visibles = "EMPRESA,PENDIENTE,m.codigo as ___divisa_codigo, m.grantotal as ___divisa_mascara ";

			// All joins are LEFT, so a forecast still appears when its supplier, account, currency
			// or payment-method row is missing.
			this._Browser_Tabla = "previs p left join " + DB.SQLDatabase("gestion", "proveed") + " c on p.proveedor = c.codigo LEFT JOIN " + DB.SQLDatabase("gestion", "cuentas") + " cu  ON p.proveedor = cu.codigo LEFT JOIN " + DB.SQLDatabase("gestion", "moneda") + " m  ON p.divisa=m.codigo  LEFT JOIN " + DB.SQLDatabase("GESTION", "FPAG") + " f ON p.tipopag = f.codigo ";

			// The browser key has the same order as _Clave in Establecer_Clave, and the browser
			// lists only the session company.
			this._Browser_Clave = "EMPRESA,PERIODO,PROVEEDOR,FACTURA,NUMEREB,PENDIENTE";
			this._Browser_Condicion = "EMPRESA = " + "'" + Convert.ToString(_lcEmpresa) + "' ";

            // Establecer_Clave runs before _Load because table, key and form must be in place when
            // the row is loaded.
            Establecer_Clave();
            this._Load();
        }

        #endregion

        /// <summary>
        /// Returns the lowest PENDIENTE among the rows for this key (ignoring PENDIENTE) that have
        /// a non-blank USUARIO, or false with 0 when none match. Callers use it to point a key at
        /// the first stored part of an order.
        /// </summary>
        private bool ObtenerPendientePrevision(string tcEmpresa, string tcProveedor, string tcFactura, int tcPeriodo, int tnOrden, out int tnPendiente)
        {
            bool llExiste = false;
            DataTable tmp = new DataTable();
            DB.SQLExec("Select pendiente From " + DB.SQLDatabase("comunes", "previs") + " where empresa =" + DB.SQLString(tcEmpresa) + " and proveedor = " + DB.SQLString(tcProveedor) + "  and factura =" + DB.SQLString(tcFactura, 0, ' ', false) + " and numereb = " + tnOrden + " and periodo =" + tcPeriodo.ToString() + " and usuario <> ''  ORDER BY pendiente ASC", ref tmp);

            if (tmp != null && tmp.Rows.Count > 0)
            {
                llExiste = true;
                tnPendiente = Convert.ToInt32(tmp.Rows[0]["pendiente"]);
            }
            else
            {
                tnPendiente = 0;
            }


            FUNCTIONS._DisposeDatatable(tmp);
            return llExiste;
        }

        #region Metodos privados

        /// <summary>
        /// Next free PENDIENTE for the loaded key: MAX plus one, or 1 when no row exists and MAX
        /// returns NULL. With parts 1, 2 and 3 stored it returns 4.
        /// </summary>
        private int Buscar_Pendiente()
        {
            DataTable ltTemp = new DataTable();
            int numPend = 1;

            DB.SQLExec("select max(pendiente) as pendiente from " + DB.SQLDatabase("comunes", "previs") + " where empresa = " + DB.SQLString(_Empresa) + " and proveedor = " + DB.SQLString(_Proveedor) + " and factura = " + DB.SQLString(_Factura) + " and numereb = " + DB.SQLString(_Numereb) + " and periodo = " + DB.SQLString(_Ejercicio), ref ltTemp);

            if (ltTemp.Rows.Count > 0 && ltTemp.Rows[0]["pendiente"] != DBNull.Value)
            {
                numPend = Convert.ToInt32(ltTemp.Rows[0]["pendiente"]) + 1;
            }
            ltTemp = null;
            return numPend;
        }

        /// <summary>
        /// Realiza todas las acciones previas a lanzar el mantenimiento de previsiones
        /// </summary>
        private void Establecer_Clave()
        {
            // The key fields are in the same order as _Browser_Clave and the six '|' parts of
            // _Codigo: company, period, supplier, invoice, order and pending.
            _Clave = "EMPRESA,PERIODO,PROVEEDOR,FACTURA,NUMEREB,PENDIENTE";
            _DataBase = "COMUNES";
            _Tabla = "PREVIS";
            _TituloMantenimiento = "Previsiones de pago";
            _Pregunta_Borrar = "¿ Desea eliminar el registro ?";
            _FormManteBaseType = typeof(frmPrevisionPagoMante);
            // Record navigation is limited to the session company read when the instance was
            // created.
            this.Navegacion._Condicion = "EMPRESA = " + DB.SQLString(_lcEmpresa);
		}


		/// <summary>
		/// Muestra pregunta con mensaje pasado por parámetro y opciones Si, No, Aceptar, Cancelar.
		/// La acción sólo se ejecuta cuando el objeto MostrarMensajes es true.
		/// </summary>
		/// <param name="tcPregunta">Variable tipo string, que recibe el mensaje a mostrar en la pregunta.</param>
		/// <param name="toMessageButtons">Variable tipo MessageBoxButtons que recibe las opciones de la pregunta.</param>
		/// <param name="toDefaultDialogResult">Resultado por defecto de la pregunta.</param>
		/// <returns>Retorna el resultado de la pregunta.</returns>
		private DialogResult Gestionar_Pregunta(string tcPregunta = "", MessageBoxButtons toMessageButtons = MessageBoxButtons.OKCancel, DialogResult toDefaultDialogResult = DialogResult.OK)
		{
			// Returns OK without asking when messages are off. Callers that stop only on Cancel
			// therefore carry on, and callers that act only on Yes, like _GeneraDiferenciasCambio,
			// do nothing unless forced.
			DialogResult loReturn = DialogResult.OK;
			if (_Mostrar_Mensajes)
			{
				using (FormBase loBase = new FormBase())
				{
					loReturn = loBase._MessageBox(tcPregunta, toMessageButtons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, toDefaultDialogResult);
				}
			}
			return loReturn;
		}

		/// <summary>
		/// Muestra y registra en errores con mensaje pasado por parámetro.
		/// La acción sólo se ejecuta cuando el objeto MostrarMensajes es true.
		/// </summary>
		/// <param name="tcMensaje">Variable tipo string, que recibe el mensaje a mostrar y registrar en la tabla de errores.</param>
		/// <param name="tcOrigen">Origen de donde proviene el mensaje.</param>
		private void Gestionar_Mensaje(string tcMensaje = "", string tcOrigen = "")
		{
			// The text is stored first so the dialog shows it without the origin, which is
			// appended afterwards. 'Parámetros incorrectos.' from 'Constructor' ends as
			// 'Parámetros incorrectos. (Constructor)'; with no origin the suffix is ' ()'.
			_Error_Message = tcMensaje;
			if (_Mostrar_Mensajes)
			{
				using (FormBase loBase = new FormBase())
				{
					loBase._MessageBox(tcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
				}
			}
			_Error_Message = _Error_Message + " (" + tcOrigen + ")";
		}

		/// <summary>
		/// Mostrar asiento contable asociado a la previsión.
		/// </summary>
		/// <param name="tcAsi"> Clave del asiento a mostrar</param>
		private void Mostrar_Asiento(string tcAsi = "")
		{
			// A blank key does nothing; otherwise the entry is loaded and its own _Show opens it.
			if (string.IsNullOrWhiteSpace(tcAsi))
				return;

			Asientos loAsiento = new Asientos(tcAsi);
			loAsiento._Show();
		}

		/// <summary>
		/// Busca en la clase de datos el grupo de previsiones.
		/// </summary>
		/// <param name="tcEstadoPrevision">Variable tipo PrevisionPago.EstadoPrevisiones, que recibe el tipo para filtrar las previsiones.</param>
		/// <param name="tdtPrevisiones">Variable tipo DataTable que recibe los datos de las previsiones que coinciden con los parámetros filtrados.</param>
		/// <returns>True si entre los parámetros filtrados coincide alguna previsión.</returns>
		private bool Consultar_Previsiones(EstadoPrevisiones tcEstadoPrevision, ref DataTable tdtPrevisiones)
		{
			// The filter is built from the loaded fields. Blank or zero fields add no condition,
			// so a bare instance lists every forecast of the company. The company falls back to
			// the session company when _Empresa is blank.
			string lcEmpresa = string.IsNullOrWhiteSpace(_Empresa) ? Convert.ToString(_lcEmpresa) : _Empresa;
			string lcSql = "Select empresa, periodo, proveedor, factura, numereb, pendiente, divisa From " + DB.SQLDatabase("comunes", "previs") + " where empresa =" + DB.SQLString(lcEmpresa);
			if (_dFechaIni != null)
			{
				lcSql += " and vencim >= " + DB.SQLString(_dFechaIni);
			}
			if (_dFechaFin != null)
			{
				lcSql += " and vencim <= " + DB.SQLString(_dFechaFin);
			}
			if (!string.IsNullOrWhiteSpace((_cBancoIni + _cBancoFin)))
			{
				lcSql += " and banco >= " + DB.SQLString(_cBancoIni) + " and banco <=" + DB.SQLString(_cBancoFin);
			}
			if (_Ejercicio != 0)
			{
				lcSql += " and periodo =" + DB.SQLString(_Ejercicio);
			}
			if (!string.IsNullOrWhiteSpace(_Factura))
			{
				lcSql += " and factura =" + DB.SQLString(_Factura);
			}
			if (!string.IsNullOrWhiteSpace(_Proveedor))
			{
				lcSql += " and proveedor =" + DB.SQLString(_Proveedor);
			}
			if (!string.IsNullOrWhiteSpace(_Divisa))
			{
				lcSql += " and divisa =" + DB.SQLString(_Divisa);
			}
			// Pagadas takes any sign of payment: a remesa, a grouping, a posted entry or PAGADA
			// 'S'. Pendientes requires no remesa and PAGADA other than 'S', so grouped or posted
			// rows can still appear there. Only Pendientes sorts by due date first.
			switch (tcEstadoPrevision)
			{
				case EstadoPrevisiones.Pagadas:
					lcSql += " and (remesa!=0 or refundir!='' or asiento=1  or pagada='S') ";
					lcSql += " order by factura,proveedor,numereb,vencim ";
					break;

				case EstadoPrevisiones.Pendientes:
					lcSql += " and remesa=0 and pagada!='S' ";
					lcSql += " order by vencim, factura, numereb";
					break;

				case EstadoPrevisiones.Todas:
					lcSql += " order by factura,proveedor,numereb,vencim ";
					break;
			}

			// True only when the query succeeds and returns at least one row.
			return DB.SQLExec(lcSql, ref tdtPrevisiones) && tdtPrevisiones.Rows.Count > 0;
		}

        #endregion
        #region METODOS DE DESCONTABILIZACION

        private bool Contabilizar_Duplicar_Prevision(decimal tnImporteEntrega, string oldBanco)
        {
            bool llGrabo = false;
            PrevisionPago loPrevision = null;
            decimal lnNewImporte = 0;
            // The rate is kept before any loaded field changes, for use on the remainder forecast.
            decimal lnCambio = _Cambio;

            // Compares against the forecast's own-currency amount: IMPORTE in company currency,
            // IMPORTEDIV otherwise.
            if (_Divisa == EW_GLOBAL._Moneda._Codigo)
            {
                lnNewImporte = _Importe;
            }
            else
            {
                lnNewImporte = _ImporteDiv;
            }

            // A partial payment is handled only when the payment is smaller in absolute value; an
            // equal payment just saves. Forecast 100 with payment 40 leaves 60. Forecast -100 with
            // payment -40 leaves -60, because the sign is restored only when both are negative.
            if (Math.Abs(tnImporteEntrega) < Math.Abs(lnNewImporte))
            {
                decimal lnPendiente = Math.Abs(lnNewImporte) - Math.Abs(tnImporteEntrega);
                if (tnImporteEntrega < 0 && lnNewImporte < 0)
                {
                    lnPendiente = lnPendiente * -1;
                }

                decimal lnDivPendiente = 0;

                // This record is cut down to the paid amount. In foreign currency only IMPORTEDIV
                // is set, which recomputes IMPORTE from the rate, and the remainder's company
                // amount is rounded on its own: 60 at rate 1.1 with 2 decimals gives 66.00.
                if (_Divisa == EW_GLOBAL._Moneda._Codigo)
                {
                    _Importe = tnImporteEntrega;
                    _ImporteDiv = tnImporteEntrega;
                }
                else
                {
                    _ImporteDiv = tnImporteEntrega;
                    lnDivPendiente = FUNCTIONS._Round(lnPendiente * this._Cambio, this._loDivMonedaEmpresa._MascaraImporte._Num_Decimales);
                }

                // The paid part is saved under the next free PENDIENTE, and the previous PENDIENTE
                // is kept for the remainder inserted below.
                int lnPendAux = _Pendiente;
                _Pendiente = this.Buscar_Pendiente();

                _lPagoParcial = true;
                llGrabo = _Save();

                loPrevision = new PrevisionPago();

                DateTime? loFechaOper = this._Fecha_Operacion == null ? null : this._Fecha_Operacion;
                int lnNum = 0;
                if (_lPagoParcial)
                {
                    // Highest order number at or above the current one among the forecasts
                    // matching this invoice, supplier, period and currency. The list is sorted by
                    // order within the invoice, so Last gives the maximum. With orders 1, 2 and 3
                    // and current order 2, the remainder becomes order 4.
                    lnNum = _Lista_Previsiones(EstadoPrevisiones.Todas).Where(x => x._Numereb >= _Numereb).Select(x => x._Numereb).Last();
                }

                if (_Divisa == EW_GLOBAL._Empresa._Moneda)
                {
                    // The remainder keeps the bank held before this payment (oldBanco), plus the
                    // dates, reference, method and RECC flag. In company currency it gets rate 1
                    // and the same amount in both fields; in foreign currency it gets the saved
                    // rate, the rounded company amount and the foreign remainder.
                    loPrevision._New(this._Proveedor, this._Empresa, this._Factura, this._lPagoParcial ? lnNum + 1 : this._Numereb, lnPendAux, lnPendiente, Convert.ToDateTime(this._Fecha_Emision), Convert.ToDateTime(this._Fecha_Vencim), this._Divisa, this._Num_Banco, oldBanco, this._Referencia, loFechaOper, this._Forma_Pago, this._Recc, this._Ejercicio, 1, lnPendiente, this._Concepto, this._GuidFactura);
                }
                else
                {
                    loPrevision._New(this._Proveedor, this._Empresa, this._Factura, this._lPagoParcial ? lnNum + 1 : this._Numereb, lnPendAux, lnDivPendiente, Convert.ToDateTime(this._Fecha_Emision), Convert.ToDateTime(this._Fecha_Vencim), this._Divisa, this._Num_Banco, oldBanco, this._Referencia, loFechaOper, this._Forma_Pago, this._Recc, this._Ejercicio, lnCambio, lnPendiente, this._Concepto, this._GuidFactura);
                }
                this._lPagoParcial = false;
            }
            else
            {
                llGrabo = _Save();
            }
            return llGrabo;
        }

        private bool Contabilizar_Comprobacion(DateTime tdFecha, decimal tnImporteEntrega)
        {
            // The checks run in this order, and the first failure returns false: date outside the
            // session period (a question where only Cancel stops, so with messages off it carries
            // on), missing key fields, payment above the forecast, a sub-unit shortfall that
            // matches after truncation, an existing ASI, and a missing bank.
            DateTime ldFechaIni = Convert.ToDateTime(_GetVariable(KeyDiccionarioVariables.wd_periodoini));
            DateTime ldFechaFin = Convert.ToDateTime(_GetVariable(KeyDiccionarioVariables.wd_periodofin));

            if ((tdFecha < ldFechaIni) || (tdFecha > ldFechaFin))
            {
                if (this.Gestionar_Pregunta("Fecha de pago de la previsión (asiento de pago) no está dentro del margen de fechas del ejercicio vigente." + Environment.NewLine + Environment.NewLine + "¿ Desea continuar con el pago ?") == DialogResult.Cancel)
                {
                    return false;
                }
            }
            if ((string.IsNullOrWhiteSpace(this._Factura) || (string.IsNullOrWhiteSpace(this._Empresa) || string.IsNullOrWhiteSpace(this._Proveedor))))
            {
                this.Gestionar_Mensaje("El objeto PrevisionPago no está cargado con datos.", "_Contabilizar");
                return false;
            }

            // The compared amount is IMPORTEDIV only when foreign purchases are on and DIVISA is a
            // non-blank foreign code, otherwise IMPORTE. Absolute values are compared, so a
            // payment of -150 on a forecast of 100 is refused.
            decimal lnNewImporte = (_llDivisaCompras && !string.IsNullOrWhiteSpace(_Divisa) && _Divisa != EW_GLOBAL._Empresa._Moneda) ? _ImporteDiv : _Importe;
            if (Math.Abs(tnImporteEntrega) > Math.Abs(lnNewImporte))
            {
                this.Gestionar_Mensaje("El importe que se paga (" + tnImporteEntrega.ToString().Trim() + ") no puede superar el importe de la previsión (" + lnNewImporte.ToString().Trim() + ")", "_Contabilizar");
                return false;
            }

            decimal lnDiferencia = Math.Abs(lnNewImporte) - Math.Abs(tnImporteEntrega);
            decimal lnImporteCalculo = Math.Abs(lnNewImporte);
            decimal lnImporteParticial = Math.Abs(tnImporteEntrega);
            // When the payment falls short by less than one unit, both amounts are cut to the
            // currency's decimals as numbers, whatever the decimal separator or the length of
            // either text. The payment is rejected if the cut values match. Example with 2
            // decimals: forecast 100,004 and payment 100,00 both cut to 100,00, so the payment is
            // refused.
            if (lnDiferencia > 0 && lnDiferencia < 1)
            {
                ewMascara loMas = new ewMascara();
                Divisa loDiv = new Divisa(_Divisa);
                ewMascara loMascara = loDiv._MascaraImporte;
                int lnDecimales = loDiv._Decimales;

                //Se valida sólo la parte entera.
                string lcNumGlobal = Convert.ToString(lnNewImporte);
                int lnPosColumnaIni = 0;
                lnPosColumnaIni = lcNumGlobal.IndexOf(",");
                // The factor is 10 raised to the currency's _Decimales, read from the Divisa
                // object, not its mask; with 3 decimals it is 1000.
                decimal lnFactor = (decimal)Math.Pow(10, lnDecimales);
                string lcIntegerString = Convert.ToString(Math.Truncate(lnNewImporte * lnFactor) / lnFactor);

                string lcNumGlobalParcial = Convert.ToString(tnImporteEntrega);
                lnPosColumnaIni = lcNumGlobalParcial.IndexOf(",");
                lcNumGlobalParcial = Convert.ToString(Math.Truncate(tnImporteEntrega * lnFactor) / lnFactor);

                if (lcIntegerString == lcNumGlobalParcial)
                {
                    this.Gestionar_Mensaje("El importe que se paga (" + tnImporteEntrega.ToString().Trim() + ") no puede ser diferente al importe de la previsión (" + lnNewImporte.ToString().Trim() + ")", "_Contabilizar");
                    return false;
                }
            }

            // A non-blank ASI means the forecast already belongs to an entry, so it cannot be paid
            // again.
            if (!string.IsNullOrWhiteSpace(_Asi))
            {
                this.Gestionar_Mensaje("La previsión de pago del proveedor " + _Proveedor + ", factura núm. " + _Factura.Trim() + "/" + _Numereb.ToString().Trim() + " ya se encuentra contabilizada.", "_Contabilizar");
                return false;
            }
            if (string.IsNullOrWhiteSpace(_Banco))
            {
                this.Gestionar_Mensaje("Debe introducir la cuenta del banco, para poder realizar el asiento contable de pago de la previsión.", "_Contabilizar");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Indica si la previsión seleccionada ya está contabilizada en un asiento.
        /// </summary>
        /// <returns>True o false si el asiento está o no está generado.</returns>
        public bool _Prevision_EnAsiento()
        {
            // Returns false when the forecast is posted (ASIENTO set and ASI not blank), after
            // reporting the entry number, and true otherwise. Nothing is deleted.
            bool llReturn = true;

            if (_Asiento && !string.IsNullOrWhiteSpace(_Asi))
            {
                Asientos lcAsiento = new Asientos(_Asi);
                string lcNumero = Convert.ToString(lcAsiento._Numero).Trim();
                Gestionar_Mensaje("La previsión seleccionada está contabilizada en el asiento " + lcNumero + "." + Environment.NewLine + "Esta opción no borra automáticamente el asiento de cobro.");
                llReturn = false;
            }
            return llReturn;
        }

        /// <summary>
        /// Indica si la previsión seleccionada se puede borrar.
        /// </summary>
        /// <returns>True o false si la previsión se puede o no borrar.</returns>
        public bool _Permite_Delete_Prevision()
        {
            // Each blocking check turns messages on for its own report, then off. The remesa,
            // pagaré and RECC checks stop at the first failure. The grouping checks and the entry
            // check run only while deletion is still allowed, and the check for a payment in
            // another year runs in every case.
            bool llReturn = true;
            string lcEmpresa = _lcEmpresa;
            DataTable loItem = new DataTable();

            if (this._Remesa != 0)
            {
                this._Mostrar_Mensajes = true;
                Gestionar_Mensaje("La previsión seleccionada esta incluida en la remesa " + Convert.ToString(this._Remesa).Trim() + " y no puede borrarse.", "_Permite_Delete_Prevision");
                this._Mostrar_Mensajes = false;
                llReturn = false;
            }

            if (llReturn && !string.IsNullOrWhiteSpace(this._Num_Pag))
            {
                this._Mostrar_Mensajes = true;
                Gestionar_Mensaje("La previsión seleccionada esta incluida en el pagaré " + this._Num_Pag.Trim() + " y no puede borrarse.", "_Permite_Delete_Prevision");
                this._Mostrar_Mensajes = false;
                llReturn = false;
            }

            if (llReturn && this._Recc)
            {
                this._Mostrar_Mensajes = true;
                Gestionar_Mensaje("Esta previsión procede de una factura acogida al Régimen Especial de Criterio de Caja y no se podrá eliminar.", "_Permite_Delete_Prevision");
                this._Mostrar_Mensajes = false;
                llReturn = false;
            }

            if (llReturn)
            {
                if (this._Refundir != "")
                {
                    this._Mostrar_Mensajes = true;
                    Gestionar_Mensaje("La previsión que intenta borrar está dentro de una agrupación de previsiones. Para eliminarla, debe ir a la pantalla de agrupación manual de previsiones, seleccionarla, y anular la agrupación.", "_Permite_Delete_Prevision");
                    this._Mostrar_Mensajes = false;
                    llReturn = false;
                }

                // Treats the invoice as a possible group head in three cases: the concept contains
                // 'FRAS'; or, when it does not, the wl_serfact setting is on and the invoice
                // starts with two spaces; or that setting is off and the trimmed invoice starts
                // with 'A'.
                bool llRT = false;
                string lcTrnCodi = this._Concepto.Trim();
                if (!string.IsNullOrWhiteSpace(lcTrnCodi))
                {
                    llRT = lcTrnCodi.IndexOf("FRAS") >= 0;
                }

                if (!llRT)
                {
                    if (Convert.ToBoolean(_GetVariable(KeyDiccionarioVariables.wl_serfact)))
                    {
                        if (_Factura.Substring(0, 2) == "  ")
                        {
                            llRT = true;
                        }
                    }
                    else if (_Factura.ToString().Trim().Substring(0, 1) == "A")
                    {
                        llRT = true;
                    }
                }

                // A group head is looked for only when the trimmed invoice also starts with 'A'.
                // It blocks deletion when another forecast of the company names this invoice in
                // REFUNDIR.
                if (this._Factura.Trim().Substring(0, 1) == "A" & llRT == true)
                {
                    if (DB.SQLExec("select factura from " + DB.SQLDatabase("comunes", "previs") + " where empresa = " + DB.SQLString(lcEmpresa) + " and refundir = " + DB.SQLString(this._Factura), ref loItem) && loItem.Rows.Count > 0)
                    {
                        this._Mostrar_Mensajes = true;
                        Gestionar_Mensaje("La previsión que intenta borrar es una agrupación de previsiones. Para eliminarla, debe ir a la pantalla de agrupación manual de previsiones, seleccionarla, y anular la agrupación.", "_Permite_Delete_Prevision");
                        this._Mostrar_Mensajes = false;
                        llReturn = false;
                    }
                }
            }

            // The entry is looked up in the journal table, so an ASI whose entry no longer exists
            // there does not block deletion.
            if (llReturn && _Asiento && !string.IsNullOrWhiteSpace(_Asi))
            {
                loItem.Reset();
                if (DB.SQLExec(string.Concat("select numero from ", DB.SQLDatabase("gestion", "asientos"), " where empresa = ", DB.SQLString(lcEmpresa), " and asi = ", DB.SQLString(_Asi)), ref loItem) && loItem.Rows.Count > 0)
                {
                    this._Mostrar_Mensajes = true;
                    Gestionar_Mensaje("La previsión que intenta borrar está contabilizada en el asiento " + loItem.Rows[0]["numero"].ToString().Trim(), "_Permite_Delete_Prevision");
                    this._Mostrar_Mensajes = false;
                    llReturn = false;
                }
            }

            // A paid forecast whose payment year differs from the session year cannot be deleted,
            // even when the earlier checks passed.
            if (_Pagada == "S")
            {
                if (_Fecha_Pago.HasValue)
                {
                    if ((Convert.ToDateTime(_Fecha_Pago).Year != Convert.ToInt16(_lcAny)))
                    {
                        this._Mostrar_Mensajes = true;
                        Gestionar_Mensaje("No se puede borrar la previsión por que está pagada y pertenece a otro ejercicio.", "_Permite_Delete_Prevision");
                        this._Mostrar_Mensajes = false;
                        llReturn = false;
                    }
                }
            }
            return llReturn;
        }

        /// <summary>
        /// Metodo que clone una instancia.
        /// </summary>
        /// <param name="toPrevision">Instancia de la previsión que se va a clonar.</param>
        public void _Clonar(PrevisionPago toPrevision)
		{
			try
			{
                // Copies field by field through the setters, so the setter rules apply. DIVISA is
                // copied before CAMBIO, IMPORTEDIV after IMPORTE, and _Factura stamps EMPRESA with
                // the session company. For a foreign currency, the clone's IMPORTE is therefore
                // recomputed from IMPORTEDIV and the copied rate. Any exception is logged and
                // swallowed, which can leave a partial copy.
                _Addons_Clonar(TipoExecute.Before, toPrevision);
                if (toPrevision._oPro != null)
                {
                    // The supplier object is set before _Proveedor, so that setter finds an object
                    // and changes its code only when it differs.
                    this._oPro = toPrevision._oPro._Clonar();
                }
                this._Empresa = toPrevision._Empresa;
				this._Proveedor = toPrevision._Proveedor;
				this._Nombre = toPrevision._Nombre;
				this._Factura = toPrevision._Factura;
				this._Banco = toPrevision._Banco;
				this._Forma_Pago = toPrevision._Forma_Pago;
				this._Num_Pag = toPrevision._Num_Pag;
				this._Pagada = toPrevision._Pagada;
				this._Refundir = toPrevision._Refundir;
				this._Divisa = toPrevision._Divisa;
				this._Asi = toPrevision._Asi;
				this._Concepto = toPrevision._Concepto;
                this._Referencia = toPrevision._Referencia;
				this._GuidFactura = toPrevision._GuidFactura;

                this._Ejercicio = toPrevision._Ejercicio;
                this._Numereb = toPrevision._Numereb;
                this._Pendiente = toPrevision._Pendiente;
                this._Remesa = toPrevision._Remesa;
                this._Num_Banco = toPrevision._Num_Banco;
                this._Asiento = toPrevision._Asiento;
                this._Recc = toPrevision._Recc;
                this._Sel = toPrevision._Sel;

                this._Fecha_Emision = toPrevision._Fecha_Emision;
                this._Fecha_Vencim = toPrevision._Fecha_Vencim;
                this._Fecha_Vencim2 = toPrevision._Fecha_Vencim2;
                this._Fecha_Operacion = toPrevision._Fecha_Operacion;
                this._Fecha_Remesa = toPrevision._Fecha_Remesa;
                this._Fecha_Pago = toPrevision._Fecha_Pago;

                this._Cambio = toPrevision._Cambio;
                this._Imppagare = toPrevision._Imppagare;
                this._Importe = toPrevision._Importe;
                this._ImporteDiv = toPrevision._ImporteDiv;

                this._Usuario = this._Usuario;

                _Addons_Clonar(TipoExecute.After, toPrevision);
            }
            catch (Exception ex)
			{
				DB.Registrar_Error(ex);
			}
		}

		public bool _ExisteCuenta(string Proveedor)
		{
			//Comprobar si la cuenta existe de lo contrario calcularla
			object loObjeto = DB.SQLValor("CUENTAS", "CODIGO", Proveedor, "CODIGO", "GESTION");
			// A blank result means no CUENTAS row has that code. The reason goes to _Error_Message
			// and nothing is shown.
			string lcCuenta = Convert.ToString(loObjeto);
			if (string.IsNullOrWhiteSpace(lcCuenta))
			{
				_Error_Message = "No se ha contabilizado la previsión porque no existe la cuenta contable: " + Proveedor.ToString();
				return false;
			}

			return true;
		}

		public bool _Contabilizar(string tcBanco, DateTime tdFecha, decimal tnImporteEntrega, Asientos toAsiento = null)
		{
			// Delegates to the rate overload with the stored CAMBIO. That overload runs its own
			// hooks too, so extensions receive Before and After calls from both overloads.
			_Addons_Contabilizar(TipoExecute.Before, tcBanco, tdFecha, tnImporteEntrega, toAsiento);
			
			bool llResult = _Contabilizar(tcBanco, tdFecha, tnImporteEntrega, this._Cambio, toAsiento);

			_Addons_Contabilizar(TipoExecute.After, tcBanco, tdFecha, tnImporteEntrega, toAsiento);
			return llResult;
		}

		public bool _Contabilizar(string tcBanco, DateTime tdFecha, decimal tnImporteEntrega, string tcAsi)
		{
			// Links the payment to an existing entry key instead of building lines. The bank held
			// before, lcBanco, goes to the remainder forecast of a partial payment.
			string lcBanco = _Banco;

			_Addons_Contabilizar(TipoExecute.Before, tcBanco, tdFecha, tnImporteEntrega, tcAsi);

			// A blank bank argument keeps the stored bank. The chosen bank is written before
			// validation because the bank check reads _Banco.
			tcBanco = string.IsNullOrWhiteSpace(tcBanco) ? _Banco : tcBanco;
			_Banco = tcBanco;

			// When a check fails it returns false without running the After hooks.
			if (!Contabilizar_Comprobacion(tdFecha, tnImporteEntrega))
				return false;

			this._Asiento = true;
            this._Fecha_Pago = tdFecha;

			this._Asi = tcAsi;
			this._Pagada = "S";
            this._Banco = tcBanco;

            // May clear ASIENTO and ASI again when the payment date falls before the start of the
            // loaded exercises.
            GestionarAsientoFueraEjercicio();

            if (_Divisa != EW_GLOBAL._Moneda._Codigo)
            {
                // For a foreign forecast the company-currency payment is derived, not passed in:
                // _EntregaDiv 50 at rate 1.2 with 2 decimals gives _Entrega 60.00.
                this._Entrega = FUNCTIONS._Round(this._EntregaDiv * this._Cambio, this._loDivMonedaEmpresa._MascaraImporte._Num_Decimales);
            }

            var llVal = Contabilizar_Duplicar_Prevision(tnImporteEntrega, lcBanco);

			_Addons_Contabilizar(TipoExecute.After, tcBanco, tdFecha, tnImporteEntrega, tcAsi);
			return llVal;
		}

        private void GestionarAsientoFueraEjercicio()
        {
            // The range starts on the period's month and day in the year of the first key of
            // DB._oAliasDBEjer. With wl_Parti false, both ends use the year of the last key; with
            // it true, the end is PERIODOFIN of the last exercise. A payment before the start
            // clears ASIENTO and ASI when wl_Parti is false, or when it is true and the payment
            // falls in the start year.
            DateTime ldFechaIni = Convert.ToDateTime(_GetVariable("wd_periodoini"));
            DateTime ldFechaFin = Convert.ToDateTime(_GetVariable("wd_periodofin"));
            bool llParti;

            ldFechaIni = new DateTime(Convert.ToInt16(DB._oAliasDBEjer.First().Key), ldFechaIni.Month, ldFechaIni.Day);
            llParti = Convert.ToBoolean(_GetVariable("wl_Parti"));
            if (!llParti)
            {
                ldFechaIni = new DateTime(Convert.ToInt16(DB._oAliasDBEjer.Last().Key), ldFechaIni.Month, ldFechaIni.Day);
                ldFechaFin = new DateTime(Convert.ToInt16(DB._oAliasDBEjer.Last().Key), ldFechaFin.Month, ldFechaFin.Day);
            }
            else
            {
                ldFechaFin = Convert.ToDateTime(_previsionPagoDA.FechasEjercicio(DB._oAliasDBEjer.Last().Key)[1].ToString());
            }

            if (_Fecha_Pago < ldFechaIni)
            {
                if ((llParti && (!llParti || _Fecha_Pago.Value.Year == ldFechaIni.Year)) || (!llParti))
                {
                    this._Asiento = false;
                    this._Asi = "";
                }
            }
        }

        public bool _Contabilizar(string tcBanco, DateTime tdFecha, decimal tnImporteEntrega, decimal tnCambio, Asientos toAsiento = null, bool tlGroup = false, bool tlIdenticoProv = false)
		{
			Asientos loAsiento;
			string lcBanco = _Banco;

			_Addons_Contabilizar(TipoExecute.Before, tcBanco, tdFecha, tnImporteEntrega, tnCambio, toAsiento, tlGroup);

			// Trailing spaces are removed from the bank so that the later search for the bank line
			// by account compares like with like.
			tcBanco = string.IsNullOrWhiteSpace(tcBanco) ? _Banco.TrimEnd() : tcBanco.TrimEnd();
			_Banco = tcBanco;

			if (!Contabilizar_Comprobacion(tdFecha, tnImporteEntrega))
				return false;

            // Needs the supplier object set by _Proveedor or _Load; its name goes into the line
            // texts.
            string lcNombreCuenta = Convert.ToString(_oPro._Campo("nombre"));

            // Without a caller entry, a new one is created in the forecast's currency and dated
            // with the payment. With a caller entry, lines are appended to it and the caller saves
            // it.
            if (toAsiento == null)
            {
                loAsiento = new Asientos()
                {
                    _Fecha = tdFecha,
                    _Divisa = this._Divisa
                };
            }
            else
            {
                loAsiento = toAsiento;
            }

            IAsientosLinea lolin;
            // The bank line is created only for an empty entry. When several forecasts share one
            // entry, later calls reuse its first line and add their payment to it, leaving one
            // bank line and one supplier line per forecast. Payments of 30 and 70 give a bank
            // credit of 100 and supplier debits of 30 and 70.
            if(!(loAsiento._Lineas.Count > 0))
            {
                lolin = loAsiento._AddLinea();
                lolin._Cuenta = tcBanco;
                // A single payment names the invoice and order. A grouped one reads 'PAGOS A' plus
                // the supplier name when tlIdenticoProv is true, else 'PAGOS DEL DIA'.
                if (!tlGroup)
                    lolin._Definicion = "Pago FRA. " + this._Factura.Trim() + "/" + this._Numereb.ToString().Trim() + " " + lcNombreCuenta;
                else
                    lolin._Definicion = tlIdenticoProv ? "PAGOS A " + lcNombreCuenta : "PAGOS DEL DIA";
                lolin._Cambio = tnCambio;
                lolin._Debe = 0;
                lolin._DebeDiv = 0;
                
                // With tlIdenticoProv, the supplier becomes the bank line's counterpart account.
                if (tlIdenticoProv)
                    lolin._ContrapartidaAsiento = this._Proveedor;
                
                if (!string.IsNullOrWhiteSpace(this._Referencia))
                    lolin._Referencia = this._Referencia;
            }
            else
            {
                lolin = loAsiento._Lineas.First();
            }
            // Si la divisa del banco es moneda empresa toca grabar el valor en Haber, de lo contrario en HaberDiv
            if(loAsiento._Divisa == EW_GLOBAL._Empresa._Moneda)
                lolin._Haber += tnImporteEntrega;
            else
                lolin._HaberDiv += tnImporteEntrega;

			//Línea Tercero
			IAsientosLinea loLintercero = loAsiento._AddLinea();
			// Supplier line: the debit goes in Debe for a company-currency entry or in DebeDiv
			// otherwise, with the same rate as the bank line.
			loLintercero._Cuenta = this._Proveedor;
			loLintercero._Definicion = "Pago FRA. " + this._Factura.Trim() + "/" + this._Numereb.ToString().Trim();
			loLintercero._Cambio = tnCambio;
			loLintercero._Haber = 0;
			loLintercero._HaberDiv = 0;

			// Si la divisa del banco es moneda empresa toca grabar el valor en Debe, de lo contrario en DebeDiv
			if (loAsiento._Divisa == EW_GLOBAL._Empresa._Moneda)
				loLintercero._Debe = tnImporteEntrega;
			else
				loLintercero._DebeDiv = tnImporteEntrega;

			if (!string.IsNullOrWhiteSpace(this._Referencia))
				loLintercero._Referencia = this._Referencia;

			// Only an entry created here is saved here, and only then are rate differences
			// considered. With a caller entry nothing is saved yet, but the forecast is still
			// marked paid below.
			if(toAsiento == null)
			{
				if (!loAsiento._Save())
				{
					// Adds a final full stop when the entry's error text lacks one; a null text
					// becomes '.'.
					var lcDevuelve = (loAsiento._Mensaje_Error ?? "").Trim().EndsWith(".") ? "" : ".";
					lcDevuelve = loAsiento._Mensaje_Error + lcDevuelve;

					// With a linked form the failure is shown in a dialog; otherwise it is left in
					// _Error_Message.
					if (_LinkForm)
					{
						FUNCTIONS._MessageBox("No se ha contabilizado la previsión. " + Environment.NewLine + lcDevuelve, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
					}
					else
					{
						_Error_Message = "No se ha contabilizado la previsión. " + lcDevuelve;
					}
					return false;
				}

                // Rate differences compare tnCambio with the stored CAMBIO;
                // _GenerarDiferenciasPago decides whether they are posted without asking.
                _GeneraDiferenciasCambio(tdFecha, tnImporteEntrega, tnCambio, _GenerarDiferenciasPago);
			}

			this._Asiento = true;
            this._Fecha_Pago = tdFecha;
			// ASI is taken from the first line whose account equals the trimmed bank, which is the
			// bank line built or reused above.
			this._Asi = loAsiento._Lineas.First(l => l._Cuenta.Equals(tcBanco))._Asi.Trim();
            this._Pagada = "S";
            this._Banco = tcBanco;

			// Saves the forecast, splitting it first when the payment is partial.
			var llVal = Contabilizar_Duplicar_Prevision(tnImporteEntrega, lcBanco);
			
			// The ASIENTOS rows in the _lcAny exercise for this company, supplier account and
			// invoice get MODIFIED set to the current time.
			var ltAsi = new _Vista(_lcAny, "ASIENTOS", new Dictionary<string, object> {
																					{"empresa", _Empresa },
																					{"cuenta", _Proveedor},
																					{"factura", _Factura} 
																					},false, false);

			if (ltAsi._Reccount > 0)
			{
				ltAsi._Replace("modified", DateTime.Now);
				ltAsi._TableUpdate();
			}

            _Addons_Contabilizar(TipoExecute.After, tcBanco, tdFecha, tnImporteEntrega, tnCambio, toAsiento, tlGroup);
            return llVal;
		}

		public bool _Contbilizar_VincularPrevisionConAsiento(DateTime tdFecha, string tcAsi, string tcBanco)
		{
			// Marks the forecast as paid by an existing entry and saves it, with no validation and
			// no extension hooks.
			this._Asiento = true;
            this._Fecha_Pago = tdFecha;
			this._Asi = tcAsi;
            this._Banco = tcBanco;
            this._Pagada = "S";
            return _Save();
		}

		public void _GeneraDiferenciasCambio(DateTime tdFecha, decimal lnImporteEntrega, decimal tnCambio, bool tlForzar = false)
		{
			// Runs only when the payment rate differs from the stored CAMBIO and either tlForzar
			// is true or the user answers Yes. With messages off the question returns OK, so
			// nothing is posted unless forced.
			if (tnCambio != this._Cambio &&
				(tlForzar ||
				DialogResult.Yes == Gestionar_Pregunta(string.Format("Se han detectado diferencias de cambio.{0}¿Desea contabilizar dichas diferencias?", Environment.NewLine), MessageBoxButtons.YesNo, DialogResult.No)))
			{
                // Builds one generator line from this forecast, lets
                // CONTABILIDAD._AsientoDiferenciasCambio make the entry, then dates and saves that
                // entry.
                AsientosPagosGenerador loLinAsi = new AsientosPagosGenerador();
                loLinAsi._Fecha = tdFecha;

                List<IAsientosPrevisionesGeneradorLinea> loList = new List<IAsientosPrevisionesGeneradorLinea>();
                AsientosPagosGeneradorLinea loLin = new AsientosPagosGeneradorLinea(loLinAsi);

                loLin._Automatico = true;
                loLin._Cuenta = _Proveedor;
                loLin._CuentaBancaria = this._Banco;
                loLin._DefinicionAsiento = "DIFERENCIAS DE CAMBIO PAGO FRA. " + this._Factura.Trim() + "/" + this._Numereb.ToString();
                loLin._Factura = this._Factura;
                loLin._Orden_Numereb = this._Numereb;
                loLin._Entrega = lnImporteEntrega;
                loLin._Cambio = tnCambio;  //cambio en el vencimiento
                loLin._Importe = this._Importe;
                loLin._Emision = this._Fecha_Emision;
                loLin._Prevision = true;
                loLin._Periodo = this._Ejercicio;
                loLin._Pendiente = this._Pendiente;
                loLin._Vencimiento = this._Fecha_Vencim;
                loLin._Divisa = this._Divisa;
                loLin._CambioPrevision = this._Cambio;
                loLin._Referencia = this._Referencia;

                loList.Add(loLin);
                Asientos loAs = CONTABILIDAD._AsientoDiferenciasCambio(loList);
                loAs._Fecha = tdFecha;
                loAs._Save();
            }
		}

        public void _GeneraDiferenciasCambio(DateTime tdFecha, decimal lnImporteEntrega, decimal tnCambio, AsientosCobrosGeneradorLinea loLin, List<IAsientosPrevisionesGeneradorLinea> loList, bool tlForzar = false, bool tlFinal = false)
        {
            // Same condition as the other overload, but here the caller's line is filled and
            // appended to the caller's list. Nothing is posted, so the caller must build the entry
            // from the list.
            if (tnCambio != this._Cambio &&
                (tlForzar ||
                DialogResult.Yes == Gestionar_Pregunta(string.Format("Se han detectado diferencias de cambio.{0}¿Desea contabilizar dichas diferencias?", Environment.NewLine), MessageBoxButtons.YesNo, DialogResult.No)))
            {
                loLin._Automatico = true;
                loLin._Cuenta = _Proveedor;
                loLin._CuentaBancaria = this._Banco;
                loLin._DefinicionAsiento = "DIFERENCIAS DE CAMBIO COBRO FRA. " + this._Factura.Trim() + "/" + this._Numereb.ToString();
                loLin._Factura = this._Factura;
                loLin._Orden_Numereb = this._Numereb;
                loLin._Entrega = lnImporteEntrega;
                loLin._Cambio = tnCambio;  //cambio en el vencimiento
                loLin._Importe = this._Importe;
                loLin._Emision = this._Fecha_Emision;
                loLin._Prevision = true;
                loLin._Periodo = this._Ejercicio;
                loLin._Pendiente = this._Pendiente;
                loLin._Vencimiento = this._Fecha_Vencim;
                loLin._Divisa = this._Divisa;
                loLin._CambioPrevision = this._Cambio;
                loLin._Referencia = this._Referencia;
                loList.Add(loLin);
            }
        }
        #endregion
        #region METODOS DE crear PLAZOS DE vencimiento
        /// <summary>
        /// Metodo que crea giros(plazos de vencimientos) apartir del pago actual, 
        /// </summary>
        /// <param name="tlisGiros">lista de número de días donde se creará la previsión.</param> 
        [Obsolete("Método obsoleto a partir de 1 de Octubre 2023, a raiz de las adaptaciones realizadas para poder aplicar % de reparto del importe de la factura entre los diferentes giros, permitiendo aplicar una distribución no proporcional entre los diferentes giros contrariamente a como hacía hasta ahora. Utilice la sobrecarga de este mismo método que utiliza como parámetro para recibir los giros una List<LineaGiro>.")]
        public List<PrevisionPago> Generar_Vencimientos(List<Int32> tlisGiros)
        {
            // Turns the plain day list into LineaGiro items with CONTABILIDAD._Giros2GirosPrc
            // before generating.
            List<LineaGiro> girosPrc = CONTABILIDAD._Giros2GirosPrc(tlisGiros);
            return generarVencimientos(girosPrc);
        }

        /// <summary>
        /// Metodo que crea giros(plazos de vencimientos) apartir del pago actual, 
        /// </summary>
        /// <param name="tlisGiros">lista de línea (día y %) donde se creará la previsión.</param>
        /// <param name="tlMesesCompletos">true: redondea la fecha al siguiente mes
        /// false: toma el último día  del mes en función de la fecha de vencimiento,
        /// el default es booleano si se relizan plazos pagares.</param> 
        public List<PrevisionPago> Generar_Vencimientos(List<LineaGiro> tlisGiros, bool? tlMesesCompletos = null)
        {
            // A null tlMesesCompletos takes the supplier's own setting inside generarVencimientos.
            return generarVencimientos(tlisGiros, tlMesesCompletos);
        }

        private List<PrevisionPago> generarVencimientos(List<LineaGiro> tlisGiros, bool? tlMesesCompletos = null)
        {
            // Creates and inserts one forecast per LineaGiro, with order numbers from 1 up and the
            // current PENDIENTE; this instance is not changed. Each share is its percentage of the
            // total rounded with the currency mask, except the last, which takes what is left. A
            // total of 100.00 at 33.33, 33.33 and 33.34 percent gives 33.33, 33.33 and 33.34.
            List<PrevisionPago> listaPrevisiones = new List<PrevisionPago>();
            decimal totalDecimalAcum = 0, diferenciaDeRedondeoVencimientoWeb = 0, loDecimalTemporal = 0;
            // When WL_DIAVENCIM is on, the day carried between calls of Obtener_Fecha_Vencimiento
            // is reset before each instalment. When it is off, the value left by one instalment is
            // passed to the next.
            bool ConfigViejaSG = Convert.ToBoolean(EW_GLOBAL._GetVariable(KeyDiccionarioVariables.WL_DIAVENCIM));

            string lcForma_Pago = _Forma_Pago;
            PrevisionPago prevision;
            DateTime fechaVencimiento = DateTime.Today;
            int lnTempDiaMombreMes = 0;

            CONTABILIDAD.LineasGirosPrcRepartoDeclaradosOk(tlisGiros);
            
            bool llMonedaEmpresa = !_llDivisaCompras || string.IsNullOrWhiteSpace(_Divisa) || _Divisa == this._lcMonedaEmpresa;

            int diaVto1 = 0, diaVto2 = 0;
            // The supplier's two payment days, default payment method and whole-months setting
            // come from its account data. The method is used only when the forecast has none.
            Cuenta loCue = new Cuenta(_Proveedor);
            diaVto1 = loCue._DatosRelacionados._DatosFacturacion._DiaPago1;
            diaVto2 = loCue._DatosRelacionados._DatosFacturacion._DiaPago2;

            if (string.IsNullOrWhiteSpace(lcForma_Pago))
            {
                lcForma_Pago = loCue._DatosRelacionados._DatosFacturacion._FormaPago;
            }

            tlMesesCompletos = tlMesesCompletos == null ? loCue._DatosRelacionados._Giros._GirosMesesCompletos : tlMesesCompletos;

            // The total to split is in the forecast's own currency.
            decimal lnTotalFactura = llMonedaEmpresa ? _Importe : _ImporteDiv;

            for (int i = 0; i < tlisGiros.Count; i++)
            {
                if (ConfigViejaSG)
                {
                    lnTempDiaMombreMes = 0;
                }

                // _Fecha_Vencim must be set, because .Value on a null date throws
                // InvalidOperationException.
                fechaVencimiento = CONTABILIDAD.Obtener_Fecha_Vencimiento(diaVto1, diaVto2, tlisGiros.Select(x => x._Giro).ToList(), i, ref lnTempDiaMombreMes, _oPro, _Fecha_Vencim.Value, Convert.ToBoolean(tlMesesCompletos));

                if (i < tlisGiros.Count - 1)
                {
                    totalDecimalAcum = _oDivisa._MascaraImporte.Redondeo((lnTotalFactura * tlisGiros[i]._Porcentaje) / 100);
                }
                else
                {
                    totalDecimalAcum = lnTotalFactura - loDecimalTemporal;
                }
                prevision = new PrevisionPago();

                decimal lnImporteEnEuros = 0;
                decimal lnImporteEnDiv = 0;
                if (llMonedaEmpresa)
                {
                    lnImporteEnEuros = totalDecimalAcum;
                    lnImporteEnDiv = totalDecimalAcum;
                }
                else
                {
                    // In the foreign case the share is in the forecast currency and the converted
                    // value is in company currency. _New below receives the converted value as
                    // IMPORTE and the share as IMPORTEDIV.
                    lnImporteEnEuros = totalDecimalAcum; lnImporteEnDiv = Divisa._Convertir_Importe_Moneda(lnImporteEnEuros, _Divisa, this._lcMonedaEmpresa, this._Cambio, this._loDivMonedaEmpresa._MascaraImporte._Num_Decimales);
                }
                prevision._New(_Proveedor, _Empresa, _Factura, i + 1, _Pendiente, lnImporteEnDiv, Convert.ToDateTime(_Fecha_Emision), fechaVencimiento, _Divisa, _Num_Banco, _Banco, _Referencia, _Fecha_Operacion, _GuidFactura, lcForma_Pago, _Recc, _Ejercicio, _Cambio, lnImporteEnEuros, this._Concepto);  //Se duplica la previsión con los datos cargados         

                listaPrevisiones.Add(prevision);
                prevision = null;
                
                //Concatena los decimales
                loDecimalTemporal = loDecimalTemporal + (llMonedaEmpresa ? lnImporteEnDiv : lnImporteEnEuros);
            }
            // For a foreign currency the converted shares can drift from the converted total. The
            // whole total is converted once, with 0 passed as the decimals argument, and the
            // difference is added to the last instalment's IMPORTE, which is then saved again.
            if (!llMonedaEmpresa)
            {
                decimal lnImporteTotalInicial = Divisa._Convertir_Importe_Moneda(lnTotalFactura, _Divisa, this._lcMonedaEmpresa, this._Cambio, 0);
                decimal lnImporteAcum = listaPrevisiones.Sum(x => x._Importe);

                diferenciaDeRedondeoVencimientoWeb = lnImporteTotalInicial - lnImporteAcum;
                if (diferenciaDeRedondeoVencimientoWeb != 0 && listaPrevisiones.Count > 0)
                {
                    decimal lnUltimaPrevisionAcum = listaPrevisiones[listaPrevisiones.Count - 1]._Importe + diferenciaDeRedondeoVencimientoWeb;
                    listaPrevisiones[listaPrevisiones.Count - 1]._Importe = lnUltimaPrevisionAcum;
                    listaPrevisiones[listaPrevisiones.Count - 1]._Save();
                }
            }
            return listaPrevisiones;
        }

        #region Dividir

        /// <summary>
        /// Método que divide una previsión de pago en otras previsiones de pago. Las previsiones se dividen en partes iguales y no se guardan.
        /// </summary>
        /// <param name="tlisDias">Lista que recibe los días que se utilizaran en las fechas de vencimientos de las nuevas previsiones.</param>
        /// <returns>Lista previsiones de pago (clase brinoria.docscompra.PrevisionPago)</returns>
        public List<PrevisionPago> _Dividir(List<int> tlisDias)
        {
            // Splits the forecast into copies without saving them. Each copy is a _Clonar of this
            // instance with an equal share and a new PENDIENTE, and the last one absorbs the
            // rounding rest. 100.00 in three parts at 2 decimals gives 33.33, 33.33 and 33.34.
            List<PrevisionPago> llListPrev = new List<PrevisionPago>();

            decimal lnAux = 0.0M;
            decimal lnRest = 0.0M;
            decimal lnDecimalTotalAcum = 0.0M;

            int lnVeces = 0;
            int lnContVeces = 0;
            int lnDecimalesDivisa = 2;
            DataTable loTemp = new DataTable();

            _Addons_Dividir(TipoExecute.Before, tlisDias);

            if (string.IsNullOrWhiteSpace(this._Factura) || string.IsNullOrWhiteSpace(this._Empresa) || string.IsNullOrWhiteSpace(this._Proveedor))
            {
                this.Gestionar_Mensaje("El objeto PrevisionPago no está cargado.", "_Dividir");
                return llListPrev;
            }

            // The decimals come from the MONEDA row of DIVISA, not from the Divisa object.
            lnDecimalesDivisa = Convert.ToInt32(DB.SQLValor("moneda", "codigo", _Divisa, "decimales", "gestion"));

            // With one day or none nothing is split, and the list holds this instance itself, not
            // a copy.
            if (tlisDias.Count <= 1)
            {
                llListPrev.Add(this);
                return llListPrev;
            }

            //Averiguar el pendiente máximo en la base de datos.
            DB.SQLExec("select max(pendiente) as pendiente from " + DB.SQLDatabase("comunes", "previs") + " where empresa = " + DB.SQLString(_Empresa) + " and proveedor = " + DB.SQLString(_Proveedor) + " and factura = " + DB.SQLString(_Factura) + " and numereb = " + DB.SQLString(_Numereb) + " and periodo = " + DB.SQLString(_Ejercicio), ref loTemp);
            int lnIniciarPendiente = 1;
            if (loTemp.Rows.Count > 0)
            {
                // Parts take the stored maximum PENDIENTE plus one, then plus two, and so on.
                lnIniciarPendiente = Convert.ToInt32(loTemp.Rows[0]["pendiente"]) + 1;
            }

            lnVeces = tlisDias.Count;

            if (!_llDivisaCompras || string.IsNullOrWhiteSpace(_Divisa) || _Divisa == this._lcMonedaEmpresa)
            {
                lnAux = FUNCTIONS._Round(this._Importe / lnVeces, lnDecimalesDivisa);
            }
            else
            {
                lnAux = FUNCTIONS._Round(this._ImporteDiv / lnVeces, lnDecimalesDivisa);
            }

            lnRest = 0.0M;

            for (lnContVeces = 1; lnContVeces <= lnVeces; lnContVeces++)
            {
                PrevisionPago loPrevis = new PrevisionPago();
                //Se clona la previsión para que se creen las partidas con todos los datos de la previsión original.
                loPrevis._Clonar(this);
                if (!_llDivisaCompras || string.IsNullOrWhiteSpace(_Divisa) || _Divisa == this._lcMonedaEmpresa)
                {
                    loPrevis._Importe = lnAux;
                }
                else
                {
                    loPrevis._ImporteDiv = lnAux;
                }

                loPrevis._Pendiente = lnIniciarPendiente;
                lnDecimalTotalAcum = lnDecimalTotalAcum + lnAux;
                lnIniciarPendiente++;

                llListPrev.Add(loPrevis);
            }

            lnRest = ((!_llDivisaCompras || string.IsNullOrWhiteSpace(_Divisa) || _Divisa == this._lcMonedaEmpresa) ? _Importe : _ImporteDiv) - lnDecimalTotalAcum;
            if (!_llDivisaCompras || string.IsNullOrWhiteSpace(_Divisa) || _Divisa == this._lcMonedaEmpresa)
            {
                // The rest is added in the forecast's own currency. In foreign currency this goes
                // through _ImporteDiv, so the last part's IMPORTE is recomputed from the rate.
                llListPrev[llListPrev.Count - 1]._Importe += lnRest;
            }
            else
            {
                llListPrev[llListPrev.Count - 1]._ImporteDiv += lnRest;
            }
            _Addons_Dividir(TipoExecute.After, tlisDias);

            return llListPrev;
        }

        #endregion

        #region Duplicar

        /// <summary>
        /// Método que duplica una previsión de pago y crea otra previsión de pago. 
        /// </summary>
        /// <returns>True si se ha duplicado la previsión de pago.</returns>
        public bool _Duplicar()
        {
            // Inserts a copy under the next order number, then moves this instance's NUMEREB and
            // _Codigo to that new key without reloading. With orders 1 and 2 stored and current
            // order 1, the copy gets order 3 and _Codigo ends in '|3|' followed by the pending
            // value.
            PrevisionPago loPrev = new PrevisionPago();
            bool llRt = false;

            _Addons_Duplicar(TipoExecute.Before);

            if (string.IsNullOrWhiteSpace(this._Factura) || string.IsNullOrWhiteSpace(this._Empresa) || string.IsNullOrWhiteSpace(this._Proveedor))
            {
                this.Gestionar_Mensaje("El objeto PrevisionPago no está cargado.", "_Duplicar");
                return llRt;
            }

            List<PrevisionPago> llPrevisionList = _Lista_Previsiones(EstadoPrevisiones.Todas);
            if (llPrevisionList.Any())
            {
                DateTime ldFechaEmi = Convert.ToDateTime(_Fecha_Emision);
                DateTime ldFechaVenc = Convert.ToDateTime(this._Fecha_Vencim);
                // Highest order at or above the current one. The list is sorted by order within
                // the invoice, so Last is the maximum.
                int lnNumero = llPrevisionList.Where(x => x._Numereb >= _Numereb).Select(x => x._Numereb).Last();
                loPrev._New(this._Proveedor, this._Empresa, this._Factura, lnNumero + 1, this._Pendiente, this._Importe, ldFechaEmi, ldFechaVenc, this._Divisa, this._Num_Banco, this._Banco, this._Referencia, this._Fecha_Operacion, this._Forma_Pago, this._Recc, this._Ejercicio, this._Cambio, this._ImporteDiv, this._Concepto, this._GuidFactura);  //Se duplica la previsión con los datos cargados

                this._Numereb = lnNumero + 1;
                this._Codigo = _Empresa + "|" + this._Ejercicio.ToString() + "|" + this._Proveedor + "|" + this._Factura + "|" + this._Numereb.ToString() + "|" + this._Pendiente.ToString();
                llRt = true;
            }

            _Addons_Duplicar(TipoExecute.After);
            return llRt;
        }

        #endregion

        #region DESASENTAR PAGO

        public bool _Desasentar()
        {
            // Clears the posting and payment marks and saves, then returns true whatever the save
            // gives; the entry itself is left alone. Because ASI changes, the save also drops the
            // RECC history of the old entry when RECC is set.
            _Addons_Desasentar(TipoExecute.Before);
            
            this._Asi = string.Empty;
            this._Asiento = false;

            this._Pagada = "N";
            this._Fecha_Pago = null;

            _Save();
            _Addons_Desasentar(TipoExecute.After);
            return true;
        }

        #endregion

        #region DESCONTABILDAD

        public bool _Descontabilizar(bool tlForzarDesmarcarPrevision = false)
        {
            // Undoes a payment. Forecasts in a remesa or a pagaré are refused; after that the path
            // depends on ASI. A blank ASI, or one with no entry number, only asks and unmarks. A
            // real entry is deleted when its foreign totals match this forecast, and the forecast
            // is then unmarked. These questions use FUNCTIONS._MessageBox, so _Mostrar_Mensajes
            // does not suppress them.
            bool llRt = false;
            string lcMensaje = string.Empty;

            _Addons_Descontabilizar(TipoExecute.Before, tlForzarDesmarcarPrevision);

            if (string.IsNullOrWhiteSpace(this._Factura) || string.IsNullOrWhiteSpace(this._Empresa) || string.IsNullOrWhiteSpace(this._Proveedor))
            {
                this._Mostrar_Mensajes = true;
                this.Gestionar_Mensaje("El objeto PrevisionPago no está cargado.", "_Descontabilizar");
                this._Mostrar_Mensajes = false;
                return false;
            }

            if (this._Remesa != 0)
            {
                this._Mostrar_Mensajes = true;
                this.Gestionar_Mensaje("La previsión de pago " + this._Proveedor + "/" + this._Factura.Trim() + "/" + this._Numereb + " está en la remesa número: " + this._Remesa + ", no se puede anular el pago.", "_Descontabilizar");
                this._Mostrar_Mensajes = false;
                return false;
            }

            if (!string.IsNullOrWhiteSpace(this._Num_Pag))
            {
                this._Mostrar_Mensajes = true;
                this.Gestionar_Mensaje("La previsión de pago " + this._Proveedor + "/" + this._Factura.Trim() + "/" + this._Numereb + " está en el pagaré número: " + this._Num_Pag + ", no se puede anular el pago.", "_Descontabilizar");
                this._Mostrar_Mensajes = false;
                return false;
            }

            if (!String.IsNullOrWhiteSpace(this._Asi))
            {
                Asientos loAssi;
                
                // An ASI whose entry number FUNCTIONS._Numero_Asiento reads as 0 has no entry to
                // delete. One fixed marker value skips the year check; any other such ASI paid in
                // another exercise is refused.
                if (FUNCTIONS._Numero_Asiento(this._Asi) == 0)
                {
                    if (this._Asi == "FACTURAPLUS")
                    {
                        lcMensaje = "¿ Desea anular el pago de la previsión ?";
                    }
                    else
					{
						if (_Pagada == "S")
						{
							if (_Fecha_Pago.HasValue)
							{
								if ((Convert.ToDateTime(_Fecha_Pago.ToString()).Year != Convert.ToInt32(DB.Ejercicio_EW)))
								{
									this._Mostrar_Mensajes = true;
									this.Gestionar_Mensaje("No se ha detectado el asiento de pago de la previsión del proveedor " + this._Proveedor + ", factura núm. " + this._Factura.Trim() + "/" + this._Numereb.ToString().Trim() + Environment.NewLine + " El asiento corresponde a otro ejercicio. ", "_Descontabilizar");
									this._Mostrar_Mensajes = false;
									return false;
								}
							}
						}

						lcMensaje = "La previsión de pago del proveedor " + this._Proveedor + ", factura núm. " + this._Factura.Trim() + "/" + this._Numereb.ToString().Trim() + " no está contabilizada." + Environment.NewLine + "¿ Desea anular el pago de la previsión ?";
                    }

                    if (DialogResult.Yes == FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No, true, ""))
                    {
                        _Desasentar();
                        _Addons_Descontabilizar(TipoExecute.After, tlForzarDesmarcarPrevision);
                        return true;
                    }
                }
                else
                {
                    lcMensaje = "El sistema también eliminará el asiento de la previsión de pago. " + Environment.NewLine + "¿ Desea anular el pago de la previsión ?";

                    if (DialogResult.Yes == FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No, true, ""))
                    {
                        loAssi = new Asientos(this._Asi);

                        if (loAssi._Lineas.Count > 0)
                        {
                            decimal lnDebeDiv = 0.0M;   //acumulat del debedivisa
                            decimal lnHaberDiv = 0.0M;  //acumulat del haberedivisa
                            // Tracks whether every line used this forecast's rate. A mismatch on a
                            // foreign forecast warns that a rate-difference entry may need
                            // removing by hand.
                            bool llCambio = true; //pare saber si és el mateix en totes les línies

                            foreach (AsientosLinea loLin in loAssi._Lineas)
                            {
                                lnDebeDiv = lnDebeDiv + (loLin._DebeDiv);
                                lnHaberDiv = lnHaberDiv + (loLin._HaberDiv);
                                llCambio = llCambio && (this._Cambio == loLin._Cambio);
                            }

                            if (this._Divisa != EW_GLOBAL._Empresa._Moneda && !llCambio)
                            {
                                lcMensaje = "Se han detectado diferencias de cambio, si se generó un asiento para contabilizar dichas diferencias deberá eliminarlo manualmente. ";
                                FUNCTIONS._MessageBox(lcMensaje, "Anular pago", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                            }

                            bool llBienBorrado = false;
                            // The entry is deleted only when its foreign debits equal its foreign
                            // credits and both equal this IMPORTEDIV, so an entry that also pays
                            // other forecasts is kept. An entry paying 30 and 70 has totals of
                            // 100, which differ from a forecast of 30.
                            if (lnDebeDiv == lnHaberDiv && lnDebeDiv == this._ImporteDiv)  //Sólo se puede borrar el asiento si no se ha modificado el importe un mismo asiento puede tener DH contrarios.
                            {
                                llRt = loAssi._Delete();
                                if (!llRt)
                                {
                                    // With tlForzarDesmarcarPrevision, the forecast is unmarked
                                    // even though the entry stays.
                                    llBienBorrado = tlForzarDesmarcarPrevision;
                                    this._Mostrar_Mensajes = true;
                                    Gestionar_Mensaje("No se pudo borrar el asiento de pago de la previsión del proveedor " + _Proveedor + ", factura núm. " + _Factura.Trim() + "/" + _Numereb.ToString().Trim() + ".", "_Descontabilizar");
                                    this._Mostrar_Mensajes = false;
                                }
                                else
                                {
                                    llBienBorrado = true;
                                }
                            }
                            else
                            {
                                this._Mostrar_Mensajes = true;
                                Gestionar_Mensaje("El asiento de pago de la previsión del proveedor " + _Proveedor + ", factura núm. " + _Factura.Trim() + "/" + _Numereb.ToString().Trim() + " contiene más de un pago.No se puede eliminar el asiento.", "_Descontabilizar");
                                this._Mostrar_Mensajes = false;
                                llBienBorrado = tlForzarDesmarcarPrevision;
                            }

                            if (llBienBorrado)
                            {
                                _Desasentar();
                                llRt = true;
                            }
                        }
                        else
                        {
                            this._Mostrar_Mensajes = true;
                            Gestionar_Mensaje("El asiento de la previsión de pago del proveedor " + _Proveedor + ", factura  núm. " + _Factura.Trim() + "/" + _Numereb.ToString().Trim() + " no existe.", "_Descontabilizar");
                            this._Mostrar_Mensajes = false;
                        }
                    }
                }
			}
            else
            {
                lcMensaje = "La previsión de pago del proveedor " + _Proveedor + ", factura núm. " + this._Factura.Trim() + "/" + this._Numereb.ToString().Trim() + " no está contabilizada." + Environment.NewLine + "¿ Desea anular el pago de la previsión ?";
    
                if (DialogResult.Yes == FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No, true, ""))
                {
                    _Desasentar();
                    _Addons_Descontabilizar(TipoExecute.After, tlForzarDesmarcarPrevision);
                    return true;
                }
			}
            // Paths that returned early skip the After hooks. The confirmed paths without an entry
            // run the hooks themselves before returning true.
            _Addons_Descontabilizar(TipoExecute.After, tlForzarDesmarcarPrevision);
            return llRt;
        }
        #endregion
        #endregion

        #region Metodos Publicos

        public string _Validar_Cuentas_Bancarias(string tcCuenta)
        {
            // Accepts an account whose first two characters match the first two of the company
            // bank setting, of CODCOM's CTAPUENTE or of its EFEC_DTO, and then returns an empty
            // string; otherwise it returns 'La cuenta no existe '. Account 5720001 passes against
            // a bank setting starting with 57. Only the first CODCOM row is read.
            string lcReturn = "";
            bool llBanco = false;
            
            //buscar si hay valor para la empresa
            string lcPossEmpresa = _GetVariable(KeyDiccionarioVariables.wc_banco).ToString().Trim();

            //bupueden existir de cualquier otro tipo declarado en los efectos
            string lcPossPuente = "";
            string lcPossDto = "";

            string lcTomarDatos = tcCuenta.ToString().Substring(0, 2);

            //Hay banco de empresa
            if (!string.IsNullOrWhiteSpace(lcPossEmpresa))
            {
                lcPossEmpresa = lcPossEmpresa.ToString().Substring(0, 2);
                if (lcTomarDatos.Contains(lcPossEmpresa))
                {
                    llBanco = true;
                }
            }

            DataTable loTemp = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "CODCOM"), ref loTemp);

            //Hay cuenta puente
            lcPossPuente = loTemp.Rows.Count > 0 ? Convert.ToString(loTemp.Rows[0]["ctapuente"]) : "";
            if (!string.IsNullOrWhiteSpace(lcPossPuente))
            {
                lcPossPuente = lcPossPuente.ToString().Substring(0, 2);
                if (lcTomarDatos.Contains(lcPossPuente))
                {
                    llBanco = true;
                }
            }

            lcPossDto = loTemp.Rows.Count > 0 ? Convert.ToString(loTemp.Rows[0]["Efec_dto"]) : "";
            if (!string.IsNullOrWhiteSpace(lcPossDto))
            {
                lcPossDto = lcPossDto.ToString().Substring(0, 2);
                if (lcTomarDatos.Contains(lcPossDto))
                {
                    llBanco = true;
                }
            }

            if (!llBanco)
            {
                lcReturn = "La cuenta no existe ";
            }
            return lcReturn;
        }

        #region METODOS PUBLICOS

        /// <summary>
        /// Metodo para marcar pagada una previsión.
        /// Esta funcionalidad se utiliza para pagar la previsión por que notienen suficiente saldo en la cuenta.
        /// </summary>
        /// <returns>Retorna positivo o negativo de un (error="")  operación.</returns>
        public bool _Perdonar()
        {
            // Marks the forecast paid without a journal entry. An already paid forecast returns
            // false, and a RECC forecast only gets a message and returns true. Otherwise the user
            // confirms, frmPago supplies the bank and date, and OK saves PAGADA 'S'. Past the
            // first check it returns true whether or not anything was saved.
            string lcMessage = string.Empty;

            _Addons_Perdonar(TipoExecute.Before);

            if (this._Pagada == "S")
            {
                Gestionar_Mensaje("La previsión ya está pagada.", "_Perdonar");
                return false;
            }

            if (this._Recc)
            {
                Gestionar_Mensaje("Esta previsión corresponde a una factura acogida a RECC. No es posible marcarla como pagada sin contabilizarla.", "_Perdonar");
                return true;
            }

            // Both branches give a pagaré warning; the wl_Contaplus setting only picks the shorter
            // text. Without a pagaré, the general warning below is used.
            if (System.Convert.ToBoolean(_GetVariable(KeyDiccionarioVariables.wl_Contaplus)))
            {
                if (!string.IsNullOrWhiteSpace(this._Num_Pag))
                {
                    lcMessage = "La previsión está incluida en el pagaré nº " + this._Num_Pag.Trim() + Environment.NewLine + Environment.NewLine + "¿ Desea dar como pagada esta previsión ?";
                }
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(this._Num_Pag))
                {
                    lcMessage = "La previsión está incluida en el pagaré nº " + this._Num_Pag.Trim() + Environment.NewLine + Environment.NewLine + "IMPORTANTE: la previsión no se contabilizará. " + Environment.NewLine + "Por tanto no se tendrá registro de esta previsión " + Environment.NewLine + "en asientos ni en el extracto para este proveedor " + Environment.NewLine + Environment.NewLine + "¿ Desea dar como pagada esta previsión ?";
                }
            }

            if (string.IsNullOrWhiteSpace(lcMessage))
            {
                lcMessage = "IMPORTANTE: La previsión no se contabilizará. " + Environment.NewLine + "Por tanto no se tendrá registro de esta previsión en asientos ni en el extracto para este proveedor. " + Environment.NewLine + "¿ Desea dar como pagada esta previsión ? ";
            }

            if (!string.IsNullOrWhiteSpace(lcMessage))
            {
                if (DialogResult.Yes == FUNCTIONS._MessageBox(lcMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No, true, ""))
                {
                    frmPago loFrm = new frmPago(this._Proveedor, false, this, this._Banco, true, this._Fecha_Vencim);
                    loFrm._ShowDialog();

                    if (loFrm.DialogResult == DialogResult.OK)
                    {
                        this._Banco = loFrm._Banco;
                        this._Fecha_Pago = Convert.ToDateTime(loFrm._Fecha);
                        this._Pagada = "S";
                        this._Save();
                    }
                }
            }
            _Addons_Perdonar(TipoExecute.After);
            return true;
        }

        public List<PrevisionPago> _Lista_Previsiones(EstadoPrevisiones tcEstadoPrevision = EstadoPrevisiones.Todas)
        {
            // Each row builds a new instance through the keyed constructor, which loads it from
            // the table again, so N matches cost N loads. The filters come from this instance's
            // own fields.
            DataTable loTemp = new DataTable();
            List<PrevisionPago> llPrevisionList = new List<PrevisionPago>();

            if (Consultar_Previsiones(tcEstadoPrevision, ref loTemp))
            {
                foreach (DataRow loDr in loTemp.Rows)
                {
                    var loEmpresa = Convert.ToString(loDr["empresa"]);
                    var loProveedor = Convert.ToString(loDr["proveedor"]);
                    var loFactura = Convert.ToString(loDr["factura"]);
                    var loNumereb = Convert.ToInt32(loDr["numereb"]);
                    var loPendiente = Convert.ToInt32(loDr["pendiente"]);
                    var loPeriodo = Convert.ToInt32(loDr["periodo"]);
                    var loDivisa = Convert.ToString(loDr["divisa"]);

                    var loPrevision = new PrevisionPago(loEmpresa, loProveedor, loFactura, loNumereb, loPendiente, loPeriodo, loDivisa);
                    llPrevisionList.Add(loPrevision);
                }
            }
            return llPrevisionList;
        }

        #region metodo interface IPrevisionPagoRECC

        public bool _SaveHistoricoCambioCierre()
        {
            // Records a TIPO 1 snapshot of rate and amount in GESTION.PREVI_CIERRE.
            // _DeleteHistoricoCambioCierre removes it by the same key, and _Delete calls that
            // method.
            bool llReturn = DB.SQLExec($"INSERT INTO {DB.SQLDatabase("GESTION", "PREVI_CIERRE")} (TIPO, EMPRESA , PERIODO , FACTURA , ORDEN, PENDIENTE , DIVISA, PROVECLIEN, CAMBIO, IMPORTE) VALUES (1, {DB.SQLString(_Empresa)}, {_Ejercicio}, {DB.SQLString(_Factura)}, {DB.SQLString(_Numereb)}, {DB.SQLString(_Pendiente)}, {DB.SQLString(_Divisa)}, {DB.SQLString(_Proveedor)}, {DB.SQLString(_Cambio)}, {DB.SQLString(_Importe)}); ");
            
            return llReturn;
        }

        public bool _DeleteHistoricoCambioCierre()
        {
            bool llReturn = DB.SQLExec($"DELETE FROM {DB.SQLDatabase("GESTION", "PREVI_CIERRE")}  WHERE TIPO = 1 AND PERIODO = {_Ejercicio} AND EMPRESA = {DB.SQLString(_Empresa)} AND FACTURA = {DB.SQLString(_Factura)} AND ORDEN = {DB.SQLString(_Numereb)}  AND PENDIENTE ={DB.SQLString(_Pendiente)}");
            
            return llReturn;
        }

		#endregion

		/// <summary>
		/// All four overloads pass to newPrev. They differ only in whether a reference comes before
		/// the operation date and whether the GUID follows that date directly or comes last; the
		/// overloads without a reference insert an empty one.
		/// </summary>
		public void _New(string tcProveedor, string tcEmpresa, string tcFactura, int tnOrden, int tnPendiente, decimal tnImporte, DateTime tdEmision, DateTime tdVencim, string tcMoneda, int tnNum_Banco, string tcBanco, DateTime? tdFecha_Oper, string tcFpago = "", bool tlRecc = false, int tnPeriodo = 0, decimal tnCambio = 1.0m, decimal tnImporteDiv = 0.0m, string lcConcepto = "", string tcGuidFactura = "")
		{
			newPrev(tcProveedor, tcEmpresa, tcFactura, tnOrden, tnPendiente, tnImporte, tdEmision, tdVencim, tcMoneda, tnNum_Banco, tcBanco, tdFecha_Oper, tcFpago, tlRecc, tnPeriodo, tnCambio, tnImporteDiv, lcConcepto, "", tcGuidFactura);
		}

		public void _New(string tcProveedor, string tcEmpresa, string tcFactura, int tnOrden, int tnPendiente, decimal tnImporte, DateTime tdEmision, DateTime tdVencim, string tcMoneda, int tnNum_Banco, string tcBanco, DateTime? tdFecha_Oper, string tcGuidFactura, string tcFpago = "", bool tlRecc = false, int tnPeriodo = 0, decimal tnCambio = 1.0m, decimal tnImporteDiv = 0.0m, string lcConcepto = "")
		{
			newPrev(tcProveedor, tcEmpresa, tcFactura, tnOrden, tnPendiente, tnImporte, tdEmision, tdVencim, tcMoneda, tnNum_Banco, tcBanco, tdFecha_Oper, tcFpago, tlRecc, tnPeriodo, tnCambio, tnImporteDiv, lcConcepto, "", tcGuidFactura);
		}

		public void _New(string tcProveedor, string tcEmpresa, string tcFactura, int tnOrden, int tnPendiente, decimal tnImporte, DateTime tdEmision, DateTime tdVencim, string tcMoneda, int tnNum_Banco, string tcBanco, string tcReferencia,  DateTime? tdFecha_Oper, string tcFpago = "", bool tlRecc = false, int tnPeriodo = 0, decimal tnCambio = 1.0m, decimal tnImporteDiv = 0.0m, string lcConcepto = "", string tcGuidFactura = "")
		{
			newPrev(tcProveedor, tcEmpresa, tcFactura, tnOrden, tnPendiente, tnImporte, tdEmision, tdVencim, tcMoneda, tnNum_Banco, tcBanco, tdFecha_Oper, tcFpago, tlRecc, tnPeriodo, tnCambio, tnImporteDiv, lcConcepto, tcReferencia, tcGuidFactura);
		}

		public void _New(string tcProveedor, string tcEmpresa, string tcFactura, int tnOrden, int tnPendiente, decimal tnImporte, DateTime tdEmision, DateTime tdVencim, string tcMoneda, int tnNum_Banco, string tcBanco, string tcReferencia, DateTime? tdFecha_Oper, string tcGuidFactura, string tcFpago = "", bool tlRecc = false, int tnPeriodo = 0, decimal tnCambio = 1.0m, decimal tnImporteDiv = 0.0m, string lcConcepto = "")
		{
			newPrev(tcProveedor, tcEmpresa, tcFactura, tnOrden, tnPendiente, tnImporte, tdEmision, tdVencim, tcMoneda, tnNum_Banco, tcBanco, tdFecha_Oper, tcFpago, tlRecc, tnPeriodo, tnCambio, tnImporteDiv, lcConcepto, tcReferencia, tcGuidFactura);
		}

		private void newPrev(string tcProveedor, string tcEmpresa, string tcFactura, int tnOrden, int tnPendiente, decimal tnImporte, DateTime tdEmision, DateTime tdVencim, string tcMoneda, int tnNum_Banco, string tcBanco, DateTime? tdFecha_Oper, string tcFpago = "", bool tlRecc = false, int tnPeriodo = 0, decimal tnCambio = 1.0m, decimal tnImporteDiv = 0.0m, string lcConcepto = "", string tcReferencia = "", string tcGuidFactura = "")
		{
			bool llRetorno = false;
			DataTable ldtPrev = new DataTable();
			_Addons_New(TipoExecute.Before, tcProveedor, tcEmpresa, tcFactura, tnOrden, tnPendiente, tnImporte, tdEmision, tdVencim, tcMoneda, tnNum_Banco, tcBanco, tdFecha_Oper, tcFpago, tlRecc, tnPeriodo, tnCambio, tnImporteDiv, lcConcepto);
			// A period of 0 takes the session year.
			int lnAny = tnPeriodo == 0 ? Convert.ToInt16(_GetVariable(KeyDiccionarioVariables.wc_any)) : tnPeriodo;

			_DescargarDatos();

			// An existing row with the full key is not overwritten. No insert happens, but the
			// instance still loads that row below.
			llRetorno = DB.SQLExec("select empresa,periodo,factura from " + DB.SQLDatabase("comunes", "previs") + " where empresa=" + DB.SQLString(tcEmpresa) + " and proveedor=" + DB.SQLString(tcProveedor) + " and factura=" + DB.SQLString(tcFactura) + " and numereb=" + DB.SQLString(tnOrden) + " and pendiente=" + DB.SQLString(tnPendiente) + " and periodo=" + DB.SQLString(lnAny), ref ldtPrev);

			if (llRetorno)
			{
				if (ldtPrev.Rows.Count == 0)
				{
					DataTable ldtPrev_Concepto = new DataTable();
					// A non-blank concept on order 1 with the same PENDIENTE replaces the concept
					// passed in, so later instalments inherit it. The After hook then sees the
					// replaced concept, while the Before hook saw the argument.
					DB.SQLExec("select empresa,periodo,factura,concepto from " + DB.SQLDatabase("comunes", "previs") + " where empresa=" + DB.SQLString(tcEmpresa) + " and proveedor=" + DB.SQLString(tcProveedor) + " and factura=" + DB.SQLString(tcFactura) + " and numereb=" + DB.SQLString(1) + " and pendiente=" + DB.SQLString(tnPendiente) + " and periodo=" + DB.SQLString(lnAny), ref ldtPrev_Concepto);
					if (ldtPrev_Concepto != null && ldtPrev_Concepto.Rows.Count > 0 && !string.IsNullOrWhiteSpace(ldtPrev_Concepto.Rows[0]["Concepto"].ToString()))
					{
						lcConcepto = ldtPrev_Concepto.Rows[0]["Concepto"].ToString().Trim();
					}

					// New rows start unpaid and unposted (PAGADA 'N', ASIENTO 0, empty ASI) and
					// carry this instance's user stamp; a null operation date is written as SQL
					// null.
					llRetorno = DB.SQLExec("insert into " + DB.SQLDatabase("comunes","previs") + " (usuario,empresa,periodo,factura,numereb,pendiente,proveedor,tipopag,divisa,cambio, num_banco, banco, importe, importediv, emision, vencim, fec_oper, recc, pagada, asiento, asi, concepto, referencia, invoiceid) values ( " + DB.SQLString(this._lcUsuario) + ", " + DB.SQLString(tcEmpresa) + ", " + DB.SQLString(lnAny) + ", " + DB.SQLString(tcFactura) + ", " + DB.SQLString(tnOrden) + ", " + DB.SQLString(tnPendiente) + ", " + DB.SQLString(tcProveedor) + "," + DB.SQLString(tcFpago) + "," + DB.SQLString(tcMoneda) + "," + DB.SQLString(tnCambio) + "," + DB.SQLString(tnNum_Banco) + "," + DB.SQLString(tcBanco) + "," + DB.SQLString(tnImporte) + "," + DB.SQLString(tnImporteDiv) + "," + DB.SQLString(tdEmision) + "," + DB.SQLString(tdVencim) + "," + (tdFecha_Oper != null ? DB.SQLString(tdFecha_Oper) : "null") + "," + DB.SQLString(tlRecc) + "," + DB.SQLString("N") + "," + DB.SQLString(0) + "," + DB.SQLString("") + "," + DB.SQLString(lcConcepto) + "," + DB.SQLString(tcReferencia) + "," + DB.SQLString(tcGuidFactura) + ")");

					if (!llRetorno)
					{
						this.Gestionar_Mensaje("Error en la consulta INSERT para actualizar registro PREVIS.", "_New");
					}
				}
			}
			else
			{
				this.Gestionar_Mensaje("Error en la consulta SELECT para comprobar la existencia registro PREVIS.", "_New");
			}

			// After a successful check or insert, the key is assigned and _Load reads the row.
			// _Factura is set last, so EMPRESA gets the session company.
			if (llRetorno)
			{
				this._Numereb = tnOrden;
				this._Pendiente = tnPendiente;
				this._Empresa = tcEmpresa;
				this._Proveedor = tcProveedor;
				this._Ejercicio = lnAny;
				this._Factura = tcFactura; //Rellena campo empresa
				this._Load();
			}

			_Addons_New(TipoExecute.After, tcProveedor, tcEmpresa, tcFactura, tnOrden, tnPendiente, tnImporte, tdEmision, tdVencim, tcMoneda, tnNum_Banco, tcBanco, tdFecha_Oper, tcFpago, tlRecc, tnPeriodo, tnCambio, tnImporteDiv, lcConcepto);
		}
		#endregion
		#endregion

		public bool _Revisar_Exportar()
		{
			// Resets the export date of the delivery notes behind this invoice, in the forecast's
			// exercise. For each C_ALBCOM row of the company, supplier and invoice whose EXPORTAR
			// is not null, every note with that number for the supplier gets the fixed minimum
			// date. The result is that of the last update, or false when none ran.
			var lnResult = false;
			DataTable ltTemp1 = new DataTable();
			DataTable ltTemp2 = new DataTable();

			string[] loJointArray = new string[1];
			var lcNumero = string.Empty;
			var ldData = new DateTime(1899, 1, 1); // Fecha mínima

			string lcSql = string.Concat("select numero, exportar from ", DB.SQLDatabase("", "c_albcom"), " where empresa = ", DB.SQLString(_Empresa), " and proveedor = ", DB.SQLString(_Proveedor), " and factura = ", DB.SQLString(_Factura));
			loJointArray[0] = Convert.ToString(this._Ejercicio).Trim();

			if (DB.SQLExecEjer(lcSql, ref ltTemp1, loJointArray))
			{
				foreach (DataRow loL in ltTemp1.Rows)
				{
					if (loL["exportar"] != DBNull.Value)
					{
						lcNumero = Convert.ToString(loL["numero"]);
						lnResult = DB.SQLExecEjer(string.Concat("update ", DB.SQLDatabase("", "c_albcom"), " set exportar = ", DB.SQLString(ldData), " where empresa = ", DB.SQLString(_Empresa), " and numero = ", DB.SQLString(lcNumero), " and proveedor = ", DB.SQLString(_Proveedor)), ref ltTemp2, loJointArray);
					}
				}
			}
			return lnResult;
		}

		/// <summary>
		/// Mira si la previsión existe en la base de datos.
		/// </summary>
		/// <param name="tcEmpresa">Variable que recibe la empresa donde se refiere.</param>
		/// <param name="tcProveedor">Variable que recibe el proveedor donde se refiere.</param>
		/// <param name="tcFactura">Variable que recibe la factura donde se refiere.</param>
		/// <param name="tcPeriodo">Variable que recibe el periodo donde se refiere.</param>
		/// <returns>La previsión existe en la base de datos SI o NO.</returns>
		public bool ExistePrevision(string tcEmpresa, string tcProveedor, string tcFactura, int tcPeriodo)
        {
            var lnResult = false;
			// The invoice is trimmed and left-padded with spaces to the wn_factcompra length:
			// '123' with length 10 becomes seven spaces followed by '123'. Only order 1 is looked
			// for.
			int lnLenCampo = Convert.ToInt32(_GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra));

            DataTable ldtTemp = new DataTable();
            DB.SQLExec("Select empresa, periodo, proveedor, factura, numereb, pendiente, divisa From " + DB.SQLDatabase("comunes", "previs") + " where empresa =" + DB.SQLString(tcEmpresa) + " and proveedor =" + DB.SQLString(tcProveedor) + " and factura =" + DB.SQLString(tcFactura.Trim().PadLeft(lnLenCampo), 0, ' ', false) + " and numereb = '1' and periodo =" + DB.SQLString(tcPeriodo), ref ldtTemp);
            if (ldtTemp.Rows.Count > 0)
            {
                lnResult = true;
            }
            return lnResult;
        }
        
        /// <summary>
        /// Mira si la previsión existe en la base de datos.
        /// </summary>
        /// <param name="tcEmpresa">Variable que recibe la empresa donde se refiere.</param>
        /// <param name="tcProveedor">Variable que recibe el proveedor donde se refiere.</param>
        /// <param name="tcFactura">Variable que recibe la factura donde se refiere.</param>
        /// <param name="tcPeriodo">Variable que recibe el periodo donde se refiere.</param>
        /// <param name="numereb">Variable que recibe el numero de vencimiento.</param>
        /// <returns>La previsión existe en la base de datos SI o NO.</returns>
        public bool ExistePrevision(string tcEmpresa, string tcProveedor, string tcFactura, int tcPeriodo, out int numereb)
        {
            var lnResult = false;
            // Looks through all orders for a row whose PENDIENTE Convert.ToBoolean reads as false,
            // which for a number means 0, and returns that row's order. When none is found it
            // returns false with order 1.
            numereb = 1;
			int lnLenCampo = Convert.ToInt32(_GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra));

			DataTable ldtTemp = new DataTable();
            DB.SQLExec("Select empresa, periodo, proveedor, factura, numereb, pendiente, divisa From " + DB.SQLDatabase("comunes", "previs") + " where empresa =" + DB.SQLString(tcEmpresa) + " and proveedor =" + DB.SQLString(tcProveedor) + " and factura =" + DB.SQLString(tcFactura.Trim().PadLeft(lnLenCampo)) + " and periodo =" + DB.SQLString(tcPeriodo), ref ldtTemp);
            if (ldtTemp.Rows.Count > 0)
            {
                foreach(DataRow ldrow in ldtTemp.Rows)
                {
                    if (Convert.ToBoolean(ldrow["pendiente"]) == false)
                    {
                        lnResult = true;
                        numereb = Convert.ToInt32(ldrow["numereb"]);
                        break;
                    }
                }
            }
            return lnResult;
        }

        /// <summary>
        /// Obtiene la fecha de inicio y fin del ejercicio que le pasamos por parámetros.
        /// </summary>
        /// <param name="ejercicio">Las fechas del ejercicio que quieras obtener.</param>
        /// <returns></returns>
        public ArrayList FechasEjercicio(string ejercicio)
        {
            // Returns PERIODOINI and PERIODOFIN as stored, or an empty list when the exercise has
            // no row. GestionarAsientoFueraEjercicio calls the data-access object's
            // FechasEjercicio, not this one.
            ArrayList loFechasEj = new ArrayList();
            DataTable loDt = new DataTable();

            DB.SQLExec("SELECT PERIODOINI, PERIODOFIN FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE [ANY]=" + DB.SQLString(ejercicio), ref loDt);
            if (loDt != null && loDt.Rows.Count > 0)
            {
                loFechasEj.Add(loDt.Rows[0]["PERIODOINI"]);
                loFechasEj.Add(loDt.Rows[0]["PERIODOFIN"]);
            }

            return loFechasEj;
        }

		/// <summary>
		/// Método que crea, actualiza o borra el histórico de Criterio de Caja para las facturas acogidas
		/// </summary>   
		private void SaveCriterioCaja()
		{
			// Acts only when ASI has changed since the last sync. For RECC forecasts, a cleared
			// ASI deletes the history of the old entry, and a new ASI saves it, flagged partial
			// during a split. The snapshot is updated even when RECC is off, so turning RECC on
			// later does not replay earlier changes.
			if (_cOldAsi != _Asi)
			{
				if (this._Recc)
				{
					var llReturn = true;
					var lcAsi = _cOldAsi;
					CriterioCaja loCriterioCaja = new CriterioCaja();

					if (string.IsNullOrWhiteSpace(_Asi))
					{
						llReturn = loCriterioCaja._Delete(this, lcAsi);
					}
					else
					{
						llReturn = loCriterioCaja._Save(this, _lPagoParcial);
					}

					if (!llReturn && !String.IsNullOrWhiteSpace(loCriterioCaja._Mensaje_Error))
					{
						Gestionar_Mensaje(loCriterioCaja._Mensaje_Error);
					}
				}
				this._cOldAsi = _Asi;
			}
		}

		public override void _New(string tcCodigo = "")
		{
			// Defaults for a new record: company currency, rate 1, the current user stamp and
			// unpaid. DIVISA is set before CAMBIO, so any rate the _Divisa setter computes is then
			// overwritten with 1.
			_Divisa = _lcMonedaEmpresa;
			_Cambio = 1.0M;
			_Usuario = _lcUsuario;
			_Pagada = "N";
			base._New(tcCodigo);
        }

        public override bool _Save()
        {
			bool llReturn = false;
			// The PREVIOBS observation row and the RECC sync happen only after the base save
			// succeeds. Any failed step makes the result false, and the RECC history is touched
			// only when every earlier step succeeded.
			llReturn = base._Save();
			if (llReturn)
			{
				DataTable ldt = new DataTable();
				llReturn = DB.SQLExec("select empresa, periodo, factura from " + DB.SQLDatabase("comunes", "previobs") + " where empresa=" + DB.SQLString(this._Empresa) + " and periodo=" + DB.SQLString(this._Ejercicio) + " and proveclien=" + DB.SQLString(this._Proveedor) + " and factura=" + DB.SQLString(this._Factura) + " and orden=" + DB.SQLString(this._Numereb) + " and pendiente=" + DB.SQLString(this._Pendiente), ref ldt);
				if (llReturn)
				{
					if (ldt.Rows.Count > 0)
					{
						llReturn = DB.SQLExec("update " + DB.SQLDatabase("comunes", "previobs") + " set observacio=" + DB.SQLString(this._Observacion) + " where empresa=" + DB.SQLString(this._Empresa) + " and periodo=" + DB.SQLString(this._Ejercicio) + " and proveclien=" + DB.SQLString(this._Proveedor) + " and factura=" + DB.SQLString(this._Factura) + " and orden=" + DB.SQLString(this._Numereb) + " and pendiente=" + DB.SQLString(this._Pendiente));

						if (!llReturn)
						{
							this.Gestionar_Mensaje("Error en la consulta UPDATE para actualizar registro PREVIOBS.", "_Save");
						}
					}
					else
					{
						// The stored user is used when present, otherwise this instance's stamp.
						string lcUsaurio = string.IsNullOrWhiteSpace(this._Usuario) ? this._lcUsuario : this._Usuario;

                        llReturn = DB.SQLExec("insert into " + DB.SQLDatabase("comunes", "previobs") + " (usuario,empresa,periodo,factura,orden,pendiente,observacio,proveclien) values ( " + DB.SQLString(lcUsaurio) + ", " + DB.SQLString(this._Empresa) + ", " + DB.SQLString(this._Ejercicio) + ", " + DB.SQLString(this._Factura) + ", " + DB.SQLString(this._Numereb) + ", " + DB.SQLString(this._Pendiente) + ", " + DB.SQLString(this._Observacion) + ", " + DB.SQLString(this._Proveedor) + " ) ");

						if (!llReturn)
						{
							this.Gestionar_Mensaje("Error en la consulta INSERT para actualizar registro PREVIOBS.", "_Save");
						}
					}
				}
				else
				{
					this.Gestionar_Mensaje("Error en la consulta SELECT para comprobar la existencia registro PREVIOBS.", "_Save");
				}
			}
			if (llReturn)
				SaveCriterioCaja(); // Método que crea, actualiza o borra el histórico de Criterio de Caja para las facturas acogidas
			
			return llReturn;
		}

		public override bool _Delete()
		{
			// The PREVI_CIERRE history row is deleted only when the base delete succeeded. A
			// failure there returns false even though the base delete reported success.
			var llDelete = base._Delete() && _DeleteHistoricoCambioCierre();
			return llDelete;
		}

		public override void _Load()
		{
            DataTable ltTemp2 = new DataTable();
            // The screen name is set before the base load.
            _Pantalla = "PREV_PAG";
			base._Load();

			// Keeps the supplier object in step with the loaded supplier: it is created when
			// missing and recoded when different.
			if (!String.IsNullOrWhiteSpace(this._Proveedor))
			{
				if (this._oProveedor == null)
				{
					Proveedor loPro = new Proveedor(this._Proveedor);
					this._oProveedor = loPro;
				}
				else if (this._oProveedor._Codigo != this._Proveedor)
				{
					this._oProveedor._Codigo = this._Proveedor;
				}
			}

			// The observation is cleared first, so a record without a PREVIOBS row never keeps the
			// previous record's text.
			_Observacion = "";
			if (!string.IsNullOrWhiteSpace(this._Empresa) && !string.IsNullOrWhiteSpace(this._Factura))
			{
				var llRet = DB.SQLExec(" select p.observacio"
					+ "  from " + DB.SQLDatabase("comunes", "previobs") + " p"
					+ "  where p.empresa=" + DB.SQLString(this._Empresa)
					+ "  and p.periodo=" + DB.SQLString(this._Ejercicio)
					+ "  and p.proveclien=" + DB.SQLString(this._Proveedor)
					+ "  and p.factura=" + DB.SQLString(this._Factura)
					+ "  and p.orden=" + DB.SQLString(this._Numereb)
					+ "  and p.pendiente=" + DB.SQLString(this._Pendiente), ref ltTemp2);
				this._Observacion = "";
				if (llRet && ltTemp2.Rows.Count > 0)
				{
					this._Observacion = Convert.ToString(ltTemp2.Rows[0]["observacio"]);
				}

				Comprobar_GuidFactura();
			}
			// Snapshot of ASI at load; SaveCriterioCaja compares against it on the next save.
			_cOldAsi = _Asi;
		}

		[ExcludeFromCodeCoverage]
		private void Comprobar_GuidFactura()
		{
			// Fills a blank INVOICEID. When the forecast's exercise is among
			// FUNCTIONS._GetEjercicios, it looks first in the purchase invoice and then in the
			// journal entries for the invoice; failing both, it uses a new GUID. The value is only
			// assigned through _GuidFactura, and nothing is saved by this method.
			if (string.IsNullOrWhiteSpace(_GuidFactura))
			{
				var lcSql = string.Empty;
				DataTable loDt = new DataTable();
				string[] loJointArray = new string[1];
				loJointArray[0] = Convert.ToString(_Ejercicio).Trim();
				var loList = FUNCTIONS._GetEjercicios();
				if(loList.Count > 0 && loList.Contains(loJointArray[0]))
				{
					lcSql = "SELECT invoiceid FROM " + DB.SQLDatabase("", "c_factucom") + " WHERE empresa = " + DB.SQLString(this._Empresa) + " AND proveedor = " + DB.SQLString(this._Proveedor) + " AND numero = " + DB.SQLString(_Factura);
					if (DB.SQLExecEjer(lcSql, ref loDt, loJointArray) && loDt.Rows.Count > 0)
					{
						_GuidFactura = Convert.ToString(loDt.Rows[0]["invoiceid"]);
					}
					else
					{
						loDt.Clear();
						lcSql = "SELECT invoiceid FROM " + DB.SQLDatabase("", "asientos") + " WHERE empresa = " + DB.SQLString(this._Empresa) + " AND proveedor = " + DB.SQLString(this._Proveedor) + " AND factura = " + DB.SQLString(_Factura);
						if (DB.SQLExecEjer(lcSql, ref loDt, loJointArray) && loDt.Rows.Count > 0)
						{
							_GuidFactura = Convert.ToString(loDt.Rows[0]["invoiceid"]);
						}
					}
				}

				if (string.IsNullOrWhiteSpace(_GuidFactura))
				{
					_GuidFactura = Guid.NewGuid().ToString();
				}

				FUNCTIONS._DisposeDatatable(loDt);
			}
		}

		#region Métodos privados
		public override string _MultiClave_To_String()
		{
			// Replaces the sixth '|' part of the base key with the lowest PENDIENTE that has a
			// user stamp, when one exists and the key has exactly six parts. 'E|Y|S|F|2|5' becomes
			// 'E|Y|S|F|2|1' when part 1 is the lowest stored.
			string lcMulticlave = base._MultiClave_To_String();

			int lnPendiente;
			if (ObtenerPendientePrevision(_Empresa, _Proveedor, _Factura, _Ejercicio, _Numereb, out lnPendiente))
			{
				string[] lcClave = lcMulticlave.Split(new char[] { '|' });
				if (lcClave.Count() == 6)
				{
					lcClave[5] = Convert.ToString(lnPendiente);
					lcMulticlave = String.Join("|", lcClave);
				}

			}
			return lcMulticlave;
		}

		public override bool _MultiClave_Completa()
		{
			// Every _Clave field must be in _lisCampos with a new value: PENDIENTE zero or more,
			// PERIODO and NUMEREB above zero, and any other part non-blank. Once a field fails,
			// later fields cannot make the result true again, so PENDIENTE 0 passes while NUMEREB
			// 0 fails the whole key.
			var llOk = true;
			var lcClaveCamps = _Clave.Split(new char[] { ',' });

			foreach (string lcKeySubCamp in lcClaveCamps)
			{
				if (_lisCampos.ContainsKey(lcKeySubCamp))
				{
					switch (lcKeySubCamp.ToUpper().Trim())
					{
						case "PENDIENTE":
							if (llOk && _lisCampos[lcKeySubCamp]._NewVal != null)
								llOk = Convert.ToInt32(_lisCampos[lcKeySubCamp]._NewVal) >= 0;
							else
								llOk = false;
							break;
						case "PERIODO":
						case "NUMEREB":
							if (llOk && _lisCampos[lcKeySubCamp]._NewVal != null)
								llOk = Convert.ToInt32(_lisCampos[lcKeySubCamp]._NewVal) > 0;
							else
								llOk = false;
							break;
						default: //Campos Char(##) que actúan de Clave
							if (llOk && _lisCampos[lcKeySubCamp]._NewVal != null)
								llOk = !string.IsNullOrWhiteSpace(_lisCampos[lcKeySubCamp]._NewVal.ToString());
							else
								llOk = false;
							break;

					}
				}
				else
				{
					llOk = false;
				}
			}
			return llOk;
		}
		#endregion

		#region Métodos virtuales -> Show(), ShowRequest(), ShowReports()
		/// <summary>
		///  Muestra diferentes formularios, enlaces, mantenimientos y recursos que giran entorno a la clase PrevisionPago
		/// </summary>
		public virtual void _Show()
		{
			// The open-in value picks the form. 0 or 1 opens the external PREV_PAG form with
			// supplier, invoice, order and emission date; 2 uses the base maintenance; any other
			// value opens nothing.
			int lnAbrirEn = ExtensionesFUNCTIONS.__Abrir_Formulario_En(new btPrevisionProveedor());
			if (lnAbrirEn == 0 || lnAbrirEn == 1)
			{
				object[] laJoint = { _Proveedor, _Factura, _Numereb, _Fecha_Emision };
				NETVFP._Abrir_Formulario_VFP("PREV_PAG", laJoint);
			}
			else if (lnAbrirEn == 2)
			{
				base._Show();
			}
		}

        /// <summary>
        /// Muestra el formulario de recibos (vencimiento) de la previsión
        /// </summary>
        public virtual void _Show_Recibos()
        {
            DataTable loTable = new DataTable();
            DataRow loRow = null;
            // Lists the orders of the invoice whose emission year equals the period, also filtered
            // by DOCCARGO when a document is set. A single row only gets a notice. Several rows
            // open a picker, and the chosen order becomes the current key through _Codigo, using
            // the lowest stored part of that order when one exists.
            String lcSql = " SELECT FACTURA,NUMEREB AS RECIBO,VENCIM AS VENCIMIENTO, DIVISA, IMPORTE, IMPORTEDIV, BANCO " +
               " FROM " + DB.SQLDatabase("COMUNES", "PREVIS") +
               " WHERE EMPRESA = " + DB.SQLString(_Empresa) +
               " AND PROVEEDOR = " + DB.SQLString(_Proveedor) +
               " AND FACTURA = " + DB.SQLString(_Factura) +
               " AND YEAR(EMISION) = " + DB.SQLString(_Ejercicio);

            if (_Documento != null)
            {
                lcSql += " AND DOCCARGO = " + DB.SQLString(_Documento);
            }
            
            DB.SQLExec(lcSql, ref loTable);

            // Exactly one row, or a null table, gives the notice; an empty result still opens the
            // picker with no rows.
            if (loTable == null || loTable.Rows.Count == 1)
            {
                using (FormBase loForm = new FormBase())
                {
                    loForm._MessageBox("La previsión seleccionada, únicamente dispone de un recibo.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
            else
            {
                Seleccionar Seleccionar = new Seleccionar();
                Seleccionar._Titulo = "Seleccionar recibo";
                Seleccionar._Boto_Aceptar = true;
                Seleccionar._Width = 645;
                Seleccionar._Height = 400;
                Seleccionar._ReadOnly = false;
                Seleccionar._Solo_lectura = true;
                Seleccionar._Redimensionable = false;
                Seleccionar._DataTable = loTable;

                // In company currency the foreign columns are dropped; otherwise column 5,
                // IMPORTEDIV, gets the currency symbol in its caption.
                if (this._Divisa == EW_GLOBAL._Moneda._Codigo)
                {
                    Seleccionar._DataTable.Columns.Remove("DIVISA");
                    Seleccionar._DataTable.Columns.Remove("IMPORTEDIV");
                }
                else
                    Seleccionar._DataTable.Columns[5].Caption = "IMPORTE (" + Divisa._ObtenerSimboloDivisa(this._Divisa) + ")";

                Seleccionar._ShowDialog();

                if (Seleccionar.DialogResult == DialogResult.OK)
                {
                    loRow = Seleccionar._DataRowSelect;
                }
                Seleccionar = null;

                if (loRow != null)
                {
                    this._Numereb = Convert.ToInt32(loRow["RECIBO"]);
					var llRetorno = ObtenerPendientePrevision(_Empresa, _Proveedor, _Factura, _Ejercicio, _Numereb, out int tnPendiente);
					this._Codigo = this._Empresa + "|" + this._Ejercicio.ToString() + "|" + this._Proveedor + "|" + this._Factura + "|" + this._Numereb.ToString() + "|" +  (llRetorno ? tnPendiente : this._Pendiente);
                }
            }
        }

        /// <summary>
        /// Muestra el asiento de la/s previsión/es de pago  de un pago
        /// </summary>
        public virtual void _Show_Asiento()
        {
            // A missing period falls back to the current exercise. When the payment year differs
            // from that exercise, the entry is looked up in the current journal, and if it is
            // absent the user is told to switch exercise. With no payment date, Convert.ToDateTime
            // gives DateTime.MinValue, whose year is 1, so the lookup runs.
            if (this._Ejercicio == 0)
            {
                this._Ejercicio = Convert.ToInt32(DB.Ejercicio_EW);
            }

            DateTime ldFechaFactura = Convert.ToDateTime(_Fecha_Pago);

            if (Convert.ToInt32(DB.Ejercicio_EW) != ldFechaFactura.Year)
            {
                DataTable loDt = new DataTable();

                DB.SQLExec("select fecha from " + DB.SQLDatabase("gestion", "asientos") + " where empresa = " + DB.SQLString(this._Empresa) + " and asi = " + DB.SQLString(this._Asi), ref loDt);
                if (loDt.Rows.Count == 0)
                {
                    FUNCTIONS._MessageBox("El asiento corresponde a otro ejercicio. Deberá cambiar al ejercicio " + Convert.ToString(ldFechaFactura.Year) + " para poderlo visualizar", "Ejercicio distinto", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            if (!string.IsNullOrWhiteSpace(this._Asi))
            {
                this.Mostrar_Asiento(this._Asi);
            }
        }

		#endregion

		#region ADDONS
		protected internal bool _Addons_Dividir(TipoExecute teBeforeAfter, List<Int32> tlisDias)
		{
			// Each registered _ExtensionPrevisionPago receives the phase and then the call. An
			// exception in one extension is logged and reported, and the loop goes on to the next.
			// The method returns true in every case, and the hook methods below follow the same
			// pattern.
			foreach(KeyValuePair<string, object> loObj in this._Addons)
			{
				try
				{
					if (loObj.Value is _ExtensionPrevisionPago)
					{
						var x = (_ExtensionPrevisionPago)loObj.Value;
						x._eBeforeAfter = teBeforeAfter;
						x._Dividir(tlisDias);
					}
				}
				catch (Exception ex)
				{
					DB.Registrar_Error(ex);
					_Addons_Messagebox(loObj.Key, "Dividir", ex.Message);
				}
			}
			return true;
		}
		protected internal bool _Addons_Duplicar(TipoExecute teBeforeAfter)
		{
			foreach (KeyValuePair<string, object> loObj in this._Addons)
			{
				try
				{
					if (loObj.Value is _ExtensionPrevisionPago)
					{
						var x = (_ExtensionPrevisionPago)loObj.Value;
						x._eBeforeAfter = teBeforeAfter;
						x._Duplicar();
					}
				}
				catch (Exception ex)
				{
					DB.Registrar_Error(ex);
					_Addons_Messagebox(loObj.Key, "Duplicar", ex.Message);
				}
			}
			return true;
		}
		protected internal bool _Addons_Desasentar(TipoExecute teBeforeAfter)
		{
			foreach (KeyValuePair<string, object> loObj in this._Addons)
			{
				try
				{
					if (loObj.Value is _ExtensionPrevisionPago)
					{
						var x = (_ExtensionPrevisionPago)loObj.Value;
						x._eBeforeAfter = teBeforeAfter;
						x._Desasentar();
					}
				}
				catch (Exception ex)
				{
					DB.Registrar_Error(ex);
					_Addons_Messagebox(loObj.Key, "Desasentar", ex.Message);
				}
			}
			return true;
		}
		protected internal bool _Addons_Descontabilizar(TipoExecute teBeforeAfter, bool tlForzarDesmarcarPrevision)
		{
			foreach (KeyValuePair<string, object> loObj in this._Addons)
			{
				try
				{
					if (loObj.Value is _ExtensionPrevisionPago)
					{
						var x = (_ExtensionPrevisionPago)loObj.Value;
						x._eBeforeAfter = teBeforeAfter;
						x._Descontabilizar(tlForzarDesmarcarPrevision);
					}
				}
				catch (Exception ex)
				{
					DB.Registrar_Error(ex);
					_Addons_Messagebox(loObj.Key, "Descontabilizar", ex.Message);
				}
			}
			return true;
		}
		/// <summary>
		/// Hook for the caller-entry overload of _Contabilizar, which runs it around its call to
		/// the rate overload.
		/// </summary>
		protected internal bool _Addons_Contabilizar(TipoExecute teBeforeAfter, string tcBanco, DateTime tdFecha, decimal tnImporteEntrega, Asientos toAsiento)
		{
			foreach (KeyValuePair<string, object> loObj in this._Addons)
			{
				try
				{
					if (loObj.Value is _ExtensionPrevisionPago)
					{
						var x = (_ExtensionPrevisionPago)loObj.Value;
						x._eBeforeAfter = teBeforeAfter;
						x._Contabilizar(tcBanco, tdFecha, tnImporteEntrega, toAsiento);
					}
				}
				catch (Exception ex)
				{
					DB.Registrar_Error(ex);
					_Addons_Messagebox(loObj.Key, "Contabilizar", ex.Message);
				}
			}
			return true;
		}
		/// <summary>
		/// Hook for the rate overload, the one that builds the entry lines.
		/// </summary>
		protected internal bool _Addons_Contabilizar(TipoExecute teBeforeAfter, string tcBanco, DateTime tdFecha, decimal tnImporteEntrega, decimal tnCambio, Asientos toAsiento, bool tlGroup)
		{
			foreach (KeyValuePair<string, object> loObj in this._Addons)
			{
				try
				{
					if (loObj.Value is _ExtensionPrevisionPago)
					{
						var x = (_ExtensionPrevisionPago)loObj.Value;
						x._eBeforeAfter = teBeforeAfter;
						x._Contabilizar(tcBanco, tdFecha, tnImporteEntrega, tnCambio, toAsiento, tlGroup);
					}
				}
				catch (Exception ex)
				{
					DB.Registrar_Error(ex);
					_Addons_Messagebox(loObj.Key, "Contabilizar", ex.Message);
				}
			}
			return true;
		}
		/// <summary>
		/// Hook for the overload that links an existing entry key.
		/// </summary>
		protected internal bool _Addons_Contabilizar(TipoExecute teBeforeAfter, string tcBanco, DateTime tdFecha, decimal tnImporteEntrega, string tcAsi)
		{
			foreach (KeyValuePair<string, object> loObj in this._Addons)
			{
				try
				{
					if (loObj.Value is _ExtensionPrevisionPago)
					{
						var x = (_ExtensionPrevisionPago)loObj.Value;
						x._eBeforeAfter = teBeforeAfter;
						x._Contabilizar(tcBanco, tdFecha, tnImporteEntrega, tcAsi);
					}
				}
				catch (Exception ex)
				{
					DB.Registrar_Error(ex);
					_Addons_Messagebox(loObj.Key, "Contabilizar", ex.Message);
				}
			}
			return true;
		}
		protected internal bool _Addons_Clonar(TipoExecute teBeforeAfter, PrevisionPago toPrevision)
		{
			foreach (KeyValuePair<string, object> loObj in this._Addons)
			{
				try
				{
					if (loObj.Value is _ExtensionPrevisionPago)
					{
						var x = (_ExtensionPrevisionPago)loObj.Value;
						x._eBeforeAfter = teBeforeAfter;
						x._Clonar(toPrevision);
					}
				}
				catch (Exception ex)
				{
					DB.Registrar_Error(ex);
					_Addons_Messagebox(loObj.Key, "Clonar", ex.Message);
				}
			}
			return true;
		}
		/// <summary>
		/// Extensions get the insert's arguments. The concept on the After call can differ from the
		/// Before call when newPrev inherited it from order 1.
		/// </summary>
		protected internal bool _Addons_New(TipoExecute teBeforeAfter, string tcProveedor, string tcEmpresa, string tcFactura, int tnOrden, int tnPendiente, decimal tnImporte, DateTime tdEmision, DateTime tdVencim, string tcMoneda, int tnNum_Banco, string tcBanco, DateTime? tdFecha_Oper, string tcFpago, bool tlRecc, int tnPeriodo, decimal tnCambio, decimal tnImporteDiv, string lcConcepto)
		{
			foreach (KeyValuePair<string, object> loObj in this._Addons)
			{
				try
				{
					if (loObj.Value is _ExtensionPrevisionPago)
					{
						var x = (_ExtensionPrevisionPago)loObj.Value;
						x._eBeforeAfter = teBeforeAfter;
						x._New(tcProveedor, tcEmpresa, tcFactura, tnOrden, tnPendiente, tnImporte, tdEmision, tdVencim, tcMoneda, tnNum_Banco, tcBanco, tdFecha_Oper, tcFpago, tlRecc, tnPeriodo, tnCambio, tnImporteDiv, lcConcepto);
					}
				}
				catch (Exception ex)
				{
					DB.Registrar_Error(ex);
					_Addons_Messagebox(loObj.Key, "New", ex.Message);
				}
			}
			return true;
		}
		protected internal bool _Addons_Perdonar(TipoExecute teBeforeAfter)
		{
			foreach (KeyValuePair<string, object> loObj in this._Addons)
			{
				try
				{
					if (loObj.Value is _ExtensionPrevisionPago)
					{
						var x = (_ExtensionPrevisionPago)loObj.Value;
						x._eBeforeAfter = teBeforeAfter;
						x._Perdonar();
					}
				}
				catch (Exception ex)
				{
					DB.Registrar_Error(ex);
					_Addons_Messagebox(loObj.Key, "Perdonar", ex.Message);
				}
			}
			return true;
		}

		public virtual void _Show_Factura()
		{
			// The navigation guards depend on _SaborCallevan and _Solucion, and the forecast's
			// period must then equal the current exercise. The invoice is looked for in C_ALBCOM
			// by company, invoice and supplier. No match means the forecast was entered by hand;
			// otherwise the purchase invoice form opens on it.
			if (_SaborCallevan == SaboresCallevan.AsesorContable)
			{
				if (!Convert.ToBoolean(_GetVariable(KeyDiccionarioVariables.wl_ConceptosFacturables)))
				{
					FUNCTIONS._MessageBox("Navegación no disponible.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
					return;
				}
			}
			else
			{
				if (_Solucion == 1)
				{
					FUNCTIONS._MessageBox("Navegación sólo disponible marcando la opción 'Activar gestión comercial' en el mantenimiento de grupos de empresa.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
					return;
				}
			}

            if (this._Ejercicio == 0)
            {
                this._Ejercicio = Convert.ToInt32(DB.Ejercicio_EW);
            }

            if (Convert.ToInt32(DB.Ejercicio_EW) != this._Ejercicio)
            {
                FUNCTIONS._MessageBox("La factura corresponde a otro ejercicio. Deberá cambiar al ejercicio " + Convert.ToString(this._Ejercicio).Trim() + " para poderla visualizar", "Ejercicio distinto", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

			string lcTabla = "C_ALBCOM";
			string[] laCampos = { "EMPRESA", "FACTURA", "PROVEEDOR" };
			object[] laValor = { this._Empresa, this._Factura, this._Proveedor };

			if (string.IsNullOrWhiteSpace(DB.SQLValor(lcTabla, laCampos, laValor, "FACTURA", "GESTION").ToString()))
			{
				using (FormBase loForm = new FormBase())
				{
					loForm._MessageBox("No hay documento de factura asociado ya que esta previsión se ha introducido manualmente.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
				}
			}
			else
			{
				frmDocCompraFactura loFactu = new frmDocCompraFactura();
				if (loFactu._Abriendo)
				{
					loFactu._Mantener_Ejecucion = true;
					loFactu._Documento._Load(_Empresa, _Factura, _Proveedor); //Carga datos de la factura
					loFactu._ShowDialog();
				}
			}
        }

		public virtual void _Show_Remesa()
		{
            // Needs company, invoice and supplier. A remesa number of 0 means the forecast is not
            // remitted, and a remesa missing from the active exercise gets a notice instead of the
            // form.
            if (!string.IsNullOrWhiteSpace(this._Empresa)
                && !string.IsNullOrWhiteSpace(this._Factura)
                && !string.IsNullOrWhiteSpace(this._Proveedor))
            {
                if (this._Remesa != 0)
                {
                    if (CONTABILIDAD._ExisteRemesaPago(this._Remesa))
                    {
                        RemesaBancariaPago loRem = new RemesaBancariaPago(this._Remesa);
                        loRem._Show();
                    }
                    else
                    {
                        using (FormBase loForm = new FormBase())
                        {
							loForm._MessageBox("La remesa que pretende consultar no se encuentra en el ejercicio activo." + Environment.NewLine + Environment.NewLine + "Para acceder a la remesa, deberá hacerlo accediendo a la previsión de pago desde el ejercicio en el que se generó la remesa.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
						}
                    }
                }
                else
                {
                    using (FormBase loForm = new FormBase())
                    {
                        loForm._MessageBox("La previsión de pago del proveedor " + this._Proveedor + ", nº factura " + this._Factura.Trim() + "/" + this._Numereb.ToString().Trim() + " no está remesada.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }
            }
            else
            {
                using (FormBase loForm = new FormBase())
                {
                    loForm._MessageBox("No hay declarado nº de factura o código de proveedor o empresa en el objeto PrevisionPago.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
        }

        /// <summary>
        /// Muestra el formulario de vencimientos.
        /// </summary>
        public virtual void _Show_Vencimientos(object toDocumento = null, bool tlModoConsulta = true, List<PrevisionPago> toListaPrevPag = null)
        {
            if (string.IsNullOrWhiteSpace(this._Empresa)
                || string.IsNullOrWhiteSpace(this._Factura)
                || string.IsNullOrWhiteSpace(this._Proveedor))
            {
                using (FormBase loForm = new FormBase())
                {
                    loForm._MessageBox("Para visualizar los vencimientos de una factura de compra debe declarar nº de factura de compra y código de proveedor.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
            else
            {
                // The document is passed as dynamic, so the frmVencimientosCompra constructor
                // overload is chosen at run time from the argument's actual type.
                using (frmVencimientosCompra frmVencimCompra = new frmVencimientosCompra((dynamic)toDocumento, tlModoConsulta, toListaPrevPag))
                {
                    frmVencimCompra._ShowDialog();
                }
            }
        }

        #endregion
        #region Enums
        /// <summary>
        /// Status filter for Consultar_Previsiones and _Lista_Previsiones.
        /// </summary>
        public enum EstadoPrevisiones
        {
            Pagadas,
            Pendientes,
            Todas
        }
        #endregion
    }
}
