/*
 * Builds sales documents from templates and surrounds that generation with date checks, error
 * collection and a results prompt. _GenerarDocumentoLineas copies a template's settings into a
 * PltPlanifCliGenerar parameter object, lets detalleDocumento fill the document, and saves it only
 * when those parameters mark it as correct. validacionesDatos applies a date check to sales
 * invoices only. The check warns when invoices with a later date already exist and lets the user
 * cancel. Errors go into a three-column DataTable, and mostrarResultadosGeneracion can open a form
 * listing results by planning GUID.
 */
using brinoria.clientes;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docsven;
using brinoria.docsven.Forms;
using brinoria.formul;
using brinoria.functions;
using brinoria.listados.Clases;
using brinoria.listados.Procesos;
using brinoria.objetos;
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.listados.Procesos
{
	public partial class GenerarDocumentosVenta : brinoria.listados.Clases.Procesos
	{
		/// <summary>
		/// Returns true only when the parameters report _DocumentoOk, _Save succeeds and
		/// detalleDocumento also returned true. When the document is not OK it is never saved, and
		/// its _Mensaje_Error receives the collected incidences.
		/// </summary>
		public bool _GenerarDocumentoLineas(dynamic toDocumento, PlantillasVenta toPlantilla)
		{
			dynamic vForm;
			PltPlanifCliGenerar oParamenetrosPlanificacion = new GenerarDocumentosVenta.PltPlanifCliGenerar
			{
				_Codigo = toPlantilla._Codigo,
				_Nombre = toPlantilla._Nombre,
				_Divisa = toPlantilla._Divisa,
				_Banco = toPlantilla._Banco,
				_Almacen = toPlantilla._Almacen,
				_Vendedor = toPlantilla._Vendedor,
				_Fpago = toPlantilla._FormaPago,
				_Tarifa = toPlantilla._Tarifa,
				_Operario = toPlantilla._Operario,
				_Observacio = toPlantilla._Observaciones,
				_GuidPlanif = toPlantilla._Guid_Id,
				_Cliente = (string)toDocumento._Cabecera._Cliente
			};

			// Without a tariff, prices are treated as excluding VAT. Otherwise the iva_inc column
			// of that tariff's row is read from the GESTION database.
			if (string.IsNullOrEmpty(oParamenetrosPlanificacion._Tarifa))
			{
				oParamenetrosPlanificacion._Iva_inc = false;
			}
			else
			{
				oParamenetrosPlanificacion._Iva_inc = Convert.ToBoolean(DB.SQLValor("tarifas", "codigo", oParamenetrosPlanificacion._Tarifa, "iva_inc", "GESTION"));
			}
			// The document has no form while detalleDocumento runs and gets its original form back
			// before it is saved or reported.
			vForm = toDocumento._oForm;
			toDocumento._oForm = null;

			bool bResult = detalleDocumento(toDocumento, oParamenetrosPlanificacion);

			toDocumento._oForm = vForm;

			if (oParamenetrosPlanificacion._DocumentoOk)
			{
				// The error text is cleared before saving, so whatever _Save leaves in it refers
				// only to the save.
				toDocumento._Mensaje_Error = "";

				if (!toDocumento._Save())
                {
					return false;
                }
				return bResult;
			}

			toDocumento._Mensaje_Error = oParamenetrosPlanificacion._Incidencias;
			return false;
		}

		/// <summary>
		/// These overridable hooks default to doing nothing or to passing, so a derived process
		/// only overrides the steps it needs.
		/// </summary>
		[ExcludeFromCodeCoverage]
		protected virtual bool validacionesFechaOperacion()
		{
			return true;
		}

		protected virtual void accionesPreProceso()
		{
		}

		protected virtual void accionesPostProceso()
		{
		}

		protected virtual void presentacionAlbaranesNoFacturados()
		{
		}

		protected virtual bool validacionesDatos()
        {
			// Only sales invoices go through the date check; every other document type passes.
			if (this._TipoDocumento != eTipoDocumento.FacturaVenta)
				return true;

			return validacionesFechaFactura();
		}

		private void mostrarResultadosGeneracion()
        {
			// Without a form the question is never asked. With a form, the default button and
			// fallback answer are No.
			if (_Form != null) 
			{
				if (((FormBase)_Form)._MessageBox("¿Desea ver los documentos y avisos de generación?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
				{
					// Groups the generated entries by planning GUID, so each template run appears
					// once in the results form.
					var vlsFacturas = _PltPlanifCliGenerar.GroupBy((PltPlanifCliGenerar r) => new { r._GuidPlanif }).Select((r) => r.Key._GuidPlanif.ToString()).ToList();

					frmPlantillasResultadosGeneracion oFrm = new frmPlantillasResultadosGeneracion(vlsFacturas);
					oFrm.ShowDialog();
				}
			}
        }

		/// <summary>
		/// Reuses the table by clearing its rows when it exists. Otherwise it creates it with the
		/// Documentos, Cliente and Mensaje columns that anadirError fills.
		/// </summary>
		private void crearDtErrores()
		{
			if (this._dtErroresContabilizacionFacturas != null && this._dtErroresContabilizacionFacturas != null)
			{
				this._dtErroresContabilizacionFacturas.Clear();
			}
			else
			{
				this._dtErroresContabilizacionFacturas = new DataTable();
				this._dtErroresContabilizacionFacturas.Columns.Add("Documentos", typeof(string));
				this._dtErroresContabilizacionFacturas.Columns.Add("Cliente", typeof(string));
				this._dtErroresContabilizacionFacturas.Columns.Add("Mensaje", typeof(string));
			}
		}

		/// <summary>
		/// Needs the table from crearDtErrores. Document and client are trimmed, while the message
		/// is stored as given.
		/// </summary>
		private void anadirError(string tcFactura, string tcCliente, string tcMensajeError = "")
		{
			DataRow vExtRow = this._dtErroresContabilizacionFacturas.NewRow();
			vExtRow["Documentos"] = tcFactura.Trim();
			vExtRow["Cliente"] = tcCliente.Trim();
			vExtRow["Mensaje"] = tcMensajeError;
			this._dtErroresContabilizacionFacturas.Rows.Add(vExtRow);
		}

		private bool validacionesFechaFactura()
		{
			string loXMLListaFaturasPosteriores = string.Empty;
			bool sMostraFacturasPosteriores = false;

			if (this.TrabajaSeriesFacturas == true)
			{
				// For each creation series, keeps the earliest date to be generated. For example,
				// series A with dates 3 and 5 yields 3, and any existing A invoice dated after 3
				// triggers the warning.
				var vSeriesCreacionMinFecha = this._PltPlanifCliGenerar
					.AsEnumerable()
					.GroupBy(f => new { CodigoSerie = f._SerieCreacionDocumento })
					.Select(gcs => new
					{
						serie = gcs.Key.CodigoSerie,
						fecha = gcs.Min(x => x._FechaCreacionDocumento)
					});

				// With several series, each one is checked and listed separately. The heading line
				// is only shown if at least one series is flagged.
				if (vSeriesCreacionMinFecha.Count() > 1)
				{
					loXMLListaFaturasPosteriores = "Hay facturas entradas con fecha posterior a las siguientes fechas para las siguientes series: " + Environment.NewLine;
					foreach (var vSeriesCreacion in vSeriesCreacionMinFecha)
					{
						if (CONTABILIDAD._Facturas_Posteriores_Fecha(Convert.ToDateTime(vSeriesCreacion.fecha), Convert.ToString(vSeriesCreacion.serie)))
						{
							loXMLListaFaturasPosteriores = loXMLListaFaturasPosteriores + Environment.NewLine + "Serie: " + Convert.ToString(vSeriesCreacion.serie) + ", primera fecha factura a generar: " + Convert.ToDateTime(vSeriesCreacion.fecha).Date.ToShortDateString() + ". " +
															   "Existen facturas de esta serie con fecha posterior a " + Convert.ToDateTime(vSeriesCreacion.fecha).Date.ToShortDateString() + ".";
							sMostraFacturasPosteriores = true;
						}
					}
				}
				else
				{

					// Covers one series or none; with none, FirstOrDefault gives null and the
					// check is skipped.
					string vSerie = vSeriesCreacionMinFecha.Select(x => x.serie).FirstOrDefault();
					DateTime? vPrimeraFechaCreacionFactura = vSeriesCreacionMinFecha.Select(x => x.fecha).FirstOrDefault();

					if (vPrimeraFechaCreacionFactura != null && CONTABILIDAD._Facturas_Posteriores_Fecha(Convert.ToDateTime(vPrimeraFechaCreacionFactura), vSerie))
					{
						loXMLListaFaturasPosteriores = 
							"Hay facturas entradas para la serie " + vSerie +
							" con fecha posterior a la fecha " + Convert.ToDateTime(vPrimeraFechaCreacionFactura).Date.ToShortDateString()
							+ " que es la fecha de la primera factura que se va a generar.";
					
						sMostraFacturasPosteriores = true;
					}

				}
			}
			else
			{

				DateTime? vPrimeraFechaCreacionFactura = this._PltPlanifCliGenerar.Min(x => x._FechaCreacionDocumento);
				// Without series, the earliest date is checked with an empty series code.
				if (vPrimeraFechaCreacionFactura != null && CONTABILIDAD._Facturas_Posteriores_Fecha(Convert.ToDateTime(vPrimeraFechaCreacionFactura), ""))
				{
					loXMLListaFaturasPosteriores = 
						"Hay facturas entradas con fecha posterior a la fecha " + Convert.ToDateTime(vPrimeraFechaCreacionFactura).Date.ToShortDateString()
					    + " que es la fecha de la primera factura que se generará.";
					
					sMostraFacturasPosteriores = true;
				}
			}

			if (sMostraFacturasPosteriores)
			{
				loXMLListaFaturasPosteriores = loXMLListaFaturasPosteriores + Environment.NewLine + Environment.NewLine + "¿Desea continuar?";

				// Answering No stops the process by returning false; Yes, or no warning at all,
				// lets it continue.
				if (FUNCTIONS._MessageBox(loXMLListaFaturasPosteriores, "Fecha factura", MessageBoxButtons.YesNo,
						MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, null) == DialogResult.No)
				{
					return false;
				}
			}

			return true;
		}

	}

}
