using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.docscompra;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.contabilidad;
using brinoria.formul;
using brinoria.articulo;
using brinoria.tpv.Clases;
using brinoria.enumerations;
using brinoria.nortatro;

namespace brinoria.interficies
{

    /// <summary>
    /// Contract for a set of cash payments: the collected payments, their breakdown, the resulting
    /// table and the entry number they belong to, with an error message for failures.
    /// </summary>
    public interface IMetalico : IDisposable
    {
        string _Mensaje_Error { get; set; }
        int _Asiento { get; set; }
        List<ICobroEnMetalico> _CobrosEnMetalico { get; }
        IDesgloseCobrosEnMetalico _DesgloseCobrosEnMetalico { get; set; }
        DataTable _Metalico { get; }

        /// <summary>
        /// Loads the cash data. A null tcEjerciciosConsulta is the default, so a caller that names
        /// no fiscal years sends null rather than an empty array, and implementations must accept
        /// null.
        /// </summary>
        bool _Load(string[] tcEjerciciosConsulta = null);

        /// <summary>
        /// Redeclared with new, so a call made through IMetalico binds to this member rather than
        /// to IDisposable.Dispose; an implementer that maps the two explicitly to different methods
        /// will see them diverge.
        /// </summary>
        new void Dispose();
    }

    /// <summary>
    /// Implementar en las clases que pueden efectuar busquedas via _Find()
    /// </summary>
    public interface IMethodFind
    {
        /// <summary>
        /// Contract for types that can run a lookup through _Find; both the argument and the result
        /// are untyped, so each caller and implementer must agree on the concrete types passed and
        /// returned.
        /// </summary>
        object _Find(object toObject);
    }

    /// <summary>
    /// Contract every add-on module implements so the host can load it, extend its forms,
    /// maintenance screens and browsers, react to company, user, year and group changes, and manage
    /// trial periods.
    /// </summary>
    public interface IModulo
    {

        string _AliasDB { get; set; }
        string _Version { get; set; }
        string _UrlFTP { get; set; }
        List<string> _IncompatibleModules { get; set; }

        // Datos adicionales
        string _Nombre { get; set; }
        string _Nombre2 { get; set; }
        string _NombreConexion { get; set; }
        int _Tipo { get; set; }
        string _Libreria {get; set; }
        string _LibreriaModulo { get; set; }
        string _Clase { get; set; }
        string _Error_Message { get; set; }
        Assembly _Assembly { get; set; }
        string Firma { get; set; }
        bool _Obligatorio { get; }

        // Trial
        ProcesosEnEjecucion _TipoProceso { get; set; }

        string _UrlAyudaAddon { get; set; }

        ConnectedController _ConnectedController { get; }

        bool _TryBuy { get; }
        DateTime? _TryBuyFechaMin { get; }
        DateTime? _TryBuyFechaMax { get; }
        /// <summary>
        /// Days left in the trial; read it together with _TryBuy and the min and max dates, which
        /// are nullable because a module outside a trial may have no window at all.
        /// </summary>
        int _TryBuyDiasRestantes { get; }
        DateTime? _BajaFecha { get; }

        // Menu dinamico
        string _NombreMenu { get; }
        string _NombrePagina { get; }

        // Metodos publicos Base
        bool _Baja(string tcArticuloSage);
        bool _Load();
        bool _Unload();
        bool _Update();
        object _Extension(string tcKey);
        IStockExtension _ExtensionStock();
        IExtensionTiposModelo _ExtensionTiposModelo(ITiposModelo documento);
        /// <summary>
        /// Overload of _Extension that also receives the main maintenance form, so the extension
        /// can bind to it; the overload with only a key has to work without that form.
        /// </summary>
        object _Extension(string tcKey, IMante _mantePrincipal);
        object _ExtensionManteTRel(string tcKey);
        object _ExtensionManteTRel(string tcKey, IManteTRel _manteTRelPrincipal);
        /// <summary>
        /// The _ordenAddon argument carries this add-on's position when several add-ons extend the
        /// same relational maintenance screen.
        /// </summary>
        object _ExtensionManteTRel(string tcKey, IManteTRel _manteTRelPrincipal, int _ordenAddon);
        object _ExtensionDocumentoBase( string tcKey, IDocumentoBase _documentobase);
        IBrowserPropiedadesExtendidas _BindBrowser(string browsertabla);
        void _BindBrowserPropiedadesExtendidas(IBrowserPropiedadesExtendidas browserpropiedadesextendidas);
        void _BindListasPreviasDocumentos(IListasPreviasDocumento listasPreviasDocumento);
        List<IButtonBarraHerram> _BindFormBarraHerram(string tcPantalla);
        void _BindUpdateStocks(IUpdateStocks stocks);

        //Para las extensiones de los browsers
        IBrowserColumnsExtender _BrowserColumnsExtender(string browsertabla, string sql);

        // Enlaces VFP SAGE
        string _VFP_Open_Form(string tcForm, object[] toParams = null);
        string _VFP_Open_Maintenance(string tcForm, string tcCode);
        string _VFP_Run_Function(string tcFunction, object[] toParams = null, bool tlArray = false);
        /// <summary>
        /// Both arguments are passed by ref, so the add-on can rewrite the SQL text before it runs,
        /// and can set tlOk to signal the outcome back to the caller.
        /// </summary>
        void _SQLEXEC_Before(ref string tcSQL, ref bool tlOk);
        /// <summary>
        /// The result table is passed by ref, so the add-on can replace the whole table, not just
        /// edit its rows.
        /// </summary>
        void _SQLEXEC_After(ref DataTable tdtResult);

        // Enlaces Opciones Pantallas y Listados
        // La sobrecarga de este evento la recibiran todos los formularios y si el dev
        // Quiere que sea única para un formulario concreto tendrá que hacer un if(tcNombreForm==toForm.GetType().Name){} al comienzo de la función
        void _BindForm(string tcNombreForm, IFormBase toForm);
        void ConfigUserFormLoad(IFormBase toForm, Dictionary<string, Object> toValoresDefecto);
        void ConfigUserFormSave(IFormBase toForm, Dictionary<string, Object> toValoresDefecto);
        List<string> ConfigUserOptionsDisabled(IFormBase toForm);

        IFiltrosOpcionesListados _BindFormListado(string tcNombreListado);
        IFiltrosOpcionesProcesos _BindFormProceso(string tcNombreProceso);

        // Update de Modulo del Usuario/Empresa
        void _CambioEmpresa(string tcEmpresaAnt, string tcEmpresaActual);
        /// <summary>
        /// Every change hook comes in two forms; the TipoExecute overload receives an execution
        /// type value alongside the previous and current values.
        /// </summary>
        void _CambioEmpresa(TipoExecute tcExecute, string tcEmpresaAnt, string tcEmpresaActual);

        void _CambioUsuario(string tcUsuarioAnt, string tcUsuarioActual);
        void _CambioUsuario(TipoExecute tcExecute, string tcUsuarioAnt, string tcUsuarioActual);

        void _CambioEjercicio(string tcEjerAnt, string tcEjerActual);
        void _CambioEjercicio(TipoExecute tcExecute, string tcEjerAnt, string tcEjerActual);

        void _CambioGrupo(string tcGrupoAnt, string tcGrupoActual);
        void _CambioGrupo(TipoExecute tcExecute, string tcGrupoAnt, string tcGrupoActual);

        // Instalación / Desinstalación del modulo
        bool _Desinstalar(TipoExecute tcExecute);
        bool _Instalar(TipoExecute tcExecute);

        // Apertura de Ejercicio
        bool _Apertura(string tcEjerAnt, string tcEjerActual);
        void _AperturaExecution(TipoExecute tcExecute);
        bool _AperturaValidar(eModoApertura toModoApertura, string tcEjerAnt, string tcEjerActual);

        // Apertura de escritorio
        void _ShowOnDesktopLoad(object sender);

        // Copia de seguridad resotre
        bool _CopiaSeguridad(int tnCopiaRestauracion, string tcRutaLocalCopia);

        // Update Release
        bool _UpdateRelease();

        // Exportar / Importar
        string _Exportar();
        void _Importar(string tcConfiguracion);

        //asistente
        void _Asistente();

        // Menu
        void _Menu(ToolStripMenuItem toMenu);

        List<IOpcFlag> _OpcFlags();

        //Metodo para obtener las listas previas de modificación contextual.
        object _GetListaPrevia(string tcClass, Type oTipoObjeto, string tcPantalla);

        List<IAperturaContador> _AperturaContadores();
        void _AperturaContadoresConfig(List<IAperturaContadorConfig> contadores);

        IAperturaDocSeleccionarParams _AperturaDocSeleccionar(IAperturaDocSeleccionarParams loParams);

        /// <summary>
        /// The document counter is a ref argument, so the add-on can read the proposed counter and
        /// hand back a different one for the given company and series.
        /// </summary>
        bool _Contador(TipoExecute teTipoEjecucion, eTipoContadorDocumentos teTipoContador, eTipoOperacion teOperacion, string tcEmpresa, string tcSerie, ref string tcContador);

        IAccesAddonUrl _GetNewVersion();
        void Log(brinoria.enumerations.TipoMensaje tipoMensaje, string descripcion, string sufijo = "");
        /// <summary>
        /// The tuple holds a flag and a text; implementers should fill both, since the caller gets
        /// no other result from this call.
        /// </summary>
        Tuple<bool, string> _ValidateOpenForm(string tcNombreFormulario, TiposNavegacionPantalla tipoNavegacion);
        bool _InstalarDesktop(int idDesktop, string nombreDesktop);
        bool _UpdateDesktop(int idDesktop, string nombreDesktop);
        void _SalirAplicacion();
        /// <summary>
        /// lbOk is passed by ref, so the add-on can overwrite the result that the caller passed in.
        /// </summary>
        void _CambioAutomatico(ref bool lbOk);
        void _CambiarPropiedadesAddons(bool lbOk);
        bool _OtrosProcesosAddons();
        //Método para mostrar un mensaje informativo en la parte superior de la aplicación
        void _BannerWarning();
        //Método para limpiar el mensaje informativo en la parte superior de la aplicación.
        void _ClearBannerWarning();
        /// <summary>
        /// Método a implementar en módulos cuyas instalaciones estén vinculadas a otros módulos.
        /// Los módulos que estén vinculados pueden ser incompatibles entre ellos, por lo que
        /// en caso de instalar en este método un módulo que sea incompatible con el modulo activo, 
        /// se exige la desinstalación del módulo incompatible_
        /// </summary>
        /// <param name="lstModulos"></param>
        void _SistemasInstalados(ref List<Modulo> lstModulos);

        bool EsVisible();
    }

    /// <summary>
    /// Contract for one row of the active-module list: a header with key, partner and version,
    /// details with the trial end, and the toggle action.
    /// </summary>
    public interface IModuloActivo
    {
        // Cabecera

        bool _Activo { get; set; }
        Bitmap _Imagen { get; }
        string _Key { get; set; }
        string _Partner { get; set; }
        string _Version { get; set; }


        // Detalle

        string _Nombre { get; set; }
        bool _Sel { get; set; }
        bool _TryBuy { get; }
        /// <summary>
        /// The trial end date is exposed as text, not as a DateTime, so callers must not parse it
        /// assuming a fixed format.
        /// </summary>
        string _FechaFinTryBuy { get; }

        Bitmap _ImagenLog { get; }
        string _PathLog { get; }


        // Otros

        void _ActivarDesactivar();


    }

    public interface IModuloAmortiza
    {
        string CrearPartidaAmortizacionDesdeAsientosCompra(IPartidasDesdeAsientos desdeAsientos);
    }
    //Todos los métodos que usa TryBuy
    public interface IModuloDepositoCuentas 
    {
        //Métodos relacionados con Depósito de Cuentas
        //Configuración del Depósito de Cuentas - Situación
        bool DepositoCuentasSituacionSePuedeModificar();

        //Configuración del Depósito de Cuentas - Pérdidas y Ganancias
        bool DepositoCuentasPerdidasGananciasSePuedeModificar();

        //Configuración del Depósito de Cuentas - Tipo de informe
        bool DepositoCuentasTipoInformeSePuedeModificar();
        bool DepositoCuentasLimpiarDatosCambioTipoInforme();

        //Configuración del Depósito de Cuentas - Estado de Cambios en el Patrimonio Neto A
        bool DepositoCuentasECPNASePuedeModificar();

        //Configuración del Depósito de Cuentas - Estado de Cambios en el Patrimonio Neto B
        bool DepositoCuentasECPNBSePuedeModificar();

        //Configuración del Depósito de Cuentas - Estado de Flujos de Efectivo
        bool DepositoCuentasEFESePuedeModificar();
    }
    public interface IModuloFactucert
    {
        //Todos los métodos que usa el tryBuy
        //Métodos relacionados con el apartado Facturación - Certificada de la Herramienta de Configuración

        /// <summary>
        /// Método para ver si se ha aplicado fecha de activación de la facturación.
        /// </summary>
        /// <returns></returns>
        bool FacturacionActivadaAFechaSistema();
        bool SistemaVerifactuONoVerifactu();
        string ObtenerRutaFicherosBatuz(string tcEmpresa);

        /// <summary>
        /// Consideramos se ha activado la Facturación Certificada cuando se tiene la fecha de activación de la misma. 
        /// O bien cuando no ha cumplido la fecha de activación.
        /// </summary>
        bool SeConsideraActivadaFacturacionCertificada();

        //Método para ver si esta licenciado el modulo verifactu.
        bool TieneInstaladoVerifactu();

        //Método para ver si esta licenciado el modulo Ticketbai.
        bool TieneInstaladoTicketBai();

        bool FacturacionActivadaAFuturo();

        // Método para hacer ir en tryBuy el aplazamiento que aparece en la configuración.
        void AplazamientoVeriFactu(int tnTipoEmpresa);
    }
    public interface IModuloLimiteCredito
    {
        /// <summary>
        /// Returns null when no credit limit of the requested type applies, which differs from a
        /// limit of zero.
        /// </summary>
        decimal? _CalcularTipoLimiteCredito(string tcEmpresa, string tcCliente, TipoLimiteCredito tipo);
    }

    public interface IModuloMultiplesTarjetas
    {
        bool _ActualizarModulos();
        string _ArticuloSage { get; set; }
        TipoAccionTarjetaAddon _EstadoTarjetaAddon();
    }

    public interface IModuloOffline
    {
        void CrearDeletenetDesdeCore(IDeletenetDesdeCore desdeCore);
    }

    public interface IModuloPuntos
    {
        /// <summary>
        /// Para el tryBuy del Módulo de Puntos da igual el parámetro de entrada, se manda a todas las familias y 
        /// se añade una línea con la información del cambio en Puntos de Artículos
        /// En este caso son válidos los mismos mensajes que en la funcionalidad 3
        /// </summary>
        /// <param name="tcMessage"></param>
        /// <param name="tcCaption"></param>
        void MensajeInformativoPuntosArticulo(out string tcMessage, out string tcCaption);

        /// <summary>
        /// Mensaje informativo que aparece después de guardar la configuración del Parámetro OPC_FLAG:
        /// “En Puntos de Artículos se ha indicado que se permitan ventas sin Nº de Tarjeta, así que ese cambio aplica también a este parámetro”
        /// </summary>
        /// <param name="tcMessage">string</param>
        /// <param name="tcCaption">string</param>
        void MensajeInformativoPuntosOPCFlag(out string tcMessage, out string tcCaption);

        /// <summary>
        /// @Deprecated se eliminará esta parte del tryBuy 
        /// Validación para determinar si una serie documental se está usando en el Módulo de Puntos.
        /// Sirve para el botón borrar de la ventana de configuración. 
        /// Hay que decirle al usuario que si la quiere borrar se le elimina toda la numeración de documentos de ventas realizados contra esa serie.
        /// </summary>
        /// <param name="tcCodigo"></param>
        /// <param name="tcDigitos"></param>
        /// <returns></returns>
        bool SerieDocumentalUtilizadaEnModuloPuntos(string tcCodigo, string tcDigitos);

    }

    public interface IModuloTrazabilidad
    {

        //------------------------------------
        // TRYBUY INFORMES
        //------------------------------------        
        /// <summary>
        /// Genera informe de histórico de movimientos de lotes.
        /// </summary>
        /// <param name="filtro"></param>
        /// <returns></returns>
        brinoria.listados.Clases.IListados LanzarInformeLotesHistoricoMovimientos(IFiltroInforme filtro);
        brinoria.listados.Clases.IListados LanzarInformeLotesArticuloDetalle(IFiltroInformeArticuloDetalle filtro);
        brinoria.listados.Clases.IListados LanzarInformeLotesArticuloAgrupado(IFiltroInformeArticuloAgrupado filtro);


    }

    /// <summary>
    /// Module that can also report whether it runs as an evaluation version; tnRegistros is passed
    /// by ref so the record count for the table can be read and adjusted.
    /// </summary>
    public interface IModuloValidacion : IModulo
    {
        bool _Es_Version_Evaluacion(TipoExecute teTipoEjecucion, string tcTabla, ref int tnRegistros);
    }


    /// <summary>
    /// Contract for one line of a till movement, holding amount, payment handed over, change and
    /// pending amount, plus the currency and exchange rate.
    /// </summary>
    public interface IMovCajaLinea
    {

        string _Asi { get;set; }
        decimal _Cambio { get; set; }
        string _Concepto { get; set; }
        decimal _Cotizacion { get; set; }
        string _Cuenta { get; }
        string _CuentaERP { get; set; }
        string _Divisa { get; set; }
        object _Documento { get; set; }
        decimal _Entrega { get; set; }
        /// <summary>
        /// Read-only flags that classify the payment method as cash, card or voucher; callers set
        /// _Forma_Cob and read these flags back.
        /// </summary>
        bool _Foma_Cob_Efectivo { get; }
        bool _Foma_Cob_Tarjeta { get; }
        bool _Foma_Cob_Vale { get; }
        string _Forma_Cob { get; set; }
        string _Forma_Cob_Nombre { get; }
        DateTime _Hora { get; }
        decimal _Importe { get; set; }
        int _Linea { get; set; }
        /// <summary>
        /// The payment number is typed as decimal, not int, so keep that type when it is copied to
        /// other fields.
        /// </summary>
        decimal _Numcobro { get; set; }
        decimal _Pendiente { get; }
        MovCaja _MovCaja { get; set; }
        MovCaja.TipoCobro _oTipo { get; set; }


        bool _Delete();
        bool _Insert();
         bool _Save();

    }

    public interface INivelAnaliticoTRel
    {
        bool _PrimeraSecundaria { get; }
        bool _PrimerPlan { get; }

        string _Plancont { get; set; }
        string _Secundaria { get; set; }
        string _Secnivel2 { get; set; }

    }

    public interface INodoTreeView
    {
        string _Empresa { get; set; }
        string _Codigo { get; set; }
        int _Linea { get; set; }
        string _Clave { get; set; }
        string _Descripcion { get; set; }
        string _DescripcionPadre { get; set; }
        string _Padre { get; set; }
        string _Grupo { get; set; }
        string _Valor { get; set; }
        bool _Modificable { get; set; }
        bool _Modificado { get; set; }
        int _TipoCampo { get; set; }
        string _ValoresLista { get; set; }
        bool _Redondeo { get; set; }
        int _DecimalesRedondeo { get; set; }

    }

    public interface INotificacion
    {
        /// <summary>
        /// Método que el desarrollador del addon implementara para poder redirigir la acción según el botón pulsado
        /// </summary>
        void _NotifyClick(int tnId);
    }

    /// <summary>
    /// Contract for an Office 365 calendar entry bound to a form; the PropertyChanged event follows
    /// the usual data-binding notification pattern.
    /// </summary>
    public interface IO365CalendarEntry
    {
        bool _AllDay { get; set; }
        string _Attendants { get; set; }
        string _CalendarId { get; set; }
        string _Description { get; set; }
        DateTime _EndDate { get; set; }
        string _Location { get; set; }
        DateTime _StartDate { get; set; }
        string _Subject { get; set; }
        Dictionary<string, string> _UserCalendars { get; set; }

        event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Returns whether the subject matches the filtering rule of the screen and hands out the
        /// pattern that was used through the out argument.
        /// </summary>
        bool _CheckSubjectForFiltering(string tcPantalla, string tcSubject, out string tcFilterPattern);
        /// <summary>
        /// Both arguments default to an empty string, which is passed as is to the implementation;
        /// how it treats an empty screen or literal is up to it.
        /// </summary>
        DataTable _GetEvents(string tcPantalla = "", string tcLiteral = "");
        bool _New();
        Dictionary<string, string> _ObtenerPantallas();
        void _RefreshUserCalendars();
        void _ShowEventById(string tcEventId);
        string _ShowUsers();
    }

    /// <summary>
    /// Factory for Office 365 file dialogs, file access, login and calendar controls;
    /// _NewFileDialog takes no connection type, while the other file members take both connection
    /// and OneDrive type.
    /// </summary>
    public interface IO365Factory
    {
        IFileDialog365 _NewFileDialog();
        IFileDialog365 _NewFileDialog365(TipoConexion conexion, TipoOneDrive tipoOneDrive);
        IFileConsumer _NewFileConsumer(TipoConexion conexion, TipoOneDrive tipoOneDrive);
        UserControl _NewRecorderSharedCalendar();
        UserControl _NewCuentaOffice365();
        UserControl _NewO365Login();
        IO365CalendarEntry _NewCalendarEntry(FormBase toForm);
        void _Resetear_Credenciales(object toUsuario);
        WebBrowser _GetCalendarBrowser();
        string _ShowUsers();
    }

    public interface IO365LoginUC
    {
        string _Empresa { get; set; }
        TipoConexion _Tipo { get; set; }
        TipoOneDrive _TipoOneDrive { get; set; }
        string _WebInfo { get; set; }

        void _Desconectar();
        string _GetUser();
        bool _IsConnected();
        void _SetUser(string usuarioOneDrive);
    }

    public interface IObjetoArticulo
    {
        string _Articulo { get; set; }
    }

    public interface IObjetoColor
    {
        string _Color { get; set; }
    }

    public interface IObjetoDocumento
    {
        object _Documento { get; set; }
    }

    public interface IObjetoLinea
    {
        object _Linea { get; set; }
    }

    public interface IObjetoMenu
    {
        bool _Menu { get; set; }
    }

    public interface IObjetoRefresh
    {
        void _Refresh();
    }

    public interface IObjetoRequiereCaja
    {
        bool _RequiereCaja { get; set; }
    }

    public interface IObjetoResizable
    {
        bool _Resizable { get; set; }
    }

    public interface IObjetoSuscripcionEventos
    {
        void _Suscripcion_Eventos();
        void _Cancelar_Suscripcion_Eventos();
    }

    public interface IObjetoTalla
    {
        string _Talla { get; set; }
    }

    public interface IOpcFlag
    {
        string Codigo { get; set; }
        int Valor { get; set; }
    }

    public interface IOperacion
    {
        bool _Execute();
    }

    public interface IOperacionAsientoCierre
    {
        void _Execute();
    }

    public interface IOperacionesExtendidas
    {
        void _Anular_Linea(obveVanLinTPV toLinea, obveVanLinTPV toLineaNueva);
        bool _Suscripcion_Valida(ref string tcMensajeError);

    }

    /// <summary>
    /// Settings for building a grouped payment forecast. The dates are nullable, so a forecast may
    /// have no issue or operation date; _Cambio goes with _Divisa and _oDivisa.
    /// </summary>
    public interface IParamCreacionAgrupacionPrevisiones
    {
        DateTime? _Fecha_Emision { get; set; }
        int _Periodo { get; set; }
        DateTime? _Fecha_Operacion { get; set; }
        string _Fpag { get; set; }
        string _Divisa { get; set; }
        decimal _Cambio { get; set; }
        Divisa _oDivisa { get; set; }
        bool _Recc { get; set; }
        int _Num_banco { get; set; }
        List<AgrupacionPrevisiones.PrevisionGenerar> _PrevisionesGenerar { get; set; }
    }

    public interface IPartidasDesdeAsientos
    {
        string _Empresa { get; set; }
        string _Cuenta { get; set; }
        decimal _BaseImponible { get; set; }
        string _Tipo_IVA { get; set; }
        decimal _CuotaSoportada { get; set; }
        decimal _CuotaDeducible { get; set; }
        DateTime _FechaAdquision { get; set; }
        DateTime _FechaOperacion { get; set; }
        string _Factura { get; set; }
        string _Proveedor { get; set; }
        string _AsiCompra { get; set; }
        decimal _Porcentaje_Prorrata { get; set; }

    }

    /// <summary>
    /// A pattern run while entering journal lines. The _Validar overload that takes the old debit
    /// and credit is for edits, so the effect of the change can be checked against the values being
    /// replaced.
    /// </summary>
    public interface IPatronEntradaLineaAsiento
    {
        bool _PatronEnEjecucion { get; }
        bool _EsPatronModificacion { get; }
        eAccionAsientos _Accion { get; set; }
        bool _Validar(IAsientos toAsiento, IAsientosLinea toLineaAsiento);
        bool _Validar(IAsientos toAsiento, IAsientosLinea toLineaAsiento, decimal tnOldDebe, decimal tnOldHaber);
        bool _Execute(IAsientos toAsiento, IAsientosLinea toLineaAsiento);
    }

    public interface IPlanificacionPlantillaVenta
    {
        string _Usuario { get; set; }
        string _Empresa { get; set; }
        string _Plantilla { get; set; }
        int _Linea { get; set; }
        int _Estado { get; set; }
        DateTime? _Fecha { get; set; }
        DateTime? _Fecha_doc { get; set; }
        int _Tipo_doc { get; set; }
        string _Tipo_doc_Descrip { get; set; }
        object _VerDocumentosImagen { get; set; }
        bool _VerDocumentos { get; set; }
        object _VerAvisosImagen { get; set; }
        bool _VerAvisos { get; set; }
        string _Guid { get; set; }

        bool _Save();
        bool _Delete();
        bool _DeletePLANTHDOC();
        List<string> _Obtener_GuidDocumento(string plantilla, string guid_pla);
    }

    /// <summary>
    /// Freight cost data for a document; _Importe and _ImporteDivisa hold the same cost in company
    /// currency and in document currency.
    /// </summary>
    public interface IPortes
    {
        string _Empresa { get; set; }
        string _Numero { get; set; }
        string _Letra { get; set; }
        string _Proveedor { get; set; }
        string _Cliente { get; set; }
        int _Tipo_Portes { get; set; }
        bool _Iva_Incluido { get; set; }
        bool _Incluir_ProntoPago { get; set; }
        bool _Incluir_EnFactura { get; set; }
        decimal _Importe { get; set; }
        decimal _ImporteDivisa { get; set; }
        string _Tipo_Iva { get; set; }
        string _Agencia { get; set; }
        string _Pais { get; set; }
        string _Condiciones_Entrega { get; set; }
        decimal _GastosNF { get; set; }
        decimal _KmDestino { get; set; }
        decimal _KmFrontera { get; set; }
        bool _Triangular { get; set; }
        string _TablaPortes { get; set; }
        bool _Manual { get; set; }
        bool _CambioCuenta { get; set; }
        DataTable _DatatablePortes { get; set; }

        bool _Save();
        bool _Load();
        void _DescargarDatos();
        bool _Delete();
        bool _Show();
        void _Recalcular_Portes();
        bool _Traspaso(Dictionary<string, object> taParametros);
        /// <summary>
        /// Returns a copy of the freight data tied to another document, so saving it does not
        /// change the source document's freight.
        /// </summary>
        IPortes _Clonar(object toDocumento);
    }

    // Interficie para criterio de busqueda para diferentes precios
    public interface IPrecios
    {

        bool _SinAvisoArticulosBaja { get; set; }
        bool _MostrarMensajes { get; set; }
        string _MensajeError { get; set; }

        /// <summary>
        /// Returns an int result and fills the price table and the gift table through ref; most
        /// filters default to empty strings or zero, and tdtCurTc defaults to null.
        /// </summary>
        int _PrecioVenta(string tcCliente, string tcArticulo, DateTime tdFecha, ref DataTable tdtResposta, ref DataTable tdtRegalo, string tcDivisa, decimal tnUnidades = 0, string tcObra = "", string tcTalla = "", string tcColor = "", string tcTarifaAlbaran = "", bool tlEsCaja = false, decimal tnCajasReales = 0, DataTable tdtCurTc = null, string tcCodAgrupa = "");
        int _PrecioVenta(Cliente toCliente, Articulo toArticulo, DateTime tdFecha, ref DataTable tdtResposta, ref DataTable tdtRegalo, string tcDivisa, decimal tnUnidades = 0, string tcObra = "", string tcTalla = "", string tcColor = "", string tcTarifaAlbaran = "", bool tlEsCaja = false, decimal tnCajasReales = 0, DataTable tdtCurTc = null, string tcCodAgrupa = "");

        bool _Articulo_Oferta(string tcCliente, string tcArticulo, DateTime tdFecha, string tcDivisa, decimal tnUnidades, ref DataTable tdtRegalo, string tcTarifa = "", bool tlEsCaja = false, string tcTalla = "", string tcColor = "", int tnMultiTC = 0, decimal tnCajasReales = 0, DataTable tdtCurGrup = null, DataTable tdtCurTc = null);
        bool _Articulo_Oferta(Cliente toCliente, Articulo toArticulo, DateTime tdFecha, string tcDivisa, decimal tnUnidades, ref DataTable tdtRegalo, string tcTarifa = "", bool tlEsCaja = false, string tcTalla = "", string tcColor = "", int tnMultiTC = 0, decimal tnCajasReales = 0, DataTable tdtCurGrup = null, DataTable tdtCurTc = null);

        void _Actualizar_Descuentos(Cliente toCliente, Articulo toArticulo, string tcDivisa, decimal tnPrecio, decimal tnPrecioDiv, decimal tnDto1, decimal tnDto2, ref int tnTipoDesc, string tcCaption = "", int tnActualizar = 0, DateTime? tdFecha = null, string tcTalla = "", string tcColor = "", decimal tnUnidades = 0);
        /// <summary>
        /// Applies the discounts one after another. With the default values nothing is deducted,
        /// and a null toDivisa leaves rounding to the implementation. Keep tnDto3_Imp, going by its
        /// name, apart from the percentage arguments.
        /// </summary>
        decimal _Descuento_Lineal(decimal tnImporte, decimal tnDto1 = 0, decimal tnDto2 = 0, decimal tnDto3_Imp = 0, decimal tnDto4 = 0, decimal tnDto5 = 0, decimal tnDto6 = 0, decimal tnDto7 = 0, Divisa toDivisa = null);

        int _PrecioCompra(string tcProveedor, string tcArticulo, DateTime tdFecha, string tcMoneda, ref DataTable ldtRetorna, string tcTalla = "", string tcColor = "", decimal tnUnidades = 0);

        int _PrecioCompra(Proveedor toProveedor, Articulo toArticulo, DateTime tdFecha, string tcMoneda, ref DataTable ldtRetorna, string tcTalla = "", string tcColor = "", decimal tnUnidades = 0);

    }

    public interface IPreferredSize
    {
        void _PreferredSize();
    }

    // Nueva interficie de rev: 71831 CRONO: 3257 RECC
    public interface IPrevisionCobroRECC : IPrevisionRECC
    {
        string _Cliente { get; set; }
        int _Orden { get; set; }
        int _Impagado { get; set; }
        DateTime? _Fecha_Cobro { get; set; }
        string _Pagare { get; set; }
    }

    // Nueva interficie de rev: 71831 CRONO: 3257 RECC
    public interface IPrevisionPagoRECC : IPrevisionRECC
    {
        string _Proveedor { get; set; }
        int _Numereb { get; set; }
        string _Num_Pag { get; set; }
        DateTime? _Fecha_Pago { get; set; }
        DateTime? _Fecha_Emision { get; set; }
    }

    // Nueva interficie de rev: 71831 CRONO: 3257 RECC
    public interface IPrevisionRECC
    {
        string _Empresa { get; set; }
        string _Factura { get; set; }
        int _Pendiente { get; set; }
        decimal _Importe { get; set; }
        int _Ejercicio { get; set; }
        DateTime? _Fecha_Vencim { get; set; }
        string _Banco { get; set; }
        string _Refundir { get; set; }
        int _Remesa { get; set; }
        bool _Recc { get; set; }
        string _Asi { get; set; }
        bool _CobroAgrup { get; set; }
        bool _Cheque { get; set; }
        string _Referencia { get; set; }
        bool _Save();
    }

    public interface IPrintableFile
    {
        string _PathFile { get; }
        IDocPrintFile _DocPrint { get; set; }
    }

    // Implementación del patrón Observer para avisar del progreso de una operación
    public interface IProgresoObservable<out T>
    {
        /// <summary>
        /// Returns an IDisposable like IObservable does; disposing it should have the same effect
        /// as UnSubscribe.
        /// </summary>
        IDisposable Subscribe(IProgresoObserver<T> observer);
        void UnSubscribe(IProgresoObserver<T> toObservador);
    }

    public interface IProgresoObserver<in T>
    {
        void OnStart();
        void OnCompleted();
        void OnError(Exception error);
        /// <summary>
        /// The order of calls is OnStart, then OnNext any number of times, then either OnCompleted
        /// or OnError.
        /// </summary>
        void OnNext(T value);
    }

    public interface IQueryOperacion
    {
        string _GetQuery();
    }

    /// <summary>
    /// Parameter for a SQL query. The value is carried as a string whatever TypeParam says, so the
    /// receiver has to convert it to the declared SqlDbType.
    /// </summary>
    public interface IQueryParams
    {
        string NameParam { get; set; }
        string ValueParam { get; set; }
        SqlDbType TypeParam { get; set; }
    }

    public interface IRecalculo
    {
        bool _RecalcularTarifasRelacionadas { get; set; }
        List<IArticuloPrecio> _Articulos { get; set; }
        string _Mensaje_Error { get; set; }

        bool _Save();
        bool _IncrementarEnBase(decimal tnIncremento, TipoIncremento teTipoIncremento);
        bool _IntercambiarEnBase(string tcCodigoTarifa);
    }

    public interface IRecorderSharedCalendarUC
    {
        string _WebInfo { get; set; }
        string _WebActivar { get; set; }

        bool _Accept(FormBase toForm = null);
        void _Cancel();
        void _DiscardChanges();
        void _SetInitState();
        void _SetDockStyle(DockStyle estilo);
    }

    /// <summary>
    /// A supplier reference for an article; _CosteDiv and _Coste are read-only because they are
    /// worked out from the purchase price, the six discounts, the unit cost and _Cambio.
    /// </summary>
    public interface IReferenciaArticulo
    {
        string _Articulo { get; set; }
        string _Talla { get; set; }
        string _Color { get; set; }
        string _Proveedor { get; set; }
        string _Referencia { get; set; }
        string _Divisa { get; set; }
        decimal _PCompraDiv { get; set; }
        decimal _Dto1 { get; set; }
        decimal _Dto2 { get; set; }
        decimal _Dto3 { get; set; }
        decimal _Dto4 { get; set; }
        decimal _Dto5 { get; set; }
        decimal _Dto6 { get; set; }
        decimal _GastoUnitario { get; set; }
        decimal _Peso { get; set; }
        int _Tipo_PVP { get; set; }
        decimal _Unicaja { get; set; }
        decimal _Cambio { get; set; }
        decimal _CosteDiv { get; }
        decimal _Coste { get; }
    }

    public interface IRegisterTypes
    {
        void RegisterTypes();
    }

    /// <summary>
    /// A bank remittance. Every action that changes state has a _Comprobaciones_ check method
    /// paired with it, and callers run the check before the action; borrowing has only the check
    /// here.
    /// </summary>
    public interface IRemesaBancaria
    {
        TipoRemesaBancaria _TipoRemesaBancaria { get; set; }
        string _Empresa { get; set; }
        string _Numero { get; set; }
        DateTime _Fecha { get; set; }
        TipoDocumentoRemesa _TipoDocumentoRemesa { get; set; }
        string _Banco { get; set; }
        bool _Abono { get; set; }
        string _BancoAdeudo { get; set; }
        bool _Cerrada { get; set; }
        bool _Asentada { get; set; }
        string _Asi { get; set; }
        string _RutaSEPA { get; set; }
        IDocPrint _DocPrint { get; set; }

        decimal _TotalImporteRemesa { get; set; }
        int _NumeroLiniasRemesa { get; set; }
        string _Error_Message { get; set; }
        string _Error_Message_LineaRemesa { get; set; }
        string _Warning_Message { get; set; }
        bool _RemesaEjercicioAnterior { get; set; }

        bool _Comprobaciones_Abrir();
        bool _Abrir();
        bool _Comprobaciones_Cerrar();
        bool _Cerrar();
        bool _Comprobaciones_Contabilizar();
        /// <summary>
        /// Checks that yield warnings, kept apart from the blocking checks so that posting can go
        /// ahead once the user confirms; the text goes to _Warning_Message.
        /// </summary>
        bool _Comprobaciones_Contabilizar_Warning();
        bool _Contabilizar(Dictionary<string, object> toDicParametros);
        bool _Comprobaciones_DesContabilizar();
        bool _DesContabilizar();
        bool _Comprobaciones_Borrar();

        bool _Comprobaciones_GenerarSepa();
        bool _GenerarSepa();
        bool _VisualizarSepa();
        /// <summary>
        /// tlSoloNumeros defaults to false; when true the table holds only entry numbers.
        /// </summary>
        bool _ObtenerDtAsientosRemesa(out DataTable ldtAsientos, bool tlSoloNumeros = false);
        string _Suma_Numero(string clave = "");
        /// <summary>
        /// Reads the posted state from the database rather than from _Asentada, which can differ
        /// from it while the object is in memory.
        /// </summary>
        bool _RemesaContabilizadaEnBd();
    }
}
