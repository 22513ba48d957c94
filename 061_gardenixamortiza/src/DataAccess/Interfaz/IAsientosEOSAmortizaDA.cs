using brinoria.interficies;
using System.Data;

namespace gardenix.amortiza.DataAccess.Interfaz
{
    /// <summary>
    /// Reads depreciation data attached to journal entry lines.
    /// </summary>
    public interface IAsientosEOSAmortizaDA:IBaseDA
    {
        /// <summary>
        /// Obtiene los datos de Amortización de una línea de un asiento
        /// </summary>
        /// <param name="tcEmpresa">Empresa</param>
        /// <param name="tcAsi">Número del asiento</param>
        /// <returns>DataTable con los datos del asiento</returns>
        DataTable ObtenerPartidaPorAsi(string tcEmpresa, string tcAsi);

        /// <summary>
        /// Gets the asset identifier stored for an item, found by account and reference.
        /// </summary>
        string ObtenerClaveIdBien(string tcEmpresa, string tcCuenta, string tcReferencia);
    }
}
