/*
 * Base extension classes for payment and collection forecasts, cash-register movements,
 * delivery-to-invoice printing, till cash counts and communications. Each class holds the document
 * it extends in a plain field, exposed through a property. Every method is virtual with a neutral
 * body: void methods do nothing, Boolean ones return true, the split methods and _MontaArqueo
 * return null, and the extra-data lookup returns a new empty dictionary. Behaviour therefore comes
 * only from subclasses that override these members. None of the shown methods reads the held
 * document or shares state with another method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.contabilidad;
using brinoria.interficies;

namespace brinoria.ewbase
{
	#region _ExtensionPrevisionPago  
	/// <summary>
	/// Extension for a purchase payment forecast. It inherits from _ExtensionMante and adds
	/// forecast-specific members, all of them overridable.
	/// </summary>
	public class _ExtensionPrevisionPago : _ExtensionMante, IExtensionPrevisionPago
	{
		#region Variables
		private brinoria.docscompra.PrevisionPago _oPrevisionPago;
		#endregion
		#region Propiedades

        /// <summary>
        /// Plain pass-through to the field with no validation, so null can be assigned. Nothing in
        /// this class reads it back.
        /// </summary>
        public brinoria.docscompra.PrevisionPago _Documento
        {
            get
            {
                return _oPrevisionPago;
            }
            set
            {
                _oPrevisionPago = value;
            }
        }

		#endregion
		#region Métodos

		public _ExtensionPrevisionPago()
		    : base()
        {
        }
        /// <summary>
        /// Returns null rather than an empty list. Code that iterates the result of a
        /// non-overridden instance has to handle null itself.
        /// </summary>
        public virtual List<brinoria.docscompra.PrevisionPago> _Dividir(List<int> tlisDias)
        {
            return null;
        }
        public virtual Boolean _Duplicar()
        {
            return true;
        }
        /// <summary>
        /// Unlike the collection counterpart, this version returns nothing, so it gives its caller
        /// no success flag.
        /// </summary>
        public virtual void _Desasentar()
        {

        }
        /// <summary>
        /// The forcing flag is ignored here, so the result is true whatever value is passed.
        /// </summary>
        public virtual Boolean _Descontabilizar(Boolean tlForzarDesmarcarPrevision)
        {
            return true;
        }
        /// <summary>
        /// The three _Contabilizar overloads differ by exchange rate and grouping, or by taking an
        /// entry code string instead of an Asientos object. Each returns true independently, so
        /// overriding one leaves the others at the default.
        /// </summary>
        public virtual Boolean _Contabilizar(String tcBanco, DateTime tdFecha, Decimal tnImporteEntrega, brinoria.contabilidad.Asientos toAsiento)
        {
            return true;
        }
        public virtual Boolean _Contabilizar(String tcBanco, DateTime tdFecha, Decimal tnImporteEntrega, Decimal tnCambio, brinoria.contabilidad.Asientos toAsiento, Boolean tlGroup)
        {
            return true;
        }

        public virtual Boolean _Contabilizar(string tcBanco, DateTime tdFecha, decimal tnImporteEntrega, string tcAsi)
        {

            return true;
        }
        /// <summary>
        /// The forecast passed in is not read and _Documento is not changed.
        /// </summary>
        public virtual void _Clonar(brinoria.docscompra.PrevisionPago toPrevision)
        {
        }
        /// <summary>
        /// All parameters are ignored and no forecast is created or assigned to _Documento.
        /// </summary>
        public virtual void _New(String tcProveedor, String tcEmpresa, String tcFactura, Int32 tnOrden, Int32 tnPendiente, Decimal tnImporte, DateTime tdEmision, DateTime tdVencim, String tcMoneda, Int32 tnNum_Banco, String tcBanco, DateTime? tdFecha_Oper, String tcFpago, Boolean tlRecc, Int32 tnPeriodo, Decimal tnCambio, Decimal tnImporteDiv, string lcConcepto)
        {
        }

		/// <summary>
		/// Si el usuario lo deniega no deja continuar con la perdida.
		/// </summary>
		public virtual Boolean _Perdonar()
		{
			// Returning true means the refusal described above never occurs unless a subclass
			// overrides this.
			return true;
		}

		#endregion
	}
	#endregion

	#region _ExtensionPrevisionCobro  
	/// <summary>
	/// Collection-forecast counterpart of the payment extension. It adds a DataTable-based split, a
	/// delete permission check and a non-payment operation.
	/// </summary>
	public class _ExtensionPrevisionCobro : _ExtensionMante, IExtensionPrevisionCobro
	{
		#region Variables
		private brinoria.cliente.PrevisionCobro _oPrevisionCobro;
		#endregion
		#region Propiedades

        public brinoria.cliente.PrevisionCobro _Documento
        {
            get
            {
                return _oPrevisionCobro;
            }
            set
            {
                _oPrevisionCobro = value;
            }
        }
		#endregion
		#region Métodos

		public _ExtensionPrevisionCobro()
		    : base()
        {
        }
		
		/// <summary>
		/// Both _Dividir overloads return null, whether they receive a table of due dates or a list
		/// of day offsets.
		/// </summary>
		public virtual List<brinoria.cliente.PrevisionCobro> _Dividir(DataTable tdtVencimientos)
        {
            return null;
        }
        public virtual List<brinoria.cliente.PrevisionCobro> _Dividir(List<int> tlisDias)
        {
            return null;
        }
        /// <summary>
        /// Unlike the payment version, this returns a Boolean, which is true here.
        /// </summary>
        public virtual Boolean _Desasentar()
        {
            return true;
        }
        public virtual Boolean _Descontabilizar(Boolean tlForzarDesmarcarPrevision)
        {
            return true;
        }
        /// <summary>
        /// Amounts are keyed by a string. The next overload nests, per key, an amount with a list
        /// of amount and two-string tuples. Neither overload reads its dictionary.
        /// </summary>
        public virtual Boolean _Contabilizar(Dictionary<String, Decimal> tdicCobros, DateTime tdFecha, Decimal tnCambio, brinoria.contabilidad.Asientos toAsiento)
        {
            return true;
        }

        public virtual Boolean _Contabilizar(Dictionary<String, Tuple<Decimal, List<Tuple<Decimal, string, string>> >> tdicCobros, DateTime tdFecha, Decimal tnCambio, brinoria.contabilidad.Asientos toAsiento)
        {
            return true;
        }
        public virtual Boolean _Contabilizar(String tcBanco, DateTime tdFecha, Decimal tnImporteEntrega, Decimal tnCambio, brinoria.contabilidad.Asientos toAsiento, Boolean tlGroup)
        {
            return true;
        }

        public virtual Boolean _Contabilizar(String tcBanco, DateTime tdFecha, Decimal tnImporteEntrega, brinoria.contabilidad.Asientos toAsiento)
        {
            return true;
        }

        public virtual Boolean _Contabilizar(string tcBanco, DateTime tdFecha, decimal tnImporteEntrega, string tcAsi)
        {

            return true;
        }

        /// <summary>
        /// None of the identifying arguments such as company, fiscal year, invoice or order are
        /// applied to the given forecast.
        /// </summary>
        public virtual void _Clonar(brinoria.cliente.PrevisionCobro toPrevision, String tcEmpresa, Int32 tnEjercicio, String tcFactura, Int32 tnOrden, Int32 tnImpagado, Int32 tnPendiente)
        {
        }

        public virtual void _New(String tcCliente, String tcEmpresa, String tcFactura, Int32 tnOrden, Int32 tnImpagado, Int32 tnPendiente, Decimal tnImporte, DateTime tdEmision, DateTime tdVencim, String tcMoneda, Int32 tnNum_Banco, DateTime? tdFecha_Oper, string tcVendedor, String tcFpago, String tcMandato, Boolean tlRecc, Int32 tnPeriodo, String tcCobrador, Decimal tnCambio, Decimal tnImporteDiv, string tcImpreso, string tcImpago, string tcConcepto)
        {
        }

		/// <summary>
		/// El método virtual lo puedo sobreescribir en el origen para que permita o no borrar previsión de cobro desde formulario.
		/// </summary>
		/// <returns>
		/// true, puedo eliminar previsión.
		/// false, no puedo eliminar previsión.
		/// </returns>
		public virtual Boolean _Permite_Delete_Prevision()
		{
			// The default permits deletion.
			return true;
		}
		/// <summary>
		/// Si el usuario lo deniega no deja continuar con la perdida.
		/// </summary>
		public virtual Boolean _Perdonar()
		{
			return true;
		}
		/// <summary>
		/// The date for the non-payment entry is ignored and true is returned.
		/// </summary>
		public virtual Boolean _Impagar(DateTime tdFechaAsientoImpago)
		{
			return true;
		}
		#endregion
	}
	#endregion

	#region _ExtensionMovCaja  
	/// <summary>
	/// Extension for a cash-register movement. It also lists IExtensionMante explicitly alongside
	/// IExtensionMovcaja.
	/// </summary>
	public class _ExtensionMovCaja : _ExtensionMante, IExtensionMovcaja, IExtensionMante
	{
		#region Variables
		/// <summary>
		/// The field has no access modifier, so it is private by default.
		/// </summary>
		brinoria.tpv.Clases.MovCaja _oMovCaja;
		#endregion
		#region Propiedades

		public brinoria.tpv.Clases.MovCaja _Documento
        {
            get
            {
                return _oMovCaja;
            }
            set
            {
                _oMovCaja = value;
            }
        }

		#endregion
		#region Métodos

		public _ExtensionMovCaja()
		    : base()
        {
        }
        /// <summary>
        /// Parking, unparking and printing do nothing here.
        /// </summary>
        public virtual void _Aparcar()
        {
        }
		public virtual void _Desaparcar()
		{
		}
        public virtual void _Print()
        {
        }

		/// <summary>
		/// Comprueba si para los cobros recibidos existe alguno que pueda ser calificado como pago con tarjeta para permtir continuar cobrando por Pay Tef de Redsys
		/// </summary>
		/// <returns>boleano</returns>
		public virtual Boolean _Admite_Cobro_PayTef()
		{
			// Returns true without inspecting any received payment.
			return true;
		}

		/// <summary>
		/// Comprueba si para los cobros recibidos existe algún importe calificado como pagado con tarjeta y que no se haya efectuado por Pay Tef/Redsys mediante cobro y devolución de importe correspondiente
		/// </summary>
		/// <returns>boleano</returns>
		public virtual Boolean _Hay_Cobro_Tarjeta_PayTef_Efectuado()
		{
			// Also returns true without checking anything, so both PayTef checks agree by default.
			return true;
		}

        /// <summary>
		/// Comprueba si la forma de pago dentro de los cobros recibidos es tarjeta
		/// </summary>
		/// <returns>boleano</returns>
		public virtual Boolean _EsTarjeta(string tcCodigoFormaCobro = "")
		{
			// With the base bodies, _EsTarjeta, _EsEfectivo and _EsVale all return true for the
			// same code. The three classifications are therefore not mutually exclusive until
			// overridden. The code parameter is optional only here.
			return true;
		}


		/// <summary>
		/// Comprueba si la forma de pago dentro de los cobros recibidos es efectivo
		/// </summary>
		/// <returns>boleano</returns>
		public virtual Boolean _EsEfectivo(string tcCodigoFormaCobro)
        {
			return true;
		}
		/// <summary>
		/// Comprueba si la forma de pago dentro de los cobros recibidos es vale
		/// </summary>
		/// <returns>boleano</returns>
        public virtual Boolean _EsVale(string tcCodigoFormaCobro)
        {
			return true;
		}

		/// <summary>
		/// The change flag defaults to true. Neither the amount nor the payment code is stored, and
		/// _CobrosReset below has nothing to clear.
		/// </summary>
		public virtual void _CobrosAsignar(string tcCodigoFormaCobro, decimal tnImporte, bool tlCambio = true)
		{
		}

		public virtual void _CobrosReset()
		{
		}


		#endregion
	}
	#endregion

	#region _ExtensionEntregasFacturaImpresion  
	/// <summary>
	/// Implements its interface directly without deriving from _ExtensionMante, so it inherits
	/// nothing from that base.
	/// </summary>
	public class _ExtensionEntregasFacturaImpresion : IExtensionEntregasFacturaImpresion
	{
		#region Variables
		IEntregasFacturaImpresion _oEntregasFacturaImpresion;
		TipoExecute _leBeforeAfter;
		#endregion
		#region Propiedades

        /// <summary>
        /// Starts as a non-null string, so reading it before any assignment does not yield null.
        /// </summary>
        public string _Error_Message { get; set; } = "";

        public IEntregasFacturaImpresion _Documento
        {
            get
            {
                return _oEntregasFacturaImpresion;
            }
            set
            {
                _oEntregasFacturaImpresion = value;
            }
        }

        /// <summary>
        /// Stored flag only. No method of this class reads it.
        /// </summary>
        public TipoExecute _eBeforeAfter
        {
            get
            {
                return _leBeforeAfter;
            }
            set
            {
                _leBeforeAfter = value;
            }
        }
		#endregion
		#region Métodos
		
        /// <summary>
        /// The invoice is not touched, and true is returned.
        /// </summary>
        public virtual Boolean _PropagarOtrosDatosEntregaAFactura(brinoria.docsven.obveVanFRA toFactura)
        {
            return true;
        }
		#endregion
	}
	#endregion


	#region _ExtensionArqueoTpv  
	/// <summary>
	/// Till cash-count extension. Like the printing extension, it implements only its interface and
	/// keeps an error message and a before/after flag.
	/// </summary>
	public class _ExtensionArqueoTpv : IExtensionArqueoTpv
	{
		#region Variables
		IArqueoTpv _oArqueoTpv;
		TipoExecute _leBeforeAfter;
		#endregion
		#region Propiedades

        public string _Error_Message { get; set; } = "";

        public IArqueoTpv _Documento
        {
            get
            {
                return _oArqueoTpv;
            }
            set
            {
                _oArqueoTpv = value;
            }
        }

        public TipoExecute _eBeforeAfter
        {
            get
            {
                return _leBeforeAfter;
            }
            set
            {
                _leBeforeAfter = value;
            }
        }
		#endregion
		#region Métodos

        /// <summary>
        /// Counting does nothing, while undoing it, loading and saving each return true.
        /// </summary>
        public virtual void _Arquear()
        {
        }

        public virtual Boolean _DesArquear()
        {
            return true;
        }

		public virtual Boolean _Load()
        {
            return true;
        }

        public virtual Boolean _Save()
        {
            return true;
        }

        public virtual void _DescargarDatos()
        {
        }

        /// <summary>
        /// Returns null rather than an empty table, so callers of the base version must check for
        /// null before reading rows.
        /// </summary>
        public virtual DataTable _MontaArqueo()
        {
            return null;
        }

        /// <summary>
        /// Although the name suggests it builds a table, the method returns nothing and does
        /// nothing in the base.
        /// </summary>
        public virtual void _Obtener_DataTable_Arqueo_Caja()
        {
        }

        /// <summary>
        /// The arqueo type, XML data file and caption are all ignored.
        /// </summary>
        public virtual void _Print(tpv.TiposDeArqueos teTipoDeArqueo, String tcFileXMLDatos, String tcCaption)
        {
        }

        /// <summary>
        /// The cash-box range, date range and all-boxes flag are ignored. Nothing is printed or
        /// consolidated.
        /// </summary>
        public virtual void _Print_Consolida(String tcFileXMLDatos, String tcCaption, String tcCajaIni, String tcCajaFin, DateTime dFechaIni, DateTime dFechaFin, Boolean tlTodasCajas)
        {
        }
		#endregion
	}
	#endregion

	#region _ExtensionComunicados
	/// <summary>
	/// Communications extension. It keeps the communication in _Comunicado rather than a _Documento
	/// property, plus a before/after flag.
	/// </summary>
	public class _ExtensionComunicados : _ExtensionMante, IExtensionComunicados
	{
		#region Variables
		private CallaBex.S50.Comunicados.Negocio.Clases.Comunicados _oComunicado;
		private TipoExecute _leBeforeAfter;
		#endregion

		#region Propiedades
		public CallaBex.S50.Comunicados.Negocio.Clases.Comunicados _Comunicado
		{
			get
			{
				return _oComunicado;
			}
			set
			{
				_oComunicado = value;
			}
		}

		public TipoExecute _eBeforeAfter
		{
			get
			{
				return _leBeforeAfter;
			}
			set
			{
				_leBeforeAfter = value;
			}
		}
		#endregion

		public _ExtensionComunicados()
			: base()
		{
		}

		/// <summary>
		/// The list is not modified, so no extra attachments are added by default.
		/// </summary>
		public virtual void _AdjuntarArchivosAdicionales(List<string> tlstArchivosAdjuntar)
		{
		}

		public virtual void _GenerarComunicado()
		{
		}

		/// <summary>
		/// Does nothing with the mail object, body, code or success flag.
		/// </summary>
		public virtual void _EnviarEmailImprimir(Clases.SendMail toSendMail, string tcCuerpo, string tcCodigo,  bool tlEmailEnviadoImpresoOk)
		{
		}

		public virtual Dictionary<string, string> _ObtenerDatosAdicXmlRespuesta()
		{
			// A new dictionary is created on every call, so entries a caller adds do not carry
			// over to later calls.
			return new Dictionary<string, string>();
		}
	}
    #endregion
}
