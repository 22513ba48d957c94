using System.Runtime.InteropServices;
using System.Xml;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Baja;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Alta;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Consulta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta;

namespace CallaBex.SII.Interfaces.V_1_1.Services
{
    /// <summary>
    /// Interface for the XmlServices class.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISiiServicesXmlSoapV_1_1
    {
        /// <summary>
        /// Metodo de inicialización.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Loads the initial configuration based on an specific configuration object.
        /// </summary>
        /// <param name="config">SII configuration settings.</param>
        void InitializeConfig(ISiiConfig config);

        /// <summary>
        /// Da de alta facturas emitidas.
        /// </summary>
        /// <param name="altaFacturasEmitidas">Entidad que contiene las los datos necesarios para crear la request del Alta de las facturas emitidas.</param>
        /// <param name="path">La ruta completa.</param> 
        /// <returns>String con la estructura correspondiente a la Url a consumir.</returns>
        string AltaFacturasEmitidasXmlSoap(IAltaFacturasEmitidas altaFacturasEmitidas, string path);

        /// <summary>
        /// Da de baja facturas emitidas.
        /// </summary>
        /// <param name="bajaFacturasEmitidas">Entidad que contiene las los datos necesarios para crear la request de la Baja de las facturas emitidas.</param>
        /// <param name="path">La ruta completa.</param> 
        /// <returns>String con la estructura correspondiente a la Url a consumir.</returns>
        string BajaFacturasEmitidasXmlSoap(IBajaFacturasEmitidas bajaFacturasEmitidas, string path);

        /// <summary>
        /// Consulta Factura Emitidas.
        /// </summary>
        /// <param name="consultaFacturas">Entidad que contiene las los datos necesarios para crear la request del Consulta de las facturas emitidas.</param>
        /// <param name="path">La ruta completa.</param> 
        /// <returns>String con la estructura correspondiente a la Url a consumir.</returns>
        string ConsultaFacturasEmitidasXmlSoap(IConsultaFacturasEmitidas consultaFacturas, string path);

        /// <summary>
        /// Da de baja facturas recibidas.
        /// </summary>
        /// <param name="bajaFacturasRecibidas">Entidad que contiene las los datos necesarios para crear la request de la Baja de las facturas recibidas.</param>
        /// <param name="path">La ruta completa.</param> 
        /// <returns>String con la estructura correspondiente a la Url a consumir.</returns>
        string BajaFacturasRecibidasXmlSoap(IBajaFacturasRecibidas bajaFacturasRecibidas, string path);

        /// <summary>
        /// Da de alta facturas recibidas.
        /// </summary>
        /// <param name="altaFacturasRecibidas">Entidad que contiene las los datos necesarios para crear la request del Alta de las facturas recibidas.</param>
        /// <param name="path">La ruta completa.</param> 
        /// <returns>String con la estructura correspondiente a la Url a consumir.</returns>
        string AltaFacturasRecibidasXmlSoap(IAltaFacturasRecibidas altaFacturasRecibidas, string path);

        /// <summary>
        /// Consulta Factura Recibidas.
        /// </summary>
        /// <param name="consultaFacturas">Entidad que contiene las los datos necesarios para crear la request del Consulta de las facturas recibidas.</param>
        /// <param name="path">La ruta completa.</param> 
        /// <returns>String con la estructura correspondiente a la Url a consumir.</returns>
        string ConsultaFacturasRecibidasXmlSoap(IConsultaFacturasRecibidas consultaFacturas, string path);

        /// <summary>
        /// Da de alta Cobros Emitidos.
        /// </summary>
        /// <param name="altaCobrosEmitidas">Entidad que contiene las los datos necesarios para crear la request del Alta de los cobros emitidos.</param>
        /// <param name="path">La ruta completa.</param> 
        /// <returns>String con la estructura correspondiente a la Url a consumir.</returns>
        string AltaCobrosEmitidasXmlSoap(ICobrosEmitidas altaCobrosEmitidas, string path);

        /// <summary>
        /// Consulta Cobros Emitidos.
        /// </summary>
        /// <param name="consultaCobros">Entidad que contiene las los datos necesarios para crear la request del Consulta de los cobros emitidos.</param>
        /// <param name="path">La ruta completa.</param> 
        /// <returns>String con la estructura correspondiente a la Url a consumir.</returns>
        string ConsultaCobrosEmitidasXmlSoap(IConsultaCobrosEmitidas consultaCobros, string path);

        /// <summary>
        /// Da de alta Pagos Recibidos.
        /// </summary>
        /// <param name="altaPagosRecibidas">Entidad que contiene las los datos necesarios para crear la request del Alta de los pagos recibidos.</param>
        /// <param name="path">La ruta completa.</param> 
        /// <returns>String con la estructura correspondiente a la Url a consumir.</returns>
        string AltaPagosRecibidasXmlSoap(IPagosRecibidas altaPagosRecibidas, string path);

        /// <summary>
        /// Consulta Pagos Recibidos.
        /// </summary>
        /// <param name="consultaCobros">Entidad que contiene las los datos necesarios para crear la request del Consulta de los pagos recibidos.</param>
        /// <param name="path">La ruta completa.</param> 
        /// <returns>String con la estructura correspondiente a la Url a consumir.</returns>
        string ConsultaPagosRecibidasXmlSoap(IConsultaPagosRecibidas consultaCobros, string path);

        /// <summary>
        /// Da de alta Intracomunitarias.
        /// </summary>
        /// <param name="altaIntracomunitarias">Entidad que contiene las los datos necesarios para crear la request del Alta de facturas intracomunitarias.</param>
        /// <param name="path">La ruta completa.</param> 
        /// <returns>String con la estructura correspondiente a la Url a consumir.</returns>
        string AltaIntracomunitariasXmlSoap(IAltaIntracomunitarias altaIntracomunitarias, string path);

        /// <summary>
        /// Da de baja Intracomunitarias.
        /// </summary>
        /// <param name="bajaIntracomunitarias">Entidad que contiene las los datos necesarios para crear la request del Baja de facturas intracomunitarias.</param>
        /// <param name="path">La ruta completa.</param> 
        /// <returns>String con la estructura correspondiente a la Url a consumir.</returns>
        string BajaIntracomunitariasXmlSoap(IBajaIntracomunitarias bajaIntracomunitarias, string path);

        /// <summary>
        /// Consulta Intracomunitarias.
        /// </summary>
        /// <param name="consultaIntracomunitarias">Entidad que contiene las los datos necesarios para crear la request del Consulta de facturas intracomunitarias.</param>
        /// <param name="path">La ruta completa.</param> 
        /// <returns>String con la estructura correspondiente a la Url a consumir.</returns>
        string ConsultaIntracomunitariasXmlSoap(IConsultaIntracomunitarias consultaIntracomunitarias, string path);

        /// <summary>
        /// Creates a Alta Facturas Emitidas object.
        /// </summary>
        /// <returns>Returns a IAltaFacturasEmitidas object.</returns>
        IAltaFacturasEmitidas CreateAltaFacturasEmitidas();

        /// <summary>
        /// Creates a Baja Facturas Emitidas object.
        /// </summary>
        /// <returns>Returns a IBajaFacturasEmitidas object.</returns>
        IBajaFacturasEmitidas CreateBajaFacturasEmitidas();

        /// <summary>
        /// Creates a Consulta Facturas Emitidas object.
        /// </summary>
        /// <returns>Returns a IConsultaFacturasEmitidas object.</returns>
        IConsultaFacturasEmitidas CreateConsultaFacturasEmitidas();

        /// <summary>
        /// Creates a Alta Facturas Recibidas object.
        /// </summary>
        /// <returns>Returns a IAltaFacturasRecibidas object.</returns>
        IAltaFacturasRecibidas CreateAltaFacturasRecibidas();

        /// <summary>
        /// Creates a Baja Facturas Recibidas object.
        /// </summary>
        /// <returns>Returns a IBajaFacturasRecibidas object.</returns>
        IBajaFacturasRecibidas CreateBajaFacturasRecibidas();

        /// <summary>
        /// Creates a Consulta Facturas Recibidas object.
        /// </summary>
        /// <returns>Returns a IConsultaFacturasRecibidas object.</returns>
        IConsultaFacturasRecibidas CreateConsultaFacturasRecibidas();

        /// <summary>
        /// Creates a Consulta Cobros Emitidos object.
        /// </summary>
        /// <returns>Returns a IConsultaCobrosEmitidas object.</returns>
        IConsultaCobrosEmitidas CreateConsultaCobrosEmitidas();

        /// <summary>
        /// Creates a Alta Cobros Emitidos object.
        /// </summary>
        /// <returns>Returns a ICobrosEmitidas object.</returns>
        ICobrosEmitidas CreateAltaCobrosEmitidas();

        /// <summary>
        /// Creates a Consulta Pagos Recibidos object.
        /// </summary>
        /// <returns>Returns a IConsultaPagosRecibidas object.</returns>
        IConsultaPagosRecibidas CreateConsultaPagosRecibidas();

        /// <summary>
        /// Creates a Alta Pagos Recibidos object.
        /// </summary>
        /// <returns>Returns a IPagosRecibidas object.</returns>
        IPagosRecibidas CreateAltaPagosRecibidas();

        /// <summary>
        /// Creates a Alta Intracomunitarias object.
        /// </summary>
        /// <returns>Returns a IAltaIntracomunitarias object.</returns>
        IAltaIntracomunitarias CreateAltaIntracomunitarias();

        /// <summary>
        /// Creates a Baja Intracomunitarias object.
        /// </summary>
        /// <returns>Returns a IBajaIntracomunitarias object.</returns>
        IBajaIntracomunitarias CreateBajaIntracomunitarias();

        /// <summary>
        /// Creates a Consulta Intracomunitarias object.
        /// </summary>
        /// <returns>Returns a IConsultaIntracomunitarias object.</returns>
        IConsultaIntracomunitarias CreateConsultaIntracomunitarias();

        /// <summary>
        /// Get Xml serializer.
        /// </summary>
        IXmlSerializerServices Serializer { get; }

        /// <summary>
        /// Get enum parser services.
        /// </summary>
        IEnumParser EnumParser { get; }

        /// <summary>
        /// Creates a configuration object.
        /// </summary>
        /// <returns>Returns a config object for setting different AEAT services.</returns>
        ISiiConfig CreateConfig();


        /// <summary>
        /// Inicia o actualiza una solicitud de alta y/o modificación de cobros metálico.
        /// </summary>
        /// <param name="altaCobrosMetalicoses">Lista de las facturas a tramitar.</param>
        /// <param name="path">La ruta a buscar el xml de la credencial y la clave privada.</param>
        /// <returns>String con la url completa con el nombre correcto de la credencial.</returns>
        string AltaCobrosMetalicosXmlSoap(IAltaCobrosMetalicos altaCobrosMetalicoses, string path);

        /// <summary>
        /// Inicia o actualiza una solicitud de baja cobros metálico.
        /// </summary>
        /// <param name="bajaCobrosMetalicoses">Lista de las facturas a tramitar.</param>
        /// <param name="path">La ruta a buscar el xml de la credencial y la clave privada.</param>
        /// <returns>String con la url completa con el nombre correcto de la credencial.</returns>
        string BajaCobrosMetalicosXmlSoap(IBajaCobrosMetalicos bajaCobrosMetalicoses, string path);

        /// <summary>
        /// Inicia o actualiza una solicitud de consulta cobros metálico.
        /// </summary>
        /// <param name="consultaFacturas">Lista de las facturas a tramitar.</param>
        /// <param name="path">La ruta a buscar el xml de la credencial y la clave privada.</param>
        /// <returns>String con la url completa con el nombre correcto de la credencial.</returns>
        string ConsultaCobrosMetalicosXmlSoap(IConsultaCobrosMetalicos consultaFacturas, string path);

        /// <summary>
        /// Crea una entidad IAltaCobrosMetalicos.
        /// </summary>
        /// <returns>Retorna una la entidad IAltaCobrosMetalicos.</returns>
        IAltaCobrosMetalicos CreateAltaCobrosMetalicos();

        /// <summary>
        /// Crea una entidad IBajaCobrosMetalicos.
        /// </summary>
        /// <returns>Retorna una la entidad IBajaCobrosMetalicos.</returns>
        IBajaCobrosMetalicos CreateBajaCobrosMetalicos();

        /// <summary>
        /// Crea una entidad IConsultaCobrosMetalicos.
        /// </summary>
        /// <returns>Retorna una la entidad IConsultaCobrosMetalicos.</returns>
        IConsultaCobrosMetalicos CreateConsultaCobrosMetalicos();
        
        /// <summary>
        /// Inicia o actualiza una solicitud de alta y/o modificación de la venta de bienes de inversión.
        /// </summary>
        /// <param name="altaBienesInversiones">Lista de los bienes de inversión a tramitar.</param>
        /// <param name="path">La ruta a buscar el xml de la credencial y la clave privada.</param>
        /// <returns>String con la url completa con el nombre correcto de la credencial.</returns>
        string AltaBienesInversionXmlSoap(IAltaBienesInversion altaBienesInversiones, string path);

        /// <summary>
        /// Inicia o actualiza una solicitud de baja la venta de bienes de inversión.
        /// </summary>
        /// <param name="bajaBienesInversiones">Lista de los bienes de inversión a tramitar.</param>
        /// <param name="path">La ruta a buscar el xml de la credencial y la clave privada.</param>
        /// <returns>String con la url completa con el nombre correcto de la credencial.</returns>
        string BajaBienesInversionXmlSoap(IBajaBienesInversion bajaBienesInversiones, string path);

        /// <summary>
        /// Inicia o actualiza una solicitud de consulta la venta de bienes de inversión.
        /// </summary>
        /// <param name="consultaFacturas">Lista de los bienes de inversión a tramitar.</param>
        /// <param name="path">La ruta a buscar el xml de la credencial y la clave privada.</param>
        /// <returns>String con la url completa con el nombre correcto de la credencial.</returns>
        string ConsultaBienesInversionXmlSoap(IConsultaBienesInversion consultaFacturas, string path);

        /// <summary>
        /// Crea una entidad IAltaBienesInversion.
        /// </summary>
        /// <returns>Retorna una la entidad IAltaBienesInversion.</returns>
        IAltaBienesInversion CreateAltaBienesInversion();

        /// <summary>
        /// Crea una entidad IBajaBienesInversion.
        /// </summary>
        /// <returns>Retorna una la entidad IBajaBienesInversion.</returns>
        IBajaBienesInversion CreateBajaBienesInversion();

        /// <summary>
        /// Crea una entidad IConsultaBienesInversion.
        /// </summary>
        /// <returns>Retorna una la entidad IConsultaBienesInversion.</returns>
        IConsultaBienesInversion CreateConsultaBienesInversion();

        /// <summary>
        /// Inicia o actualiza una solicitud de alta y/o modificación de operaciones de agencias de viajes.
        /// </summary>
        /// <param name="altaAgenciasViajeses">Lista de las facturas a tramitar.</param>
        /// <param name="path">La ruta a buscar el xml de la credencial y la clave privada.</param>
        /// <returns>String con la url completa con el nombre correcto de la credencial.</returns>
        string AltaAgenciasViajesXmlSoap(IAltaAgenciasViajes altaAgenciasViajeses, string path);

        /// <summary>
        /// Inicia o actualiza una solicitud de baja operaciones de agencias de viajes.
        /// </summary>
        /// <param name="bajaAgenciasViajeses">Lista de las facturas a tramitar.</param>
        /// <param name="path">La ruta a buscar el xml de la credencial y la clave privada.</param>
        /// <returns>String con la url completa con el nombre correcto de la credencial.</returns>
        string BajaAgenciasViajesXmlSoap(IBajaAgenciasViajes bajaAgenciasViajeses, string path);

        /// <summary>
        /// Inicia o actualiza una solicitud de consulta operaciones de agencias de viajes.
        /// </summary>
        /// <param name="consultaFacturas">Lista de las facturas a tramitar.</param>
        /// <param name="path">La ruta a buscar el xml de la credencial y la clave privada.</param>
        /// <returns>String con la url completa con el nombre correcto de la credencial.</returns>
        string ConsultaAgenciasViajesXmlSoap(IConsultaAgenciasViajes consultaFacturas, string path);

        /// <summary>
        /// Crea una entidad IAltaAgenciasViajes.
        /// </summary>
        /// <returns>Retorna una la entidad IAltaAgenciasViajes.</returns>
        IAltaAgenciasViajes CreateAltaAgenciasViajes();

        /// <summary>
        /// Crea una entidad IBajaAgenciasViajes.
        /// </summary>
        /// <returns>Retorna una la entidad IBajaAgenciasViajes.</returns>
        IBajaAgenciasViajes CreateBajaAgenciasViajes();

        /// <summary>
        /// Crea una entidad IConsultaAgenciasViajes.
        /// </summary>
        /// <returns>Retorna una la entidad IConsultaAgenciasViajes.</returns>
        IConsultaAgenciasViajes CreateConsultaAgenciasViajes();

        /// <summary>
        /// Inicia o actualiza una solicitud de alta y/o modificación de las operaciones de seguros.
        /// </summary>
        /// <param name="altaOperacionesSeguroses">Lista de las facturas a tramitar.</param>
        /// <param name="path">La ruta a buscar el xml de la credencial y la clave privada.</param>
        /// <returns>String con la url completa con el nombre correcto de la credencial.</returns>
        string AltaOperacionesSegurosXmlSoap(IAltaOperacionesSeguros altaOperacionesSeguroses, string path);

        /// <summary>
        /// Inicia o actualiza una solicitud de baja de las operaciones de seguros.
        /// </summary>
        /// <param name="bajaOperacionesSeguroses">Lista de las facturas a tramitar.</param>
        /// <param name="path">La ruta a buscar el xml de la credencial y la clave privada.</param>
        /// <returns>String con la url completa con el nombre correcto de la credencial.</returns>
        string BajaOperacionesSegurosXmlSoap(IBajaOperacionesSeguros bajaOperacionesSeguroses, string path);

        /// <summary>
        /// Inicia o actualiza una solicitud de consulta de las operaciones de seguros.
        /// </summary>
        /// <param name="consultaFacturas">Lista de las facturas a tramitar.</param>
        /// <param name="path">La ruta a buscar el xml de la credencial y la clave privada.</param>
        /// <returns>String con la url completa con el nombre correcto de la credencial.</returns>
        string ConsultaOperacionesSegurosXmlSoap(IConsultaOperacionesSeguros consultaFacturas, string path);

        /// <summary>
        /// Crea una entidad IAltaOperacionesSeguros.
        /// </summary>
        /// <returns>Retorna una la entidad IAltaOperacionesSeguros.</returns>
        IAltaOperacionesSeguros CreateAltaOperacionesSeguros();

        /// <summary>
        /// Crea una entidad IBajaOperacionesSeguros.
        /// </summary>
        /// <returns>Retorna una la entidad IBajaOperacionesSeguros.</returns>
        IBajaOperacionesSeguros CreateBajaOperacionesSeguros();

        /// <summary>
        /// Crea una entidad IConsultaOperacionesSeguros.
        /// </summary>
        /// <returns>Retorna una la entidad IConsultaOperacionesSeguros.</returns>
        IConsultaOperacionesSeguros CreateConsultaOperacionesSeguros();

        /// <summary>
        /// Gets the Plugin manager loaded.
        /// </summary>
        [ComVisible(false)]
        IPluginManager PluginManager { get; set; }
                /// <summary>
        /// Inicia o actualiza una solicitud de alta y/o modificación para la inversion del sujeto pasivo.
        /// </summary>
        /// <param name="altaInmueblesAdicionaleses">Lista de los inmuebles a tramitar.</param>
        /// <param name="path">La ruta a buscar el xml de la credencial y la clave privada.</param>
        /// <returns>String con la url completa con el nombre correcto de la credencial.</returns>
        string AltaInmueblesAdicionalesXmlSoap(IAltaInmueblesAdicionales altaInmueblesAdicionaleses, string path);

        /// <summary>
        /// Inicia o actualiza una solicitud de consulta.
        /// </summary>
        /// <param name="consultaFacturas">Lista de las facturas a tramitar.</param>
        /// <param name="path">La ruta a buscar el xml de la credencial y la clave privada.</param>
        /// <returns>String con la url completa con el nombre correcto de la credencial.</returns>
        string ConsultaInmueblesAdicionalesXmlSoap(IConsultaInmueblesAdicionales consultaFacturas, string path);

        /// <summary>
        /// Crea una entidad IAltaInmueblesAdicionales.
        /// </summary>
        /// <returns>Retorna una la entidad IAltaInmueblesAdicionales.</returns>
        IAltaInmueblesAdicionales CreateAltaInmueblesAdicionales();

        /// <summary>
        /// Crea una entidad IConsultaInmueblesAdicionales.
        /// </summary>
        /// <returns>Retorna una la entidad IConsultaInmueblesAdicionales.</returns>
        IConsultaInmueblesAdicionales CreateConsultaInmueblesAdicionales();
    }
}
