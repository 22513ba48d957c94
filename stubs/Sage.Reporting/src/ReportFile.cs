// Stand-in for the report engine's report file (Sage.Reporting.Engine.Model.ReportFile): the
// report's pages, sections and elements kept as XML, in a form of this stand-in's own.
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using Sage.Designer.Model;
using Sage.Reporting.Model;

namespace Sage.Reporting.Engine.Model
{
    public class ReportFile
    {
        public ReportFile(string fileName) { FileName = fileName; }

        public string FileName { get; }

        public static IReport LoadFile(string fileName)
        {
            XElement loRoot = XDocument.Load(fileName).Root;
            Report loReport = new Report
            {
                Name = (string)loRoot.Attribute("Name"),
                DataProvider = (string)loRoot.Attribute("DataProvider"),
                ReportType = (ReportType)Enum.Parse(typeof(ReportType), (string)loRoot.Attribute("ReportType") ?? "Report"),
            };
            foreach (XElement loPage in loRoot.Elements())
            {
                IElement loNew = Read(loPage);
                loNew.Parent = loReport;
                loReport.Pages.Add(loNew);
            }
            return loReport;
        }

        public static void SaveToFile(IReport report, ReportFile file)
        {
            XElement loRoot = new XElement("Report",
                new XAttribute("Name", report.Name ?? ""),
                new XAttribute("DataProvider", report.DataProvider ?? ""),
                new XAttribute("ReportType", report.ReportType));
            foreach (IElement loPage in report.Pages)
                loRoot.Add(Write(loPage));
            new XDocument(loRoot).Save(file.FileName);
        }

        private static XElement Write(IElement element)
        {
            XElement loNode = new XElement(element.GetType().Name,
                new XAttribute("Name", element.Name ?? ""),
                new XAttribute("Location", string.Format(CultureInfo.InvariantCulture, "{0};{1}", element.Location.X, element.Location.Y)),
                new XAttribute("Dimension", string.Format(CultureInfo.InvariantCulture, "{0};{1}", element.Dimension.Width, element.Dimension.Height)));
            if (element is Variable) loNode.Add(new XAttribute("Expression", ((Variable)element).Expression ?? ""));
            if (element is Textbox) loNode.Add(new XAttribute("Text", ((Textbox)element).Text ?? ""));
            if (element is IPage)
                foreach (ISection loSection in ((IPage)element).Sections) loNode.Add(Write(loSection));
            foreach (IElement loChild in element.Children) loNode.Add(Write(loChild));
            return loNode;
        }

        private static IElement Read(XElement node)
        {
            Type loType = typeof(Element).Assembly.GetType(typeof(Element).Namespace + "." + node.Name.LocalName) ?? typeof(Element);
            IElement loElement = (IElement)Activator.CreateInstance(loType);
            loElement.Name = (string)node.Attribute("Name");
            string[] laLocation = ((string)node.Attribute("Location") ?? "0;0").Split(';');
            string[] laDimension = ((string)node.Attribute("Dimension") ?? "0;0").Split(';');
            loElement.Location = new PointF(float.Parse(laLocation[0], CultureInfo.InvariantCulture), float.Parse(laLocation[1], CultureInfo.InvariantCulture));
            loElement.Dimension = new SizeF(float.Parse(laDimension[0], CultureInfo.InvariantCulture), float.Parse(laDimension[1], CultureInfo.InvariantCulture));
            if (loElement is Variable) ((Variable)loElement).Expression = (string)node.Attribute("Expression");
            if (loElement is Textbox) ((Textbox)loElement).Text = (string)node.Attribute("Text");
            foreach (XElement loChildNode in node.Elements())
            {
                IElement loChild = Read(loChildNode);
                loChild.Parent = loElement;
                if (loElement is IPage && loChild is ISection) ((IPage)loElement).Sections.Add((ISection)loChild);
                else loElement.Children.Add(loChild);
            }
            return loElement;
        }
    }

    public static class ReportFileIOFactory
    {
        public static ReportFile CreateReportFile(string fileName, object options = null)
        {
            return new ReportFile(fileName);
        }
    }

    /// <summary>Reads an object kept by the designer as XML (the report types of a folder).</summary>
    public class FileSerializer
    {
        public object LoadFromFile(string fileName)
        {
            return XDocument.Load(fileName);
        }
    }
}
