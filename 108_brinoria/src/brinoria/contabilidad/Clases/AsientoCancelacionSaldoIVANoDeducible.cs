/*
 * Builds a journal entry that cancels the balances of ledger accounts tied to non-deductible VAT
 * types. _ObtenerCalculo reads those balances up to the entry date, turns each nonzero one into a
 * credit line, then appends a balancing debit line on the configured non-deductible account. While
 * those lines are built, _IsLoading is true, so the DatosCuentaLinea setters skip account lookups
 * and do not clear the opposite side. _Generar checks the configuration and closed months, turns
 * the lines that have an account into an Asientos, saves it, and on failure deletes it and keeps
 * its error message.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace brinoria.contabilidad.Clases
{
	public class AsientoCancelacionSaldoIVANoDeducible : AsientoCierre
	{
		public class DatosCuentaLinea
		{
			/// <summary>
			/// Owning entry. Without one, _Cuenta still looks accounts up, but the _Debe/_Haber
			/// setters store both sides as given.
			/// </summary>
			private AsientoCancelacionSaldoIVANoDeducible _oAsientoCancelacionSaldoIVANoDeducible;
			private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
			private string _cCuenta = string.Empty;
			private string _cNombre = string.Empty;
			private decimal _nDebe = 0.0m;
			private decimal _nHaber = 0.0m;
			public string _Empresa
			{
				get
				{
					return Convert.ToString(_cEmpresa);
				}
			}
			public string _Cuenta
			{
				get
				{
					return _cCuenta;
				}
				// Outside loading, the value is normalised and looked up. A found account loads
				// its current balance into Haber and its name. A blank value clears only the name.
				set
				{
					string cuenta = value;
					if (this._oAsientoCancelacionSaldoIVANoDeducible == null || !this._oAsientoCancelacionSaldoIVANoDeducible._IsLoading)
					{
						cuenta = FUNCTIONS._Punto_Por_Ceros(value, 0);
						Cuenta Cuenta = null;
						if (string.IsNullOrWhiteSpace(cuenta))
						{
							this._cNombre = string.Empty;
						}
						else
						{
							Cuenta = new Cuenta(cuenta);
							if (!Cuenta._Existe_Registro())
							{
								if (this._oAsientoCancelacionSaldoIVANoDeducible != null)
								{
									this._oAsientoCancelacionSaldoIVANoDeducible._MensajeError = "No existe la cuenta " + cuenta.Trim();
								}
								// Keeping the previous code makes the comparison below see no
								// change, so Debe survives an invalid entry.
								cuenta = this._cCuenta;
							}
							else
							{
								this._nHaber = Cuenta._Saldo();
								this._cNombre = Cuenta._Nombre;
							}
						}
					}
					// Debe is reset only when the stored code really changes, so re-entering the
					// same account keeps it.
					if (this._cCuenta != cuenta)
					{
						this._nDebe = 0;
						this._cCuenta = cuenta;
					}
				}
			}
			public string _Nombre
			{
				get
				{
					return this._cNombre;
				}
				set
				{
					this._cNombre = value;
				}
			}
			public decimal _Debe
			{
				get
				{
					return this._nDebe;
				}
				set
				{
					// During user edits a line is either debit or credit: setting Debe zeroes
					// Haber, and the Haber setter does the reverse.
					if (this._oAsientoCancelacionSaldoIVANoDeducible != null && !this._oAsientoCancelacionSaldoIVANoDeducible._IsLoading)
					{
						this._nHaber = 0.0m;
					}
					this._nDebe = value;
				}
			}
			public decimal _Haber
			{
				get
				{
					return this._nHaber;
				}
				set
				{
					if (this._oAsientoCancelacionSaldoIVANoDeducible != null && !this._oAsientoCancelacionSaldoIVANoDeducible._IsLoading)
					{
						this._nDebe = 0.0m;
					}
					this._nHaber = value;
				}
			}
			public DatosCuentaLinea()
			{
			}
			public DatosCuentaLinea(AsientoCancelacionSaldoIVANoDeducible toAsientoCancelacionSaldoIVANoDeducible)
			{
				this._oAsientoCancelacionSaldoIVANoDeducible = toAsientoCancelacionSaldoIVANoDeducible;
			}
		}
		private BindingList<AsientoCancelacionSaldoIVANoDeducible.DatosCuentaLinea> _lisLineasRegularizacion;
		private bool _lIsLoading = false;
		private DateTime _dFechaAsiento = DateTime.Today;
		private string _cCuentaAjustesNegativos = string.Empty;
		/// <summary>
		/// Reads the configured account's name from CUENTAS on first use and caches it in _cNombre.
		/// </summary>
		private string _NombreCuentaCancelacion
		{
			get
			{
				if (string.IsNullOrWhiteSpace(this._cNombre) && !string.IsNullOrWhiteSpace(this._cCtaivadec))
				{
					this._cNombre = Convert.ToString(DB.SQLValor("CUENTAS", "CODIGO", this._cCtaivadec, "NOMBRE", "GESTION"));
				}
				return this._cNombre;
			}
		}
		private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
		private bool _lEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));
		private string _cAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
		private string _cIVA = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
		private DateTime _dtIniEjer = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
		private string _cCtaivadec = Convert.ToString(EW_GLOBAL._GetVariable("wc_ctaivadec"));
		private string _cNombre = "";
		/// <summary>
		/// True only inside _ObtenerCalculo while lines are created from query rows.
		/// </summary>
		protected internal bool _IsLoading
		{
			get
			{
				return this._lIsLoading;
			}
		}
		public override DateTime _FechaAsiento
		{
			get
			{
				return this._dFechaAsiento;
			}
			set
			{
				// Drops the time part so the closed-month check and the query's date filter use
				// the day only.
				DateTime dt = new DateTime(value.Year, value.Month, value.Day);
				this._dFechaAsiento = dt;
			}
		}
		public BindingList<AsientoCancelacionSaldoIVANoDeducible.DatosCuentaLinea> _DatosCancelacionSaldo
		{
			get
			{
				if (this._lisLineasRegularizacion == null)
				{
					this._lisLineasRegularizacion = new BindingList<AsientoCancelacionSaldoIVANoDeducible.DatosCuentaLinea>();
				}
				return this._lisLineasRegularizacion;
			}
			set
			{
				this._lisLineasRegularizacion = value;
			}
		}
		public AsientoCancelacionSaldoIVANoDeducible()
		{
			this.InicializarAsientoCancelacionSaldo();
		}
		private void InicializarAsientoCancelacionSaldo()
		{
			this._dFechaAsiento = DateTime.Today.Date;
		}
		/// <summary>
		/// Copies each line's account, name, debit and credit into a new entry, which is not saved
		/// here.
		/// </summary>
		private Asientos GenerarAsiento(List<AsientoCancelacionSaldoIVANoDeducible.DatosCuentaLinea> tlstCuentas)
		{
			Asientos oAsiento = new Asientos();
			oAsiento._New(eTipoOrigenAsiento.Defecto);
			oAsiento._Fecha = this._FechaAsiento;
			oAsiento._Tipo_mov = 29;
			foreach (AsientoCancelacionSaldoIVANoDeducible.DatosCuentaLinea linea in tlstCuentas)
			{
				IAsientosLinea nuevaLinea = oAsiento._AddLinea();
				nuevaLinea._Cuenta = linea._Cuenta;
				nuevaLinea._Definicion = linea._Nombre;
				nuevaLinea._Debe = linea._Debe;
				nuevaLinea._Haber = linea._Haber;
			}
			return oAsiento;
		}
		private bool ValidacionesGeneracion()
		{
			// Reads the global again rather than the cached _cCtaivadec, which InsertarTotal uses.
			if (string.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_ctaivadec"))))
			{
				this._MensajeError = "Es necesario configurar la cuenta de " + _cIVA + " no deducible en el mantenimiento de cuentas contables.";
				return false;
			}
			if (FUNCTIONS._Comprovar_Mes_Cerrado(this._dFechaAsiento))
			{
				this._MensajeError = "El mes actual está cerrado y no se puede generar el asiento de cancelación de " + _cIVA +" no deducible.";
				return false;
			}
			return true;
		}
		/// <summary>
		/// Adds an empty line only when no line has a blank account, so there is at most one
		/// pending blank line. Otherwise it returns false.
		/// </summary>
		public bool _Add()
		{
			List<AsientoCancelacionSaldoIVANoDeducible.DatosCuentaLinea> filtradas = this._lisLineasRegularizacion.AsEnumerable().Where((AsientoCancelacionSaldoIVANoDeducible.DatosCuentaLinea c) => string.IsNullOrWhiteSpace(c._Cuenta)).ToList<AsientoCancelacionSaldoIVANoDeducible.DatosCuentaLinea>();
			bool result;
			if (filtradas != null && filtradas.Count == 0)
			{
				AsientoCancelacionSaldoIVANoDeducible.DatosCuentaLinea datosCuentaLinea = new AsientoCancelacionSaldoIVANoDeducible.DatosCuentaLinea(this);
				this._lisLineasRegularizacion.Add(datosCuentaLinea);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Returns true whether or not the line was in the list.
		/// </summary>
		public bool _Remove(AsientoCancelacionSaldoIVANoDeducible.DatosCuentaLinea toDatosCancelacionSaldo)
		{
			if (this._lisLineasRegularizacion.Contains(toDatosCancelacionSaldo))
			{
				this._lisLineasRegularizacion.Remove(toDatosCancelacionSaldo);
			}
			return true;
		}
		public void _ObtenerCalculo()
		{
			// After nulling, the getter creates a fresh list, so InsertarTotal works even when the
			// query returns nothing.
			_DatosCancelacionSaldo.Clear();
			_DatosCancelacionSaldo = null;
			DataTable tbl_IVADeducible = new DataTable();
			// Balance is debit minus credit per account and VAT code. An account used as input VAT
			// account by two non-deductible types gives two rows with the same full balance.
			DB.SQLExec(""
			+ "SELECT a.cuenta, SUM(a.debe - a.haber) AS saldo, MAX(t.codigo) AS codigo_iva, MAX(t.nombre) AS nombre " + Environment.NewLine
			+ " FROM  " + DB.SQLDatabase("GESTION", "TIPO_IVA") + " t " + Environment.NewLine
			+ " INNER JOIN " + DB.SQLDatabase("GESTION", "ASIENTOS") + @" a ON t.cta_iv_sop = a.cuenta" + Environment.NewLine
			+ " WHERE a.empresa = " + DB.SQLString(this._cEmpresa) + Environment.NewLine
			+ " AND t.deduce = " + DB.SQLFalse() + Environment.NewLine
			+ " AND t.cta_iv_sop != ''" + Environment.NewLine
			+ " AND a.fecha <= " + DB.SQLString(_dFechaAsiento) + Environment.NewLine
			+ " GROUP BY a.cuenta, t.codigo",
			ref tbl_IVADeducible, 0, false);
			if (tbl_IVADeducible.Rows.Count > 0)
			{
				// The flag keeps the _Cuenta setter from overwriting Haber with the live balance,
				// and keeps Haber and Debe from clearing each other.
				this._lIsLoading = true;
				// Zero balances are dropped, and the rows are grouped by account so shared
				// accounts appear once. For example, debits of 1000 and credits of 200 give a
				// saldo of 800, which becomes Haber 800 and cancels the debit balance. A negative
				// saldo yields a negative Haber.
				_DatosCancelacionSaldo = new BindingList<DatosCuentaLinea>(tbl_IVADeducible.AsEnumerable()
							.Where(row => Convert.ToDecimal(row.Field<decimal>("saldo")) != 0)
							.GroupBy(row => new { Cuenta = row.Field<string>("cuenta") })
							.OrderBy(grp => grp.Key.Cuenta)
							.Select(grp => new AsientoCancelacionSaldoIVANoDeducible.DatosCuentaLinea(this)
							{
								_Cuenta = grp.Key.Cuenta,
								_Nombre = "CANCELACIÓN " + Convert.ToString(grp.Select(r => r.Field<string>("nombre")).First()).Trim() + " NO DEDUCIBLE",
								_Haber = grp.Max(r => r.Field<decimal>("saldo")),
								_Debe = 0.00m
							}).ToList());
				this._lIsLoading = false;
			}
			// Runs even with no rows, so the list always ends with the total line. With no rows
			// that line has Debe 0.
			InsertarTotal();
			FUNCTIONS._DisposeDatatable(tbl_IVADeducible);
		}
		public override bool _Validar()
		{
			return this.ValidacionesGeneracion();
		}
		/// <summary>
		/// Lines without an account are skipped. If none remain, it returns true and no entry is
		/// created or shown.
		/// </summary>
		public override bool _Generar(bool tlVerAsiento)
		{
			this.Clear();
			bool lResultado;
			if (this.ValidacionesGeneracion())
			{
				lResultado = true;
				IAsientos oAsiento = null;
				List<AsientoCancelacionSaldoIVANoDeducible.DatosCuentaLinea> lstCuentas = this._DatosCancelacionSaldo.Where((AsientoCancelacionSaldoIVANoDeducible.DatosCuentaLinea d) => !string.IsNullOrWhiteSpace(d._Cuenta)).ToList<AsientoCancelacionSaldoIVANoDeducible.DatosCuentaLinea>();
				if (lstCuentas != null && lstCuentas.Count > 0)
				{
					oAsiento = this.GenerarAsiento(lstCuentas);
					// On a failed save the unsaved entry is deleted and its message becomes this
					// object's error.
					if (!oAsiento._Save())
					{
						this._MensajeError = oAsiento._Mensaje_Error;
						oAsiento._Delete();
						oAsiento = null;
						lResultado = false;
					}
				}
				if (lResultado)
				{
					if (tlVerAsiento && oAsiento != null)
					{
						oAsiento._Show();
					}
				}
			}
			else
			{
				lResultado = false;
			}
			return lResultado;
		}
		/// <summary>
		/// Sums Haber over the existing lines before appending. For example, lines of 800 and 150
		/// give a total line with Debe 950, which balances the entry.
		/// </summary>
		private void InsertarTotal()
		{
			decimal nDebe = 0.00m;
			if (_DatosCancelacionSaldo.Count > 0)
			{
				nDebe = this._DatosCancelacionSaldo.Sum((AsientoCancelacionSaldoIVANoDeducible.DatosCuentaLinea lin) => lin._Haber);
			}
			// Created outside loading, so the _Cuenta assignment does a lookup and loads the
			// account balance into Haber. The later _Debe assignment then zeroes that Haber. If
			// the account is blank or missing, the line keeps a blank account and _Generar leaves
			// it out.
			this._DatosCancelacionSaldo.Add(new AsientoCancelacionSaldoIVANoDeducible.DatosCuentaLinea(this)
			{
				_Cuenta = this._cCtaivadec,
				_Nombre = this._NombreCuentaCancelacion,
				_Debe = nDebe
			});
		}
		/// <summary>
		/// Resets the error state and the inherited collections so each generation starts fresh.
		/// </summary>
		private void Clear()
		{
			this._MensajeError = string.Empty;
			this._oAsientosGenerados.Clear();
			this._ControlErrors.Clear();
		}
	}
}
