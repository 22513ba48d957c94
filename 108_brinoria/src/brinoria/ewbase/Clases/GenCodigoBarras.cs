/*
 * Renders a barcode image by running a report through the shared print pipeline instead of drawing
 * it directly. A public _Generar overload first clears a fixed temp folder. _GenerateFiles then
 * builds a private printable document holding the text and barcode settings, and has its print
 * object export HTML into that folder. The code looks for Image1.png in that folder and either
 * loads it as an Image or copies it to a path the caller gives. The nested document gives the
 * report engine a one-row data table and a barcode filter. Failures come back through
 * _ErrorMessage, not as exceptions.
 */
using brinoria.interficies;
using brinoria.reports;
using brinoria.@global;
using Sage.Reporting.Engine.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;

namespace brinoria.ewbase.Clases
{
    public class GenCodigoBarras
    {
        /// <summary>
        /// Text to encode; it is copied into both the document's data row and its filter.
        /// </summary>
        public string _Texto { get => _cTexto; set => _cTexto = value; } private string _cTexto;

        /// <summary>
        /// Read-only. It is cleared at the start of each generation, then set from a caught
        /// exception or from the print object's message. It stays empty when printing succeeds but
        /// Image1.png is not found, so a null or false result with an empty message means no image
        /// was produced.
        /// </summary>
        public string _ErrorMessage { get => _cErrorMessage; } private string _cErrorMessage;

        public BarcodeSymbology _TipoCodigo { get => _oType; set => _oType = value; } private BarcodeSymbology _oType;

        /// <summary>
        /// These defaults match the nested document's own; _GenerateFiles copies the current values
        /// across on every call.
        /// </summary>
        public BarcodeTextLocation _TextLocation { get => _oTextLocation; set => _oTextLocation = value; } private BarcodeTextLocation _oTextLocation = BarcodeTextLocation.WhenRequired;

        public float _TextSpace { get => _nTextSpace; set => _nTextSpace = value; } private float _nTextSpace = 10f;

        public short _FontSize { get => _nFontSize; set => _nFontSize = value; } private short _nFontSize = 9;

        /// <summary>
        /// Returns null on any failure.
        /// </summary>
        public Image _Generar()
        {
            Image image = null;
            try
            {
                // This runs before the message is cleared, but an exception here is still caught
                // below and recorded.
                string lcPath = _CreatePath();

                _cErrorMessage = "";
                if (_GenerateFiles(lcPath))
                {
                    if (File.Exists(Path.Combine(lcPath, "Image1.png")))
                    {
                        // The image is loaded from a copy under a fresh temp name because
                        // Image.FromFile keeps its file locked while the Image lives. Loading the
                        // shared folder's file directly would block the next call's cleanup in
                        // _CreatePath.
                        string lcTempFile = $"{Path.GetTempFileName()}.png";

                        File.Copy(Path.Combine(lcPath, "Image1.png"), lcTempFile);

                        if (File.Exists(lcTempFile))
                        {
                            image = Image.FromFile(lcTempFile);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _cErrorMessage = ex.Message;
            }
            return image;
        }

        /// <summary>
        /// Copies the image to tcPathFile and returns true only when the copy is found there
        /// afterwards.
        /// </summary>
        public bool _Generar(string tcPathFile)
        {
            try
            {
                string lcPath = _CreatePath();

                _cErrorMessage = "";
                if (_GenerateFiles(lcPath))
                {
                    if (File.Exists(Path.Combine(lcPath, "Image1.png")))
                    {
                        // File.Copy without overwrite throws when tcPathFile already exists; the
                        // catch turns that into false and keeps the exception message.
                        File.Copy(Path.Combine(lcPath, "Image1.png"), tcPathFile);
                        return File.Exists(tcPathFile);
                    }
                }
            }
            catch (Exception ex)
            {
                _cErrorMessage = ex.Message;
            }
            return false;
        }
        /// <summary>
        /// The document's _DocPrint getter creates a GenCodigoBarrasDocPrint bound to loDoc, which
        /// is why the cast below holds. Export is on, the format is HTML and preview is off, so
        /// printing writes into tcPath without showing any UI.
        /// </summary>
        private bool _GenerateFiles(string tcPath)
        {
            GenCodigoBarrasDoc loDoc = new GenCodigoBarrasDoc();
            loDoc._Type = _TipoCodigo;
            loDoc._Text = _Texto;
            loDoc._TextLocation = _TextLocation;
            loDoc._TextSpace = _TextSpace;
            loDoc._FontSize = _FontSize;

            GenCodigoBarrasDocPrint loDocPrint = (GenCodigoBarrasDocPrint)loDoc._DocPrint;
            loDocPrint._Exportar = true;
            loDocPrint._Formato_exportacion = DocPrint.eFormato_exportacion.Html;
            loDocPrint._Ruta_Fichero = Path.Combine(tcPath, "GenReport.html");
            loDocPrint._Vista_Preliminar = false;
            // On failure the print object's own message is kept, and the callers skip looking for
            // the image.
            if (!loDocPrint._Print())
            {
                _cErrorMessage = loDocPrint._ErrorMessage;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Every call uses the same GenReport folder under the user temp path. Existing top-level
        /// files are deleted so an Image1.png from a previous run cannot be returned as this run's
        /// result. Subfolders are left untouched.
        /// </summary>
        private string _CreatePath()
        {
            string lcPath = Path.Combine(Path.GetTempPath(), "GenReport");
            if (Directory.Exists(lcPath))
            {
                foreach (var file in Directory.GetFiles(lcPath))
                {
                    File.Delete(file);
                }
            }
            else
            {
                Directory.CreateDirectory(lcPath);
            }
            return lcPath;
        }


        /// <summary>
        /// Print object that routes printing to the base _PrintNET path.
        /// </summary>
        private class GenCodigoBarrasDocPrint : DocPrint
        {
            public override bool _Print()
            {
                return _PrintNET();
            }

            public GenCodigoBarrasDocPrint(IDocumentoImprimible toDoc)
            {
                _Documento = toDoc;
            }
        }

        /// <summary>
        /// Printable document for the report engine. The report named by _ReportBase reads the
        /// single data row and the wc_Codigo filter built from these settings.
        /// </summary>
        private class GenCodigoBarrasDoc : IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
        {
            public string _Text { get => _cText; set => _cText = value; }
            private string _cText;

            public BarcodeSymbology _Type { get => _oType; set => _oType = value; }
            private BarcodeSymbology _oType;

            public BarcodeTextLocation _TextLocation { get => _oTextLocation; set => _oTextLocation = value; }
            private BarcodeTextLocation _oTextLocation = BarcodeTextLocation.WhenRequired;

            public float _TextSpace { get => _nTextSpace; set => _nTextSpace = value; }
            private float _nTextSpace = 10f;

            public short _FontSize { get => _nFontSize; set => _nFontSize = value; }
            private short _nFontSize = 9;
            public string _Fecha => DateTime.Now.ToShortDateString();
            public string _Empresa
            {
                // The company code comes from the global company. Assignments to _Empresa,
                // _ReportBase and _ReportTitlePreview are ignored.
                get => EW_GLOBAL._Empresa._Codigo;
                set { }
            }
            public string _ReportBase { get => "QRGEN"; set { } }
            public string _ReportTitlePreview { get => _Nombre; set { } }
            public string _Nombre => "Generador de códigos";
            /// <summary>
            /// Created lazily on first read, so each document gets one print object bound to itself
            /// unless another is assigned.
            /// </summary>
            public IDocPrint _DocPrint
            {
                get
                {
                    if (_oDocPrint == null)
                    {
                        _oDocPrint = new GenCodigoBarrasDocPrint(this);
                    }
                    return _oDocPrint;
                }
                set => _oDocPrint = value;
            }
            private IDocPrint _oDocPrint;
            /// <summary>
            /// Parameters are ignored. The result has one column, Codigo, and one row holding
            /// _Text.
            /// </summary>
            public DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
            {
                DataTable ldt = new DataTable
                {
                    Columns =
                    {
                        "Codigo"
                    }
                };

                DataRow lr = ldt.NewRow();
                lr["Codigo"] = _Text;
                ldt.Rows.Add(lr);

                return ldt;
            }

            /// <summary>
            /// Returns one CodigoFilter, keyed wc_Codigo, set to Equal on _Text. The casts rely on
            /// the CodigoFilter constructor having installed a BarcodeGenerator, which then
            /// receives the font size, text space and text location.
            /// </summary>
            public Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
            {
                Dictionary<string, object> ldicFiltros = new Dictionary<string, object>();
                CodigoFilter loFilter = new CodigoFilter("wc_Codigo", _Text, _Type);
                loFilter._TypeActionFilter = FilterReportBase.TypeActionFilter.Equal;
                ((BarcodeGenerator)loFilter._GeneratorElement)._FontSize = _FontSize;
                ((BarcodeGenerator)loFilter._GeneratorElement)._TextSpace = _TextSpace;
                ((BarcodeGenerator)loFilter._GeneratorElement)._TextLocation = _TextLocation;
                ldicFiltros.Add("wc_Codigo", loFilter);

                return ldicFiltros;
            }

            /// <summary>
            /// Always returns false, so no interactive print is offered.
            /// </summary>
            public bool _Show_Print(int tnAbrirEn = 1)
            {
                return false;
            }
        }
    }
    /// <summary>
    /// Report filter whose generator element is a BarcodeGenerator with the given symbology. It is
    /// set at construction so callers can cast _GeneratorElement.
    /// </summary>
    public class CodigoFilter : CustomFilterReport
    {
        public CodigoFilter(string tcKey, string tcValue, BarcodeSymbology toType) : base(tcKey, tcValue)
        {
            _GeneratorElement = new BarcodeGenerator();
            ((BarcodeGenerator)_GeneratorElement)._Symbology = toType;
        }
    }
}
