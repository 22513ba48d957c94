/*
 * Extends the point-of-sale sales document with database lookups, addon dispatch, printing and
 * report data. The lookups find delivery notes linked to an invoice, parked tickets, and payment
 * and voucher totals for the current ticket. Each lookup builds SQL from the document's company,
 * number and letter, or from global session variables, and returns a DataTable, a row list or a
 * sum. The addon dispatchers walk the shared _Addons dictionary and pass each extension the
 * before/after phase before calling its hook. Printing hands a positional parameter array to a VFP
 * form and can save the header afterwards. The Sage Reports overrides first take the base filters
 * or data, then append outstanding order lines and work-certificate data.
 */
#region Importación de librerías utilizadas
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using System.Media;
using brinoria.db;
using brinoria.docsven;
using brinoria.@global;
using brinoria.cliente;
using brinoria.functions;
using brinoria.interficies;
using brinoria.netvfp;
using brinoria.ewbase;
using brinoria.botones.UserControls;
#endregion

/// <summary>
/// Responsable de gestionar la funcionalidad de documento de venta asociada a un TPV.
/// </summary>
namespace brinoria.docventatpv
{

    #region Documento TPV

    /// <summary>
    /// Clase responsable de gestionar la lógica del documento de venta que se genera en un terminal TPV.
    /// </summary>
    public partial class obveVanTPV : Docsven.obveVan<obveVanCabTPV, obveVanLinTPV, obveVanPieTPV>, 
                                         IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider,
                                         IDocumentoImprimibleVFP,
                                         IMarcaImpreso, IDocumentoMarcas
    {
#region Propiedades

        /// <summary>
        /// Returns the delivery notes of the current company whose factura column matches
        /// tcFactura, as rows with company, letter, number and date. A null or empty invoice skips
        /// the query and gives an empty list. The invoice is trimmed and then right-aligned to 10
        /// characters, so "123" is sought as seven spaces followed by "123". An empty list also
        /// results when the query fails or finds nothing.
        /// </summary>
        public List<DataRow> _Numero_Albaranes_Factura(string tcFactura)
        {
            DataTable ldt_DataTable = new DataTable();
            List<DataRow> llst_DataRow = new List<DataRow>();

            if (!String.IsNullOrEmpty(tcFactura))
            {
                tcFactura = tcFactura.Trim().PadLeft(10);

                if (DB.SQLExec("SELECT empresa,letra,numero,fecha FROM " + brinoria.db.DB.SQLDatabase("C_ALBVEN") +
                            " WHERE empresa= " + brinoria.db.DB.SQLString(_Empresa) +
                            " and factura= " + DB.SQLString(tcFactura) + " ", ref ldt_DataTable) &&
                    ldt_DataTable.Rows.Count > 0)
                {
                    llst_DataRow = ldt_DataTable.AsEnumerable().ToList();
                }

                ldt_DataTable = null;
            }

            FUNCTIONS._DisposeDatatable(ref ldt_DataTable);
            return llst_DataRow;
        }


        /// <summary>
        /// Lists the parked tickets of the session's company and fiscal year, one row per ticket.
        /// Each row sums the IVA-inclusive line amounts and the currency amounts over D_ALBVEN. It
        /// joins the TPV header (A) with the management header (B), its lines (D) and the currency
        /// table (C). tcOperario narrows the result to one operator when it is not blank.
        /// </summary>
        public DataTable _Tiquets_Aparcados(string tcOperario = "")
        {
            DataTable ldt_TiqAp = new DataTable();
            string lcSQLAux;
            // The moneda column is the trimmed currency name followed by the symbol in brackets,
            // or by the abbreviation when there is no symbol, or by nothing when neither is set.
            // For example, name "Euro" with symbol "€" gives "Euro (€)".
            string lcSelectFields = "RTRIM(LTRIM(c.nombre)) + (case when c.SIMBOLO <> '' then ' (' + RTRIM(LTRIM(c.SIMBOLO)) + ')' else (case when c.ABREV <> '' then ' (' + RTRIM(LTRIM(c.ABREV)) + ')' else '' end) end) AS moneda, max(c.CODIGO) as codigo_divisa, SUM(d.IMPDIVIVA) as IMPDIVIVA";
            lcSQLAux = " Select A.LETRA, A.NUMERO ,B.FECHA, B.OPERARIO, Sum(D.IMPORTEIVA) AS IMPORTEIVA, C.GRANTOTAL, " + lcSelectFields +
                       " From " + DB.SQLDatabase("TPV", "C_ALBVEN") + " A " +
                       " Inner Join " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " B On A.EMPRESA = B.EMPRESA And A.NUMERO = B.NUMERO And A.LETRA = B.LETRA " +
                       " Inner Join " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " D On D.EMPRESA = B.EMPRESA And D.NUMERO = B.NUMERO And D.LETRA = B.LETRA " +
                       " Inner Join " + DB.SQLDatabase("GESTION", "MONEDA") + " C On B.DIVISA = C.CODIGO " +
                       " Where A.APARCADO = " + DB.SQLString(true) +
                       " And A.EMPRESA = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))) +
                       " And A.EJERCICIO = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")));

            if (!string.IsNullOrWhiteSpace(tcOperario))
            {
                lcSQLAux += " And B.OPERARIO=" + DB.SQLString(tcOperario);
            }

            // The wl_tick_caja session flag restricts the list to tickets of the current till,
            // taken from wc_cajatpv.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_tick_caja")))
            {
                lcSQLAux += "AND A.CAJA=" + DB.SQLString(EW_GLOBAL._GetVariable("wc_cajatpv"));
            }

            // Every selected column that is not aggregated is listed in the grouping, so the SUMs
            // are taken per ticket header.
            lcSQLAux += " Group By A.EMPRESA, A.NUMERO, A.LETRA,B.FECHA, B.OPERARIO, C.GRANTOTAL, C.SIMBOLO, c.ABREV, c.NOMBRE ";

            lcSQLAux += " Order By A.NUMERO, B.FECHA";

            DB.SQLExec(lcSQLAux, ref ldt_TiqAp);

            return ldt_TiqAp;
        }
        #endregion

        /// <summary>
        /// Función que determina si el documento de entregas a cuenta de cliente esta facturado
        /// </summary>
        /// <returns></returns>
        public bool _EsFacturaEntregaACuentaCliente()
        {
            // A header with a blank invoice can't be found by invoice, so the query is skipped and
            // the method returns false.
            if (String.IsNullOrWhiteSpace(_Cabecera._Factura))
                return false;

            DataTable ldt_DataTable = new DataTable();

            // The document counts as invoiced when any row of entre_cl for this company carries
            // the header's invoice number. Only the row count is used, not the selected columns.
            DB.SQLExec("select empresa, cliente, fecha, entrega from " + brinoria.db.DB.SQLDatabase("gestion", "entre_cl") + " where empresa=" + DB.SQLString(_Empresa) +
                        " and factura=" + DB.SQLString(_Cabecera._Factura), ref ldt_DataTable);

            if (ldt_DataTable.Rows.Count > 0)
            {
                FUNCTIONS._DisposeDatatable(ldt_DataTable);
                return true;
            }

            FUNCTIONS._DisposeDatatable(ldt_DataTable);
            return false;
        }


        /// <summary>
        /// Calcula el total de los cobros de un ticket
        /// </summary>
        /// <returns></returns>
        public decimal _TotalCobros()
        {
            DataTable ldt_TotalCobros = new DataTable();

            // Delegates to the ref overload and then disposes the table it filled, so callers that
            // need only the amount don't have to own the table.
            decimal ldTotalCobros = _TotalCobros(ref ldt_TotalCobros);

            FUNCTIONS._DisposeDatatable(ref ldt_TotalCobros);

            return ldTotalCobros;
        }

        /// <summary>
        /// Calcula el total de los cobros de un ticket
        /// </summary>
        /// <returns></returns>
        public decimal _TotalCobros(ref DataTable tdtTotalCobros)
        {
            // The caller owns tdtTotalCobros: this overload fills it and leaves it undisposed.
            // Only ticket movements of tipo 1 or 2 for this year, company, number and letter are
            // counted. The result stays 0 when the query fails or returns no rows.
            decimal ldTotalCobros = 0;

            if (DB.SQLExec("Select *  From " + brinoria.db.DB.SQLDatabase("TPV", "TIKETS") + " Where ejercicio = " + DB.SQLString(_lc_Any, 15) + " And empresa = " + DB.SQLString(_Empresa) +
                         " And numero = " + DB.SQLString(_Numero, 10, ' ', true) + "And letra = " + DB.SQLString(_Letra) + " And (tipo = " + DB.SQLString(1) + "or tipo = " + DB.SQLString(2) + ")", ref tdtTotalCobros) &&
                 tdtTotalCobros.Rows.Count > 0)
            {
                // Net amount collected is the sum of amounts handed over minus the sum of change
                // returned. For example, rows with entrega 50 and 20 and cambio_e 5 and 0 give 70
                // - 5 = 65.
                ldTotalCobros =  Convert.ToDecimal(tdtTotalCobros.Compute("Sum(entrega)-Sum(cambio_e)", ""));
            }


            return ldTotalCobros;
        }

        /// <summary>
        /// Calcula el total de los vales de un ticket
        /// </summary>
        /// <returns></returns>
        public decimal _TotalVales()
        {
            decimal ldTotalVales = 0;

            DataTable ldt_TotalVales = new DataTable();

            // Vouchers are matched by ticket number and letter. Only rows with an empty empresa2
            // are summed, so vouchers carrying a second company are left out of the total.
            if (DB.SQLExec("Select *  From " + brinoria.db.DB.SQLDatabase("TPV", "VALES") + " Where ejercicio = " + DB.SQLString(_lc_Any, 15) + " And empresa = " + DB.SQLString(_Empresa) +
                         " And ticket = " + DB.SQLString(_Numero, 10, ' ', true) + "And letra = " + DB.SQLString(_Letra) + " And (empresa2 = '' )", ref ldt_TotalVales) &&
                 ldt_TotalVales.Rows.Count > 0)
            {
                // The total is the sum of importe over the matching rows, and stays 0 when nothing
                // is found.
                ldTotalVales = Convert.ToDecimal(ldt_TotalVales.Compute("Sum(importe)", ""));
            }

            FUNCTIONS._DisposeDatatable(ref ldt_TotalVales);

            return ldTotalVales;
        }

        /// <summary>
        /// Establece el criterio es cuanto a la reducción de las líneas  duplicadas.
        /// </summary>
        /// <param name="toLinea">Entrada: Instancia de la línea de origen.</param>
        /// <param name="toLineaNueva">Entrada: Instancia de la línea de destino.</param>
        /// <remarks>Se anula la línea original cuando la línea está asociada a Series o Lotes.</remarks>
        protected override void _Duplicar_Linea_Establecer_Unidades(obveVanLinTPV toLinea, obveVanLinTPV toLineaNueva)
        {
            //Si la línea de origen está asociada a Series o Lotes, se anula la línea original.
            if (toLinea._UsaSeries || toLinea._UsaLotes)
            {
                // Lines with serial numbers or lots skip the base unit handling entirely. The
                // original line is cancelled against the new one, and the method returns without
                // calling base.
                toLinea.__Anular_Linea(toLineaNueva);
                return;
            }

            base._Duplicar_Linea_Establecer_Unidades(toLinea, toLineaNueva);
        }


        /// <summary>
        /// Determina si el documento debe ser editable o de solo lectura.
        /// </summary>
        /// <returns>Devuelve si el documento debe mostrarse en modo solo lectura.</returns>
        protected override bool _Validar_Solo_Lectura()
        {
            //Corregir si tiene fecha exportación.
            if (_Cabecera._Exportar != null && _Cabecera._Exportar != new DateTime(1899, 1, 1) && _oCabecera._Tipo_Doc == (int)ewDocigo.eTIPODOC.tk && string.IsNullOrWhiteSpace(_Cabecera._Factura))
                _Cabecera._Exportar = new DateTime(1899, 1, 1);

            // The _Solo_Lectura_disabled flag overrides every other rule and keeps the document
            // editable.
            if (_Solo_Lectura_disabled)
                return false;

            return base._Validar_Solo_Lectura();
        }
        
        /// <summary>
        /// Configura el orden de navegación de los registros.
        /// </summary>
        /// <param name="_Documento"></param>
        /// <param name="_Factura"></param>
        /// <param name="_Cuenta"></param>
        public override void _NavegacionOrdenConfiguracion(_NavegacionOrdenCampo _Documento, _NavegacionOrdenCampo _Factura, _NavegacionOrdenCampo _Cuenta)
        {
            base._NavegacionOrdenConfiguracion(_Documento, _Factura, _Cuenta);
            // The invoice field is forced visible after the base configuration, so base settings
            // can't hide it for this document.
            _Factura._Visible = true;
        }

        /// <summary>
        /// Muestra un mensaje si el perfil esta configurado con métodos de pago que usan dispositivos tipo display.
        /// </summary>
        private void _Notificar_falta_de_display()
        {
            // The message is shown only when the document is linked to a form (_LinkForm);
            // otherwise the call has no effect.
            if (_LinkForm) _MessageBox("Este perfil tiene activado el uso de display. " + Environment.NewLine + "Se requiere información al respecto en el apartado 'Configuración del terminal'",
                                       MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
        }

        /// <summary>
        /// Reproduce el sonido asociado al artículo inexistente.
        /// </summary>
        /// <returns>
        /// true: Continúa con la búsqueda del componente por parte del expedidor.
        /// false: No se debe continuar con la búsqueda del componente por parte del expedidor.
        /// </returns>
        public override bool _ReproducirSonidoArticuloInexistente()
        {
            // When the base implementation returns false, no sound or message is produced here,
            // and the method still returns true so the search goes on. Every path of this override
            // returns true; playback problems show up only as messages.
            if (!base._ReproducirSonidoArticuloInexistente())
                return true;

            bool llAvisoArticuloNoExiste = EW_GLOBAL._Empresa._ConfigTPV._AvisoArticuloNoExiste;
            string lcSoundFile = EW_GLOBAL._Empresa._ConfigTPV._FicheroAviso.Trim();

            // With the warning turned off in the terminal configuration, nothing is played or
            // shown.
            if (llAvisoArticuloNoExiste)
            {
                if (string.IsNullOrWhiteSpace(lcSoundFile))
                {
                    // A warning is configured but no sound file is set, so a text message takes
                    // the place of the sound.
                    _MessageBox("El artículo no existe.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return true;
                }

                if (!File.Exists(lcSoundFile))
                {
                    _MessageBox("No se encuentra el fichero a reproducir.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return true;
                }
                try
                {
                    // The extension is compared in lower case, so ".MP3" also goes to
                    // FUNCTIONS.PlaySound. Every other extension is handed to SoundPlayer, which
                    // plays WAV data and starts playback without waiting for it to end.
                    if (Path.GetExtension(lcSoundFile.ToLower()) == ".mp3")
                    {
                        FUNCTIONS.PlaySound(lcSoundFile);
                    }
                    else
                    {
                        SoundPlayer lSonido = new SoundPlayer(lcSoundFile);
                        lSonido.Play();
                    }
                }
                catch (Exception ex)
                {
                    // Any playback failure, such as a file SoundPlayer can't read, is logged and
                    // reported to the user instead of being passed up.
                    DB.Registrar_Error(ex);

                    _MessageBox("No se puede reproducir el fichero. Es necesario cambiar el fichero de sonido.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }

            return true;
        }

        public override Docsven.IDocVenta<obveVanCabTPV, obveVanLinTPV, obveVanPieTPV> _NuevaInstanciaDocumento()
        {
            // Factory used by the generic base class whenever it needs a fresh document of this
            // same concrete type.
            return new obveVanTPV();
        }

        /// <summary>
        /// Actualiza el cliente en los asientos de las entregas a cuenta del documento.
        /// </summary>
        /// <param name="tcClienteAnterior">Cuenta cliente anterior.</param>
        /// <param name="tcClienteNuevo">Cuenta cliente nueva.</param>
        /// <returns></returns>
        public override bool _ActualizarClienteEntregas(string tcClienteAnterior, string tcClienteNuevo)
        {
            DataTable ldt_DataTable = new DataTable();

            // The && makes the journal-entry update run only when the query succeeded. The entries
            // come from the asi column of entregas rows that match this company, number and
            // letter. The result is false if either step fails.
            bool lbResultado = DB.SQLExec("SELECT asi FROM " + brinoria.db.DB.SQLDatabase("gestion", "entregas") +
                                        " WHERE empresa=" + DB.SQLString(_Empresa) +
                                        " AND albaran =" + DB.SQLString(_Numero) +
                                        " AND letra=" + DB.SQLString(_Letra), ref ldt_DataTable) &&
                               _ActualizarAsientosEntregas(ldt_DataTable, tcClienteAnterior, tcClienteNuevo);

            FUNCTIONS._DisposeDatatable(ref ldt_DataTable);

            return lbResultado;
        }

        /// <summary>
        /// Método responsable de generar un documento a partir de otro. Se genera un abono del documento actual.
        /// </summary>
        /// <returns>Referencia al nuevo documento generado.</returns>
        public obveVanTPV _AbonarTicket()
        {
            // The addon parameters that AbonarTicket returns are discarded here. Only the new
            // credit-note document is passed back to the caller.
            Dictionary<string, object> toAddons_Parameters = null;

            //Generar abono.
            return AbonarTicket(out toAddons_Parameters, false, true, false, null);
        }

        /// <summary>
        /// Each addon receives the phase and the original ticket, but lbValidar is overwritten on
        /// every pass. The result is therefore the value of the last addon that did not throw, or
        /// true when none answered. An exception, including a failed cast to
        /// _ExtensionDocVentaDocumento, is shown with the addon's key and the loop moves on.
        /// </summary>
        protected internal bool _Addons_RevisarAbonoTicket(TipoExecute teBeforeAfter, dynamic toTicketOriginal)
        {
            bool lbValidar = true;
            _ExtensionDocVentaDocumento addon = null;

            foreach (KeyValuePair<string, object> child in _Addons)
            {
                try
                {
                    addon = (_ExtensionDocVentaDocumento)child.Value;

                    addon._eBeforeAfter = teBeforeAfter;
                    lbValidar = addon._RevisarAbonoDocumento(toTicketOriginal);
                }
                catch (Exception ex)
                {
                    _Addons_Messagebox(child.Key, "_RevisarAbonoDocumento()", ex.Message);
                }
            }

            return lbValidar;
        }

        /// <summary>
        /// Unlike the other dispatchers, this one stops at the first addon that returns false and
        /// returns false. An addon that throws is reported, and the previous result is kept.
        /// </summary>
        public bool _Addons_Validar_Ticket0(TipoExecute teBeforeAfter)
        {
            bool returnValor = true;

            if (_Addons.Count > 0)
            {
                foreach (KeyValuePair<string, object> child in _Addons)
                {
                    try
                    {
                        _ExtensionDocVentaDocumento addon = (_ExtensionDocVentaDocumento)child.Value;

                        addon._eBeforeAfter = teBeforeAfter;
                        returnValor = addon._Validar_Ticket0();
                        if (!returnValor)
                        {
                            return false;
                        }

                    }
                    catch (Exception ex)
                    {
                        _Addons_Messagebox(child.Key, "_Validar_Ticket0", ex.Message);
                    }
                }
            }

            return returnValor;
        }

        /// <summary>
        /// Same pattern as the credit-note check: every addon is called with the target invoice,
        /// and the last returned value wins. Exceptions are reported per addon and don't stop the
        /// loop.
        /// </summary>
        protected internal bool _Addons_PropagarOtrosDatosDeAlbaranaAFactura(TipoExecute teBeforeAfter, obveVanFRA toFactura)
        {
            bool lbValue = true;

            foreach (KeyValuePair<string, object> child in _Addons)
            {
                try
                {
                    _ExtensionDocVentaDocumento addon = (_ExtensionDocVentaDocumento)child.Value;

                    addon._eBeforeAfter = teBeforeAfter;
                    lbValue = addon._PropagarOtrosDatosDeAlbaranaAFactura(toFactura);

                }
                catch (Exception ex)
                {
                    _Addons_Messagebox(child.Key, "_PropagarOtrosDatosDeAlbaranaAFactura()", ex.Message);
                }
            }

            return lbValue;
        }

        public void _Set_lPermitirBorrarDocumento(bool lPermitirBorrarDocumento)
        {
            _lPermitirBorrarDocumento = lPermitirBorrarDocumento;
        }

        /// <summary>
        /// invocar proceso de impresión desde VFP
        /// </summary>
        /// <returns></returns>
        bool IDocumentoImprimibleVFP._PrintVFP()
        {
            // Only DocPrintVenta print settings carry the fields needed below, so any other
            // IDocPrint fails at once with an exception instead of printing.
            DocPrintVenta lDocPrint = _DocPrint as DocPrintVenta;
            if (lDocPrint == null)
                throw new NullReferenceException("_PrintVFP: No se ha podido convertir IDocPrint a DocPrintVenta.");

            bool result = true;

            string lc_BackValue = "";
            string lcIdioma = lDocPrint._Idioma;
            // A language code that does not load a named Idiomas record is cleared, so the form
            // receives an empty language rather than an unknown code.
            if (!string.IsNullOrWhiteSpace(lcIdioma))
            {
                Idiomas loIdioma = new Idiomas { _Codigo = lcIdioma };
                loIdioma._Load();
                if (string.IsNullOrWhiteSpace(loIdioma._Nombre))
                    lcIdioma = "";
            }
            try
            {
                // The form receives its arguments by position in this array, so the order of the
                // elements must be kept. The Ticket report type is sent as 3; every other report
                // type is passed through unchanged.
                object[] Params = new object[] { 1,
                                                 _ReportBase,
                                                 _Numero,
                                                 _Cabecera._Divisa,
                                                 _Cabecera._Cliente,
                                                 _DocPrint._IVA_Desglosado,
                                                 _DocPrint._Valorado,
                                                 _DocPrint._Numero_Copias,
                                                 (lDocPrint._Tipo_Report == Convert.ToInt32(DocPrintVenta.TipoImpresionReport.Ticket)) ? 3 : lDocPrint._Tipo_Report,
                                                 lDocPrint._Proforma,
                                                 lcIdioma,
                                                 lDocPrint._Imprimir_Series,
                                                 _Letra,
                                                 _Cabecera._IvaInc,
                                                 lDocPrint._Destinatario_Email,
                                                 lDocPrint._Ruta_Fichero,
                                                 false,
                                                 lDocPrint._Agrupar_Articulo,
                                                 lDocPrint._EmailAut,
                                                 _DocPrint._Vista_Preliminar
                                               };
                // The form returns its result as text. An empty string is treated as no error.
                // Otherwise the text goes through Convert.ToBoolean, which accepts only "True" or
                // "False" in any case and throws FormatException for anything else.
                lc_BackValue = NETVFP._Abrir_Formulario_VFP("FRMFUNSNET", Params);
            }
            catch (Exception ex)
            {
                // An exception while opening the form is logged and marks the print as failed, but
                // no message is shown on this path.
                DB.Registrar_Error(ex);

                result = false;
            };

            //Si a retornado un exception se segue con código es para que de el mensaje de error pero no se ha podido 
            //hacer la impresión y ha ocurrido algo a desgusto
            if (!String.IsNullOrEmpty(lc_BackValue) && !Convert.ToBoolean(lc_BackValue))
            {
                Exception exc = new Exception("Se ha producido un error al realizar y generar la impresión del documento.");
                DB.Registrar_Error(exc);
                FUNCTIONS._MessageBox(exc.Message, "Error de impresión", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                result = false;
            }

            //Marcar como impresa la cabecera
            if (result && _TipoDocumento == eTipoDocumento.AlbaranVenta)
            {
                _Cabecera._Imprimir_Albaran = true;
                _Save();
            }

            return result;
        }

        public override Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            // Base filters come first; work-certificate filters are added to them only when the
            // header has a certificate.
            Dictionary<string, object> ldicParametros = base._Obtener_Filtros_SageReports(tdicParametros);
            Dictionary<string, object> ldicDatosAgregar = new Dictionary<string, object>();

            #region Parámetros para informe de Certificación Obras

            if (_Cabecera._CertifObra != null)
            {
                // tdicParametros is created when missing. The document's currency is added only
                // when no _Divisa key is present, so a currency passed in by the caller is kept.
                if (tdicParametros == null)
                    tdicParametros = new Dictionary<string, object>();

                if (!tdicParametros.ContainsKey("_Divisa"))
                {
                    tdicParametros.Add("_Divisa", _oCabecera._oDivisa);
                }

                ldicDatosAgregar = _Cabecera._CertifObra._Obtener_Filtros_SageReports(tdicParametros);
                _AddValuesToDiccionary(ldicDatosAgregar, ref ldicParametros);
            }

            #endregion
            return ldicParametros; //Devuelvo el diccionario de parámetros con los nuevos agregados.
        }

        public override DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros)
        {
            // The wl_elresto session variable, false when missing, decides whether still-open
            // order lines are appended to the base report data.
            bool lbElResto = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_elresto", false));

            #region el resto de los pedidos 
            DataTable ldtElRestoPedido = base._Obtener_Datos_SageReports(tdicParametros);

            if (lbElResto)
            {
                #region Mostramos el resto del las líneas de pedidos cuando el parámetro wl_elresto = S
                // Collects each distinct linked order reference from lines of document type pd
                // with a non-blank reference, so each order is handled once however many lines
                // point to it.
                List<string> llstPedidos = _Lineas.Where(loEle => loEle._Doc == (int)ewDocigo.eTIPODOC.pd && !string.IsNullOrWhiteSpace(loEle._Doc_Num)).Select(loItem => loItem._Doc_Num).Distinct().ToList();
                foreach (string loItem in llstPedidos)
                {
                    string lcSerie = "", lcNumero = "";
                    // The reference is split by position: its first 10 characters go to lcSerie
                    // and the next 2 to lcNumero. This requires at least 12 characters; a shorter
                    // reference makes Substring throw.
                    lcSerie = loItem.Substring(0, 10);
                    lcNumero = loItem.Substring(10, 2);
                    obveVanPED loDocPed = new obveVanPED();
                    loDocPed._Load(_Empresa, lcSerie, lcNumero, "GESTION");
                    // Orders that have been fully transferred are left out, so only orders with
                    // pending quantities add rows.
                    if (!loDocPed._Documento_Traspasado_Totalmente())
                    {
                        DataRow ldrRow = ldtElRestoPedido.NewRow();
                        foreach (DataColumn ldcColumna in ldrRow.Table.Columns)
                        {
                            // Decimal columns are set to zero because a new DataRow otherwise
                            // holds the column default, which is DBNull unless a DefaultValue is
                            // set.
                            if (ldcColumna.DataType == typeof(decimal))
                            {
                                ldrRow[ldcColumna] = (decimal)0.0;
                            }
                        }

                        // Heading row for the order, for example "Resto del pedido Nº " followed
                        // by lcNumero, a dash and the trimmed lcSerie. The table must have
                        // descripcion and unidades columns.
                        ldrRow["descripcion"] = "Resto del pedido Nº " + lcNumero + "-" + lcSerie.Trim();
                        ldtElRestoPedido.Rows.Add(ldrRow);

                        // One row per entry returned by _Obtener_elResto, with the key as
                        // description and the value as units, placed after the order's heading
                        // row.
                        foreach (KeyValuePair<string, decimal> lloElementoResto in loDocPed._Obtener_elResto())
                        {
                            DataRow ldrItemRow = ldtElRestoPedido.NewRow();
                            foreach (DataColumn ldcItemColumna in ldrItemRow.Table.Columns)
                            {
                                if (ldcItemColumna.DataType == typeof(decimal))
                                {
                                    ldrItemRow[ldcItemColumna] = (decimal)0.0;
                                }
                            }
                            ldrItemRow["descripcion"] = lloElementoResto.Key;
                            ldrItemRow["unidades"] = lloElementoResto.Value;
                            ldtElRestoPedido.Rows.Add(ldrItemRow);
                        }
                    }
                }

                #endregion
            }
            #endregion

            #region Añadir líneas de Certificación Obras
            if (_Cabecera._CertifObra != null)
            {
                // Here tdicParametros is used without a null check, so a document with a work
                // certificate needs a non-null dictionary. As with the filters, an existing
                // _Divisa entry is not replaced.
                if (!tdicParametros.ContainsKey("_Divisa"))
                {
                    tdicParametros.Add("_Divisa", _oCabecera._oDivisa);
                }
                _Cabecera._CertifObra._AddLineaCertificacionObras(ref ldtElRestoPedido, tdicParametros);
            }

            #endregion


            return ldtElRestoPedido;
        }

        public bool _AddonsCobrarTiquet(TipoExecute teBeforeAfter)
        {
            bool lbValidar = true;

            // A document without a number calls no addon and returns true.
            if (!String.IsNullOrWhiteSpace(_Numero))
            {
                if (_Addons.Count > 0)
                {
                    foreach (KeyValuePair<string, object> child in _Addons)
                    {
                        try
                        {
                            _ExtensionDocVentaDocumento addon = (_ExtensionDocVentaDocumento)child.Value;
                            addon._eBeforeAfter = teBeforeAfter;
                            lbValidar = addon._CobrarTiquet();

                            // In the Before phase the first refusal cancels charging the ticket
                            // and stops the loop. In the After phase every addon runs and the last
                            // value returned is the result.
                            if (teBeforeAfter == TipoExecute.Before)
                                if (!lbValidar)
                                    return false;
                        }
                        catch (Exception ex)
                        {
                            _Addons_Messagebox(child.Key, "CobrarTiquet", ex.Message);
                        }
                    }


                }
            }
            return lbValidar;
        }


        public partial class ComisionDoc
        {
            /// <summary>
            /// Holds per-item commission data for a document line. Only the item code, its
            /// definition and the PVP price can be read from outside.
            /// </summary>
            string _cArticulo;
            string _cDefinicion;
            decimal _dPVP;
            decimal _dPrecio;
            decimal _dComision;
            decimal _dComisionTPC;
            decimal _dBeneficioTPC;
            decimal _dCoste;
            string _cCuenta;
            obveVanLinTPV _oLinea;

            public string _Articulo { get { return _cArticulo; } }
            public string _Definicion { get { return _cDefinicion; } }
            public decimal _PVP { get { return _dPVP; } }
        }
    }

    #endregion
}
