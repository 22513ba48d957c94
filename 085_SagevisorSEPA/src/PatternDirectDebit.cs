/*
 * Recognises, validates and maps errors for SEPA direct debit files whose root namespace contains
 * pain.008.001.02 or pain.008.001.08. IsPattern inspects any file on its own, while Validate and
 * ParseErrors work on the edited temporary copy that the base constructor made. Validate hands
 * that copy to the CallaBex Document validator and returns its messages. ParseErrors rereads the
 * copy with an XmlReader to find which PmtInf block and which DrctDbtTxInf entry hold each
 * reported line. Any entry it cannot map turns the whole result into the generic message.
 */
using CallaBex.ERP.SEPA;
using System;
using System.IO;
using System.Xml;

namespace Sage.visorSEPA
{
    /// <summary>
    /// Class to search, validate and parse errors of a pattern direct debit.
    /// </summary>
    public class PatternDirectDebit : Pattern
    {
        #region Fields & Properties
        protected const string PATTERN = "urn:iso:std:iso:20022:tech:xsd:pain.008.001.02";

        /// <summary>
        /// When the edited copy's root namespace contains this, GetDocumentVersion returns "9";
        /// otherwise Validate sends version "7".
        /// </summary>
        protected const string PATTERN_NEW = "urn:iso:std:iso:20022:tech:xsd:pain.008.001.08";

        protected const string PAY_MARK = "PmtInf";

        protected const string CTI_MARK = "DrctDbtTxInf";

        /// <summary>
        /// Upper-case forms of the element names whose errors can be pinned to a field. ParseErrors
        /// compares them with the upper-cased reader name, so Nm matches NM.
        /// </summary>
        protected string[] GENERIC_TAG = new string[] { "NM", "REQDCOLLTNDT", "IBAN", "BIC" , "PMTINFID", "ENDTOENDID", "INSTDAMT", "MNDTID", "DTOFSGNTR" };
        #endregion

        #region Constructor

        /// <summary>
        /// Create a <c>PatternDirectDebit</c> object.
        /// </summary>
        /// <param name="fileNameXML">File path of the xml for to find a pattern.</param>
        /// <param name="renameXmlFiles">Whether to rename the original file</param>
        public PatternDirectDebit(string fileNameXML, bool renameXmlFiles) : base(fileNameXML, renameXmlFiles) { }
        #endregion

        #region Methods

        /// <summary>
        /// Searches the pattern of xml file, pattern "urn:iso:std:iso:20022:tech:xsd:pain.008.001.02".
        /// </summary>
        /// <param name="fileInput">File path for to search the pattern.</param>
        /// <returns>Search result, success if set to <c>true</c>.</returns>
        public static bool IsPattern(string fileInput)
        {
            bool result = false;
            try
            {
                if (File.Exists(fileInput))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(fileInput);
                    // A missing root Document element leaves the result false. A Document without
                    // an xmlns attribute throws on .Value, which the catch logs and also turns
                    // into false, as it does for any load error.
                    XmlNode node = doc["Document"];
                    if (node != null)
                    {
                        String nodeValue = node.Attributes["xmlns"].Value;
                        // This is a substring match, so either pain.008 namespace anywhere in the
                        // value is accepted.
                        result = nodeValue.Contains(PATTERN);
                        if (!result)
                        {
                            result = (nodeValue.Contains(PATTERN_NEW));
                        }
                    }
                }
            } catch(Exception ex)
            {
                Logger.Write(ex.ToString());
            }
            return result;
        }


        /// <summary>
        /// Delegate method to check a xml file.
        /// </summary>
        /// <returns>List of messages with the check result.</returns>
        public override string[] Validate()
        {
            string[] arrayErrors = null;
            try
            {
                Document doc = new Document();
                // The edited temp copy is validated, so content written by SaveTemporal is checked
                // rather than the original file.
                doc.UriXML = _fileNameXMLEdited;
                doc.Version = GetDocumentVersion(PATTERN_NEW);
                doc.DocumentType = DocumentTypeEnum.DirectDebit_SEPA;
                doc.SetDebug(false);
                doc.LoadFileAndValidate();
                arrayErrors = doc.GetLoggingArray();
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
                // Assigning GetLoggingArray's result is the last step of the try, so the array is
                // still null whenever this catch runs. The result is then a single message naming
                // the original file and giving the exception text.
                if (arrayErrors == null)
                {
                    arrayErrors = new string[0];
                }
                Array.Resize(ref arrayErrors, arrayErrors.Length + 1);
                arrayErrors[arrayErrors.Length - 1] = "El archivo " + _fileNameXMLOriginal + " no tiene un formato válido. [ " + ex.ToString() + " ]";
            }
            return arrayErrors;

        }

        /// <summary>
        /// Get error list messages.
        /// </summary>
        /// <param name="errors">Errors to parse</param>
        public override string ParseErrors(string[] errors)
        {
            string arrayErrors = string.Empty;
            XmlReader xrd = null;
            bool genericError = false;
            try
            {
                // Null or empty input returns an empty string.
                if (errors != null && errors.Length > 0)
                {
                    string error;
                    string errorLine = string.Empty;
                    string errorProperties = string.Empty;
                    string errorReplace = string.Empty;
                    int index = -1;
                    int parentPos = 0;
                    int childPos = 0;

                    foreach (string err in errors)
                    {
                        // Only entries with exactly three ';'-separated parts are used. Any other
                        // entry sets the flag, which this method never clears, so the final result
                        // becomes the generic message.
                        string[] errParts = err.Split(new char[] { ';' });
                        if (errParts != null && errParts.Length == 3)
                        {
                            errorLine = errParts[0];
                            error = errParts[1];
                            errorReplace = errParts[2];

                            errorLine = errorLine.Replace(PATTERN, "");
                            errorLine = errorLine.Replace(PATTERN_NEW, "");
                            // Keeps the text after the last '|', e.g. "a|b|c" gives "c"; with no
                            // '|' the stripped text is kept whole.
                            index = errorLine.LastIndexOf('|');
                            if (index > -1)
                            {
                                errorLine = errorLine.Substring(index + 1, errorLine.Length - index - 1);
                            }
                            // The second part, e.g. "Line:42", becomes "42" and is parsed at each
                            // node. Text that is not an integer throws FormatException, and the
                            // catch turns the result into the generic message.
                            error = error.Replace("Line:", "");
                            errorReplace.Replace("Replace:", "");

                            // The file is rescanned from the start for every entry, so both
                            // counters restart.
                            parentPos = 0;
                            childPos = 0;

                            XmlReaderSettings settings = new XmlReaderSettings
                            {
                                ProhibitDtd = true,
                                XmlResolver = null
                            };

                            xrd = XmlReader.Create(_fileNameXMLEdited, settings);
                            while (xrd.Read())
                            {
                                // Name matches both start and end tags. Each PmtInf start raises
                                // parentPos and each end resets childPos, so transactions count
                                // from 1 inside each block; e.g. the second DrctDbtTxInf in the
                                // third PmtInf gives 3 and 2.
                                if (xrd.Name == PAY_MARK)
                                {
                                    if (xrd.NodeType == XmlNodeType.Element)
                                    {
                                        parentPos++;
                                    }
                                    else if (xrd.NodeType == XmlNodeType.EndElement)
                                    {
                                        childPos = 0;
                                    }
                                }

                                if (xrd.Name == CTI_MARK
                                    && xrd.NodeType == XmlNodeType.Element)
                                {
                                    childPos++;
                                }

                                // Only the first node the reader reports on the reported line is
                                // judged. If that line is never reached, errorLine stays as the
                                // stripped path alone and is still appended.
                                if (((IXmlLineInfo)xrd).LineNumber == int.Parse(error))
                                {
                                    if (Array.IndexOf(GENERIC_TAG, xrd.Name.ToUpper()) >= 0)
                                    {
                                        // For example, an IBAN element in the second entry of the
                                        // first block yields "PmtInf_PmtInf_IBAN#1#2#" followed by
                                        // the stripped path text.
                                        errorProperties = PAY_MARK + "_" + PAY_MARK + "_" + xrd.Name;
                                        errorLine = errorProperties + SEPARATOR_ERROR + parentPos + SEPARATOR_ERROR + childPos + SEPARATOR_ERROR + errorLine;
                                        parentPos = 0;
                                        childPos = 0;
                                        break;
                                    }
                                    else
                                    {
                                        // A line whose first node is not in GENERIC_TAG ends the
                                        // scan, and the check after Close also stops the entry
                                        // loop.
                                        genericError = true;
                                        break;
                                    }
                                }
                            }
                            xrd.Close();

                            if (genericError)
                            {
                                break;
                            }

                            arrayErrors += errorLine + ";";
                        }
                        else
                        {
                            genericError = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
                genericError = true;
            }
            finally
            {
                // Closes the last reader when an exception skipped the Close inside the loop.
                if (xrd != null)
                {
                    xrd.Close();
                }

                // Replaces everything built so far, including mapped entries, with the generic
                // message and its ';'.
                if (genericError)
                {
                    arrayErrors = GENERIC_ERROR + ";";
                }
            }
            return arrayErrors;
        }
        #endregion
    }
}
