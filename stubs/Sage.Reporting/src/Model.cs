// Stand-in for the report engine's object model (Sage.Reporting.Model, Sage.Designer.Model,
// Sage.Reporting.Engine.Model): reports, pages, sections and their elements (text boxes,
// variables, images, barcodes), text styles and the file a report is kept in. Written from the
// program's callers (045's report builder and actions); the engine's own renderer is not here.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Sage.Reporting.Model
{
    public enum SectionType { None, Unknown, TitlePage, Header, Detail, Footer }

    public enum ReportType { Report, Label, Letter }

    public enum TextAlign { Left, Center, Right }

    [Flags]
    public enum ReportFlags { None = 0, DataObjectReadOnly = 1, ExpressionsReadOnly = 2 }

    public interface ITextStyle
    {
        string FontName { get; set; }
        float Size { get; set; }
        bool Bold { get; set; }
        bool Italic { get; set; }
        bool Underline { get; set; }
        Color Color { get; set; }
        TextAlign Alignment { get; set; }
        VerticalAlign VerticalAlignment { get; set; }
        Font Font { get; }
    }

    public enum VerticalAlign { Top, Middle, Bottom }

    public interface ITextRange
    {
        int Start { get; set; }
        int Length { get; set; }
    }

    public interface ITextFormatting : ITextRange
    {
        ITextStyle TextStyle { get; set; }
    }

    public interface ITextElement : ITextRange
    {
        Sage.Designer.Model.IElement Element { get; set; }
    }

    public interface ITextAttributes
    {
        string Text { get; set; }
        TextAlign Alignment { get; set; }
        IList<ITextRange> Attributes { get; }
    }

    public interface IFormattedReportElement : Sage.Designer.Model.IElement
    {
        ITextStyle TextStyle { get; set; }
        string ConditionalFormatting { get; set; }
    }

    public interface ISection : Sage.Designer.Model.IElement
    {
        SectionType SectionType { get; }
        bool AlignToTopOrBottomOfPage { get; set; }
        bool AppearOnFirstOrLastPageOnly { get; set; }
        string GroupExpression { get; set; }
        string FilterExpression { get; set; }
    }

    public interface IPage : Sage.Designer.Model.IElement
    {
        IList<ISection> Sections { get; }
        float LeftMargin { get; set; }
        float RightMargin { get; set; }
        float TopMargin { get; set; }
        float BottomMargin { get; set; }
    }

    public interface IReport : Sage.Designer.Model.IElement
    {
        ReportType ReportType { get; set; }
        IList<Sage.Designer.Model.IElement> Pages { get; }
        string DataProvider { get; set; }
        ReportFlags Flags { get; set; }
        IPaper PaperLayout { get; }
        Sage.Query.Engine.Model.DataProvider.IDataProvider DataProviderInstance { get; set; }
        string DataObject { get; set; }
        Sage.Designer.Model.ICanvas AttributeCanvas { get; }
        bool SavePrinterSettings { get; set; }
        IDictionary<string, object> Attributes { get; }
    }
}

namespace Sage.Designer.Model
{
    /// <summary>An element of a report: its place, size and the elements it holds.</summary>
    public interface IElement
    {
        string Name { get; set; }
        string Description { get; set; }
        PointF Location { get; set; }
        SizeF Dimension { get; set; }
        bool Visible { get; set; }
        IElement Parent { get; set; }
        IElements Children { get; }
        IElement LinkedPosition { get; set; }
    }

    public interface IElements : IList<IElement> { }

    public class Element : IElement
    {
        private readonly ElementCollection _oChildren = new ElementCollection();

        public string Name { get; set; }
        public string Description { get; set; }
        public PointF Location { get; set; }
        public SizeF Dimension { get; set; }
        public bool Visible { get; set; } = true;
        public IElement Parent { get; set; }
        public IElements Children { get { return _oChildren; } }
        public IElement LinkedDimension { get; set; }
        public AnchorStyles LinkedDimensionAnchor { get; set; }
        public IElement LinkedPosition { get; set; }
        public AnchorStyles LinkedPositionAnchor { get; set; }
    }


    public class ElementCollection : List<IElement>, IElements { }

    /// <summary>The surface elements are measured and drawn on.</summary>
    public interface ICanvas
    {
        Graphics Graphics { get; }
    }
}

namespace Sage.Reporting.Engine.Model
{
    using Sage.Designer.Model;
    using Sage.Reporting.Model;

    public class TextStyle : ITextStyle, ICloneable
    {
        public string FontName { get; set; } = "Arial";
        public float Size { get; set; } = 8;
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public Color Color { get; set; } = Color.Black;
        public TextAlign Alignment { get; set; }
        public VerticalAlign VerticalAlignment { get; set; }
        public Font Font { get { return new Font(FontName, Size, (Bold ? FontStyle.Bold : 0) | (Italic ? FontStyle.Italic : 0) | (Underline ? FontStyle.Underline : 0)); } }

        public object Clone() { return MemberwiseClone(); }
    }

    public class TextFormatting : ITextFormatting
    {
        public int Start { get; set; }
        public int Length { get; set; }
        public ITextStyle TextStyle { get; set; } = new TextStyle();
    }

    public class TextAttributes : ITextAttributes
    {
        private readonly List<ITextRange> _oAttributes = new List<ITextRange>();

        public string Text { get; set; }
        public TextAlign Alignment { get; set; }
        public IList<ITextRange> Attributes { get { return _oAttributes; } }
    }

    public class FormattedElement : Element, IFormattedReportElement
    {
        public ITextStyle TextStyle { get; set; } = new TextStyle();
        public string ConditionalFormatting { get; set; }
        public TextFormatting Formatting { get; set; } = new TextFormatting();
        public SolidColorBackgroundShader Background { get; set; }
        public bool AutoGrow { get; set; }
        public bool WordWrap { get; set; }
    }

    public class Textbox : FormattedElement
    {
        public string Text { get; set; }
        public TextAttributes TextAttributes { get; } = new TextAttributes();
    }

    /// <summary>An element whose text is an expression evaluated for each row.</summary>
    public class Variable : FormattedElement, Sage.Expressions.IExpression
    {
        public string Expression { get; set; }
        public Sage.Query.Engine.Model.ISchemaProperty SchemaDetails { get; set; }
        public object CurrentValue { get; set; }
        public IDrillDownProcessor DrillDown { get; set; }

        /// <summary>Takes the name and description of a schema column.</summary>
        public void InitialiseProperties(Sage.Query.Engine.Model.ISchemaProperty property)
        {
            Name = property.Name;
            Description = property.Description;
            Expression = property.Name;
            SchemaDetails = property;
        }
    }

    public interface IDrillDownProcessor { }

    public class Hyperlink : IDrillDownProcessor
    {
        public string Url { get; set; }
    }

    public enum ImageSizeMethod { Normal, StretchImage, Zoom }

    public class ImageElement : Element, Sage.Expressions.IExpression
    {
        public string Expression { get; set; }
        public bool isEmpty { get; set; } = true;
        public Image Image { get; set; }
        public ImageSizeMethod SizeMethod { get; set; }
    }

    public class LinkedImage : ImageElement
    {
        public string ConditionalFormatting { get; set; }
    }

    public class Section : Element, ISection
    {
        public Section() { }
        protected Section(SectionType type) { SectionType = type; }
        public SectionType SectionType { get; protected set; }
        public bool AlignToTopOrBottomOfPage { get; set; }
        public bool AppearOnFirstOrLastPageOnly { get; set; }
        public string GroupExpression { get; set; }
        public string FilterExpression { get; set; }
    }

    public class ReportHeaderSection : Section { public ReportHeaderSection() : base(SectionType.Header) { } }
    public class PageHeaderSection : Section { public PageHeaderSection() : base(SectionType.Header) { } }
    public class GroupHeaderSection : Section { public GroupHeaderSection() : base(SectionType.Header) { } }
    public class DetailSection : Section { public DetailSection() : base(SectionType.Detail) { } }
    public class PageFooterSection : Section { public PageFooterSection() : base(SectionType.Footer) { } }
    public class ReportFooterSection : Section { public ReportFooterSection() : base(SectionType.Footer) { } }

    public class Page : Element, IPage
    {
        private readonly List<ISection> _oSections = new List<ISection>();

        public IList<ISection> Sections { get { return _oSections; } }
        public float LeftMargin { get; set; }
        public float RightMargin { get; set; }
        public float TopMargin { get; set; }
        public float BottomMargin { get; set; }
    }

    public class SolidColorBackgroundShader
    {
        public Color Color { get; set; }
    }

    public class Report : Element, IReport
    {
        private readonly List<IElement> _oPages = new List<IElement>();

        public ReportType ReportType { get; set; }
        public IList<IElement> Pages { get { return _oPages; } }
        public string DataProvider { get; set; }
        public ReportFlags Flags { get; set; }
        public IPaper PaperLayout { get; } = new Paper();
        public Sage.Query.Engine.Model.DataProvider.IDataProvider DataProviderInstance { get; set; }
        public string DataObject { get; set; }
        public ICanvas AttributeCanvas { get; } = new MeasureCanvas();
        public bool SavePrinterSettings { get; set; } = true;
        public IDictionary<string, object> Attributes { get; } = new Dictionary<string, object> { { "DelimitedExtendedProperties", new DelimitedExtendedProperties() } };
    }

    /// <summary>How a delimited export separates its values.</summary>
    public class DelimitedExtendedProperties
    {
        public string Delimiter { get; set; } = ",";
    }

    /// <summary>A canvas to measure on: the screen's resolution, no drawing.</summary>
    public class MeasureCanvas : ICanvas
    {
        private static readonly Bitmap _oBitmap = new Bitmap(1, 1);
        public Graphics Graphics { get { return Graphics.FromImage(_oBitmap); } }
    }
}

namespace Sage.Reporting.Model
{
    public interface IFormattedElement : Sage.Designer.Model.IElement
    {
        ITextStyle TextStyle { get; set; }
    }

    /// <summary>The designer's text-style editor: the elements selected for editing.</summary>
    public interface ITextStyleEditorService
    {
        IFormattedElement[] Elements { get; }
    }

    public interface IPaper
    {
        SizeF Size { get; set; }
        bool Landscape { get; set; }
        System.Drawing.Printing.PrinterSettings PrinterSettings { get; set; }
    }
}

namespace Sage.Reporting.Engine.Model
{
    using Sage.Reporting.Model;

    public enum BarcodeSymbology { Code128, Code39, Ean13, QRCode }

    public enum BarcodeTextLocation { None, Top, Bottom, WhenRequired }

    public class BarcodeFormat
    {
        public BarcodeSymbology Symbology { get; set; }
        public BarcodeTextLocation TextLocation { get; set; }
        public float TextSpace { get; set; }
    }

    public class BarcodeElement : Variable
    {
        public BarcodeFormat BarcodeFormat { get; set; } = new BarcodeFormat();
    }

    public class Paper : IPaper
    {
        public SizeF Size { get; set; } = new SizeF(827, 1169);
        public bool Landscape { get; set; }
        public System.Drawing.Printing.PrinterSettings PrinterSettings { get; set; }
    }
}
