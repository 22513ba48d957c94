using brinoria.ewbase.DataAccess;
using brinoria.@global.DependencyInjection;
using brinoria.images;
using brinoria.interficies;
using brinoria.objetos.Widgets;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Data;

namespace CallaBex.S50.Addons
{
    /// <summary>
    /// Lanzador de addons de promocion simplificados con llamadas al patron command
    /// </summary>
    public class CommandManager : InvokerAddons
    {
        #region public methods

        /// <summary>
        /// Only code in this assembly can build the manager; every public method wraps its
        /// arguments in an object array and hands them, together with a new command, to
        /// ExecuteCommandAddons from the base class.
        /// </summary>
        internal CommandManager(IAddonsManager addons) : base(addons) { }

        /// <summary>
        /// Metodo que comprueba en los addons activados que tienen implementado el 
        /// metodo SetTipoProceso con el parametro tipo de proceso para que pongan las variables necesarias.
        /// </summary>
        /// <param name="procesosEnEjecucion">Enumeracion con el tipo de proceso</param>
        public void SetTipoProceso(brinoria.ewbase.ProcesosEnEjecucion procesosEnEjecucion)
        {
            // A new command is built for each call, so no state from an earlier call carries over
            // into the next one.
            ExecuteCommandAddons(new SetTipoProcesoCommand(oAddons), new object[] { procesosEnEjecucion });
        }

        /// <summary>
        /// Permite mezclar los resultados de la query con los de los addons de promoción.
        /// </summary>
        /// <param name="ldtTemp">Datatable con los resultados de la consulta</param>
        /// <param name="ldtResultado">Datatable con los resultados de los addons de promoción</param>
        /// <param name="tipo">Número entero que representa el tipo de listado</param>
        /// <param name="dataAccess">Acceso a datos</param>
        public void MergeListados(DataTable ldtTemp, DataTable ldtResultado, int tipo, IBaseDA dataAccess)
        {
            // The argument order here must match the ExpectedParameters list that the command
            // declares; the array is positional.
            ExecuteCommandAddons(new MergeListadosCommand(oAddons), new object[] { ldtTemp, ldtResultado, tipo,dataAccess });
        }

        public bool CheckGrafica(ref DataTable ldtMante, Func<DataTable, string, bool> _checkGrafica, IBaseDA dataAccess)
        {
            // The command result is turned into a bool with Convert.ToBoolean, so a null result
            // becomes false.
            return Convert.ToBoolean(ExecuteCommandAddons(new CheckGraficaCommand(oAddons), new object[] { ldtMante, _checkGrafica, dataAccess }));
        }

        /// <summary>
        /// Comprueba si alguno de los addons implementan la posibilidad de tener maestros en mas de una tabla
        /// </summary>
        /// <returns>En caso de encontrar un addon que pueda manejarlo, devolvera el datatable con los datos, si no sera null</returns>
        public DataTable CheckMante(Func<string, DataTable> _checkMante, IBaseDA dataAccess)
         {
            // The cast lets a null result through, which is how the caller learns that no addon
            // can handle the data.
            return (DataTable)ExecuteCommandAddons(new CheckManteCommand(oAddons), new object[] { _checkMante, dataAccess });
         }

        public DataTable GetFormsnetTabla(Func<string, string, DataTable> _GetFormsnetTablaAddons, string pantalla, IBaseDA baseDA)
        {
            // The screen name goes to the command's constructor rather than into the parameter
            // array, so the command's expected parameters are only the delegate and the data
            // access object.
            return (DataTable)ExecuteCommandAddons(new GetFormsnetTablaCommand(oAddons, pantalla), new object[] { _GetFormsnetTablaAddons, baseDA });

        }

        /// <summary>
        /// Comprueba si alguno de los addons implementan la posibilidad de tener pantalla de navegar diferente cuando es tipo II = pantalla de listado
        /// </summary>
        /// <param name="classe"></param>
        /// <param name="otipoobjeto"></param>
        /// <param name="pantalla"></param>
        /// <returns></returns>
        public object GetListaPrevia(string classe, Type otipoobjeto, string pantalla)
        {
          // The result is returned untyped; the caller decides what to cast it to.
          return  ExecuteCommandAddons(new GetListaPreviaCommand(oAddons), new object[]{ 
              classe,
              otipoobjeto,
              pantalla
          });        
        }

        /// <summary>
        /// Comprueba si alguno de los addons permite lanzar la pantalla de tipo navegacion para listados.
        /// </summary>
        public bool IsTipoNavegacionListados(string pantalla, string filtro)
        {
            // False is returned when no addon gives a result, because Convert.ToBoolean turns null
            // into false.
            return Convert.ToBoolean(ExecuteCommandAddons(new IsTipoNavegacionListadosCommand(oAddons), new object[] { pantalla, filtro }));
        }
        /// <summary>
        /// Metodo para cargar las extensiones de conexiones de maestros
        /// </summary>
        /// <param name="mante">Objeto mante pasado por parametros</param>
        public void CargarExtensiones(IMante mante)
        {
            // Each addon's extensions are loaded onto the same mante object that is passed in.
            ExecuteCommandAddons(new CargarExtensionesCommand(oAddons),new object[]{mante});
        }
        /// <summary>
        /// Metodo para cargar las extensiones de conexiones de maestros
        /// </summary>
        /// <param name="manteTRel">Objeto mante pasado por parametros</param>
        public void CargarExtensiones<_LinTRel,_ClaveTRel>(IManteTRel manteTRel)
            where _LinTRel : ILinTRel
            where _ClaveTRel : IClaves
        {
            // The generic type arguments are only checked by their constraints; they are not
            // passed on to the command.
            ExecuteCommandAddons(new CargarExtensionesManteTRelCommand(oAddons), new object[] {manteTRel});
        }

        /// <summary>
        /// Metodo para cargar extensiones de tiposmodelo
        /// </summary>
        /// <param name="tipoModelo"></param>
        public void CargarExtensionesTiposModelo(ITiposModelo tipoModelo)
        {
            // The tipoModelo object is passed as the only element of the parameter array.
            ExecuteCommandAddons(new CargarExtensionesTiposModelo(oAddons), new object[] { tipoModelo } );
        }

        /// <summary>
        /// Metodo para cargar extensiones de mante
        /// </summary>
        /// <param name="documento">Objeto mante pasado por parametros</param>
        public void CargarExtensionesMante(IDocumentoBase documento)
        {
            // Mante extensions are loaded for a document here, and CargarExtensionesDocumentoStock
            // does the same for stock documents.
            ExecuteCommandAddons(new CargarExtensionesManteCommand(oAddons), new object[] { documento });
        }

        /// <summary>
        /// Metodo para cargar extensiones de stocks
        /// </summary>
        /// <param name="stock">Objeto stock pasado por parametros</param>
        public void CargarExtensionesStocks(IStock stock)
        {
            // The stock object is passed as the only element of the parameter array.
            ExecuteCommandAddons(new CargarExtensionesStocksCommand(oAddons), new object[] { stock });
        }

        /// <summary>
        /// Metodo para cargar las extensiones de la tabla que contiene los documentos de venta/compra
        /// </summary>
        /// <param name="documento">El objeto documento de eFactura_DLL</param>
        /// <param name="tipoDoc">El tipo de documento, velta, compra, venta_sin_modificar, compra_sin_modificar, venta_pendiente o compra_pendiente</param>
        public void CargarExtensionesDocumento(IAddons documento, string tipoDoc)
        {
            // tipoDoc is passed through unchanged to the command as the second parameter.
            ExecuteCommandAddons(new CargarExtensionesDocumentoCommand(oAddons), new object[] { documento, tipoDoc });
        }

        /// <summary>
        /// Metodo para cargar extensiones de documentos de stocks
        /// </summary>
        /// <param name="documento">Objeto documento stock pasado por parametros</param>
        public void CargarExtensionesDocumentoStock(IDocumentoBase documento)
        {
            // This uses a different command from CargarExtensionesMante, although both take an
            // IDocumentoBase.
            ExecuteCommandAddons(new CargarExtensionesDocumentoStockCommand(oAddons), new object[] { documento });
        }

        /// <summary>
        /// Nothing is returned here; any effect depends on the command and the data access object.
        /// </summary>
        public void ReportTemplatesAddDataBase(IConfig loConfig)
        {
            // The data access object is resolved from the DI container on every call, so the
            // container must have it registered before this method runs.
            var da = DependencyInjector.Instance.Retrieve<IAddDataBaseReportCommandDA>();
            ExecuteCommandAddons(new AddDataBaseReportCommand(this.oAddons,da), new object[] { loConfig } );
        }


        /// <summary>
        /// Metodo que comprueba si existe formulario forms.net, pasarle que hacer cuando existe y cuando no
        /// </summary>
        /// <param name="tcFormularioFox">formulario que nos pasan al ejecutar en 5.0</param>
        /// <param name="ExisteFormNet">funcion que nos devolvera true si existe el formulario en forms.net</param>
        /// <param name="InitAccesoDirecto">si existe, acceso directo o automático, llamara a la funcion, si no llamara al init pertinente</param>
        /// <param name="toParametros">Parámetros de entrada</param>
        /// <param name="tlAccesoDirecto">llama a la función y pone a true el acceso directo, para compatibilizar con v37</param>
        /// <returns>1 si se ha ejecutado el formulario, 0 en caso contrario</returns>
        public int EjecutarFormulario(string tcFormularioFox, Func<Dictionary<string, object>, bool> ExisteFormNet, Func<IFormBase, object[], bool> InitAccesoDirecto, object[] toParametros = null, Boolean tlAccesoDirecto = false, Boolean tlTareaProgramada = false)
        {
            // The result is 1 once a module has opened the form, and 0 when no module has a
            // FORMSNET entry for it.
            return Convert.ToInt32( ExecuteCommandAddons(new EjecutarFormularioCommand(oAddons), new object[] { tcFormularioFox, ExisteFormNet, InitAccesoDirecto, toParametros, tlAccesoDirecto, tlTareaProgramada }));
        }

        /// <summary>
        /// This overload builds a new BaseDA each time; the overload that takes IBaseDA lets the
        /// caller supply its own data access.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public int LoadListadoDb(Func<string, string, string, object[], bool> _loadListadoDb, string tcFormularioFox, string lcFiltro, object[] toParametros)
        {
            return LoadListadoDb(_loadListadoDb, tcFormularioFox, lcFiltro, toParametros, new BaseDA());
        }

        public int LoadListadoDb(Func<string, string, string, object[], bool> _loadListadoDb, string tcFormularioFox, string lcFiltro, object[] toParametros, IBaseDA dataAccess)
        {
            // Convert.ToInt32 turns a null result into 0.
            return Convert.ToInt32( ExecuteCommandAddons(new LoadListadoDBCommand(oAddons), new object[] { _loadListadoDb, tcFormularioFox, lcFiltro, toParametros,dataAccess })); 
        }

        public Boolean PermitirCrearTareaProgramada(String tcPantalla, DataTable ldtResult)
        {
            // False is returned when no addon gives a result, because Convert.ToBoolean turns null
            // into false.
            return Convert.ToBoolean(ExecuteCommandAddons(new PermitirCrearTareaProgramadaCommand(oAddons), new object[] { tcPantalla, ldtResult }));
        }

        #region Widgets

        /// <summary>
        /// Busca en los addons las implementaciones de navegación decoradas.
        /// </summary>
        /// <returns>Implementación de navegación decorada</returns>
        public IWidgetsNavigateClass BuscarImplementacionesDeNavegacionDecoradas(IWidgetsNavigateClass negocioNavegacion)
        {
            // The "as" cast returns null when the result is not an IWidgetsNavigateClass.
            return ExecuteCommandAddons(new BuscarImplementacionesNavegacionDecoradasCommand(oAddons), new object[] { negocioNavegacion }) as IWidgetsNavigateClass;
        }


        #endregion

        public int LoadManteDb(Func<string, string, string, Boolean> loadManteDb, string tcFormularioFox, string lcFiltro)
        {
            // Convert.ToInt32 turns a null result into 0.
            return Convert.ToInt32(ExecuteCommandAddons(new LoadManteDBCommand(oAddons), new object[] { loadManteDb, tcFormularioFox, lcFiltro })); 
        }

        /// <summary>
        /// Metodo para incorporar los informes personalziables de los modulos extendidos en el listado
        /// </summary>
        /// <param name="ldtResultado"></param>
        /// <param name="Where_Mantes"></param>
        /// <param name="RevisarDescripcion"></param>
        /// <param name="dataAccess"></param>
        public void GetMantesModulos(ref DataTable ldtResultado, Func<string> Where_Mantes, Func<string, string> RevisarDescripcion, IBaseDA dataAccess)
        {
            // The table is boxed into the array and not read back afterwards, so the caller only
            // sees changes made to the same instance; a replaced table does not reach the caller
            // through the ref parameter.
            ExecuteCommandAddons(new GetMantesModulosCommand(oAddons), new object[] { ldtResultado, Where_Mantes, RevisarDescripcion, dataAccess });
        }

        public void GetListadosModulos(ref DataTable dtResultado, Func<string> Where_Mantes, Func<string, string> RevisarDescripcion, string tcTipo, IBaseDA dataAccess)
        {
            // The table is not read back from the array after the call, so, as in
            // GetMantesModulos, a table that a command replaces does not reach the caller.
            ExecuteCommandAddons(new GetListadosModulosCommand(oAddons), new object[] { dtResultado, Where_Mantes, RevisarDescripcion, tcTipo, dataAccess });
        }

        public bool ValidaLineaDescuentos(IMante mante, String empresaActiva, String codigoLineaDto, Boolean bloquearOperacion)
        {
            // The empresaActiva and codigoLineaDto arguments are passed positionally, in the order
            // the command expects.
            return Convert.ToBoolean(ExecuteCommandAddons(new ValidaLineaDescuentosCommand(oAddons), new object[] { mante, empresaActiva, codigoLineaDto, bloquearOperacion }));
        }

        public void CargarExtensionesBrowser(IBrowserAddons browser, string tabla, EventHandler eventHandler, Action<IBrowserPropiedadesExtendidas> SetExtensionHeight)
        {
            // The event handler and the height callback are passed on to the command for it to
            // use.
            ExecuteCommandAddons(new CargarExtensionesBrowserCommand(oAddons), new object[] { browser, tabla, eventHandler, SetExtensionHeight });
        }

        public void CargarExtensionesListasPreviasDocumentos(IListasPreviasDocumento listasPreviasDocumento)
        {
            // The listasPreviasDocumento object is passed as the only element of the parameter
            // array.
            ExecuteCommandAddons(new CargarExtensionesListasPreviasDocumentosCommnad(oAddons), new object[] { listasPreviasDocumento });
        }

        public void CargarExtensionesColumnasBrowser(IBrowserColumnsAddons browser, string tabla, string sql)
        {
            // The SQL text is passed to the command unchanged.
            ExecuteCommandAddons(new CargarExtensionesBrowserColumnsCommand(oAddons), new object[] { browser, tabla, sql });
        }

        public void CargarExtensionesBrowserPropiedadesExtendidas(IBrowserPropiedadesExtendidas browserpropiedadesextendidas)
        {
            // The extended properties object is passed as the only element of the parameter array.
            ExecuteCommandAddons(new CargarExtensionesBrowserPropiedadesExtendidasCommand(oAddons), new object[] { browserpropiedadesextendidas });
        }

        public string GetNombrePantallaListadosCommand(string nombreClase)
        {
            // ToString throws if the command returns null.
            return ExecuteCommandAddons(new GetNombrePantallaListadosCommand(oAddons), new object[] { nombreClase }).ToString();
        }

        public DataRow GetInfoFromPantallaListados(string pantalla, Func<string,string> _FormatearStringEspecial, Func<string,string> _Revisar_Descripcio)
        {
            // The direct cast lets null through, and it throws if the result is not a DataRow.
            return (DataRow)ExecuteCommandAddons(new GetInfoFromPantallaListadosCommand(oAddons), new object[] { pantalla, _FormatearStringEspecial, _Revisar_Descripcio });
        }

        public void UpdateNombreMenuListadosPersonalizables(string tcPantalla, string tcNombreViejo, string tcNombreNuevo)
        {
            // The screen, the old name and the new name are passed in this order.
            ExecuteCommandAddons(new UpdateNombreCommand(oAddons), new object[] { tcPantalla, tcNombreViejo, tcNombreNuevo });
        }

        public void GetDbInformesPersonalizables(ref DataTable tdtResultados, Func<string, DataTable> _GetDBInformesDB)
        {
            object[] parameter = new object[] { tdtResultados, _GetDBInformesDB };
            ExecuteCommandAddons(new GetDbInformesPersonalizablesCommand(oAddons), parameter);
            // The command may swap parameter[0] for a new table when the incoming one has no
            // columns, so the table is read back from the array to pass the new reference back
            // through ref.
            tdtResultados = parameter[0] as DataTable;
        }

        public void GetDbFiltrosPersonalizables(ref DataTable tdtResultados, string tcClase, Func<string, string, DataTable> _GetDBFiltrosDB)
        {
            object[] parameter = new object[] { tdtResultados, tcClase, _GetDBFiltrosDB };
            ExecuteCommandAddons(new GetDbFiltrosPersonalizablesCommand(oAddons), parameter);
            // The table is read back for the same reason: the command may replace it with a new
            // DataTable.
            tdtResultados = (DataTable)parameter[0];
        }        

        public IModulo SearchAddonPersonalizablesCommand(string addon)
        {
            // The direct cast lets null through when no addon is found.
            return (IModulo)ExecuteCommandAddons(new SearchAddonPersonalizablesCommand(oAddons), new object[] { addon});
        }

        public void CargarExtensionesDeshacerCierre(IAddons oAddon)
        {
            // The addon object is passed as the only element of the parameter array.
            ExecuteCommandAddons(new CargarExtensionesDeshacerCierreCommand(oAddons), new object[] { oAddon });
        }

        public void CargarExtensionesCambioAnchuraCampos(IAddons oAddon)
        {
            // The addon object is passed as the only element of the parameter array.
            ExecuteCommandAddons(new CargarExtensionesCambioAnchuraCamposCommand(oAddons), new object[] { oAddon });
        }

        public void CargarExtensionesAsientos(IAddons oAsiento, string tabla)
        {
            // The table name is passed to the command as the second parameter.
            ExecuteCommandAddons(new CargarExtensionesAsientosCommand(oAddons), new object[] { oAsiento, tabla });
        }

        public void CargarExtensionesAsientosFactura(IAddons oAsientoFactura, string tipoAsientoFactura)
        {
            // The entry type is passed to the command as the second parameter.
            ExecuteCommandAddons(new CargarExtensionesAsientosFacturaCommand(oAddons), new object[] { oAsientoFactura, tipoAsientoFactura });
        }

        public void CargarExtensionesArqueoTpv(IAddons oArqueoTpv, string tipoArqueoTpv)
        {
            // The type argument is passed to the command as the second parameter.
            ExecuteCommandAddons(new CargarExtensionesArqueoTpvCommand(oAddons), new object[] { oArqueoTpv, tipoArqueoTpv });
        }

        public void CargarExtensionesCriterioCaja(IAddons oCriterioCaja)
        {
            // The criterio caja object is passed as the only element of the parameter array.
            ExecuteCommandAddons(new CargarExtensionesCriterioCajaCommand(oAddons), new object[] { oCriterioCaja });
        }

        public void CargarExtensionesEntregasFacturaImpresion(IAddons oEntregasFacturaImpresion)
        {
            // The printing object is passed as the only element of the parameter array.
            ExecuteCommandAddons(new CargarExtensionesEntregasFacturaImpresionCommand(oAddons), new object[] { oEntregasFacturaImpresion });
        }

        public void CargarExtensionesLoteDocVenta(IAddons oAddon)
        {
            // The addon object is passed as the only element of the parameter array.
            ExecuteCommandAddons(new CargarExtensionesLoteDocVentaCommand(oAddons), new object[] { oAddon });
        }

        public void CargarExtensionesSerieDocVenta(IAddons oAddon)
        {
            // The addon object is passed as the only element of the parameter array.
            ExecuteCommandAddons(new CargarExtensionesSerieDocVentaCommand(oAddons), new object[] { oAddon });
        }

        #endregion public methods
    }
}
