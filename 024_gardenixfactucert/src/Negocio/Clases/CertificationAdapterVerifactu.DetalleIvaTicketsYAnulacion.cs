/*
 * Builds the VAT breakdown entries for point-of-sale tickets and the Verifactu cancellation
 * record, along with the helpers they share. Ticket rows carry breakdown data as XML text
 * (TBNOSUJE, TBEXENTA) or JSON text (IVA). That text is split into parallel value lists that are
 * read at the same position to build DetalleCom entries. The cancellation path reads the original
 * invoice and the last certified record, links to that record, fills the software block, and hands
 * the record to _process to produce signature, code and QR. Several methods read the session
 * variables wc_empresa, wc_any and wc_terminal through EW_GLOBAL, so these must be set beforehand.
 */
using gardenix.factucert.DataAccess.Dto;
using brinoria.articulo;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docventatpv;
using brinoria.global;
using CallaBex.Verifactu.Entities.ComModel.V1_0;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using gardenix.factucert.Negocio.Interficies;

namespace gardenix.factucert.Negocio.Clases
{
    public partial class CertificationAdapterVerifactu : CertificationAdapter, ICertificationManager, IDisposable
    {
        #region OVERRIDE
        /// <summary>
        /// Runs the base key selection first, then changes one result: a main special-regime key of
        /// "12" becomes "11". Every other main key, and the additional key, comes back exactly as
        /// the base produced it.
        /// </summary>
        protected override void GenerarClaveRegimenEspecialTrascendencia(int operacion, decimal retporcen, Certification_XML_Parameters XML_generator_parameters, int _nTerritorio, int lnComuni_c, string lcNif, bool llCritCaja, bool llIvaNoCero, AsientosFacturasGenerador.TipoIvaLinea tipoIvaLinea, out string ClaveRegimenEspecialOTrascendencia, out string ClaveRegimenEspecialOTrascendenciaAdicional1)
        {
            base.GenerarClaveRegimenEspecialTrascendencia(operacion, retporcen, XML_generator_parameters, _nTerritorio, lnComuni_c, lcNif, llCritCaja, llIvaNoCero, tipoIvaLinea, out ClaveRegimenEspecialOTrascendencia, out ClaveRegimenEspecialOTrascendenciaAdicional1);

            if (ClaveRegimenEspecialOTrascendencia == "12")
                ClaveRegimenEspecialOTrascendencia = "11";
        }

        #endregion
        #region Privadas
        /// <summary>
        /// Builds one non-subject entry per base value in the TBNOSUJE XML. The i-th base is paired
        /// with the i-th causa. The causa and base lists are extracted separately and matched only
        /// by position, so the causa list must be at least as long as the base list. XML with no
        /// base values yields an empty sequence.
        /// </summary>
        private IEnumerable<DetalleCom> Tickets_GenerarDetalleIvaNoSujeto(DataRow fcTicketRow)
        {
            GenerateTrace("GenerateVerifactuDataTicketsInternal: Rellenando desglose IVA por factura no sujeto desde columna TBNOSUJE", "");
            List<DetalleCom> detalle = new List<DetalleCom>();
            List<string> causas = GetAllSimpleValuesFromXML(fcTicketRow["TBNOSUJE"].ToString(), "causa");
            List<string> bases = GetAllSimpleValuesFromXML(fcTicketRow["TBNOSUJE"].ToString(), "base");
            for (int i = 0; i < bases.Count; i++)
            {
                // Each causa must be integer text, because Convert.ToInt32 throws FormatException
                // otherwise. The number is then mapped to the qualification enum.
                CalificacionOperacionEnum enumCausa = ConvertirSiicanosuToCalificacionOperacion(Convert.ToInt32(causas[i]));
                DetalleCom det = new DetalleCom
                {
                    Item_CalificacionOperacion = enumCausa,
                    BaseImponibleOimporteNoSujeto = bases[i].ToString().Trim()
                };

                detalle.Add(det);
            }
            return detalle;
        }

        /// <summary>
        /// Builds a single subject, non-exempt entry for the VAT slot at position index of the IVA
        /// JSON. All six lists come from the same JSON with _mascaraParaCertificacion and are read
        /// at the same index, so index must be valid for every one of them.
        /// </summary>
        private IEnumerable<DetalleCom> Tickets_GenerarDetalleIvaSujetoNoExento(obveVanTPV datosTicket, DataRow fcTicketRow, int index)
        {
            GenerateTrace("GenerateVerifactuDataTicketsInternal: Rellenando desglose IVA prestacion de servicios por factura regular desde columna IVA", "");
            List<string> codigos = GetAllSimpleValuesFromJSON(fcTicketRow["IVA"].ToString(), "_Codigo", _mascaraParaCertificacion);
            List<string> bases = GetAllSimpleValuesFromJSON(fcTicketRow["IVA"].ToString(), "_Base", _mascaraParaCertificacion);
            List<string> porcenIvas = GetAllSimpleValuesFromJSON(fcTicketRow["IVA"].ToString(), "_PrcIva", _mascaraParaCertificacion);
            List<string> impIvas = GetAllSimpleValuesFromJSON(fcTicketRow["IVA"].ToString(), "_ImpIva", _mascaraParaCertificacion);
            List<string> porcenRecargos = GetAllSimpleValuesFromJSON(fcTicketRow["IVA"].ToString(), "_PrcRec", _mascaraParaCertificacion);
            List<string> impRecargos = GetAllSimpleValuesFromJSON(fcTicketRow["IVA"].ToString(), "_ImpRec", _mascaraParaCertificacion);

            // The qualification is S2 when ObtenerSiiIva303Ticket answers true for "DEV_IS" on
            // this ticket, and S1 otherwise.
            CalificacionOperacionEnum enumCausa = ObtenerSiiIva303Ticket(datosTicket, "DEV_IS")
                ? CalificacionOperacionEnum.S2
                : CalificacionOperacionEnum.S1;

            DetalleCom det = new DetalleCom
            {
                Item_CalificacionOperacion = enumCausa,
                BaseImponibleOimporteNoSujeto = bases[index].Trim(),
                TipoImpositivo = porcenIvas[index].Trim(),
                CuotaRepercutida = impIvas[index].Trim()
            };

            // Surcharge fields are filled whenever the surcharge percentage is non-zero. The dot
            // is swapped for a comma before conversion: for example "5.2" becomes "5,2", which
            // Convert.ToDecimal reads as 5.2 under a culture that uses the comma as decimal
            // separator.
            if (Convert.ToDecimal(porcenRecargos[index].Replace('.', ',')) != 0)
            {
                det.TipoRecargoEquivalencia = porcenRecargos[index].Trim();
                det.CuotaRecargoEquivalencia = impRecargos[index].Trim();
            }
            else if (datosTicket._Cabecera._oCliente._Recargo)
            {
                // Reached when the surcharge percentage is zero but the customer has _Recargo set.
                // A TipoIVA is built only to evaluate _IVA_Sujeto0 for this slot's code. When that
                // property is true, the surcharge fields are written anyway, carrying the zero
                // values from the JSON.
                var tipoIva = new TipoIVA();
                tipoIva._Codigo = codigos[index].Trim();
                if (tipoIva._IVA_Sujeto0)
                {
                    det.TipoRecargoEquivalencia = porcenRecargos[index].Trim();
                    det.CuotaRecargoEquivalencia = impRecargos[index].Trim();
                }
            }

            // A one-element list is returned so that every breakdown builder hands back a
            // sequence.
            return new List<DetalleCom> { det };
        }

        /// <summary>
        /// Builds exempt entries from one of two sources. If TBEXENTA is empty, one entry is made
        /// from the caller's bases at index, with cause E8 for IGIC or E6 otherwise. If TBEXENTA
        /// has content, one entry is made per base value in its XML. The bases and index arguments
        /// are only used in the first case.
        /// </summary>
        private IEnumerable<DetalleCom> Tickets_GenerarDetalleParaIvaSujetoExento(DataRow fcTicketRow, List<string> bases, int index, bool esIgic)
        {
            List<DetalleCom> detalle = new List<DetalleCom>();

            // A database null in a DataRow is DBNull.Value rather than null, and its ToString() is
            // empty. IsNullOrWhiteSpace therefore sends such rows to the default-cause branch.
            if (fcTicketRow["TBEXENTA"] == null || string.IsNullOrWhiteSpace(fcTicketRow["TBEXENTA"].ToString()))
            {
                GenerateTrace("GenerateVerifactuDataTicketsInternal: Rellenando desglose IVA por factura exento desde columna IVA", "");
                OperacionExentaEnum causaLocal = esIgic ? OperacionExentaEnum.E8 : OperacionExentaEnum.E6;

                DetalleCom det = new DetalleCom
                {
                    Item_OperacionExenta = causaLocal,
                    BaseImponibleOimporteNoSujeto = bases[index].Trim()
                };

                detalle.Add(det);
            }
            else
            {
                GenerateTrace("GenerateVerifactuDataTicketsInternal: Rellenando desglose IVA por factura exento desde columna TBEXENTA", "");
                List<string> causasExentas = GetAllSimpleValuesFromXML(fcTicketRow["TBEXENTA"].ToString(), "causa");
                List<string> basesExentas = GetAllSimpleValuesFromXML(fcTicketRow["TBEXENTA"].ToString(), "base");

                // Causes and bases are matched by position, so the causa list must have at least
                // as many entries as the base list.
                for (int i = 0; i < basesExentas.Count; i++)
                {
                    // The cause text is trimmed before mapping, and the mapping also depends on
                    // whether the tax is IGIC.
                    OperacionExentaEnum causaExenta = ObtenerCausaSujetaExentaEnBaseSiiexenta(causasExentas[i].Trim(), esIgic);

                    DetalleCom det = new DetalleCom
                    {
                        Item_OperacionExenta = causaExenta,
                        BaseImponibleOimporteNoSujeto = basesExentas[i].Trim()
                    };

                    detalle.Add(det);
                }
            }

            return detalle;
        }

        /// <summary>
        /// Looks up the ESTVERICERT record for a series and number in the session company, and
        /// returns null after tracing when none exists. A number ending in "T" keeps the series
        /// separate: letra "A" and numero "15T" give serie "A " and factura "       15T", padded to
        /// 10. Any other number folds the series into the key: "A" and "15" give serie "" and
        /// factura "A " followed by "      15". numero must not be null.
        /// </summary>
        internal EstvericerDTO ObtenerRegistroEstvericert(string letra, string numero)
        {
            string tcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            bool esSimplificada = numero.EndsWith("T");

            string serie = "";
            string factura;
            if (esSimplificada)
            {
                serie = letra.PadRight(2, ' ');
                factura = numero.PadLeft(10, ' ');
            } else
            {
                serie = "";
                factura = letra.PadRight(2, ' ') + numero.PadLeft(8, ' ');
            }

            EstvericerDTO registroActual = DataAccess.ObtenerRegistroEstvericert(tcEmpresa, factura, serie, true);
            if (registroActual == null) GenerateTrace("ObtenerRegistroEstvericert: No se ha encontrado registro en ESTVERICERT para la factura " + serie + factura, "");

            return registroActual;
        }
        /// <summary>
        /// Builds the cancellation record for the invoice in HuellaOriginal, linked to
        /// HuellaUltimaCertificacion, and generates it through _process into outputFilename. It
        /// writes NumSerieFactura and Encadena back into annulmentParameters, plus the dates, type
        /// and totals when a stored record exists. Returns true only when GenerateCom succeeds. On
        /// every false return ErrorMessage holds the reason, and exceptions are logged and turned
        /// into false.
        /// </summary>
        private bool GenerateAnulationDataInternal(string outputFilename, ref Certification_Annulment_XML_Parameters annulmentParameters)
        {
            CallaBex.Verifactu.Entities.ComModel.V1_0.RegFactuSistemaFacturacionCom dto = null;
            // Cleared first so that a failed run leaves no signature from an earlier call.
            GeneratedSignature = "";
            NormalizarCaracteresNif(EW_GLOBAL._Empresa._CifTC);
            try
            {
                HuellaDetalle huellaOriginal = annulmentParameters.HuellaOriginal;
                HuellaDetalle huellaUltimaCertificacion = annulmentParameters.HuellaUltimaCertificacion;

                EstvericerDTO registroActual = null;
                if (annulmentParameters.HuellaUltimaCertificacion != null)
                {
                    // Left null when there is no last certification or no stored record for it. A
                    // null here selects the first-in-chain branch below.
                    registroActual = ObtenerRegistroEstvericert(huellaUltimaCertificacion.serie, huellaUltimaCertificacion.documento);
                }

                string tcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
                // The invoice key is the series padded to 2 plus the number padded to 8: "B" and
                // "123" give "B " followed by "     123". The key is empty when the original has
                // no series.
                string tcFactura = !string.IsNullOrWhiteSpace(huellaOriginal.serie) ? huellaOriginal.serie.PadRight(2, ' ') + huellaOriginal.documento.PadLeft(8, ' ') : "";

                // Si no se ha encontrado factura con el documento actual (por existir una mayor), la certificación se hará con el que figura en el registro de certificación
                if (string.IsNullOrWhiteSpace(tcFactura) && !string.IsNullOrWhiteSpace(annulmentParameters.NumDocumentoCertificado))
                {
                    tcFactura = annulmentParameters.NumDocumentoCertificado;
                }

                var datosModconfi = DataAccess.ObtenerDatosModconfi(tcEmpresa);
                // May be null. It is only read in the third-party section, which checks for null
                // first.
                RegistroFactuvenDTO factuven = DataAccess.ObtenerRegistroFactuven(tcEmpresa, tcFactura);

                dto = new CallaBex.Verifactu.Entities.ComModel.V1_0.RegFactuSistemaFacturacionCom();
                var registroFacturacionAnulacion = new CallaBex.Verifactu.Entities.ComModel.V1_0.RegistroFacturacionAnulacionCom()
                {
                    IDVersion = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.VersionEnum.Item10
                };

                // IDFactura
                var idFactura = new CallaBex.Verifactu.Entities.ComModel.V1_0.IDFacturaExpedidaBajaCom
                {
                    IDEmisorFacturaAnulada = NormalizarCaracteresNif(datosModconfi.Nif),
                    NumSerieFacturaAnulada = huellaOriginal.serie.Trim() + huellaOriginal.documento.Trim()
                };
                // The original date text is parsed with Convert.ToDateTime under the current
                // culture and rewritten in the MASACARA_FECHA format.
                DateTime fechaOriAnula = Convert.ToDateTime(huellaOriginal.fecha);
                idFactura.FechaExpedicionFacturaAnulada = fechaOriAnula.ToString(MASACARA_FECHA);

                registroFacturacionAnulacion.IDFactura = idFactura;
                // RefExterna must not be null. Only trailing padding is removed.
                registroFacturacionAnulacion.RefExterna = annulmentParameters.RefExterna.TrimEnd();
                registroFacturacionAnulacion.SistemaInformatico = Generar_SistemaInformaticoCom();
                // A null or blank HoraCertificacion is trimmed to null or empty text and becomes
                // DateTime.MinValue. The parsed value is tagged as local time rather than
                // unspecified.
                registroFacturacionAnulacion.FechaHoraHusoGenRegistro = DateTime.SpecifyKind(Convert.ToDateTime(annulmentParameters.HoraCertificacion?.Trim()), DateTimeKind.Local);
                CallaBex.Verifactu.Entities.ComModel.V1_0.RegistroFacturacionAnulacionCom RegistroAdd = registroFacturacionAnulacion;

                // Written back so the caller knows the series and number reported as cancelled.
                annulmentParameters.NumSerieFactura = RegistroAdd.IDFactura.NumSerieFacturaAnulada;

                // Encadenamiento
                if (registroActual != null)
                {
                    // Builds the link to the previous record from the stored ESTVERICERT row: its
                    // company NIF, the last certification's series and number, its date and its
                    // stored fingerprint.
                    var encadenamientoFactura = new CallaBex.Verifactu.Entities.ComModel.V1_0.EncadenamientoFacturaAnteriorCom
                    {
                        IDEmisorFactura = registroActual != null ? NormalizarCaracteresNif(registroActual.Cif_emp) : "",
                        NumSerieFactura = huellaUltimaCertificacion.serie.Trim() + huellaUltimaCertificacion.documento.Trim()
                    };
                    DateTime fechaActual = Convert.ToDateTime(huellaUltimaCertificacion.fecha);
                    encadenamientoFactura.FechaExpedicionFactura = fechaActual.ToString(MASACARA_FECHA);
                    encadenamientoFactura.Huella = registroActual?.Huella.Trim();

                    var EncadenamientoAdd = encadenamientoFactura;

                    // A blank issuer NIF stops the cancellation with a message asking the user to
                    // retry, before any record is generated.
                    if (string.IsNullOrWhiteSpace(EncadenamientoAdd.IDEmisorFactura))
                    {
                        ErrorMessage = "Se ha producido una incidencia en la generación de la huella del registro de certificación. Intente certificarlo nuevamente";
                        return false;
                    }
                    RegistroAdd.Encadenamiento = new CallaBex.Verifactu.Entities.ComModel.V1_0.RegistroFacturacionAnulacionTypeEncadenamientoCom
                    {
                        Item_RegistroAnterior = EncadenamientoAdd
                    };

                }
                else
                {
                    // With no stored previous record, the record is marked as the first of its
                    // chain.
                    RegistroAdd.Encadenamiento = new CallaBex.Verifactu.Entities.ComModel.V1_0.RegistroFacturacionAnulacionTypeEncadenamientoCom
                    {
                        Item_PrimerRegistroCadena = PrimerRegistroCadenaEnum.S
                    };
                }

                // The chain item is set again, this time driven by huellaUltimaCertificacion
                // itself. This keeps the Encadenamiento object created above but replaces its
                // item. With no last certification, the record is marked first in chain. Otherwise
                // a freshly built link to the previous record is assigned.
                if (huellaUltimaCertificacion == null)
                {
                    RegistroAdd.Encadenamiento.Item_PrimerRegistroCadena = PrimerRegistroCadenaEnum.S;
                } else
                {
                    // IDEmisorFactura stays empty when no ESTVERICERT record was found for the
                    // last certification; as in the branch above, that case is rejected here.
                    var EncadenamientoAdd = new CallaBex.Verifactu.Entities.ComModel.V1_0.EncadenamientoFacturaAnteriorCom
                    {
                        IDEmisorFactura = registroActual != null ? NormalizarCaracteresNif(registroActual.Cif_emp) : "",
                        NumSerieFactura = huellaUltimaCertificacion.serie.Trim() + huellaUltimaCertificacion.documento.Trim()
                    };
                    DateTime fechaActual = Convert.ToDateTime(huellaUltimaCertificacion.fecha);
                    EncadenamientoAdd.FechaExpedicionFactura = fechaActual.ToString(MASACARA_FECHA);
                    EncadenamientoAdd.Huella = registroActual?.Huella.Trim();
                    if (string.IsNullOrWhiteSpace(EncadenamientoAdd.IDEmisorFactura))
                    {
                        ErrorMessage = "Se ha producido una incidencia en la generación de la huella del registro de certificación. Intente certificarlo nuevamente";
                        return false;
                    }
                    RegistroAdd.Encadenamiento.Item_RegistroAnterior = EncadenamientoAdd;
                }

                // Hands the final chain back to the caller, cast to the concrete type.
                annulmentParameters.Encadena = (CallaBex.Verifactu.Entities.ComModel.V1_0.RegistroFacturacionAnulacionTypeEncadenamientoCom)RegistroAdd.Encadenamiento;

                // Sistema y huella
                RegistroAdd.TipoHuella = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.TipoHuellaEnum.Item01;

                // Datos estándar
                RegistroFcfactuvenDTO vRegistroFcfactuven = DataAccess.ObtenerRegistroFcfactuven(tcEmpresa, tcFactura, EW_GLOBAL._GetVariable("wc_any").ToString().Trim());

                // Both the FCFACTUVEN and ESTVERICERT lookups use the invoice key and the session
                // year from wc_any.
                EstvericerDTO vRegistroEstvericert = DataAccess.ObtenerRegistroEstvericert(tcEmpresa, tcFactura, "", EW_GLOBAL._GetVariable("wc_any").ToString().Trim());

                // Without a stored row, these annulmentParameters fields keep whatever values the
                // caller passed in.
                if (vRegistroEstvericert != null)
                {
                    annulmentParameters.FechaExpedFactura = Convert.ToString(vRegistroEstvericert.FechaExpedFactura);
                    annulmentParameters.FechaOperacion = Convert.ToString(vRegistroEstvericert.FechaOperacion);
                    annulmentParameters.TipoFactura = vRegistroEstvericert.TipoFactura;
                    annulmentParameters.CuotaTotal = vRegistroEstvericert.CuotaTotal;
                    annulmentParameters.ImporteTotal = vRegistroEstvericert.ImporteTotal;
                }

                // Switch de Verificado y Modificado para envío anulación
                if ((vRegistroFcfactuven == null || (vRegistroFcfactuven != null && vRegistroFcfactuven.Sistema == 3 && vRegistroFcfactuven.Modificado == 0) || FacturaAnuladaModificada(tcEmpresa, tcFactura)) && FACTUCERT._FactuCertConfig._Sistema == 2)
                {
                    // Set only when the certification configuration's Sistema is 2 and one more
                    // condition holds: there is no FCFACTUVEN row, or the row has Sistema 3 with
                    // Modificado 0, or FacturaAnuladaModificada returns true.
                    RegistroAdd.SinRegistroPrevio = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.SinRegistroPrevioEnum.S; 
                    // The Specified flag must also be set, otherwise the serializer omits the
                    // optional SinRegistroPrevio value.
                    RegistroAdd.SinRegistroPrevioSpecified = true;
                }

                if (factuven != null)
                {
                    // GeneradoPor is set only for invoices flagged as third-party. Tbtercero 1
                    // gives T and 2 gives D, and any other value leaves the field unset.
                    if (factuven.Siitercero)
                    {
                        if (factuven.Tbtercero.Equals(1))
                        {
                            RegistroAdd.GeneradoPor = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.GeneradoPorEnum.T;
                        }
                        else if (factuven.Tbtercero.Equals(2))
                        {
                            RegistroAdd.GeneradoPor = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.GeneradoPorEnum.D;
                            var Generador = new CallaBex.Verifactu.Entities.ComModel.V1_0.PersonaFisicaJuridicaCom();
                        }
                    }
                }

                // The cancellation is wrapped as the single entry of the outgoing record array.
                dto.RegistroFactura = new CallaBex.Verifactu.Entities.ComModel.V1_0.RegistroFacturaCom[]
                {
                    new CallaBex.Verifactu.Entities.ComModel.V1_0.RegistroFacturaCom
                    {
                        Item_RegistroAnulacion = RegistroAdd
                    }
                };

                // _process is passed by ref and may be replaced. It receives the send territory
                // from GetTerritorioEnvio(true) and the record's generation time.
                CreateVerifactuProcess(outputFilename, GetTerritorioEnvio(true), false, true, ref _process, Convert.ToDateTime(dto.RegistroFactura[0].Item_RegistroAnulacion.FechaHoraHusoGenRegistro));
                _process.ShowProgressbar = true;

                if (_process != null)
                {
                    // The cancellation record must be attached before GenerateCom is called.
                    _process.BajaExpedidasCom = RegistroAdd;

                    if (_process.GenerateCom())
                    {
                        ErrorMessage = "";

                        // Signature, code and QR are copied from the process only after a
                        // successful generation.
                        GeneratedSignature = _process.SignatureString;
                        GeneratedCode = _process.GetStringVerifactu;
                        GeneratedQR = _process.GetStringQR;

                        GenerateTrace("GenerateAnulationDataInternal: Todo correcto, devolviendo datos.", "");
                        GenerateInfoFileLog();
                        // After success, a FCFACTUVEN row with Sistema 2 and Estado 6 gets its
                        // ESTVERICERT states for Guid_Id updated with the values 3 and 4.
                        if (vRegistroFcfactuven != null && vRegistroFcfactuven.Sistema.Equals(2))
                        {
                            if (vRegistroFcfactuven.Estado.Equals(6))
                            {
                                DataAccess.ActualizarEstadosEnEstvericert(vRegistroFcfactuven.Guid_Id, 3, 4);
                            }
                        }

                        return true;
                    }
                    // When GenerateCom fails, the process's error detail is traced, shown in
                    // ErrorMessage and logged, and the method then returns false.
                    GenerateTrace("GenerateAnulationDataInternal: Componente devuelve error." + _process.InfoError.Detalle, "");

                    ErrorMessage = "Proceso de generación terminado con incidencias. Consulta el fichero de Log para ver los detalles." + Environment.NewLine + Environment.NewLine + "Error: " + _process.InfoError.Detalle;
                    GenerateInfoFileLog();
                }
            }
            catch (Exception ex)
            {
                // Any exception raised while building or generating, such as an unparseable date,
                // is recorded and reported here as a failed cancellation.
                DataAccess.Registrar_Error(ex);
                ErrorMessage = "Error durante el proceso de anulación. Mensaje: " + ex.Message;
            }
            finally
            {
                // The dto is disposed on every exit path, including the early returns for a blank
                // issuer NIF.
                if (dto != null)
                    dto.Dispose();
            }
            return false;
        }

        /// <summary>
        /// Decides whether the cancellation counts as having no prior record. It returns true when
        /// there are no ESTVERICERT rows for the invoice and year, when none remain after excluding
        /// TipoReg 2, or when every remaining row has Sistema 3. Otherwise it returns false only if
        /// some remaining row has Sistema 2 with EstadoAdm 1 or 2. Example: rows with Sistema 3 and
        /// Sistema 2/EstadoAdm 1 give false, but with EstadoAdm 0 they give true.
        /// </summary>
        private bool FacturaAnuladaModificada(string tcEmpresa, string tcNumFra)
        {
            var datosEstvericert = DataAccess.ObtenerRegistroEstvericertLista(tcEmpresa, tcNumFra, "", EW_GLOBAL._GetVariable("wc_any").ToString().Trim());
            if (datosEstvericert == null || datosEstvericert.Count == 0) return true;
            // Rows with TipoReg 2 are left out of every count that follows.
            datosEstvericert = datosEstvericert.AsEnumerable().Where(x => x.TipoReg != 2).ToList();
            if (datosEstvericert == null || datosEstvericert.Count == 0) return true;
            int nRegTotales = datosEstvericert.Count();
            int nRegTodosVerificados = datosEstvericert.Count(lin => lin.Sistema == 3);
            if (nRegTotales == nRegTodosVerificados)
            {
                return true;
            }
            else
            {
                nRegTodosVerificados = 0;
                nRegTodosVerificados = datosEstvericert.AsEnumerable().Count(lin => lin.Sistema == 2 && (lin.EstadoAdm == 1 || lin.EstadoAdm == 2));
                if (nRegTodosVerificados > 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

        }
        /// <summary>
        /// Genera el SistemaInformaticoCom con todos los datos obligatorios relacionados con el software de facturación
        /// </summary>
        /// <returns></returns>
        private SistemaInformaticoCom Generar_SistemaInformaticoCom(string tcEmpresa = "", string terminalForzado = "")
        {

            // Reads the software data for tcEmpresa; when tcEmpresa is empty,
            // ObtenerDatosSoftwareFacturacion receives that empty value.
            SoftwareFacturacionDTO fcData = ObtenerDatosSoftwareFacturacion(tcEmpresa);
            // The environment digit is "1" when the company's environment is "PRE", and "2" for
            // any other value.
            string sistema = FunctionsFactuCert._GetEntorno(tcEmpresa).Equals("PRE") ? "1" : "2";
            string terminal = string.IsNullOrWhiteSpace(terminalForzado) ? Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")) : terminalForzado;
            string codigoEmpresa = string.Empty;
            string empresa = string.IsNullOrWhiteSpace(tcEmpresa) ? Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")) : tcEmpresa;

            // The company code is read by guid_id from the empresa table in GESTION, with trailing
            // spaces trimmed.
            codigoEmpresa = Convert.ToString(DB.SQLValor("empresa", "codigo", empresa, "guid_id", "GESTION")).TrimEnd();
            // The installation number joins the environment digit, the terminal and the company
            // code: "2", "03" and "EMP1" give "203EMP1".
            string cNumeroInstalacion = sistema + terminal + codigoEmpresa;
            // IndicadorMultiplesOT below is N only when this count is exactly 1. Any other count,
            // including 0, gives S.
            int vCantidadEmpresasDistintasDeTodosLosGrupos = CertificationAdapter.DataAccess.CantidadDeEmpresaDistintasDeTodosLosGrupos(true);

            // A blank software NIF falls back to a fixed placeholder, and the system name is cut
            // to its first 30 characters. fcData.Nombre must not be null.
            return new SistemaInformaticoCom
            {
                NombreRazon = "Example Software S.L.",
                Item_NIF = string.IsNullOrWhiteSpace(fcData.Nif) ? "B00000000" : fcData.Nif,
                NombreSistemaInformatico = fcData.Nombre.Length > 30 ? fcData.Nombre.Substring(0, 30) : fcData.Nombre,
                IdSistemaInformatico = "50",
                Version = sage._50.VersionNumber._Sage50VersionCompilacion.Trim(),
                NumeroInstalacion = cNumeroInstalacion,
                TipoUsoPosibleSoloVerifactu = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.SiNoEnum.N,
                TipoUsoPosibleSoloVerifactuSpecified = true,
                TipoUsoPosibleMultiOT = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.SiNoEnum.S,
                TipoUsoPosibleMultiOTSpecified = true,
                IndicadorMultiplesOT = vCantidadEmpresasDistintasDeTodosLosGrupos == 1 ? CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.SiNoEnum.N : CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.SiNoEnum.S,
                IndicadorMultiplesOTSpecified = true
            };
        }
        /// <summary>
        /// A blank code maps to ES. Any other code must match a CountryEnum member name exactly,
        /// case-sensitive, or be numeric text that Enum.Parse accepts.
        /// </summary>
        private CountryEnum ConvertirPais(string codigoPais50)
        {
            if (string.IsNullOrWhiteSpace(codigoPais50))
            {
                return CountryEnum.ES;
            }

            try
            {
                return (CountryEnum)Enum.Parse(typeof(CountryEnum), codigoPais50);
            }
            catch (Exception ex)
            {
                // A parse failure is traced and then rethrown as a plain Exception carrying the
                // same message.
                string errorMessage = "Error al mapear un tipo CountryEnum. " + ex.Message;
                GenerateTrace(errorMessage, "");
                throw new Exception(errorMessage);
            }
        }
        /// <summary>
        /// Operation 28 always yields F3, whatever siiorimot holds, and the default of -1 never
        /// matches it. Otherwise siiorimot must equal one of the eight codes exactly. Null,
        /// lowercase or padded text throws NotSupportedException.
        /// </summary>
        private ClaveTipoFacturaEnum ConvertirTipoFacturaEnum(string siiorimot, int operacion = -1)
        {
            if (operacion.Equals(28))
            {
                return ClaveTipoFacturaEnum.F3;
            }
            var enumValue = siiorimot switch
            {
                "F1" => ClaveTipoFacturaEnum.F1,
                "F2" => ClaveTipoFacturaEnum.F2,
                "F3" => ClaveTipoFacturaEnum.F3,
                "R1" => ClaveTipoFacturaEnum.R1,
                "R2" => ClaveTipoFacturaEnum.R2,
                "R3" => ClaveTipoFacturaEnum.R3,
                "R4" => ClaveTipoFacturaEnum.R4,
                "R5" => ClaveTipoFacturaEnum.R5,
                _ => throw new NotSupportedException($"Valor SIIORIMOT {siiorimot} no contemplado para conversión a ClaveTipoFacturaEnum")
            };

            return enumValue;
        }

        /// <summary>
        /// Reverses the mapping by turning each of the eight enum members back into its
        /// two-character code. Any other enum value throws NotSupportedException.
        /// </summary>
        private string ClaveTipoFactura(ClaveTipoFacturaEnum tipoFactura)
        {
            var cadena = tipoFactura switch
            {
                ClaveTipoFacturaEnum.F1 => "F1",
                ClaveTipoFacturaEnum.F2 => "F2",
                ClaveTipoFacturaEnum.F3 => "F3",
                ClaveTipoFacturaEnum.R1 => "R1",
                ClaveTipoFacturaEnum.R2 => "R2",
                ClaveTipoFacturaEnum.R3 => "R3",
                ClaveTipoFacturaEnum.R4 => "R4",
                ClaveTipoFacturaEnum.R5 => "R5",
                _ => throw new NotSupportedException($"Valor tipofactura {tipoFactura} no contemplado para conversión a ClaveTipoFactura")
            };

            return cadena;
        }
        #endregion
    }
}
