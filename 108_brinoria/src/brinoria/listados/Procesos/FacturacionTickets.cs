/*
 * Invoices point-of-sale tickets (TPV delivery notes) into summary invoices, making one invoice
 * per client and RECC flag. `_SetDefaultValues` presets the date filter to today. `_Valid` reads
 * the invoicing series and insists on a single ticket series. `_Process` then checks the invoice
 * date and later invoices, and builds the shared SQL filter fragments through `Consulta_Filtros`.
 * It refuses to go on if parked or credit tickets exist, then groups eligible tickets with
 * `_DataTable` and hands each group's ticket numbers to `obveVanFRA._Facturar`. The filter strings
 * and the series field are instance state written by one step and read by the later queries.
 */
using brinoria.db;
using brinoria.docsven;
using brinoria.functions;
using brinoria.@global;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
namespace brinoria.listados.Procesos
{
    /// <summary>
    /// Report-process subclass whose base class supplies `_Filtros`, `_Opciones`, the error and
    /// success messages and the filter-building helpers used below.
    /// </summary>
    public class FacturacionTickets:Clases.Procesos
    {
        public FacturacionTickets() {}

		/// <summary>
		/// Both ends of the date range get the same formatted current date, so by default only
		/// today's tickets are selected. The base defaults are applied first so these values
		/// override them.
		/// </summary>
		public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
		{
			base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            if (toControlsFiltros != null && toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
            {
                string sFecha = string.Empty;
                sFecha = DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate);
                ((brinoria.txtbox.UserControls.txtFechaDesdeHasta)(toControlsFiltros["txtFechaDesdeHasta"]))._Desde = sFecha;
                ((brinoria.txtbox.UserControls.txtFechaDesdeHasta)(toControlsFiltros["txtFechaDesdeHasta"]))._Hasta = sFecha;
            }

            // Sets the base flag `_CerrarForm` to false after the filter defaults have been
            // applied.
            this._CerrarForm = false;
        }

		/// <summary>
		/// Returns false with `_Error_Message` set when either check fails. The second check runs
		/// even after the first has failed, so its message can replace the first one.
		/// </summary>
		public override bool _Valid()
		{
			bool lControl = base._Valid();

			if (lControl && this._trabajarConSeriesDeFacturas)
			{
				// Reads `SERIEFACT` from `CONFTPV` for the current company; `_Process` later
				// passes this series to `_Facturar`. A null result leaves the field at its
				// previous value, which starts as empty.
				object objValor = brinoria.db.DB.SQLValor("CONFTPV", "EMPRESA", this._Empresa, "SERIEFACT", "TPV");

				if (objValor != null)
				{
					this._serieDeFacutracionTickets = System.Convert.ToString(objValor);
				}

				if (string.IsNullOrWhiteSpace(this._serieDeFacutracionTickets))
				{
					this._Error_Message = "No se ha informado la serie a utilizar para facturación en la configuración del add-on de TPV.";
					lControl = false;
				}
			}

			//Validacion de que solo se pueda seleccionar una serie para facturar.
			bool filtroPorLetraUnico = this._Filtros != null && this._Filtros.ContainsKey("LetraUnico");
			// A single series is accepted in two forms: a `LetraUnico` filter key, or a
			// `LetraLista` key holding exactly one entry. For example, a list `["A"]` passes,
			// while `["A","B"]` fails.
			if (!filtroPorLetraUnico)
			{
				filtroPorLetraUnico = this._Filtros != null && this._Filtros.ContainsKey("LetraLista") && ((List<string>)this._Filtros["LetraLista"]).Count == 1;
			}
			if (!filtroPorLetraUnico)
			{
				this._Error_Message = "No se puede incluir tickets de diferentes series en la misma factura resumen. Para poder crear factura resumen debe indicar en filtro de Series desde/hasta la misma serie para crear factura resumen que incluya solamente tickets de una misma serie.";
				lControl = false;
			}

			return lControl;
		}

		/// <summary>
		/// The order matters. The date is resolved before both date checks. `Consulta_Filtros` must
		/// run before the parked and credit checks and before `_DataTable`, because those queries
		/// concatenate the `_cFiltro*` fields and `_cAddClientes` it fills. Any validation
		/// returning true or false in the blocking sense stops the process before anything is
		/// invoiced.
		/// </summary>
		public override bool _Process()
		{
			_dFechaFact = Fecha_Factura();

			if (!Validacion_Fecha_Facturacion())
			{
				return false;
			}
			if (!Validar_Facturas_Posteriores())
			{
				return false;
			}
			Consulta_Filtros();

			// Both helpers return true when blocking tickets exist, which is the opposite sense of
			// the other validations.
			if (Validacion_Tickets_Aparcados())
			{
				return false;
			}
            if (Validacion_Tickets_A_Credito())
            {
                return false;
            }

			// Each row is one client/RECC group of invoiceable tickets.
			DataTable dtTickets = _DataTable();

			if (dtTickets.Rows.Count == 0)
			{
				this._Error_Message = "No hay tickets para facturar.";
				return false;
			}

		    // Same base selection as `_DataTable` but without `_cFiltroCliente` and without
		    // grouping. The loop below appends the client, the RECC flag and a `group by` for each
		    // group, so the query returns one row per ticket number plus letter.
		    string sql2 = "SELECT gc.numero + gc.letra as numero " +
					" From " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " gc " +
					" Inner Join " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " gd" +
					" On gd.EMPRESA = gc.EMPRESA And gd.NUMERO = gc.NUMERO And gd.LETRA = gc.LETRA " +
					" Inner Join " + DB.SQLDatabase("TPV", "C_ALBVEN") + " tc " +
					" On gc.EMPRESA = tc.EMPRESA And gc.NUMERO = tc.NUMERO And gc.LETRA = tc.LETRA " +
                    this._cAddClientes +
                    " WHERE gc.empresa = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))) +
					" and tc.tipo_doc = 1" +
					" and tc.aparcado = " + DB.SQLString(false) +
					" and gc.factura != '' and gc.factura!='ALBARAN' and gc.asi = ''" +
					" And tc.EJERCICIO = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) + 
					_cFiltroCaja + _cFiltroFecha + _cFiltroLetra + _cFiltroArqueo + _cFiltroDeleg;

			List<List<string>> lFacturasConError = new List<List<string>>();
			DataTable dtFactura = new DataTable();

			// A `_Facturar` failure that carries a message aborts the whole run, either through a
			// message box or, in scheduled mode, through `_Error_Message`. A failure without a
			// message is only added to `lFacturasConError`, and the loop continues with the next
			// client.
			foreach (DataRow dr in dtTickets.Rows)
			{
				// The RECC value is passed as a boolean, so the ticket's `recc` column must hold
				// the same boolean form that `DB.SQLString` produces.
				string sqlFacturar = sql2 +
					" and gc.cliente = " + DB.SQLString(Convert.ToString(dr["cliente"])) +
					" and gc.recc = " + DB.SQLString(Convert.ToBoolean(dr["recc"]) ? true : false) +
					" group by gc.numero,gc.letra ";
				DB.SQLExec(sqlFacturar, ref dtFactura);
				if (dtFactura.Rows.Count > 0)
				{
					// Validations, forecast presentation and collection posting are switched off
					// for the invoice object, and `_FacturaTicket` marks the invoice as built from
					// tickets. The invoice date comes from `Fecha_Factura`.
					var facturaTickets = new obveVanFRA
					{
						_Validaciones = false,
						_PresentarPrevisiones = false,
						_ContabilizarCobro = false,
						_FacturaTicket = true
					};
					facturaTickets._Cabecera._FechaFac = _dFechaFact;
					// Each entry is `numero` concatenated with `letra`, as selected in `sql2`.
					var listaTickets = dtFactura.AsEnumerable().Select(a => a.Field<string>("numero")).ToList();
					if (listaTickets.Count > 0)
					{
                        if (!facturaTickets._Facturar(listaTickets, "", this._serieDeFacutracionTickets))
                        {
                            lFacturasConError.Add(listaTickets);
                            if (!string.IsNullOrWhiteSpace(facturaTickets._Mensaje_Error))
                            {
                                if (!this._EjecucionTareaProgramada)
                                {
                                    FUNCTIONS._MessageBox(facturaTickets._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "Facturación de tickets");
                                }
                                else
                                {
                                    this._Error_Message = facturaTickets._Mensaje_Error;
                                }
                                return false;
                            }
                        }
					}

					facturaTickets = null;
				}
			}


			_cProcessSuccessful_Message = "El proceso de facturación de tickets ha finalizado correctamente.";
			return true;
		}

		/// <summary>
		/// Returns one row per (client, RECC) pair among tickets matching these conditions:
		/// `tipo_doc` 1, not parked, `factura` non-empty and not `'ALBARAN'`, `asi` empty, in the
		/// current company and exercise, and passing all filter fragments. Since `cliente` is
		/// grouped, `max(gc.cliente)` is simply that client.
		/// </summary>
		public override DataTable _DataTable()
		{
			DataTable dtTickets = new DataTable();
		    string sql = "SELECT max(gc.cliente) as CLIENTE, gc.recc "
				+ " From " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " gc " +
				" Inner Join " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " gd" +
				" On gd.EMPRESA = gc.EMPRESA And gd.NUMERO = gc.NUMERO And gd.LETRA = gc.LETRA " +
				" Inner Join " + DB.SQLDatabase("TPV", "C_ALBVEN") + " tc " +
				" On gc.EMPRESA = tc.EMPRESA And gc.NUMERO = tc.NUMERO And gc.LETRA = tc.LETRA " +
                this._cAddClientes +
				" WHERE gc.empresa = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))) +
				" and tc.tipo_doc = 1" +
				" and tc.aparcado = " + DB.SQLString(false) +
				" and gc.factura != '' and gc.factura!='ALBARAN' and gc.asi = ''" +
				" And tc.EJERCICIO = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")))
				+ _cFiltroCaja + _cFiltroFecha + _cFiltroLetra + _cFiltroArqueo + _cFiltroCliente + _cFiltroDeleg
				+ " Group by gc.cliente,gc.recc ";

			DB.SQLExec(sql, ref dtTickets);

			return dtTickets;
		}

		#region Métodos Privados

		/// <summary>
		/// The `dewdate` option overrides the default of today. When the option is absent or null,
		/// `DateTime.Today` is used.
		/// </summary>
		private DateTime Fecha_Factura()
		{
			DateTime FechaFact = DateTime.Today;
			object fecha;

			this._Opciones.TryGetValue("dewdate", out fecha);
			if (fecha != null)
			{
				FechaFact = Convert.ToDateTime(fecha);
				fecha = null;
			}

			return FechaFact;
		}

        /// <summary>
        /// First checks the date against the exercise through `_Fecha_Ejercicio`. A date in a
        /// settled period is only allowed interactively, when the user answers Yes.
        /// </summary>
        private bool Validacion_Fecha_Facturacion()
        {
            if (!FUNCTIONS._Fecha_Ejercicio(Convert.ToDateTime(_dFechaFact), true, true)) { return false; }

            if (FUNCTIONS._Liquidado(Convert.ToDateTime(_dFechaFact)))
            {
                // Starts as No, so in scheduled runs, where no dialog is shown, a settled-period
                // date stores the message and returns false.
                DialogResult dResult = DialogResult.No;
                string sError = "La fecha de la factura pertenece a un período liquidado.";
                if (!this._EjecucionTareaProgramada)
                {
                    dResult = FUNCTIONS._MessageBox(sError + Environment.NewLine + "¿Desea realizar la facturación de tickets?",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes, true, "Facturación");
                }
                else
                {
                    this._Error_Message = sError;
                }

                if (dResult == DialogResult.No)
                {
                    return false;
                }
            }

            return true;
        }

		/// <summary>
		/// Returns true, with `_Error_Message` set, when any parked ticket (`APARCADO` true)
		/// matches the current filters. If the query itself fails, it returns false and processing
		/// continues.
		/// </summary>
		private bool Validacion_Tickets_Aparcados()
		{
			DataTable dtTickets = new DataTable();
			// Me aseguro que no queden tickets aparcados, si los hay no dejo continuar.
		    string sql = "Select gc.numero"
					+ " From " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " gc " +
					" Inner Join " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " gd" +
					" On gd.EMPRESA = gc.EMPRESA And gd.NUMERO = gc.NUMERO And gd.LETRA = gc.LETRA " +
					" Inner Join " + DB.SQLDatabase("TPV", "C_ALBVEN") + " tc " +
					" On gc.EMPRESA = tc.EMPRESA And gc.NUMERO = tc.NUMERO And gc.LETRA = tc.LETRA " +
                    this._cAddClientes +
					" And tc.EJERCICIO = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) +
				" WHERE gc.empresa = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))) +
					" and tc.tipo_doc = 1 " +
					" and tc.APARCADO = " + DB.SQLString(true) +
					_cFiltroCaja + _cFiltroFecha + _cFiltroLetra + _cFiltroArqueo + _cFiltroCliente + _cFiltroDeleg;

			if (DB.SQLExec(sql, ref dtTickets))
			{
				if (dtTickets.Rows.Count > 0)
				{
					this._Error_Message = "Hay tickets aparcados. No se puede facturar.";
					return true;
				}
			}

			return false;
		}

        /// <summary>
        /// A ticket is treated as on credit when it is not parked, its `factura` field is empty,
        /// and at least one line has a non-zero `importeiva`. Returns true with a message if any
        /// exist, and false if the query fails.
        /// </summary>
        private bool Validacion_Tickets_A_Credito()
        {
            DataTable dtTickets = new DataTable();
            // Me aseguro que no haya tickets a crédito, si los hay no dejo continuar.
            string sql = "Select gc.numero"
                    + " From " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " gc " +
                    " Inner Join " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " gd" +
                    " On gd.EMPRESA = gc.EMPRESA And gd.NUMERO = gc.NUMERO And gd.LETRA = gc.LETRA " +
                    " Inner Join " + DB.SQLDatabase("TPV", "C_ALBVEN") + " tc " +
                    " On gc.EMPRESA = tc.EMPRESA And gc.NUMERO = tc.NUMERO And gc.LETRA = tc.LETRA " +
                    this._cAddClientes +
                    " And tc.EJERCICIO = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) +
                " WHERE gc.empresa = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))) +
                    " and tc.tipo_doc = 1 " +
                    " and tc.aparcado = " + DB.SQLString(false) +
                    " and gc.factura = '' and gd.importeiva!=0 " +
                    _cFiltroCaja + _cFiltroFecha + _cFiltroLetra + _cFiltroArqueo + _cFiltroCliente + _cFiltroDeleg;

            if (DB.SQLExec(sql, ref dtTickets))
            {
                if (dtTickets.Rows.Count > 0)
                {
                    this._Error_Message = "Hay tickets a crédito pendientes. No se puede facturar.";
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// These are read from global variables when the object is constructed: the company code,
        /// whether invoice series are in use, and the ticket invoicing series, which `_Valid` fills
        /// from `CONFTPV`.
        /// </summary>
        protected string _Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
		private readonly bool _trabajarConSeriesDeFacturas = Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_SerFact"));
		protected string _serieDeFacutracionTickets = string.Empty;

		/// <summary>
		/// Fills the SQL fragments shared by the ticket queries. Each helper returns a condition
		/// joined with `And` on the given alias and column, or presumably an empty string when no
		/// filter is set.
		/// </summary>
		protected void Consulta_Filtros()
		{
			_cFiltroFecha = _Filtro_Fecha(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha, "gc", "fecha", brinoria.listados.Clases.Listados._Operador_Condicional.And);
			_cFiltroLetra = _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Letra, "gc", "letra", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);

			_cFiltroCaja = _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Caja, "tc", "caja", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
			_cFiltroArqueo = _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Arqueo, "tc", "arqueo", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);

			// Uses `+=`, so calling this method twice on the same instance appends the client
			// condition twice.
			_cFiltroCliente += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Cliente, "gc", "cliente", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);

			_cFiltroDeleg = _Filtro_Cliente_Delegacion("cli");
            // The delegation filter refers to alias `cli`, so the `CLIENTES` join is added only
            // when that filter is non-empty. Otherwise `cli` would be undefined.
            _cAddClientes = !string.IsNullOrEmpty(_cFiltroDeleg) ? " INNER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli ON gc.CLIENTE = cli.CODIGO " : "";
        }

		protected string _cFiltroCaja = string.Empty;
		protected string _cFiltroFecha = string.Empty;
		protected string _cFiltroLetra = string.Empty;
		protected string _cFiltroArqueo = string.Empty;
		protected string _cFiltroCliente = string.Empty;
		protected string _cFiltroDeleg = string.Empty;
        protected string _cAddClientes = string.Empty;
        /// <summary>
        /// Kept at today until `_Process` replaces it with `Fecha_Factura()`.
        /// </summary>
        private DateTime _dFechaFact = DateTime.Today;

        /// <summary>
        /// Restricts the later-invoice check to the selected letters only when both global flags
        /// `wl_Factser` and `wl_Serfact` are true. Otherwise an empty letter filter is passed, and
        /// the check applies without a letter restriction.
        /// </summary>
        private bool Validar_Facturas_Posteriores()
        {
            // No bloquear facturas posteriores para letras de serie.

            string sLetraLista = "";

            if (System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser")) && System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact")))
            {
                // Obtener Filtro de Letras
                sLetraLista = ObtenerFiltroLetras();
            }

            // Validar Facturas Posteriores
            if (!FUNCTIONS._Validar_Facturas_Posteriores(System.Convert.ToDateTime(_dFechaFact), "", bAlbaranes: true, sLetraLista: sLetraLista))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a SQL condition on column `numfra` from the `Letra` filters. `campo + "Lista"`
        /// yields the key `LetraLista`, since the enum value converts to its name. For example, a
        /// list `A,B` gives `(numfra like 'A%' OR numfra like 'B%')`. A single letter or a from/to
        /// range is then appended with `AND`.
        /// </summary>
        private string ObtenerFiltroLetras()
        {
            bool lExisteUnico = false;
            bool lExisteDesde = false;
            bool lExisteHasta = false;
            string sLetraLista = string.Empty;
            string sLetraDesde = string.Empty;
            string sLetraHasta = string.Empty;
            string sLetraUnico = string.Empty;
            // Twenty `z` characters are appended to the upper bound, so numbers that begin with
            // the `Hasta` letter still sort below it. For example, `B` becomes `Bzzzz…`, and
            // `B0001` is less than that.
            string sLetraHastaMax = new string('z', 20);
            string sCampoLetra = "numfra";

            brinoria.listados.Clases.Listados._Tipo_Filtro_String campo = brinoria.listados.Clases.Listados._Tipo_Filtro_String.Letra;
            object value;

            this._Filtros.TryGetValue(campo + "Lista", out value);
            if (value != null)
            {
                List<string> cLetras;
                // The list filter may arrive either as a comma-separated string or as a
                // `List<string>`, so both forms are turned into a list.
                if (value.GetType().ToString() == typeof(string).ToString())
                {
                    cLetras = Convert.ToString(value).Split(',').ToList();
                }
                else
                {
                    cLetras = (List<string>)value;
                }
                if (cLetras.Count > 0)
                {
                    // Each letter becomes a prefix match. The closing parenthesis is added after
                    // the last item, and `OR` separates the items before it.
                    sLetraLista = "(";
                    int nI = 0;
                    foreach (string sLetra in cLetras)
                    {
                        nI++;
                        sLetraLista += sCampoLetra + " like " + DB.SQLString(sLetra + "%");
                        if (cLetras.Count == nI)
                        {
                            sLetraLista += ")";
                        }
                        else
                        {
                            sLetraLista += " OR ";
                        }
                    }
                }
            }
            this._Filtros.TryGetValue(campo + "Desde", out value);
            if (value != null)
            {
                sLetraDesde = DB.SQLString(Convert.ToString(value));
                value = null;
                lExisteDesde = true;
            }
            // Only the upper bound is padded with `z`. The lower bound is compared with a strict
            // `>`, as quoted.
            this._Filtros.TryGetValue(campo + "Hasta", out value);
            if (value != null)
            {
                sLetraHasta = DB.SQLString(Convert.ToString((value != null ? value.ToString() : null) + sLetraHastaMax));
                value = null;
                lExisteHasta = true;
            }
            // An explicit single letter becomes a prefix pattern, for example `A` becomes `A%`.
            // When present, it takes precedence over the from/to range.
            this._Filtros.TryGetValue(campo + "Unico", out value);
            if (value != null)
            {
                sLetraUnico = DB.SQLString(Convert.ToString((value != null ? value.ToString() : null) + "%"));
                value = null;
                lExisteUnico = true;
            }
            else if (!string.IsNullOrWhiteSpace(sLetraDesde) && !string.IsNullOrWhiteSpace(sLetraHasta) && sLetraDesde == sLetraHasta)
            {
                sLetraUnico = sLetraDesde;
                lExisteUnico = true;
            }

            // When both a list and a single letter or range exist, they are combined with `AND`.
            if (lExisteUnico)
            {
                if (!string.IsNullOrWhiteSpace(sLetraLista))
                {
                    sLetraLista += " AND ";
                }
                sLetraLista += sCampoLetra + " like  " + sLetraUnico;
            }
            else if (lExisteDesde | lExisteHasta)
            {
                // With only `Desde`, the result is `numfra > from`. With only `Hasta`, it is
                // `numfra < to+z…`. With both, the two conditions are joined by `AND`.
                if (!string.IsNullOrWhiteSpace(sLetraLista))
                {
                    sLetraLista += " AND ";
                }
                if (lExisteDesde)
                {
                    sLetraLista += sCampoLetra + " > " + sLetraDesde;
                }
                if (lExisteHasta)
                {
                    if (lExisteDesde)
                    {
                        sLetraLista += " AND " + sCampoLetra + " < " + sLetraHasta;
                    }
                    else
                    {
                        sLetraLista += sCampoLetra + " < " + sLetraHasta;
                    }
                }
            }
            return sLetraLista;
        }
        #endregion
    }
}
