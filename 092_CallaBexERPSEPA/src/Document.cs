/*
 * Exposes a COM-visible entry object. A caller sets a SEPA document's type, version, header and
 * file path on it, then generates, loads, pre-validates or validates that document. Each operation
 * checks the configuration and builds a fresh DirectDebit or CreditTransfer worker for the chosen
 * DocumentType, then returns that worker's Boolean result; return files go through a separate
 * Return loader instead. Most state lives on the instance, but the file path and the SEPA type are
 * written into GenericValues. The main operations log their start and finish through the shared
 * Logging class.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;

using CallaBex.ERP.SEPA.Properties;

namespace CallaBex.ERP.SEPA
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDocument))]
    [ComVisible(true)]
    [ProgId("CallaBex_ERP_SEPA.Document")]
    [Guid("1a2fea64-54c3-4026-b431-cab3881fdd92")]
    public class Document : IDocument
    {
        /// <summary>
        /// Header for direct-debit documents; GenerateFile, LoadFile, Validate and PreValidate pass
        /// it for the DirectDebit_ES and DirectDebit_SEPA types.
        /// </summary>
        private IGroupHeader _Header;
        /// <summary>
        /// Header for credit-transfer documents, passed for CreditTransfer_SEPA. Both headers may
        /// be set at once; the document type alone decides which is used, except in
        /// SerializeHeader.
        /// </summary>
        private ICTGroupHeader _CTHeader;

        private DocumentTypeEnum _DocumentType;
        private String _Version;
        /// <summary>
        /// _UriXML is the XML path; GenerateFile passes _UriTxt instead when _IsTxt is true.
        /// </summary>
        private String _UriXML;
        private String _UriTxt;
        private Boolean _IsTxt;

        /// <summary>
        /// Reading this property creates an empty GroupHeader when none is set, and that header
        /// then counts as present for the header check in CheckCorrectParameters.
        /// </summary>
        public IGroupHeader Header
        {
            get
            {
                if (_Header == null)
                {
                    _Header = new GroupHeader();
                }

                return _Header;
            }
            set
            {
                _Header = value;
            }
        }
        /// <summary>
        /// Same lazy creation as Header, with a CTGroupHeader.
        /// </summary>
        public ICTGroupHeader CTHeader
        {
            get
            {
                if (_CTHeader == null)
                {
                    _CTHeader = new CTGroupHeader();
                }
                return _CTHeader;
            }
            set
            {
                _CTHeader = value;
            }
        }
        public DocumentTypeEnum DocumentType
        {
            get { return _DocumentType; }
            set { _DocumentType = value; }
        }
        /// <summary>
        /// Never returns null; an empty Version is replaced by "default" in CheckCorrectParameters
        /// and PreValidate.
        /// </summary>
        public String Version
        {
            get
            {
                if (_Version == null)
                {
                    _Version = String.Empty;
                }
                return _Version;
            }
            set { _Version = value; }
        }
        /// <summary>
        /// Never returns null. The setter also writes the path into GenericValues.FileName, which
        /// UriTxt's setter writes too, so whichever of the two was assigned last is the one held
        /// there.
        /// </summary>
        public String UriXML
        {
            get
            {
                if (_UriXML == null)
                {
                    _UriXML = String.Empty;
                }
                return _UriXML;
            }
            set { _UriXML = value; GenericValues.FileName = _UriXML; }
        }
        /// <summary>
        /// Used as the output path only when IsTxt is true; never returns null.
        /// </summary>
        public String UriTxt
        {
            get
            {
                if (_UriTxt == null)
                {
                    _UriTxt = String.Empty;
                }
                return _UriTxt;
            }
            set { _UriTxt = value; GenericValues.FileName = _UriTxt; }
        }
        public Boolean IsTxt
        {
            get { return _IsTxt; }
            set { _IsTxt = value; }
        }
        /// <summary>
        /// Stored only in GenericValues and not on this instance, so every Document reading
        /// sepaType sees the last value set by any of them.
        /// </summary>
        public SEPATypeEnum sepaType
        {
            get { return GenericValues.sepaType; }
            set { GenericValues.sepaType = value; }
        }

        /// <summary>
        /// Each construction reinitialises the trace through Logging.InitializeTrace; a failure
        /// there is rethrown, so no Document is created.
        /// </summary>
        public Document()
        {
            try
            {
                Logging.InitializeTrace();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the file for the current DocumentType and returns false for an unrecognised type.
        /// CheckCorrectParameters runs first, and generation stops with false when it fails.
        /// </summary>
        public Boolean GenerateFile()
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("GenerateFile").ToString(), "SEPA");

                if (!CheckCorrectParameters())
                {
                    return false;
                }

                // Both direct-debit types share one path. In text mode the four-argument
                // constructor receives the text path and the flag instead of the XML path.
                switch (_DocumentType)
                {
                    case DocumentTypeEnum.DirectDebit_ES:
                    case DocumentTypeEnum.DirectDebit_SEPA:
                        DirectDebit objDD;
                        if (!IsTxt)
                        {
                            objDD = new DirectDebit(_Version, _Header, _UriXML);
                        }
                        else
                        {
                            objDD = new DirectDebit(_Version, _Header, _UriTxt, _IsTxt);
                        }
                        return objDD.Process();
                    case DocumentTypeEnum.CreditTransfer_SEPA:
                        CreditTransfer objCT;
                        if (!IsTxt)
                        {
                            objCT = new CreditTransfer(_Version, _CTHeader, _UriXML);
                        }
                        else
                        {
                            objCT = new CreditTransfer(_Version, _CTHeader, _UriTxt, _IsTxt);
                        }
                        return objCT.Process();
                    default:
                        break;
                }
                // Reached only for an unrecognised type, which CheckCorrectParameters has already
                // rejected above.
                return false;
            }
            catch (Exception e)
            {
                // Errors are logged and rethrown, so a COM caller sees the exception, while the
                // finally block still logs the finish line.
                Logging.Error(e, "GenerateFile()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("GenerateFile").ToString(), "SEPA");
            }
        }
        /// <summary>
        /// Generates the file and validates it only when generation returns true, with the header
        /// check applied because Validate's flag defaults to false.
        /// </summary>
        public Boolean GenerateFileAndValidate()
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("GenerateFileAndValidate").ToString(), "SEPA");

                // GenerateFile runs the same check again and returns false when it fails, so
                // validation is then skipped.
                CheckCorrectParameters();

                if (GenerateFile())
                {
                    // Validate reads UriXML, not UriTxt, so in text mode it checks the XML path.
                    return Validate();
                }
                return false;
            }
            catch (Exception e)
            {
                Logging.Error(e, "Process()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("GenerateFileAndValidate").ToString(), "SEPA");
            }
        }
        /// <summary>
        /// Reads an existing file into a worker for the current type through its Load method.
        /// Unlike GenerateFile, it always uses the XML path, whatever IsTxt says.
        /// </summary>
        public Boolean LoadFile()
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("LoadFile").ToString(), "SEPA");

                // Passing true skips the requirement that a header is already set; an unrecognised
                // type still falls through the switch to false.
                CheckCorrectParameters(true);

                switch (_DocumentType)
                {
                    case DocumentTypeEnum.DirectDebit_ES:
                    case DocumentTypeEnum.DirectDebit_SEPA:
                        DirectDebit objDD = new DirectDebit(_Version, _Header, UriXML);
                        return objDD.Load();
                    case DocumentTypeEnum.CreditTransfer_SEPA:
                        CreditTransfer objDC = new CreditTransfer(_Version, _CTHeader, UriXML);
                        return objDC.Load();
                    default:
                        break;
                }
                return false;
            }
            catch (Exception e)
            {
                Logging.Error(e, "LoadFile()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("LoadFile").ToString(), "SEPA");
            }
        }
        /// <summary>
        /// Loads and then validates with the header check skipped; a false from LoadFile ends it
        /// with false and no validation.
        /// </summary>
        public Boolean LoadFileAndValidate()
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("LoadFileAndValidate").ToString(), "SEPA");

                CheckCorrectParameters(true);

                if (LoadFile())
                {
                    return Validate(true);
                }
                return false;
            }
            catch (Exception e)
            {
                Logging.Error(e, "LoadFileAndValidate()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("LoadFileAndValidate").ToString(), "SEPA");
            }
        }
        /// <summary>
        /// Returns false whenever the parameter check fails. Like GenerateFile, it acts on the
        /// result of CheckCorrectParameters.
        /// </summary>
        public Boolean Validate(Boolean _CheckHeader = false)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("Validate").ToString(), "SEPA");
                // _CheckHeader true skips the header requirement. A fresh worker is built on
                // UriXML on every call, so nothing from an earlier GenerateFile or LoadFile worker
                // carries over.
                if (CheckCorrectParameters(_CheckHeader))
                {
                    switch (_DocumentType)
                    {
                        case DocumentTypeEnum.DirectDebit_ES:
                        case DocumentTypeEnum.DirectDebit_SEPA:
                            {
                                DirectDebit objDD = new DirectDebit(_Version, _Header, UriXML);
                                return objDD.Validate();
                            }
                        case DocumentTypeEnum.CreditTransfer_SEPA:
                            {
                                CreditTransfer objCT = new CreditTransfer(_Version, _CTHeader, UriXML);
                                return objCT.Validate();
                            }
                        default:
                            break;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("Validate").ToString(), "SEPA");
            }
        }
        /// <summary>
        /// Checks in order: a recognised DocumentType, a Version (an empty one is set to "default"
        /// on the instance as a side effect), a header unless _CheckHeader is true, then the path
        /// that IsTxt selects. Each failure logs a Resources message as an error and returns false
        /// instead of throwing.
        /// </summary>
        private Boolean CheckCorrectParameters(Boolean _CheckHeader = false)
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("CheckCorrectParameters").ToString(), "SEPA");

                if (_DocumentType != DocumentTypeEnum.DirectDebit_ES && _DocumentType != DocumentTypeEnum.DirectDebit_SEPA && _DocumentType != DocumentTypeEnum.CreditTransfer_SEPA)
                {

                    Logging.Error(new Exception(Resources.NoDocumentType), "SEPA");
                    return false;
                }
                if (Version.Length == 0)
                {
                    Version = "default";
                }
                // Only the fields are tested, so a header created by reading Header or CTHeader
                // counts, and either header satisfies the check whatever the document type.
                if (_Header == null && _CTHeader == null && _CheckHeader == false)
                {
                    Logging.Error(new Exception(Resources.NoHeader), "SEPA");
                    return false;
                }

                // The XML path condition applies only when IsTxt is false and the next one only
                // when it is true, so a document never needs both paths.
                if (UriXML.Length == 0 && !FileFormat.IsCorrectFileFormat(UriXML) && !IsTxt)
                {
                    Logging.Error(new Exception(Resources.NoUriXML), "SEPA");
                    return false;
                }

                if (UriTxt.Length == 0 && !FileFormat.IsCorrectFileFormat(UriTxt) && IsTxt)
                {
                    Logging.Error(new Exception(Resources.NoUriTxt), "SEPA");
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                Logging.Error(e, "CheckCorrectParameters()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("CheckCorrectParameters").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Sets the shared Logging.Debug flag, which affects logging for every Document, not just
        /// this one.
        /// </summary>
        public void SetDebug(Boolean _Debug)
        {
            Logging.Debug = _Debug;
        }

        /// <summary>
        /// Returns whatever Logging.Array currently holds; nothing is cleared here.
        /// </summary>
        public String[] GetLoggingArray()
        {
            return Logging.Array;
        }
        /// <summary>
        /// Writes the collected log to _File through Logging.GenerateFile; failures are rethrown
        /// unchanged.
        /// </summary>
        public void GenerateFileLog(String _File)
        {
            try
            {
                Logging.GenerateFile(_File);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Loads a return file from UriXML and returns its header, or null when UriXML is empty;
        /// DocumentType, Version and the headers play no part.
        /// </summary>
        public IReturnHeader LoadFileReturn()
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("LoadFileReturn").ToString(), "SEPA");

                if (CheckCorrectParametersReturn())
                {
                    Return returnProcess = new Return(UriXML);
                    return returnProcess.Load();
                }
                return null;
            }
            catch (Exception e)
            {
                Logging.Error(e, "LoadFileReturn()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("LoadFileReturn").ToString(), "SEPA");
            }
        }
        /// <summary>
        /// Requires only a non-empty UriXML, with no file format check; it logs under the name
        /// CheckCorrectParameters.
        /// </summary>
        private Boolean CheckCorrectParametersReturn()
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("CheckCorrectParameters").ToString(), "SEPA");

                if (UriXML.Length == 0)
                {
                    Logging.Error(new Exception(Resources.NoUriXML), "SEPA");
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                Logging.Error(e, "CheckCorrectParameters()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("CheckCorrectParameters").ToString(), "SEPA");
            }
        }

        /// <summary>
        /// Writes a header as XML to _XML, overwriting any existing file. The direct-debit header
        /// is chosen when both are set, and the serializer is built from its runtime type. One of
        /// the two headers must be set, since GetType is called on the chosen one.
        /// </summary>
        public void SerializeHeader(String _XML)
        {
            try
            {
                TextWriter objWriter = null;
                FileStream objFile = null;

                Object objHeader;
                if (_Header != null)
                {
                    objHeader = _Header;
                }
                else
                {
                    objHeader = _CTHeader;
                }
                XmlSerializer writer = new XmlSerializer(objHeader.GetType());

                objFile = new FileStream(_XML, FileMode.Create);
                // UTF8Encoding(false) writes no byte order mark at the start of the file.
                objWriter = new StreamWriter(objFile, new UTF8Encoding(false));
                writer.Serialize(objWriter, objHeader);

                if (objWriter != null)
                {
                    // Closing the writer before the stream flushes its buffered text into the file
                    // first.
                    objWriter.Close();
                }
                if (objFile != null)
                {
                    objFile.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads XML from _XML into a new object of _Type's runtime type; only the type of _Type is
        /// used, so a caller passes any instance, such as an empty GroupHeader, and casts the
        /// result.
        /// </summary>
        public Object DeserializeHeader(Object _Type, String _XML)
        {
            try
            {
                TextReader objReader = null;
                FileStream objFile = null;
                XmlSerializer reader = new XmlSerializer(_Type.GetType());

                objFile = new FileStream(_XML, FileMode.Open);
                // The given UTF-8 encoding applies when the file has no byte order mark, which
                // matches what SerializeHeader writes.
                objReader = new StreamReader(objFile, new UTF8Encoding());

                Object objTypeReturn = reader.Deserialize(objReader);

                objReader.Close();
                objFile.Close();

                return objTypeReturn;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Runs PreValidation on the header for the current type without a path or header check; an
        /// unrecognised type leaves the worker null and gives false.
        /// </summary>
        public Boolean PreValidate()
        {
            try
            {
                Logging.Info(new StringBuilder(Resources.LogStartFunction).Append("PreValidate").ToString(), "SEPA");
                PreValidation objPreValidation = null;

                if (Version.Length == 0)
                {
                    Version = "default";
                }

                switch (_DocumentType)
                {
                    case DocumentTypeEnum.DirectDebit_ES:
                    case DocumentTypeEnum.DirectDebit_SEPA:
                        objPreValidation = new PreValidation(_Version, _Header);
                        break;
                    case DocumentTypeEnum.CreditTransfer_SEPA:
                        objPreValidation = new PreValidation(_Version, _CTHeader);
                        break;
                    default:
                        break;
                }
                if (objPreValidation != null)
                {
                    return objPreValidation.Process();
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(Resources.LogFinishFunction).Append("Validate").ToString(), "SEPA");
            }
        }
    }
}
