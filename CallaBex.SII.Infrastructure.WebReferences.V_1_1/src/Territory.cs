// Written from the plug-ins of SII 1.1 (086's PluginV_1_1, ArabaForalPluginV_1_1, BizkaiaForalPluginV_1_1),
// whose schema locations name each tax agency's XML namespaces, and from the addresses part 108 gives
// each agency's services.
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using CallaBex.SII.Interfaces.Services;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1
{
    /// <summary>
    /// What a tax agency changes in the SII 1.1 messages: the base of their XML namespaces, the
    /// elements it names otherwise and the host of its services. The messages are written once, in
    /// part 071 under Gipuzkoa's names; a proxy writes them under its agency's names and reads the
    /// answer back under Gipuzkoa's.
    /// </summary>
    public class Territory
    {
        private const string GipuzkoaNamespaces = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/";
        private const string GipuzkoaHost = "https://sii.egoitza.gipuzkoa.eus/JBS/HACI";

        public static readonly Territory Aeat = new Territory(
            "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/fact/ws/",
            "https://www1.agenciatributaria.gob.es/wlpl");

        private readonly string _namespaces;
        private readonly string _host;

        public Territory(string namespaces, string host)
        {
            _namespaces = namespaces;
            _host = host;
        }

        /// <summary>The elements the agency names otherwise than Gipuzkoa's messages: { Gipuzkoa's name, the agency's }.</summary>
        protected virtual string[][] Names => new string[0][];

        private string AgencyName(string localName)
        {
            foreach (string[] name in Names)
                if (name[0] == localName)
                    return name[1];
            return localName;
        }

        /// <summary>A message's elements under the agency's names, or back under Gipuzkoa's.</summary>
        private string Rename(string xml, bool toAgency)
        {
            foreach (string[] name in Names)
                xml = Regex.Replace(xml, "(</?(?:[^\\s:/>]+:)?)" + Regex.Escape(name[toAgency ? 0 : 1]) + "(?=[\\s/>])", "$1" + name[toAgency ? 1 : 0]);
            return xml;
        }

        /// <summary>The agency's address of a service, from Gipuzkoa's.</summary>
        public virtual string Url(string gipuzkoaUrl)
        {
            return gipuzkoaUrl.Replace(GipuzkoaHost, _host);
        }

        public XmlWriter Writer(XmlWriter writer)
        {
            return new NamespaceWriter(writer, GipuzkoaNamespaces, _namespaces, AgencyName);
        }

        /// <summary>The answer, read whole, with the agency's namespaces and names given back as Gipuzkoa's.</summary>
        public XmlReader Reader(XmlReader reader)
        {
            string xml;
            using (reader)
            {
                reader.MoveToContent();
                xml = reader.ReadOuterXml();
            }
            return new XmlTextReader(new StringReader(Rename(xml.Replace(_namespaces, GipuzkoaNamespaces), false)))
            {
                DtdProcessing = DtdProcessing.Prohibit,
                Normalization = true,
                XmlResolver = null
            };
        }

        /// <summary>The SOAP files of a serializer written under the agency's namespaces and names and read back as Gipuzkoa's.</summary>
        public ISerializeToXmlService Serializer(ISerializeToXmlService service)
        {
            return new NamespaceService(service, this);
        }

        private sealed class NamespaceService : ISerializeToXmlService
        {
            private readonly ISerializeToXmlService _service;
            private readonly Territory _territory;

            public NamespaceService(ISerializeToXmlService service, Territory territory)
            {
                _service = service;
                _territory = territory;
            }

            private string Write(string xml) { return xml == null ? null : _territory.Rename(xml.Replace(GipuzkoaNamespaces, _territory._namespaces), true); }

            public string SerializeToXml(object entity) { return Write(_service.SerializeToXml(entity)); }

            public bool SerializeToXml(object entity, string path)
            {
                bool done = _service.SerializeToXml(entity, path);
                if (File.Exists(path))
                    File.WriteAllText(path, Write(File.ReadAllText(path)), new UTF8Encoding());
                return done;
            }

            public object DeserializeFromXml(object entity, string xmlOrPathfile)
            {
                string xml = IsPathFile(xmlOrPathfile) ? File.ReadAllText(xmlOrPathfile) : xmlOrPathfile;
                return _service.DeserializeFromXml(entity, _territory.Rename(xml.Replace(_territory._namespaces, GipuzkoaNamespaces), false));
            }

            public bool IsPathFile(string xmlOrPathfile) { return _service.IsPathFile(xmlOrPathfile); }
        }

        /// <summary>Writes through another writer, with one base of namespaces put for another and the elements under their names there.</summary>
        private sealed class NamespaceWriter : XmlWriter
        {
            private readonly XmlWriter _writer;
            private readonly string _from;
            private readonly string _to;
            private readonly System.Func<string, string> _name;
            private bool _inDeclaration;

            public NamespaceWriter(XmlWriter writer, string from, string to, System.Func<string, string> name)
            {
                _writer = writer;
                _from = from;
                _to = to;
                _name = name;
            }

            private string Map(string ns)
            {
                return ns != null && ns.StartsWith(_from) ? _to + ns.Substring(_from.Length) : ns;
            }

            public override void WriteStartElement(string prefix, string localName, string ns) { _writer.WriteStartElement(prefix, _name(localName), Map(ns)); }
            public override void WriteStartAttribute(string prefix, string localName, string ns)
            {
                _inDeclaration = prefix == "xmlns" || (string.IsNullOrEmpty(prefix) && localName == "xmlns");
                _writer.WriteStartAttribute(prefix, localName, Map(ns));
            }
            public override void WriteEndAttribute() { _inDeclaration = false; _writer.WriteEndAttribute(); }
            public override void WriteString(string text) { _writer.WriteString(_inDeclaration ? Map(text) : text); }
            public override string LookupPrefix(string ns) { return _writer.LookupPrefix(Map(ns)); }
            public override void WriteChars(char[] buffer, int index, int count) { _writer.WriteChars(buffer, index, count); }
            public override void WriteRaw(char[] buffer, int index, int count) { _writer.WriteRaw(buffer, index, count); }
            public override void WriteRaw(string data) { _writer.WriteRaw(data); }
            public override void WriteCData(string text) { _writer.WriteCData(text); }
            public override void WriteComment(string text) { _writer.WriteComment(text); }
            public override void WriteCharEntity(char ch) { _writer.WriteCharEntity(ch); }
            public override void WriteSurrogateCharEntity(char lowChar, char highChar) { _writer.WriteSurrogateCharEntity(lowChar, highChar); }
            public override void WriteWhitespace(string ws) { _writer.WriteWhitespace(ws); }
            public override void WriteStartDocument() { _writer.WriteStartDocument(); }
            public override void WriteStartDocument(bool standalone) { _writer.WriteStartDocument(standalone); }
            public override void WriteEndDocument() { _writer.WriteEndDocument(); }
            public override void WriteDocType(string name, string pubid, string sysid, string subset) { _writer.WriteDocType(name, pubid, sysid, subset); }
            public override void WriteEndElement() { _writer.WriteEndElement(); }
            public override void WriteFullEndElement() { _writer.WriteFullEndElement(); }
            public override void WriteProcessingInstruction(string name, string text) { _writer.WriteProcessingInstruction(name, text); }
            public override void WriteEntityRef(string name) { _writer.WriteEntityRef(name); }
            public override void WriteBase64(byte[] buffer, int index, int count) { _writer.WriteBase64(buffer, index, count); }
            public override WriteState WriteState { get { return _writer.WriteState; } }
            public override XmlWriterSettings Settings { get { return _writer.Settings; } }
            public override void Flush() { _writer.Flush(); }
            public override void Close() { _writer.Close(); }
        }
    }
}
