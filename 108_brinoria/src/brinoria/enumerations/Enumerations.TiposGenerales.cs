/*
 * Declares general enumerations shared across the program, from counter start modes, recipient
 * kinds and message levels to street-type abbreviations, report kinds, credit-limit parts,
 * stock-movement documents and draft counters. Many members carry a System.ComponentModel
 * Description with display text. The stock-movement kinds carry a TipoDocumentoMovStockInfo
 * attribute with two strings instead. Several enums pin values out of declaration order, leave
 * gaps or give one value several names, so a stored integer, not a position, identifies a member.
 * Where 0 is not a member, a zero-initialized field holds a value with no name.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.enumerations
{
    /// <summary>
    /// Members take 0 to 3 by position, so ComenzarDesde0 is also what an unset field holds;
    /// casting any other integer gives a value with no member and no Description.
    /// </summary>
    public enum eTipoContadorApertura
    {
        [Description("Comenzar desde 0")]
        ComenzarDesde0,
        [Description("Inicio del periodo")]
        InicioPeriodo,
        [Description("Continuar del año anterior")]
        ContinuarAnterior,
        [Description("Valor personalizado")]
        ValorPersonalizado
    }

    /// <summary>
    /// Every value from 1 to 8 is used once, but not in declaration order: NoDefinido is 1 and the
    /// next three follow as 2 to 4. Vendedores, CuentasContables and Usuarios are pinned at 6, 7
    /// and 8, and FicheroExterno, declared last, takes 5. Zero is not a member, so an unset field
    /// is not NoDefinido.
    /// </summary>
    public enum TipoDestinatarios
    {
        [Description("")]
        NoDefinido = 1,
        [Description("Clientes")]
        Clientes,
        [Description("Proveedores")]
        Proveedores,
        [Description("Clientes potenciales")]
        ClientesPotenciales,        
        [Description("Vendedores")]
        Vendedores = 6,
        [Description("Cuentas contables")]
        CuentasContables = 7,
        [Description("Usuarios")]
        Usuarios = 8,
        [Description("Fichero externo Excel, CSV, XML, JSON")] FicheroExterno = 5,
    }

    /// <summary>
    /// Counting starts at 1, so Warning is 2, Error 3 and DebugginBBDD 4, and 0, the value of an
    /// unset field, is not a member; DebugginBBDD alone has no Description.
    /// </summary>
    public enum TipoMensaje
    {
        [Description("Info")]
        Info = 1,
        [Description("Warning")]
        Warning,
        [Description("Error")]
        Error,
        // Written from their callers in 024 (Negocio/Clases/FunctionsFactuCert.SelloYValidacionesCertificacion.cs: results the certification checks leave out)
        DebugginBBDD
    }

    /// <summary>
    /// The first four members take 0 to 3 by position and the last is pinned at 5, leaving 4
    /// without a member; a member appended after the last one would take 6.
    /// </summary>
    public enum TipoServicioSage
    {
        [Description("Automatizar cobros")]
        SageConnect,
        [Description("Sage Expenses")]
        SageExpenses,
        [Description("Servicios Cloud (SXP)")]
        ServicioSXP,
        // Written from their callers (the service names and the network onboarding).
        [Description("Servicios Cloud")]
        SageCustomerRecharge,
        // The network onboarding logs its connections with this value as TIPOSINC of SN_SINCLOG:
        // 5 is a type that no other communication of the log's list uses.
        [Description("Sage Network")]
        ConnectSageNetwork = 5
    }

    /// <summary>
    /// Each name is a two-letter street-type abbreviation, so ToString gives the abbreviation and
    /// Description the full word. The 55 members are sorted by Description, not by abbreviation (BJ
    /// precedes BA), and take 0 to 54 by position. A member inserted mid-list therefore renumbers
    /// all that follow it.
    /// </summary>
    public enum SiglasVia
    {
        [Description("Acceso")]
        AC,
        [Description("Alameda")]
        AL,
        [Description("Apartamentos")]
        AP,
        [Description("Avenida")]
        AV,
        [Description("Bajada")]
        BJ,
        [Description("Barriada")]
        BA,
        [Description("Barrio")]
        BO,
        [Description("Bulevar")]
        BV,
        [Description("Calle")]
        CL,
        [Description("Callejon")]
        CJ,
        [Description("Calzada")]
        CZ,
        [Description("Camino")]
        CM,
        [Description("Campa")]
        CP,
        [Description("Canton")]
        CN,
        [Description("Carretera")]
        CR,
        [Description("Caserio")]
        CS,
        [Description("Chalet")]
        CH,
        [Description("Conjunto")]
        CO,
        [Description("Cuesta")]
        CT,
        [Description("Diseminado")]
        DI,
        [Description("Edificio")]
        ED,
        [Description("Ensanche")]
        EN,
        [Description("Escalinatas")]
        EL,
        [Description("Estrada")]
        ES,
        [Description("Explanada")]
        EX,
        [Description("Falda")]
        FA,
        [Description("Gran Vía")]
        GV,
        [Description("Grupo")]
        GP,
        [Description("Jardin")]
        JD,
        [Description("Jardines")]
        JS,
        [Description("Lugar")]
        LG,
        [Description("Mercado")]
        MC,
        [Description("Monte")]
        MT,
        [Description("Muelle")]
        ML,
        [Description("Paraje")]
        PJ,
        [Description("Parque")]
        PE,
        [Description("Particular")]
        PR,
        [Description("Paseo")]
        PS,
        [Description("Plaza")]
        PZ,
        [Description("Plazuela")]
        PL,
        [Description("Poblado")]
        PB,
        [Description("Polígono")]
        PG,
        [Description("Prolongación")]
        PC,
        [Description("Puente")]
        PT,
        [Description("Ramal")]
        RM,
        [Description("Rampa")]
        RP,
        [Description("Ribera")]
        RR,
        [Description("Ronda")]
        RO,
        [Description("Senda")]
        SD,
        [Description("Sendero")]
        SR,
        [Description("Subida")]
        SU,
        [Description("Travesía")]
        TR,
        [Description("Urbanización")]
        UR,
        [Description("Via Pública")]
        VP,
        [Description("Viaducto")]
        VC
    }

    /// <summary>
    /// Default is 0, so a field never assigned leaves the browser to decide rather than forcing
    /// extensions on or off.
    /// </summary>
    public enum eUsarExtensionesBrowser
    {
        [Description("Permite que el browser trate las extensiones según su lógica interna.")]
        Default,
        [Description("Fuerza la activación de las extensiones de browser.")]
        Si,
        [Description("Fuerza la desactivación de las extensiones de browser.")]
        No
    }

    public enum TipoActualizacionPagares
    {
        Indeterminada,
        Cobros,
        Pagos
    }

    /// <summary>
    /// Values are pinned from 0 to 5, so moving a line does not change any stored number.
    /// </summary>
    public enum TiposNavegacionPantalla
    {
        indefinido = 0,
        listado = 1,
        proceso = 2,
        grafica = 3,
        mantenimiento = 4,
        formsnet = 5,
    }

    /// <summary>
    /// Values are unique from 0 to 18 but not in declaration order: Pediven is 2, so Albaven and
    /// Factuven become 3 and 4. Ticket is pinned at 6, Depoven at 5 and Presuven at 1, and Precom
    /// restarts at 7, counting on to Albtransp at 18. A member inserted without a value after
    /// Factuven would take 5 and share it with Depoven.
    /// </summary>
    public enum TiposReport
    {
        [Description("Sin definir")]
        SinDefinir = 0,
        [Description("Pedido de venta")]
        Pediven = 2,
        [Description("Albarán de venta")]
        Albaven,
        [Description("Factura de venta")]
        Factuven,
        [Description("Ticket de venta")]
        Ticket = 6,
        [Description("Depósito de venta")]
        Depoven = 5,

        [Description("Presupuesto de venta")]
        Presuven = 1,
        
        [Description("Propuesta de compra")]
        Precom = 7,
        [Description("Pedido de compra")]
        Pedicom,
        [Description("Albarán de compra")]
        Albacom,
        [Description("Factura de compra")]
        Factucom,
        [Description("Depósitos de compra")]
        Depocom,
        [Description("Albaranes de produccion")]
        Albprod,
        [Description("Partes de costes")]
        Parcost,
        [Description("Albaranes de producción con detalle de partes de coste")]
        Albprodp,
        [Description("Etiquetas de envío")]
        Envio,
        [Description("Hojas de reparto")]
        Hoja_rep,
        [Description("Albaranes de transformación")]
        Albtrans,
        [Description("Albaranes de transformación con detalle de partes de coste")]
        Albtransp,
    }

    /// <summary>
    /// The four members are 1 to 4; 0, the value of an unset field, is not a member.
    /// </summary>
    public enum TipoEjecucion
    {
        [Description("Consulta en línea (ejecución directa)")]
        ConsultaLinea = 1,
        [Description("Consulta con generación de programa (impresión directa)")]
        ConsultaGeneracionProg,
        [Description("Procesar en línea (ejecución directa)")]
        ProcesarLinea,
        [Description("Procesar en segundo plano")]
        ProcesarSegundoPlano,
    }

    public enum eTipoOperacion
    {
        [Description("Suma")]
        Suma,
        [Description("Resta")]
        Resta
    }

    public enum TipoOrigenDiferenciaCambio
    {
        Normal,
        Impagado,
        Todos,
    }

    /// <summary>
    /// Indica el tipo de diferencia de cambio
    /// No están los mismos valores que los acumulados de cliente y proveedor 
    /// </summary>
    public enum TipoDiferenciaCambio
    {
        /// <summary>
        /// Indeterminada is 0, the default, and unlike the three members after it has no
        /// Description.
        /// </summary>
        Indeterminada,
        [Description("Diferencia de cambio en cobros")]
        Cobros,
        [Description("Diferencia de cambio en pagos")]
        Pagos,
        [Description("Diferencia de cambio saldos")]
        Saldos
    }

    public enum TipoCalculoPreciosTarifa
    {
        Manual,
        SemiAutomatico,
        Automatico,
    }

    /// <summary>
    /// ninguna is pinned at 0; series, lotes and montajes follow as 1 to 3.
    /// </summary>
    public enum eTipoExtension
    {
        ninguna = 0,
        series,
        lotes,
        montajes
    }

    public enum TipoCalculoMargenPreciosTarifa
    {
        [Description("% sobre compra")]
        PorcentageSobreCompra,
        [Description("% sobre venta")]
        PorcentageSobreVenta,
        [Description("Euros")]
        ImporteDivisa,
    }

    /// <summary>
    /// The eight members take 0 to 7 by position, and none has a Description.
    /// </summary>
    public enum TipoFiltroImpresion
    {
        Cancelados,
        Traspasados,
        Aceptados,
        Facturados,
        Facturables,
        OrdenarFactura,
        OrdenarCodigoCliente,
        OrdenarNombreCliente
    }

    public enum TipoPlantillaComunicados
    {
        [Description("Personalizada")]
        Personalizada,
        [Description("Circular modelo 347")]
        CircularModelo347,
        [Description("Carta autorización SEPA")]
        CartaAutorizacionSepa,
        [Description("RGPD/LOPDGDD")]
        RGPDLOPDGDD,
        [Description("Documentos")]
        Documentos,
        [Description("Listados")]
        Listados
    }

    public enum TipoInformacionListado
    {
        SinDefinir,
        Imprimir,
        Exportar,
        Guardar,
        Comunidados
    }

    /// <summary>
    /// Values are pinned at 1 to 3 and rise in declaration order, so a numeric test such as value
    /// &gt;= Aviso selects Aviso and Error; 0 is not a member.
    /// </summary>
    public enum TipoValidacion
    {
        [Description("Ok")]
        Ok = 1,
        [Description("Aviso")]
        Aviso = 2,
        [Description("Error")]
        Error = 3,
    }

    /// <summary>
    /// The eight members take 0 to 7 by position; their names are lowercase codes, so ToString and
    /// Description differ for every member.
    /// </summary>
    public enum TipoLimiteCredito
    {
        [Description("Pedidos pendientes de servir")]
        ped_pend,
        [Description("Albaranes pendientes de facturar")]
        alb_pend,
        [Description("Facturas pendientes de cobro")]
        fac_pend,
        [Description("Facturas pendientes de contabilizar")]
        fac_nocont,
        [Description("Remesas bancarias")]
        fac_rempag,
        [Description("Impagados")]
        impagos,
        [Description("Efectos")]
        impag4315,
        [Description("Facturas en negociación de cobro")]
        fac_neg
    }

    /// <summary>
    /// Without a Flags attribute IVAyIGIC (2) is a member of its own: IVA | IGIC gives 0 | 1 = 1,
    /// which is IGIC.
    /// </summary>
    public enum TipoImpuestoModelos
    {
        [Description("IVA")]
        IVA,
        [Description("IGIC")]
        IGIC,
        [Description("IVA/IGIC")]
        IVAyIGIC
    }

    #region Mostrador

    public enum TipoAccionTarjetaAddon
    {
        Ninguna,
        Activar,
        Desactivar
    }

    #endregion


    /// <summary>
    /// Nuevo, Modificacion and Borrado are 0 to 2 and NingunCambio is pinned at 4, so 3 has no
    /// member and an unset field reads as Nuevo.
    /// </summary>
    public enum eLogTipoMovimiento
    {
        Nuevo = 0,
        Modificacion = 1,
        Borrado = 2,
        NingunCambio=4
    }

    /// <summary>
    /// Each of the 13 members carries two strings, a one- or two-letter code and a text; the codes
    /// are all distinct and R is the only one-letter code. Values run 0 to 12 by position, so
    /// AlbaranesDeVenta is the default of an unset field.
    /// </summary>
    public enum eTipoDocumentoMovStock
    {
        [TipoDocumentoMovStockInfo("AV","Albaranes de venta")]
        AlbaranesDeVenta,

        [TipoDocumentoMovStockInfo("AC","Albaranes de compra")]
       AlbaranesDeCompra,

        [TipoDocumentoMovStockInfo("AR","Albaranes de regularización")]
       AlbaranesDeRegularizacion,

        [TipoDocumentoMovStockInfo("TR","Albaranes de traspaso")]
       AlbaranesDeTraspaso,

        [TipoDocumentoMovStockInfo("R","Inventarios de regularización")]
       InventariosDeRegularizacion,

        [TipoDocumentoMovStockInfo("TC","Salidas por transformación")]
     SalidasDeTransformacion,

        [TipoDocumentoMovStockInfo("TD","Entradas por transformación")]
       EntradasDeTransformacion,

        [TipoDocumentoMovStockInfo("PC","Entradas por producción")]
       EntradasDeProduccion,

        [TipoDocumentoMovStockInfo("PD","Salidas por producción")]
       SalidasDeProduccion,

        [TipoDocumentoMovStockInfo("SI","Stock inicial")]
       StockInicial,

        [TipoDocumentoMovStockInfo("DV","Depósitos de venta")]
       DepositosDeVenta,

        [TipoDocumentoMovStockInfo("DC","Depósitos de compra")]
       DepositosDeCompra,
	   
        [TipoDocumentoMovStockInfo("MD","Montajes")]
        Montajes
    }

    /// <summary>
    /// Nuevo is pinned at 1 and Traspaso is 2; 0 is not a member.
    /// </summary>
    public enum eModoApertura
    {
        Nuevo = 1,
        Traspaso
    }

    /// <summary>
    /// Define el tipo de la tabla que leerá y mostrará un Visor.
    /// </summary>
    public enum TipoOneDrive
    {
        /// <summary>
        /// No declarado, no usado.
        /// </summary>
        Nodeclarado = 0,
        Exportacion = 1,
        GestionDocumental = 2,
        ComunicacionesOffline = 3,
    }

    /// <summary>
    /// Define la capacidad de conexión soportada para la sincronización de la descarga de los archivos visores, de tal manera que se ofrece al usuario esa característica en el panel lateral de opciones.
    /// </summary>
    public enum TipoConexion
    {
        /// <summary>
        /// Todas is 1 and the next two members are 3 and 4, so neither 0 nor 2 has a member.
        /// </summary>
        Todas = 1,

        /// <summary>
        /// Soporta la conexión y sincronización en la descarga de archivos visores.
        /// </summary>
        OneDrive = 3,

        O365 = 4,
    }

    public enum eAsientoPredefinidoTipoVariable
    {
        Normal,
        FacturaVenta,
        FacturaCompra
    }

    /// <summary>
    /// Insert is 0, so an unset field reads as Insert rather than Nothing, which is 2.
    /// </summary>
    public enum eTipoActualizacionDocumento
    {
        Insert,
        Update,
        Nothing
    }

    /// <summary>
    /// Indetermiando is 0 and the default; Ninguno is a separate member at 5, after FacturaVenta to
    /// Cobro at 1 to 4.
    /// </summary>
    public enum eTipoAsientoPredefinidoPrevisto
    {
        Indetermiando,
        FacturaVenta,
        FacturaCompra,
        Pago,
        Cobro,
        Ninguno
    }

    /// <summary>
    /// Values run from 1 to 7, and 0 is not a member.
    /// </summary>
    public enum eTipoAsistenteUnificacion
    {
        AsistenteUnificacion = 1,
        AltaCuentaSageFromLogin,
        AltaCuentaSageFromUsuario,
        AsistenteUnificacionModificarUsuario,
        AsistenteUnificacionNuevoUsuario,
        AsistenteUnificacionCuentaSage,
        AsistenteUnificacionClaveSage
    }

    /// <summary>
    /// Tickets is pinned at 6 and the next four follow as 7 to 10; 0 to 5, including the value of
    /// an unset field, have no member.
    /// </summary>
    public enum eTipoContadorDocumentos
    {
        [Description("Contador para borradores de tickets")]
        Tickets = 6,
        [Description("Contador para borradores de facturas normales")]
        Facturas,
        [Description("Contador para borradores de facturas rectificativas")]
        FacturasRectificativas,
        [Description("Contador para borradores de facturas cuotas")]
        FacturasCuotas,
        [Description("Contador para borradores de facturación de tickets")]
        FacturasTickets,
        // 024's names for the same draft counters (Negocio/Clases/ContadoresDocumentos.cs, factucert.ModuloAddon.cs)
        DocumentoBorrador = Tickets,
        /// <summary>
        /// Each alias equals a counter above: DocumentoBorrador and BorradorTicket are 6,
        /// FacturaBorradorSimplificada and BorradorFacturaVenta 7, and the other three 8, 9 and 10.
        /// Because names share values, ToString on such a value may return any of them. A switch
        /// also cannot hold case labels for two names of one value, and the aliases carry no
        /// Description.
        /// </summary>
        FacturaBorradorSimplificada = Facturas,
        FacturaBorradorCompleta = FacturasRectificativas,
        FacturaBorradorSimplificadaFacturae = FacturasCuotas,
        FacturaBorradorCompletaFacturae = FacturasTickets,
        BorradorFacturaVenta = Facturas,
        BorradorTicket = Tickets
    }
}
