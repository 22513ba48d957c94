/*
 * Extends a sales invoice document with sending to SageNetwork, loading by generated number,
 * building an accounting entry generator, abandon and delete checks, electronic invoice
 * generation, navigation sort keys and the delivery total.
 * _PrepararFicherosAdjuntosEnvioSageNetwork reuses or prints a PDF through the shared _DocPrint
 * object, and its list is what _EnviarSageNetwork can pass on with the invoice. State such as
 * _cFacturaGenerada, _llRepeticionFactura and _oGeneradorFactura is shared with the base document.
 * _Abandonar_Documento clears _cFacturaGenerada, which _Load reads.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using brinoria.contabilidad;
using CallaBex.S50.SageNetwork.Negocio;
using brinoria.interficies;
using brinoria.serie;
using brinoria.botones.UserControls;
using brinoria.functions;
using brinoria.db;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.docsven.Forms;
using brinoria.lote.Clases;
using brinoria.objetos;
using brinoria.cliente;
using brinoria.docventatpv;

namespace brinoria.docsven
{
    public partial class obveVanFRA : Docsven.obveVan<obveVanCabFRA, obveVanLinFRA, obveVanPieFRA>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IDocumentoMarcas, IGridPlanesAnaliticos
    {
        #region Variables protegidas
        #endregion

        #region Variables privadas
        #endregion

        #region Eventos y metodos públicos

        /// <summary>
        /// Returns a one-element list with the invoice PDF path, or null when no file exists at the
        /// end. A PDF already exported by the print object, or the electronic invoice PDF at the
        /// standard export path, is reused only if it was created and last written today. Otherwise
        /// the print object is reconfigured and printed to produce a new PDF.
        /// </summary>
        public override List<SageNetworkFicheroAdjuntar> _PrepararFicherosAdjuntosEnvioSageNetwork(string tcIdioma = null, string tcTemplate = null)
        {
            bool lExisteDocumentoFacturaAMandar = false;
            bool lExpotadaFactura = false;
            bool lHayDocumentoParaMandar = false;
            string lcRutaDocumentoFactura = string.Empty;
            string lcRutaFacturaExportada = string.Empty;
            string lcRutaDocumentoFacturaAMandar = string.Empty;
            string lcFormato = string.Empty;
            string lcFicheroFactura = string.Empty;
            string lcRutaFicheroFacturaOrigen = string.Empty;

            string lcDir_Despesa = EW_GLOBAL._Ruta_Exportacion_Docs();
            lcFormato = "Pdf";
            // Spaces are removed and slashes become underscores, so invoice "A 12/3" gives
            // "FAA12_3.pdf" under the export folder's "Pdf" subfolder.
            lcFicheroFactura = "FA" + this._Cabecera._Factura.Replace(" ", "").Replace("/", "_") + "." + "pdf";
            lcRutaDocumentoFactura = System.IO.Path.Combine(lcDir_Despesa, lcFormato, lcFicheroFactura);
            DocPrintVentaFRA impresion = this._DocPrint as DocPrintVentaFRA;
            // Exportacion archivo
            lExpotadaFactura = impresion._Exportar && impresion._Formato_exportacion == DocPrint.eFormato_exportacion.Pdf
                               && !string.IsNullOrWhiteSpace(impresion._Ruta_Fichero) && File.Exists(impresion._Ruta_Fichero);
            if (lExpotadaFactura)
            {
                lcRutaFacturaExportada = impresion._Ruta_Fichero;
            }

            // Mirar si exite la factura de ventas en PDF
            if (!lExpotadaFactura) // Si ya me la han exportado no es preciso que vuelva a mirar
            {
                lcRutaFicheroFacturaOrigen = lcRutaDocumentoFactura;
                // The standard path is used only if the company has electronic invoicing and this
                // document's data asks for an emailed attachment in PDF format.
                if (EW_GLOBAL._Empresa._EFactura)
                {
                    if (this._DatosFraElectronicaDoc != null && this._DatosFraElectronicaDoc._EnviarFraElectrEmail && this._DatosFraElectronicaDoc._AdjuntarPdfXlsHtmlXmlEnEmail )
                    {
                        if (this._DatosFraElectronicaDoc._FormatoFicheroFraAdjuntar == ewTiposExportacion.PDF)
						{
                            if (File.Exists(lcRutaFicheroFacturaOrigen))
                            {
                                lcRutaDocumentoFacturaAMandar = lcRutaFicheroFacturaOrigen;
                                lExisteDocumentoFacturaAMandar = true;
                            }
                        }
					}
				}
			}
            lHayDocumentoParaMandar = lExpotadaFactura || lExisteDocumentoFacturaAMandar;
            if (lHayDocumentoParaMandar)
            {
                lcRutaFacturaExportada = string.IsNullOrWhiteSpace(lcRutaFacturaExportada) ? lcRutaDocumentoFacturaAMandar : lcRutaFacturaExportada;
                if (!string.IsNullOrWhiteSpace(lcRutaFacturaExportada))
                {
                    FileInfo lFileInfo = new FileInfo(lcRutaFacturaExportada);
                    DateTime lFechaCreacion = lFileInfo.CreationTime;
                    DateTime lFechaModif = lFileInfo.LastWriteTime;

                    // Both dates must be today. For example, a file created yesterday and modified
                    // today fails, so the PDF is printed again.
                    if (lFechaCreacion.Date != DateTime.Today.Date || lFechaModif.Date != DateTime.Today.Date)
                    {
                        lHayDocumentoParaMandar = false;
                    }
                }
            }
            // When nothing was found, the new PDF is written to the standard export path built
            // above.
            lcRutaFacturaExportada = string.IsNullOrWhiteSpace(lcRutaFacturaExportada) ? lcRutaDocumentoFactura : lcRutaFacturaExportada;
            if (!lHayDocumentoParaMandar)
            {
                // Si el modelo de la factura habia exportado tiene un idioma y una plantilla distintas hay que actualizarlos para la exportación
                if (!string.IsNullOrWhiteSpace(tcIdioma) && !string.IsNullOrWhiteSpace(tcTemplate))
                {
                    impresion._Idioma = tcIdioma;
                    impresion._Template = tcTemplate;
                }

                // Print settings are changed on the shared print object, so later prints through
                // _DocPrint keep exporting to this path with no email recipient and no copy mark.
                impresion._Exportar = true;
                impresion._Formato_exportacion = DocPrint.eFormato_exportacion.Pdf;
                impresion._Ruta_Fichero = lcRutaFacturaExportada;
                impresion._Destinatario_Email = string.Empty;
                impresion._ImprimirMarcaCopia = false;

                // The export subfolder is created first so that printing to the path can write the
                // file.
                string lcDirectorio = Path.GetDirectoryName(lcRutaFacturaExportada);
                if (!Directory.Exists(lcDirectorio))
                {
                    Directory.CreateDirectory(lcDirectorio);
                }

                impresion._Print();
            }

            List<SageNetworkFicheroAdjuntar> lstFicherosAdjuntar = null;
            // The file must exist after printing; if printing produced nothing, the caller gets
            // null rather than an empty list.
            if (!string.IsNullOrWhiteSpace(lcRutaFacturaExportada) && File.Exists(lcRutaFacturaExportada))
            {
                lstFicherosAdjuntar = new List<SageNetworkFicheroAdjuntar>();
                // _DeleteAfterZipBuild is true only for a PDF generated here, so a reused export
                // is left on disk.
                lstFicherosAdjuntar.Add(new SageNetworkFicheroAdjuntar
                {
                    _FilePath = lcRutaFacturaExportada,
                    _DeleteAfterZipBuild = !lHayDocumentoParaMandar
                });
            }
            return lstFicherosAdjuntar;
        }

        /// <summary>
        /// Does nothing unless SageNetwork is enabled for the document and the company is connected
        /// and synchronised; otherwise it sends the company, invoice number, send type and
        /// attachments.
        /// </summary>
        public override void _EnviarSageNetwork(Int32 tnTipoSageConnect, List<SageNetworkFicheroAdjuntar> tlstFicherosAdjuntar = null)
        {
            if (!this._lSageNetwork || !this.empresaConectadaSincronizadaSageNetwork())
            {
                return;
            }
            CallaBex.S50.SageNetwork.Negocio.SageNetworkSincroControler.Instance.Methods.SendSalesInvoice(this._Empresa, this._Cabecera._Factura, tnTipoSageConnect, tlstFicherosAdjuntar);
        }

        /// <summary>
        /// Unlike sending, this checks only the SageNetwork flag and not the company's
        /// synchronisation.
        /// </summary>
        public override void _EnviarAnulacionSageNetwork(string tcEmpresa, string tcNumero, string tcLetra, string tcErpKey)
        {
            if (!this._lSageNetwork)
            {
                return;
            }
            // The identifier is letter followed by number; with letter "A" and number "123" it
            // sends "A123".
            CallaBex.S50.SageNetwork.Negocio.SageNetworkSincroControler.Instance.Methods.SendCancellationSalesInvoice(tcEmpresa, tcLetra+tcNumero, tcErpKey);
        }

        /// <summary>
        /// Cargar registro
        /// </summary>
        /// <returns></returns>
        public override bool _Load()
        {
            // Se ha generado la factura buscarla
            if (!string.IsNullOrEmpty(this._cFacturaGenerada?.Trim()))
            {
                // With both series flags on, the first two characters are the letter. For example,
                // "AB000123" loads letter "AB" and number "000123"; otherwise the whole value is
                // the number.
                if (this._ll_SerFact && this._ll_FactSer)
                {
                    this._Letra = this._cFacturaGenerada.Substring(0, 2);
                    this._Numero = this._cFacturaGenerada.Substring(2);
                }
                else
                {
                    this._Numero = this._cFacturaGenerada;
                }
            }

            return base._Load();
        }

		/// <summary>
		/// Configures and returns an AsientosFacturasVentaGenerador for the current invoice by
		/// running the invoicing-from-delivery-notes setup in repetition mode. Returns null after
		/// logging when any step throws.
		/// </summary>
		public AsientosFacturasVentaGenerador _ObtenerObjetoGeneradorAsientosFactura()
		{
			AsientosFacturasVentaGenerador loGeneradorFacturaVenta = null;
			bool llRepeticionFactura = this._llRepeticionFactura;
			try
			{
				string lcFactura = this._Cabecera._Factura;

				List<string> lstAlbaranes = new List<string>();
				// Each delivery note key is built as number followed by letter.
				foreach (string vlcClave in this._dicAlbaranes.Keys)
				{
					lstAlbaranes.Add(this._dicAlbaranes[vlcClave]._Numero + this._dicAlbaranes[vlcClave]._Letra);
				}
				// Repetition mode is switched on only for the configuration call; its previous
				// value is restored on both success and failure.
				this._llRepeticionFactura = true;
				loGeneradorFacturaVenta = new AsientosFacturasVentaGenerador();
				this._oGeneradorFactura = loGeneradorFacturaVenta;
				this._oGeneradorFactura._Error_Message = "";
				// The generator is told not to recalculate totals, so the invoice's existing
				// totals are kept.
				this._oGeneradorFactura._NoRecalcularTotales = true;
				this.Obtener_Datos_Retencion_FraExist();
				this.FacturarAlbaranes_ConfigurarGenerador(lstAlbaranes, ref lcFactura, false, null, "");
				this._llRepeticionFactura = llRepeticionFactura;
				// Only the field is cleared; the local reference still holds the configured
				// generator returned to the caller.
				this._oGeneradorFactura = null;
				// Resetear variables
				(this._RepefacCondiRetencion as Dictionary<string, object>).Clear();
			}
			catch (Exception ex)
			{
				DB.Registrar_Error(ex);
				this._llRepeticionFactura = llRepeticionFactura;
				this._oGeneradorFactura = null;
				loGeneradorFacturaVenta = null;
			}
			return loGeneradorFacturaVenta;
		}
		#endregion

		#region Eventos y metodos protegidos

		/// <summary>
		/// Mensaje y datos actualiar pestaña factura dependiendo de la situacion del campo "contabilidad"
		/// </summary>
		private void MensajeFacturaContabilidad()
		{
			// Looks for forecast rows in the common previ_cl table for this company and invoice in
			// the year held in the global "wc_any". If any exist, it sets a message requiring
			// their deletion first. Otherwise it keeps an existing error message or, if there is
			// none, says the invoice was generated from accounting.
			DataTable ldtDatos = new DataTable();
			if (DB.SQLExec("Select factura, asi" +
                "   From " + DB.SQLDatabase("comunes", "previ_cl") +
                " Where empresa = " + DB.SQLString(this._Empresa) +
                "  and factura = " + DB.SQLString(this._Cabecera._Factura) +
                "  and periodo = " + DB.SQLString(Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any"))), ref ldtDatos) == true && ldtDatos.Rows.Count > 0)
			{
				this._Mensaje_Error = "Para contabilizar la factura se tienen que borrar previamente las previsiones de dicha factura.";
			}
			else
			{
				if (!string.IsNullOrWhiteSpace(this._Mensaje_Error))
				{
					FUNCTIONS._DisposeDatatable(ref ldtDatos);
					return;
				}
				this._Mensaje_Error = "La factura " + this._Cabecera._Factura.Trim() + " se ha generado desde contabilidad.";
			}
			FUNCTIONS._DisposeDatatable(ref ldtDatos);
		}

		public bool _Contiene_Series()
		{
			// An empty document reports no series without asking the series helper; the lot check
			// below has no such shortcut.
			if (this._Documento_Vacio())
			{
				return false;
			}
			return ExtensionesSerie.__Contiene_Series_Factura(this);
		}

		public bool _Contiene_Lotes()
		{
			return ExtensionesLote.__Contiene_Lotes_Factura(this);
		}
		/// <summary>
		/// Mostrar grid de vencimientos
		/// </summary>
		public void _Show_Vencimientos()
		{
			frmVencimientos form = new frmVencimientos(this, false, this._ContabilizarCobro, null);

			form.ShowDialog();

			// After the dialog closes, the bank number of the first due date is applied to the
			// delivery notes and the header.
			if (form._Vencimientos.Count() > 0)
			{
				// Asigna el banco del primer vencimiento a la factura y a los albaranes asociados
				int liBanco = form._Vencimientos[0]._Num_Banco;
				// The current header bank is passed as the old value, which is why this call comes
				// before the header is changed.
				this.Actualitzar_Banco_Albaranes(this._Cabecera._Banc_Cli, liBanco);
				if (liBanco != this._Cabecera._Banc_Cli)
				{
					this._Cabecera._Banc_Cli = liBanco;
				}
			}
		}

		public override bool _Comprobaciones_Antes_Delete_Documento(bool tlPreguntaBorrar = true)
		{
			// The base checks always run without the delete question, whatever the argument. The
			// invoice checks run only if the base checks pass.
			return base._Comprobaciones_Antes_Delete_Documento(false) && this.Comprobaciones_Factura(true, false);
		}

		/// <summary>
		/// Función para el abandono del documento
		/// </summary>
		/// <returns></returns>
		public override bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
		{
            // Validation is skipped for read-only or empty documents, or when the caller asks to
            // skip it. A failed validation keeps the document open.
            if (!_Solo_Lectura && !_Documento_Vacio() && !tbNoValidarDocumento && !_Es_Valido(tlSalirDocumento))
            {
                return false;
            }

            if (!_Solo_Lectura && this.DocumentoPendienteContabilizar())
            {
                if (this._MessageBox("Los cambios realizados en la factura de venta no han sido contabilizados." + Environment.NewLine + Environment.NewLine +
                    "¿Desea abandonar la factura de venta actual?",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    return false;
                }
                // Choosing to abandon discards the pending list of delivery notes to update.
                this.lstAlbaranesActualiza.Clear();
            }

            // The generated invoice number is cleared so that a later _Load does not reopen it.
            this._cFacturaGenerada = "";

            return base._Abandonar_Documento(tbNoValidarDocumento, tlSalirDocumento);
        }

		public bool _DocumentoPendienteContabilizar()
		{
            if (this.DocumentoPendienteContabilizar())
            {
                this._MessageBox("La factura de venta no está contabilizada.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return true;
            }
            return false;
        }

		public string _FirmarFacturaAutomatico()
		{
			// The question flag is also true here, so the wizard is still shown, but it is opened
			// in forced automatic mode.
			return this._FirmarFactura(true, true);
		}

		public string _FirmarFactura(bool tlPregunta = true)
		{
			return this._FirmarFactura(tlPregunta, false);
		}

		public string _FirmarFactura(bool tlPregunta, bool tlForzarAutomatico)
		{
			string lcRuta = string.Empty;

			// Returns an empty string when electronic invoice generation is not allowed for this
			// document.
			if (!_Validar_Puedo_Generar_Factura_Electronica())
            {
				return lcRuta;
			}

			if (tlPregunta)
			{
                brinoria.cliente.Forms.frmAsistenteEFactura frmAsistente = new brinoria.cliente.Forms.frmAsistenteEFactura(this, tlForzarAutomatico);
                frmAsistente._ShowDialog();
                // In wizard mode the result is whatever path the wizard reports.
                lcRuta = frmAsistente._Ruta;
            }
            else
            {
				// Generar, sin preguntar, factura eletrónica XML y no firmar
				FirmaElectronica loFirEle = new FirmaElectronica(this);
				// The silent path only generates the XML; no signing step is run.
				lcRuta = loFirEle._Generar_XML();

				System.Console.WriteLine("Ruta fichero xml: " + lcRuta);

				if (string.IsNullOrEmpty(lcRuta) || File.Exists(lcRuta))
				{
					// Any generator error is copied into _Mensaje_Error and written to the
					// console.
					if (!string.IsNullOrWhiteSpace(loFirEle._Error_Message))
					{
						this._Mensaje_Error = loFirEle._Error_Message;
						System.Console.WriteLine(this._Mensaje_Error);
					}
				}
			}

			// Callers get either an existing file path or an empty string, never a path to a
			// missing file.
			if (string.IsNullOrEmpty(lcRuta) || !File.Exists(lcRuta))
			{
				return string.Empty;
			}
			return lcRuta;
		}

		public bool _ExisteFacturaElectronica()
		{
			string lcFichero = String.Empty;
			bool llFicheroFirmado = false;

			return this._ExisteFacturaElectronica(ref lcFichero, ref llFicheroFirmado);
		}

		public bool _ExisteFacturaElectronica(ref string tcFichero, ref bool tlFicheroFirmado)
		{
			// The header does the check and fills in the file name and whether that file is
			// signed.
			return this._Cabecera._ComprovacionExisteFacturaElectronica(ref tcFichero, ref tlFicheroFirmado);
		}

		/// <summary>
		/// Configurar orden navegación
		/// </summary>
		/// <param name="_Documento"></param>
		/// <param name="_Factura"></param>
		/// <param name="_Cuenta"></param>
		public override void _NavegacionOrdenConfiguracion(_NavegacionOrdenCampo _Documento, _NavegacionOrdenCampo _Factura, _NavegacionOrdenCampo _Cuenta)
		{
			// The base setup runs first; afterwards the document-number field is hidden and the
			// invoice field is shown and made active.
			base._NavegacionOrdenConfiguracion(_Documento, _Factura, _Cuenta);

			_Documento._Visible = false;
			_Factura._Visible = true;
			_Factura._Activo = true;

			// With both series flags on, the sort keys put the two-character letter prefix of the
			// invoice before the full invoice value.
			if (this._ll_FactSer && this._ll_SerFact)
			{
				_Factura._AliasCamp = "C.Empresa, Left(C.Factura; 2), C.Factura";
				_Cuenta._AliasCamp = "C.Empresa, C.Cliente, Left(C.Factura; 2), C.Factura";
			}
			else
			{
				_Factura._AliasCamp = "C.Empresa, C.Factura";
				_Cuenta._AliasCamp = "C.Empresa, C.Cliente, C.Factura";
			}
		}

		/// <summary>
		/// Devuelve el total de las entrega de la factura
		/// </summary>
		/// <returns>Total de la entrega de la factura</returns>
		public decimal Total_Entregas_Factura()
		{
			// Adds up importediv over all ENTREGAS rows of this company's delivery notes whose
			// factura equals letter plus number. For example, entries of 50 and 25.5 give 75.5; a
			// failed query or no rows gives 0.
			decimal lTotal = 0;
			DataTable Datos = new DataTable();
			if (DB.SQLExec("Select e.* " +
                 " From " + DB.SQLDatabase(this._EjercicioDB, "C_ALBVEN") + " c " +
                 " Inner Join " + DB.SQLDatabase(this._EjercicioDB, "ENTREGAS") + " e ON c.empresa = e.empresa and c.numero = e.albaran and c.letra = e.letra " +
                 " Where c.empresa = " + DB.SQLString(this._Empresa) +
                 " And c.factura = " + DB.SQLString(this._Letra + this._Numero), ref Datos) == true && Datos.Rows.Count > 0)
			{
				lTotal = Convert.ToDecimal(Datos.Compute("Sum(importediv)", ""));
			}
			FUNCTIONS._DisposeDatatable(ref Datos);
			return lTotal;
		}
        /// <summary>
        /// Comprobar si la factura está cobrada o pagada
        /// </summary>
        /// <returns></returns>
        public override bool _Documento_CobradoOPagado(bool tlMensajes = false)
        {
            // The header decides whether the invoice is collected or paid, and shows messages only
            // when asked.
            return this._Cabecera._DocumentoCobradoPagado(tlMensajes);
        }

		#endregion
	}
}
