/*
 * Turns a list of albaranes into a sales invoice, either by stamping the invoice number straight
 * onto the C_ALBVEN rows and then reloading the invoice (Facturacion_Torbetro), or through
 * FacturarAlbaranes, which configures the entry generator in _oGeneradorFactura, posts the
 * accounting entry, updates the albaranes and builds payment forecasts. For the ticket (TPV) path,
 * FacturarAlbaranes instead only marks each ticket with the invoice. The methods share the loaded
 * document state in _Cabecera, _Pie, _Letra, _Numero and _DatosAdicionalesFactura, and
 * _llRepeticionFactura switches them into re-invoicing mode. Helper methods build extra SQL column
 * fragments, read the printed flag, copy SII and additional data onto the generated entry, and
 * tell the addons controller when invoicing starts and ends.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using brinoria.contabilidad;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.functions;
using brinoria.db;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.cliente;

using CallaBex.ERP.SignXAdES;
using CallaBex.S50.Addons;
using Microsoft.Win32.TaskScheduler;

namespace brinoria.docsven
{
	using brinoria.ewbase;
	using brinoria.functions;
	using System;
	using System.Linq;
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// obveVanFRA.
	/// </summary>
	public partial class obveVanFRA : Docsven.obveVan<obveVanCabFRA, obveVanLinFRA, obveVanPieFRA>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IDocumentoMarcas, IGridPlanesAnaliticos
	{
		/// <summary>
		/// Appends extra columns to three caller-owned SQL fragments: an UPDATE SET list plus
		/// matching INSERT field and value lists. Every piece starts with ", ", so the caller's
		/// fragments must already hold at least one column.
		/// </summary>
		[ExcludeFromCodeCoverage]
		private void getCadenasFraDirectaPropAdic(ref string tcCadenaUpdateFraDirecta, ref string tcCadenaInsertFieldsFraDirecta, ref string tcCadenaInsertValuesFraDirecta)
		{
			string tcIvaObjRec = "";

			// True only when the additional data, its general section and an operation date all
			// exist.
			bool llCampoFecha = _DatosAdicionalesFactura != null && _DatosAdicionalesFactura._DatosGenerales != null && _DatosAdicionalesFactura._DatosGenerales._FechaOperacion.HasValue;

			// With no lines the IVA column is written as an empty string instead of the JSON of
			// _Pie._dtIva.
			if (_Lineas.Count > 0)
			{
				tcIvaObjRec = FUNCTIONS._DataTableIvaDocToJson(_Pie._dtIva, _Divisa, _Cambio);
			}

			// These four amounts are in the document currency; the insert field and value lists
			// receive them in the same order, so each value lines up with its column by position.
			tcCadenaUpdateFraDirecta += ", IVA = " + DB.SQLString(tcIvaObjRec, 0, ' ', false) + " ";
			tcCadenaUpdateFraDirecta += ", RETPORCEN = " + DB.SQLString(_Pie._RetencionDocPorcen, 0, ' ', false) + " ";
			tcCadenaUpdateFraDirecta += ", RETIMPDIV = " + DB.SQLString(_Pie._RetencionDoc, 0, ' ', false) + " ";
			tcCadenaUpdateFraDirecta += ", SUPIMPDIV = " + DB.SQLString(_Cabecera._TotalSuplidos, 0, ' ', false) + " ";
			tcCadenaInsertFieldsFraDirecta = ", IVA, RETPORCEN, RETIMPDIV, SUPIMPDIV ";
			tcCadenaInsertValuesFraDirecta += ", " + DB.SQLString(tcIvaObjRec, 0, ' ', false) + " ";
			tcCadenaInsertValuesFraDirecta += ", " + DB.SQLString(_Pie._RetencionDocPorcen, 0, ' ', false) + " ";
			tcCadenaInsertValuesFraDirecta += ", " + DB.SQLString(_Pie._RetencionDoc, 0, ' ', false) + " ";
			tcCadenaInsertValuesFraDirecta += ", " + DB.SQLString(_Cabecera._TotalSuplidos, 0, ' ', false) + " ";


			decimal tcRetimp = 0;
			decimal tcSupImp = 0;

			// In company currency the amounts are copied; otherwise each is multiplied by _Cambio
			// and rounded with the company amount mask, e.g. suplidos 100 at _Cambio 1.1 gives
			// 110. A zero exchange rate yields 0 rather than an exception.
			if (_Divisa == brinoria.@global.EW_GLOBAL._Moneda._Codigo)
			{
				tcSupImp = _Cabecera._TotalSuplidos;
				tcRetimp = _Pie._RetencionDoc;
			}
			else
			{

				tcSupImp = (_Cambio != 0) ? brinoria.@global.EW_GLOBAL._Moneda._MascaraImporte.Redondeo(_Cabecera._TotalSuplidos * _Cambio) : 0;
				tcRetimp = (_Cambio != 0) ? brinoria.@global.EW_GLOBAL._Moneda._MascaraImporte.Redondeo(_Pie._RetencionDoc * _Cambio) : 0;
			}

			tcCadenaUpdateFraDirecta += ", SUPIMP = " + DB.SQLString(tcSupImp, 0, ' ', false) + " ";
			tcCadenaUpdateFraDirecta += ", RETIMP = " + DB.SQLString(tcRetimp, 0, ' ', false) + " ";

			// Field order RETIMP, SUPIMP must match the value order tcRetimp then tcSupImp below;
			// the UPDATE uses named assignments, so its order does not matter.
			tcCadenaInsertFieldsFraDirecta += ", RETIMP, SUPIMP ";
			tcCadenaInsertValuesFraDirecta += ", " + DB.SQLString(tcRetimp, 0, ' ', false) + " ";
			tcCadenaInsertValuesFraDirecta += ", " + DB.SQLString(tcSupImp, 0, ' ', false) + " ";


			if (llCampoFecha)
			{
				DateTime tdFechaOperacion = Convert.ToDateTime(_DatosAdicionalesFactura._DatosGenerales._FechaOperacion);

				tcCadenaUpdateFraDirecta += ", FECHA_OPER = " + DB.SQLString(tdFechaOperacion, 0, ' ', false) + " ";
				tcCadenaInsertFieldsFraDirecta += ", FECHA_OPER ";
				tcCadenaInsertValuesFraDirecta += ", " + DB.SQLString(tdFechaOperacion, 0, ' ', false) + "  ";
			}

			// OPERACION goes only into the INSERT fragments, and only for operations other than
			// Normal, so an UPDATE never changes it.
			if (_DatosAdicionalesFactura != null && _DatosAdicionalesFactura._DatosGenerales != null && _DatosAdicionalesFactura._DatosGenerales._Operacion != ETipoOperacionFactura.Normal)
			{
				tcCadenaInsertFieldsFraDirecta += ", OPERACION ";
				tcCadenaInsertValuesFraDirecta += ", " + DB.SQLString(_DatosAdicionalesFactura._DatosGenerales._Operacion, 0, ' ', false) + "  ";
			}
		}


		/// <summary>
		/// TabDatosAdicionalesFactura.LoadPropiedadesAdicionales()
		/// </summary>
		private void LoadPropiedadesAdicionales()
		{
			// Copies the impreso flag of the matching C_FACTUVEN row into the header; if the query
			// fails or finds no row the header keeps its current value.
			DataTable dtCFactuVen = new DataTable();

			if (DB.SQLExec("SELECT empresa, numero, impreso FROM " + DB.SQLDatabase("GESTION", "C_FACTUVEN")
				+ "  WHERE empresa= " + DB.SQLString(_Empresa) + " AND numero    = " + DB.SQLString(_Cabecera._Factura) + " ", ref dtCFactuVen) && dtCFactuVen.Rows.Count > 0)
			{
				// Generales
				_Cabecera._Impreso = Convert.ToBoolean(dtCFactuVen.Rows[0]["impreso"]);

			}

			FUNCTIONS._DisposeDatatable(ref dtCFactuVen);


		}


		/// <summary>
		/// Generar Factura.
		/// </summary>
		/// <param name="tlisAlbaranes">Lista de Albaranes</param>
		/// <param name="tcNumeroFra">Número de factura</param>
		/// <param name="tcSerieFra"></param>
		/// <param name="tlFechaOperacion">Indica si el origen del vencimiento es la fecha de operacion</param>
		/// <returns>True </returns>
		private bool Facturacion_Torbetro(List<string> tlisAlbaranes, string tcNumeroFra = "", string tcSerieFra = "", bool tlFechaOperacion = false)
		{
			// llOk gathers the result of every albarán update, so one failure blocks the later
			// load and forecasts.
			bool llOk = true;
			bool llActualizado = false;

			// In re-invoicing mode the existing invoice is deleted first; if that fails nothing
			// else is touched.
			if (_llRepeticionFactura)
			{
				//borramos la factura para volver a crearla con los albaranes seleccionados.
				if (!_Delete(false))
				{
					return false;
				}
			}

			// A caller-supplied number is validated; only an empty number is later taken from
			// Suma_Numero_Factura.
			if (!string.IsNullOrWhiteSpace(tcNumeroFra))
			{
				if (!Validar_Numero_Factura(tcNumeroFra, tcSerieFra))
				{
					return false;
				}
			}

			// Both checks use the header invoice date and run only when _Validaciones is on.
			if (_Validaciones && !Validar_Albaranes(tlisAlbaranes, Convert.ToDateTime(_Cabecera._FechaFac)))
			{
				return false;
			}

			if (_Validaciones && !FUNCTIONS._Validar_Facturas_Posteriores(Convert.ToDateTime(_Cabecera._FechaFac), _Letra, _LinkForm))
			{
				return false;
			}

			if (string.IsNullOrWhiteSpace(tcNumeroFra))
			{
				tcNumeroFra = Suma_Numero_Factura(tcSerieFra);
			}

			// An empty number here means numbering failed; the stored error text is shown only if
			// there is one.
			if (string.IsNullOrWhiteSpace(tcNumeroFra))
			{
				if (!string.IsNullOrWhiteSpace(_Mensaje_Error))
				{
					_MessageBox(_Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
				}

				return false;
			}

			// One random 14-character entry code is shared by all albaranes of this invoice and
			// written to them after the forecasts succeed.
			string lcAsiento = FUNCTIONS._Random_Asi(14, '0');

			// Each list entry holds the albarán number in its first 10 characters and the letra in
			// characters 10 and 11, so entries must be at least 12 characters long. exportar is
			// cleared only on first invoicing, not on a repeat.
			for (int lnAlbaran = 0; lnAlbaran < tlisAlbaranes.Count; lnAlbaran++)
			{
				llActualizado = DB.SQLExec
				(
					"Update " + DB.SQLDatabase("GESTION", "C_ALBVEN") +
					" Set " +
						"factura = " + DB.SQLString(tcSerieFra + tcNumeroFra) +
						",  fecha_fac = " + DB.SQLString(_Cabecera._FechaFac) +
						", MODIFIED = " + DB.SQLString(DateTime.Now) + " " +
						(!_llRepeticionFactura ? ",  exportar = null " : "") +

					" Where " +
						"empresa = " + DB.SQLString(_Empresa) +
						" and numero = " + DB.SQLString(tlisAlbaranes[lnAlbaran].Substring(0, 10)) +
						"  and letra = " + DB.SQLString(tlisAlbaranes[lnAlbaran].Substring(10, 2))
				);


				// A failed update is reported but the loop goes on, so earlier albaranes stay
				// stamped with the invoice.
				if (!llActualizado)
				{
					_MessageBox("Error al actualizar el albarán " + tlisAlbaranes[lnAlbaran].ToString(), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
				}

				llOk = llOk && llActualizado;
			}

			// _Load rebuilds the invoice from the albaranes just stamped; the current VAT is kept
			// in _dtIvaFRA before the repercussion is regenerated.
			if (llOk && _Load(_Empresa, tcNumeroFra, tcSerieFra))
			{
				// eliminamos el iva de albaran para que no aparezca sumado el iva en el otro de factura.
				_dtIvaFRA = this._Pie._Iva.Copy();

				llOk = Generar_Iva_Repercutido();

				if (llOk)
				{
					bool tlGirmesComp = false;
					DataTable tdtAlbaranes = new DataTable();

					// girmescomp is taken from the first albarán of the invoice, found through
					// _Letra and _Numero as set by _Load.
					llOk = DB.SQLExec("select girmescomp from " + DB.SQLDatabase("GESTION", "C_ALBVEN") + "  where empresa=" + DB.SQLString(_Empresa) + "  and factura=" + DB.SQLString(_Letra + _Numero), ref tdtAlbaranes);
					if (tdtAlbaranes.Rows.Count > 0)
					{
						tlGirmesComp = Convert.ToBoolean(tdtAlbaranes.Rows[0]["girmescomp"]);
					}
					FUNCTIONS._DisposeDatatable(tdtAlbaranes);

					// Success here requires that at least one forecast was generated.
					llOk = Generar_Previsiones_Factura(tlFechaOperacion, tlGirmesComp).Count > 0;

					if (llOk)
					{
						string tcFactura = (_Letra + _Numero);

						llOk = DB.SQLExec("Update " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " Set asi = " + DB.SQLString(lcAsiento) + ",  recequiv = " + DB.SQLString(_Pie._RecEquiv) + ", MODIFIED = " + DB.SQLString(DateTime.Now) + "  where empresa=" + DB.SQLString(_Empresa) + "  and factura=" + DB.SQLString(tcFactura));

						if (!llOk)
						{
							_MessageBox("Error al actualizar la factura. ", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
						}
					}
				}


				if (_PresentarPrevisiones)
				{
					_Show_Vencimientos();
				}

				// Collection posting takes precedence over ticket posting; only the ticket branch
				// changes llOk.
				if (_ContabilizarCobro)
				{
					Contabilizar_Cobro();
				}
				else if (_FacturaTicket)
				{
					llOk = Contabilizar_Facturacion_Tickets(_Empresa, tcNumeroFra, tcSerieFra, _Cabecera._FechaFac);
				}
			}


			return llOk;

		}

		/// <summary>
		/// Builds the invoice through FacturarAlbaranes and then, for non-ticket invoices, reloads
		/// it and saves the additional properties; ticket invoices are posted instead.
		/// </summary>
		private bool Facturacion_Normal(List<string> tlisAlbaranes, string tcNumeroFra = "", string tcSerieFra = "", bool tlFechaOperacion = false, decimal? tnCambio = null)
		{
			bool llFacturado = false;
			string lcFactura = "";
			DateTime? ldFechaFactura = _Cabecera._FechaFac;

			// Without an explicit number and with series use off, any series from the caller is
			// dropped.
			if (string.IsNullOrWhiteSpace(tcNumeroFra) && !_ll_SerFact)
			{
				//si se informa para numero de factura, mantenemos la serie que informó el usuario
				//aunque se haya quitado el uso de serie
				tcSerieFra = "";
			}

			// With both flags on, a series with no number is passed as empty so FacturarAlbaranes
			// assigns the number; otherwise series plus number is passed as is.
			if (_ll_FactSer && _ll_SerFact)
			{
				if (!string.IsNullOrWhiteSpace(tcNumeroFra))
				{
					lcFactura = tcSerieFra + tcNumeroFra;
				}
				else
				{
					lcFactura = "";
				}
			}
			else
			{
				lcFactura = tcSerieFra + tcNumeroFra;
			}

			// borro mensaje de error para evitar errores  winman.PROC_AYUDA.PRG   no envia NADA!!!!!!!
			_Mensaje_Error = "";

			// The addons controller is told invoicing is running before the call and reset after
			// it, whatever the result.
			_Addons_AvisoProcesoFacturacionVentas(true);
			llFacturado = FacturarAlbaranes(tlisAlbaranes, ref lcFactura, tlFechaOperacion, tnCambio, tcSerieFra);
			_Addons_AvisoProcesoFacturacionVentas(false);

			if (llFacturado)
			{
				if (_FacturaTicket)
				{
					_Recalcular_Riesgo("", "", true);
				}

				// With both flags on, the first two characters are the letra and the rest the
				// number, e.g. "AB12345" gives "AB" and "12345"; otherwise the whole string is the
				// number.
				_Letra = _ll_FactSer && _ll_SerFact ? lcFactura.Substring(0, 2) : "";
				_Numero = _ll_FactSer && _ll_SerFact ? lcFactura.Substring(2) : lcFactura;
				_cFacturaGenerada = lcFactura;

				// These copies survive _DescargarDatos and _Load, which may overwrite the members;
				// ticket posting uses them and the GUID is restored from its copy.
				string lcEmpresaFactura = _Empresa;
				string lcNumeroFactura = _Numero;
				string lcLetraFactura = _Letra;
				string lcGuidFactura = _GuidFactura;

				if (_llRepeticionFactura)
				{
					_DescargarDatos();
				}


				// _DescargarDatos runs only once: either above for a repeat or here before the
				// reload.
				if (!_FacturaTicket && lLoadFactura)
				{
					if (!_llRepeticionFactura)
					{
						_DescargarDatos();
					}

					llFacturado = _Load();

					if (llFacturado)
					{
						CentrosAdministrativos();
					}

					_GuidFactura = lcGuidFactura;

					llFacturado = llFacturado && SavePropiedadesAdicionales();

				}

				if (llFacturado && _FacturaTicket)
				{
					llFacturado = Contabilizar_Facturacion_Tickets(lcEmpresaFactura, lcNumeroFactura, lcLetraFactura, ldFechaFactura);
				}

			}


			return llFacturado;
		}

		/// <summary>
		/// Hides the inherited method with its own implementation. The SII value defaults to the
		/// trimmed header value, but any existing additional data replaces it, even when that value
		/// is blank.
		/// </summary>
		private new bool SaveAdicionalesAsientos()
		{
			bool llModificado = false;
			string lcSIIFraMod = _Cabecera._SIIFraMod.Trim();


			if (_oDatosAdicionalesFactura != null)
			{
				lcSIIFraMod = _DatosAdicionalesFactura._DatosGenerales._SIIFraMod;
			}

			// Only a generated entry that has lines is changed; the entry header gets the SII
			// value only when it is not blank, while every VAT line receives it as is.
			if (_oGeneradorFactura != null && _oGeneradorFactura._AsientoGenerado != null && _oGeneradorFactura._AsientoGenerado._Lineas != null)
			{
				llModificado = true;

				if (!string.IsNullOrWhiteSpace(lcSIIFraMod))
				{
					_oGeneradorFactura._AsientoGenerado._DatosSII._SIIFraMod = lcSIIFraMod;
				}

				foreach (IAsientosDatosIva oLinIva in _oGeneradorFactura._AsientoGenerado._LineasIVA)
				{
					oLinIva._SIIFraMod = lcSIIFraMod;
				}

			}


			if (llModificado)
			{
				// The entry is saved before its additional data so the header and line ids that
				// the additional data points to already exist.
				_oGeneradorFactura._AsientoGenerado._Save();

				if (_oDatosAdicionalesFactura != null)
				{
					// Impedimos que se le añada, desde _Save(), el registro de tabla B_DatosReferenciasCatastrales, pq
					// no debemos actualizar los ids de cabecera y linea porque se esta usando por el AsientoGenerado.
					_oGeneradorFactura._AsientoGenerado._DatosAdicionalesFactura._DatosReferenciasCatastrales._DescargarDatos();

					// Borramos los registros existentes, ya que luego insertaremos cada uno de su objeto correspondiente.
					foreach (IAsientosDatosReferenciaCatastral oDRC in _oGeneradorFactura._AsientoGenerado._DatosReferenciaCatastral)
					{
						oDRC._Delete();
					}

					// Actualizar si estaba null
					_DatosAdicionalesFactura._DatosGenerales._SIIFraMod = lcSIIFraMod;

					_oGeneradorFactura._AsientoGenerado._DatosAdicionalesFactura._Clonar(_DatosAdicionalesFactura);
					_oGeneradorFactura._AsientoGenerado._DatosAdicionalesFactura._Save();
				}



			}




			// Returns true in every case, saved or not.
			return true;
		}

		private void _Addons_AvisoProcesoFacturacionVentas(bool tlInicioProceso)
		{
			CallaBex.S50.Addons.AddonsController.Instance.Commands.SetTipoProceso(tlInicioProceso ? ProcesosEnEjecucion.FacturacionVentas : ProcesosEnEjecucion.NoDeclarado);
		}
		/// <summary>
		/// tlstAlbaranes Albaranes que van a incorporarse en una nueva factura.
		/// decimal? tnCambio -> cambio de la factura (si no se informa se toma el del albarán)
		/// </summary>
		private bool FacturarAlbaranes(List<string> tlstAlbaranes, ref string tcFactura, bool tlVencimPorFechaOperacion, decimal? tnCambio = null, string tcSerieFra = "")
		{
			bool llFacturado = true;

			// Records whether the caller supplied an invoice number before any step can change
			// tcFactura.
			llNumFacDefinido = !string.IsNullOrWhiteSpace(tcFactura);

			// Re-invoicing needs its preparatory tasks to succeed before the normal start.
			if (_llRepeticionFactura && !FacturarAlbaranes_Repefac_TareasPrevias())
			{
				return false;
			}

			if (!FacturarAlbaranes_Inicio())
			{
				return false;
			}

			// Generar parametros de creación de asiento
			llFacturado = FacturarAlbaranes_ConfigurarGenerador(tlstAlbaranes, ref tcFactura, tlVencimPorFechaOperacion, tnCambio, tcSerieFra);
			// From here on every failure leaves through FacturarAlbaranes_Salida_Anormal.
			if (!llFacturado)
			{
				FacturarAlbaranes_Salida_Anormal();
				return false;
			}

			// Comprobación de referencia catastral repetida en otros documentos.
			if (_DatosAdicionalesFactura != null)
			{
				((DatosAdicionalesFactura)_DatosAdicionalesFactura)._RevisarReferenciaCatastral(_oGeneradorFactura._oCliente, _oGeneradorFactura._TotalFacturaAsiento);
			}


			// A null _ContabilizarFactura counts as true, so only an explicit false takes the
			// ticket branch.
			if ((_ContabilizarFactura == null || Convert.ToBoolean(_ContabilizarFactura)))
			{
				if (_LinkForm && !_Warnings_Factura())
				{
					FacturarAlbaranes_Salida_Anormal();
					return false;
				}

				if (!FacturarAlbaranes_GenerarAsientoFactura())
				{
					FacturarAlbaranes_Salida_Anormal();
					return false;
				}

				// If the albaranes cannot be linked to the invoice, the entry just generated is
				// deleted before leaving.
				if (!FacturarAlbaranes_ActualizarFacturaAlbaranes())
				{
					_oGeneradorFactura._AsientoGenerado._Delete();
					FacturarAlbaranes_Salida_Anormal();
					return false;
				}

				llFacturado = FacturarAlbaranes_GenerarPrevisiones();
				llFacturado = FacturarAlbaranes_Recc();

				bool llPrevCobro = false;
				// The collection is posted only when at least one forecast for this invoice,
				// client and period is flagged _ContabCob.
				using (PrevisionCobro lPrev = new PrevisionCobro())
				{
					lPrev._Empresa = _lcEmpresa;
					lPrev._Factura = _oGeneradorFactura._Factura;
					lPrev._Ejercicio = FUNCTIONS._PeriodoPrevision(_oGeneradorFactura._Fecha_Factura);
					lPrev._Cliente = _oGeneradorFactura._CliPro;

					llPrevCobro = lPrev._Lista_Previsiones(PrevisionCobro.EstadoPrevisiones.Todas).Where(prev => prev._ContabCob).Count() > 0;
				}

				if (llPrevCobro)
				{
					llFacturado = FacturarAlbaranes_ContabilizarCobro();
				}

				// Once the entry has been posted this branch returns true.
				llFacturado = FacturarAlbaranes_Final(ref tcFactura); // aqui saltara evento
				return true;
			}
			else //TPV
			{
				bool llActualizado = false;
				// Each ticket gets the invoice number and date; a client is passed only when the
				// invoice client differs from the tickets' client, otherwise an empty string.
				foreach (obveVanTPV oalbaran in _oGeneradorFactura._ListaAlbaranesFacturarGenerador)
				{
					llActualizado = oalbaran._Actualizar_Campo_Factura(_oGeneradorFactura._Factura, _oGeneradorFactura._Fecha_Factura, "",
						_oGeneradorFactura._CliPro != _oGeneradorFactura._ClienteAlbaranes ? _oGeneradorFactura._CliPro : "", _oGeneradorFactura._ModoFacturaTickets);

					llFacturado = llFacturado && llActualizado;
				}

				// Additional invoice data is saved under the generated invoice number and the
				// tickets' client.
				if (_oDatosAdicionalesFactura != null)
				{
					// Crea un registro si NO hay alguno existente
					_DatosAdicionalesFactura._Empresa = _Empresa;
					_DatosAdicionalesFactura._Numero = _oGeneradorFactura._Factura;
					_DatosAdicionalesFactura._Cuenta = _oGeneradorFactura._ClienteAlbaranes;
					_DatosAdicionalesFactura._Save();
				}
			}

			return llFacturado;
		}



	}
}
