/*
 * Lets the user attach the certified XML file for a sales document and then re-queue that document
 * for sending. The "Adjuntar fichero XML" click runs a fixed chain: ObtenerFichero picks a file,
 * ComprobarFichero checks it against the document's series, number and issue date, and
 * CopiarFichero places it at the path the certification controller gives. A status update follows,
 * and any step returning false stops the chain. When the configured territory is Vizcaya, a second
 * button can instead switch the document to non-certified. Callers set _Documento and
 * _FechaExpedicion, and optionally MissingFileName and MissingFileIdFc, before the user acts.
 */
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Documentos;
using gardenix.factucert.Negocio.Enums;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.UserControls
{
    public class UserControlAnadirXml : UserControlConfig // UserControl
    {
        #region Miembros
        /// <summary>
        /// One dialog is kept for the control's lifetime, so each click reopens it in the folder
        /// stored in _DirInicial.
        /// </summary>
        private OpenFileDialog _openFileDialog = new OpenFileDialog();
        /// <summary>
        /// Starts at the C: drive root and is replaced by the folder of each file the user picks.
        /// </summary>
        private string _DirInicial = "c:\\";
        /// <summary>
        /// Full path of the chosen file; ObtenerFichero clears it on each click, so a cancelled
        /// dialog leaves it empty.
        /// </summary>
        private string _FicheroXml = string.Empty;
        private bool _lReadOnly;
        private DateTime _dFechaExpedicion;
        /// <summary>
        /// Typed dynamic, so members such as _TipoDocumento, _Letra, _Numero and _Addons are
        /// resolved at run time; a document without one of them throws when that member is used.
        /// </summary>
        private dynamic _oDocumento;
        /// <summary>
        /// When not empty, replaces the file-name part of the target path in CopiarFichero while
        /// keeping its directory.
        /// </summary>
        public string MissingFileName { get; set; } = string.Empty;
        /// <summary>
        /// When not empty, ActualizarEstadoDocumento marks the document for sending by this id
        /// instead of with the parameterless call.
        /// </summary>
        public string MissingFileIdFc { get; set; } = string.Empty;
        #endregion

        #region Constructor
        public UserControlAnadirXml()
        {
            this.InitializeComponent();

            if (this.DesignMode) { return; }
        }
        #endregion Constructor

        #region Propiedades
        /// <summary>
        /// The setter only stores the value; button enabling is computed in EstadoControles, which
        /// runs on handle creation, so a later change does not update the buttons.
        /// </summary>
        public bool _ReadOnly
        {
            get { return _lReadOnly; }
            set { if (_lReadOnly != value) { _lReadOnly = value; } }
        }

        private bool _TerritorioVizcaya
        {
            // Returns false when no configuration is loaded; otherwise compares the stored
            // territory code with the Vizcaya enum value as an int.
            get { return FACTUCERT._FactuCertConfig == null ? false : FACTUCERT._FactuCertConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Vizcaya); }
        }

        public DateTime _FechaExpedicion
        {
            get { return _dFechaExpedicion; }
            set { _dFechaExpedicion = value; }
        }

        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }
        #endregion Propiedades

        #region Metodos

        /// <summary>
        /// Runs when the window handle exists rather than in the constructor, so buttons and text
        /// reflect the properties set after construction.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            if (this.DesignMode) { return; }

            EstadoControles();
        }

        private void EstadoControles()
        {
            // Read-only mode disables both buttons; visibility of the convert button depends only
            // on the territory.
            ewbtConvertir.Enabled = !_lReadOnly;
            ewbtAnadirXML.Enabled = !_lReadOnly;

            // Only Vizcaya shows the convert button, and the label text also mentions that option
            // there.
            if (_TerritorioVizcaya)
            {
                ewbtConvertir.Visible = true;
                ewlabelFichero.Text = "No se ha localizado el fichero XML certificado. Podrá adjuntar el mismo o convertir el documento en no certificado para volverlo a enviar.";
            }
            else
            {
                ewbtConvertir.Visible = false;
                ewlabelFichero.Text = "No se ha localizado el fichero XML certificado. Podrá adjuntar el mismo para volverlo a enviar.";
            }
        }

        /// <summary>
        /// Each step shows its own message on failure, so this handler only stops on false. After a
        /// successful copy, Vizcaya documents go to rejected status and the rest go to pending and
        /// a send run.
        /// </summary>
        private void ewbtAnadirXML_Click(object sender, EventArgs e)
        {
            if (!ObtenerFichero()) { return; }

            if (!ComprobarFichero()) { return; }

            if (!CopiarFichero()) { return; }

            if (_TerritorioVizcaya) { ActualizarEstadoModelos(); }
            else { ActualizarEstadoDocumento(); }
        }

        private void ewbtConvertir_Click(object sender, EventArgs e)
        {
            string lsConfirmacion = string.Empty;

            // Only the message differs by document type: invoices also warn that a ticket
            // invoicing run is needed before the document is listed.
            if (_Documento._TipoDocumento == eTipoDocumento.FacturaVenta)
            {
                lsConfirmacion = "Si se convierte a no certificado debe realizar una facturación de tickets para visualizarlo desde la pestaña de ‘Emitidas no certificadas’ y se llevará toda la gestión desde dicha opción. " + Environment.NewLine + Environment.NewLine + "¿Desea convertir este documento en no certificado para realizar el envío a la administración?";
            }
            else
            {
                lsConfirmacion = "Si se convierte a no certificado se visualizará desde la pestaña de ‘Emitidas no certificadas’ y se llevará toda la gestión desde dicha opción. " + Environment.NewLine + Environment.NewLine + "¿Desea convertir este documento en no certificado para realizar el envío a la administración?";
            }

            // Cancel is the default button, so pressing Enter does not convert; any result other
            // than Cancel goes on to the conversion.
            if (FUNCTIONS._MessageBox(lsConfirmacion,
                                       "Convertir en no certificado",
                                      MessageBoxButtons.OKCancel,
                                      MessageBoxIcon.Question,
                                      MessageBoxDefaultButton.Button2,
                                      null) == DialogResult.Cancel)
            { return; }

            // Only invoice and delivery-note extensions are handled; for any other add-on object
            // nothing happens and no message is shown.
            if (_Documento._Addons[FACTUCERT._NombreAddOn] is ExtensionFacturaVenta)
            {
                ((ExtensionFacturaVenta)_Documento._Addons[FACTUCERT._NombreAddOn])._CambiarToNoCertificado();
            }
            else if (_Documento._Addons[FACTUCERT._NombreAddOn] is ExtensionAlbaranVenta)
            {
                ((ExtensionAlbaranVenta)_Documento._Addons[FACTUCERT._NombreAddOn])._CambiarToNoCertificado();
            }
        }

        private bool ObtenerFichero()
        {
            _FicheroXml = string.Empty;
            // Filter and initial folder are set on every call because the dialog instance is
            // shared between clicks.
            _openFileDialog.InitialDirectory = _DirInicial;
            _openFileDialog.Filter = "Ficheros XML|*.xml";

            if (_openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                _FicheroXml = _openFileDialog.FileName;
                // Remembers the folder so the next dialog opens where the last file was picked.
                _DirInicial = System.IO.Directory.GetParent(_FicheroXml).FullName;
            }

            // False when the dialog was cancelled or returned a blank name.
            return !String.IsNullOrWhiteSpace(_FicheroXml);
        }

        /// <summary>
        /// Checks run in order and the first failure shows an error and returns false: empty path,
        /// missing file, extension, empty content, decoding, issue date, then document match.
        /// </summary>
        private bool ComprobarFichero()
        {
            string lsCaption = "Adjuntar fichero XML";

            if (String.IsNullOrWhiteSpace(_FicheroXml))
            {
                FUNCTIONS._MessageBox("No se ha definido el fichero.",
                                      lsCaption,
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Error,
                                      MessageBoxDefaultButton.Button1,
                                      null);
                return false;
            }

            if (!File.Exists(_FicheroXml))
            {
                FUNCTIONS._MessageBox("El fichero seleccionado no existe.",
                                      lsCaption,
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Error,
                                      MessageBoxDefaultButton.Button1,
                                      null);
                return false;
            }

            FileInfo lFInfo = new FileInfo(_FicheroXml);
            // Lower-casing the extension lets ".XML" and ".xml" both pass.
            if (lFInfo.Extension.ToLower() != ".xml")
            {
                FUNCTIONS._MessageBox("El fichero seleccionado no es válido: no tiene extensión XML.",
                                      lsCaption,
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Error,
                                      MessageBoxDefaultButton.Button1,
                                      null);
                return false;
            }

            string lsFileContent = FUNCTIONS._ReadFile(_FicheroXml);
            if (String.IsNullOrWhiteSpace(lsFileContent))
            {
                FUNCTIONS._MessageBox("El fichero seleccionado no es válido: el contenido está vacío.",
                                      lsCaption,
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Error,
                                      MessageBoxDefaultButton.Button1,
                                      null);
                return false;
            }

            bool lbError = false;
            string lsSerie = string.Empty;
            string lsNumDoc = string.Empty;
            string lsFechaExp = string.Empty;
            bool lbComparaPendiente = false;
            // For TicketBai the file content is expected to be Base64 text; it is decoded to bytes
            // and read as UTF-8 before any tag lookup.
            if (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.TicketBai)
            {
                byte[] lbEncodedDataAsBytes;

                try
                {
                    lbEncodedDataAsBytes = System.Convert.FromBase64String(lsFileContent);
                    lsFileContent = Encoding.UTF8.GetString(lbEncodedDataAsBytes);
                }
                catch (Exception ex)
                {
                    lbError = true;
                    // The exception text is reused as the message detail, so the user sees why
                    // decoding failed.
                    lsFileContent = ex.Message;
                }

                if (lbError)
                {
                    FUNCTIONS._MessageBox("El fichero seleccionado no es válido: error al convertir el fichero (" + lsFileContent + ").",
                                          lsCaption,
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Error,
                                          MessageBoxDefaultButton.Button1,
                                          null);
                    return false;
                }

                lsSerie = GetValueXml(lsFileContent, "SerieFactura");
                lsNumDoc = GetValueXml(lsFileContent, "NumFactura");
                lsFechaExp = GetValueXml(lsFileContent, "FechaExpedicionFactura");
                // Series and number are compared separately; only the number is trimmed. With
                // _Letra "A" and _Numero " 15", tags SerieFactura "A" and NumFactura "15" match.
                lbComparaPendiente = _Documento._Letra != lsSerie || _Documento._Numero.Trim() != lsNumDoc.Trim();
            }
            else
            {
                // Other systems hold series and number in one field, so document "A" + "15" must
                // equal "A15". Annulled-invoice documents read the *Anulada tags instead.
                if (_Documento is obveVanFraAnulada)
                {
                    lsNumDoc = GetValueXml(lsFileContent, "sum1:NumSerieFacturaAnulada");
                    lsFechaExp = GetValueXml(lsFileContent, "sum1:FechaExpedicionFacturaAnulada");
                }
                else
                {
                    lsNumDoc = GetValueXml(lsFileContent, "sum1:NumSerieFactura");
                    lsFechaExp = GetValueXml(lsFileContent, "sum1:FechaExpedicionFactura");
                }

                lbComparaPendiente = _Documento._Letra.Trim() + _Documento._Numero.Trim() != lsNumDoc.Trim();
            }

            DateTime date;
            // Parsed with the current culture; a missing tag yields an empty string, which fails
            // here and reports the date error.
            bool lbFecha = System.DateTime.TryParse(lsFechaExp, out date);
            if (!lbFecha)
            {
                FUNCTIONS._MessageBox("El fichero seleccionado no es válido: no se ha podido obtener la fecha de expedición.",
                                      lsCaption,
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Error,
                                      MessageBoxDefaultButton.Button1,
                                      null);
                return false;
            }

            // Only the date part of _FechaExpedicion is compared, so a time stored on the document
            // does not cause a mismatch.
            if (lbComparaPendiente || _FechaExpedicion.Date != date)
            {
                FUNCTIONS._MessageBox("El fichero seleccionado no es válido: no se corresponde con el documento.",
                                      lsCaption,
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Error,
                                      MessageBoxDefaultButton.Button1,
                                      null);
                return false;
            }

            // This success message appears before CopiarFichero runs, so a copy error is shown
            // after it.
            FUNCTIONS._MessageBox("Fichero seleccionado correcto. Debe recargar el documento para ver los cambios ",
                                  lsCaption,
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Information,
                                  MessageBoxDefaultButton.Button1,
                                  null);

            return true;
        }

        /// <summary>
        /// Builds the target name from series plus trimmed number and the issue date, the same way
        /// for the whole document type.
        /// </summary>
        private bool CopiarFichero()
        {
            string lsError = string.Empty;

            bool lbEsAnulacion = _Documento is obveVanFraAnulada;

            string lsRutaXml = GetRutaXML(_Documento._Letra + _Documento._Numero.Trim(), _FechaExpedicion, lbEsAnulacion);
            // Keeps the directory from the controller's path and swaps in the expected file name,
            // for example "dir\A15.xml" becomes "dir\" + MissingFileName.
            if (!string.IsNullOrEmpty(MissingFileName))
            {
                lsRutaXml = Path.Combine(Path.GetDirectoryName(lsRutaXml), MissingFileName);
            }

            // On failure the copy helper's error text is shown and the status update is skipped.
            if (!FUNCTIONS._CopyFile(_FicheroXml, lsRutaXml, true, out lsError))
            {
                FUNCTIONS._MessageBox("No se ha podido copiar el fichero (" + lsError + ").");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Vizcaya branch: only moves the add-on to rejected status and starts no send run; it
        /// always returns true.
        /// </summary>
        private bool ActualizarEstadoModelos()
        {
            if (_Documento._Addons[FACTUCERT._NombreAddOn] is ExtensionFacturaVenta)
            {
                ((ExtensionFacturaVenta)_Documento._Addons[FACTUCERT._NombreAddOn])._CambiarEstadoRechazada();
            }
            else if (_Documento._Addons[FACTUCERT._NombreAddOn] is ExtensionAlbaranVenta)
            {
                ((ExtensionAlbaranVenta)_Documento._Addons[FACTUCERT._NombreAddOn])._CambiarEstadoRechazada();
            }

            return true;
        }

        /// <summary>
        /// Sets pending status and marks the record for sending, by MissingFileIdFc when one is
        /// given, for invoice or delivery-note extensions.
        /// </summary>
        private bool ActualizarEstadoDocumento()
        {
            if (_Documento._Addons[FACTUCERT._NombreAddOn] is ExtensionFacturaVenta)
            {
                ((ExtensionFacturaVenta)_Documento._Addons[FACTUCERT._NombreAddOn])._CambiarEstadoPendiente();
                if (!String.IsNullOrEmpty(MissingFileIdFc))
                {
                    ((ExtensionFacturaVenta)_Documento._Addons[FACTUCERT._NombreAddOn]).MarcarEstvericerParaEnvioPorIdFc(MissingFileIdFc);
                }
                else
                {
                    ((ExtensionFacturaVenta)_Documento._Addons[FACTUCERT._NombreAddOn]).MarcarEstvericerParaEnvio();
                }
            }
            else if (_Documento._Addons[FACTUCERT._NombreAddOn] is ExtensionAlbaranVenta)
            {
                ((ExtensionAlbaranVenta)_Documento._Addons[FACTUCERT._NombreAddOn])._CambiarEstadoPendiente();
                if (!String.IsNullOrEmpty(MissingFileIdFc))
                {
                    ((ExtensionAlbaranVenta)_Documento._Addons[FACTUCERT._NombreAddOn]).MarcarEstvericerParaEnvioPorIdFc(MissingFileIdFc);
                }
                else
                {
                    ((ExtensionAlbaranVenta)_Documento._Addons[FACTUCERT._NombreAddOn]).MarcarEstvericerParaEnvio();
                }
            }

            // Runs whether or not either extension type matched above.
            CertificationControler.Instance.Methods.ExecuteMassiveSend(true);
            return true;
        }

        /// <summary>
        /// Plain text search, not XML parsing: finds the first "&lt;tag&gt;" and the first
        /// "&lt;/tag&gt;" ignoring case and returns the text between, or "" when either is missing
        /// or out of order. The tag must match exactly, including any prefix such as "sum1:", and a
        /// tag with attributes is not found.
        /// </summary>
        private string GetValueXml(string tcContent, string tcTag)
        {
            string lsResultado = string.Empty;

            if (String.IsNullOrWhiteSpace(tcContent))
            { return ""; }

            int lnIni = tcContent.IndexOf("<" + tcTag + ">", System.StringComparison.CurrentCultureIgnoreCase);
            int lnFin = tcContent.IndexOf("</" + tcTag + ">", System.StringComparison.CurrentCultureIgnoreCase);
            // Requiring lnIni > 0 means a tag at the very start of the content is treated as not
            // found.
            if (lnIni > 0 && lnFin > 0 && lnIni < lnFin)
            {
                try
                {
                    // The +2 skips "<" and ">". For "<x><NumFactura>15</NumFactura>": lnIni 3,
                    // start 3+10+2 = 15, length 17-3-10-2 = 2, giving "15".
                    lsResultado = tcContent.Substring(lnIni + tcTag.Length + 2, lnFin - lnIni - tcTag.Length - 2);
                }
                catch { }
            }

            return lsResultado;
        }

        /// <summary>
        /// Asks the certification controller for the expected file path, using its annulment naming
        /// for annulled invoices and the invoice-or-ticket naming otherwise.
        /// </summary>
        private string GetRutaXML(string numDoc, DateTime fechaDoc, bool esAnulacion)
        {
            string lsRutaXmlFinal = string.Empty;

            if (esAnulacion)
            {
                lsRutaXmlFinal = CertificationControler.Instance.Methods.GetXMLFileNameForAnnullment(numDoc, fechaDoc);
            }
            else
            {
                lsRutaXmlFinal = CertificationControler.Instance.Methods.GetXMLFileNameForInvoiceOrTicket(numDoc, fechaDoc);
            }

            return lsRutaXmlFinal;
        }
        #endregion Metodos

        #region Diseñador
        private IContainer components = null;
        private ewpanel ewpanel1;
        private ewbutton ewbtAnadirXML;
        private ewbutton ewbtConvertir;
        private ewlabel ewlabelFichero;

        /// <summary>
        /// Standard designer disposal: the component container is released only on an explicit
        /// dispose, then the base class cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a filling panel holds the message label above the two buttons. The
        /// label text set here is overwritten by EstadoControles once the handle exists.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewbtAnadirXML = new brinoria.objetos.ewbutton();
            this.ewbtConvertir = new brinoria.objetos.ewbutton();
            this.ewlabelFichero = new brinoria.objetos.ewlabel();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewbtAnadirXML);
            this.ewpanel1.Controls.Add(this.ewbtConvertir);
            this.ewpanel1.Controls.Add(this.ewlabelFichero);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(520, 76);
            this.ewpanel1.TabIndex = 18;
            // 
            // ewbtAnadirXML
            // 
            this.ewbtAnadirXML._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtAnadirXML._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbtAnadirXML._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbtAnadirXML._Tooltip = "";
            this.ewbtAnadirXML.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtAnadirXML.Location = new System.Drawing.Point(6, 42);
            this.ewbtAnadirXML.Name = "ewbtAnadirXML";
            this.ewbtAnadirXML.Size = new System.Drawing.Size(147, 31);
            this.ewbtAnadirXML.TabIndex = 13;
            this.ewbtAnadirXML.Text = "Adjuntar fichero XML";
            this.ewbtAnadirXML.UseVisualStyleBackColor = true;
            this.ewbtAnadirXML.Click += new System.EventHandler(this.ewbtAnadirXML_Click);
            // 
            // ewbtConvertir
            // 
            this.ewbtConvertir._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtConvertir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbtConvertir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbtConvertir._Tooltip = "";
            this.ewbtConvertir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtConvertir.Location = new System.Drawing.Point(156, 43);
            this.ewbtConvertir.Name = "ewbtConvertir";
            this.ewbtConvertir.Size = new System.Drawing.Size(178, 31);
            this.ewbtConvertir.TabIndex = 14;
            this.ewbtConvertir.Text = "Convertir en no certificado";
            this.ewbtConvertir.UseVisualStyleBackColor = true;
            this.ewbtConvertir.Click += new System.EventHandler(this.ewbtConvertir_Click);
            // 
            // ewlabelFichero
            // 
            this.ewlabelFichero._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelFichero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFichero.Location = new System.Drawing.Point(0, 0);
            this.ewlabelFichero.Name = "ewlabelFichero";
            this.ewlabelFichero.Size = new System.Drawing.Size(518, 41);
            this.ewlabelFichero.TabIndex = 2;
            this.ewlabelFichero.Text = "No se ha localizado el fichero XML certificado. Podrá adjuntar el mismo para volverlo a enviar.";
            // 
            // UserControlAnadirXml
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewpanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UserControlAnadirXml";
            this.Size = new System.Drawing.Size(520, 76);
            this.ewpanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion Diseñador
    }
}
