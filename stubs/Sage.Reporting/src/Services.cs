// Stand-in for the report engine's export and preview services and its designer surface (see
// Engine.cs): a report's rows come from its data provider; no page is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Sage.Designer.Model;
using Sage.Query.Engine.Model;
using Sage.Query.Engine.Model.DataProvider;
using Sage.Reporting.Engine.Integration;
using Sage.Reporting.Engine.Model;
using Sage.Reporting.Model;
using Sage.Reporting.Services;

namespace Sage.Reporting.Engine
{
    /// <summary>One report of an export: its file and, once read, its data.</summary>
    internal class BatchReportItem : IBatchReportItem
    {
        public BatchReportItem(string fileName) { FileName = fileName; Report = ReportFile.LoadFile(fileName); }

        public string FileName { get; }
        public IReport Report { get; }
        public DataTable Data { get; private set; }

        /// <summary>Reads every row of the report's data provider.</summary>
        internal void CreateReportData(ExportFlags flags)
        {
            IDataProvider loProvider = Report.DataProviderInstance ?? DataProviderFactory.Create(Report.DataProvider);
            ISchema loSchema = loProvider.GetSchema(null);
            ISchemaObject loObject = loSchema.Objects[0];
            Sage.Query.Engine.Query loQuery = new Sage.Query.Engine.Query(loObject);
            DataTable loData = new DataTable(loObject.Name);
            foreach (IProperty loProperty in loQuery.Properties)
                loData.Columns.Add(loProperty.Name, typeof(object));
            IRowReader loReader = loProvider.Run(loQuery);
            object[] laValues = new object[loData.Columns.Count];
            while (loReader.Read())
            {
                loReader.GetValues(laValues);
                loData.Rows.Add(laValues.Select(v => v ?? DBNull.Value).ToArray());
            }
            loReader.Close();
            Data = loData;
        }
    }

    internal class BatchReportItems : List<IBatchReportItem>, IBatchReportItems { }

    /// <summary>Creates the data provider registered under a name.</summary>
    internal static class DataProviderFactory
    {
        public static IDataProvider Create(string name)
        {
            RegisteredDataSource loSource = DataSourceRegistry.Current[name];
            if (loSource == null)
                throw new InvalidOperationException("No data provider is registered as " + name);
            return (IDataProvider)Assembly.LoadFrom(loSource.Filename).CreateInstance(loSource.TypeName);
        }
    }

    internal class ExportService : IExportService, IConfigurableExportService
    {
        private readonly BatchReportItems _oReports = new BatchReportItems();
        private readonly Hashtable _oPublicToPrivateBatchItem = new Hashtable();

        public string SettingsFileName { get; set; }
        public ConfigurableExportFlags Flags { get; set; }

        private IBatchReportItems Reports { get { return _oReports; } }

        private IBatchReportItem LoadBatchItem(string fileName) { return new BatchReportItem(fileName); }

        public void Load(string fileName)
        {
            IBatchReportItem loItem = LoadBatchItem(fileName);
            _oReports.Add(loItem);
            _oPublicToPrivateBatchItem.Add(loItem, loItem);
        }

        /// <summary>
        /// Writes the rows of every loaded report to the file. Printing, PDF and spreadsheets need
        /// the engine's renderer, which is not here: they answer false.
        /// </summary>
        public bool Run(ExportType type, string fileName, ExportFlags flags)
        {
            if (type != ExportType.Delimited && type != ExportType.Text && type != ExportType.Html && type != ExportType.Xml)
                return false;
            StringBuilder loOut = new StringBuilder();
            DataSet loSet = new DataSet("Report");
            foreach (BatchReportItem loItem in _oReports)
            {
                if (loItem.Data == null) loItem.CreateReportData(flags);
                DataTable loData = loItem.Data;
                switch (type)
                {
                    case ExportType.Delimited:
                    case ExportType.Text:
                        string lcSeparator = type == ExportType.Delimited ? ((DelimitedExtendedProperties)loItem.Report.Attributes["DelimitedExtendedProperties"]).Delimiter : "\t";
                        foreach (DataRow loRow in loData.Rows)
                            loOut.AppendLine(string.Join(lcSeparator, loRow.ItemArray.Select(v => Convert.ToString(v))));
                        break;
                    case ExportType.Html:
                        loOut.Append("<table>");
                        foreach (DataRow loRow in loData.Rows)
                            loOut.Append("<tr>" + string.Concat(loRow.ItemArray.Select(v => "<td>" + System.Net.WebUtility.HtmlEncode(Convert.ToString(v)) + "</td>")) + "</tr>");
                        loOut.AppendLine("</table>");
                        break;
                    case ExportType.Xml:
                        DataTable loCopy = loData.Copy();
                        loCopy.TableName = "Table" + loSet.Tables.Count;
                        loSet.Tables.Add(loCopy);
                        break;
                }
            }
            if (type == ExportType.Xml)
                loSet.WriteXml(fileName);
            else
                File.WriteAllText(fileName, loOut.ToString());
            return true;
        }
    }

    /// <summary>
    /// The preview: a window that lists the report's rows, as the engine's page renderer can't
    /// be had here. It also hosts the designer surface the program looks for.
    /// </summary>
    internal class PreviewService : IPreviewService, IInPlaceDesignerService
    {
        private readonly Sage.Reporting.Engine.UserInterface.DesignSurface _oDesignSurface = new Sage.Reporting.Engine.UserInterface.DesignSurface();
        private BatchReportItem _oItem;
        private IntPtr _oParent;

        private Sage.Reporting.Engine.UserInterface.DesignSurface DesignSurface { get { return _oDesignSurface; } }

        public bool Visible { get; set; }

        public void Attach(IntPtr parent) { _oParent = parent; }

        public void Load(string fileName)
        {
            _oItem = new BatchReportItem(fileName);
            _oDesignSurface.ActualReport = _oItem.Report;
        }

        public void Run(PreviewFlags flags)
        {
            _oItem.CreateReportData(ExportFlags.None);
            using (Form loForm = new Form { Text = _oItem.Report.Name, Width = 800, Height = 600 })
            {
                loForm.Controls.Add(new DataGridView { Dock = DockStyle.Fill, DataSource = _oItem.Data, ReadOnly = true });
                if (Visible) loForm.ShowDialog();
            }
        }
    }

    /// <summary>Measures text for the report builder with the machine's own fonts.</summary>
    public static class TextRender
    {
        public class TextDescriptor
        {
            public ITextStyle Style;
            public IElement Element;
            public int LinePosition;
            public int TextPosition;
            public string Text;
        }

        public static SizeF MeasureString(ICanvas canvas, Sage.Designer.GraphicsElementRenderAttributes render, TextDescriptor[] descriptors, ITextAttributes attributes)
        {
            SizeF loSize = SizeF.Empty;
            using (Bitmap loBitmap = new Bitmap(1, 1))
            using (Graphics loGraphics = canvas != null && canvas.Graphics != null ? null : Graphics.FromImage(loBitmap))
            {
                Graphics loTarget = loGraphics ?? canvas.Graphics;
                foreach (TextDescriptor loDescriptor in descriptors)
                {
                    ITextStyle loStyle = loDescriptor.Style ?? new TextStyle();
                    string lcText = loDescriptor.Text ?? attributes.Text.Substring(loDescriptor.TextPosition);
                    using (Font loFont = new Font(loStyle.FontName, loStyle.Size, loStyle.Bold ? FontStyle.Bold : FontStyle.Regular))
                    {
                        SizeF loPart = loTarget.MeasureString(lcText, loFont);
                        loSize = new SizeF(loSize.Width + loPart.Width, Math.Max(loSize.Height, loPart.Height));
                    }
                }
            }
            return loSize;
        }
    }
}

namespace Sage.Designer
{
    public class GraphicsElementRenderAttributes { }
}

namespace Sage.Reporting.Engine.UserInterface
{
    /// <summary>The designer's surface: the report open in it and the elements selected.</summary>
    public class DesignSurface : Control, ITextStyleEditorService
    {
        public DesignSurface() { Name = "designSurface"; }

        public IReport ActualReport { get; set; }

        /// <summary>None: the stand-in draws no designer in which elements could be selected.</summary>
        IFormattedElement[] ITextStyleEditorService.Elements { get; } = new IFormattedElement[0];
    }
}
