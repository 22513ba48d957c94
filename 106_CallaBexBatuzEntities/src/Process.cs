/*
 * Builds an XML book for model 240 or 140 from a caller-supplied COM object, validates it and
 * submits it to a host with a JSON header. Each step dispatches on _modelo to the static
 * Books240Process or Books140Process helpers. Model must be set before TypeBook, which stores the
 * COM object and fills the name, NIF, year and book fields later used in the JSON. GenerateCom
 * runs CreateConfig (configuration plus certificate), maps the COM object into _BatuzXSDGenerated,
 * then calls Generate to write and validate the file and, unless sending is deferred, call Send.
 * Errors travel through _msgError as "code | text" strings that MsgError turns into readable text.
 */
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Tools;
using CallaBex.ERP.SignXAdES;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;

namespace CallaBex.Batuz.Entities
{
    [ComVisible(true)]
    [Guid("BA6307A9-4A34-4AFB-8A4D-853ADF97674B")]
    [ProgId("CallaBex_Batuz.Process")]
    [ComSourceInterfaces(typeof(IProcess))]
    [ClassInterface(ClassInterfaceType.None)]
    [ExcludeFromCodeCoverage]
    public class Process : IProcess
    {
        private string _msgError = "";
        private string _outputFileName = "";
        private object _BatuzXSDGenerated;
        private object _BatuzCom;
        private IConfig _config;
        private ModeloEnum _modelo;
        private string _apartBook = "";
        private string _nombreRazonjson = "";
        private string _nifJson = "";
        private string _ejerJson = "";

        public IConfig Config { get { return _config; } set { _config = value; } }
        public string MsgError
        {
            get
            {
                string msgError = _msgError; ;
                if (_msgError != null)
                {
                    // The prefix is added only when the text before "|", minus the character just
                    // before it, trims to four characters. For "3001 | Exception: x", IndexOf
                    // gives 5 and Substring(0, 4) is "3001", so the model helper's text from the
                    // COM object is put in front.
                    if (_msgError.IndexOf("|") > 0 && _msgError.Substring(0, _msgError.IndexOf("|") - 1).Trim().Length == 4 && _BatuzCom != null)
                    {
                        if (_modelo == ModeloEnum._240)
                        {
                            _msgError = ComModel._240.Books240Process.SeNumtMsgErrorModel(ref _BatuzCom) + _msgError;
                        }
                        else if (_modelo == ModeloEnum._140)
                        {
                            _msgError = ComModel._140.Books140Process.SeNumtMsgErrorModel(ref _BatuzCom) + _msgError;
                        }
                    }
                    // A null _msgError skips this and returns null; otherwise the returned text is
                    // whatever ErrorManagement.GetError makes of the stored string.
                    msgError = ErrorManagement.GetError(_msgError);
                }
                return msgError;
            }
        }
        public string OutputFileName { get { return _outputFileName; } set { _outputFileName = value; } }
        public object BatuzXSDGenerated
        {
            get
            {
                return _BatuzXSDGenerated;
            }
            set
            {
                if (_BatuzXSDGenerated != null)
                {
                    _BatuzXSDGenerated = null;
                }
                _BatuzXSDGenerated = value;
            }
        }
        /// <summary>
        /// Write-only. It releases any earlier COM object through the model's DisposeBatuzObject,
        /// then stores the new one and fills _apartBook, _nifJson, _nombreRazonjson and _ejerJson
        /// by ref. With a model other than 240 or 140, nothing is stored.
        /// </summary>
        public object TypeBook
        {
            set
            {
                if (_modelo == ModeloEnum._240)
                {
                    if (_BatuzCom != null && ComModel._240.Books240Process.DisposeBatuzObject(ref _BatuzCom))
                    {
                        _BatuzCom = null;
                    }
                    _BatuzCom = ComModel._240.Books240Process.TypeBook(value, ref _apartBook, ref _nifJson, ref _nombreRazonjson, ref _ejerJson);
                }
                else if (_modelo == ModeloEnum._140)
                {
                    if (_BatuzCom != null && ComModel._140.Books140Process.DisposeBatuzObject(ref _BatuzCom))
                    {
                        _BatuzCom = null;
                    }
                    _BatuzCom = ComModel._140.Books140Process.TypeBook(value, ref _apartBook, ref _nifJson, ref _nombreRazonjson, ref _ejerJson);
                }
            }
        }
        public ModeloEnum Model { get { return _modelo; } set { _modelo = value; } }

        /// <summary>
        /// Each stage runs only if the previous one succeeded: configuration and certificate, then
        /// mapping the COM object into the XSD object, then Generate. Dispose runs at the end
        /// whether the run succeeded or failed, so TypeBook has to be set again before another run.
        /// </summary>
        public bool GenerateCom()
        {
            bool ret = false;

            ret = CreateConfig();
            if (ret)
            {
                if (_modelo == ModeloEnum._240)
                {
                    // The mapped object is written into _BatuzXSDGenerated by ref; the helper's
                    // static MsgError is copied so a mapping failure is reported.
                    ret = ComModel._240.Books240Process.MappedObjectCom(_BatuzCom, ref _BatuzXSDGenerated);
                    _msgError = ComModel._240.Books240Process.MsgError;
                }
                else if (_modelo == ModeloEnum._140)
                {
                    ret = ComModel._140.Books140Process.MappedObjectCom(_BatuzCom, ref _BatuzXSDGenerated);
                    _msgError = ComModel._140.Books140Process.MsgError;
                }
                if (ret)
                {
                    ret = Generate();
                }
            }

            if (!ret)
            {
                // Goes through the MsgError getter, so the traced text is the translated message,
                // not the raw code.
                TraceUtils.TraceError(MsgError);
            }

            Dispose();

            return ret;
        }

        public void Dispose()
        {
            if (_modelo == ModeloEnum._240 && ComModel._240.Books240Process.DisposeBatuzObject(ref _BatuzCom))
            {
                _BatuzCom = null;
            }
            else if (_modelo == ModeloEnum._140 && ComModel._140.Books140Process.DisposeBatuzObject(ref _BatuzCom))
            {
                _BatuzCom = null;
            }
            // Forces a collection and waits for finalizers so that the objects just let go are
            // finalized before the call returns.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        public bool Send()
        {
            bool bRet = false;
            string sJsonRequest = "";
            string sNombre = "";
            string sApl1 = "";
            string sApl2 = "";
            string sModerlo = "";
            string[] sApellidosNombre = null;

            try
            {
                // In deferred mode, Generate has not prepared the send, so the config, trace and
                // certificate are set up here. The original XmlFact is copied beside itself with a
                // "_Send" suffix, for example C:\out\book.xml to C:\out\book_Send.xml.
                if (this.Config.EnvioDiferido)
                {
                    bRet = CreateConfig();

                    var original = this.Config.SendFact.XmlFact;
                    var extension = Path.GetExtension(this.Config.SendFact.XmlFact);
                    this.Config.SendFact.XmlFact = Path.Combine(Path.GetDirectoryName(original) ?? "", Path.GetFileNameWithoutExtension(original) + @"_Send" + extension);
                    File.Copy(original, this.Config.SendFact.XmlFact);
                }

                // Continues when sending immediately, or when deferred and CreateConfig succeeded.
                if ((this.Config.EnvioDiferido && (bRet != false)) || (this.Config.EnvioDiferido == false))
                {
                    if (_modelo == ModeloEnum._240)
                    {
                        sModerlo = "240";
                        sNombre = this._nombreRazonjson;
                        sApl1 = "";
                        sApl2 = "";
                    }
                    else
                    {
                        // Character 124 is '|'. For model 140 the stored name is split into name
                        // and surnames: "A|B|C" gives A, B and C; "A|B" leaves ap2 empty; a name
                        // with no '|' leaves both surnames empty. Any model other than 240 takes
                        // this branch and is sent as "140".
                        sApellidosNombre = _nombreRazonjson.Split(Convert.ToChar(124));
                        sModerlo = "140";
                        sNombre = sApellidosNombre[0];
                        if (sApellidosNombre.Length == 3)
                        {
                            sApl1 = sApellidosNombre[1];
                            sApl2 = sApellidosNombre[2];
                        }
                        if (sApellidosNombre.Length == 2) {
                            sApl1 = sApellidosNombre[1];
                        }
                    }

                    // Header shape: con "LROE", apa from TypeBook's book value, inte holding
                    // nif/nrs/ap1/ap2, and drs holding the model code and year. Values are pasted
                    // in as they stand.
                    sJsonRequest += "{ \"con\": \"LROE\", \"apa\": \"" + this._apartBook + "\", \"inte\": { \"nif\":\"" + _nifJson + "\", "
                        + "\"nrs\":\"" + sNombre + "\", "
                        + "\"ap1\":\"" + sApl1 + "\", "
                        + "\"ap2\": \"" + sApl2 + "\" }, "
                        + "\"drs\": { \"mode\": \"" + sModerlo + "\", "
                        + "\"ejer\": \"" + _ejerJson + "\" } }";

                    // Uses the certificate ValidateCert loaded and the "_Send" copy path. Results
                    // come back through SendService's static MsgAnswerRequest and MsgError.
                    bRet = SendService.SendXML(certficado, _config.SendFact.XmlFact, _config.SendFact.Host, sJsonRequest);

                    _config.SendFact.JsonRequest = sJsonRequest;

                    TraceUtils.TraceInfo(sJsonRequest);

                    // An empty answer leaves any earlier MsgAnswerRequest in place.
                    if (Tools.SendService.MsgAnswerRequest != "")
                    {
                        _config.SendFact.MsgAnswerRequest = Tools.SendService.MsgAnswerRequest;
                    }

                    _msgError = Tools.SendService.MsgError;
                }
            }
            catch (Exception e)
            {
                bRet = false;
                _msgError = "5005 | Exception: " + e.Message;
            }

            try
            {
                // Removes whatever file XmlFact names at this point, normally the "_Send" copy,
                // whether or not the send worked. Errors while deleting are ignored.
                if (File.Exists(this.Config.SendFact.XmlFact))
                {
                    File.Delete(this.Config.SendFact.XmlFact);
                }
            }
            catch { }

            return bRet;
        }

        /// <summary>
        /// Clears _msgError first, so a failure with no message set leaves it null. Writes the XML
        /// to OutputFileName, then validates that same file against the model's schema.
        /// </summary>
        private bool Generate()
        {
            string sXMLFile = null;
            _msgError = null;
            bool ret = false;

            sXMLFile = _outputFileName;
            ret = GenerateXML(sXMLFile);
            if (ret)
            {
                if (_modelo == ModeloEnum._240)
                {
                    ret = ComModel._240.Books240Process.XMLValidate(_BatuzCom, sXMLFile);
                    _msgError = ComModel._240.Books240Process.MsgError;
                }
                else if (_modelo == ModeloEnum._140)
                {
                    ret = ComModel._140.Books140Process.XMLValidate(_BatuzCom, sXMLFile);
                    _msgError = ComModel._140.Books140Process.MsgError;
                }
                // For an immediate send, the "_Send" copy is made here from OutputFileName, so
                // Send's own copy step is skipped.
                if (ret && !this.Config.EnvioDiferido)
                {
                    string s = System.IO.Path.GetExtension(_outputFileName);
                    this.Config.SendFact.XmlFact = Path.Combine(Path.GetDirectoryName(_outputFileName) ?? "", Path.GetFileNameWithoutExtension(_outputFileName) + "_Send" + s);
                    File.Copy(_outputFileName, this.Config.SendFact.XmlFact);

                    ret = Send();
                }
            }

            return ret;
        }
        /// <summary>
        /// With no mapped object it returns false and leaves _msgError as Generate set it.
        /// Serializer exceptions become code 3001.
        /// </summary>
        private bool GenerateXML(string xmlFile)
        {
            bool bRet = false;
            try
            {
                if (BatuzXSDGenerated != null)
                {
                    bRet = Xml.GnerateXMLFile(BatuzXSDGenerated, BatuzXSDGenerated.GetType(), xmlFile);
                    _msgError = Tools.Xml.MsgError;
                }
            }
            catch (Exception e)
            {
                _msgError = "3001 | Exception: " + e.Message;
            }

            return bRet;
        }

        /// <summary>
        /// With no config attached, one is loaded through ConfigFile; a null result gives code
        /// 1001. With a config already set, only tracing is initialized from it and TraceUtils'
        /// message is kept. In both cases the certificate is then loaded, and any exception maps to
        /// 1001.
        /// </summary>
        private bool CreateConfig()
        {
            bool bRet = false;
            try
            {
                if (this._config == null)
                {
                    ConfigFile configFile = new ConfigFile();
                    this._config = configFile.CreateConfig();
                    bRet = this._config == null ? false : true;

                    if (!bRet)
                    {
                        _msgError = "1001 |";
                    }
                }
                else
                {
                    bRet = TraceUtils.InitializeTraceSource(this.Config);

                    _msgError = TraceUtils.MsgError;
                }

                if (bRet)
                {
                    bRet = ValidateCert();
                }
            }
            catch (Exception e)
            {
                bRet = false;
                _msgError = "1001 | Exception: " + e.Message;
            }

            return bRet;
        }

        /// <summary>
        /// Set by ValidateCert and used by Send to sign the submission. It stays from the last
        /// successful CreateConfig.
        /// </summary>
        X509Certificate2 certficado;
        /// <summary>
        /// A null CertificateFileName means a store lookup by Certificate, narrowed by
        /// CertificateThumbprint when that is non-empty. Otherwise the file is opened with
        /// CertificatePassword. An exception gives code 1004 and false.
        /// </summary>
        private bool ValidateCert()
        {
            bool bRet = false;

            try
            {
                if (_config.CertificateFileName == null)
                {
                    ISignXAdES signXAdES = new SignXAdES();
                    if (_config.CertificateStore == CertificateStore.Local)
                    {
                        // The local store is the user's personal store, named "MY" by SignXAdES.
                        signXAdES.CertificateStore = "MY";
                    }
                    if (_config.CertificateThumbprint == "" || _config.CertificateThumbprint == null)
                    {
                        this.certficado = (X509Certificate2)signXAdES.GetX509Certificate(_config.Certificate);
                    }
                    else
                    {
                        this.certficado = (X509Certificate2)signXAdES.GetX509Certificate(_config.Certificate, _config.CertificateThumbprint);
                    }
                }
                else
                {
                    this.certficado = new X509Certificate2(_config.CertificateFileName, _config.CertificatePassword);
                }

                bRet = true;
            }
            catch (Exception e)
            {
                _msgError = "1004 | Exception: " + e.Message;
            }

            return bRet;
        }

    }
}
