/*
 * Shows a response file inside an embedded WebView. Assigning a non-empty path to _FicheroXML
 * renders it at once. A .html file is shown as-is. Any other file is parsed as XML, re-indented,
 * escaped and wrapped in a pre block. If reading or parsing fails, ShowFile reads the file again
 * and shows its raw text escaped. If that also fails, the exception message appears in an error
 * box.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using brinoria.@global.Diccionarios;
using brinoria.@global;
using brinoria.db;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.objetos;
using brinoria.interficies;

namespace CallaBex.S50.Modelos.Forms
{
    public class FormXMLRespuesta : FormDialog
    {
        private string _cFicheroXML;
        /// <summary>
        /// Reads and writes btDocCancelar1.Text directly, so callers can relabel the cancel button.
        /// </summary>
        public string _TextoBotonCancelar { get => btDocCancelar1.Text; set => btDocCancelar1.Text = value; }

        /// <summary>
        /// Pass-through to the caption. ShowFormattedXml overwrites it for .html files, so a title
        /// meant for an HTML file must be set after _FicheroXML.
        /// </summary>
        public string _Titulo { get => this.Text; set => this.Text = value; }

        /// <summary>
        /// Rendering happens inside the setter. Null or empty paths are stored but show nothing,
        /// and assigning the same path again renders it again.
        /// </summary>
        public string _FicheroXML
        {
            get => _cFicheroXML;
            set
            {
                _cFicheroXML = value;
                if (!string.IsNullOrEmpty(_cFicheroXML))
                {
                    ShowFormattedXml();
                }
            }
        }
        #region CONTROLES

        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewbutton btMasInformacion;
        private brinoria.objetos.WebView _oWebBrowser;

        #endregion
        /// <summary>
        /// InitializeComponent must run first, since Preparar_Formulario uses _oWebBrowser, which
        /// InitializeComponent creates.
        /// </summary>
        public FormXMLRespuesta() : base()
        {
            InitializeComponent();
            Preparar_Formulario();
        }

        //===================================================================================================================
        //METODOS PUBLICOS Y PRIVADOS
        //===================================================================================================================
        private void Preparar_Formulario()
        {
            _MenuOpcionesBoton = false;
            _oWebBrowser._ResponseReceived = true;
        }
        private void ShowFormattedXml()
        {
            try
            {
                string xmlContent = File.ReadAllText(_FicheroXML);
                string xmlContentTextArea = string.Empty;

                // The extension is lower-cased before comparison, so "resp.HTML" matches but
                // ".htm" does not and goes down the XML path.
                if (Path.GetExtension(_FicheroXML).ToLower().Equals(".html"))
                {
                    // HTML is handed to the WebView unescaped, so it renders as a page rather than
                    // as source text.
                    xmlContentTextArea = xmlContent;
                    this.Text = "HTML respuesta de envío";
                }
                else
                {
                    // XDocument.Parse throws on malformed content, for example "<a><b></a>". The
                    // catch below then switches to ShowFile.
                    XDocument doc = XDocument.Parse(xmlContent);
                    string formattedXmlContent = FormatXml(doc);
                    // Escaping makes the markup display as text inside the pre block. For example,
                    // "<a>" becomes "&lt;a&gt;".
                    formattedXmlContent = System.Security.SecurityElement.Escape(formattedXmlContent);

                    xmlContentTextArea = $@"<!DOCTYPE html>
                                    <html>
                                    <head>
                                        <title>Contenido XML</title>
                                    </head>
                                    <body>
                                        <pre>{formattedXmlContent}</pre>
                                    </body>
                                    </html>";
                }
                _oWebBrowser.NavigateToString(xmlContentTextArea);
            }
            catch (Exception)
            {
                // Any failure, from reading or parsing, lands here. The file is read a second time
                // and shown unformatted.
                ShowFile();
            }
        }

        /// <summary>
        /// A missing or unreadable file fails in both methods. This second attempt is what turns
        /// that failure into the error message box.
        /// </summary>
        private void ShowFile()
        {
            try
            {
                string xmlContent = File.ReadAllText(_FicheroXML);
                xmlContent = System.Security.SecurityElement.Escape(xmlContent);

                string xmlContentTextArea = $@"<!DOCTYPE html>
                                            <html>
                                            <head>
                                                <title>Contenido XML</title>
                                            </head>
                                            <body>
                                                <pre>{xmlContent}</pre>
                                            </body>
                                            </html>";

                _oWebBrowser.NavigateToString(xmlContentTextArea);
            }
            catch (Exception ex)
            {
                FUNCTIONS._MessageBox(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, null);
            }
        }
        /// <summary>
        /// Re-serialises the document with indentation. Because the writer targets a StringBuilder,
        /// the emitted XML declaration names utf-16 whatever encoding the file declared.
        /// </summary>
        private string FormatXml(XDocument xDocument)
        {
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true };

            // Disposing the writer flushes it. Reading sb before the using block ends could return
            // incomplete text.
            using (XmlWriter writer = XmlWriter.Create(sb, settings))
            {
                xDocument.Save(writer);
            }

            return sb.ToString();
        }

        #region DISPOSE

        /// <summary>
        /// Realiza el dispose de los componentes del formulario.
        /// </summary>
        /// <param name="disposing">Parámetro de control</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The WebView is disposed explicitly here, in addition to the components
                // container.
                this._oWebBrowser?.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region DISEÑO DEL FORMULARIO

        /// <summary>
        /// Inicializa los componentes del formulario
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormXMLRespuesta));
            this.btMasInformacion = new brinoria.objetos.ewbutton();
            this._oWebBrowser = new brinoria.objetos.WebView();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(571, 536);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = null;
            this.btSalir1.Location = new System.Drawing.Point(580, 697);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(19, 605);
            // 
            // btMasInformacion
            // 
            this.btMasInformacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btMasInformacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btMasInformacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btMasInformacion._Tooltip = "";
            this.btMasInformacion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btMasInformacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btMasInformacion.Location = new System.Drawing.Point(680, 797);
            this.btMasInformacion.Name = "btMasInformacion";
            this.btMasInformacion.Size = new System.Drawing.Size(99, 44);
            this.btMasInformacion.TabIndex = 2;
            this.btMasInformacion.Text = "Más información";
            this.btMasInformacion.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btMasInformacion.UseVisualStyleBackColor = true;
            this.btMasInformacion.Visible = false;
            // 
            // _oWebBrowser
            // 
            this._oWebBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._oWebBrowser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._oWebBrowser.Location = new System.Drawing.Point(12, 12);
            this._oWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this._oWebBrowser.Name = "_oWebBrowser";
            this._oWebBrowser.Size = new System.Drawing.Size(679, 514);
            this._oWebBrowser.TabIndex = 4;
            // 
            // FormXMLRespuesta
            // 
            this._MenuOpcionesBoton = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(702, 588);
            this.Controls.Add(this._oWebBrowser);
            this.Controls.Add(this.btMasInformacion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = true;
            this.Name = "FormXMLRespuesta";
            this.Padding = new System.Windows.Forms.Padding(5, 10, 5, 5);
            this.Text = "XML respuesta de envío";
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btMasInformacion, 0);
            this.Controls.SetChildIndex(this._oWebBrowser, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
