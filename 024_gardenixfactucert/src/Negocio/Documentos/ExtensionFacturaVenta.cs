// Written from its callers (factucert.ModuloAddon.cs creates it for "facturaventa"; the invoice screens,
// FunctionsFactuCert, EnviosBajaTerminalesVerifactu, frmModifDocuCertifVerifactu, TabDocAddonVenta,
// UserControlAnadirXml and btOpcionesFacturaTicket use it), modelled on its delivery-note sibling
// ExtensionAlbaranVenta, ExtensionFacturaCompra (AEAT state) and ModificacionTicketsCertificados
// (certified-document change); only the members callers use.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docsven;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using gardenix.fendezo.Negocio.Clases;

namespace gardenix.factucert.Negocio.Documentos
{
    /// <summary>
    /// Clase para las facturas de ventas
    /// </summary>
    public class ExtensionFacturaVenta : ExtensionBaseFactura
    {
        private string _cKey = string.Empty;

        private DateTime _dtFechaFacturaInicial;

        // Set by the sales screen's void ("Anular", "Anular y borrador") of a certified invoice once its
        // void XML is signed; _Delete acts on them when the invoice is then removed.
        public bool _lAnularFacturaCertificada;

        public bool _lAnularFacturaCertificadaDejarBorrador;

        public bool _lNoValidarSoloLectura;

        /// <summary>
        /// Parameters of the last cancellation XML, null until GenerarXmlAnulacion runs.
        /// </summary>
        public ParamGenerarXmlAnulacionFirmar _oParametrosGenerarXmlAnulacionFirmar { get; set; }

        /// <summary>
        /// AEAT state of the invoice, read from its accounting entry's extension.
        /// </summary>
        public CallaBex.S50.Modelos.Clases.EstadoAEATModelos _ModEstado { get; set; }

        public override DatosAdicionalesBase _DatosAdicionales
        {
            get
            {
                // Reload when nothing is cached or the document's letter and number differ from
                // the cached data, as the delivery note's invoice data does.
                bool lRecargar = this._oDatosAdicionales == null || (_Documento._Letra + _Documento._Numero) != this._oDatosAdicionales._Numero;
                if (this._oDatosAdicionales == null)
                {
                    this._oDatosAdicionales = new DatosAdicionalesFacturarAlbaran();
                }
                if (lRecargar)
                {
                    ((DatosAdicionalesFacturarAlbaran)this._oDatosAdicionales)._Load(_Documento._Empresa, _Documento._Letra + _Documento._Numero);
                }
                return this._oDatosAdicionales;
            }
        }

        /// <summary>
        /// Draft number the invoice was certified from.
        /// </summary>
        public string _Borrador
        {
            get { return _DatosAdicionales._Borrador ?? string.Empty; }
        }

        /// <summary>
        /// Invoice date when the document was loaded.
        /// </summary>
        public DateTime _FechaFacturaInicial
        {
            get { return _dtFechaFacturaInicial; }
        }

        protected override int _LongMaxNumeroSerieCertificada
        {
            get { return 8; }
        }

        protected override bool _IsDocumentTBAI()
        {
            return _Documento?._TipoDocumento == eTipoDocumento.FacturaVenta || _Documento?._TipoDocumento == eTipoDocumento.eFacturasAnuladas;
        }

        public override bool _IsFacturaCERTIFICADA()
        {
            return _Documento != null && _DatosAdicionales._TipoCert == TipoDocCrearFactura.Certificada;
        }

        public override bool _IsFacturaCERTIFICADAEnviada()
        {
            return _IsFacturaCERTIFICADA() && _DatosAdicionales._Estado >= 2;
        }

        public override bool _Load(string tcEmpresa, string tcNumero, string tcLetra = "")
        {
            bool lb = base._Load(tcEmpresa, tcNumero, tcLetra);
            if (lb && _eBeforeAfter == TipoExecute.After)
            {
                // The AEAT state is only re-read from the entry addon when the key changes.
                if (_cKey != (tcEmpresa + tcNumero + tcLetra + _Documento._Asi))
                {
                    if (!String.IsNullOrEmpty(_Documento._Asi.Trim()) && _Documento._oAsiento is IAsientos)
                        _ModEstado = _Documento._oAsiento._Addons[FACTUCERT._NombreAddOn]._ModEstado;
                    else
                        _ModEstado = CallaBex.S50.Modelos.Clases.EstadoAEATModelos.Nada;
                    _cKey = tcEmpresa + tcNumero + tcLetra + _Documento._Asi;
                    // The invoice's stamps, as the delivery note's load shows its own.
                    bool lbPaso = FunctionsFactuCert._MostrarSellos;
                    FunctionsFactuCert._MostrarSellos = true;
                    _RefrescarSellos(tcEmpresa, tcNumero, tcLetra);
                    FunctionsFactuCert._MostrarSellos = lbPaso;
                }
            }
            // Before the header is read (the before-load) a new invoice has no date yet.
            if (_Documento._Cabecera._FechaFac != null)
                _dtFechaFacturaInicial = _Documento._Cabecera._FechaFac;
            return lb;
        }

        /// <summary>
        /// Shows the sales invoice's certification stamps (a cancelled invoice's cancellation ones),
        /// reading its data again when refresh is set (a batch send has just ended).
        /// </summary>
        public void _RefrescarSellos(string tcEmpresa, string tcNumero, string tcLetra, bool refresh = true)
        {
            if (refresh)
                _oDatosAdicionales = null;
            FunctionsFactuCert._RevisarSello(_Documento, _Mantegrid, _oSelloFactCertEnv, _oSelloFactCertNoEnv, _oSelloFactCertIncidEnv, _oSelloFactCertRechaz,
                _oSelloFactCertificada, _oSelloCertificadaEnviadaConAvisos, _oSelloAnuladaEnv, _oSelloAnuladaNoEnv, _oSelloAnuladaIncidEnv, _oSelloAnuladaRechaz,
                _IsFacturaCERTIFICADA(), _DatosAdicionales._Estado, null, 0, _DatosAdicionales._Sistema);
        }

        public override bool _Validar_Solo_Lectura()
        {
            // Read-only once loaded, unless the bypass flag is on, while the invoice is certified.
            return _eBeforeAfter == TipoExecute.After && _Documento != null && !_lNoValidarSoloLectura && _IsFacturaCERTIFICADA();
        }

        /// <summary>
        /// True when the invoice was dated before certified invoicing was activated and the new
        /// date is on or after the activation date.
        /// </summary>
        public bool _ValidaCambioFechaDocumentoAnteriorActivacion(DateTime tdFechaNueva)
        {
            DateTime ldAlta = FACTUCERT._FactuCertConfig._Fec_Alta;
            return _dtFechaFacturaInicial.Date < ldAlta.Date && tdFechaNueva.Date >= ldAlta.Date;
        }

        public void _ModificarFechaFacturaInicial(DateTime tdFecha)
        {
            _dtFechaFacturaInicial = tdFecha;
        }

        /// <summary>
        /// Writes the date back to the invoice header without asking.
        /// </summary>
        public void _ActualizarFechaSinMensaje(DateTime tdFecha)
        {
            _Documento._Cabecera._FechaFac = tdFecha;
        }

        public override bool _ReCertificar(out string tcMensajeError)
        {
            string lcMensaje = "";
            tcMensajeError = "";

            bool lbOk = FunctionsFactuCert._MessageboxIncidenciasErrores(FunctionsFactuCert._ValidarConfiguracionCertificacion(), ref lcMensaje);
            AsientosFacturasVentaGenerador loGenerador = lbOk ? ((obveVanFRA)_Documento)._ObtenerObjetoGeneradorAsientosFactura() : null;
            if (lbOk)
                lbOk = loGenerador != null && FunctionsFactuCert._MessageboxIncidenciasErrores(FunctionsFactuCert._ValidarReCertificacionFactura(loGenerador), ref lcMensaje);
            if (!lbOk)
            {
                CrearRegistroCertificacion(TipoRegistroCertif.ErrorValidacion, lcMensaje);
                return false;
            }

            DatosAdicionalesBase loDatos = _DatosAdicionales;
            DateTime ldHoraServidor = DB.SQLGetDateTime();
            ParamGenerarXmlFirmar loParam = new ParamGenerarXmlFirmar()
            {
                _FechaHoraServidor = ldHoraServidor,
                _TipoDocumentoCertificar = TipoDocumentoCertificar.Factura,
                _Ejercicio = _Ejercicio,
                _Empresa = _Documento._Empresa,
                _NumDocumentoBorrador = loDatos._Borrador,
                _NumDocumentoCertificado = _Documento._Letra + _Documento._Numero,
                _AsientosFacturasVentaGenerador = loGenerador,
                _Recertificacion = true,
                // The stored certification time is kept, so the chain does not change.
                _HoraCertificacion = loDatos._Hora ?? ldHoraServidor,
                _Guid_Id = loDatos._Guid_id
            };

            lbOk = FunctionsFactuCert._GenerarXmlFirmar(loParam);
            if (lbOk)
            {
                loDatos._TipoCert = TipoDocCrearFactura.Certificada;
                loDatos._Estado = 1;
                loDatos._TBAI = loParam._TBAI;
                loDatos._QRTBAI = loParam._QRTBAI;
                loDatos._Firma = loParam._Firma;
                loDatos._Huella = loParam._Huella;
                loDatos._TipoEnvio = loParam._TipoEnvio;
                // The chain fields, as the save of a new certified invoice fills them
                // (ExtensionAsientosFacturasVenta).
                loDatos._Huella_Ant = loParam._HuellaDocumentoAnterior;
                if (FunctionsFactuCert._HayVeriFactu())
                {
                    loDatos._TBAI = "";
                    loDatos._QRTBAI = "";
                    loDatos._QRVERIFAC = loParam._QRTBAI;
                }
                if (FACTUCERT._FactuCertConfig != null && (FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.VeriFactu) ||
                    FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.Requerido)))
                {
                    loDatos._NumSerieFactura = loParam._NumSerieFactura;
                    loDatos._FechaOperacion = loParam._FechaOperacion != null ? loParam._FechaOperacion : loParam._FechaExpedFactura;
                    loDatos._FechaExpedFactura = loParam._FechaExpedFactura;
                    loDatos._CuotaTotal = loParam._CuotaTotal;
                    loDatos._ImporteTotal = loParam._ImporteTotal;
                    loDatos._TipoFactura = loParam._TipoFactura;
                    loDatos._Encadena = loParam._Encadena;
                    loDatos._HuellaEsvericer = loParam._HuellaEsvericer;
                }
                lbOk = ((DatosAdicionalesFacturarAlbaran)loDatos)._Save(_Documento._Empresa, _Documento._Letra + _Documento._Numero);
                if (!lbOk)
                    lcMensaje = loDatos._MensajeError;
            }
            else
            {
                lcMensaje = loParam._MensajeError;
            }
            CrearRegistroCertificacion(lbOk ? TipoRegistroCertif.CertificacionOk : TipoRegistroCertif.ErrorCertificacion, lbOk ? "Certificación realizada correctamente." : lcMensaje);

            if (!lbOk && !String.IsNullOrWhiteSpace(lcMensaje))
                tcMensajeError = "Documento no certificado." + Environment.NewLine + Environment.NewLine + lcMensaje;
            return lbOk;
        }

        /// <summary>
        /// Builds and signs the cancellation XML of the certified invoice; on failure the reason
        /// is left in _Mensaje_Error.
        /// </summary>
        public bool GenerarXmlAnulacion()
        {
            DatosAdicionalesBase loDatos = _DatosAdicionales;
            _oParametrosGenerarXmlAnulacionFirmar = new ParamGenerarXmlAnulacionFirmar()
            {
                _Ejercicio = _Ejercicio,
                _Empresa = _Documento._Empresa,
                _NumDocumentoBorrador = loDatos._Borrador,
                _NumDocumentoCertificado = _Documento._Letra + _Documento._Numero,
                _oFactura = (obveVanFRA)_Documento,
                _HoraCertificacion = DB.SQLGetDateTime(),
                _DocuOrigenHoraCertificacion = loDatos._Hora,
                _DocuOrigenTipoEnvio = loDatos._TipoEnvio,
                _DocuOrigenHuella = loDatos._Huella,
                _DocuOrigenFirma = loDatos._Firma,
                _DocuOrigenTerminal = loDatos._Terminal,
                _HuellaDocumentoAAnular = loDatos._HuellaDetalle,
                _CuotaTotal = loDatos._CuotaTotal,
                _ImporteTotal = loDatos._ImporteTotal,
                _Guid_Id = loDatos._Guid_id
            };

            bool lbOk = FunctionsFactuCert._GenerarXmlAnulacionFirmar(_oParametrosGenerarXmlAnulacionFirmar);
            if (!lbOk)
                _Mensaje_Error = _oParametrosGenerarXmlAnulacionFirmar._MensajeError;
            return lbOk;
        }

        /// <summary>
        /// Registers a change to the company or customer details of the certified invoice, as a
        /// modified ticket is (ModificacionTicketsCertificados): writes the new data, generates and
        /// signs the XML, writes the modification (MODOCERT), its submission line (ESTVERICER) and
        /// updates FCFACTUVEN; if a step fails, what was written is removed and the invoice gets its
        /// initial data back. tlMostrarMensajes shows the failure to the user.
        /// </summary>
        public bool _CertificarModificacionFactura(RegistroModFactura toRegistro, bool tlMostrarMensajes, string terminalBajaVerifactu = "")
        {
            _Mensaje_Error = String.Empty;
            bool llResultado = toRegistro._ActualizarCambiosFacturaTicket(TipoDocumentoCertificar.Factura,
                toRegistro._ModifDocuCertifVerifactuDatosIniciales, toRegistro._ModifDocuCertifVerifactu);

            DatosModificablesFraCertifVerifactu oDatos = new DatosModificablesFraCertifVerifactu();
            oDatos._RazonSocialEmpresa = toRegistro._ModifDocuCertifVerifactu.Razon_Social_Empresa;
            oDatos._NombreEmpresa = toRegistro._ModifDocuCertifVerifactu.Nombre_Empresa;
            oDatos._CifEmpresa = toRegistro._ModifDocuCertifVerifactu.NIF_Empresa;
            oDatos._NombreCliente = toRegistro._ModifDocuCertifVerifactu.Nombre_Cliente;
            oDatos._TipoIdentificacionFiscalCliente = (TipoIdentificacionFiscal)toRegistro._ModifDocuCertifVerifactu.Tipo_Identificacion_Fiscal;
            oDatos._CifCliente = toRegistro._ModifDocuCertifVerifactu.NIF_Cliente;
            oDatos._PaisCliente = toRegistro._ModifDocuCertifVerifactu.Pais_Cliente;

            DateTime dtHoraServidor = DB.SQLGetDateTime();
            ParamGenerarXmlFirmar loParam = new ParamGenerarXmlFirmar()
            {
                _FechaHoraServidor = dtHoraServidor,
                _TipoDocumentoCertificar = TipoDocumentoCertificar.Factura,
                _Ejercicio = _Ejercicio,
                _Empresa = _Documento._Empresa,
                _NumDocumentoBorrador = _Borrador,
                _NumDocumentoCertificado = _Documento._Letra + _Documento._Numero,
                _HoraCertificacion = dtHoraServidor,
                _AsientosFacturasVentaGenerador = ((obveVanFRA)_Documento)._ObtenerObjetoGeneradorAsientosFactura(),
                _RecertificacionVerifactu = true,
                _DatosModificablesVerifactu = oDatos,
                _TerminalParaEnvioBajaVerifactu = terminalBajaVerifactu
            };

            if (llResultado)
                llResultado = FunctionsFactuCert._GenerarXmlFirmar(loParam);

            string lcMensajeError = loParam._MensajeError;
            // The failure is logged as the ticket's twin logs it (ModificacionTicketsCertificados).
            if (!llResultado)
                CrearRegistroCertificacion(TipoRegistroCertif.ErrorCertificacion, lcMensajeError);
            obveVanFRA loFactura = (obveVanFRA)_Documento;
            string lcNumero = loFactura._Letra + loFactura._Numero;
            ModoCertDTO loModoCert = new ModoCertDTO((int)TipoDocumentoCertificar.Factura, _Ejercicio, loFactura._Empresa, lcNumero, "", 0);
            DatosDevueltosCertificacionVerifactu loDevueltos = new DatosDevueltosCertificacionVerifactu
            {
                _RutaFicheroXml = loParam._RutaFicheroXmlGenerado, _Encadena = loParam._Encadena, _Huella = loParam._Huella,
                _Huella_Ant = loParam._HuellaDocumentoAnterior, _HuellaEstVericer = loParam._HuellaEsvericer, _Firma = loParam._Firma,
                _CuotaTotal = loParam._CuotaTotal, _ImporteTotal = loParam._ImporteTotal, _TipoFactura = loParam._TipoFactura,
                _NumSerieFactura = loParam._NumSerieFactura, _QrVerifac = loParam._QRTBAI, _HoraCertificacion = dtHoraServidor, _RefExterna = loParam._RefExterna
            };
            int lnLineaEstVericer = 0;
            bool llEstVericer = false;
            if (llResultado)
            {
                loModoCert._Usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
                loModoCert._Fecha = toRegistro._ModifDocuCertifVerifactu.Hora;
                loModoCert._Cliente = loFactura._Cabecera._Cliente;
                loModoCert._NombreCli = toRegistro._ModifDocuCertifVerifactu.Nombre_Cliente;
                loModoCert._Divisa = loFactura._Cabecera._Divisa;
                loModoCert._TotalDoc = loFactura._Pie._TotalImporte;
                loModoCert._TotalDiv = loFactura._Pie._TotalImporteDivisa;
                loModoCert._Sistema = FACTUCERT._FactuCertConfig._Sistema;
                loModoCert._Territorio = 4;
                loModoCert._TipoCert = 2;
                loModoCert._Huella = loDevueltos._Huella;
                loModoCert._Estado = 1;
                loModoCert._HuellaAnt = loDevueltos._Huella_Ant;
                loModoCert._Hora = dtHoraServidor;
                loModoCert._HusoHora = FunctionsFactuCert._GetHusoHora();
                loModoCert._IDFcFactu = toRegistro._ModifDocuCertifVerifactu.GuidFcFactuven;
                loModoCert._SiifraMod = loFactura._DatosAdicionalesFactura._DatosGenerales._SIIFraMod;
                loModoCert._SiiNumDer = loFactura._DatosAdicionalesFactura._SIINumDER;
                loModoCert._Operacion = loFactura._DatosAdicionalesFactura._DatosGenerales._Operacion;
                loModoCert._DatosAdici = ((DatosAdicionalesFactura)loFactura._DatosAdicionalesFactura)._Serialize();
                loModoCert._QrVerifac = loDevueltos._QrVerifac;
                loModoCert._Terminal = string.IsNullOrWhiteSpace(terminalBajaVerifactu) ? Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")) : terminalBajaVerifactu;
                loModoCert._DatosMod = ModificacionTicketsCertificados.obtenerDatosModificables(toRegistro._ModifDocuCertifVerifactuDatosIniciales, toRegistro._ModifDocuCertifVerifactu);
                loModoCert._TipoEnvio = FunctionsFactuCert._GetEntorno().Equals("PRE") ? 1 : 2;
                if (!string.IsNullOrWhiteSpace(loDevueltos._RefExterna))
                    loModoCert._Guid_Id = loDevueltos._RefExterna;
                llResultado = loModoCert._Save();
                lcMensajeError = loModoCert._MensajeError;
                if (llResultado)
                    loModoCert._Load();
                else
                    loModoCert._Modificado = 0;
            }
            if (llResultado)
                llResultado = llEstVericer = toRegistro._CrearRegistroEstVericer(loFactura, loModoCert, toRegistro._ModifDocuCertifVerifactu.Registro_Acuerdo_Facturacion,
                    toRegistro._ModifDocuCertifVerifactu.Acuerdo_Sistema_Informatico, toRegistro._ModifDocuCertifVerifactu.NIF_Empresa, loDevueltos, out lnLineaEstVericer, out lcMensajeError);
            if (llResultado)
                llResultado = toRegistro._ActualizarRegistroFcFactuven(_Ejercicio, loFactura._Empresa, lcNumero, out lcMensajeError);
            if (llResultado)
                CrearRegistroCertificacion(TipoRegistroCertif.DocumentoCertificadoModificado, string.IsNullOrWhiteSpace(terminalBajaVerifactu)
                    ? "Modificación de factura certificada" : "Modificación automática de factura certificada para notificar la baja en VERI*FACTU a la AEAT");

            if (!llResultado)
            {
                _Mensaje_Error = lcMensajeError;
                if (llEstVericer)
                    toRegistro._EliminarRegistroEstVericer(_Ejercicio, loFactura._Empresa, lcNumero, "", loModoCert._Guid_Id, lnLineaEstVericer);
                if (loModoCert._Modificado > 0)
                    toRegistro._EliminarRegistroModoCert((int)TipoDocumentoCertificar.Factura, _Ejercicio, loFactura._Empresa, lcNumero, "", loModoCert._Modificado);
                if (File.Exists(loParam._RutaFicheroXmlGenerado))
                    File.Delete(loParam._RutaFicheroXmlGenerado);
                toRegistro._RevertirCambiosFactura(toRegistro._ModifDocuCertifVerifactuDatosIniciales, toRegistro._ModifDocuCertifVerifactu);
                if (tlMostrarMensajes)
                    FUNCTIONS._MessageBox("No se ha podido crear el fichero XML de certificación de modificación de factura." + Environment.NewLine + Environment.NewLine +
                        (string.IsNullOrWhiteSpace(lcMensajeError) ? "Error indeterminado." : lcMensajeError),
                        "Modificación de documento certificado", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return llResultado;
        }

        /// <summary>
        /// The removal of a certified invoice voided through the sales screen: before it, the cancelled
        /// invoice's record (ANFACTUVEN) is written from the invoice and its signed void; after it,
        /// FCFACTUVEN is marked cancelled pending to be sent (ANULADO = 1), the void is logged and the
        /// void's flags are cleared.
        /// </summary>
        public override bool _Delete()
        {
            bool lbOk = base._Delete();
            if (!lbOk || _Documento == null || !_lAnularFacturaCertificada || _oParametrosGenerarXmlAnulacionFirmar == null)
                return lbOk;

            if (_eBeforeAfter == TipoExecute.Before)
            {
                using (obveVanFraAnulada loAnulada = new obveVanFraAnulada())
                {
                    lbOk = loAnulada._New((obveVanFRA)_Documento, _Documento._oAsiento);
                    if (lbOk)
                    {
                        loAnulada._Huella = _oParametrosGenerarXmlAnulacionFirmar._Huella;
                        loAnulada._Huella_Ant = _oParametrosGenerarXmlAnulacionFirmar._HuellaDocumentoAnterior;
                        loAnulada._Firma = _oParametrosGenerarXmlAnulacionFirmar._Firma;
                        loAnulada._Hora = _oParametrosGenerarXmlAnulacionFirmar._HoraCertificacion;
                        lbOk = loAnulada._Save();
                    }
                    if (!lbOk)
                    {
                        _Mensaje_Error = loAnulada._Mensaje_Error;
                        CrearRegistroCertificacion(TipoRegistroCertif.ErroProcesoAnulacionDocumento, _Mensaje_Error);
                    }
                }
                return lbOk;
            }

            ModificarDocumento("anulado", 1);
            CrearRegistroCertificacion(TipoRegistroCertif.DocumentoAnulado, (_lAnularFacturaCertificadaDejarBorrador
                ? AccionesDescontabilizar.AnularGenerandoBorrador : AccionesDescontabilizar.AnularSinGenerarBorrador).__GetDescription());
            _lAnularFacturaCertificada = false;
            _lAnularFacturaCertificadaDejarBorrador = false;
            _lNoValidarSoloLectura = false;
            _oParametrosGenerarXmlAnulacionFirmar = null;
            return true;
        }

        #region Métodos Evento

        public void _CambiarEstadoRechazada()
        {
            ModificarDocumento("estado", 5);
        }

        public void _CambiarEstadoPendiente()
        {
            ModificarDocumento("estado", 1);
        }

        public void _CambiarToNoCertificado()
        {
            ModificarDocumento("tipo_cert", 0);
        }

        /// <summary>
        /// Marca el estevericer correspondiente a este documento a listo para envio.
        /// </summary>
        public void MarcarEstvericerParaEnvio()
        {
            List<DB.QueryParams> loParams = new List<DB.QueryParams>();
            ModificarEstevericer("estado", 0, CondicionSql(loParams), loParams);
        }

        /// <summary>
        /// Marca el estvericer correspondiente al idgt_fc pasado por parametro a listo para envio
        /// </summary>
        public void MarcarEstvericerParaEnvioPorIdFc(string idFc)
        {
            if (string.IsNullOrWhiteSpace(idFc))
                return;
            ModificarEstevericer("estado", 0, " WHERE ID_FC = @IdFc", new List<DB.QueryParams> { new DB.QueryParams("@IdFc", idFc, SqlDbType.NVarChar) });
        }

        #endregion Métodos Evento

        /// <summary>
        /// Writes the invoice's entry in the certification log (FCREGCERT), keyed as the invoice's
        /// other entries are (no letter, the letter joined to the number, its draft).
        /// </summary>
        private void CrearRegistroCertificacion(TipoRegistroCertif teTipoRegistro, string tcMensaje)
        {
            FACTUCERT._CrearRegistroCertificacion(_Documento._Empresa, _Ejercicio, "", _Documento._Letra + _Documento._Numero, _Borrador,
                TipoDocumentoCertificar.Factura, teTipoRegistro, tcMensaje);
        }

        /// <summary>The WHERE of this invoice; its values are added to toParams.</summary>
        private string CondicionSql(List<DB.QueryParams> toParams)
        {
            // Invoices are keyed in FACTUCERT by the letter joined in front of the number.
            toParams.Add(new DB.QueryParams("@Empresa", _Documento._Empresa, SqlDbType.NVarChar));
            toParams.Add(new DB.QueryParams("@Ejercicio", _Ejercicio, SqlDbType.NVarChar));
            toParams.Add(new DB.QueryParams("@Numero", _Documento._Letra + _Documento._Numero, SqlDbType.NVarChar));
            return " WHERE EMPRESA = @Empresa AND EJERCICIO = @Ejercicio AND NUMERO = @Numero";
        }

        private void ModificarDocumento(string tcCampo, int tnValor)
        {
            if (_Documento == null)
                return;
            List<DB.QueryParams> loParams = new List<DB.QueryParams> { new DB.QueryParams("@Valor", tnValor.ToString(), SqlDbType.Int) };
            DB.SQLExecParams("UPDATE " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCFACTUVEN") + " SET " + tcCampo + " = @Valor" + CondicionSql(loParams), loParams);
            // The cached data is read again on next use.
            _oDatosAdicionales = null;
        }

        private void ModificarEstevericer(string tcCampo, int tnValor, string tcCondicion, List<DB.QueryParams> toParams)
        {
            if (_Documento == null)
                return;
            toParams.Add(new DB.QueryParams("@Valor", tnValor.ToString(), SqlDbType.Int));
            DB.SQLExecParams("UPDATE " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") + " SET " + tcCampo + " = @Valor" + tcCondicion, toParams);
        }
    }
}
