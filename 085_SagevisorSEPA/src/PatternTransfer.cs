/*
 * Recognises, validates and maps errors for SEPA credit transfer files whose root namespace
 * contains pain.001.001.03 or pain.001.001.09. Validate passes the edited temporary copy to the
 * CallaBex Document validator. ParseErrors maps each validator message to a payment block and
 * CdtTrfTxInf position by rereading that copy line by line. Unlike PatternDirectDebit.ParseErrors,
 * it clears its error flag for each entry and disposes each reader with a using block.
 */
using CallaBex.ERP.SEPA;
using System;
using System.IO;
using System.Xml;

namespace Sage.visorSEPA
{
    /// <summary>
    /// Class to search, validate and parse errors of a pattern transfer.
    /// </summary>
    public class PatternTransfer : Pattern
    {
        #region Fields & Properties
        protected const string PATTERN = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03";

        /// <summary>
        /// If the edited copy's root namespace contains this, GetDocumentVersion returns "9" for
        /// Validate; otherwise "7" is sent.
        /// </summary>
        protected const string PATTERN_NEW = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.09";

        protected const string PAY_MARK = "PmtInf";

        protected const string DIRECT_DEBIT_MARK = "CdtTrfTxInf";

        /// <summary>
        /// Upper-case element names, such as Nm as NM or Cd as CD, whose errors are mapped to a
        /// field. Any other element on a reported line gives the generic message.
        /// </summary>
        protected string[] GENERIC_TAG = new string[] { "NM", "CD", "IBAN", "BIC", "PMTINFID", "INSTRPRTY", "REQDEXCTNDT", "INSTRID", "ENDTOENDID", "INSTDAMT" };
        #endregion

        #region Constructor

        /// <summary>
        /// Create a <c>PatternTransfer</c> object.
        /// </summary>
        /// <param name="fileNameXML">File path of the xml for to find a pattern.</param>
        /// <param name="renameXmlFiles">Whether to rename the original file</param>
        public PatternTransfer(string fileNameXML, bool renameXmlFiles) : base(fileNameXML, renameXmlFiles) { }
        #endregion

        #region Methods

        /// <summary>
        /// Searches the pattern of xml file, pattern "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03".
        /// </summary>
        /// <param name="fileInput">File path for to search the pattern.</param>
        /// <returns>Search result, success if set to "True".</returns>
        public static bool IsPattern(string fileInput)
        {
            bool result = false;
            try
            {
                if (File.Exists(fileInput))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(fileInput);
                    // A missing root Document element leaves false. A Document without xmlns
                    // throws on .Value, and the catch logs it and returns false, as it does for
                    // any load failure.
                    XmlNode node = doc["Document"];
                    if (node != null)
                    {
                        String nodeValue = node.Attributes["xmlns"].Value;
                        result = nodeValue.Contains(PATTERN);
                        if(!result)
                        {
                            result = (nodeValue.Contains(PATTERN_NEW));
                        }
                    }
                }
            }
            catch (Exception ex)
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
                // The edited temp copy is validated, so what gets checked is the content
                // SaveTemporal wrote, not the original file.
                doc.UriXML = _fileNameXMLEdited;
                doc.Version = GetDocumentVersion(PATTERN_NEW);
                doc.DocumentType = DocumentTypeEnum.CreditTransfer_SEPA;
                doc.SetDebug(false);
                doc.LoadFileAndValidate();
                arrayErrors = doc.GetLoggingArray();

            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
                // Assigning GetLoggingArray's result is the try's last step, so the array is null
                // whenever this catch runs. One message is returned: the exception message plus
                // any inner exception message.
                if (arrayErrors == null)
                {
                    arrayErrors = new string[0];
                }
                Array.Resize(ref arrayErrors, arrayErrors.Length + 1);
                arrayErrors[arrayErrors.Length - 1] = ex.Message + " " + (ex.InnerException != null ? ex.InnerException.Message : string.Empty);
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
                        // The flag is cleared per entry, so a malformed entry leaves the generic
                        // message in force only when it is the last one; an earlier malformed
                        // entry is simply skipped.
                        genericError = false;

                        string[] errParts = err.Split(new char[] { ';' });
                        if (errParts != null && errParts.Length == 3)
                        {
                            errorLine = errParts[0];
                            error = errParts[1];
                            errorReplace = errParts[2];

                            errorLine = errorLine.Replace(PATTERN, "");
                            errorLine = errorLine.Replace(PATTERN_NEW, "");
                            // Keeps the text after the last '|', e.g. "x|y|z" gives "z".
                            index = errorLine.LastIndexOf('|');
                            if (index > -1)
                            {
                                errorLine = errorLine.Substring(index + 1, errorLine.Length - index - 1);
                            }
                            // For example, "Line:17" becomes "17". int.Parse then runs at each
                            // node, and non-numeric text throws into the catch, which sets the
                            // generic message.
                            error = error.Replace("Line:", "");
                            errorReplace.Replace("Replace:", "");
                            parentPos = 0;
                            childPos = 0;

                            // DTDs are rejected and no external resource is resolved while
                            // rescanning.
                            XmlReaderSettings settings = new XmlReaderSettings
                            {
                                ProhibitDtd = true,
                                XmlResolver = null
                            };
                            using (XmlReader xrd = XmlReader.Create(_fileNameXMLEdited, settings))
                            {

                                while (xrd.Read())
                                {
                                    // Start and end tags share a Name. Each PmtInf start raises
                                    // parentPos and each end resets childPos, so CdtTrfTxInf
                                    // entries count from 1 inside each block.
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

                                    if (xrd.Name == DIRECT_DEBIT_MARK
                                        && xrd.NodeType == XmlNodeType.Element)
                                    {
                                        childPos++;
                                    }

                                    // Only the first node reported on that line decides. If the
                                    // line is never reached, the stripped path alone is appended.
                                    if (((IXmlLineInfo)xrd).LineNumber == int.Parse(error))
                                    {
                                        if (Array.IndexOf(GENERIC_TAG, xrd.Name.ToUpper()) >= 0)
                                        {
                                            // For example, a Cd element in the first transfer of
                                            // the second block gives "PmtInf_CdtTrfTxInf_Cd#2#1#"
                                            // plus the stripped path.
                                            errorProperties = PAY_MARK + "_" + DIRECT_DEBIT_MARK + "_" + xrd.Name;
                                            errorLine = errorProperties + SEPARATOR_ERROR + parentPos + SEPARATOR_ERROR + childPos + SEPARATOR_ERROR + errorLine;
                                            parentPos = 0;
                                            childPos = 0;
                                            break;
                                        }
                                        else
                                        {
                                            genericError = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            // An unmapped line stops the loop and drops later entries; the finally
                            // then replaces the output.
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
            } catch (Exception ex)
            {
                Logger.Write(ex.ToString());
                genericError = true;
            } finally
            {
                // The generic message replaces any mapped entries collected before the failure.
                if(genericError)
                {
                    arrayErrors = GENERIC_ERROR + ";";
                }
            }
            return arrayErrors;
        }
        #endregion
    }
}
