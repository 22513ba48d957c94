/*
 * Builds parts of TicketBAI records: it checks that an invoice's VAT types all need the same
 * breakdown, turns one VAT line into a VAT detail element, and builds and signs the annulation
 * record for an invoice issued earlier. RequiereDesgloseDualNoSoportado keeps its state in
 * _desgloseActual across calls, so the first breakdown seen becomes the reference for every later
 * VAT type. GenerateAnulationDataInternal fills the annulation object, using
 * Generar_SoftwareFacturacionTypeCom for the software block. It then hands the object to the
 * process made by CreateTicketBaiProcess and, on success, copies the signature, TBAI code and QR
 * into the class properties.
 */
using CallaBex.TicketBAI.Entities;
using CallaBex.TicketBAI.Entities.ComModel.Common.V1_0;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Interficies;
using brinoria.empresa;
using System;
using System.Security.Policy;

namespace gardenix.factucert.Negocio.Clases
{
    public partial class CertificationAdapterTbai : CertificationAdapter, ICertificationManager, IDisposable
    {
        /// <summary>
        /// Returns true, with a message, when the requested breakdown differs from the one recorded
        /// earlier. While _desgloseActual is still Indeterminado, the call records desglose and
        /// reports no conflict. For example, a first call with A stores A and returns false, a
        /// later call with A returns false, and a call with B returns true.
        /// </summary>
        private bool RequiereDesgloseDualNoSoportado(TipoDesglose desglose, out string mensaje)
        {
            if (_desgloseActual.Equals(TipoDesglose.Indeterminado))
                _desgloseActual = desglose;
            else
                if (!_desgloseActual.Equals(desglose))
            {
                mensaje = "No se puede certificar. Los tipos de IVA requieren desgloses diferentes";
                return true;
            }
            // The out parameter must be assigned on every non-conflict path, so it is set to empty
            // here.
            mensaje = "";
            return false;
        }

        /// <summary>
        /// Produces the VAT detail for one VAT line, with amounts already covered by deliveries in
        /// the invoice subtracted and formatted with _mascaraParaTicketBAI.
        /// </summary>
        private CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleIVATypeCom GenerarDetalleIvaTypoCom(brinoria.contabilidad.AsientosFacturasGenerador.TipoIvaLinea iva,
            brinoria.contabilidad.AsientosFacturasGenerador datosFactura, EntregasEnFactura datosEntregas)
        {
            // Stays false when datosFactura is neither a sales nor a purchase generator, so then
            // only a nonzero surcharge rate adds the surcharge fields.
            bool hayRecargoCliente = false;

            brinoria.contabilidad.AsientosFacturasVentaGenerador datosFacturaFV =
                datosFactura as brinoria.contabilidad.AsientosFacturasVentaGenerador;

            if(datosFacturaFV != null)
            {
                // On a sales invoice, the surcharge flag comes from the customer; on a purchase
                // invoice, from the supplier.
                hayRecargoCliente = datosFacturaFV._oCliente._Recargo;
            } else
            {
                brinoria.contabilidad.AsientosFacturasCompraGenerador datosFacturaFC =
                    datosFactura as brinoria.contabilidad.AsientosFacturasCompraGenerador;
                if(datosFacturaFC != null)
                {
                    hayRecargoCliente = datosFacturaFC._oProveedor._Recargo;
                }
            }

            decimal importeBase = iva._Base;
            decimal importeIva = iva._TotalIva;
            decimal importeRecEquiv = iva._TotalRecEquiv;

            // Only the delivery matching this VAT code is subtracted. For example, a base of 100
            // with a delivery base of 40 reports 60, and the VAT and surcharge amounts are reduced
            // the same way.
            if(datosEntregas.HayEntregasDelTipoIva(iva._Codigo))
            {
                EntregasEnFactura.EntregaEnFactura entrega = datosEntregas.GetEntregaDelTipoIva(iva._Codigo);
                importeBase = iva._Base - entrega.Base;
                importeIva = iva._TotalIva - entrega.ImporteIva;
                importeRecEquiv = iva._TotalRecEquiv - entrega.ImporteRecargo;
            }

            CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleIVATypeCom retorno =
                new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleIVATypeCom()
                {
                    BaseImponible = TratarImporte(datosFactura, importeBase, _mascaraParaTicketBAI),
                    TipoImpositivo = iva._PrcIva.ToString(_mascaraParaTicketBAI),
                    CuotaImpuesto = TratarImporte(datosFactura, importeIva, _mascaraParaTicketBAI)
                };

            // The surcharge fields appear when the line has a nonzero surcharge rate, or when it
            // is flagged _Iva0 and the counterparty has surcharge. In the second case the rate is
            // written as zero.
            if ((iva._PrcRecEquiv != decimal.Zero) || ((iva._Iva0) && (hayRecargoCliente)))
            {
                retorno.TipoRecargoEquivalencia = iva._PrcRecEquiv.ToString(_mascaraParaTicketBAI);
                retorno.CuotaRecargoEquivalencia = TratarImporte(datosFactura, importeRecEquiv, _mascaraParaTicketBAI);
            }
            // Always "N"; the Specified flag is set so the serializer emits the field.
            retorno.OperacionEnRecargoDeEquivalenciaORegimenSimplificado = "N";
            retorno.OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified = true;
            return retorno;
        }

        /// <summary>
        /// Returns true only when the component's GenerateCom succeeds. Exceptions are logged and
        /// turned into ErrorMessage, and every failure path returns false.
        /// </summary>
        private bool GenerateAnulationDataInternal(string outputFilename, HuellaDetalle huellaFraOriginal)
        {
            CallaBex.TicketBAI.Entities.ComModel.Annulation.V1_0.AnulaTicketBaiCom _datosAnulacion = null;
            // Cleared first so that a failed run does not leave the previous signature visible.
            GeneratedSignature = "";
            string NIF_Empresa = NormalizarCaracteresNif(brinoria.@global.EW_GLOBAL._Empresa._CifTC);
            try
            {
                // Serie and number are taken from the stored fingerprint of the original invoice,
                // and its date is formatted as dd-MM-yyyy.
                _datosAnulacion =
                new CallaBex.TicketBAI.Entities.ComModel.Annulation.V1_0.AnulaTicketBaiCom()
                {
                    Cabecera = new CallaBex.TicketBAI.Entities.ComModel.Common.V1_0.CabeceraCom
                    {
                        IDVersionTBAI = "1.2"
                    },
                    IDFactura = new CallaBex.TicketBAI.Entities.ComModel.Annulation.V1_0.IDFacturaCom()
                    {
                        Emisor = new CallaBex.TicketBAI.Entities.ComModel.Common.V1_0.EmisorCom()
                        {
                            NIF = NIF_Empresa,
                            ApellidosNombreRazonSocial = brinoria.@global.EW_GLOBAL._Empresa._ApellidosTC + " " + brinoria.@global.EW_GLOBAL._Empresa._NombreTC.Trim()
                        },
                        CabeceraFactura = new CallaBex.TicketBAI.Entities.ComModel.Annulation.V1_0.CabeceraFacturaTypeCom()
                        {
                            SerieFactura = huellaFraOriginal.serie.TrimEnd(new char[0]),
                            NumFactura = huellaFraOriginal.documento.TrimEnd(new char[0]),
                            FechaExpedicionFactura = Convert.ToDateTime(huellaFraOriginal.fecha).ToString("dd-MM-yyyy")
                        }
                    },
                    HuellaTBAI = new CallaBex.TicketBAI.Entities.ComModel.Annulation.V1_0.HuellaTBAICom()
                    {
                        Software = Generar_SoftwareFacturacionTypeCom(),
                        NumSerieDispositivo = TerminalSerialNumber.Trim()
                    }
                };

                // The issue date is parsed back from the dd-MM-yyyy string, so only the day
                // reaches the process and any time part is dropped.
                CreateTicketBaiProcess(outputFilename, GetTerritorioEnvio(true, ""), false, true, ref _process,
                    DateTime.ParseExact(_datosAnulacion.IDFactura.CabeceraFactura.FechaExpedicionFactura, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture));
                // If no process was created, nothing is generated and the method falls through to
                // return false.
                if (_process != null)
                {
                    _process.AnulaTicketBaiCom_V1_0 = _datosAnulacion;
                    // On success, ErrorMessage is cleared and the outputs are read from the
                    // process after generation.
                    if (_process.GenerateCom())
                    {
                        ErrorMessage = "";
                        GeneratedSignature = _process.SignatureString;
                        GeneratedCode = _process.GetStringTBAI;
                        GeneratedQR = _process.GetStringQR;
                        GenerateTrace("ExportadorFactuCertXML.GenerateAnulationDataInternal: Todo correcto, devolviendo datos.", "");
                        return true;
                    }
                    else
                    {
                        GenerateTrace("ExportadorFactuCertXML.GenerateAnulationDataInternal: Componente devuelve error."
                            + _process.MsgError, "");
                        // The component error is passed through GetErrorLegibleTBai for the user,
                        // while the raw text goes to the trace.
                        ErrorMessage = "Proceso de generación terminado con incidencias. Consulta el fichero de Log para ver los detalles." + Environment.NewLine + Environment.NewLine +
                            "Error: " + GetErrorLegibleTBai(_process.MsgError);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is recorded through DataAccess, and a readable message is kept in
                // ErrorMessage.
                DataAccess.Registrar_Error(ex);
                ErrorMessage = "Error durante el proceso de anulación. Mensaje: " + ex.Message;
            }
            finally
            {
                // The finally block runs on every outcome, including the successful return, so the
                // annulation object is disposed each time.
                if (_datosAnulacion != null)
                    _datosAnulacion.Dispose();
            }
            return false;
        }

        /// <summary>
        /// Fills the software block (licence, developer NIF, name, version) from
        /// ObtenerDatosSoftwareFacturacion called with an empty argument.
        /// </summary>
        private CallaBex.TicketBAI.Entities.ComModel.Common.V1_0.SoftwareFacturacionTypeCom Generar_SoftwareFacturacionTypeCom()
        {
            SoftwareFacturacionDTO s = ObtenerDatosSoftwareFacturacion("");
            return new CallaBex.TicketBAI.Entities.ComModel.Common.V1_0.SoftwareFacturacionTypeCom()
            {
                LicenciaTBAI = s.Licencia,
                EntidadDesarrolladora = new CallaBex.TicketBAI.Entities.ComModel.Common.V1_0.EntidadDesarrolladoraTypeCom()
                {
                    Item_NIF = s.Nif
                },
                Nombre = s.Nombre,
                Version = s.Version
            };
        }
    }
}
