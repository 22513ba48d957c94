using System;
using System.Collections.Generic;
using System.Windows.Forms;
using gardenix.services.Negocio;
using gardenix.services.Negocio.Clases;
using brinoria;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.docsven;
using brinoria.docventatpv;
using static gardenix.services.Negocio.Clases.ServiceMateriales;
using System.Collections.Generic;

namespace gardenix.services.Negocio.Documentos
{
    /// <summary>
    /// Representa el objeto de negocio o clase de servicios.
    /// </summary>
    public partial class Services : DocumentoBase, IDocumentoDatosCliente, IGestionDocumental
    {
		// Campos establecidos por el programador: _Empresa, _Articulo, _PresuvenLetra, _Presuven, _PresuvenEjer,
		// _PresuvenDesglosado, _oMateriales and _Solo_Lectura_disabled stand, fuller, in Services.cs, Services.PropiedadesYSellos.cs and Services.GeneracionPresupuestos.cs.



		/// <summary>
		/// Comprueba si el servicio es con presupuesto detallado
		/// </summary>
		/// <returns>bool</returns>
		public bool esAGeneradoPresupestoDesglosado()
		{
			// Any non-blank value switches the quote transfer into broken-down mode.
			return !string.IsNullOrWhiteSpace(_PresuvenDesglosado);
		}


		/// <summary>
		/// Comprobaciones previas o si existe algún error que no permita guardar el documento.
		/// </summary>
		/// <param name="toDocVentaTPV"></param>
		/// <param name="tdFecha"></param>
		private void _AvisosComprobaciones(obveVanTPV toDocVentaTPV, DateTime tdFecha)
		{

			// The closed-month warning is shown only when the document reported an error and the
			// date falls in a closed month; this also clears _Solo_Lectura_disabled.
			if (!string.IsNullOrWhiteSpace(toDocVentaTPV._Mensaje_Error)
				&& FUNCTIONS._Comprovar_Mes_Cerrado(tdFecha))
			{
				_MessageBox("El mes en el que desea realizar el documento está cerrado." + Environment.NewLine + "Este servicio no se puede traspasar.",
				MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
				_Solo_Lectura_disabled = false;
			}
			else
			{
				// Por configuración del programador.
				string Mensaje = "El documento a generar es de solo lectura." +
												Environment.NewLine + "No se permite crear/modificar.";

				// An error text from the document replaces the read-only default message.
				if (!string.IsNullOrWhiteSpace(toDocVentaTPV._Mensaje_Error))
				{
					Mensaje = toDocVentaTPV._Mensaje_Error;
				}

				// The box appears only when there is no error text, so what it shows is always the
				// read-only default; an error outside a closed month shows nothing here.
				if (string.IsNullOrWhiteSpace(toDocVentaTPV._Mensaje_Error))
				{
					_MessageBox(Mensaje,
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
				}
			}
		}
		 
		/// <summary>
		/// Genera el albarán relacionado a un presupuesto de venta
		/// </summary>
		/// <param name="toParam">Diccionario de parámetros necesarios para traspasar el presupuesto al albarán</param>
		/// <param name="tcNumero">Retorna el nºalbarán generado</param>
		/// <returns>bool</returns>

		private bool _GenerarAlbaranDesdePresupuesto(Dictionary<string, object> toParam, ref string tcNumero)
		{
			// Stays true when no message was set, so a completed conversion returns true without
			// asking anything.
			bool lbGeneradoDoc = true;

			string Mensaje = "";
			// Cargo el presupuesto

			obveVanPRESUP Presu = new obveVanPRESUP();
			if (Presu._Load(_Empresa, _Presuven, _PresuvenLetra, _PresuvenEjer))
			{
				// Encuentro la linea con el artículo.

				bool lbCuentraLin = false;
				foreach (var Linea in Presu._Lineas)
				{
					// In broken-down mode every quote line is marked for transfer, whatever its
					// article; otherwise only a line whose article equals _Articulo qualifies.
					if (_Articulo == Linea._Articulo
						||
						esAGeneradoPresupestoDesglosado()
						)
					{
						Linea._TraspasarLinea = true;
						lbCuentraLin = true;
						// Without the breakdown, only the first matching line is transferred, even
						// if the article appears on several lines.
						if (!esAGeneradoPresupestoDesglosado())
						{
							break;
						}
					}
				}

				if (!lbCuentraLin)
				{
					Mensaje = "No hemos encontrado el articulo en las líneas presupesto, no se puede enlazar con éste." +
						Environment.NewLine + "¿ Quiere generar el documento a partir del servicio.";
				}
				else
				{
					// Genero el albarán.

					tcNumero = Presu._To_Albaran(toParam);
					// An error text or an empty number both count as failure, so a blank number is
					// never parsed below.
					if (!string.IsNullOrWhiteSpace(Presu._Mensaje_Error)
						|| string.IsNullOrWhiteSpace(tcNumero))
					{
						Mensaje = Presu._Mensaje_Error +
							Environment.NewLine +
							"No se ha podido generar el documento desde el presupuesto," +
							Environment.NewLine + "¿ Quiere generarlo a partir del servicio?";
					}
					else
					{
						if (esAGeneradoPresupestoDesglosado())
						{
							// Cargo el albarán generado.
							string _num = tcNumero.Substring(3);
							string _letra = tcNumero.Substring(0, 2);

							obveVanTPV Alba = new obveVanTPV();
							// The delivery note is looked up with the quote's year, so it must
							// have been created in that same year.
							Alba._Load(_Empresa, _num, _letra, _PresuvenEjer);

							// Each material is matched by article against every delivery-note
							// line, so an article repeated on several lines gets the series copy
							// on each of them.
							foreach (var item in _oMateriales._Items)
							{
								foreach (var ItemLinea in Alba._Lineas)
								{
									if (ItemLinea._Articulo == item._Articulo)
									{
										// Copiar las series traspasadas
										var oSerieDocServices = new SerieDocServices();
										oSerieDocServices._Traspasar_AllSeries_Linea_AAlbarán(item, ItemLinea);
									}
								}
							}
						}

						//El presupuesto aparecera como traspasado completo 

						if (Presu._Documento_Traspasado_Totalmente())
						{
							// These flags and today's acceptance date are set only when the whole
							// quote has been transferred; a partial transfer leaves the header
							// unchanged but is still saved.
							Presu._Cabecera._Traspasado = true;
							Presu._Cabecera._Aceptado = true;
							Presu._Cabecera._FechaAcep = DateTime.Today;
						}


						// Guardar

						if (!Presu._Save())
						{
							// By this point the delivery note already exists, so a failed quote
							// save still offers to generate from the service.
							Mensaje = Presu._Mensaje_Error +
								 Environment.NewLine +
								 "No se ha podido guardar el presupuesto," +
								 Environment.NewLine + "¿ Quiere generarlo a partir del servicio?";
						}
						else
						{
							// FIN. Presupuesto convertido.
							lbGeneradoDoc = true;
						}
					}
				}

			}
			else
			{
				Mensaje = Presu._Mensaje_Error +
					Environment.NewLine +
					"No se ha podido cargar el presupuesto," +
					Environment.NewLine + "¿ Quiere generarlo a partir del servicio?";
			}

			// Any message means the quote path did not finish, whether the quote failed to load,
			// no line was found, the conversion failed or the save failed, and the user decides
			// whether to fall back.
			if (!string.IsNullOrWhiteSpace(Mensaje))
			{
				// Yes lets the caller go on and generate the document from the service itself; the
				// default button and fallback result are No, so dismissing the box returns false.
				lbGeneradoDoc = DialogResult.Yes == _MessageBox(Mensaje,
					MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2, DialogResult.No);

			}

			return lbGeneradoDoc;
		}


		/// <summary>
		/// Realiza el traspaso del documento pasado como parámetro a otro
		/// documento pasado también como parámetro que depende del tipo de operación
		/// que deseamos realizar 
		/// </summary>
		/// <param name="tnTipoDoc">Tipo de documento origen (Estructuras.DocVentaTipo).</param>
		/// <param name="tdFecha">Fecha de traspaso</param>
		/// <param name="tnDocumentoDestino">Tipo de documento destino (Estructuras.DocVentaTipo).</param>
		/// <param name="toDocumento">Documento destino a generar.</param>
		/// <param name="tlEsNuevo">True si es un alta y false si es un documento ya existente.</param>
		/// <param name="tcCliente">Cliente para el nuevo documento.</param>
		/// <param name="tcVendedor">Código vendedor para el nuevo documento.</param>
		/// <param name="tcOperario">Código operario para el nuevo (para presupuestos/servicio interno).</param>
		/// <param name="tcObra">Código de la obra para el documento de destino.</param>
		/// <param name="tlActCoste">True si se desea actualizar los costes, false en caso contrario.</param>
		/// <param name="tcAlmacen">Código del almacén para el nuevo documento (Presupuestos/Servicio Interno).</param>
		/// <param name="tcFormaPago">Código de la forma de pago para el documento. (grabar/modificar).</param>
		/// <param name="tlInsertComen">True si se desea insertar los comentarios, false en caso contrario.</param>
		/// <param name="recalcularCambio"> Indica si se va a recalcular el cambio para la nueva divisa.</param>
		/// <param name="codigoDivisa">Código de la divisa para el nuevo documento.</param>
		/// <param name="cambioDivisa">Cambio para la nueva divisa.</param>
		/// <param name="tlTraspasoPortes">Indica si se quieren traspasar los portes.</param>
		/// <param name="toPortes">Portes traspasados.</param>
		/// <param name="tlFacturarAlbaran">Indica si se factura el albarán.</param>
		/// <param name="contabilizarfactura">Indica si se contabilizará la factura.</param>
		/// <param name="tnEnv_cli">Indica si se genera factura</param>
		/// <param name="numeroFacturaAGenerar">Indica el numero de la factura.</param>
		/// <returns></returns>
		private string To_Documento(
			int tnTipoDoc,
			DateTime tdFecha,
			int tnDocumentoDestino,
			object toDocumento,
			bool tlEsNuevo,
			string tcCliente = "",
			string tcVendedor = "",
			string tcOperario = "",
			string tcObra = "",
			bool tlActCoste = false,
			string tcAlmacen = "",
			string tcFormaPago = "",
			bool tlInsertComen = false,
			bool recalcularCambio = true,
			string codigoDivisa = "000",
			decimal cambioDivisa = 1.0m,
			bool tlTraspasoPortes = false,
			IPortes toPortes = null,
			bool tlFacturarAlbaran = false,
			bool contabilizarfactura = false,
			int tnEnv_cli = 0,
			string numeroFacturaAGenerar = "")
		{

			var parametros = new Dictionary<string, dynamic>();
			parametros.Add("tnTipoDoc", tnTipoDoc);
			parametros.Add("tdFecha", tdFecha);
			parametros.Add("tnDocumentoDestino", tnDocumentoDestino);
			parametros.Add("toDocumento", toDocumento);
			parametros.Add("tlEsNuevo", tlEsNuevo);
			parametros.Add("tcCliente", tcCliente);
			parametros.Add("tcVendedor", tcVendedor);
			parametros.Add("tcOperario", tcOperario);
			parametros.Add("tcObra", tcObra);
			parametros.Add("tlActCoste", tlActCoste);
			parametros.Add("tcAlmacen", tcAlmacen);
			parametros.Add("tcFormaPago", tcFormaPago);
			parametros.Add("tlInsertComen", tlInsertComen);
			parametros.Add("recalcularCambio", recalcularCambio);
			parametros.Add("codigoDivisa", codigoDivisa);
			parametros.Add("cambioDivisa", cambioDivisa);
			parametros.Add("tlTraspasoPortes", tlTraspasoPortes);
			parametros.Add("toPortes", toPortes);
			parametros.Add("tlFacturarAlbaran", tlFacturarAlbaran);
			parametros.Add("ContabilizarFactura", contabilizarfactura);
			// Genera la factura si está activado.
			parametros.Add("tnEnv_cli", tnEnv_cli);
			// Nº de factura
			parametros.Add("numeroFacturaAGenerar", numeroFacturaAGenerar);

			// The keys must match the names the dictionary overload reads; note
			// "ContabilizarFactura" is capitalized differently from its parameter.
			return To_Documento(parametros);
		}

	}

}
