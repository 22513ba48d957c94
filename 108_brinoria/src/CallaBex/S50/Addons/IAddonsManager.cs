namespace CallaBex.S50.Addons
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using brinoria.interficies;
    using CallaBex.S50.Addons.Virtual;

    /// <summary>
    /// Interfaz para el manager de los addon's del S50
    /// </summary>
    public interface IAddonsManager
    {
        /// <summary>
        /// Raised when loading or running an add-on fails.
        /// </summary>
        event AddonsManager.ErrorEventHandler OnErrorAddons;

        /// <summary>
        /// Keys passed to ActivarAddon and DesactivaAddon are add-on names.
        /// </summary>
        void ActivarAddon(string key);

        void AddonsOpcEmp();

        int Count();

        void DesactivaAddon(string key);

        /// <summary>
        /// Overloads look up loaded add-ons by position or by name; GetAddonVirtual only searches
        /// virtual add-ons.
        /// </summary>
        object GetAddon(int numaddon);

        object GetAddon(string tcNombreAddon);

        object GetAddonVirtual(string tcNombreAddon);

        Dictionary<string, object> GetAddons();

        List<IAddonVirtual> GetAddonsVirtuales();

        /// <summary>
        /// Inactive add-ons are stored separately from loaded ones and are returned as IModulo.
        /// </summary>
        IModulo GetInactiveAddon(string tcNombreAddon);

        Dictionary<string, IModulo> GetInactiveAddons();

        /// <summary>
        /// Indica si hay addons cargados activos
        /// </summary>
        /// <returns></returns>
        bool HasAddonsLoaded();

        bool IsInactive(string nomAddon);

        bool IsLoaded(string nomAddon);

        /// <summary>
        /// Without the flag, the overload's choice of whether to show messages is set by the
        /// implementation.
        /// </summary>
        bool _CargarAddOns(FunctionsDependencies loFuntionsDependencies);

        bool _CargarAddOns(FunctionsDependencies loFuntionsDependencies, bool mostrarmensajes);

        /// <summary>
        /// Waits for add-on loading started in the background to finish.
        /// </summary>
        bool _CargarAddons_WaitAll();

        /// <summary>
        /// Crea una tabla con los add-ons instalables de sage 50
        /// </summary>
        /// <returns></returns>
        DataTable _GetAddonsModulos();

        /// <summary>
        /// Llama a un metodo "UP_Instalar" y "NotifyParentInstalacionCompletada" de un addon despues de no actualizar la version
        /// </summary>
        /// <param name="tcClase"></param>
        /// <param name="tlDialog"></param>
        void EjecutarClase(string tcClase, bool tlDialog = false);


        /// <summary>
        /// Maps an assembly's full name to the name of the add-on it belongs to.
        /// </summary>
        string GetNonbreAddonFromAssemblyName(string assemeblyFullName);

        /// <summary>
        /// Buscar los añadidos personalizados de acuerdo con los añadidos cargados, es decir, 
        /// que esten instalados y se haya encontrado el modulo añadido en disco, para comprobar
        /// que tanto en base de datos como en disco existan los asemblys de los modulos y 
        /// se pueda utilizar los modulos
        /// </summary>
        /// <returns>dataSource</returns>
        IList<IModulo> GetAddonsPersonalizadosInstalados();

        // Para la nueva forma de trabajar en Design Time
        /// <summary>
        /// Buscar los añadidos personalizados según como se conecte el cliente con base de datos o 
        /// no, las autenticaciones que podemos realizar con la base de datos generica para windows,
        /// para twin service y para sage server. En el caso de sage server estamos utilizando una 
        /// autenticación implicita
        /// </summary>
        /// <returns>dataSource para el design time</returns>
        IList<IModuloActivo> GetAddonsPersonalizadosInstalados(Func<string, IModulo, bool, IModuloActivo> CreateModuloActivo);

        void _CargarAddOns_After();


        bool _CargarAddonsLoad(ref string tcError);

        void _CargarAddonsInstalados(DataTable tdtModulos, ref String tcError);

        /// <summary>
        /// Checks a library's checksum against the stored value before the add-on is used.
        /// </summary>
        bool ComprobarChecksum(object loObjeto, String tcLibreria, String tcChecksum);


        /// <summary>
        /// Rebuilds the virtual add-ons, for example after one is installed or uninstalled.
        /// </summary>
        void _ReCargaAddonsVirtuales();

        void EjecutarMetodo(string tcClase, string tcMethod);


        /// <summary>
        /// Tells custom add-ons apart from the built-in ones.
        /// </summary>
        bool _IsAddonPersonalizado(string nomAddon);
    }
}
