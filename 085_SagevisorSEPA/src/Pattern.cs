using CallaBex.ERP.SEPA;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Sage.visorSEPA
{
    /// <summary>
    /// Base class to search, validate and parse errors of a check pattern.
    /// </summary>
    public class Pattern
    {
        #region Fields & Properties

        /// <summary>
        /// Document Version Old
        /// </summary>
        protected const string VERSION_DOC = "7";

        /// <summary>
        /// Document Version New
        /// </summary>
        protected const string VERSION_DOC_NEW = "9";

        /// <summary>
        /// Separator of errors
        /// </summary>
        protected const string SEPARATOR_ERROR = "#";

        /// <summary>
        /// error generic
        /// </summary>
        protected const string GENERIC_ERROR = "Se han detectado incidencias en la estructura del fichero. Por favor, contacta con SAGE para comunicar la incidencia.";

        /// <summary>
        /// Xml declaration
        /// </summary>
        protected XmlDeclaration xmlDeclaration = null;

        /// <summary>
        /// File path of original xml
        /// </summary>
        public string fileNameXMLOriginal
        {
            get { return _fileNameXMLOriginal; }
        }

        /// <summary>
        /// File path of edited xml.
        /// </summary>
        public string fileNameXMLEdited
        {
            get { return _fileNameXMLEdited; }
        }

        /// <summary>
        /// When true, the constructor moves the original file to a .bak. Save later writes the
        /// edited content back to the original path and deletes the backup.
        /// </summary>
        protected bool renameXmlFiles = true;

        protected string _fileNameXMLOriginal = string.Empty;

        protected string _fileNameXMLEdited = string.Empty;

        protected string _fileNameXmlBackup = string.Empty;

        #endregion

        #region Constructor / Destructor

        /// <summary>
        /// Create a <c>Pattern</c> object.
        /// </summary>
        /// <param name="fileNameXML">File path of the xml for to find a pattern.</param>
        /// <param name="renameXmlFiles">Whether to rename the original file</param>
        public Pattern(string fileNameXML, bool renameXmlFiles)
        {
            // Any exception here is only logged. The object can be left with empty paths and a
            // null declaration, and the caller is not told.
            try
            {
                this.renameXmlFiles = renameXmlFiles;
                // A missing file leaves every path empty, so SaveTemporal and Save later return
                // false.
                if (File.Exists(fileNameXML))
                {
                    _fileNameXMLOriginal = fileNameXML;

                    // Load xmlDeclaration
                    XmlDocument doc = new XmlDocument();
                    doc.Load(_fileNameXMLOriginal);
                    if (doc.HasChildNodes)
                    {
                        // Set only when the declaration is the first node of the file; otherwise
                        // it stays null and SaveTemporal adds none.
                        xmlDeclaration = doc.FirstChild as XmlDeclaration;
                    }

                    // edited file
                    _fileNameXMLEdited = System.IO.Path.GetTempFileName();
                    // GetTempFileName creates an empty .tmp file and the extension is swapped,
                    // e.g. tmp3A1F.tmp becomes tmp3A1F.xml.
                    _fileNameXMLEdited = _fileNameXMLEdited.Replace(System.IO.Path.GetExtension(_fileNameXMLEdited), ".xml");
                    // Validation and edits work only on this copy; the original path is written
                    // again only by Save.
                    File.Copy(_fileNameXMLOriginal, _fileNameXMLEdited, true);

                    // The backup path swaps the extension, e.g. orders\pay.xml becomes
                    // orders\pay.bak.
                    if (this.renameXmlFiles)
                    {
                        // Backup
                        _fileNameXmlBackup = _fileNameXMLOriginal.Replace(System.IO.Path.GetExtension(_fileNameXMLOriginal), ".bak");
                        if (File.Exists(_fileNameXmlBackup))
                        {
                            // An old backup is deleted first because File.Move throws when the
                            // destination already exists.
                            File.Delete(_fileNameXmlBackup);
                        }
                        // The move runs after the copy, so the content is still available in the
                        // temp file while the original path is empty.
                        File.Move(_fileNameXMLOriginal, _fileNameXmlBackup);
                    }
                }
            } catch(Exception ex)
            {
                Logger.Write(ex.ToString());
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Searches the pattern type of a xml file.
        /// </summary>
        /// <param name="fileInput">Xml path of the file to search pattern</param>
        /// <returns>If there is a valid xml search pattern type, otherwise return <c>TypePattern.Unkown</c></returns>
        public static TypePattern GetTypePattern(string fileInput)
        {
            // Direct debit is tested first. A file matching neither namespace family gives Unkown.
            if (PatternDirectDebit.IsPattern(fileInput))
            {
                return TypePattern.DirectDebit;
            }

            if (PatternTransfer.IsPattern(fileInput))
            {
                return TypePattern.CreditorTransfer;
            }
            return TypePattern.Unkown;
        }

        /// <summary>
        /// Search Document version in the xmlns element
        /// </summary>
        /// <param name="newPattern">new pattern id</param>
        /// <returns>new or old document version</returns>
        protected string GetDocumentVersion(string newPattern)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(_fileNameXMLEdited);
                XmlElement root = doc.DocumentElement;

                // Matched by substring on the root namespace. Any load error falls back to
                // VERSION_DOC.
                if (root != null && root.NamespaceURI.Contains(newPattern))
                {
                    return VERSION_DOC_NEW;
                }
            }
            catch (Exception ex)
            {
                Logger.Write(ex.ToString());
            }
            return VERSION_DOC;
        }

        /// <summary>
        /// Is a pattern
        /// </summary>
        /// <param name="path">Path of the xml file pattern verify</param>
        /// <returns>Whether pattern or not</returns>
        public static bool IsPattern(string path)
        {
            // Static members can't be overridden. Each subclass declares its own static IsPattern,
            // and callers must name the subclass, as GetTypePattern does.
            throw new System.NotImplementedException("Pattern: IsPattern: Not implemented method inherited class");
        }

        /// <summary>
        /// Delegate method to check a xml file.
        /// </summary>
        /// <returns>List of messages with the check result.</returns>
        public virtual string[] Validate()
        {
            throw new System.NotImplementedException("Pattern: Validate: Not implemented method inherited class");
        }

        /// <summary>
        /// Save XML file, the non-edited file will be saved
        /// </summary>
        /// <param name="xml">Content in xml format</param>
        /// <returns>Success if set to <c>true</c>.</returns>
        public bool SaveTemporal(string xml)
        {
            bool success = false;
            XmlDocument doc = null;

            try
            {
                // An empty string or a missing temp file returns false and writes nothing.
                if (!string.IsNullOrEmpty(xml)
                        && File.Exists(_fileNameXMLEdited))
                {
                    doc = new XmlDocument();
                    // Malformed content throws here. The outer catch logs it and the method
                    // returns false.
                    doc.LoadXml(xml);
                    if (xmlDeclaration != null)
                    {
                        XmlElement root = doc.DocumentElement;

                        if (root != null)
                        {
                            // Reuses the version, encoding and standalone values captured from the
                            // original file.
                            XmlDeclaration newxmlDeclaration = doc.CreateXmlDeclaration(xmlDeclaration.Version, xmlDeclaration.Encoding, xmlDeclaration.Standalone);
                            doc.InsertBefore(newxmlDeclaration, root);
                        }

                    }
                    // UTF8Encoding(false) writes no byte order mark.
                    using (StreamWriter sw = new StreamWriter(_fileNameXMLEdited, false, new UTF8Encoding(false))) {
                        try {
                            doc.Save(sw);
                            success = true;
                        }
                        catch (Exception ex)
                        {
                            Logger.Write(ex.ToString());
                        }
                        finally
                        {
                            if (sw != null)
                            {
                                sw.Flush();
                                sw.Close();
                            }
                        }
                    }
                }
            } catch(Exception ex) {
                Logger.Write(ex.ToString());
            }

            return success;
        }

        /// <summary>
        /// Save xml file
        /// </summary>
        /// <returns>Success if set to <c>true</c>.</returns>
        public bool Save()
        {
            bool success = false;
            try
            {
                if (File.Exists(_fileNameXMLEdited))
                {
                    // If Copy throws, the catch skips the delete, so the backup is removed only
                    // after the original path holds the edited content.
                    File.Copy(_fileNameXMLEdited, _fileNameXMLOriginal, true);
                    if(renameXmlFiles && !string.IsNullOrEmpty(_fileNameXmlBackup) && File.Exists(_fileNameXmlBackup))
                    {
                        File.Delete(_fileNameXmlBackup);
                    }
                    success = true;
                }
            } catch (Exception ex) {
                Logger.Write(ex.ToString());
            }
            return success;
        }

        /// <summary>
        /// Parse errors list for get error list messages.
        /// </summary>
        /// <param name="errors">String array of errors to parse</param>
        public virtual string ParseErrors(string[] errors)
        {
            throw new System.NotImplementedException("Pattern: ParseErrors: Not implemented method inherited class");

        }

        #endregion
    }
}
