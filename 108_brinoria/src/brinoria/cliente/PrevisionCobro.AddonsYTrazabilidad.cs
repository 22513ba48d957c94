/*
 * Checks a collection against the current accounting period and the forecast's own data before it
 * is posted. It also records or removes rows in the shared COMUNES IMPAGOS table that link this
 * forecast's Guid to another record. It returns the loaded customer's Guid. It also passes
 * lifecycle events (split, post, unpost, clone, create, delete check, forgive, mark unpaid) to
 * add-ons: each _Addons_ method walks every entry in _Addons and acts only on those that are
 * _ExtensionPrevisionCobro. Before calling an add-on, it sets that add-on's _eBeforeAfter to the
 * requested phase.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.docsven;
using brinoria.docsven.Forms;
using System.Drawing.Printing;
using System.Runtime.Remoting;
using System.Net.Mail;
using brinoria.interficies;

namespace brinoria.cliente
{
    /// <summary>
    /// Clase para gestionar previsiones de cobro.
    /// </summary>
     public partial class PrevisionCobro : ewMante, IDivisaOperable, IDivisaOperableTipoCambio, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IMarcaImpreso, IPrevisionCobroRECC, IPrevisionRECC
     {
		#region Variables

        /// <summary>
        /// Returns true only when every check passes, in this order: period, loaded data, amount
        /// limit, near-full rounding, and not already posted. Each failure shows a message, except
        /// the period prompt, and returns false.
        /// </summary>
        private bool Contabilizar_Comprobacion(DateTime tdFecha, decimal tnImporteEntrega)
		{
			// The period bounds are global session variables, and the comparison includes both
			// ends, so a date equal to either bound is accepted without asking.
			DateTime ldFecha_Ini = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
			DateTime ldFecha_Fin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
			if (tdFecha < ldFecha_Ini || tdFecha > ldFecha_Fin) 
			{
                // Only a Cancel answer stops the collection; any other answer lets an
                // out-of-period date continue to the remaining checks.
                if (Gestionar_Pregunta("Fecha de cobro de la previsión (asiento de cobro) no está dentro del margen de fechas del ejercicio vigente." + Environment.NewLine + Environment.NewLine +
                                  "¿ Desea continuar con el cobro ?") == System.Windows.Forms.DialogResult.Cancel)
				{
					return false;
				}
			}
			// A forecast with no invoice or company is treated as not loaded, since the later
			// checks and messages depend on those values.
			if (string.IsNullOrWhiteSpace(_Factura) || string.IsNullOrWhiteSpace(_Empresa)) {
				Gestionar_Mensaje("El objeto PrevisionCobro no está cargado con datos.", "_Contabilizar");
				return false;
			}
            // The amount to compare against is the foreign-currency amount only when sales in
            // currency are enabled and the forecast's currency is set and differs from the company
            // currency; otherwise the company-currency amount is used.
            decimal lnImpPrevision = (_llDivisaVentas && (!string.IsNullOrWhiteSpace(_Divisa) && _Divisa != _lcMonedaEmpresa)) ? _ImporteDiv : _Importe;
            // Absolute values are compared, so negative forecasts are limited by size in the same
            // way as positive ones.
            if (Math.Abs(tnImporteEntrega) > Math.Abs(lnImpPrevision)) {
				Gestionar_Mensaje("El importe que se cobra (" + tnImporteEntrega.ToString().Trim() + ") no puede superar el importe de la previsión (" + lnImpPrevision.ToString().Trim() + ")", "_Contabilizar");
				return false;
			}
			//Comprobamos si el resto del proceso es menor a un euro para que lo contabilice como entrega redondeada
			decimal dif = Math.Abs(lnImpPrevision) - Math.Abs(tnImporteEntrega);
			// Applies only when the payment falls short of the forecast by less than one whole
			// unit; an exact payment (difference 0) skips this block.
			if (dif > 0 && dif < 1) {
				//Comprobamos el importe tope permitido según el número de decimales de la divisa de entrega
				ewMascara lcMascara = new ewMascara();
                Divisa loDivisa = new Divisa(_Divisa);
                int lnDecimales = loDivisa._Decimales;
                string cadena = Convert.ToString(lnImpPrevision);
                int posicion = 0;
                // Both amounts are cut to the currency's number of decimals as numbers, so the
                // result does not depend on the decimal separator or on the length of either text.
                posicion = cadena.IndexOf(",");
                // For example, with 2 decimals the factor is 100: a forecast of 100.009 and a
                // payment of 100.00 both cut to 100, so the payment is rejected. A payment of
                // 99.50 cuts to 99.50, differs, and is allowed.
                decimal lnFactor = (decimal)Math.Pow(10, lnDecimales);
                string resultado = Convert.ToString(Math.Truncate(lnImpPrevision * lnFactor) / lnFactor);
                string cadenaimp = Convert.ToString(tnImporteEntrega);
                string resultadoimp = Convert.ToString(Math.Truncate(tnImporteEntrega * lnFactor) / lnFactor);
                if (resultado == resultadoimp) {
					Gestionar_Mensaje("El importe que se cobra (" + tnImporteEntrega.ToString().Trim() + ") no puede ser diferente al importe de la previsión (" + lnImpPrevision.ToString().Trim() + ")", "_Contabilizar");
					return false;
				}
			}
			// A non-empty entry number means the forecast is already posted. This check runs after
			// the amount checks, so the period prompt may appear first.
			if (!string.IsNullOrWhiteSpace(_Asi)) {
				Gestionar_Mensaje("La previsión de cobro " + _Factura.Trim() + "/" + _Orden.ToString().Trim() + " ya se encuentra contabilizada.", "_Contabilizar");
				return false;
			}
            return true;
		}

		/// <summary>
		/// Adds one link row whose origin is this forecast's _Guid_Id and whose destination is the
		/// given Guid, and returns whatever DB.SQLExec reports.
		/// </summary>
		private bool _Insertar_Trazabilidad_Impagos(string tcGuid_id, string tcTipo)
		{
			return DB.SQLExec(" Insert into " + DB.SQLDatabase("COMUNES", "IMPAGOS") + " (" + 
				"GUID_IDORI, " +
				"GUID_IDDES, " +
				"TIPO) " +
				" VALUES (" +
				DB.SQLString(_Guid_Id) + "," +
				DB.SQLString(tcGuid_id) + "," +
				DB.SQLString(tcTipo) + ")");
		}

		/// <summary>
		/// Deletes every link row that points to the given destination. A non-blank origin narrows
		/// the delete to rows that come from that origin only.
		/// </summary>
		private bool _Eliminar_Trazabilidad_Impagos(string tcGuid_iddes, string tcGuid_idori = "")
		{
			string lcSql = string.Empty;
			lcSql = " Delete From " + DB.SQLDatabase("COMUNES", "IMPAGOS") +
			 " Where GUID_IDDES = " + DB.SQLString(tcGuid_iddes);
			if (!string.IsNullOrWhiteSpace(tcGuid_idori))
			{
				lcSql = lcSql + " And GUID_IDORI = " + DB.SQLString(tcGuid_idori);
			}
			return DB.SQLExec(lcSql);
		}

		/// <summary>
		/// Returns an empty string when no customer object is loaded or its code is blank, so
		/// callers never get the Guid of an empty customer.
		/// </summary>
		internal string GetGuidIdCliente()
		{
			if(_oCli != null && !string.IsNullOrWhiteSpace(_oCli._Codigo))
			{
				return _oCli._Guid_Id;
			}
			else
			{
				return "";
			}
		}

		#endregion
		#region Identificadores de provisiones del tipo Addon

		/// <summary>
		/// Passes a split by a list of day offsets to the add-ons. An exception from one add-on is
		/// logged and shown under that add-on's key, and the loop then moves on to the next add-on.
		/// The result is always true, so add-on errors never stop the caller.
		/// </summary>
		protected internal bool _Addons_Dividir(TipoExecute teBeforeAfter, List<int> tlisDias)
		{
			foreach (KeyValuePair<string, object> loItem in _Addons)
			{
				try
				{
					if (loItem.Value is _ExtensionPrevisionCobro)
					{
						_ExtensionPrevisionCobro lo = (_ExtensionPrevisionCobro)loItem.Value;
						lo._eBeforeAfter = teBeforeAfter;
						lo._Dividir(tlisDias);
					}
				}
				catch (System.Exception loExc)
				{
					DB.Registrar_Error(loExc);
					_Addons_Messagebox(loItem.Key, "Dividir", loExc.Message);
				}
			}
			return true;
		}

		/// <summary>
		/// Same as the list overload, but the split is described by a table of due dates.
		/// </summary>
		protected internal bool _Addons_Dividir(TipoExecute teBeforeAfter, DataTable tdtVencimientos)
		{
			foreach (KeyValuePair<string, object> loItem in _Addons)
			{
				try
				{
					if (loItem.Value is _ExtensionPrevisionCobro)
					{
						_ExtensionPrevisionCobro lo = (_ExtensionPrevisionCobro)loItem.Value;
						lo._eBeforeAfter = teBeforeAfter;
						lo._Dividir(tdtVencimientos);
					}
				}
				catch (System.Exception loExc)
				{
					DB.Registrar_Error(loExc);
					_Addons_Messagebox(loItem.Key, "Dividir", loExc.Message);
				}
			}
			return true;
		}

		/// <summary>
		/// Tells each extension add-on about an unpost of the entry for the given phase.
		/// </summary>
		protected internal bool _Addons_Desasentar(TipoExecute teBeforeAfter)
		{
			foreach (KeyValuePair<string, object> loItem in _Addons)
			{
				try
				{
					if (loItem.Value is _ExtensionPrevisionCobro)
					{
						_ExtensionPrevisionCobro lo = (_ExtensionPrevisionCobro)loItem.Value;
						lo._eBeforeAfter = teBeforeAfter;
						lo._Desasentar();
					}
				}
				catch (System.Exception loExc)
				{
					DB.Registrar_Error(loExc);
					_Addons_Messagebox(loItem.Key, "Desasentar", loExc.Message);
				}
			}
			return true;
		}

		/// <summary>
		/// The force flag is passed through unchanged, so each add-on decides what forcing the
		/// forecast to be unmarked means for it.
		/// </summary>
		protected internal bool _Addons_Descontabilizar(TipoExecute teBeforeAfter, bool tlForzarDesmarcarPrevision)
		{
			foreach (KeyValuePair<string, object> loItem in _Addons)
			{
				try
				{
					if (loItem.Value is _ExtensionPrevisionCobro)
					{
						_ExtensionPrevisionCobro lo = (_ExtensionPrevisionCobro)loItem.Value;
						lo._eBeforeAfter = teBeforeAfter;
						lo._Descontabilizar(tlForzarDesmarcarPrevision);
					}
				}
				catch (System.Exception loExc)
				{
					DB.Registrar_Error(loExc);
					_Addons_Messagebox(loItem.Key, "Descontabilizar", loExc.Message);
				}
			}
			return true;
		}

		/// <summary>
		/// Passes a posting in which the dictionary maps keys to collected amounts, together with
		/// the date, exchange rate and the entry object being built.
		/// </summary>
		protected internal bool _Addons_Contabilizar(TipoExecute teBeforeAfter, Dictionary<string, decimal> tdicCobros, DateTime tdFecha, decimal tnCambio, Asientos toAsiento)
		{
			foreach (KeyValuePair<string, object> loItem in _Addons)
			{
				try
				{
					if (loItem.Value is _ExtensionPrevisionCobro)
					{
						_ExtensionPrevisionCobro lo = (_ExtensionPrevisionCobro)loItem.Value;
						lo._eBeforeAfter = teBeforeAfter;
						lo._Contabilizar(tdicCobros, tdFecha, tnCambio, toAsiento);
					}
				}
				catch (System.Exception loExc)
				{
					DB.Registrar_Error(loExc);
					_Addons_Messagebox(loItem.Key, "Contabilizar", loExc.Message);
				}
			}
			return true;
		}

		/// <summary>
		/// Variant where each key carries a total plus a list of partial lines, each line being an
		/// amount and two strings.
		/// </summary>
		protected internal bool _Addons_Contabilizar(TipoExecute teBeforeAfter, Dictionary<string, Tuple<decimal, List<Tuple<decimal, string, string>>>> tdicCobros, DateTime tdFecha, decimal tnCambio, Asientos toAsiento)
		{
			foreach (KeyValuePair<string, object> loItem in _Addons)
			{
				try
				{
					if (loItem.Value is _ExtensionPrevisionCobro)
					{
						_ExtensionPrevisionCobro lo = (_ExtensionPrevisionCobro)loItem.Value;
						lo._eBeforeAfter = teBeforeAfter;
						lo._Contabilizar(tdicCobros, tdFecha, tnCambio, toAsiento);
					}
				}
				catch (System.Exception loExc)
				{
					DB.Registrar_Error(loExc);
					_Addons_Messagebox(loItem.Key, "Contabilizar", loExc.Message);
				}
			}
			return true;
		}

		/// <summary>
		/// Passes a single collection through a bank with the entry object, without an exchange
		/// rate.
		/// </summary>
		protected internal bool _Addons_Contabilizar(TipoExecute teBeforeAfter, string tcBanco, DateTime tdFecha, decimal tnImporteEntrega, Asientos toAsiento)
		{
			foreach (KeyValuePair<string, object> loItem in _Addons)
			{
				try
				{
					if (loItem.Value is _ExtensionPrevisionCobro)
					{
						_ExtensionPrevisionCobro lo = (_ExtensionPrevisionCobro)loItem.Value;
						lo._eBeforeAfter = teBeforeAfter;
						lo._Contabilizar(tcBanco, tdFecha, tnImporteEntrega, toAsiento);
					}
				}
				catch (System.Exception loExc)
				{
					DB.Registrar_Error(loExc);
					_Addons_Messagebox(loItem.Key, "Contabilizar", loExc.Message);
				}
			}
			return true;
		}

        /// <summary>
        /// Adds the exchange rate and a grouping flag to the single-bank posting.
        /// </summary>
        protected internal bool _Addons_Contabilizar(TipoExecute teBeforeAfter, string tcBanco, DateTime tdFecha, decimal tnImporteEntrega, decimal tnCambio, Asientos toAsiento, bool tlGroup)
        {
            foreach (KeyValuePair<string, object> loItem in _Addons)
            {
                try
                {
                    if (loItem.Value is _ExtensionPrevisionCobro)
                    {
                        _ExtensionPrevisionCobro lo = (_ExtensionPrevisionCobro)loItem.Value;
                        lo._eBeforeAfter = teBeforeAfter;
                        lo._Contabilizar(tcBanco, tdFecha, tnImporteEntrega, tnCambio, toAsiento, tlGroup);
                    }
                }
                catch (System.Exception loExc)
                {
                    DB.Registrar_Error(loExc);
                    _Addons_Messagebox(loItem.Key, "Contabilizar", loExc.Message);
                }
            }
            return true;
        }

        /// <summary>
        /// Passes the posting with the entry number as text instead of an entry object.
        /// </summary>
        protected internal bool _Addons_Contabilizar(TipoExecute teBeforeAfter, string tcBanco, DateTime tdFecha, decimal tnImporteEntrega, string tcAsi)
		{
			foreach (KeyValuePair<string, object> loItem in _Addons)
			{
				try
				{
					if (loItem.Value is _ExtensionPrevisionCobro)
					{
						_ExtensionPrevisionCobro lo = (_ExtensionPrevisionCobro)loItem.Value;
						lo._eBeforeAfter = teBeforeAfter;
						lo._Contabilizar(tcBanco, tdFecha, tnImporteEntrega, tcAsi);
					}
				}
				catch (System.Exception loExc)
				{
					DB.Registrar_Error(loExc);
					_Addons_Messagebox(loItem.Key, "Contabilizar", loExc.Message);
				}
			}
			return true;
		}

		/// <summary>
		/// Passes the target forecast and the keys it is cloned under, so add-ons can copy their
		/// own data to it.
		/// </summary>
		protected internal bool _Addons_Clonar(TipoExecute teBeforeAfter, PrevisionCobro toPrevision, string tcEmpresa, int tnEjercicio, string tcFactura, int tnOrden, int tnImpagado, int tnPendiente)
		{
			foreach (KeyValuePair<string, object> loItem in _Addons)
			{
				try
				{
					if (loItem.Value is _ExtensionPrevisionCobro)
					{
						_ExtensionPrevisionCobro lo = (_ExtensionPrevisionCobro)loItem.Value;
						lo._eBeforeAfter = teBeforeAfter;
						lo._Clonar(toPrevision, tcEmpresa, tnEjercicio, tcFactura, tnOrden, tnImpagado, tnPendiente);
					}
				}
				catch (System.Exception loExc)
				{
					DB.Registrar_Error(loExc);
					_Addons_Messagebox(loItem.Key, "Clonar", loExc.Message);
				}
			}
			return true;
		}

		/// <summary>
		/// Passes every field of a newly created forecast, in the same order it receives them.
		/// </summary>
		protected internal bool _Addons_New(TipoExecute teBeforeAfter, string tcCliente, string tcEmpresa, string tcFactura, int tnOrden, int tnImpagado, int tnPendiente, decimal tnImporte, DateTime tdEmision, DateTime tdVencim, string tcMoneda, int tnNum_Banco, DateTime? tdFecha_Oper, string tcVendedor, string tcFpago, string tcMandato, bool tlRecc, int tnPeriodo, string tcCobrador, decimal tnCambio, decimal tnImporteDiv, string tcImpreso, string tcImpago, string tcConcepto)
		{
			foreach (KeyValuePair<string, object> loItem in _Addons)
			{
				try
				{
					if (loItem.Value is _ExtensionPrevisionCobro)
					{
						_ExtensionPrevisionCobro lo = (_ExtensionPrevisionCobro)loItem.Value;
						lo._eBeforeAfter = teBeforeAfter;
						lo._New(tcCliente, tcEmpresa, tcFactura, tnOrden, tnImpagado, tnPendiente, tnImporte, tdEmision, tdVencim, tcMoneda, tnNum_Banco, tdFecha_Oper, tcVendedor, tcFpago, tcMandato, tlRecc, tnPeriodo, tcCobrador, tnCambio, tnImporteDiv, tcImpreso, tcImpago, tcConcepto);
					}
				}
				catch (System.Exception loExc)
				{
					DB.Registrar_Error(loExc);
					_Addons_Messagebox(loItem.Key, "New", loExc.Message);
				}
			}
			return true;
		}

		/// <summary>
		/// The add-ons' answers are not read here, so this call only notifies them, and the method
		/// still returns true.
		/// </summary>
		protected internal bool _Addons_Permite_Delete_Prevision(TipoExecute teBeforeAfter)
		{
			foreach (KeyValuePair<string, object> loItem in _Addons)
			{
				try
				{
					if (loItem.Value is _ExtensionPrevisionCobro)
					{
						_ExtensionPrevisionCobro lo = (_ExtensionPrevisionCobro)loItem.Value;
						lo._eBeforeAfter = teBeforeAfter;
						lo._Permite_Delete_Prevision();
					}
				}
				catch (System.Exception loExc)
				{
					DB.Registrar_Error(loExc);
					_Addons_Messagebox(loItem.Key, "Permite_Delete_Prevision", loExc.Message);
				}
			}
			return true;
		}

		/// <summary>
		/// Tells each extension add-on that the forecast is being forgiven, for the given phase.
		/// </summary>
		protected internal bool _Addons_Perdonar(TipoExecute teBeforeAfter)
		{
			foreach (KeyValuePair<string, object> loItem in _Addons)
			{
				try
				{
					if (loItem.Value is _ExtensionPrevisionCobro)
					{
						_ExtensionPrevisionCobro lo = (_ExtensionPrevisionCobro)loItem.Value;
						lo._eBeforeAfter = teBeforeAfter;
						lo._Perdonar();
					}
				}
				catch (System.Exception loExc)
				{
					DB.Registrar_Error(loExc);
					_Addons_Messagebox(loItem.Key, "Perdonar", loExc.Message);
				}
			}
			return true;
		}

		/// <summary>
		/// Passes the date of the unpaid entry to each extension add-on.
		/// </summary>
		protected internal bool _Addons_Impagar(TipoExecute teBeforeAfter, DateTime tdFechaAsientoImpago)
		{
			foreach (KeyValuePair<string, object> loItem in _Addons)
			{
				try
				{
					if (loItem.Value is _ExtensionPrevisionCobro)
					{
						_ExtensionPrevisionCobro lo = (_ExtensionPrevisionCobro)loItem.Value;
						lo._eBeforeAfter = teBeforeAfter;
						lo._Impagar(tdFechaAsientoImpago);
					}
				}
				catch (System.Exception loExc)
				{
					DB.Registrar_Error(loExc);
					_Addons_Messagebox(loItem.Key, "Impagar", loExc.Message);
				}
			}
			return true;
		}

        #endregion

        /// <summary>
        /// Opens the entry whose number is held in _Asi.
        /// </summary>
        private void uBtnAPunteAsiento(object sender, EventArgs e)
        {
            Mostrar_Asiento(_Asi);
        }

        private void uBtnBPunteAsientoImpago(object sender, EventArgs e)
        {
            // The unpaid entry number is read from characters 20 to 39 of _Concepto. A concept
            // shorter than 40 characters makes Substring throw.
            Mostrar_Asiento(_Concepto.Substring(20, 20));
        }

        /// <summary>
        /// Filter values for forecast state, where Todas selects all three states.
        /// </summary>
        public enum EstadoPrevisiones : int
        {
            Cobradas = 0,
            Pendientes = 1,
            Impagadas = 2,
            Todas = 3,
        }
    }
}
