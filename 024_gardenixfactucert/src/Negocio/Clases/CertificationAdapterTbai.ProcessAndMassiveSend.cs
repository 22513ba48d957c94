/*
 * Generates a signed TicketBAI sample invoice and runs the bulk sending of pending certified
 * documents, either on a BackgroundWorker or on the caller's thread. CreateTicketBaiProcess builds
 * the shared _process configuration once, covering the certificate, the signature policy and the
 * QR URL. Later calls only refresh its send target and output file, and Dispose releases it.
 * ExecuteMassiveSend starts ExecuteMassiveSend_Internal, which takes the locks, reads the
 * terminal, configures the certificate and sends each pending document's XML. It records the
 * outcome code for each document, repeating in passes until nothing is pending, a critical failure
 * occurs or AbortRequested is set. Callers poll progress and the session's unsent list through the
 * IsMassiveSendAsyncProcessRunning overloads, and stop a running send with
 * RequestMassiveSendAbortAndWait.
 */
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Negocio.Interficies;
using CallaBex.TicketBAI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using brinoria.@global;
using Newtonsoft.Json;
using CallaBex.TicketBAI.Entities;
using CallaBex.TicketBAI.Interfaces.Entities;
using ComModel = CallaBex.TicketBAI.Entities.ComModel;
using System.Data.SqlClient;
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Clases
{
    public partial class CertificationAdapterTbai : CertificationAdapter, IDisposable, ICertificationManager
    {
        /// <summary>
        /// Builds a fixed sample invoice for the given territory and signs it through the shared
        /// _process without sending it. On success it fills GeneratedSignature, GeneratedCode and
        /// GeneratedQR and returns true. On failure it leaves a message in ErrorMessage and returns
        /// false.
        /// </summary>
        private bool GenerateTicketBaiDataInternal_BasicSample(string outputFilename, string territorio)
        {
            // Declared outside the try so the finally block can dispose the model whatever path
            // the method takes.
            CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.TicketBaiCom xml = null;

            // Cleared first so that any failure path leaves no signature from an earlier run.
            GeneratedSignature = "";

            try
            {
                // All values are fixed literals except NumFactura, which is a random non-negative
                // integer, so two runs produce different invoice numbers and therefore different
                // signatures.
                ComModel.Invoice.V1_0.TicketBaiCom ticketBaiCom = new ComModel.Invoice.V1_0.TicketBaiCom
                {
                    Cabecera = new ComModel.Common.V1_0.CabeceraCom { IDVersionTBAI = "1.2" },
                    Sujetos =
                    new ComModel.Invoice.V1_0.SujetosCom
                    {
                        Emisor = new ComModel.Common.V1_0.EmisorCom
                        {
                            NIF = "99999910G",
                            ApellidosNombreRazonSocial = "Apellidos/Razón social emisor del sujeto",
                            Territorio = territorio
                        },
                        Destinatarios = new ComModel.Invoice.V1_0.IDDestinatarioCom[]
                                        {
                                    new ComModel.Invoice.V1_0.IDDestinatarioCom
                                    {
                                        ApellidosNombreRazonSocial ="Destinatario razón social 1",
                                        CodigoPostal = "CP1",
                                        Item="12345678N"
                                    }
                                        },
                        VariosDestinatarios = "N",
                        VariosDestinatariosSpecified = true,
                        EmitidaPorTercerosODestinatario = "N",
                        EmitidaPorTercerosODestinatarioSpecified = true

                    },
                    Factura =
                            new ComModel.Invoice.V1_0.FacturaCom
                            {
                                CabeceraFactura = new ComModel.Invoice.V1_0.CabeceraFacturaTypeCom
                                {
                                    SerieFactura = "Serie factura 1",
                                    NumFactura = (new Random()).Next().ToString(),
                                    FechaExpedicionFactura = "01-01-2022",
                                    HoraExpedicionFactura = "11:11:11",
                                    FacturaSimplificada = "N",
                                    FacturaSimplificadaSpecified = true,
                                    FacturaEmitidaSustitucionSimplificada = "N",
                                    FacturaEmitidaSustitucionSimplificadaSpecified = true
                                },
                                DatosFactura =
                                        new ComModel.Invoice.V1_0.DatosFacturaTypeCom
                                        {
                                            FechaOperacion = "03-03-2020",
                                            DescripcionFactura = "Descripción operación",
                                            DetallesFactura = new ComModel.Invoice.V1_0.IDDetalleFacturaTypeCom[]
                                                            {
                                                        new ComModel.Invoice.V1_0.IDDetalleFacturaTypeCom
                                                        {
                                                            // Quantities and amounts are literal strings;
                                                            // nothing in this method computes them from one
                                                            // another or checks that they agree.
                                                            DescripcionDetalle= "Descripción detalle 1",
                                                            Cantidad= "1",
                                                            ImporteUnitario= "3",
                                                            Descuento= "0",
                                                            ImporteTotal= "5"
                                                        },
                                                        new ComModel.Invoice.V1_0.IDDetalleFacturaTypeCom
                                                        {
                                                            DescripcionDetalle= "Descripción detalle 2",
                                                            Cantidad= "2",
                                                            ImporteUnitario= "4",
                                                            Descuento= "0",
                                                            ImporteTotal= "6"
                                                        }
                                                            },
                                            ImporteTotalFactura = "7",
                                            RetencionSoportada = "8",
                                            BaseImponibleACoste = "9",
                                            Claves = new ComModel.Invoice.V1_0.IDClaveTypeCom[]
                                                    {
                                                new ComModel.Invoice.V1_0.IDClaveTypeCom
                                                {
                                                    ClaveRegimenIvaOpTrascendencia = "Item13"
                                                }
                                                    }
                                        },
                                TipoDesglose = new ComModel.Invoice.V1_0.TipoDesgloseTypeCom
                                {
                                    Item_DesgloseFacturaType = new ComModel.Invoice.V1_0.DesgloseFacturaTypeCom
                                    {
                                        Sujeta = new ComModel.Invoice.V1_0.SujetaTypeCom
                                        {
                                            NoExenta = new ComModel.Invoice.V1_0.DetalleNoExentaTypeCom[]
                                                        {
                                                new ComModel.Invoice.V1_0.DetalleNoExentaTypeCom
                                                {
                                                    TipoNoExenta= "S1",
                                                    DesgloseIVA=new ComModel.Invoice.V1_0.DetalleIVATypeCom[]
                                                                {
                                                        new ComModel.Invoice.V1_0.DetalleIVATypeCom
                                                        {
                                                            BaseImponible= "3",
                                                            TipoImpositivo= "4",
                                                            CuotaImpuesto= "5",
                                                            TipoRecargoEquivalencia= "6",
                                                            CuotaRecargoEquivalencia= "7",
                                                            OperacionEnRecargoDeEquivalenciaORegimenSimplificado ="N",
                                                            OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified = true
                                                        }
                                                                }
                                                }
                                                        }
                                        }
                                    }
                                }
                            },
                    HuellaTBAI = new ComModel.Invoice.V1_0.HuellaTBAICom
                    {
                        EncadenamientoFacturaAnterior = new ComModel.Invoice.V1_0.EncadenamientoFacturaAnteriorTypeCom
                        {
                            SerieFacturaAnterior = "Serie anterior",
                            NumFacturaAnterior = "Número anterior",
                            FechaExpedicionFacturaAnterior = "01-01-2020",
                            SignatureValueFirmaFacturaAnterior = "Firma factura anterior"
                        },
                        Software = new ComModel.Common.V1_0.SoftwareFacturacionTypeCom
                        {
                            LicenciaTBAI = "Licencia TBAI",
                            EntidadDesarrolladora =
                                new ComModel.Common.V1_0.EntidadDesarrolladoraTypeCom()
                                {
                                    Item_IDOtro = new CallaBex.TicketBAI.Entities.ComModel.Common.V1_0.IDOtroCom
                                    {
                                        CodigoPais = "ES",
                                        CodigoPaisSpecified = true,
                                        IDType = "Item06",
                                        ID = "(Item_IDOtro)"
                                    }
                                },
                            Nombre = "Nombre",
                            Version = "Versión",

                        },
                        NumSerieDispositivo = "Numserie dispositivo"
                    },
                };

                // Kept in xml so the finally block disposes the same object that is handed to the
                // process below.
                xml = ticketBaiCom;
                // The offline call (onlineSendFile false) clears SendFact, so the sample is only
                // generated and signed. The date is converted from the text "01-01-2022" with the
                // current culture and passed on to GetSendURL.
                CreateTicketBaiProcess(outputFilename, territorio, false, false, ref _process, Convert.ToDateTime(xml.Factura.CabeceraFactura.FechaExpedicionFactura));
                // CreateTicketBaiProcess creates the process when it is null, so this guard only
                // fails if creation left it unset.
                if (_process != null)
                {
                    _process.TicketBaiCom_V1_0 = xml;
                    // GenerateCom builds and signs the document using the configuration set up in
                    // CreateTicketBaiProcess; a false result leaves the reason in MsgError.
                    if (_process.GenerateCom())
                    {
                        ErrorMessage = "";
                        // The signature, TBAI identifier and QR text are copied out as strings
                        // before the finally block disposes the model.
                        GeneratedSignature = _process.SignatureString;
                        GeneratedCode = _process.GetStringTBAI;
                        GeneratedQR = _process.GetStringQR;
                        return true;
                    }
                    else
                    {
                        // The library's raw MsgError is only trimmed before it is appended to the
                        // user message.
                        ErrorMessage = "Proceso de generación terminado con incidencias. Consulta el fichero de Log para ver los detalles." +
                                       Environment.NewLine + Environment.NewLine +
                                       "Error: " + GetErrorLegibleTBai(_process.MsgError);
                    }
                }

            }
            catch (Exception e)
            {
                // Any exception is logged and turned into a false result, so callers only see
                // ErrorMessage.
                DataAccess.Registrar_Error(e);
                ErrorMessage = "Error durante el proceso de generación. Mensaje: " + e.Message;
            }
            finally
            {
                // Runs on every exit, including the successful return above, so the sample model
                // is always disposed once its results have been copied.
                if (xml != null)
                {
                    xml.Dispose();
                    xml = null;
                }
            }

            // Reached when GenerateCom fails, when an exception is caught, or when no process
            // exists.
            return false;
        }


        /// <summary>
        /// Translates an internal exemption cause code into the TicketBAI exemption key; the
        /// existing comments give the meaning of each case.
        /// </summary>
        private string ObtenerCausaSujetaExenta(string tcCausa)
        {
            string tsCausaExenta = string.Empty;

            // Codes "4" and "5" both map to "E4". A null or unknown code matches no case and
            // yields an empty string; for example, "8" returns "".
            switch (tcCausa)
            {
                case "1":                           //Operación no sujeta a IVA por no tipificar → E1
                    tsCausaExenta = "E1";
                    break;
                case "2":                           //Operación no sujeta a IVA por reglas de localización → E2
                    tsCausaExenta = "E2";
                    break;
                case "3":                           //Exentas de IVA al amparo del Capítulo 7 del título VI de la Norma Foral del IVA → E3
                    tsCausaExenta = "E3";
                    break;
                case "4":                          //Exentas de IVA al amparo del Capítulo 2 al 5 del título V de la Norma Foral del IVA → E4
                case "5":
                    tsCausaExenta = "E4";
                    break;
                case "6":                           //Exentas de IVA al amparo del Capítulo 2 del título VI de la Norma Foral del IVA → E5
                    tsCausaExenta = "E5";
                    break;
                case "7":                           //Exentas de IVA al amparo del Capítulo 10 del título VI de la Norma Foral del IVA. → E6
                    tsCausaExenta = "E6";
                    break;
            }

            return tsCausaExenta;
        }


        /// <summary>
        /// Prepares the process passed by ref, which callers pass as the _process field, for
        /// signing and optionally sending one XML file. It returns false only when an online send
        /// is requested and no send URL exists for the territory.
        /// </summary>
        private bool CreateTicketBaiProcess(string outputFilename, string territorio200, bool onlineSendFile, bool isCancellation, ref Process _process, DateTime documentDate)
        {
            // The configuration is built only when the process is new. A reused process keeps the
            // certificate, signature policy and QR URL of the first territory, and only SendFact,
            // EnvioDiferido and OutputFileName are refreshed below.
            if (_process == null)
            {
                _process = new Process();

                // Generated files are deleted unless traces are active, so trace mode also keeps
                // the intermediate files. The trace log path and rolling settings are fixed here.
                IConfig config = new Config
                {
                    DeleteFiles = !CertificationAdapter._ActiveTraces,
                    TraceAdditionalInfo = "{date} | pid:{pid} | t:{tid} | {assembly}",
                    TraceConfigFile = "",
                    TraceFile = @"C:\Logs\CallaBex.TicketBAI\traces.log",
                    TraceHeaderSeparator = "",
                    TraceMaxArchivedFiles = "7",
                    TraceMode = "All",
                    TracePatternDateTime = "{LOCAL}dd/MM/yyyy HH:mm:ss.fff",
                    TraceRollSizeKB = "10000",
                };

                //-----------------------------------------------------------------------------------------------------
                if (UseCertificateFile)
                {
                    // In file mode, CertificateName is the certificate file path and
                    // CertificatePassword, when set, is its password.
                    config.CertificateFileName = CertificateName;
                    if (CertificatePassword != null)
                    {
                        config.CertificatePassword = CertificatePassword.ToString();
                    }
                }
                else
                {
                    // In store mode, the certificate is looked up in the current user's personal
                    // store and CertificatePassword's text is assigned to CertificateThumbprint.
                    // Signing uses XAdES 1.3 with SHA-256.
                    config.Certificate = CertificateName;
                    if (CertificatePassword != null)
                    {
                        config.CertificateThumbprint = CertificatePassword.ToString();
                    }

                    config.VersionXAd = VersionXAd.v1_3;
                    config.CertificateStore = CertificateStore.CurrentUser_My;
                    config.SignatureAlgorithm = SignatureAlgorithm.Sha256;
                }

                // The three signature policy values and the QR URL all depend on the territory
                // after the same 200-to-50 code conversion, which is also used for the send URL.
                config.SigPolicyId_Description = GetSigPolicyId_Description(ConvertirTerritorioDe200A50(territorio200));
                config.SigPolicyId_Identifier = GetSigPolicyId_Identifier(ConvertirTerritorioDe200A50(territorio200));
                config.SigPolicyHash_DigestValue = GetSigPolicyHash_DigestValue(ConvertirTerritorioDe200A50(territorio200));

                //-----------------------------------------------------------------------------------------------------

                _process.Config = config;
                // Set after Config is assigned, because it is written through _process.Config.
                _process.Config.UrlQR = GetQrURL(ConvertirTerritorioDe200A50(territorio200));
            }

            // Recomputed on every call, new or reused, because it depends on whether this is a
            // cancellation and on the document date.
            string url = GetSendURL(ConvertirTerritorioDe200A50(territorio200), isCancellation, documentDate);

            // Three outcomes: online with a URL sets the target host and file; offline clears any
            // earlier target; online without a URL fails. Deferred sending is switched on in both
            // successful branches.
            if (onlineSendFile && !string.IsNullOrWhiteSpace(url))
            {
                _process.Config.SendFact = new SendFact()
                {
                    Host = url,
                    Territorio = territorio200,
                    XmlFact = outputFilename
                };

                _process.Config.EnvioDiferido = true;
            }
            else if (!onlineSendFile)
            {
                // Clearing SendFact matters on a reused process, which would otherwise keep the
                // send target from an earlier online call.
                _process.Config.SendFact = null;
                _process.Config.EnvioDiferido = true;
            }
            else
            {
                // Returns before OutputFileName is updated, although the process created above
                // stays assigned.
                return false;
            }

            _process.OutputFileName = outputFilename;
            return true;
        }

        /// <summary>
        /// Does nothing when there is no process. After disposal the signature string is also
        /// cleared, so no stale value outlives the process.
        /// </summary>
        private void DisposeTicketBaiProcess()
        {
            if (_process != null)
            {
                _process.Dispose();
                _process = null;
                GeneratedSignature = "";
            }
        }

        /// <summary>
        /// Only trims the text, so a null rawError throws NullReferenceException.
        /// </summary>
        private string GetErrorLegibleTBai(string rawError)
        {
            return rawError.Trim();
        }

        /// <summary>
        /// Same path as a normal document but under the ANULADOS subfolder.
        /// </summary>
        public string GetXMLFileNameForAnnullment(string numDoc, DateTime fechaDoc)
        {
            return GetXMLFileName(numDoc, fechaDoc, true);
        }


        public string GetXMLFileNameForAnnullment(string numDoc, DateTime fechaDoc, string ejercicio)
        {
            return GetXMLFileName(numDoc, fechaDoc, true, ejercicio);
        }
        /// <summary>
        /// Builds the XML path as server root / MODULOS / add-on name / group code / company code,
        /// plus ANULADOS for cancellations, then the sanitized document number and the date.
        /// </summary>
        private static string GetXMLFileName(string numDoc, DateTime fechaDoc, 
                bool esAnulacion = false, string ejercicio = "")
        {
            // Every segment comes from global session values, so the path changes with the active
            // group and company.
            string tsCarpetaBase = System.IO.Path.Combine(EW_GLOBAL._GetVariable("wc_IniServidor")
                    .ToString().Trim(), "MODULOS");
            tsCarpetaBase = System.IO.Path.Combine(tsCarpetaBase, FACTUCERT._NombreAddOn);
            tsCarpetaBase = System.IO.Path.Combine(tsCarpetaBase, brinoria.ewbase.GrupoEmpresa._CodigoGrupoActual()
                    .ToString().Trim());
            tsCarpetaBase = System.IO.Path.Combine(tsCarpetaBase, EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim());
            if (esAnulacion)
            {
                tsCarpetaBase = System.IO.Path.Combine(tsCarpetaBase, "ANULADOS");
            }
            // Creates the folder as a side effect, so even a caller that only wants the name gets
            // the directory on disk.
            if (!System.IO.Directory.Exists(tsCarpetaBase))
            {
                System.IO.Directory.CreateDirectory(tsCarpetaBase);
            }

            // Spaces are removed and characters not allowed in Windows file names become "_". For
            // example, "A 12/3" becomes "A12_3", and the name becomes "A12_3-" followed by the
            // date as ddMMyyyy and ".xml".
            numDoc = numDoc.Replace(" ", "");
            numDoc = numDoc.Replace("\\", "_").Replace("\"", "_");
            numDoc = System.Text.RegularExpressions.Regex.Replace(numDoc, @"[/:*?<>|]", "_");
            string tsNomFile = numDoc.Trim() + "-" + fechaDoc.ToString("ddMMyyyy");
            tsNomFile = tsNomFile + ".xml";
            return System.IO.Path.Combine(tsCarpetaBase, tsNomFile);
        }
        #region IDisposable Support


        /// <summary>
        /// The guard on disposedValue makes repeated calls harmless. The process is released only
        /// on the explicit Dispose path, not from a finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    DisposeTicketBaiProcess();
                }

                disposedValue = true;
            }
        }

        /// <summary>
        /// Finalization is suppressed because the managed process has already been released here.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion



        /// <summary>
        /// Uses the session's default terminal from the global "wc_terminal" variable.
        /// </summary>
        public bool ExecuteMassiveSend(bool useAsyncWorker = true)
        {
            string strTerminalPorDefecto = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"));
            return ExecuteMassiveSend(useAsyncWorker, strTerminalPorDefecto);
        }

        /// <summary>
        /// Returns false without doing anything when the territory has no online sending, when a
        /// send is already running or when FACTUCERT._TryBuy() returns true. True only means the
        /// run was started or completed, not that any document was accepted.
        /// </summary>
        public bool ExecuteMassiveSend(bool useAsyncWorker, string terminal)
        {
            if (!TerritorioSoportaEnvioOnline() || IsMassiveSendAsyncProcessRunning() || FACTUCERT._TryBuy())
            {
                // With no online sending, the documents tracked for this session can never be sent
                // from here, so the list is emptied.
                if (!TerritorioSoportaEnvioOnline())
                    FacturasCreadasEstaSesionSinEnviar.Clear();
                return false;
            }

            // Reset so that an abort requested during an earlier run does not stop the new one at
            // its first item.
            AbortRequested = false;
            if (useAsyncWorker)
            {
                // The worker is created once and reused, so the handlers are attached only once
                // and do not fire twice on later runs.
                if (_workerEnvios == null)
                {
                    _workerEnvios = new BackgroundWorker();
                    _workerEnvios.DoWork += WorkerEnvios_DoWork;
                    _workerEnvios.RunWorkerCompleted += WorkerEnvios_RunWorkerCompleted;
                }

                // RunWorkerAsync throws if the worker is busy; the
                // IsMassiveSendAsyncProcessRunning check above prevents that.
                _workerEnvios.RunWorkerAsync();
            }
            else
            {
                // Synchronous mode runs the whole send on the caller's thread and returns only
                // when it finishes.
                ExecuteMassiveSend_Internal();
            }

            return true;
        }

        /// <summary>
        /// Returns false when there is nothing to stop. Otherwise it asks the running send to stop
        /// and blocks until the worker is no longer busy.
        /// </summary>
        public bool RequestMassiveSendAbortAndWait()
        {
            if (!TerritorioSoportaEnvioOnline() || !IsMassiveSendAsyncProcessRunning())
            {
                return false;
            }

            // The abort is cooperative: ExecuteMassiveSend_Internal checks the flag only before
            // each item, so the document being sent still completes.
            AbortRequested = true;

            while (IsMassiveSendAsyncProcessRunning())
            {
                // DoEvents pumps the Windows Forms message queue so that the worker's completion,
                // which is posted back to the UI thread, can run. When called from the UI thread,
                // IsBusy would otherwise never become false.
                Thread.Sleep(100);
                System.Windows.Forms.Application.DoEvents();
            }


            return true;
        }

        public bool IsMassiveSendAsyncProcessRunning()
        {
            return (_workerEnvios != null && _workerEnvios.IsBusy);
        }

        /// <summary>
        /// The counters are the plain fields updated by the send loop, read without locking, so
        /// they are a snapshot of progress.
        /// </summary>
        public bool IsMassiveSendAsyncProcessRunning(out int queueLenght, out int itemsCompleted)
        {
            queueLenght = _workerQueueLenght;
            itemsCompleted = _workerQueueCompleted;
            return (_workerEnvios != null && _workerEnvios.IsBusy);
        }

        /// <summary>
        /// Comprueba si se está ejecutando un thread en background de envío de facturas pendientes al TicketBai. El usuario debe poder lanzar un envío
        /// desde el proceso de certificación y existe la posibilidad de que ya estuviera en ejecución otro proceso manual de envío de facturas
        /// pendientes. En este caso existe el riesgo de duplicidad, donde una misma factura se estaría enviando dos veces por diferentes threads.
        /// </summary>
        /// <returns></returns>
        public bool IsMassiveSendAsyncProcessRunning(out int queueLenght, out int itemsCompleted, out List<string> listaFacturasSesionPendientes)
        {
            // ToList returns a copy, so the caller can read it while the worker keeps removing
            // sent documents from the original collection.
            listaFacturasSesionPendientes = FacturasCreadasEstaSesionSinEnviar.ToList<string>();
            queueLenght = _workerQueueLenght;
            itemsCompleted = _workerQueueCompleted;
            return (_workerEnvios != null && _workerEnvios.IsBusy);
        }

        /// <summary>
        /// Runs on a thread-pool thread, so the event handlers raised inside the send run on that
        /// thread too.
        /// </summary>
        private void WorkerEnvios_DoWork(object sender, DoWorkEventArgs e)
        {
            ExecuteMassiveSend_Internal();
        }

        /// <summary>
        /// Sends every pending certified document in repeated passes and records each outcome code
        /// through DataAccess. Codes set here are 1 for connection or service error, 2 for not
        /// sent, 3 for accepted, 4 for accepted with warnings, 5 for rejected and 6 for a missing
        /// XML file. Every exception is logged and swallowed.
        /// </summary>
        private void ExecuteMassiveSend_Internal()
        {
            // Stays -1 if reading the chaining type throws, and the catch then logs the error.
            int intTipoEncadenamiento = -1;
            bool locked = false;
            bool dbLocked = false;

            try
            {
                intTipoEncadenamiento = DataAccess.ObtenerTipoEncadenamiento();
                // Chaining type 1 runs without the database lock. Any other type must get it or
                // the send is skipped. The finally block releases the database lock only when
                // this branch obtained it.
                if (intTipoEncadenamiento != 1 && false == (dbLocked = DataAccess.ObtainDBLock()))
                {
                    return;
                }

                // Waits up to three seconds for the in-process lock. If it is not obtained,
                // nothing is sent and no completion event is raised, but the finally block still
                // releases the database lock.
                Monitor.TryEnter(__procesoEnEjecucion, 3000, ref locked);
                if (locked)
                {
                    //Leer datos de terminal
                    ReadTerminalData("");

                    //-----------------------------------------------------------------------------------------------------
                    ConfigureCertificate(false, TerminalCertificateName);

                    //-----------------------------------------------------------------------------------------------------
                    GestorEnviosPendientes tpoGestorEnviosPendientes = new GestorEnviosPendientes(intTipoEncadenamiento);
                    // Progress counters read by IsMassiveSendAsyncProcessRunning; the length is
                    // reset after each reload below.
                    _workerQueueLenght = tpoGestorEnviosPendientes.Count;
                    _workerQueueCompleted = 0;

                    bool falloCritico = false;
                    // restantes keeps the count taken before the first pass; totalOperacions
                    // counts every item started across all passes.
                    int totalOperacions = 0, restantes = tpoGestorEnviosPendientes.Count;
                    bool envioPorElementoPermitido = true;
                    List<string> lstEnviosEnviados = new List<string>();
                    List<string> lstEnviosNoEmisibles = new List<string>();
                    List<string> lstEnviosConError = new List<string>();
                    List<string> lstEnviosSinEjecutar = new List<string>();
                    List<string> lstEnviosSinEjecutarForzada = new List<string>();

                    // Each pass processes the current batch, then reloads it, so documents that
                    // are still pending are retried until none remain, a critical failure happens
                    // or an abort breaks out.
                    while (tpoGestorEnviosPendientes.Count > 0 && !falloCritico)
                    {
                        // Declared per pass, so once set it stays true for the remaining items of
                        // the same pass.
                        bool connectionProblem = false;

                        foreach (EnvioPendiente tpoEnvioPdte in tpoGestorEnviosPendientes.GetItems())
                        {
                            LanzarEvento_Progreso(restantes, totalOperacions);
                            totalOperacions += 1;

                            // The item that observed the abort is listed as forcibly not sent, and
                            // the whole pass ends here.
                            if (AbortRequested)
                            {
                                lstEnviosSinEjecutarForzada.Add((tpoEnvioPdte.Letra + tpoEnvioPdte.Numero));
                                break;
                            }

                            // Subscribers can veto the send through the ref flag. A veto also sets
                            // AbortRequested, so the outer loop stops after this pass.
                            LanzarEvento_BeforeEnvioElemento(ref envioPorElementoPermitido);

                            if (!envioPorElementoPermitido)
                            {
                                lstEnviosSinEjecutarForzada.Add((tpoEnvioPdte.Letra + tpoEnvioPdte.Numero));
                                AbortRequested = true;
                                break;
                            }

                            // Starts at 2, not sent, and keeps that value when no later branch
                            // changes it.
                            int codRpta = 2;
                            bool EsAnulacion = tpoEnvioPdte.EsAnulacion;

                            //Hay que verificar siempre antes de la iteración en curso, que el fichero XML existe. Porque si se ha generado el registro
                            //cab_solicitud_certif en la tabla de certificados, es que se ha generado el XML.
                            //Nota: Procede añadir esta verificación porque en casos muy concretos, se estaba registrando una factura sin Firmar
                            //en base de datos, forzando el cambio a 2 en la siguiente ejecución del envío en background, y produciendo un error 
                            //de durante el envío, porque el xml no existe.
                            string tsNomFile = tpoEnvioPdte.GetXMLFileName();
                            // A missing XML file is recorded with code 6 and removed from the
                            // session list. It marks the run as critical, but continue still
                            // processes the remaining items of this pass.
                            if (!File.Exists(tsNomFile))
                            {
                                codRpta = 6;  //Fichero XML no existe
                                string tsMsgOut = "No se ha encontrado el fichero de documento certificado para enviar.";
                                ResponseManagementBU.InsertarNotificacionRespuesta(tpoEnvioPdte
                                    , AjustarTipoRegistroParaAnulaciones(EsAnulacion, TipoRegistroCertif.CertificadoFicheroNoEncontrado)
                                    , tsMsgOut);

                                DataAccess.ActualizarEstadoEnvioDocumentoGestion(tpoEnvioPdte, codRpta);

                                // Tickets are tracked in the session list by series letter plus
                                // number, and other documents by number alone.
                                string tsActualizarFacturaPdteEnviar = tpoEnvioPdte.EsTicket ? tpoEnvioPdte.Letra + tpoEnvioPdte.Numero : tpoEnvioPdte.Numero;
                                if (FacturasCreadasEstaSesionSinEnviar.Contains(tsActualizarFacturaPdteEnviar))
                                    FacturasCreadasEstaSesionSinEnviar.Remove(tsActualizarFacturaPdteEnviar);

                                // Only stops the outer loop; the foreach keeps sending the rest of
                                // the current batch.
                                falloCritico = true;

                                string tsMsgIncidencia = "No se ha encontrado fichero XML del documento certificado, localice el documento mediante listado Estado de documentos certificados en menú Ventas/Listados/Estado de documentos certificados y resuelva la incidencia lo antes posible.";
                                LanzarEvento_FicheroNoEncontrado(tpoEnvioPdte, tsNomFile, tsMsgIncidencia);
                                continue;
                            }

                            // Sends or checks the file for the document's own territory, converted
                            // from the 50 code to the component code. The return value tells
                            // whether signing and sending succeeded, and isNoSendableScenario
                            // tells whether the document has no online send URL.
                            int territorioPendiente = tpoEnvioPdte.Territorio;
                            bool hasToBeXmlSigned, isNoSendableScenario;

                            // Se hará el envío si y sólo si, tenemos conexión con el Diputación.
                            // Hemos de tener en cuenta también, que según el restultado del envío, ajustaremos el código de error '2' en función de los boolean devueltos.
                            hasToBeXmlSigned = SendTicketBaiSingleXMLFile(tsNomFile, ConvertirTerritorioDe50AComponente(territorioPendiente)
                                , EsAnulacion, out isNoSendableScenario, tpoEnvioPdte.Hora);

                            // A clean result gets code 3, or code 2 when the document cannot be
                            // sent online; an error in _processAsync is handled by the parsing
                            // block below instead.
                            if (hasToBeXmlSigned)
                            {
                                //No se ha producido ningún error en el Proceso Asíncrono
                                if (_processAsync == null || string.IsNullOrWhiteSpace(_processAsync.MsgError))
                                {
                                    //FACTURA TIPO "NO ENVIABLE"
                                    if (isNoSendableScenario)
                                    {
                                        ResponseManagementBU.InsertarNotificacionRespuesta(tpoEnvioPdte
                                            , AjustarTipoRegistroParaAnulaciones(EsAnulacion, TipoRegistroCertif.CertificacionOk)
                                            , "Esta " + (EsAnulacion ? "Anulación" : "Factura Certificada")
                                                + " no dispone de URL adecuada para su envío Online");
                                        codRpta = 2;
                                    }
                                    else
                                    {
                                        ResponseManagementBU.InsertarNotificacionRespuesta(tpoEnvioPdte
                                            , AjustarTipoRegistroParaAnulaciones(EsAnulacion, TipoRegistroCertif.EnviadoAceptado)
                                            , "");
                                        codRpta = 3;
                                    }
                                }
                            }

                            string tcCodigoError = "";
                            string tcMensajeDescriptivoRespuesta = "";
                            string tcMensajeOriginalRespuesta = "";

                            // The raw error is split into code, readable message, original message
                            // and prefix; the prefix selects the outcome code.
                            if (_processAsync != null && (!string.IsNullOrWhiteSpace(_processAsync.MsgError)))
                            {
                                MensajeErrorRespuesta tcMensajeError = new MensajeErrorRespuesta(_processAsync.MsgError);

                                tcCodigoError = tcMensajeError.GetErrorCode();
                                tcMensajeDescriptivoRespuesta = tcMensajeError.GetMensaje();
                                tcMensajeOriginalRespuesta = tcMensajeError.GetMensajeOriginal();
                                string tcPrefijoError = tcMensajeError.GetPrefijoError();
                                // Prefix "" gives 3, "2" gives 5, "3" gives 1 and "4" gives 4. Any
                                // other prefix with both a code and a message gives 4 or 5
                                // depending on the send result; otherwise codRpta keeps its
                                // earlier value.
                                switch (tcPrefijoError)
                                {
                                    case "":
                                        {   // No hay errores
                                            codRpta = 3;
                                            ResponseManagementBU.InsertarNotificacionRespuesta(tpoEnvioPdte
                                                , AjustarTipoRegistroParaAnulaciones(EsAnulacion, TipoRegistroCertif.EnviadoAceptado)
                                                , "Enviada correctamente");
                                            break;
                                        }
                                    case "2":
                                        {   // Envío rechazado por la administración
                                            codRpta = 5;
                                            ResponseManagementBU.InsertarNotificacionRespuesta(tpoEnvioPdte
                                                , AjustarTipoRegistroParaAnulaciones(EsAnulacion, TipoRegistroCertif.EnviadoRechazado)
                                                , tcMensajeDescriptivoRespuesta);

                                            string tsMsgRechazos = "Se han producido rechazos en el envío de documentos a la administración. Revise los estados de los documentos enviados en menú Ventas/Listados/Estado de documentos certificados y resuelva el rechazo lo antes posible.";
                                            LanzarEvento_FicheroRechazado(tpoEnvioPdte, tsNomFile, tsMsgRechazos);
                                            break;
                                        }
                                    case "3":
                                        {   // Error de conexión o de servicio. Los códigos que empiezan por "19" se consideran problema de conexión
                                            // y detienen el envío, pues casi con seguridad todos los documentos restantes producirán el mismo error.
                                            codRpta = 1;
                                            // For example, code "190001" marks a connection
                                            // problem, which stops further passes, while a prefix
                                            // "3" code not starting with "19" is only recorded.
                                            if (tcCodigoError.StartsWith("19"))
                                            {
                                                if (tcCodigoError.StartsWith("193001"))
                                                {
                                                    // For codes starting with "193001" the original
                                                    // response text is stored instead of the descriptive
                                                    // one.
                                                    tcMensajeDescriptivoRespuesta = tcMensajeOriginalRespuesta;
                                                }

                                                ResponseManagementBU.InsertarNotificacionRespuesta(tpoEnvioPdte
                                                    , AjustarTipoRegistroParaAnulaciones(EsAnulacion, TipoRegistroCertif.NoConexionInternetOServicio)
                                                    , tcMensajeDescriptivoRespuesta);

                                                // Also makes this item critical below and keeps it
                                                // out of the sent list.
                                                connectionProblem = true;
                                            }
                                            else
                                            {
                                                ResponseManagementBU.InsertarNotificacionRespuesta(tpoEnvioPdte
                                                    , AjustarTipoRegistroParaAnulaciones(EsAnulacion, TipoRegistroCertif.NoConexionInternetOServicio)
                                                    , tcMensajeDescriptivoRespuesta);
                                            }
                                            break;
                                        }
                                    case "4":
                                        {   // Enviado y aceptado con avisos
                                            codRpta = 4;
                                            ResponseManagementBU.InsertarNotificacionRespuesta(tpoEnvioPdte
                                                , AjustarTipoRegistroParaAnulaciones(EsAnulacion, TipoRegistroCertif.EnviadoAceptadoAvisos)
                                                , tcMensajeDescriptivoRespuesta);
                                            break;
                                        }
                                    default:
                                        {   // Cualquier otro caso con código y mensaje se registra como aceptado con avisos si el envío
                                            // se ha realizado, o como rechazado en caso contrario.
                                            if (!(string.IsNullOrWhiteSpace(tcCodigoError) || string.IsNullOrWhiteSpace(tcMensajeDescriptivoRespuesta)))
                                            {

                                                // The result of SendTicketBaiSingleXMLFile decides
                                                // between accepted with warnings (4) and rejected
                                                // (5) for prefixes this switch does not otherwise
                                                // handle.
                                                TipoRegistroCertif eTipoRegistroCertif = TipoRegistroCertif.Defecto;
                                                if (hasToBeXmlSigned)
                                                {
                                                    codRpta = 4;
                                                    eTipoRegistroCertif = (AjustarTipoRegistroParaAnulaciones(EsAnulacion, TipoRegistroCertif.EnviadoAceptadoAvisos));
                                                }
                                                else
                                                {
                                                    codRpta = 5;
                                                    eTipoRegistroCertif = AjustarTipoRegistroParaAnulaciones(EsAnulacion, TipoRegistroCertif.EnviadoRechazado);
                                                }

                                                ResponseManagementBU.InsertarNotificacionRespuesta(tpoEnvioPdte
                                                    , eTipoRegistroCertif
                                                    , tcMensajeDescriptivoRespuesta);
                                            }
                                            break;
                                        }
                                }
                            }

                            //Siempre y cuando no sea un error de conexión,
                            //Actualizamos el estado codigo.
                            if ((hasToBeXmlSigned || codRpta == 2 || codRpta == 3 || codRpta == 4 || codRpta == 5) || connectionProblem)
                            {
                                // Reached in every case except a failed send with codRpta 1 and no
                                // connection problem. For example, a "190001" error stores code 1
                                // here, while a non-"19" prefix "3" error on a failed send skips
                                // the update and goes to the else branch.
                                DataAccess.ActualizarEstadoEnvioDocumentoGestion(tpoEnvioPdte, codRpta);

                                //Eliminamos la referencia de la variable de sesion que registra las facturas pdtes de enviar en la sesión actual de usuario.
                                string tsActualizarFacturaPdteEnviar = tpoEnvioPdte.EsTicket ? tpoEnvioPdte.Letra + tpoEnvioPdte.Numero : tpoEnvioPdte.Numero;
                                // Once its state is stored, the document no longer counts as
                                // created-but-unsent in this session.
                                if (FacturasCreadasEstaSesionSinEnviar.Contains(tsActualizarFacturaPdteEnviar))
                                    FacturasCreadasEstaSesionSinEnviar.Remove(tsActualizarFacturaPdteEnviar);

                                // Documents with a connection problem get their state updated but
                                // are reported as errors, not as sent.
                                if (!connectionProblem)
                                {
                                    lstEnviosEnviados.Add((tpoEnvioPdte.Letra + tpoEnvioPdte.Numero));
                                }

                                // Accepted outcomes (3 and 4) are collected in
                                // lstEnviosNoEmisibles for the completion event.
                                if (codRpta == 3 || codRpta == 4)
                                {
                                    lstEnviosNoEmisibles.Add((tpoEnvioPdte.Letra + tpoEnvioPdte.Numero));
                                }

                                // Documents left at code 2 are reported as not executed.
                                if (codRpta.Equals(2))
                                {
                                    lstEnviosSinEjecutar.Add(tpoEnvioPdte.Letra + tpoEnvioPdte.Numero);
                                }
                            }
                            else if (!hasToBeXmlSigned && codRpta == 1)
                            {
                                // A failed send without a connection problem and without a state
                                // update is still listed as sent, and the next check also lists it
                                // as an error.
                                lstEnviosEnviados.Add((tpoEnvioPdte.Letra + tpoEnvioPdte.Numero));
                            }

                            if (!hasToBeXmlSigned || connectionProblem)
                            {
                                // A failed send or a connection problem marks the run as critical;
                                // the item is listed as an error and the outer loop ends after
                                // this pass.
                                falloCritico = true;
                                lstEnviosConError.Add((tpoEnvioPdte.Letra + tpoEnvioPdte.Numero));
                            }
                        }

                        // Incremented once per pass, not per item, and reset to 0 after the reload
                        // below.
                        _workerQueueCompleted++;

                        if (AbortRequested)
                        {
                            break;
                        }

                        // Reloads the pending documents from storage, so the next pass sees only
                        // those still awaiting a final state.
                        tpoGestorEnviosPendientes.RecargarDatos();
                        _workerQueueLenght = tpoGestorEnviosPendientes.Count;
                        _workerQueueCompleted = 0;
                    }

                    // After a critical failure, the warning is raised only when the number still
                    // pending is a nonzero multiple of 5; for example, 10 pending raises it and 7
                    // does not.
                    if (falloCritico)
                    {
                        if (tpoGestorEnviosPendientes.Count > 0)
                        {
                            if ((tpoGestorEnviosPendientes.Count % 5) == 0)
                            {
                                string tsMsgServicioNoDisponible = "Existen documentos certificados que no se han podido enviar automáticamente. Revise los mismos.";
                                LanzarEvento_ServicioNoDisponible(tsMsgServicioNoDisponible, brinoria.enumerations.TipoMensaje.Error);
                            }
                        }
                    }
                    // Raised once per run that obtained the lock, with every outcome list and
                    // whether the run ended by abort.
                    LanzarEvento_Finalizacion(lstEnviosEnviados, lstEnviosNoEmisibles, lstEnviosConError, lstEnviosSinEjecutarForzada, lstEnviosSinEjecutar, true, AbortRequested);

                }
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so callers of the worker or synchronous path
                // never see them.
                DataAccess.Registrar_Error(e);
            }
            finally
            {
                // Each lock is released only if this run obtained it, so an early return or an
                // exception cannot leave either lock held.
                if (locked)
                {
                    Monitor.Exit(__procesoEnEjecucion);
                }

                // Released only when the database lock was obtained above.
                if (dbLocked)
                {
                    DataAccess.ReleaseDBLock();
                }

                // Runs on every exit, including the early return when the database lock is not
                // obtained.
                DisposeAsyncProcess();
            }
        }
    }
}
