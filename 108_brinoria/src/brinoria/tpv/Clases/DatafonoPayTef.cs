/*
 * Charges card payments for till movement lines through a PAYTEF terminal, then stores, prints and
 * reports the resulting operation records. The constructor loads the card payment forms from
 * f_cobros into a dictionary of per-form helpers and copies the PAYTEF settings from the company
 * TPV config. _ProcesarCobro walks the lines. A line with no operation number is charged through
 * ejecutarTransaccionCobro, which validates the config, loads the matching helper with type,
 * amount and reference, and opens the payment dialog. A line that already has a number gets its
 * receipt printed from op_emv. The helper's procesarRegEmv parses a fixed-width response and
 * upserts it into op_emv, keyed by the same document number that printing and reporting look up.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using brinoria.cliente;
using brinoria.db;
using brinoria.empresa;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using brinoria.tpv.Forms;

namespace brinoria.tpv.Clases
{
	public class DatafonoPayTef : DatafonoBase
	{
		/// <summary>
		/// Interface type read from the integer company setting by cargarConfigPayTef: 1 maps to
		/// HTTPV, 2 to EMV, and any other value to NODETERMINADA. verificarConfiguracion lets only
		/// EMV through.
		/// </summary>
		public enum ConfigInterface
		{
			NODETERMINADA = 0,
			HTTPV = 1,
			EMV = 2
		}

		[global::System.ComponentModel.DefaultValue(ConfigInterface.NODETERMINADA)]
		public ConfigInterface _PayTefInterface
		{
			get;
			set;
		}

		[global::System.ComponentModel.DefaultValue("")]
		public string _PayTefLocalEquipo
		{
			get;
			set;
		}

		[global::System.ComponentModel.DefaultValue(0)]
		public int _PayTefLocalPuerto
		{
			get;
			set;
		}

		[global::System.ComponentModel.DefaultValue("")]
		public string _PayTefLocalLector
		{
			get;
			set;
		}

		[global::System.ComponentModel.DefaultValue("")]
		public string _PayTefLocalTCOD
		{
			get;
			set;
		}

		[global::System.ComponentModel.DefaultValue("")]
		public string _PayTefServEquipo
		{
			get;
			set;
		}

		[global::System.ComponentModel.DefaultValue(0)]
		public int _PayTefServPuerto
		{
			get;
			set;
		}

		[global::System.ComponentModel.DefaultValue(0)]
		public int _PayTefServTiempoEspera
		{
			get;
			set;
		}

		[global::System.ComponentModel.DefaultValue(0)]
		public int _PayTefLectorTipo
		{
			get;
			set;
		}

		[global::System.ComponentModel.DefaultValue("")]
		public string _PayTefLectorSeparador
		{
			get;
			set;
		}

		[global::System.ComponentModel.DefaultValue(0)]
		public int _PayTefLectorPuerto
		{
			get;
			set;
		}

		[global::System.ComponentModel.DefaultValue(0)]
		public int _PayTefLectorTiempo
		{
			get;
			set;
		}

		[global::System.ComponentModel.DefaultValue(0)]
		public int _PayTefContador
		{
			get;
			set;
		}

		/// <summary>
		/// Created lazily by the _DocPrint getter on first access, then reused on later reads.
		/// </summary>
		private DocPrintTPVDatafonoPayTef _oDocPrintTPV;

		/// <summary>
		/// Maps each card payment form code to its helper, which holds the request and response
		/// values of that form's current transaction. Filled once by the constructor.
		/// </summary>
		private Dictionary<string, DatafonoPayTefFormaCob> _dicTarjetaFormaCob = new Dictionary<string, DatafonoPayTefFormaCob>();

		/// <summary>
		/// Response code to user message. The key made of three spaces stands for a transaction
		/// cancelled at the reader.
		/// </summary>
		public Dictionary<string, string> _dicCodRespuesta = new Dictionary<string, string>
		{
			{ "000", "Operación aprobada." },
			{ "101", "Tarjeta caducada." },
			{ "102", "Tarjeta en excepción transitoria o baja sospecha de fraude. La tarjeta está bloqueada temporamente, el usuario debe contactar con su banco para conocer el motivo." },
			{ "107", "Llamar al emisor de la tarjeta. El centro autorizador deniega la operación y solicita que al usuario que se ponga en contacto con el banco emisor." },
			{ "117", "PIN incorrecto. El usuario ha introducido mal el PIN de la tarjeta." },
			{ "180", "Tarjeta ajena al servicio. Es posible que el usuario esté usando un tipo de tarjeta no soportada por el servicio." },
			{ "190", "Denegación sin motivo especificado. Puede ser debido a que la tarjeta no ha superado los protocolos de seguridad, el usuario debe contactar con la entidad emisora de la tarjeta." },
			{ "201", "Tarjeta caducada." },
			{ "202", "Tarjeta en excepción transitoria o baja sospecha de fraude con retirada de tarjeta. La tarjeta está bloqueada temporalmente (quizás por haber superado el límite de gasto mensual) o bien está bajo sospecha de fraude. En ambos casos el usuario debe contactar con el banco." },
			{ "206", "Excedido el número de intentos de introducción del PIN." },
			{ "904", "Comercio no registado. Hay un problema de configuración del código de comercio en la tienda. Contactar con el banco con el que se ha contratado el servicio TPV para obtener el código de comercio correcto." },
			{ "909", "Error de sistema. Hubo un error en el sistema, contactar con Redsys para recabar información." },
			{ "950", "Operación de devolución no permitida. Contactar con el banco para conocer si es una opción extra a activar o requiere ampliar su contrato de TPV." },
			{ "   ", "Operación denegada por cancelación del lector. El usuario ha quitado la tarjeta del lector antes de terminar la operación, o se ha tardado mucho en recibir respuesta de la entidad procesadora de cobro o del centro autorizador, o ha habido un error en la confirmación de la operación." }
		};

		public override string _Nombre
		{
			get
			{
				return "Comprobante";
			}
		}

		public override IDocPrint _DocPrint
		{
			get
			{
				if (_oDocPrintTPV == null)
				{
					_oDocPrintTPV = new DocPrintTPVDatafonoPayTef(this);
				}
				return _oDocPrintTPV;
			}
			set
			{
				base._DocPrint = value;
			}
		}

		/// <summary>
		/// Fixed report name. The setter ignores any value assigned, so the report is always
		/// COMP_EMV.
		/// </summary>
		public override string _ReportBase
		{
			get
			{
				return "COMP_EMV";
			}
			set
			{
			}
		}

		public override string _ReportTitlePreview
		{
			get
			{
				return _Nombre;
			}
			set
			{
			}
		}

		/// <summary>
		/// The helpers are built before the settings are read. Both read shared data (the database
		/// and EW_GLOBAL._Empresa) when the object is created, so later configuration changes need
		/// a new instance.
		/// </summary>
		public DatafonoPayTef()
		{
			crearObjsFormaCobTarjeta();
			cargarConfigPayTef();
		}

		private void cargarConfigPayTef()
		{
			// Any stored value other than 1 or 2 ends up as NODETERMINADA, which
			// verificarConfiguracion rejects.
			_PayTefInterface = (EW_GLOBAL._Empresa._ConfigTPV._PayTefInterface == 2) ? ConfigInterface.EMV : ((EW_GLOBAL._Empresa._ConfigTPV._PayTefInterface == 1) ? ConfigInterface.HTTPV : ConfigInterface.NODETERMINADA);
			_PayTefLocalEquipo = EW_GLOBAL._Empresa._ConfigTPV._PayTefLocalEquipo;
			_PayTefLocalPuerto = EW_GLOBAL._Empresa._ConfigTPV._PayTefLocalPuerto;
			_PayTefLocalLector = EW_GLOBAL._Empresa._ConfigTPV._PayTefLocalLector;
			_PayTefLocalTCOD = EW_GLOBAL._Empresa._ConfigTPV._PayTefLocalTCOD;
			_PayTefServEquipo = EW_GLOBAL._Empresa._ConfigTPV._PayTefServEquipo;
			// Unlike the other fields, the server port goes through Convert.ToInt32, so a
			// non-numeric stored value throws here, inside the constructor.
			_PayTefServPuerto = Convert.ToInt32(EW_GLOBAL._Empresa._ConfigTPV._PayTefServPuerto);
			_PayTefServTiempoEspera = EW_GLOBAL._Empresa._ConfigTPV._PayTefServTiempoEspera;
			_PayTefLectorTipo = EW_GLOBAL._Empresa._ConfigTPV._PayTefLectorTipo;
			_PayTefLectorSeparador = EW_GLOBAL._Empresa._ConfigTPV._PayTefLectorSeparador;
			_PayTefLectorPuerto = EW_GLOBAL._Empresa._ConfigTPV._PayTefLectorPuerto;
			_PayTefLectorTiempo = EW_GLOBAL._Empresa._ConfigTPV._PayTefLectorTiempo;
			_PayTefContador = EW_GLOBAL._Empresa._ConfigTPV._PayTefContador;
		}

		/// <summary>
		/// Only rows flagged as card forms with a non-empty code are loaded. Dictionary.Add throws
		/// if the same code appears twice, which would abort construction.
		/// </summary>
		private void crearObjsFormaCobTarjeta()
		{
			DataTable dataTable = new DataTable();
			string codigo = "";
			string nombre = "";
			DB.SQLExec("select codigo, nombre from " + DB.SQLDatabase("tpv", "f_cobros") + " where tarjeta=" + DB.SQLTrue() + " and codigo!=''", ref dataTable);
			foreach (DataRow dataRow in dataTable.Rows)
			{
				codigo = Convert.ToString(dataRow["codigo"]);
				nombre = Convert.ToString(dataRow["nombre"]);
				DatafonoPayTefFormaCob datafonoPayTefFormaCob = new DatafonoPayTefFormaCob(this, codigo, nombre);
				_dicTarjetaFormaCob.Add(codigo, datafonoPayTefFormaCob);
			}
		}

		/// <summary>
		/// Checks run in a fixed order and stop at the first failure. The order is: interface type,
		/// then reader number (present and at most 10 characters after trimming), then server name,
		/// then server port. On failure the message goes to the ref argument and the method returns
		/// false.
		/// </summary>
		private bool verificarConfiguracion(ref string tcMensajeError)
		{
			if (_PayTefInterface == ConfigInterface.NODETERMINADA)
			{
				tcMensajeError = "No se puede ejecutar la transacción de cobro.\r\n\r\nNo se ha configurado el tipo de interface PAYTEF (mantenimiento de empresas, addon TPV, pestaña Paytef).";
				return false;
			}
			if (_PayTefInterface == ConfigInterface.HTTPV)
			{
				tcMensajeError = "No se puede ejecutar la transacción de cobro.\r\n\r\nEl tipo de interface HTTPV no está soportada en Privolia (mantenimiento de empresas, addon TPV, pestaña Paytef).";
				return false;
			}
			if (string.IsNullOrWhiteSpace(_PayTefLocalLector))
			{
				tcMensajeError = "No se puede ejecutar la transacción de cobro.\r\n\r\nNo se ha configurado el número de lector (mantenimiento de empresas, addon TPV, pestaña Paytef, configuración local).";
				return false;
			}
			if (_PayTefLocalLector.Trim().Length > 10)
			{
				tcMensajeError = "No se puede ejecutar la transacción de cobro.\r\n\r\nEl número de lector no puede superar los 10 dígitos (" + _PayTefLocalLector.Trim() + ").\r\n\r\nRectifique el número de lector (mantenimiento de empresas, addon TPV, pestaña Paytef, configuración local).";
				return false;
			}
			if (string.IsNullOrWhiteSpace(_PayTefServEquipo.Trim()))
			{
				tcMensajeError = "No se puede ejecutar la transacción de cobro.\r\n\r\nNo se ha configurado el nombre del servidor de transacciones de cobro PAYTEF (mantenimiento de empresa, addon TPV, pestaña Paytef, servidor).";
				return false;
			}
			if (_PayTefServPuerto == 0)
			{
				tcMensajeError = "No se puede ejecutar la transacción de cobro.\r\n\r\nNo se ha configurado el número de puerto del servidor de transacciones de cobro PAYTEF (mantenimiento de empresa, addon TPV, pestaña Paytef, servidor).";
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the operation number produced by the helper, or 0 or less on failure with
		/// _Mensaje_Error set. A negative amount is sent as a refund ("D") for its absolute value;
		/// any other amount goes out as a sale ("V").
		/// </summary>
		private decimal ejecutarTransaccionCobro(IMovCajaLinea toMovCajaLinea)
		{
			_Mensaje_Error = "";
			decimal resultado = 0.0m;
			string tcMensajeError = "";
			if (!verificarConfiguracion(ref tcMensajeError))
			{
				_Mensaje_Error = tcMensajeError;
				return 0m;
			}
			// The line's payment form must be one of the card forms loaded at construction.
			// Otherwise the branch at the end reports an internal failure and 0 is returned.
			if (_dicTarjetaFormaCob.TryGetValue(toMovCajaLinea._Forma_Cob, out var formaCob))
			{
				// The display form of the number is used here: a comma-joined list of
				// invoice/order pairs for forecast collections, empty for miscellaneous
				// collections.
				string numero = numeroDocumento(toMovCajaLinea, tlParaGrabar: false);
				string letra = toMovCajaLinea._MovCaja._Letra;
				string referencia = "";
				// Builds a reference text per movement type, padded with spaces to 94 characters.
				// A text longer than that is cut below, so the value sent is always exactly 94
				// characters. For example, "Pedido num. A-0000012345" is 24 characters and gets 70
				// trailing spaces.
				switch (toMovCajaLinea._MovCaja._Tipo)
				{
				case MovCaja.TipoCobro.CobrosVarios:
					referencia = ("Cobro vario: " + toMovCajaLinea._MovCaja._Concepto.Trim()).PadRight(94, ' ');
					break;
				case MovCaja.TipoCobro.CobrosPrevision:
					referencia = ("Factura num. " + numero.Trim()).PadRight(94, ' ');
					break;
				case MovCaja.TipoCobro.EntregasPedidos:
					referencia = ("Pedido num. " + letra.Trim() + (string.IsNullOrWhiteSpace(letra) ? "" : "-") + numero.Trim()).PadRight(94, ' ');
					break;
				case MovCaja.TipoCobro.EntregasAlbaranes:
					referencia = ("Albaran num. " + letra.Trim() + (string.IsNullOrWhiteSpace(letra) ? "" : "-") + numero.Trim()).PadRight(94, ' ');
					break;
				default:
					referencia = ("Ticket num. " + letra.Trim() + (string.IsNullOrWhiteSpace(letra) ? "" : "-") + numero.Trim()).PadRight(94, ' ');
					break;
				}
				if (referencia.Length > 94)
				{
					referencia = referencia.Substring(0, 94);
				}
				// Removes both decimal separators from the rounded string and left-pads it with
				// zeros to 10 digits. For example, a rounded value written as "25,00" becomes
				// "2500" and then "0000002500". The sign is dropped because the operation type
				// carries it.
				string importe = Convert.ToString(FUNCTIONS._Round((toMovCajaLinea._Entrega < 0m) ? Math.Abs(toMovCajaLinea._Entrega) : toMovCajaLinea._Entrega, 2)).Trim().Replace(",", "")
					.Replace(".", "")
					.Trim()
					.PadLeft(10, '0');
				formaCob._EnvioTipoOperacion = ((toMovCajaLinea._Entrega < 0m) ? "D" : "V");
				formaCob._EnvioImporteOperacion = importe;
				formaCob._EnvioReferenciaOperacion = referencia;
				// Resets the operation number to ten zeros before the dialog runs. The helper
				// converts whatever value is left here into the returned operation number.
				formaCob._NumeroOperacionS50 = new string('0', 10);
				formaCob._MovCajaLinea = toMovCajaLinea;
				resultado = formaCob.ejecutarTransaccionCobro();
				if (resultado <= 0m)
				{
					_Mensaje_Error = formaCob._Mensaje_Error;
				}
			}
			else
			{
				_Mensaje_Error = "Fallo interno al intentar procesar la transacción de cobro PAYTEF en la forma de cobro: " + toMovCajaLinea._Forma_Cob + " - " + toMovCajaLinea._Forma_Cob_Nombre.Trim();
			}
			return resultado;
		}

		/// <summary>
		/// Builds the document number in two forms. With tlParaGrabar false it gives a readable
		/// form for the reference text. With true it gives the 10-character key used in op_emv by
		/// procesarRegEmv, printing and lookups. The default case requires _MovCaja._Numero to have
		/// at least 10 characters.
		/// </summary>
		private string numeroDocumento(IMovCajaLinea toMovCajaLinea, bool tlParaGrabar)
		{
			string numero = "";
			switch (toMovCajaLinea._oTipo)
			{
			case MovCaja.TipoCobro.CobrosVarios:
				numero = "";
				break;
			case MovCaja.TipoCobro.CobrosPrevision:
			{
				numero = "";
				// When saving, only the first forecast entry is used because of the break. It is
				// formatted as factura/orden/pendiente/two-digit year. For example, invoice 123,
				// order 1, pending 2 and year "2024" give "123/1/2/24".
				foreach (PrevisionCobro previsionCobro in ((CobrosPrevision)toMovCajaLinea._MovCaja)._lisPrevis)
				{
					if (tlParaGrabar)
					{
						numero = numero + previsionCobro._Factura + "/" + Convert.ToString(previsionCobro._Orden) + "/" + Convert.ToString(previsionCobro._Pendiente) + "/" + Convert.ToString(previsionCobro._Ejercicio).Trim().Substring(2, 2);
						// Pads to 20 characters so that Substring(10, 10) below works. For a
						// string of 20 characters or fewer, that keeps its last ten.
						numero = numero.PadLeft(20);
						break;
					}
					// The display form lists every entry as "factura/orden, ". The trailing comma
					// is removed after the Trim below.
					numero = numero + previsionCobro._Factura + "/" + Convert.ToString(previsionCobro._Orden) + ", ";
				}
				if (!tlParaGrabar)
				{
					numero = numero.Trim();
					if (numero.Substring(numero.Length - 1, 1) == ",")
					{
						numero = numero.Substring(0, numero.Length - 1);
					}
				}
				else
				{
					numero = numero.Substring(10, 10);
				}
				break;
			}
			default:
				numero = toMovCajaLinea._MovCaja._Numero.Substring(0, 10);
				break;
			}
			return numero;
		}

		/// <summary>
		/// Prints only when _Imprimir is set, and only when a nonzero operation number exists and
		/// op_emv holds a matching row. The operation number comes from the line first and falls
		/// back to tnNumCobro.
		/// </summary>
		protected internal void imprimirComprobanteOperacion(IMovCajaLinea toMovCajaLinea, decimal tnNumCobro = 0m)
		{
			if (_Imprimir)
			{
				string numero = numeroDocumento(toMovCajaLinea, tlParaGrabar: true);
				decimal numCobro = ((toMovCajaLinea._Numcobro != 0m) ? toMovCajaLinea._Numcobro : tnNumCobro);
				// A zero number means no transaction was recorded for the line, so there is
				// nothing to print. This return and the next one skip the _DocPrint reset at the
				// end.
				if (numCobro == 0m)
				{
					return;
				}
				// The key must match exactly what procesarRegEmv wrote: the same numeroDocumento
				// form and the same payment form and operation number.
				string tcSQL = "select * from " + DB.SQLDatabase("tpv", "op_emv") + " where ejercicio = " + DB.SQLString(toMovCajaLinea._MovCaja._Ejercicio) + " and empresa = " + DB.SQLString(toMovCajaLinea._MovCaja._Empresa) + " and numero = " + DB.SQLString(numero) + " and letra = " + DB.SQLString(toMovCajaLinea._MovCaja._Letra) + " and caja = " + DB.SQLString(toMovCajaLinea._MovCaja._Caja) + " and forma_cob = " + DB.SQLString(toMovCajaLinea._Forma_Cob) + " and numoper = " + DB.SQLString(numCobro);
				DataTable toTabla = new DataTable();
				DB.SQLExec(tcSQL, ref toTabla);
				if (toTabla.Rows.Count == 0)
				{
					return;
				}
				((DocPrintTPVDatafonoPayTef)_DocPrint)._Numero = numero;
				((DocPrintTPVDatafonoPayTef)_DocPrint)._NumCobro = numCobro;
				((DocPrintTPVDatafonoPayTef)_DocPrint)._MovCaja = toMovCajaLinea;
				// The printer reads the number, operation number and line that were just set on
				// the cached DocPrintTPVDatafonoPayTef.
				_DocPrint._Print();
			}
			_DocPrint = null;
		}

		/// <summary>
		/// Uses the "empresa" parameter when present, and this object's _Empresa otherwise. Returns
		/// null if Empresa._NewEmpresa returns null.
		/// </summary>
		public override Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros)
		{
			return Empresa._NewEmpresa(tdicParametros.ContainsKey("empresa") ? Convert.ToString(tdicParametros["empresa"]) : _Empresa)?._Obtener_Filtros_SageReports(tdicParametros);
		}

		/// <summary>
		/// Each missing parameter falls back to 0 or an empty string, so an incomplete set of
		/// parameters gives a query that normally returns no rows. The payment form is read from
		/// the "fcobro" key.
		/// </summary>
		public override DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros)
		{
			DataTable toTabla = new DataTable();
			int ejercicio = (tdicParametros.ContainsKey("ejercicio") ? Convert.ToInt32(tdicParametros["ejercicio"]) : 0);
			string empresa = (tdicParametros.ContainsKey("empresa") ? Convert.ToString(tdicParametros["empresa"]) : "");
			string numero = (tdicParametros.ContainsKey("numero") ? Convert.ToString(tdicParametros["numero"]) : "");
			string caja = (tdicParametros.ContainsKey("caja") ? Convert.ToString(tdicParametros["caja"]) : "");
			string letra = (tdicParametros.ContainsKey("letra") ? Convert.ToString(tdicParametros["letra"]) : "");
			string forma_cob = (tdicParametros.ContainsKey("fcobro") ? Convert.ToString(tdicParametros["fcobro"]) : "");
			decimal numoper = (tdicParametros.ContainsKey("numoper") ? Convert.ToDecimal(tdicParametros["numoper"]) : 0m);
			DB.SQLExec("select * from " + DB.SQLDatabase("tpv", "op_emv") + " where ejercicio = " + DB.SQLString(ejercicio) + " and empresa = " + DB.SQLString(empresa) + " and numero = " + DB.SQLString(numero) + " and letra = " + DB.SQLString(letra) + " and caja = " + DB.SQLString(caja) + " and forma_cob = " + DB.SQLString(forma_cob) + " and numoper = " + DB.SQLString(numoper), ref toTabla);
			return toTabla;
		}

		/// <summary>
		/// Returns true when every card line with a nonzero amount was either charged or already
		/// had an operation number. Processing stops at the first failed charge, leaving later
		/// lines untouched. Lines charged earlier in the same call keep their new _Numcobro.
		/// </summary>
		public override bool _ProcesarCobro(List<IMovCajaLinea> tlisMovCajaLineas)
		{
			bool result = true;
			_Mensaje_Error = "";
			try
			{
				// Each element is cast to MovCajaLinea, so a different IMovCajaLinea
				// implementation in the list throws InvalidCastException, which the catch below
				// turns into an error message.
				foreach (MovCajaLinea movCajaLinea in tlisMovCajaLineas)
				{
					if (!movCajaLinea._Foma_Cob_Tarjeta || !(movCajaLinea._Entrega != 0m))
					{
						continue;
					}
					// Only lines without an operation number are sent to the terminal. A newly
					// charged line takes the continue, so its receipt is not printed in this pass.
					// A line that already had a number falls through to printing.
					if (movCajaLinea._Numcobro == 0m)
					{
						decimal numCobro = ejecutarTransaccionCobro(movCajaLinea);
						result = numCobro > 0m;
						if (result)
						{
							movCajaLinea._Numcobro = numCobro;
							continue;
						}
						// Keeps the more specific message from the transaction if there is one.
						// The generic message is used only when that message is blank.
						if (!string.IsNullOrWhiteSpace(_Mensaje_Error))
						{
							break;
						}
						_Mensaje_Error = "Fallo al procesar transacción PAYTEF en la forma de cobro '" + movCajaLinea._Forma_Cob.Trim() + "-" + movCajaLinea._Forma_Cob_Nombre.Trim() + "'";
						break;
					}
					imprimirComprobanteOperacion(movCajaLinea);
				}
			}
			catch (Exception ex)
			{
				result = false;
				_Mensaje_Error = "No se ha podido realizar correctamente la transacción en el datáfono PAYTEF.\r\n\r\nMensaje de error:" + ex.Message;
			}
			return result;
		}

		/// <summary>
		/// Appends receipt lines for the line's card operation to tcFormasCobro and sets
		/// tcImporteCobro and tcDevolucion. Every path returns false, so callers read the ref
		/// strings and not the return value. When no row matches, the three strings are left
		/// unchanged.
		/// </summary>
		public override bool _ObtenerDatosCobro(IMovCajaLinea mvlItem, ref string tcFormasCobro, ref string tcImporteCobro, ref string tcDevolucion)
		{
			bool result = false;
			DataTable toTabla = new DataTable();
			_Mensaje_Error = "";
			// This tests the raw company setting, not _PayTefInterface. The value 2 (EMV) reads
			// op_emv, and any other value reads op_tarjeta with that table's own column names.
			if (EW_GLOBAL._Empresa._ConfigTPV._PayTefInterface == 2)
			{
				string numero = mvlItem._MovCaja._Numero;
				if (mvlItem._MovCaja._Tipo == MovCaja.TipoCobro.CobrosPrevision)
				{
					// For forecast collections the movement number is cut to characters 10 to 19,
					// so it needs at least 20 characters. That matches the 10-character key saved
					// by numeroDocumento.
					numero = numero.Substring(10, 10);
				}
				DB.SQLExec(string.Format("SELECT * FROM {0} WHERE EJERCICIO = {1} AND EMPRESA = {2} AND NUMERO = {3} AND LETRA = {4} AND CAJA = {5} AND FORMA_COB = {6} AND NUMOPER = {7}", DB.SQLDatabase("TPV", "OP_EMV"), DB.SQLString(mvlItem._MovCaja._Ejercicio), DB.SQLString(mvlItem._MovCaja._Empresa), DB.SQLString(numero), DB.SQLString(mvlItem._MovCaja._Letra), DB.SQLString(mvlItem._MovCaja._Caja), DB.SQLString(mvlItem._Forma_Cob), mvlItem._Numcobro), ref toTabla);
				if (toTabla.Rows.Count > 0)
				{
					tcFormasCobro = tcFormasCobro + string.Format("{1}{1}COMER.:{0}{1}", Convert.ToString(toTabla.Rows[0]["NUM_COM"]).Trim(), Environment.NewLine);
					tcFormasCobro = tcFormasCobro + string.Format("AUTORIZA.:{0}{1}", Convert.ToString(toTabla.Rows[0]["AUTORIZA"]).Trim(), Environment.NewLine);
					tcFormasCobro = tcFormasCobro + string.Format("OPERACIÓN:{0}{1}", Convert.ToString(toTabla.Rows[0]["NUMOPER"]).Trim(), Environment.NewLine);
					tcFormasCobro = tcFormasCobro + string.Format("O.PAYTEF:{0}{1}", Convert.ToString(toTabla.Rows[0]["OPE_PAY"]).Trim(), Environment.NewLine);
					tcFormasCobro = tcFormasCobro + string.Format("TARJETA:{0}{1}", Convert.ToString(toTabla.Rows[0]["TARJETA"]).Trim(), Environment.NewLine);
					// Holds one line break per line added to tcFormasCobro, so the amount column
					// stays aligned. Here that is three from the first format and one from each of
					// the other four, seven in all.
					tcImporteCobro = string.Format("{0}{0} {0} {0} {0} {0} {0}", Environment.NewLine);
					tcDevolucion = ((Convert.ToString(toTabla.Rows[0]["TIPO_OP"]).Trim() == "D") ? "true" : "false");
				}
			}
			else
			{
				// The document number is padded with spaces and the operation number with zeros,
				// both to 10 characters, through the DB.SQLString overload. This follows the
				// fixed-width keys of op_tarjeta.
				DB.SQLExec(string.Format("SELECT * FROM {0} WHERE EJERCICIO = {1} AND EMPRESA = {2} AND NUMERO = {3} AND LETRA = {4} AND CAJA = {5} AND F_COBRO = {6} AND NUMOPER = {7}", DB.SQLDatabase("TPV", "OP_TARJETA"), DB.SQLString(mvlItem._MovCaja._Ejercicio), DB.SQLString(mvlItem._MovCaja._Empresa), DB.SQLString(mvlItem._MovCaja._Numero, 10, ' ', true), DB.SQLString(mvlItem._MovCaja._Letra), DB.SQLString(mvlItem._MovCaja._Caja), DB.SQLString(mvlItem._Forma_Cob), DB.SQLString(mvlItem._Numcobro.ToString(), 10, '0', true)), ref toTabla);
				// Only an approved operation (result code "000") with a card number recorded adds
				// lines. A denied or incomplete operation leaves the strings as they were.
				if (toTabla.Rows.Count > 0 && Convert.ToString(toTabla.Rows[0]["CRESULTADO"]).Trim() == "000" && !string.IsNullOrEmpty(Convert.ToString(toTabla.Rows[0]["TARJETA"]).Trim()))
				{
					tcFormasCobro = tcFormasCobro + string.Format("{1}{1}COMERCIO:{0}{1}", Convert.ToString(toTabla.Rows[0]["COMERCIO"]).Trim(), Environment.NewLine);
					tcFormasCobro = tcFormasCobro + string.Format("AUTORIZA.:{0}{1}", Convert.ToString(toTabla.Rows[0]["AUTORIZA"]).Trim(), Environment.NewLine);
					tcFormasCobro = tcFormasCobro + string.Format("OPERACIÓN:{0}{1}", Convert.ToString(toTabla.Rows[0]["OPERACION"]).Trim(), Environment.NewLine);
					tcFormasCobro = tcFormasCobro + string.Format("O.PAYTEF:{0}{1}", Convert.ToString(toTabla.Rows[0]["NOPPAYLINK"]).Trim(), Environment.NewLine);
					tcFormasCobro = tcFormasCobro + string.Format("TARJETA:{0}{1}", Convert.ToString(toTabla.Rows[0]["TARJETA"]).Trim(), Environment.NewLine);
					tcFormasCobro = tcFormasCobro + string.Format("F.CADUCA:{0}{1}", Convert.ToString(toTabla.Rows[0]["CADUCA"]).Trim(), Environment.NewLine);
					// Eight line breaks here, matching the three from the first line plus five
					// further lines appended above.
					tcImporteCobro = string.Format("{0}{0} {0} {0} {0} {0} {0} {0}", Environment.NewLine);
					tcDevolucion = ((Convert.ToString(toTabla.Rows[0]["TIPO"]).Trim() == "D") ? "true" : "false");
				}
			}
			return result;
		}

		/// <summary>
		/// Always returns true, even when imprimirComprobanteOperacion printed nothing because no
		/// operation number or op_emv row was found.
		/// </summary>
		public override bool _ImprimirComprobanteOperacionCobro(IMovCajaLinea mvlItem)
		{
			_Mensaje_Error = "";
			imprimirComprobanteOperacion(mvlItem);
			return true;
		}

		/// <summary>
		/// Per-payment-form transaction state. The parent fills the request values, and the payment
		/// dialog receives the whole object. The accepted flag and operation number are read back
		/// after the dialog closes.
		/// </summary>
		public class DatafonoPayTefFormaCob
		{
			[DefaultValue(null)]
			public DatafonoPayTef _DatafonoPayTef
			{
				get;
				set;
			}

			[DefaultValue("")]
			public string _FormaCobro
			{
				get;
				set;
			}

			[DefaultValue("")]
			public string _NombreFormaCobro
			{
				get;
				set;
			}

			[DefaultValue("")]
			public string _NumeroOperacionS50
			{
				get;
				set;
			}

			[DefaultValue("")]
			public string _EnvioTipoOperacion
			{
				get;
				set;
			}

			[DefaultValue("")]
			public string _EnvioImporteOperacion
			{
				get;
				set;
			}

			[DefaultValue("")]
			public string _EnvioReferenciaOperacion
			{
				get;
				set;
			}

			/// <summary>
			/// Request header saved as the cabecera column with every op_emv record. It is seven
			/// characters long, and the response fields parsed in procesarRegEmv start at offset 7.
			/// </summary>
			public string _EnvioCabeceraTramaPeticion = "#EMV01#";

			[DefaultValue("")]
			public string _RespuestaLetraResultadoTrans
			{
				get;
				set;
			}

			[DefaultValue("")]
			public string _RespuestaCodigoResultado
			{
				get;
				set;
			}

			[DefaultValue("")]
			public string _RespuestaTextoResultado
			{
				get;
				set;
			}

			[DefaultValue(false)]
			public bool _TransaccionAceptada
			{
				get;
				set;
			}

			[DefaultValue(null)]
			public IMovCajaLinea _MovCajaLinea
			{
				get;
				set;
			}

			[DefaultValue("")]
			public string _Mensaje_Error
			{
				get;
				set;
			}

			public DatafonoPayTefFormaCob()
			{
				inicializar();
			}

			public DatafonoPayTefFormaCob(DatafonoPayTef toDatafonoPayTef, string tcCodigo, string tcNombre)
			{
				_DatafonoPayTef = toDatafonoPayTef;
				_FormaCobro = tcCodigo;
				_NombreFormaCobro = tcNombre;
				inicializar();
			}

			/// <summary>
			/// Clears every request and response value, so a fresh helper starts with no
			/// transaction. The constructors call this after setting the form code and name.
			/// </summary>
			private void inicializar()
			{
				_EnvioTipoOperacion = "";
				_EnvioImporteOperacion = "";
				_EnvioReferenciaOperacion = "";
				_NumeroOperacionS50 = "";
				_RespuestaLetraResultadoTrans = "";
				_RespuestaCodigoResultado = "";
				_RespuestaTextoResultado = "";
				_TransaccionAceptada = false;
				_MovCajaLinea = null;
				_Mensaje_Error = "";
			}

			/// <summary>
			/// Return values mean the following. A positive value is the accepted operation number,
			/// converted from _NumeroOperacionS50. Zero means the dialog ended without acceptance
			/// and carries the dialog's error message. -1 means an exception occurred. The caller
			/// treats anything at or below zero as failure.
			/// </summary>
			protected internal decimal ejecutarTransaccionCobro()
			{
				decimal result = 0.0m;
				_Mensaje_Error = "";
				try
				{
					_TransaccionAceptada = false;
					frmCobroDatafonoPayTef frmCobroDatafonoPayTef = new frmCobroDatafonoPayTef(this);
					frmCobroDatafonoPayTef._ShowDialog();
					if (_TransaccionAceptada)
					{
						// Convert.ToDecimal throws if the value is not numeric. The catch then
						// returns -1, even though the dialog reported acceptance.
						result = Convert.ToDecimal(_NumeroOperacionS50);
					}
					else
					{
						_Mensaje_Error = frmCobroDatafonoPayTef._Mensaje_Error;
					}
				}
				catch (Exception ex)
				{
					_Mensaje_Error = "Se ha producido un error al intentar realizar la transacción de cobro con el servidor PAYTEF." + Environment.NewLine + Environment.NewLine + "Forma de cobro: " + _FormaCobro + Environment.NewLine + Environment.NewLine + "Nombre forma de cobro: " + _NombreFormaCobro.Trim() + Environment.NewLine + Environment.NewLine + "Mensaje de error: " + ex.Message;
					result = -1m;
				}
				return result;
			}

			/// <summary>
			/// Parses a fixed-width terminal response and upserts it into op_emv. Saving happens
			/// only when the PAYTEF operation field is non-blank. Returns false on any exception,
			/// including a response shorter than 256 characters, because the last field read ends
			/// at offset 255.
			/// </summary>
			protected internal bool procesarRegEmv(string tcTramaRespuesta)
			{
				bool result = true;
				try
				{
					string ejercicio = _MovCajaLinea._MovCaja._Ejercicio;
					string empresa = _MovCajaLinea._MovCaja._Empresa;
					string numero = _DatafonoPayTef.numeroDocumento(_MovCajaLinea, tlParaGrabar: true);
					string letra = _MovCajaLinea._MovCaja._Letra;
					string caja = _MovCajaLinea._MovCaja._Caja;
					string forma_cob = _FormaCobro;
					string numoper = _NumeroOperacionS50;
					string cabecera = _EnvioCabeceraTramaPeticion;
					// Offsets are consecutive and leave no gaps. For example, num_com takes 20
					// characters from 8, so tcod starts at 28. Offsets 0 to 6 are not read.
					string tipo_op = tcTramaRespuesta.Substring(7, 1);
					string num_com = tcTramaRespuesta.Substring(8, 20);
					string tcod = tcTramaRespuesta.Substring(28, 10);
					string fecha = tcTramaRespuesta.Substring(38, 8);
					string hora = tcTramaRespuesta.Substring(46, 4);
					string resulta = tcTramaRespuesta.Substring(50, 1);
					string cod_res = tcTramaRespuesta.Substring(51, 10);
					string autoriza = tcTramaRespuesta.Substring(61, 10);
					string ope_pay = tcTramaRespuesta.Substring(71, 10);
					string nouser = tcTramaRespuesta.Substring(81, 10);
					string importe = tcTramaRespuesta.Substring(91, 10);
					string tarjeta = tcTramaRespuesta.Substring(101, 20);
					string firma = tcTramaRespuesta.Substring(121, 1);
					string tex_res = tcTramaRespuesta.Substring(122, 50);
					string mod_aut = tcTramaRespuesta.Substring(172, 1);
					string res_aut = tcTramaRespuesta.Substring(173, 2);
					string mod_ent = tcTramaRespuesta.Substring(175, 1);
					string mod_ver = tcTramaRespuesta.Substring(176, 1);
					string hcp = tcTramaRespuesta.Substring(177, 20);
					string ide_apli = tcTramaRespuesta.Substring(197, 20);
					string eti_apli = tcTramaRespuesta.Substring(217, 20);
					string tcReserva = tcTramaRespuesta.Substring(237, 19);
					// A blank PAYTEF operation number means the response is not recorded, yet the
					// method still returns true.
					if (!string.IsNullOrWhiteSpace(ope_pay))
					{
						// Checks for an existing row under the full seven-column key. If one
						// exists it is overwritten with the new response, otherwise a row is
						// inserted, so repeated responses for one operation leave a single row.
						string sQLDML = "select * from " + DB.SQLDatabase("tpv", "op_emv") + " where ejercicio = " + DB.SQLString(ejercicio) + " and empresa = " + DB.SQLString(empresa) + " and numero = " + DB.SQLString(numero) + " and letra = " + DB.SQLString(letra) + " and caja = " + DB.SQLString(caja) + " and forma_cob = " + DB.SQLString(forma_cob) + " and numoper = " + DB.SQLString(numoper);
						DataTable toTabla = new DataTable();
						DB.SQLExec(sQLDML, ref toTabla);
						if (toTabla.Rows.Count > 0)
						{
							DB.SQLExec("update " + DB.SQLDatabase("tpv", "op_emv") + " set cabecera = " + DB.SQLString(cabecera) + ", tipo_op = " + DB.SQLString(tipo_op) + ", num_com = " + DB.SQLString(num_com) + ", tcod = " + DB.SQLString(tcod) + ", fecha = " + DB.SQLString(fecha) + ", hora = " + DB.SQLString(hora) + ", resulta = " + DB.SQLString(resulta) + ", cod_res = " + DB.SQLString(cod_res) + ", autoriza = " + DB.SQLString(autoriza) + ", ope_pay = " + DB.SQLString(ope_pay) + ", nouser = " + DB.SQLString(nouser) + ", importe = " + DB.SQLString(importe) + ", tarjeta = " + DB.SQLString(tarjeta) + ", firma = " + DB.SQLString(firma) + ", tex_res = " + DB.SQLString(tex_res) + ", mod_aut = " + DB.SQLString(mod_aut) + ", res_aut = " + DB.SQLString(res_aut) + ", mod_ent = " + DB.SQLString(mod_ent) + ", mod_ver = " + DB.SQLString(mod_ver) + ", hcp = " + DB.SQLString(hcp) + ", ide_apli = " + DB.SQLString(ide_apli) + ", eti_apli = " + DB.SQLString(eti_apli) + ", reserva = " + DB.SQLString(tcReserva) + " where ejercicio = " + DB.SQLString(ejercicio) + " and empresa = " + DB.SQLString(empresa) + " and numero = " + DB.SQLString(numero) + " and letra = " + DB.SQLString(letra) + " and caja = " + DB.SQLString(caja) + " and forma_cob = " + DB.SQLString(forma_cob) + " and numoper = " + DB.SQLString(numoper));
						}
						else
						{
							DB.SQLExec("insert into " + DB.SQLDatabase("tpv", "op_emv") + "  (ejercicio, empresa, numero, letra, caja, forma_cob, numoper, cabecera, tipo_op, num_com, tcod, fecha, hora, resulta, cod_res, autoriza, ope_pay, nouser, importe, tarjeta, firma, tex_res, mod_aut, res_aut, mod_ent, mod_ver, hcp, ide_apli, eti_apli, reserva) values (" + DB.SQLString(ejercicio) + " , " + DB.SQLString(empresa) + " , " + DB.SQLString(numero) + " , " + DB.SQLString(letra) + " , " + DB.SQLString(caja) + " , " + DB.SQLString(forma_cob) + " , " + DB.SQLString(numoper) + " , " + DB.SQLString(cabecera) + ", " + DB.SQLString(tipo_op) + ", " + DB.SQLString(num_com) + ", " + DB.SQLString(tcod) + ", " + DB.SQLString(fecha) + ", " + DB.SQLString(hora) + ", " + DB.SQLString(resulta) + ", " + DB.SQLString(cod_res) + ", " + DB.SQLString(autoriza) + ", " + DB.SQLString(ope_pay) + ", " + DB.SQLString(nouser) + ", " + DB.SQLString(importe) + ", " + DB.SQLString(tarjeta) + ", " + DB.SQLString(firma) + ", " + DB.SQLString(tex_res) + ", " + DB.SQLString(mod_aut) + ", " + DB.SQLString(res_aut) + ", " + DB.SQLString(mod_ent) + ", " + DB.SQLString(mod_ver) + ", " + DB.SQLString(hcp) + ", " + DB.SQLString(ide_apli) + ", " + DB.SQLString(eti_apli) + ", " + DB.SQLString(tcReserva) + ")");
						}
					}
				}
				catch (Exception)
				{
					result = false;
				}
				return result;
			}
		}
	}
}
