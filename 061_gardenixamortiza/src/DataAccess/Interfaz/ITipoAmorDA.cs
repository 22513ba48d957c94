using brinoria.interficies;

namespace gardenix.amortiza.DataAccess.Interfaz
{
    /// <summary>
    /// Contract for checking where depreciation types are used.
    /// </summary>
    public interface ITipoAmorDA : IBaseDA
    {
        /// <summary>
        /// Consulta si existe la el tipo de amortización en el plan de amortización
        /// </summary>
        /// <param name="tcCodigoTipoAmor">Código del tipo de amortización</param>
        /// <returns>True si existe en el plan de amortización.</returns>
        bool ExistenRegistrosEnPlanAmor(string tcCodigoTipoAmor);
    }
}
