#region

using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Baja;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta;
using CallaBex.SII.Interfaces.Services;
using System.Runtime.InteropServices;

#endregion


namespace CallaBex.SII.Interfaces.Services
{
    /// <summary>
    /// Dual interface so COM clients can call it either through the vtable or late-bound through
    /// IDispatch, which means member order and signatures are part of the binary contract and
    /// should not be reordered.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface ISiiServicesXmlSoap
    {
        /// <summary>
        /// Must be called before any send method, since the Xml Soap methods depend on the services
        /// it sets up.
        /// </summary>
        void Initialize();
        /// <summary>
        /// Alternative to Initialize that takes a configuration, normally one obtained from
        /// CreateConfig on this same interface.
        /// </summary>
        void InitializeConfig(ISiiConfig config);

        

        /// <summary>
        /// Alta de facturas emitidas 
        /// </summary>
        /// <param name="altaFacturasEmitidas">Factura emitida</param>
        /// <param name="path">path donde se generara el xml y la copia de la respuesta, si es null no se generara ninguno de los dos.</param>
        /// <returns>Respuesta, una cadena Xml con la respuesta, debe ser parseada</returns>
        string AltaFacturasEmitidasXmlSoap(IAltaFacturasEmitidas altaFacturasEmitidas, string path);
        /// <summary>
        /// Returns the raw reply as an Xml string that the caller must parse, as with the alta
        /// method above; a null path means neither the request nor the reply copy is written to
        /// disk.
        /// </summary>
        string BajaFacturasEmitidasXmlSoap(IBajaFacturasEmitidas bajaFacturasEmitidas, string path);
        string ConsultaFacturasEmitidasXmlSoap(IConsultaFacturasEmitidas consultaFacturas, string path);

        /// <summary>
        /// Same contract as the emitted invoices methods: the argument should come from the
        /// matching Create method, and the result is unparsed Xml.
        /// </summary>
        string BajaFacturasRecibidasXmlSoap(IBajaFacturasRecibidas bajaFacturasRecibidas, string path);
        string AltaFacturasRecibidasXmlSoap(IAltaFacturasRecibidas altaFacturasRecibidas, string path);
        string ConsultaFacturasRecibidasXmlSoap(IConsultaFacturasRecibidas consultaFacturas, string path);

        /// <summary>
        /// The parameter type is fully qualified so it cannot be confused with a same-named type
        /// from another imported namespace.
        /// </summary>
        string AltaCobrosEmitidasXmlSoap(Entities.PagosCobros.CobrosEmitidas.Alta.ICobrosEmitidas altaCobrosEmitidas, string path);
        string ConsultaCobrosEmitidasXmlSoap(Entities.PagosCobros.CobrosEmitidas.Consulta.IConsultaCobrosEmitidas consultaCobros, string path);

        string AltaPagosRecibidasXmlSoap(Entities.PagosCobros.PagosRecibidas.Alta.IPagosRecibidas altaPagosRecibidas, string path);
        /// <summary>
        /// Although the parameter is named consultaCobros, it takes a payments query object, not a
        /// collections one.
        /// </summary>
        string ConsultaPagosRecibidasXmlSoap(Entities.PagosCobros.PagosRecibidas.Consulta.IConsultaPagosRecibidas consultaCobros, string path);

        /// <summary>
        /// Follows the same path rule: when path is null, no request or reply file is generated.
        /// </summary>
        string AltaIntracomunitariasXmlSoap(IAltaIntracomunitarias altaIntracomunitarias, string path);
        string BajaIntracomunitariasXmlSoap(IBajaIntracomunitarias bajaIntracomunitarias, string path);
        string ConsultaIntracomunitariasXmlSoap(IConsultaIntracomunitarias consultaIntracomunitarias, string path);

       

       

        #region Métodos Crear

        /// <summary>
        /// <para>Creación del objeto de alta de facturas emitidas</para>
        /// <para>Este método lo deben utilizar las aplicaciones que se integren con el SII</para>
        /// </summary>
        /// <returns>Devuelve el objeto a utilizar en el método AltaFacturasEmitidasXmlSoap</returns>
        Entities.Factura.FacturasEmitidas.Alta.IAltaFacturasEmitidas CreateAltaFacturasEmitidas();

        /// <summary>
        /// <para>Creación del objeto de baja de facturas emitidas</para>
        /// <para>Este método lo deben utilizar las aplicaciones que se integren con el SII</para>
        /// </summary>
        /// <returns>Devuelve el objeto a utilizar en el método BajaFacturasEmitidasXmlSoap</returns>
        Entities.Factura.FacturasEmitidas.Baja.IBajaFacturasEmitidas CreateBajaFacturasEmitidas();

        /// <summary>
        /// <para>Creación del objeto de la constulta de facturas emitidas</para>
        /// <para>Este método lo deben utilizar las aplicaciones que se integren con el SII</para>
        /// </summary>
        /// <returns>Devuelve el objeto a utilizar en el método ConsultaFacturasEmitidasXmlSoap</returns>
        Entities.Factura.IConsultaFacturasEmitidas CreateConsultaFacturasEmitidas();



        /// <summary>
        /// <para>Creación del objeto de alta de facturas recibidas</para>
        /// <para>Este método lo deben utilizar las aplicaciones que se integren con el SII</para>
        /// </summary>
        /// <returns>Devuelve el objeto a utilizar en el método AltaFacturasRecibidasXmlSoap</returns>
        Entities.Factura.FacturasRecibidas.Alta.IAltaFacturasRecibidas CreateAltaFacturasRecibidas();

        /// <summary>
        /// Gives the object passed to BajaFacturasRecibidasXmlSoap; request objects should come
        /// from these factories and not be built directly.
        /// </summary>
        Entities.Factura.FacturasRecibidas.Baja.IBajaFacturasRecibidas CreateBajaFacturasRecibidas();
        /// <summary>
        /// Gives the object passed to ConsultaFacturasRecibidasXmlSoap.
        /// </summary>
        Entities.Factura.IConsultaFacturasRecibidas CreateConsultaFacturasRecibidas();



        /// <summary>
        /// <para>Creación del objeto de la constulta de cobros emitidos</para>
        /// <para>Este método lo deben utilizar las aplicaciones que se integren con el SII</para>
        /// </summary>
        /// <returns>Devuelve el objeto a utilizar en el método ConsultaCobrosEmitidasXmlSoap</returns>
        Entities.PagosCobros.CobrosEmitidas.Consulta.IConsultaCobrosEmitidas CreateConsultaCobrosEmitidas();

        /// <summary>
        /// <para>Creación del objeto de alta de cobros emitidos</para>
        /// <para>Este método lo deben utilizar las aplicaciones que se integren con el SII</para>
        /// </summary>
        /// <returns>Devuelve el objeto a utilizar en el método AltaCobrosEmitidasXmlSoap</returns>
        Entities.PagosCobros.CobrosEmitidas.Alta.ICobrosEmitidas CreateAltaCobrosEmitidas();



        /// <summary>
        /// <para>Creación del objeto de la constulta de pagos recibidos</para>
        /// <para>Este método lo deben utilizar las aplicaciones que se integren con el SII</para>
        /// </summary>
        /// <returns>Devuelve el objeto a utilizar en el método ConsultaPagosRecibidasXmlSoap</returns>
        Entities.PagosCobros.PagosRecibidas.Consulta.IConsultaPagosRecibidas CreateConsultaPagosRecibidas();

        /// <summary>
        /// <para>Creación del objeto de alta de pagos recibidos</para>
        /// <para>Este método lo deben utilizar las aplicaciones que se integren con el SII</para>
        /// </summary>
        /// <returns>Devuelve el objeto a utilizar en el método AltaPagosRecibidasXmlSoap</returns>
        Entities.PagosCobros.PagosRecibidas.Alta.IPagosRecibidas CreateAltaPagosRecibidas();

        



        /// <summary>
        /// <para>Creación del objeto de alta de operaciones intracomunitarias</para>
        /// <para>Este método lo deben utilizar las aplicaciones que se integren con el SII</para>
        /// </summary>
        /// <returns>Devuelve el objeto a utilizar en el método AltaIntracomunitariasXmlSoap</returns>
        Entities.Intracomunitarias.Alta.IAltaIntracomunitarias CreateAltaIntracomunitarias();

        /// <summary>
        /// Gives the object passed to BajaIntracomunitariasXmlSoap.
        /// </summary>
        Entities.Intracomunitarias.Baja.IBajaIntracomunitarias CreateBajaIntracomunitarias();
        /// <summary>
        /// Gives the object passed to ConsultaIntracomunitariasXmlSoap.
        /// </summary>
        Entities.Intracomunitarias.Consulta.IConsultaIntracomunitarias CreateConsultaIntracomunitarias();

        #endregion

        #region Propiedades

        /// <summary>
        /// Serializer for turning request and reply entities into Xml and back; the serializers an
        /// entity needs have to be registered first.
        /// </summary>
        IXmlSerializerServices Serializer { get; }
        /// <summary>
        /// Converts strings to enums and enums to strings for callers that can only pass text
        /// across COM.
        /// </summary>
        IEnumParser EnumParser { get; } // Clase que transforma cadenas a enums

        /// <summary>
        /// Creates a configuration object to fill in and then hand to InitializeConfig.
        /// </summary>
        ISiiConfig CreateConfig();
        #endregion



        #region Cobros Metalicos

        /// <summary>
        /// Like every XmlSoap method here, it returns the reply as unparsed Xml text, and a null
        /// path turns off writing files.
        /// </summary>
        string AltaCobrosMetalicosXmlSoap(IAltaCobrosMetalicos altaCobrosMetalicoses, string path);
        string BajaCobrosMetalicosXmlSoap(IBajaCobrosMetalicos bajaCobrosMetalicoses, string path);
        /// <summary>
        /// Although the parameter is named consultaFacturas, it takes a cash collections query.
        /// </summary>
        string ConsultaCobrosMetalicosXmlSoap(IConsultaCobrosMetalicos consultaFacturas, string path);

        /// <summary>
        /// Factories for the request objects that the three cash collection methods above accept.
        /// </summary>
        IAltaCobrosMetalicos CreateAltaCobrosMetalicos();
        IBajaCobrosMetalicos CreateBajaCobrosMetalicos();
        IConsultaCobrosMetalicos CreateConsultaCobrosMetalicos();

        #endregion

        #region Bienes Inversion

        /// <summary>
        /// Same contract as the other XmlSoap methods: an object from the Create factory goes in,
        /// raw Xml comes out, and a null path means no files are written.
        /// </summary>
        string AltaBienesInversionXmlSoap(IAltaBienesInversion altaBienesInversiones, string path);
        string BajaBienesInversionXmlSoap(IBajaBienesInversion bajaBienesInversiones, string path);
        /// <summary>
        /// Although the parameter is named consultaFacturas, it takes an investment goods query.
        /// </summary>
        string ConsultaBienesInversionXmlSoap(IConsultaBienesInversion consultaFacturas, string path);
        /// <summary>
        /// Factories for the request objects that the investment goods methods above accept.
        /// </summary>
        IAltaBienesInversion CreateAltaBienesInversion();
        IBajaBienesInversion CreateBajaBienesInversion();
        IConsultaBienesInversion CreateConsultaBienesInversion();


        #endregion

        #region Agencias de Viajes

        /// <summary>
        /// Same contract as the other XmlSoap methods: raw Xml reply, and no files written when
        /// path is null.
        /// </summary>
        string AltaAgenciasViajesXmlSoap(IAltaAgenciasViajes altaAgenciasViajeses, string path);
        string BajaAgenciasViajesXmlSoap(IBajaAgenciasViajes bajaAgenciasViajeses, string path);
        /// <summary>
        /// Although the parameter is named consultaFacturas, it takes a travel agencies query.
        /// </summary>
        string ConsultaAgenciasViajesXmlSoap(IConsultaAgenciasViajes consultaFacturas, string path);

        /// <summary>
        /// Factories for the request objects that the travel agency methods above accept.
        /// </summary>
        IAltaAgenciasViajes CreateAltaAgenciasViajes();
        IBajaAgenciasViajes CreateBajaAgenciasViajes();
        IConsultaAgenciasViajes CreateConsultaAgenciasViajes();

        #endregion

        #region Operaciones con Seguros Privados



        /// <summary>
        /// Same contract as the other XmlSoap methods: raw Xml reply, and no files written when
        /// path is null.
        /// </summary>
        string AltaOperacionesSegurosXmlSoap(IAltaOperacionesSeguros altaOperacionesSeguroses, string path);
        string BajaOperacionesSegurosXmlSoap(IBajaOperacionesSeguros bajaOperacionesSeguroses, string path);
        /// <summary>
        /// Although the parameter is named consultaFacturas, it takes an insurance operations
        /// query.
        /// </summary>
        string ConsultaOperacionesSegurosXmlSoap(IConsultaOperacionesSeguros consultaFacturas, string path);

        /// <summary>
        /// Factories for the request objects that the insurance operation methods above accept.
        /// </summary>
        IAltaOperacionesSeguros CreateAltaOperacionesSeguros();
        IBajaOperacionesSeguros CreateBajaOperacionesSeguros();
        IConsultaOperacionesSeguros CreateConsultaOperacionesSeguros();
        #endregion

        /// <summary>
        /// Hidden from COM because the plugin manager type is not exposed to COM callers; only .NET
        /// code can get or set it.
        /// </summary>
        [ComVisible(false)]
        IPluginManager PluginManager { get; set; }
    }
}
