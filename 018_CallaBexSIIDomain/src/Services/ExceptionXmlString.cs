using System;
using System.IO;
using System.Xml;

namespace CallaBex.SII.Domain.Services
{
    /// <summary>
    ///     Serialize an exception to an xml string
    /// </summary>
    public class ExceptionXmlString : IDisposable
    {
        /// <summary>
        /// The writer lives as long as the instance and is released only in Dispose.
        /// </summary>
        private StringWriter _sw;

        /// <summary>
        ///     Default constructor
        /// </summary>
        public ExceptionXmlString()
        {
            _sw = new StringWriter();
        }

        /// <summary>
        ///     Close and dispose objects used to xml parse
        /// </summary>
        public void Dispose()
        {
            if (_sw == null)
                return;
            // Setting the field to null afterwards makes any later Dispose call return early.
            _sw.Dispose();
            _sw.Close();
            _sw = null;
        }

        /// <summary>
        ///     Serialize the exception to an xml with message, source, stack trace and inner exceptions
        /// </summary>
        /// <param name="exception">Necessary exception to serialize</param>
        /// <returns>String with the exception xmlfied</returns>
        public string GetXmlString(Exception exception)
        {
            // Only the outermost exception must be non-null. A null inner exception simply ends
            // the recursion.
            if (exception == null)
                throw new ArgumentNullException("exception");

            // OmitXmlDeclaration keeps the result a bare fragment, so it can be placed inside
            // another text such as an error message.
            var sttings = new XmlWriterSettings {Indent = true, OmitXmlDeclaration = true};

            // Disposing the XmlWriter flushes it into the StringWriter, so ToString has to run
            // after this block.
            _sw.GetStringBuilder().Length = 0;
            using (XmlWriter writer = XmlWriter.Create(_sw, sttings))
            {
                WriteException(writer, "exception", exception);
            }
            return _sw.ToString();
        }

        /// <summary>
        ///     Recursive serialization of exceptions
        /// </summary>
        /// <param name="writer">XML writter Objetc</param>
        /// <param name="name">name of the exception</param>
        /// <param name="exception">exception necesary to serialize</param>
        private void WriteException(XmlWriter writer, string name, Exception exception)
        {
            if (exception == null)
                return;

            writer.WriteStartElement(name);
            writer.WriteElementString("message", exception.Message);
            writer.WriteElementString("source", exception.Source);
            writer.WriteElementString("stacktrace", exception.StackTrace);
            // Each inner exception is nested inside the element of the outer one, so the XML depth
            // follows the InnerException chain.
            WriteException(writer, "innerException", exception.InnerException);
            writer.WriteEndElement();
        }
    }
}
