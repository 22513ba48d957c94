#region

using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Baja;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Alta;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Consulta;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Entities.ValidarNif;
using CallaBex.SII.Interfaces.Services;
using System.Runtime.InteropServices;
#endregion


namespace CallaBex.SII.Interfaces.V_1_1.Services
{
    using Entities.OperacionTributaria.CobrosMetalico.Alta;
    using Entities.OperacionTributaria.CobrosMetalico.Alta.Respuesta;
    using Entities.OperacionTributaria.CobrosMetalico.Baja;
    using Entities.OperacionTributaria.CobrosMetalico.Baja.Respuesta;
    using Entities.OperacionTributaria.CobrosMetalico.Consulta;
    using Entities.OperacionTributaria.CobrosMetalico.Consulta.Respuesta;
    using CallaBex.SII.Interfaces.Services;



    /// <summary>
    /// Servicios SOAP de SII - Versión 1.1
    /// Servicios Facturación
    /// <para>Permite configurar el certificado que firma las peticiones, busca en: </para>
    /// <para>- Certificación por huella digital</para>
    /// <para>- Fichero de certificación (PFX)</para>
    /// <br/>
    /// <para>Permite acceder a la actividad de:</para>
    /// <para>- Facturas emitidas</para>
    /// <para>- Facturas recibidas</para>
    /// <para>- Baja de facturas emitidas</para>
    /// <para>- Baja de facturas recibidas</para>
    /// <para>- Cobros</para>
    /// <para>- Pagos</para>
    /// <para>- etc...</para>
    /// <para></para>
    /// <para>Permite serializar/deserializar a XML las distintas entidades consultadas</para>
    /// <para>Provee de un motor de plugins para crear las entidades XmlSerializer y localiza el correcto en función de la entidad</para>
    /// <para></para>
    /// <para>Permite la traducción de cadenas a enums y enums a cadenas para utilizar en aplicaciones</para>
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface ISiiServicesV_1_1
    {

        #region Propiedades

        /// <summary>
        /// Será el nombre-cadena del certificado instalado en el equipo.
        /// </summary>
        string CertificationKey { get; set; }



        /// <summary>
        /// Shared serializer for the request and reply entities that this service handles.
        /// </summary>
        IXmlSerializerServices Serializer { get; }

        #endregion


        #region Métodos Inicialización

        /// <summary>
        /// Inicializa el certificado para la firma de la petición
        /// </summary>
        /// <param name="certificateKey">Nombre-cadena del certificado instalado en el equipo</param>
        void Initialize(string certificateKey);


        /// <summary>
        /// Inicializa los proxies que comunican con el servicio SOAP de SII
        /// </summary>
        /// <param name="certificationKey">Cadena de nombre del certificado</param>
        /// <param name="config">Configuración</param>
        void InitializeConfig(string certificationKey, ISiiConfig config);


        #endregion



        #region Facturas Emitidas


        /// <summary>
        /// Alta de facturas emitidas utilizando el mecanismo SOAP Xml
        /// </summary>
        /// <param name="altaFacturasEmitidas">Datos de la factura emitida</param>
        /// <returns>Objeto respuesta</returns>
        IRespuestaAltaFacturasEmitidas AltaFacturasEmitidas(IAltaFacturasEmitidas altaFacturasEmitidas);


        /// <summary>
        /// Alta de facturas recibidas utilizando el mecanismo SOAP Xml
        /// </summary>
        /// <param name="altaFacturasRecibidas">Datos de la factura recibida</param>
        /// <returns>Objeto respuesta</returns>
        IRespuestaAltaFacturasRecibidas AltaFacturasRecibidas(IAltaFacturasRecibidas altaFacturasRecibidas);


        /// <summary>
        /// Baja de facturas emitidas utilizando el mecanismo SOAP Xml
        /// </summary>
        /// <param name="bajaFacturasEmitidas">Datos de la factura emitida</param>
        /// <returns>Objeto respuesta</returns>
        IRespuestaBajaFacturasEmitidas BajaFacturasEmitidas(IBajaFacturasEmitidas bajaFacturasEmitidas);


        /// <summary>
        /// Baja de facturas recibidas utilizando el mecanismo SOAP Xml
        /// </summary>
        /// <param name="bajaFacturasRecibidas">Datos de la factura recibida</param>
        /// <returns>Objeto respuesta</returns>
        IRespuestaBajaFacturasRecibidas BajaFacturasRecibidas(IBajaFacturasRecibidas bajaFacturasRecibidas);


        /// <summary>
        /// Consulta de facturas emitidas utilizando el mecanismo SOAP Xml
        /// </summary>
        /// <param name="consultaFacturas">Datos de la factura emitida</param>
        /// <returns>Objeto respuesta</returns>
        IRespuestaConsultaFacturasEmitidas ConsultaFacturasEmitidas(IConsultaFacturasEmitidas consultaFacturas);

        /// <summary>
        /// Consulta de facturas recibidas utilizando el mecanismo SOAP Xml
        /// </summary>
        /// <param name="consultaFacturas">Datos de la factura recibida</param>
        /// <returns>Objeto respuesta</returns>
        IRespuestaConsultaFacturasRecibidas ConsultaFacturasRecibidas(IConsultaFacturasRecibidas consultaFacturas);

  
        /// <summary>
        /// <para>Creación del objeto de alta de facturas emitidas</para>
        /// <para>Este método lo deben utilizar las aplicaciones que se integren con el SII</para>
        /// </summary>
        /// <returns>Devuelve el objeto a utilizar en el método AltaFacturasEmitidas</returns>
        IAltaFacturasEmitidas CreateAltaFacturasEmitidas();

        /// <summary>
        /// <para>Creación del objeto de baja de facturas emitidas</para>
        /// <para>Este método lo deben utilizar las aplicaciones que se integren con el SII</para>
        /// </summary>
        /// <returns>Devuelve el objeto a utilizar en el método BajaFacturasEmitidas</returns>
        IBajaFacturasEmitidas CreateBajaFacturasEmitidas();

        /// <summary>
        /// <para>Creación del objeto de la constulta de facturas emitidas</para>
        /// <para>Este método lo deben utilizar las aplicaciones que se integren con el SII</para>
        /// </summary>
        /// <returns>Devuelve el objeto a utilizar en el método ConsultaFacturasEmitidas</returns>
        IConsultaFacturasEmitidas CreateConsultaFacturasEmitidas();

        /// <summary>
        /// <para>Creación del objeto de alta de facturas recibidas</para>
        /// <para>Este método lo deben utilizar las aplicaciones que se integren con el SII</para>
        /// </summary>
        /// <returns>Devuelve el objeto a utilizar en el método AltaFacturasRecibidas</returns>
        IAltaFacturasRecibidas CreateAltaFacturasRecibidas();

        /// <summary>
        /// <para>Creación del objeto de baja de facturas recibidas</para>
        /// <para>Este método lo deben utilizar las aplicaciones que se integren con el SII</para>
        /// </summary>
        /// <returns>Devuelve el objeto a utilizar en el método BajaFacturasRecibidas</returns>
        IBajaFacturasRecibidas CreateBajaFacturasRecibidas();

        /// <summary>
        /// <para>Creación del objeto de la consulta de facturas recibidas</para>
        /// <para>Este método lo deben utilizar las aplicaciones que se integren con el SII</para>
        /// </summary>
        /// <returns>Devuelve el objeto a utilizar en el método ConsultaFacturasRecibidas</returns>
        IConsultaFacturasRecibidas CreateConsultaFacturasRecibidas();
        #endregion


        #region Utilidades

        /// <summary>
        /// Transforma cadenas a enums
        /// </summary>
        IEnumParser EnumParser { get; }


        /// <summary>
        /// Creates a configuration object to fill in and pass to InitializeConfig or
        /// InitializeConfigCertificationFile.
        /// </summary>
        ISiiConfig CreateConfig();

        #endregion

        #region "Cobros Emitidos"

        /// <summary>
        /// Sends a collections record and returns a typed reply instead of raw Xml; the argument
        /// should come from CreateAltaCobrosEmitidas.
        /// </summary>
        IRespuestaCobrosEmitidas AltaCobrosEmitidas(ICobrosEmitidas altaCobrosEmitidas);
        /// <summary>
        /// Typed query for collections already filed; the argument should come from
        /// CreateConsultaCobrosEmitidas.
        /// </summary>
        IRespuestaConsultaCobrosEmitidas ConsultaCobrosEmitidas(IConsultaCobrosEmitidas consultaCobros);

        /// <summary>
        /// Factories for the collections requests accepted by the two methods above.
        /// </summary>
        IConsultaCobrosEmitidas CreateConsultaCobrosEmitidas();
        ICobrosEmitidas CreateAltaCobrosEmitidas();
        #endregion

        #region "Pagos Recibidos"

        /// <summary>
        /// Sends a payments record and returns a typed reply; the argument should come from
        /// CreateAltaPagosRecibidas.
        /// </summary>
        IRespuestaPagosRecibidas AltaPagosRecibidas(IPagosRecibidas altaPagosRecibidas);
        /// <summary>
        /// Although the parameter is named consultaCobros, it takes a payments query.
        /// </summary>
        IRespuestaConsultaPagosRecibidas ConsultaPagosRecibidas(IConsultaPagosRecibidas consultaCobros);

        /// <summary>
        /// Factories for the payments requests accepted by the two methods above.
        /// </summary>
        IConsultaPagosRecibidas CreateConsultaPagosRecibidas();
        IPagosRecibidas CreateAltaPagosRecibidas();
        #endregion



        #region Intracomunitarias



        /// <summary>
        /// Typed counterpart of AltaIntracomunitariasXmlSoap; the argument should come from
        /// CreateAltaIntracomunitarias.
        /// </summary>
        IRespuestaAltaIntracomunitarias AltaIntracomunitarias(IAltaIntracomunitarias altaIntracomunitarias);

        /// <summary>
        /// Typed cancellation of intra-community operations; the argument should come from
        /// CreateBajaIntracomunitarias.
        /// </summary>
        IRespuestaBajaIntracomunitarias BajaIntracomunitarias(IBajaIntracomunitarias bajaIntracomunitarias);

        /// <summary>
        /// Consulta de Intracomunitarias utilizando el mecanismo SOAP Xml
        /// </summary>
        /// <param name="consultaIntracomunitarias">Datos de la consulta</param>
        /// <returns>Objeto respuesta</returns>
        IRespuestaConsultaIntracomunitarias ConsultaIntracomunitarias(IConsultaIntracomunitarias consultaIntracomunitarias);

        /// <summary>
        /// <para>Creación del objeto de alta de operaciones intracomunitarias</para>
        /// <para>Este método lo deben utilizar las aplicaciones que se integren con el SII</para>
        /// </summary>
        /// <returns>Devuelve el objeto a utilizar en el método AltaIntracomunitarias</returns>
        IAltaIntracomunitarias CreateAltaIntracomunitarias();

        /// <summary>
        /// Gives the object passed to BajaIntracomunitarias.
        /// </summary>
        IBajaIntracomunitarias CreateBajaIntracomunitarias();
        /// <summary>
        /// Gives the object passed to ConsultaIntracomunitarias.
        /// </summary>
        IConsultaIntracomunitarias CreateConsultaIntracomunitarias();

        #endregion


        #region Validar Nif
        /// <summary>
        /// Validar Nif
        /// </summary>
        /// <param name="checkNif">Nif a validar</param>
        /// <returns>Respuesta de la validación</returns>
        INIFResult ValidarNif(INIF checkNif);

        /// <summary>
        /// Para generar un xml de petición de validar Nif
        /// </summary>
        /// <returns>Nif para validar</returns>
        INIF CreateNif();
        #endregion

        #region Inicializar Fichero certificado

        /// <summary>
        /// Inicializa el certificado para la firma de la petición
        /// </summary>
        /// <param name="certificationFile">Path fichero de certificación</param>
        /// <param name="certificationPassword">Clave del fichero</param>
        void InitializeCertificationFile(string certificationFile, string certificationPassword);

        /// <summary>
        /// Inicializa los proxies que comunican con el servicio SOAP de SII
        /// </summary>
        /// <param name="certificationFile">Path fichero de certificación</param>
        /// <param name="certificationPassword">Clave del fichero</param>
        /// <param name="config">Configuración</param>
        void InitializeConfigCertificationFile(string certificationFile, string certificationPassword, ISiiConfig config);

        /// <summary>
        /// Obtiene y establece el path del fichero de certificación
        /// </summary>
        string CertificationFile { get; set; }


        /// <summary>
        /// Obtiene o establece la clave del fichero de certificación
        /// </summary>
        string CertificationPassword { get; set; }


        #endregion


        #region Cobros en Metalico
        /// <summary>
        /// Sends cash collections records and returns a typed reply; the argument should come from
        /// CreateAltaCobrosMetalicos.
        /// </summary>
        IRespuestaAltaCobrosMetalicos AltaCobrosMetalicos(IAltaCobrosMetalicos altaCobrosMetalicoses);

        /// <summary>
        /// Cancels cash collections records that were filed before.
        /// </summary>
        IRespuestaBajaCobrosMetalicos BajaCobrosMetalicos(IBajaCobrosMetalicos bajaCobrosMetalicoses);

        /// <summary>
        /// Typed query of cash collections records.
        /// </summary>
        IRespuestaConsultaCobrosMetalicos ConsultaCobrosMetalicos(IConsultaCobrosMetalicos consultaCobrosMetalicos);

        /// <summary>
        /// Factories for the request objects that the three cash collection methods above accept.
        /// </summary>
        IAltaCobrosMetalicos CreateAltaCobrosMetalicos();
        IBajaCobrosMetalicos CreateBajaCobrosMetalicos();
        IConsultaCobrosMetalicos CreateConsultaCobrosMetalicos();

        #endregion


        #region Bienes Inversion

        /// <summary>
        /// Sends investment goods records and returns a typed reply; the argument should come from
        /// CreateAltaBienesInversion.
        /// </summary>
        IRespuestaAltaBienesInversion AltaBienesInversion(IAltaBienesInversion altaBienesInversiones);

        /// <summary>
        /// Cancels investment goods records that were filed before.
        /// </summary>
        IRespuestaBajaBienesInversion BajaBienesInversion(IBajaBienesInversion bajaBienesInversiones);

        /// <summary>
        /// Typed query of investment goods records.
        /// </summary>
        IRespuestaConsultaBienesInversion ConsultaBienesInversion(IConsultaBienesInversion consultaBienesInversion);


        /// <summary>
        /// Factories for the alta and baja requests of investment goods.
        /// </summary>
        IAltaBienesInversion CreateAltaBienesInversion();
        IBajaBienesInversion CreateBajaBienesInversion();

        /// <summary>
        /// Gives the object passed to ConsultaBienesInversion.
        /// </summary>
        IConsultaBienesInversion CreateConsultaBienesInversion();

        #endregion

        #region Agencias de Viajes
        /// <summary>
        /// Sends travel agency records and returns a typed reply; the argument should come from
        /// CreateAltaAgenciasViajes.
        /// </summary>
        IRespuestaAltaAgenciasViajes AltaAgenciasViajes(IAltaAgenciasViajes altaAgenciasViajeses);

        /// <summary>
        /// Cancels travel agency records that were filed before.
        /// </summary>
        IRespuestaBajaAgenciasViajes BajaAgenciasViajes(IBajaAgenciasViajes bajaAgenciasViajeses);

        /// <summary>
        /// Typed query of travel agency records.
        /// </summary>
        IRespuestaConsultaAgenciasViajes ConsultaAgenciasViajes(IConsultaAgenciasViajes consultaAgenciasViajes);

        /// <summary>
        /// Factories for the request objects that the travel agency methods above accept.
        /// </summary>
        IAltaAgenciasViajes CreateAltaAgenciasViajes();
        IBajaAgenciasViajes CreateBajaAgenciasViajes();
        IConsultaAgenciasViajes CreateConsultaAgenciasViajes();

        #endregion

        #region Operaciones con Seguros Privados


        /// <summary>
        /// Sends private insurance operations and returns a typed reply; the argument should come
        /// from CreateAltaOperacionesSeguros.
        /// </summary>
        IRespuestaAltaOperacionesSeguros AltaOperacionesSeguros(IAltaOperacionesSeguros altaOperacionesSeguroses);

        /// <summary>
        /// Cancels insurance operations that were filed before.
        /// </summary>
        IRespuestaBajaOperacionesSeguros BajaOperacionesSeguros(IBajaOperacionesSeguros bajaOperacionesSeguroses);

        /// <summary>
        /// Typed query of insurance operations.
        /// </summary>
        IRespuestaConsultaOperacionesSeguros ConsultaOperacionesSeguros(IConsultaOperacionesSeguros consultaOperacionesSeguros);

        /// <summary>
        /// Factories for the request objects that the insurance operation methods above accept.
        /// </summary>
        IAltaOperacionesSeguros CreateAltaOperacionesSeguros();
        IBajaOperacionesSeguros CreateBajaOperacionesSeguros();
        IConsultaOperacionesSeguros CreateConsultaOperacionesSeguros();
        #endregion

        /// <summary>
        /// Hidden from COM because the plugin manager type is not exposed there; it can only be set
        /// from .NET code.
        /// </summary>
        [ComVisible(false)]
        IPluginManager PluginManager { get; set; }

        #region Inmuebles Adicionales

        /// <summary>
        /// Sends additional property records and returns a typed reply; this group has no baja
        /// operation.
        /// </summary>
        IRespuestaAltaInmueblesAdicionales AltaInmueblesAdicionales(IAltaInmueblesAdicionales altaInmueblesAdicionales);
        /// <summary>
        /// Although the parameter is named consultaCobros, it takes an additional property query.
        /// </summary>
        IRespuestaConsultaInmueblesAdicionales ConsultaInmueblesAdicionales(IConsultaInmueblesAdicionales consultaCobros);

        /// <summary>
        /// Factories for the alta and consulta requests of additional property.
        /// </summary>
        IAltaInmueblesAdicionales CreateAltaInmueblesAdicionales();
        IConsultaInmueblesAdicionales CreateConsultaInmueblesAdicionales();
        #endregion
    }
}
