/*
 * Recognises a withholding line in a journal entry and works out its amount from the VAT or
 * VAT-exempt lines above it in the same invoice. _Validar resets the state, rejects unsuitable
 * lines and then defers to the base class. _Execute collects the earlier tax and withholding lines
 * and takes the invoice account, number and date from them. CalcularRetencion then reads the mode
 * and percentage from the database, and AsignarValores computes the base, the withholding and the
 * side. The results stay in the protected internal fields for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using brinoria.interficies;
using static brinoria.db.DB;

namespace brinoria.contabilidad
{
	public class PatronFacturaBaseRetencion : PatronEntradaLineaAsientoBase
	{

		protected internal string _Cuenta = string.Empty;
		protected internal string _CodigoRetencion = string.Empty;
		/// <summary>
		/// Held as a whole percentage such as 15, and divided by 100 when the withholding is
		/// computed.
		/// </summary>
		protected internal decimal _PorcenRetencion = 0;
		protected internal int _ModoRetencion = 0; //1-Retencion 2- Repercusion
		protected internal decimal _Importe = 0;
		protected internal decimal _Retencion = 0;
		bool EsIVA = false;
		bool EsIVAExento = false;
		protected internal bool _EsDebe = false;
		protected internal bool _EsHaber = false;
		protected internal string _Factura = string.Empty;
		protected internal DateTime? _Fecha = null;

		public PatronFacturaBaseRetencion()
		{
		}

		internal protected override void _InicializarPropiedades()
		{
			base._InicializarPropiedades();
			_Cuenta = string.Empty;
			_CodigoRetencion = string.Empty;
			_PorcenRetencion = 0.0M;
			_ModoRetencion = 0; //1-Retencion 2- Repercusion
			_Importe = 0;
			_Retencion = 0;
			_EsDebe = false;
			_EsHaber = false;
			_Factura = string.Empty;
			_Fecha = null;
		}

		public override bool _Validar(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
		{
			// Clears the values left by a previous line, so a rejected line exposes no stale
			// account or amount.
			_InicializarPropiedades();

			// Rejects lines that already carry withholding data and lines whose type is neither
			// withholding kind. It also rejects multi-currency lines whose foreign debit plus
			// credit is 0.
			if (toLineaAsiento._EsRetencion || ((toLineaAsiento._TipoLinea != eTipoCuenta.RetencionRepercutida && toLineaAsiento._TipoLinea != eTipoCuenta.RetencionSoportada) || (((AsientosLinea)toLineaAsiento)._Multidivisa && toLineaAsiento._DebeDiv + toLineaAsiento._HaberDiv == 0)))
				return false;

			return base._Validar(toAsiento, toLineaAsiento);
		}

		public override bool _Execute(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
		{
			_InicializarPropiedades();
			int lnMinLin = 1;
			if (_BuscarCuentaGastosIngresos(toAsiento, toLineaAsiento, out List<IAsientosLinea> lstMasInforMovimiento, false, false))
			{
				lnMinLin = lstMasInforMovimiento.Min(lin => lin._Linea);
			}

			List<IAsientosLinea> latLineasIva = null;
			//Si la base es vinculada de una factura proveedor o cliente mirará hacia atrás si hay IVA o IVA exento para coger los datos.
			latLineasIva = toAsiento._Lineas.Where(lin => lin._Linea >= lnMinLin && lin._Linea < toLineaAsiento._Linea && (lin._EsIva || lin._EsRetencion)).ToList();
			// True only when at least one collected line is VAT; withholding lines alone do not
			// count.
			EsIVA = (latLineasIva != null && (latLineasIva == null || latLineasIva.Count > 0 && latLineasIva.Where(l => l._EsIva).Count() > 0));

			if (!EsIVA)
			{
				// The exempt scan runs only without VAT. If neither kind is found, nothing is
				// computed.
				latLineasIva = toAsiento._Lineas.Where(lin => lin._Linea >= lnMinLin && lin._Linea < toLineaAsiento._Linea && (lin._EsIvaExento || lin._EsRetencion)).ToList();
				EsIVAExento = (latLineasIva != null && (latLineasIva == null || latLineasIva.Count > 0 && latLineasIva.Where(l => l._EsIvaExento).Count() > 0));

				if (!EsIVAExento)
					return false;
			}


			//Al final el factura solo se prueba que contiene la cuenta. no hace falta nada más.
			//Para ningún movimiento. Ni línea de gasto y retenido igual.
			//Se cogerán los datos de la factura para acceder a la cuenta vinculada para el cálculo.

			if (EsIVA)
			{
				// The account, invoice and date come from the first collected VAT line.
				this._Cuenta = latLineasIva.First(l => l._EsIva)._DatosIva._Cuenta;
				this._Factura = latLineasIva.First(l => l._EsIva)._DatosIva._Factura;
				this._Fecha = latLineasIva.First(l => l._EsIva)._DatosIva._Fecha;
			}
			else if (EsIVAExento)
			{
				this._Cuenta = latLineasIva.First(l => l._EsIvaExento)._DatosIvaExento._Cuenta;
				this._Factura = latLineasIva.First(l => l._EsIvaExento)._DatosIvaExento._Factura;
				this._Fecha = latLineasIva.First(l => l._EsIvaExento)._DatosIvaExento._Fecha;
			}
			// The list holds either the VAT or the exempt lines together with the earlier
			// withholding lines, and all of them feed the sums in AsignarValores.
			return CalcularRetencion(toLineaAsiento, latLineasIva);
		}

		private bool CalcularRetencion(IAsientosLinea toLineaAsiento, List<IAsientosLinea> tstLinCalculo)
		{

			if (string.IsNullOrWhiteSpace(this._Cuenta))
				return false;

			//Se coge el modo de retencion y la retención que tiene el cliente/proveedor en la tabla RET_EMP.
			DataTable ladtClientDatos = new DataTable();
			// A supported-withholding line looks the account up in CLIENTES, and any other line
			// looks it up in PROVEED.
			string lcTablaClienteProveedor = ((toLineaAsiento._TipoLinea == eTipoCuenta.RetencionSoportada) ? "CLIENTES" : "PROVEED");
			if (SQLExec("SELECT modo_ret FROM " + SQLDatabase("GESTION", lcTablaClienteProveedor) + " WHERE codigo = " + SQLString(this._Cuenta), ref ladtClientDatos, 0, false) && ladtClientDatos.Rows.Count > 0)
			{
				// A true modo_ret gives mode 1, which later uses the taxable base alone. False
				// gives mode 2, which also adds tax and surcharge.
				this._ModoRetencion = Convert.ToBoolean(ladtClientDatos.Rows[0]["modo_ret"]) ? 1 : 2;


				DataTable ldtRetencionEmpresa = new DataTable();
				// Company configuration: the RET_EMP row for this company and account, joined to
				// TIPO_RET, with the percentage defaulting to 0 when the type is missing. Only the
				// first row is used.
				string lcConsulta = "Select re.tipo_ret as codigo, " + SQLNvl("tr.retencion", 0);
				lcConsulta = lcConsulta + " as PorcenRetencion ";
				lcConsulta = lcConsulta + " from " + SQLDatabase("GESTION", "RET_EMP");
				lcConsulta = lcConsulta + " re ";
				lcConsulta = lcConsulta + " Left Join " + SQLDatabase("GESTION", "TIPO_RET");
				lcConsulta = lcConsulta + " tr On tr.codigo = re.tipo_ret ";
				lcConsulta = lcConsulta + " Where re.empresa = " + SQLString(toLineaAsiento._Empresa);
				lcConsulta = lcConsulta + " and re.cuenta = " + SQLString(_Cuenta);

				if (SQLExec(lcConsulta, ref ldtRetencionEmpresa, 0, false) && ldtRetencionEmpresa.Rows.Count > 0)
				{
					_CodigoRetencion = Convert.ToString(ldtRetencionEmpresa.Rows[0]["codigo"]);
					_PorcenRetencion = Convert.ToDecimal(ldtRetencionEmpresa.Rows[0]["PorcenRetencion"]);
				}

				DataTable ldtTipoRetencion = new DataTable();
				// The second lookup finds the withholding types whose supported or charged
				// account, chosen by the line type, equals this line's account.
				if (SQLExec("Select codigo, retencion as PorcenRetencion from " + SQLDatabase("GESTION", "TIPO_RET") + " Where " + ((toLineaAsiento._TipoLinea == eTipoCuenta.RetencionSoportada) ? " cta_re_sop = " : " cta_re_rep = ") + SQLString(toLineaAsiento._Cuenta), ref ldtTipoRetencion, 0, false) && ldtTipoRetencion.Rows.Count > 0)
				{
					//Se comprueba que encuentra un tipo de retencion (Configuración de empresa) y si no encuentra el dato o el código configurado no aplica a la cuenta de retencion. Forzará el cálculo por la retencion ya vinculada a la cuenta de retencion en el tipo de retención.
					if (String.IsNullOrWhiteSpace(_CodigoRetencion) || !String.IsNullOrWhiteSpace(_CodigoRetencion) && ldtTipoRetencion.AsEnumerable().Where(l => l.Field<String>("codigo") == this._CodigoRetencion).Count() == 0)
					{
						// This overrides the company value when it is empty or names none of the
						// matched types. The first matched type then supplies the code and
						// percentage.
						_CodigoRetencion = Convert.ToString(ldtTipoRetencion.Rows[0]["codigo"]);
						_PorcenRetencion = Convert.ToDecimal(ldtTipoRetencion.Rows[0]["PorcenRetencion"]);
					}
				}
				// Reached even when no code was found; AsignarValores then returns false.
				return AsignarValores(toLineaAsiento, tstLinCalculo);
			}
			// The client or supplier row was not found, so no withholding is produced.
			return false;
		}

		private bool AsignarValores(IAsientosLinea toLineaAsiento, List<IAsientosLinea> tstLinCalculo)
		{
			if (string.IsNullOrWhiteSpace(_CodigoRetencion))
				return false;
			bool llMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;
			decimal lnBase = 0.0m, lnRetencion = 0.0m;
			if (llMultidivisa && EsIVA)
			{
				// Example: base 1000, VAT 210, surcharge 52. Mode 1 gives 1000 and mode 2 gives
				// 1262. Bases already withheld on earlier lines are summed separately.
				lnBase = tstLinCalculo.Where(l => l._EsIva).Sum(l => l._DatosIva._BimpoDiv + (_ModoRetencion == 1 ? 0 : l._DatosIva._IVADiv + l._DatosIva._RecargoDiv));
				lnRetencion = tstLinCalculo.Where(l => l._EsRetencion).Sum(l => l._DatosRetencion._BaseDiv);
			}
			else if (EsIVA)
			{
				lnBase = tstLinCalculo.Where(l => l._EsIva).Sum(l => l._DatosIva._Bimpo + (_ModoRetencion == 1 ? 0 : l._DatosIva._IVA + l._DatosIva._Recargo));
				lnRetencion = tstLinCalculo.Where(l => l._EsRetencion).Sum(l => l._DatosRetencion._Base);
			}
			else if (EsIVAExento)
			{
				lnBase = tstLinCalculo.Where(l => l._EsIvaExento).Sum(l => l._DatosIvaExento._Importe + (_ModoRetencion == 1 ? 0 : l._DatosIvaExento._IVA + l._DatosIvaExento._Recargo));
				lnRetencion = tstLinCalculo.Where(l => l._EsRetencion).Sum(l => l._DatosRetencion._Base);
			}


			// Subtracts what earlier withholding lines already covered. A result of 0 means
			// nothing is left to withhold.
			_Importe = lnBase - lnRetencion;
			if (_Importe == 0)
				return false;

			// Example: 15% of 1000 gives 150. The call below may adjust this by ref and reports
			// the side.
			this._Retencion = _PorcenRetencion / 100 * _Importe;
			_ImporteDebeHaber(toLineaAsiento, tstLinCalculo, out string lcDebeHaber, ref this._Retencion);

			// Any other side text leaves both flags false from the reset, yet the method still
			// returns true.
			if (lcDebeHaber == "Debe")
			{
				_EsDebe = true;
				_EsHaber = false;
			}
			else if (lcDebeHaber == "Haber")
			{
				_EsDebe = false;
				_EsHaber = true;
			}
			return true;
		}
	}
}
