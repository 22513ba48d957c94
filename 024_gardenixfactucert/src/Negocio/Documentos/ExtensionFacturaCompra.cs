/*
 * Guards a purchase invoice in the Sage document flow. It refuses deletion and un-posting when the
 * invoice has a certified self-invoice, and it creates the Veri*FACTU certification records for a
 * self-invoice when the invoice asks for one. _Load runs first: it caches the AEAT status and send
 * type from the posted entry's add-on, and records whether a self-invoice was generated, which the
 * delete and un-post guards later read. _CrearAutoFactura then runs a fixed chain: XML generation
 * and signing, the AUTOFACTUR record, the ESTVERICER record, a log entry and a mass send. When a
 * step fails, the chain undoes what the earlier steps left behind.
 */
using System;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docscompra;
using brinoria.docsven;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using static brinoria.docscompra.Proveedor;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.DataAccess.Clases;
using gardenix.fendezo.Negocio.Clases;

namespace gardenix.factucert.Negocio.Documentos
{
    #region Documentos.

    /// <summary>
    /// Inicialización extensión sobre docscompra.ewDocCompraFACTURA.
    /// </summary>
    public class ExtensionFacturaCompra : ExtensionBaseFacturaCompra
    {
        /// <summary>
        /// Set by _Load in the After phase, and only when the document has lines, so a load without
        /// lines keeps the previous value; EsFacturaCompraAutoFactura requires it to be true.
        /// </summary>
        private Boolean esFacturaCompraCertificadaAutoFactura;
        /// <summary>
        /// Holds company + number + supplier + entry number from the last load, e.g.
        /// "001"+"F12"+"P7"+"345"; while it matches, _Load skips rereading the add-on state.
        /// </summary>
        private String _cKey = String.Empty;
        private GestionLabelEnvioFacturaVenta _oGestionLabelEnvio;
        /// <summary>
        /// Creates the helper on first use, then points it at the current _Document on every
        /// access, so a replaced document is still the one labelled.
        /// </summary>
        private GestionLabelEnvioFacturaVenta _GestionLabelEnvioFactura
        {
            get
            {
                if (_oGestionLabelEnvio == null)
                {
                    _oGestionLabelEnvio = new GestionLabelEnvioFacturaVenta();
                }
                _oGestionLabelEnvio._Documento = _Documento;
                return _oGestionLabelEnvio;
            }
        }
        /// <summary>
        /// Filled by _Load from the posted entry's add-on, or Nada when there is no entry, and
        /// passed to the status label.
        /// </summary>
        public CallaBex.S50.Modelos.Clases.EstadoAEATModelos _ModEstado { get; set; }
        public CallaBex.S50.Modelos.Clases.TipoEnvioModelos _TipoEnvio { get; set; }
        /// <summary>
        /// Every create and delete of AUTOFACTUR and ESTVERICER records goes through this object;
        /// the parameterless constructor uses CertificationDA.
        /// </summary>
        DataAccess.Interfaz.ICertificationDA _accesoDatos;
        public ExtensionFacturaCompra()
        {
            /* Aquí no hacer Execute, porque al cargar el objeto desde FUNCTIONS y FUNCTIONS2 
             * llama con esta instancia para hacer el Unload. */
            _accesoDatos = new DataAccess.Clases.CertificationDA();
        }

        /// <summary>
        /// Lets the caller supply the ICertificationDA that every record create and delete call in
        /// this class uses.
        /// </summary>
        public ExtensionFacturaCompra(DataAccess.Interfaz.ICertificationDA toICertificationDA)
        {
            _accesoDatos = toICertificationDA;
        }

        #region Eventos de documentos de Sage

        /// <summary>
        /// Base validation runs first and short-circuits, so the self-invoice check and its message
        /// only apply when the base allows the delete.
        /// </summary>
        public override bool _Delete_Validate()
        {
            Boolean lResultado = base._Delete_Validate() && _ValidaEstadoAEAT();

            if (lResultado)
            {
                if (this.EsFacturaCompraAutoFactura())
                {
                    _Documento._Mensaje_Error = "Imposible eliminar la factura de compra." + Environment.NewLine +
                        "Ha generado una autofactura certificada." + Environment.NewLine +
                        "Genere una factura abono de la compra y su autofactura para deshacer la operación.";
                    lResultado = false;
                }
            }

            return lResultado;
        }

        /// <summary>
        /// Unlike delete validation, this does not consult the base class; only the self-invoice
        /// check decides, and it writes the reason into the document's error message.
        /// </summary>
        public override bool _Descontabilizar()
        {
            Boolean lResultado = false;
            lResultado = _ValidaEstadoAEAT();

            if (lResultado)
            {
                if (this.EsFacturaCompraAutoFactura())
                {
                    _Documento._Mensaje_Error = "Imposible descontabilizar la factura de compra." + Environment.NewLine +
                        "Ha generado una autofactura certificada." + Environment.NewLine +
                        "Genere una factura abono de la compra y su autofactura para deshacer la operación.";
                    lResultado = false;
                }
            }

            return lResultado;
        }

        /// <summary>
        /// Crea la autofactura
        /// </summary>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public override Boolean _CrearAutoFactura()
        {
            // Clears any earlier error so that a stale message is not inserted into the
            // XML-failure text below.
            _Mensaje_Error = string.Empty;
            // Each early `return true` means "nothing to certify", so the purchase continues
            // normally; only `return false` stops it.
            if (!FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)
            {
                //No debemos crear registros de autofactura, pues sólo certificamos con Veri*FACTU.
                return true;
            }

            if (!FACTUCERT.SeConsideraActivadaFacturacionCertificada())
            {
                //No debemos crear registros de autofactura, pues no se cumplen los requisitos para el Sistema de Certificación.
                return true;
            }

            /* 09-mar-2022: Interceptar cuando se quiera generar la autofactura para la serie que no se 
               quiere certificar (C1,C2,..) y en este punto cambiar de contexto a SAGE, es decir, 
               Crearemos los registros de autofactura sin adjuntar datos de certificación. */
            ewDocCompraFACTURA loFacturaCompra = _Documento as ewDocCompraFACTURA;
            // Any document other than a purchase invoice is treated as a failure and reported to
            // the user.
            if (loFacturaCompra == null)
            {
                FUNCTIONS._MessageBox("La extensión FACTUCERT sólo es válida para documentos de tipo factura de compra.",
                    "Certificación de autofactura", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // The invoice did not request a self-invoice, so there is nothing to do and the call
            // counts as success.
            if (!loFacturaCompra._CrearAutoFactura)
            {
                return true;
            }
            String lcSerieAutoFactura = loFacturaCompra._SerieAutoFactura;
            String lcNumeroAutoFactura = loFacturaCompra._NumeroAutoFacturaCreacion;

            SistemaCertificacionProveedor oProveedorSistCert = loFacturaCompra._SistemaCertificacionProveedorAutoFactura;

            // Series and number are both required before any record or file is produced.
            if (String.IsNullOrWhiteSpace(lcSerieAutoFactura))
            {
                FUNCTIONS._MessageBox("La serie de la autofactura no puede estar vacía.",
                    "Certificación de autofactura", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (String.IsNullOrWhiteSpace(lcNumeroAutoFactura))
            {
                FUNCTIONS._MessageBox("El número de la autofactura no puede estar vacío.",
                    "Certificación de autofactura", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Certification continues only when the configured system is 2 and the supplier's
            // self-invoice mode is CertificadaVeriFactuNoVerifactu; every other combination
            // returns success without creating anything.
            if (!((FACTUCERT._FactuCertConfig._Sistema == 2)
                && (oProveedorSistCert == SistemaCertificacionProveedor.CertificadaVeriFactuNoVerifactu)))
            {
                return true;
            }

            // Crear o no la certificación.
            if (FACTUCERT.SerieNoCertificada(lcSerieAutoFactura))
            {
                //Crear los registros de autofactura pero sin datos de certificación.
                if (!autoFacturaCrearRegistroAutoFactura(loFacturaCompra, false, new DatosDevueltosCertificacionVerifactu()))
                {
                    // For a series excluded from certification, only the AUTOFACTUR record is
                    // written, with an empty data object and tlCertificable false; no XML is
                    // produced.
                    return false;
                }
                return true;
            }

            // From here on the series is certified, so the XML must be generated and signed before
            // any record is written.
            String lcMensaje;
            _Mensaje_Error = string.Empty;
            DatosDevueltosCertificacionVerifactu loDatosDevueltosCertifAutoFacturaVerifactu;

            if (!autoFacturaGenerarXmlFirmar(loFacturaCompra, out loDatosDevueltosCertifAutoFacturaVerifactu))
            {
                String lcPre_Mensaje_Error;
                // The message includes the generator's own error text when it set one, and
                // otherwise falls back to a generic wording.
                if (String.IsNullOrWhiteSpace(_Mensaje_Error))
                {
                    lcPre_Mensaje_Error = string.Empty;
                    lcMensaje = "No se puede realizar la autofactura." + Environment.NewLine + Environment.NewLine +
                        "Error al crear el fichero XML de certificación de la autofactura '" + loFacturaCompra._NumeroAutoFacturaCreacion + "'." + Environment.NewLine + Environment.NewLine + 
                        "La factura quedará pendiente de contabilizar.";
                }
                else
                {
                    lcPre_Mensaje_Error = _Mensaje_Error;
                    lcMensaje = "No se puede realizar la autofactura." + Environment.NewLine + Environment.NewLine + 
                        "Error al crear el fichero XML de certificación de la autofactura '" + loFacturaCompra._NumeroAutoFacturaCreacion + "': "
                        + lcPre_Mensaje_Error + Environment.NewLine + Environment.NewLine +
                        "La factura quedará pendiente de contabilizar.";
                }
                FUNCTIONS._MessageBox(lcMensaje, "Certificación de autofactura", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Only the XML file can exist at this point, so the rollback removes nothing but
                // that file.
                autofacturaRevertirCambiosCreacionAutofactura(RevertirCambiosCreacionAutofacturaMotivos.CreacionXmlFallida, 
                    loFacturaCompra, loDatosDevueltosCertifAutoFacturaVerifactu._RutaFicheroXml);
                return false;
            }

            // Writes AUTOFACTUR with the certification data. If it fails, the XML file just
            // produced is deleted.
            if (!autoFacturaCrearRegistroAutoFactura(loFacturaCompra, true, loDatosDevueltosCertifAutoFacturaVerifactu))
            {
                autofacturaRevertirCambiosCreacionAutofactura(RevertirCambiosCreacionAutofacturaMotivos.CreacionRegistroAutoFacturaFallida,
                    loFacturaCompra, loDatosDevueltosCertifAutoFacturaVerifactu._RutaFicheroXml);
                return false;
            }
            // If ESTVERICER fails, the rollback also deletes the AUTOFACTUR record written just
            // before, as well as the XML file.
            if (!autoFacturaCrearRegistroEstVericer(loFacturaCompra, loDatosDevueltosCertifAutoFacturaVerifactu))
            {
                autofacturaRevertirCambiosCreacionAutofactura(RevertirCambiosCreacionAutofacturaMotivos.CreacionRegistroEstVericerFallida,
                    loFacturaCompra, loDatosDevueltosCertifAutoFacturaVerifactu._RutaFicheroXml);
                return false;
            }
            // The log entry's outcome is not checked; by this point both records exist and stay.
            autoFacturaCrearRegistroFcRegCert(loFacturaCompra);

            CertificationControler.Instance.Methods.ExecuteMassiveSend(true);

            return true;
        }

        /// <summary>
        /// The base load runs in both phases; the status refresh and the self-invoice lookup happen
        /// only in the After phase of a successful load.
        /// </summary>
        public override Boolean _Load(String tcEmpresa, String tcNumero, String tcProveedor)
        {
            Boolean lResultado = base._Load(tcEmpresa, tcNumero, tcProveedor);

            if (lResultado && _eBeforeAfter == TipoExecute.After)
            {
                // The key includes the entry number, so posting or un-posting the same invoice
                // changes the key and forces a reread.
                if (_cKey != (tcEmpresa + tcNumero + tcProveedor + _Documento._Asi))
                {
                    //Esto es necesario para que no haga el mismo proceso constantemente sobre el mismo objeto.
                    if (!String.IsNullOrEmpty(_Documento._Asi.Trim()) && _Documento._oAsiento is IAsientos)
                    {
                        // Both values come from this add-on's slot, looked up by
                        // FACTUCERT._NombreAddOn, in the entry's add-on collection.
                        _ModEstado = _Documento._oAsiento._Addons[FACTUCERT._NombreAddOn]._ModEstado;
                        _TipoEnvio = _Documento._oAsiento._Addons[FACTUCERT._NombreAddOn]._TipoEnvio;
                    }
                    else
                    {
                        // Without a posted entry there is no status to show, so both values reset
                        // to Nada.
                        _ModEstado = CallaBex.S50.Modelos.Clases.EstadoAEATModelos.Nada;
                        _TipoEnvio = CallaBex.S50.Modelos.Clases.TipoEnvioModelos.Nada;
                    }
                    _cKey = tcEmpresa + tcNumero + tcProveedor + _Documento._Asi;
                }
                ExtensionFacturaCompraDA loGestorFacturas = new ExtensionFacturaCompraDA();
                // The lookup needs company, fiscal year, invoice number and supplier from the
                // header, and runs only for documents that have lines.
                if (_Documento != null && _Documento._Lineas != null && _Documento._Lineas.Count > 0)
                {
                    esFacturaCompraCertificadaAutoFactura = loGestorFacturas.FacturaCompraCertificadaTieneAutoFacturaGenerada(
                                    _Documento._Empresa, _Documento._EjercicioDB,
                                    _Documento._Cabecera._Factura, _Documento._Cabecera._Proveedor);
                }
            }

            // Runs on every load, whatever the phase or result, so the label may show a status
            // cached by an earlier load.
            _GestionLabelEnvioFactura._EstableceLabelEstado(_ModEstado);

            return lResultado;
        }

        /// <summary>
        /// Uses the parameterless overload, so the refresh itself does not pass _ModEstado.
        /// </summary>
        public override void _Refresh()
        {
            this._GestionLabelEnvioFactura._EstableceLabelEstado();
        }

        #endregion

        #region Funciones internas

        private Boolean _ValidaEstadoAEAT()
        {
            Boolean lresultado = true;
            return lresultado;
        }

        /// <summary>
        /// Returns true only in the Before phase, when the document has lines, when _Load found a
        /// generated self-invoice, and when the first line's purchase invoice reports itself as a
        /// self-invoice invoice.
        /// </summary>
        private Boolean EsFacturaCompraAutoFactura()
        {
            Boolean lresultado = false;

            //Si la extensión en cuestión está en un área activa y además apunta a una factura de compra que es autofactura de una factura,
            //La función retornará true. De otro modo, retornará false.
            if (_eBeforeAfter == TipoExecute.Before &&
                    _Documento != null &&
                    _Documento._Lineas != null &&
                    _Documento._Lineas.Count > 0 &&
                    //Con esto se verifica que la factura de compra en cuestión ES una autofactura,
                    //por lo que no se va a permitir su eliminación desde SAGE.
                    esFacturaCompraCertificadaAutoFactura == true)
            {
                // Reads only the first line's document, on the assumption that every line belongs
                // to the same purchase invoice.
                ewDocCompraFACTURA loFacturaCompra = _Documento._Lineas[0].DocCompra as ewDocCompraFACTURA;
                if (loFacturaCompra != null)
                {
                    lresultado = loFacturaCompra._FacturaCompraEsAutoFacturaFactura;
                }
            }

            return lresultado;
        }

        /// <summary>
        /// Inicializa los datos de los registros de la autofactura.
        /// </summary>
        /// <param name="toFacturaCompra">Objeto de la factura de compra.</param>
        /// <param name="toDatosDevueltosCertifAutoFacturaVerifactu">Salida con los datos de los registros de la autofactura.</param>
        /// <returns></returns>
        private Boolean autoFacturaGenerarXmlFirmar(ewDocCompraFACTURA toFacturaCompra, out DatosDevueltosCertificacionVerifactu toDatosDevueltosCertifAutoFacturaVerifactu)
        {
            //Valores por defecto.
            toDatosDevueltosCertifAutoFacturaVerifactu = new DatosDevueltosCertificacionVerifactu();

            // Loads the sales-side self-invoice record, by company and number, to supply its SII
            // fields and existing GUID.
            obveVanFraAutoFactura loFacturaAutoFactura = new obveVanFraAutoFactura();
            loFacturaAutoFactura._Load(toFacturaCompra._Empresa, toFacturaCompra._NumeroAutoFacturaCreacion);
            // A single database server timestamp is used both as the server time and as the
            // certification time, so the two always match.
            DateTime ldFechaHoraServidorBaseDatos = DB.SQLGetDateTime();
            ParamGenerarXmlFirmar loParametros = new ParamGenerarXmlFirmar();
            loParametros._FechaHoraServidor = ldFechaHoraServidorBaseDatos;
            loParametros._TipoDocumentoCertificar = TipoDocumentoCertificar.Autofactura;
            // The fiscal year comes from the global variable wc_any, the same source used for the
            // log entry and record deletion.
            loParametros._Ejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            loParametros._Empresa = toFacturaCompra._Empresa;
            loParametros._NumDocumentoBorrador = string.Empty;
            loParametros._NumDocumentoCertificado = toFacturaCompra._NumeroAutoFacturaCreacion;
            loParametros._AsientosFacturasCompraGenerador = toFacturaCompra._ObjetoGeneradorFacturas;
            loParametros._Letra = string.Empty;
            loParametros._SIIFramod = loFacturaAutoFactura._Siiframod.Trim();
            // Keeps at most 20 characters, e.g. a trimmed value of 25 characters becomes its first
            // 20.
            if (loParametros._SIIFramod.Length > 20)
            {
                loParametros._SIIFramod = loParametros._SIIFramod.Substring(0, 20);
            }
            loParametros._Operacion = loFacturaAutoFactura._Operacion;
            loParametros._SIINumder = loFacturaAutoFactura._Siinumder.Trim();
            // The invoice is marked as having a recipient when either SII field is non-blank after
            // trimming.
            loParametros._DestinatarioFactura = !String.IsNullOrWhiteSpace(loParametros._SIIFramod)
                                                    || !String.IsNullOrWhiteSpace(loParametros._SIINumder);
            loParametros._HoraCertificacion = ldFechaHoraServidorBaseDatos;
            loParametros._RecertificacionVerifactu = false;
            // An existing GUID is reused; when the record has none, the parameter object keeps its
            // own value.
            if (!String.IsNullOrWhiteSpace(loFacturaAutoFactura._GuidId))
            {
                loParametros._Guid_Id = loFacturaAutoFactura._GuidId;
            }
            // On success the generator fills the output fields of loParametros (path,
            // fingerprints, signature, totals), which are copied next.
            Boolean lResult = FunctionsFactuCert._GenerarXmlFirmar(loParametros);
            if (lResult)
            {
                toDatosDevueltosCertifAutoFacturaVerifactu = AsignarParametrosDeRespuesta(loParametros);
            }
            else
            {
                // Exposes the generator's error so that _CrearAutoFactura can include it in the
                // warning.
                this._Mensaje_Error = loParametros._MensajeError;
            }

            return lResult;
        }

        /// <summary>
        /// Reads _HoraCertificacion.Value, which throws if that nullable is empty; the caller sets
        /// it before generation.
        /// </summary>
        private DatosDevueltosCertificacionVerifactu AsignarParametrosDeRespuesta(ParamGenerarXmlFirmar loParametros)
        {
            return new DatosDevueltosCertificacionVerifactu()
            {
                _HoraCertificacion = loParametros._HoraCertificacion.Value,
                _RutaFicheroXml = loParametros._RutaFicheroXmlGenerado,
                _Huella = loParametros._Huella,
                _Huella_Ant = loParametros._HuellaDocumentoAnterior,
                _HuellaEstVericer = loParametros._HuellaEsvericer,
                _Firma = loParametros._Firma,
                _QrVerifac = loParametros._QRTBAI,
                _CuotaTotal = loParametros._CuotaTotal,
                _ImporteTotal = loParametros._ImporteTotal,
                _Encadena = loParametros._Encadena,
                _TipoFactura = loParametros._TipoFactura,
                _RefExterna = loParametros._RefExterna,
                _GuidId = loParametros._Guid_Id
            };
        }

        /// <summary>
        /// A false return carries the message from the data layer; an exception is logged, turned
        /// into a message and also returns false; either way the user sees a warning.
        /// </summary>
        private Boolean autoFacturaCrearRegistroAutoFactura(ewDocCompraFACTURA toFacturaCompra, Boolean tlCertificable,
            DatosDevueltosCertificacionVerifactu toDatosDevueltosCertifAutoFacturaVerifactu)
        {
            String lcMensaje = String.Empty;
            Boolean lResult = false;
            try
            {
                lResult = _accesoDatos.AutoFactura_CrearRegistroAutoFactura(toFacturaCompra, tlCertificable,
                    toDatosDevueltosCertifAutoFacturaVerifactu, out lcMensaje);
            }
            catch (Exception ex)
            {
                lcMensaje = "No se ha podido crear registro en FACTUCERT!AUTOFACTUR para la autofactura '" + toFacturaCompra._NumeroAutoFacturaCreacion + "'. " + Environment.NewLine + Environment.NewLine +
                    "Se produjo una excepción: " + ex.Message;
                lResult = false;
                DB.Registrar_Error(ex);
            }
            if (!lResult)
            {
                FUNCTIONS._MessageBox(lcMensaje, "Certificación de autofactura",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            
            return lResult;
        }

        /// <summary>
        /// Same pattern as the AUTOFACTUR step: lcMensaje comes either from the data layer or from
        /// the caught exception, and is shown whenever lResult ends false.
        /// </summary>
        private Boolean autoFacturaCrearRegistroEstVericer(ewDocCompraFACTURA toFacturaCompra, DatosDevueltosCertificacionVerifactu toDatosDevueltosCertifAutoFacturaVerifactu)
        {
            Boolean lResult = true;
            String lcMensaje = String.Empty;
            try
            {
                lResult = _accesoDatos.AutoFactura_CrearRegistroEstVericer(toFacturaCompra,
                    toDatosDevueltosCertifAutoFacturaVerifactu, out lcMensaje);
            }
            catch (Exception ex)
            {
                lcMensaje = "No se ha podido crear registro en FACTUCERT!ESTVERICER para la autofactura '" + toFacturaCompra._NumeroAutoFacturaCreacion + "'. " + Environment.NewLine + Environment.NewLine +
                    "Se produjo una excepción: " + ex.Message;
                lResult = false;
                DB.Registrar_Error(ex);
            }
            if (!lResult)
            {
                FUNCTIONS._MessageBox(lcMensaje, "Certificación de autofactura",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return lResult;
        }

        /// <summary>
        /// Returns nothing, so a failure to write the log entry cannot stop or undo the
        /// self-invoice.
        /// </summary>
        private void autoFacturaCrearRegistroFcRegCert(ewDocCompraFACTURA toFacturaCompra)
        {
            String lcMensaje;
            lcMensaje = string.Empty; //Simple para que no se deba comentar el uso de esta variable y no aparezca el subrayado.

            // The outcome written is always CertificacionOk, since this runs only after both
            // records were created.
            TipoRegistroCertif tRegCertif = TipoRegistroCertif.CertificacionOk;
            lcMensaje = "Certificación OK.";

            /* Crear registro en el fichero de LOG FACTUCERT!FCREGCERT.DBF para anotar que la factura 
                se ha certificado correctamente. */
            
            FACTUCERT._CrearRegistroCertificacion(toFacturaCompra._Empresa,
                Convert.ToString(EW_GLOBAL._GetVariable("wc_any")), string.Empty,
                toFacturaCompra._NumeroAutoFacturaCreacion, string.Empty,
                TipoDocumentoCertificar.Factura, tRegCertif, lcMensaje);
        }

        /// <summary>
        /// Revierte los cambios de la creación de la autofactura con autocertificación cuando ha habido fallo.
        /// </summary>
        /// <param name="teMotivo">Motivo de la reversión.</param>
        /// <param name="toFacturaCompra">Objeto de la factura de compra.</param>
        private void autofacturaRevertirCambiosCreacionAutofactura(RevertirCambiosCreacionAutofacturaMotivos teMotivo,
            ewDocCompraFACTURA toFacturaCompra, String tcRutaFicheroXml)
        {
            // AUTOFACTUR exists only when the later ESTVERICER step failed, so only that reason
            // deletes it; the deletion's result is ignored.
            if (teMotivo == RevertirCambiosCreacionAutofacturaMotivos.CreacionRegistroEstVericerFallida)
            {
                autoFacturaEliminarRegistroAutoFactura(toFacturaCompra);
            }

            // All three reasons delete the XML file. A blank path or a missing file is skipped, so
            // the call is harmless when nothing was written.
            if (teMotivo == RevertirCambiosCreacionAutofacturaMotivos.CreacionXmlFallida ||
                (teMotivo == RevertirCambiosCreacionAutofacturaMotivos.CreacionRegistroAutoFacturaFallida ||
                teMotivo == RevertirCambiosCreacionAutofacturaMotivos.CreacionRegistroEstVericerFallida))
            {
                if (!String.IsNullOrWhiteSpace(tcRutaFicheroXml) && System.IO.File.Exists(tcRutaFicheroXml))
                {
                    System.IO.File.Delete(tcRutaFicheroXml);
                }
            }
        }

        /// <summary>
        /// Identifies the record by fiscal year (wc_any), company and self-invoice number, the same
        /// keys used when it was created.
        /// </summary>
        private Boolean autoFacturaEliminarRegistroAutoFactura(ewDocCompraFACTURA toFacturaCompra)
        {
            return _accesoDatos.AutoFactura_EliminarRegistroAutoFactura(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")),
                toFacturaCompra._Empresa, toFacturaCompra._NumeroAutoFacturaCreacion);
        }
        #endregion

        /// <summary>
        /// Says how far creation got before failing, which the rollback uses to decide what to
        /// undo.
        /// </summary>
        private enum RevertirCambiosCreacionAutofacturaMotivos
        {
            CreacionXmlFallida = 0,
            CreacionRegistroAutoFacturaFallida = 1,
            CreacionRegistroEstVericerFallida = 2
        }
    }
    #endregion
}
