using brinoria.interficies;
using System.Data;

namespace gardenix.amortiza.DataAccess.Interfaz
{
    /// <summary>
    /// Maintains the depreciation plan tied to a ledger account.
    /// </summary>
    public interface IManteExtCContablesamortizaDA : IBaseDA
    {
        /// <summary>
        /// Reads the accounting and tax percentages defined for a depreciation type, to fill
        /// tnPorCont and tnPorFisc.
        /// </summary>
        DataTable ObtenerPorcentajesTipoAmor(string tcCodigoTipoAmor);

        DataTable CargarDatosPlanAmor(string tcCuenta, string tcEmpresa);

        /// <summary>
        /// Takes the same fields as the insert, so the caller picks insert or update depending on
        /// whether a plan already exists.
        /// </summary>
        bool ActualizarPlanAmor(string tcEmpresa,
                                string tcCuenta,
                                string tcAcumulada,
                                string tcGastos,
                                string tcPerdida,
                                string tcTipoAmor,
                                decimal tnPorCont,
                                decimal tnPorFisc);

        bool InsertarPlanAmor(string tcEmpresa,
                              string tcCuenta,
                              string tcAcumulada,
                              string tcGastos,
                              string tcPerdida,
                              string tcTipoAmor,
                              decimal tnPorCont,
                              decimal tnPorFisc);

        /// <summary>
        /// Note the order of the arguments, account before company, which is the reverse of the
        /// insert and the update.
        /// </summary>
        bool EliminarPlanAmor(string tcCuenta, string tcEmpresa);

        /// <summary>
        /// Verifica si la cuenta tiene partidas
        /// </summary>
        /// <param name="tcCodigo">Código de la cuenta</param>
        /// <returns>tnResultado=Código del error, puede ser:
        /// -1=> No teniendo partidas, ni plan de amortización, ni tipo de amortización informado.                                                      
        /// 0=> No teniendo partidas pero si un plan de amortización con el campo tipoamor vacío.
        /// 1=> Información correcta, la cuenta tiene partidas.
        /// -2=> La cuenta tiene partidas de compra con el tipo de amortización informado a no amortizable.                                                      
        /// -3=> La cuenta tiene partidas de compra con el tipo de amortización informado a mensual o anual.
        /// tcResultado=Descripción del error encontrado o null si no hay
        /// tnTipoAmor=Tipo de amortización si se ha encontrado</returns>
        DataTable VerificarCuentaAmortizable(string tcCodigo);

    }
}
