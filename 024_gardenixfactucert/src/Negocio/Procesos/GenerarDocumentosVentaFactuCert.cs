/*
 * Extends the sales-document generation process with options for certified, draft and
 * non-certified invoices. Setup code takes the option controls handed over by the form: the
 * invoice-type combo, the target-document combo and the series box. Their handlers keep the series
 * list, the accounting check box and the date controls consistent with the chosen invoice type.
 * Before the run, each series that will be used is checked against that type. For certified runs,
 * the process subscribes to the certification controller's events before processing, collects
 * rejected, missing and failed sends into lists, and unsubscribes afterwards. It then reports
 * those lists and any accounting errors in one message.
 */
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using brinoria.cliente;
using brinoria.db;
using brinoria.docsven;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.listados.Procesos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.factucert.Negocio.Procesos
{
	public class GenerarDocumentosVentaFactuCert : GenerarDocumentosVenta
	{
		private brinoria.txtbox.UserControls.ewtxtcodlabel _oTxtSerie;

		private brinoria.objetos.ewcombobox _oComboTipoDocumentoGenerar;

		private brinoria.objetos.ewcombobox _oComboTipoFactura;

		/// <summary>
		/// Turns the combo position into a TipoDocCrearFactura value. When _No_cert is false, the
		/// position is shifted up by one before the cast, so index 0 gives enum value 1.
		/// _SetDefaultValues and the target-document handler apply the reverse shift to the
		/// configured _Tipo_Doc.
		/// </summary>
		private TipoDocCrearFactura _TipoFacturaSeleccionada
		{
			get
			{
				if (!FACTUCERT._FactuCertConfig._No_cert)
				{
					return (TipoDocCrearFactura)(_oComboTipoFactura.SelectedIndex + 1);
				}
				return (TipoDocCrearFactura)_oComboTipoFactura.SelectedIndex;
			}
		}

		/// <summary>
		/// These three lists are filled only by the certification event handlers at the end of the
		/// class. accionesPreProceso replaces them at the start of each certified run, and
		/// accionesPostProceso reads them to build the incident message.
		/// </summary>
		private List<MassiveSendEndedEventArgs> _resultadosCertificacion { get; set; } = new List<MassiveSendEndedEventArgs>();

		private List<CerticationFileEventArgs> _rechazadosCertificacion { get; set; } = new List<CerticationFileEventArgs>();
		private List<CerticationFileEventArgs> _certifiedFileNotFoundCertificacion { get; set; } = new List<CerticationFileEventArgs>();

		/// <summary>
		/// Captured once, when the process object is built, and passed to the anomalies process
		/// after certified invoices are posted to the accounts.
		/// </summary>
		private DateTime dateTime = DateTime.Now;

		public GenerarDocumentosVentaFactuCert()
		{
			this.tituloPantallaAlbaranesNoFacturados = "Facturas que no se han podido certificar";
		}

		/// <summary>
		/// Raises the shared FACTUCERT flags for the length of the run; OnProcessEnd clears
		/// _EjecutandoProceso again and leaves _ComprobarCambioAutomatico set.
		/// </summary>
		protected override void OnProcessStart()
		{
			base.OnProcessStart();
			FACTUCERT._ComprobarCambioAutomatico = true;
			FACTUCERT._EjecutandoProceso = true;
		}

		protected override void OnProcessEnd()
		{
			base.OnProcessEnd();
			FACTUCERT._ComprobarCambioAutomatico = true;
			FACTUCERT._EjecutandoProceso = false;
		}

		/// <summary>
		/// The module's automatic-change check applies only to certified sales invoices that are
		/// posted to the accounts. It can set lbOk to false through the ref argument, which stops
		/// the process; every other combination passes.
		/// </summary>
		protected override bool ValidarCambioAutomatico(bool lbOk)
		{
			if (_TipoDocumento == eTipoDocumento.FacturaVenta && _ContabilizarFactura && _TipoFacturaSeleccionada == TipoDocCrearFactura.Certificada)
			{
				FACTUCERT._Get_Objeto_Modulo()._CambioAutomatico(ref lbOk);
				if (!lbOk)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Wires the option controls by their dictionary keys and then applies the defaults from
		/// configuration. The invoice-type combo is moved to the configured type with its Tag set
		/// to "1", which makes its handler return at once. The remaining controls are then set here
		/// directly, depending on the document type and on _Tipo_Doc.
		/// </summary>
		public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
		{
			int num = 0;
			base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
			if (toControlsOpciones.ContainsKey("ewtipofacturacrear") && toControlsOpciones["ewtipofacturacrear"] is brinoria.objetos.ewcombobox)
			{
				_oComboTipoFactura = (brinoria.objetos.ewcombobox)toControlsOpciones["ewtipofacturacrear"];
				_oComboTipoFactura.Size = new Size(280, 25);
				// The lambda captures toControlsOpciones, so later handler calls can reach the
				// check boxes and date control without storing the dictionary in a field.
				_oComboTipoFactura.SelectedIndexChanged += delegate(object sender, EventArgs e)
				{
					_oComboTipoFactura_SelectedIndexChanged(sender, e, toControlsOpciones);
				};
			}
			if (toControlsOpciones.ContainsKey("cmbPresupuestosPedid"))
			{
				_oComboTipoDocumentoGenerar = (brinoria.objetos.ewcombobox)toControlsOpciones["cmbPresupuestosPedid"];
				_oComboTipoDocumentoGenerar.SelectedIndexChanged += delegate(object sender, EventArgs e)
				{
					_oComboTipoDocumentoGenerar_SelectedIndexChanged(sender, e, toControlsOpciones);
				};
			}
			if (toControlsOpciones.ContainsKey("txtSerie") && toControlsOpciones["txtSerie"] is brinoria.txtbox.UserControls.ewtxtcodlabel)
			{
				_oTxtSerie = (brinoria.txtbox.UserControls.ewtxtcodlabel)toControlsOpciones["txtSerie"];
				// Code checking by the control itself is turned off; instead,
				// _oTxtSerie__Codigo_Cambiado_Before_Extended runs validateCodigoSerie against the
				// selected invoice type.
				_oTxtSerie._Validar_Codigo = false;
				_oTxtSerie._Codigo_Cambiado_Before_Extended += _oTxtSerie__Codigo_Cambiado_Before_Extended;
				_oTxtSerie._Mante_Click_After += _oTxtSerie__Mante_Click_After;
				_oTxtSerie._Browser_Click_After += _oTxtSerie__Browser_Click_After;
				_oTxtSerie._Refrescar_Descripcion_Personalizada += _oTxtSerie__Refrescar_Descripcion_Personalizada;
				_oTxtSerie._Codigo_Cambiado_Validated += _oTxtSerie__Codigo_Cambiado_Validated;
			}
			// Example: with _Tipo_Doc equal to 2 and _No_cert false, num becomes 1, and
			// _TipoFacturaSeleccionada then reads index 1 back as value 2.
			num = Convert.ToInt32(FACTUCERT._FactuCertConfig._Tipo_Doc);
			if (!FACTUCERT._FactuCertConfig._No_cert)
			{
				num--;
			}
			// Tag "1" makes _oComboTipoFactura_SelectedIndexChanged return immediately, so this
			// programmatic selection does not run its control changes; the branches below apply
			// the defaults instead.
			_oComboTipoFactura.Tag = "1";
			_oComboTipoFactura.SelectedIndex = num;
			_oComboTipoFactura.Tag = null;
			// For documents other than sales invoices, the invoice type does not apply, and none
			// of the series or date defaults below are set.
			if (_TipoDocumento != eTipoDocumento.FacturaVenta)
			{
				_oComboTipoFactura.Enabled = false;
				return;
			}
			// When _Tipo_Doc is 2, the series browser lists certified series, and the document
			// date is forced to today through the date check boxes.
			if (Convert.ToInt32(FACTUCERT._FactuCertConfig._Tipo_Doc) == 2)
			{
				prepararBrowserTxtSerie(FACTUCERT._GetSeriesCertificadas());
				if (toControlsOpciones.ContainsKey("chFechadocigualafech"))
				{
					((CheckBox)toControlsOpciones["chFechadocigualafech"]).Checked = false;
				}
				if (toControlsOpciones.ContainsKey("chFechadocumento"))
				{
					((CheckBox)toControlsOpciones["chFechadocumento"]).Checked = true;
					if (toControlsOpciones.ContainsKey("ewdatefecha"))
					{
						brinoria.objetos.ewdate obj = toControlsOpciones["ewdatefecha"] as brinoria.objetos.ewdate;
						obj.SetCustomFormat(brinoria.objetos.ewdatetimebase.TypeFormat.DATE);
						obj.Value = DateTime.Today.Date;
					}
				}
			}
			// Whether posting to the accounts is possible, and whether it is ticked by default,
			// both follow the same _Tipo_Doc test.
			if (toControlsOpciones.ContainsKey("chContabilizarfactur"))
			{
				((Control)toControlsOpciones["chContabilizarfactur"]).Enabled = Convert.ToInt32(FACTUCERT._FactuCertConfig._Tipo_Doc) == 2;
				((CheckBox)toControlsOpciones["chContabilizarfactur"]).Checked = Convert.ToInt32(FACTUCERT._FactuCertConfig._Tipo_Doc) == 2;
			}
		}

		/// <summary>
		/// Picks the series for a new document. Sales invoices without series use two spaces.
		/// Non-certified invoices first take the series entered on screen, then the client's
		/// letdefvenc column in FCCLIENTES when _UtilizarSerieClienteEmpresa is on, and finally the
		/// configured _Letra_Nc. All other cases use the base rule.
		/// </summary>
		public override string _SerieCreacionDocumento(Cliente toCliente, string tcCliente)
		{
			if (_TipoDocumento == eTipoDocumento.FacturaVenta && !TrabajaSeriesFacturas)
			{
				return new string(' ', 2);
			}
			if (_TipoFacturaSeleccionada == TipoDocCrearFactura.NoCertificada)
			{
				string text = _Serie;
				if (string.IsNullOrWhiteSpace(text))
				{
					if (_UtilizarSerieClienteEmpresa)
					{
						DataTable dataTable = new DataTable();
						// The client lookup fills text only when the query succeeds and returns at
						// least one row; otherwise text stays blank and falls through to
						// _Letra_Nc.
						if (DB.SQLExec("SELECT letdefvenc FROM " + DB.SQLDatabase("FACTUCERT", "FCCLIENTES") + " WHERE cliente = " + DB.SQLString(tcCliente), ref dataTable, 0) && dataTable != null && dataTable.Rows.Count > 0)
						{
							text = Convert.ToString(dataTable.Rows[0]["letdefvenc"]);
						}
						FUNCTIONS._DisposeDatatable(dataTable);
					}
					if (string.IsNullOrWhiteSpace(text))
					{
						text = FACTUCERT._FactuCertConfig._Letra_Nc;
					}
				}
				return text;
			}
			return base._SerieCreacionDocumento(toCliente, tcCliente);
		}

		/// <summary>
		/// Runs only for certified sales invoices posted to the accounts. Any accounting errors are
		/// shown in a read-only, resizable list; the anomalies process is launched in either case,
		/// with the time stored in dateTime.
		/// </summary>
		protected override void presentacionAlbaranesNoFacturados()
		{
			if (_TipoDocumento == eTipoDocumento.FacturaVenta && _ContabilizarFactura && _TipoFacturaSeleccionada == TipoDocCrearFactura.Certificada)
			{
				if (_dtErroresContabilizacionFacturas.Rows.Count > 0)
				{
					new Seleccionar
					{
						_Titulo = tituloPantallaAlbaranesNoFacturados,
						_Boto_Aceptar = false,
						_Width = 945,
						_Height = 400,
						_Texto_Cancelar = "Cerrar",
						_ReadOnly = true,
						_Solo_lectura = true,
						_Redimensionable = true,
						_DataTable = _dtErroresContabilizacionFacturas,
						_MultipleSeleccion = true,
						StartPosition = FormStartPosition.CenterScreen,
						MinimumSize = new Size(500, 300)
					}.ShowDialog();
				}

				FunctionsFactuCert._LanzarProcesoMostrarAnomalias(dateTime);
			}
		}

		/// <summary>
		/// Extra checks for sales invoices that work with series. Each distinct series that the
		/// planned clients would use is validated once against the selected invoice type. All
		/// failure texts are gathered into a single message.
		/// </summary>
		protected override bool validacionesDatos()
		{
			if (!base.validacionesDatos())
			{
				return false;
			}
			if (_TipoDocumento != eTipoDocumento.FacturaVenta)
			{
				return true;
			}
			bool flag = true;
			bool item = false;
			string item2 = string.Empty;
			string text = string.Empty;
			string text2 = string.Empty;
			if (!TrabajaSeriesFacturas)
			{
				return true;
			}
			// Grouping by _SerieCreacionDocumento collapses the planned clients to their distinct
			// series. For example, three clients on series A and one on B give two checks: A and
			// B.
			IEnumerable<string> enumerable = from f in (from f in _PltPlanifCliGenerar.AsEnumerable()
					group f by new
					{
						serie = f._SerieCreacionDocumento
					}).AsEnumerable()
				select f.Key.serie;
			flag = true;
			foreach (string item3 in enumerable)
			{
				text2 = Convert.ToString(item3);
				// A blank series is skipped and cannot make validation fail.
				if (string.IsNullOrWhiteSpace(text2))
				{
					continue;
				}
				(item, item2) = validarSerie(text2);
				if (!item)
				{
					text += item2;
				}
				// flag stays true only if every series checked passes; one failing series makes
				// the whole validation fail while still letting the loop collect the other
				// messages.
				flag &= item;
			}
			if (!flag)
			{
				string text3 = string.Empty;
				switch (_TipoFacturaSeleccionada)
				{
				case TipoDocCrearFactura.NoCertificada:
					text3 = "Ha seleccionado crear facturas no certificadas";
					break;
				case TipoDocCrearFactura.Borrador:
					text3 = "Ha seleccionado crear facturas borrador";
					break;
				case TipoDocCrearFactura.Certificada:
					text3 = "Ha seleccionado crear facturas certificadas";
					break;
				}
				// The opening sentence names the chosen invoice type and is put in front of the
				// per-series texts gathered in the loop.
				text3 = text3 + " pero se han detectado problemas con las series de documentos que se van a utilizar para generar las facturas:" + Environment.NewLine + Environment.NewLine;
				text = text3 + text;
				FUNCTIONS._MessageBox(text, "Validaciones series de documentos", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			return flag;
		}

		/// <summary>
		/// Only certified sales-invoice runs get this setup. It sets the running flags, starts the
		/// result lists empty, and subscribes to the controller events. The subscription uses the
		/// same territory and _TryBuy test that accionesPostProceso uses to unsubscribe.
		/// </summary>
		protected override void accionesPreProceso()
		{
			base.accionesPreProceso();
			if (_TipoDocumento != eTipoDocumento.FacturaVenta || _TipoFacturaSeleccionada != TipoDocCrearFactura.Certificada)
			{
				return;
			}
			FACTUCERT._EjecutandoProceso = true;
			_rechazadosCertificacion = new List<CerticationFileEventArgs>();
			_resultadosCertificacion = new List<MassiveSendEndedEventArgs>();
			_certifiedFileNotFoundCertificacion = new List<CerticationFileEventArgs>();
			// When _Territorio is 3 or _TryBuy is true, no handlers are attached, so the three
			// lists stay empty for the run.
			if (FACTUCERT._FactuCertConfig._Territorio != 3 && !FACTUCERT._TryBuy())
			{
				CertificationControler.Instance.Events._MassiveSendEnded += ExportadorFactuCertXML__MassiveSendEnded;
				CertificationControler.Instance.Events._FileRejected += ExportadorFactuCertXML__FileRejected;
				CertificationControler.Instance.Events._CertifiedFileNotFound += ExportadorFactuCertXML__CertifiedFileNotFound;
			}
			FACTUCERT._Facturacion_Masiva = true;
		}

		/// <summary>
		/// Closes a certified sales-invoice run. It clears the shared flags, sets _MostrarSellos,
		/// and detaches the handlers under the same condition used to attach them. It then adds to
		/// a fixed header a section for each non-empty list and shows the message only if some
		/// section or an accounting error exists.
		/// </summary>
		protected override void accionesPostProceso()
		{
			string lcFacturasFicherosNoEncontrados = string.Empty;
			string lcFacturasRechazadas = string.Empty;
			string lcFacturasFalloEnvio = string.Empty;
			base.accionesPostProceso();
			if (_TipoDocumento != eTipoDocumento.FacturaVenta || _TipoFacturaSeleccionada != TipoDocCrearFactura.Certificada)
			{
				return;
			}
			FACTUCERT._EjecutandoProceso = false;

			FunctionsFactuCert._MostrarSellos = true;

			FACTUCERT._Facturacion_Masiva = false;

			if (FACTUCERT._FactuCertConfig._Territorio != 3 && !FACTUCERT._TryBuy())
			{
				CertificationControler.Instance.Events._MassiveSendEnded -= ExportadorFactuCertXML__MassiveSendEnded;
				CertificationControler.Instance.Events._FileRejected -= ExportadorFactuCertXML__FileRejected;
				CertificationControler.Instance.Events._CertifiedFileNotFound -= ExportadorFactuCertXML__CertifiedFileNotFound;
			}
			string text = "Se han producido errores durante el envío de documentos a la administración." +
				Environment.NewLine + Environment.NewLine +
				"Revise los estados de los documentos enviados en menú Ventas/Listados/Estado de documentos certificados.";
			bool flag = false;
			if (_certifiedFileNotFoundCertificacion != null && _certifiedFileNotFoundCertificacion.Count > 0)
			{
				lcFacturasFicherosNoEncontrados = Environment.NewLine + "No se ha hallado el fichero XML de factura firmada para las siguientes facturas: " + Environment.NewLine;
				_certifiedFileNotFoundCertificacion.ForEach(delegate (CerticationFileEventArgs x)
				{
					lcFacturasFicherosNoEncontrados = lcFacturasFicherosNoEncontrados + "Factura: " + x.Documento + " Fichero: " + x.Fichero + Environment.NewLine;
				});
				flag = true;
			}
			if (_rechazadosCertificacion != null && _rechazadosCertificacion.Count > 0)
			{
				lcFacturasRechazadas = Environment.NewLine + "Se ha rechazado el fichero XML de factura firmada para las siguientes facturas: " + Environment.NewLine;
				_rechazadosCertificacion.ForEach(delegate(CerticationFileEventArgs x)
				{
					lcFacturasRechazadas = lcFacturasRechazadas + "Factura: " + x.Documento + Environment.NewLine;
				});
				flag = true;
			}
			// A batch result counts only when its Fallidos list has entries; every failed document
			// of every batch is then listed.
			if (_resultadosCertificacion != null && _resultadosCertificacion.Count > 0 && _resultadosCertificacion.Any((MassiveSendEndedEventArgs r) => r.Fallidos.Count > 0))
			{
				lcFacturasFalloEnvio = Environment.NewLine + "Ha habido un fallo en el envío del fichero XML de factura firmada para las siguientes facturas: " + Environment.NewLine;
				foreach (MassiveSendEndedEventArgs item in _resultadosCertificacion)
				{
					item.Fallidos.ForEach(delegate (string x)
					{
						lcFacturasFalloEnvio = lcFacturasFalloEnvio + "Factura: " + x + Environment.NewLine;
					});
				}
				flag = true;
			}
			text = text + lcFacturasFicherosNoEncontrados + lcFacturasRechazadas + lcFacturasFalloEnvio;
			// Accounting errors alone are enough to show the message, even when the certification
			// lists are empty. In that case only the fixed header appears.
			if (_dtErroresContabilizacionFacturas.Rows.Count > 0)
			{
				flag = true;
			}
			if (flag)
			{
				FUNCTIONS._MessageBox(text, "Envíos con incidencias", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Handles the target-document combo. Choosing "Facturas" re-enables the invoice-type combo
		/// and selects the configured default type. Any other choice disables the invoice type and
		/// accounting posting, and unlocks the date controls.
		/// </summary>
		private void _oComboTipoDocumentoGenerar_SelectedIndexChanged(object sender, EventArgs e, Dictionary<string, object> toControlsOpciones)
		{
			if (sender is brinoria.objetos.ewcombobox)
			{
				if (Convert.ToString((sender as brinoria.objetos.ewcombobox).SelectedItem) == "Facturas")
				{
					_oComboTipoFactura.Enabled = true;
					int num = Convert.ToInt32(FACTUCERT._FactuCertConfig._Tipo_Doc);
					if (!FACTUCERT._FactuCertConfig._No_cert)
					{
						num--;
					}
					// If the combo already sits on the default position, the invoice-type handler
					// is called directly, so its control settings are applied even though the
					// index does not change.
					if (_oComboTipoFactura.SelectedIndex == num)
					{
						_oComboTipoFactura_SelectedIndexChanged(_oComboTipoFactura, new EventArgs(), toControlsOpciones);
					}
					_oComboTipoFactura.SelectedIndex = num;
				}
				else
				{
					_oComboTipoFactura.Enabled = false;
					if (toControlsOpciones.ContainsKey("chContabilizarfactur"))
					{
						((Control)toControlsOpciones["chContabilizarfactur"]).Enabled = false;
						((CheckBox)toControlsOpciones["chContabilizarfactur"]).Checked = false;
					}
					if (toControlsOpciones.ContainsKey("chFechadocigualafech"))
					{
						((Control)toControlsOpciones["chFechadocigualafech"]).Enabled = true;
					}
					if (toControlsOpciones.ContainsKey("chFechadocumento"))
					{
						((Control)toControlsOpciones["chFechadocumento"]).Enabled = true;
					}
					EnableFechaDocumentoControls(toControlsOpciones);
				}
			}
		}

		/// <summary>
		/// Resets the document date to today with a date-only format and sets whether it can be
		/// edited; it does nothing if the form has no "ewdatefecha" control.
		/// </summary>
		private void EnableFechaDocumentoControls(Dictionary<string, object> toControlsOpciones, bool enabled = true)
		{
			if (toControlsOpciones.ContainsKey("ewdatefecha"))
			{
				brinoria.objetos.ewdate obj = toControlsOpciones["ewdatefecha"] as brinoria.objetos.ewdate;
				obj.SetCustomFormat(brinoria.objetos.ewdatetimebase.TypeFormat.DATE);
				obj.Value = DateTime.Today.Date;
				obj.Enabled = enabled;
			}
		}

		/// <summary>
		/// Returns whether a series suits the selected invoice type, with the reasons as text.
		/// Non-certified invoices need a series marked as non-certified. Drafts need one that is
		/// not so marked. Certified invoices also fail on an expired withdrawal or a finished trial
		/// for the series, and each problem found adds its own text.
		/// </summary>
		private (bool, string) validarSerie(string tcSerie)
		{
			string item = string.Empty;
			bool item2 = true;
			switch (_TipoFacturaSeleccionada)
			{
			case TipoDocCrearFactura.NoCertificada:
				if (!FACTUCERT.SerieNoCertificada(tcSerie))
				{
					item = item + "La serie '" + tcSerie + "' no está marcada en su ficha como no certificable." + Environment.NewLine;
					item2 = false;
				}
				break;
			case TipoDocCrearFactura.Borrador:
				if (FACTUCERT.SerieNoCertificada(tcSerie))
				{
					item = item + "La serie '" + tcSerie + "' está marcada en su ficha como no certificable." + Environment.NewLine;
					item2 = false;
				}
				break;
			case TipoDocCrearFactura.Certificada:
			{
				if (FACTUCERT.SerieNoCertificada(tcSerie))
				{
					item = item + "La serie '" + tcSerie + "' está marcada en su ficha como no certificable." + Environment.NewLine;
					item2 = false;
				}
				string item3 = string.Empty;
				if (FACTUCERT._SerieCertificadaConBajaCaducada(tcSerie, out item3, tlPresentarMensaje: false))
				{
					item = item + item3;
					item2 = false;
				}
				if (FACTUCERT._SerieCertificadaTryBuyFinalizado(tcSerie, "", tlPresentarMensaje: false))
				{
					FACTUCERT._MensajeAddonTryBuyFinalizado(out string laMensaje);
					item += laMensaje;
					item2 = false;
				}
				break;
			}
			}
			return (item2, item);
		}

		/// <summary>
		/// Adjusts the series browser, series code, accounting check box and date controls to the
		/// newly chosen invoice type. It does nothing when the Tag holds "1", when the document is
		/// not a sales invoice, or when nothing is selected.
		/// </summary>
		private void _oComboTipoFactura_SelectedIndexChanged(object sender, EventArgs e, Dictionary<string, object> toControlsOpciones)
		{
			brinoria.objetos.ewcombobox ewcombobox = (brinoria.objetos.ewcombobox)sender;
			if (ewcombobox.Tag != null && ewcombobox.Tag is string && ewcombobox.Tag.ToString().Trim() == "1")
			{
				return;
			}
			if (_TipoDocumento != eTipoDocumento.FacturaVenta)
			{
				return;
			}
			if (ewcombobox.SelectedIndex < 0)
			{
				return;
			}
			switch (_TipoFacturaSeleccionada)
			{
			case TipoDocCrearFactura.NoCertificada:
				// Non-certified invoices browse the non-certified series, start from _Letra_Nc,
				// and leave the date and accounting options open.
				prepararBrowserTxtSerie(FACTUCERT._GetSeriesNoCertificadas());
				_oTxtSerie._Codigo = FACTUCERT._FactuCertConfig._Letra_Nc;
				if (toControlsOpciones.ContainsKey("chContabilizarfactur"))
				{
					((Control)toControlsOpciones["chContabilizarfactur"]).Enabled = true;
					((CheckBox)toControlsOpciones["chContabilizarfactur"]).Checked = true;
				}
				if (toControlsOpciones.ContainsKey("chFechadocigualafech"))
				{
					((Control)toControlsOpciones["chFechadocigualafech"]).Enabled = true;
				}
				if (toControlsOpciones.ContainsKey("chFechadocumento"))
				{
					((Control)toControlsOpciones["chFechadocumento"]).Enabled = true;
				}
				EnableFechaDocumentoControls(toControlsOpciones);
				break;
			case TipoDocCrearFactura.Borrador:
			case TipoDocCrearFactura.Certificada:
				prepararBrowserTxtSerie(FACTUCERT._GetSeriesCertificadas());
				// A code already entered for a non-certified series is cleared, because draft and
				// certified invoices cannot use it.
				if (!string.IsNullOrWhiteSpace(_oTxtSerie._Codigo) && FACTUCERT.SerieNoCertificada(_oTxtSerie._Codigo))
				{
					_oTxtSerie._Codigo = "";
				}
				// Certified invoices lock the document date to today by ticking chFechadocumento
				// and disabling both date check boxes and the date field; drafts leave them
				// editable.
				if (_TipoFacturaSeleccionada == TipoDocCrearFactura.Certificada)
				{
					if (toControlsOpciones.ContainsKey("chFechadocigualafech"))
					{
						((CheckBox)toControlsOpciones["chFechadocigualafech"]).Checked = false;
						((Control)toControlsOpciones["chFechadocigualafech"]).Enabled = false;
					}
					if (toControlsOpciones.ContainsKey("chFechadocumento"))
					{
						((CheckBox)toControlsOpciones["chFechadocumento"]).Checked = true;
						((Control)toControlsOpciones["chFechadocumento"]).Enabled = false;
						EnableFechaDocumentoControls(toControlsOpciones, false);
					}
				}
				else
				{
					if (toControlsOpciones.ContainsKey("chFechadocigualafech"))
					{
						((Control)toControlsOpciones["chFechadocigualafech"]).Enabled = true;
					}
					if (toControlsOpciones.ContainsKey("chFechadocumento"))
					{
						((Control)toControlsOpciones["chFechadocumento"]).Enabled = true;
					}
					EnableFechaDocumentoControls(toControlsOpciones);
				}
				if (toControlsOpciones.ContainsKey("chContabilizarfactur"))
				{
					((Control)toControlsOpciones["chContabilizarfactur"]).Enabled = _TipoFacturaSeleccionada == TipoDocCrearFactura.Certificada;
					((CheckBox)toControlsOpciones["chContabilizarfactur"]).Checked = _TipoFacturaSeleccionada == TipoDocCrearFactura.Certificada;
				}
				// An empty code is filled with the global wc_letra only when both global flags
				// wl_factser and wl_serfact are true.
				if (string.IsNullOrEmpty(_oTxtSerie._Codigo) && Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_factser")) && Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_serfact")))
				{
					_oTxtSerie._Codigo = brinoria.@global.EW_GLOBAL._GetVariable("wc_letra").ToString();
				}
				break;
			}
		}

		/// <summary>
		/// Browsing, maintenance and validation of the series box all end in refreshDataAfter,
		/// which re-checks the code and reloads the list.
		/// </summary>
		private void _oTxtSerie__Browser_Click_After(bool tlAceptar)
		{
			if (_TipoDocumento != eTipoDocumento.FacturaVenta)
			{
				return;
			}
			refreshDataAfter();
		}

		private void _oTxtSerie__Mante_Click_After()
		{
			if (_TipoDocumento != eTipoDocumento.FacturaVenta)
			{
				return;
			}
			refreshDataAfter();
		}

		private void _oTxtSerie__Codigo_Cambiado_Validated(object sender, bool tlOk)
		{
			if (_TipoDocumento != eTipoDocumento.FacturaVenta)
			{
				return;
			}
			refreshDataAfter();
		}

		/// <summary>
		/// Runs before a new code is accepted; a series that does not suit the selected invoice
		/// type sets tlOk to false, and its message is shown.
		/// </summary>
		private void _oTxtSerie__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
		{
			if (_TipoDocumento != eTipoDocumento.FacturaVenta)
			{
				return;
			}
			tlOk = validateCodigoSerie(tcValorCandidato);
		}

		/// <summary>
		/// Shows the name from the custom browser table for the current code. If the code is blank,
		/// no table is set or no row matches, the control's own description is kept.
		/// </summary>
		private string _oTxtSerie__Refrescar_Descripcion_Personalizada(string tcDescripcion)
		{
			if (_TipoDocumento != eTipoDocumento.FacturaVenta)
			{
				return tcDescripcion;
			}
			string text = "";
			if (!string.IsNullOrWhiteSpace(_oTxtSerie._Codigo.Trim()) && _oTxtSerie._Browser_Datatable_Personalizado != null)
			{
				text = (from loRow in _oTxtSerie._Browser_Datatable_Personalizado.AsEnumerable()
					where Convert.ToString(loRow["codigo"]).Trim() == _oTxtSerie._Codigo.Trim()
					select Convert.ToString(loRow["nombre"])).FirstOrDefault();
			}
			if (!string.IsNullOrWhiteSpace(text))
			{
				return text;
			}
			return tcDescripcion;
		}

		/// <summary>
		/// Silently clears a code that no longer suits the invoice type, then reloads the browser
		/// with the non-certified or certified series to match.
		/// </summary>
		private void refreshDataAfter()
		{
			if (_TipoDocumento != eTipoDocumento.FacturaVenta)
			{
				return;
			}
			if (!validateCodigoSerie(_oTxtSerie._Codigo, tlShowError: false))
			{
				_oTxtSerie._Codigo = "";
			}
			prepararBrowserTxtSerie((_TipoFacturaSeleccionada == TipoDocCrearFactura.NoCertificada) ? FACTUCERT._GetSeriesNoCertificadas() : FACTUCERT._GetSeriesCertificadas());
		}

		/// <summary>
		/// Setting _PrimeraVez before _Refresh makes the control reload from the newly assigned
		/// table.
		/// </summary>
		private void prepararBrowserTxtSerie(DataTable toData)
		{
			_oTxtSerie._Browser_Datatable_Personalizado = toData;
			_oTxtSerie._PrimeraVez = true;
			_oTxtSerie._Refresh();
		}

		/// <summary>
		/// Validates a candidate series code. Blank codes pass. An existing code is checked against
		/// the selected invoice type. A code that does not exist fails with the series box's own
		/// "does not exist" text, and no popup is shown here for it. The result and any message
		/// come from error.
		/// </summary>
		private bool validateCodigoSerie(string tcValorCandidato, bool tlShowError = true)
		{
			if (_TipoDocumento != eTipoDocumento.FacturaVenta)
			{
				return true;
			}
			string tcError = "";
			// A separate txtSerie instance is used only to test whether the code exists, so the
			// on-screen control is not changed by the lookup.
			brinoria.txtbox.UserControls.txtSerie txtSerie = new brinoria.txtbox.UserControls.txtSerie();
			txtSerie._Mostrar_Mensaje = tlShowError;
			if (!string.IsNullOrWhiteSpace(tcValorCandidato))
			{
				if (txtSerie._Existe_Codigo(ref tcValorCandidato, tlValidar: false))
				{
					switch (_TipoFacturaSeleccionada)
					{
					case TipoDocCrearFactura.NoCertificada:
						if (!FACTUCERT.SerieNoCertificada(tcValorCandidato))
						{
							tcError = string.Format("Tiene seleccionado crear facturas no certificadas, no se puede usar la serie {0} ya que no esta marcada como no certificada/certificada por otro software.", tcValorCandidato);
						}
						break;
					case TipoDocCrearFactura.Borrador:
					case TipoDocCrearFactura.Certificada:
					{
						// The type name goes into the message in lower case, for example
						// "certificada" from TipoDocCrearFactura.Certificada.
						string arg = ((_TipoFacturaSeleccionada == TipoDocCrearFactura.Borrador) ? TipoDocCrearFactura.Borrador.ToString().Trim().ToLower() : TipoDocCrearFactura.Certificada.ToString().Trim().ToLower());
						if (FACTUCERT.SerieNoCertificada(tcValorCandidato))
						{
							tcError = string.Format("Tiene seleccionado crear factura " + arg + ", no se puede usar la serie {0} ya que esta marcada como no certificada/certificada por otro software.", tcValorCandidato);
						}
						break;
					}
					}
				}
				else
				{
					tlShowError = false;
					tcError = _oTxtSerie._Mensaje_No_Existe;
				}
			}
			if (txtSerie._Browser_Datatable_Personalizado != null)
			{
				txtSerie._Browser_Datatable_Personalizado.DefaultView.RowFilter = "";
			}
			return error(tcError, tlShowError);
		}

		/// <summary>
		/// Any non-blank error text means failure; the warning box appears only when tlShowError is
		/// true.
		/// </summary>
		private bool error(string tcError, bool tlShowError = true)
		{
			if (!string.IsNullOrWhiteSpace(tcError))
			{
				if (tlShowError)
				{
					FUNCTIONS._MessageBox(tcError, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// The three event handlers only append their arguments; accionesPostProceso reads and
		/// formats the lists after the run.
		/// </summary>
		private void ExportadorFactuCertXML__FileRejected(CerticationFileEventArgs e)
		{
			_rechazadosCertificacion.Add(e);
		}

		private void ExportadorFactuCertXML__CertifiedFileNotFound(CerticationFileEventArgs e)
		{
			_certifiedFileNotFoundCertificacion.Add(e);
		}

		private void ExportadorFactuCertXML__MassiveSendEnded(MassiveSendEndedEventArgs e, bool lMensaje = true)
		{
			_resultadosCertificacion.Add(e);
		}
	}
}
