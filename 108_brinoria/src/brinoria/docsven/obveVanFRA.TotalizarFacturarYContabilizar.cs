/*
 * Turns delivery notes into this sales invoice and posts it to or removes it from the accounts,
 * and also adds lines, recalculates totals and marks the invoice as printed. _Facturar() with no
 * list either invoices again from the delivery notes already linked (when _Asi is set) or goes to
 * Contabilizar. Contabilizar either posts, by collecting the keys of the delivery notes in
 * _dicAlbaranes and calling _Facturar with a list, or unposts by deleting the stored invoice data.
 * The _Facturar overload that takes a list runs the addon hooks before and after, builds the
 * invoice key, validates it, then takes either the normal or the Torbetro path.
 * _ContabilizarFactura, _Mensaje_Error and _llRepeticionFactura are shared state across these
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.docventatpv;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.Office.Interop.Word;
using brinoria.enumerations;
using brinoria.articulo;
using brinoria.@global;
using static brinoria.docsven.Docsven;

namespace brinoria.docsven
{
	public partial class obveVanFRA : obveVan<obveVanCabFRA, obveVanLinFRA, obveVanPieFRA>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IDocumentoMarcas, IGridPlanesAnaliticos
	{
		public override obveVanLinFRA _AddLinea(Articulo toArticulo, int tnInsertLinea = -1, decimal tnUnidades = 0m, decimal tnPrecio = 0m, decimal tnPeso = 0m, string tcAgrupacion = "", decimal tnUnidAgrup = 0m, int tnTipoDoc = 0)
		{
			obveVanLinFRA loLinea = base._AddLinea(toArticulo, tnInsertLinea, tnUnidades, tnPrecio, tnPeso, tcAgrupacion, tnUnidAgrup, tnTipoDoc);
			// After the base adds the line, it is given its delivery note number; when a form is
			// attached and the line uses series, the form repaints that line's series using its
			// index in _Lineas.
			AsignarNumeroAlbaran(loLinea, false);
			if (_oForm != null && loLinea._UsaSeries)
				_oForm._Pintar_Series(null, _Lineas.IndexOf(loLinea));

			return loLinea;
		}

		public override void _Totalizar(bool llRecalcular = true)
		{
			// Lines are recalculated only for direct invoices; the same flag then goes to every
			// delivery note in _dicAlbaranes, so they stay consistent with the invoice.
			llRecalcular = llRecalcular && _Cabecera._FacturaDirecta;
			base._Totalizar(llRecalcular);
			foreach (string key in _dicAlbaranes.Keys)
			{
				_dicAlbaranes[key]._Totalizar(llRecalcular);
			}

			// Shipping costs are recalculated only when _llCliPort is set and the invoice already
			// has a number.
			if (_llCliPort && !string.IsNullOrWhiteSpace(_Cabecera._Factura))
			{
				_Pie._Portes._Recalcular_Portes();
			}
		}

		public override bool _Printed()
		{
			// Only the printed flag changes, so SavePropiedadesAdicionales persists it rather than
			// a full _Save.
			_Cabecera._Impreso = true;
			bool res = SavePropiedadesAdicionales();
			return res;
		}

		public override bool _UnPrinted()
		{
			_Cabecera._Impreso = false;
			bool res = SavePropiedadesAdicionales();
			return res;
		}

		public override bool _Show_Print(int tnAbrirEn = 1)
		{
			// An unnumbered document cannot be printed; it is saved first so the print reads the
			// stored data.
			if (string.IsNullOrWhiteSpace(_Numero))
				return false;
			_Save();


			bool llOk = _DocPrint._Show_Print(tnAbrirEn);
			if (llOk)
			{
				// The key is copied before _DescargarDatos unloads the document, and is then used
				// to reload it in GESTION mode.
				string lcEmpresa = _Empresa;
				string lcNumero = _Numero;
				string lcLetra = _Letra;
				_Printed();
				_DescargarDatos();
				_Load(lcEmpresa, lcNumero, lcLetra, "GESTION");
			}

			return llOk;
		}

		public bool _Facturar(bool tlFechaOperacion = false, decimal? tnCambio = null)
		{
			bool llResultado = true;
			if (!string.IsNullOrWhiteSpace(_Numero))
			{
				// An existing _Asi means the invoice is repeated from its linked delivery notes;
				// with none linked, the result stays true.
				if (!string.IsNullOrWhiteSpace(_Asi))
				{
					_llRepeticionFactura = true;
					DataTable ldtAlbaranes = new DataTable();
					ldtAlbaranes = _Albaranes_Factura(true);
					// Each key is number plus letter, the same form that Contabilizar builds from
					// _dicAlbaranes.
					List<string> loListAlbaranes = ldtAlbaranes.AsEnumerable().Select(albaran => albaran["numero"].ToString() + albaran["letra"].ToString()).ToList();
					FUNCTIONS._DisposeDatatable(ref ldtAlbaranes);
					if (loListAlbaranes.Count > 0)
					{
						llResultado = _Facturar(loListAlbaranes, _Numero, _Letra, tlFechaOperacion, tnCambio);
					}
				}
				else
				{
					llResultado = Contabilizar(tlFechaOperacion);
					if (!llResultado)
					{
						_Addons_FacturarError(TipoExecute.After);
					}
					else
					{
						_lLog = FUNCTIONS._LogController()?._Log(this, _dicGetPropiedadesInicio, string.IsNullOrWhiteSpace(_Numero) ? null : _GetPropiedades());
					}
				}
			}

			// Cleared on every path, including those that never set it.
			_llRepeticionFactura = false;
			return llResultado;
		}

		/// <summary>
		/// Propiedad para facturar con fecha de operación, es necesario facturar con el objeto sin guardar
		/// </summary>
		/// <param name="dFechaDoc">Fecha Fra.</param>
		[ExcludeFromCodeCoverage]
		public void FacturarFechaOperacion(DateTime dFechaDoc)
		{
			if (this._DatosAdicionalesFactura != null && this._DatosAdicionalesFactura._DatosGenerales != null)
				this._DatosAdicionalesFactura._DatosGenerales._FechaOperacion = dFechaDoc;
		}

		public bool _Facturar(List<string> tlisAlbaranes, string tcNumeroFra = "", string tcSerieFra = "", bool tlFechaOperacion = false, decimal? tnCambio = null)
		{
			bool validateFacturacion = true;

			// Any previously loaded entry object is unloaded and dropped, so this run starts
			// without one.
			if (_loAsiento != null)
			{
				_loAsiento._DescargarDatos();
				_loAsiento = null;
			}

			if (!_Addons_Facturar(TipoExecute.Before, tlisAlbaranes, tcNumeroFra, tcSerieFra, tlFechaOperacion, tnCambio))
			{
				_Addons_FacturarError(TipoExecute.Before);
				return false;
			}
			
			// A blank company falls back to the global wc_empresa variable; a blank invoice number
			// falls back to this document's own number and letter.
			_Empresa = string.IsNullOrWhiteSpace(_Empresa) ? EW_GLOBAL._GetVariable("wc_empresa").ToString() : _Empresa;
			if (string.IsNullOrWhiteSpace(tcNumeroFra) && !string.IsNullOrWhiteSpace(_Numero))
			{
				tcNumeroFra = _Numero;
				tcSerieFra = _Letra;
			}

			if (_ll_FactSer && _ll_SerFact)
			{
				if (string.IsNullOrWhiteSpace(tcSerieFra) && string.IsNullOrWhiteSpace(tcNumeroFra))
				{
					// Needs at least one key. With no series and no number, the series is taken
					// from the first delivery note key from index 10 on, padded to 2.
					tcSerieFra = tlisAlbaranes[0].Substring(10).PadRight(2);
				}

				// In series mode the number is 8 wide, for example "123" becomes five spaces plus
				// "123"; otherwise it is 10 wide and the series is dropped.
				tcNumeroFra = tcNumeroFra.Trim().PadLeft(8);
			}
			else
			{
				tcNumeroFra = tcNumeroFra.Trim().PadLeft(10);
				tcSerieFra = "";
			}

			if (_Cabecera._FechaFac == null)
				_Cabecera._FechaFac = DateTime.Today;

			string tcFactura = "";
			if (_ll_FactSer && _ll_SerFact)
			{
				// The series is forced to exactly 2 characters, so "A" becomes "A " and a blank
				// series becomes two spaces; "A " plus "     123" makes the 10-character key that
				// Contabilizar later splits at index 2.
				if (string.IsNullOrWhiteSpace(tcSerieFra))
					tcSerieFra = new string(' ', 2);
				else if (tcSerieFra.Trim().Length < 2)
					tcSerieFra = tcSerieFra.Trim().PadRight(2, ' ');
				// In series mode a blank number leaves tcFactura empty.
				if (!string.IsNullOrWhiteSpace(tcNumeroFra))
					tcFactura = tcSerieFra + tcNumeroFra;
			}
			else
			{
				tcFactura = tcSerieFra + tcNumeroFra;
			}

			validateFacturacion = Facturar_Validaciones(tlisAlbaranes, tcFactura);

			if (!validateFacturacion)
			{
				_Addons_FacturarError(TipoExecute.Before);
				return false;
			}

			// Only the normal path receives the exchange rate tnCambio.
			if (!_llTorbetro)
			{
				validateFacturacion = Facturacion_Normal(tlisAlbaranes, tcNumeroFra, tcSerieFra, tlFechaOperacion, tnCambio);
			}
			else
			{
				validateFacturacion = Facturacion_Torbetro(tlisAlbaranes, tcNumeroFra, tcSerieFra, tlFechaOperacion);
			}

			// The after hook runs only if invoicing succeeded, because && short-circuits.
			validateFacturacion = validateFacturacion &&  _Addons_Facturar(TipoExecute.After, tlisAlbaranes, tcNumeroFra, tcSerieFra, tlFechaOperacion, tnCambio);
			
			if (!validateFacturacion)
			{
				_Addons_FacturarError(TipoExecute.After);
			}
			else
			{
				// Unlike the parameterless overload, this log call passes null as the starting
				// properties.
				_lLog = FUNCTIONS._LogController()?._Log(this, null, string.IsNullOrWhiteSpace(_Numero) ? null : _GetPropiedades());
			}

			return validateFacturacion;
		}

		private bool Contabilizar(bool tlFechaOperacion)
		{
			string lcEmpresa = _Empresa;
			// In series mode _Factura must hold at least 10 characters, for example "A      123"
			// gives series "A " and number "     123".
			string lcNFRA = (_ll_FactSer && _ll_SerFact) ? _Cabecera._Factura.Substring(2, 8) : _Cabecera._Factura;
			string lcSFRA = (_ll_FactSer && _ll_SerFact) ? _Cabecera._Factura.Substring(0, 2) : "";
			_Mensaje_Error = string.Empty;
			// An existing entry means this call unposts instead of posting.
			bool llEsDescontabilizar = !string.IsNullOrWhiteSpace(_Asi);
			AccionesContabilizacionAddons? lNAccionAddons = llEsDescontabilizar ? AccionesContabilizacionAddons.Descontabilizar : AccionesContabilizacionAddons.Contabilizar;

			bool llEsAsiDTS = llEsDescontabilizar && _EsAsiDTS();
			// Declining this question returns true, so it is not reported as a failure.
			if (llEsAsiDTS && _MessageBox("Si la factura tiene generado un asiento tendrá que borrar previamente el asiento antes de volver a contabilizarla." + Environment.NewLine + Environment.NewLine + "¿Desea continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.No)
				return true;

			this._Save();
			// When the before hook fails, the error and exchange messages are shown and then
			// cleared before returning false.
			if (!_AddonsContabilizarDescontabilizar(TipoExecute.Before, lNAccionAddons.Value))
			{
				if (!string.IsNullOrWhiteSpace(_Mensaje_Error))
				{
					_MessageBox(_Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
					_Mensaje_Error = string.Empty;
				}

				if (!string.IsNullOrWhiteSpace(_Mensaje_Info_Cambio))
				{
					_MessageBox(_Mensaje_Info_Cambio, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					_Mensaje_Info_Cambio = string.Empty;
				}

				return false;
			}

			if (!llEsDescontabilizar)
			{
				// When _ContabilizarFactura is true it posts without asking, when null the user is
				// asked, and when false it skips; a skip nulls the action, so the after hook does
				// not run.
				if (_ContabilizarFactura == true || (_ContabilizarFactura == null && _MessageBox("¿Desea contabilizar la factura de venta?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes))
				{
					if (_LinkForm && (!_Es_Valido(false)))
						return false;

					// The flag and the forecast setting are saved here so they can be restored if
					// invoicing fails.
					bool? llBackup = _ContabilizarFactura;

					// Presentar de nuevo las previsiones en la factura de venta al imprimir, grabar y facturar
					bool llPresentarPrevisiones = _PresentarPrevisiones;

					lstAlbaranesActualiza.Clear();

					List<string> loAlbaranes = new List<string>();
					foreach (string key in _dicAlbaranes.Keys)
					{
						loAlbaranes.Add(_dicAlbaranes[key]._Numero + _dicAlbaranes[key]._Letra);
					}

					// It stays true after success; only the failure branch restores it.
					_ContabilizarFactura = true;

					if (!_Facturar(loAlbaranes, lcNFRA, lcSFRA, tlFechaOperacion))
					{
						_ContabilizarFactura = llBackup;

						_PresentarPrevisiones = llPresentarPrevisiones;
						_Cabecera._Factura = lcSFRA + lcNFRA; // Restauro el valor por si había borrado la factura y ha ido mal. 


						if (!String.IsNullOrWhiteSpace(_Mensaje_Error))
						{
							MensajeFacturaContabilidad();
							_MessageBox(_Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
							// The error text is cleared only when a form is linked.
							if (_LinkForm)
								_Mensaje_Error = string.Empty;
						}

						_Save();
						return false;
					}

					_PresentarPrevisiones = llPresentarPrevisiones;
					// After posting, the document is unloaded and reloaded so its state reflects
					// what was stored.
					_DescargarDatos();
					_Load();
				}
				else
					lNAccionAddons = null;
			}
			else if (llEsAsiDTS || _MessageBox("Se eliminará el asiento, el " + Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iva")).Trim() + " y las previsiones relacionadas con la factura " + _Cabecera._Factura.Trim() + Environment.NewLine + Environment.NewLine + "¿Desea continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.Yes)
			{
				if (!Comprobaciones_Factura(true, true))
					return false;

				// Deletes the invoice's stored data for the series+number key; failing this, or
				// the checks above, ends with false.
				if (!_Delete_InfoFacturaBd(lcSFRA + lcNFRA, true, false))
				{
					if (!String.IsNullOrWhiteSpace(_Mensaje_Error))
					{
						_MessageBox(_Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
					}

					return false;
				}

				// The invoice number is blanked and saved, the posted stamp is hidden, and then
				// the number is put back and saved again.
				_cAsi = "";
				_Cabecera._Factura = "";
				_Save();
				_Cabecera._Mostrar_Sellos(brinoria.@global._TipoSello.Contabilizada, false);
				_Cabecera._Factura = lcSFRA + lcNFRA;
				_Save();
				_Refrescar_Form();
			}
			else
				lNAccionAddons = null;

			// The after hook runs only when a post or unpost action actually took place.
			if (lNAccionAddons.HasValue && !(_AddonsContabilizarDescontabilizar(TipoExecute.After, lNAccionAddons.Value)))
			{
				if (!string.IsNullOrWhiteSpace(_Mensaje_Error))
				{
					_MessageBox(_Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				}

				return false;
			}

			return true;
		}

		/// <summary>
		/// Ejecutar el contabilizar el previo a la contabilización de documento de factura
		/// </summary>
		public bool _Contabilizar()
		{
			// Always called without an operation date.
			return Contabilizar(false);
		}
	}
}
