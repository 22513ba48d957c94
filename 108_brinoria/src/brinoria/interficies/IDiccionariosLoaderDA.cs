using System.Data;
using brinoria.interficies;

namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz para el acceso a la base de datos de la clase Diccionarios. (Para acceder a métodos que dependen de la base de datos)
    /// </summary>
    public interface IDiccionariosLoaderDA : IBaseDA
    {
        /// <summary>
        /// Método estático que indica si existe el nombre de la empresa pasada por parámetro.
        /// </summary>
        /// <param name="empresa">Nombre de la empresa a comprobar.</param>
        /// <returns>True si existe la empresa, false en caso contrario.</returns>
        bool ExisteEmpresa(string empresa);

        /// <summary>
        /// Rutina para recuperar la persiana correcta segun la empresa y la caja que se le pasen.
        /// </summary>
        /// <param name="empresa">Empresa.</param>
        /// <param name="caja">Caja o número de pc de el cual queremos buscar la persiana.</param>
        /// <returns>Nombre de la persiana segun empresa y caja pasadas.</returns>
        string GetDelegacion(string empresa, string caja);

        /// <summary>
        /// Rutina que devuelve un Datatable con todas las delegaciones que tiene una empresa.
        /// </summary>
        /// <param name="empresa">Empresa de la cual queremos recuperar las delegaciones existentes.</param>
        /// <param name="delegacionPri">Delegación principal.</param>
        /// <returns>Datatable con las delegaciones.</returns>
        DataTable GetDelegaciones(string empresa, string delegacionPri);

        /// <summary>
        /// Rutina que obtiene el salto de linea a través del nombre del display pasado.
        /// </summary>
        /// <param name="nomDisplay">Nombre del display a través del cual queremos obtener el salto de linea.</param>
        /// <returns>El salto de linea.</returns>
        string GetSaltLinImpresora(string nomDisplay);

        /// <summary>
        /// Indica si el módulo de TPV está instalado o no.
        /// </summary>
        /// <returns>True: Instalado. False en caso de no instalado.=</returns>
        bool TPVInstalado();

        /// <summary>
        /// Obtener el año por defecto.
        /// </summary>
        /// <returns>Año por defecto.</returns>
        string GetAnyEjercicioPredeterminado();

        /// <summary>
        /// Indica si la empresa actual es Torbetro o no.
        /// </summary>
        /// <param name="empresa">Nombre de la empresa..</param>
        /// <returns>True: En caso de ser Torbetro. False: En caso de no ser Torbetro.</returns>
        bool IsTorbetro(string empresa);


        /// <summary>
        /// Indica si offline está instalado.
        /// </summary>
        /// <returns>True: Si está instalado. False en caso de no estar instalado.</returns>
        bool IsOfflineInstalado();

        /// <summary>
        /// Indica si el offline instalado es central o terminal.
        /// </summary>
        /// <returns>True: Si es central. False: Si es terminal.</returns>
        bool IsTipoOfflineCentral();

        /// <summary>
        /// Indicates whether the offline terminal runs in security mode.
        /// </summary>
        bool IsOfflineTerminalSeguridad();

        /// <summary>
        /// Indica si offline está configurado por comunica net.
        /// </summary>
        /// <returns>True: En caso afirativo. False: En caso de no configurado por comunicanet.</returns>
        bool IsComunicaOfflineNet();

        /// <summary>
        /// Indica si en algún momento se ha inicializado el offline.
        /// </summary>
        /// <returns>True: Si se ha inicializado alguna vez. False: En caso de no inicializado nunca.</returns>
        bool IsOfflineMigrado();

        /// <summary>
        /// Obtiene el codigo de cliente vario.
        /// </summary>
        /// <returns>Código de cliente vario.</returns>
        string GetClientesVarios();

        /// <summary>
        /// Indica si la empresa tiene marcado color grupo o no.
        /// </summary>
        /// <returns>True: Si tiene color grupo. False: En caso de no tener color grupo.</returns>
        bool IsColorGrupo();

        /// <summary>
        /// Indica si la multialmacén está activo o no.
        /// </summary>
        /// <returns>True: Está activo. False: En caso de no estar activo.</returns>
        bool IsMultiAlmacen();

        /// <summary>
        /// Indicates whether the multi-salesperson option is enabled.
        /// </summary>
        bool IsMultiVendedor();

        /// <summary>
        /// Reads the option flags table for the given company.
        /// </summary>
        DataTable GetOpcFlags(string empresa);

        /// <summary>
        /// Obtiene el opcflag de spoolx.
        /// </summary>
        /// <param name="empresa">empresa a la que hace referencia la variable.</param>
        /// <returns>Table con los valores del opcflag.</returns>
        DataTable GetOpcFlagNotInEMP(string empresa);

        /// <summary>
        /// Obtiene el nombre del país con el código pasado.
        /// </summary>
        /// <param name="codigo">Código para sacar el país.</param>
        /// <returns>Nombre del country.</returns>
        string GetNombrePais(string codigo);

        /// <summary>
        /// Activa el flag de ruta de libros en la tabla de empresas.
        /// </summary>
        /// <param name="rutaLibros">Ruta de libros.</param>
        /// <param name="empresa">Empresa a actualizar.</param>
        bool UpdateRutaLibros(string rutaLibros, string empresa);

        /// <summary>
        /// Rutina que recupera las secciones de consolidación existentes en una empresa determinada.
        /// </summary>
        /// <param name="empresa">Nombre de la empresa a la cual le queramos obtener la secciones de consolidación.</param>
        /// <returns>Tabla con las diferentes secciones, una por empresa (lo normal).</returns>
        DataTable GetSeccionConsolid(string empresa);

        /// <summary>
        /// Rutina que devuelve el nombre de la empresa.
        /// </summary>
        /// <param name="seccion">Seccion que forma parte de las secciones de consolidación.</param>
        /// <returns>Nombre de la empresa.</returns>
        string GetEmpStock(string seccion);


        #region ERP-TPV

        /// <summary>
        /// Indica si existe tabla ERPTPV_CONFIG
        /// </summary>
        /// <returns>True: Si existe. False: En caso de no existir.</returns>
        bool ExisteConfigERPTPV();

        /// <summary>
        /// Extrae los valores de ERPTPV_CONFIG para la empresa indicada
        /// </summary>
        /// <returns>Datatable con los valores.</returns>
        DataTable GetConfigERPTPV(string empresa);

        #endregion ERP-TPV
	
	    #region GetDbVariable

        /// <summary>
        /// Obtiene una variable que este almacenada en DbVariable.
        /// </summary>
        /// <param name="tcNombreVariable">Nombre de la variable a buscar y recuperar el valor.</param>
        /// <param name="toValor">Valor al cual le asignaremos el valor recuperado (En caso de haberlo encontrado).</param>
        /// <param name="tcDbComunesReal">Parametro para cambiar el nombre de DbComunes.</param>
        /// <returns>True: Si la operación ha ido bien. False: En caso de error.</returns>
        bool GetDbVariable(string tcNombreVariable, ref object toValor, string tcDbComunesReal = "");

        #endregion GetDbVariable

        #region SaveDbVariable

        /// <summary>
        /// Crea / Actualiza un registro en la tabla de dbvariable.
        /// </summary>
        /// <param name="tcNombreVariable">Nombre de la variable a crear/actualizar.</param>
        /// <param name="toValor">Valor de la variable a crear/actualizar.</param>
        /// <param name="tcTipo">Tipo de la variable a crear / actualizar.</param>
        /// <param name="tcDbComunesReal">Parametro para cambiar el nombre de DbComunes.</param>
        /// <returns>True: Si se ha actualizado o creado con éxito. False: En caso oc</returns>
        bool SaveDbVariable(string tcNombreVariable, object toValor, string tcTipo = "C", string tcDbComunesReal = "");

        #endregion SaveDbVariable
	

        #region Modulo Existe

        /// <summary>
        /// Método estático que indica si existe el módulo pasado por parámetro.
        /// </summary>
        /// <param name="tcModulo">Módulo a comprobar.</param>
        /// <returns>True si existe el módulo, false en caso contrario.</returns>
        bool ModuloExiste(string tcModulo);

        #endregion Modulo Existe

        /// <summary>
        /// Método para grabar la versión S50, para saber con que versión de torbetro salva estos datos.
        /// </summary>
        void SetSage50Version();

        /// <summary>
        /// Indica si hay que realizar el nuevo cálculo de stock o no.
        /// </summary>
        /// <returns>True: Si se tiene que hacer el nuevo cálculo. False: Si no hay que hacerlo.</returns>
        string GetNuevoCalculoStock();

        /// <summary>
        /// Indica si la empresa tiene configurado que los usuarios estan unificados o no.
        /// </summary>
        /// <returns>True: Si tiene configurado que los usuarios estan unificados. False: En caso de que no este configurado.</returns>
        bool GetUsuariosUnificados();
        
        //Borrar registros seguimiento por despiece
        bool ExistenRegistrosAlbaranesFacturadosOTickets();
        /// <summary>
        /// Overload for an explicit company; ticketsBorrador chooses whether draft tickets are also
        /// counted.
        /// </summary>
        bool ExistenRegistrosAlbaranesFacturadosOTickets(string empresa, bool ticketsBorrador);
    }
}
