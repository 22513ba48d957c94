/*
 * A StringWriter whose Encoding property reports the encoding passed in, so an XmlWriter writing
 * into it declares that encoding instead of UTF-16.
 */
using System.IO;
using System.Text;

namespace CallaBex.SII.Domain.Services.Serializer
{
    public class StringWriterWithEncoding : StringWriter
    {
        private readonly Encoding m_Encoding;

        public StringWriterWithEncoding(StringBuilder sb, Encoding encoding)
            : base(sb) { m_Encoding = encoding; }

        public StringWriterWithEncoding(Encoding encoding)
        {
            m_Encoding = encoding;
        }

        public override Encoding Encoding { get { return m_Encoding; } }
    }
}
