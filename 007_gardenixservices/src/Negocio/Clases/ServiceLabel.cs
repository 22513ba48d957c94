/*
 * Defines the label objects and their print driver. LabelBase holds a label's settings and
 * round-trips them through the small XML document stored in the config column. It also keeps the
 * filters and data table the manager assigns. ServiceLabel adds a DocPrintServiceLabel, created on
 * first use. That driver points reports at the add-on's label folder, names the report after the
 * label, adds Label and TypeLabel filter entries and prints through _PrintNET.
 */
using gardenix.services.Negocio.Documentos;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Xml;

namespace gardenix.services.Negocio.Clases
{
    public class ServiceLabel : LabelBase
    {
        private string _cReportTitlePreview;
        private DocPrintServiceLabel _oDocPrint = null;

        public override string _ReportTitlePreview
        {
            get
            {
                // The type is used as the title only while no title is stored. The fallback is
                // stored on first read, so a later type change no longer affects it.
                if (string.IsNullOrEmpty(_cReportTitlePreview)) _cReportTitlePreview = _TipoEtiqueta;

                return _cReportTitlePreview;
            }
            set
            {
                _cReportTitlePreview = value;
            }
        }

        public ServiceLabel(string tcFile) : base(tcFile) { }
        public ServiceLabel(string tcEtiqueta, string tcXML) : base(tcEtiqueta, tcXML) { }

        public override IDocPrint _DocPrint
        {
            get
            {
                // One DocPrint is kept per label. Its type is refreshed on every read, so it
                // follows changes to _TipoEtiqueta.
                if (_oDocPrint == null) _oDocPrint = new DocPrintServiceLabel(this);
                _oDocPrint._TypeLabel = _TipoEtiqueta;
                return _oDocPrint;
            }
        }
    }

    // DocPrint
    public class DocPrintServiceLabel : DocPrint
    {
        // Variables
        private string _cTipoEtiqueta;

        //Propiedades
        public string _TypeLabel { get => _cTipoEtiqueta; set => _cTipoEtiqueta = value; }

        // Metodos
        protected override void _ConfigureCustomPath(Report toReport)
        {
            // The report is located by label type and add-on name. The table name is the type in
            // lower case, so "TIPO" gives "tipo".
            toReport._Path = new ReportModuloEtiquetaPath
            {
                _TipoEtiqueta = _TypeLabel,
                _Modulo = SERVICES._NombreAddOn
            };
            
            toReport._TableName = _TypeLabel.ToLower();
        }

        protected override void _Configurar_obtencion_filtros(ref Dictionary<string, object> toDiccionario)
        {
            // A null dictionary is replaced, so the base call and the additions below have
            // something to fill.
            if (toDiccionario == null)
                toDiccionario = new Dictionary<string, object>();

            //Obtención de filtros. Se ejecuta en Preview, Diseñador e Imprimir
            base._Configurar_obtencion_filtros(ref toDiccionario);

            //Filtros dinámicos del objeto Label
            if (!toDiccionario.ContainsKey("Label")) toDiccionario.Add("Label", true);
            // Entries are only added when absent, so values already set by the caller or the base
            // call are kept.
            if (!toDiccionario.ContainsKey("TypeLabel")) toDiccionario.Add("TypeLabel", _TypeLabel);
        }

        protected override string _GetReportName()
        {
            // The trimmed label name matches the "<nombre>.report" files the manager creates.
            return _Documento._Nombre.Trim();
        }

        protected override string _GetReportBase()
        {
            // Comes from the label, which defaults to template.template.
            return _Documento._ReportBase;
        }

        public override bool _Print()
        {
           return _PrintNET();
        }

        //Constructor del DocPrint de la etiqueta
        public DocPrintServiceLabel(IDocumentoImprimible toLabel)
        {
            // The label itself is the document this DocPrint prints.
            this._Documento = toLabel; //Definiendo el documento con la etiqueta
        }
    }

    //Clase base de las etiquetas
    public class LabelBase : ILabel, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
    {
        #region Variables
        private string _cNombre;
        private string _cImpresora;
        private string _cTipoEtiqueta;
        private string _cReportBase = "template.template"; 
        private DataTable _oDataTable;
        private bool _bPredeterminada = false;
        private bool _bImpresoraEtiqueta = false;
        private string _cReportTitlePreview;
        private Dictionary<string, object> _oFiltros;
        private IDocumentoImprimible _oDocument;
        #endregion

        #region Constructor
        /// <summary>
        /// Only the name is set; every other field keeps its default until FromXML or a setter
        /// changes it.
        /// </summary>
        public LabelBase(string tcLabel)
        {
            _cNombre = tcLabel;
        }

        /// <summary>
        /// Chained so the name is set before the XML is parsed.
        /// </summary>
        public LabelBase(string tcLabel, string tcXML) : this(tcLabel)
        {
            FromXML(tcXML);
        }
        #endregion

        //Interfaz
        #region Get y Set
        public string _ReportBase { get => _cReportBase; set => _cReportBase = value; }
        
        public string _Nombre { get => _cNombre; set => _cNombre = value; }

        public bool _ImpresoraEtiqueta { get => _bImpresoraEtiqueta; set => _bImpresoraEtiqueta = value; }

        public string _TipoEtiqueta { get => _cTipoEtiqueta; set => _cTipoEtiqueta = value; }

        public bool _Predeterminada { get => _bPredeterminada; set => _bPredeterminada = value; }

        public string _Impresora { get => _cImpresora; set => _cImpresora = value; }

        /// <summary>
        /// The base label has no DocPrint and discards assignments; ServiceLabel overrides the
        /// getter.
        /// </summary>
        public virtual IDocPrint _DocPrint { get => null; set { } }

        public virtual string _ReportTitlePreview { get => _cReportTitlePreview; set => _cReportTitlePreview = value; }

        /// <summary>
        /// Always reads the current company code from the global state; assignments are ignored.
        /// </summary>
        public string _Empresa { get => EW_GLOBAL._Empresa._Codigo; set { } }
        #endregion


        public Dictionary<string, object> _Filtros
        {
            get => _oFiltros;
            set => _oFiltros = value;
        }
        public DataTable _DataTable
        {
            get => _oDataTable;
            set => _oDataTable = value;
        }
        public IDocumentoImprimible _Document { get => _oDocument; set => _oDocument = value; }

        /// <summary>
        /// Current date in the short date format of the current culture.
        /// </summary>
        public string _Fecha
        {
            get
            {
                return DateTime.Now.ToShortDateString();
            }
        }

        #region XML
        /// <summary>
        /// Empty or whitespace XML changes nothing. A parse or conversion error stops the scan
        /// silently and keeps the fields read so far. A null argument throws inside the try and is
        /// swallowed as well. Unknown elements are skipped.
        /// </summary>
        public virtual void FromXML(string tcXml)
        {
            XmlDocument xml = new XmlDocument();

            try
            {
                if (!string.IsNullOrEmpty(tcXml.Trim()))
                {
                    xml.LoadXml(tcXml);
                    // Every descendant node is scanned by name; nombre is written by
                    // ToXML but ignored here, since the name comes from the constructor.
                    foreach (System.Xml.XmlNode node in xml.DocumentElement.SelectNodes("//*"))
                    {
                        switch (node.Name)
                        {
                            case "tipo": _TipoEtiqueta = node.InnerText; break;
                            case "impresora": _Impresora = node.InnerText; break;
                            // Convert.ToBoolean accepts the "True" and "False" text that ToXML
                            // writes.
                            case "impresoraEtiqueta": _ImpresoraEtiqueta = Convert.ToBoolean(node.InnerText); break;
                            case "predeterminada": _Predeterminada = Convert.ToBoolean(node.InnerText); break;

                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Writes a declaration and an etiqueta root with one child per setting. For example, a
        /// label named Caja that is not the default yields &lt;nombre&gt;Caja&lt;/nombre&gt; …
        /// &lt;predeterminada&gt;False&lt;/predeterminada&gt;. FromXML reads these elements back,
        /// except nombre.
        /// </summary>
        public virtual string ToXML()
        {
            XmlDocument xml = new XmlDocument();
            xml.AppendChild(xml.CreateXmlDeclaration("1.0", "UTF-8", null));

            XmlNode loRoot = xml.CreateElement("etiqueta");
            xml.AppendChild(loRoot);

            Action<string, string> loAppendChild = (tcName, tcValue) =>
            {
                XmlNode loNode = xml.CreateElement(tcName);
                loNode.InnerText = tcValue;
                loRoot.AppendChild(loNode);
            };

            loAppendChild("nombre", _Nombre);
            loAppendChild("tipo", _TipoEtiqueta);
            loAppendChild("impresora", _Impresora);
            loAppendChild("impresoraEtiqueta", _ImpresoraEtiqueta.ToString());
            loAppendChild("predeterminada", _Predeterminada.ToString());

            return xml.OuterXml;
        }
        #endregion

        #region Sage.Reports

        /// <summary>
        /// Se obtiene el objeto DataTable de esta forma
        /// </summary>
        /// <returns></returns>
        public virtual DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            // Returns whatever the manager last stored in _DataTable, regardless of the parameters
            // passed.
            return _DataTable;
        }

        /// <summary>
        /// Se obtiene la información de los filtros de esta forma.
        /// </summary>
        /// <returns></returns>
        public virtual Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            return _Filtros;
        }

        /// <summary>
        /// Returns true for any tnAbrirEn value.
        /// </summary>
        public virtual bool _Show_Print(int tnAbrirEn = 1)
        {
            return true;
        }
        #endregion
    }
}
