/*
 * Abstract base for report element generators: it holds per-element layout settings (font size,
 * bold, word wrap, a string length, the target section location and two condition strings) and
 * declares _Generate, which each subclass implements to build an IElement from a filter and a
 * canvas. The SectionTypeLocation enum names where an element goes, and its TypeSection attributes
 * tie most locations to an engine section type of Detail, Header or Footer. Settings are plain
 * get/set properties, and nothing checks their values.
 */
using System.Windows.Forms;
using Sage.Designer.Model;
using Sage.Reporting.Model;

namespace brinoria.reports
{
    /// <summary>
    /// Nothing in this class reads its own settings; subclasses decide how _Generate uses them.
    /// </summary>
    public abstract class BaseGeneratorElement
    {
        /// <summary>
        /// Starts at 8, so an element keeps size 8 unless _FontSize is assigned.
        /// </summary>
        private short _nFontSize = 8;
        /// <summary>
        /// Default location is the first header section.
        /// </summary>
        private SectionTypeLocation _oSectionLocation = SectionTypeLocation.FirstHeaderSection;
        /// <summary>
        /// Word wrap is on unless switched off.
        /// </summary>
        private bool _bWordWrap = true;
        /// <summary>
        /// Starts as an empty string, not null, so reading _StringLength before any assignment
        /// gives empty text.
        /// </summary>
        private string _cStringLength = "";
        private bool _bBold;

        /// <summary>
        /// Condición
        /// </summary>
        private string _cCondition;
        /// <summary>
        /// The backing field has no initialiser, so Condition reads null until assigned.
        /// </summary>
        public string Condition
        {
            get { return _cCondition; }
            set { _cCondition = value; }
        }

        /// <summary>
        /// Otra condición de la sección
        /// </summary>
        private string _cSectionCondition;
        /// <summary>
        /// Held apart from Condition and likewise null until assigned.
        /// </summary>
        public string SectionCondition
        {
            get { return _cSectionCondition; }
            set { _cSectionCondition = value; }
        }
                
        /// <summary>
        /// Localización de la sección
        /// </summary>
        public SectionTypeLocation _SectionLocation
        {
            get { return _oSectionLocation; }
            set { _oSectionLocation = value; }
        }

        public bool _WordWrap
        {
            get
            {
                return _bWordWrap;
            }
            set
            {
                _bWordWrap = value;
            }
        }

        public string _StringLength
        {
            get
            {
                return _cStringLength;
            }
            set
            {
                _cStringLength = value;
            }
        }

        public bool _Bold
        {
            get
            {
                return _bBold;
            }
            set
            {
                _bBold = value;
            }
        }

        public short _FontSize
        {
            get
            {
                return _nFontSize;
            }
            set
            {
                _nFontSize = value;
            }
        }

        /// <summary>
        /// Enumeración del tipo de localización de la sección para representar
        /// </summary>
        public enum SectionTypeLocation
        {
            /// <summary>
            /// Several members share one SectionType; for example FirstHeaderSection,
            /// LastHeaderSection and ReportHeaderSectionEmpty all map to Header, so the attribute
            /// alone cannot tell these locations apart.
            /// </summary>
            [TypeSection(Sage.Reporting.Model.SectionType.Detail)]
            Detail,

            [TypeSection(Sage.Reporting.Model.SectionType.Header)]
            FirstHeaderSection,

            [TypeSection(Sage.Reporting.Model.SectionType.Header)]
            LastHeaderSection,

            [TypeSection(Sage.Reporting.Model.SectionType.Header)]
            NewHeaderSection,

            [TypeSection(Sage.Reporting.Model.SectionType.Footer)]
            FirstFooterSection,

            [TypeSection(Sage.Reporting.Model.SectionType.Footer)]
            LastFooterSection,

            [TypeSection(Sage.Reporting.Model.SectionType.Footer)]
            NewFooterSection,

            [TypeSection(Sage.Reporting.Model.SectionType.Header)]
            FirstHeaderSectionEmpty,

            [TypeSection(Sage.Reporting.Model.SectionType.Header)]
            LastHeaderSectionEmpty,

            [TypeSection(Sage.Reporting.Model.SectionType.Footer)]
            FirstFooterSectionEmpty,

            [TypeSection(Sage.Reporting.Model.SectionType.Footer)]
            LastFooterSectionEmpty,

            [TypeSection(Sage.Reporting.Model.SectionType.Header)]
            ReportHeaderSection,

            [TypeSection(Sage.Reporting.Model.SectionType.Footer)]
            ReportFooterSection,

            [TypeSection(Sage.Reporting.Model.SectionType.Header)]
            ReportHeaderSectionEmpty,

            [TypeSection(Sage.Reporting.Model.SectionType.Footer)]
            ReportFooterSectionEmpty,

            [TypeSection(Sage.Reporting.Model.SectionType.Footer)]
            LastReportFooterSectionEmpty,
            // Written from their callers in 024 (Negocio/Documentos/ExtensionBaseFactura.cs, ExtensionBaseAlbaran.cs, Negocio/Listados filters)
            FooterSectionLocation,
            /// <summary>
            /// From FooterSectionLocation through PGD, members carry no TypeSection attribute, so
            /// reflection finds none for them.
            /// </summary>
            PageBottom,
            BeforeHeader,
            AfterTotal,
            PGH,
            PGF,
            PGD
        }

      
        /// <summary>
        /// Función que generará el elemento indicado
        /// </summary>
        /// <param name="toFilter">Filtro</param>
        /// <param name="toCanvas">lienzo</param>
        /// <returns>Devuelve el elemento generado</returns>
        internal abstract IElement _Generate(FilterReportBase toFilter, ICanvas toCanvas);
    }


}
