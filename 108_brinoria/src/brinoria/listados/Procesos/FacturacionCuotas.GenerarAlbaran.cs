/*
 * Bills pending fee quotas. FacturacionCuotasPendientes validates the selected rows and opens a
 * sales-invoicing run over the lowest-to-highest selected client. It then either builds delivery
 * notes or invoices directly, depending on the lAlbaran option, closes the run, and afterwards
 * prints, reports skipped quotas and unlocks notes. GenerarAlbaran builds one note per Cuotas
 * entry: ValoresCabeceraAlbaran fills the header defaults, DatosCliente supplies the detail rows,
 * and the note is then saved or deleted. _ValorDefecto, _lisAlbaranes and _lisFacturas carry state
 * between these steps.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.listados.Procesos
{
	public partial class FacturacionCuotas: FacturacionBase
	{
		#region -Metodos-

		[ExcludeFromCodeCoverage]
		private bool FacturacionCuotasPendientes(ref DataTable tdtDetalle)
		{
			if ( ! ValidacionRemesa(tdtDetalle)) return false;
			if (!ValidacionClientesConcepto(tdtDetalle)) return false;

			//actualizamos el datatable con el datagridview
			tdtDetalle.AcceptChanges();

			// With no row selected there is nothing to bill, so we return true and the invoicing
			// run is never opened.
			if (tdtDetalle.Select("sel").Count() == 0) return true;
			// Min and Max over the selected rows give the client range, e.g. selected clients
			// "0005" and "0120" give desde "0005" and hasta "0120".
			var tcCliDesde = tdtDetalle
				.Compute("Min(cliente)", "sel").ToString();
			var tcCliHasta = tdtDetalle
				.Compute("Max(cliente)", "sel").ToString();

			if (!_Empezar_Factuven(tcCliDesde, tcCliHasta, Convert.ToDateTime(_dFechaDesde), Convert.ToDateTime(_dFechaHasta), 1)) return false;
         

            if (_Opcion_Logico("lAlbaran", false))
            {
                //GenerarAlbaranFactura:
                //  inicializamos las propiedades del albarán, guardamos el albarán, actualizamos el control de cuotas y
                //  si está activa la opción lFactura creamos la factura.
                GenerarAlbaranFactura(ref tdtDetalle);
            }
            else
            {
                //GenerarFacturaDirecta:
                GenerarFacturaDirecta(ref tdtDetalle);
            }

            // The run is closed with the same range and dates it was opened with, whichever branch
            // ran.
            _Acabar_Factuven(tcCliDesde,  tcCliHasta, Convert.ToDateTime(_dFechaDesde), Convert.ToDateTime(_dFechaHasta), 1);

			// We print when printing is requested, when the company uses e-invoicing, or when the
			// external send option is below 2 and the company is connected and synchronised.
			if (_ImprimirFacturas
				|| (!(_ImprimirFacturas) && brinoria.@global.EW_GLOBAL._Empresa._EFactura)
				|| _EnviarFacturasSageNetwork < 2 && empresaConectadaSincronizadaSageNetwork())
			{
			   _Imprimir_Facturas();
			}
			//presentacion de cuotas que no se han generado
			PresentacionCuotasNoGeneradas();

            // Notes are unlocked only when at least one invoice was produced.
            if (_lisFacturas.Count > 0 )
            {
                //desbloqueamos los albaranes que se han incluido en las facturas
                desbloquearAlbaranes();
            }

            return true;

		}


		/// <summary>
		/// Returns false on cancel; the table then keeps the user's edits but every sel flag is
		/// cleared, so nothing is billed.
		/// </summary>
		private bool ShowCuotas(ref DataTable tdtDetalle)
		{
			//mostramos un grid con todas las cuotas pendientes agrupadas por cliente,  para que el usuario seleccione las que quiere incluir en este proceso
			var frm = new brinoria.docsven.Forms.frmFactCuotasPendientes(tdtDetalle);
			var dr = frm.ShowDialog();

			//actualizamos el datatable con el datagridview, que se ha podido modificar dentro del formulario
			frm._Documentos.AcceptChanges();
			// The ref parameter lets the caller receive the dialog's copied table in place of the
			// one it passed.
			tdtDetalle = frm._Documentos.Copy();

			//inicializamos las cuotas seleccionadas
			if (dr == DialogResult.Cancel)
			{
				tdtDetalle.Select().ToList<DataRow>().ForEach(lin => lin["sel"] = false);
				return false;
			}

			return true;

		}

		/// <summary>
		/// BOTONES
		/// </summary>

		private void btOpcionDefecto_Click(object sender, EventArgs e)
		{
			// The cast assumes the sender is this button type; any other sender throws
			// InvalidCastException.
			var bt = (brinoria.botones.Clases.btOpcionesDefectoFactCuotas)sender;
			this._ValorDefecto = bt._ValorDefecto;
		}

		/// <summary>
		/// Returns the saved note or null. tlIncluirRemesa ends with the csb19 value of the last
		/// detail row, and the mandate is the first non-blank mandato found.
		/// </summary>
		private brinoria.docventatpv.obveVanTPV GenerarAlbaran(Cuotas toCuotas, DataTable tdtDetalle, ref bool tlIncluirRemesa, string tcSerie)
		{
			var lcMandato = string.Empty;

			var doc = new brinoria.docventatpv.obveVanTPV();

			//añadimos cabecera
			doc._New(this._cEmpresa, tcSerie, "");
			doc._Cabecera._Cliente = toCuotas._Cliente;



			// A blank client skips straight to the error path below.
			if (!string.IsNullOrWhiteSpace(doc._Cabecera._Cliente))
			{
				ValoresCabeceraAlbaran(toCuotas, ref doc);

				var ldtCuotas = new DataTable();

				//añadimos detalle
				ldtCuotas = DatosCliente(toCuotas, tdtDetalle);
				// The accumulated concept is cleared before this note's lines are added.
				_ConceptoDocumentoAcumulado = "";
				foreach (DataRow lin in ldtCuotas.Select())
				{
					AddLineaAlbaran(lin, ref doc);
					tlIncluirRemesa = Convert.ToBoolean(lin["csb19"]);
					if (string.IsNullOrWhiteSpace(lcMandato) && !string.IsNullOrWhiteSpace(lin["mandato"].ToString()))
					{
						lcMandato = lin["mandato"].ToString();
					}
				}

				//añadimos el mandato al documento
				ActualizarMandadoDocumento(lcMandato, ref doc);

				//guardamos la cabecera/guardamos líneas
				var llSave = doc._Save();

				// Only a saved, non-empty note is kept: it is added to _lisAlbaranes and recorded
				// in quota control with its number, letter and date.
				if (llSave && !doc._Documento_Vacio())
				{
					this._lisAlbaranes.Add(doc);
					//guardamos en control de cuotas
					GuardarCuota(toCuotas._Cliente, toCuotas._Cuota, doc._Empresa, doc._Numero, doc._Letra, doc._Fecha, tdtDetalle, toCuotas._Mes, 0, toCuotas._Csb19, true, toCuotas._Mandato);
					return doc;

				}

				// The document's error text is appended only when the save itself failed.
				if (llSave && doc._Documento_Vacio())
				{
					AnadirError(toCuotas._Cliente, "Albarán", "No se ha podido generar el albarán del concepto " + toCuotas._Cuota + " de " + brinoria.functions.FUNCTIONS._Proper(brinoria.functions.FUNCTIONS._Month_Name(toCuotas._Mes)).Trim() + ". ");
				}
				else
				{
					AnadirError(toCuotas._Cliente, "Albarán", "No se ha podido generar el albarán del concepto " + toCuotas._Cuota + " de " + brinoria.functions.FUNCTIONS._Proper(brinoria.functions.FUNCTIONS._Month_Name(toCuotas._Mes)).Trim() + ". " + doc._Mensaje_Error);
				}
				if (doc != null) doc._Delete();
				return null;

			}

			AnadirError(toCuotas._Cliente, "Albarán", "No se ha podido generar el albarán del concepto " + toCuotas._Cuota + " de " + brinoria.functions.FUNCTIONS._Proper(brinoria.functions.FUNCTIONS._Month_Name(toCuotas._Mes)).Trim() + ". " + doc._Mensaje_Error);
			if (doc != null) doc._Delete();
			return null;
		}

		private DataTable DatosCliente(Cuotas toCuotas, DataTable tdtDetalle)
		{
			// Example: client C1, quota AG, month 3, with both options on and csb19 true gives
			// "cliente = 'C1' and concepto= 'AG' and mes= '3'  and sel and csb19 = true  and
			// mandato = '…' ".
			var lcSentencia = _ValorDefecto._AlbaranConcepto ? "and concepto= \'" + toCuotas._Cuota + "\'" : "";
			var lcSentenciaRemesa = "";
			if (_ValorDefecto._ConvertirRemesa)
			{
				lcSentenciaRemesa = toCuotas._Csb19 ? " and csb19 = true " : " and csb19 = false ";
			}
			var lcSentenciaMandato = string.Empty;

			// A global setting decides whether rows are matched on mandato or on cuenta_mandato.
			if (System.Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_factman")))
				lcSentenciaMandato = " and mandato = '" + toCuotas._Mandato + "' ";
			else
				lcSentenciaMandato = " and cuenta_mandato = '" + toCuotas._Mandato + "' ";

			var ldttemp = new DataTable();
			return tdtDetalle.Select("cliente = '" + toCuotas._Cliente + "' " + lcSentencia + " and mes= '" + toCuotas._Mes + "'  and sel" + lcSentenciaRemesa + lcSentenciaMandato).CopyToDataTable();


		}

		private void ValoresCabeceraAlbaran(Cuotas toCuotas, ref brinoria.docventatpv.obveVanTPV toDoc)
		{

			//operario
			if (string.IsNullOrWhiteSpace(toDoc._Cabecera._Operario))
			{
				toDoc._Cabecera._Operario = this._ValorDefecto._Operario;
			}

			//vendedor
			using (var cte = new brinoria.cliente.Cliente(toCuotas._Cliente))
			{
				// The client's own vendor is used only when the option is on and the client has
				// one; otherwise the default vendor applies.
				if (this._ValorDefecto._VendedorCliente && !string.IsNullOrWhiteSpace(cte._Vendedor))
				{
					toDoc._Cabecera._Vendedor = cte._Vendedor;
				}
				else
				{
					toDoc._Cabecera._Vendedor = this._ValorDefecto._Vendedor;
				}

				//forma de pago
				if (this._ValorDefecto._FormaPagorCliente && !string.IsNullOrWhiteSpace(cte._FormaPago))
				{
					toDoc._Cabecera._FormaPago = cte._FormaPago;
				}
				else
				{
					toDoc._Cabecera._FormaPago = this._ValorDefecto._FormaPago;
				}
			}

			//fecha del documento
			if (this._Opcion_Logico("lAlbaran", false) && this._Opcion_Logico("lFactura", false))
			{
				toDoc._Cabecera._Fecha = this.FechaTractoSucesivo(toCuotas._TSucesivo);
			}
			else
			{
				toDoc._Cabecera._Fecha = this._dFechaDocumento;
			}

   


		}


		#endregion
   
	}
}
