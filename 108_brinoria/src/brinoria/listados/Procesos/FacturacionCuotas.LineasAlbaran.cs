/*
 * Builds the lines and header data of a sales document for fee billing. AddLineaAlbaran first
 * calls DescripcionCuota, which renders the fee text into the shared _ConceptoDocumento field and
 * appends it to _ConceptoDocumentoAcumulado. It then adds one line whose definition is that text.
 * ActualizarMandadoDocumento separately copies a matching current client mandate and its bank into
 * the document header.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Windows.Forms;
using DataTable = System.Data.DataTable;
namespace brinoria.listados.Procesos
{
	public partial class FacturacionCuotas : FacturacionBase
	{
		private void AddLineaAlbaran(DataRow tdr, ref brinoria.docventatpv.obveVanTPV toDoc)
		{
			string text = string.Empty;
			DescripcionCuota(tdr["descripcion"].ToString(), tdr["concepto"].ToString(), tdr["nombreconcep"].ToString(), Convert.ToInt32(tdr["mes"]), tdr["fecha_ini"].ToString(), tdr["fecha_fin"].ToString(), Convert.ToInt32(tdr["mes_ant"]));
			// A row with an article produces an article line. Otherwise the line is posted to an
			// account with an explicit VAT type.
			if (!string.IsNullOrWhiteSpace(tdr["articulo"].ToString()))
			{
				brinoria.docventatpv.obveVanLinTPV obveVanLinTPV = toDoc._AddLinea();
				obveVanLinTPV._Articulo = tdr["articulo"].ToString().Trim();
				obveVanLinTPV._Definicion = _ConceptoDocumento;
				obveVanLinTPV._Unidades = 1m;
				// IMPORTE goes into one of four price fields. The choice depends on whether the
				// header has VAT included and whether its currency differs from the global
				// currency.
				if (toDoc._Cabecera._IvaInc)
				{
					if (toDoc._Cabecera._Divisa != brinoria.@global.EW_GLOBAL._Moneda._Codigo)
					{
						obveVanLinTPV._PrecioDivisaIva = Convert.ToDecimal(tdr["IMPORTE"]);
					}
					else
					{
						obveVanLinTPV._PrecioIva = Convert.ToDecimal(tdr["IMPORTE"]);
					}
				}
				else if (toDoc._Cabecera._Divisa != brinoria.@global.EW_GLOBAL._Moneda._Codigo)
				{
					obveVanLinTPV._PrecioDivisa = Convert.ToDecimal(tdr["IMPORTE"]);
				}
				else
				{
					obveVanLinTPV._Precio = Convert.ToDecimal(tdr["IMPORTE"]);
				}
			}
			else
			{
				brinoria.docventatpv.obveVanLinTPV obveVanLinTPV = toDoc._AddLinea();
				obveVanLinTPV._Definicion = _ConceptoDocumento;
				string text2 = tdr["CUENTA"].ToString().Trim();
				// A blank CUENTA falls back to the global variable wc_venta.
				if (string.IsNullOrWhiteSpace(text2))
				{
					text2 = brinoria.@global.EW_GLOBAL._GetVariable("wc_venta").ToString();
				}
				obveVanLinTPV._Cuenta = text2;
				// The company VAT type takes precedence, so the row's tipo_iva is used only when
				// the company value is blank.
				text = ((brinoria.empresa.Empresa)brinoria.@global.EW_GLOBAL._Empresa)._TipoIVA;
				if (string.IsNullOrWhiteSpace(text))
				{
					text = tdr["tipo_iva"].ToString();
				}
				obveVanLinTPV._TipoIva = text;
				obveVanLinTPV._Unidades = 1m;
				if (toDoc._Cabecera._IvaInc)
				{
					if (toDoc._Cabecera._Divisa != brinoria.@global.EW_GLOBAL._Moneda._Codigo)
					{
						obveVanLinTPV._PrecioDivisaIva = Convert.ToDecimal(tdr["IMPORTE"]);
					}
					else
					{
						obveVanLinTPV._PrecioIva = Convert.ToDecimal(tdr["IMPORTE"]);
					}
				}
				else if (toDoc._Cabecera._Divisa != brinoria.@global.EW_GLOBAL._Moneda._Codigo)
				{
					obveVanLinTPV._PrecioDivisa = Convert.ToDecimal(tdr["IMPORTE"]);
				}
				else
				{
					obveVanLinTPV._Precio = Convert.ToDecimal(tdr["IMPORTE"]);
				}
			}
		}

		/// <summary>
		/// The header stays unchanged when tcMandatoDocumento is blank or no current mandate
		/// matches it. If several rows match, the bank comes from the first one.
		/// </summary>
		private void ActualizarMandadoDocumento(string tcMandatoDocumento, ref brinoria.docventatpv.obveVanTPV toDoc)
		{
			if (!string.IsNullOrWhiteSpace(tcMandatoDocumento))
			{
				DataTable dataTable = new DataTable();
				dataTable = toDoc._Cabecera._oCliente._Consultar_Mandato_Vigente(-1, 0);
				if (dataTable.Rows.Count > 0)
				{
					IEnumerable<DataRow> enumerable = from mand in dataTable.AsEnumerable()
						where mand.Field<string>("mandato") == tcMandatoDocumento
						select mand;
					if (enumerable.Count() > 0)
					{
						toDoc._Cabecera._Banc_Cli = enumerable.First().Field<int>("banco");
						toDoc._Cabecera._Mandato = tcMandatoDocumento;
					}
				}
			}
		}
		private void DescripcionCuota(string tcDescripcion, string tcConcepto, string tcNombreConcepto, int tnMes, string tcFechaInicial, string tcFechaFinal, int tnPeriodicidad)
		{
			string text = ((brinoria.empresa.Empresa)brinoria.@global.EW_GLOBAL._Empresa)._ExpresionCuota;
			string text2 = brinoria.functions.FUNCTIONS._Month_Name(tnMes);
			bool flag = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_Parti"));
			DateTime dateTime = Convert.ToDateTime(brinoria.@global.EW_GLOBAL._GetVariable("wd_periodoini"));
			DateTime dateTime2 = Convert.ToDateTime(brinoria.@global.EW_GLOBAL._GetVariable("wd_periodofin"));
			// When wl_Parti is true, months before the period's starting month belong to the
			// period's end year. For example, with a period from September to August, tnMes 3
			// takes the end year.
			int result = ((!flag) ? dateTime.Year : ((tnMes < dateTime.Month) ? dateTime2.Year : dateTime.Year));
			DateTime dateTime3;
			DateTime dateTime4;
			// A periodicity of -1 means the whole calendar month, from the 1st to the last day.
			if (tnPeriodicidad != -1)
			{
				// The start day is taken from fecha_ini, or is 1 when that is empty. It is then
				// clamped to the month length, so 31 becomes 28 or 29 in February.
				int num = ((!string.IsNullOrEmpty(tcFechaInicial)) ? Convert.ToDateTime(tcFechaInicial).Day : 1);
				int num2 = num;
				int num3 = DateTime.DaysInMonth(result, tnMes);
				if (num2 > num3)
				{
					num2 = num3;
				}
				dateTime3 = new DateTime(result, tnMes, num2);
				// An end month past December wraps into the next year.
				int num4 = tnMes + tnPeriodicidad;
				if (num4 > 12)
				{
					num4 -= 12;
					result++;
				}
				// With tnMes 3 and periodicity 3, a start day of 1 ends on 31 May, while a start
				// day of 15 ends on 14 June. Periodicity 0 ends on the last day of the start
				// month.
				if (num == 1 || tnPeriodicidad == 0)
				{
					num = 31;
					if (tnPeriodicidad != 0)
					{
						num4--;
					}
					// With tnMes 12, periodicity 1 and day 1, month 13 wraps to 1 of the next
					// year. The decrement then gives 0, which returns to 12 of the same year, so
					// the end date is 31 Dec.
					if (num4 == 0)
					{
						num4 = 12;
						result--;
					}
				}
				else
				{
					num--;
				}
				num3 = DateTime.DaysInMonth(result, num4);
				if (num > num3)
				{
					num = num3;
				}
				dateTime4 = new DateTime(result, num4, num);
			}
			else
			{
				dateTime3 = new DateTime(result, tnMes, 1);
				dateTime4 = dateTime3.AddMonths(1).AddDays(-1.0);
			}
			text = text.Replace("{DescripcionCuota}", tcDescripcion.Trim()).Replace("{ConceptoCodigo}", tcConcepto.Trim());
			text = text.Replace("{ConceptoNombre}", tcNombreConcepto.Trim()).Replace("{NombreMes}", text2.Trim()).Replace("{NomMes}", brinoria.functions.FUNCTIONS._Month_Name(tnMes, "ca")
				.Trim());
			// {Año} is filled from _cYear, not from the year computed above.
			text = text.Replace("{Año}", _cYear.Trim()).Replace("{FechaDesde}", dateTime3.ToString(brinoria.@global.EW_GLOBAL._CustomFormatDate)).Replace("{FechaHasta}", dateTime4.ToString(brinoria.@global.EW_GLOBAL._CustomFormatDate));
			// An empty rendered template falls back to the description, a line break, then
			// "concept - name".
			if (string.IsNullOrWhiteSpace(text))
			{
				text = tcDescripcion.Trim();
				if (!string.IsNullOrWhiteSpace(text))
				{
					text += Environment.NewLine;
				}
				text = text + tcConcepto.Trim() + " - " + tcNombreConcepto.Trim();
			}
			_ConceptoDocumento = text;
			// Successive descriptions accumulate with newline separators, and there is no leading
			// separator on the first.
			_ConceptoDocumentoAcumulado += ((string.IsNullOrEmpty(_ConceptoDocumentoAcumulado)) ? _ConceptoDocumento : (Environment.NewLine + _ConceptoDocumento));
		}
	}
}
