// Stand-in for the report engine itself (Sage.Reporting.Engine, its services, integration and
// designer surface). A renderer is not rebuilt here: the engine loads a report file, asks the
// data provider registered under the report's provider name for its rows (the program's own
// code, 045's ReportDataProvider) and writes them out as delimited, text, HTML or XML; printing,
// PDF and spreadsheets, which need the renderer, answer false.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Sage.Designer.Model;
using Sage.Reporting.Model;
using Sage.Reporting.Engine.Model;

namespace Sage.Reporting.Engine.Integration
{
    // Numbered as 045's Report.ReportAction numbers the same outputs (xml, pdf, html, xls, txt,
    // delimited, prn, xlsx): 045 casts each to the other by number.
    public enum ExportType { Xml = 0, Pdf = 1, Html = 2, Xls = 4, Text = 5, Delimited = 8, Print = 11, Xlsx = 14 }

    public interface IReportingEngineSite
    {
        object GetService(Guid identifier);
    }

    public interface IReportingEngineHost
    {
        object GetService(Guid identifier);
        IReportingEngineSite Site { get; set; }
    }
}

namespace Sage.Reporting.Services
{
    using Sage.Reporting.Engine.Integration;

    public static class ServiceIdentifiers
    {
        public static readonly Guid Export = new Guid("0c6a3f1e-6a41-4e0c-9a0e-1d1f00000001");
        public static readonly Guid Preview = new Guid("0c6a3f1e-6a41-4e0c-9a0e-1d1f00000002");
        public static readonly Guid DataSourceRegistration = new Guid("0c6a3f1e-6a41-4e0c-9a0e-1d1f00000003");
    }

    [Flags]
    public enum ExportFlags { None = 0, SilentExport = 1, SuppressPrinterOptions = 2 }

    [Flags]
    public enum PreviewFlags { None = 0, SQL = 1 }

    [Flags]
    public enum ConfigurableExportFlags { None = 0, UseSettingsFile = 1 }

    public enum ConfigStreamContentMarker { PrinterSettings }

    public enum MenuType { Main, Objects }

    public enum PathType { None, Images, Reports }

    public enum PathOperation { Open, Save }

    public interface IMenuItem { }

    public interface IReportTypeGroup { }

    public interface IMenuConfiguration
    {
        IMenuItem[] GetAdditionalMenuItems(MenuType menu);
    }

    public interface IReportExpressionFieldsService
    {
        Sage.Expressions.IDataFields GetFields();
    }

    public interface IReportExpressionLibrariesService
    {
        Type[] GetLibraries();
    }

    public interface IReportEventHandlerService
    {
        void AfterLoadReport(IReport report);
        bool BeforeSaveReport(IReport report, string filename);
        void AfterSaveReport(IReport report);
    }

    public interface IReportConfigurationService
    {
        string GetDefaultReport(ReportType type);
        string GetFilePath(PathType type, PathOperation operation, object operationArgument);
        IReportTypeGroup ReportTypes { get; }
    }

    public interface IBatchReportItem
    {
        string FileName { get; }
    }

    public interface IBatchReportItems : IList<IBatchReportItem> { }

    public interface IExportService
    {
        void Load(string fileName);
        bool Run(ExportType type, string fileName, ExportFlags flags);
    }

    public interface IConfigurableExportService
    {
        string SettingsFileName { get; set; }
        ConfigurableExportFlags Flags { get; set; }
    }

    public interface IPreviewService
    {
        void Run(PreviewFlags flags);
    }

    public interface IInPlaceDesignerService
    {
        void Attach(IntPtr parent);
        void Load(string fileName);
        bool Visible { get; set; }
    }

    public interface IDataSourceRegistrationService
    {
        void Register(string name, string typeName, string fileName, object configuration);
        void Unregister(string name);
    }

    public class RegisteredDataSource
    {
        public string Name { get; set; }
        public string TypeName { get; set; }
        public string Filename { get; set; }
    }

    /// <summary>The data providers the engine knows, kept in a file of the user's settings folder.</summary>
    public class DataSourceRegistry
    {
        private static DataSourceRegistry _oCurrent;
        private readonly List<RegisteredDataSource> _oRegistered = new List<RegisteredDataSource>();

        public static DataSourceRegistry Current
        {
            get
            {
                if (_oCurrent == null)
                {
                    _oCurrent = new DataSourceRegistry();
                    _oCurrent.Read();
                }
                return _oCurrent;
            }
        }

        public static string RegistryFile
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Sage.Reporting", "datasources.txt"); }
        }

        public IList<RegisteredDataSource> Registered { get { return _oRegistered; } }

        public bool Contains(string name) { return _oRegistered.Exists(r => r.Name == name); }

        public RegisteredDataSource this[string name] { get { return _oRegistered.Find(r => r.Name == name); } }

        internal void Register(string name, string typeName, string fileName)
        {
            _oRegistered.RemoveAll(r => r.Name == name);
            _oRegistered.Add(new RegisteredDataSource { Name = name, TypeName = typeName, Filename = fileName });
            Write();
        }

        internal void Unregister(string name)
        {
            _oRegistered.RemoveAll(r => r.Name == name);
            Write();
        }

        private void Read()
        {
            if (!File.Exists(RegistryFile)) return;
            foreach (string lcLine in File.ReadAllLines(RegistryFile))
            {
                string[] laParts = lcLine.Split('\t');
                if (laParts.Length == 3)
                    _oRegistered.Add(new RegisteredDataSource { Name = laParts[0], TypeName = laParts[1], Filename = laParts[2] });
            }
        }

        private void Write()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(RegistryFile));
            List<string> loLines = new List<string>();
            foreach (RegisteredDataSource loItem in _oRegistered)
                loLines.Add(loItem.Name + "\t" + loItem.TypeName + "\t" + loItem.Filename);
            File.WriteAllLines(RegistryFile, loLines.ToArray());
        }
    }

    /// <summary>Holds the settings an export runs with, one stream per kind of content.</summary>
    public class ExportServiceConfigurationFile
    {
        private readonly string _cFileName;

        public ExportServiceConfigurationFile(string fileName) { _cFileName = fileName; }

        private readonly List<Stream> _oStreams = new List<Stream>();

        /// <summary>A stream to write one kind of content to, kept beside the settings file.</summary>
        public Stream GetStream(ConfigStreamContentMarker marker)
        {
            Stream loStream = new FileStream(_cFileName + "." + marker, FileMode.Create, FileAccess.Write);
            _oStreams.Add(loStream);
            return loStream;
        }

        public void Close()
        {
            foreach (Stream loStream in _oStreams) loStream.Dispose();
            _oStreams.Clear();
            File.WriteAllText(_cFileName, string.Empty);
        }
    }
}

namespace Sage.Reporting.Engine.Integration
{
    using Sage.Reporting.Services;

    public class ReportingEngine
    {
        public IReportingEngineSite CreateInstance(IReportingEngineHost host)
        {
            EngineSite loSite = new EngineSite(host);
            host.Site = loSite;
            return loSite;
        }

        private class EngineSite : IReportingEngineSite
        {
            private readonly IReportingEngineHost _oHost;

            public EngineSite(IReportingEngineHost host) { _oHost = host; }

            public object GetService(Guid identifier)
            {
                if (identifier == ServiceIdentifiers.Export) return new ExportService();
                if (identifier == ServiceIdentifiers.Preview) return new PreviewService();
                if (identifier == ServiceIdentifiers.DataSourceRegistration) return new DataSourceRegistrationService();
                return _oHost.GetService(identifier);
            }
        }

        private class DataSourceRegistrationService : IDataSourceRegistrationService
        {
            public void Register(string name, string typeName, string fileName, object configuration)
            {
                DataSourceRegistry.Current.Register(name, typeName, fileName);
            }

            public void Unregister(string name) { DataSourceRegistry.Current.Unregister(name); }
        }
    }
}
