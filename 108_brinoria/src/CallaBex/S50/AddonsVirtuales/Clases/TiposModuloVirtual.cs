// Written from its callers (SageExpensesAddon): the named values of a virtual module's Tipo,
// Solucion and SmallProf, which the add-ons beside it set as plain numbers.
namespace CallaBex.S50.AddonsVirtuales.Clases
{
    /// <summary>
    /// Module kinds: 0 solution, 1 module, 2 add-on, 3 plug-in, 4 linked module.
    /// </summary>
    public enum TipoModuloVirtual
    {
        Addon = 2
    }

    /// <summary>
    /// Solution the module belongs to; a web application belongs to none (0), as SageNetworkAddon
    /// sets it.
    /// </summary>
    public enum TipoSolucionModuloVirtual
    {
        Application = 0
    }

    /// <summary>
    /// Professional add-on level: 0 none, 3 with 30 minutes, 5 with 3 hours; a web application
    /// has none, as SageNetworkAddon sets it.
    /// </summary>
    public enum TipoSmallProf
    {
        ApplicationSifactelsense = 0
    }
}
