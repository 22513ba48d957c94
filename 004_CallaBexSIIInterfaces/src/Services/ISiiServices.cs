using System;
using System.Runtime.InteropServices;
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
using CallaBex.SII.Interfaces.Repositories;

namespace CallaBex.SII.Interfaces.Services
{
    /// <summary>
    /// COM clients such as VB6 or scripting hosts consume this contract, and the dual interface
    /// lets them bind either through the vtable or late through IDispatch. Adding, removing or
    /// reordering members shifts the vtable slots and DISPIDs, which breaks clients compiled
    /// against the earlier layout, so new members should go at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISiiServices
    {
        #region Implementation

        /// <summary>
        /// Two ways of naming the certificate sit side by side here. One is a key for a certificate
        /// already installed, the other is a file path with its password. The Initialize and
        /// InitializeCertificationFile families set one pair or the other.
        /// </summary>
        string CertificationKey { get; set; }
        string CertificationFile { get; set; }
        string CertificationPassword { get; set; }

        /// <summary>
        /// These are read-only and stay visible to COM clients. A script can call EnumParser to
        /// turn schema strings into enum values, because it cannot build .NET enum types itself.
        /// </summary>
        IXmlSerializerServices Serializer { get; }
        IEnumParser EnumParser { get; }

        /// <summary>
        /// This member is hidden from COM because COM clients cannot marshal IPluginManager. It is
        /// set only from .NET code, and since the interface is dual it still takes up a vtable
        /// slot.
        /// </summary>
        [ComVisible(false)]
        IPluginManager PluginManager { get; set; }

        #endregion

        #region Methods to import

        /// <summary>
        /// Configura el servicio de SII enviandole la Key del certificado instalado
        /// </summary>
        /// <param name="certificateKey">Key del certificado</param>
        void Initialize(string certificateKey);

        /// <summary>
        /// Configura el servicio de SII enviandole la Key del certificado y la config
        /// </summary>
        /// <param name="certificationKey">Key del certificado</param>
        /// <param name="config">ISiiConfig</param>
        void InitializeConfig(string certificationKey, ISiiConfig config);

        /// <summary>
        /// Generates an empty object of IAltaFacturasEmitidas interface
        /// </summary>
        /// <returns>IAltaFacturasEmitidas</returns>
        IAltaFacturasEmitidas CreateAltaFacturasEmitidas();

        /// <summary>
        /// Generates an empty object of IBajaFacturasEmitidas interface
        /// </summary>
        /// <returns>IBajaFacturasEmitidas</returns>
        IBajaFacturasEmitidas CreateBajaFacturasEmitidas();

        /// <summary>
        /// Generates an empty object of IConsultaFacturasEmitidas interface
        /// </summary>
        /// <returns>IConsultaFacturasEmitidas</returns>
        IConsultaFacturasEmitidas CreateConsultaFacturasEmitidas();

        /// <summary>
        /// Generates an empty object of IAltaFacturasRecibidas interface
        /// </summary>
        /// <returns>IAltaFacturasRecibidas</returns>
        IAltaFacturasRecibidas CreateAltaFacturasRecibidas();

        /// <summary>
        /// Generates an empty object of IBajaFacturasRecibidas interface
        /// </summary>
        /// <returns>IBajaFacturasRecibidas</returns>
        IBajaFacturasRecibidas CreateBajaFacturasRecibidas();

        /// <summary>
        /// Generates an empty object of IConsultaFacturasRecibidas interface
        /// </summary>
        /// <returns>IConsultaFacturasRecibidas</returns>
        IConsultaFacturasRecibidas CreateConsultaFacturasRecibidas();

        /// <summary>
        /// Generates an empty object of ISiiConfig interface
        /// </summary>
        /// <returns>ISiiConfig</returns>
        ISiiConfig CreateConfig();


        
        /// <summary>
        /// Generates an empty object of ICobrosEmitidas interface
        /// </summary>
        /// <returns>ICobrosEmitidas</returns>
        ICobrosEmitidas CreateAltaCobrosEmitidas();

        /// <summary>
        /// Generates an empty object of IConsultaCobrosEmitidas interface
        /// </summary>
        /// <returns>IConsultaCobrosEmitidas</returns>
        IConsultaCobrosEmitidas CreateConsultaCobrosEmitidas();



        /// <summary>
        /// Generates an empty object of IPagosRecibidas interface
        /// </summary>
        /// <returns>IPagosRecibidas</returns>
        IPagosRecibidas CreateAltaPagosRecibidas();

        /// <summary>
        /// Generates an empty object of IConsultaPagosRecibidas interface
        /// </summary>
        /// <returns>IConsultaPagosRecibidas</returns>
        IConsultaPagosRecibidas CreateConsultaPagosRecibidas();



        /// <summary>
        /// Generates an empty object of IAltaIntracomunitarias interface
        /// </summary>
        /// <returns>IAltaIntracomunitarias</returns>
        IAltaIntracomunitarias CreateAltaIntracomunitarias();

        /// <summary>
        /// Generates an empty object of IBajaIntracomunitarias interface
        /// </summary>
        /// <returns>IBajaIntracomunitarias</returns>
        IBajaIntracomunitarias CreateBajaIntracomunitarias();

        /// <summary>
        /// Generates an empty object of IConsultaIntracomunitarias interface
        /// </summary>
        /// <returns>IConsultaIntracomunitarias</returns>
        IConsultaIntracomunitarias CreateConsultaIntracomunitarias();



        /// <summary>
        /// Generates an empty object of INIF interface
        /// </summary>
        /// <returns>INIF</returns>
        INIF CreateNif();
       
        /// <summary>
        /// Configura el servicio de SII enviandole la ruta del certificado y la contraseña
        /// </summary>
        /// <param name="certificationFile">ruta del certificado digital</param>
        /// <param name="certificationPassword">contraseña del certificado digital</param>
        void InitializeCertificationFile(String certificationFile, string certificationPassword);

        /// <summary>
        /// Configura el servicio de SII enviandole la ruta del certificado y la contraseña y config
        /// </summary>
        /// <param name="certificationFile">ruta del certificado digital</param>
        /// <param name="certificationPassword">contraseña del certificado digital</param>
        /// <param name="config">ISiiConfig</param>
        void InitializeConfigCertificationFile(string certificationFile, string certificationPassword, ISiiConfig config);


       
        /// <summary>
        /// Generates an empty object of IAltaCobrosMetalicos interface
        /// </summary>
        /// <returns>IAltaCobrosMetalicos</returns>
        IAltaCobrosMetalicos CreateAltaCobrosMetalicos();

        /// <summary>
        /// Generates an empty object of IBajaCobrosMetalicos interface
        /// </summary>
        /// <returns>IBajaCobrosMetalicos</returns>
        IBajaCobrosMetalicos CreateBajaCobrosMetalicos();

        /// <summary>
        /// Generates an empty object of IConsultaCobrosMetalicos interface
        /// </summary>
        /// <returns>IConsultaCobrosMetalicos</returns>
        IConsultaCobrosMetalicos CreateConsultaCobrosMetalicos();

        /// <summary>
        /// Generates an empty object of IAltaBienesInversion interface
        /// </summary>
        /// <returns>IAltaBienesInversion</returns>
        IAltaBienesInversion CreateAltaBienesInversion();

        /// <summary>
        /// Generates an empty object of IBajaBienesInversion interface
        /// </summary>
        /// <returns>IBajaBienesInversion</returns>
        IBajaBienesInversion CreateBajaBienesInversion();

        /// <summary>
        /// Generates an empty object of IConsultaBienesInversion interface
        /// </summary>
        /// <returns>IConsultaBienesInversion</returns>
        IConsultaBienesInversion CreateConsultaBienesInversion();

        /// <summary>
        /// Generates an empty object of IAltaAgenciasViajes interface
        /// </summary>
        /// <returns>IAltaAgenciasViajes</returns>
        IAltaAgenciasViajes CreateAltaAgenciasViajes();

        /// <summary>
        /// Generates an empty object of IBajaAgenciasViajes interface
        /// </summary>
        /// <returns>IBajaAgenciasViajes</returns>
        IBajaAgenciasViajes CreateBajaAgenciasViajes();

        /// <summary>
        /// Generates an empty object of IConsultaAgenciasViajes interface
        /// </summary>
        /// <returns>IConsultaAgenciasViajes</returns>
        IConsultaAgenciasViajes CreateConsultaAgenciasViajes();

        /// <summary>
        /// Generates an empty object of IAltaOperacionesSeguros interface
        /// </summary>
        /// <returns>IAltaOperacionesSeguros</returns>
        IAltaOperacionesSeguros CreateAltaOperacionesSeguros();

        /// <summary>
        /// Generates an empty object of IBajaOperacionesSeguros interface
        /// </summary>
        /// <returns>IBajaOperacionesSeguros</returns>
        IBajaOperacionesSeguros CreateBajaOperacionesSeguros();

        /// <summary>
        /// Generates an empty object of IConsultaOperacionesSeguros interface
        /// </summary>
        /// <returns>IConsultaOperacionesSeguros</returns>
        IConsultaOperacionesSeguros CreateConsultaOperacionesSeguros();
        #endregion

        #region Methods SII

        /// <summary>
        /// Solicitud de alta de las facturas emitidas por el titular del SII
        /// </summary>
        /// <param name="altaFacturasEmitidas">IAltaFacturasEmitidas</param>
        /// <returns>IRespuestaAltaFacturasEmitidas</returns>
        IRespuestaAltaFacturasEmitidas AltaFacturasEmitidas(IAltaFacturasEmitidas altaFacturasEmitidas);

        /// <summary>
        /// Solicitud de alta de las facturas recibidas por el titular del SII
        /// </summary>
        /// <param name="altaFacturasRecibidas">IAltaFacturasRecibidas</param>
        /// <returns>IRespuestaAltaFacturasRecibidas</returns>
        IRespuestaAltaFacturasRecibidas AltaFacturasRecibidas(IAltaFacturasRecibidas altaFacturasRecibidas);

        /// <summary>
        /// Solicitud de baja de las facturas emitidas por el titular del SII
        /// </summary>
        /// <param name="bajaFacturasEmitidas">IBajaFacturasEmitidas</param>
        /// <returns>IRespuestaBajaFacturasEmitidas</returns>
        IRespuestaBajaFacturasEmitidas BajaFacturasEmitidas(IBajaFacturasEmitidas bajaFacturasEmitidas);

        /// <summary>
        /// Solicitud de baja de las facturas recibidas por el titular del SII
        /// </summary>
        /// <param name="bajaFacturasRecibidas">IBajaFacturasRecibidas</param>
        /// <returns>IRespuestaBajaFacturasRecibidas</returns>
        IRespuestaBajaFacturasRecibidas BajaFacturasRecibidas(IBajaFacturasRecibidas bajaFacturasRecibidas);

        /// <summary>
        /// Consulta de las facturas emitidas por el titular del SII
        /// </summary>
        /// <param name="consultaFacturas">IConsultaFacturasEmitidas</param>
        /// <returns>IRespuestaConsultaFacturasEmitidas</returns>
        IRespuestaConsultaFacturasEmitidas ConsultaFacturasEmitidas(IConsultaFacturasEmitidas consultaFacturas);

        /// <summary>
        /// Consulta de las facturas recibidas por el titular del SII
        /// </summary>
        /// <param name="consultaFacturas">IConsultaFacturasRecibidas</param>
        /// <returns>IRespuestaConsultaFacturasRecibidas</returns>
        IRespuestaConsultaFacturasRecibidas ConsultaFacturasRecibidas(IConsultaFacturasRecibidas consultaFacturas);
        


        /// <summary>
        /// Solicitud de alta de los cobros de las facturas emitidas por el titular del SII
        /// </summary>
        /// <param name="altaCobrosEmitidas">ICobrosEmitidas</param>
        /// <returns>IRespuestaCobrosEmitidas</returns>
        IRespuestaCobrosEmitidas AltaCobrosEmitidas(ICobrosEmitidas altaCobrosEmitidas);

        /// <summary>
        /// Consulta de los cobros de las facturas emitidas por el titular del SII
        /// </summary>
        /// <param name="consultaCobros">IConsultaCobrosEmitidas</param>
        /// <returns>IRespuestaConsultaCobrosEmitidas</returns>
        IRespuestaConsultaCobrosEmitidas ConsultaCobrosEmitidas(IConsultaCobrosEmitidas consultaCobros);



        /// <summary>
        /// Solicitud de alta de los pagos de las facturas recibidas por el titular del SII
        /// </summary>
        /// <param name="altaPagosRecibidas">IPagosRecibidas</param>
        /// <returns>IRespuestaPagosRecibidas</returns>
        IRespuestaPagosRecibidas AltaPagosRecibidas(IPagosRecibidas altaPagosRecibidas);

        /// <summary>
        /// Consulta de los pagos de las facturas recibidas por el titular del SII
        /// </summary>
        /// <param name="consultaCobros">IConsultaPagosRecibidas</param>
        ///<returns>IRespuestaConsultaPagosRecibidas</returns>
        IRespuestaConsultaPagosRecibidas ConsultaPagosRecibidas(IConsultaPagosRecibidas consultaCobros);



        /// <summary>
        /// Solicitud de alta de las facturas intracomunitarias
        /// </summary>
        /// <param name="altaIntracomunitarias">IAltaIntracomunitarias</param>
        /// <returns>IRespuestaAltaIntracomunitarias</returns>
        IRespuestaAltaIntracomunitarias AltaIntracomunitarias(IAltaIntracomunitarias altaIntracomunitarias);

        /// <summary>
        /// Solicitud de baja de las facturas intracomunitarias
        /// </summary>
        /// <param name="bajaIntracomunitarias">IBajaIntracomunitarias</param>
        /// <returns>IRespuestaBajaIntracomunitarias</returns>
        IRespuestaBajaIntracomunitarias BajaIntracomunitarias(IBajaIntracomunitarias bajaIntracomunitarias);

        /// <summary>
        /// Consulta de las facturas intracomunitarias
        /// </summary>
        /// <param name="consultaIntracomunitarias">IConsultaIntracomunitarias</param>
        /// <returns>IRespuestaConsultaIntracomunitarias</returns>
        IRespuestaConsultaIntracomunitarias ConsultaIntracomunitarias(IConsultaIntracomunitarias consultaIntracomunitarias);


        /// <summary>
        /// Consulta del estado de un nif
        /// </summary>
        /// <param name="checkNif">INIF</param>
        /// <returns>INIFResult</returns>
        INIFResult ValidarNif(INIF checkNif);

        
        /// <summary>
        /// Solicitud de alta de cobros en metálico por el titular del SII
        /// </summary>
        /// <param name="altaCobrosMetalicoses">IAltaCobrosMetalicos</param>
        /// <returns>IRespuestaAltaCobrosMetalicos</returns>
        IRespuestaAltaCobrosMetalicos AltaCobrosMetalicos(IAltaCobrosMetalicos altaCobrosMetalicoses);

        /// <summary>
        /// Solicitud de baja de cobros en metálico por el titular del SII
        /// </summary>
        /// <param name="bajaCobrosMetalicoses">IBajaCobrosMetalicos</param>
        /// <returns>IRespuestaBajaCobrosMetalicos</returns>
        IRespuestaBajaCobrosMetalicos BajaCobrosMetalicos(IBajaCobrosMetalicos bajaCobrosMetalicoses);

        /// <summary>
        /// Consulta de los cobros en metálico por el titular del SII
        /// </summary>
        /// <param name="consultaCobrosMetalicos">IConsultaCobrosMetalicos</param>
        /// <returns>IRespuestaConsultaCobrosMetalicos</returns>
        IRespuestaConsultaCobrosMetalicos ConsultaCobrosMetalicos(IConsultaCobrosMetalicos consultaCobrosMetalicos);

        /// <summary>
        /// Solicitud de alta de bienes de inversión por el titular del SII
        /// </summary>
        /// <param name="altaBienesInversiones">IAltaBienesInversion</param>
        /// <returns>IRespuestaAltaBienesInversion</returns>
        IRespuestaAltaBienesInversion AltaBienesInversion(IAltaBienesInversion altaBienesInversiones);

        /// <summary>
        /// Solicitud de baja de bienes de inversión por el titular del SII
        /// </summary>
        /// <param name="bajaBienesInversiones">IBajaBienesInversion</param>
        /// <returns>IRespuestaBajaBienesInversion</returns>
        IRespuestaBajaBienesInversion BajaBienesInversion(IBajaBienesInversion bajaBienesInversiones);

        /// <summary>
        /// Solicitud de consulta de bienes de inversión por el titular del SII
        /// </summary>
        /// <param name="consultaBienesInversion">IConsultaBienesInversion</param>
        /// <returns>IRespuestaConsultaBienesInversion</returns>
        IRespuestaConsultaBienesInversion ConsultaBienesInversion(
            IConsultaBienesInversion consultaBienesInversion);

        /// <summary>
        /// Solicitud de alta de operaciones de agencias de viajes
        /// </summary>
        /// <param name="altaAgenciasViajes">IAltaAgenciasViajes</param>
        /// <returns>IRespuestaAltaAgenciasViajes</returns>
        IRespuestaAltaAgenciasViajes AltaAgenciasViajes(IAltaAgenciasViajes altaAgenciasViajes);

        /// <summary>
        /// Solicitud de baja de operaciones de agencias de viajes
        /// </summary>
        /// <param name="bajaAgenciasViajes">IBajaAgenciasViajes</param>
        /// <returns>IRespuestaBajaAgenciasViajes</returns>
        IRespuestaBajaAgenciasViajes BajaAgenciasViajes(IBajaAgenciasViajes bajaAgenciasViajes);

        /// <summary>
        /// Solicitud de consulta de operaciones de agencias de viajes
        /// </summary>
        /// <param name="consultaAgenciasViajes">IConsultaAgenciasViajes</param>
        /// <returns>IRespuestaConsultaAgenciasViajes</returns>
        IRespuestaConsultaAgenciasViajes ConsultaAgenciasViajes(
            IConsultaAgenciasViajes consultaAgenciasViajes);

        /// <summary>
        /// Solicitud de alta de operaciones de seguros
        /// </summary>
        /// <param name="altaOperacionesSeguros">IAltaOperacionesSeguros</param>
        /// <returns>IRespuestaAltaOperacionesSeguros</returns>
        IRespuestaAltaOperacionesSeguros AltaOperacionesSeguros(
            IAltaOperacionesSeguros altaOperacionesSeguros);

        /// <summary>
        /// Solicitud de baja de operaciones de seguros
        /// </summary>
        /// <param name="bajaOperacionesSeguros">IBajaOperacionesSeguros</param>
        /// <returns>IRespuestaBajaOperacionesSeguros</returns>
        IRespuestaBajaOperacionesSeguros BajaOperacionesSeguros(
            IBajaOperacionesSeguros bajaOperacionesSeguros);

        /// <summary>
        /// Solicitud de consulta de operaciones de seguros
        /// </summary>
        /// <param name="consultaOperacionesSeguros">IConsultaOperacionesSeguros</param>
        /// <returns>IRespuestaConsultaOperacionesSeguros</returns>
        IRespuestaConsultaOperacionesSeguros ConsultaOperacionesSeguros(
            IConsultaOperacionesSeguros consultaOperacionesSeguros);
        #endregion
    }
}
