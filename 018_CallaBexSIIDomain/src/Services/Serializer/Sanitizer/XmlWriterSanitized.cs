using System;
using System.Linq;
using System.Xml;

namespace CallaBex.SII.Domain.Services.Serializer.Sanitizer
{
    /// <summary>
    /// XmlWriter that hands everything on to the inner writer, leaving out of text and attribute
    /// values the characters that XML 1.0 does not allow (control characters and the like), so
    /// that free text taken from the records cannot break the document.
    /// </summary>
    public class XmlWriterSanitized : XmlWriter
    {
        private readonly XmlWriter _writer;

        public XmlWriterSanitized(XmlWriter writer)
        {
            _writer = writer;
        }

        private static string Sanitize(string text)
        {
            if (string.IsNullOrEmpty(text) || text.All(XmlConvert.IsXmlChar))
                return text;

            var chars = new System.Text.StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                if (XmlConvert.IsXmlChar(text[i]))
                    chars.Append(text[i]);
                else if (i + 1 < text.Length && XmlConvert.IsXmlSurrogatePair(text[i + 1], text[i]))
                    chars.Append(text[i]).Append(text[++i]);
            }
            return chars.ToString();
        }

        public override void WriteString(string text) { _writer.WriteString(Sanitize(text)); }
        public override void WriteChars(char[] buffer, int index, int count) { WriteString(new string(buffer, index, count)); }
        public override void WriteRaw(char[] buffer, int index, int count) { WriteRaw(new string(buffer, index, count)); }
        public override void WriteRaw(string data) { _writer.WriteRaw(Sanitize(data)); }
        public override void WriteCData(string text) { _writer.WriteCData(Sanitize(text)); }
        public override void WriteComment(string text) { _writer.WriteComment(Sanitize(text)); }
        public override void WriteCharEntity(char ch) { if (XmlConvert.IsXmlChar(ch)) _writer.WriteCharEntity(ch); }
        public override void WriteSurrogateCharEntity(char lowChar, char highChar) { _writer.WriteSurrogateCharEntity(lowChar, highChar); }
        public override void WriteWhitespace(string ws) { _writer.WriteWhitespace(ws); }
        public override void WriteStartDocument() { _writer.WriteStartDocument(); }
        public override void WriteStartDocument(bool standalone) { _writer.WriteStartDocument(standalone); }
        public override void WriteEndDocument() { _writer.WriteEndDocument(); }
        public override void WriteDocType(string name, string pubid, string sysid, string subset) { _writer.WriteDocType(name, pubid, sysid, subset); }
        public override void WriteStartElement(string prefix, string localName, string ns) { _writer.WriteStartElement(prefix, localName, ns); }
        public override void WriteEndElement() { _writer.WriteEndElement(); }
        public override void WriteFullEndElement() { _writer.WriteFullEndElement(); }
        public override void WriteStartAttribute(string prefix, string localName, string ns) { _writer.WriteStartAttribute(prefix, localName, ns); }
        public override void WriteEndAttribute() { _writer.WriteEndAttribute(); }
        public override void WriteProcessingInstruction(string name, string text) { _writer.WriteProcessingInstruction(name, text); }
        public override void WriteEntityRef(string name) { _writer.WriteEntityRef(name); }
        public override void WriteBase64(byte[] buffer, int index, int count) { _writer.WriteBase64(buffer, index, count); }
        public override void Flush() { _writer.Flush(); }
        public override string LookupPrefix(string ns) { return _writer.LookupPrefix(ns); }
        public override WriteState WriteState { get { return _writer.WriteState; } }
        public override XmlWriterSettings Settings { get { return _writer.Settings; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _writer.Flush();
            base.Dispose(disposing);
        }
    }
}
