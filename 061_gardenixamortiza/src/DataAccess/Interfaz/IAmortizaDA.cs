using brinoria.interficies;

namespace gardenix.amortiza.DataAccess.Interfaz
{
    /// <summary>
    /// Adapts the existing SUBCUENTAS table so that it can hold item data.
    /// </summary>
    public interface IAmortizaDA : IBaseDA
    {
        /// <summary>
        /// Actualiza la tabla SUBCUENTAS existente de 50cuentas para guardar el motivo de la baja de la partida.
        /// </summary>
        bool UpdateMotBaja();

        /// <summary>
        /// Actualiza la tabla SUBCUENTAS de 50cuentas para que cada partida tenga su correspondiente número.
        /// </summary>
        bool UpdateClaveIdBien();
    }
}
