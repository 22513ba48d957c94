/*
 * Declares the data access used for document certification, on top of IBaseDA. It covers rectified
 * invoice and ticket reads, company and client lookups, a database lock, and reads and writes on
 * the estvericert, fcregcert, modocert, event, sending and deregistration records. Most writes
 * return bool for success, and several builders report a message through out parameters. Records
 * are addressed by combinations of empresa, ejercicio, numero, letra and guid strings, and many
 * lookups come as overloads that differ only in which of these keys they take.
 */
using System;
using System.Collections.Generic;
using System.Data;

using brinoria.docscompra;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.interficies;

using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.DataAccess.Dto;
using gardenix.fendezo.Negocio.Clases;

namespace gardenix.factucert.DataAccess.Interfaz
{
    public interface ICertificationDA : IBaseDA
    {
        #region documentos
        /// <summary>
        /// Invoices are keyed by ejercicio, empresa and factura; the ticket variant also needs
        /// letra, so a ticket is addressed by number plus letra.
        /// </summary>
        IEnumerable<DetalleFacturaRectificativaDTO> ObtenerDatosFacturasRectificadas(string ejercicio, string empresa, string factura);

        IEnumerable<DetalleTicketRectificativoDTO> ObtenerDatosTicketsRectificados(string ejercicio, string empresa, string ticket, string letra);

        int ObtenerTerritorio(string codigoEmpresa);

        int ObtenerTipoEncadenamiento();

        /// <summary>
        /// maxLockMinutes defaults to 180 when omitted, and the bool result tells the caller
        /// whether the lock was obtained.
        /// </summary>
        bool ObtainDBLock(int maxLockMinutes = 180);

        bool ReleaseDBLock();

        int ObternerTipoIdFiscal(string codigo);

        ContadoDTO ObtenerRegistroClienteContado(string empresa, string numero, string letra);

        bool EsClienteContado(string codigoCliente);

        string ObtenerCodigoClienteAutofactura(string empresa, string facturacom, string proveedor);

        string ObternerLetraPais(string codigoPais);

        int ObternerMaxLineaFcregcert(string empresa, string ejercicio, string serieTicket, string numBorrador);

        bool UserRazonComercial(string codigoEmpresa);
        #endregion

        CertificadoInfoDTO ObtenerDatosCertificado(string nombreTerminal, string codigoEmpresa);

        void RegistrarTraza(string basicInfo, string extendedInfo);

        /// <summary>
        /// Inserta registro FCREGCERT
        /// </summary>
        /// <param name="registro"></param>
        /// <returns>True en caso de correcto, False en caso de excepcion</returns>
        bool InsertarRegistroFcregcert(FcregcertDTO registro);

        void ActualizarEstadoEnvioDocumentoGestion(EnvioPendiente docPendiente, int estadoEnvio);

        ModconfiDTO ObtenerDatosModconfi(string codigoEmpresa);

        RegistroFactuvenDTO ObtenerRegistroFactuven(string codigoEmpresa, string numfra);

        RegistroFcfactuvenDTO ObtenerRegistroFcfactuven(string codigoEmpresa, string numfra, string ejercicio);

        RegistroModocertDTO ObtenerRegistroModocert(string codigoEmpresa, string numfra, string ejercicio);

        /// <summary>
        /// A call with a single string argument binds here and not to the int-returning overload
        /// with optional ejercicio, because C# prefers the candidate that needs no default
        /// arguments; passing ejercicio explicitly selects the count overload.
        /// </summary>
        EstvericerDTO ObtenerRegistroEstvericert(string guid_fc);

        EstvericerDTO ObtenerRegistroEstvericert(string empresa, string numero, string letra, string ejercicio);

        /// <summary>
        /// Takes the same four string keys as the previous overload and narrows them further with
        /// tiporeg and guid_id.
        /// </summary>
        EstvericerDTO ObtenerRegistroEstvericert(string empresa, string numero, string letra, string ejercicio, int tiporeg, string guid_id);

        /// <summary>
        /// List form of the four-key lookup, returning a List instead of a single DTO.
        /// </summary>
        List<EstvericerDTO> ObtenerRegistroEstvericertLista(string empresa, string numero, string letra, string ejercicio);

        /// <summary>
        /// Differs from the four-string overload by a bool in place of ejercicio, so a bool
        /// argument in the fourth position selects this one.
        /// </summary>
        EstvericerDTO ObtenerRegistroEstvericert(string empresa, string numero, string letra, bool cualquierEjercicio);

        /// <summary>
        /// Obtiene el último registro de Estvericert (Si el último registro es la finalización de una cadena ignorará todos sus registros y obtiene el registro pasado) 
        /// </summary>
        /// <returns></returns>
        EstvericerDTO ObtenerUltimoRegistroEstvericert();

        /// <summary>
        /// Obtiene el número de registros en Estvericert de la factura
        /// </summary>
        /// <param name="empresa"></param>
        /// <returns></returns>
        int ObtenerRegistroEstvericert(string empresa, string ejercicio = "");

        HuellaDetalle ObtenerHuella(EstvericerDTO registro);

        /// <summary>
        /// Both counting methods default excluirEmpresasDePrueba to true, so a caller must pass
        /// false to change that flag.
        /// </summary>
        int CantidadDeEmpresaDistintasDelGrupo(bool excluirEmpresasDePrueba = true);

        int CantidadDeEmpresaDistintasDeTodosLosGrupos(bool excluirEmpresasDePrueba = true);

        /// <summary>
        /// Obtiene el máximo de linea del terminal pasado
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns></returns>
        int ObtenerMaxLineaEventos(string terminal,string guid_emp);

        EventosDTO ObtenerUltimoRegistroEventos(string terminal, int tipoenvio, string guid_emp);

        /// <summary>
        /// The event navigation comes in two forms: pass a whole EventosDTO, or pass its guid,
        /// date, terminal, send type and company guid separately.
        /// </summary>
        EventosDTO ObtenerSiguienteRegistroEvento(EventosDTO toEvento);

        EventosDTO ObtenerAnteriorRegistroEvento(EventosDTO toEvento);

        EventosDTO ObtenerSiguienteRegistroEvento(string tcGuid_Id_Evento, DateTime dtFechaEvento, string tcTerminal, int tnTipoEnvio, string tcGuid_emp);

        EventosDTO ObtenerAnteriorRegistroEvento(string tcGuid_Id_Evento, DateTime dtFechaEvento, string tcTerminal, int tnTipoEnvio, string tcGuid_emp);

        /// <summary>
        /// Returns nothing, so any result must come through toEventoDto, and the caller can see
        /// changes to it only if EventosDTO is a reference type.
        /// </summary>
        void ObtenerRegistroEventoPorGuid(string tcGuid_Id, EventosDTO toEventoDto);

        bool InsertarRegistroEventos(EventosDTO registro);

        /// <summary>
        /// The estvericert updates each pair the EnvioPendiente with one new value (motive,
        /// response path, state, administrative state or csv), and each reports success as a bool.
        /// </summary>
        bool ActualizarIncidenciaEstvericert(EnvioPendiente docPendiente, string motivo);

        bool ActualizarXmlrespEstvericert(EnvioPendiente docPendiente, string ruta);

        bool ActualizarEstadoEstvericert(EnvioPendiente docPendiente, int estado);

        bool ActualizarEstadoadmEstvericert(EnvioPendiente docPendiente, int estadoadm);

        bool ActualizarCsvEstvericert(EnvioPendiente docPendiente, string csv);

        /// <summary>
        /// tcNumero is passed by ref, so the caller's variable must be assigned before the call and
        /// may hold a different number afterwards.
        /// </summary>
        bool EnviosSumaNumero(string tcEmpresa, ref string tcNumero);

        bool EnviosDeleteAdicional(string tcGuidId);

        /// <summary>Carga los datos del último envío de la empresa pasada, para mostrar en la pantalla de detalles.</summary>
        /// <param name="tcEmpresa">string</param>
        /// <param name="tcGuidId">string</param>
        /// <returns>List<EstvericerDTO></returns>
        List<EstvericerDTO> EnviosLoadDetalle(string tcEmpresa, string tcGuidId);

        /// <summary>Obtiene los terminales disponibles para consultar</summary>
        /// <returns>DataTable con resultados</returns>
        DataTable GetTerminales();

        bool EnviosExisteDocumento(string tcEmpresa, string numero);

        void SetIncidencia(bool valor, Incidencia incidencia);

        bool InsertRegistroD_Fenvnver(Envios oEnvios, int estado, string outputFilename);

        bool ActualizarFechaEnC_Envnver(Envios oEnvios);

        bool ActualizarEstadoC_Envnver(Envios oEnvios, int estado);

        bool ActualizarIncidenciaC_Envnver(Envios oEnvios, string incidencias);

        bool ActualizarIncidenciaD_Fenvnver(Envios envios, string motivo);

        /// <summary>
        /// Takes both the response file name and the csv in one call, whereas the estvericert side
        /// sets these through separate methods.
        /// </summary>
        bool ActualizarXMLRespD_Fenvnver(Envios envios, string outputFilenameResp, string csv);

        bool ActualizarEstadoD_Fenvnver(Envios envios, int estado);

        bool ActualizarEstadoD_Envnver(EnvioPendiente docPendiente, int estado);

        bool ActualizarIncidenciaD_Envnver(EnvioPendiente docPendiente, string motivo);

        int ObtenerLineaD_Fenvnver(Envios envios);

        bool EsTipoIvaDevIsPara303(string codigoTipoIva);

        EventosDTO UltimoEventoDelTipoPasado(string tipoevento, string terminal, string guid_emp);

        /// <summary>
        /// Takes the same three keys as UltimoEventoDelTipoPasado but returns a DataTable of rows
        /// instead of one EventosDTO.
        /// </summary>
        DataTable todosLosTiposEventosYSumaAPartirUltimoEventoDelTipoPasado(string tipoevento, string terminal, string guid_emp);

        /// <summary>
        /// Obtiene el primer registro de Estvericert (Obviando los posibles registros con accion 0 o 1) 
        /// </summary>
        /// <returns></returns>
        EstvericerDTO ObtenerPrimerRegistroEstvericert(string empresa, string ejercicio = "", int sistema = 0, DateTime? fechaDesde = null, string husoHora = "");

        /// <summary>
        /// Obtiene el último registro de Estvericert (Obviando los posibles registros con accion 0 o 1) 
        /// </summary>
        /// <returns></returns>
        EstvericerDTO ObtenerUltimoRegistroEstvericert(string empresa, string ejercicio = "", int sistema = 0, DateTime? fechaDesde = null, string husoHora = "");

        /// <summary>
        /// Shares the optional filters of the first and last record lookups, adds TiposReg (null by
        /// default), and returns a single DataRow.
        /// </summary>
        DataRow NumeroDeRegistrosFacturacionGeneradosYsumaImportes(string empresa, string ejercicio = "", int sistema = 0, DateTime? fechaDesde = null, string husoHora = "", int[] TiposReg = null);

        EstvericerDTO ObtenerRegistroEstvericert_Guid_id(string guid_id);

        /// <summary>
        /// Takes the same inputs, a parameter list plus a where fragment, as the List overload
        /// below; this one returns a DataTable.
        /// </summary>
        DataTable ObtenerRegistroFacturasModocert(List<IQueryParams> toParams, string tcWhere);

        List<RegistroModocertDTO> ObtenerRegistroFacturasModocertList(List<IQueryParams> toParams, string tcWhere);

        // METODOS PARA GESTIONAR LA RECTIFICACION
        DataTable ObtenerModifDocuCertifVerifactu(TipoDocumentoCertificar teTipoDocumento, List<IQueryParams> toParams, string tcWhere);

        bool InsertarRegistroModoCert(RegistroModocertDTO registro);

        /// <summary>
        /// Each value comes paired with a tlActualizar flag of the same suffix, so nif, name and
        /// country are passed independently in one call.
        /// </summary>
        bool ModifDocuCertifVerifactuUpdateNifNombrePaisContado(string tcFactura, bool tlActualizarNif, string tcNif, bool tlActualizarNombre, string tcNombre, bool tlActualizarPais, string tcPais);

        bool ModifDocuCertifVerifactuUpdateDescripFactura(string tcFactura, string tcDescripcionFactura);

        bool ModifDocuCertifVerifactuUpdateDescripcionTicket(string tcNumero, string tcLetra, string tcDescripcionTicket);

        bool ModifDocuCertifVerifactuUpdateAcuerdos(string tcFactura, bool tlActualizarAcuerdoFacturacion, string tcAcuerdoFacturacion, bool tlActualizarAcuerdoSistema, string tcAcuerdoSistemaInformatico);

        bool ModifDocuCertifVerifactuUpdateMotivoRectificacion(string tcFactura, string tcMotivoRectificacion);

        bool ModifDocuCertifVerifactuUpdateCausaOperacionNoSujeta(string tcFactura, string tcCausaOperacionNoSujeta);

        bool ModifDocuCertifVerifactuUpdateCausaOperacionExenta(string tcFactura, int tnCausaOperacionExenta, string tcCausaOperacionExenta);

        /// <summary>
        /// Uses the same flag-plus-value pairing as the client update, here for company legal name,
        /// name and NIF.
        /// </summary>
        bool ModifDocuCertifVerifactuUpdateRazonSocNombreNifEmpresa(bool tlActualizarRazonSocialEmpresa, string tcRazonSocialEmpresa, bool tlActualizarNombreEmpresa, string tcNombreEmpresa, bool tlActualizarNifEmpresa, string tcNifEmpresa);

        /// <summary>
        /// Loads into the given ModoCertDTO instead of returning one, so the result reaches the
        /// caller only if ModoCertDTO is a reference type.
        /// </summary>
        bool ModifDocuCertifVerifactuCargarRegistroModoCert(int tnTipoDocumento, string tcEjercicio, string tcEmpresa, string tcNumero, string tcLetra, int tnModificado, ModoCertDTO toRegModoCert);

        bool ModifDocuCertifVerifactuInsertarActualizarRegistroModoCert(ModoCertDTO toRegModoCert);

        /// <summary>
        /// Takes the same five document keys that ModifDocuCertifVerifactuEliminarRegistroModoCert
        /// takes, minus the modification number, and returns an int.
        /// </summary>
        int ModifDocuCertifVerifactuObtenerMaxRegModoCert(int tnTipoDocumento, string tcEjercicio, string tcEmpresa, string tcNumero, string tcLetra);

        /// <summary>
        /// The two overloads differ only in the document object, obveVanFRA or obveVanTPV. tnLinea
        /// and tcMensajeError are out parameters, so the implementation must assign both on every
        /// normal return and the caller's variables need no prior value.
        /// </summary>
        bool ModifDocuCertifVerifactuCrearRegistroEstVericer(obveVanFRA toFactura, ModoCertDTO toObjModoCertDTO, string tcAcuerdoFacturacion, string tcAcuerdoSistema, string tcNifEmp, DatosDevueltosCertificacionVerifactu toDatosDevueltosCertifModifFraVerifactu, out int tnLinea, out string tcMensajeError);

        bool ModifDocuCertifVerifactuCrearRegistroEstVericer(obveVanTPV toTicket, ModoCertDTO toObjModoCertDTO, string tcAcuerdoFacturacion, string tcAcuerdoSistema, string tcNifEmp, DatosDevueltosCertificacionVerifactu toDatosDevueltosCertifModifFraVerifactu, out int tnLinea, out string tcMensajeError);

        bool ModifDocuCertifVerifactuActualizarRegistroFcFactuven(string tcEjercicio, string tcEmpresa, string tcFactura, out string tcMensajeError);

        bool ModifDocuCertifVerifactuActualizarRegistroFcTickets(string tcEjercicio, string tcEmpresa, string tcNumero, string tcLetra, out string tcMensajeError);

        bool ModifDocuCertifVerifactuEliminarRegistroModoCert(int tnTipoDocumento, string tcEjercicio, string tcEmpresa, string tcNumero, string tcLetra, int tnModificacion);

        /// <summary>
        /// Deletion needs the document keys, tcId_Fc and an int line number of the same kind as the
        /// tnLinea output of the creation overloads.
        /// </summary>
        bool ModifDocuCertifVerifactuEliminarRegistroEstVeriCer(string tcEjercicio, string tcEmpresa, string tcNumero, string tcLetra, string tcId_Fc, int tnLineaEstVericer);

        bool EsUnaSerieCertificable(string serie);

        #region AUTOFACTURAS

        /// <summary>
        /// tlCertificable travels alongside the purchase invoice, and any error text comes back
        /// through out tcMensajeError.
        /// </summary>
        bool AutoFactura_CrearRegistroAutoFactura(ewDocCompraFACTURA toFacturaCompra, bool tlCertificable, DatosDevueltosCertificacionVerifactu toDatosDevueltosCertifAutofactura, out string tcMensajeError);

        bool AutoFactura_CrearRegistroEstVericer(ewDocCompraFACTURA toFactura, DatosDevueltosCertificacionVerifactu toDatosDevueltosCertifAutofactura, out string tcMensajeError);

        bool AutoFactura_EliminarRegistroAutoFactura(string tcEjercicio, string tcEmpresa, string tcNumeroAutoFactura);

        #endregion

        /// <summary>
        /// Comprueba si hay datos en fcfactuven, anfactuven o modocert.
        /// </summary>
        /// <param name="codigoEmpresa"></param>
        /// <param name="tipoCert"></param>
        /// <param name="hayTbai"></param>
        /// <returns></returns>
        bool ExistenRegistrosEnFcfactuven(string codigoEmpresa, int tipoCert, ref bool hayTbai);

        /// <summary>
        /// hayTbai is a ref parameter in all three existence checks, so the caller must assign it
        /// before each call and any check may change it.
        /// </summary>
        bool ExistenRegistrosEnAnFactuven(string codigoEmpresa, int tipoCert, ref bool hayTbai);

        bool ExistenRegistrosEnModoCert(string codigoEmpresa, int tipoCert, ref bool hayTbai);

        bool EsFraAutofactura(string lcEmpresa, string lcFactura, string lcEjercicio);

        List<string> TerminalesConRegistrosCertificadosEnSistemaVerifactu(string tcEmpresa);

        /// <summary>
        /// The DataTable is an out parameter, so it is assigned by the implementation even when the
        /// bool result is false.
        /// </summary>
        bool ExisteFacturaCertificadaNoAnuladaEnviadaAceptadaEnTerminal(string tcTerminal, string tcEmpresa, out DataTable tdtDatosFactura);

        bool ExisteTicketCertificadoEnviadoAceptadoEnTerminal(string tcTerminal, string tcEmpresa, out DataTable tdtDatosTicket);

        bool ExistenRegistrosCertificacionCualquierTerminalPendientesEnvio(string tcEmpresa);

        #region LECTURA ENVIOS BAJA

        List<string> ObtenerTodosTerminales();

        /// <summary>
        /// fecha is required, while fechabaja is nullable and may be passed as null.
        /// </summary>
        bool InsertarRegistroEnviosBaja(string usuario, string empresa, string terminal, int estado, int estadoadm, DateTime fecha, DateTime? fechabaja);

        bool ExisteRegistroEnviosBaja(string empresa, string terminal);

        List<EnviosBajaDTO> ObtenerEnviosBajaList(string tcEmpresa);

        bool EnviosBajaEliminar(string tcEmpresa);

        /// <summary>
        /// Returns DateTime?, so callers must handle a null result.
        /// </summary>
        DateTime? ObtenerFecBajave(String tcEmpresa);

        string ObtenerDescfacCAlbven(String tcEmpresa, String tcFactura);

        string ObtenerDescfacCAlbvenTickets(string empresa, string numero, string letra);

        bool ActualizarEstadosEnviosBaja(int estadoenv, int estadoadm);

        bool ActualizarEstadosEnEstvericert(string guidFc, int estado, int estadoAdm);

        #endregion

        #region Registro de facturación

        /// <summary>
        /// terminal is optional, and the active tab index is passed along with the company, date
        /// range and state filters.
        /// </summary>
        DataTable ObtenerDatosRegFactu(string empresa, DateTime dFechaIni, DateTime dFechaFin, int estado, int indicePestanaActiva, string terminal = "");

        #endregion

    }
} // namespace
