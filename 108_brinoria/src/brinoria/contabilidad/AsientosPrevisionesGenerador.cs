/*
 * Builds and saves accounting entries (Asientos) from a list of provision lines. _Generar_Asiento
 * checks the date, the expense settings, the definition and the detail, then sends the lines to
 * _Generar_Asiento_Detalle. It sends one call per group of lines that share _CambioPrevision and
 * _Cambio, or one call per line when _AsientoPorLinea is set. _Generar_Asiento_Detalle sorts the
 * lines by bank account and closes one entry per run of equal _CuentaBancaria. It adds customer
 * lines and a bank line through virtual hooks that derived types fill in, then posts invoices,
 * saves, writes references and may create an exchange-difference entry. Messages gather in
 * _Error_Message_Temporal and are moved to _Error_Message at the end. _GastoGenerado carries
 * across calls whether the bank expense amount has already been posted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;

namespace brinoria.contabilidad
{
	/// <summary>
	/// Base generator: the line-building, totalling, posting and search members are empty or return
	/// true here, so derived types must override them to produce real amounts.
	/// </summary>
	public class AsientosPrevisionesGenerador : IAsientosPrevisionesGenerador, IDivisaOperable, INotifyPropertyChanged, IDualShowMode
	{
		/// <summary>
		/// Read once at construction from wl_numasiref; when true, blank line references are filled
		/// with the entry number after saving.
		/// </summary>
		private bool _llNumasiref = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_numasiref"));

		internal string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

		private string _cCuentaDiferenciaPositiva;

		private string _cCuentaDiferenciaNegativa;

		private bool _lAsientoDiferenciaDivisa;

		private bool _lAsientoPorLinea;

		private bool _lPresentarAsiento;

		/// <summary>
		/// The field initializer bypasses the _Cuenta setter, so _cCuentaNombre and _cCodigoDivisa
		/// stay empty until _Cuenta is assigned.
		/// </summary>
		private string _cCuenta = Convert.ToString(EW_GLOBAL._GetVariable("wc_banco"));

		private string _cCuentaGastos = Convert.ToString(EW_GLOBAL._GetVariable("wc_gtosbanc"));

		private string _cCuentaNombre = string.Empty;

		private string _cCodigoDivisa = string.Empty;

		internal string _cDefinicion = string.Empty;

		private decimal _nImporteGastos = 0.0m;

		private decimal _nTotalEntregas = 0.0m;

		private BindingList<IAsientosPrevisionesGeneradorLinea> _lisDetalle;

		private bool _lFormAsiento;

		private IAsientos _oAsientoGenerado;

		/// <summary>
		/// Set once the expense amount has been posted, so later groups or entries don't post it
		/// again; reset at the start of each _Generar_Asiento run.
		/// </summary>
		protected bool _GastoGenerado;

		private string _cErrorMessage = "";

		/// <summary>
		/// Collects messages during generation; _Generar_Asiento copies it into _Error_Message at
		/// the end and clears it.
		/// </summary>
		private string _cErrorMessageTemporal = "";

		/// <summary>
		/// Stays 1 until _ActualizaCambio runs, which happens only when _Divisa or _Fecha is
		/// assigned through their setters.
		/// </summary>
		private decimal _nCambio = 1m;

		private string _cDivisa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));

		/// <summary>
		/// Falls back to today when wd_fechaultimoasiento is not set; like _cDivisa, it is set
		/// without running _ActualizaCambio.
		/// </summary>
		private DateTime _dFecha = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_fechaultimoasiento", DateTime.Today));

		private Divisa _oDivisaPago;

		public string _CuentaDiferenciaPositiva
		{
			get
			{
				return _cCuentaDiferenciaPositiva;
			}
			set
			{
				_cCuentaDiferenciaPositiva = value;
			}
		}

		public string _CuentaDiferenciaNegativa
		{
			get
			{
				string.IsNullOrEmpty(_cCuentaDiferenciaNegativa);
				return _cCuentaDiferenciaNegativa;
			}
			set
			{
				_cCuentaDiferenciaNegativa = value;
			}
		}

		public bool _AsientoDiferenciaDivisa
		{
			get
			{
				return _lAsientoDiferenciaDivisa;
			}
			set
			{
				_lAsientoDiferenciaDivisa = value;
			}
		}

		/// <summary>
		/// Reads WC_MONEDA on every access, unlike _cDivisa, which is captured once at
		/// construction.
		/// </summary>
		protected string _MonedaEmpresa
		{
			get
			{
				return Convert.ToString(EW_GLOBAL._GetVariable("WC_MONEDA"));
			}
		}

		public bool _AsientoPorLinea
		{
			get
			{
				return _lAsientoPorLinea;
			}
			set
			{
				_lAsientoPorLinea = value;
			}
		}

		public string _Cuenta
		{
			get
			{
				return _cCuenta;
			}
			set
			{
				_cCuenta = value;
				// Each assignment looks up the account's name and currency in CUENTAS on GESTION,
				// keyed by CODIGO.
				_cCuentaNombre = DB.SQLValor("CUENTAS", "CODIGO", _cCuenta, "NOMBRE", "GESTION").ToString();
				_cCodigoDivisa = DB.SQLValor("CUENTAS", "CODIGO", _cCuenta, "DIVISA", "GESTION").ToString();
			}
		}

		public string _CuentaGastos
		{
			get
			{
				return _cCuentaGastos;
			}
			set
			{
				_cCuentaGastos = value;
			}
		}

		public string _CuentaNombre => _cCuentaNombre;

		public string _CodigoDivisa => _cCodigoDivisa;

		public string _Definicion
		{
			get
			{
				return _cDefinicion;
			}
			set
			{
				if (_cDefinicion != value)
				{
					_cDefinicion = value;
				}
				// Raises the notification on every set, even when the value did not change.
				NotifyPropertyChanged("_Definicion");
			}
		}

		public decimal _ImporteGastos
		{
			get
			{
				return _nImporteGastos;
			}
			set
			{
				_nImporteGastos = value;
			}
		}

		public bool _PresentarAsiento
		{
			get
			{
				return _lPresentarAsiento;
			}
			set
			{
				_lPresentarAsiento = value;
			}
		}

		public decimal _TotalEntregas
		{
			get
			{
				// Recomputed from the current detail on every read; the field only keeps the last
				// sum.
				_nTotalEntregas = _Detalle.Sum((IAsientosPrevisionesGeneradorLinea ele) => ele._Entrega);
				return _nTotalEntregas;
			}
		}

		public BindingList<IAsientosPrevisionesGeneradorLinea> _Detalle
		{
			get
			{
				// Created lazily, so _Detalle never returns null and callers can add lines before
				// any assignment.
				if (_lisDetalle == null)
				{
					_lisDetalle = new BindingList<IAsientosPrevisionesGeneradorLinea>();
				}
				return _lisDetalle;
			}
			set
			{
				_lisDetalle = value;
			}
		}

		public bool _FormAsiento
		{
			get
			{
				return _lFormAsiento;
			}
			set
			{
				_lFormAsiento = value;
			}
		}

		public IAsientos _AsientoGenerado
		{
			get
			{
				return _oAsientoGenerado;
			}
			set
			{
				_oAsientoGenerado = value;
			}
		}

		public string _Error_Message
		{
			get
			{
				return _cErrorMessage;
			}
			set
			{
				if (_cErrorMessage != value)
				{
					_cErrorMessage = value;
					// An event is raised only when the message changes to non-blank text; clearing
					// it raises nothing.
					if (!string.IsNullOrWhiteSpace(_cErrorMessage))
					{
						NotifyPropertyChanged("_Error_Message");
					}
				}
			}
		}

		public string _Error_Message_Temporal
		{
			get
			{
				return _cErrorMessageTemporal;
			}
			set
			{
				if (_cErrorMessageTemporal != value)
				{
					_cErrorMessageTemporal = value;
					if (!string.IsNullOrWhiteSpace(_cErrorMessageTemporal))
					{
						// Raised under the name _Error_Message, so views bound to that property
						// also refresh when the temporary message changes.
						NotifyPropertyChanged("_Error_Message");
					}
				}
			}
		}

		[DefaultValue(false)]
		public bool _LinkForm { get; set; }

		public decimal _Cambio
		{
			get
			{
				return _nCambio;
			}
			set
			{
				_nCambio = value;
			}
		}

		public virtual string _Divisa
		{
			get
			{
				return _cDivisa;
			}
			set
			{
				_cDivisa = value;
				_ActualizaCambio();
			}
		}

		public virtual DateTime _Fecha
		{
			get
			{
				return _dFecha;
			}
			set
			{
				_dFecha = value;
				_ActualizaCambio();
			}
		}

		public Divisa _oDivisa
		{
			get
			{
				// Rebuilt whenever the cached object's code no longer matches _Divisa, which keeps
				// it in step with the currency setter.
				if (_oDivisaPago == null || _Divisa != _oDivisaPago._Codigo)
				{
					_oDivisaPago = new Divisa(_Divisa);
				}
				return _oDivisaPago;
			}
			set
			{
				_oDivisaPago = value;
				if (value != null)
				{
					// Going through the _Divisa setter also refreshes _Cambio; assigning null only
					// clears the cache, and the getter rebuilds it from _Divisa.
					_Divisa = value._Codigo;
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		internal void NotifyPropertyChanged(string tcNombrePropiedad)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(tcNombrePropiedad));
			}
		}

		protected void _ActualizaCambio()
		{
			DataTable dataTable = Divisa._Cotizaciones(_Divisa, _Fecha);
			// Uses the cotiza column of the first quotation row for the currency and date; when
			// there are no rows, the rate becomes 1.
			_Cambio = ((dataTable.Rows.Count <= 0) ? 1m : Convert.ToDecimal(dataTable.Rows[0]["cotiza"]));
		}

		/// <summary>
		/// Accepts every candidate value and returns an empty message.
		/// </summary>
		public bool _PermitirCambioValor(object sender, string tcValorCandidato, out string tcMensaje)
		{
			tcMensaje = "";
			return true;
		}

		public virtual bool _Show()
		{
			return true;
		}

		public virtual bool _ShowDialog()
		{
			return true;
		}

		/// <summary>
		/// Returns false only when a check fails; posting or saving errors later still return true
		/// and are reported through _Error_Message.
		/// </summary>
		public bool _Generar_Asiento()
		{
			string empty = string.Empty;
			// A closed month always stops generation, with or without a form.
			if (FUNCTIONS._Comprovar_Mes_Cerrado(_Fecha))
			{
				empty = "La fecha del asiento pertenece a un mes cerrado." + Environment.NewLine + "La fecha no es válida.";
				if (_LinkForm)
				{
					FUNCTIONS._MessageBox(empty, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				}
				_Error_Message_Temporal = empty;
				return false;
			}
			// Outside the fiscal year, a linked form asks the user and stops on No; without a form
			// the message is only recorded and generation continues.
			if (!FUNCTIONS._Fecha_Ejercicio(_Fecha, true, false))
			{
				if (_LinkForm)
				{
					empty = "La fecha introducida no pertenece al ejercicio actual." + Environment.NewLine + "La fecha no es válida." + Environment.NewLine + "¿ Está seguro de utilizar esta fecha ? ";
					if (FUNCTIONS._MessageBox(empty, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2, System.Windows.Forms.DialogResult.No) == System.Windows.Forms.DialogResult.No)
					{
						return false;
					}
				}
				else
				{
					_Error_Message_Temporal = "La fecha introducida no pertenece al ejercicio actual. La fecha no es válida.";
				}
			}
			// An expense amount with no expense account is rejected; a zero amount needs no
			// account.
			if (string.IsNullOrWhiteSpace(_CuentaGastos) && _ImporteGastos != 0m)
			{
				empty = "No se ha indicado una cuenta de gastos.";
				if (_LinkForm)
				{
					FUNCTIONS._MessageBox(empty, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				}
				_Error_Message_Temporal = empty;
				return false;
			}
			if (string.IsNullOrWhiteSpace(_Definicion))
			{
				empty = "No puede dejar vacío ninguno de los conceptos del asiento.";
				if (_LinkForm)
				{
					FUNCTIONS._MessageBox(empty, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				}
				_Error_Message_Temporal = empty;
				return false;
			}
			// Walks backwards so that RemoveAt does not shift lines not yet visited; lines without
			// an account are dropped silently.
			for (int num = _Detalle.Count - 1; num >= 0; num--)
			{
				if (string.IsNullOrWhiteSpace(_Detalle[num]._Cuenta))
				{
					_Detalle.RemoveAt(num);
				}
			}
			int nPendientes;
			List<IAsientosPrevisionesGeneradorLinea> list;
			if (_Detalle.Count == 0)
			{
				empty = "No se puede generar el asiento sin haber indicado ninguna previsión.";
				if (_LinkForm)
				{
					FUNCTIONS._MessageBox(empty, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				}
				_Error_Message_Temporal = empty;
				return false;
			}
			list = new List<IAsientosPrevisionesGeneradorLinea>();
			_GastoGenerado = false;
			// Lines that are not provisions get _CambioPrevision equal to _Cambio, so they group
			// by their own rate and never produce an exchange difference.
			foreach (IAsientosPrevisionesGeneradorLinea item in from loRow in _Detalle.AsEnumerable()
				where !loRow._Prevision
				select loRow)
			{
				item._CambioPrevision = item._Cambio;
			}
			// Groups by the rate pair, e.g. lines with (1.10, 1.10), (1.10, 1.10) and (1.05, 1.10)
			// form two groups, each later posted with its own header rate.
			var source = _Detalle.AsEnumerable().GroupBy((IAsientosPrevisionesGeneradorLinea loRow) => new
			{
				_CambioPrevision = loRow._CambioPrevision,
				_Cambio = loRow._Cambio
			}).Select(g => new
			{
				Key = g.Key,
				Value = g
			});
			if (!_AsientoPorLinea)
			{
				foreach (var item2 in source)
				{
					List<IAsientosPrevisionesGeneradorLinea> toDetalle = item2.Value.ToList();
					// The group's _Cambio is passed as tnCambio; _Generar_Asiento_Detalle uses it
					// for the header and falls back to _CambioPrevision only when it is 0.
					_Generar_Asiento_Detalle(toDetalle, item2.Key._CambioPrevision, item2.Key._Cambio);
				}
			}
			else
			{
				// Starting true means no call before the last one posts expenses; e.g. with 3
				// lines the counter goes 2, 1, 0, so only the third call sees false and creates
				// the expense entry.
				_GastoGenerado = true;
				nPendientes = _Detalle.Count;
				foreach (IAsientosPrevisionesGeneradorLinea item3 in _Detalle)
				{
					nPendientes--;
					if (nPendientes <= 0)
					{
						_GastoGenerado = false;
					}
					list = new List<IAsientosPrevisionesGeneradorLinea>();
					list.Add(item3);
					_Generar_Asiento_Detalle(list, item3._CambioPrevision, item3._Cambio);
				}
			}
			// Moving the text through the _Error_Message setter raises its change notification
			// once, at the end.
			if (!string.IsNullOrWhiteSpace(_Error_Message_Temporal))
			{
				_Error_Message = _Error_Message_Temporal;
				_Error_Message_Temporal = "";
			}
			return true;
		}

		/// <summary>
		/// tnCambio takes priority over tcCambioPrevision for the entry rate whenever it is
		/// non-zero.
		/// </summary>
		private void _Generar_Asiento_Detalle(List<IAsientosPrevisionesGeneradorLinea> toDetalle, decimal tcCambioPrevision, decimal tnCambio = 0m)
		{
			decimal lnTotalAsiento = 0.00m;
			decimal lnTotalAsientoDiv = 0.00m;
			decimal tnGastos = 0.00m;
			bool llUltima = false;
			bool lcLinea = false;
			bool llBancoGenerado = false;
			bool llContabilizado = true;
			int nLinea = 0;
			int nProcesadas = 0;
			int nLineas = 0;
			int nLineaBanco = 0;
			int cx = toDetalle.Count;
			Asientos asi = _Nuevo_Asiento();
			asi._Divisa = _Divisa;
			asi._Fecha = _Fecha;
			asi._Cambio = ((tnCambio != 0m) ? tnCambio : tcCambioPrevision);
			AsientosLinea lineaTerceros = new AsientosLinea(asi);
			AsientosLinea lineaCliente = new AsientosLinea(asi);
			AsientosLinea lineaDiferencia = new AsientosLinea(asi);
			// Sorting by bank account puts lines that share one next to each other, so an entry is
			// closed when the next line's account differs.
			toDetalle = new List<IAsientosPrevisionesGeneradorLinea>(toDetalle.OrderBy((IAsientosPrevisionesGeneradorLinea x) => x._CuentaBancaria).ToList());
			bool cbLineaBanco = false;
			if (cx > 1)
			{
				// True only with more than one line, all on the same _Cuenta; it is passed to the
				// bank-line hook.
				cbLineaBanco = toDetalle.Select((IAsientosPrevisionesGeneradorLinea c) => c._Cuenta).Distinct().Count() == 1;
			}
			lnTotalAsiento = default(decimal);
			nLinea = 1;
			nLineaBanco = 1;
			Dictionary<int, string> dictionary = new Dictionary<int, string>();
			foreach (AsientosPrevisionesGeneradorLinea loLinea in toDetalle)
			{
				nProcesadas++;
				if (!_AsientoPorLinea)
				{
					// After an account change, the current number becomes the new bank line and
					// customers continue after it; e.g. accounts A, A, B give customers 2 and 3
					// with bank 1, then bank 4 and customer 5 in the next entry.
					nLinea++;
					if (lcLinea)
					{
						nLineaBanco = nLinea;
						nLinea++;
					}
				}
				else
				{
					// In per-line mode every call has a single line, so the customer line is
					// always 2 and the dictionary keys stay unique.
					nLinea = 2;
				}
				lineaCliente = new AsientosLinea(asi);
				lineaCliente._Linea = nLinea;
				_Generar_Linea_Cuenta(lineaCliente, loLinea);
				asi._AddLinea(lineaCliente);
				// Keeps each line's reference by line number, to be written after the entry is
				// saved.
				dictionary.Add(lineaCliente._Linea, loLinea._Referencia);
				_CalculaTotal(ref lnTotalAsiento, ref lnTotalAsientoDiv, lcLinea, _AsientoPorLinea, lineaCliente, loLinea);
				llUltima = nProcesadas == cx;
				lcLinea = false;
				// Flags that the next line uses another bank account, which closes the current
				// entry.
				if (!llUltima && toDetalle[nProcesadas]._CuentaBancaria != loLinea._CuentaBancaria)
				{
					lcLinea = true;
				}
				// In grouped mode, lines keep accumulating into one entry until the bank account
				// changes or the list ends.
				if (!_AsientoPorLinea && !llUltima && !lcLinea)
				{
					continue;
				}
				lineaTerceros = new AsientosLinea(asi);
				lineaTerceros._Linea = nLineaBanco;
				if (!_GastoGenerado)
				{
					// Expenses go into the bank line only in grouped mode, on the first bank line
					// of this call, and only if not already posted elsewhere.
					tnGastos = ((!_AsientoPorLinea && !llBancoGenerado) ? _ImporteGastos : 0m);
				}
				else
				{
					tnGastos = default(decimal);
				}
				asi._Conversion = false;
				_Generar_Linea_Banco(lnTotalAsiento, lnTotalAsientoDiv, lineaTerceros, loLinea, tnGastos, cbLineaBanco);
				asi._Conversion = true;
				asi._AddLinea(lineaTerceros);
				// Adds a debit of _ImporteGastos on the expense account after the first bank line,
				// and marks the expenses as posted for any later groups.
				if (!_AsientoPorLinea && !llBancoGenerado && !string.IsNullOrWhiteSpace(_CuentaGastos) && _ImporteGastos != 0m && !_GastoGenerado)
				{
					nLinea++;
					lineaDiferencia = new AsientosLinea(asi);
					lineaDiferencia._Linea = nLinea;
					lineaDiferencia._Cuenta = _CuentaGastos;
					lineaDiferencia._Definicion = _Definicion;
					lineaDiferencia._Cambio = tnCambio;
					lineaDiferencia._HaberDiv = 0m;
					lineaDiferencia._DebeDiv = _ImporteGastos;
					asi._AddLinea(lineaDiferencia);
					_GastoGenerado = true;
				}
				llBancoGenerado = true;
				// In grouped mode the last run is not posted here, because lcLinea is always false
				// on the last line; it is posted after the loop.
				if (!_AsientoPorLinea && !lcLinea)
				{
					continue;
				}
				llContabilizado = true;
				// Posts only the lines of this entry (from nLineas up to nProcesadas) that have an
				// invoice. After the first failure, && skips posting, but _Asi is still stamped.
				for (int index = nLineas; index < nProcesadas; index++)
				{
					if (!string.IsNullOrWhiteSpace(toDetalle[index]._Factura))
					{
						toDetalle[index]._Asi = lineaTerceros._Asi;
						llContabilizado = llContabilizado && _Contabilizar_Prevision(lineaTerceros, (AsientosPrevisionesGeneradorLinea)toDetalle[index]);
					}
				}
				// When posting fails, the entry is not saved, and it is replaced by the new one
				// created below.
				if (!llContabilizado)
				{
					_Error_Message_Temporal = "No se ha podido contabilizar la previsión, y no se ha generado el asiento";
				}
				else
				{
					asi._Save();
					int nReferencias = 0;
					// The dictionary holds line numbers from every entry of this call; numbers not
					// found in this entry are skipped.
					foreach (KeyValuePair<int, string> item2 in dictionary)
					{
						IAsientosLinea asientosLinea = asi._Lineas.Where((IAsientosLinea la) => la._Linea == item2.Key).FirstOrDefault();
						if (asientosLinea != null)
						{
							string text2 = item2.Value;
							if (string.IsNullOrWhiteSpace(text2) && _llNumasiref)
							{
								text2 = asi._Numero.ToString();
							}
							asientosLinea._Referencia = text2;
							asientosLinea._Save();
							nReferencias++;
						}
					}
					// A save error is recorded, and the entry is deleted again.
					if (!string.IsNullOrWhiteSpace(asi._Mensaje_Error))
					{
						_Error_Message_Temporal = asi._Mensaje_Error;
						asi._Mensaje_Error = "";
						asi._Delete();
						llContabilizado = false;
					}
					else if (_AsientoDiferenciaDivisa && loLinea._Prevision && loLinea._Cambio != loLinea._CambioPrevision)
					{
						// Creates a difference entry only for the current line, and only when it
						// is a provision whose rate changed.
						List<IAsientosPrevisionesGeneradorLinea> list = new List<IAsientosPrevisionesGeneradorLinea>
						{
							loLinea
						};
						list[0]._DefinicionAsiento = "DIFERENCIAS DE CAMBIO " + list[0]._DefinicionAsiento;
						Asientos asientos = CONTABILIDAD._AsientoDiferenciasCambio(list);
						asientos._Fecha = _Fecha;
						asientos._Save();
						if (!string.IsNullOrWhiteSpace(asientos._Mensaje_Error))
						{
							_Error_Message_Temporal = asientos._Mensaje_Error;
							asientos._Mensaje_Error = "";
						}
					}
					// When more than one customer line got a reference, the bank line's reference
					// becomes the entry number, or blank if wl_numasiref is off.
					if (!_AsientoPorLinea && !string.IsNullOrWhiteSpace(lineaTerceros._Referencia) && nReferencias > 1)
					{
						lineaTerceros._Referencia = (_llNumasiref ? asi._Numero.ToString() : string.Empty);
						lineaTerceros._Save();
					}
					_oAsientoGenerado = asi;
				}
				// Starts a fresh entry for the next bank account; nLineas marks where its lines
				// begin.
				asi = _Nuevo_Asiento();
				asi._Divisa = _Divisa;
				asi._Fecha = _Fecha;
				asi._Cambio = ((tnCambio != 0m) ? tnCambio : tcCambioPrevision);
				nLineas = nProcesadas;
			}
			if (llUltima)
			{
				// Finishes the last grouped run, but only when the bank line carries an _Asi
				// value.
				if (!_AsientoPorLinea && !string.IsNullOrWhiteSpace(lineaTerceros._Asi))
				{
					llContabilizado = true;
					for (int nIndice = nLineas; nIndice < nProcesadas; nIndice++)
					{
						if (!string.IsNullOrWhiteSpace(toDetalle[nIndice]._Factura))
						{
							toDetalle[nIndice]._Asi = lineaTerceros._Asi;
							llContabilizado = llContabilizado && _Contabilizar_Prevision(lineaTerceros, (AsientosPrevisionesGeneradorLinea)toDetalle[nIndice]);
						}
					}
					if (!llContabilizado)
					{
						_Error_Message_Temporal = "No se ha podido contabilizar la previsión, y no se ha generado el asiento";
					}
					else
					{
						asi._Save();
						int nReferenciasFinal = 0;
						foreach (KeyValuePair<int, string> item3 in dictionary)
						{
							IAsientosLinea asientosLinea = asi._Lineas.Where((IAsientosLinea la) => la._Linea == item3.Key).FirstOrDefault();
							if (asientosLinea != null)
							{
								string text2 = item3.Value;
								if (string.IsNullOrWhiteSpace(text2) && _llNumasiref)
								{
									text2 = asi._Numero.ToString();
								}
								asientosLinea._Referencia = text2;
								asientosLinea._Save();
								nReferenciasFinal++;
							}
						}
						if (!string.IsNullOrWhiteSpace(asi._Mensaje_Error))
						{
							_Error_Message_Temporal = asi._Mensaje_Error;
							asi._Mensaje_Error = "";
							asi._Delete();
							llContabilizado = false;
						}
						else if (_AsientoDiferenciaDivisa)
						{
							// Here the difference entry covers every provision line of the whole
							// call whose rates differ, not just those of the last run.
							List<IAsientosPrevisionesGeneradorLinea> list2 = toDetalle.Where((IAsientosPrevisionesGeneradorLinea loLinea) => loLinea._Prevision && loLinea._CambioPrevision != loLinea._Cambio).ToList();
							foreach (IAsientosPrevisionesGeneradorLinea item4 in list2)
							{
								item4._DefinicionAsiento = "DIFERENCIAS DE CAMBIO " + item4._DefinicionAsiento;
							}
							Asientos asientos2 = CONTABILIDAD._AsientoDiferenciasCambio(list2);
							asientos2._Fecha = _Fecha;
							asientos2._Save();
						}
						if (!_AsientoPorLinea && !string.IsNullOrWhiteSpace(lineaTerceros._Referencia) && nReferenciasFinal > 1)
						{
							lineaTerceros._Referencia = (_llNumasiref ? asi._Numero.ToString() : string.Empty);
							lineaTerceros._Save();
						}
						_oAsientoGenerado = asi;
					}
				}
				// Per-line mode posts the expenses as a separate entry, once, on the call for the
				// last line.
				if (_AsientoPorLinea && !_GastoGenerado)
				{
					_Generar_Asiento_Gastos(lineaCliente, _Cambio);
					_GastoGenerado = true;
				}
			}
			// llContabilizado turns false when posting fails or the last save reports an error,
			// and then the TPV step is skipped.
			if (llContabilizado)
			{
				_Insertar_Prevision_Tpv();
			}
		}

		/// <summary>
		/// The hooks below are empty in this class, so totals, bank and customer lines carry no
		/// amounts unless a derived type fills them.
		/// </summary>
		protected virtual void _CalculaTotal(ref decimal lnTotalAsiento, ref decimal lnTotalAsientoDiv, bool llCanviBanc, bool _AsientoPorLinea, AsientosLinea loLineaCliente, AsientosPrevisionesGeneradorLinea loLinea)
		{
		}

		private void _Generar_Linea_Diferencia()
		{
		}

		protected virtual void _Generar_Linea_Banco(decimal tnTotalAsiento, decimal tnTotalAsientoDiv, AsientosLinea toLineaBanco, AsientosPrevisionesGeneradorLinea toLinea, decimal tnGastos = 0m, bool tlIdenticaCuenta = false)
		{
		}

		protected virtual void _Generar_Linea_Cuenta(AsientosLinea toLineaCliente, AsientosPrevisionesGeneradorLinea toLinea)
		{
		}

		public virtual bool _Buscar_Previsiones()
		{
			return true;
		}

		public virtual bool _Buscar_Previsiones(IAsientosPrevisionesGeneradorLinea toLinea)
		{
			return true;
		}

		protected virtual void _Insertar_Prevision_Tpv_Tikets(string tcCajaActiva)
		{
		}

		/// <summary>
		/// Reports success here without posting anything; derived types decide the real result.
		/// </summary>
		protected virtual bool _Contabilizar_Prevision(IAsientosLinea loLineaBanco, AsientosPrevisionesGeneradorLinea loLinea)
		{
			return true;
		}

		private void _Insertar_Prevision_Tpv()
		{
			string text = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
			// Runs only when the TPV module is active and a cash register is configured.
			if (EW_GLOBAL._ModuloActivo("TPV") && !string.IsNullOrWhiteSpace(text))
			{
				_Insertar_Prevision_Tpv_Tikets(text);
			}
		}

		/// <summary>
		/// Builds a two-line entry: credit _ImporteGastos on the bank account _Cuenta, debit on
		/// _CuentaGastos. It does nothing when either is missing or zero.
		/// </summary>
		private void _Generar_Asiento_Gastos(IAsientosLinea loLinea, decimal tnCambio = 0m)
		{
			if (string.IsNullOrWhiteSpace(_CuentaGastos) || _ImporteGastos == 0m)
			{
				return;
			}
			Asientos asientos = _Nuevo_Asiento();
			// The header rate is replaced only by a non-zero tnCambio; otherwise the entry keeps
			// its own default.
			if (tnCambio != 0m)
			{
				asientos._Cambio = tnCambio;
			}
			asientos._Divisa = _Divisa;
			asientos._Fecha = _dFecha;
			AsientosLinea asientosLinea = new AsientosLinea(asientos);
			AsientosLinea asientosLinea2 = new AsientosLinea(asientos);
			asientosLinea._Linea = 1;
			asientosLinea._Cuenta = _Cuenta;
			asientosLinea._Definicion = _Definicion;
			if (tnCambio != 0m)
			{
				asientosLinea._Cambio = tnCambio;
			}
			else
			{
				asientosLinea._Cambio = _Cambio;
			}
			asientosLinea._DebeDiv = 0.0m;
			asientosLinea._HaberDiv = _ImporteGastos;
			asientos._AddLinea(asientosLinea);
			asientosLinea2._Linea = 2;
			asientosLinea2._Cuenta = _CuentaGastos;
			asientosLinea2._Definicion = _Definicion;
			if (tnCambio != 0m)
			{
				asientosLinea2._Cambio = tnCambio;
			}
			else
			{
				asientosLinea2._Cambio = _Cambio;
			}
			// The passed-in customer line is also changed to a debit of _ImporteGastos, but it is
			// not saved here.
			loLinea._DebeDiv = _ImporteGastos;
			asientosLinea2._DebeDiv = _ImporteGastos;
			loLinea._HaberDiv = 0.0m;
			asientosLinea2._HaberDiv = 0.0m;
			asientos._AddLinea(asientosLinea2);
			asientos._Save();
			if (!string.IsNullOrWhiteSpace(asientos._Mensaje_Error))
			{
				_Error_Message_Temporal = asientos._Mensaje_Error;
				asientos._Mensaje_Error = "";
			}
			_oAsientoGenerado = asientos;
		}

		/// <summary>
		/// Factory for every entry created here, so derived types can supply their own Asientos.
		/// </summary>
		protected virtual Asientos _Nuevo_Asiento()
		{
			return new Asientos();
		}
	}
}
