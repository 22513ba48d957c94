// Stand-in for the SecureBlackbox library (commercial, not on NuGet): its XML document classes,
// a thin layer over System.Xml.XmlDocument.
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace SBXMLCore
{
    public class TElXMLDOMNode
    {
        internal TElXMLDOMNode(XmlNode node)
        {
            Node = node;
        }

        internal XmlNode Node { get; private set; }

        internal static TElXMLDOMNode Wrap(XmlNode node)
        {
            if (node == null)
                return null;
            return node is XmlElement ? new TElXMLDOMElement((XmlElement)node) : new TElXMLDOMNode(node);
        }

        public TElXMLDOMNode AppendChild(TElXMLDOMNode child)
        {
            Node.AppendChild(child.Node);
            return child;
        }
    }

    public class TElXMLDOMElement : TElXMLDOMNode
    {
        internal TElXMLDOMElement(XmlElement element) : base(element)
        {
        }

        internal XmlElement Element
        {
            get { return (XmlElement)Node; }
        }
    }

    public class TElXMLDOMDocument : IDisposable
    {
        internal readonly XmlDocument Document = new XmlDocument();

        /// <summary>
        /// Reads the document in the encoding it declares (byte order mark or XML declaration);
        /// the charset given is used for a document that declares none.
        /// </summary>
        public void LoadFromStream(Stream stream, string charset, bool preserveWhitespace)
        {
            Document.PreserveWhitespace = preserveWhitespace;
            var buffer = new MemoryStream();
            stream.CopyTo(buffer);
            buffer.Position = 0;
            string start = Encoding.GetEncoding(28591).GetString(buffer.GetBuffer(), 0, (int)Math.Min(buffer.Length, 200));
            bool declared = start.StartsWith("\u00EF\u00BB\u00BF") || start.StartsWith("\u00FE\u00FF") || start.StartsWith("\u00FF\u00FE")
                || (start.StartsWith("<?xml") && start.IndexOf("encoding", 0, Math.Max(0, start.IndexOf("?>")), StringComparison.Ordinal) > 0);
            if (declared || string.IsNullOrEmpty(charset))
                Document.Load(buffer);
            else
                Document.Load(new StreamReader(buffer, Encoding.GetEncoding(charset)));
        }

        /// <summary>
        /// Writes the document in the given charset, its declaration naming that charset.
        /// </summary>
        public void SaveToStream(Stream stream, int options, string charset)
        {
            Encoding encoding = string.IsNullOrEmpty(charset) ? new UTF8Encoding(false) : Encoding.GetEncoding(charset);
            if (encoding is UTF8Encoding)
                encoding = new UTF8Encoding(false);
            var writer = new StreamWriter(stream, encoding);
            Document.Save(writer);
            writer.Flush();
        }

        public string OuterXML
        {
            get { return Document.OuterXml; }
        }

        public TElXMLDOMElement DocumentElement
        {
            get { return Document.DocumentElement == null ? null : new TElXMLDOMElement(Document.DocumentElement); }
        }

        public TElXMLDOMElement CreateElementNS(string namespaceURI, string qualifiedName)
        {
            return new TElXMLDOMElement(Document.CreateElement(qualifiedName, namespaceURI));
        }

        public TElXMLDOMNode CreateTextNode(string text)
        {
            return new TElXMLDOMNode(Document.CreateTextNode(text));
        }

        /// <summary>
        /// The first element, in document order, whose qualified or local name is the one given;
        /// with deep false only the children of the root element are searched.
        /// </summary>
        public TElXMLDOMNode FindNode(string name, bool deep)
        {
            XmlElement root = Document.DocumentElement;
            if (root == null)
                return null;
            XmlNodeList candidates = deep ? root.GetElementsByTagName("*") : root.ChildNodes;
            if (root.Name == name || root.LocalName == name)
                return TElXMLDOMNode.Wrap(root);
            foreach (XmlNode node in candidates)
                if (node is XmlElement && (node.Name == name || node.LocalName == name))
                    return TElXMLDOMNode.Wrap(node);
            return null;
        }

        public void Dispose()
        {
        }
    }
}
