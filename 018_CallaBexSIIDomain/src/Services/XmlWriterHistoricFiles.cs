using System;
using System.IO;
using System.Text;
using System.Xml;

namespace CallaBex.SII.Domain.Services
{
    /// <summary>
    /// XmlWriter that the web service proxies put around the writer of each outgoing SOAP
    /// message. Everything goes on to the message writer; when the history is on, the same
    /// message is also written to a file in the history folder, named after the service and the
    /// moment of the call.
    /// </summary>
    public class XmlWriterHistoricFiles : XmlWriter
    {
        private readonly XmlWriter _writer;
        private XmlWriter _historic;
        // The message as written so far, which a proxy reads back through Xml.
        private readonly StringBuilder _xml = new StringBuilder();
        private readonly XmlWriter _copy;

        public XmlWriterHistoricFiles(string url, XmlWriter writer, bool useHistoric, string pathHistoric)
        {
            _writer = writer;
            _copy = Create(_xml, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Auto });
            if (useHistoric && !string.IsNullOrEmpty(pathHistoric))
            {
                string service = Path.GetFileName(new Uri(url).AbsolutePath.TrimEnd('/'));
                if (string.IsNullOrEmpty(service)) service = "sii";
                string file = Path.Combine(pathHistoric,
                    string.Format("{0}_{1:yyyyMMddHHmmssfff}_{2}.xml", service, DateTime.Now, Guid.NewGuid().ToString("N").Substring(0, 8)));
                _historic = Create(file, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true });
            }
        }

        private void Both(Action<XmlWriter> write)
        {
            write(_writer);
            write(_copy);
            if (_historic != null) write(_historic);
        }

        /// <summary>The XML of the message written so far.</summary>
        public string Xml
        {
            get
            {
                _copy.Flush();
                return _xml.ToString();
            }
        }

        private void CloseHistoric()
        {
            if (_historic == null) return;
            _historic.Flush();
            _historic.Close();
            _historic = null;
        }

        public override void WriteString(string text) { Both(w => w.WriteString(text)); }
        public override void WriteChars(char[] buffer, int index, int count) { Both(w => w.WriteChars(buffer, index, count)); }
        public override void WriteRaw(char[] buffer, int index, int count) { Both(w => w.WriteRaw(buffer, index, count)); }
        public override void WriteRaw(string data) { Both(w => w.WriteRaw(data)); }
        public override void WriteCData(string text) { Both(w => w.WriteCData(text)); }
        public override void WriteComment(string text) { Both(w => w.WriteComment(text)); }
        public override void WriteCharEntity(char ch) { Both(w => w.WriteCharEntity(ch)); }
        public override void WriteSurrogateCharEntity(char lowChar, char highChar) { Both(w => w.WriteSurrogateCharEntity(lowChar, highChar)); }
        public override void WriteWhitespace(string ws) { Both(w => w.WriteWhitespace(ws)); }
        public override void WriteStartDocument() { Both(w => w.WriteStartDocument()); }
        public override void WriteStartDocument(bool standalone) { Both(w => w.WriteStartDocument(standalone)); }

        public override void WriteEndDocument()
        {
            Both(w => w.WriteEndDocument());
            CloseHistoric();
        }

        public override void WriteDocType(string name, string pubid, string sysid, string subset) { Both(w => w.WriteDocType(name, pubid, sysid, subset)); }
        public override void WriteStartElement(string prefix, string localName, string ns) { Both(w => w.WriteStartElement(prefix, localName, ns)); }
        public override void WriteEndElement() { Both(w => w.WriteEndElement()); }
        public override void WriteFullEndElement() { Both(w => w.WriteFullEndElement()); }
        public override void WriteStartAttribute(string prefix, string localName, string ns) { Both(w => w.WriteStartAttribute(prefix, localName, ns)); }
        public override void WriteEndAttribute() { Both(w => w.WriteEndAttribute()); }
        public override void WriteProcessingInstruction(string name, string text) { Both(w => w.WriteProcessingInstruction(name, text)); }
        public override void WriteEntityRef(string name) { Both(w => w.WriteEntityRef(name)); }
        public override void WriteBase64(byte[] buffer, int index, int count) { Both(w => w.WriteBase64(buffer, index, count)); }
        public override string LookupPrefix(string ns) { return _writer.LookupPrefix(ns); }
        public override WriteState WriteState { get { return _writer.WriteState; } }
        public override XmlWriterSettings Settings { get { return _writer.Settings; } }

        public override void Flush()
        {
            _writer.Flush();
            if (_historic != null) _historic.Flush();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _writer.Flush();
                CloseHistoric();
            }
            base.Dispose(disposing);
        }
    }
}
