/*
 * Holds the bank statement lines and the accounting entry lines of one treasury account over a
 * date range, pairs them, and saves each pairing to both sides. `_ConsultarDatos` reloads the two
 * lists. `_ConciliacionAutomatica` pairs statement lines with unmarked entries, first on the same
 * day and then within a margin of days; each pair goes through `_RelacionarApuntes`, which runs
 * `_Conciliar` to validate, save and rebuild the statement list. `_Conciliado` chooses which
 * statement lines are in view, and messages gather as incidents that are shown at the end.
 * `_EjecutarReglas` loads rules with `_ConsultarReglas` and gives each statement line the rule
 * found by `BuscarRegla`.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria.@global;
using brinoria.functions;
using brinoria.db;
using brinoria.formul;
using brinoria.interficies;

namespace brinoria.contabilidad
{
	public partial class Conciliacion : brinoria.listados.Clases.Procesos, INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;
		internal void NotifyPropertyChanged(string tcNombrePropiedad)
		{
			// The event is raised only when at least one handler is attached.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(tcNombrePropiedad));
		}

		//Atributos
		private string _cEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
		private DataTable _dtIncid;
		private bool _lGenerarAsientosAutomaticos;
		/// <summary>
		/// When set to 1, the conciliated statement lines are in view: every filter compares
		/// `_ConciliadoAsiento` with `_Conciliado == 1`. Automatic reconciliation and rules refuse
		/// to run in this state.
		/// </summary>
		private int _nConciliado;
		private bool _lFiltrarFechaMargenDias;
		/// <summary>
		/// Number of days either side of a statement date used by the second matching pass; it is
		/// converted to Int16 there, so 2.5 rounds to 2.
		/// </summary>
		private decimal _nDiasMargen;
		private bool _lFiltrarImporte;
		private bool _lPresentarImportados;
		private bool _lActualizarReferencia;
		private Dictionary<int, IAsientos> _dicAsientos = new Dictionary<int, IAsientos>();
		private BindingList<ApuntesContables> _lisLineasApuntesContables;
		private BindingList<ExtractoBancario> _lisLineasExtractoBancario;
		private List<ExtractoBancario> _lisLineasFichero;
		/// <summary>
		/// Filled by `_ConsultarReglas` and searched by `BuscarRegla`; it is cleared before every
		/// reload.
		/// </summary>
		protected internal List<ConciliacionReglasMovimientos> _lstReglas = new List<ConciliacionReglasMovimientos>();
		private string _cCuentaTesoreria = string.Empty;
		private DateTime _dFechaIni = DateTime.Today;
		private DateTime _dFechaFin = DateTime.Today;
		/// <summary>
		/// Both totals are set to zero by `_ConsultarDatos` and after a successful `_Conciliar`,
		/// and can only be read from outside.
		/// </summary>
		private decimal _nTotalExtracto = 0.0M;
		private decimal _nTotalApuntes = 0.0M;
		private bool _lPresentarMensajeConciliar = true;

		public bool _SageBankFeedsActivado;
		public bool _LinkForm;
		protected internal FormBase _oForm;


		//Properties
		protected internal BindingList<ApuntesContables> _LineasApuntesContables
		{
			// Created on first read, so callers of the property never get null.
			get
			{
				if (_lisLineasApuntesContables == null)
				{
					_lisLineasApuntesContables = new BindingList<ApuntesContables>();
				}

				return _lisLineasApuntesContables;
			}

			set
			{
				_lisLineasApuntesContables = value;
			}
		}

		/// <summary>
		/// Created on first read; `_Conciliar` replaces the whole object after a successful save.
		/// </summary>
		protected internal BindingList<ExtractoBancario> _LineasExtractoBancario
		{
			get
			{
				if (_lisLineasExtractoBancario == null)
				{
					_lisLineasExtractoBancario = new BindingList<ExtractoBancario>();
				}

				return _lisLineasExtractoBancario;
			}

			set
			{
				_lisLineasExtractoBancario = value;
			}
		}

		/// <summary>
		/// Created on first read, so callers of the property never get null.
		/// </summary>
		protected internal List<ExtractoBancario> _LineasFichero
		{
			get
			{
				if (_lisLineasFichero == null)
				{
					_lisLineasFichero = new List<ExtractoBancario>();
				}

				return _lisLineasFichero;
			}

			set
			{
				_lisLineasFichero = value;
			}
		}


		//Properties
		public string _CuentaTesoreria
		{
			get
			{
				return _cCuentaTesoreria;
			}
			set
			{
				_cCuentaTesoreria = value;
			}
		}

		public int _Conciliado
		{
			get
			{
				return _nConciliado;
			}
			set
			{
				_nConciliado = value;
			}
		}

		public DateTime _FechaIni
		{
			get
			{
				return _dFechaIni;
			}
			set
			{
				// Only the date part is kept, so 15:30 on a day becomes midnight of that day.
				_dFechaIni = value.Date;
			}
		}

		public DateTime _FechaFin
		{
			get
			{
				return _dFechaFin;
			}
			set
			{
				// Pushed to 23:59:59 of the given day, so a range from `_FechaIni` to `_FechaFin`
				// includes the whole last day.
				_dFechaFin = value.Date.AddHours(23).AddMinutes(59).AddSeconds(59);
			}
		}

		public bool _FiltrarFechaMargenDias
		{
			get
			{
				return _lFiltrarFechaMargenDias;
			}
			set
			{
				_lFiltrarFechaMargenDias = value;
			}
		}

		public decimal _DiasMargen
		{
			get
			{
				return _nDiasMargen;
			}
			set
			{
				_nDiasMargen = value;
			}
		}

		public bool _FiltrarImporte
		{
			get
			{
				return _lFiltrarImporte;
			}
			set
			{
				_lFiltrarImporte = value;
			}
		}

		public bool _GenerarAsientosAutomaticos
		{
			get
			{
				return _lGenerarAsientosAutomaticos;
			}
			set
			{
				_lGenerarAsientosAutomaticos = value;
			}
		}


		public decimal _TotalExtracto
		{
			get
			{
				return _nTotalExtracto;
			}
		}

		public decimal _TotalApuntes
		{
			get
			{
				return _nTotalApuntes;
			}
		}

		public bool _PresentarMensajeConciliar
		{
			get
			{
				return _lPresentarMensajeConciliar;
			}
			set
			{
				_lPresentarMensajeConciliar = value;
			}
		}

		public bool _PresentarImportados
		{
			get
			{
				return _lPresentarImportados;
			}
			set
			{
				_lPresentarImportados = value;
			}
		}

		public bool _ActualizarReferencia
		{
			get
			{
				return _lActualizarReferencia;
			}
			set
			{
				_lActualizarReferencia = value;
			}
		}

		/// <summary>
		/// Bank feed availability is checked before the incident table is created.
		/// </summary>
		public Conciliacion()
		{
			SageBankFeedsDisponible();
			CrearIncid();
		}


		public void _AddLineaExtracto()
		{
			_LineasExtractoBancario.Add(ExtractoNuevo(true));
		}

		/// <summary>
		/// `_Delete` is called on the line before it leaves the bound list; a null line or one not
		/// in the list is ignored.
		/// </summary>
		public void _DeleteLineaExtracto(ExtractoBancario toExtracto)
		{
			if (toExtracto != null)
			{
				int lnIndex = _lisLineasExtractoBancario.IndexOf(toExtracto);
				if (lnIndex >= 0)
				{
					toExtracto._Delete();
					_LineasExtractoBancario.RemoveAt(lnIndex);
				}
			}
		}

		/// <summary>
		/// The totals are zeroed before validation, so a failed validation leaves zero totals and
		/// both lists untouched; the flags choose which list is reloaded.
		/// </summary>
		public void _ConsultarDatos(bool tlConcilia = true, bool tlApunteContable = true)
		{
			_nTotalExtracto = 0.0M;
			_nTotalApuntes = 0.0M;
			if (!_ValidarExtractoBancario())
				return;

			if (tlConcilia)
				ConsultarDatosExtractoBancario();

			if (tlApunteContable)
				ConsultarDatosApuntesContables();
		}

		public bool _SaveExtractoBancario()
		{
			bool lLoOk = true;
			bool llEliminaLinea = false;
			// With no lines there is nothing to save. The last line's order is used as the order of
			// the trailing entry row.
			if (_LineasExtractoBancario.Count == 0)
				return lLoOk;
			// The line whose `_Orden` equals the last line's order is skipped when it has no
			// reference, no concept and `_Debe + _Haber` of zero, so an empty trailing entry row
			// is not stored.
			int lnMaxOrden = _LineasExtractoBancario[_LineasExtractoBancario.Count - 1]._Orden;
			foreach (ExtractoBancario loLinea in _LineasExtractoBancario)
			{
				if (lnMaxOrden == loLinea._Orden)
					llEliminaLinea = string.IsNullOrWhiteSpace(loLinea._Referencia) && string.IsNullOrWhiteSpace(loLinea._Concepto) && (loLinea._Debe + loLinea._Haber == 0);

				if (!llEliminaLinea)
				{
					// Stops at the first failed save and returns false; lines saved before it stay
					// saved.
					lLoOk = loLinea._Save();
					if (!lLoOk)
						break;
				}
			}
			return lLoOk;
		}

		public void _Imprimir()
		{
			string lcFechaIni = string.Format("{0:dd/MM/yyyy}", EW_GLOBAL._GetVariable("wd_periodoini"));
			string lcFechaFin = string.Format("{0:dd/MM/yyyy}", EW_GLOBAL._GetVariable("wd_periodofin"));

			// Presets the listing's bank filter to this single treasury account and its date
			// filter to `_FechaIni` to `_FechaFin`, then triggers it.
			brinoria.botones.Clases.btListados loListado = new brinoria.botones.Clases.btListados() { _NombreListado = "L_CONCILIACION" };

			brinoria.listados.Clases.ConfiguradorFiltroVisual loFiltroBancosUnico = new brinoria.listados.Clases.ConfiguradorFiltroVisual();
			loFiltroBancosUnico._Unico = _CuentaTesoreria;
			loListado._DefaultValues.Add("txtBancosDesdeHasta", loFiltroBancosUnico);

			brinoria.listados.Clases.ConfiguradorFiltroVisual loFiltroFechaDesdeHasta = new brinoria.listados.Clases.ConfiguradorFiltroVisual();
			loFiltroFechaDesdeHasta._Desde = _FechaIni.ToString(EW_GLOBAL._CustomFormatDate);
			loFiltroFechaDesdeHasta._Hasta = _FechaFin.ToString(EW_GLOBAL._CustomFormatDate);
			loListado._DefaultValues.Add("txtFechaDesdeHasta", loFiltroFechaDesdeHasta);

			loListado.PerformClick();
		}

		public void _ConciliacionAutomatica()
		{
			DateTime ldFechaIni;
			DateTime ldFechaFin;
			int lnConcilias = 0;
			int lnAsientos = 0;
			// -1 means the rule creation step did not run, which chooses the message branch
			// further down.
			int lnReglas = -1;
			string lcMensaje = "";

			// Nothing is done, and no message is shown, without a treasury account or in the
			// conciliated view.
			if (string.IsNullOrWhiteSpace(_CuentaTesoreria) || _nConciliado == 1)
				return;

			// Resets the incidents, so only this run's messages are shown at the end.
			CrearIncid();

			// Restablecer la variable conciliado
			_LineasExtractoBancario.Where(lin => lin._ConciliadoAsiento == (_Conciliado == 1) && lin._Conciliado).ToList().ForEach(lin => { lin._Conciliado = false; });

			// Restablecer la variable punteo
			_LineasApuntesContables.Where(lin => !(lin._oAsientoLinea != null ? lin._oAsientoLinea._Punteo :lin._lPunteoAsiento) && lin._Punteo).ToList().ForEach(lin => { lin._Punteo = false; });

			// Iterar por todos los registros del extracto bancario
			foreach (ExtractoBancario loExtracto in _LineasExtractoBancario.Where(lin => lin._ConciliadoAsiento == (_Conciliado == 1) && !lin._Conciliado && (lin._Debe + lin._Haber != 0)))
			{
				// Recuperar las posibles relaciones con los apuntes contables (fecha, importe)
				IEnumerable<ApuntesContables> loApunteContable = _LineasApuntesContables.Where(lin => Convert.ToDateTime(lin._Fecha).Date == Convert.ToDateTime(loExtracto._Fecha).Date
																											 && lin._Debe - lin._Haber == loExtracto._Debe - loExtracto._Haber
																										 && !lin._Punteo
																										 && (string.IsNullOrWhiteSpace(loExtracto._Contrapartida) || loExtracto._Contrapartida == lin._Contrapartida));

				// Si hay un apunte contable que cumple las condiciones generar la relación (conciliar)
				if (loApunteContable.Count() > 0
					&& _RelacionarApuntes(loExtracto, loApunteContable.First()))
				{
					// Incrementamos el número de líneas del extracto que han sido relacionadas con un apunte contable.
					lnConcilias += 1;
				}
			}

			// The second pass sees only lines still unconciliated after the exact-date pass. After
			// a successful `_Conciliar` the list field holds a new object while this loop keeps
			// walking the earlier one; lines just paired have `_ConciliadoAsiento` set and drop
			// out of the filter.
			if (_FiltrarFechaMargenDias)
			{
				// Iterar por todos los registros del extracto bancario
				foreach (ExtractoBancario loExtracto in _LineasExtractoBancario.Where(lin => lin._ConciliadoAsiento == (_Conciliado == 1) && !lin._Conciliado && (lin._Debe + lin._Haber != 0)))
				{
					// Recuperar las posibles relaciones con los apuntes contables (fecha, importe)
					ldFechaIni = Convert.ToDateTime(loExtracto._Fecha);
					// Example: with `_DiasMargen` 3 and a statement at midnight on the 10th,
					// entries from the 7th at 00:00 to the 13th at 23:59:59 qualify. The net
					// amount `_Debe - _Haber` must still be equal, and only the first candidate is
					// tried.
					ldFechaFin = Convert.ToDateTime(loExtracto._Fecha);

					ldFechaIni = ldFechaIni.AddDays(Convert.ToInt16(_DiasMargen) * -1);
					ldFechaFin = ldFechaFin.AddDays(Convert.ToInt16(_DiasMargen)).AddHours(23).AddMinutes(59).AddSeconds(59);

					IEnumerable<ApuntesContables> loApunteContable = _LineasApuntesContables.Where(lin => lin._Fecha >= ldFechaIni
																												 && lin._Fecha <= ldFechaFin
																												 && lin._Debe - lin._Haber == loExtracto._Debe - loExtracto._Haber
																											 && !lin._Punteo
																											 && (string.IsNullOrWhiteSpace(loExtracto._Contrapartida) || loExtracto._Contrapartida == lin._Contrapartida));

					// Si hay un apunte contable que cumple las condiciones generar la relación (conciliar)
					if (loApunteContable.Count() > 0
						&& _RelacionarApuntes(loExtracto, loApunteContable.First()))
					{
						// Incrementamos el número de líneas del extracto que han sido relacionadas con un apunte contable.
						lnConcilias += 1;
					}
				}
			}

			// Runs only when automatic entries are enabled; `lnReglas` then holds the number of
			// rules created.
			if (_GenerarAsientosAutomaticos)
			{
				AsientosAutomaticos(ref lnConcilias, ref lnAsientos);
				lnReglas = _CrearReglas(true);
			}

			lcMensaje = "";
			// Plural forms are chosen by count: 1 gives "Se ha generado 1 apunte contable.", 2
			// gives "Se han generado 2 apuntes contables."
			if (lnAsientos > 0)
				lcMensaje = "Se ha" + (lnAsientos > 1 ? "n" : "") + " generado " + lnAsientos.ToString() + " apunte" + (lnAsientos > 1 ? "s" : "") + " contable" + (lnAsientos > 1 ? "s" : "") + ".";

			if (lnConcilias >= 0)
			{
				string lcMenConcilias = "";
				if (lnConcilias > 0)
					lcMenConcilias = "Se ha" + (lnConcilias > 1 ? "n" : "") + " relacionado " + lnConcilias.ToString() + " apunte" + (lnConcilias > 1 ? "s" : "") + " contable" + (lnConcilias > 1 ? "s" : "") + ".";
				else
					lcMenConcilias = "No se ha relacionado ningún apunte contable.";

				// The pairing message comes first and the entries message second, joined by a line
				// break only when both are non-blank.
				lcMensaje = lcMenConcilias + ((!string.IsNullOrWhiteSpace(lcMenConcilias) && !string.IsNullOrWhiteSpace(lcMensaje)) ? Environment.NewLine : "") + lcMensaje;
			}

			// When the rule step ran, its message goes after the others. The combined text becomes
			// `_Error_Message` and is stored as an incident.
			if (lnReglas > -1)
			{
				if (lnReglas == 0)
					_Error_Message = "No se ha creado ninguna regla nueva.";
				else
					_Error_Message = "Se ha" + (lnReglas > 1 ? "n" : "") + " creado " + lnReglas.ToString() + " regla" + (lnReglas > 1 ? "s" : "") + " nueva" + (lnReglas > 1 ? "s" : "") + ".";

				if (!string.IsNullOrWhiteSpace(lcMensaje))
					_Error_Message = lcMensaje + Environment.NewLine + _Error_Message + Environment.NewLine;

				AnadirIncid(_Error_Message, false);
			}
			else if (!string.IsNullOrWhiteSpace(lcMensaje))
			{
				_Error_Message = lcMensaje;
				AnadirIncid(_Error_Message, false);
			}
			else
			{
				// Fallback when no entry was generated and no message was built.
				_Error_Message = "No se ha relacionado ningún apunte contable.";
				AnadirIncid(_Error_Message, false);
			}

			PresentacionIncidencias();
		}


		/// <summary>
		/// Marks both lines as paired and runs `_Conciliar` without showing incidents; the two
		/// marks are undone only when `_Conciliar` returns false.
		/// </summary>
		public bool _RelacionarApuntes(ExtractoBancario toExtracto, ApuntesContables toLinApunteContable)
		{
			toExtracto._Conciliado = true;
			toLinApunteContable._Punteo = true;

			if (!_Conciliar(false))
			{
				toLinApunteContable._Punteo = false;
				toExtracto._Conciliado = false;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Incidents are reset and shown only when `tlPresentarIncidencias` is true, so the
		/// automatic run can gather them across many calls.
		/// </summary>
		public bool _Conciliar(bool tlPresentarIncidencias = true)
		{
			int lnCuentaExtracto = 0;
			int lnCuentaApuntes = 0;
			decimal lnTotalExtracto;
			decimal lnTotalApuntes;
			lnTotalExtracto = 0.0M;
			lnTotalApuntes = 0.0M;

			if (tlPresentarIncidencias)
				CrearIncid();

			// Fills the counts and totals of the marked lines on each side; when the checks fail,
			// nothing is saved and false is returned.
			if (!ComprobacionesConciliarManual(tlPresentarIncidencias, ref lnCuentaExtracto, ref lnTotalApuntes, ref lnCuentaApuntes, ref lnTotalExtracto))
				return false;

			int lnIndex = 0;
			// Every marked statement line in the current view gets `_ConciliadoAsiento` set, which
			// later removes it from the unconciliated view.
			foreach (ExtractoBancario loExtracto in _LineasExtractoBancario.Where(lin => lin._ConciliadoAsiento == (_Conciliado == 1) && lin._Conciliado))
			{
				loExtracto._ConciliadoAsiento = true;

				// Relacionar apuntes contables
				if (lnIndex > 0 && lnCuentaExtracto > 1 && lnCuentaApuntes == 1)
				{
					if (_LineasApuntesContables.Where(lin => lin._Linea == loExtracto._Orden).Count() == 0)
					{
						// Si el asiento contable está compuesto por varias líneas de apunte se debe agregar una línea de apunte nueva para cada extracto conciliado
						// Además los importes de los apuntes se deben realaizar con el importe total (debe menos haber) del extracto,
						// esto es debido a que la validación del asiento se realiza comprobando el total agrupado por cada operación (debe menos haber> 0)
						List<ApuntesContables> loLisApuntesContables = _LineasApuntesContables.Where(lin => !(lin._oAsientoLinea != null ? lin._oAsientoLinea._Punteo : lin._lPunteoAsiento) && lin._Punteo)
																										 .ToList();

						if (loLisApuntesContables.Count > 0
							&& loLisApuntesContables.First()._ValidarApunte())
						{
							var loApunteNuevo = new ApuntesContables();
							loApunteNuevo._Clonar(loLisApuntesContables.First());
							loApunteNuevo._ActualizarInformacionPunteo(loExtracto._Orden, loExtracto._Referencia, _ActualizarReferencia);

							_LineasApuntesContables.Add(loApunteNuevo);
						}
					}
				}
				else
				{
					// Every marked entry not yet saved as punteo is updated with each statement
					// line in turn, so with several lines the last one's order and reference are
					// applied last.
					_LineasApuntesContables.Where(lin => !(lin._oAsientoLinea != null ? lin._oAsientoLinea._Punteo : lin._lPunteoAsiento) && lin._Punteo).ToList().ForEach(lin =>
					{
						lin._ActualizarInformacionPunteo(loExtracto._Orden, loExtracto._Referencia, _ActualizarReferencia);
					});
				}

				lnIndex += 1;
			}

			bool llOk = true;
			// Validación de los datos de los apuntes contables punteados
			_LineasApuntesContables.Where(lin => !(lin._oAsientoLinea != null ? lin._oAsientoLinea._Punteo : lin._lPunteoAsiento) && lin._Punteo).ToList().ForEach(lin => llOk = lin._ValidarApunte() & llOk);

			// Entries are saved first, then statement lines marked `_Conciliado`. The list is then
			// rebuilt with only the lines that belong to the current view.
			if (llOk)
			{
				// Actualizar cada una de las líneas de apunte contables con la referencia bancaria y la conciliacion
				_LineasApuntesContables.Where(lin => !(lin._oAsientoLinea != null ? lin._oAsientoLinea._Punteo : lin._lPunteoAsiento) && lin._Punteo).ToList().ForEach(lin => { lin._Save(true); });

				// Marcar las líneas de movimientos del extracto conciliados como conciliadas en la propia BBDD
				_LineasExtractoBancario.Where(lin => lin._Conciliado).ToList().ForEach(lin => { lin._Save(); });

				// Quitar el filtro de que aparezcan solo los no conciliados de cliente y se pueda identificar los registros que acaban de conciliar po runa utilidad
				var loLineasExtracto = new BindingList<ExtractoBancario>(_LineasExtractoBancario.Where(lin => lin._ConciliadoAsiento == (_Conciliado == 1)).ToList());
				// A new BindingList object replaces the old one; anything still holding the
				// previous object keeps seeing the lines that were there before.
				_LineasExtractoBancario = loLineasExtracto;

				// Inicializar variables de control de totales
				_nTotalExtracto = 0.0M;
				_nTotalApuntes = 0.0M;
			}
			else
			{
				// A failed entry validation goes to `NoConciliar`, and the method still returns
				// true.
				NoConciliar();
			}

			if (tlPresentarIncidencias)
				PresentacionIncidencias();

			return true;
		}

		/// <summary>
		/// Applies rules only to an unconciliated, non-empty statement list with at least one rule
		/// for the account; each refusal is reported in a message box.
		/// </summary>
		public void _EjecutarReglas()
		{
			if (_Conciliado == 1)
			{
				FUNCTIONS._MessageBox("En estado conciliado no se ejecutarán las reglas.", "Conciliación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			if (_LineasExtractoBancario == null || _LineasExtractoBancario.Count == 0)
			{
				FUNCTIONS._MessageBox("No se ejecutarán las reglas. No hay ningún movimiento en el extracto bancario.", "Conciliación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			_ConsultarReglas();

			if (_lstReglas == null || _lstReglas.Count == 0)
			{
				FUNCTIONS._MessageBox("No existe ninguna regla creada para la cuenta de tesorería informada.", "Conciliación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			// Warns when unconciliated lines have a counterpart typed by hand with no rule,
			// because applying a rule replaces it.
			if (_LineasExtractoBancario.Where(e => (!e._ConciliadoAsiento && string.IsNullOrWhiteSpace(e._Regla) && (!string.IsNullOrWhiteSpace(e._Contrapartida)))).Count() != 0)
			{
				FUNCTIONS._MessageBox("Existen movimientos del extracto con la contrapartida entrada manualmente, estos valores se van a reemplazar si se aplica una regla.", "Conciliación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			// Every line is given a rule object; `BuscarRegla` returns an empty rule when none
			// fits, so the property is never set to null here.
			_LineasExtractoBancario.ToList().ForEach(e => { e._oReglasMovimientos = BuscarRegla(e._ConceptoComun, e._Concepto, _lstReglas, e._Debe, e._Haber); });
			// Success is judged by how many lines have a non-blank `_Regla` after the assignment.
			if (_LineasExtractoBancario.ToList().Where(l => !string.IsNullOrWhiteSpace(l._Regla)).Count() == 0)
			{
				FUNCTIONS._MessageBox("No existe ninguna regla que cumpla las condiciones " + (_LineasExtractoBancario.Count == 1 ? "del registro" : "de los registros") + " del extracto bancario.", "Conciliación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				FUNCTIONS._MessageBox("Se han ejecutado las reglas.", "Conciliación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		protected internal void _ConsultarReglas()
		{
			_lstReglas.Clear();
			DataTable loDT = new DataTable();
			// Loads the rules for this treasury account together with the rules whose bank is
			// blank, which apply to any account.
			DB.SQLExec(" Select * From " + DB.SQLDatabase("COMUNES", "REGLAS") + " Where banco = '' or banco = " + DB.SQLString(_CuentaTesoreria), ref loDT);
			if (loDT != null && loDT.Rows.Count > 0)
			{
				// `_TextBus` is upper-cased here because `BuscarRegla` compares it with the
				// upper-cased concept, which makes the text match case-insensitive.
				_lstReglas = new List<ConciliacionReglasMovimientos>(loDT.AsEnumerable()
												.Select(row => new ConciliacionReglasMovimientos
												{
													_Codigo = Convert.ToString(row["codigo"]),
													_Concepto = Convert.ToString(row["concepto"]),
													_TextBus = Convert.ToString(row["textbus"]).ToUpper(),
													_CtaDebe = Convert.ToString(row["ctadebe"]),
													_CtaHaber = Convert.ToString(row["ctahaber"]),
													_Banco = Convert.ToString(row["banco"]),
													_TextDef = Convert.ToString(row["textdef"])
												})).ToList();
			}
		}

		/// <summary>
		/// Lines with both amounts zero are not searched. A rule fits when its concept equals the
		/// common concept, the upper-cased concept contains its trimmed search text, and it has the
		/// account for the side in use: `CtaDebe` when `_Debe` is non-zero, otherwise `CtaHaber`.
		/// Example: `_Debe` 50 with a blank `CtaDebe` never fits.
		/// </summary>
		private ConciliacionReglasMovimientos BuscarRegla(string tcConceptoComun, string tcConcepto, List<ConciliacionReglasMovimientos> tListReglas, decimal tnDebe, decimal tnHaber)
		{
			ConciliacionReglasMovimientos loRegla = null;

			if (tListReglas != null && tListReglas.Count != 0 && (tnDebe != 0 || tnHaber != 0))
			{
				// Rules tied to this exact account are preferred, and the first one in list order
				// wins. A blank search text is contained in any concept, so such a rule fits any
				// line.
				loRegla = tListReglas.Find(r => r._Banco == _CuentaTesoreria && r._Concepto == tcConceptoComun && tcConcepto.ToUpper().Contains(r._TextBus.Trim())
											&& (tnDebe != 0 ? !string.IsNullOrWhiteSpace(r._CtaDebe) : tnHaber != 0 ? !string.IsNullOrWhiteSpace(r._CtaHaber) : false));
				if (loRegla == null)
				{
					// Second try without the bank condition, so general rules (and those of other
					// banks, if loaded) can fit.
					loRegla = tListReglas.Find(r => r._Concepto == tcConceptoComun && tcConcepto.ToUpper().Contains(r._TextBus.Trim())
													&& (tnDebe != 0 ? !string.IsNullOrWhiteSpace(r._CtaDebe) : tnHaber != 0 ? !string.IsNullOrWhiteSpace(r._CtaHaber) : false));
				}
			}

			// An empty rule object stands for "no rule", so callers never receive null.
			if (loRegla == null)
				loRegla = new ConciliacionReglasMovimientos();

			return loRegla;
		}
	}
}
