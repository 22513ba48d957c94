/*
 * Computes exchange-rate differences on pending receivable and payable forecasts and posts them as
 * accounting entries. The abstract base gets its rows from a DiferenciasCambio listing, created
 * lazily by the subclass. _Process loads that data, applies column masks and hands itself to
 * frmDiferenciasCambio. _GenerarAsiento and _Generar turn each non-totalised row into an entry
 * line through the subclass's generator and line factories, save one entry, and then have the
 * subclass adjust each forecast's rate and amount. ProcesoDiferenciasCambioCobros and
 * ProcesoDiferenciasCambioPagos supply the column names, the options key, the listing, the
 * generator and the forecast record for customers and suppliers.
 */
using brinoria.cliente;
using brinoria.contabilidad;
using brinoria.docsven;
using brinoria.enumerations;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.listados;
using brinoria.listados.Clases;
using brinoria.listados.Listados;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.global;
using brinoria.ewbase;
using Microsoft.Win32;
using System.Xml.Xsl;

namespace brinoria.listados.Procesos
{
	public abstract class ProcesoDiferenciasCambio : brinoria.listados.Clases.Procesos
	{
		protected enum Tipo { Cliente = 0, Proveedor = 1, Banco = 2 }

		public int nTipoFecha;
		public int nSubtotalPor;
		public bool lVerDifCambioACero;
		/// <summary>
		/// Column in the result rows that holds the account: cliente for receivables, proveedor for
		/// payables. It is set by the subclass constructor and read by
		/// crearLineaAsientosPrevisiones.
		/// </summary>
		protected string _NombreCampo_ClienteProveedor { get => _cNombreCampoClienteProveedor; set => _cNombreCampoClienteProveedor = value; }
		private string _cDivisaEmpresa = "";
		/// <summary>
		/// Column holding the forecast sequence number: orden for receivables, numereb for
		/// payables.
		/// </summary>
		protected string _NombreCampo_OrdenNumereb { get => _cNombreCampoOrden_Numereb; set => _cNombreCampoOrden_Numereb = value; }
		/// <summary>
		/// Options key for the subtotal mode; _ObtenerDatosParaProcesoDelListado reads it only when
		/// the options contain it.
		/// </summary>
		protected string _NombreFiltroSubtotales { get => _cNombreFiltroSubtotales; set => _cNombreFiltroSubtotales = value; }
		private TipoDiferenciaCambio eTipoDiferenciaCambio;
		public TipoDiferenciaCambio _TipoDiferenciaCambio { get => eTipoDiferenciaCambio; private set { eTipoDiferenciaCambio = value; } }

		/// <summary>
		/// Row-level results, before totals, taken from the listing. Entries and forecast updates
		/// are built from these rows, not from the totalised _Resultados.
		/// </summary>
		public DataTable _ResultadosSinTotalizar = new DataTable();
		public DateTime fechaCalculo = DateTime.Now;

		private DiferenciasCambio _oListado;
		public override string _ReportFile
		{
			get
			{
				return _ListadoOrigen?._ReportFile;
			}
		}
		/// <summary>
		/// Created once on first access by the subclass factory. The same listing then serves the
		/// data load and _ReportFile.
		/// </summary>
		public DiferenciasCambio _ListadoOrigen
		{
			get
			{
				if (_oListado == null)
				{
					_oListado = _ObtenerInstanciaListadoObtencionDatos();
				}
				return _oListado;
			}
			private set
			{ _oListado = value; ; }
		}

		private AsientosPrevisionesGenerador _oGeneradorAsientosPrevisiones;
		/// <summary>
		/// Created lazily and shared: the subclass line factories pass this same generator to each
		/// new line, so _Definicion and _Fecha are set on it before the lines are built.
		/// </summary>
		protected AsientosPrevisionesGenerador _GeneradorAsientosPrevisiones
		{
			get
			{
				if (_oGeneradorAsientosPrevisiones == null)
				{
					_oGeneradorAsientosPrevisiones = _ObtenerGeneradorAsientosDePrevisiones();
				}
				return _oGeneradorAsientosPrevisiones;
			}
			set { _oGeneradorAsientosPrevisiones = value; }
		}

		/// <summary>
		/// _GenerarAsiento clears this list first, while _Generar only appends, so repeated
		/// _Generar calls collect several entries.
		/// </summary>
		public List<IAsientos> _AsientosGenerados = new List<IAsientos>();

		private string _cNombreCampoClienteProveedor = "";
		private string _cNombreCampoOrden_Numereb = "";
		private string _cNombreFiltroSubtotales = "";

		protected ProcesoDiferenciasCambio(TipoDiferenciaCambio teTipo)
		{
			_TipoDiferenciaCambio = teTipo;
			_cDivisaEmpresa = EW_GLOBAL._GetVariable("wc_moneda").ToString();
			_ProcessSuccessful_Message = "Se ha generado el asiento con las diferencias de cambio correctamente";
			_CerrarForm = false;
		}

		public override void _SetDefaultValues(Dictionary<string, Object> toControlsFiltros = null, Dictionary<string, Object> toControlsOpciones = null)
		{
			base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
			// The currency selector is left empty after the base defaults are applied.
			if (toControlsOpciones.ContainsKey("cmbdivisa"))
			{
				(toControlsOpciones["cmbdivisa"] as brinoria.txtbox.txtDivisaBase)._Codigo = "";
			}
		}

		/// <summary>
		/// Sets the Mascara extended property on each listed column that exists; missing columns
		/// are skipped. An existing key is removed first, because adding a duplicate key to the
		/// property collection throws.
		/// </summary>
		protected void _EstableceMascara(DataTable tdtDataTableListado, List<string> tcCampos, string tcMascara)
		{
			foreach (string lcEle in tcCampos)
			{
				if (tdtDataTableListado.Columns.Contains(lcEle))
				{
					if (tdtDataTableListado.Columns[lcEle].ExtendedProperties.ContainsKey("Mascara"))
						tdtDataTableListado.Columns[lcEle].ExtendedProperties.Remove("Mascara");

					tdtDataTableListado.Columns[lcEle].ExtendedProperties.Add("Mascara", tcMascara);
				}
			}
		}

		/// <summary>
		/// Reads the calculation date, date type, optional subtotal mode and zero-difference flag
		/// from the options. DivisaConfig, filters and options must be passed to the listing before
		/// _DataTable, which uses them. Returns true only when the totalised result has at least
		/// one row.
		/// </summary>
		protected bool _ObtenerDatosParaProcesoDelListado()
		{
			fechaCalculo = Convert.ToDateTime(_Opcion_String("dewdate", ""));
			nTipoFecha = _Opcion_Entero("nVencimientoEmisio", 0);
			if (_Opciones.ContainsKey(_NombreFiltroSubtotales))
			{
				nSubtotalPor = _Opcion_Entero(_NombreFiltroSubtotales, 0);
			}
			lVerDifCambioACero = _Opcion_Logico("lIncluirdiferencias", false);
			_ListadoOrigen._DivisaConfig = _DivisaConfig;
			_ListadoOrigen._Filtros = this._Filtros;
			_ListadoOrigen._Opciones = this._Opciones;
			_Resultados = _ListadoOrigen._DataTable();
			_ResultadosSinTotalizar = _ListadoOrigen._ResultadosSinTotalizar;
			return _Resultados != null && _Resultados.Rows.Count > 0;
		}

		/// <summary>
		/// Returns true only when data was found and the dialog closed with OK; with no rows, it
		/// sets an error message and shows nothing.
		/// </summary>
		public override bool _Process()
		{
			frmDiferenciasCambio loDlg = new frmDiferenciasCambio();

			if (_ObtenerDatosParaProcesoDelListado())
			{
				this._SetColumnMasks();
				loDlg._Proceso = this;
				loDlg._ShowDialog() ;
				return loDlg.DialogResult == DialogResult.OK;
			}
			else
			{
				_Error_Message = "No se han encontrado registros que procesar.";
				return false;
			}
		}


		/// <summary>
		/// Generacion del ASIENTO con las diferencias de cambio:
		/// Se genera un único asiento
		/// </summary>
		/// <param name="tlVerAsiento">
		/// Indica si hay que mostrar el asiento al terminar el proceso o no. El valor por defecto es SI.
		/// </param>
		public virtual bool _GenerarAsiento(bool tlVerAsiento = true)
		{
			bool llRetorno = false;
			_AsientosGenerados.Clear();

			// If no row has a rate change, no entry is created and the previous list stays empty.
			if (!hayDiferenciasDeCambioEnLosResultadosSinTotalizar())
			{
				_Error_Message = "No se generará el asiento con las diferencias de cambio ya que no se ha encontrado ningún registro donde la cotización de la divisa haya variado.";
				return false;
			}

			AsientosPrevisionesGenerador loAsientoPrevisiones = _GeneradorAsientosPrevisiones;
			// The entry description uses today's date, while the entry and generator dates use
			// fechaCalculo.
			loAsientoPrevisiones._Definicion = "AJUSTE DIF.CAMBIO " + DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate);
			_GeneradorAsientosPrevisiones._Fecha = fechaCalculo;
			List<IAsientosPrevisionesGeneradorLinea> liLineasAsientosPrevisiones = new List<IAsientosPrevisionesGeneradorLinea>();
			// A line is built for every row, including rows whose rate did not change.
			foreach (DataRow ldrItem in _ResultadosSinTotalizar.Rows)
			{
				IAsientosPrevisionesGeneradorLinea loNuevaLinea = crearLineaAsientosPrevisiones(ldrItem);
				liLineasAsientosPrevisiones.Add(loNuevaLinea);
			}

			Asientos loAsiento = CONTABILIDAD._AsientoDiferenciasCambio(liLineasAsientosPrevisiones);
			loAsiento._Fecha = fechaCalculo;
			llRetorno = loAsiento._Save();
			if (llRetorno)
			{
				_AsientosGenerados.Add(loAsiento);
				// The forecasts are adjusted only after the entry is saved, one row at a time,
				// with the default Normal origin; a failed forecast update does not change the
				// return value.
				foreach (DataRow ldrItem in _ResultadosSinTotalizar.Rows)
				{
					_ActualizarImportePrevision(ldrItem);
				}
				if (tlVerAsiento)
					loAsiento._Show();
			}
			else
			{
				// The entry's own error text is appended when it has any.
				_Error_Message = string.Format("Se ha producido un error generado el asiento con las diferencias de cambio."
					+ "{0}", (loAsiento != null && !string.IsNullOrEmpty(loAsiento._Mensaje_Error.Trim()) ? loAsiento._Mensaje_Error : ""));
			}
			return llRetorno;
		}

		/// <summary>
		/// Método que genera los asientos en base a un dataTable.
		/// </summary>
		public virtual bool _Generar(DateTime toFecha, DataTable toDatos, OrigenEjecucionProcesoDiferenciasCambio toTipoOrigen)
		{
			bool llRetorno = true;

			if (toDatos.Rows.Count > 0)
			{
				IAsientos loAsientos = _ObtenerAsiento(toFecha, toDatos, toTipoOrigen);
				if (llRetorno = loAsientos._Save())
				{
					_AsientosGenerados.Add(loAsientos);
					foreach (DataRow ldrItem in toDatos.Rows)
					{
						_ActualizarImportePrevision(ldrItem, toTipoOrigen);
					}
				}
				else
				{
					// The process message ({1}) comes first, followed by the entry's error ({0}).
					_Error_Message = string.Format("{1}. " +
						"{0}", (loAsientos is Asientos && !string.IsNullOrEmpty(loAsientos._Mensaje_Error.Trim()) ? loAsientos._Mensaje_Error : ""), GetProcesoErroMessage());
					llRetorno = false;
				}
			}
			else
			{
				_Error_Message = "No se generará el asiento con las diferencias de cambio ya que no se ha encontrado ningún registro donde la cotización de la divisa haya variado.";
			}
			return llRetorno;
		}

		protected virtual string GetProcesoErroMessage()
		{
			return "Se ha producido un error generando el asiento con las diferencias de cambio";
		}

		/// <summary>
		/// Builds the entry without saving it. Its description and date come from toFecha, and it
		/// returns null for an empty table.
		/// </summary>
		public IAsientos _ObtenerAsiento(DateTime toFecha, DataTable toDatos, OrigenEjecucionProcesoDiferenciasCambio toTipoOrigen)
		{
			IAsientos loRetorno = null;
			if (toDatos.Rows.Count > 0)
			{
				_GeneradorAsientosPrevisiones._Definicion = "AJUSTE DIF.CAMBIO " + toFecha.ToString(EW_GLOBAL._CustomFormatDate);
				_GeneradorAsientosPrevisiones._Fecha = toFecha;
				List<IAsientosPrevisionesGeneradorLinea> liLineasAsientosPrevisiones = new List<IAsientosPrevisionesGeneradorLinea>();
				foreach (DataRow ldrItem in toDatos.Rows)
				{
					IAsientosPrevisionesGeneradorLinea loNuevaLinea = crearLineaAsientosPrevisiones(ldrItem);
					liLineasAsientosPrevisiones.Add(loNuevaLinea);
				}

				loRetorno = CONTABILIDAD._AsientoDiferenciasCambio(liLineasAsientosPrevisiones, toTipoOrigen);
				loRetorno._Fecha = toFecha;
			}
			return loRetorno;
		}

		/// <summary>
		/// A row counts as a difference when cotiza, the rate at the calculation date, differs from
		/// cambio, the rate stored on the forecast. For example, 1.10 against 1.08 qualifies.
		/// </summary>
		private bool hayDiferenciasDeCambioEnLosResultadosSinTotalizar()
		{
			if (_ResultadosSinTotalizar == null || _ResultadosSinTotalizar.Rows.Count == 0)
			{
				return false;
			}
			else
			{
				return _ResultadosSinTotalizar.AsEnumerable().Any(loEle =>
				loEle.Field<decimal>("cotiza") != loEle.Field<decimal>("cambio"));
			}
		}
		/// <summary>
		/// Maps one result row to an entry line. The account and order columns depend on the
		/// subclass; cotiza becomes the line's rate, cambio its forecast rate, and divisa_importe
		/// its amount in the currency.
		/// </summary>
		private IAsientosPrevisionesGeneradorLinea crearLineaAsientosPrevisiones(DataRow item)
		{
			IAsientosPrevisionesGeneradorLinea loLinea = _ObtenerNuevaLineaGeneradorAsientosPrevisiones();
			loLinea._Automatico = true;
			loLinea._Cuenta = item[_NombreCampo_ClienteProveedor].ToString();
			loLinea._Factura = item["factura"].ToString();
			loLinea._Orden_Numereb = Convert.ToInt32(item[_NombreCampo_OrdenNumereb].ToString());
			loLinea._DefinicionAsiento = "AJUSTE DIF.CAMBIO " + DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate) + " "
				+ string.Format("FRA. {0}/{1}", loLinea._Factura.Trim(), loLinea._Orden_Numereb);
			loLinea._Emision = fechaCalculo;
			loLinea._Prevision = true;
			loLinea._Periodo = Convert.ToInt32(item["periodo"].ToString());
			loLinea._Pendiente = Convert.ToInt32(item["pendiente"].ToString());
			loLinea._Vencimiento = Convert.ToDateTime(item["vencim"].ToString());
			loLinea._Divisa = item["divisa"].ToString();
			loLinea._Cambio = Convert.ToDecimal(item["cotiza"].ToString());
			loLinea._Entrega = Convert.ToDecimal(item["divisa_importe"].ToString());
			loLinea._CambioPrevision = Convert.ToDecimal(item["cambio"].ToString());
			loLinea._FacturaExpedicion = item["siiframod"].ToString();
			loLinea._Referencia = item["referencia"].ToString();
			return loLinea;
		}

		/// <summary>
		/// Applies the amount mask to balance and amount columns and the rate mask to cambio and
		/// cotiza on the printed table, then returns false.
		/// </summary>
		public override bool _PrintPersonalize(DataTable tdtDataTableListado)
		{
			base._PrintPersonalize(tdtDataTableListado);
			_EstableceMascara(tdtDataTableListado, new List<string>() { "saldo", "saldo_divisa", "previsiones", "previsiones_divisa", "importe", "divisa_importe", "diferencia" }, _Mascara_Importe);
			_EstableceMascara(tdtDataTableListado, new List<string>() { "cambio", "cotiza" }, _Mascara_Cotizacion);
			return false;
		}

		/// <summary>
		/// Uses the currency configuration's amount mask for the amount columns of _Resultados,
		/// unlike _PrintPersonalize, which uses _Mascara_Importe. Masks are added with Add, without
		/// removing an existing key.
		/// </summary>
		public override void _SetColumnMasks()
		{
			if (_Resultados == null)
				return;

			foreach (DataColumn dc in _Resultados.Columns)
			{
				switch (dc.ColumnName.ToString().Trim())
				{
					case "importe":
					case "divisa_importe":
					case "diferencia": dc.ExtendedProperties.Add("Mascara", _DivisaConfig._DivisaMascaraImporte); break;
					case "cotiza":
					case "cambio": dc.ExtendedProperties.Add("Mascara", _Mascara_Cotizacion); break;
					default: break;
				}
			}

			base._SetColumnMasks();
		}

		protected abstract DiferenciasCambio _ObtenerInstanciaListadoObtencionDatos();

		protected abstract AsientosPrevisionesGenerador _ObtenerGeneradorAsientosDePrevisiones();

		protected abstract IAsientosPrevisionesGeneradorLinea _ObtenerNuevaLineaGeneradorAsientosPrevisiones();

		/// <summary>
		/// Adjusts the stored forecast for one result row; the origin decides whether closing
		/// history is saved first.
		/// </summary>
		protected abstract Boolean _ActualizarImportePrevision(DataRow tdrRowDatos, OrigenEjecucionProcesoDiferenciasCambio toOrigen = OrigenEjecucionProcesoDiferenciasCambio.Normal);

    }

	/// <summary>
	/// Receivables variant: reads the cliente and orden columns and the nFechaClienteBanco option,
	/// and updates PrevisionCobro records.
	/// </summary>
	public class ProcesoDiferenciasCambioCobros : ProcesoDiferenciasCambio
	{
		public ProcesoDiferenciasCambioCobros() : base(TipoDiferenciaCambio.Cobros)
		{
			_NombreCampo_ClienteProveedor = "cliente";
			_NombreCampo_OrdenNumereb = "orden";
			_NombreFiltroSubtotales = "nFechaClienteBanco";
		}
		protected override string GetProcesoErroMessage()
		{
			return base.GetProcesoErroMessage() + " de cobros";
		}
		protected override DiferenciasCambio _ObtenerInstanciaListadoObtencionDatos()
		{
			return new DiferenciasCambioCobros();
		}

		protected override AsientosPrevisionesGenerador _ObtenerGeneradorAsientosDePrevisiones()
		{
			return new AsientosCobrosGenerador();
		}

		protected override IAsientosPrevisionesGeneradorLinea _ObtenerNuevaLineaGeneradorAsientosPrevisiones()
		{
			return new AsientosCobrosGeneradorLinea(_GeneradorAsientosPrevisiones);
		}

		/// <summary>
		/// Loads the receivable forecast by company, period, client, invoice, order and pending
		/// number; returns false when it does not exist. The rate becomes cotiza and diferencia is
		/// added to the amount: 1000 with a difference of -25 becomes 975.
		/// </summary>
		protected override Boolean _ActualizarImportePrevision(DataRow tdrRowDatos, OrigenEjecucionProcesoDiferenciasCambio toOrigen = OrigenEjecucionProcesoDiferenciasCambio.Normal)
		{
			PrevisionCobro loPrevision = new PrevisionCobro();

			loPrevision._Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
			loPrevision._Ejercicio = Convert.ToInt32(tdrRowDatos["periodo"].ToString());
			loPrevision._Cliente = tdrRowDatos["cliente"].ToString();
			loPrevision._Factura = tdrRowDatos["factura"].ToString();
			loPrevision._Orden = Convert.ToInt32(tdrRowDatos["orden"].ToString());
			loPrevision._Pendiente = Convert.ToInt32(tdrRowDatos["pendiente"].ToString());

			loPrevision._Load();
			if (loPrevision._Existe_Registro())
			{
				if (toOrigen == OrigenEjecucionProcesoDiferenciasCambio.Cierre)
				{
					loPrevision._SaveHistoricoCambioCierre();
				}
				loPrevision._Cambio = Convert.ToDecimal(tdrRowDatos["cotiza"].ToString());
				loPrevision._Importe = loPrevision._Importe + Convert.ToDecimal(tdrRowDatos["diferencia"]);

				return loPrevision._Save();
			}
			return false;
		}
	}

	/// <summary>
	/// Payables variant: reads the proveedor and numereb columns and the nFechaProveedorBan option,
	/// and updates PrevisionPago records.
	/// </summary>
	public class ProcesoDiferenciasCambioPagos : ProcesoDiferenciasCambio
	{
		public ProcesoDiferenciasCambioPagos() : base(TipoDiferenciaCambio.Pagos)
		{
			_NombreCampo_ClienteProveedor = "proveedor";
			_NombreCampo_OrdenNumereb = "numereb";
			_NombreFiltroSubtotales = "nFechaProveedorBan";
		}
		protected override string GetProcesoErroMessage()
		{
			return base.GetProcesoErroMessage() + " de pagos";
		}
		protected override DiferenciasCambio _ObtenerInstanciaListadoObtencionDatos()
		{
			return new DiferenciasCambioPagos();
		}

		protected override AsientosPrevisionesGenerador _ObtenerGeneradorAsientosDePrevisiones()
		{
			return new AsientosPagosGenerador();
		}

		protected override IAsientosPrevisionesGeneradorLinea _ObtenerNuevaLineaGeneradorAsientosPrevisiones()
		{
			return new AsientosPagosGeneradorLinea(_GeneradorAsientosPrevisiones);
		}

		/// <summary>
		/// Same steps as the receivables version, using supplier and numereb as the key, with the
		/// Cierre history saved before the rate and amount change.
		/// </summary>
		protected override Boolean _ActualizarImportePrevision(DataRow tdrRowDatos, OrigenEjecucionProcesoDiferenciasCambio toOrigen = OrigenEjecucionProcesoDiferenciasCambio.Normal)
		{
			brinoria.docscompra.PrevisionPago loPrevision = new brinoria.docscompra.PrevisionPago();

			loPrevision._Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
			loPrevision._Ejercicio = Convert.ToInt32(tdrRowDatos["periodo"].ToString());
			loPrevision._Proveedor = tdrRowDatos["proveedor"].ToString();
			loPrevision._Factura = tdrRowDatos["factura"].ToString();
			loPrevision._Numereb = Convert.ToInt32(tdrRowDatos["numereb"].ToString());
			loPrevision._Pendiente = Convert.ToInt32(tdrRowDatos["pendiente"].ToString());
			
			loPrevision._Load();
			if (loPrevision._Existe_Registro()) 
			{
				var lnDiferenciaCambio = Convert.ToDecimal(tdrRowDatos["diferencia"]);
				if (toOrigen == OrigenEjecucionProcesoDiferenciasCambio.Cierre)
				{
					loPrevision._SaveHistoricoCambioCierre();
				}
				loPrevision._Cambio = Convert.ToDecimal(tdrRowDatos["cotiza"].ToString());
				loPrevision._Importe = loPrevision._Importe + Convert.ToDecimal(tdrRowDatos["diferencia"]);

				return loPrevision._Save();
			}
			return false;
		}
	}

}
